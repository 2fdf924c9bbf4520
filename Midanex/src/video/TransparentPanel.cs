using System.Drawing;
using System.Windows.Forms;

namespace Midanex.video
{
    /// <summary>
    /// A panel whose background is transparent, laid over a pane to catch its mouse events.
    /// </summary>
    public class TransparentPanel : Panel
    {
        public TransparentPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
        }
    }
}
