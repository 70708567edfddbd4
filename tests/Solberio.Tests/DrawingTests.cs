/*
 * Tests that draw songs onto bitmaps with DrawSong.DrawAllPages and the shipped symbol library,
 * then inspect both the pixels and the geometry that drawing returns. Draw gathers the page list,
 * the chord hit areas and the line height. Pixels counts colour-matched pixels in a region: purple
 * is treated as chord ink, dark pixels as lyrics or marker ink, and the sheet tag's colours are
 * checked as well. The returned geometry is also fed back into ChordPositionByCursor, LineByCursor
 * and PageByChordPosition, which must map points inside the drawn areas back to the same chord
 * position, line or page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Song.Model;
using SongDatabase.Services;
using SongDrawing;
using SongDrawing.ElementPaint;
using SongDrawing.PageInformation;
using Xunit;

namespace Solberio.Tests
{
    public class DrawingTests
    {
        /// <summary>
        /// Paper size passed to DrawAllPages for every sheet.
        /// </summary>
        static readonly SizeF Paper = new SizeF(827, 1169);
        /// <summary>
        /// The layout leaves a 40-pixel margin on every side: 40 + 747 + 40 = 827 and 40 + 1089 +
        /// 40 = 1169.
        /// </summary>
        static readonly RectangleF Layout = new RectangleF(40, 40, 747, 1089);

        static SymbolManager Symbols()
        {
            var symbols = new SymbolManager();
            // The symbol file is loaded from the shipped copy on each call. A failed load stops
            // the test here, before any drawing.
            Assert.True(symbols.LoadFromFile(TestEnvironment.Shipped("SymbolLibrary2.ssl")));
            return symbols;
        }

        static SongData Song(string lyrics)
        {
            // Fixed title and credits on default view parameters, so only the lyrics and the
            // chords differ between tests.
            var song = new SongData(new SongViewParams(), "Amazing Grace", "Artist", "Writer", "Composer", "Hymn");
            song.Lyrics = lyrics;
            return song;
        }

        static void AddChord(SongData song, eNote note, string symbol, int position)
        {
            // The bass equals the root, so no separate bass note is involved.
            song.AddChord(new Chord { Note = note, Bass = note, Symbol = symbol, Position = position }, false);
        }

        static SizeF Draw(Bitmap bitmap, SongData song, DrawPrms drawPrms, bool isShareware, out List<PageInfo> pages, out List<ChordDrawingInformation> hits, out float lineHeight)
        {
            // Hits starts empty and lineHeight starts at zero on every call, so a second draw
            // returns only its own results. The bitmap itself is not cleared.
            hits = new List<ChordDrawingInformation>();
            lineHeight = 0;
            using (Graphics g = Graphics.FromImage(bitmap))
                return DrawSong.DrawAllPages(g, drawPrms, song, Symbols(), Paper, Layout, hits, out pages, ref lineHeight, isShareware);
        }

        static int Pixels(Bitmap bitmap, RectangleF area, Func<Color, bool> test)
        {
            // The area is rounded and then clipped to the bitmap. For example, (820, 0, 20, 10) on
            // an 827-wide bitmap counts only columns 820 to 826.
            Rectangle r = Rectangle.Intersect(Rectangle.Round(area), new Rectangle(0, 0, bitmap.Width, bitmap.Height));
            int n = 0;
            for (int x = r.Left; x < r.Right; x++)
                for (int y = r.Top; y < r.Bottom; y++)
                    if (test(bitmap.GetPixel(x, y))) n++;
            return n;
        }

        /// <summary>
        /// Red and blue must each exceed green by more than 60. For example, (200, 50, 200) passes,
        /// while grey (100, 100, 100) and pure red (255, 0, 0) fail.
        /// </summary>
        static bool Purple(Color c) => c.R > c.G + 60 && c.B > c.G + 60;

        [Theory]
        [InlineData(eLyricsWritingSystem.LeftToRight, true)]
        [InlineData(eLyricsWritingSystem.RightToLeft, false)]
        public void DrawAllPagesDrawsChordsOverTheirCharactersWithMarkerAndSheetTag(eLyricsWritingSystem writingSystem, bool chordsOver)
        {
            // Five lines, the fourth of them empty. "grace" is wrapped in the F sheet tag.
            SongData song = Song("Amazing <F>grace<\\F> how sweet\nthe sound that saved\na wretch like me\n\nI once was lost");
            song.WritingSystem = writingSystem;
            // Drawing chords over the lyrics is switched on only for the left-to-right case.
            song.SongViewParams.DrawChordsOverLyrics = chordsOver;
            song.SheetTagManager.Add(new SheetTagFormat("F", "DejaVu Sans", "Bold", 18, Color.Red, Color.Yellow, true));
            int[] lineOf = { 0, 1, 2 };
            int[] positions = { 2, song.Lyrics.IndexOf("sound"), song.Lyrics.IndexOf("wretch") + 2 };
            AddChord(song, eNote.C, "maj", positions[0]);
            AddChord(song, eNote.G, "7", positions[1]);
            AddChord(song, eNote.A, "m", positions[2]);
            Assert.True(song.AddMultiSymbol(2, 0, 2));

            using (var bitmap = new Bitmap(827, 1169))
            {
                // A scale of 1 keeps the returned rectangles in the bitmap's pixels, so they can
                // be sampled directly.
                Draw(bitmap, song, new DrawPrms(1, false), false, out var pages, out var hits, out float lineHeight);
                Assert.Single(pages);
                Assert.Equal(5, pages[0].LinesRegion.Count);
                Assert.True(lineHeight > 0);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    for (int i = 0; i < positions.Length; i++)
                    {
                        RectangleF hit = hits.Single(h => h.Chord.Position == positions[i]).Location;
                        // A point just inside the hit's left edge at its vertical middle must map
                        // back to the same chord position and line.
                        Point inHit = new Point((int)hit.Left + 1, (int)(hit.Top + hit.Height / 2));
                        Assert.Equal(positions[i], DrawSong.ChordPositionByCursor(g, inHit, song, lineHeight, pages));
                        Assert.Equal(lineOf[i], DrawSong.LineByCursor(inHit, pages));
                        Assert.True(Pixels(bitmap, hit, Purple) > 0);
                    }
                    // The centre of each line region maps to its own index, the empty fourth line
                    // included.
                    for (int line = 0; line < 5; line++)
                    {
                        RectangleF r = pages[0].LinesRegion[line];
                        Assert.Equal(line, DrawSong.LineByCursor(new Point((int)(r.X + r.Width / 2), (int)(r.Y + r.Height / 2)), pages));
                    }
                    // The marker for the first multi-symbol must contain dark ink where its
                    // rectangle is computed.
                    RectangleF marker = MultiSymbolPaint.GetXMultiSymbolRectangle(g, new DrawPrms(1, false), song, song.MultiSymbols[0], lineHeight, pages);
                    Assert.True(Pixels(bitmap, marker, c => c.R < 100 && c.G < 100 && c.B < 100) > 0);
                }
                // The tagged passage is drawn in the tag's colours on its line.
                Assert.True(Pixels(bitmap, pages[0].LinesRegion[0], c => c.R > 200 && c.G < 60 && c.B < 60) > 0);
                Assert.True(Pixels(bitmap, pages[0].LinesRegion[0], c => c.R > 200 && c.G > 200 && c.B < 60) > 0);
            }
        }

        [Fact]
        public void RightToLeftLyricsStartAtTheRightEdgeWithTheirChords()
        {
            // Hebrew runs right to left: its first letter is drawn at the line's right end.
            SongData song = Song("\u05D0\u05D1\u05D2 <F>ab<\\F>");
            song.WritingSystem = eLyricsWritingSystem.RightToLeft;
            song.SheetTagManager.Add(new SheetTagFormat("F", "DejaVu Sans", "Bold", 18, Color.Red, Color.Yellow, true));
            AddChord(song, eNote.C, "maj", 0);
            using (var bitmap = new Bitmap(827, 1169))
            {
                Draw(bitmap, song, new DrawPrms(1, false), false, out var pages, out var hits, out float lineHeight);
                RectangleF line = pages[0].LinesRegion[0];
                // This is a 6-pixel-wide strip at the right end of the first line, where both a
                // letter and the chord at position 0 must show ink.
                RectangleF rightEnd = new RectangleF(line.Right - 6, line.Y, 6, line.Height);
                Assert.True(Pixels(bitmap, rightEnd, c => c.R < 100 && c.G < 100 && c.B < 100) > 0);
                Assert.True(Pixels(bitmap, rightEnd, Purple) > 0);
                RectangleF hit = hits.Single().Location;
                Assert.True(Pixels(bitmap, hit, Purple) > 0);
                using (Graphics g = Graphics.FromImage(bitmap))
                    Assert.Equal(0, DrawSong.ChordPositionByCursor(g, new Point((int)line.Right - 2, (int)(hit.Top + hit.Height / 2)), song, lineHeight, pages));
            }
        }

        [Fact]
        public void LongSongFlowsOverPagesAndTwoColumnsHoldMoreLines()
        {
            SongData song = Song(string.Join("\n", Enumerable.Range(0, 80).Select(i => "line number " + i)));
            int late = song.Lyrics.IndexOf("line number 70") + 5;
            AddChord(song, eNote.D, "m", late);
            // Only the returned geometry is inspected here, so a 1×1 bitmap is enough as the
            // drawing surface.
            using (var bitmap = new Bitmap(1, 1))
            {
                SizeF oneColumn = Draw(bitmap, song, new DrawPrms(1, false), false, out var pages, out var hits, out float lineHeight);
                Assert.True(pages.Count > 1);
                Assert.True(oneColumn.Height > 2 * Paper.Height);
                for (int p = 0; p < pages.Count; p++)
                {
                    Assert.Equal(song.Lyrics.Split('\n').Take(pages[p].StartingLine).Sum(l => l.Length + 1), pages[p].StartingPos);
                    Assert.All(pages[p].LinesRegion, r => Assert.True(r.Bottom <= pages[p].SongBounds.StartingRect.Bottom));
                    if (p > 0)
                        Assert.Equal(pages[p - 1].StartingLine + pages[p - 1].LinesRegion.Count, pages[p].StartingLine);
                }
                // All 80 lines are laid out exactly once across the pages.
                Assert.Equal(80, pages.Sum(p => p.LinesRegion.Count));
                RectangleF hit = hits.Single().Location;
                // The late chord lands on a page other than the first.
                Assert.NotEqual(0, PageInfo.PageByChordPosition(pages, late));
                using (Graphics g = Graphics.FromImage(bitmap))
                    Assert.Equal(late, DrawSong.ChordPositionByCursor(g, new Point((int)hit.Left + 1, (int)(hit.Top + hit.Height / 2)), song, lineHeight, pages));

                int linesOnFirstSheet = pages[0].LinesRegion.Count;
                // In two-column mode, page 1 sits to the right of page 0, the two together hold
                // more lines than the first single-column sheet, and the total height shrinks.
                song.SongViewParams.HasDoublePages = true;
                SizeF twoColumns = Draw(bitmap, song, new DrawPrms(1, false), false, out pages, out hits, out lineHeight);
                Assert.True(pages[0].LinesRegion.Count + pages[1].LinesRegion.Count > linesOnFirstSheet);
                Assert.True(pages[1].SongBounds.StartingRect.Left > pages[0].SongBounds.StartingRect.Right);
                Assert.True(twoColumns.Height < oneColumn.Height);
            }
        }

        [Fact]
        public void GuitarChordIsDrawnAsDiagramInATallerLine()
        {
            SongData song = Song("first line\nsecond\nthird line");
            // The taller guitar line is expected on the third line, where the diagram chord sits,
            // compared with the second line.
            song.SongViewParams.GuitarLineHeight = 60;
            int last = song.Lyrics.Length - 1;
            song.AddChord(new Chord { Note = eNote.D, Bass = eNote.D, Symbol = "maj", Position = last, ChordDisplayType = eChordDisplayType.GuitarChord }, false);
            using (var bitmap = new Bitmap(827, 1169))
            {
                Draw(bitmap, song, new DrawPrms(1, false), false, out var pages, out var hits, out float lineHeight);
                List<RectangleF> lines = pages[0].LinesRegion;
                Assert.True(lines[2].Height >= lines[1].Height + 60);
                RectangleF hit = hits.Single().Location;
                Assert.True(hit.Height > 60);
                Assert.True(Pixels(bitmap, hit, c => c.R < 100 && c.G < 100 && c.B < 100) > 0);
                // Purple ink is expected in the lowest 20 pixels of the hit area, in addition to
                // the dark diagram ink above it.
                Assert.True(Pixels(bitmap, new RectangleF(hit.X, hit.Bottom - 20, hit.Width, 20), Purple) > 0);
                using (Graphics g = Graphics.FromImage(bitmap))
                    Assert.Equal(last, DrawSong.ChordPositionByCursor(g, new Point((int)hit.Left + 4, (int)hit.Bottom - 5), song, lineHeight, pages));
            }
        }

        [Fact]
        public void HiddenChordsGiveNoHitAreasAndNoChordInk()
        {
            SongData song = Song("the sound that saved");
            AddChord(song, eNote.G, "maj", 4);
            using (var bitmap = new Bitmap(827, 1169))
            {
                // With the second DrawPrms argument set to true, no hit areas are recorded and no
                // purple ink appears on the line.
                Draw(bitmap, song, new DrawPrms(1, true), false, out var pages, out var hits, out float lineHeight);
                Assert.Empty(hits);
                Assert.Equal(0, Pixels(bitmap, pages[0].LinesRegion[0], Purple));
            }
        }

        [Fact]
        public void UnlicensedSheetsAlwaysCarryTheFooter()
        {
            SongData song = Song("the sound that saved");
            // The footer is turned off in the view parameters. The checked area is the bottom 30
            // pixels of the layout, y from 1099 to 1129.
            song.SongViewParams.FooterVisible = false;
            RectangleF footerArea = new RectangleF(Layout.X, Layout.Bottom - 30, Layout.Width, 30);
            Func<Color, bool> ink = c => c.R < 128;
            using (var bitmap = new Bitmap(827, 1169))
            {
                Draw(bitmap, song, new DrawPrms(1, false), false, out var pages, out var hits, out float lineHeight);
                // When the last argument is false, the footer area stays free of ink.
                Assert.Equal(0, Pixels(bitmap, footerArea, ink));
                // The same bitmap is redrawn with the last argument true. The first pass left this
                // area blank, so any ink found there comes from this pass despite FooterVisible
                // being false.
                Draw(bitmap, song, new DrawPrms(1, false), true, out pages, out hits, out lineHeight);
                Assert.True(Pixels(bitmap, footerArea, ink) > 0);
            }
        }
    }
}
