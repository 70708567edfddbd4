using System.Windows.Forms;

namespace Solberio.UserControls
{
    /// <summary>
    /// A Panel painted through a back buffer, so it does not flicker when it is redrawn often.
    /// </summary>
    public class DoubleBufferPanel : Panel
    {
        public DoubleBufferPanel()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            this.UpdateStyles();
        }
    }
}
