using System;
using System.IO;
using System.Windows.Forms;
using Common;

namespace Solberio.Forms
{
    /// <summary>
    /// Activation with a .license file named on the command line. A lock file holds the licence
    /// server's signature of this computer's key (SecureLib.LockValidation), and no licence server
    /// can be reached from this program: activation always refuses, says so, and writes no lock
    /// file, so the program stays shareware.
    /// </summary>
    public partial class ActivateProductForm : Form
    {
        private readonly AppConfiguration config;
        private string licenseFile = "";

        public ActivateProductForm(AppConfiguration config)
        {
            this.config = config;
            InitializeComponent();
            Text = "Activate " + config.ProjectName;
        }

        /// <summary>
        /// Takes the licence file to activate with. Call before showing the form.
        /// </summary>
        public void Initialize(string fileName)
        {
            licenseFile = fileName;
            lblLicenseFile.Text = "Licence file: " + fileName;
            lblStatus.Text = "";
        }

        private void btnActivate_Click(object sender, EventArgs e)
        {
            if (!File.Exists(licenseFile))
            {
                lblStatus.Text = "The licence file cannot be found.";
                return;
            }

            // Only the licence server can sign this computer's key, and there is none to reach.
            lblStatus.Text = string.Format("Activation refused: the licence server cannot be reached, so {0} cannot be activated. " +
                "Nothing was changed and {0} keeps running as shareware.", config.ProjectName);
        }
    }
}
