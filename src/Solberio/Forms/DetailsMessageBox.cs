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
        /// Shows the message modally with an OK button and returns its result. The Details button
        /// appears only when there are details. The callers pass OK with Error or Warning.
        /// </summary>
        public static DialogResult Show(string text, string caption, string details, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            using (DetailsMessageBox box = new DetailsMessageBox())
            {
                box.Text = caption;
                box.lblMessage.Text = text;
                box.txtDetails.Text = details;
                box.btnDetails.Visible = !string.IsNullOrEmpty(details);
                box.picIcon.Image = (icon == MessageBoxIcon.Error ? SystemIcons.Error : SystemIcons.Warning).ToBitmap();
                Button button = new Button();
                button.DialogResult = DialogResult.OK;
                button.Text = "OK";
                button.Size = new Size(75, 25);
                box.pnlButtons.Controls.Add(button);
                box.AcceptButton = button;
                return box.ShowDialog();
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
