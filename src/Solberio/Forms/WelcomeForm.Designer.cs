using System.Drawing;
using System.Windows.Forms;
using Solberio.UserControls;

namespace Solberio.Forms
{
    partial class WelcomeForm
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblRecentSongs;
        private StickableListControl lstRecentSongs;
        private Label lblNewSong;
        private SongDataInfoControl songInfo;
        private Button btnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblRecentSongs = new System.Windows.Forms.Label();
            this.lstRecentSongs = new Solberio.UserControls.StickableListControl();
            this.lblNewSong = new System.Windows.Forms.Label();
            this.songInfo = new Solberio.UserControls.SongDataInfoControl();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblRecentSongs
            // 
            this.lblRecentSongs.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            this.lblRecentSongs.Location = new System.Drawing.Point(12, 12);
            this.lblRecentSongs.Name = "lblRecentSongs";
            this.lblRecentSongs.Size = new System.Drawing.Size(260, 24);
            this.lblRecentSongs.TabIndex = 0;
            this.lblRecentSongs.Text = "Recent songs";
            // 
            // lstRecentSongs
            // 
            this.lstRecentSongs.Location = new System.Drawing.Point(12, 42);
            this.lstRecentSongs.MaxItems = 5;
            this.lstRecentSongs.Name = "lstRecentSongs";
            this.lstRecentSongs.Size = new System.Drawing.Size(260, 260);
            this.lstRecentSongs.TabIndex = 1;
            this.lstRecentSongs.OnSongClick += new Solberio.UserControls.StickableListControl.OnSongClick_Handler(this.lstRecentSongs_OnSongClick);
            this.lstRecentSongs.OnSongAnchor += new Solberio.UserControls.StickableListControl.OnSongAnchor_Handler(this.lstRecentSongs_OnSongAnchor);
            // 
            // lblNewSong
            // 
            this.lblNewSong.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            this.lblNewSong.Location = new System.Drawing.Point(290, 12);
            this.lblNewSong.Name = "lblNewSong";
            this.lblNewSong.Size = new System.Drawing.Size(235, 24);
            this.lblNewSong.TabIndex = 2;
            this.lblNewSong.Text = "New song";
            // 
            // songInfo
            // 
            this.songInfo.Action = Solberio.UserControls.SongDataInfoControl.UcInfoAction.Create;
            this.songInfo.Location = new System.Drawing.Point(290, 42);
            this.songInfo.Name = "songInfo";
            this.songInfo.ShowCancel = false;
            this.songInfo.Size = new System.Drawing.Size(235, 297);
            this.songInfo.TabIndex = 3;
            this.songInfo.OnChangeInfo += new Solberio.UserControls.SongDataInfoControl.ChangeInfo(this.songInfo_OnChangeInfo);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(450, 350);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            // 
            // WelcomeForm
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(540, 390);
            this.Controls.Add(this.lblRecentSongs);
            this.Controls.Add(this.lstRecentSongs);
            this.Controls.Add(this.lblNewSong);
            this.Controls.Add(this.songInfo);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WelcomeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.WelcomeForm_Load);
            this.ResumeLayout(false);
        }
    }
}
