namespace Solberio.UserControls.Options
{
    partial class UcFormat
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
            this.lblFont = new System.Windows.Forms.Label();
            this.cmbFont = new System.Windows.Forms.ComboBox();
            this.lblStyle = new System.Windows.Forms.Label();
            this.cmbStyle = new System.Windows.Forms.ComboBox();
            this.lblSize = new System.Windows.Forms.Label();
            this.txtSize = new System.Windows.Forms.NumericUpDown();
            this.lblColor = new System.Windows.Forms.Label();
            this.cmbColor = new ColorComboBox();
            this.chkBackColor = new System.Windows.Forms.CheckBox();
            this.cmbBackColor = new ColorComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.txtSize)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFont
            // 
            this.lblFont.AutoSize = true;
            this.lblFont.ForeColor = System.Drawing.Color.NavajoWhite;
            this.lblFont.Location = new System.Drawing.Point(3, 6);
            this.lblFont.Name = "lblFont";
            this.lblFont.Size = new System.Drawing.Size(31, 13);
            this.lblFont.TabIndex = 0;
            this.lblFont.Text = "Font:";
            // 
            // cmbFont
            // 
            this.cmbFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFont.Location = new System.Drawing.Point(72, 3);
            this.cmbFont.Name = "cmbFont";
            this.cmbFont.Size = new System.Drawing.Size(189, 21);
            this.cmbFont.TabIndex = 1;
            this.cmbFont.SelectedIndexChanged += new System.EventHandler(this.FormatChanged);
            // 
            // lblStyle
            // 
            this.lblStyle.AutoSize = true;
            this.lblStyle.ForeColor = System.Drawing.Color.NavajoWhite;
            this.lblStyle.Location = new System.Drawing.Point(3, 33);
            this.lblStyle.Name = "lblStyle";
            this.lblStyle.Size = new System.Drawing.Size(33, 13);
            this.lblStyle.TabIndex = 2;
            this.lblStyle.Text = "Style:";
            // 
            // cmbStyle
            // 
            this.cmbStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStyle.Location = new System.Drawing.Point(72, 30);
            this.cmbStyle.Name = "cmbStyle";
            this.cmbStyle.Size = new System.Drawing.Size(95, 21);
            this.cmbStyle.TabIndex = 3;
            this.cmbStyle.SelectedIndexChanged += new System.EventHandler(this.FormatChanged);
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.ForeColor = System.Drawing.Color.NavajoWhite;
            this.lblSize.Location = new System.Drawing.Point(173, 33);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(30, 13);
            this.lblSize.TabIndex = 4;
            this.lblSize.Text = "Size:";
            // 
            // txtSize
            // 
            this.txtSize.DecimalPlaces = 1;
            this.txtSize.Location = new System.Drawing.Point(206, 31);
            this.txtSize.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.txtSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.txtSize.Name = "txtSize";
            this.txtSize.Size = new System.Drawing.Size(55, 20);
            this.txtSize.TabIndex = 5;
            this.txtSize.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.txtSize.ValueChanged += new System.EventHandler(this.FormatChanged);
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.ForeColor = System.Drawing.Color.NavajoWhite;
            this.lblColor.Location = new System.Drawing.Point(3, 60);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(34, 13);
            this.lblColor.TabIndex = 6;
            this.lblColor.Text = "Color:";
            // 
            // cmbColor
            // 
            this.cmbColor.Extended = true;
            this.cmbColor.Location = new System.Drawing.Point(72, 57);
            this.cmbColor.Name = "cmbColor";
            this.cmbColor.Size = new System.Drawing.Size(189, 21);
            this.cmbColor.TabIndex = 7;
            this.cmbColor.ColorChanged += new ColorChangedHandler(this.ColorChanged);
            // 
            // chkBackColor
            // 
            this.chkBackColor.AutoSize = true;
            this.chkBackColor.ForeColor = System.Drawing.Color.NavajoWhite;
            this.chkBackColor.Location = new System.Drawing.Point(3, 86);
            this.chkBackColor.Name = "chkBackColor";
            this.chkBackColor.Size = new System.Drawing.Size(63, 17);
            this.chkBackColor.TabIndex = 8;
            this.chkBackColor.Text = "Back:";
            this.chkBackColor.UseVisualStyleBackColor = true;
            this.chkBackColor.CheckedChanged += new System.EventHandler(this.FormatChanged);
            // 
            // cmbBackColor
            // 
            this.cmbBackColor.Extended = true;
            this.cmbBackColor.Location = new System.Drawing.Point(72, 84);
            this.cmbBackColor.Name = "cmbBackColor";
            this.cmbBackColor.SelectedColor = System.Drawing.Color.White;
            this.cmbBackColor.Size = new System.Drawing.Size(189, 21);
            this.cmbBackColor.TabIndex = 9;
            this.cmbBackColor.ColorChanged += new ColorChangedHandler(this.ColorChanged);
            // 
            // UcFormat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblFont);
            this.Controls.Add(this.cmbFont);
            this.Controls.Add(this.lblStyle);
            this.Controls.Add(this.cmbStyle);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.txtSize);
            this.Controls.Add(this.lblColor);
            this.Controls.Add(this.cmbColor);
            this.Controls.Add(this.chkBackColor);
            this.Controls.Add(this.cmbBackColor);
            this.Name = "UcFormat";
            this.Size = new System.Drawing.Size(266, 110);
            ((System.ComponentModel.ISupportInitialize)(this.txtSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblFont;
        private System.Windows.Forms.ComboBox cmbFont;
        private System.Windows.Forms.Label lblStyle;
        private System.Windows.Forms.ComboBox cmbStyle;
        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.NumericUpDown txtSize;
        private System.Windows.Forms.Label lblColor;
        private ColorComboBox cmbColor;
        private System.Windows.Forms.CheckBox chkBackColor;
        private ColorComboBox cmbBackColor;
    }
}
