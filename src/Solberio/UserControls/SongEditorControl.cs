using System;
using System.Drawing;
using System.Windows.Forms;
using Song.Model;
using Song.Services.Public;
using SongDatabase.Services;

namespace Solberio.UserControls
{
    /// <summary>
    /// The "Song Editor" tab of the right bar: the current song's information, its writing
    /// direction and its lyrics. Typing in the lyrics goes through IEditLyrics, so chords and
    /// repeat markers keep to their text; each change is an undo step and redraws the paper.
    /// </summary>
    public class SongEditorControl : UserControl
    {
        private readonly SongUiManager songManager;
        private readonly IEditLyrics lyricsEditor;
        /// <summary>
        /// The song the boxes show.
        /// </summary>
        private SongData song;
        /// <summary>
        /// Set while the boxes are filled from the song or the song is changed from them, so the
        /// change events of each side do not come back to the other.
        /// </summary>
        private bool updating;

        private SongDataInfoControl songInfo;
        private Panel pnlDirection;
        private CheckBox chkRightToLeft;
        private TextBox txtLyrics;

        public SongEditorControl()
        {
            this.songManager = Program.GetService<SongUiManager>();
            this.lyricsEditor = Program.GetService<IEditLyrics>();
            InitializeComponent();

            // Both events are static: they tell of every song, so only the shown one is taken.
            SongDatabaseX.OnSongEvent += SongDatabase_OnSongEvent;
            SongData.OnSongInfoChanged += SongData_OnSongInfoChanged;
        }

        /// <summary>
        /// Fills the boxes again from the current song.
        /// </summary>
        public void Redraw()
        {
            ShowSong(songManager == null ? null : songManager.SongData);
        }

        private void ShowSong(SongData songData)
        {
            updating = true;
            this.song = songData;
            this.Enabled = songData != null;
            if (songData != null)
            {
                SongInformation info = songData.SongInformation;
                songInfo.SetInfo(info.Title, info.Artist, info.Writer, info.Composer, info.Kind);
                chkRightToLeft.Checked = songData.WritingSystem == eLyricsWritingSystem.RightToLeft;
                txtLyrics.RightToLeft = chkRightToLeft.Checked ? RightToLeft.Yes : RightToLeft.No;
                txtLyrics.Text = songData.Lyrics;
            }
            else
            {
                songInfo.SetInfo("", "", "", "", "");
                txtLyrics.Text = "";
            }
            // The song keeps the undo steps; the box's own would undo into text it no longer holds.
            txtLyrics.ClearUndo();
            updating = false;
        }

        private void SongDatabase_OnSongEvent(object sender, SongData songData, SongDatabaseX.eSongEventKind evKind)
        {
            if (songData != null && (evKind == SongDatabaseX.eSongEventKind.Open || evKind == SongDatabaseX.eSongEventKind.Create))
                ShowSong(songData);
        }

        private void SongData_OnSongInfoChanged(SongData songData, eSongInfoChange evInfo)
        {
            // Lyrics set from elsewhere (a file, the clipboard) and undo or redo refill the boxes.
            if (!updating && songData == song && (evInfo == eSongInfoChange.InfoLyrics || evInfo == eSongInfoChange.SongUndoRedo))
                ShowSong(songData);
        }

        private void txtLyrics_TextChanged(object sender, EventArgs e)
        {
            if (updating || song == null || txtLyrics.Text == song.Lyrics)
                return;

            updating = true;
            lyricsEditor.UpdateLyrics(txtLyrics.Text, song);
            updating = false;
            ChangeDone();
        }

        private void songInfo_OnChangeInfo(object sender, string title, string artist, string author, string composer, string kind)
        {
            if (updating || song == null)
                return;

            song.UpdateSongInfo(title, artist, author, composer, kind);
            ChangeDone();
        }

        private void songInfo_OnCancelChanges()
        {
            ShowSong(song);
        }

        private void chkRightToLeft_CheckedChanged(object sender, EventArgs e)
        {
            txtLyrics.RightToLeft = chkRightToLeft.Checked ? RightToLeft.Yes : RightToLeft.No;
            if (updating || song == null)
                return;

            song.WritingSystem = chkRightToLeft.Checked ? eLyricsWritingSystem.RightToLeft : eLyricsWritingSystem.LeftToRight;
            ChangeDone();
        }

        private void ChangeDone()
        {
            song.TakeSnap();
            songManager.Redraw();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                SongDatabaseX.OnSongEvent -= SongDatabase_OnSongEvent;
                SongData.OnSongInfoChanged -= SongData_OnSongInfoChanged;
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.songInfo = new SongDataInfoControl();
            this.pnlDirection = new Panel();
            this.chkRightToLeft = new CheckBox();
            this.txtLyrics = new TextBox();
            this.pnlDirection.SuspendLayout();
            this.SuspendLayout();
            // 
            // songInfo
            // 
            this.songInfo.Action = SongDataInfoControl.UcInfoAction.Edit;
            this.songInfo.Dock = DockStyle.Top;
            this.songInfo.Name = "songInfo";
            this.songInfo.Size = new Size(235, 297);
            this.songInfo.TabIndex = 0;
            this.songInfo.OnChangeInfo += new SongDataInfoControl.ChangeInfo(this.songInfo_OnChangeInfo);
            this.songInfo.OnCancelChanges += new SongDataInfoControl.CancelChanges(this.songInfo_OnCancelChanges);
            // 
            // pnlDirection
            // 
            this.pnlDirection.BackColor = Color.Transparent;
            this.pnlDirection.Controls.Add(this.chkRightToLeft);
            this.pnlDirection.Dock = DockStyle.Top;
            this.pnlDirection.Name = "pnlDirection";
            this.pnlDirection.Size = new Size(235, 26);
            this.pnlDirection.TabIndex = 1;
            // 
            // chkRightToLeft
            // 
            this.chkRightToLeft.AutoSize = true;
            this.chkRightToLeft.Location = new Point(8, 4);
            this.chkRightToLeft.Name = "chkRightToLeft";
            this.chkRightToLeft.TabIndex = 0;
            this.chkRightToLeft.Text = "Lyrics written right to left";
            this.chkRightToLeft.CheckedChanged += new EventHandler(this.chkRightToLeft_CheckedChanged);
            // 
            // txtLyrics
            // 
            this.txtLyrics.AcceptsReturn = true;
            this.txtLyrics.AcceptsTab = true;
            this.txtLyrics.Dock = DockStyle.Fill;
            this.txtLyrics.Font = new Font("Arial", 10F);
            this.txtLyrics.MaxLength = 0;
            this.txtLyrics.Multiline = true;
            this.txtLyrics.Name = "txtLyrics";
            this.txtLyrics.ScrollBars = ScrollBars.Both;
            this.txtLyrics.TabIndex = 2;
            this.txtLyrics.WordWrap = false;
            this.txtLyrics.TextChanged += new EventHandler(this.txtLyrics_TextChanged);
            // 
            // SongEditorControl
            // 
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.txtLyrics);
            this.Controls.Add(this.pnlDirection);
            this.Controls.Add(this.songInfo);
            this.Name = "SongEditorControl";
            this.Size = new Size(235, 500);
            this.pnlDirection.ResumeLayout(false);
            this.pnlDirection.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
