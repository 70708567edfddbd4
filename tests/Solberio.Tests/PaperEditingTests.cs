/*
 * These tests edit a song on the paper through the editor's own mouse handlers and context menus,
 * and check that the main window re-centres the paper after a zoom. Open puts a filling panel on a
 * shown form, builds the services, opens a three-line song with one chord at position 0, sets the
 * paper and paints once. Points come from the line rectangles the last paint stored in the
 * editor's private songPagesInfo. Because the handlers hit-test that layout, a test calls Paint
 * again after any change that moves text or chords.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Solberio.Forms;
using Song.Model;
using SongDatabase.Services;
using SongDrawing.ElementPaint;
using SongDrawing.PageInformation;
using Xunit;

namespace Solberio.Tests
{
    /// <summary>Editing on the paper as a user does it: chords and markers by mouse and menu, and the paper after a zoom.</summary>
    public class PaperEditingTests
    {
        /// <summary>
        /// The click count is 0 when no button is held and 1 otherwise. The wheel delta is always
        /// 0.
        /// </summary>
        static MouseEventArgs At(MouseButtons button, Point p) => new MouseEventArgs(button, button == MouseButtons.None ? 0 : 1, p.X, p.Y, 0);

        /// <summary>Lays the paper out as its paint does: the mouse handlers hit-test what the last paint laid out.</summary>
        internal static void Paint(SongViewEditor editor)
        {
            // The bitmap has the same 827 by 1169 size as the paper passed to SetPaper.
            using (var bitmap = new Bitmap(827, 1169))
            using (Graphics g = Graphics.FromImage(bitmap))
                editor.DrawPanel(g);
        }

        /// <summary>A shown paper with a song whose chord C stands at its start, painted once.</summary>
        internal static SongViewEditor Open(TestEnvironment env, Form form, out Panel paper, out SongData song)
        {
            paper = new Panel { Dock = DockStyle.Fill };
            form.Controls.Add(paper);
            form.Show();
            env.Services();
            // The song uses the shared default SongViewParams. The chord's note is left at its
            // default, which the asserts read as C, so the chord formats as "Cmaj@0".
            song = new SongData(Program.GetService<SongViewParams>()) { Lyrics = "Amazing grace\nhow sweet the sound\nthat saved a wretch" };
            song.AddChord(new Chord { Symbol = "maj", Position = 0 }, false);
            var ui = Program.GetService<SongUiManager>();
            ui.OpenSong(song);
            ui.SetPaper(paper, new SizeF(827, 1169));
            var editor = Program.GetService<SongViewEditor>();
            Paint(editor);
            return editor;
        }

        /// <summary>
        /// Formats each chord in order as note, symbol, "@" and character position, for example
        /// "Cmaj@0".
        /// </summary>
        static string[] Chords(SongData song) => song.GetChordsInOrder().Select(c => c.Note + c.Symbol + "@" + c.Position).ToArray();

        /// <summary>
        /// The line rectangles of the first page, as laid out by the last paint.
        /// </summary>
        static List<RectangleF> Lines(SongViewEditor editor) => TestEnvironment.Field<List<PageInfo>>(editor, "songPagesInfo")[0].LinesRegion;

        /// <summary>A point over the first character of the line's lyrics.</summary>
        static Point LineStart(SongViewEditor editor, int line)
        {
            RectangleF r = Lines(editor)[line];
            // The point is 2 pixels inside the line's left edge and 5 pixels above its bottom.
            return new Point((int)r.X + 2, (int)r.Bottom - 5);
        }

        [Fact]
        public void ALeftClickOnALyricAddsThePalettesChordThere()
        {
            using (var env = new TestEnvironment())
            using (var form = new Form { ClientSize = new Size(900, 700) })
            {
                SongViewEditor editor = Open(env, form, out Panel paper, out SongData song);
                Chord palette = Program.GetService<SongUiManager>().CurAccord;
                palette.Note = eNote.E;
                palette.Symbol = "m7";

                // The move comes before the press, so that the editor knows what lies under the
                // mouse.
                editor.MouseMove(paper, At(MouseButtons.None, LineStart(editor, 1)));
                editor.LeftMouseDown(paper, At(MouseButtons.Left, LineStart(editor, 1)));
                editor.LeftMouseUp(paper, At(MouseButtons.Left, LineStart(editor, 1)));
                Assert.Equal(new[] { "Cmaj@0", "Em7@14" }, Chords(song));
                // The added chord is a separate object from the palette chord, so later palette
                // changes do not alter it.
                Assert.NotSame(palette, song.GetChordFromPosition(14));
            }
        }

        [Fact]
        public void AChordRightDraggedToALyricIsMovedOrCopiedThere()
        {
            using (var env = new TestEnvironment())
            using (var form = new Form { ClientSize = new Size(900, 700) })
            {
                SongViewEditor editor = Open(env, form, out Panel paper, out SongData song);
                void Drag(int fromLine, int toLine, string item)
                {
                    editor.MouseMove(paper, At(MouseButtons.None, LineStart(editor, fromLine)));
                    editor.RightMouseDown(paper, At(MouseButtons.Right, LineStart(editor, fromLine)));
                    editor.MouseMove(paper, At(MouseButtons.Right, LineStart(editor, toLine)));
                    editor.RightMouseUp(paper, At(MouseButtons.Right, LineStart(editor, toLine)));
                    // Drag chooses the given menu item after the release. It then paints again, so
                    // the next drag hit-tests the moved chord.
                    TestEnvironment.Choose(editor, item);
                    Paint(editor);
                }

                Drag(0, 1, "&Move");
                Assert.Equal(new[] { "Cmaj@14" }, Chords(song));
                Drag(1, 2, "&Copy");
                Assert.Equal(new[] { "Cmaj@14", "Cmaj@34" }, Chords(song));
            }
        }

        [Fact]
        public void EscapeOrMovesOnTheWayToTheOpenMenuLeaveTheChordAndTheLinesItActsOn()
        {
            using (var env = new TestEnvironment())
            using (var form = new Form { ClientSize = new Size(900, 700) })
            {
                SongViewEditor editor = Open(env, form, out Panel paper, out SongData song);
                List<RectangleF> lines = Lines(editor);
                // A point 5 pixels inside the right end of a line, at half its height.
                Point RightOf(int line) => new Point((int)lines[line].Right - 5, (int)(lines[line].Top + lines[line].Height / 2));

                // The centre of the one chord's drawn rectangle.
                RectangleF hit = TestEnvironment.Field<List<ChordDrawingInformation>>(editor, "chordDrawingInformations").Single().Location;
                Point chord = new Point((int)(hit.X + hit.Width / 2), (int)(hit.Y + hit.Height / 2));
                editor.MouseMove(paper, At(MouseButtons.None, chord));
                // Escape closes the chord's menu: a click on the paper inserts the palette's chord again.
                var ui = Program.GetService<SongUiManager>();
                Chord palette = ui.CurAccord;
                editor.RightMouseDown(paper, At(MouseButtons.Right, chord));
                editor.RightMouseUp(paper, At(MouseButtons.Right, chord));
                // Closing with the Keyboard reason stands in for Escape. The palette chord stays
                // the same object, so a later left click inserts it again.
                TestEnvironment.Field<ContextMenuStrip>(editor, "popUpMenuAction").Close(ToolStripDropDownCloseReason.Keyboard);
                Assert.Same(palette, ui.CurAccord);

                // Right press and release on the chord gives Delete; the mouse then crosses "grace".
                editor.RightMouseDown(paper, At(MouseButtons.Right, chord));
                editor.RightMouseUp(paper, At(MouseButtons.Right, chord));
                // The mouse crosses "grace" before Delete is chosen. The chord is still deleted,
                // so the menu acts on the chord that was right-clicked.
                editor.MouseMove(paper, At(MouseButtons.None, new Point((int)lines[0].X + 60, (int)lines[0].Bottom - 5)));
                TestEnvironment.Choose(editor, "&Delete");
                Assert.Empty(song.Chords);

                // A marker dragged down over three lines; the mouse then moves on to the menu.
                editor.MouseMove(paper, At(MouseButtons.None, RightOf(0)));
                editor.LeftMouseDown(paper, At(MouseButtons.Left, RightOf(0)));
                editor.MouseMove(paper, At(MouseButtons.Left, RightOf(2)));
                editor.LeftMouseUp(paper, At(MouseButtons.Left, RightOf(2)));
                editor.MouseMove(paper, At(MouseButtons.None, RightOf(2) + new Size(10, 0)));
                TestEnvironment.Choose(editor, "x2");
                MultiSymbol marker = song.MultiSymbols.Single();
                Assert.Equal(new[] { 0, 2, 2 }, new[] { marker.StartLine, marker.EndLine, marker.Value });
            }
        }

        [Fact]
        public void ThePaperIsCentredAgainWhenTheZoomChangesItsWidth()
        {
            using (var env = new TestEnvironment())
            {
                MainForm form = env.StartMainForm();
                T Get<T>(string name) => TestEnvironment.Field<T>(form, name);
                Panel paper = Get<Panel>("pnlPaper"), template = Get<Panel>("pnlTemplate");
                foreach (string zoom in new[] { "50%", "100%" })
                {
                    Get<ToolStripComboBox>("toolZoom").SelectedItem = zoom;
                    paper.Refresh();
                    // When the template is wider than the paper plus 30, the paper is centred. For
                    // example, a template 900 wide and a paper 400 wide give a Left of 250; a
                    // template 420 wide gives the minimum of 30.
                    Assert.Equal(template.Width > paper.Width + 30 ? (template.Width - paper.Width) / 2 : 30, paper.Left);
                }
                form.Close();
                form.Dispose();
            }
        }
    }
}
