using System.Collections.Generic;
using System.IO;
using System.Linq;
using nsSongData;
using Song.Model;
using SongDatabase.Services;
using Xunit;

namespace Solberio.Tests
{
    public class ConversionTests
    {
        static SongData OldSong(SongViewParams svp, string title, string lyrics, eNote note, int position, int repeat)
        {
            var song = new SongData(svp, title, "Artist " + title, "Writer", "Composer", "Hymn") { Lyrics = lyrics };
            song.AddChord(new Chord { Note = note, Bass = eNote.E, Symbol = "m7", Position = position }, false);
            song.AddMultiSymbol(repeat, 0, 1);
            return song;
        }

        /// <summary>
        /// The song folder is pointed into the test environment, and svp is loaded from the same
        /// settings before the database is built.
        /// </summary>
        static SongDatabaseX NewDatabase(TestEnvironment env, SongViewParams svp)
        {
            var settings = new SettingsManager(env.Config);
            settings.SetString("SongDatabase/SongFolder", env.SongFolder);
            svp.Load(settings);
            return new SongDatabaseX(svp, settings, env.Config);
        }

        [Fact]
        public void ConvertsEveryOldSongIntoTheCatalogueAndChdFiles()
        {
            using (var env = new TestEnvironment())
            {
                var svp = new SongViewParams();
                SongDatabaseX db = NewDatabase(env, svp);
                string oldPath = Path.Combine(env.Root, "Database.sdb");
                var old = new nsSongData.SongDatabase(new SettingsManager(env.Config)) { FilePath = oldPath };
                old.AddSong(OldSong(svp, "Grace", "Amazing grace\r\nhow sweet", eNote.G, 3, 2));
                old.AddSong(OldSong(svp, "River", "Down to the river\r\nto pray", eNote.Bb, 5, 4));
                old.AddSong(OldSong(svp, "Gone", "Gone away", eNote.C, 0, 2));
                // The third song is deleted, so the conversion must skip it: two songs are
                // expected.
                Assert.True(old.DeleteSong(old.GetAllSongTitles()[2].Key));
                // One chord row for each remaining song.
                Assert.Equal(2, old.ExportSongs(old.GetAllSongTitles().Select(t => t.Key.ToString()).ToList()).Tables["Accord"].Rows.Count);
                // Opening a song and saving writes the old database to oldPath for the converter
                // to read.
                old.OpenSongData(old.GetAllSongTitles()[0].Key);
                Assert.True(old.SaveFile(out string saveError), saveError);

                var progress = new List<string>();
                // The event is static, so the handler is removed in finally; otherwise it would
                // record progress in other tests.
                ConversionTool.ProgressChangedEvent onProgress = (cur, max) => progress.Add(cur + "/" + max);
                ConversionTool.OnProgressChanged += onProgress;
                try
                {
                    Assert.True(ConversionTool.Convert(oldPath, env.SongFolder, svp, db, out string error, out string message), error);
                    Assert.Equal("2 songs have been converted.", message);
                }
                finally { ConversionTool.OnProgressChanged -= onProgress; }

                // Progress is reported once before the first song and once after each song.
                Assert.Equal(new[] { "0/2", "1/2", "2/2" }, progress);
                var reloaded = NewDatabase(env, svp);
                reloaded.Load();
                Assert.Equal(new[] { "Grace", "River" }, reloaded.GetAllSongTitles().Select(t => t.Value).OrderBy(t => t));
                Assert.Equal(2, Directory.GetFiles(env.SongFolder, "*.chd").Length);
                // Read from the .chd files and sorted by title: Grace, then River.
                var songs = db.GetAllSongPaths().Select(p => new SongData(p)).OrderBy(s => s.SongInformation.Title).ToArray();
                Assert.Equal("Amazing grace\r\nhow sweet", songs[0].Lyrics);
                SongInformation info = songs[1].SongInformation;
                Assert.Equal(new[] { "Artist River", "Writer", "Composer", "Hymn" }, new[] { info.Artist, info.Writer, info.Composer, info.Kind });
                Assert.Equal("Down to the river\r\nto pray", songs[1].Lyrics);
                Chord chord = Assert.Single(songs[1].Chords);
                Assert.Equal(new object[] { eNote.Bb, eNote.E, "m7", 5 }, new object[] { chord.Note, chord.Bass, chord.Symbol, chord.Position });
                MultiSymbol repeat = Assert.Single(songs[1].MultiSymbols);
                Assert.Equal(new[] { 4, 0, 1 }, new[] { repeat.Value, repeat.StartLine, repeat.EndLine });
                Assert.Equal(eNote.G, Assert.Single(songs[0].Chords).Note);
                Assert.Equal(2, Assert.Single(songs[0].MultiSymbols).Value);
            }
        }

        [Fact]
        public void AFileThatIsNoOldDatabaseIsRefusedWithTheError()
        {
            using (var env = new TestEnvironment())
            {
                string path = Path.Combine(env.Root, "notes.txt");
                File.WriteAllText(path, "just some text, not a song database");
                SongDatabaseX db = NewDatabase(env, new SongViewParams());

                // A plain text file must fail with an error and add nothing to the library or the
                // song folder.
                Assert.False(ConversionTool.Convert(path, env.SongFolder, new SongViewParams(), db, out string error, out string message));
                Assert.NotEmpty(error);
                Assert.Equal(0, db.Length);
                Assert.Empty(Directory.GetFiles(env.SongFolder));
            }
        }
    }
}
