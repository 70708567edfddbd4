using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Solberio.UserControls
{
  partial class SongDataInfoControl
  {
    private IContainer components = null;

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
      this.btnAction = new Button();
      this.tableLayoutPanel1 = new TableLayoutPanel();
      this.txtKind = new TextBox();
      this.lblKind = new Label();
      this.txtComposer = new TextBox();
      this.lblComposer = new Label();
      this.txtAthor = new TextBox();
      this.txtArtist = new TextBox();
      this.lblArtist = new Label();
      this.lblTitle = new Label();
      this.txtTitle = new TextBox();
      this.lblAthor = new Label();
      this.btnCancel = new Button();
      this.tableLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      //
      // btnAction
      //
      this.btnAction.Location = new Point(12, 255);
      this.btnAction.Margin = new Padding(4, 4, 4, 4);
      this.btnAction.Name = "btnAction";
      this.btnAction.Size = new Size(107, 28);
      this.btnAction.TabIndex = 0;
      this.btnAction.Text = "Action";
      this.btnAction.UseVisualStyleBackColor = true;
      this.btnAction.Click += new System.EventHandler(this.btnOK_Click);
      //
      // tableLayoutPanel1
      //
      this.tableLayoutPanel1.ColumnCount = 1;
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.tableLayoutPanel1.Controls.Add(this.txtKind, 0, 9);
      this.tableLayoutPanel1.Controls.Add(this.lblKind, 0, 8);
      this.tableLayoutPanel1.Controls.Add(this.txtComposer, 0, 7);
      this.tableLayoutPanel1.Controls.Add(this.lblComposer, 0, 6);
      this.tableLayoutPanel1.Controls.Add(this.txtAthor, 0, 5);
      this.tableLayoutPanel1.Controls.Add(this.txtArtist, 0, 3);
      this.tableLayoutPanel1.Controls.Add(this.lblArtist, 0, 2);
      this.tableLayoutPanel1.Controls.Add(this.lblTitle, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.txtTitle, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.lblAthor, 0, 4);
      this.tableLayoutPanel1.Dock = DockStyle.Top;
      this.tableLayoutPanel1.Location = new Point(0, 0);
      this.tableLayoutPanel1.Margin = new Padding(4, 4, 4, 4);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 10;
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 6.666667F));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 13.33333F));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 6.666667F));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 13.33333F));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 6.666667F));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 13.33333F));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 6.666667F));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 13.33333F));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 6.666667F));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 13.33333F));
      this.tableLayoutPanel1.Size = new Size(235, 247);
      this.tableLayoutPanel1.TabIndex = 1;
      //
      // txtKind
      //
      this.txtKind.Dock = DockStyle.Top;
      this.txtKind.Location = new Point(4, 212);
      this.txtKind.Margin = new Padding(4, 4, 4, 4);
      this.txtKind.Name = "txtKind";
      this.txtKind.Size = new Size(227, 22);
      this.txtKind.TabIndex = 9;
      this.txtKind.TextChanged += new System.EventHandler(this.OnAnyTextChanged);
      //
      // lblKind
      //
      this.lblKind.AutoSize = true;
      this.lblKind.Dock = DockStyle.Bottom;
      this.lblKind.Location = new Point(4, 192);
      this.lblKind.Margin = new Padding(4, 0, 4, 0);
      this.lblKind.Name = "lblKind";
      this.lblKind.Size = new Size(227, 16);
      this.lblKind.TabIndex = 8;
      this.lblKind.Text = "Kind :";
      //
      // txtComposer
      //
      this.txtComposer.Dock = DockStyle.Top;
      this.txtComposer.Location = new Point(4, 164);
      this.txtComposer.Margin = new Padding(4, 4, 4, 4);
      this.txtComposer.Name = "txtComposer";
      this.txtComposer.Size = new Size(227, 22);
      this.txtComposer.TabIndex = 7;
      this.txtComposer.TextChanged += new System.EventHandler(this.OnAnyTextChanged);
      //
      // lblComposer
      //
      this.lblComposer.AutoSize = true;
      this.lblComposer.Dock = DockStyle.Bottom;
      this.lblComposer.Location = new Point(4, 144);
      this.lblComposer.Margin = new Padding(4, 0, 4, 0);
      this.lblComposer.Name = "lblComposer";
      this.lblComposer.Size = new Size(227, 16);
      this.lblComposer.TabIndex = 6;
      this.lblComposer.Text = "Composer :";
      //
      // txtAthor
      //
      this.txtAthor.Dock = DockStyle.Top;
      this.txtAthor.Location = new Point(4, 116);
      this.txtAthor.Margin = new Padding(4, 4, 4, 4);
      this.txtAthor.Name = "txtAthor";
      this.txtAthor.Size = new Size(227, 22);
      this.txtAthor.TabIndex = 5;
      this.txtAthor.TextChanged += new System.EventHandler(this.OnAnyTextChanged);
      //
      // txtArtist
      //
      this.txtArtist.Dock = DockStyle.Top;
      this.txtArtist.Location = new Point(4, 68);
      this.txtArtist.Margin = new Padding(4, 4, 4, 4);
      this.txtArtist.Name = "txtArtist";
      this.txtArtist.Size = new Size(227, 22);
      this.txtArtist.TabIndex = 3;
      this.txtArtist.TextChanged += new System.EventHandler(this.OnAnyTextChanged);
      //
      // lblArtist
      //
      this.lblArtist.AutoSize = true;
      this.lblArtist.Dock = DockStyle.Bottom;
      this.lblArtist.Location = new Point(4, 48);
      this.lblArtist.Margin = new Padding(4, 0, 4, 0);
      this.lblArtist.Name = "lblArtist";
      this.lblArtist.Size = new Size(227, 16);
      this.lblArtist.TabIndex = 2;
      this.lblArtist.Text = "Artist :";
      //
      // lblTitle
      //
      this.lblTitle.AutoSize = true;
      this.lblTitle.Dock = DockStyle.Bottom;
      this.lblTitle.Location = new Point(4, 0);
      this.lblTitle.Margin = new Padding(4, 0, 4, 0);
      this.lblTitle.Name = "lblTitle";
      this.lblTitle.Size = new Size(227, 16);
      this.lblTitle.TabIndex = 0;
      this.lblTitle.Text = "Title :";
      //
      // txtTitle
      //
      this.txtTitle.Dock = DockStyle.Top;
      this.txtTitle.Location = new Point(4, 20);
      this.txtTitle.Margin = new Padding(4, 4, 4, 4);
      this.txtTitle.Name = "txtTitle";
      this.txtTitle.Size = new Size(227, 22);
      this.txtTitle.TabIndex = 1;
      this.txtTitle.TextChanged += new System.EventHandler(this.OnAnyTextChanged);
      //
      // lblAthor
      //
      this.lblAthor.AutoSize = true;
      this.lblAthor.Dock = DockStyle.Bottom;
      this.lblAthor.Location = new Point(4, 96);
      this.lblAthor.Margin = new Padding(4, 0, 4, 0);
      this.lblAthor.Name = "lblAthor";
      this.lblAthor.Size = new Size(227, 16);
      this.lblAthor.TabIndex = 4;
      this.lblAthor.Text = "Writer :";
      //
      // btnCancel
      //
      this.btnCancel.Location = new Point(124, 255);
      this.btnCancel.Margin = new Padding(4, 4, 4, 4);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new Size(107, 28);
      this.btnCancel.TabIndex = 2;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      //
      // SongDataInfoControl
      //
      this.AutoScaleDimensions = new SizeF(8F, 16F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.tableLayoutPanel1);
      this.Controls.Add(this.btnAction);
      this.DoubleBuffered = true;
      this.Margin = new Padding(4, 4, 4, 4);
      this.Name = "SongDataInfoControl";
      this.Size = new Size(235, 297);
      this.Load += new System.EventHandler(this.ucSongDataInfo_Load);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.ResumeLayout(false);
    }

    private Button btnAction;
    private TableLayoutPanel tableLayoutPanel1;
    private Label lblTitle;
    private TextBox txtTitle;
    private TextBox txtArtist;
    private Label lblArtist;
    private Label lblKind;
    private TextBox txtComposer;
    private Label lblComposer;
    private TextBox txtAthor;
    private Label lblAthor;
    private TextBox txtKind;
    private Button btnCancel;
  }
}
