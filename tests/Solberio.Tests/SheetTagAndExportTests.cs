using System;
using System.IO;
using System.Windows.Forms;
using Solberio.Forms;
using Song.Model;
using SongDatabase.Services;
using Xunit;

namespace Solberio.Tests
{
    /// <summary>Default sheet tags in new songs, and the HTML and text export of chords with the lyrics.</summary>
    public class SheetTagAndExportTests
    {
        /// <summary>
        /// A sheet tag made on Options → Default Display (saved under sheetTags in config.xml) is
        /// in the next new song, so its passages are drawn in the tag's format.
        /// </summary>
        [Fact]
        public void ANewSongStartsWithTheDefaultSheetTags()
        {
            using (var env = new TestEnvironment())
            {
                MainForm form = env.StartMainForm(settings: "<sheetTags><Chorus type=\"eFormat\"><fontFamily>Courier New</fontFamily><fontStyle>Bold</fontStyle>" +
                    "<size>10</size><color><R>0</R><G>0</G><B>255</B></color><drawBackColor>False</drawBackColor>" +
                    "<backColor><R>255</R><G>255</G><B>255</B></backColor></Chorus></sheetTags>");
                var ui = Program.GetService<SongUiManager>();

                TestEnvironment.Field<ToolStripMenuItem>(form, "mnuNew").PerformClick();

                var tag = Assert.IsType<SheetTagFormat>(ui.SongData.SheetTagManager.Find("Chorus"));
                Assert.Equal("Bold", tag.FontStyle);
                Assert.NotSame(Program.GetService<SheetTagManager>().Find("Chorus"), tag);
                form.Close();
                form.Dispose();
            }
        }

        /// <summary>
        /// Song → Export as → Text and HTML, the file named in the save dialog: the chords go over their
        /// lyrics, and while unlicensed the credit footer is written though the song hides its footer.
        /// </summary>
        [Fact]
        public void HtmlAndTextExportPlaceChordsAndForceTheFooterWhileUnlicensed()
        {
            using (var env = new TestEnvironment())
            {
                MainForm form = env.StartMainForm();
                Program.GetService<SongDatabaseX>().CreateSong("Rock & Roll", "The Band", "", "", "");
                SongData song = Program.GetService<SongUiManager>().SongData;
                song.Lyrics = "Hello world\r\nbye";
                song.AddChord(new Chord { Note = eNote.A, Bass = eNote.A, Symbol = "m", Position = 6 }, false);
                song.AddChord(new Chord { Note = eNote.G, Bass = eNote.G, Symbol = "maj", Position = 13 }, false);
                song.SongViewParams.FooterVisible = false;
                string Export(string item, string name)
                {
                    string file = Path.Combine(env.Root, name);
                    using (new TestEnvironment.Dialogs(f =>
                    {
                        var dialog = TestEnvironment.Field<FileDialog>(f, "owner");
                        TestEnvironment.Field<ComboBox>(dialog, "fileNameComboBox").Text = file;
                        TestEnvironment.Field<Button>(dialog, "openSaveButton").PerformClick();
                    }))
                        TestEnvironment.Field<ToolStripMenuItem>(form, item).PerformClick();
                    return File.ReadAllText(file);
                }

                string text = Export("textToolStripMenuItem", "song.txt");
                Assert.Contains("Rock & Roll", text);
                Assert.Contains("      Am" + Environment.NewLine + "Hello world", text);
                Assert.Contains("G" + Environment.NewLine + "bye", text);
                Assert.Contains("Created by Solberio Software", text);

                string html = Export("hTMLToolStripMenuItem", "song.html");
                Assert.Contains("Rock &amp; Roll", html);
                Assert.Contains("      <span class='note_solberio'>Am</span>", html);
                Assert.Contains("Created by Solberio Software", html);
                form.Dispose();
            }
        }

        /// <summary>
        /// Chords drawn under the lyrics go on their own line of the HTML page below their lyric
        /// line, also for lyrics typed under Mono, whose lines end in "\n" alone.
        /// </summary>
        [Fact]
        public void HtmlExportPutsChordsUnderTheirLyricLine()
        {
            using (var core = new Core())
            {
                SongData song = core.NewSong("Under", "Hello world\nbye",
                    new Chord { Note = eNote.A, Bass = eNote.A, Symbol = "m", Position = 6 });
                song.SongViewParams.DrawChordsOverLyrics = false;

                string html = nsSongData.SongDataExporterEx.ExportAsHTML(song, core.Symbols, "");
                Assert.Contains("Hello world" + Environment.NewLine + "      <span class='note_solberio'>Am</span>" + Environment.NewLine + "bye", html);
            }
        }
    }
}
