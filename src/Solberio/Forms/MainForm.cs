/*
 * Main window of the song editor: it connects the song database, the drawing editor and the
 * settings to the menus, the toolbar and the paper panel. The constructor starts the splash,
 * builds the controls, subscribes to the database's static song event and calls LoadAll, which
 * loads settings, symbols, guitar chords and the database. Load then syncs the database with the
 * song folder and sizes the paper, and Shown opens the welcome page, a start file or a song picked
 * by the database. Song events from the database update the title, the column buttons and the
 * transposition label. The static FrmMainThis, SongCapReached and CreateSong let code outside this
 * instance reuse its state and rules.
 */
using Solberio.UserControls;
using Song.Exceptions;
using SongDatabase.Services;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Management;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Solberio.Forms
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Its signature matches SetVal, so SetVal can queue itself through BeginInvoke when it is
        /// called off the UI thread.
        /// </summary>
        public delegate void setval_Callback(ProgressBar cntrl, int current, int max, bool visible, string text);
        /// <summary>
        /// Set in the constructor. The static UpdateSongsFromFolder reaches the form's settings,
        /// database and progress bar through it, and does nothing while it is still null.
        /// </summary>
        private static MainForm FrmMainThis = null;
        private readonly SettingsManager settingsManager;
        /// <summary>
        /// Filled from settings in LoadAll, and passed to the ChordPro reader as the view
        /// parameters of imported songs.
        /// </summary>
        private readonly SongViewParams defaultSongViewParams;
        private readonly SongUiManager songUiManager;
        private readonly SongDatabaseX songDatabase;
        /// <summary>
        /// Default sheet tags, loaded in LoadAll; each newly created song receives its own clone in
        /// SongDatabase_OnSongEvent.
        /// </summary>
        private readonly Song.Model.SheetTagManager genericSheetManager;
        private readonly Song.Model.SymbolManager symbolManager;
        private readonly Common.AppConfiguration config;
        private readonly SongViewEditor songViewEditor;

        /// <summary>
        /// Every dependency arrives here. The constructor does the whole startup load, so by the
        /// time Load fires, settings, symbols and the song database are in memory or the form has
        /// been asked to close.
        /// </summary>
        public MainForm(
                        SongViewEditor songViewEditor,
                        SongDatabaseX songDatabase,
                        Song.Model.SymbolManager symbolManager,
                        Song.Model.SheetTagManager genericSheetManager,
                        SettingsManager settingsManager,
                        SongViewParams songViewParams,
                        SongUiManager songManager,
                        Common.AppConfiguration config)
        {
            this.songViewEditor = songViewEditor;
            this.songDatabase = songDatabase;
            this.settingsManager = settingsManager;
            this.defaultSongViewParams = songViewParams;
            this.songUiManager = songManager;
            this.genericSheetManager = genericSheetManager;
            this.symbolManager = symbolManager;
            this.config = config;

            // The start file may be a song to open or a ".license" file. A ".license" start skips
            // the splash and routes LoadAll to the activation dialog.
            fileName = Program.StartFile;
            bool bActivationRequested = Path.GetExtension(fileName) == ".license";
            if (!bActivationRequested)
            {
                // The splash runs on its own background thread so it stays visible while the load
                // below runs, and it cannot keep the process alive. Load and the error paths close
                // it.
                Thread splashThread = new Thread(new ThreadStart(SplashScreen.ShowSplashScreen));
                splashThread.IsBackground = true;
                splashThread.Start();
            }
            InitializeComponent();
            // Mono's ToolStripPanel keeps the height of one row and leaves the menu outside it, so
            // there the menu and the toolbar are docked at the top of the window instead.
            if (Type.GetType("Mono.Runtime") != null)
            {
                menuStrip1.Dock = toolSong.Dock = DockStyle.Top;
                Controls.AddRange(new Control[] { toolSong, menuStrip1 });
            }
            // Set before the event subscription and LoadAll, since both can lead to code that goes
            // through FrmMainThis.
            FrmMainThis = this;
            // The event is static, so this handler receives song events from the database class as
            // a whole; it drives the title, the column buttons and the redraws.
            SongDatabase.Services.SongDatabaseX.OnSongEvent += SongDatabase_OnSongEvent;

            // CreateAppDataFolder also returns true when the folder already existed, so seeding
            // runs on every start unless the folder could not be created.
            if (CreateAppDataFolder(config.AppFolder))
                Program.SeedAppFolder(config);
            LoadAll(bActivationRequested);
        }

        /// <summary>
        /// Replaces the start file taken from Program.StartFile. It only takes effect before Shown,
        /// which is where fileName is read.
        /// </summary>
        public void Initialize(string fileName)
        {
            this.fileName = fileName;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // On the normal path the splash is closed here. LoadAll closes it itself before any
            // error box, so the box is not hidden behind it.
            SplashScreen.CloseSplashScreen();

            this.Activate();

            // Runs before the paper is set up, so the song list matches the folder before the
            // first song is shown.
            UpdateSongsFromFolder();
            InitializeSongPaper();
            mnuGguitarChords.Visible = false;
        }

        /// <summary>
        /// Handed to the options dialog as its settings callback, so the song view and both side
        /// bars redraw with the changed options.
        /// </summary>
        private void UpdateOptionSettings()
        {
            songUiManager.Redraw();
            pnlLeftBar.Redraw();
            pnlRightBar.Redraw();
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OptionsForm opt = Program.GetService<OptionsForm>();
            opt.OnUpdateSettings += new OptionsForm.UpdateSettings(this.UpdateOptionSettings);
            // Settings are saved before the dialog opens, so the dialog starts from what is on
            // disk and current in-memory values are not lost.
            settingsManager.Save();
            opt.ShowDialog();

            songUiManager.Redraw();

            // The options can change the current song's column layout, so both column buttons are
            // resynced from HasDoublePages once the dialog closes.
            toolOnePage.Checked = !songUiManager.SongData.SongViewParams.HasDoublePages;
            toolTwoPage.Checked = songUiManager.SongData.SongViewParams.HasDoublePages;
        }

        private void InitializeSongPaper()
        {
            // Fallback paper size, used if reading the printer's default paper throws; any
            // exception from the printer settings is ignored and this value is kept.
            SizeF selectedPaperSize = new SizeF(827, 1169);

            try
            {
                // PaperSize width and height are in hundredths of an inch, the same units as the
                // fallback above.
                selectedPaperSize = new SizeF(
                    printDocument1.PrinterSettings.DefaultPageSettings.PaperSize.Width, 
                    printDocument1.PrinterSettings.DefaultPageSettings.PaperSize.Height
                );
            }
            catch { }
            
            songUiManager.SetPaper(this.pnlPaper, selectedPaperSize);
        }

        /// <summary>
        /// Runs from the constructor, before the form is shown. Settings load first because the
        /// view parameters and sheet tags read from them. A missing symbol library or any database
        /// load error closes the form, while missing guitar chords are ignored.
        /// </summary>
        private void LoadAll(bool bActivationRequested)
        {

            if (bActivationRequested)
            {


                // The reminder timer is stopped so it cannot pop up over or after the activation
                // dialog.
                timerSharewareRemind.Enabled = false;
                ActivateProductForm productForm = Program.GetService<ActivateProductForm>();

                productForm.Initialize(this.fileName);
                productForm.ShowDialog();
                // Clearing the name keeps Shown from opening the license file as a song; Shown
                // then takes the no-file path.
                fileName = "";
            }

            settingsManager.Load();
            defaultSongViewParams.Load(settingsManager);
            genericSheetManager.Load(settingsManager);

            try
            {
                // Chord symbols are required: any failure here shows an error, closes the form and
                // skips the rest of the load.
                symbolManager.LoadFromFile(config.AppFolder + "\\SymbolLibrary2.ssl");
            }
            catch
            {
                SplashScreen.CloseSplashScreen();

                MessageBox.Show("Cannot Load Chord symbols", config.ProjectName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }

            try
            {
                // Guitar chords are optional; if loading fails, the shared manager is left as it
                // was.
                guitarChordManager.Load(config.AppFolder + "\\GuitarChords.xml");
            }
            catch { }
            // Static event, so undo and redo availability from any song updates the Edit menu and
            // the toolbar together.
            Song.Model.SongData.OnCheckCanUndoRedo += songDatabase_OnCheckCanUndoRedo;

            try
            {
                songDatabase.Load();
            }
            catch (System.Exception ex)
            {
                string msg = "";
                bool bExit = false;
                SplashScreen.CloseSplashScreen(); 
                // FileNotFoundException is checked before IOException because it derives from it;
                // with the order reversed it would get the "in use" message.
                if (ex is FileNotFoundException)
                {
                    bExit = true;
                    msg = "The Song database is missing";
                    
                }
                else if (ex is UnauthorizedAccessException)
                {
                    bExit = true;
                    msg = "You don't have the right privilages to access the song database, please try an other";
                }
                else if (ex is UnsupportedFileException)
                {
                    bExit = true;
                    msg = string.Format("The file at {0} is not recognized from the Solberio, please remove it and start the application again to create a new Database", config.AppFolder);
                }
                else if (ex is System.IO.IOException)
                {
                    bExit = true;
                    msg = "The Song database is currently been used by an other application.";
                }
                else if (ex is OutOfMemoryException)
                {
                    bExit = true;
                    msg = "This version supports limited number of songs due to memory issues, please check if a newer version exist that fix this problem at www.songeditor.example";
                }
                else if (ex!=null)
                {
                    msg = "Error : " + ex.Message;
                    bExit = true;
                }

                if (!string.IsNullOrEmpty(msg))
                {
                    MessageBox.Show(
                        msg,
                        config.ProjectName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Every branch above sets bExit, so any database load failure ends with the form
                // closed.
                if (bExit)
                {
                    SplashScreen.CloseSplashScreen(); 
                    Close();
                    return;
                }
            }

            // The toolbar button and the Chords menu item start from the same stored value.
            // toolHideChords_Click negates each of them, so they stay in step only because they
            // start equal here.
            toolHideChords.Checked = settingsManager.GetBool("DrawPrms/HideChord", false);
            hideToolStripMenuItem.Checked = settingsManager.GetBool("DrawPrms/HideChord", false);
            // Writing the value back stores the key even when it was missing and the default was
            // used.
            settingsManager.SetBool("DrawPrms/HideChord", toolHideChords.Checked);

            string[] val = new string[] { "10%", "25%", "50%", "75%", "100%", "150%", "200%", "500%" };
            foreach (string m in val)
            {
                toolZoom.Items.Add(m);
            }

            // The stored zoom is a factor: 1 shows "100%" and 0.75 shows "75%". The combo text is
            // set without selecting an item.
            toolZoom.Text = string.Format("{0}%", settingsManager.GetFloat("DrawPrms/Zoom", 1)*100);
        }

        /// <summary>
        /// Runs once the window is visible, after Load, and decides the first song: the welcome
        /// page when it is enabled and no start file was given, otherwise the start file or
        /// CustomActionForSong. It then sets up the template and the side bars and warns about an
        /// unusual screen DPI.
        /// </summary>
        private void FrmMain_Shown(object sender, EventArgs e)
        {
            if (settingsManager.GetBool("General/StartUpPage", true) && fileName == "")
            {
                WelcomeForm ww = Program.GetService<WelcomeForm>();
                ww.StartupPage = true;
                ww.BringToFront();
                // Cancelling the welcome page closes the whole window.
                if (ww.ShowDialog() == DialogResult.Cancel)
                {
                    Close();
                    return;
                }
            }
            else
            {
                try
                {
                    // With no start file and the startup page turned off, the database chooses the
                    // song through CustomActionForSong.
                    if (fileName == "")
                        songDatabase.CustomActionForSong();
                    else
                        songDatabase.OpenSongData(fileName);
                }
                catch (SongFolderNotSetException)
                {
                    // The user is asked for a song folder, and on OK the song is opened or created
                    // there. On cancel, a default folder under the user's Personal folder is
                    // created and stored. If that also fails, the form closes.
                    SetSongFolderForm prmform = new SetSongFolderForm(settingsManager);
                    if (prmform.ShowDialog() == DialogResult.Cancel)
                    {
                        // The same path is UpdateSongsFromFolder's default when no folder is
                        // stored.
                        string tmpFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Solberio Songs";
                        try
                        {

                            System.IO.Directory.CreateDirectory(tmpFolder);
                            settingsManager.SetString("SongDatabase/SongFolder", tmpFolder);
                            songDatabase.CustomActionForSong();
                        }
                        catch
                        {
                            MessageBox.Show("Can not set song working folder and terminating");
                            Close();
                            return;
                        }
                    }
                    else
                        songDatabase.CustomActionForSong();

                }
            }

            // Reached on every path that does not close the form, so the paper and the side bars
            // exist before the DPI check.
            this.InitializeTemplate();
            pnlLeftBar.Initialize();
            pnlLeftBar.Visible = true;
            pnlRightBar.Visible = true;

            SizeF dpi;
            // The DPI comes from a Graphics of this form: 96 passes both checks, 120 gets the
            // larger-DPI warning and 72 the smaller one.
            using (Graphics g = this.CreateGraphics())
                dpi = new SizeF(g.DpiX, g.DpiY);
            if (dpi.Width > 100 || dpi.Height > 100)
            {
                if (!settingsManager.GetBool("General/SuppressDPIWarning", false))
                {
                    MessageBoxSuppressable.eResult ans = MessageBoxSuppressable.Show(
                        "DPI setting is larger than normal, printed tempate may seems diffrend than previewed",
                        config.ProjectName);
                    // One stored flag covers both warnings; answering Yes suppresses them on later
                    // starts.
                    settingsManager.SetBool("General/SuppressDPIWarning", ans == MessageBoxSuppressable.eResult.Yes);
                    settingsManager.Save();
                    // Returning here keeps the smaller-DPI check below from running once a warning
                    // has been shown.
                    return;
                }
            }
            if (dpi.Width < 90 || dpi.Height < 90)
            {
                if (!settingsManager.GetBool("General/SuppressDPIWarning", false))
                {
                    MessageBoxSuppressable.eResult ans = MessageBoxSuppressable.Show(
                        "DPI setting is smaller than normal, printed tempate may seems diffrend than previewed",
                        config.ProjectName);
                    settingsManager.SetBool("General/SuppressDPIWarning", ans == MessageBoxSuppressable.eResult.Yes);
                    settingsManager.Save();
                }
            }
        }

        /// <summary>
        /// Static, so it can be called without a form reference. It makes two passes over the
        /// current song folder: first it drops database entries whose files no longer exist, then
        /// it adds files in the folder that the database lacks. Progress shows in the action panel,
        /// and the database is saved at the end even when the folder is missing.
        /// </summary>
        public static void UpdateSongsFromFolder()
        {
            if (FrmMainThis == null)
                return;

            string tmpFolder = FrmMainThis.settingsManager.GetString("SongDatabase/SongFolder", System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Solberio Songs");
            if (Directory.Exists(tmpFolder))
            {

                int i = 0;
                // Example: with three stored paths, one of them deleted on disk, the progress runs
                // from 0 to 3 and one entry is removed.
                string[] savedSongsPaths = FrmMainThis.songDatabase.GetAllSongPaths();

           

                FrmMainThis.SetVal(FrmMainThis.progressBarAction, i, savedSongsPaths.Length, true, "Updating");

                foreach ( string f in savedSongsPaths)
                {
                    if (!File.Exists(f))
                        FrmMainThis.songDatabase.RemoveSongFile(f);
                    FrmMainThis.SetVal(FrmMainThis.progressBarAction, ++i, savedSongsPaths.Length, true, "Updating song database list");

                }


                i = 0;
                // Directory.GetFiles without a pattern lists every file in the folder, of any
                // extension, but not the files in its subfolders.
                string[] totalSongs = Directory.GetFiles(tmpFolder);

                FrmMainThis.SetVal(FrmMainThis.progressBarAction, i, totalSongs.Length, true, "Updating folder list");

                foreach (string f in totalSongs)
                {
                    if (!FrmMainThis.songDatabase.SongFileExists(f))
                        FrmMainThis.songDatabase.AddSongFile(f);
                    FrmMainThis.SetVal(FrmMainThis.progressBarAction, ++i, totalSongs.Length, true, "Updating folder list");

                }

            }
            // Hides the action panel whether or not the folder existed.
            FrmMainThis.SetVal(FrmMainThis.progressBarAction, 0, 1, false, "Updating folder list");
            FrmMainThis.songDatabase.SaveAll();
        }

        /// <summary>
        /// Shows progress in the action panel. Off the UI thread it queues itself through
        /// BeginInvoke and returns at once, so the update happens later. On the UI thread, the
        /// label is changed only when its text differs, and the panel only when its visibility
        /// changes.
        /// </summary>
        public void SetVal(ProgressBar cntrl, int current, int max, bool visible, string text)
        {
            if (cntrl.InvokeRequired)
            {
                setval_Callback d = new setval_Callback(SetVal);

                cntrl.BeginInvoke(d, new object[] { cntrl, current, max, visible, text });
            }
            else
            {
                if (lblProgressAction.Text != text)
                {
                    lblProgressAction.Text = text;
                    // DoEvents lets the label repaint while the caller's loop keeps the UI thread
                    // busy.
                    Application.DoEvents();
                    lblProgressAction.Text = text;
                    Application.DoEvents();
                }
                if (pnlAction.Visible != visible)
                {
                    pnlAction.Visible = visible;
                    if (!visible)
                    {
                        Application.DoEvents();
                    }
                    
                }
                // A ProgressBar throws when Value exceeds Maximum, so the maximum is raised first:
                // current 5 with max 3 sets Maximum to 5.
                if (current > max)
                    max = current;
                if (cntrl.Maximum != max)
                    cntrl.Maximum = max;

                cntrl.Value = current;
            }
        }

        /// <summary>
        /// Adapter that SavePolitely calls to ask about unsaved changes. Yes and No map directly;
        /// anything else, such as Cancel or closing the box, maps to Cancel.
        /// </summary>
        public static ConfirmationResult SavePolitelyDelegate(string Text, string caption)
        {
            switch (MessageBox.Show(Text, caption,
                MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question))
            {
                case DialogResult.Yes: return ConfirmationResult.Yes;
                case DialogResult.No: return ConfirmationResult.No;
                default: return ConfirmationResult.Cancel;
            }
        }
        
        /// <summary>
        /// OK maps to Yes and anything else to Cancel. No is never returned, so the user can only
        /// accept the save or abort.
        /// </summary>
        public static ConfirmationResult SavePolitelyDelegateOKCancel(string Text, string caption)
        {
            if (MessageBox.Show(Text, caption,
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question) != DialogResult.OK)
                return ConfirmationResult.Cancel;
            return ConfirmationResult.Yes;
        }

        /// <summary>
        /// SavePolitely receives the closing args, so the close can be cancelled through them. A
        /// failed save shows an error, but unless e.Cancel is set the window still closes.
        /// </summary>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            string errorMsg;
            if (!songDatabase.SavePolitely(SavePolitelyDelegate, "There are some unsaved changes.\nWould you like to save these changes?",
                this.Text, e, out errorMsg))
            {
                MessageBox.Show("Cannot Save. " + errorMsg, config.ProjectName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Settings are saved only when the window really closes.
            if (!e.Cancel)
            {
                settingsManager.Save();
            }
        }

        /// <summary>
        /// True when the application folder exists or has just been created. The listed exceptions
        /// give false; any other, such as a plain IOException, goes to the caller.
        /// </summary>
        private bool CreateAppDataFolder(string folder)
        {
            bool ok = false;
            if (!System.IO.Directory.Exists(config.AppFolder))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(config.AppFolder);
                    ok = true;
                }
                catch (System.UnauthorizedAccessException)
                {
                }
                catch (System.ArgumentException)
                {
                }
                catch (System.IO.PathTooLongException)
                {
                }
                catch (System.IO.DirectoryNotFoundException)
                {
                }
                catch (System.NotSupportedException)
                {
                }
            }
            else
            {
                ok = true;
            }
            return ok;
        }

        /// <summary>
        /// True when the current song has no chords or the user agrees to lose them. Both lyrics
        /// commands call it before the lyrics are replaced.
        /// </summary>
        private bool CheckDeleteChords()
        {
            bool ret = true;
            if (songUiManager.SongData.Chords.Length > 0)
            {
                if (MessageBox.Show("The current song contains chords that will be deleted.\nDo you wish to continue?", config.ProjectName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    ret = false;
                }
            }
            return ret;
        }

        private void openFromFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CheckDeleteChords())
                return;

            // The dialog offers .txt files first and all files second; RestoreDirectory puts the
            // working folder back after it closes.
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.DefaultExt = "txt";
            openFileDialog1.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            openFileDialog1.AddExtension = true;
            openFileDialog1.RestoreDirectory = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                songUiManager.SetLyricsFromFile(openFileDialog1.FileName);
            }
            openFileDialog1.Dispose();
            openFileDialog1 = null;
        }

        private void fontColorsToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void pasteFromClipBoardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CheckDeleteChords())
                return;

            // The clipboard is checked for text and then read as Unicode text; the chords are
            // cleared after the new lyrics are set.
            IDataObject data2 = Clipboard.GetDataObject();

            if (data2.GetDataPresent(DataFormats.Text))
            {
                songUiManager.SetLyricsText((string)data2.GetData(DataFormats.UnicodeText));
                songUiManager.SongData.ClearAllChords();
            }
        }

        Brush lyricsBruch = Brushes.BlueViolet;

        Font lyricsFont = new Font("Arial", 10);

        /// <summary>
        /// Called from Shown once the first song is in place. It centres the paper, paints it
        /// white, refreshes the editor's song and redraws.
        /// </summary>
        private void InitializeTemplate()
        {
            string reason;
            SecureLib.LockValidation.isValid(out reason, config.AppFolder + "\\Solberio.lockFile");

            SetCenterPosition();
            pnlPaper.BackColor = Color.White;
            songViewEditor.UpdateSong();
            songUiManager.Redraw();
        }

        /// <summary>
        /// Left offset of the paper when the template is too narrow to centre it; see
        /// SetCenterPosition.
        /// </summary>
        private const int MinLeftPadding = 30;

        /// <summary>
        /// Last state the editor reported on mouse move; the cursor is changed only when the new
        /// state differs.
        /// </summary>
        SongDrawing.eUserState curUserstate = SongDrawing.eUserState.None;

        double MouseMoveMs;

        /// <summary>
        /// Left and right buttons go to the editor and other buttons are ignored; MouseUp uses the
        /// same split.
        /// </summary>
        private void pnlPaper_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                songViewEditor.LeftMouseDown(sender, e);
            }
            else if (e.Button == MouseButtons.Right)
            {
                songViewEditor.RightMouseDown(sender, e);
            }
        }

        private void pnlPaper_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                songViewEditor.LeftMouseUp(sender, e);
            }
            else if (e.Button == MouseButtons.Right)
            {
                songViewEditor.RightMouseUp(sender, e);
            }
        }

        private void pnlPaper_MouseMove(object sender, MouseEventArgs e)
        {
            // The editor returns the hover or drag state under the pointer. A state missing from
            // the switch records the change but leaves the cursor as it was.
            SongDrawing.eUserState newState = songViewEditor.MouseMove(sender, e);
            if (curUserstate != newState)
            {
                curUserstate = newState;

                switch (newState)
                {
                    case SongDrawing.eUserState.Drag: this.Cursor = Cursors.SizeAll; break;
                    case SongDrawing.eUserState.Hover:
                    case SongDrawing.eUserState.None: this.Cursor = Cursors.Arrow; break;
                    case SongDrawing.eUserState.HoverResizingDiagonial: this.Cursor = Cursors.SizeNWSE; break;
                    case SongDrawing.eUserState.HoverResizingBackDiagonial: this.Cursor = Cursors.SizeNESW; break;
                    // A horizontal resize hover gets the north-south arrow, and a vertical one
                    // gets the west-east arrow.
                    case SongDrawing.eUserState.HoverResizingHorizontal: this.Cursor = Cursors.SizeNS; break;
                    case SongDrawing.eUserState.HoverResizingVertical: this.Cursor = Cursors.SizeWE; break;
                }
            }
        }

        /// <summary>
        /// Paints only once a song is open. DrawPanel returns the drawn size; a non-empty size that
        /// differs from the form's size is applied to the paper panel, truncated to whole pixels.
        /// </summary>
        private void pnlPaper_Paint(object sender, PaintEventArgs e)
        {
            if (songUiManager != null && songUiManager.SongData != null)
            {
                SizeF size = songViewEditor.DrawPanel(e.Graphics);
                if (size != this.Size && size != SizeF.Empty)
                {
                    pnlPaper.Width = (int)size.Width;
                    pnlPaper.Height = (int)size.Height;
                    // A zoom or another song changes the paper's width, not the template's size.
                    SetCenterPosition();
                }
            }
        }

        /// <summary>
        /// Keeps the paper centred when the template changes size, then invalidates the form.
        /// </summary>
        private void pnlTemplate_Resize(object sender, EventArgs e)
        {
            SetCenterPosition();
            pnlPaper.SuspendLayout();
            this.Invalidate();
            pnlPaper.ResumeLayout();
        }

        /// <summary>
        /// Example: a template of 930 with a paper of 496 gives 930 &gt; 526, so Left = (930 - 496)
        /// / 2 = 217. A template of 500 gives 500 &lt;= 526, so Left = 30 and the template scrolls.
        /// </summary>
        private void SetCenterPosition()
        {
            if (pnlTemplate.Width > pnlPaper.Width + MinLeftPadding)
                pnlPaper.Left = (pnlTemplate.Width - pnlPaper.Width) / 2;
            else
                pnlPaper.Left = MinLeftPadding;
        }

        /// <summary>
        /// Handler for the database's static song event; a null song is ignored. Create and Open
        /// make the song current and set the title, and MetaSaved only refreshes the title. Every
        /// kind then resyncs the column buttons and the transposition label and redraws.
        /// </summary>
        private void SongDatabase_OnSongEvent(object sender, Song.Model.SongData songData, SongDatabaseX.eSongEventKind evKind)
        {
            if (songData == null) return;

            switch (evKind)
            {
                case SongDatabaseX.eSongEventKind.Create:
                case SongDatabaseX.eSongEventKind.Open:
                    {
                        // A new song starts with the default sheet tags (Options → Default Display).
                        if (evKind == SongDatabaseX.eSongEventKind.Create)
                            songData.SheetTagManager = genericSheetManager.Clone();
                        // The song is opened in the view only when it is not already the current
                        // one, so an Open of the song on screen leaves the view state alone.
                        if (songUiManager.SongData == null || !songUiManager.SongData.Equals(songData))
                        {
                            songUiManager.OpenSong(songData);
                        }
                        this.Text = string.Format(config.ProjectName + " [{0}]", songData.SongInformation.Title);
                        break;
                    }
                case SongDatabaseX.eSongEventKind.MetaSaved:
                    {
                        this.Text = string.Format(config.ProjectName + " [{0}]", songData.SongInformation.Title);
                        break;
                    }
            }
            toolOnePage.Checked = !songData.SongViewParams.HasDoublePages;
            toolTwoPage.Checked = songData.SongViewParams.HasDoublePages;
            // Example: +2 shows "Transposition : +2", -1 shows "Transposition : -1" and 0 shows
            // "Transposition : 0".
            toolLblTransposition.Text = string.Format("Transposition : {0}{1}", (songData.Transposition > 0 ? "+" : ""), songData.Transposition);
            songUiManager.Redraw();


        }

        private void pnlTemplate_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// The shareware rule for every new song, here and on the welcome page.
        /// </summary>
        internal static bool SongCapReached(Common.AppConfiguration config, SongDatabaseX songDatabase)
        {
            // True only when the lock file check fails and the database already holds 25 or more
            // songs, so the 26th song is refused. The user may open the product page, but the
            // result is true either way.
            string reason;
            if (!SecureLib.LockValidation.isValid(out reason, config.AppFolder + "\\Solberio.lockFile"))
            {
                if (songDatabase.Length >= 25)
                {
                    if (MessageBox.Show("You are using a shareware version of this software and you cannot add more than 25 songs.\nWould you like to navigate to " +
                        config.ProjectName + " page?", "Activation required", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        System.Diagnostics.Process.Start(Solberio.Properties.Settings.Default.EasyChordWeb_url);
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The song cap is checked first, then the unsaved-changes prompt runs on a fresh
        /// CancelEventArgs. Cancel stops here; a failed save is reported, but creation goes on.
        /// </summary>
        private void OnNewSong(object sender, EventArgs e)
        {
            if (SongCapReached(config, songDatabase))
                return;

            CancelEventArgs ce = new CancelEventArgs(false);
            string errorMsg;
            if (!songDatabase.SavePolitely(SavePolitelyDelegate, "There are some unsaved changes.\nWould you like to save these changes?",
              "Create new song", ce, out errorMsg))
            {
                MessageBox.Show("Cannot Save. " + errorMsg, config.ProjectName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            if (ce.Cancel)
            {
                return;
            }
            // CreateSong deals with a missing song folder and a missing title; its result is not
            // needed here.
            CreateSong(config, settingsManager, () => songDatabase.CreateSong());
        }

        /// <summary>
        /// Creates a song, here and on the welcome page; false when none was created.
        /// </summary>
        internal static bool CreateSong(Common.AppConfiguration config, SettingsManager settingsManager, Action create)
        {
            try
            {
                create();
            }
            catch (SongFolderNotSetException)
            {
                SetSongFolderForm prmform = new SetSongFolderForm(settingsManager);
                if (prmform.ShowDialog() == DialogResult.Cancel)
                    return false;
                // The retry sits outside the try, so any exception from it, a missing title
                // included, goes to the caller.
                create();
            }
            catch (Song.Exceptions.SongTitleException)
            {
                MessageBox.Show("Cannot create new song. Please specify title", config.ProjectName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Saves every song in the database and turns known failures into one message.
        /// UnauthorizedAccessException is not an IOException, so it gets its own message, and the
        /// last catch covers any other exception. The import command also calls this, with null
        /// arguments.
        /// </summary>
        private void OnSaveSong(object sender, EventArgs e)
        {
            string ex = null;
            try
            {
                songDatabase.SaveAll();
            }
            catch (OutOfMemoryException)
            {
                ex = "This version supports limited number of songs due to memory issues, please check if a newer version exist that fix this problem at www.songeditor.example";
            }
            catch (UnauthorizedAccessException)
            {
                ex = "You don't have the right privilages to save the song";
            }
            catch (System.IO.IOException)
            {
                ex = "The song file is currently in use";
            }
            catch (Song.Exceptions.SongTitleException)
            {
                ex = "Please specify a Title in order to save the song";
            }
            catch (System.Exception exp)
            {
                ex = exp.Message;
            }
            if (!string.IsNullOrEmpty(ex))
            {
                MessageBox.Show("Cannot Save. " + ex, config.ProjectName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Opens a chosen .chd file through the database. Each error maps to a message, and since
        /// every branch sets one, a failure always shows a box.
        /// </summary>
        private void OnOpenSong(object sender, EventArgs e)
        {
            using(OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = "Open Song";
                dialog.DefaultExt = "chd";
                dialog.Filter = "solberio files (*.chd)|*.chd";
                dialog.AddExtension = true;
                dialog.RestoreDirectory = true;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        songDatabase.OpenSongData(dialog.FileName);
                    }
                    catch (System.Exception ex)
                    {
                        string msg;
                        if (ex is FileNotFoundException)
                        {
                            msg = "File not found, please try again";
                        }
                        else if (ex is UnauthorizedAccessException)
                        {
                            msg = "You don't have the right privilages to access this file, please try an other";
                        }
                        else if (ex is CorruptedFileException || ex is UnsupportedFileException)
                        {
                            msg = "The file is not supported, please try an other";
                        }
                        else
                        {
                            msg = "Error : " + ex.Message;
                        }

                        if (!string.IsNullOrEmpty(msg))
                        {                        
                        MessageBox.Show(
                            msg,
                            "Open Song", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }

        }

        private void OnPreviewSong(object sender, EventArgs e)
        {
            printSong(true);
        }

        private void OnPrintSong(object sender, EventArgs e)
        {
            printSong(false);
        }

        /// <summary>
        /// Prints or previews the current song. For a shareware copy it first shows the reminder,
        /// and a two-column song is printed with one column. valid holds the song's own setting and
        /// is written back after printing, so the song's layout is left as it was.
        /// </summary>
        private void printSong(bool preview)
        {
            bool valid = songUiManager.SongData.SongViewParams.HasDoublePages;
            if (songUiManager.IsShareware)
            {
                // Stopping the timer keeps the reminder from appearing a second time on its own.
                timerSharewareRemind.Enabled = false;
                Program.GetService<SharewareRemindForm>().ShowDialog();

                if (valid)
                {
                    if (MessageBox.Show("You are using a shareware version of this software and you cannot print a song with two columns.\nWould you like to navigate to Solberio page?", "Activation required", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        System.Diagnostics.Process.Start(config.SharewareUrl);
                    }
                    songUiManager.SongData.SongViewParams.HasDoublePages = false;
                }
            }
            songUiManager.PrintSong(preview);
            songUiManager.SongData.SongViewParams.HasDoublePages = valid;
        }

        /// <summary>
        /// Each undo or redo step is followed by a redraw; the button states come through
        /// songDatabase_OnCheckCanUndoRedo.
        /// </summary>
        private void OnUndo(object sender, EventArgs e)
        {
            songDatabase.Undo();
            songUiManager.Redraw();
        }

        private void OnRedo(object sender, EventArgs e)
        {
            songDatabase.Redo();
            songUiManager.Redraw();
        }

        /// <summary>
        /// Keeps each toolbar button enabled together with its Edit menu item.
        /// </summary>
        private void songDatabase_OnCheckCanUndoRedo(object sender, bool canUndo, bool canRedo)
        {
            toolUndo.Enabled = mnuUndo.Enabled = canUndo;
            toolRedo.Enabled = mnuRedo.Enabled = canRedo;
        }

        /// <summary>
        /// Wired to the menu strip's Validating event; it refreshes only the toolbar buttons, from
        /// the database.
        /// </summary>
        private void toolUndoRedo_Validating(object sender, CancelEventArgs e)
        {
            if (songDatabase != null)
            {
                toolUndo.Enabled = songDatabase.CanUndo();
                toolRedo.Enabled = songDatabase.CanRedo();
            }
            else
            {
                toolUndo.Enabled = false;
                toolRedo.Enabled = false;
            }
        }

        private void menuStrip1_Validated(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shared by the toolbar button and the F11 menu item; the up button and F12 use the
        /// handler below. Each step moves the transposition by one, rebuilds the label and redraws.
        /// </summary>
        private void toolTranspositionDown_Click(object sender, EventArgs e)
        {
            songUiManager.SongData.Transport(-1);
            toolLblTransposition.Text = string.Format("Transposition : {0}{1}", (songUiManager.SongData.Transposition > 0 ? "+" : ""), songUiManager.SongData.Transposition);
            songUiManager.Redraw();
        }

        private void toolTranspositionUp_Click(object sender, EventArgs e)
        {
            songUiManager.SongData.Transport(1);
            toolLblTransposition.Text = string.Format("Transposition : {0}{1}", (songUiManager.SongData.Transposition > 0 ? "+" : ""), songUiManager.SongData.Transposition);
            songUiManager.Redraw();
        }

        /// <summary>
        /// The caption is compared exactly: "Songs" turns editing off and hides the right bar, and
        /// any other tab turns editing on and shows the right bar.
        /// </summary>
        private void pnlLeftBar_OnTabChanged(object sender, string caption)
        {
            if (caption == "Songs")
            {
                songViewEditor.CurrentInsertState = SongViewEditor.InsertState.eNoEdit;
                pnlRightBar.Visible = false;
            }
            else
            {
                songViewEditor.CurrentInsertState = SongViewEditor.InsertState.eNone;
                pnlRightBar.Visible = true;
            }
        }

        /// <summary>
        /// Shown when a feature needs activation; Yes opens the product page taken from the
        /// application settings.
        /// </summary>
        public static void SharewareMessageBox()
        {
            if (MessageBox.Show("You are using a shareware version of this software and the current feature is not available.\nWould you like to navigate to " + "Solberio" + " page?", "Activation required", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                System.Diagnostics.Process.Start(Solberio.Properties.Settings.Default.EasyChordWeb_url);
            }
        }

        /// <summary>
        /// Export needs a passing lock file check. The user must then accept an automatic save, and
        /// cancelling it ends the command before the export dialog opens.
        /// </summary>
        private void OnExport(object sender, EventArgs e)
        {
            string reason;
            if (!SecureLib.LockValidation.isValid(out reason, config.AppFolder + "\\Solberio.lockFile"))
            {
                SharewareMessageBox();
                return;
            }
            CancelEventArgs ce = new CancelEventArgs(false);
            string errorMsg;
            if (!songDatabase.SavePolitely(SavePolitelyDelegateOKCancel, "In order to export, the program will automatically save the changes",
              "Export Song", ce, out errorMsg))
            {
                MessageBox.Show("Cannot Save. " + errorMsg, config.ProjectName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            if (!ce.Cancel)
            {
                DataMangementForm f = Program.GetService<DataMangementForm>();
                f.Initialize(DataMangementForm.formDataManagementState.Export);
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the same data form in delete mode, without a save prompt or a lock check.
        /// </summary>
        private void OnDelete(object sender, EventArgs e)
        {
            DataMangementForm f = Program.GetService<DataMangementForm>();
            f.Initialize(DataMangementForm.formDataManagementState.Delete);
            f.ShowDialog();
        }

        /// <summary>
        /// Focusing the scrollable template can move its scroll position, so the vertical offset is
        /// read before and put back after.
        /// </summary>
        private void pnlPaper_MouseEnter(object sender, EventArgs e)
        {
            int verticalValue = pnlTemplate.VerticalScroll.Value;

            pnlTemplate.Focus();
            pnlTemplate.VerticalScroll.Value = verticalValue;
        }

        /// <summary>
        /// Clears the chords, takes a snapshot of the result and redraws; the column handlers
        /// follow the same order.
        /// </summary>
        private void clearAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            songUiManager.SongData.ClearAllChords();
            songUiManager.SongData.TakeSnap();
            songUiManager.Redraw();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.GetService<AboutForm>().ShowDialog();
        }

        /// <summary>
        /// Opens the online manual. On failure the error box offers Retry, which calls this handler
        /// again for as long as the user keeps choosing it.
        /// </summary>
        private void manualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string path = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            try
            {
                System.Diagnostics.Process.Start("http://songeditor.example/Editor/manual");

            }
            catch (Exception exp)
            {
                if (MessageBox.Show(exp.Message, config.ProjectName, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                    manualToolStripMenuItem_Click(sender, e);
            }
        }

        /// <summary>
        /// One-shot: the designer enables the timer with a 10000 ms interval and the first tick
        /// disables it, so the reminder appears about ten seconds after start, if at all.
        /// </summary>
        private void timerSharewareRemind_Tick(object sender, EventArgs e)
        {
            timerSharewareRemind.Enabled = false;
            if (songUiManager.IsShareware)
            {
                Program.GetService<SharewareRemindForm>().ShowDialog();

            }
        }

        /// <summary>
        /// Writes the current song as HTML in UTF-8. For the footer, a failed lock file check
        /// forces a fixed credit line; otherwise the song's footer text is used when visible, and
        /// no footer when it is not. The text export below uses the same rule.
        /// </summary>
        private void hTMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.FileName = songUiManager.SongData.SongInformation.Title;
                dialog.Title = "Save song as HTML";
                dialog.Filter = "Html music tab (*.html) | *.html ";

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    Song.Model.SongData song = songUiManager.SongData;
                    if (song != null)
                    {
                        string reason;
                        string footer;
                        if (!SecureLib.LockValidation.isValid(out reason, config.AppFolder + "\\Solberio.lockFile"))
                            footer = "Created by Solberio Software";
                        else if (songUiManager.SongData.SongViewParams.FooterVisible)
                            footer = songUiManager.SongData.SongViewParams.FooterText;
                        else
                            footer = "";
                        string html = nsSongData.SongDataExporterEx.ExportAsHTML(song, symbolManager, footer);
                        System.IO.File.WriteAllText(dialog.FileName, html, System.Text.Encoding.UTF8);
                    }
                }
            }
        }

        private void textToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.FileName = songUiManager.SongData.SongInformation.Title;
                dialog.Title = "Save song as Text";
                dialog.Filter = "Text music tab (*.txt) | *.txt ";

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    Song.Model.SongData song = songUiManager.SongData;
                    if (song != null)
                    {
                        string reason;
                        string footer;
                        if (!SecureLib.LockValidation.isValid(out reason, config.AppFolder + "\\Solberio.lockFile"))
                            footer = "Created by Solberio Software";
                        else if (songUiManager.SongData.SongViewParams.FooterVisible)
                            footer = songUiManager.SongData.SongViewParams.FooterText;
                        else
                            footer = "";

                        string html = nsSongData.SongDataExporterEx.ExportAsText(song, symbolManager, footer);
                        System.IO.File.WriteAllText(dialog.FileName, html, System.Text.Encoding.UTF8);
                    }
                }
            }
        }

        /// <summary>
        /// The writer reports failure through its return value, and GetErrorMsg gives the reason.
        /// </summary>
        private void exportChordProToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.FileName = songUiManager.SongData.SongInformation.Title;
                dialog.Title = "Save song as chordPro";
                dialog.Filter = "ChordPro files (*.chopro) | *.chopro | Text files (*.txt) | *.txt";

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    nsSongData.ChordProWriter songWriter = new nsSongData.ChordProWriter();
                    if (!songWriter.Write(dialog.FileName, songUiManager.SongData, symbolManager))
                        MessageBox.Show("Error saving file.\n" + songWriter.GetErrorMsg(),
                        config.ProjectName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Reads a ChordPro-style file into a new song. A null result is a failure, shown with
        /// details when the reader has them. A song that comes back with details is kept, and the
        /// details are shown as a warning.
        /// </summary>
        private void importFromChordProFormat_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = "Import from Chordro";
                dialog.Filter = "ChordPro files (*.chopro) | *.chopro| ChordPro files (*.cmp) | *.cmp| ChordPro files (*.pro) | *.pro| Text files (*.txt) | *.txt";

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    nsSongData.ChordProReader songReader = new nsSongData.ChordProReader();
 
                    Song.Model.SongData song = songReader.Read(dialog.FileName, defaultSongViewParams, symbolManager);

                    string detailErrorMsg = songReader.GetDetailErrorMsg();
                    if (song == null) 
                    {
                        if (detailErrorMsg == "")
                            MessageBox.Show("Error importing file.\n" + songReader.GetErrorMsg(),
                            config.ProjectName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            DetailsMessageBox.Show(songReader.GetErrorMsg(), config.ProjectName, detailErrorMsg, 
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else
                        if (detailErrorMsg != "")
                            DetailsMessageBox.Show(songReader.GetErrorMsg(), config.ProjectName, detailErrorMsg,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    // An empty title becomes "Untitled N", with N from the database, before the
                    // song is added and everything is saved through OnSaveSong.
                    if (song.SongInformation.Title == "")
                        song.SongInformation.Title = "Untitled " + songDatabase.UntitledNo().ToString();
                    songDatabase.CreateSong(song);
                    OnSaveSong(null, null);
                }
            }
        }

        /// <summary>
        /// Each column button sets the layout, takes a snapshot, updates both buttons and redraws.
        /// </summary>
        private void toolColumn1_Click(object sender, EventArgs e)
        {
            songUiManager.SongData.SongViewParams.HasDoublePages = false;
            songUiManager.SongData.TakeSnap();
            this.toolOnePage.Checked = true;
            this.toolTwoPage.Checked = false;
            songUiManager.Redraw();
        }

        private void toolColumn2_Click(object sender, EventArgs e)
        {
            songUiManager.SongData.SongViewParams.HasDoublePages = true;
            songUiManager.SongData.TakeSnap();
            this.toolOnePage.Checked = false;
            this.toolTwoPage.Checked = true;
            songUiManager.Redraw();
        }

        private void toolHideChords_Click(object sender, EventArgs e)
        {

            // The button and the menu item are each negated rather than copied from one another,
            // and the stored setting follows the button.
            this.toolHideChords.Checked = !this.toolHideChords.Checked;
            this.hideToolStripMenuItem.Checked = !this.hideToolStripMenuItem.Checked;
            settingsManager.SetBool("DrawPrms/HideChord", toolHideChords.Checked);
            if (songUiManager != null)
                songUiManager.Redraw();
        }

        /// <summary>
        /// The picked items end in "%": "150%" becomes 150 and is stored as 1.5.
        /// </summary>
        private void toolZoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            float val = float.Parse(toolZoom.Text.Replace("%", ""));
            settingsManager.SetFloat("DrawPrms/Zoom", val/100);
            if (songUiManager != null)
                songUiManager.Redraw();

        }

        /// <summary>
        /// Enter applies a typed zoom. A value outside (0, 1000] or text that does not parse puts
        /// the stored zoom back: with 1 stored, both "1200" and "abc" show "100%" again.
        /// </summary>
        private void toolZoom_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar =='\r')
            {
                try
                {
                    float val = float.Parse(toolZoom.Text.Replace("%", ""));
                    if (val <=0 || val > 1000)
                    {
                        throw new Exception();
                    }
                    settingsManager.SetFloat("DrawPrms/Zoom", val/100);
                    songUiManager.Redraw();
                }
                catch
                {
                    toolZoom.Text = string.Format("{0}%", settingsManager.GetFloat("DrawPrms/Zoom", 1) * 100);
                }
            }

        }
        /// <summary>
        /// Opens the guitar chord editor with the shared manager; the out count is not used here.
        /// The menu item is hidden in MainForm_Load.
        /// </summary>
        private void mnuGguitarChords_Click(object sender, EventArgs e)
        {
            int number;

            CustomizeGuitarChordForm.Show( this.songDatabase, symbolManager, guitarChordManager, null, out number);
        }
    }
}
