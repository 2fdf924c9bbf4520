using System.Windows.Forms;

namespace Midanex.video
{
    /// <summary>
    /// The live-view counterpart of SeekPictureBox; VideoPlayer keeps one per DVR and shows it
    /// while live. The live picture itself is opened by VideoPlayer.HIKPlayX (NET_DVR_RealPlay_V40
    /// into VideoPlayWndSeek) and closed by HIKStopX, so these calls have nothing of their own to do.
    /// </summary>
    public class LivePictureBox : Control
    {
        public void ChangeCamX(int camera) { }

        public void stop() { }
    }
}
