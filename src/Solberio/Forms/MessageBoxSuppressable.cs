using System.Drawing;
using System.Windows.Forms;

namespace Solberio.Forms
{
    /// <summary>
    /// A message with a "Don't show this message again" box. The answer tells the caller whether
    /// to suppress the message from now on; storing that choice is the caller's job.
    /// </summary>
    public partial class MessageBoxSuppressable : Form
    {
        /// <summary>Yes: suppress the message from now on. No: show it again next time.</summary>
        public enum eResult { Yes, No }

        public MessageBoxSuppressable()
        {
            InitializeComponent();
            picIcon.Image = SystemIcons.Warning.ToBitmap();
        }

        /// <summary>
        /// Shows the message modally and returns Yes when the box was ticked, however the dialog
        /// was closed.
        /// </summary>
        public static eResult Show(string text, string caption)
        {
            using (MessageBoxSuppressable box = new MessageBoxSuppressable())
            {
                box.Text = caption;
                box.lblMessage.Text = text;
                box.ShowDialog();
                return box.chkSuppress.Checked ? eResult.Yes : eResult.No;
            }
        }
    }
}
