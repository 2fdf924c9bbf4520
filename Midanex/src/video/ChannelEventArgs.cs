/*
 * Carries the old and new channel strings for a channel-change event; both properties stay
 * writable after construction.
 */
using System;

namespace Midanex.video
{
    public class ChannelEventArgs : EventArgs
    {
        private string _oldChannel;
        private string _newChannel;

        /// <summary>
        /// Stores both arguments as given, with no null or empty checks.
        /// </summary>
        public ChannelEventArgs(string oldCh, string newCh)
        {   
        _oldChannel = oldCh;
        _newChannel = newCh;
        }

        public string OldChannel
        {
            get { return _oldChannel; }
            set { _oldChannel = value; }
        }

        public string NewChannel
        {
            get { return _newChannel; }
            set { _newChannel = value; }
        }
    }
}
