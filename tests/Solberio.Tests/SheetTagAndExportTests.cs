using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Solberio.Forms;
using Song.Model;
using Xunit;

namespace Solberio.Tests
{
    /// <summary>Default sheet tags in new songs, and the HTML export of chords under the lyrics.</summary>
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
                File.WriteAllText(Path.Combine(env.Config.AppFolder, "config.xml"),
                    "<Settings><General><StartUpPage>False</StartUpPage></General><SongDatabase><SongFolder>" + env.SongFolder +
                    "</SongFolder></SongDatabase><sheetTags><Chorus type=\"eFormat\"><fontFamily>Courier New</fontFamily><fontStyle>Bold</fontStyle>" +
                    "<size>10</size><color><R>0</R><G>0</G><B>255</B></color><drawBackColor>False</drawBackColor>" +
                    "<backColor><R>255</R><G>255</G><B>255</B></backColor></Chorus></sheetTags></Settings>");
                Program.BuildServices(env.Config);
                MainForm form = Program.CreateMainForm("");
                form.Show();
                var ui = Program.GetService<SongUiManager>();
                for (DateTime end = DateTime.Now.AddSeconds(15); ui.SongData == null && DateTime.Now < end; Thread.Sleep(10))
                    Application.DoEvents();

                var mnuNew = (ToolStripMenuItem)typeof(MainForm).GetField("mnuNew", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                mnuNew.PerformClick();

                var tag = Assert.IsType<SheetTagFormat>(ui.SongData.SheetTagManager.Find("Chorus"));
                Assert.Equal("Bold", tag.FontStyle);
                Assert.NotSame(Program.GetService<SheetTagManager>().Find("Chorus"), tag);
                form.Close();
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
