using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using nsSongData;
using SecureLib;
using Song.Exceptions;
using Song.Model;
using Song.Services;
using SongDatabase.Services;
using Xunit;

namespace Solberio.Tests
{
    /// <summary>The song core in Program's container, loaded as MainForm.LoadAll loads it: settings, default view, symbols, library.</summary>
    sealed class Core : IDisposable
    {
        /// <summary>
        /// Each Core has its own environment. The properties resolve from Program's container on
        /// every access.
        /// </summary>
        public readonly TestEnvironment Env = new TestEnvironment();
        public SettingsManager Settings => Program.GetService<SettingsManager>();
        public SongViewParams ViewParams => Program.GetService<SongViewParams>();
        public SymbolManager Symbols => Program.GetService<SymbolManager>();
        public SongDatabaseX Db => Program.GetService<SongDatabaseX>();

        public Core() => Env.Services();

        /// <summary>
        /// A second database loaded from the stored catalogue, so assertions check what was
        /// persisted, not the in-memory state.
        /// </summary>
        public SongDatabaseX Reopen()
        {
            var db = new SongDatabaseX(ViewParams, Settings, Env.Config);
            db.Load();
            return db;
        }

        /// <summary>A new song in the library, as Song→New then typing lyrics and clicking chords.</summary>
        public SongData NewSong(string title, string lyrics, params Chord[] chords)
        {
            // CreateSong makes the new song current, and the lyrics and chords are then set on it.
            Db.CreateSong(title, "The Band", "", "", "");
            SongData song = Db.GetCurrentSong();
            song.Lyrics = lyrics;
            foreach (Chord c in chords)
                song.AddChord(c, false);
            return song;
        }

        public string Name(Chord c) => c.ToString(Symbols);

        public void Dispose() => Env.Dispose();
    }

    public class CoreTests
    {
        /// <summary>
        /// The bass equals the root, so chord names carry no slash bass.
        /// </summary>
        static Chord Ch(eNote note, string symbol, int position) =>
            new Chord { Note = note, Bass = note, Symbol = symbol, Position = position };

        [Fact]
        public void SavedSongOpensAgainFromTheLibrary()
        {
            using (var core = new Core())
            {
                SongData song = core.NewSong("Road Home", "On the road\r\nback home\r\nagain",
                    Ch(eNote.A, "m", 3), Ch(eNote.G, "7", 13));
                Assert.True(song.AddMultiSymbol(2, 1, 2));
                // Up two semitones: Am becomes Bm and G7 becomes A7. The positions and the stored
                // Transposition of 2 must survive the save.
                song.Transport(2);
                core.Db.SaveAll();

                string path = Path.Combine(core.Env.SongFolder, "Road Home.chd");
                Assert.True(File.Exists(path));
                // The .chd file is not plain XML on disk.
                Assert.Throws<XmlException>(() => new XmlDocument().Load(path));

                SongDatabaseX db = core.Reopen();
                Assert.Equal(1, db.Length);
                db.OpenSongData(song.ID);
                SongData back = db.GetCurrentSong();
                Assert.Equal("Road Home", back.SongInformation.Title);
                Assert.Equal("On the road\r\nback home\r\nagain", back.Lyrics);
                Assert.Equal(new[] { "Bm@3", "A7@13" }, back.GetChordsInOrder().Select(c => core.Name(c) + "@" + c.Position));
                MultiSymbol marker = Assert.Single(back.MultiSymbols);
                Assert.Equal((1, 2, 2), (marker.StartLine, marker.EndLine, marker.Value));
                Assert.Equal(2, back.Transposition);
            }
        }

        [Fact]
        public void ChordProImportKeepsKnownChordsAndReportsOthers()
        {
            using (var core = new Core())
            {
                string file = Path.Combine(core.Env.Root, "song.chopro");
                // t and st become title and artist. The comment and the blank line are dropped,
                // and the chord brackets are removed from the lyrics.
                File.WriteAllText(file, "{t:Sunday}\n{st:Mia}\n# a comment\n\n[C]Hello [Am7]wide [Cxy]world\nbye[F#m][G]\n");
                var reader = new ChordProReader();
                SongData song = reader.Read(file, core.ViewParams, core.Symbols);

                Assert.NotNull(song);
                Assert.Equal(("Sunday", "Mia"), (song.SongInformation.Title, song.SongInformation.Artist));
                // Chords past the end of a line get spaces appended, so each keeps its own
                // position: F#m at 21, G at 25.
                Assert.Equal("Hello wide world\r\nbye     \r\n", song.Lyrics);
                Assert.Equal(new[] { "C@0", "Am7@6", "F#m@21", "G@25" }, song.GetChordsInOrder().Select(c => core.Name(c) + "@" + c.Position));
                // An unknown chord is left out and reported in the error text, not thrown.
                Assert.Contains("[Cxy]", reader.GetDetailErrorMsg());

                core.Db.CreateSong(song);
                core.Db.SaveAll();
                Assert.Equal(1, core.Reopen().Length);
            }
        }

        [Fact]
        public void ChordProExportPutsChordsIntoTheLyricsAndReadsBack()
        {
            using (var core = new Core())
            {
                SongData song = core.NewSong("Sunday", "Hello world\r\nbye now",
                    Ch(eNote.C, "maj", 0), Ch(eNote.A, "m7", 6), Ch(eNote.Fd, "m", 13));
                string file = Path.Combine(core.Env.Root, "out.chopro");
                Assert.True(new ChordProWriter().Write(file, song, core.Symbols));

                string text = File.ReadAllText(file);
                Assert.StartsWith("{t:Sunday}", text);
                // Chords are written inline before their syllable. eNote.Fd is named F#.
                Assert.EndsWith("[C]Hello [Am7]world\r\n[F#m]bye now", text);
                SongData back = new ChordProReader().Read(file, core.ViewParams, core.Symbols);
                Assert.Equal(song.GetChordsInOrder().Select(core.Name), back.GetChordsInOrder().Select(core.Name));
                Assert.Equal(song.GetChordsInOrder().Select(c => c.Position), back.GetChordsInOrder().Select(c => c.Position));
            }
        }

        [Fact]
        public void TransposingWrapsPastTheOctaveBothWays()
        {
            using (var core = new Core())
            {
                SongData song = core.NewSong("Scale", "do re mi", Ch(eNote.B, "m", 0), Ch(eNote.C, "7", 3));
                // B up one wraps to C, and C up one gives C#.
                song.Transport(1);
                Assert.Equal(new[] { "Cm", "C#7" }, song.GetChordsInOrder().Select(core.Name));
                // From +1, down two gives -1: Cm to B♭m, C#7 to B7.
                song.Transport(-2);
                Assert.Equal(-1, song.Transposition);
                Assert.Equal(new[] { "B♭m", "B7" }, song.GetChordsInOrder().Select(core.Name));
                song.Transport(-11);   // -12 is out of range: back to no transposition
                Assert.Equal(0, song.Transposition);
                Assert.Equal(new[] { "Bm", "C7" }, song.GetChordsInOrder().Select(core.Name));
            }
        }

        [Fact]
        public void EditedLyricsCarryTheirChords()
        {
            using (var core = new Core())
            {
                SongData song = core.NewSong("Edit", "Hello world\r\nbye now",
                    Ch(eNote.C, "maj", 0), Ch(eNote.A, "m", 6), Ch(eNote.G, "maj", 13), Ch(eNote.F, "maj", 17));
                var editor = new LyricsEditor();

                // Inserting "big " (4 chars) at index 6 shifts the chords at 6 and later by 4: 6
                // to 10, 13 to 17, 17 to 21.
                editor.UpdateLyrics("Hello big world\r\nbye now", song);
                Assert.Equal(new[] { 0, 10, 17, 21 }, song.GetChordsInOrder().Select(c => c.Position));
                Assert.True(song.IsDirty);

                // Deleting "bye " drops the G that sat on it, and F moves from 21 back to 17.
                editor.UpdateLyrics("Hello big world\r\nnow", song);
                Assert.Equal(new[] { "C@0", "Am@10", "F@17" }, song.GetChordsInOrder().Select(c => core.Name(c) + "@" + c.Position));
                Assert.Equal("Hello big world\r\nnow", song.Lyrics);
            }
        }

        [Fact]
        public void UndoAndRedoStepThroughTheEdits()
        {
            using (var core = new Core())
            {
                SongData song = core.NewSong("Undo", "Hello world");
                song.AddGuitarChordItem(new GuitarChord { Rectangle = new Rectangle(40, 60, 90, 120) });
                // Three snaps, then a lyrics edit with no snap of its own.
                song.TakeSnap();
                song.AddChord(Ch(eNote.A, "m", 6), false);
                song.TakeSnap();
                song.SheetTagManager.Add(new SheetTagFormat("Chorus"));   // as Options → Song Display
                song.TakeSnap();
                new LyricsEditor().UpdateLyrics("Hello big world", song);

                // The first Undo returns to the third snap: old lyrics, chord at 6, tag still
                // present.
                core.Db.Undo();
                Assert.Equal(("Hello world", 6), (song.Lyrics, Assert.Single(song.Chords).Position));
                Assert.Equal(new Rectangle(40, 60, 90, 120), Assert.Single(song.GuitarChords).Rectangle);
                Assert.NotNull(song.SheetTagManager.Find("Chorus"));
                core.Db.Undo();
                Assert.Null(song.SheetTagManager.Find("Chorus"));
                core.Db.Undo();
                Assert.Empty(song.Chords);
                // The first snap is the oldest state, so there is nothing before it.
                Assert.False(core.Db.CanUndo());

                core.Db.Redo();
                core.Db.Redo();
                Assert.NotNull(song.SheetTagManager.Find("Chorus"));
                // The last Redo restores the un-snapped lyrics edit, with the chord shifted to 10.
                core.Db.Redo();
                Assert.Equal(("Hello big world", 10), (song.Lyrics, Assert.Single(song.Chords).Position));
                Assert.False(core.Db.CanRedo());
            }
        }

        [Fact]
        public void DamagedFilesAreRefused()
        {
            using (var core = new Core())
            {
                string foreign = Path.Combine(core.Env.SongFolder, "foreign.chd");
                // Plain XML is refused as unsupported.
                File.WriteAllText(foreign, "<Song><Title>plain</Title></Song>");
                Assert.Throws<UnsupportedFileException>(() => core.Db.OpenSongData(foreign));

                string broken = Path.Combine(core.Env.SongFolder, "broken.chd");
                // Readable after decryption but truncated, so it is refused as corrupted.
                File.WriteAllBytes(broken, EncHelper.Encrypt(System.Text.Encoding.UTF8.GetBytes("<Song><Title>cut")));
                Assert.Throws<CorruptedFileException>(() => core.Db.OpenSongData(broken));

                string library = Path.Combine(core.Env.Config.AppFolder, "SongDB.eaf");
                // An unreadable catalogue makes loading the whole library fail.
                File.WriteAllBytes(library, new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17 });
                Assert.Throws<UnsupportedFileException>(() => core.Reopen());
            }
        }

        [Fact]
        public void SongWithoutTitleIsNotSaved()
        {
            using (var core = new Core())
            {
                // An empty title is refused both at creation and at save, and nothing is written.
                Assert.Throws<SongTitleException>(() => core.Db.CreateSong("", "", "", "", ""));
                SongData song = core.NewSong("Named", "la la");
                song.SongInformation.Title = "";
                Assert.Throws<SongTitleException>(() => core.Db.SaveAll());
                Assert.Empty(Directory.GetFiles(core.Env.SongFolder));
            }
        }

        [Fact]
        public void ARetitledSongWhoseNewFileCannotBeWrittenKeepsItsOldFile()
        {
            using (var core = new Core())
            {
                core.NewSong("Either Or", "la la");
                core.Db.SaveAll();
                // A title with "/" cannot become a file name, so the new file cannot be written
                // and the old file must stay with its lyrics.
                core.Db.GetCurrentSong().SongInformation.Title = "Either/Or";
                Assert.ThrowsAny<IOException>(() => core.Db.SaveAll());
                Assert.Equal("la la", new SongData(Path.Combine(core.Env.SongFolder, "Either Or.chd")).Lyrics);
            }
        }
    }
}
