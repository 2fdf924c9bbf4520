using System;
using System.Net;
using System.Web.Services.Protocols;
using Midanex.Service.Branch;
using Midanex.Service.DVR;
using Midanex.Service.Transaction;
using Midanex.Service.User;
using Midanex.util;

namespace Midanex.Service
{
    /// <summary>
    /// Hands out the service proxies, each pointed at the ServiceUrl setting plus the service name
    /// (read through Context, before the first proxy exists).
    /// </summary>
    public class ProxyHelper
    {
        public static readonly ProxyHelper Instance = new ProxyHelper();
        private readonly string _url = Context.Instance.ServiceUrl;

        public BranchProxy BranchService { get { return new BranchProxy { Url = _url + "BranchService" }; } }
        public TransactionProxy TransactionService { get { return new TransactionProxy { Url = _url + "TransactionService" }; } }
        public DVRProxy DVRService { get { return new DVRProxy { Url = _url + "DVRService" }; } }
        public UserProxy UserService { get { return new UserProxy { Url = _url + "UserService" }; } }
    }

    /// <summary>
    /// Base of the proxies: a call that fails (a SOAP fault, or no answer) raises WebServiceError.
    /// </summary>
    public abstract class ServiceProxy : SoapHttpClientProtocol
    {
        public const string Ns = "http://service.midanex/";

        protected object Call(string method, params object[] args)
        {
            try
            {
                return Invoke(method, args)[0];
            }
            catch (SoapException e)
            {
                throw new WebServiceError(method, e);
            }
            catch (WebException e)
            {
                throw new WebServiceError(method, e);
            }
        }
    }
}
