/*
 * Keeps one shared record of the DVRs the service defines and of every channel they have.
 * ConnectAllGeoVision clears all three collections and refills them from the service. GetDVRList
 * hands out the live dictionary, while GetChannelList returns a copy. Loading does not raise
 * ConnectionEvent; fireConnectionEvent does that separately, so listeners can read the filled
 * lists.
 */
using System.Collections.Generic;
using Midanex.Service;
using Midanex.Service.DVR;

namespace Midanex.video
{
    /// <summary>
    /// Knows the DVRs defined in the service and every channel of each, keyed "dvrIP:channelNo".
    /// </summary>
    public class ConnectionHelper
    {
        private static readonly ConnectionHelper _instance = new ConnectionHelper();
        private Dictionary<int, dvrLight> _dvrs = new Dictionary<int, dvrLight>();
        // Keys stay in the order added: DVR by DVR, channels 1 to channelCount.
        private List<string> _channelKeys = new List<string>();
        private Dictionary<string, ChannelDescriptor> _channels = new Dictionary<string, ChannelDescriptor>();

        public static ConnectionHelper Instance { get { return _instance; } }

        public event ConnectionEventHandler ConnectionEvent;

        private ConnectionHelper()
        {
        }

        /// <summary>
        /// Loads the DVRs and their channels from the service and returns how many DVRs there are.
        /// </summary>
        public int ConnectAllGeoVision()
        {
            _dvrs.Clear();
            _channelKeys.Clear();
            _channels.Clear();
            dvrLight[] dvrs = ProxyHelper.Instance.DVRService.GetDVRs();
            // A null array from the service counts as no DVRs.
            foreach (dvrLight dvr in dvrs ?? new dvrLight[0])
            {
                _dvrs[dvr.dvrID] = dvr;
                for (int ch = 1; ch <= dvr.channelCount; ch++)
                {
                    string key = dvr.dvrIP + ":" + ch;
                    _channelKeys.Add(key);
                    _channels[key] = new ChannelDescriptor(dvr.dvrIP, ch, dvr.dvrName + " - Camera " + ch);
                }
            }
            // Counts distinct dvrIDs, so a repeated ID counts once.
            return _dvrs.Count;
        }

        public Dictionary<int, dvrLight> GetDVRList()
        {
            return _dvrs;
        }

        public dvrLight GetDVR(int dvrID)
        {
            dvrLight dvr;
            // An unknown ID gives null rather than throwing.
            return _dvrs.TryGetValue(dvrID, out dvr) ? dvr : null;
        }

        public List<string> GetChannelList()
        {
            // Callers may change this copy without touching the stored order.
            return new List<string>(_channelKeys);
        }

        public ChannelDescriptor GetChannelDescriptor(string key)
        {
            ChannelDescriptor cd;
            // The null check is needed because TryGetValue throws on a null key; an unknown key
            // also gives null.
            return key != null && _channels.TryGetValue(key, out cd) ? cd : null;
        }

        public void fireConnectionEvent()
        {
            // With no subscribers nothing happens.
            if (ConnectionEvent != null)
            {
                ConnectionEvent(this, new ConnectionEventArgs(ConnectionEventArgs.EventType.Connected));
            }
        }
    }
}
