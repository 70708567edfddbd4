using System.IO;
using Song.Model;
using Xunit;

namespace Solberio.Tests
{
    /// <summary>Synchronising the library with the song folder.</summary>
    public class LibrarySyncTests
    {
        /// <summary>
        /// The finder's sync button while a song is being edited: a file new to the library is
        /// catalogued, and the edited song stays the one Save writes.
        /// </summary>
        [Fact]
        public void SyncWhileEditingKeepsTheEditedSongCurrentAndSavesIt()
        {
            using (var core = new Core())
            {
                SongData other = core.NewSong("Other Song", "other");
                core.Db.SaveAll();
                core.Db.RemoveSongFile(other.SongFilePath); // a file the library does not know yet
                SongData open = core.NewSong("Open Song", "first");
                open.Lyrics = "edited";

                // MainForm.UpdateSongsFromFolder: add unknown files, then save.
                foreach (string f in Directory.GetFiles(core.Env.SongFolder))
                    if (!core.Db.SongFileExists(f))
                        core.Db.AddSongFile(f);
                core.Db.SaveAll();

                Assert.Same(open, core.Db.GetCurrentSong());
                Assert.Equal(2, core.Db.Length);
                Assert.Equal("edited", new SongData(open.SongFilePath).Lyrics);
            }
        }
    }
}
