/*
 * Declares the window's controls and builds them in InitializeComponent, where each menu item and
 * toolbar button is bound to a handler in the other part of the class. New, Open, Save, Print
 * preview, Print, Undo, Redo, the transposition steps and Hide Chords each have a menu item and a
 * toolbar button bound to the same handler. This part also holds the shared guitar chord manager
 * and the start file name that the other part reads.
 */
using Solberio.UserControls;
using System.Drawing;
using System.Windows.Forms;

namespace Solberio.Forms
{
    partial class MainForm
    {
        /// <summary>
        /// Static, so one chord library serves the whole process; LoadAll fills it from
        /// GuitarChords.xml and the guitar chord editor works on it.
        /// </summary>
        public static nsSongData.GuitarChordManager guitarChordManager = new nsSongData.GuitarChordManager();

        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
        /// <summary>
        /// Read only by InitializeSongPaper, for the printer's default paper size.
        /// </summary>
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStrip toolSong;
        private System.Windows.Forms.ToolStripButton toolNew;
        private System.Windows.Forms.ToolStripButton toolSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolPrevew;
        private System.Windows.Forms.ToolStripButton toolPrint;
        /// <summary>
        /// Its Validating event refreshes the undo and redo toolbar buttons.
        /// </summary>
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuNew;
        private System.Windows.Forms.ToolStripMenuItem mnuSave;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mnuPreview;
        private System.Windows.Forms.ToolStripMenuItem mnuPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuUndo;
        private System.Windows.Forms.ToolStripMenuItem mnuRedo;
        private System.Windows.Forms.ToolStripMenuItem lyricksToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openFromFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteFromClipBoardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem chordsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem transpositionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem transpositionToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuOptions;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private LeftVerticalBarControl pnlLeftBar;
        private RightVerticalBarControl pnlRightBar;
        /// <summary>
        /// Scrolling host of the paper; SetCenterPosition places the paper inside it.
        /// </summary>
        private System.Windows.Forms.Panel pnlTemplate;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox2;
        /// <summary>
        /// The page the song is drawn on; its paint and mouse events go to the song view editor.
        /// </summary>
        private DoubleBufferPanel pnlPaper;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripPanel BottomToolStripPanel;
        private System.Windows.Forms.ToolStripPanel TopToolStripPanel;
        private System.Windows.Forms.ToolStripPanel RightToolStripPanel;
        private System.Windows.Forms.ToolStripPanel LeftToolStripPanel;
        private System.Windows.Forms.ToolStripContentPanel ContentPanel;
        private System.Windows.Forms.ToolStripMenuItem clearAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manualToolStripMenuItem;
        /// <summary>
        /// Enabled from the start with a 10000 ms interval; its tick turns it off.
        /// </summary>
        private System.Windows.Forms.Timer timerSharewareRemind;
        private System.Windows.Forms.ToolStripMenuItem exportAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hTMLToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem textToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolOnePage;
        private System.Windows.Forms.ToolStripButton toolTwoPage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolUndo;
        private System.Windows.Forms.ToolStripButton toolRedo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolTranspositionDown;
        private System.Windows.Forms.ToolStripButton toolTranspositionUp;
        /// <summary>
        /// Hidden action panel that SetVal shows, with its label and progress bar, during folder
        /// syncs.
        /// </summary>
        private System.Windows.Forms.Panel pnlAction;
        private System.Windows.Forms.Label lblProgressAction;
        private System.Windows.Forms.ProgressBar progressBarAction;
        private System.Windows.Forms.ToolStripButton toolHideChords;
        private System.Windows.Forms.ToolStripMenuItem hideToolStripMenuItem;
        /// <summary>
        /// Offers fixed zoom levels and also accepts a typed one on Enter.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox toolZoom;
        private System.Windows.Forms.ToolStripLabel toolLblTransposition;
        private System.Windows.Forms.ToolStripMenuItem mnuSettings;
        private System.Windows.Forms.ToolStripMenuItem mnuGguitarChords;
        private System.Windows.Forms.ToolStripMenuItem exportChordProToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importtoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importChordProToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuExportSongs;
        private System.Windows.Forms.ToolStripMenuItem mnuDeleteSongs;

        /// <summary>
        /// Path of the start file. An empty string means none, which Shown treats as no file to
        /// open.
        /// </summary>
        string fileName = "";

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the container's components are disposed here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.panel1 = new System.Windows.Forms.Panel();
            this.BottomToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.TopToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.toolSong = new System.Windows.Forms.ToolStrip();
            this.toolNew = new System.Windows.Forms.ToolStripButton();
            this.toolSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolPrevew = new System.Windows.Forms.ToolStripButton();
            this.toolPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolOnePage = new System.Windows.Forms.ToolStripButton();
            this.toolTwoPage = new System.Windows.Forms.ToolStripButton();
            this.toolZoom = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolUndo = new System.Windows.Forms.ToolStripButton();
            this.toolRedo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolLblTransposition = new System.Windows.Forms.ToolStripLabel();
            this.toolTranspositionDown = new System.Windows.Forms.ToolStripButton();
            this.toolTranspositionUp = new System.Windows.Forms.ToolStripButton();
            this.toolHideChords = new System.Windows.Forms.ToolStripButton();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.exportAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hTMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportChordProToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importChordProToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExportSongs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDeleteSongs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.lyricksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFromFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteFromClipBoardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.transpositionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.transpositionToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.clearAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGguitarChords = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RightToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.LeftToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.ContentPanel = new System.Windows.Forms.ToolStripContentPanel();
            this.pnlTemplate = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pnlAction = new System.Windows.Forms.Panel();
            this.lblProgressAction = new System.Windows.Forms.Label();
            this.progressBarAction = new System.Windows.Forms.ProgressBar();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.timerSharewareRemind = new System.Windows.Forms.Timer(this.components);
            this.pnlPaper = new Solberio.UserControls.DoubleBufferPanel();
            this.pnlRightBar = new Solberio.UserControls.RightVerticalBarControl();
            this.pnlLeftBar = new Solberio.UserControls.LeftVerticalBarControl();
            this.toolSong.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.pnlTemplate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.pnlAction.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pageSetupDialog1
            // 
            this.pageSetupDialog1.Document = this.printDocument1;
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::Solberio.Properties.Resources.trenta;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(188, 63);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(710, 17);
            this.panel1.TabIndex = 6;
            // 
            // BottomToolStripPanel
            // 
            this.BottomToolStripPanel.Location = new System.Drawing.Point(0, 0);
            this.BottomToolStripPanel.Name = "BottomToolStripPanel";
            this.BottomToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.BottomToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.BottomToolStripPanel.Size = new System.Drawing.Size(0, 0);
            // 
            // TopToolStripPanel
            // 
            this.TopToolStripPanel.BackColor = System.Drawing.SystemColors.Control;
            this.TopToolStripPanel.Location = new System.Drawing.Point(0, 0);
            this.TopToolStripPanel.Name = "TopToolStripPanel";
            this.TopToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.TopToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.TopToolStripPanel.Size = new System.Drawing.Size(0, 0);
            // 
            // toolSong
            // 
            this.toolSong.BackColor = System.Drawing.SystemColors.Control;
            this.toolSong.Dock = System.Windows.Forms.DockStyle.None;
            this.toolSong.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolSong.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolNew,
            this.toolSave,
            this.toolStripButton2,
            this.toolStripSeparator1,
            this.toolPrevew,
            this.toolPrint,
            this.toolStripSeparator2,
            this.toolOnePage,
            this.toolTwoPage,
            this.toolZoom,
            this.toolStripSeparator3,
            this.toolUndo,
            this.toolRedo,
            this.toolStripSeparator4,
            this.toolLblTransposition,
            this.toolTranspositionDown,
            this.toolTranspositionUp,
            this.toolHideChords});
            this.toolSong.Location = new System.Drawing.Point(4, 0);
            this.toolSong.Name = "toolSong";
            this.toolSong.Size = new System.Drawing.Size(559, 31);
            this.toolSong.TabIndex = 2;
            this.toolSong.Text = "toolStrip1";
            // 
            // toolNew
            // 
            this.toolNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.toolNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolNew.Image = global::Solberio.Properties.Resources._new;
            this.toolNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolNew.Name = "toolNew";
            this.toolNew.Size = new System.Drawing.Size(29, 28);
            this.toolNew.Text = "New";
            this.toolNew.Click += new System.EventHandler(this.OnNewSong);
            // 
            // toolSave
            // 
            this.toolSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolSave.Image = ButtonResources.floppy_disk;
            this.toolSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolSave.Name = "toolSave";
            this.toolSave.Size = new System.Drawing.Size(29, 28);
            this.toolSave.Text = "Save";
            this.toolSave.Click += new System.EventHandler(this.OnSaveSong);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = global::Solberio.Properties.Resources.open;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(29, 28);
            this.toolStripButton2.Text = "Open";
            this.toolStripButton2.Click += new System.EventHandler(this.OnOpenSong);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
            // 
            // toolPrevew
            // 
            this.toolPrevew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolPrevew.Image = global::Solberio.Properties.Resources.preview;
            this.toolPrevew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolPrevew.Name = "toolPrevew";
            this.toolPrevew.Size = new System.Drawing.Size(29, 28);
            this.toolPrevew.Text = "Print preview";
            this.toolPrevew.Click += new System.EventHandler(this.OnPreviewSong);
            // 
            // toolPrint
            // 
            this.toolPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolPrint.Image = ButtonResources.bubble_jet_printer;
            this.toolPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolPrint.Name = "toolPrint";
            this.toolPrint.Size = new System.Drawing.Size(29, 28);
            this.toolPrint.Text = "Print";
            this.toolPrint.Click += new System.EventHandler(this.OnPrintSong);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 31);
            // 
            // toolOnePage
            // 
            this.toolOnePage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolOnePage.Image = global::Solberio.Properties.Resources._1column;
            this.toolOnePage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolOnePage.Name = "toolOnePage";
            this.toolOnePage.Size = new System.Drawing.Size(29, 28);
            this.toolOnePage.Text = "1 Column";
            this.toolOnePage.Click += new System.EventHandler(this.toolColumn1_Click);
            // 
            // toolTwoPage
            // 
            this.toolTwoPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolTwoPage.Image = global::Solberio.Properties.Resources._2column;
            this.toolTwoPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolTwoPage.Name = "toolTwoPage";
            this.toolTwoPage.Size = new System.Drawing.Size(29, 28);
            this.toolTwoPage.Text = "2 Columns";
            this.toolTwoPage.Click += new System.EventHandler(this.toolColumn2_Click);
            // 
            // toolZoom
            // 
            this.toolZoom.AutoSize = false;
            this.toolZoom.Name = "toolZoom";
            this.toolZoom.Size = new System.Drawing.Size(70, 28);
            this.toolZoom.ToolTipText = "Zoom";
            this.toolZoom.SelectedIndexChanged += new System.EventHandler(this.toolZoom_SelectedIndexChanged);
            this.toolZoom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toolZoom_KeyPress);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 31);
            // 
            // toolUndo
            // 
            this.toolUndo.BackColor = System.Drawing.SystemColors.Control;
            this.toolUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolUndo.Image = global::Solberio.Properties.Resources.Undo_icon;
            this.toolUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolUndo.Name = "toolUndo";
            this.toolUndo.Size = new System.Drawing.Size(29, 28);
            this.toolUndo.Text = "Undo";
            this.toolUndo.Click += new System.EventHandler(this.OnUndo);
            // 
            // toolRedo
            // 
            this.toolRedo.BackColor = System.Drawing.SystemColors.Control;
            this.toolRedo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.toolRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolRedo.Image = global::Solberio.Properties.Resources.Redo_icon;
            this.toolRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolRedo.Name = "toolRedo";
            this.toolRedo.Size = new System.Drawing.Size(29, 28);
            this.toolRedo.Text = "Redo";
            this.toolRedo.Click += new System.EventHandler(this.OnRedo);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 31);
            // 
            // toolLblTransposition
            // 
            this.toolLblTransposition.AutoSize = false;
            this.toolLblTransposition.BackColor = System.Drawing.SystemColors.Control;
            this.toolLblTransposition.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolLblTransposition.Enabled = false;
            this.toolLblTransposition.Name = "toolLblTransposition";
            this.toolLblTransposition.Size = new System.Drawing.Size(150, 28);
            this.toolLblTransposition.Text = "Traspostion: +1";
            // 
            // toolTranspositionDown
            // 
            this.toolTranspositionDown.BackColor = System.Drawing.SystemColors.Control;
            this.toolTranspositionDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolTranspositionDown.Image = global::Solberio.Properties.Resources.Trasport_Down;
            this.toolTranspositionDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolTranspositionDown.Name = "toolTranspositionDown";
            this.toolTranspositionDown.Size = new System.Drawing.Size(29, 28);
            this.toolTranspositionDown.Text = "Transpose -";
            this.toolTranspositionDown.Click += new System.EventHandler(this.toolTranspositionDown_Click);
            // 
            // toolTranspositionUp
            // 
            this.toolTranspositionUp.BackColor = System.Drawing.SystemColors.Control;
            this.toolTranspositionUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolTranspositionUp.Image = global::Solberio.Properties.Resources.Trasport_Up;
            this.toolTranspositionUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolTranspositionUp.Name = "toolTranspositionUp";
            this.toolTranspositionUp.Size = new System.Drawing.Size(29, 28);
            this.toolTranspositionUp.Text = "Transpose +";
            this.toolTranspositionUp.Click += new System.EventHandler(this.toolTranspositionUp_Click);
            // 
            // toolHideChords
            // 
            this.toolHideChords.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolHideChords.Image = global::Solberio.Properties.Resources.Eye;
            this.toolHideChords.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolHideChords.Name = "toolHideChords";
            this.toolHideChords.Size = new System.Drawing.Size(29, 28);
            this.toolHideChords.Text = "Hide Chords";
            this.toolHideChords.Click += new System.EventHandler(this.toolHideChords_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.mnuEdit,
            this.lyricksToolStripMenuItem,
            this.chordsToolStripMenuItem,
            this.mnuOptions,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 31);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1552, 28);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuMainFrm";
            this.menuStrip1.Validating += new System.ComponentModel.CancelEventHandler(this.toolUndoRedo_Validating);
            this.menuStrip1.Validated += new System.EventHandler(this.menuStrip1_Validated);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNew,
            this.openToolStripMenuItem,
            this.mnuSave,
            this.exportAsToolStripMenuItem,
            this.importtoolStripMenuItem,
            this.mnuExportSongs,
            this.mnuDeleteSongs,
            this.toolStripMenuItem2,
            this.mnuPreview,
            this.mnuPrint,
            this.toolStripMenuItem3,
            this.mnuExit});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(57, 24);
            this.fileToolStripMenuItem.Text = "Song";
            // 
            // mnuNew
            // 
            this.mnuNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.mnuNew.Image = global::Solberio.Properties.Resources._new;
            this.mnuNew.Name = "mnuNew";
            this.mnuNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.mnuNew.Size = new System.Drawing.Size(182, 26);
            this.mnuNew.Text = "New";
            this.mnuNew.Click += new System.EventHandler(this.OnNewSong);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Image = global::Solberio.Properties.Resources.open;
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(182, 26);
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.OnOpenSong);
            // 
            // mnuSave
            // 
            this.mnuSave.Image = ((System.Drawing.Image)(resources.GetObject("mnuSave.Image")));
            this.mnuSave.Name = "mnuSave";
            this.mnuSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.mnuSave.Size = new System.Drawing.Size(182, 26);
            this.mnuSave.Text = "Save";
            this.mnuSave.Click += new System.EventHandler(this.OnSaveSong);
            // 
            // exportAsToolStripMenuItem
            // 
            this.exportAsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hTMLToolStripMenuItem,
            this.textToolStripMenuItem,
            this.exportChordProToolStripMenuItem});
            this.exportAsToolStripMenuItem.Name = "exportAsToolStripMenuItem";
            this.exportAsToolStripMenuItem.Size = new System.Drawing.Size(182, 26);
            this.exportAsToolStripMenuItem.Text = "Export as...";
            // 
            // hTMLToolStripMenuItem
            // 
            this.hTMLToolStripMenuItem.Name = "hTMLToolStripMenuItem";
            this.hTMLToolStripMenuItem.Size = new System.Drawing.Size(163, 26);
            this.hTMLToolStripMenuItem.Text = "HTML...";
            this.hTMLToolStripMenuItem.Click += new System.EventHandler(this.hTMLToolStripMenuItem_Click);
            // 
            // textToolStripMenuItem
            // 
            this.textToolStripMenuItem.Name = "textToolStripMenuItem";
            this.textToolStripMenuItem.Size = new System.Drawing.Size(163, 26);
            this.textToolStripMenuItem.Text = "Text...";
            this.textToolStripMenuItem.Click += new System.EventHandler(this.textToolStripMenuItem_Click);
            // 
            // exportChordProToolStripMenuItem
            // 
            this.exportChordProToolStripMenuItem.Name = "exportChordProToolStripMenuItem";
            this.exportChordProToolStripMenuItem.Size = new System.Drawing.Size(163, 26);
            this.exportChordProToolStripMenuItem.Text = "ChordPro...";
            this.exportChordProToolStripMenuItem.Click += new System.EventHandler(this.exportChordProToolStripMenuItem_Click);
            // 
            // importtoolStripMenuItem
            // 
            this.importtoolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importChordProToolStripMenuItem});
            this.importtoolStripMenuItem.Name = "importtoolStripMenuItem";
            this.importtoolStripMenuItem.Size = new System.Drawing.Size(182, 26);
            this.importtoolStripMenuItem.Text = "Import from...";
            // 
            // importChordProToolStripMenuItem
            // 
            this.importChordProToolStripMenuItem.Name = "importChordProToolStripMenuItem";
            this.importChordProToolStripMenuItem.Size = new System.Drawing.Size(163, 26);
            this.importChordProToolStripMenuItem.Text = "ChordPro...";
            this.importChordProToolStripMenuItem.Click += new System.EventHandler(this.importFromChordProFormat_Click);
            // 
            // mnuExportSongs
            // 
            this.mnuExportSongs.Name = "mnuExportSongs";
            this.mnuExportSongs.Size = new System.Drawing.Size(182, 26);
            this.mnuExportSongs.Text = "Export songs...";
            this.mnuExportSongs.Click += new System.EventHandler(this.OnExport);
            // 
            // mnuDeleteSongs
            // 
            this.mnuDeleteSongs.Name = "mnuDeleteSongs";
            this.mnuDeleteSongs.Size = new System.Drawing.Size(182, 26);
            this.mnuDeleteSongs.Text = "Delete songs...";
            this.mnuDeleteSongs.Click += new System.EventHandler(this.OnDelete);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(179, 6);
            // 
            // mnuPreview
            // 
            this.mnuPreview.Image = ((System.Drawing.Image)(resources.GetObject("mnuPreview.Image")));
            this.mnuPreview.Name = "mnuPreview";
            this.mnuPreview.Size = new System.Drawing.Size(182, 26);
            this.mnuPreview.Text = "Print Preview";
            this.mnuPreview.Click += new System.EventHandler(this.OnPreviewSong);
            // 
            // mnuPrint
            // 
            this.mnuPrint.Image = ((System.Drawing.Image)(resources.GetObject("mnuPrint.Image")));
            this.mnuPrint.Name = "mnuPrint";
            this.mnuPrint.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.mnuPrint.Size = new System.Drawing.Size(182, 26);
            this.mnuPrint.Text = "Print...";
            this.mnuPrint.Click += new System.EventHandler(this.OnPrintSong);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(179, 6);
            // 
            // mnuExit
            // 
            this.mnuExit.Image = ((System.Drawing.Image)(resources.GetObject("mnuExit.Image")));
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4)));
            this.mnuExit.Size = new System.Drawing.Size(182, 26);
            this.mnuExit.Text = "Exit";
            this.mnuExit.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuUndo,
            this.mnuRedo});
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Size = new System.Drawing.Size(49, 24);
            this.mnuEdit.Text = "Edit";
            // 
            // mnuUndo
            // 
            this.mnuUndo.Image = global::Solberio.Properties.Resources.Undo_icon;
            this.mnuUndo.Name = "mnuUndo";
            this.mnuUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.mnuUndo.Size = new System.Drawing.Size(179, 26);
            this.mnuUndo.Text = "Undo";
            this.mnuUndo.Click += new System.EventHandler(this.OnUndo);
            // 
            // mnuRedo
            // 
            this.mnuRedo.Image = global::Solberio.Properties.Resources.Redo_icon;
            this.mnuRedo.Name = "mnuRedo";
            this.mnuRedo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.mnuRedo.Size = new System.Drawing.Size(179, 26);
            this.mnuRedo.Text = "Redo";
            this.mnuRedo.Click += new System.EventHandler(this.OnRedo);
            // 
            // lyricksToolStripMenuItem
            // 
            this.lyricksToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openFromFileToolStripMenuItem,
            this.pasteFromClipBoardToolStripMenuItem});
            this.lyricksToolStripMenuItem.Name = "lyricksToolStripMenuItem";
            this.lyricksToolStripMenuItem.Size = new System.Drawing.Size(58, 24);
            this.lyricksToolStripMenuItem.Text = "Lyrics";
            // 
            // openFromFileToolStripMenuItem
            // 
            this.openFromFileToolStripMenuItem.Name = "openFromFileToolStripMenuItem";
            this.openFromFileToolStripMenuItem.Size = new System.Drawing.Size(325, 26);
            this.openFromFileToolStripMenuItem.Text = "Open From file...";
            this.openFromFileToolStripMenuItem.Click += new System.EventHandler(this.openFromFileToolStripMenuItem_Click);
            // 
            // pasteFromClipBoardToolStripMenuItem
            // 
            this.pasteFromClipBoardToolStripMenuItem.Name = "pasteFromClipBoardToolStripMenuItem";
            this.pasteFromClipBoardToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
            | System.Windows.Forms.Keys.V)));
            this.pasteFromClipBoardToolStripMenuItem.Size = new System.Drawing.Size(325, 26);
            this.pasteFromClipBoardToolStripMenuItem.Text = "Paste From ClipBoard";
            this.pasteFromClipBoardToolStripMenuItem.Click += new System.EventHandler(this.pasteFromClipBoardToolStripMenuItem_Click);
            // 
            // chordsToolStripMenuItem
            // 
            this.chordsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.transpositionToolStripMenuItem,
            this.transpositionToolStripMenuItem1,
            this.clearAllToolStripMenuItem,
            this.hideToolStripMenuItem});
            this.chordsToolStripMenuItem.Name = "chordsToolStripMenuItem";
            this.chordsToolStripMenuItem.Size = new System.Drawing.Size(69, 24);
            this.chordsToolStripMenuItem.Text = "Chords";
            // 
            // transpositionToolStripMenuItem
            // 
            this.transpositionToolStripMenuItem.Image = global::Solberio.Properties.Resources.Trasport_Down;
            this.transpositionToolStripMenuItem.Name = "transpositionToolStripMenuItem";
            this.transpositionToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F11;
            this.transpositionToolStripMenuItem.Size = new System.Drawing.Size(204, 26);
            this.transpositionToolStripMenuItem.Text = "Transpose -";
            this.transpositionToolStripMenuItem.Click += new System.EventHandler(this.toolTranspositionDown_Click);
            // 
            // transpositionToolStripMenuItem1
            // 
            this.transpositionToolStripMenuItem1.Image = global::Solberio.Properties.Resources.Trasport_Up;
            this.transpositionToolStripMenuItem1.Name = "transpositionToolStripMenuItem1";
            this.transpositionToolStripMenuItem1.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.transpositionToolStripMenuItem1.Size = new System.Drawing.Size(204, 26);
            this.transpositionToolStripMenuItem1.Text = "Transpose +";
            this.transpositionToolStripMenuItem1.Click += new System.EventHandler(this.toolTranspositionUp_Click);
            // 
            // clearAllToolStripMenuItem
            // 
            this.clearAllToolStripMenuItem.Name = "clearAllToolStripMenuItem";
            this.clearAllToolStripMenuItem.Size = new System.Drawing.Size(204, 26);
            this.clearAllToolStripMenuItem.Text = "Clear all";
            this.clearAllToolStripMenuItem.Click += new System.EventHandler(this.clearAllToolStripMenuItem_Click);
            // 
            // hideToolStripMenuItem
            // 
            this.hideToolStripMenuItem.Name = "hideToolStripMenuItem";
            this.hideToolStripMenuItem.Size = new System.Drawing.Size(204, 26);
            this.hideToolStripMenuItem.Text = "Hide";
            this.hideToolStripMenuItem.Click += new System.EventHandler(this.toolHideChords_Click);
            // 
            // mnuOptions
            // 
            this.mnuOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSettings,
            this.mnuGguitarChords});
            this.mnuOptions.Name = "mnuOptions";
            this.mnuOptions.Size = new System.Drawing.Size(99, 24);
            this.mnuOptions.Text = "Preferences";
            // 
            // mnuSettings
            // 
            this.mnuSettings.Name = "mnuSettings";
            this.mnuSettings.Size = new System.Drawing.Size(189, 26);
            this.mnuSettings.Text = "Settings...";
            this.mnuSettings.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // mnuGguitarChords
            // 
            this.mnuGguitarChords.Name = "mnuGguitarChords";
            this.mnuGguitarChords.Size = new System.Drawing.Size(189, 26);
            this.mnuGguitarChords.Text = "Guitar chords...";
            this.mnuGguitarChords.Click += new System.EventHandler(this.mnuGguitarChords_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem,
            this.manualToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(55, 24);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(184, 26);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // manualToolStripMenuItem
            // 
            this.manualToolStripMenuItem.Name = "manualToolStripMenuItem";
            this.manualToolStripMenuItem.Size = new System.Drawing.Size(184, 26);
            this.manualToolStripMenuItem.Text = "Help contents";
            this.manualToolStripMenuItem.Click += new System.EventHandler(this.manualToolStripMenuItem_Click);
            // 
            // RightToolStripPanel
            // 
            this.RightToolStripPanel.Location = new System.Drawing.Point(0, 0);
            this.RightToolStripPanel.Name = "RightToolStripPanel";
            this.RightToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.RightToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.RightToolStripPanel.Size = new System.Drawing.Size(0, 0);
            // 
            // LeftToolStripPanel
            // 
            this.LeftToolStripPanel.Location = new System.Drawing.Point(0, 0);
            this.LeftToolStripPanel.Name = "LeftToolStripPanel";
            this.LeftToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.LeftToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.LeftToolStripPanel.Size = new System.Drawing.Size(0, 0);
            // 
            // ContentPanel
            // 
            this.ContentPanel.AutoScroll = true;
            this.ContentPanel.Size = new System.Drawing.Size(1164, 570);
            // 
            // pnlTemplate
            // 
            this.pnlTemplate.AutoScroll = true;
            this.pnlTemplate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(106)))), ((int)(((byte)(125)))));
            this.pnlTemplate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlTemplate.Controls.Add(this.pictureBox1);
            this.pnlTemplate.Controls.Add(this.panel2);
            this.pnlTemplate.Controls.Add(this.pnlPaper);
            this.pnlTemplate.Controls.Add(this.pnlAction);
            this.pnlTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTemplate.Location = new System.Drawing.Point(251, 0);
            this.pnlTemplate.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlTemplate.Name = "pnlTemplate";
            this.pnlTemplate.Size = new System.Drawing.Size(930, 779);
            this.pnlTemplate.TabIndex = 5;
            this.pnlTemplate.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlTemplate_Paint);
            this.pnlTemplate.Resize += new System.EventHandler(this.pnlTemplate_Resize);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = global::Solberio.Properties.Resources.tshadowright;
            this.pictureBox1.Location = new System.Drawing.Point(0, 11);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(11, 768);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.pictureBox3);
            this.panel2.Controls.Add(this.pictureBox2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(930, 11);
            this.panel2.TabIndex = 2;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox3.Image = global::Solberio.Properties.Resources.tshadowUP;
            this.pictureBox3.Location = new System.Drawing.Point(11, 0);
            this.pictureBox3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(919, 11);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 1;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox2.Image = global::Solberio.Properties.Resources.tshadowUPLeft;
            this.pictureBox2.Location = new System.Drawing.Point(0, 0);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(11, 11);
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            // 
            // pnlAction
            // 
            this.pnlAction.Controls.Add(this.lblProgressAction);
            this.pnlAction.Controls.Add(this.progressBarAction);
            this.pnlAction.Location = new System.Drawing.Point(15, 15);
            this.pnlAction.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlAction.Name = "pnlAction";
            this.pnlAction.Size = new System.Drawing.Size(267, 50);
            this.pnlAction.TabIndex = 3;
            this.pnlAction.Visible = false;
            // 
            // lblProgressAction
            // 
            this.lblProgressAction.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblProgressAction.ForeColor = System.Drawing.Color.White;
            this.lblProgressAction.Location = new System.Drawing.Point(0, 0);
            this.lblProgressAction.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblProgressAction.Name = "lblProgressAction";
            this.lblProgressAction.Size = new System.Drawing.Size(267, 18);
            this.lblProgressAction.TabIndex = 1;
            this.lblProgressAction.Text = "label1";
            this.lblProgressAction.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressBarAction
            // 
            this.progressBarAction.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBarAction.Location = new System.Drawing.Point(0, 22);
            this.progressBarAction.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.progressBarAction.Name = "progressBarAction";
            this.progressBarAction.Size = new System.Drawing.Size(267, 28);
            this.progressBarAction.TabIndex = 0;
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.AutoScroll = true;
            this.toolStripContainer1.ContentPanel.Controls.Add(this.pnlTemplate);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.pnlRightBar);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.pnlLeftBar);
            this.toolStripContainer1.ContentPanel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(1552, 779);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // toolStripContainer1.LeftToolStripPanel
            // 
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.toolStripContainer1.Name = "toolStripContainer1";
            // 
            // toolStripContainer1.RightToolStripPanel
            // 
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new System.Drawing.Size(1552, 838);
            this.toolStripContainer1.TabIndex = 3;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolSong);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.menuStrip1);
            // 
            // timerSharewareRemind
            // 
            this.timerSharewareRemind.Enabled = true;
            this.timerSharewareRemind.Interval = 10000;
            this.timerSharewareRemind.Tick += new System.EventHandler(this.timerSharewareRemind_Tick);
            // 
            // pnlPaper
            // 
            this.pnlPaper.Location = new System.Drawing.Point(239, 73);
            this.pnlPaper.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlPaper.Name = "pnlPaper";
            this.pnlPaper.Size = new System.Drawing.Size(496, 402);
            this.pnlPaper.TabIndex = 0;
            this.pnlPaper.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPaper_Paint);
            this.pnlPaper.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlPaper_MouseDown);
            this.pnlPaper.MouseEnter += new System.EventHandler(this.pnlPaper_MouseEnter);
            this.pnlPaper.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlPaper_MouseMove);
            this.pnlPaper.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlPaper_MouseUp);
            // 
            // pnlRightBar
            // 
            this.pnlRightBar.BackColor = System.Drawing.Color.White;
            this.pnlRightBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlRightBar.BackgroundImage")));
            this.pnlRightBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRightBar.HasAnchor = true;
            this.pnlRightBar.Location = new System.Drawing.Point(1181, 0);
            this.pnlRightBar.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.pnlRightBar.MinimumSize = new System.Drawing.Size(160, 0);
            this.pnlRightBar.Name = "pnlRightBar";
            this.pnlRightBar.Size = new System.Drawing.Size(371, 779);
            this.pnlRightBar.TabIndex = 6;
            this.pnlRightBar.Visible = false;
            // 
            // pnlLeftBar
            // 
            this.pnlLeftBar.BackColor = System.Drawing.Color.White;
            this.pnlLeftBar.BackgroundImage = global::Solberio.Properties.Resources.trenta;
            this.pnlLeftBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeftBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.pnlLeftBar.HasAnchor = true;
            this.pnlLeftBar.Location = new System.Drawing.Point(0, 0);
            this.pnlLeftBar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlLeftBar.MinimumSize = new System.Drawing.Size(160, 0);
            this.pnlLeftBar.Name = "pnlLeftBar";
            this.pnlLeftBar.Size = new System.Drawing.Size(251, 779);
            this.pnlLeftBar.TabIndex = 3;
            this.pnlLeftBar.Visible = false;
            this.pnlLeftBar.OnModeChanged += new Solberio.UserControls.ucVerticalBar.ModeChanged(this.pnlLeftBar_OnTabChanged);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gray;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(1552, 838);
            this.Controls.Add(this.toolStripContainer1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MinimumSize = new System.Drawing.Size(1309, 873);
            this.Name = "FrmMain";
            this.Text = "Solberio";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.toolSong.ResumeLayout(false);
            this.toolSong.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.pnlTemplate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.pnlAction.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private static Image shadowRight = Properties.Resources.tshadowright;
    }
}
