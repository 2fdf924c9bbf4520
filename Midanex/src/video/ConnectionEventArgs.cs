using System;

namespace Midanex.video
{
    public delegate void ConnectionEventHandler(object sender, ConnectionEventArgs args);

    /// <summary>
    /// Tells the video layouts that the DVRs and their channels are known.
    /// </summary>
    public class ConnectionEventArgs : EventArgs
    {
        public enum EventType { Connected }

        public ConnectionEventArgs(EventType type)
        {
            Type = type;
        }

        public EventType Type { get; private set; }
    }
}
