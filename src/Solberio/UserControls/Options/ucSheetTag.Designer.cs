namespace Solberio.UserControls.Options
{
    partial class ucSheetTag
    {
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            this.pnlTagProperties = new System.Windows.Forms.Panel();
            this.cmbTagSheets = new System.Windows.Forms.ComboBox();
            this.toolTipNew = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipRename = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipDelete = new System.Windows.Forms.ToolTip(this.components);
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pnlTagProperties
            // 
            this.pnlTagProperties.BackColor = System.Drawing.Color.Transparent;
            this.pnlTagProperties.Location = new System.Drawing.Point(0, 30);
            this.pnlTagProperties.Name = "pnlTagProperties";
            this.pnlTagProperties.Size = new System.Drawing.Size(270, 276);
            this.pnlTagProperties.TabIndex = 0;
            // 
            // cmbTagSheets
            // 
            this.cmbTagSheets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTagSheets.FormattingEnabled = true;
            this.cmbTagSheets.Location = new System.Drawing.Point(3, 1);
            this.cmbTagSheets.Name = "cmbTagSheets";
            this.cmbTagSheets.Size = new System.Drawing.Size(172, 21);
            this.cmbTagSheets.Sorted = true;
            this.cmbTagSheets.TabIndex = 1;
            this.cmbTagSheets.SelectedIndexChanged += new System.EventHandler(this.cmbTagSheets_SelectedIndexChanged);
            // 
            // btnDelete
            // 
            this.btnDelete.BackgroundImage = global::Solberio.Properties.Resources.deleteTag;
            this.btnDelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDelete.Location = new System.Drawing.Point(237, 0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(24, 24);
            this.btnDelete.TabIndex = 4;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.BackgroundImage = global::Solberio.Properties.Resources.editTag;
            this.btnEdit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEdit.Location = new System.Drawing.Point(209, 0);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(24, 24);
            this.btnEdit.TabIndex = 3;
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnNew
            // 
            this.btnNew.BackgroundImage = global::Solberio.Properties.Resources.newTag;
            this.btnNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnNew.Location = new System.Drawing.Point(181, 0);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(24, 24);
            this.btnNew.TabIndex = 2;
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // ucSheetTag
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.cmbTagSheets);
            this.Controls.Add(this.pnlTagProperties);
            this.Name = "ucSheetTag";
            this.Size = new System.Drawing.Size(270, 317);
            this.Load += new System.EventHandler(this.ucSheetTag_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlTagProperties;
        private System.Windows.Forms.ComboBox cmbTagSheets;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.ToolTip toolTipNew;
        private System.Windows.Forms.ToolTip toolTipRename;
        private System.Windows.Forms.ToolTip toolTipDelete;
    }
}
