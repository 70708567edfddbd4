/*
 * These tests start the program as a user would, through Program.BuildServices or
 * TestEnvironment.StartMainForm, and then use the main window's menus and toolbar.
 * TestEnvironment.Dialogs records each dialog shown and can answer it through a callback. Asserts
 * filter out SharewareRemindForm entries, because the tests run unlicensed. Close closes and then
 * disposes each MainForm, so the next start in the same test begins with no window left open.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Solberio.Forms;
using Song.Model;
using SongDatabase.Services;
using Xunit;

namespace Solberio.Tests
{
    /// <summary>The program as it starts: Program's container, the main window and its menus.</summary>
    public class StartTests
    {
        static void Close(MainForm form)
        {
            form.Close();
            form.Dispose();
        }

        [Fact]
        public void StartsOnAnEmptyApplicationFolderSeedsItAndShowsTheNewSongOfTheWelcomePage()
        {
            using (var env = new TestEnvironment())
            using (var dialogs = new TestEnvironment.Dialogs(f =>
            {
                TestEnvironment.Find<TextBox>(f, "txtTitle").Text = "First Light";
                TestEnvironment.Find<Button>(f, "btnAction").PerformClick();
            }))
            {
                // Deleting the application folder makes building the services and the main form
                // seed it again. Afterwards the folder holds the symbol library and a config.xml
                // whose root is Settings.
                Directory.Delete(env.Config.AppFolder, true);
                Program.BuildServices(env.Config);
                MainForm form = Program.CreateMainForm("");
                Assert.True(File.Exists(Path.Combine(env.Config.AppFolder, "SymbolLibrary2.ssl")));
                Assert.Equal("Settings", System.Xml.Linq.XDocument.Load(Path.Combine(env.Config.AppFolder, "config.xml")).Root.Name.LocalName);
                // The default song folder is in the user's home; this one is the test's own.
                Program.GetService<SettingsManager>().SetString("SongDatabase/SongFolder", env.SongFolder);

                form.Show();
                // Pumps messages until the welcome page's callback has produced a current song.
                TestEnvironment.Pump(() => Program.GetService<SongUiManager>().SongData != null);
                Assert.Equal(new[] { "WelcomeForm: Solberio" }, dialogs.Shown.Where(d => !d.StartsWith("SharewareRemindForm")));
                Assert.Equal("First Light", Program.GetService<SongUiManager>().SongData.SongInformation.Title);
                // The window title is "Solberio [" + song title + "]".
                Assert.Equal("Solberio [First Light]", form.Text);
                Close(form);
            }
        }

        [Fact]
        public void StartingWithoutTheSongFolderAsksForItAndShowsANewSongThere()
        {
            using (var env = new TestEnvironment())
            using (var dialogs = new TestEnvironment.Dialogs(f => TestEnvironment.Find<Button>(f, "btnOK").PerformClick()))
            {
                // With the song folder gone, startup shows SetSongFolderForm. The callback's OK
                // click recreates the folder, and a new song is opened.
                Directory.Delete(env.SongFolder);
                MainForm form = env.StartMainForm();
                Assert.Equal(new[] { "SetSongFolderForm: Song folder" }, dialogs.Shown.Where(d => !d.StartsWith("SharewareRemindForm")));
                Assert.True(Directory.Exists(env.SongFolder));
                Assert.Equal("Solberio [" + Program.GetService<SongUiManager>().SongData.SongInformation.Title + "]", form.Text);
                Close(form);
            }
        }

        [Fact]
        public void StartingWithASongFileOpensIt()
        {
            using (var env = new TestEnvironment())
            using (new TestEnvironment.Dialogs())
            {
                MainForm first = env.StartMainForm();
                var db = Program.GetService<SongDatabaseX>();
                db.CreateSong("Road Home", "", "", "", "");
                db.GetCurrentSong().Lyrics = "Down the road";
                db.SaveAll();
                string path = db.GetCurrentSong().SongFilePath;
                // Creating "Other" makes a different song current, so the second start can show
                // Road Home only because of the path argument.
                db.CreateSong("Other", "", "", "", "");
                Close(first);

                MainForm form = env.StartMainForm(path);
                SongData song = Program.GetService<SongUiManager>().SongData;
                Assert.Equal("Road Home", song.SongInformation.Title);
                Assert.Equal("Down the road", song.Lyrics);
                Close(form);
            }
        }

        [Fact]
        public void StartingWithALicenceFileReachesTheActivationWhichRefuses()
        {
            using (var env = new TestEnvironment())
            {
                string license = Path.Combine(env.Root, "key.license");
                // The licence content is arbitrary text. The callback clicks Activate, reads the
                // status label and closes the form.
                File.WriteAllText(license, "licence");
                string status = null;
                using (var dialogs = new TestEnvironment.Dialogs(f =>
                {
                    TestEnvironment.Find<Button>(f, "btnActivate").PerformClick();
                    status = TestEnvironment.Find<Label>(f, "lblStatus").Text;
                    f.Close();
                }))
                {
                    MainForm form = env.StartMainForm(license);
                    Assert.Contains("ActivateProductForm", dialogs.Shown[0]);
                    // After the refusal the program stays shareware, writes no lock file and still
                    // opens a song.
                    Assert.Contains("refused", status);
                    Assert.True(Program.GetService<SongUiManager>().IsShareware);
                    Assert.False(File.Exists(Path.Combine(env.Config.AppFolder, "Solberio.lockFile")));
                    Assert.NotNull(Program.GetService<SongUiManager>().SongData);
                    Close(form);
                }
            }
        }

        [Fact]
        public void MenuAndToolbarHandlersChangeTheSongAndTheSettings()
        {
            using (var env = new TestEnvironment())
            using (new TestEnvironment.Dialogs())
            {
                MainForm form = env.StartMainForm();
                var ui = Program.GetService<SongUiManager>();
                var settings = Program.GetService<SettingsManager>();
                var db = Program.GetService<SongDatabaseX>();
                SongData song = ui.SongData;
                song.Lyrics = "Hello world";
                song.AddChord(new Chord { Position = 0, Note = eNote.C }, false);

                TestEnvironment.Field<ToolStripMenuItem>(form, "mnuSave").PerformClick();
                Assert.True(File.Exists(song.SongFilePath));
                Assert.False(song.IsDirty);

                // The menu item ending in 1 transposes up by one and the other transposes back
                // down. The toolbar label shows the result as "Transposition : +1".
                TestEnvironment.Field<ToolStripMenuItem>(form, "transpositionToolStripMenuItem1").PerformClick();
                Assert.Equal(1, song.Transposition);
                Assert.Equal("Transposition : +1", TestEnvironment.Field<ToolStripLabel>(form, "toolLblTransposition").Text);
                TestEnvironment.Field<ToolStripMenuItem>(form, "transpositionToolStripMenuItem").PerformClick();
                Assert.Equal(0, song.Transposition);

                TestEnvironment.Field<ToolStripMenuItem>(form, "hideToolStripMenuItem").PerformClick();
                Assert.True(settings.GetBool("DrawPrms/HideChord", false));
                Assert.True(TestEnvironment.Field<ToolStripButton>(form, "toolHideChords").Checked);

                TestEnvironment.Field<ToolStripComboBox>(form, "toolZoom").SelectedItem = "150%";
                // Choosing "150%" stores 1.5 under DrawPrms/Zoom.
                Assert.Equal(1.5f, settings.GetFloat("DrawPrms/Zoom", 1));

                TestEnvironment.Field<ToolStripButton>(form, "toolTwoPage").PerformClick();
                Assert.True(song.SongViewParams.HasDoublePages);
                TestEnvironment.Field<ToolStripMenuItem>(form, "mnuUndo").PerformClick();
                // After undo and redo the song is read again through ui.SongData, not through the
                // local song variable.
                Assert.False(ui.SongData.SongViewParams.HasDoublePages);
                TestEnvironment.Field<ToolStripMenuItem>(form, "mnuRedo").PerformClick();
                Assert.True(ui.SongData.SongViewParams.HasDoublePages);

                TestEnvironment.Field<ToolStripMenuItem>(form, "mnuNew").PerformClick();
                Assert.NotEqual(song.ID, ui.SongData.ID);
                // mnuNew opens a song with a new ID and a title starting with Untitled.
                Assert.StartsWith("Untitled", ui.SongData.SongInformation.Title);
                Close(form);
            }
        }

        [Fact]
        public void The26thNewSongIsRefusedWhileUnlicensed()
        {
            using (var env = new TestEnvironment())
            using (var dialogs = new TestEnvironment.Dialogs())
            {
                MainForm form = env.StartMainForm();
                var db = Program.GetService<SongDatabaseX>();
                // Creates and saves songs until the library holds 25.
                while (db.Length < 25)
                {
                    db.CreateSong("Song " + db.Length, "", "", "", "");
                    db.SaveAll();
                }

                TestEnvironment.Field<ToolStripMenuItem>(form, "mnuNew").PerformClick();
                // While unlicensed, mnuNew with 25 songs adds none and shows the Activation
                // required message.
                Assert.Equal(25, db.Length);
                Assert.Contains("MessageBoxForm: Activation required", dialogs.Shown);
                Close(form);
            }
        }

        [Fact]
        public void PrintingToThePdfPrinterWritesAPdfWithTheSongsPages()
        {
            // The output folder is Documents\PDF. The files already there are recorded, so only a
            // file created by this print is picked up.
            string output = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PDF");
            Directory.CreateDirectory(output);
            string[] before = Directory.GetFiles(output);
            using (var env = new TestEnvironment())
            using (var dialogs = new TestEnvironment.Dialogs())
            {
                MainForm form = env.StartMainForm();
                SongData song = Program.GetService<SongUiManager>().SongData;
                song.Lyrics = string.Join("\n", Enumerable.Range(1, 40).Select(i => "Line " + i));

                TestEnvironment.Field<ToolStripMenuItem>(form, "mnuPrint").PerformClick();
                Assert.Contains(dialogs.Shown, d => d.StartsWith("SharewareRemindForm"));
                string pdf = null;
                // Waits, with a limit of 60000, for a new file in the output folder that is not
                // empty.
                TestEnvironment.Pump(() => (pdf = Directory.GetFiles(output).Except(before).FirstOrDefault()) != null && new FileInfo(pdf).Length > 0, 60000);
                Assert.NotNull(pdf);
                // The condition never holds, so this pump always runs out its full limit before
                // the file is read.
                TestEnvironment.Pump(() => false, 1000);
                try
                {
                    // ISO-8859-1 maps each byte to one character, so the regex sees the PDF's raw
                    // bytes.
                    string text = File.ReadAllText(pdf, System.Text.Encoding.GetEncoding("ISO-8859-1"));
                    // Counts "/Type /Page" objects. The [^s] leaves out "/Pages", so the 40 lines
                    // must give two pages.
                    Assert.Equal(2, Regex.Matches(text, @"/Type\s*/Page[^s]").Count);
                }
                finally
                {
                    File.Delete(pdf);
                }
                Close(form);
            }
        }
    }
}
