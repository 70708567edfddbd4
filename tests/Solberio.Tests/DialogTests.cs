/*
 * Tests that open the application's dialogs in-process and operate them through their named
 * controls instead of through a user. Each test creates a TestEnvironment, resolves the library or
 * a form from Program's service container, and seeds songs with SaveNewSong. It shows the form
 * non-modally, clicks or checks controls found by name, and then asserts on the form's
 * DialogResult and on the library's state. A TestEnvironment.Dialogs scope captures the dialogs
 * raised meanwhile and records them in Shown as text such as "MessageBoxForm: Activation
 * required".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Solberio.Forms;
using Solberio.UserControls;
using SongDatabase.Services;
using Xunit;

namespace Solberio.Tests
{
    /// <summary>The dialogs MainForm opens, driven through their own controls without blocking.</summary>
    public class DialogTests
    {
        /// <summary>Program's container with a loaded, empty library whose song folder exists.</summary>
        static SongDatabaseX StartLibrary(TestEnvironment env)
        {
            // Services runs before GetService so that the library is resolved from this
            // environment's container.
            env.Services();
            return Program.GetService<SongDatabaseX>();
        }

        /// <summary>
        /// Relies on CreateSong making the new song current, which the refused-song test also
        /// checks through GetCurrentSong. The ID is read after SaveAll.
        /// </summary>
        static Guid SaveNewSong(SongDatabaseX db, string title)
        {
            db.CreateSong(title, "", "", "", "");
            db.SaveAll();
            return db.GetCurrentSong().ID;
        }

        static WelcomeForm ShowWelcome()
        {
            // Show is used rather than ShowDialog so the test keeps running and can click into the
            // form. The caller disposes it through using.
            var welcome = Program.GetService<WelcomeForm>();
            welcome.StartupPage = true;
            welcome.Show();
            return welcome;
        }

        static ucStickableButton RecentRow(WelcomeForm welcome, Guid id)
        {
            // Returns null when the song has no row in the recent list. SingleOrDefault throws if
            // two rows carry the same ID.
            return TestEnvironment.Find<StickableListControl>(welcome, "lstRecentSongs").Controls.OfType<ucStickableButton>().SingleOrDefault(b => b.SongID == id);
        }

        [Fact]
        public void TheWelcomePageRefusesThe26thNewSongWhileUnlicensed()
        {
            using (var env = new TestEnvironment())
            using (var dialogs = new TestEnvironment.Dialogs())
            {
                SongDatabaseX db = StartLibrary(env);
                // Twenty-five saved songs reach the count at which the next new song is expected
                // to be refused.
                for (int i = 1; i <= 25; i++)
                    SaveNewSong(db, "Song " + i);

                using (WelcomeForm welcome = ShowWelcome())
                {
                    var info = TestEnvironment.Find<SongDataInfoControl>(welcome, "songInfo");
                    info.Title = "Twenty-sixth";
                    TestEnvironment.Find<Button>(info, "btnAction").PerformClick();
                    // A refused song leaves the welcome form without an OK result, so it would not
                    // close as accepted.
                    Assert.NotEqual(DialogResult.OK, welcome.DialogResult);
                }
                Assert.Equal(new[] { "MessageBoxForm: Activation required" }, dialogs.Shown);
                // The current song is still the last one saved and the count is unchanged, so the
                // refused song was never created.
                Assert.Equal("Song 25", db.GetCurrentSong().SongInformation.Title);
                Assert.Equal(25, db.Length);
            }
        }

        [Fact]
        public void ARecentSongOpensFromTheWelcomePageAndKeepsItsPin()
        {
            using (var env = new TestEnvironment())
            {
                SongDatabaseX db = StartLibrary(env);
                // Six songs are saved but only the first five are opened. The sixth is opened
                // later to overflow the recent list.
                Guid[] ids = Enumerable.Range(1, 6).Select(i => SaveNewSong(db, "Song " + i)).ToArray();
                foreach (Guid id in ids.Take(5))
                    db.OpenSongData(id);

                using (WelcomeForm welcome = ShowWelcome())
                {
                    Button pin = RecentRow(welcome, ids[0]).Controls.OfType<Button>().Single();
                    // OnMouseClick is protected, so it is invoked through reflection. The pin
                    // reacts to a mouse click event, and PerformClick would not raise that event.
                    typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(pin, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0) });
                }
                // The pin is stored by the library, not only in the closed form, because the check
                // goes to db.
                Assert.True(db.IsLastOpenedSongAnchored(ids[0]));

                // A sixth song pushes the oldest unpinned one out of the full list.
                db.OpenSongData(ids[5]);
                // A start without a file opens the song opened last again.
                db.CustomActionForSong();
                // The songs were opened in the order 0 to 5, so the last one opened is ids[5].
                Assert.Equal(ids[5], db.GetCurrentSong().ID);
                using (WelcomeForm welcome = ShowWelcome())
                {
                    // ids[0] is the oldest entry but is pinned, so the next oldest, ids[1], is the
                    // one pushed out.
                    Assert.Null(RecentRow(welcome, ids[1]));
                    ucStickableButton row = RecentRow(welcome, ids[0]);
                    Assert.True(row.HasAnchor);
                    row.PerformClick();
                    // Clicking a recent row accepts the welcome form with OK, and the library then
                    // holds ids[0] as current.
                    Assert.Equal(DialogResult.OK, welcome.DialogResult);
                }
                Assert.Equal(ids[0], db.GetCurrentSong().ID);
                Assert.True(db.IsLastOpenedSongAnchored(ids[0]));
            }
        }

        [Fact]
        public void DeletingTwoCheckedSongsRemovesTheirRowsAndFiles()
        {
            using (var env = new TestEnvironment())
            {
                SongDatabaseX db = StartLibrary(env);
                Guid[] ids = new[] { "Keep", "Drop A", "Drop B" }.Select(t => SaveNewSong(db, t)).ToArray();
                // Each song's file path is captured before deleting, so the test can check
                // afterwards that the files are gone. The filter string has the form "ID =
                // '<guid>'".
                string[] paths = ids.Select(id => (string)db.SelectSongTable("ID = '" + id + "'")[0]["Path"]).ToArray();

                TreeView tree;
                using (var form = Program.GetService<DataMangementForm>())
                {
                    // Initialize must pick the Delete mode before Show so that the form builds its
                    // delete view.
                    form.Initialize(DataMangementForm.formDataManagementState.Delete);
                    form.Show();
                    tree = TestEnvironment.Find<TreeView>(form, "treeViewResult");
                    // Tree nodes are named by the song's GUID string. The search includes child
                    // nodes.
                    tree.Nodes.Find(ids[1].ToString(), true)[0].Checked = true;
                    tree.Nodes.Find(ids[2].ToString(), true)[0].Checked = true;

                    // The Dialogs scope answers the confirmation message box with Yes. Exactly one
                    // dialog must appear.
                    using (var dialogs = new TestEnvironment.Dialogs(message: DialogResult.Yes))
                    {
                        TestEnvironment.Find<Button>(form, "btnAction").PerformClick();
                        Assert.Single(dialogs.Shown);
                    }

                    // Only the unchecked song's node remains at the top level of the tree.
                    Assert.Equal(new[] { ids[0].ToString() }, tree.Nodes.Cast<TreeNode>().Select(n => n.Name).ToArray());
                }
                // SongExists, the files on disk and Length all agree that only "Keep" is left.
                Assert.Equal(new[] { true, false, false }, ids.Select(db.SongExists).ToArray());
                Assert.Equal(new[] { true, false, false }, paths.Select(File.Exists).ToArray());
                Assert.Equal(1, db.Length);

                // The closed window's finder no longer follows the library.
                SaveNewSong(db, "Later");
                // The tree was captured before the form was disposed. Saving another song adds no
                // node to it, so the closed form no longer tracks the library.
                Assert.Single(tree.Nodes);
            }
        }

        [Fact]
        public void ExportFromTheSongMenuWhileUnlicensedShowsTheSharewareMessageAndOpensNothing()
        {
            using (var env = new TestEnvironment())
            {
                using (MainForm form = env.StartMainForm())
                using (var dialogs = new TestEnvironment.Dialogs())
                {
                    // The Song menu is found by its visible text, while the export item is looked
                    // up by its Name.
                    var song = (ToolStripMenuItem)form.MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Song");
                    ToolStripItem export = song.DropDownItems["mnuExportSongs"];

                    export.PerformClick();
                    Assert.Equal(new[] { "MessageBoxForm: Activation required" }, dialogs.Shown);
                    // Besides the message, no data management window may have been opened.
                    Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is DataMangementForm);
                }
            }
        }

        [Fact]
        public void TheLibraryAnnouncesANewSongOnceAndEachChangeOfTheCurrentSongsInformation()
        {
            using (var env = new TestEnvironment())
            {
                SongDatabaseX db = StartLibrary(env);
                var events = new List<SongDatabaseX.eSongEventKind>();
                // OnSongEvent is static, so the handler keeps only events sent by this library. It
                // is removed in finally so it does not outlive the test.
                SongDatabaseX.SongEvent record = (sender, song, kind) => { if (sender == db) events.Add(kind); };
                SongDatabaseX.OnSongEvent += record;
                try
                {
                    db.CreateSong("First", "", "", "", "");
                    db.SaveAll();
                    db.GetCurrentSong().UpdateSongInfo("Renamed", "Artist", "", "", "");
                    db.SaveAll();
                }
                finally { SongDatabaseX.OnSongEvent -= record; }

                // The first save yields Create, Add and Save. The rename adds MetaSaved followed
                // by Save.
                Assert.Equal(new[] { SongDatabaseX.eSongEventKind.Create, SongDatabaseX.eSongEventKind.Add, SongDatabaseX.eSongEventKind.Save,
                    SongDatabaseX.eSongEventKind.MetaSaved, SongDatabaseX.eSongEventKind.Save }, events.ToArray());
            }
        }

        [Fact]
        public void TheSongFolderDialogCreatesAndStoresTheChosenFolder()
        {
            using (var env = new TestEnvironment())
            {
                // The folder lies under the environment's root, contains a space and does not
                // exist beforehand, so Directory.Exists proves the dialog created it.
                string folder = Path.Combine(env.Root, "My Songs");
                env.Services();
                using (var form = new SetSongFolderForm(Program.GetService<SettingsManager>()))
                {
                    form.Show();
                    TestEnvironment.Find<TextBox>(form, "txtFolder").Text = folder;
                    TestEnvironment.Find<Button>(form, "btnOK").PerformClick();
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
                Assert.True(Directory.Exists(folder));
                // A fresh SettingsManager reads env.Config again, which shows the folder was
                // written to storage and not only kept in memory.
                var reread = new SettingsManager(env.Config);
                reread.Load();
                Assert.Equal(folder, reread.GetString("SongDatabase/SongFolder"));
            }
        }
    }
}
