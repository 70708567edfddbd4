using System;
using System.Drawing;
using System.Windows.Forms;
using Solberio.Properties;
using Solberio.UserControls;
using nsSongData;
using SongDatabase.Services;
using SongDrawing;
using SongDrawing.ElementPaint;
using SongDrawing.PageInformation;

namespace Solberio.Forms
{
  partial class CustomizeGuitarChordForm
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private readonly SongDatabase.Services.SongDatabaseX songDatabase;
    private readonly Song.Model.SymbolManager symbolManager;
    private readonly GuitarChordManager guitarChordManager;

    private Song.Model.Chord curChord;
    private Song.Model.BaseChord curGuitarChord = new Song.Model.BaseChord();
    private PointF StartingPoint = new PointF(100,60);
    private SongViewParams sv = new SongViewParams();
    private GuitarChordAction guitarChordAction;

    private int mouseGuitarPosition = -1;
    private Song.Model.GuitarString mouseGuitarNote = Song.Model.GuitarString.e2;
    private Song.Model.GuitarString[] mouseMpareNotes = new Song.Model.GuitarString[2]{
      Song.Model.GuitarString.e2, Song.Model.GuitarString.e2};
    private int mouseMparePosition = 0;
    private bool bSkipOnTextChanged = false;

    private enum GuitarChordAction { eNote = 0, eO, eX, eMpare }

    private System.Windows.Forms.Panel pnlLeft;
    private DoubleBufferPanel pnlDraw;
    private System.Windows.Forms.Panel pnlRightDown;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.ToolStrip toolStrip1;
    private ToolStripButton toolStringNote;
    private ToolStripButton toolO;
    private ToolStripButton toolX;
    private ToolStripButton toolMpare;
    private ToolStripButton toolMpareDelete;
    private ToolStripLabel toolStripLabel1;
    private ToolStripComboBox toolCmbPositions;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripLabel toolStripLabel2;
    private ToolStripComboBox toolCmbVariations;
    private ToolStripButton toolExportPng;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if(disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizeGuitarChordForm));
      this.pnlLeft = new System.Windows.Forms.Panel();
      this.pnlRightDown = new System.Windows.Forms.Panel();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnOK = new System.Windows.Forms.Button();
      this.toolStrip1 = new System.Windows.Forms.ToolStrip();
      this.toolStringNote = new System.Windows.Forms.ToolStripButton();
      this.toolO = new System.Windows.Forms.ToolStripButton();
      this.toolX = new System.Windows.Forms.ToolStripButton();
      this.toolMpare = new System.Windows.Forms.ToolStripButton();
      this.toolMpareDelete = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
      this.toolCmbPositions = new System.Windows.Forms.ToolStripComboBox();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
      this.toolCmbVariations = new System.Windows.Forms.ToolStripComboBox();
      this.toolExportPng = new System.Windows.Forms.ToolStripButton();
      this.pnlDraw = new Solberio.UserControls.DoubleBufferPanel();
      this.pnlRightDown.SuspendLayout();
      this.toolStrip1.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlLeft
      // 
      this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
      this.pnlLeft.Location = new System.Drawing.Point(0, 0);
      this.pnlLeft.Name = "pnlLeft";
      this.pnlLeft.Size = new System.Drawing.Size(188, 520);
      this.pnlLeft.TabIndex = 0;
      // 
      // pnlRightDown
      // 
      this.pnlRightDown.Controls.Add(this.btnCancel);
      this.pnlRightDown.Controls.Add(this.btnOK);
      this.pnlRightDown.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlRightDown.Location = new System.Drawing.Point(188, 485);
      this.pnlRightDown.Name = "pnlRightDown";
      this.pnlRightDown.Size = new System.Drawing.Size(524, 35);
      this.pnlRightDown.TabIndex = 2;
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
      this.btnCancel.Location = new System.Drawing.Point(436, 6);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 1;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnOK
      // 
      this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Right;
      this.btnOK.Location = new System.Drawing.Point(355, 6);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 0;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // toolStrip1
      // 
      this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStringNote,
            this.toolO,
            this.toolX,
            this.toolMpare,
            this.toolMpareDelete,
            this.toolStripSeparator1,
            this.toolStripLabel1,
            this.toolCmbPositions,
            this.toolStripSeparator2,
            this.toolStripLabel2,
            this.toolCmbVariations,
            this.toolExportPng});
      this.toolStrip1.Location = new System.Drawing.Point(188, 0);
      this.toolStrip1.Name = "toolStrip1";
      this.toolStrip1.Size = new System.Drawing.Size(524, 31);
      this.toolStrip1.TabIndex = 0;
      this.toolStrip1.Text = "toolStrip1";
      // 
      // toolStringNote
      // 
      this.toolStringNote.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.toolStringNote.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStringNote.Image = ((System.Drawing.Image)(resources.GetObject("toolStringNote.Image")));
      this.toolStringNote.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.toolStringNote.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStringNote.Name = "toolStringNote";
      this.toolStringNote.Size = new System.Drawing.Size(28, 28);
      this.toolStringNote.Text = "Add note";
      this.toolStringNote.Click += new System.EventHandler(this.toolStringNote_Click);
      // 
      // toolO
      // 
      this.toolO.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolO.Image = ((System.Drawing.Image)(resources.GetObject("toolO.Image")));
      this.toolO.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.toolO.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolO.Name = "toolO";
      this.toolO.Size = new System.Drawing.Size(28, 28);
      this.toolO.Text = "Add \"O\" symbol";
      this.toolO.Click += new System.EventHandler(this.toolO_Click);
      // 
      // toolX
      // 
      this.toolX.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolX.Image = ((System.Drawing.Image)(resources.GetObject("toolX.Image")));
      this.toolX.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.toolX.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolX.Name = "toolX";
      this.toolX.Size = new System.Drawing.Size(28, 28);
      this.toolX.Text = "Add \"X\" Symbol";
      this.toolX.Click += new System.EventHandler(this.toolX_Click);
      // 
      // toolMpare
      // 
      this.toolMpare.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolMpare.Image = ((System.Drawing.Image)(resources.GetObject("toolMpare.Image")));
      this.toolMpare.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
      this.toolMpare.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.toolMpare.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolMpare.Name = "toolMpare";
      this.toolMpare.Size = new System.Drawing.Size(28, 28);
      this.toolMpare.Text = "Add barre";
      this.toolMpare.Click += new System.EventHandler(this.toolMpare_Click);
      // 
      // toolMpareDelete
      // 
      this.toolMpareDelete.AutoSize = false;
      this.toolMpareDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolMpareDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolMpareDelete.Image")));
      this.toolMpareDelete.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
      this.toolMpareDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.toolMpareDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolMpareDelete.Name = "toolMpareDelete";
      this.toolMpareDelete.Size = new System.Drawing.Size(28, 28);
      this.toolMpareDelete.Text = "Delete barre";
      this.toolMpareDelete.Click += new System.EventHandler(this.toolMpareDelete_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
      // 
      // toolStripLabel1
      // 
      this.toolStripLabel1.Name = "toolStripLabel1";
      this.toolStripLabel1.Size = new System.Drawing.Size(59, 28);
      this.toolStripLabel1.Text = "Position : ";
      // 
      // toolCmbPositions
      // 
      this.toolCmbPositions.AutoSize = false;
      this.toolCmbPositions.Name = "toolCmbPositions";
      this.toolCmbPositions.Size = new System.Drawing.Size(70, 23);
      this.toolCmbPositions.SelectedIndexChanged += new System.EventHandler(this.toolCmbPositions_SelectedIndexChanged);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new System.Drawing.Size(6, 31);
      // 
      // toolStripLabel2
      // 
      this.toolStripLabel2.Name = "toolStripLabel2";
      this.toolStripLabel2.Size = new System.Drawing.Size(60, 28);
      this.toolStripLabel2.Text = "Variation :";
      // 
      // toolCmbVariations
      // 
      this.toolCmbVariations.AutoSize = false;
      this.toolCmbVariations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.toolCmbVariations.Name = "toolCmbVariations";
      this.toolCmbVariations.Size = new System.Drawing.Size(70, 23);
      this.toolCmbVariations.SelectedIndexChanged += new System.EventHandler(this.toolCmbVariations_SelectedIndexChanged);
      // 
      // toolExportPng
      // 
      this.toolExportPng.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolExportPng.Image = global::Solberio.Properties.Resources.BmpExport;
      this.toolExportPng.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.toolExportPng.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolExportPng.Name = "toolExportPng";
      this.toolExportPng.Size = new System.Drawing.Size(28, 28);
      this.toolExportPng.Text = "Export to BMP";
      this.toolExportPng.Click += new System.EventHandler(this.toolExportPng_Click);
      // 
      // pnlDraw
      // 
      this.pnlDraw.BackColor = System.Drawing.Color.White;
      this.pnlDraw.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlDraw.Location = new System.Drawing.Point(188, 31);
      this.pnlDraw.Name = "pnlDraw";
      this.pnlDraw.Size = new System.Drawing.Size(524, 454);
      this.pnlDraw.TabIndex = 1;
      this.pnlDraw.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlDraw_Paint);
      this.pnlDraw.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlDraw_MouseClick);
      this.pnlDraw.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlDraw_MouseMove);
      // 
      // CustomizeGuitarChordForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(712, 520);
      this.Controls.Add(this.pnlDraw);
      this.Controls.Add(this.toolStrip1);
      this.Controls.Add(this.pnlRightDown);
      this.Controls.Add(this.pnlLeft);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MinimumSize = new System.Drawing.Size(391, 337);
      this.Name = "frmCustomizeGuitarChord";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Customize Guitar Chords";
      this.Load += new System.EventHandler(this.frmCustomizeGuitarChord_Load);
      this.Resize += new System.EventHandler(this.frmCustomizeGuitarChord_Resize);
      this.pnlRightDown.ResumeLayout(false);
      this.toolStrip1.ResumeLayout(false);
      this.toolStrip1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    public Song.Model.BaseChord GuitarChordItem
    {
      get { return this.curGuitarChord; }
    }
  }

}
