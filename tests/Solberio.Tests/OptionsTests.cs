/*
 * These tests drive the Options dialog the way a user does. Start builds Program's container with
 * env.Services(), creates a song, sets an 827 by 1169 paper and opens the song; Open then takes
 * the OptionsForm from that same container, so Start must run first. Tab and Section pick pages
 * and sections by setting the controls a click sets. Each test then reads the result back from the
 * song's own SongViewParams, the shared default SongViewParams service, the SymbolManager, the
 * SheetTagManager, or a SettingsManager reloaded from the config on disk.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Solberio.Forms;
using Solberio.UserControls;
using Solberio.UserControls.Options;
using Song.Model;
using SongDatabase.Services;
using Xunit;

namespace Solberio.Tests
{
    /// <summary>
    /// The Options dialog as MainForm opens it (Program's container, settings and symbols loaded
    /// as MainForm.LoadAll loads them, a new song open), driven through its pages' own controls.
    /// Tests run unlicensed.
    /// </summary>
    public class OptionsTests
    {
        /// <summary>
        /// The symbol library file in the application folder. The unlicensed test compares its
        /// bytes and last write time before and after, which shows that OK did not rewrite it.
        /// </summary>
        static string SymbolFile(TestEnvironment env) => Path.Combine(env.Config.AppFolder, "SymbolLibrary2.ssl");

        /// <summary>
        /// Returns the database's current song, opened on a fresh panel. The song-display tab edits
        /// this song's own SongViewParams, while the defaults tab edits the SongViewParams service.
        /// </summary>
        static SongData Start(TestEnvironment env)
        {
            env.Services();
            var db = Program.GetService<SongDatabaseX>();
            db.CreateSong();
            Program.GetService<SongUiManager>().SetPaper(new Panel(), new SizeF(827, 1169));
            Program.GetService<SongUiManager>().OpenSong(db.GetCurrentSong());
            return db.GetCurrentSong();
        }

        /// <summary>
        /// Shows the form without blocking, so the test can keep setting its controls afterwards.
        /// Each caller disposes the form with a using block.
        /// </summary>
        static OptionsForm Open()
        {
            var form = Program.GetService<OptionsForm>();
            form.Show();
            return form;
        }

        /// <summary>Switches tab as a click does and returns the page the tab shows.</summary>
        static Control Tab(OptionsForm form, string name)
        {
            // Checking the tab button stands in for the click, and DoEvents lets queued messages
            // run. The page returned is the first child of pnlContainer, found by a search through
            // all nested controls.
            TestEnvironment.Find<tabButton>(form, name).Checked = true;
            Application.DoEvents();
            return form.Controls.Find("pnlContainer", true)[0].Controls[0];
        }

        static Panel Section(Control page, int index)
        {
            // Selecting the list index switches the visible section. The fixed name list maps that
            // index to a panel: 0 title, 1 info, 2 lyrics, 3 chords, 4 page, 5 multi, 6 sheet
            // tags.
            TestEnvironment.Find<ListBox>(page, "lstSections").SelectedIndex = index;
            Application.DoEvents();
            // Select is lazy, so ElementAt runs Find on each name up to and including the index.
            // With index 2, for example, pnlTitle, pnlInfo and pnlLyrics are all looked up, and a
            // missing earlier panel would also fail the lookup.
            return new[] { "pnlTitle", "pnlInfo", "pnlLyrics", "pnlChords", "pnlPage", "pnlMulti", "pnlSheetTags" }
                .Select(n => TestEnvironment.Find<Panel>(page, n)).ElementAt(index);
        }

        [Fact]
        public void DefaultDisplayChangedAndConfirmedIsSavedAndUsedByTheNextNewSong()
        {
            using (var env = new TestEnvironment())
            {
                SongData song = Start(env);
                using (var form = Open())
                {
                    Control page = Tab(form, "Default_SongDisplay");
                    // Section 2 is the lyrics section of the defaults page.
                    TestEnvironment.Find<NumericUpDown>(Section(page, 2), "txtLineSpacing").Value = 7;
                    TestEnvironment.Find<Button>(form, "btnOK").PerformClick();
                }

                // A fresh SettingsManager loads from env.Config. This proves that OK wrote the new
                // value to disk, not just to the in-memory settings.
                var saved = new SettingsManager(env.Config);
                saved.Load();
                var read = new SongViewParams();
                read.Load(saved);
                Assert.Equal(7, read.LineSpacing);
                // The open song keeps its own spacing of -10, so an edit on the defaults page
                // leaves songs that are already open untouched.
                Assert.Equal(-10, song.SongViewParams.LineSpacing);

                var db = Program.GetService<SongDatabaseX>();
                // A song created after OK takes its parameters from the changed defaults, so it
                // starts with 7.
                db.CreateSong();
                Assert.Equal(7, db.GetCurrentSong().SongViewParams.LineSpacing);
            }
        }

        [Fact]
        public void CancelRestoresTheSongsAndTheDefaultDisplay()
        {
            using (var env = new TestEnvironment())
            {
                SongData song = Start(env);
                var defaults = Program.GetService<SongViewParams>();
                // Clones are taken before the dialog opens, because the dialog's edits change the
                // live objects at once, as the asserts on 134 and 136 show.
                var songBefore = (SongViewParams)song.SongViewParams.Clone();
                var defaultsBefore = (SongViewParams)defaults.Clone();
                using (var form = Open())
                {
                    // Section 2 of the song's tab holds txtSize, which maps to LyricsSize. On the
                    // defaults tab, section 0's txtTitleSpacing maps to TitleSpacing.
                    TestEnvironment.Find<NumericUpDown>(Section(Tab(form, "TabButton_SongDisplay"), 2), "txtSize").Value = 30;
                    Assert.Equal(30f, song.SongViewParams.LyricsSize);
                    TestEnvironment.Find<NumericUpDown>(Section(Tab(form, "Default_SongDisplay"), 0), "txtTitleSpacing").Value = 44;
                    Assert.Equal(44, defaults.TitleSpacing);
                    TestEnvironment.Find<Button>(form, "btnCancel").PerformClick();
                }
                // IsEqual compares values against the clones. NotSame checks that Cancel did not
                // make the song and the defaults share one object.
                Assert.True(song.SongViewParams.IsEqual(songBefore));
                Assert.NotSame(defaults, song.SongViewParams);
                Assert.True(defaults.IsEqual(defaultsBefore));
            }
        }

        [Fact]
        public void UnlicensedOkRevertsSongDisplayOrChordSymbolsAndKeepsTheSymbolFile()
        {
            using (var env = new TestEnvironment())
            using (var dialogs = new TestEnvironment.Dialogs())
            {
                SongData song = Start(env);
                var symbols = Program.GetService<SymbolManager>();
                // The file's bytes and write time are captured before any OK, for the checks at
                // the end of the test.
                byte[] fileBefore = File.ReadAllBytes(SymbolFile(env));
                DateTime writtenBefore = File.GetLastWriteTimeUtc(SymbolFile(env));
                using (var form = Open())
                {
                    TestEnvironment.Find<CheckBox>(Section(Tab(form, "TabButton_SongDisplay"), 0), "chkShowTitle").Checked = false;
                    TestEnvironment.Find<Button>(form, "btnOK").PerformClick();
                }
                // While unlicensed, OK on a changed song display shows exactly one dialog. The
                // hidden title is then back on, in both the song and the defaults.
                Assert.Single(dialogs.Shown);
                Assert.True(song.SongViewParams.GetSongViewFilter(SongViewParams.eShowFilters.Title));
                Assert.True(Program.GetService<SongViewParams>().GetSongViewFilter(SongViewParams.eShowFilters.Title));

                using (var form = Open())
                {
                    Control chords = Tab(form, "Chord_Symbols");
                    // Index 1 of lstSymbols is the "m" symbol, as the GetSymbol("m") asserts show.
                    // Typing in txtSymbol changes that symbol immediately, before OK.
                    TestEnvironment.Find<ListBox>(chords, "lstSymbols").SelectedIndex = 1;
                    TestEnvironment.Find<TextBox>(chords, "txtSymbol").Text = "min";
                    Assert.Equal("min", symbols.GetSymbol("m").UserDrawSymbol);
                    TestEnvironment.Find<Button>(form, "btnOK").PerformClick();
                }
                // The second OK shows the second dialog and reverts the symbol to "m".
                Assert.Equal(2, dialogs.Shown.Count);
                Assert.Equal("m", symbols.GetSymbol("m").UserDrawSymbol);

                // Copying the defaults to the song stays allowed; copying to the defaults does not.
                Program.GetService<SongViewParams>().LineSpacing = 3;
                using (var form = Open())
                {
                    // On the defaults page Copy is disabled; on the song page it copies the
                    // defaults into the song. The lyrics section then shows 3.
                    Assert.False(TestEnvironment.Find<Button>(Tab(form, "Default_SongDisplay"), "btnCopy").Enabled);
                    Control page = Tab(form, "TabButton_SongDisplay");
                    TestEnvironment.Find<Button>(page, "btnCopy").PerformClick();
                    Assert.Equal(3, TestEnvironment.Find<NumericUpDown>(Section(page, 2), "txtLineSpacing").Value);
                    TestEnvironment.Find<Button>(form, "btnOK").PerformClick();
                }
                // The count stays at 2, so an OK after only copying defaults to the song shows no
                // dialog and keeps LineSpacing 3. The symbols still hold their defaults, and the
                // symbol file's bytes and write time are unchanged.
                Assert.Equal(2, dialogs.Shown.Count);
                Assert.Equal(3, song.SongViewParams.LineSpacing);
                Assert.True(symbols.HasDefaults());
                Assert.Equal(fileBefore, File.ReadAllBytes(SymbolFile(env)));
                Assert.Equal(writtenBefore, File.GetLastWriteTimeUtc(SymbolFile(env)));
            }
        }

        [Fact]
        public void EachPageEditsTheParametersSymbolOrSheetTagItShows()
        {
            using (var env = new TestEnvironment())
            {
                SongData song = Start(env);
                var symbols = Program.GetService<SymbolManager>();
                var tags = Program.GetService<SheetTagManager>();
                using (var form = Open())
                {
                    // Counts OnUpdateSettings events. The edit helper requires at least one new
                    // event after each change and a DoEvents, which shows that every control also
                    // refreshes the preview.
                    int updates = 0;
                    form.OnUpdateSettings += () => updates++;
                    Action<Action> edit = change =>
                    {
                        int before = updates;
                        change();
                        Application.DoEvents();
                        Assert.True(updates > before, "no preview update");
                    };
                    Control page = Tab(form, "TabButton_SongDisplay");
                    SongViewParams p = song.SongViewParams;

                    Panel title = Section(page, 0);
                    edit(() => TestEnvironment.Find<NumericUpDown>(title, "txtSize").Value = 25);
                    Assert.Equal(25f, p.TitleSize);

                    Panel info = Section(page, 1);
                    edit(() => TestEnvironment.Find<CheckBox>(info, "chkComposer").Checked = false);
                    edit(() => TestEnvironment.Find<TextBox>(info, "txtArtistLang").Text = "Band");
                    edit(() => TestEnvironment.Find<NumericUpDown>(info, "txtInfoSpacing").Value = 3);
                    Assert.False(p.GetSongViewFilter(SongViewParams.eShowFilters.Composer));
                    Assert.Equal("Band", p.ArtistLang);
                    Assert.Equal(3, p.InfoSpacing);

                    Panel chords = Section(page, 3);
                    edit(() => TestEnvironment.Find<RadioButton>(chords, "radioChordsUnder").Checked = true);
                    Assert.False(p.DrawChordsOverLyrics);

                    Panel paper = Section(page, 4);
                    edit(() => TestEnvironment.Find<RadioButton>(paper, "radioTwoColumns").Checked = true);
                    Assert.True(p.HasDoublePages);
                    // Once two columns are chosen, the left margin slider is disabled.
                    Assert.False(TestEnvironment.Find<ColorSlider>(paper, "trackLeft").Enabled);
                    edit(() => TestEnvironment.Find<CheckBox>(paper, "chkBackColor").Checked = true);
                    edit(() => TestEnvironment.Find<ColorComboBox>(paper, "cmbColor").SelectedColor = Color.Navy);
                    // The colours are compared through ToArgb, because Color equality also
                    // compares the named-colour state, so Color.Navy and the stored colour can
                    // differ even when their values match.
                    Assert.Equal(Color.Navy.ToArgb(), p.PaperColor.ToArgb());

                    // Sheet tags are created on the defaults page, then formatted.
                    Panel sheet = Section(Tab(form, "Default_SongDisplay"), 6);
                    // A new tag cancelled while there is none leaves nothing to rename or delete.
                    TestEnvironment.Find<Button>(sheet, "btnNew").PerformClick();
                    // Cancel on a new tag while the list is empty must leave both Edit and Delete
                    // disabled.
                    TestEnvironment.Find<Button>(sheet, "btnCancel").PerformClick();
                    Assert.False(TestEnvironment.Find<Button>(sheet, "btnEdit").Enabled || TestEnvironment.Find<Button>(sheet, "btnDelete").Enabled);
                    TestEnvironment.Find<Button>(sheet, "btnNew").PerformClick();
                    TestEnvironment.Find<TextBox>(sheet, "txtName").Text = "Chorus";
                    TestEnvironment.Find<Button>(sheet, "btnOK").PerformClick();
                    edit(() => TestEnvironment.Find<NumericUpDown>(sheet, "txtSize").Value = 14);
                    // The size typed on the sheet section lands on the Chorus tag held by the
                    // shared SheetTagManager.
                    var tag = (SheetTagFormat)tags.Find("Chorus");
                    Assert.Equal(14f, tag.Size);

                    Control chordPage = Tab(form, "Chord_Symbols");
                    TestEnvironment.Find<ListBox>(chordPage, "lstSymbols").SelectedIndex = 1;
                    edit(() => TestEnvironment.Find<TextBox>(chordPage, "txtSymbol").Text = "-");
                    edit(() => TestEnvironment.Find<CheckBox>(chordPage, "chkBracket").Checked = true);
                    edit(() => TestEnvironment.Find<CheckBox>(chordPage, "chkVertical").Checked = true);
                    // Combo index 0 is stored as UserDrawPosition 1, which is the last value in
                    // the expected array.
                    edit(() => TestEnvironment.Find<ComboBox>(chordPage, "cmbPosition").SelectedIndex = 0);
                    ChordSymbol minor = symbols.GetSymbol("m");
                    Assert.Equal(new object[] { "-", true, true, 1 }, new object[] { minor.UserDrawSymbol, minor.UserBracket, minor.UserDrawVertical, minor.UserDrawPosition });
                    // Changing "m" also changes the first suffix of "m7", so m7 is drawn with "-"
                    // as well.
                    Assert.Equal("-", symbols.GetSymbol("m7").Suffixes[0].UserDrawSymbol);

                    edit(() => TestEnvironment.Find<RadioButton>(chordPage, "radioCustom").Checked = true);
                    edit(() => TestEnvironment.Find<TextBox>(chordPage, "txtNoteD").Text = "Two");
                    Assert.Equal(SymbolManager.eNoteSymbol.eCustom, symbols.NoteSymbol);
                    Assert.Equal("Two", symbols.CustomNoteText(eNote.D));

                    // Restore returns every symbol and note text to its default. Custom D is "2"
                    // again, and the page reloads txtSymbol with "m".
                    edit(() => TestEnvironment.Find<Button>(chordPage, "btnRestore").PerformClick());
                    Assert.True(symbols.HasDefaults());
                    Assert.Equal("2", symbols.CustomNoteText(eNote.D));
                    Assert.Equal("m", TestEnvironment.Find<TextBox>(chordPage, "txtSymbol").Text);

                    // The General page, shown again, holds one page of settings, written as they change.
                    Control general = Tab(form, "TabButton_General");
                    // The General page has a single child control, and its checkbox writes
                    // General/StartUpPage at once, without OK.
                    Assert.Single(general.Controls);
                    TestEnvironment.Find<CheckBox>(general, "chkShowStartup").Checked = false;
                    Assert.False(Program.GetService<SettingsManager>().GetBool("General/StartUpPage", true));
                }
            }
        }

        [Fact]
        public void AStoredMarginWiderThanHalfThePaperOpensTheSongPageAtTheMaximum()
        {
            using (var env = new TestEnvironment())
            {
                // The left margin of 500 is wider than half of the 827 paper width.
                Start(env).SongViewParams.PaperMargins.Left = 500;
                using (var form = Open())
                {
                    Panel paper = Section(Tab(form, "TabButton_SongDisplay"), 4);
                    // The slider is capped at 827 / 2 = 413 by integer division, so the page opens
                    // with it at 413 instead of 500.
                    Assert.Equal(413, TestEnvironment.Find<ColorSlider>(paper, "trackLeft").Value);
                }
            }
        }
    }
}
