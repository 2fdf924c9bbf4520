/*
 * Client proxy for the transaction service. It offers a filtered transaction search, the list of
 * transaction type names, and the DVR channels for one transaction. Each method passes its
 * arguments to Call and casts the single result to the expected array type.
 */
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Midanex.Service.Transaction
{
    [WebServiceBinding(Name = "TransactionServiceBinding", Namespace = ServiceProxy.Ns)]
    public class TransactionProxy : ServiceProxy
    {
        [SoapDocumentMethod(RequestNamespace = Ns, ResponseNamespace = Ns)]
        public transactionLight[] GetTransactions(transactionQuery query)
        {
            return (transactionLight[])Call("GetTransactions", query);
        }

        [SoapDocumentMethod(RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string[] GetTransactionTypes()
        {
            return (string[])Call("GetTransactionTypes");
        }

        [SoapDocumentMethod(RequestNamespace = Ns, ResponseNamespace = Ns)]
        public dvrChannel[] getChannelsForTransaction(int nsuk)
        {
            return (dvrChannel[])Call("getChannelsForTransaction", nsuk);
        }
    }
}
