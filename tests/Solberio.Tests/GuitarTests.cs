using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using nsSongData;
using Solberio.Forms;
using Song.Model;
using SongDatabase.Services;
using Xunit;

namespace Solberio.Tests
{
    /// <summary>Guitar diagrams of chords on the paper and the guitar chord editor, with the shipped shapes.</summary>
    public class GuitarTests
    {
        static int[] Strings(BaseChord chord) =>
            Enum.GetValues(typeof(GuitarString)).Cast<GuitarString>().Select(s => chord.GuitarStrings[s]).ToArray();

        static int[] Shape(int variation) =>
            Strings(MainForm.guitarChordManager.GetGuitarChord(new Chord { Symbol = "maj" }, variation));

        /// <summary>
        /// A song whose one C chord is under the editor's mouse, on a shown paper, with the shapes shipped into the
        /// application folder loaded as MainForm loads them.
        /// </summary>
        static SongViewEditor Start(TestEnvironment env, Panel paper, out SongData song)
        {
            env.Services();
            MainForm.guitarChordManager.Load(Path.Combine(env.Config.AppFolder, "GuitarChords.xml"));

            song = new SongData(Program.GetService<SongViewParams>()) { Lyrics = "Amazing grace" };
            song.AddChord(new Chord { Note = eNote.C, Bass = eNote.C, Symbol = "maj", Position = 0 }, false);
            var ui = Program.GetService<SongUiManager>();
            ui.OpenSong(song);
            ui.SetPaper(paper, new SizeF(827, 1169));
            ui.CurAccord.Position = 0;
            return Program.GetService<SongViewEditor>();
        }

        /// <summary>Right-press and release on the chord, then the item of its menu.</summary>
        static void Choose(SongViewEditor editor, Panel paper, string item)
        {
            var e = new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0);
            editor.RightMouseDown(paper, e);
            editor.RightMouseUp(paper, e);
            TestEnvironment.Choose(editor, item);
        }

        /// <summary>
        /// Draws the paper and finds the longest vertical run of dark ink (a diagram's strings; the lyrics' letters are
        /// short), where it ends, and the lowest dark row (the lyrics).
        /// </summary>
        static (int Run, int RunBottom, int LowestInk) Ink(SongViewEditor editor)
        {
            using (var bitmap = new Bitmap(827, 1169))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    editor.DrawPanel(g);
                }
                var ink = (Run: 0, RunBottom: 0, LowestInk: 0);
                for (int x = 0; x < bitmap.Width; x++)
                    for (int y = 0, run = 0; y < bitmap.Height; y++)
                    {
                        Color c = bitmap.GetPixel(x, y);
                        run = c.R < 100 && c.G < 100 && c.B < 100 ? run + 1 : 0;
                        if (run > ink.Run) ink = (run, y, ink.LowestInk);
                        if (run > 0) ink.LowestInk = Math.Max(ink.LowestInk, y);
                    }
                return ink;
            }
        }

        [Fact]
        public void ChordSwitchesToItsDiagramDrawnAboveTheLineTakesShapeTwoAndSwitchesBack()
        {
            using (var env = new TestEnvironment())
            using (var form = new Form { ClientSize = new Size(900, 700) })
            {
                var paper = new Panel { Dock = DockStyle.Fill };
                form.Controls.Add(paper);
                form.Show();
                SongViewEditor editor = Start(env, paper, out SongData song);
                Chord palette = Program.GetService<SongUiManager>().CurAccord;
                Assert.True(Ink(editor).Run < 30);

                Choose(editor, paper, "&Guitar diagram");
                Chord chord = song.GetChordFromPosition(0);
                Assert.Equal(eChordDisplayType.GuitarChord, chord.ChordDisplayType);
                Assert.Equal(new[] { -1, 3, 2, 0, 1, 0 }, Strings(chord));
                var ink = Ink(editor);
                Assert.True(ink.Run >= 0.8 * song.SongViewParams.GuitarLineHeight);
                Assert.True(ink.LowestInk > ink.RunBottom + 5);

                song.IsFileDirty = false; // as after a save
                Choose(editor, paper, "2");
                Assert.Equal(new[] { -1, 1, 3, 3, 3, 1 }, Strings(chord));
                Assert.Equal(3, chord.GuitarPosition);
                Assert.True(song.IsFileDirty);
                // The menu is done: a click on the paper inserts the palette's chord again.
                Assert.Same(palette, Program.GetService<SongUiManager>().CurAccord);

                Choose(editor, paper, "Chord &name");
                Assert.Equal(eChordDisplayType.SimpleChord, chord.ChordDisplayType);
                Assert.True(Ink(editor).Run < 30);
            }
        }

        /// <summary>
        /// Opens the guitar chord editor from the chord's menu; once it shows, changes its shape, does what else is
        /// given and presses the button.
        /// </summary>
        static void Edit(SongViewEditor editor, Panel paper, int highString, string button, Action<Form> more = null)
        {
            using (new TestEnvironment.Dialogs(dialog =>
            {
                ((CustomizeGuitarChordForm)dialog).GuitarChordItem.GuitarStrings[GuitarString.e2] = highString;
                more?.Invoke(dialog);
                TestEnvironment.Find<Button>(dialog, button).PerformClick();
            }))
                Choose(editor, paper, "&Edit guitar chord...");
        }

        /// <summary>Moves the mouse onto the string at the fret (0: above the nut) of the editor's drawn diagram and clicks there.</summary>
        static void Click(Form dialog, GuitarString guitarString, int fret)
        {
            Control panel = TestEnvironment.Find<Control>(dialog, "pnlDraw");
            panel.Refresh();
            PointF start = TestEnvironment.Field<PointF>(dialog, "StartingPoint");
            int fretHeight = TestEnvironment.Field<SongViewParams>(dialog, "sv").GuitarLineHeight / 5;
            var e = new MouseEventArgs(MouseButtons.Left, 1, (int)start.X + 4 * fretHeight / 5 * (int)guitarString,
                (int)start.Y + fretHeight * (fret - 1) + fretHeight / 2, 0);
            foreach (string raise in new[] { "OnMouseMove", "OnMouseClick" })
                typeof(Control).GetMethod(raise, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, new object[] { e });
        }

        [Fact]
        public void GuitarChordEditorSavesAChangedShapeOnOkAndReloadsOnCancel()
        {
            using (var env = new TestEnvironment())
            using (var form = new Form())
            {
                var paper = new Panel { Dock = DockStyle.Fill };
                form.Controls.Add(paper);
                form.Show();
                SongViewEditor editor = Start(env, paper, out SongData song);
                Chord chord = song.GetChordFromPosition(0);

                // With a barre from a to e2 on the third fret; a click above the nut begins no other barre, the next
                // click begins one on the first fret of b.
                Edit(editor, paper, 3, "btnOK", dialog =>
                {
                    TestEnvironment.Field<ToolStripButton>(dialog, "toolMpare").PerformClick();
                    Click(dialog, GuitarString.a, 3);
                    Click(dialog, GuitarString.e2, 3);
                    Click(dialog, GuitarString.a, 0);
                    Click(dialog, GuitarString.b, 1);
                });
                var saved = new GuitarChordManager();
                saved.Load(Path.Combine(env.Config.AppFolder, "GuitarChords.xml"));
                BaseChord shape = saved.GetGuitarChord(new Chord { Symbol = "maj" }, 0);
                Assert.Equal(new[] { -1, 3, 2, 0, 1, 3 }, Strings(shape));
                Assert.Equal(new object[] { 3, GuitarString.a, GuitarString.e2 }, new object[] { shape.MpareGuitarPosition, shape.MpareGuitarString[0], shape.MpareGuitarString[1] });
                Assert.Equal(new[] { -1, 3, 2, 0, 1, 3 }, Strings(chord));

                Edit(editor, paper, 5, "btnCancel");
                Assert.Equal(new[] { -1, 3, 2, 0, 1, 3 }, Shape(0));
                Assert.Equal(new[] { -1, 3, 2, 0, 1, 3 }, Strings(chord));
            }
        }
    }
}
