/*
 * Client proxy for the DVR service, whose one call returns the service's DVR records as a dvrLight
 * array.
 */
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Midanex.Service.DVR
{
    [WebServiceBinding(Name = "DVRServiceBinding", Namespace = ServiceProxy.Ns)]
    public class DVRProxy : ServiceProxy
    {
        [SoapDocumentMethod(RequestNamespace = Ns, ResponseNamespace = Ns)]
        public dvrLight[] GetDVRs()
        {
            return (dvrLight[])Call("GetDVRs");
        }
    }
}
