namespace Solberio.UserControls.Options
{
    partial class ucSongDisplaySettings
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

        private void InitializeComponent()
        {
            this.lstSections = new System.Windows.Forms.ListBox();
            this.btnCopy = new System.Windows.Forms.Button();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.chkShowTitle = new System.Windows.Forms.CheckBox();
            this.lblTitleSpacing = new System.Windows.Forms.Label();
            this.txtTitleSpacing = new System.Windows.Forms.NumericUpDown();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.lblInfoLines = new System.Windows.Forms.Label();
            this.chkArtist = new System.Windows.Forms.CheckBox();
            this.txtArtistLang = new System.Windows.Forms.TextBox();
            this.chkWriter = new System.Windows.Forms.CheckBox();
            this.txtWriterLang = new System.Windows.Forms.TextBox();
            this.chkComposer = new System.Windows.Forms.CheckBox();
            this.txtComposerLang = new System.Windows.Forms.TextBox();
            this.chkKind = new System.Windows.Forms.CheckBox();
            this.txtKindLang = new System.Windows.Forms.TextBox();
            this.lblInfoSpacing = new System.Windows.Forms.Label();
            this.txtInfoSpacing = new System.Windows.Forms.NumericUpDown();
            this.pnlLyrics = new System.Windows.Forms.Panel();
            this.lblLineSpacing = new System.Windows.Forms.Label();
            this.txtLineSpacing = new System.Windows.Forms.NumericUpDown();
            this.pnlChords = new System.Windows.Forms.Panel();
            this.radioChordsOver = new System.Windows.Forms.RadioButton();
            this.radioChordsUnder = new System.Windows.Forms.RadioButton();
            this.lblChordSpacing = new System.Windows.Forms.Label();
            this.txtChordSpacing = new System.Windows.Forms.NumericUpDown();
            this.pnlPage = new System.Windows.Forms.Panel();
            this.radioOneColumn = new System.Windows.Forms.RadioButton();
            this.radioTwoColumns = new System.Windows.Forms.RadioButton();
            this.pnlMulti = new System.Windows.Forms.Panel();
            this.pnlSheetTags = new System.Windows.Forms.Panel();
            this.pnlTitle.SuspendLayout();
            this.pnlInfo.SuspendLayout();
            this.pnlLyrics.SuspendLayout();
            this.pnlChords.SuspendLayout();
            this.pnlPage.SuspendLayout();
            this.pnlMulti.SuspendLayout();
            this.pnlSheetTags.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTitleSpacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInfoSpacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLineSpacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtChordSpacing)).BeginInit();
            this.SuspendLayout();
            // 
            // lstSections
            // 
            this.lstSections.FormattingEnabled = true;
            this.lstSections.Items.AddRange(new object[] {
            "Title",
            "Song info",
            "Lyrics",
            "Chords",
            "Page",
            "Repeat markers",
            "Sheet tags"});
            this.lstSections.Location = new System.Drawing.Point(3, 3);
            this.lstSections.Name = "lstSections";
            this.lstSections.Size = new System.Drawing.Size(120, 290);
            this.lstSections.TabIndex = 1;
            this.lstSections.SelectedIndexChanged += new System.EventHandler(this.lstSections_SelectedIndexChanged);
            // 
            // btnCopy
            // 
            this.btnCopy.Location = new System.Drawing.Point(3, 300);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(120, 28);
            this.btnCopy.TabIndex = 2;
            this.btnCopy.Text = "Copy from default";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.Transparent;
            this.pnlTitle.Location = new System.Drawing.Point(130, 3);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(400, 330);
            this.pnlTitle.TabIndex = 3;
            this.pnlTitle.Controls.Add(this.chkShowTitle);
            this.pnlTitle.Controls.Add(this.lblTitleSpacing);
            this.pnlTitle.Controls.Add(this.txtTitleSpacing);
            // 
            // chkShowTitle
            // 
            this.chkShowTitle.AutoSize = true;
            this.chkShowTitle.ForeColor = System.Drawing.Color.NavajoWhite;
            this.chkShowTitle.Location = new System.Drawing.Point(3, 118);
            this.chkShowTitle.Name = "chkShowTitle";
            this.chkShowTitle.TabIndex = 4;
            this.chkShowTitle.Text = "Show title";
            this.chkShowTitle.UseVisualStyleBackColor = true;
            this.chkShowTitle.CheckedChanged += new System.EventHandler(this.Filter_CheckedChanged);
            // 
            // lblTitleSpacing
            // 
            this.lblTitleSpacing.AutoSize = true;
            this.lblTitleSpacing.ForeColor = System.Drawing.Color.NavajoWhite;
            this.lblTitleSpacing.Location = new System.Drawing.Point(3, 146);
            this.lblTitleSpacing.Name = "lblTitleSpacing";
            this.lblTitleSpacing.TabIndex = 5;
            this.lblTitleSpacing.Text = "Spacing after title:";
            // 
            // txtTitleSpacing
            // 
            this.txtTitleSpacing.Location = new System.Drawing.Point(150, 144);
            this.txtTitleSpacing.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.txtTitleSpacing.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
            this.txtTitleSpacing.Name = "txtTitleSpacing";
            this.txtTitleSpacing.Size = new System.Drawing.Size(55, 20);
            this.txtTitleSpacing.TabIndex = 6;
            this.txtTitleSpacing.ValueChanged += new System.EventHandler(this.Spacing_ValueChanged);
            // 
            // pnlInfo
            // 
            this.pnlInfo.BackColor = System.Drawing.Color.Transparent;
            this.pnlInfo.Location = new System.Drawing.Point(130, 3);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(400, 330);
            this.pnlInfo.TabIndex = 7;
            this.pnlInfo.Visible = false;
            this.pnlInfo.Controls.Add(this.lblInfoLines);
            this.pnlInfo.Controls.Add(this.chkArtist);
            this.pnlInfo.Controls.Add(this.txtArtistLang);
            this.pnlInfo.Controls.Add(this.chkWriter);
            this.pnlInfo.Controls.Add(this.txtWriterLang);
            this.pnlInfo.Controls.Add(this.chkComposer);
            this.pnlInfo.Controls.Add(this.txtComposerLang);
            this.pnlInfo.Controls.Add(this.chkKind);
            this.pnlInfo.Controls.Add(this.txtKindLang);
            this.pnlInfo.Controls.Add(this.lblInfoSpacing);
            this.pnlInfo.Controls.Add(this.txtInfoSpacing);
            // 
            // lblInfoLines
            // 
            this.lblInfoLines.AutoSize = true;
            this.lblInfoLines.ForeColor = System.Drawing.Color.NavajoWhite;
            this.lblInfoLines.Location = new System.Drawing.Point(3, 115);
            this.lblInfoLines.Name = "lblInfoLines";
            this.lblInfoLines.TabIndex = 8;
            this.lblInfoLines.Text = "Show info lines and their labels:";
            // 
            // chkArtist
            // 
            this.chkArtist.AutoSize = true;
            this.chkArtist.ForeColor = System.Drawing.Color.NavajoWhite;
            this.chkArtist.Location = new System.Drawing.Point(3, 139);
            this.chkArtist.Name = "chkArtist";
            this.chkArtist.TabIndex = 9;
            this.chkArtist.Text = "Artist";
            this.chkArtist.UseVisualStyleBackColor = true;
            this.chkArtist.CheckedChanged += new System.EventHandler(this.Filter_CheckedChanged);
            // 
            // txtArtistLang
            // 
            this.txtArtistLang.Location = new System.Drawing.Point(100, 137);
            this.txtArtistLang.Name = "txtArtistLang";
            this.txtArtistLang.Size = new System.Drawing.Size(161, 20);
            this.txtArtistLang.TabIndex = 10;
            this.txtArtistLang.TextChanged += new System.EventHandler(this.InfoLabel_TextChanged);
            // 
            // chkWriter
            // 
            this.chkWriter.AutoSize = true;
            this.chkWriter.ForeColor = System.Drawing.Color.NavajoWhite;
            this.chkWriter.Location = new System.Drawing.Point(3, 165);
            this.chkWriter.Name = "chkWriter";
            this.chkWriter.TabIndex = 11;
            this.chkWriter.Text = "Writer";
            this.chkWriter.UseVisualStyleBackColor = true;
            this.chkWriter.CheckedChanged += new System.EventHandler(this.Filter_CheckedChanged);
            // 
            // txtWriterLang
            // 
            this.txtWriterLang.Location = new System.Drawing.Point(100, 163);
            this.txtWriterLang.Name = "txtWriterLang";
            this.txtWriterLang.Size = new System.Drawing.Size(161, 20);
            this.txtWriterLang.TabIndex = 12;
            this.txtWriterLang.TextChanged += new System.EventHandler(this.InfoLabel_TextChanged);
            // 
            // chkComposer
            // 
            this.chkComposer.AutoSize = true;
            this.chkComposer.ForeColor = System.Drawing.Color.NavajoWhite;
            this.chkComposer.Location = new System.Drawing.Point(3, 191);
            this.chkComposer.Name = "chkComposer";
            this.chkComposer.TabIndex = 13;
            this.chkComposer.Text = "Composer";
            this.chkComposer.UseVisualStyleBackColor = true;
            this.chkComposer.CheckedChanged += new System.EventHandler(this.Filter_CheckedChanged);
            // 
            // txtComposerLang
            // 
            this.txtComposerLang.Location = new System.Drawing.Point(100, 189);
            this.txtComposerLang.Name = "txtComposerLang";
            this.txtComposerLang.Size = new System.Drawing.Size(161, 20);
            this.txtComposerLang.TabIndex = 14;
            this.txtComposerLang.TextChanged += new System.EventHandler(this.InfoLabel_TextChanged);
            // 
            // chkKind
            // 
            this.chkKind.AutoSize = true;
            this.chkKind.ForeColor = System.Drawing.Color.NavajoWhite;
            this.chkKind.Location = new System.Drawing.Point(3, 217);
            this.chkKind.Name = "chkKind";
            this.chkKind.TabIndex = 15;
            this.chkKind.Text = "Kind";
            this.chkKind.UseVisualStyleBackColor = true;
            this.chkKind.CheckedChanged += new System.EventHandler(this.Filter_CheckedChanged);
            // 
            // txtKindLang
            // 
            this.txtKindLang.Location = new System.Drawing.Point(100, 215);
            this.txtKindLang.Name = "txtKindLang";
            this.txtKindLang.Size = new System.Drawing.Size(161, 20);
            this.txtKindLang.TabIndex = 16;
            this.txtKindLang.TextChanged += new System.EventHandler(this.InfoLabel_TextChanged);
            // 
            // lblInfoSpacing
            // 
            this.lblInfoSpacing.AutoSize = true;
            this.lblInfoSpacing.ForeColor = System.Drawing.Color.NavajoWhite;
            this.lblInfoSpacing.Location = new System.Drawing.Point(3, 246);
            this.lblInfoSpacing.Name = "lblInfoSpacing";
            this.lblInfoSpacing.TabIndex = 17;
            this.lblInfoSpacing.Text = "Spacing after info:";
            // 
            // txtInfoSpacing
            // 
            this.txtInfoSpacing.Location = new System.Drawing.Point(150, 244);
            this.txtInfoSpacing.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.txtInfoSpacing.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
            this.txtInfoSpacing.Name = "txtInfoSpacing";
            this.txtInfoSpacing.Size = new System.Drawing.Size(55, 20);
            this.txtInfoSpacing.TabIndex = 18;
            this.txtInfoSpacing.ValueChanged += new System.EventHandler(this.Spacing_ValueChanged);
            // 
            // pnlLyrics
            // 
            this.pnlLyrics.BackColor = System.Drawing.Color.Transparent;
            this.pnlLyrics.Location = new System.Drawing.Point(130, 3);
            this.pnlLyrics.Name = "pnlLyrics";
            this.pnlLyrics.Size = new System.Drawing.Size(400, 330);
            this.pnlLyrics.TabIndex = 19;
            this.pnlLyrics.Visible = false;
            this.pnlLyrics.Controls.Add(this.lblLineSpacing);
            this.pnlLyrics.Controls.Add(this.txtLineSpacing);
            // 
            // lblLineSpacing
            // 
            this.lblLineSpacing.AutoSize = true;
            this.lblLineSpacing.ForeColor = System.Drawing.Color.NavajoWhite;
            this.lblLineSpacing.Location = new System.Drawing.Point(3, 118);
            this.lblLineSpacing.Name = "lblLineSpacing";
            this.lblLineSpacing.TabIndex = 20;
            this.lblLineSpacing.Text = "Line spacing:";
            // 
            // txtLineSpacing
            // 
            this.txtLineSpacing.Location = new System.Drawing.Point(150, 116);
            this.txtLineSpacing.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.txtLineSpacing.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
            this.txtLineSpacing.Name = "txtLineSpacing";
            this.txtLineSpacing.Size = new System.Drawing.Size(55, 20);
            this.txtLineSpacing.TabIndex = 21;
            this.txtLineSpacing.ValueChanged += new System.EventHandler(this.Spacing_ValueChanged);
            // 
            // pnlChords
            // 
            this.pnlChords.BackColor = System.Drawing.Color.Transparent;
            this.pnlChords.Location = new System.Drawing.Point(130, 3);
            this.pnlChords.Name = "pnlChords";
            this.pnlChords.Size = new System.Drawing.Size(400, 330);
            this.pnlChords.TabIndex = 22;
            this.pnlChords.Visible = false;
            this.pnlChords.Controls.Add(this.radioChordsOver);
            this.pnlChords.Controls.Add(this.radioChordsUnder);
            this.pnlChords.Controls.Add(this.lblChordSpacing);
            this.pnlChords.Controls.Add(this.txtChordSpacing);
            // 
            // radioChordsOver
            // 
            this.radioChordsOver.AutoSize = true;
            this.radioChordsOver.ForeColor = System.Drawing.Color.NavajoWhite;
            this.radioChordsOver.Location = new System.Drawing.Point(3, 115);
            this.radioChordsOver.Name = "radioChordsOver";
            this.radioChordsOver.TabIndex = 23;
            this.radioChordsOver.Text = "Chords over lyrics";
            this.radioChordsOver.UseVisualStyleBackColor = true;
            this.radioChordsOver.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
            // 
            // radioChordsUnder
            // 
            this.radioChordsUnder.AutoSize = true;
            this.radioChordsUnder.ForeColor = System.Drawing.Color.NavajoWhite;
            this.radioChordsUnder.Location = new System.Drawing.Point(140, 115);
            this.radioChordsUnder.Name = "radioChordsUnder";
            this.radioChordsUnder.TabIndex = 24;
            this.radioChordsUnder.Text = "Chords under lyrics";
            this.radioChordsUnder.UseVisualStyleBackColor = true;
            this.radioChordsUnder.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
            // 
            // lblChordSpacing
            // 
            this.lblChordSpacing.AutoSize = true;
            this.lblChordSpacing.ForeColor = System.Drawing.Color.NavajoWhite;
            this.lblChordSpacing.Location = new System.Drawing.Point(3, 146);
            this.lblChordSpacing.Name = "lblChordSpacing";
            this.lblChordSpacing.TabIndex = 25;
            this.lblChordSpacing.Text = "Chord spacing:";
            // 
            // txtChordSpacing
            // 
            this.txtChordSpacing.Location = new System.Drawing.Point(150, 144);
            this.txtChordSpacing.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.txtChordSpacing.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
            this.txtChordSpacing.Name = "txtChordSpacing";
            this.txtChordSpacing.Size = new System.Drawing.Size(55, 20);
            this.txtChordSpacing.TabIndex = 26;
            this.txtChordSpacing.ValueChanged += new System.EventHandler(this.Spacing_ValueChanged);
            // 
            // pnlPage
            // 
            this.pnlPage.BackColor = System.Drawing.Color.Transparent;
            this.pnlPage.Location = new System.Drawing.Point(130, 3);
            this.pnlPage.Name = "pnlPage";
            this.pnlPage.Size = new System.Drawing.Size(400, 330);
            this.pnlPage.TabIndex = 27;
            this.pnlPage.Visible = false;
            this.pnlPage.Controls.Add(this.radioOneColumn);
            this.pnlPage.Controls.Add(this.radioTwoColumns);
            // 
            // radioOneColumn
            // 
            this.radioOneColumn.AutoSize = true;
            this.radioOneColumn.ForeColor = System.Drawing.Color.NavajoWhite;
            this.radioOneColumn.Location = new System.Drawing.Point(3, 3);
            this.radioOneColumn.Name = "radioOneColumn";
            this.radioOneColumn.TabIndex = 28;
            this.radioOneColumn.Text = "One column";
            this.radioOneColumn.UseVisualStyleBackColor = true;
            this.radioOneColumn.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
            // 
            // radioTwoColumns
            // 
            this.radioTwoColumns.AutoSize = true;
            this.radioTwoColumns.ForeColor = System.Drawing.Color.NavajoWhite;
            this.radioTwoColumns.Location = new System.Drawing.Point(140, 3);
            this.radioTwoColumns.Name = "radioTwoColumns";
            this.radioTwoColumns.TabIndex = 29;
            this.radioTwoColumns.Text = "Two columns";
            this.radioTwoColumns.UseVisualStyleBackColor = true;
            this.radioTwoColumns.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
            // 
            // pnlMulti
            // 
            this.pnlMulti.BackColor = System.Drawing.Color.Transparent;
            this.pnlMulti.Location = new System.Drawing.Point(130, 3);
            this.pnlMulti.Name = "pnlMulti";
            this.pnlMulti.Size = new System.Drawing.Size(400, 330);
            this.pnlMulti.TabIndex = 30;
            this.pnlMulti.Visible = false;
            // 
            // pnlSheetTags
            // 
            this.pnlSheetTags.BackColor = System.Drawing.Color.Transparent;
            this.pnlSheetTags.Location = new System.Drawing.Point(130, 3);
            this.pnlSheetTags.Name = "pnlSheetTags";
            this.pnlSheetTags.Size = new System.Drawing.Size(400, 330);
            this.pnlSheetTags.TabIndex = 31;
            this.pnlSheetTags.Visible = false;
            // 
            // ucSongDisplaySettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lstSections);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.pnlTitle);
            this.Controls.Add(this.pnlInfo);
            this.Controls.Add(this.pnlLyrics);
            this.Controls.Add(this.pnlChords);
            this.Controls.Add(this.pnlPage);
            this.Controls.Add(this.pnlMulti);
            this.Controls.Add(this.pnlSheetTags);
            this.Name = "ucSongDisplaySettings";
            this.Size = new System.Drawing.Size(533, 337);
            ((System.ComponentModel.ISupportInitialize)(this.txtTitleSpacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInfoSpacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLineSpacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtChordSpacing)).EndInit();
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlInfo.ResumeLayout(false);
            this.pnlInfo.PerformLayout();
            this.pnlLyrics.ResumeLayout(false);
            this.pnlLyrics.PerformLayout();
            this.pnlChords.ResumeLayout(false);
            this.pnlChords.PerformLayout();
            this.pnlPage.ResumeLayout(false);
            this.pnlPage.PerformLayout();
            this.pnlMulti.ResumeLayout(false);
            this.pnlMulti.PerformLayout();
            this.pnlSheetTags.ResumeLayout(false);
            this.pnlSheetTags.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListBox lstSections;
        private System.Windows.Forms.Button btnCopy;
        private System.Windows.Forms.Panel pnlTitle;
        private System.Windows.Forms.CheckBox chkShowTitle;
        private System.Windows.Forms.Label lblTitleSpacing;
        private System.Windows.Forms.NumericUpDown txtTitleSpacing;
        private System.Windows.Forms.Panel pnlInfo;
        private System.Windows.Forms.Label lblInfoLines;
        private System.Windows.Forms.CheckBox chkArtist;
        private System.Windows.Forms.TextBox txtArtistLang;
        private System.Windows.Forms.CheckBox chkWriter;
        private System.Windows.Forms.TextBox txtWriterLang;
        private System.Windows.Forms.CheckBox chkComposer;
        private System.Windows.Forms.TextBox txtComposerLang;
        private System.Windows.Forms.CheckBox chkKind;
        private System.Windows.Forms.TextBox txtKindLang;
        private System.Windows.Forms.Label lblInfoSpacing;
        private System.Windows.Forms.NumericUpDown txtInfoSpacing;
        private System.Windows.Forms.Panel pnlLyrics;
        private System.Windows.Forms.Label lblLineSpacing;
        private System.Windows.Forms.NumericUpDown txtLineSpacing;
        private System.Windows.Forms.Panel pnlChords;
        private System.Windows.Forms.RadioButton radioChordsOver;
        private System.Windows.Forms.RadioButton radioChordsUnder;
        private System.Windows.Forms.Label lblChordSpacing;
        private System.Windows.Forms.NumericUpDown txtChordSpacing;
        private System.Windows.Forms.Panel pnlPage;
        private System.Windows.Forms.RadioButton radioOneColumn;
        private System.Windows.Forms.RadioButton radioTwoColumns;
        private System.Windows.Forms.Panel pnlMulti;
        private System.Windows.Forms.Panel pnlSheetTags;
    }
}
