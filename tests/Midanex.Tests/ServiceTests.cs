using System.Net;
using System.Web.Services.Protocols;
using Midanex.Service;
using Midanex.Service.Branch;
using Xunit;

namespace Midanex.Tests
{
    /// <summary>
    /// A failing proxy call raises WebServiceError. Needs the ServiceStub at the settings' address.
    /// </summary>
    public class ServiceTests
    {
        [Fact]
        public void AFaultRaisesWebServiceError()
        {
            // The TransactionService has no GetCounters, so the server answers with a SOAP fault.
            BranchProxy p = ProxyHelper.Instance.BranchService;
            p.Url = ProxyHelper.Instance.TransactionService.Url;
            WebServiceError e = Assert.Throws<WebServiceError>(() => p.GetCounters());
            Assert.IsAssignableFrom<SoapException>(e.InnerException);
            Assert.Contains("GetCounters", e.Message);
        }

        [Fact]
        public void NoAnswerRaisesWebServiceError()
        {
            BranchProxy p = ProxyHelper.Instance.BranchService;
            p.Url = "http://127.0.0.1:1/midanex/BranchService";
            Assert.IsType<WebException>(Assert.Throws<WebServiceError>(() => p.GetCounters()).InnerException);
        }
    }
}
