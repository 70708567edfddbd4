/*
 * Runs a settings dialog with four tab pages: general preferences, the open song's display
 * parameters, the default display parameters and chord symbols. On load it clones the song's view
 * parameters and sheet tags as a snapshot, and each tab switch rebuilds the page control and
 * raises OnUpdateSettings for subscribers. The Default Display tab puts the default parameters
 * onto the song for a while, and the other tabs and applying put the song's own parameters back.
 * OK or Apply saves defaults, preferences and, outside shareware, symbols, then refreshes the
 * snapshot; any other close reloads the stored settings and copies the snapshot back into the
 * song.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Solberio.UserControls;
using SongDatabase.Services;

using Song.Model;

using Solberio.UserControls.Options;
using Song.Helper;
using Common;

namespace Solberio.Forms
{
    public partial class OptionsForm : Form
    {
        private readonly SongUiManager songManager;
        /// <summary>
        /// Shared with the caller and edited in place; a non-OK close reloads it from the settings
        /// manager to undo edits.
        /// </summary>
        private readonly SongViewParams defaultSongViewParams;

        private readonly SettingsManager settingsManager;
        private SongViewParams currentSongViewParams = null;
        /// <summary>
        /// Snapshot of the song's view parameters, taken on load and after each apply; a non-OK
        /// close copies it back into the song, and it is the baseline for change checks.
        /// </summary>
        private SongViewParams tempSongViewParams = null;
        //restore data on cancel
        private SongViewParams tempCurrentSongViewParams = null;

        private SheetTagManager currentSongSheetTagManager = null;
        private SheetTagManager tempSongSheetTagManager = null;
        //restore data on cancel
        private SheetTagManager tempCurrentSongSheetTagManager = null;
        private SheetTagManager defaultSongSheetTagManager = null;

        private SymbolManager symbolManager;

        /// <summary>
        /// Pass-through to the song manager, read fresh on every access, so it follows any song
        /// data the manager holds at that moment.
        /// </summary>
        public SongData songData
        {
            get { return songManager.SongData; }
        }

        public SizeF paperSize { get { return this.songManager.PaperSize; } }

        
        private AppConfiguration configuration;

        public delegate void UpdateSettings();
        public event UpdateSettings OnUpdateSettings;
        /// <summary>
        /// Raised after every tab switch, copy and child-control update, and at the end of a non-OK
        /// close.
        /// </summary>
        private void FireUpdateSettings()
        {
            if (this.OnUpdateSettings != null)
                this.OnUpdateSettings();
        }
        public OptionsForm(SongUiManager songManager, SongViewParams defaultSongViewParams, SheetTagManager sheetTagManager, SettingsManager settingsManager, SymbolManager symbolManager, AppConfiguration configuration)
        {
            this.songManager = songManager;
            this.defaultSongViewParams = defaultSongViewParams;

            // The controls are built before the managers are stored; nothing reads those fields
            // until Load runs.
            InitializeComponent();
            this.defaultSongSheetTagManager = sheetTagManager;
            this.settingsManager = settingsManager;
            this.configuration = configuration;
            this.symbolManager = symbolManager;
        }

        private void FrmOptions_Load(object sender, EventArgs e)
        {
            //Create buttons
            AddTagButtons();

            //Load song view params
            currentSongViewParams = songData.SongViewParams;
            // The clone is an independent baseline; later edits go to the live object, so
            // comparing against this clone detects them.
            tempSongViewParams = currentSongViewParams.Clone() as SongViewParams;

            //Load sheet tags manager
            currentSongSheetTagManager = songData.SheetTagManager;
            tempSongSheetTagManager = songData.SheetTagManager.Clone();

            currentSongViewParams = songData.SongViewParams;
            currentSongSheetTagManager = songData.SheetTagManager;
            // selectedTab still holds its initial value here, so the dialog always opens on the
            // General tab.
            this.UpdateUI(selectedTab);
        }
        private void FrmOptions_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an explicit OK result applies; Cancel or any other result takes the revert path
            // below.
            if (this.DialogResult == DialogResult.OK)
            {
                ApplyChanges();
                return;
            }

            // Swaps back first so the revert writes into the song's own parameters rather than the
            // defaults the Default Display tab may have put on the song.
            RestoreSongDataViewParams();
            RestoreSongDataSheetTagManager();
            defaultSongViewParams.Load(settingsManager);
            defaultSongSheetTagManager.Load(this.settingsManager);
            settingsManager.Load();
            symbolManager.Load();


            // CopyFrom writes values into the existing object, but the sheet tag manager is
            // replaced with a fresh clone, so the snapshot itself is never handed to the song.
            songData.SongViewParams.CopyFrom(this.tempSongViewParams);
            songData.SheetTagManager = tempSongSheetTagManager.Clone();

            this.FireUpdateSettings();
        }

        /// <summary>
        /// Builds the four tab buttons, all wired to TabChanged; their Name strings are the keys
        /// UpdateUI compares against.
        /// </summary>
        private void AddTagButtons()
        {
            tabButton tBtnGeneral = new tabButton();
            tBtnGeneral.Width = 85;
            tBtnGeneral.Dock = DockStyle.Left;
            tBtnGeneral.TextToDraw = "General";
            tBtnGeneral.Name = "TabButton_General";
            tBtnGeneral.Checked = true;
            tBtnGeneral.CheckedChanged += TabChanged;

            tabButton tBtnSongDisplay = new tabButton();
            tBtnSongDisplay.Width = 85;
            tBtnSongDisplay.Dock = DockStyle.Left;
            tBtnSongDisplay.TextToDraw = "Song Display";
            tBtnSongDisplay.Name = "TabButton_SongDisplay";
            tBtnSongDisplay.Checked = false;
            tBtnSongDisplay.CheckedChanged += TabChanged;

            tabButton tBtnDefaultDisplay = new tabButton();
            tBtnDefaultDisplay.Width = 85;
            tBtnDefaultDisplay.Dock = DockStyle.Left;
            tBtnDefaultDisplay.TextToDraw = "Default Display";
            tBtnDefaultDisplay.Name = "Default_SongDisplay";
            tBtnDefaultDisplay.Checked = false;
            tBtnDefaultDisplay.CheckedChanged += TabChanged;

            tabButton tBtnChords = new tabButton();
            tBtnChords.Width = 85;
            tBtnChords.Dock = DockStyle.Left;
            tBtnChords.TextToDraw = "Chord symbols";
            tBtnChords.Name = "Chord_Symbols";
            tBtnChords.Checked = false;
            tBtnChords.CheckedChanged += TabChanged;

            // Added in reverse display order because left-docked controls are laid out from the
            // end of the collection, which puts General leftmost.
            pnlTabs.Controls.Add(tBtnChords);
            pnlTabs.Controls.Add(tBtnDefaultDisplay);
            pnlTabs.Controls.Add(tBtnSongDisplay);
            pnlTabs.Controls.Add(tBtnGeneral);
        }
        private string selectedTab = "TabButton_General";
        /// <summary>
        /// Starts true so that the first CheckedChanged only flips it and returns.
        /// </summary>
        private bool tabOnce = true;

        private void TabChanged(object sender, EventArgs e)
        {
            // Only every second CheckedChanged event acts, using that event's sender; if events
            // arrived singly, every other tab click would be ignored.
            tabOnce = !tabOnce;

            if (!tabOnce)
                return;

            this.UpdateUI(((tabButton)sender).Name);
        }

        private void UpdateUI(string selectedTab)
        {
            // Each tab builds a new control and re-subscribes its events. The previous tab's
            // control is disposed, which takes it out of its panel; the General container is
            // kept and only cleared from the page.
            foreach (Control old in pnlContainer.Controls.Cast<Control>().Concat(pnlGeneralContainer.Controls.Cast<Control>()).ToArray())
                if (old != pnlGeneralContainer)
                    old.Dispose();
            pnlContainer.Controls.Clear();
            this.selectedTab = selectedTab;
            toolTipDefaultPrms.RemoveAll();
            toolTipSongPrms.RemoveAll();
            if (selectedTab == "TabButton_General")
            {
                // Undoes the Default Display tab's swap, if one is active, so General and later
                // saves see the song's own parameters.
                RestoreSongDataViewParams();
                pnlContainer.Controls.Add(this.pnlGeneralContainer);
                ucGeneralSettings dsMain = new ucGeneralSettings(settingsManager);
                pnlGeneralContainer.Controls.Add(dsMain);
            }
            else if (selectedTab == "TabButton_SongDisplay")
            {
                if (this.songManager.IsShareware)
                {
                    //Show tooltip on Copy parameters when not available
                    Point location = new Point(100, -25);
                    toolTipSongPrms.Show("You can only copy from default\nin shareware version", this, location);
                }

                RestoreSongDataViewParams();
                RestoreSongDataSheetTagManager();

                ucSongDisplaySettings dsSong = new ucSongDisplaySettings();
                // The final false marks this page as editing the song; the Default Display page
                // passes true.
                dsSong.Initialize(currentSongViewParams, currentSongSheetTagManager, this.paperSize, this.songManager.IsShareware, false);
                dsSong.OnUpdateSettings += DisSettings_OnUpdateSettings;
                dsSong.OnCopyViewParams += CopyFromDefaultToSong;

                pnlContainer.Controls.Add(dsSong);
            }

            else if (selectedTab == "Default_SongDisplay")
            {
                //Temporarily apply default display to song
                Point location = new Point(190, -10);
                toolTipDefaultPrms.Show("Temporarily applied default display to song...", this, location);

                // Keeps a copy of the song's parameters so RestoreSongDataViewParams can put them
                // back when another tab is chosen or changes are applied. currentSongViewParams
                // itself is not changed here, so choosing this tab twice just takes a fresh copy.
                tempCurrentSongViewParams = currentSongViewParams.Clone() as SongViewParams;

                // From here until a restore, the song shows the default object, and edits on this
                // page change the song's view directly.
                songData.SongViewParams = defaultSongViewParams;

                ucSongDisplaySettings dsDefaultSong = new ucSongDisplaySettings();
                dsDefaultSong.Initialize(defaultSongViewParams, defaultSongSheetTagManager, this.paperSize, this.songManager.IsShareware, true);
                dsDefaultSong.OnUpdateSettings += DisSettings_OnUpdateSettings;
                dsDefaultSong.OnCopyViewParams += CopyFromSongToDefault;
                pnlContainer.Controls.Add(dsDefaultSong);
            }
            else if (selectedTab == "Chord_Symbols")
            {
                RestoreSongDataViewParams();
                ucChordEdit dsDefaultSong = new ucChordEdit(symbolManager, currentSongViewParams);
                dsDefaultSong.OnUpdateSymbols += DisSettings_OnUpdateSettings;
                pnlContainer.Controls.Add(dsDefaultSong);
            }
            // Raised for every tab, including General, so subscribers redraw with whatever
            // parameters the song now holds.
            this.FireUpdateSettings();
        }

        private void CopyFromSongToDefault()
        {
            // Copies values into the shared default object; while the Default Display tab is
            // shown, the song holds that same object, so its preview updates too.
            defaultSongViewParams.CopyFrom(currentSongViewParams);
            this.FireUpdateSettings();
        }

        private void CopyFromDefaultToSong()
        {
            // Overwrites the song's values with the defaults, then assigns the object back onto
            // the song.
            currentSongViewParams.CopyFrom(defaultSongViewParams);

            songData.SongViewParams = currentSongViewParams;
            this.FireUpdateSettings();
        }

        private void DisSettings_OnUpdateSettings()
        {
            this.FireUpdateSettings();
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            // Setting the result before Close lets FrmOptions_FormClosing choose the apply path.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #region Private methods
        /// <summary>
        /// Does nothing unless the Default Display tab saved a copy. After a restore,
        /// currentSongViewParams refers to that copy, not to the object it held before.
        /// </summary>
        private void RestoreSongDataViewParams()
        {
            if (tempCurrentSongViewParams != null)
            {
                songData.SongViewParams = tempCurrentSongViewParams;
                currentSongViewParams = songData.SongViewParams;

                tempCurrentSongViewParams = null;
            }
        }
        /// <summary>
        /// Same pattern as the view parameters: puts back a saved sheet tag manager, if any, and
        /// clears the saved reference.
        /// </summary>
        private void RestoreSongDataSheetTagManager()
        {
            if (tempCurrentSongSheetTagManager != null)
            {
                songData.SheetTagManager = tempCurrentSongSheetTagManager;
                currentSongSheetTagManager = songData.SheetTagManager;

                tempCurrentSongSheetTagManager = null;
            }
        }
        #endregion
        #region Shareware only
        /// <summary>
        /// Returns true for shareware, even when nothing was reverted, so symbols are then never
        /// saved; returns false otherwise.
        /// </summary>
        private bool CheckSharewareVersion()
        {
            if (songManager.IsShareware)
            {
                bool symbolsNotEqual = !this.symbolManager.HasDefaults();
                // Song parameters count as changed only if they differ from both the snapshot and
                // the defaults, so copying the defaults into the song is allowed in shareware.
                bool viewParamsNotEqual = !songData.SongViewParams.IsEqual(tempSongViewParams) &&
                                          !songData.SongViewParams.IsEqual(defaultSongViewParams);

                if (symbolsNotEqual || viewParamsNotEqual)
                {
                    string message;
                    if (symbolsNotEqual && viewParamsNotEqual)
                        message = "chord symbols and song display parameters";
                    else if (symbolsNotEqual)
                        message = "chord symbols";
                    else
                        message = "song display parameters";

                    if (MessageBox.Show($"You are using a shareware version of this software and you cannot make changes to {message}.\nWould you like to navigate to Solberio page?", "Activation required", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        Process.Start(configuration.SharewareUrl);
                    }

                    // Symbols go back to defaults and song parameters back to the snapshot whether
                    // or not the user opens the page.
                    symbolManager.RestoreDefaults();
                    songData.SongViewParams.CopyFrom(tempSongViewParams);
                }
                return true;
            }
            return false;
        }
        #endregion
        private void ApplyChanges()
        {
            // Restores first so that saving, the shareware check and the change comparison all
            // work on the song's own parameters, not the previewed defaults.
            RestoreSongDataViewParams();
            RestoreSongDataSheetTagManager();

            //Apply default settings
            defaultSongViewParams.Save(settingsManager);
            defaultSongSheetTagManager.Save(this.settingsManager);
            //Apply Preferences
            settingsManager.Save();
            // Runs after saving defaults and preferences, so in shareware those are still saved
            // and only symbols are held back.
            if (!CheckSharewareVersion())
            {
                symbolManager.Save();
            }

            // Compared after the shareware check, so changes it reverted do not count. Example: a
            // shareware user edits margins, the values are reset to the snapshot, and TakeSnap is
            // skipped.
            if (!tempSongViewParams.IsEqual(songData.SongViewParams) ||
                !tempSongSheetTagManager.isEqual(songData.SheetTagManager))
            {
                songData.TakeSnap();
            }

            currentSongViewParams = songData.SongViewParams;
            currentSongSheetTagManager = songData.SheetTagManager;

            // Refreshes the snapshot, so a later Cancel after Apply returns to the applied state
            // rather than the state at load.
            tempSongViewParams = currentSongViewParams.Clone() as SongViewParams;
            tempSongSheetTagManager = currentSongSheetTagManager.Clone();
        }

        private void BtnApply_Click(object sender, EventArgs e)
        {
            ApplyChanges();
        }
    }
}
