namespace Solberio.UserControls.Options
{
    partial class ucChordEdit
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
            this.lblSymbols = new System.Windows.Forms.Label();
            this.lstSymbols = new System.Windows.Forms.ListBox();
            this.btnRestore = new System.Windows.Forms.Button();
            this.groupSymbol = new System.Windows.Forms.GroupBox();
            this.lblText = new System.Windows.Forms.Label();
            this.txtSymbol = new System.Windows.Forms.TextBox();
            this.lblHint = new System.Windows.Forms.Label();
            this.chkBracket = new System.Windows.Forms.CheckBox();
            this.chkVertical = new System.Windows.Forms.CheckBox();
            this.lblPosition = new System.Windows.Forms.Label();
            this.cmbPosition = new System.Windows.Forms.ComboBox();
            this.picPreview = new System.Windows.Forms.PictureBox();
            this.groupNotes = new System.Windows.Forms.GroupBox();
            this.radioLetters = new System.Windows.Forms.RadioButton();
            this.radioFullText = new System.Windows.Forms.RadioButton();
            this.radioRoman = new System.Windows.Forms.RadioButton();
            this.radioCustom = new System.Windows.Forms.RadioButton();
            this.lblNoteC = new System.Windows.Forms.Label();
            this.txtNoteC = new System.Windows.Forms.TextBox();
            this.lblNoteD = new System.Windows.Forms.Label();
            this.txtNoteD = new System.Windows.Forms.TextBox();
            this.lblNoteE = new System.Windows.Forms.Label();
            this.txtNoteE = new System.Windows.Forms.TextBox();
            this.lblNoteF = new System.Windows.Forms.Label();
            this.txtNoteF = new System.Windows.Forms.TextBox();
            this.lblNoteG = new System.Windows.Forms.Label();
            this.txtNoteG = new System.Windows.Forms.TextBox();
            this.lblNoteA = new System.Windows.Forms.Label();
            this.txtNoteA = new System.Windows.Forms.TextBox();
            this.lblNoteB = new System.Windows.Forms.Label();
            this.txtNoteB = new System.Windows.Forms.TextBox();
            this.groupSymbol.SuspendLayout();
            this.groupNotes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSymbols
            // 
            this.lblSymbols.AutoSize = true;
            this.lblSymbols.ForeColor = System.Drawing.Color.NavajoWhite;
            this.lblSymbols.Location = new System.Drawing.Point(3, 3);
            this.lblSymbols.Name = "lblSymbols";
            this.lblSymbols.TabIndex = 1;
            this.lblSymbols.Text = "Chord symbols:";
            // 
            // lstSymbols
            // 
            this.lstSymbols.FormattingEnabled = true;
            this.lstSymbols.Location = new System.Drawing.Point(3, 20);
            this.lstSymbols.Name = "lstSymbols";
            this.lstSymbols.Size = new System.Drawing.Size(170, 277);
            this.lstSymbols.TabIndex = 2;
            this.lstSymbols.SelectedIndexChanged += new System.EventHandler(this.lstSymbols_SelectedIndexChanged);
            // 
            // btnRestore
            // 
            this.btnRestore.Location = new System.Drawing.Point(3, 303);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(170, 28);
            this.btnRestore.TabIndex = 3;
            this.btnRestore.Text = "Restore defaults";
            this.btnRestore.UseVisualStyleBackColor = true;
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // groupSymbol
            // 
            this.groupSymbol.ForeColor = System.Drawing.Color.NavajoWhite;
            this.groupSymbol.Location = new System.Drawing.Point(180, 3);
            this.groupSymbol.Name = "groupSymbol";
            this.groupSymbol.Size = new System.Drawing.Size(345, 150);
            this.groupSymbol.TabIndex = 4;
            this.groupSymbol.TabStop = false;
            this.groupSymbol.Text = "Symbol";
            this.groupSymbol.Controls.Add(this.lblText);
            this.groupSymbol.Controls.Add(this.txtSymbol);
            this.groupSymbol.Controls.Add(this.lblHint);
            this.groupSymbol.Controls.Add(this.chkBracket);
            this.groupSymbol.Controls.Add(this.chkVertical);
            this.groupSymbol.Controls.Add(this.lblPosition);
            this.groupSymbol.Controls.Add(this.cmbPosition);
            this.groupSymbol.Controls.Add(this.picPreview);
            // 
            // lblText
            // 
            this.lblText.AutoSize = true;
            this.lblText.ForeColor = System.Drawing.Color.NavajoWhite;
            this.lblText.Location = new System.Drawing.Point(10, 22);
            this.lblText.Name = "lblText";
            this.lblText.TabIndex = 5;
            this.lblText.Text = "Display text:";
            // 
            // txtSymbol
            // 
            this.txtSymbol.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSymbol.Location = new System.Drawing.Point(100, 19);
            this.txtSymbol.Name = "txtSymbol";
            this.txtSymbol.Size = new System.Drawing.Size(110, 20);
            this.txtSymbol.TabIndex = 6;
            this.txtSymbol.TextChanged += new System.EventHandler(this.Symbol_Changed);
            // 
            // lblHint
            // 
            this.lblHint.AutoSize = true;
            this.lblHint.ForeColor = System.Drawing.Color.NavajoWhite;
            this.lblHint.Location = new System.Drawing.Point(10, 125);
            this.lblHint.Name = "lblHint";
            this.lblHint.TabIndex = 7;
            this.lblHint.Text = "A leading @ draws no symbol.";
            // 
            // chkBracket
            // 
            this.chkBracket.AutoSize = true;
            this.chkBracket.ForeColor = System.Drawing.Color.NavajoWhite;
            this.chkBracket.Location = new System.Drawing.Point(10, 48);
            this.chkBracket.Name = "chkBracket";
            this.chkBracket.TabIndex = 8;
            this.chkBracket.Text = "Draw in brackets";
            this.chkBracket.UseVisualStyleBackColor = true;
            this.chkBracket.CheckedChanged += new System.EventHandler(this.Symbol_Changed);
            // 
            // chkVertical
            // 
            this.chkVertical.AutoSize = true;
            this.chkVertical.ForeColor = System.Drawing.Color.NavajoWhite;
            this.chkVertical.Location = new System.Drawing.Point(10, 71);
            this.chkVertical.Name = "chkVertical";
            this.chkVertical.TabIndex = 9;
            this.chkVertical.Text = "Draw vertically";
            this.chkVertical.UseVisualStyleBackColor = true;
            this.chkVertical.CheckedChanged += new System.EventHandler(this.Symbol_Changed);
            // 
            // lblPosition
            // 
            this.lblPosition.AutoSize = true;
            this.lblPosition.ForeColor = System.Drawing.Color.NavajoWhite;
            this.lblPosition.Location = new System.Drawing.Point(10, 99);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.TabIndex = 10;
            this.lblPosition.Text = "Position:";
            // 
            // cmbPosition
            // 
            this.cmbPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPosition.Items.AddRange(new object[] {
            "Raised",
            "Centered",
            "Lowered"});
            this.cmbPosition.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbPosition.Location = new System.Drawing.Point(100, 96);
            this.cmbPosition.Name = "cmbPosition";
            this.cmbPosition.Size = new System.Drawing.Size(110, 21);
            this.cmbPosition.TabIndex = 11;
            this.cmbPosition.SelectedIndexChanged += new System.EventHandler(this.Symbol_Changed);
            // 
            // picPreview
            // 
            this.picPreview.BackColor = System.Drawing.Color.White;
            this.picPreview.Location = new System.Drawing.Point(222, 19);
            this.picPreview.Name = "picPreview";
            this.picPreview.Size = new System.Drawing.Size(113, 98);
            this.picPreview.TabIndex = 12;
            this.picPreview.TabStop = false;
            // 
            // groupNotes
            // 
            this.groupNotes.ForeColor = System.Drawing.Color.NavajoWhite;
            this.groupNotes.Location = new System.Drawing.Point(180, 160);
            this.groupNotes.Name = "groupNotes";
            this.groupNotes.Size = new System.Drawing.Size(345, 171);
            this.groupNotes.TabIndex = 13;
            this.groupNotes.TabStop = false;
            this.groupNotes.Text = "Note names";
            this.groupNotes.Controls.Add(this.radioLetters);
            this.groupNotes.Controls.Add(this.radioFullText);
            this.groupNotes.Controls.Add(this.radioRoman);
            this.groupNotes.Controls.Add(this.radioCustom);
            this.groupNotes.Controls.Add(this.lblNoteC);
            this.groupNotes.Controls.Add(this.txtNoteC);
            this.groupNotes.Controls.Add(this.lblNoteD);
            this.groupNotes.Controls.Add(this.txtNoteD);
            this.groupNotes.Controls.Add(this.lblNoteE);
            this.groupNotes.Controls.Add(this.txtNoteE);
            this.groupNotes.Controls.Add(this.lblNoteF);
            this.groupNotes.Controls.Add(this.txtNoteF);
            this.groupNotes.Controls.Add(this.lblNoteG);
            this.groupNotes.Controls.Add(this.txtNoteG);
            this.groupNotes.Controls.Add(this.lblNoteA);
            this.groupNotes.Controls.Add(this.txtNoteA);
            this.groupNotes.Controls.Add(this.lblNoteB);
            this.groupNotes.Controls.Add(this.txtNoteB);
            // 
            // radioLetters
            // 
            this.radioLetters.AutoSize = true;
            this.radioLetters.ForeColor = System.Drawing.Color.NavajoWhite;
            this.radioLetters.Location = new System.Drawing.Point(10, 20);
            this.radioLetters.Name = "radioLetters";
            this.radioLetters.TabIndex = 14;
            this.radioLetters.Text = "Letters (C, D, E)";
            this.radioLetters.UseVisualStyleBackColor = true;
            this.radioLetters.CheckedChanged += new System.EventHandler(this.NoteSymbol_CheckedChanged);
            // 
            // radioFullText
            // 
            this.radioFullText.AutoSize = true;
            this.radioFullText.ForeColor = System.Drawing.Color.NavajoWhite;
            this.radioFullText.Location = new System.Drawing.Point(10, 43);
            this.radioFullText.Name = "radioFullText";
            this.radioFullText.TabIndex = 15;
            this.radioFullText.Text = "Full text (Do, Re, Mi)";
            this.radioFullText.UseVisualStyleBackColor = true;
            this.radioFullText.CheckedChanged += new System.EventHandler(this.NoteSymbol_CheckedChanged);
            // 
            // radioRoman
            // 
            this.radioRoman.AutoSize = true;
            this.radioRoman.ForeColor = System.Drawing.Color.NavajoWhite;
            this.radioRoman.Location = new System.Drawing.Point(180, 20);
            this.radioRoman.Name = "radioRoman";
            this.radioRoman.TabIndex = 16;
            this.radioRoman.Text = "Roman (I, II, III)";
            this.radioRoman.UseVisualStyleBackColor = true;
            this.radioRoman.CheckedChanged += new System.EventHandler(this.NoteSymbol_CheckedChanged);
            // 
            // radioCustom
            // 
            this.radioCustom.AutoSize = true;
            this.radioCustom.ForeColor = System.Drawing.Color.NavajoWhite;
            this.radioCustom.Location = new System.Drawing.Point(180, 43);
            this.radioCustom.Name = "radioCustom";
            this.radioCustom.TabIndex = 17;
            this.radioCustom.Text = "Custom:";
            this.radioCustom.UseVisualStyleBackColor = true;
            this.radioCustom.CheckedChanged += new System.EventHandler(this.NoteSymbol_CheckedChanged);
            // 
            // lblNoteC
            // 
            this.lblNoteC.AutoSize = true;
            this.lblNoteC.ForeColor = System.Drawing.Color.NavajoWhite;
            this.lblNoteC.Location = new System.Drawing.Point(10, 80);
            this.lblNoteC.Name = "lblNoteC";
            this.lblNoteC.TabIndex = 18;
            this.lblNoteC.Text = "C";
            // 
            // txtNoteC
            // 
            this.txtNoteC.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtNoteC.Location = new System.Drawing.Point(10, 97);
            this.txtNoteC.Name = "txtNoteC";
            this.txtNoteC.Size = new System.Drawing.Size(40, 20);
            this.txtNoteC.TabIndex = 19;
            this.txtNoteC.TextChanged += new System.EventHandler(this.CustomNote_TextChanged);
            // 
            // lblNoteD
            // 
            this.lblNoteD.AutoSize = true;
            this.lblNoteD.ForeColor = System.Drawing.Color.NavajoWhite;
            this.lblNoteD.Location = new System.Drawing.Point(57, 80);
            this.lblNoteD.Name = "lblNoteD";
            this.lblNoteD.TabIndex = 20;
            this.lblNoteD.Text = "D";
            // 
            // txtNoteD
            // 
            this.txtNoteD.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtNoteD.Location = new System.Drawing.Point(57, 97);
            this.txtNoteD.Name = "txtNoteD";
            this.txtNoteD.Size = new System.Drawing.Size(40, 20);
            this.txtNoteD.TabIndex = 21;
            this.txtNoteD.TextChanged += new System.EventHandler(this.CustomNote_TextChanged);
            // 
            // lblNoteE
            // 
            this.lblNoteE.AutoSize = true;
            this.lblNoteE.ForeColor = System.Drawing.Color.NavajoWhite;
            this.lblNoteE.Location = new System.Drawing.Point(104, 80);
            this.lblNoteE.Name = "lblNoteE";
            this.lblNoteE.TabIndex = 22;
            this.lblNoteE.Text = "E";
            // 
            // txtNoteE
            // 
            this.txtNoteE.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtNoteE.Location = new System.Drawing.Point(104, 97);
            this.txtNoteE.Name = "txtNoteE";
            this.txtNoteE.Size = new System.Drawing.Size(40, 20);
            this.txtNoteE.TabIndex = 23;
            this.txtNoteE.TextChanged += new System.EventHandler(this.CustomNote_TextChanged);
            // 
            // lblNoteF
            // 
            this.lblNoteF.AutoSize = true;
            this.lblNoteF.ForeColor = System.Drawing.Color.NavajoWhite;
            this.lblNoteF.Location = new System.Drawing.Point(151, 80);
            this.lblNoteF.Name = "lblNoteF";
            this.lblNoteF.TabIndex = 24;
            this.lblNoteF.Text = "F";
            // 
            // txtNoteF
            // 
            this.txtNoteF.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtNoteF.Location = new System.Drawing.Point(151, 97);
            this.txtNoteF.Name = "txtNoteF";
            this.txtNoteF.Size = new System.Drawing.Size(40, 20);
            this.txtNoteF.TabIndex = 25;
            this.txtNoteF.TextChanged += new System.EventHandler(this.CustomNote_TextChanged);
            // 
            // lblNoteG
            // 
            this.lblNoteG.AutoSize = true;
            this.lblNoteG.ForeColor = System.Drawing.Color.NavajoWhite;
            this.lblNoteG.Location = new System.Drawing.Point(198, 80);
            this.lblNoteG.Name = "lblNoteG";
            this.lblNoteG.TabIndex = 26;
            this.lblNoteG.Text = "G";
            // 
            // txtNoteG
            // 
            this.txtNoteG.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtNoteG.Location = new System.Drawing.Point(198, 97);
            this.txtNoteG.Name = "txtNoteG";
            this.txtNoteG.Size = new System.Drawing.Size(40, 20);
            this.txtNoteG.TabIndex = 27;
            this.txtNoteG.TextChanged += new System.EventHandler(this.CustomNote_TextChanged);
            // 
            // lblNoteA
            // 
            this.lblNoteA.AutoSize = true;
            this.lblNoteA.ForeColor = System.Drawing.Color.NavajoWhite;
            this.lblNoteA.Location = new System.Drawing.Point(245, 80);
            this.lblNoteA.Name = "lblNoteA";
            this.lblNoteA.TabIndex = 28;
            this.lblNoteA.Text = "A";
            // 
            // txtNoteA
            // 
            this.txtNoteA.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtNoteA.Location = new System.Drawing.Point(245, 97);
            this.txtNoteA.Name = "txtNoteA";
            this.txtNoteA.Size = new System.Drawing.Size(40, 20);
            this.txtNoteA.TabIndex = 29;
            this.txtNoteA.TextChanged += new System.EventHandler(this.CustomNote_TextChanged);
            // 
            // lblNoteB
            // 
            this.lblNoteB.AutoSize = true;
            this.lblNoteB.ForeColor = System.Drawing.Color.NavajoWhite;
            this.lblNoteB.Location = new System.Drawing.Point(292, 80);
            this.lblNoteB.Name = "lblNoteB";
            this.lblNoteB.TabIndex = 30;
            this.lblNoteB.Text = "B";
            // 
            // txtNoteB
            // 
            this.txtNoteB.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtNoteB.Location = new System.Drawing.Point(292, 97);
            this.txtNoteB.Name = "txtNoteB";
            this.txtNoteB.Size = new System.Drawing.Size(40, 20);
            this.txtNoteB.TabIndex = 31;
            this.txtNoteB.TextChanged += new System.EventHandler(this.CustomNote_TextChanged);
            // 
            // ucChordEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblSymbols);
            this.Controls.Add(this.lstSymbols);
            this.Controls.Add(this.btnRestore);
            this.Controls.Add(this.groupSymbol);
            this.Controls.Add(this.groupNotes);
            this.Name = "ucChordEdit";
            this.Size = new System.Drawing.Size(533, 337);
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();
            this.groupSymbol.ResumeLayout(false);
            this.groupSymbol.PerformLayout();
            this.groupNotes.ResumeLayout(false);
            this.groupNotes.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblSymbols;
        private System.Windows.Forms.ListBox lstSymbols;
        private System.Windows.Forms.Button btnRestore;
        private System.Windows.Forms.GroupBox groupSymbol;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.TextBox txtSymbol;
        private System.Windows.Forms.Label lblHint;
        private System.Windows.Forms.CheckBox chkBracket;
        private System.Windows.Forms.CheckBox chkVertical;
        private System.Windows.Forms.Label lblPosition;
        private System.Windows.Forms.ComboBox cmbPosition;
        private System.Windows.Forms.PictureBox picPreview;
        private System.Windows.Forms.GroupBox groupNotes;
        private System.Windows.Forms.RadioButton radioLetters;
        private System.Windows.Forms.RadioButton radioFullText;
        private System.Windows.Forms.RadioButton radioRoman;
        private System.Windows.Forms.RadioButton radioCustom;
        private System.Windows.Forms.Label lblNoteC;
        private System.Windows.Forms.TextBox txtNoteC;
        private System.Windows.Forms.Label lblNoteD;
        private System.Windows.Forms.TextBox txtNoteD;
        private System.Windows.Forms.Label lblNoteE;
        private System.Windows.Forms.TextBox txtNoteE;
        private System.Windows.Forms.Label lblNoteF;
        private System.Windows.Forms.TextBox txtNoteF;
        private System.Windows.Forms.Label lblNoteG;
        private System.Windows.Forms.TextBox txtNoteG;
        private System.Windows.Forms.Label lblNoteA;
        private System.Windows.Forms.TextBox txtNoteA;
        private System.Windows.Forms.Label lblNoteB;
        private System.Windows.Forms.TextBox txtNoteB;
    }
}
