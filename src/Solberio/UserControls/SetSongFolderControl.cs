using System;
using System.Windows.Forms;
using SongDatabase.Services;

namespace Solberio.UserControls
{
    /// <summary>
    /// Shows the song folder (SongDatabase/SongFolder) and lets the user pick another one. The
    /// choice is written to the settings manager at once; saving the settings is the host's job.
    /// </summary>
    public partial class SetSongFolderControl : UserControl
    {
        private SettingsManager settingsManager;

        public SetSongFolderControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Designers leave this null; the folder is shown once a manager is assigned.
        /// </summary>
        public SettingsManager SettingsManager
        {
            get { return this.settingsManager; }
            set
            {
                this.settingsManager = value;
                // The same default the song database uses when the key is missing.
                txtSongFolder.Text = value == null ? "" :
                    value.GetString("SongDatabase/SongFolder", Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Solberio Songs");
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (this.settingsManager == null)
                return;

            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = "Select the folder that holds your songs";
                dialog.SelectedPath = txtSongFolder.Text;
                dialog.ShowNewFolderButton = true;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.settingsManager.SetString("SongDatabase/SongFolder", dialog.SelectedPath);
                    txtSongFolder.Text = dialog.SelectedPath;
                }
            }
        }
    }
}
