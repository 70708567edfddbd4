using System.Reflection;
using System.Windows.Forms;
using Common;

namespace Solberio.Forms
{
    /// <summary>
    /// Help > About: the program's name and the version of this build.
    /// </summary>
    public partial class AboutForm : Form
    {
        public AboutForm(AppConfiguration config)
        {
            InitializeComponent();

            Text = "About " + config.ProjectName;
            lblProduct.Text = config.ProjectName;
            lblVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
        }
    }
}
