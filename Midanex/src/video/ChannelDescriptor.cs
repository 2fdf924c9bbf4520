namespace Midanex.video
{
    /// <summary>
    /// One camera channel of a DVR, known by the key "DeviceIP:ChannelNo".
    /// </summary>
    public class ChannelDescriptor
    {
        public ChannelDescriptor(string deviceIP, int channelNo, string text)
        {
            DeviceIP = deviceIP;
            ChannelNo = channelNo;
            Text = text;
        }

        public string DeviceIP { get; private set; }

        public int ChannelNo { get; private set; }

        /// <summary>
        /// The name shown in a pane's frame and in its channel menu.
        /// </summary>
        public string Text { get; private set; }
    }
}
