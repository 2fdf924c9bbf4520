/*
 * Carries one DVR's settings as the DVR service returns them; ConnectionHelper builds its channel
 * list from them.
 */
using System;

namespace Midanex.Service.DVR
{
    /// <summary>
    /// A DVR; its channels are numbered 1..channelCount.
    /// </summary>
    [Serializable]
    public class dvrLight
    {
        public int dvrID { get; set; }
        public string dvrName { get; set; }
        public string dvrIP { get; set; }
        public int dvrPort { get; set; }
        public string dvrUsername { get; set; }
        public string dvrPassword { get; set; }
        /// <summary>
        /// Zero or below yields no channels.
        /// </summary>
        public int channelCount { get; set; }
    }
}
