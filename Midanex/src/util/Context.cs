using System.Configuration;

namespace Midanex.util
{
    /// <summary>
    /// The program's settings, read together from App.config on first use. ProxyHelper reads the
    /// service address here before the first service call: under Mono, System.Web.Services hooks the
    /// configuration system on that call, and AppSettings reads empty after it.
    /// </summary>
    public class Context
    {
        private static readonly Context _instance = new Context();

        public static Context Instance { get { return _instance; } }

        private Context()
        {
            ServiceUrl = ConfigurationManager.AppSettings["ServiceUrl"];
            Preroll = int.Parse(ConfigurationManager.AppSettings["Preroll"]);
        }

        /// <summary>
        /// The address of the SOAP services; each proxy adds its service name to it.
        /// </summary>
        public string ServiceUrl { get; private set; }

        /// <summary>
        /// Seconds before a transaction's time at which its playback starts.
        /// </summary>
        public int Preroll { get; private set; }
    }
}
