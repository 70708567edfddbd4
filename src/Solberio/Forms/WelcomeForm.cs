using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common;
using Solberio.UserControls;
using SongDatabase.Services;

namespace Solberio.Forms
{
    /// <summary>
    /// The start page: the recent songs with their pins, and a new song. Opening or creating a
    /// song closes the page with OK and leaves that song current in the song database, which is
    /// what MainForm shows next. Cancel leaves no song.
    /// </summary>
    public partial class WelcomeForm : Form
    {
        private readonly SongDatabaseX songDatabase;
        private readonly SettingsManager settingsManager;
        private readonly AppConfiguration config;
        private bool startupPage;

        public WelcomeForm(SongDatabaseX songDatabase, SettingsManager settingsManager, AppConfiguration config)
        {
            this.songDatabase = songDatabase;
            this.settingsManager = settingsManager;
            this.config = config;
            InitializeComponent();
            Text = config.ProjectName;
        }

        /// <summary>
        /// Set when the page is shown at start, where cancelling it closes the program; its cancel
        /// button says so.
        /// </summary>
        public bool StartupPage
        {
            get { return startupPage; }
            set
            {
                startupPage = value;
                btnCancel.Text = value ? "Exit" : "Cancel";
            }
        }

        private void WelcomeForm_Load(object sender, EventArgs e)
        {
            foreach (KeyValuePair<Guid, string> song in songDatabase.GetLastOpenedSongs())
            {
                lstRecentSongs.AddItem(song, songDatabase.IsLastOpenedSongAnchored(song.Key));
            }
        }

        private void lstRecentSongs_OnSongClick(Guid ID)
        {
            try
            {
                songDatabase.OpenSongData(ID);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Cannot open the song. " + ex.Message, config.ProjectName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void lstRecentSongs_OnSongAnchor(Guid ID, bool bAnchor)
        {
            songDatabase.SetLastOpenedSongAnchor(ID, bAnchor);
        }

        private void songInfo_OnChangeInfo(object sender, string title, string artist, string author, string composer, string kind)
        {
            // The same shareware rule and creation as MainForm.OnNewSong.
            if (!MainForm.SongCapReached(config, songDatabase) &&
                MainForm.CreateSong(config, settingsManager, () => songDatabase.CreateSong(title, artist, author, composer, kind)))
                DialogResult = DialogResult.OK;
        }
    }
}
