namespace Solberio.UserControls.Options
{
  partial class ucGeneralSettings
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.chkShowStartup = new System.Windows.Forms.CheckBox();
      this.chkSuppressDPI = new System.Windows.Forms.CheckBox();
      this.groupBox5 = new System.Windows.Forms.GroupBox();
      this.label1 = new System.Windows.Forms.Label();
      this.ucSetSongFolder1 = new SetSongFolderControl();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.txtMaxMSVaalue = new System.Windows.Forms.NumericUpDown();
      this.label2 = new System.Windows.Forms.Label();
      this.chkAutoChords = new System.Windows.Forms.CheckBox();
      this.groupBox5.SuspendLayout();
      this.groupBox1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtMaxMSVaalue)).BeginInit();
      this.SuspendLayout();
      // 
      // chkShowStartup
      // 
      this.chkShowStartup.AutoSize = true;
      this.chkShowStartup.ForeColor = System.Drawing.Color.NavajoWhite;
      this.chkShowStartup.Location = new System.Drawing.Point(6, 19);
      this.chkShowStartup.Name = "chkShowStartup";
      this.chkShowStartup.Size = new System.Drawing.Size(129, 17);
      this.chkShowStartup.TabIndex = 0;
      this.chkShowStartup.Text = "Show Welcome Page";
      this.chkShowStartup.UseVisualStyleBackColor = true;
      this.chkShowStartup.CheckedChanged += new System.EventHandler(this.chkShowStartup_CheckedChanged);
      // 
      // chkSuppressDPI
      // 
      this.chkSuppressDPI.ForeColor = System.Drawing.Color.NavajoWhite;
      this.chkSuppressDPI.Location = new System.Drawing.Point(6, 42);
      this.chkSuppressDPI.Name = "chkSuppressDPI";
      this.chkSuppressDPI.Size = new System.Drawing.Size(129, 17);
      this.chkSuppressDPI.TabIndex = 2;
      this.chkSuppressDPI.Text = "Suppress DPI warning";
      this.chkSuppressDPI.UseVisualStyleBackColor = true;
      this.chkSuppressDPI.CheckedChanged += new System.EventHandler(this.chkSuppressDPI_CheckedChanged);
      // 
      // groupBox5
      // 
      this.groupBox5.Controls.Add(this.label1);
      this.groupBox5.Controls.Add(this.ucSetSongFolder1);
      this.groupBox5.Controls.Add(this.chkShowStartup);
      this.groupBox5.Controls.Add(this.chkSuppressDPI);
      this.groupBox5.ForeColor = System.Drawing.Color.NavajoWhite;
      this.groupBox5.Location = new System.Drawing.Point(7, 3);
      this.groupBox5.Name = "groupBox5";
      this.groupBox5.Size = new System.Drawing.Size(322, 125);
      this.groupBox5.TabIndex = 33;
      this.groupBox5.TabStop = false;
      this.groupBox5.Text = "Common UI";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.ForeColor = System.Drawing.Color.NavajoWhite;
      this.label1.Location = new System.Drawing.Point(6, 69);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(64, 13);
      this.label1.TabIndex = 6;
      this.label1.Text = "Song Folder";
      // 
      // ucSetSongFolder1
      // 
      this.ucSetSongFolder1.Location = new System.Drawing.Point(6, 85);
      this.ucSetSongFolder1.Name = "ucSetSongFolder1";
      this.ucSetSongFolder1.SettingsManager = null;
      this.ucSetSongFolder1.Size = new System.Drawing.Size(300, 32);
      this.ucSetSongFolder1.TabIndex = 5;
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.txtMaxMSVaalue);
      this.groupBox1.Controls.Add(this.label2);
      this.groupBox1.Controls.Add(this.chkAutoChords);
      this.groupBox1.ForeColor = System.Drawing.Color.NavajoWhite;
      this.groupBox1.Location = new System.Drawing.Point(7, 134);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(322, 78);
      this.groupBox1.TabIndex = 34;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "View Editor";
      // 
      // txtMaxMSVaalue
      // 
      this.txtMaxMSVaalue.Location = new System.Drawing.Point(139, 40);
      this.txtMaxMSVaalue.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
      this.txtMaxMSVaalue.Name = "txtMaxMSVaalue";
      this.txtMaxMSVaalue.Size = new System.Drawing.Size(59, 20);
      this.txtMaxMSVaalue.TabIndex = 37;
      this.txtMaxMSVaalue.Value = new decimal(new int[] { 2, 0, 0, 0 });
      this.txtMaxMSVaalue.ValueChanged += new System.EventHandler(this.txtMaxMSVaalue_ValueChanged);
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.ForeColor = System.Drawing.Color.NavajoWhite;
      this.label2.Location = new System.Drawing.Point(22, 42);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(115, 13);
      this.label2.TabIndex = 7;
      this.label2.Text = "Max multi symbol value";
      // 
      // chkAutoChords
      // 
      this.chkAutoChords.Checked = true;
      this.chkAutoChords.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkAutoChords.ForeColor = System.Drawing.Color.NavajoWhite;
      this.chkAutoChords.Location = new System.Drawing.Point(6, 19);
      this.chkAutoChords.Name = "chkAutoChords";
      this.chkAutoChords.Size = new System.Drawing.Size(283, 17);
      this.chkAutoChords.TabIndex = 35;
      this.chkAutoChords.Text = "Automatic add chords when lyrics lines are the same";
      this.chkAutoChords.UseVisualStyleBackColor = true;
      this.chkAutoChords.CheckedChanged += new System.EventHandler(this.chkAutoChords_CheckedChanged);
      // 
      // ucGeneralSettings
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.groupBox5);
      this.Name = "ucGeneralSettings";
      this.Size = new System.Drawing.Size(413, 232);
      this.Load += new System.EventHandler(this.ucGeneralSettings_Load);
      this.groupBox5.ResumeLayout(false);
      this.groupBox5.PerformLayout();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtMaxMSVaalue)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.CheckBox chkShowStartup;
    private System.Windows.Forms.CheckBox chkSuppressDPI;
    private System.Windows.Forms.GroupBox groupBox5;
    private System.Windows.Forms.Label label1;
    private SetSongFolderControl ucSetSongFolder1;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.CheckBox chkAutoChords;
    private System.Windows.Forms.NumericUpDown txtMaxMSVaalue;
    private System.Windows.Forms.Label label2;
  }
}
