using System.Drawing;
using System.Windows.Forms;

namespace Solberio.Forms
{
    /// <summary>
    /// The thin upright line shown while a side bar is being resized: it follows the pointer and
    /// marks where the bar's edge will be when the button is released.
    /// </summary>
    public class SizeSymbolForm : Form
    {
        public SizeSymbolForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.TopMost = true;
            this.BackColor = Color.DimGray;
            this.Opacity = 0.6;
            this.MinimumSize = new Size(1, 1);
            this.Size = new Size(3, 100);
            this.Text = "";
        }

        /// <summary>
        /// The guide only shows where the edge goes; it never takes the focus from the bar.
        /// </summary>
        protected override bool ShowWithoutActivation => true;
    }
}
