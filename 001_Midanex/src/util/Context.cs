using System.Configuration;

namespace Midanex.util
{
    /// <summary>
    /// The program's settings, read once from App.config.
    /// </summary>
    public class Context
    {
        private static readonly Context _instance = new Context();

        public static Context Instance { get { return _instance; } }

        private Context()
        {
            Preroll = int.Parse(ConfigurationManager.AppSettings["Preroll"]);
        }

        /// <summary>
        /// Seconds before a transaction's time at which its playback starts.
        /// </summary>
        public int Preroll { get; private set; }
    }
}
