using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SecureLib;
using Solberio.Forms;
using SongDatabase.Services;
using Xunit;

namespace Solberio.Tests
{
    /// <summary>The dialogs MainForm opens, driven through their own controls without blocking.</summary>
    public class DialogTests
    {
        static T Find<T>(Control owner, string name) where T : Control
        {
            return (T)owner.Controls.Find(name, true)[0];
        }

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
                    Find<Button>(form, "btnActivate").PerformClick();
                    Assert.Contains("refused", Find<Label>(form, "lblStatus").Text);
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
                    Find<TextBox>(form, "txtFolder").Text = folder;
                    Find<Button>(form, "btnOK").PerformClick();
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
