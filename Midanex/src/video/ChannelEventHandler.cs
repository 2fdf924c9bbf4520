namespace Midanex.video
{
    /// <summary>
    /// Raised by a VideoPlayer when its channel changes.
    /// </summary>
    public delegate void ChannelEventHandler(object sender, ChannelEventArgs args);
}
