/*
 * Exercises the side-bar controls on a fresh TestEnvironment: each test fills Program's container
 * through Services(), or through PaperEditingTests.Open, then creates the control and drives it.
 * Protected handlers such as OnMouseDown and OnNodeMouseClick are invoked by reflection, and
 * typing is done by setting a TextBox's selection and SelectedText. The assertions then read the
 * song, the cursor chord or the database. Songs reach the editors through OpenSong, which the
 * editor tests call before creating the SongEditorControl.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Solberio.Helpers;
using Solberio.UserControls;
using Song.Model;
using SongDatabase.Services;
using Xunit;

namespace Solberio.Tests
{
    /// <summary>The side bars' controls, each made with the services of Program's container.</summary>
    public class UiTests
    {
        /// <summary>
        /// Builds a song on the container's display parameters with one chord at the given
        /// character index, and makes it SongUiManager's open song.
        /// </summary>
        static SongData OpenSong(string lyrics, int chordAt)
        {
            var song = new SongData(Program.GetService<SongViewParams>()) { Lyrics = lyrics };
            song.AddChord(new Chord { Position = chordAt }, false);
            Program.GetService<SongUiManager>().OpenSong(song);
            return song;
        }

        /// <summary>
        /// Flattens the top level of a tree into one string, joining nodes with "; " and writing a
        /// node with children as "Text: child, child", for example "Tides: Harbor Lights, Morning
        /// Rain".
        /// </summary>
        static string Tree(TreeNodeCollection nodes) =>
            string.Join("; ", nodes.Cast<TreeNode>().Select(n => n.Nodes.Count == 0 ? n.Text : n.Text + ": " + string.Join(", ", n.Nodes.Cast<TreeNode>().Select(c => c.Text))));

        /// <summary>Presses the left button over a point of a keyboard, given in keys: x counts white keys from the left, y is a fraction of the height.</summary>
        static void PressKey(Control keyboard, float whiteKeys, float height)
        {
            // PanelKeyBoard lays one octave inside a 3 px border, at most 3.5 times as wide as high.
            int w = keyboard.Width - 6, h = keyboard.Height - 6;
            // With no capping, the octave starts just inside the 3 px border.
            int left = 3;
            // A keyboard wider than 3.5 times its inner height is capped and centred; for 400 by
            // 76 the inner box is 394 by 70, the width is capped to 245, and left becomes (400 -
            // 245) / 2 = 77.
            if (w > h * 3.5f) { w = (int)(h * 3.5f); left = (keyboard.Width - w) / 2; }
            // w / 7 is integer division; for 221 by 76, w is 215 and stays uncapped (245 exceeds
            // it), so a white key is 30 px and 2.5 keys gives x = 3 + 75 = 78.
            var press = new MouseEventArgs(MouseButtons.Left, 1, left + (int)(w / 7 * whiteKeys), 3 + (int)(h * height), 0);
            // OnMouseDown is protected, so it is called by reflection; this runs the control's own
            // press handling without a real mouse message, and Refresh then repaints at once.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(keyboard, new object[] { press });
            keyboard.Refresh();
        }

        [Fact]
        public void ChoosingARootABassAndASymbolInThePaletteSetsTheCursorChord()
        {
            // The form's client area has the palette's size, and the palette fills it.
            using (var env = new TestEnvironment())
            using (var form = new Form { ClientSize = new Size(221, 714) })
            {
                env.Services();
                var palette = new ChordInputControl { Dock = DockStyle.Fill };
                form.Controls.Add(palette);
                form.Show();
                palette.Initialize();
                // The test keeps this one object and reads its fields after each press, so the
                // palette must change the cursor chord in place for the asserts to see the
                // changes.
                Chord chord = Program.GetService<SongUiManager>().CurAccord;

                // 2.5 white keys is the middle of the third white key, E, and 0.9 of the height is
                // below the black keys; pressing a root sets the bass to the same note.
                PressKey(palette.Controls.Find("pnlKeyboardRoot", true)[0], 2.5f, 0.9f);
                Assert.Equal(new[] { eNote.E, eNote.E }, new[] { chord.Note, chord.Bass });
                // Exactly 4 white keys is the boundary between F and G, and 0.3 of the height is
                // on the black key there, so only the bass changes, to F sharp.
                PressKey(palette.Controls.Find("pnlKeyboardBass", true)[0], 4f, 0.3f);
                Assert.Equal(new[] { eNote.E, eNote.Fd }, new[] { chord.Note, chord.Bass });

                var symbols = (TreeView)palette.Controls.Find("treeSymbols", true)[0];
                // Nodes.Find matches node names (keys) at any depth; selecting the node is enough
                // to set the symbol.
                symbols.SelectedNode = symbols.Nodes.Find("m7", true)[0];
                Assert.Equal("m7", chord.Symbol);
            }
        }

        /// <summary>
        /// A keyboard of the palette's size turned on its side and drawn, read 25 and 50 pixels in from
        /// the left by its top and by its bottom border: B for a black key, W for a white one, - for neither.
        /// </summary>
        static string SidewaysKeys(PanelKeyBoard.eRotate rotate)
        {
            // Size is set before Rotate in the initializer, and the bitmap then takes the
            // keyboard's width and height as they stand after both.
            using (var keyboard = new PanelKeyBoard { Size = new Size(221, 76), Rotate = rotate })
            using (var bitmap = new Bitmap(keyboard.Width, keyboard.Height))
            {
                keyboard.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
                // The four characters are, in order, the top at x 25, the top at x 50, the bottom
                // at x 25 and the bottom at x 50; brightness under 0.2 is B, exact white is W, and
                // anything else, such as border or background, is -.
                return string.Concat(new[] { new Point(25, 40), new Point(50, 40), new Point(25, 216), new Point(50, 216) }
                    .Select(p => bitmap.GetPixel(p.X, p.Y)).Select(c => c.GetBrightness() < 0.2f ? 'B' : c.ToArgb() == Color.White.ToArgb() ? 'W' : '-'));
            }
        }

        [Fact]
        public void AKeyboardOnItsSideSpansItsHeightWithTheBlackKeysOnTheSideItTurnedTo()
        {
            using (var env = new TestEnvironment())
            {
                env.Services();
                // Turned right, C is at the top and the black keys lie along the right edge; turned
                // left, C is at the bottom down to the border and the black keys lie along the left.
                Assert.Equal("WB--", SidewaysKeys(PanelKeyBoard.eRotate.eRight));
                // Turned left, the top reads black at x 25 and white at x 50, and the bottom is
                // white at both.
                Assert.Equal("BWWW", SidewaysKeys(PanelKeyBoard.eRotate.eLeft));
            }
        }

        [Fact]
        public void LibraryTreeListsFiltersGroupsAndOpensTheChosenSong()
        {
            using (var env = new TestEnvironment())
            {
                env.Services();
                var db = Program.GetService<SongDatabaseX>();
                // Each song is saved before the next CreateSong, because the asserts below go
                // through GetCurrentSong, which by then is the newest song.
                db.CreateSong("Harbor Lights", "Tides", "Ann", "Bo", "Folk");
                db.GetCurrentSong().Save();
                db.CreateSong("Morning Rain", "Tides", "Ann", "Cy", "Pop");
                db.GetCurrentSong().Save();
                db.CreateSong("Autumn", "Clouds", "Dee", "Bo", "");
                db.GetCurrentSong().Save();

                using (var tree = new SongDatabaseTreeView())
                {
                    // The first argument picks the grouping; the five strings are filters, all
                    // empty here, so every song is listed.
                    tree.UpdateList(SongDatabaseTreeView.sorting.Artist, "", "", "", "", "");
                    Assert.Equal("Clouds: Autumn; Tides: Harbor Lights, Morning Rain", Tree(tree.Nodes));
                    tree.UpdateList(SongDatabaseTreeView.sorting.Kind, "", "", "", "", "");
                    // A song with an empty kind is grouped under "(no kind)".
                    Assert.Equal("(no kind): Autumn; Folk: Harbor Lights; Pop: Morning Rain", Tree(tree.Nodes));
                    // Two filters at once: only Harbor Lights passes both; Morning Rain contains
                    // an r but fails "bo", and Autumn has no r.
                    tree.UpdateList(SongDatabaseTreeView.sorting.Title, "r", "", "", "bo", "");
                    Assert.Equal("Harbor Lights", Tree(tree.Nodes));

                    tree.UpdateList(SongDatabaseTreeView.sorting.Title, "", "", "", "", "");
                    Assert.Equal("Autumn; Harbor Lights; Morning Rain", Tree(tree.Nodes));
                    // OnNodeMouseClick is protected; a left click on the first node, Autumn in
                    // title order, makes that song the database's current song.
                    typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(tree.Nodes[0], MouseButtons.Left, 1, 0, 0) });
                    Assert.Equal("Autumn", db.GetCurrentSong().SongInformation.Title);

                    // As a selector, a group's check box checks its songs.
                    tree.IsSelector = true;
                    tree.UpdateList(SongDatabaseTreeView.sorting.Artist, "", "", "", "", "");
                    // Under artist grouping Clouds comes first, so Nodes[1] is the Tides group,
                    // and checking it checks both of its songs.
                    tree.Nodes[1].Checked = true;
                    // CheckedItems holds song ids as strings, parsed here to Guid to look up the
                    // titles.
                    Assert.Equal(new[] { "Harbor Lights", "Morning Rain" }, tree.CheckedItems.Select(id => db.GetSongTitle(new Guid(id))).OrderBy(t => t));
                    tree.CheckAllItems(true);
                    Assert.Equal(3, tree.CheckedItems.Count);
                    tree.CheckAllItems(false);
                    Assert.Empty(tree.CheckedItems);
                }
            }
        }

        [Fact]
        public void TypingInTheSongEditorMovesAChordWithItsTextAndUndoBringsBothBack()
        {
            using (var env = new TestEnvironment())
            {
                env.Services();
                // Index 6 is the w of "world".
                SongData song = OpenSong("Hello world\r\nbye", 6);
                using (var editor = new SongEditorControl())
                {
                    editor.Redraw();
                    TextBox box = editor.Controls.OfType<TextBox>().Single();
                    // Inserting four characters at the start moves the chord from 6 to 10.
                    box.Select(0, 0);
                    box.SelectedText = "Oh, ";
                    Assert.Equal("Oh, Hello world\r\nbye", song.Lyrics);
                    Assert.Equal(10, song.Chords.Single().Position);

                    // A single Undo restores both the text and the chord position, and the box
                    // shows the song's restored lyrics.
                    song.Undo();
                    Assert.Equal("Hello world\r\nbye", box.Text);
                    Assert.Equal(6, song.Chords.Single().Position);
                }
            }
        }

        [Fact]
        public void LyricsFromAFileReplaceTheLyricsAndClearTheChordsInOneUndoStep()
        {
            using (var env = new TestEnvironment())
            {
                env.Services();
                SongData song = OpenSong("Old words", 4);
                string file = Path.Combine(env.Root, "lyrics.txt");
                File.WriteAllText(file, "New words\r\nline two");

                // The file's text replaces the lyrics, all chords are dropped, and both changes
                // are recorded as one undo step.
                Program.GetService<SongUiManager>().SetLyricsFromFile(file);
                Assert.Equal("New words\r\nline two", song.Lyrics);
                Assert.Empty(song.Chords);

                song.Undo();
                Assert.Equal("Old words", song.Lyrics);
                Assert.Equal(4, song.Chords.Single().Position);
            }
        }

        [Fact]
        public void ShorterLyricsFromAFileLeaveAMarkerPastTheEndUndrawnAndThePaperRuns()
        {
            using (var env = new TestEnvironment())
            using (var form = new Form { ClientSize = new Size(900, 700) })
            {
                SongViewEditor editor = PaperEditingTests.Open(env, form, out Panel paper, out SongData song);
                Assert.True(song.AddMultiSymbol(2, 1, 2));
                string file = Path.Combine(env.Root, "lyrics.txt");
                // A single line leaves the marker's end line past the last line of the lyrics.
                File.WriteAllText(file, "New one\n");
                Program.GetService<SongUiManager>().SetLyricsFromFile(file);

                PaperEditingTests.Paint(editor);
                // Painting and moving the mouse over the paper must run without changing the
                // marker, which keeps its end line at 2.
                editor.MouseMove(paper, new MouseEventArgs(MouseButtons.None, 0, 700, 60, 0));
                Assert.Equal(2, song.MultiSymbols.Single().EndLine);
            }
        }

        [Fact]
        public void TypingBeforeTheLastCharacterMovesItsChord()
        {
            using (var env = new TestEnvironment())
            {
                env.Services();
                // The text is 17 characters long, so index 16 is its last character, the final r.
                SongData song = OpenSong("Down by the water", 16);
                using (var editor = new SongEditorControl())
                {
                    editor.Redraw();
                    TextBox box = editor.Controls.OfType<TextBox>().Single();
                    box.Select(16, 0);
                    box.SelectedText = "X";
                    Assert.Equal(17, song.Chords.Single().Position);
                }
            }
        }

        [Fact]
        public void EditsAtLineBreaksKeepARepeatMarkerOnItsLines()
        {
            using (var env = new TestEnvironment())
            {
                env.Services();
                // Lines typed under Mono end in \n alone.
                SongData song = OpenSong("first line\nsecond line\nthird line\nfourth line", 0);
                Assert.True(song.AddMultiSymbol(2, 1, 2));
                (int, int) Marker() => (song.MultiSymbols.Single().StartLine, song.MultiSymbols.Single().EndLine);
                using (var editor = new SongEditorControl())
                {
                    editor.Redraw();
                    TextBox box = editor.Controls.OfType<TextBox>().Single();
                    box.Select(10, 0);
                    box.SelectedText = "X";
                    Assert.Equal((1, 2), Marker());
                    box.Select(10, 1);
                    box.SelectedText = "";
                    Assert.Equal((1, 2), Marker());
                    // Enter at the end of the marker's first line.
                    box.Select(22, 0);
                    box.SelectedText = "\n";
                    Assert.Equal((1, 3), Marker());
                    // From the middle of its first line to the middle of its last one.
                    box.Select(14, 13);
                    box.SelectedText = "";
                    Assert.Equal("first line\nsecrd line\nfourth line", song.Lyrics);
                    Assert.Equal((1, 1), Marker());
                }
            }
        }

        [Fact]
        public void AnUnchangedLyricsBoxAfterTheLastUndoKeepsTheRedoSteps()
        {
            using (var env = new TestEnvironment())
            {
                env.Services();
                SongData song = OpenSong("", 0);
                using (var editor = new SongEditorControl())
                {
                    editor.Redraw();
                    TextBox box = editor.Controls.OfType<TextBox>().Single();
                    // Each assignment is one edit to the song, so two Undo calls bring the lyrics
                    // back to empty.
                    box.SelectedText = "a";
                    box.SelectedText = "b";
                    song.Undo();
                    song.Undo();
                    // The box's own Ctrl+Z finds nothing to undo, or tells of a change that is none.
                    box.Undo();
                    // OnTextChanged is raised by reflection with the box's text unchanged; the two
                    // Redo calls below still restore "a" and then "ab", so such an event must not
                    // be recorded as a new edit.
                    typeof(TextBox).GetMethod("OnTextChanged", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });
                    song.Redo();
                    Assert.Equal("a", song.Lyrics);
                    song.Redo();
                    Assert.Equal("ab", box.Text);
                }
            }
        }
    }
}
