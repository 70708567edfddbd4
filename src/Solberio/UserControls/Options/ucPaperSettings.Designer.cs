namespace Solberio.UserControls.Options
{
	partial class ucPaperSettings
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose (bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		private void InitializeComponent ()
		{
			this.chkShowFooter = new System.Windows.Forms.CheckBox ();
			this.label1 = new System.Windows.Forms.Label ();
			this.txtFooter = new System.Windows.Forms.TextBox ();
			this.groupFooter = new System.Windows.Forms.GroupBox ();
			this.groupMargins = new System.Windows.Forms.GroupBox ();
			this.lblRight = new System.Windows.Forms.Label ();
			this.lblLeft = new System.Windows.Forms.Label ();
			this.trackRight = new ColorSlider ();
			this.trackLeft = new ColorSlider ();
			this.trackBottom = new ColorSlider ();
			this.trackTop = new ColorSlider ();
			this.lblBottom = new System.Windows.Forms.Label ();
			this.lblTop = new System.Windows.Forms.Label ();
			this.cmbColor = new ColorComboBox ();
			this.chkBackColor = new System.Windows.Forms.CheckBox ();
			this.groupFooter.SuspendLayout ();
			this.groupMargins.SuspendLayout ();
			this.SuspendLayout ();
			// 
			// chkShowFooter
			// 
			this.chkShowFooter.AutoSize = true;
			this.chkShowFooter.ForeColor = System.Drawing.Color.NavajoWhite;
			this.chkShowFooter.Location = new System.Drawing.Point (20, 22);
			this.chkShowFooter.Name = "chkShowFooter";
			this.chkShowFooter.Size = new System.Drawing.Size (86, 17);
			this.chkShowFooter.TabIndex = 0;
			this.chkShowFooter.Text = "Show Footer";
			this.chkShowFooter.UseVisualStyleBackColor = true;
			this.chkShowFooter.CheckedChanged += new System.EventHandler (this.AllUpdateLogo);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.ForeColor = System.Drawing.Color.NavajoWhite;
			this.label1.Location = new System.Drawing.Point (17, 46);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size (64, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Footer Text:";
			// 
			// txtFooter
			// 
			this.txtFooter.Location = new System.Drawing.Point (20, 63);
			this.txtFooter.Name = "txtFooter";
			this.txtFooter.Size = new System.Drawing.Size (241, 20);
			this.txtFooter.TabIndex = 2;
			this.txtFooter.TextChanged += new System.EventHandler (this.AllUpdateLogo);
			// 
			// groupFooter
			// 
			this.groupFooter.Controls.Add (this.chkShowFooter);
			this.groupFooter.Controls.Add (this.txtFooter);
			this.groupFooter.Controls.Add (this.label1);
			this.groupFooter.ForeColor = System.Drawing.Color.NavajoWhite;
			this.groupFooter.Location = new System.Drawing.Point (3, 162);
			this.groupFooter.Name = "groupFooter";
			this.groupFooter.Size = new System.Drawing.Size (272, 90);
			this.groupFooter.TabIndex = 3;
			this.groupFooter.TabStop = false;
			this.groupFooter.Text = "Footer";
			// 
			// groupMargins
			// 
			this.groupMargins.Controls.Add (this.lblRight);
			this.groupMargins.Controls.Add (this.lblLeft);
			this.groupMargins.Controls.Add (this.trackRight);
			this.groupMargins.Controls.Add (this.trackLeft);
			this.groupMargins.Controls.Add (this.trackBottom);
			this.groupMargins.Controls.Add (this.trackTop);
			this.groupMargins.Controls.Add (this.lblBottom);
			this.groupMargins.Controls.Add (this.lblTop);
			this.groupMargins.ForeColor = System.Drawing.Color.NavajoWhite;
			this.groupMargins.Location = new System.Drawing.Point (3, 45);
			this.groupMargins.Name = "groupMargins";
			this.groupMargins.Size = new System.Drawing.Size (272, 111);
			this.groupMargins.TabIndex = 4;
			this.groupMargins.TabStop = false;
			this.groupMargins.Text = "Margins";
			// 
			// lblRight
			// 
			this.lblRight.AutoSize = true;
			this.lblRight.Location = new System.Drawing.Point (200, 35);
			this.lblRight.Name = "lblRight";
			this.lblRight.Size = new System.Drawing.Size (32, 13);
			this.lblRight.TabIndex = 26;
			this.lblRight.Text = "Right";
			this.lblRight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblLeft
			// 
			this.lblLeft.AutoSize = true;
			this.lblLeft.Location = new System.Drawing.Point (17, 35);
			this.lblLeft.Name = "lblLeft";
			this.lblLeft.Size = new System.Drawing.Size (25, 13);
			this.lblLeft.TabIndex = 25;
			this.lblLeft.Text = "Left";
			this.lblLeft.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// trackRight
			// 
			this.trackRight.BackColor = System.Drawing.Color.Transparent;
			this.trackRight.BarInnerColor = System.Drawing.Color.FromArgb (98, 184, 211);
			this.trackRight.BarOuterColor = System.Drawing.Color.FromArgb (82, 150, 171);
			this.trackRight.BarPenColor = System.Drawing.Color.FromArgb (81, 126, 150);
			this.trackRight.BorderRoundRectSize = new System.Drawing.Size (8, 8);
			this.trackRight.ElapsedInnerColor = System.Drawing.Color.FromArgb (98, 184, 211);
			this.trackRight.ElapsedOuterColor = System.Drawing.Color.FromArgb (81, 126, 150);
			this.trackRight.LargeChange = 5u;
			this.trackRight.Location = new System.Drawing.Point (178, 48);
			this.trackRight.Margin = new System.Windows.Forms.Padding (2);
			this.trackRight.MouseEffects = false;
			this.trackRight.MouseWheelBarPartitions = 40;
			this.trackRight.Name = "trackRight";
			this.trackRight.Size = new System.Drawing.Size (86, 21);
			this.trackRight.SmallChange = 1u;
			this.trackRight.TabIndex = 24;
			this.trackRight.Text = "colorSlider3";
			this.trackRight.ThumbInnerColor = System.Drawing.Color.FromArgb (204, 235, 242);
			this.trackRight.ThumbOuterColor = System.Drawing.Color.FromArgb (131, 144, 147);
			this.trackRight.ThumbPenColor = System.Drawing.Color.FromArgb (186, 199, 255);
			this.trackRight.ThumbRoundRectSize = new System.Drawing.Size (8, 8);
			this.trackRight.ThumbSize = 10;
			this.trackRight.Scroll += new System.Windows.Forms.ScrollEventHandler (this.track_Scroll);
			// 
			// trackLeft
			// 
			this.trackLeft.BackColor = System.Drawing.Color.Transparent;
			this.trackLeft.BarInnerColor = System.Drawing.Color.FromArgb (98, 184, 211);
			this.trackLeft.BarOuterColor = System.Drawing.Color.FromArgb (82, 150, 171);
			this.trackLeft.BarPenColor = System.Drawing.Color.FromArgb (81, 126, 150);
			this.trackLeft.BorderRoundRectSize = new System.Drawing.Size (8, 8);
			this.trackLeft.ElapsedInnerColor = System.Drawing.Color.FromArgb (98, 184, 211);
			this.trackLeft.ElapsedOuterColor = System.Drawing.Color.FromArgb (81, 126, 150);
			this.trackLeft.LargeChange = 5u;
			this.trackLeft.Location = new System.Drawing.Point (4, 48);
			this.trackLeft.Margin = new System.Windows.Forms.Padding (2);
			this.trackLeft.MouseEffects = false;
			this.trackLeft.MouseWheelBarPartitions = 40;
			this.trackLeft.Name = "trackLeft";
			this.trackLeft.Size = new System.Drawing.Size (86, 21);
			this.trackLeft.SmallChange = 1u;
			this.trackLeft.TabIndex = 23;
			this.trackLeft.Text = "colorSlider2";
			this.trackLeft.ThumbInnerColor = System.Drawing.Color.FromArgb (204, 235, 242);
			this.trackLeft.ThumbOuterColor = System.Drawing.Color.FromArgb (131, 144, 147);
			this.trackLeft.ThumbPenColor = System.Drawing.Color.FromArgb (186, 199, 255);
			this.trackLeft.ThumbRoundRectSize = new System.Drawing.Size (8, 8);
			this.trackLeft.ThumbSize = 10;
			this.trackLeft.Scroll += new System.Windows.Forms.ScrollEventHandler (this.track_Scroll);
			// 
			// trackBottom
			// 
			this.trackBottom.BackColor = System.Drawing.Color.Transparent;
			this.trackBottom.BarInnerColor = System.Drawing.Color.FromArgb (98, 184, 211);
			this.trackBottom.BarOuterColor = System.Drawing.Color.FromArgb (82, 150, 171);
			this.trackBottom.BarPenColor = System.Drawing.Color.FromArgb (81, 126, 150);
			this.trackBottom.BorderRoundRectSize = new System.Drawing.Size (8, 8);
			this.trackBottom.ElapsedInnerColor = System.Drawing.Color.FromArgb (98, 184, 211);
			this.trackBottom.ElapsedOuterColor = System.Drawing.Color.FromArgb (81, 126, 150);
			this.trackBottom.LargeChange = 5u;
			this.trackBottom.Location = new System.Drawing.Point (92, 69);
			this.trackBottom.Margin = new System.Windows.Forms.Padding (2);
			this.trackBottom.MouseEffects = false;
			this.trackBottom.MouseWheelBarPartitions = 40;
			this.trackBottom.Name = "trackBottom";
			this.trackBottom.Size = new System.Drawing.Size (86, 21);
			this.trackBottom.SmallChange = 1u;
			this.trackBottom.TabIndex = 22;
			this.trackBottom.Text = "colorSlider1";
			this.trackBottom.ThumbInnerColor = System.Drawing.Color.FromArgb (204, 235, 242);
			this.trackBottom.ThumbOuterColor = System.Drawing.Color.FromArgb (131, 144, 147);
			this.trackBottom.ThumbPenColor = System.Drawing.Color.FromArgb (186, 199, 255);
			this.trackBottom.ThumbRoundRectSize = new System.Drawing.Size (8, 8);
			this.trackBottom.ThumbSize = 10;
			this.trackBottom.Scroll += new System.Windows.Forms.ScrollEventHandler (this.track_Scroll);
			// 
			// trackTop
			// 
			this.trackTop.BackColor = System.Drawing.Color.Transparent;
			this.trackTop.BarInnerColor = System.Drawing.Color.FromArgb (98, 184, 211);
			this.trackTop.BarOuterColor = System.Drawing.Color.FromArgb (82, 150, 171);
			this.trackTop.BarPenColor = System.Drawing.Color.FromArgb (81, 126, 150);
			this.trackTop.BorderRoundRectSize = new System.Drawing.Size (8, 8);
			this.trackTop.ElapsedInnerColor = System.Drawing.Color.FromArgb (98, 184, 211);
			this.trackTop.ElapsedOuterColor = System.Drawing.Color.FromArgb (81, 126, 150);
			this.trackTop.LargeChange = 5u;
			this.trackTop.Location = new System.Drawing.Point (92, 26);
			this.trackTop.Margin = new System.Windows.Forms.Padding (2);
			this.trackTop.MouseEffects = false;
			this.trackTop.MouseWheelBarPartitions = 40;
			this.trackTop.Name = "trackTop";
			this.trackTop.Size = new System.Drawing.Size (86, 21);
			this.trackTop.SmallChange = 1u;
			this.trackTop.TabIndex = 21;
			this.trackTop.Text = "colorSlider1";
			this.trackTop.ThumbInnerColor = System.Drawing.Color.FromArgb (204, 235, 242);
			this.trackTop.ThumbOuterColor = System.Drawing.Color.FromArgb (131, 144, 147);
			this.trackTop.ThumbPenColor = System.Drawing.Color.FromArgb (186, 199, 255);
			this.trackTop.ThumbRoundRectSize = new System.Drawing.Size (8, 8);
			this.trackTop.ThumbSize = 10;
			this.trackTop.Scroll += new System.Windows.Forms.ScrollEventHandler (this.track_Scroll);
			// 
			// lblBottom
			// 
			this.lblBottom.AutoSize = true;
			this.lblBottom.Location = new System.Drawing.Point (114, 92);
			this.lblBottom.Name = "lblBottom";
			this.lblBottom.Size = new System.Drawing.Size (40, 13);
			this.lblBottom.TabIndex = 1;
			this.lblBottom.Text = "Bottom";
			this.lblBottom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTop
			// 
			this.lblTop.AutoSize = true;
			this.lblTop.Location = new System.Drawing.Point (114, 13);
			this.lblTop.Name = "lblTop";
			this.lblTop.Size = new System.Drawing.Size (32, 13);
			this.lblTop.TabIndex = 0;
			this.lblTop.Text = "Top :";
			this.lblTop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbColor
			// 
			this.cmbColor.Extended = true;
			this.cmbColor.Location = new System.Drawing.Point (4, 19);
			this.cmbColor.Margin = new System.Windows.Forms.Padding (4);
			this.cmbColor.Name = "cmbColor";
			this.cmbColor.SelectedColor = System.Drawing.Color.Black;
			this.cmbColor.Size = new System.Drawing.Size (117, 21);
			this.cmbColor.TabIndex = 19;
			this.cmbColor.ColorChanged += new ColorChangedHandler (this.cmbColor_ColorChanged);
			// 
			// chkBackColor
			// 
			this.chkBackColor.AutoSize = true;
			this.chkBackColor.ForeColor = System.Drawing.Color.NavajoWhite;
			this.chkBackColor.Location = new System.Drawing.Point (5, 0);
			this.chkBackColor.Name = "chkBackColor";
			this.chkBackColor.Size = new System.Drawing.Size (139, 17);
			this.chkBackColor.TabIndex = 26;
			this.chkBackColor.Text = "Draw Background Color";
			this.chkBackColor.UseVisualStyleBackColor = true;
			this.chkBackColor.CheckedChanged += new System.EventHandler (this.chkBackColor_CheckedChanged);
			// 
			// ucPaperSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add (this.chkBackColor);
			this.Controls.Add (this.cmbColor);
			this.Controls.Add (this.groupMargins);
			this.Controls.Add (this.groupFooter);
			this.Name = "ucPaperSettings";
			this.Size = new System.Drawing.Size (308, 265);
			this.Load += new System.EventHandler (this.ucLogoSettings_Load);
			this.groupFooter.ResumeLayout (false);
			this.groupFooter.PerformLayout ();
			this.groupMargins.ResumeLayout (false);
			this.groupMargins.PerformLayout ();
			this.ResumeLayout (false);
			this.PerformLayout ();
		}

		private System.Windows.Forms.CheckBox chkShowFooter;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtFooter;
		private System.Windows.Forms.GroupBox groupFooter;
		private System.Windows.Forms.GroupBox groupMargins;
		private System.Windows.Forms.Label lblBottom;
		private System.Windows.Forms.Label lblTop;
		private ColorSlider trackBottom;
		private ColorSlider trackTop;
		private System.Windows.Forms.Label lblRight;
		private System.Windows.Forms.Label lblLeft;
		private ColorSlider trackRight;
		private ColorSlider trackLeft;
		private ColorComboBox cmbColor;
		private System.Windows.Forms.CheckBox chkBackColor;
	}
}
