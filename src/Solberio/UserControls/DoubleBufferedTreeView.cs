using System.Windows.Forms;

namespace Solberio.UserControls
{
    /// <summary>
    /// A TreeView painted through a back buffer, so hot tracking and refills do not flicker.
    /// </summary>
    public class DoubleBufferedTreeView : TreeView
    {
        public DoubleBufferedTreeView()
        {
            this.DoubleBuffered = true;
        }
    }
}
