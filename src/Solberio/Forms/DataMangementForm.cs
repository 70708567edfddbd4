using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Common;
using SongDatabase.Services;

namespace Solberio.Forms
{
    /// <summary>
    /// Manages the song library: the catalogue's songs in a song finder with check boxes, and one
    /// action on the checked songs. Delete removes them from the catalogue and sends their files
    /// to the recycle bin; Export copies their song files into a folder the user picks.
    /// </summary>
    public partial class DataMangementForm : Form
    {
        public enum formDataManagementState { Export, Delete }

        private readonly SongDatabaseX songDatabase;
        private readonly AppConfiguration config;
        private formDataManagementState state;

        public DataMangementForm(SongDatabaseX songDatabase, AppConfiguration config)
        {
            this.songDatabase = songDatabase;
            this.config = config;
            InitializeComponent();
        }

        /// <summary>
        /// Chooses the action and lists the songs. Call before showing the form.
        /// </summary>
        public void Initialize(formDataManagementState s)
        {
            state = s;
            switch (state)
            {
                case formDataManagementState.Export:
                    Text = config.ProjectName + " - Export songs";
                    btnAction.Text = "Export...";
                    break;
                case formDataManagementState.Delete:
                    Text = config.ProjectName + " - Delete songs";
                    btnAction.Text = "Delete";
                    break;
            }
            songFinder.InitializeSelector();
        }

        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            songFinder.CheckAllItems(chkAll.Checked);
        }

        private void btnAction_Click(object sender, EventArgs e)
        {
            // A copy: deleting fires events that rebuild the finder's list.
            List<string> ids = new List<string>(songFinder.GetCheckedSongs());
            if (ids.Count == 0)
            {
                MessageBox.Show("Please check the songs first.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (state == formDataManagementState.Delete)
                DeleteSongs(ids);
            else
                ExportSongs(ids);
        }

        private void DeleteSongs(List<string> ids)
        {
            if (MessageBox.Show(string.Format("Delete the {0} checked songs? Their files go to the recycle bin.", ids.Count), Text,
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            foreach (string id in ids)
            {
                Guid songId = new Guid(id);
                // A song no longer in the catalogue is skipped.
                if (songDatabase.SongExists(songId))
                    songDatabase.DeleteSong(songId);
            }
            chkAll.Checked = false;
        }

        private void ExportSongs(List<string> ids)
        {
            string folder;
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = "Choose the folder to export the songs to";
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                folder = dialog.SelectedPath;
            }

            int exported = 0;
            StringBuilder errors = new StringBuilder();
            foreach (string id in ids)
            {
                // The checked ids are the rows' own ID texts (the finder's node names).
                DataRow row = Array.Find(songDatabase.SelectSongTable(""), r => r["ID"].ToString() == id);
                if (row == null)
                    continue;
                string path = row["Path"].ToString();
                try
                {
                    // An existing file of the same name is not overwritten.
                    File.Copy(path, Path.Combine(folder, Path.GetFileName(path)), false);
                    exported++;
                }
                catch (Exception ex)
                {
                    errors.AppendLine(row["Title"] + ": " + ex.Message);
                }
            }

            string msg = string.Format("{0} of {1} songs exported to {2}.", exported, ids.Count, folder);
            if (errors.Length == 0)
                MessageBox.Show(msg, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                DetailsMessageBox.Show(msg, Text, errors.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
