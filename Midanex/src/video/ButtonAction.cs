namespace Midanex.video
{
    /// <summary>
    /// The media actions that VideoLayoutControl applies to every pane.
    /// </summary>
    public enum ButtonAction { Play, FastForward, Rewind, SlowMotion, FrameAdvance, FrameRewind }
}
