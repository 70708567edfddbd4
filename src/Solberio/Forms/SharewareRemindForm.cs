using System;
using System.Windows.Forms;
using Common;

namespace Solberio.Forms
{
    /// <summary>
    /// Reminds the user that this copy is not licensed (MainForm shows it once after start and
    /// before printing) and offers the product page.
    /// </summary>
    public partial class SharewareRemindForm : Form
    {
        private readonly AppConfiguration config;

        public SharewareRemindForm(AppConfiguration config)
        {
            this.config = config;
            InitializeComponent();

            Text = config.ProjectName;
            lblMessage.Text = string.Format("This copy of {0} is not licensed and runs as shareware: the song library holds at most 25 songs, " +
                "songs print in one column, exported pages carry a credit line and songs cannot be exported in bulk.\n\n" +
                "Buy a licence on the {0} page to remove these limits.", config.ProjectName);
        }

        private void btnProductPage_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(config.SharewareUrl);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, config.ProjectName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
