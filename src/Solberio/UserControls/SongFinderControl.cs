/*
 * Lets the user browse the song database as a tree, sorted by one of five fields and narrowed by
 * up to five text filters. Every filter box's TextChanged and every sort radio button's
 * CheckedChanged go to UpdateResults. UpdateResults reads the chosen sort and all filter texts and
 * passes them to the tree view's UpdateList. Song Add and Delete events from the database rebuild
 * the list the same way. A toggle button grows or shrinks the filter panel, and a message bar
 * warns when filters are active but collapsed out of view. The static song event is subscribed in
 * the constructor and removed again in Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SongDatabase.Services;

using Solberio.Forms;
using Solberio.Properties;
using Solberio.Helpers;
using Common;
using SongDatabase;
using Song.Exceptions;
using Song.Model;
using System.IO;

namespace Solberio.UserControls
{
    // Database song finder control
    public class SongFinderControl : UserControl
    {
        private readonly AppConfiguration config;                // Application configuration
        private readonly SongDatabaseX songDatabase;             // Songs from SongDatabase project
        /// <summary>
        /// Tracks whether the filter panel is expanded; it starts false to match the 48 pixel
        /// height set in the constructor.
        /// </summary>
        private bool bShowAdvanced = false;            // True if user show advanced mode

        private IContainer components = null;
        private DoubleBufferPanel panelResult;
        private PanelGradient panelSorting;
        private RadioButton radioKind;
        private RadioButton radioTitle;
        private RadioButton radioComposer;
        private RadioButton radioArtist;
        private RadioButton radioWriter;
        private PanelGradient panelFind;
        private TextBox txtTitleFilter;
        private Button btnMoreLess;
        private DoubleBufferPanel panel1;
        private SongDatabaseTreeView treeViewResult;
        private Label lblArtistFilter;
        private TextBox txtArtistFilter;
        private Label lblTitleFilter;
        private Label lblKindFilter;
        private TextBox txtKindFilter;
        private Label lblComposerFilter;
        private TextBox txtComposerFilter;
        private Label lblAutorFilter;
        private TextBox txtAuthorFilter;
        private Button btnClearAllFilters;
        private DoubleBufferPanel pnlFinderMsg;
        private Label lblFinderMsg;
        private Button btnSongDBUpdate;

        public SongFinderControl() : base()
        {
            // Both services are fetched before InitializeComponent; if songDatabase is null,
            // UpdateResults returns without touching the tree.
            config = Program.GetService<AppConfiguration>();
            songDatabase = Program.GetService<SongDatabaseX>();

            InitializeComponent();

            // This the the hight without advanced editor
            panelFind.Height = 48;
            // At 48 pixels the title row (y 5 to 25) is fully shown. The artist row (y 31 to 51)
            // would be partly shown, so it is hidden here. Rows further down are clipped by the
            // panel height alone.
            lblArtistFilter.Visible = false;
            txtArtistFilter.Visible = false;

            // Setting this raises CheckedChanged, which runs UpdateResults once with Title sorting
            // and empty filters.
            radioTitle.Checked = true;

            SetButtonTooltips();

            // OnSongEvent is static, so this handler keeps the control reachable until Dispose
            // removes it.
            SongDatabaseX.OnSongEvent += new SongDatabaseX.SongEvent(songDatabase_OnSongEvent);
        }

        /// <summary>
        /// Add and Delete rebuild the whole list with the current sort and filters. Open only moves
        /// the selection to the current song. Any other event kind is ignored.
        /// </summary>
        void songDatabase_OnSongEvent(object sender, SongData songData, SongDatabaseX.eSongEventKind evKind)
        {
            switch (evKind)
            {
                case SongDatabaseX.eSongEventKind.Add:
                case SongDatabaseX.eSongEventKind.Delete:
                    UpdateResults(null, null);
                    break;

                case SongDatabaseX.eSongEventKind.Open:
                    treeViewResult.SelectNodeOfCurrentSong();
                    break;
            }
        }

        // Configure tooltips 
        private void SetButtonTooltips()
        {
            new ToolTip().SetToolTip(radioTitle, "Sort by Title");
            new ToolTip().SetToolTip(radioArtist, "Sort by Artist");
            new ToolTip().SetToolTip(radioWriter, "Sort by Writer");
            new ToolTip().SetToolTip(radioComposer, "Sort by Composer");
            new ToolTip().SetToolTip(radioKind, "Sort by Kind");
            new ToolTip().SetToolTip(btnSongDBUpdate, "Synchronize songs database");
        }

        // Intialize the programm control as song navigator mode : 
        // songs are open and edit to use or edit chords
        public void InitializeNavigator()
        {
            // After the mode flag is set, the list is rebuilt with whatever sort and filters are
            // active.
            treeViewResult.IsSelector = false;
            UpdateResults(null, null);
        }

        // Intialize the programm control as song selector mode : 
        // Just select song, called by the song list editor
        public void InitializeSelector()
        {
            treeViewResult.IsSelector = true;
            UpdateResults(null, null);
        }

        // Select none
        public void SelectNone()
        {
            treeViewResult.SelectedNode = null;
        }

        // Called when user click on advanced search icon button
        private void btnMoreLess_Click(object sender, EventArgs e)
        {
            // Each click flips the mode: expanded is 180 pixels tall with every filter row shown,
            // and collapsed is 48 with only the title row.
            bShowAdvanced = !bShowAdvanced;
            if (bShowAdvanced)
            {
                // Set Advanced search panel visible
                panelFind.Height = 180;

                btnMoreLess.BackgroundImage = Resources.navigate_down;

                ShowFinderMsg("", false);
            }
            else
            {
                // Set Advanced search panel visibility
                panelFind.Height = 48;
                btnMoreLess.BackgroundImage = Resources.navigate_up;

                // Collapsing while the artist, writer, composer or kind text is non-empty shows a
                // warning, since those filters still narrow the list but are out of view.
                if (HasHidderFilters())
                    ShowFinderMsg("You have hidden filters.", true);
            }

            // Only the artist row needs explicit visibility, because it is the one row that falls
            // partly inside the collapsed height.
            lblArtistFilter.Visible = bShowAdvanced;
            txtArtistFilter.Visible = bShowAdvanced;
        }

        // Refresh filters result included :
        //      Sortings, Songs filters
        private void UpdateResults(object sender, EventArgs e)
        {
            // Switching the sort raises CheckedChanged on both the old and the new radio button.
            // Only the newly checked one passes the second guard, so the list is rebuilt once per
            // switch. Text boxes and null senders always pass.
            if (songDatabase == null) return;
            // This event is generated twice (master, slave). So ignore the one that has not been checked.
            if ((sender != null) && (sender.GetType() == typeof(RadioButton)) && (!((RadioButton)sender).Checked)) return;

            // Typing in a filter box cannot reveal a hidden one, so this check only matters for
            // changes coming from the sort buttons, database events or code while collapsed.
            if (!bShowAdvanced && HasHidderFilters())
                ShowFinderMsg("You have hidden filters.", true);

            // Title is the fallback used if no radio button is checked.
            SongDatabaseTreeView.sorting sort = SongDatabaseTreeView.sorting.Title;      // Selected sorting mode

            if (radioTitle.Checked)
                sort = SongDatabaseTreeView.sorting.Title;
            else if (radioArtist.Checked)
                sort = SongDatabaseTreeView.sorting.Artist;
            else if (radioWriter.Checked)
                sort = SongDatabaseTreeView.sorting.Writer;
            else if (radioComposer.Checked)
                sort = SongDatabaseTreeView.sorting.Composer;
            else if (radioKind.Checked)
                sort = SongDatabaseTreeView.sorting.Kind;

            // All five filter texts are sent even when the panel is collapsed, so hidden filters
            // keep narrowing the results.
            treeViewResult.UpdateList(sort, txtTitleFilter.Text, txtArtistFilter.Text, txtAuthorFilter.Text,
                                      txtComposerFilter.Text, txtKindFilter.Text);
        }

        // User click on Clear filters button
        private void btnClearAllFilters_Click(object sender, EventArgs e)
        {
            // Each assignment raises TextChanged, so the list is rebuilt once for each box whose
            // text actually changes, up to five times.
            txtArtistFilter.Text = "";
            txtAuthorFilter.Text = "";
            txtComposerFilter.Text = "";
            txtKindFilter.Text = "";
            txtTitleFilter.Text = "";
        }

        // Check if filters are applied but hidden by user
        private bool HasHidderFilters()
        {
            // The title filter is left out because its row stays visible when the panel is
            // collapsed.
            return !txtArtistFilter.Text.Equals("") || !txtAuthorFilter.Text.Equals("") ||
                   !txtComposerFilter.Text.Equals("") || !txtKindFilter.Text.Equals("");
        }

        // Display a message under the song list result
        private void ShowFinderMsg(string sMsg, bool bShow)
        {
            lblFinderMsg.Text = sMsg;
            pnlFinderMsg.Visible = bShow;
        }

        // Manage sort radio buttons background
        private void panelSorting_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawImage(Resources.RounderBar, panelSorting.ClientRectangle);
        }

        // Empty method : This method is implemented by the parent, because ToolStripDropDown.Tag is not available in this form
        public void popUpMenu_Delete(object sender, EventArgs e)
        {
        }

        // Return songs list
        public List<string> GetCheckedSongs()
        {
            return treeViewResult.CheckedItems;
        }

        // Check / Uncheck all the songs
        internal void CheckAllItems(bool p)
        {
            treeViewResult.CheckAllItems(p);
        }

        // User click on Update song database button
        // 
        // The song db has moved to SongDatabase project
        // Keep this method because of all references of programms
        private void btnSongDBUpdate_Click(object sender, EventArgs e)
        {
            // Any exception from the update is caught and turned into one message box, and the
            // list is refreshed afterwards whether or not it failed. The type tests run in order.
            // An IOException subtype such as FileNotFoundException therefore gets the "used by an
            // other application" text. Anything unmatched falls to the generic text with its
            // Message.
            Exception exSongDBUpdate = null;
            String strError = "";

            try
            {
                // Update song database
                MainForm.UpdateSongsFromFolder();
            }
            catch (Exception ex)
            {
                exSongDBUpdate = ex;
            }

            // User don't have access rights on Song database folder
            if (exSongDBUpdate is UnauthorizedAccessException)
                strError =
                    "You don't have the right privilages to access the song database, please try an other";

            // Unknown, not supported file or empty folder
            else if (exSongDBUpdate is UnsupportedFileException)
                strError = string.Format(
                    "A file is not recognized from the Solberio, please remove it and start the application again to create a new Database");

            // Song database is opened with an other application
            else if (exSongDBUpdate is IOException)
                strError = "The Song database is currently been used by an other application.";

            // Out of memory ...
            else if (exSongDBUpdate is OutOfMemoryException)
                strError =
                    "This version supports limited number of songs due to memory issues, please check if a newer version exist that fix this problem at www.songtool.example";

            // Unknown error
            else if (exSongDBUpdate != null)
                strError = "Error : " + exSongDBUpdate.Message;

            // Display editor error
            if (!String.IsNullOrEmpty(strError))
                MessageBox.Show(strError, config.ProjectName, MessageBoxButtons.OK, MessageBoxIcon.Error);

            // Update song result list
            UpdateResults(null, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The static event is removed only when disposing from code, so a disposed control no
            // longer reacts to song events.
            if (disposing)
                SongDatabaseX.OnSongEvent -= songDatabase_OnSongEvent;
            base.Dispose(disposing);
        }

        /// <summary>
        /// panelResult fills the control and holds the sorting bar docked at the top and the
        /// message bar and filter panel docked at the bottom. The tree fills the space left between
        /// them. Filter text boxes are anchored to the top, so shrinking the panel clips the lower
        /// rows. The toggle button is anchored to the bottom, so it stays visible in both heights.
        /// Layout is suspended while children are added and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SongFinderControl));
            this.panelResult = new DoubleBufferPanel();
            this.treeViewResult = new SongDatabaseTreeView();
            this.pnlFinderMsg = new DoubleBufferPanel();
            this.lblFinderMsg = new Label();
            this.panelFind = new PanelGradient();
            this.btnClearAllFilters = new Button();
            this.lblKindFilter = new Label();
            this.txtKindFilter = new TextBox();
            this.lblComposerFilter = new Label();
            this.txtComposerFilter = new TextBox();
            this.lblAutorFilter = new Label();
            this.txtAuthorFilter = new TextBox();
            this.lblArtistFilter = new Label();
            this.txtArtistFilter = new TextBox();
            this.lblTitleFilter = new Label();
            this.panel1 = new DoubleBufferPanel();
            this.txtTitleFilter = new TextBox();
            this.btnMoreLess = new Button();
            this.panelSorting = new PanelGradient();
            this.btnSongDBUpdate = new Button();
            this.radioKind = new RadioButton();
            this.radioTitle = new RadioButton();
            this.radioComposer = new RadioButton();
            this.radioArtist = new RadioButton();
            this.radioWriter = new RadioButton();
            this.panelResult.SuspendLayout();
            this.pnlFinderMsg.SuspendLayout();
            this.panelFind.SuspendLayout();
            this.panelSorting.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelResult
            // 
            this.panelResult.Controls.Add(this.treeViewResult);
            this.panelResult.Controls.Add(this.pnlFinderMsg);
            this.panelResult.Controls.Add(this.panelFind);
            this.panelResult.Controls.Add(this.panelSorting);
            this.panelResult.Dock = DockStyle.Fill;
            this.panelResult.Location = new Point(0, 0);
            this.panelResult.Name = "panelResult";
            this.panelResult.Size = new Size(246, 496);
            this.panelResult.TabIndex = 0;
            // 
            // treeViewResult
            // 
            this.treeViewResult.CheckedItems = ((List<string>)(resources.GetObject("treeViewResult.CheckedItems")));
            this.treeViewResult.Dock = DockStyle.Fill;
            this.treeViewResult.HideSelection = false;
            this.treeViewResult.HotTracking = true;
            this.treeViewResult.IsSelector = false;
            this.treeViewResult.Location = new Point(0, 30);
            this.treeViewResult.Name = "treeViewResult";
            this.treeViewResult.ShowNodeToolTips = true;
            this.treeViewResult.Size = new Size(246, 257);
            this.treeViewResult.TabIndex = 5;
            // 
            // pnlFinderMsg
            // 
            this.pnlFinderMsg.Controls.Add(this.lblFinderMsg);
            this.pnlFinderMsg.Dock = DockStyle.Bottom;
            this.pnlFinderMsg.Location = new Point(0, 287);
            this.pnlFinderMsg.Name = "pnlFinderMsg";
            this.pnlFinderMsg.Size = new Size(246, 20);
            this.pnlFinderMsg.TabIndex = 8;
            this.pnlFinderMsg.Visible = false;
            // 
            // lblFinderMsg
            // 
            this.lblFinderMsg.BackColor = Color.White;
            this.lblFinderMsg.Dock = DockStyle.Fill;
            this.lblFinderMsg.ForeColor = Color.Black;
            this.lblFinderMsg.Location = new Point(0, 0);
            this.lblFinderMsg.Name = "lblFinderMsg";
            this.lblFinderMsg.Size = new Size(246, 20);
            this.lblFinderMsg.TabIndex = 0;
            this.lblFinderMsg.Text = "label1";
            this.lblFinderMsg.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panelFind
            // 
            this.panelFind.BorderStyle = Border3DStyle.Flat;
            this.panelFind.Controls.Add(this.btnClearAllFilters);
            this.panelFind.Controls.Add(this.lblKindFilter);
            this.panelFind.Controls.Add(this.txtKindFilter);
            this.panelFind.Controls.Add(this.lblComposerFilter);
            this.panelFind.Controls.Add(this.txtComposerFilter);
            this.panelFind.Controls.Add(this.lblAutorFilter);
            this.panelFind.Controls.Add(this.txtAuthorFilter);
            this.panelFind.Controls.Add(this.lblArtistFilter);
            this.panelFind.Controls.Add(this.txtArtistFilter);
            this.panelFind.Controls.Add(this.lblTitleFilter);
            this.panelFind.Controls.Add(this.panel1);
            this.panelFind.Controls.Add(this.txtTitleFilter);
            this.panelFind.Controls.Add(this.btnMoreLess);
            this.panelFind.Dock = DockStyle.Bottom;
            this.panelFind.DoubleBuffer = true;
            this.panelFind.GradientColorOne = Color.LightSlateGray;
            this.panelFind.GradientColorTwo = Color.Silver;
            this.panelFind.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal;
            this.panelFind.Location = new Point(0, 307);
            this.panelFind.Margin = new Padding(0);
            this.panelFind.Name = "panelFind";
            this.panelFind.Size = new Size(246, 189);
            this.panelFind.TabIndex = 7;
            // 
            // btnClearAllFilters
            // 
            this.btnClearAllFilters.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClearAllFilters.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnClearAllFilters.Location = new Point(152, 135);
            this.btnClearAllFilters.Name = "btnClearAllFilters";
            this.btnClearAllFilters.Size = new Size(91, 23);
            this.btnClearAllFilters.TabIndex = 18;
            this.btnClearAllFilters.Text = "Clear All";
            this.btnClearAllFilters.UseVisualStyleBackColor = true;
            this.btnClearAllFilters.Click += new EventHandler(this.btnClearAllFilters_Click);
            // 
            // lblKindFilter
            // 
            this.lblKindFilter.Location = new Point(3, 109);
            this.lblKindFilter.Name = "lblKindFilter";
            this.lblKindFilter.Size = new Size(90, 20);
            this.lblKindFilter.TabIndex = 17;
            this.lblKindFilter.Text = "Kind Filter :";
            this.lblKindFilter.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtKindFilter
            // 
            this.txtKindFilter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtKindFilter.Location = new Point(99, 109);
            this.txtKindFilter.Name = "txtKindFilter";
            this.txtKindFilter.Size = new Size(144, 20);
            this.txtKindFilter.TabIndex = 16;
            this.txtKindFilter.TextChanged += new EventHandler(this.UpdateResults);
            // 
            // lblComposerFilter
            // 
            this.lblComposerFilter.Location = new Point(3, 83);
            this.lblComposerFilter.Name = "lblComposerFilter";
            this.lblComposerFilter.Size = new Size(90, 20);
            this.lblComposerFilter.TabIndex = 15;
            this.lblComposerFilter.Text = "Composer Filter :";
            this.lblComposerFilter.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtComposerFilter
            // 
            this.txtComposerFilter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtComposerFilter.Location = new Point(99, 83);
            this.txtComposerFilter.Name = "txtComposerFilter";
            this.txtComposerFilter.Size = new Size(144, 20);
            this.txtComposerFilter.TabIndex = 14;
            this.txtComposerFilter.TextChanged += new EventHandler(this.UpdateResults);
            // 
            // lblAutorFilter
            // 
            this.lblAutorFilter.Location = new Point(3, 57);
            this.lblAutorFilter.Name = "lblAutorFilter";
            this.lblAutorFilter.Size = new Size(90, 20);
            this.lblAutorFilter.TabIndex = 13;
            this.lblAutorFilter.Text = "Writer Filter :";
            this.lblAutorFilter.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtAuthorFilter
            // 
            this.txtAuthorFilter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtAuthorFilter.Location = new Point(99, 57);
            this.txtAuthorFilter.Name = "txtAuthorFilter";
            this.txtAuthorFilter.Size = new Size(144, 20);
            this.txtAuthorFilter.TabIndex = 12;
            this.txtAuthorFilter.TextChanged += new EventHandler(this.UpdateResults);
            // 
            // lblArtistFilter
            // 
            this.lblArtistFilter.Location = new Point(3, 31);
            this.lblArtistFilter.Name = "lblArtistFilter";
            this.lblArtistFilter.Size = new Size(90, 20);
            this.lblArtistFilter.TabIndex = 11;
            this.lblArtistFilter.Text = "Artist Filter :";
            this.lblArtistFilter.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtArtistFilter
            // 
            this.txtArtistFilter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtArtistFilter.Location = new Point(99, 31);
            this.txtArtistFilter.Name = "txtArtistFilter";
            this.txtArtistFilter.Size = new Size(144, 20);
            this.txtArtistFilter.TabIndex = 10;
            this.txtArtistFilter.TextChanged += new EventHandler(this.UpdateResults);
            // 
            // lblTitleFilter
            // 
            this.lblTitleFilter.Location = new Point(3, 5);
            this.lblTitleFilter.Name = "lblTitleFilter";
            this.lblTitleFilter.Size = new Size(90, 20);
            this.lblTitleFilter.TabIndex = 9;
            this.lblTitleFilter.Text = "Title Filter :";
            this.lblTitleFilter.TextAlign = ContentAlignment.MiddleRight;
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Location = new Point(10, 175);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(217, 1);
            this.panel1.TabIndex = 8;
            // 
            // txtTitleFilter
            // 
            this.txtTitleFilter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtTitleFilter.Location = new Point(99, 5);
            this.txtTitleFilter.Name = "txtTitleFilter";
            this.txtTitleFilter.Size = new Size(144, 20);
            this.txtTitleFilter.TabIndex = 7;
            this.txtTitleFilter.TextChanged += new EventHandler(this.UpdateResults);
            // 
            // btnMoreLess
            // 
            this.btnMoreLess.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnMoreLess.BackgroundImage = Resources.navigate_up;
            this.btnMoreLess.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnMoreLess.Location = new Point(228, 168);
            this.btnMoreLess.Name = "btnMoreLess";
            this.btnMoreLess.Size = new Size(15, 15);
            this.btnMoreLess.TabIndex = 3;
            this.btnMoreLess.UseVisualStyleBackColor = true;
            this.btnMoreLess.Click += new EventHandler(this.btnMoreLess_Click);
            // 
            // panelSorting
            // 
            this.panelSorting.BorderStyle = Border3DStyle.Flat;
            this.panelSorting.Controls.Add(this.btnSongDBUpdate);
            this.panelSorting.Controls.Add(this.radioKind);
            this.panelSorting.Controls.Add(this.radioTitle);
            this.panelSorting.Controls.Add(this.radioComposer);
            this.panelSorting.Controls.Add(this.radioArtist);
            this.panelSorting.Controls.Add(this.radioWriter);
            this.panelSorting.Dock = DockStyle.Top;
            this.panelSorting.DoubleBuffer = true;
            this.panelSorting.GradientColorTwo = Color.CornflowerBlue;
            this.panelSorting.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal;
            this.panelSorting.Location = new Point(0, 0);
            this.panelSorting.Name = "panelSorting";
            this.panelSorting.Size = new Size(246, 30);
            this.panelSorting.TabIndex = 3;
            // 
            // btnSongDBUpdate
            // 
            this.btnSongDBUpdate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnSongDBUpdate.BackgroundImage = Resources.Update_normal;
            this.btnSongDBUpdate.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnSongDBUpdate.Location = new Point(219, 4);
            this.btnSongDBUpdate.Name = "btnSongDBUpdate";
            this.btnSongDBUpdate.Size = new Size(24, 24);
            this.btnSongDBUpdate.TabIndex = 6;
            this.btnSongDBUpdate.UseVisualStyleBackColor = true;
            this.btnSongDBUpdate.Click += new EventHandler(this.btnSongDBUpdate_Click);
            // 
            // radioKind
            // 
            this.radioKind.Appearance = Appearance.Button;
            this.radioKind.BackgroundImage = Resources.book_48;
            this.radioKind.BackgroundImageLayout = ImageLayout.Stretch;
            this.radioKind.Location = new Point(99, 3);
            this.radioKind.Margin = new Padding(0);
            this.radioKind.Name = "radioKind";
            this.radioKind.Size = new Size(24, 24);
            this.radioKind.TabIndex = 4;
            this.radioKind.TabStop = true;
            this.radioKind.TextAlign = ContentAlignment.MiddleCenter;
            this.radioKind.UseVisualStyleBackColor = true;
            this.radioKind.CheckedChanged += new EventHandler(this.UpdateResults);
            // 
            // radioTitle
            // 
            this.radioTitle.Appearance = Appearance.Button;
            this.radioTitle.BackgroundImage = Resources.header_32;
            this.radioTitle.BackgroundImageLayout = ImageLayout.Stretch;
            this.radioTitle.Location = new Point(3, 3);
            this.radioTitle.Margin = new Padding(0);
            this.radioTitle.Name = "radioTitle";
            this.radioTitle.Size = new Size(24, 24);
            this.radioTitle.TabIndex = 5;
            this.radioTitle.TextAlign = ContentAlignment.MiddleCenter;
            this.radioTitle.UseVisualStyleBackColor = true;
            this.radioTitle.CheckedChanged += new EventHandler(this.UpdateResults);
            // 
            // radioComposer
            // 
            this.radioComposer.Appearance = Appearance.Button;
            this.radioComposer.BackgroundImage = Resources.composer_32;
            this.radioComposer.BackgroundImageLayout = ImageLayout.Stretch;
            this.radioComposer.Location = new Point(75, 3);
            this.radioComposer.Margin = new Padding(0);
            this.radioComposer.Name = "radioComposer";
            this.radioComposer.Size = new Size(24, 24);
            this.radioComposer.TabIndex = 3;
            this.radioComposer.TabStop = true;
            this.radioComposer.TextAlign = ContentAlignment.MiddleCenter;
            this.radioComposer.UseVisualStyleBackColor = true;
            this.radioComposer.CheckedChanged += new EventHandler(this.UpdateResults);
            // 
            // radioArtist
            // 
            this.radioArtist.Appearance = Appearance.Button;
            this.radioArtist.BackgroundImage = Resources.musisian;
            this.radioArtist.BackgroundImageLayout = ImageLayout.Stretch;
            this.radioArtist.Location = new Point(27, 3);
            this.radioArtist.Margin = new Padding(0);
            this.radioArtist.Name = "radioArtist";
            this.radioArtist.Size = new Size(24, 24);
            this.radioArtist.TabIndex = 1;
            this.radioArtist.TabStop = true;
            this.radioArtist.TextAlign = ContentAlignment.MiddleCenter;
            this.radioArtist.UseVisualStyleBackColor = true;
            this.radioArtist.CheckedChanged += new EventHandler(this.UpdateResults);
            // 
            // radioWriter
            // 
            this.radioWriter.Appearance = Appearance.Button;
            this.radioWriter.BackgroundImage = Resources.write_32;
            this.radioWriter.BackgroundImageLayout = ImageLayout.Stretch;
            this.radioWriter.Location = new Point(51, 3);
            this.radioWriter.Margin = new Padding(0);
            this.radioWriter.Name = "radioWriter";
            this.radioWriter.Size = new Size(24, 24);
            this.radioWriter.TabIndex = 2;
            this.radioWriter.TabStop = true;
            this.radioWriter.TextAlign = ContentAlignment.MiddleCenter;
            this.radioWriter.UseVisualStyleBackColor = true;
            this.radioWriter.CheckedChanged += new EventHandler(this.UpdateResults);
            // 
            // SongFinderControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelResult);
            this.DoubleBuffered = true;
            this.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(161)));
            this.Name = "ucSongFinder";
            this.Size = new Size(246, 496);
            this.panelResult.ResumeLayout(false);
            this.pnlFinderMsg.ResumeLayout(false);
            this.panelFind.ResumeLayout(false);
            this.panelFind.PerformLayout();
            this.panelSorting.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
