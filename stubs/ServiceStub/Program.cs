// Stand-in for the bank's SOAP server behind the program's service proxies: it answers the
// operations of the BranchService, TransactionService, DVRService and UserService over HTTP on
// 127.0.0.1:<port> (default 8088) from data.xml beside it. Run it as: mono ServiceStub.exe 8088
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using Midanex.Service.Branch;
using Midanex.Service.DVR;
using Midanex.Service.Transaction;
using Midanex.Service.User;

namespace ServiceStub
{
    public static class Program
    {
        const string Ns = "http://service.midanex/";
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static counterLight[] counters;
        static tellerLight[] tellers;
        static dvrLight[] dvrs;
        static userLight[] users;
        static transactionLight[] transactions;
        static Dictionary<int, int> tellerOf = new Dictionary<int, int>();
        static Dictionary<int, dvrChannel[]> channelsOf;

        public static void Main(string[] args)
        {
            Load(XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.xml")).Root);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + (args.Length > 0 ? args[0] : "8088") + "/");
            listener.Start();
            Console.WriteLine("Serving " + listener.Prefixes.First());
            while (true)
            {
                HttpListenerContext c = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Serve(c));
            }
        }

        /// <summary>Fills the properties of a T from the attributes of the same names.</summary>
        static T Read<T>(XElement e) where T : new()
        {
            T o = new T();
            foreach (PropertyInfo p in typeof(T).GetProperties())
            {
                if (e.Attribute(p.Name) != null)
                    p.SetValue(o, Convert.ChangeType(e.Attribute(p.Name).Value, p.PropertyType, CultureInfo.InvariantCulture));
            }
            return o;
        }

        static T[] All<T>(XElement root) where T : new()
        {
            return root.Elements(typeof(T).Name).Select(Read<T>).ToArray();
        }

        static void Load(XElement root)
        {
            dvrs = All<dvrLight>(root);
            users = All<userLight>(root);
            counters = All<counterLight>(root);
            tellers = All<tellerLight>(root);
            channelsOf = root.Elements("counterLight").ToDictionary(e => (int)e.Attribute("nsuk"),
                e => ((string)e.Attribute("channels")).Split(',').Select(ch => new dvrChannel { dvrID = (int)e.Attribute("dvr"), channelNo = int.Parse(ch) }).ToArray());
            transactions = All<transactionLight>(root);
            foreach (XElement e in root.Elements("transactionLight"))
            {
                transactionLight t = transactions.First(x => x.nsuk == (int)e.Attribute("nsuk"));
                t.transDate = DateTime.Today.AddDays(-(int)e.Attribute("day")) + TimeSpan.Parse((string)e.Attribute("time"));
                t.counterNo = counters.First(c => c.nsuk == t.counterId).termNo;
                tellerOf[t.nsuk] = (int)e.Attribute("tellerId");
                t.tellerNo = tellers.First(x => x.nsuk == tellerOf[t.nsuk]).tellerNo;
            }
        }

        static void Serve(HttpListenerContext c)
        {
            string service = c.Request.Url.Segments.Last(), op = "?";
            object result;
            try
            {
                XElement call = XDocument.Load(c.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
                op = call.Name.LocalName;
                Console.WriteLine(service + "." + op);
                result = Answer(service + "." + op, call);
            }
            catch (Exception e)
            {
                Console.WriteLine("fault: " + e.Message);
                Reply(c, 500, w =>
                {
                    w.WriteStartElement("soap", "Fault", Soap.NamespaceName);
                    w.WriteElementString("faultcode", "soap:Client");
                    w.WriteElementString("faultstring", e.Message);
                });
                return;
            }
            Reply(c, 200, w =>
            {
                w.WriteStartElement(op + "Response", Ns);
                new XmlSerializer(result.GetType(), null, null, new XmlRootAttribute(op + "Result") { Namespace = Ns }, Ns).Serialize(w, result);
            });
        }

        static object Answer(string operation, XElement call)
        {
            switch (operation)
            {
                case "BranchService.GetCounters": return counters;
                case "BranchService.GetTellers": return tellers;
                case "DVRService.GetDVRs": return dvrs;
                case "UserService.GetUsers": return users;
                case "TransactionService.GetTransactionTypes": return transactions.Select(t => t.transType).Distinct().ToArray();
                case "TransactionService.GetTransactions": return Find(Arg<transactionQuery>(call, "query"));
                case "TransactionService.getChannelsForTransaction":
                    int nsuk = Arg<int>(call, "nsuk");
                    return channelsOf[transactions.First(t => t.nsuk == nsuk).counterId];
                default: throw new InvalidOperationException("Unknown operation " + operation);
            }
        }

        static T Arg<T>(XElement call, string name)
        {
            XmlSerializer s = new XmlSerializer(typeof(T), null, null, new XmlRootAttribute(name) { Namespace = Ns }, Ns);
            return (T)s.Deserialize(call.Element(XName.Get(name, Ns)).CreateReader());
        }

        /// <summary>
        /// Applies every filter the query carries: strings when given, value types when their
        /// Specified flag is set; bounds are inclusive and the member name matches by part.
        /// </summary>
        static transactionLight[] Find(transactionQuery q)
        {
            return transactions.Where(t =>
                (q.memberNo == null || t.memberNo == q.memberNo)
                && (q.memberName == null || t.memberName.IndexOf(q.memberName, StringComparison.OrdinalIgnoreCase) >= 0)
                && (q.transType == null || t.transType == q.transType)
                && (!q.counterIdSpecified || t.counterId == q.counterId)
                && (!q.tellerIdSpecified || tellerOf[t.nsuk] == q.tellerId)
                && (!q.valueLowSpecified || t.value >= q.valueLow)
                && (!q.valueHighSpecified || t.value <= q.valueHigh)
                && (!q.dateLowSpecified || t.transDate >= q.dateLow)
                && (!q.dateHighSpecified || t.transDate <= q.dateHigh)).OrderByDescending(t => t.transDate).ToArray();
        }

        static void Reply(HttpListenerContext c, int status, Action<XmlWriter> body)
        {
            c.Response.StatusCode = status;
            c.Response.ContentType = "text/xml; charset=utf-8";
            using (XmlWriter w = XmlWriter.Create(c.Response.OutputStream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartElement("soap", "Envelope", Soap.NamespaceName);
                w.WriteStartElement("soap", "Body", Soap.NamespaceName);
                body(w);
                w.WriteEndDocument();
            }
            c.Response.Close();
        }
    }
}
