using System.Drawing;
using System.Windows.Forms;

namespace Solberio.Forms
{
    partial class SharewareRemindForm
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblMessage;
        private Button btnProductPage;
        private Button btnContinue;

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
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnProductPage = new System.Windows.Forms.Button();
            this.btnContinue = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(20, 20);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(380, 100);
            this.lblMessage.TabIndex = 0;
            // 
            // btnProductPage
            // 
            this.btnProductPage.Location = new System.Drawing.Point(170, 130);
            this.btnProductPage.Name = "btnProductPage";
            this.btnProductPage.Size = new System.Drawing.Size(130, 25);
            this.btnProductPage.TabIndex = 2;
            this.btnProductPage.Text = "Go to product page";
            this.btnProductPage.Click += new System.EventHandler(this.btnProductPage_Click);
            // 
            // btnContinue
            // 
            this.btnContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnContinue.Location = new System.Drawing.Point(310, 130);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(90, 25);
            this.btnContinue.TabIndex = 1;
            this.btnContinue.Text = "Continue";
            // 
            // SharewareRemindForm
            // 
            this.AcceptButton = this.btnContinue;
            this.CancelButton = this.btnContinue;
            this.ClientSize = new System.Drawing.Size(420, 170);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnProductPage);
            this.Controls.Add(this.btnContinue);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SharewareRemindForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
