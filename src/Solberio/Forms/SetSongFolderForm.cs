using System;
using System.IO;
using System.Windows.Forms;
using SongDatabase.Services;

namespace Solberio.Forms
{
    /// <summary>
    /// Asks for the folder that holds the song files (SongDatabase/SongFolder). MainForm shows it
    /// when the folder set there does not exist. OK creates the folder if needed and stores it;
    /// Cancel changes nothing.
    /// </summary>
    public partial class SetSongFolderForm : Form
    {
        private readonly SettingsManager settingsManager;

        public SetSongFolderForm(SettingsManager settingsManager)
        {
            this.settingsManager = settingsManager;
            InitializeComponent();

            // The same default the song database uses.
            txtFolder.Text = settingsManager.GetString("SongDatabase/SongFolder", Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Solberio Songs");
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = "Choose the folder for your songs";
                if (Directory.Exists(txtFolder.Text))
                    dialog.SelectedPath = txtFolder.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    txtFolder.Text = dialog.SelectedPath;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string folder = txtFolder.Text.Trim();
            if (folder == "")
            {
                MessageBox.Show("Please choose a folder for your songs.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                Directory.CreateDirectory(folder);
            }
            catch (Exception exp)
            {
                MessageBox.Show("Cannot use this folder. " + exp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            settingsManager.SetString("SongDatabase/SongFolder", folder);
            settingsManager.Save();
            DialogResult = DialogResult.OK;
        }
    }
}
