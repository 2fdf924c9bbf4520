// Stand-in for an ActiveX control's connection points (the player control's and the RPBX control's),
// which need COM and the control itself: a managed IConnectionPointContainer with one IConnectionPoint
// for the control's source interface. It keeps the sinks advised on it by cookie, and Fire calls a method
// of the source interface on each of them, as the control does when it raises that event.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace ConnectionPoints
{
    public class ConnectionPointContainer : IConnectionPointContainer
    {
        private readonly ConnectionPoint point;

        public ConnectionPointContainer(Type source) { point = new ConnectionPoint(this, source); }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            // CONNECT_E_NOCONNECTION, as a control answers for an interface it does not source
            if (riid != point.Source.GUID) throw new COMException("No connection point", unchecked((int)0x80040200));
            ppCP = point;
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) => throw new NotImplementedException();

        /// <summary>Raises an event: calls the source interface's method on every advised sink.</summary>
        public void Fire(string method, params object[] args) => point.Fire(method, args);
    }

    public class ConnectionPoint : IConnectionPoint
    {
        private readonly IConnectionPointContainer container;
        private readonly SortedDictionary<int, object> sinks = new SortedDictionary<int, object>();
        private int lastCookie;
        public readonly Type Source;

        public ConnectionPoint(IConnectionPointContainer container, Type source) { this.container = container; Source = source; }

        public void Advise(object pUnkSink, out int pdwCookie) => sinks.Add(pdwCookie = ++lastCookie, pUnkSink);

        public void Unadvise(int dwCookie) => sinks.Remove(dwCookie);

        public void GetConnectionInterface(out Guid pIID) => pIID = Source.GUID;

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) => ppCPC = container;

        public void EnumConnections(out IEnumConnections ppEnum) => throw new NotImplementedException();

        public void Fire(string method, object[] args)
        {
            var m = Source.GetMethod(method);
            foreach (var sink in new List<object>(sinks.Values)) m.Invoke(sink, args);
        }
    }
}
