using Song.Model;

namespace Solberio.UserControls
{
	partial class ChordInputControl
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
			this.components = new System.ComponentModel.Container();
			this.pnlRoot = new DoubleBufferPanel();
			this.menuStripAddToFavorite = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuItemAddToFavorites = new System.Windows.Forms.ToolStripMenuItem();
			this.pnlChordPreview = new PanelChordPreview();
			this.pnlCord = new PanelGradient();
			this.treeSymbols = new DoubleBufferedTreeView();
			this.pnlChordTitle = new PanelGradient();
			this.lblChord = new System.Windows.Forms.Label();
			this.pnlRootInput = new PanelGradient();
			this.panelGradient1 = new PanelGradient();
			this.pnlKeyboardBass = new PanelKeyBoard();
			this.panel2 = new DoubleBufferPanel();
			this.pnlBassFlat = new PanelSharpFlat();
			this.pnlBassSharp = new PanelSharpFlat();
			this.label2 = new System.Windows.Forms.Label();
			this.pnlKeyboardRoot = new PanelKeyBoard();
			this.panel1 = new DoubleBufferPanel();
			this.pnlRootFlat = new PanelSharpFlat();
			this.pnlRootSharp = new PanelSharpFlat();
			this.label1 = new System.Windows.Forms.Label();
			this.pnlRootTitle = new PanelGradient();
			this.lblRoot = new System.Windows.Forms.Label();
			this.menuStripRemoveFromFavorite = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuItemRemoveFromFavorite = new System.Windows.Forms.ToolStripMenuItem();
			this.pnlRoot.SuspendLayout();
			this.menuStripAddToFavorite.SuspendLayout();
			this.pnlCord.SuspendLayout();
			this.pnlChordTitle.SuspendLayout();
			this.pnlRootInput.SuspendLayout();
			this.panelGradient1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.pnlRootTitle.SuspendLayout();
			this.menuStripRemoveFromFavorite.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlRoot
			// 
			this.pnlRoot.Controls.Add(this.pnlRootInput);
			this.pnlRoot.Controls.Add(this.pnlRootTitle);
			this.pnlRoot.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlRoot.Location = new System.Drawing.Point(0, 97);
			this.pnlRoot.Name = "pnlRoot";
			this.pnlRoot.Size = new System.Drawing.Size(221, 222);
			this.pnlRoot.TabIndex = 36;
			// 
			// menuStripAddToFavorite
			// 
			this.menuStripAddToFavorite.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuItemAddToFavorites});
			this.menuStripAddToFavorite.Name = "menuStripAddToFavorite";
			this.menuStripAddToFavorite.Size = new System.Drawing.Size(159, 26);
			// 
			// menuItemAddToFavorites
			// 
			this.menuItemAddToFavorites.Name = "menuItemAddToFavorites";
			this.menuItemAddToFavorites.Size = new System.Drawing.Size(158, 22);
			this.menuItemAddToFavorites.Text = "Add to favorites";
			this.menuItemAddToFavorites.Click += new System.EventHandler(this.menuItemAddToFavorites_Click);
			// 
			// pnlChordPreview
			// 
			this.pnlChordPreview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(202)))), ((int)(((byte)(213)))));
			this.pnlChordPreview.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pnlChordPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlChordPreview.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlChordPreview.Location = new System.Drawing.Point(0, 0);
			this.pnlChordPreview.Name = "pnlChordPreview";
			this.pnlChordPreview.Size = new System.Drawing.Size(221, 97);
			this.pnlChordPreview.TabIndex = 30;
			// 
			// pnlCord
			// 
			this.pnlCord.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pnlCord.Controls.Add(this.treeSymbols);
			this.pnlCord.Controls.Add(this.pnlChordTitle);
			this.pnlCord.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlCord.DoubleBuffer = true;
			this.pnlCord.GradientColorOne = System.Drawing.Color.LightSlateGray;
			this.pnlCord.GradientColorTwo = System.Drawing.Color.Silver;
			this.pnlCord.Location = new System.Drawing.Point(0, 319);
			this.pnlCord.Name = "pnlCord";
			this.pnlCord.Size = new System.Drawing.Size(221, 395);
			this.pnlCord.TabIndex = 40;
			// 
			// treeSymbols
			// 
			this.treeSymbols.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeSymbols.Location = new System.Drawing.Point(0, 23);
			this.treeSymbols.Name = "treeSymbols";
			this.treeSymbols.Size = new System.Drawing.Size(221, 372);
			this.treeSymbols.TabIndex = 42;
			this.treeSymbols.Tag = "Chords";
			this.treeSymbols.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeSymbols_AfterSelect);
			this.treeSymbols.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeSymbols_NodeMouseClick);
			this.treeSymbols.Click += new System.EventHandler(this.OnInsertModeChanged);
			this.treeSymbols.MouseMove += new System.Windows.Forms.MouseEventHandler(this.treeSymbols_MouseMove);
			// 
			// pnlChordTitle
			// 
			this.pnlChordTitle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pnlChordTitle.Controls.Add(this.lblChord);
			this.pnlChordTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlChordTitle.DoubleBuffer = true;
			this.pnlChordTitle.GradientColorTwo = System.Drawing.Color.CornflowerBlue;
			this.pnlChordTitle.Location = new System.Drawing.Point(0, 0);
			this.pnlChordTitle.Name = "pnlChordTitle";
			this.pnlChordTitle.Size = new System.Drawing.Size(221, 23);
			this.pnlChordTitle.TabIndex = 41;
			// 
			// lblChord
			// 
			this.lblChord.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblChord.Location = new System.Drawing.Point(0, 0);
			this.lblChord.Name = "lblChord";
			this.lblChord.Size = new System.Drawing.Size(221, 23);
			this.lblChord.TabIndex = 1;
			this.lblChord.Text = "Chord";
			this.lblChord.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pnlRootInput
			// 
			this.pnlRootInput.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pnlRootInput.Controls.Add(this.panelGradient1);
			this.pnlRootInput.Controls.Add(this.pnlKeyboardRoot);
			this.pnlRootInput.Controls.Add(this.panel1);
			this.pnlRootInput.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlRootInput.DoubleBuffer = true;
			this.pnlRootInput.GradientColorOne = System.Drawing.Color.LightSlateGray;
			this.pnlRootInput.GradientColorTwo = System.Drawing.Color.Silver;
			this.pnlRootInput.Location = new System.Drawing.Point(0, 23);
			this.pnlRootInput.Name = "pnlRootInput";
			this.pnlRootInput.Size = new System.Drawing.Size(221, 199);
			this.pnlRootInput.TabIndex = 36;
			// 
			// panelGradient1
			// 
			this.panelGradient1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.panelGradient1.Controls.Add(this.pnlKeyboardBass);
			this.panelGradient1.Controls.Add(this.panel2);
			this.panelGradient1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelGradient1.DoubleBuffer = true;
			this.panelGradient1.GradientColorOne = System.Drawing.Color.LightSlateGray;
			this.panelGradient1.GradientColorTwo = System.Drawing.Color.Silver;
			this.panelGradient1.Location = new System.Drawing.Point(0, 99);
			this.panelGradient1.Name = "panelGradient1";
			this.panelGradient1.Size = new System.Drawing.Size(221, 100);
			this.panelGradient1.TabIndex = 37;
			// 
			// pnlKeyboardBass
			// 
			this.pnlKeyboardBass.Bass = true;
			this.pnlKeyboardBass.CurChord = null;
			this.pnlKeyboardBass.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlKeyboardBass.Location = new System.Drawing.Point(0, 23);
			this.pnlKeyboardBass.Name = "pnlKeyboardBass";
			this.pnlKeyboardBass.Pitch = eNotePitch.Sharp;
			this.pnlKeyboardBass.Size = new System.Drawing.Size(221, 76);
			this.pnlKeyboardBass.TabIndex = 0;
			this.pnlKeyboardBass.Tag = "Chords";
			this.pnlKeyboardBass.OnSelectNote += new PanelKeyBoard.SelectNote(this.PnlKeyBoardBass_OnSelectNote);
			this.pnlKeyboardBass.Click += new System.EventHandler(this.OnInsertModeChanged);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.pnlBassFlat);
			this.panel2.Controls.Add(this.pnlBassSharp);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(221, 23);
			this.panel2.TabIndex = 1;
			// 
			// pnlBassFlat
			// 
			this.pnlBassFlat.Location = new System.Drawing.Point(23, 3);
			this.pnlBassFlat.Name = "pnlBassFlat";
			this.pnlBassFlat.Pitch = eNotePitch.Flat;
			this.pnlBassFlat.Size = new System.Drawing.Size(18, 18);
			this.pnlBassFlat.TabIndex = 3;
			this.pnlBassFlat.Click += new System.EventHandler(this.pnlBassFlat_Click);
			// 
			// pnlBassSharp
			// 
			this.pnlBassSharp.Location = new System.Drawing.Point(3, 3);
			this.pnlBassSharp.Name = "pnlBassSharp";
			this.pnlBassSharp.Selected = true;
			this.pnlBassSharp.Size = new System.Drawing.Size(18, 18);
			this.pnlBassSharp.TabIndex = 2;
			this.pnlBassSharp.Click += new System.EventHandler(this.pnlBassSharp_Click);
			// 
			// label2
			// 
			this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(0, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(221, 23);
			this.label2.TabIndex = 0;
			this.label2.Text = "Bass Note";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pnlKeyboardRoot
			// 
			this.pnlKeyboardRoot.CurChord = null;
			this.pnlKeyboardRoot.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlKeyboardRoot.Location = new System.Drawing.Point(0, 23);
			this.pnlKeyboardRoot.Name = "pnlKeyboardRoot";
			this.pnlKeyboardRoot.Pitch = eNotePitch.Sharp;
			this.pnlKeyboardRoot.Size = new System.Drawing.Size(221, 76);
			this.pnlKeyboardRoot.TabIndex = 0;
			this.pnlKeyboardRoot.Tag = "Chords";
			this.pnlKeyboardRoot.OnSelectNote += new PanelKeyBoard.SelectNote(this.PnlKeyBoardRoot_OnSelectNote);
			this.pnlKeyboardRoot.Click += new System.EventHandler(this.OnInsertModeChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.pnlRootFlat);
			this.panel1.Controls.Add(this.pnlRootSharp);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(221, 23);
			this.panel1.TabIndex = 1;
			// 
			// pnlRootFlat
			// 
			this.pnlRootFlat.Location = new System.Drawing.Point(23, 3);
			this.pnlRootFlat.Name = "pnlRootFlat";
			this.pnlRootFlat.Pitch = eNotePitch.Flat;
			this.pnlRootFlat.Size = new System.Drawing.Size(18, 18);
			this.pnlRootFlat.TabIndex = 1;
			this.pnlRootFlat.Click += new System.EventHandler(this.pnlRootFlat_Click);
			// 
			// pnlRootSharp
			// 
			this.pnlRootSharp.Location = new System.Drawing.Point(3, 3);
			this.pnlRootSharp.Name = "pnlRootSharp";
			this.pnlRootSharp.Selected = true;
			this.pnlRootSharp.Size = new System.Drawing.Size(18, 18);
			this.pnlRootSharp.TabIndex = 0;
			this.pnlRootSharp.Click += new System.EventHandler(this.pnlRootSharp_Click);
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(221, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Root Note";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pnlRootTitle
			// 
			this.pnlRootTitle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pnlRootTitle.Controls.Add(this.lblRoot);
			this.pnlRootTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlRootTitle.DoubleBuffer = true;
			this.pnlRootTitle.GradientColorTwo = System.Drawing.Color.CornflowerBlue;
			this.pnlRootTitle.Location = new System.Drawing.Point(0, 0);
			this.pnlRootTitle.Name = "pnlRootTitle";
			this.pnlRootTitle.Size = new System.Drawing.Size(221, 23);
			this.pnlRootTitle.TabIndex = 37;
			this.pnlRootTitle.Click += new System.EventHandler(this.pictureBoxRoot_Click);
			// 
			// lblRoot
			// 
			this.lblRoot.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblRoot.Location = new System.Drawing.Point(0, 0);
			this.lblRoot.Name = "lblRoot";
			this.lblRoot.Size = new System.Drawing.Size(221, 23);
			this.lblRoot.TabIndex = 0;
			this.lblRoot.Text = "Note";
			this.lblRoot.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblRoot.Click += new System.EventHandler(this.lblRoot_Click);
			// 
			// menuStripRemoveFromFavorite
			// 
			this.menuStripRemoveFromFavorite.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuItemRemoveFromFavorite});
			this.menuStripRemoveFromFavorite.Name = "menuStripRemoveFromFavorite";
			this.menuStripRemoveFromFavorite.Size = new System.Drawing.Size(194, 48);
			// 
			// menuItemRemoveFromFavorite
			// 
			this.menuItemRemoveFromFavorite.Name = "menuItemRemoveFromFavorite";
			this.menuItemRemoveFromFavorite.Size = new System.Drawing.Size(193, 22);
			this.menuItemRemoveFromFavorite.Text = "Remove from favorites";
			this.menuItemRemoveFromFavorite.Click += new System.EventHandler(this.menuItemRemoveFromFavorite_Click);
			// 
			// ChordInputControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Controls.Add(this.pnlCord);
			this.Controls.Add(this.pnlRoot);
			this.Controls.Add(this.pnlChordPreview);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
			this.Name = "ucChordInput";
			this.Size = new System.Drawing.Size(221, 714);
			this.pnlRoot.ResumeLayout(false);
			this.menuStripAddToFavorite.ResumeLayout(false);
			this.pnlCord.ResumeLayout(false);
			this.pnlChordTitle.ResumeLayout(false);
			this.pnlRootInput.ResumeLayout(false);
			this.panelGradient1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.pnlRootTitle.ResumeLayout(false);
			this.menuStripRemoveFromFavorite.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private PanelChordPreview pnlChordPreview;
		private DoubleBufferPanel pnlRoot;
		private PanelGradient pnlRootTitle;
		private PanelGradient pnlRootInput;
		private System.Windows.Forms.Label lblRoot;
		private PanelGradient pnlCord;
		private DoubleBufferedTreeView treeSymbols;
		private PanelGradient pnlChordTitle;
		private System.Windows.Forms.Label lblChord;
		private PanelKeyBoard pnlKeyboardRoot;
		private PanelGradient panelGradient1;
		private PanelKeyBoard pnlKeyboardBass;
		private DoubleBufferPanel panel2;
		private System.Windows.Forms.Label label2;
		private DoubleBufferPanel panel1;
		private System.Windows.Forms.Label label1;
		private PanelSharpFlat pnlRootSharp;
		private PanelSharpFlat pnlRootFlat;
		private PanelSharpFlat pnlBassFlat;
		private PanelSharpFlat pnlBassSharp;
		private System.Windows.Forms.ContextMenuStrip menuStripAddToFavorite;
		private System.Windows.Forms.ToolStripMenuItem menuItemAddToFavorites;
		private System.Windows.Forms.ContextMenuStrip menuStripRemoveFromFavorite;
		private System.Windows.Forms.ToolStripMenuItem menuItemRemoveFromFavorite;
	}
}
