using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SecureLib;
using Solberio.Forms;
using Solberio.UserControls;
using SongDatabase.Services;
using Xunit;

namespace Solberio.Tests
{
    /// <summary>The dialogs MainForm opens, driven through their own controls without blocking.</summary>
    public class DialogTests
    {
        /// <summary>Program's container for the test's application folder, its settings loaded.</summary>
        static SettingsManager Start(TestEnvironment env)
        {
            File.WriteAllText(Path.Combine(env.Config.AppFolder, "config.xml"), "<Settings/>");
            Program.BuildServices(env.Config);
            var settings = Program.GetService<SettingsManager>();
            settings.Load();
            return settings;
        }

        /// <summary>Program's container with a loaded, empty library whose song folder exists.</summary>
        static SongDatabaseX StartLibrary(TestEnvironment env)
        {
            SettingsManager settings = Start(env);
            settings.SetString("SongDatabase/SongFolder", env.SongFolder);
            Program.GetService<SongViewParams>().Load(settings);
            var db = Program.GetService<SongDatabaseX>();
            db.Load();
            return db;
        }

        static Guid SaveNewSong(SongDatabaseX db, string title)
        {
            db.CreateSong(title, "", "", "", "");
            db.SaveAll();
            return db.GetCurrentSong().ID;
        }

        /// <summary>
        /// Answers the next modal dialog (a MessageBox is a form under Mono) from a timer, so the
        /// code under test can block on it; returns a function giving that dialog's caption.
        /// </summary>
        static Func<string> AnswerNextDialog(DialogResult answer)
        {
            string caption = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (dialog == null) return;
                timer.Stop();
                caption = dialog.Text;
                dialog.DialogResult = answer;
            };
            timer.Start();
            return () => { timer.Dispose(); return caption; };
        }

        static WelcomeForm ShowWelcome()
        {
            var welcome = Program.GetService<WelcomeForm>();
            welcome.StartupPage = true;
            welcome.Show();
            return welcome;
        }

        static DialogResult CreateOnWelcome(string title)
        {
            using (WelcomeForm welcome = ShowWelcome())
            {
                var info = TestEnvironment.Find<SongDataInfoControl>(welcome, "songInfo");
                info.Title = title;
                TestEnvironment.Find<Button>(info, "btnAction").PerformClick();
                return welcome.DialogResult;
            }
        }

        static ucStickableButton RecentRow(WelcomeForm welcome, Guid id)
        {
            return TestEnvironment.Find<StickableListControl>(welcome, "lstRecentSongs").Controls.OfType<ucStickableButton>().SingleOrDefault(b => b.SongID == id);
        }

        [Fact]
        public void TheWelcomePageCreatesANewSongButNotThe26thWhileUnlicensed()
        {
            using (var env = new TestEnvironment())
            {
                SongDatabaseX db = StartLibrary(env);
                for (int i = 1; i <= 24; i++)
                    SaveNewSong(db, "Song " + i);

                Assert.Equal(DialogResult.OK, CreateOnWelcome("Twenty-fifth"));
                Assert.Equal("Twenty-fifth", db.GetCurrentSong().SongInformation.Title);
                db.SaveAll();
                Assert.Equal(25, db.Length);

                Func<string> refusal = AnswerNextDialog(DialogResult.No);
                Assert.NotEqual(DialogResult.OK, CreateOnWelcome("Twenty-sixth"));
                Assert.Equal("Activation required", refusal());
                Assert.Equal("Twenty-fifth", db.GetCurrentSong().SongInformation.Title);
                Assert.Equal(25, db.Length);
            }
        }

        [Fact]
        public void ARecentSongOpensFromTheWelcomePageAndKeepsItsPin()
        {
            using (var env = new TestEnvironment())
            {
                SongDatabaseX db = StartLibrary(env);
                Guid[] ids = Enumerable.Range(1, 6).Select(i => SaveNewSong(db, "Song " + i)).ToArray();
                foreach (Guid id in ids.Take(5))
                    db.OpenSongData(id);

                using (WelcomeForm welcome = ShowWelcome())
                {
                    Button pin = RecentRow(welcome, ids[0]).Controls.OfType<Button>().Single();
                    typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(pin, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0) });
                }
                Assert.True(db.IsLastOpenedSongAnchored(ids[0]));

                // A sixth song pushes the oldest unpinned one out of the full list.
                db.OpenSongData(ids[5]);
                using (WelcomeForm welcome = ShowWelcome())
                {
                    Assert.Null(RecentRow(welcome, ids[1]));
                    ucStickableButton row = RecentRow(welcome, ids[0]);
                    Assert.True(row.HasAnchor);
                    row.PerformClick();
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
                string[] paths = ids.Select(id => (string)db.SelectSongTable("ID = '" + id + "'")[0]["Path"]).ToArray();

                using (var form = Program.GetService<DataMangementForm>())
                {
                    form.Initialize(DataMangementForm.formDataManagementState.Delete);
                    form.Show();
                    var tree = TestEnvironment.Find<TreeView>(form, "treeViewResult");
                    tree.Nodes.Find(ids[1].ToString(), true)[0].Checked = true;
                    tree.Nodes.Find(ids[2].ToString(), true)[0].Checked = true;

                    Func<string> confirmation = AnswerNextDialog(DialogResult.Yes);
                    TestEnvironment.Find<Button>(form, "btnAction").PerformClick();
                    Assert.NotNull(confirmation());

                    Assert.Equal(new[] { ids[0].ToString() }, tree.Nodes.Cast<TreeNode>().Select(n => n.Name).ToArray());
                }
                Assert.Equal(new[] { true, false, false }, ids.Select(db.SongExists).ToArray());
                Assert.Equal(new[] { true, false, false }, paths.Select(File.Exists).ToArray());
                Assert.Equal(1, db.Length);
            }
        }

        [Fact]
        public void ExportFromTheSongMenuWhileUnlicensedShowsTheSharewareMessageAndOpensNothing()
        {
            using (var env = new TestEnvironment())
            {
                File.WriteAllText(Path.Combine(env.Config.AppFolder, "config.xml"), "<Settings><General><StartUpPage>False</StartUpPage></General>" +
                    "<SongDatabase><SongFolder>" + env.SongFolder + "</SongFolder></SongDatabase></Settings>");
                Program.BuildServices(env.Config);
                using (MainForm form = Program.CreateMainForm(""))
                {
                    form.Show();
                    for (int i = 0; i < 1000 && Program.GetService<SongUiManager>().SongData == null; i++)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(10);
                    }
                    var song = (ToolStripMenuItem)form.MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Song");
                    ToolStripItem export = song.DropDownItems["mnuExportSongs"];

                    Func<string> message = AnswerNextDialog(DialogResult.No);
                    export.PerformClick();
                    Assert.Equal("Activation required", message());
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

                Assert.Equal(new[] { SongDatabaseX.eSongEventKind.Create, SongDatabaseX.eSongEventKind.Add, SongDatabaseX.eSongEventKind.Save,
                    SongDatabaseX.eSongEventKind.MetaSaved, SongDatabaseX.eSongEventKind.Save }, events.ToArray());
            }
        }

        [Fact]
        public void ActivationOfALicenseFileRefusesAndLeavesTheCopyUnlicensed()
        {
            using (var env = new TestEnvironment())
            {
                string license = Path.Combine(env.Root, "customer.license");
                File.WriteAllText(license, "a licence");
                string lockFile = Path.Combine(env.Config.AppFolder, "Solberio.lockFile");
                Start(env);
                using (var form = Program.GetService<ActivateProductForm>())
                {
                    form.Initialize(license);
                    form.Show();
                    TestEnvironment.Find<Button>(form, "btnActivate").PerformClick();
                    Assert.Contains("refused", TestEnvironment.Find<Label>(form, "lblStatus").Text);
                }
                Assert.False(File.Exists(lockFile));
                Assert.False(LockValidation.isValid(out string reason, lockFile));
            }
        }

        [Fact]
        public void TheSongFolderDialogCreatesAndStoresTheChosenFolder()
        {
            using (var env = new TestEnvironment())
            {
                string folder = Path.Combine(env.Root, "My Songs");
                using (var form = new SetSongFolderForm(Start(env)))
                {
                    form.Show();
                    TestEnvironment.Find<TextBox>(form, "txtFolder").Text = folder;
                    TestEnvironment.Find<Button>(form, "btnOK").PerformClick();
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
                Assert.True(Directory.Exists(folder));
                var reread = new SettingsManager(env.Config);
                reread.Load();
                Assert.Equal(folder, reread.GetString("SongDatabase/SongFolder"));
            }
        }
    }
}
