using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Solberio.Forms;
using Song.Model;
using SongDatabase.Services;
using SongDrawing.ElementPaint;
using SongDrawing.PageInformation;
using Xunit;

namespace Solberio.Tests
{
    /// <summary>Editing on the paper as a user does it: the chord and marker menus, and the paper after a zoom.</summary>
    public class PaperEditingTests
    {
        static T Field<T>(SongViewEditor editor, string name) =>
            (T)typeof(SongViewEditor).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor);

        static MouseEventArgs At(MouseButtons button, Point p) => new MouseEventArgs(button, button == MouseButtons.None ? 0 : 1, p.X, p.Y, 0);

        /// <summary>Clicks the item of the editor's open menu, as the user does.</summary>
        static void Choose(SongViewEditor editor, string item)
        {
            var menu = Field<ContextMenuStrip>(editor, "popUpMenuAction");
            Assert.True(menu.Visible);
            ToolStripItem chosen = menu.Items.Cast<ToolStripItem>().Single(i => i.Text == item);
            chosen.PerformClick();
            menu.Close(ToolStripDropDownCloseReason.ItemClicked);
        }

        [Fact]
        public void EscapeOrMovesOnTheWayToTheOpenMenuLeaveTheChordAndTheLinesItActsOn()
        {
            using (var env = new TestEnvironment())
            using (var form = new Form { ClientSize = new Size(900, 700) })
            {
                var paper = new Panel { Dock = DockStyle.Fill };
                form.Controls.Add(paper);
                form.Show();
                Program.BuildServices(env.Config);
                var settings = Program.GetService<SettingsManager>();
                settings.SetString("SongDatabase/SongFolder", env.SongFolder);
                Program.GetService<SongViewParams>().Load(settings);
                Assert.True(Program.GetService<SymbolManager>().LoadFromFile(TestEnvironment.Shipped("SymbolLibrary2.ssl")));
                var song = new SongData(Program.GetService<SongViewParams>()) { Lyrics = "Amazing grace\nhow sweet the sound\nthat saved a wretch" };
                song.AddChord(new Chord { Symbol = "maj", Position = 0 }, false);
                var ui = Program.GetService<SongUiManager>();
                ui.OpenSong(song);
                ui.SetPaper(paper, new SizeF(827, 1169));
                var editor = Program.GetService<SongViewEditor>();
                using (var bitmap = new Bitmap(827, 1169))
                using (Graphics g = Graphics.FromImage(bitmap))
                    editor.DrawPanel(g);
                List<RectangleF> lines = Field<List<PageInfo>>(editor, "songPagesInfo")[0].LinesRegion;
                Point RightOf(int line) => new Point((int)lines[line].Right - 5, (int)(lines[line].Top + lines[line].Height / 2));

                RectangleF hit = Field<List<ChordDrawingInformation>>(editor, "chordDrawingInformations").Single().Location;
                Point chord = new Point((int)(hit.X + hit.Width / 2), (int)(hit.Y + hit.Height / 2));
                editor.MouseMove(paper, At(MouseButtons.None, chord));
                // Escape closes the chord's menu: a click on the paper inserts the palette's chord again.
                Chord palette = ui.CurAccord;
                editor.RightMouseDown(paper, At(MouseButtons.Right, chord));
                editor.RightMouseUp(paper, At(MouseButtons.Right, chord));
                Field<ContextMenuStrip>(editor, "popUpMenuAction").Close(ToolStripDropDownCloseReason.Keyboard);
                Assert.Same(palette, ui.CurAccord);

                // Right press and release on the chord gives Delete; the mouse then crosses "grace".
                editor.RightMouseDown(paper, At(MouseButtons.Right, chord));
                editor.RightMouseUp(paper, At(MouseButtons.Right, chord));
                editor.MouseMove(paper, At(MouseButtons.None, new Point((int)lines[0].X + 60, (int)lines[0].Bottom - 5)));
                Choose(editor, "&Delete");
                Assert.Empty(song.Chords);

                // A marker dragged down over three lines; the mouse then moves on to the menu.
                editor.MouseMove(paper, At(MouseButtons.None, RightOf(0)));
                editor.LeftMouseDown(paper, At(MouseButtons.Left, RightOf(0)));
                editor.MouseMove(paper, At(MouseButtons.Left, RightOf(2)));
                editor.LeftMouseUp(paper, At(MouseButtons.Left, RightOf(2)));
                editor.MouseMove(paper, At(MouseButtons.None, RightOf(2) + new Size(10, 0)));
                Choose(editor, "x2");
                MultiSymbol marker = song.MultiSymbols.Single();
                Assert.Equal(new[] { 0, 2, 2 }, new[] { marker.StartLine, marker.EndLine, marker.Value });
            }
        }

        [Fact]
        public void ThePaperIsCentredAgainWhenTheZoomChangesItsWidth()
        {
            using (var env = new TestEnvironment())
            {
                File.WriteAllText(Path.Combine(env.Config.AppFolder, "config.xml"), "<Settings><General><StartUpPage>False</StartUpPage></General>" +
                    "<SongDatabase><SongFolder>" + env.SongFolder + "</SongFolder></SongDatabase></Settings>");
                Program.BuildServices(env.Config);
                MainForm form = Program.CreateMainForm("");
                T Get<T>(string name) => (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                Get<Timer>("timerSharewareRemind").Enabled = false;
                form.Show();
                Panel paper = Get<Panel>("pnlPaper"), template = Get<Panel>("pnlTemplate");
                foreach (string zoom in new[] { "50%", "100%" })
                {
                    Get<ToolStripComboBox>("toolZoom").SelectedItem = zoom;
                    paper.Refresh();
                    Assert.Equal(template.Width > paper.Width + 30 ? (template.Width - paper.Width) / 2 : 30, paper.Left);
                }
                form.Close();
                form.Dispose();
            }
        }
    }
}
