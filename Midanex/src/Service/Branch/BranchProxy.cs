/*
 * Client proxy for the branch service: each method sends a document-style SOAP call through the
 * base Call and casts its single result to an array of counter or teller records.
 */
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Midanex.Service.Branch
{
    [WebServiceBinding(Name = "BranchServiceBinding", Namespace = ServiceProxy.Ns)]
    public class BranchProxy : ServiceProxy
    {
        [SoapDocumentMethod(RequestNamespace = Ns, ResponseNamespace = Ns)]
        public counterLight[] GetCounters()
        {
            return (counterLight[])Call("GetCounters");
        }

        [SoapDocumentMethod(RequestNamespace = Ns, ResponseNamespace = Ns)]
        public tellerLight[] GetTellers()
        {
            return (tellerLight[])Call("GetTellers");
        }
    }
}
