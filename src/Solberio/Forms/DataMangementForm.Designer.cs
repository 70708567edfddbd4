using System.Drawing;
using System.Windows.Forms;
using Solberio.UserControls;

namespace Solberio.Forms
{
    partial class DataMangementForm
    {
        private System.ComponentModel.IContainer components = null;
        private SongFinderControl songFinder;
        private Panel pnlBottom;
        private CheckBox chkAll;
        private Button btnAction;
        private Button btnClose;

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
            this.songFinder = new Solberio.UserControls.SongFinderControl();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.btnAction = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // songFinder
            // 
            this.songFinder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.songFinder.Location = new System.Drawing.Point(0, 0);
            this.songFinder.Name = "songFinder";
            this.songFinder.Size = new System.Drawing.Size(320, 420);
            this.songFinder.TabIndex = 0;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.chkAll);
            this.pnlBottom.Controls.Add(this.btnAction);
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 420);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(320, 40);
            this.pnlBottom.TabIndex = 1;
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new System.Drawing.Point(10, 11);
            this.chkAll.Name = "chkAll";
            this.chkAll.TabIndex = 0;
            this.chkAll.Text = "All songs";
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // btnAction
            // 
            this.btnAction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAction.Location = new System.Drawing.Point(150, 8);
            this.btnAction.Name = "btnAction";
            this.btnAction.Size = new System.Drawing.Size(80, 25);
            this.btnAction.TabIndex = 1;
            this.btnAction.Click += new System.EventHandler(this.btnAction_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(235, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 25);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            // 
            // DataMangementForm
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(320, 460);
            this.Controls.Add(this.songFinder);
            this.Controls.Add(this.pnlBottom);
            this.MinimizeBox = false;
            this.Name = "DataMangementForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
