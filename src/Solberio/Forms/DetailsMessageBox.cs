using System;
using System.Drawing;
using System.Windows.Forms;

namespace Solberio.Forms
{
    /// <summary>
    /// A message box whose details (for example the lines an import could not read) stay folded
    /// away under a "Details" button until the user asks for them.
    /// </summary>
    public partial class DetailsMessageBox : Form
    {
        /// <summary>The height of the details box, added to the form while it is shown.</summary>
        private const int DetailsHeight = 150;

        public DetailsMessageBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the message modally with the buttons asked for, in MessageBox order, and returns
        /// the one pressed. The Details button appears only when there are details.
        /// </summary>
        public static DialogResult Show(string text, string caption, string details, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            using (DetailsMessageBox box = new DetailsMessageBox())
            {
                box.Text = caption;
                box.lblMessage.Text = text;
                box.txtDetails.Text = details;
                box.btnDetails.Visible = !string.IsNullOrEmpty(details);
                box.SetIcon(icon);
                box.AddButtons(buttons);
                return box.ShowDialog();
            }
        }

        private void SetIcon(MessageBoxIcon icon)
        {
            // Hand, Stop and Error share one value, as do Exclamation and Warning, and Asterisk
            // and Information.
            switch (icon)
            {
                case MessageBoxIcon.Error:
                    picIcon.Image = SystemIcons.Error.ToBitmap();
                    break;
                case MessageBoxIcon.Warning:
                    picIcon.Image = SystemIcons.Warning.ToBitmap();
                    break;
                case MessageBoxIcon.Information:
                    picIcon.Image = SystemIcons.Information.ToBitmap();
                    break;
                case MessageBoxIcon.Question:
                    picIcon.Image = SystemIcons.Question.ToBitmap();
                    break;
                default:
                    picIcon.Visible = false;
                    break;
            }
        }

        private void AddButtons(MessageBoxButtons buttons)
        {
            DialogResult[] results;
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel:
                    results = new[] { DialogResult.OK, DialogResult.Cancel };
                    break;
                case MessageBoxButtons.AbortRetryIgnore:
                    results = new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                    break;
                case MessageBoxButtons.YesNoCancel:
                    results = new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                    break;
                case MessageBoxButtons.YesNo:
                    results = new[] { DialogResult.Yes, DialogResult.No };
                    break;
                case MessageBoxButtons.RetryCancel:
                    results = new[] { DialogResult.Retry, DialogResult.Cancel };
                    break;
                default:
                    results = new[] { DialogResult.OK };
                    break;
            }

            // The panel flows right to left, so the buttons are added last first.
            for (int i = results.Length - 1; i >= 0; i--)
            {
                Button button = new Button();
                button.DialogResult = results[i];
                button.Text = results[i].ToString();
                button.Size = new Size(75, 25);
                pnlButtons.Controls.Add(button);
                if (i == 0)
                    AcceptButton = button;
            }
        }

        private void btnDetails_Click(object sender, EventArgs e)
        {
            txtDetails.Visible = !txtDetails.Visible;
            btnDetails.Text = txtDetails.Visible ? "Details <<" : "Details >>";
            Height += txtDetails.Visible ? DetailsHeight : -DetailsHeight;
        }
    }
}
