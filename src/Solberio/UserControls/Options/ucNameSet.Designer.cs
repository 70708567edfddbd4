namespace Solberio.UserControls.Options
{
  partial class ucNameSet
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
      this.txtName = new System.Windows.Forms.TextBox();
      this.lblTitle = new System.Windows.Forms.Label();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnOK = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // txtName
      // 
      this.txtName.Location = new System.Drawing.Point(3, 17);
      this.txtName.Name = "txtName";
      this.txtName.Size = new System.Drawing.Size(172, 20);
      this.txtName.TabIndex = 7;
      // 
      // lblTitle
      // 
      this.lblTitle.AutoSize = true;
      this.lblTitle.ForeColor = System.Drawing.Color.AntiqueWhite;
      this.lblTitle.Location = new System.Drawing.Point(3, 1);
      this.lblTitle.Name = "lblTitle";
      this.lblTitle.Size = new System.Drawing.Size(33, 13);
      this.lblTitle.TabIndex = 8;
      this.lblTitle.Text = "Label";
      this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // btnCancel
      // 
      this.btnCancel.BackgroundImage = global::Solberio.Properties.Resources.Cancel;
      this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.btnCancel.Location = new System.Drawing.Point(209, 15);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(24, 24);
      this.btnCancel.TabIndex = 6;
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnOK
      // 
      this.btnOK.BackgroundImage = global::Solberio.Properties.Resources.ok;
      this.btnOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.btnOK.Location = new System.Drawing.Point(181, 15);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(24, 24);
      this.btnOK.TabIndex = 5;
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // ucNameSet
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.lblTitle);
      this.Controls.Add(this.txtName);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Name = "ucNameSet";
      this.Size = new System.Drawing.Size(257, 61);
      this.Load += new System.EventHandler(this.ucNameSet_Load);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.TextBox txtName;
    private System.Windows.Forms.Label lblTitle;
  }
}
