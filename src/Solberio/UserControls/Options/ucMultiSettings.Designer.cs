namespace Solberio.UserControls.Options
{
  partial class ucMultiSettings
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
      this.chkDisable = new System.Windows.Forms.CheckBox();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.label1 = new System.Windows.Forms.Label();
      this.trackSpace = new ColorSlider();
      this.radioEndOfPage = new System.Windows.Forms.RadioButton();
      this.radioEndOfAll = new System.Windows.Forms.RadioButton();
      this.radioEndOfApply = new System.Windows.Forms.RadioButton();
      this.chkHats = new System.Windows.Forms.CheckBox();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // chkDisable
      // 
      this.chkDisable.AutoSize = true;
      this.chkDisable.ForeColor = System.Drawing.Color.NavajoWhite;
      this.chkDisable.Location = new System.Drawing.Point(4, 4);
      this.chkDisable.Name = "chkDisable";
      this.chkDisable.Size = new System.Drawing.Size(142, 17);
      this.chkDisable.TabIndex = 0;
      this.chkDisable.Text = "Disable Multiple Symbols";
      this.chkDisable.UseVisualStyleBackColor = true;
      this.chkDisable.CheckedChanged += new System.EventHandler(this.chkDisable_CheckedChanged);
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.label1);
      this.groupBox1.Controls.Add(this.trackSpace);
      this.groupBox1.Controls.Add(this.radioEndOfPage);
      this.groupBox1.Controls.Add(this.radioEndOfAll);
      this.groupBox1.Controls.Add(this.radioEndOfApply);
      this.groupBox1.ForeColor = System.Drawing.Color.NavajoWhite;
      this.groupBox1.Location = new System.Drawing.Point(3, 50);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(192, 142);
      this.groupBox1.TabIndex = 1;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Position of Symbol";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.ForeColor = System.Drawing.Color.NavajoWhite;
      this.label1.Location = new System.Drawing.Point(16, 106);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(41, 13);
      this.label1.TabIndex = 2;
      this.label1.Text = "Offset :";
      // 
      // trackSpace
      // 
      this.trackSpace.BackColor = System.Drawing.Color.Transparent;
      this.trackSpace.BarInnerColor = System.Drawing.Color.FromArgb(98, 184, 211);
      this.trackSpace.BarOuterColor = System.Drawing.Color.FromArgb(82, 150, 171);
      this.trackSpace.BarPenColor = System.Drawing.Color.FromArgb(81, 126, 150);
      this.trackSpace.BorderRoundRectSize = new System.Drawing.Size(8, 8);
      this.trackSpace.ElapsedInnerColor = System.Drawing.Color.FromArgb(98, 184, 211);
      this.trackSpace.ElapsedOuterColor = System.Drawing.Color.FromArgb(81, 126, 150);
      this.trackSpace.LargeChange = 5u;
      this.trackSpace.Location = new System.Drawing.Point(62, 103);
      this.trackSpace.Margin = new System.Windows.Forms.Padding(2);
      this.trackSpace.Maximum = 50;
      this.trackSpace.MouseEffects = false;
      this.trackSpace.MouseWheelBarPartitions = 40;
      this.trackSpace.Name = "trackSpace";
      this.trackSpace.Size = new System.Drawing.Size(81, 21);
      this.trackSpace.SmallChange = 1u;
      this.trackSpace.TabIndex = 21;
      this.trackSpace.Text = "colorSlider1";
      this.trackSpace.ThumbInnerColor = System.Drawing.Color.FromArgb(204, 235, 242);
      this.trackSpace.ThumbOuterColor = System.Drawing.Color.FromArgb(131, 144, 147);
      this.trackSpace.ThumbPenColor = System.Drawing.Color.FromArgb(186, 199, 255);
      this.trackSpace.ThumbRoundRectSize = new System.Drawing.Size(8, 8);
      this.trackSpace.ThumbSize = 10;
      this.trackSpace.Scroll += new System.Windows.Forms.ScrollEventHandler(this.trackSpace_Scroll);
      // 
      // radioEndOfPage
      // 
      this.radioEndOfPage.AutoSize = true;
      this.radioEndOfPage.ForeColor = System.Drawing.Color.NavajoWhite;
      this.radioEndOfPage.Location = new System.Drawing.Point(16, 74);
      this.radioEndOfPage.Name = "radioEndOfPage";
      this.radioEndOfPage.Size = new System.Drawing.Size(84, 17);
      this.radioEndOfPage.TabIndex = 2;
      this.radioEndOfPage.TabStop = true;
      this.radioEndOfPage.Text = "End of Page";
      this.radioEndOfPage.UseVisualStyleBackColor = true;
      this.radioEndOfPage.CheckedChanged += new System.EventHandler(this.radioEndOfPage_CheckedChanged);
      // 
      // radioEndOfAll
      // 
      this.radioEndOfAll.AutoSize = true;
      this.radioEndOfAll.ForeColor = System.Drawing.Color.NavajoWhite;
      this.radioEndOfAll.Location = new System.Drawing.Point(16, 51);
      this.radioEndOfAll.Name = "radioEndOfAll";
      this.radioEndOfAll.Size = new System.Drawing.Size(93, 17);
      this.radioEndOfAll.TabIndex = 1;
      this.radioEndOfAll.TabStop = true;
      this.radioEndOfAll.Text = "End of all lines";
      this.radioEndOfAll.UseVisualStyleBackColor = true;
      this.radioEndOfAll.CheckedChanged += new System.EventHandler(this.radioEndOfAll_CheckedChanged);
      // 
      // radioEndOfApply
      // 
      this.radioEndOfApply.AutoSize = true;
      this.radioEndOfApply.ForeColor = System.Drawing.Color.NavajoWhite;
      this.radioEndOfApply.Location = new System.Drawing.Point(16, 28);
      this.radioEndOfApply.Name = "radioEndOfApply";
      this.radioEndOfApply.Size = new System.Drawing.Size(117, 17);
      this.radioEndOfApply.TabIndex = 0;
      this.radioEndOfApply.TabStop = true;
      this.radioEndOfApply.Text = "End of applied lines";
      this.radioEndOfApply.UseVisualStyleBackColor = true;
      this.radioEndOfApply.CheckedChanged += new System.EventHandler(this.radioEndOfApply_CheckedChanged);
      // 
      // chkHats
      // 
      this.chkHats.AutoSize = true;
      this.chkHats.ForeColor = System.Drawing.Color.NavajoWhite;
      this.chkHats.Location = new System.Drawing.Point(3, 27);
      this.chkHats.Name = "chkHats";
      this.chkHats.Size = new System.Drawing.Size(178, 17);
      this.chkHats.TabIndex = 2;
      this.chkHats.Text = "Draw Hats for more that one line";
      this.chkHats.UseVisualStyleBackColor = true;
      this.chkHats.CheckedChanged += new System.EventHandler(this.chkHats_CheckedChanged);
      // 
      // ucMultiSettings
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.chkHats);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.chkDisable);
      this.Name = "ucMultiSettings";
      this.Size = new System.Drawing.Size(215, 255);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.CheckBox chkDisable;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.RadioButton radioEndOfApply;
    private System.Windows.Forms.RadioButton radioEndOfPage;
    private System.Windows.Forms.RadioButton radioEndOfAll;
    private System.Windows.Forms.Label label1;
    private ColorSlider trackSpace;
    private System.Windows.Forms.CheckBox chkHats;
  }
}
