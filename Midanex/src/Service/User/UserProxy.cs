/*
 * Client proxy for the user service; its one call returns the service's user records as a
 * userLight array.
 */
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Midanex.Service.User
{
    [WebServiceBinding(Name = "UserServiceBinding", Namespace = ServiceProxy.Ns)]
    public class UserProxy : ServiceProxy
    {
        [SoapDocumentMethod(RequestNamespace = Ns, ResponseNamespace = Ns)]
        public userLight[] GetUsers()
        {
            return (userLight[])Call("GetUsers");
        }
    }
}
