/*
 * Draws chord names (root note, suffix symbols and an optional slash bass) onto a GDI+ Graphics
 * surface, either at a given point or at a position worked out from the chord's character offset
 * in the song lyrics. PaintChord finds the chord's line and x position on the page and calls
 * Paint. Paint draws the transposed root with DrawNote, passes each suffix symbol to
 * PaintChordSymbol, and finishes with a separator and the bass note. Each drawing helper takes the
 * pen position by ref, moves it right by what it drew, and returns the drawn bounds, which Paint
 * unions into one rectangle. Suffixes marked for brackets or vertical stacking are held in two
 * lists shared by ref between the helpers and drawn as a group when flushed; the lyrics font is
 * static and shared, so ConvertParams must run before anything is measured with it.
 */
using Song.Model;
using Song.Services;
using SongDatabase.Services;
using SongDrawing.PageInformation;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;

namespace SongDrawing.ElementPaint {
    public class ChordDrawingInformation {
        public RectangleF Location { get; set; }
        public Chord Chord { get; set; }
    }
    public static class ChordPaint {
        /// <summary>
        /// Shared by every call. ConvertParams disposes lyricsFont and chordsFont and replaces them
        /// when the view settings or zoom change, so a reference kept elsewhere can end up pointing
        /// at a disposed font.
        /// </summary>
        static Font lyricsFont = new Font("Arial", 10);
        static SolidBrush lyricsBrush = new SolidBrush(Color.Black);
        static Font chordsFont = new Font("Arial", 10);
        static SolidBrush chordsBrush = new SolidBrush(Color.Violet);
        /// <summary>
        /// Origin passed to MeasureString, where only the size of the result is used.
        /// </summary>
        static PointF zeroPnt = new Point(0, 0);
        /// <summary>
        /// Recreates a font only when its family, its pixel size (configured size times zoom) or,
        /// for lyrics, its style differs from the current one. Repeated calls with the same
        /// settings therefore keep the same Font objects. Null settings leave everything unchanged.
        /// </summary>
        public static void ConvertParams(SongViewParams songViewParams, DrawPrms drawPrms) {
            if (songViewParams == null) return;
            float zoom = drawPrms.Zoom;
            if (lyricsFont.FontFamily.Name != songViewParams.LyricsFontFamily || lyricsFont.Size != songViewParams.LyricsSize * zoom ||
                lyricsFont.Style != songViewParams.GetFontStyle(songViewParams.LyricsFontStyle)) {
                lyricsFont.Dispose();
                lyricsFont = new Font(songViewParams.LyricsFontFamily, songViewParams.LyricsSize * zoom, songViewParams.GetFontStyle(songViewParams.LyricsFontStyle), GraphicsUnit.Pixel);
            }
            if (chordsFont.FontFamily.Name != songViewParams.ChordsFontFamily || chordsFont.Size != songViewParams.ChordsSize * zoom) {
                chordsFont.Dispose();
                chordsFont = new Font(songViewParams.ChordsFontFamily, songViewParams.ChordsSize * zoom, GraphicsUnit.Pixel);
            }
            // Built from red, green and blue only, so lyrics are always drawn fully opaque
            // whatever alpha the setting holds.
            lyricsBrush.Color = Color.FromArgb(songViewParams.LyricsColor.R, songViewParams.LyricsColor.G, songViewParams.LyricsColor.B);
        }

        /// <summary>
        /// Returns the union of every drawn part's bounds. It returns an empty rectangle when the
        /// chord size is zero or less, or when the chord's symbol is not found. startingPos is a
        /// struct copy, so the caller's point does not move.
        /// </summary>
        public static RectangleF Paint(Graphics g, DrawPrms drawPrms, PointF startingPos, Chord chord, SymbolManager symbolManager, SongViewParams songViewParams,
            Color? speciaColor) {
            PointF ChordsStartingPos = startingPos;
            g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            if (songViewParams.ChordsSize <= 0)
                return RectangleF.Empty;
            // Passed to the helpers as the fraction of a measured text height treated as the
            // visible glyph height; the rest is split as padding above and below.
            float smallChordsPercentage = 0.75f;
            // Suffixes use a font two thirds the size of the root note; for ChordsSize 12 at zoom
            // 1 that is 8.
            float charActualHeightPersentage = 0.6666667f;
            // Horizontal centre line that every part of the chord is aligned to, 20 pixels below
            // the start scaled by zoom; at zoom 1.5 it lies 30 below.
            float MainAxis = startingPos.Y + 20 * drawPrms.Zoom;

            RectangleF totalRect = new RectangleF();
            if (chord != null) {
                List<ChordSymbol> chordSymbolsParenthesis = new List<ChordSymbol>();
                List<ChordSymbol> chordSymbolsOnlyHor = new List<ChordSymbol>();
                var chordSymbol = symbolManager.GetSymbol(chord.Symbol);
                if (chordSymbol == null) return totalRect;
                Font fontChord = new Font(songViewParams.ChordsFontFamily, songViewParams.ChordsSize * charActualHeightPersentage * drawPrms.Zoom,
                    songViewParams.GetFontStyle(songViewParams.ChordsFontStyle));
                // Only a missing special colour falls back to the configured chord colour; a given
                // colour keeps its own alpha.
                if (speciaColor == null)
                    speciaColor = songViewParams.ChordsColor;
                var brush = new SolidBrush(Color.FromArgb(speciaColor.Value.A, speciaColor.Value.R, speciaColor.Value.G, speciaColor.Value.B));
                // The root is transposed before it is named, and DrawNote advances startingPos so
                // the suffixes start right after it.
                totalRect = DrawNote(g, drawPrms, ref startingPos, MainAxis, FNote.Transport(chord.Note, chord.Transposition), songViewParams, symbolManager, brush);
                RectangleF rc;
                if (chordSymbol.Suffixes != null && chordSymbol.Suffixes.Count > 0) {
                    // PaintChordSymbol may only queue a suffix, so any groups still queued after
                    // the last suffix are flushed below.
                    foreach (var suffix in chordSymbol.Suffixes) {
                        rc = PaintChordSymbol(g, drawPrms, ref startingPos, fontChord, MainAxis, smallChordsPercentage, brush, suffix, true, ref chordSymbolsParenthesis, ref chordSymbolsOnlyHor);
                        totalRect = GeometryHelper.RectangleFBounds(totalRect, rc);
                    }
                }
                else {
                    // Without a suffix list the symbol itself is drawn, unless its text is empty
                    // or starts with "@".
                    if (chordSymbol.UserDrawSymbol.Length > 0 && chordSymbol.UserDrawSymbol.Substring(0,1) != "@") {
                        rc = PaintChordSymbol(g, drawPrms, ref startingPos, fontChord, MainAxis, smallChordsPercentage, brush, chordSymbol, true, ref chordSymbolsParenthesis, ref chordSymbolsOnlyHor);
                        totalRect = GeometryHelper.RectangleFBounds(totalRect, rc);
                    }
                }
                // Brackets are flushed before the vertical stack, so a trailing bracket group is
                // drawn to the left of a trailing stack.
                if (chordSymbolsParenthesis.Count > 0) {
                    RectangleF rc2 = PaintParenthesisChords(g, drawPrms, ref startingPos, fontChord, MainAxis, smallChordsPercentage, brush, chordSymbolsParenthesis, ref chordSymbolsParenthesis, ref chordSymbolsOnlyHor);
                    totalRect = GeometryHelper.RectangleFBounds(totalRect, rc2);
                    chordSymbolsParenthesis.Clear();
                }
                if (chordSymbolsOnlyHor.Count > 0) {
                    var rc3 = PaintHorizontalChords(g, drawPrms, ref startingPos, fontChord, MainAxis, smallChordsPercentage, brush, chordSymbolsOnlyHor, ref chordSymbolsParenthesis, ref chordSymbolsOnlyHor);
                    totalRect = GeometryHelper.RectangleFBounds(totalRect, rc3);
                    chordSymbolsOnlyHor.Clear();
                }
                // A bass different from the root adds "/" and the transposed bass note, both drawn
                // at full note size.
                if (chord.Bass != chord.Note) {
                    RectangleF rect = DrawNoteSeperator(g, drawPrms, ref startingPos, MainAxis, songViewParams, brush);
                    totalRect = GeometryHelper.RectangleFBounds(totalRect, rect);
                    RectangleF rc6 = DrawNote(g, drawPrms, ref startingPos, MainAxis, FNote.Transport(chord.Bass, chord.Transposition), songViewParams, symbolManager, brush);
                    totalRect = GeometryHelper.RectangleFBounds(totalRect, rc6);
                }
                fontChord.Dispose();
                brush.Dispose();
            }
            // The background has to lie under the text. After this first pass has measured the
            // chord, the box is filled and the chord is drawn again on top. The flag is cleared
            // for the second call so it does not recurse again, and it is set back afterwards.
            if (songViewParams.DrawChordsBackColor) {
                songViewParams.DrawChordsBackColor = false;
                // Inflate grows each side by 2, and the shift moves the box a further 2 left and
                // up. A chord at (10,10) sized 20 by 10 becomes (6,6) sized 24 by 14: a margin of
                // 4 on the left and top and none on the right and bottom.
                totalRect.Inflate(2, 2);
                totalRect.X -= 2;
                totalRect.Y -= 2;
                using (var brush = new SolidBrush(songViewParams.ChordsBackColor))
                    g.FillRectangle(brush, totalRect);

                // The second pass starts from the original point, and its bounds, without the
                // background margin, are what is returned.
                totalRect = Paint(g, drawPrms, ChordsStartingPos, chord, symbolManager, songViewParams, speciaColor);
                songViewParams.DrawChordsBackColor = true;
            }
            return totalRect;
        }
        /// <summary>
        /// Positions one chord by its character offset in the lyrics, relative to the page
        /// described by pageInfo, then draws it with Paint. Nothing is drawn when the offset lies
        /// outside the lyrics or sits on a newline.
        /// </summary>
        public static void PaintChord(Graphics g, DrawPrms drawPrms, SongData songData, float lineHeight, SymbolManager symbolManager, Chord chord, Color? specialColor,
            PageInfo pageInfo, SongViewParams songViewParams) {
            if (songData == null || songData.SongViewParams == null) return;
            g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            StringFormat format = new StringFormat(StringFormat.GenericTypographic);
            format.Trimming = StringTrimming.None;
            format.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
            // Runs before the range check so that the shared lyrics font used for measuring below
            // matches the current settings and zoom.
            ConvertParams(songViewParams, drawPrms);
            if (chord.Position < 0 || chord.Position >= songData.Lyrics.Length)
                return;
            // Searches backwards from the chord only across the text since the page start. A
            // newline on an earlier page is therefore not found, and -1 means the chord is on the
            // page's first line.
            int lineStart = songData.Lyrics.LastIndexOf('\n', chord.Position, chord.Position - pageInfo.StartingPos);
            if (lineStart == chord.Position)
                return;
            string textBefore;
            // The found newline is included in the text; when it is the only character, the chord
            // sits at the start of its line and no text precedes it.
            if (lineStart >= 0)
                textBefore = songData.Lyrics.Substring(lineStart, chord.Position - lineStart);
            else
                textBefore = songData.Lyrics.Substring(pageInfo.StartingPos, chord.Position - pageInfo.StartingPos);
            if (textBefore == "\n")
                textBefore = "";
            // The chord's line runs to the next newline, or to the end of the lyrics on the last
            // line.
            int lineEnd = songData.Lyrics.IndexOf('\n', chord.Position);
            lineEnd = lineEnd < 0 ? songData.Lyrics.Length : lineEnd;
            // The count of lines from the page start up to the chord's line gives the index used
            // for LinesRegion; GetChordsByLine takes the song line, counted from the page's first.
            string[] lines = songData.Lyrics.Substring(pageInfo.StartingPos, lineEnd - pageInfo.StartingPos).Split('\n');
            // The last split part is the chord's line. For page text "a\nb\ncd" with the chord in
            // "cd" there are 3 parts and the index is 2.
            int lineIndex = lines.Length - 1;
            bool hasGuitarChords = songData.GetChordsByLine(pageInfo.StartingLine + lineIndex).Any(ch => ch.ChordDisplayType == eChordDisplayType.GuitarChord);
            float lyricsHeight = g.MeasureString("e", lyricsFont, PointF.Empty, format).Height;
            RectangleF lineRect = pageInfo.LinesRegion[lineIndex];
            PointF chordPos = new PointF();
            SizeF lineSize = g.MeasureString(lines[lineIndex], lyricsFont, PointF.Empty, format);
            SongViewParams viewParams = songData.SongViewParams;
            // Over the lyrics, the chord sits LineSpacing below the line's top, plus
            // GuitarLineHeight when that line has guitar chords. Otherwise it goes below the
            // lyrics by their height plus ChordsSpacing. Both spacings are scaled by zoom.
            chordPos.Y = lineRect.Y + (viewParams.DrawChordsOverLyrics
                ? (viewParams.LineSpacing + (hasGuitarChords ? viewParams.GuitarLineHeight : 0)) * drawPrms.Zoom
                : lyricsHeight + viewParams.ChordsSpacing * drawPrms.Zoom);
            // In right-to-left text the line is right-aligned, so its left edge is the line's
            // right side minus the measured width, and its characters run leftwards from the right
            // side: the chord's character ends where the text before it begins.
            float lineX = songData.WritingSystem == eLyricsWritingSystem.LeftToRight ? lineRect.X : lineRect.Right - lineSize.Width;
            float textWidth = string.IsNullOrEmpty(textBefore) ? 0 : g.MeasureString(textBefore, lyricsFont, Point.Empty, format).Width;
            // Counted from the line's left edge: with a line width of 100, text before of 30 and
            // the chord's character 8 wide, the chord starts 62 to the right of that edge.
            if (songData.WritingSystem == eLyricsWritingSystem.RightToLeft)
                textWidth = lineSize.Width - textWidth - g.MeasureString(songData.Lyrics.Substring(chord.Position, 1), lyricsFont, PointF.Empty, format).Width;
            chordPos.X = lineX + textWidth;
            Paint(g, drawPrms, chordPos, chord, symbolManager, viewParams, specialColor);
            format.Dispose();
        }
        /// <summary>
        /// Draws the note on the MainAxis (in the right font). The function starts at the startingPos and the end position is returned in
        /// startingPos thus is a 'by ref' parameter
        /// </summary>
        /// <param name="g"> Graphics object</param>
        /// <param name="startingPos">Starting pos the chord is drawn from</param>
        /// <param name="MainAxis">X axis of the drawing</param>
        /// <param name="note">The note to dran</param>
        static RectangleF DrawNote(Graphics g, DrawPrms drawPrms, ref PointF startingPos, float MainAxis, eNote note, SongViewParams songViewParams, SymbolManager symbolManager,
            SolidBrush brush) {
            g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;

            float zoom = drawPrms.Zoom;
            // Returns an empty rectangle without moving startingPos when the chord size is zero or
            // less.
            if (songViewParams.ChordsSize <= 0) return RectangleF.Empty;
            Font font = new Font(songViewParams.ChordsFontFamily, songViewParams.ChordsSize * zoom, songViewParams.GetFontStyle(songViewParams.ChordsFontStyle));
            StringFormat format = new StringFormat(StringFormat.GenericTypographic);
            format.Trimming = StringTrimming.None;
            format.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
            string noteStr = FNote.NoteName(note, symbolManager);
            SizeF size = g.MeasureString(noteStr.ToString(), font, new PointF(0, 0), format);
            // The returned bounds use the size of the whole name, with any accidental measured in
            // the chord font, even where the accidental is drawn differently below.
            RectangleF rect = new RectangleF(new PointF(startingPos.X, MainAxis - size.Height / 2), size);

            // Names without a flat or sharp are drawn as one string centred on MainAxis.
            if (noteStr.IndexOf('♭') < 0 && noteStr.IndexOf('#') < 0) {
                g.DrawString(noteStr, font, brush, startingPos.X, MainAxis - size.Height / 2, format);
            }
            else {
                // From here size holds only the letters, so the accidental can be placed next to
                // them.
                size = g.MeasureString(noteStr.ToString().Replace("♭", "").Replace("#", ""), font, new PointF(0, 0), format);
                Font fontNote = null;
                string drawString = "";
                SizeF sizeString = Size.Empty;
                float fixWidthOffset = 0;
                float fixHeightOffset = 0;
                float scaleX = 1f;
                if (noteStr.IndexOf('#') >= 0) {
                    // A sharp is drawn as the musical sharp sign at 0.85 of the chord size, raised
                    // by a fifth of its height and squeezed to three quarters of its width. Its
                    // counted width is its measured width times 1.1 times 0.75, that is 0.825.
                    fontNote = new Font("Arial Unicode MS", songViewParams.ChordsSize * .85f * zoom, songViewParams.GetFontStyle(songViewParams.ChordsFontStyle));
                    drawString = char.ConvertFromUtf32(0x266F);
                    sizeString = g.MeasureString(drawString, fontNote, new PointF(0, 0), format);
                    fixWidthOffset = 0f;
                    fixHeightOffset = sizeString.Height * 0.2f;
                    scaleX = 0.75f;
                    sizeString.Width *= 1.1f * scaleX;
                }
                else if (noteStr.IndexOf('♭') >= 0) {
                    // A flat is drawn at 0.7 of the chord size, moved left by a fifth of its width
                    // and squeezed to 0.9 of its width. It counts for only 0.45 of its measured
                    // width, so the following text moves in close to it.
                    fontNote = new Font("Arial Unicode MS", songViewParams.ChordsSize * .7f * zoom, songViewParams.GetFontStyle(songViewParams.ChordsFontStyle));
                    drawString = char.ConvertFromUtf32(0x266D);
                    sizeString = g.MeasureString(drawString, fontNote, new PointF(0, 0), format);
                    fixWidthOffset = -sizeString.Width * 0.2f;
                    fixHeightOffset = sizeString.Height * .05f; ;
                    scaleX = .9f;
                    sizeString.Width *= .5f * scaleX;
                }
                // True when the accidental comes after the first character; the letters are then
                // drawn first and the accidental is placed after their width.
                bool isMultipleSyms = noteStr.IndexOfAny(new char[] { '♭', '#' }) > 0;
                if (isMultipleSyms) {
                    g.DrawString(noteStr.ToString().Replace("♭", "").Replace("#", ""), font, brush, startingPos.X, MainAxis - size.Height / 2, format);
                }

                // ScaleTransform also scales the x coordinate, so the x position is divided by
                // scaleX to land where intended, and the transform is undone straight after.
                g.ScaleTransform(scaleX, 1);
                g.DrawString(drawString, fontNote, brush, (startingPos.X + (isMultipleSyms ? size.Width : 0) + fixWidthOffset) / scaleX, MainAxis - fontNote.Height * .5f - fixHeightOffset, format);
                g.ScaleTransform(1 / scaleX, 1);
                // With the accidental at the front, the letters follow it, offset by its counted
                // width.
                if (!isMultipleSyms) {
                    g.DrawString(noteStr.ToString().Replace("♭", "").Replace("#", ""), font, brush, startingPos.X + sizeString.Width
                        , MainAxis - size.Height / 2, format);
                }
                // The pen advances by the width of the letters plus the counted width of the
                // accidental.
                size.Width += sizeString.Width;
                fontNote.Dispose();
            }
            font.Dispose();
            format.Dispose();
            startingPos.X += size.Width;
            return rect;
        }
        /// <summary>
        /// Draws a "/" at full chord size centred on MainAxis and advances startingPos by its
        /// width; nothing is drawn when the chord size is zero or less.
        /// </summary>
        static RectangleF DrawNoteSeperator(Graphics g, DrawPrms drawPrms, ref PointF startingPos, float MainAxis, SongViewParams songViewParams, SolidBrush brush) {
            g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;

            string noteSeperator = "/";
            if (songViewParams.ChordsSize <= 0) return RectangleF.Empty;
            Font font = new Font(songViewParams.ChordsFontFamily, songViewParams.ChordsSize * drawPrms.Zoom, songViewParams.GetFontStyle(songViewParams.ChordsFontStyle));
            StringFormat format = new StringFormat(StringFormat.GenericTypographic);
            format.Trimming = StringTrimming.None;
            format.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
            SizeF size = g.MeasureString(noteSeperator.ToString(), font, new PointF(0, 0), format);
            RectangleF rect = new RectangleF(new PointF(startingPos.X, MainAxis - size.Height / 2), size);

            g.DrawString(noteSeperator, font, brush, startingPos.X, MainAxis - size.Height / 2, format);
            font.Dispose();
            format.Dispose();
            startingPos.X += size.Width;
            return rect;
        }

        /// <summary>
        /// A symbol marked for brackets or vertical stacking is only queued, and an empty rect is
        /// returned, or a vertical one returns the bracket group it flushed. A queue is flushed and
        /// drawn when the next symbol does not belong to it.
        /// bMindParenthesis is false inside brackets so the symbols there are not queued again.
        /// </summary>
        static RectangleF PaintChordSymbol(Graphics g, DrawPrms drawPrms, ref PointF startingPos, Font fontChord, float MainAxis, float charActualHeightPersentage,
            Brush brush, ChordSymbol cs, bool bMindParenthesis, ref List<ChordSymbol> chordSymbolsParenthesis, ref List<ChordSymbol> chordSymbolsOnlyHor) {
            // do we paint the vorSymbolsParenthesis ?
            g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            // Holds the bounds of any queue flushed by this call, merged into the result so the
            // caller sees them.
            RectangleF prc = new RectangleF();

            // Inside brackets the flag is false, so neither branch runs and the bracket list is
            // left untouched.
            if (chordSymbolsParenthesis.Count > 0 && !cs.UserBracket && bMindParenthesis) {
                prc = PaintParenthesisChords(g, drawPrms, ref startingPos, fontChord, MainAxis, charActualHeightPersentage, brush, chordSymbolsParenthesis, ref chordSymbolsParenthesis, ref chordSymbolsOnlyHor);
                chordSymbolsParenthesis.Clear();
            }
            else if (cs.UserBracket && bMindParenthesis) {
                chordSymbolsParenthesis.Add(cs);
                return new RectangleF();
            }

            // The vertical queue is checked for every symbol, inside brackets too, so a stack
            // within a bracket group is flushed there.
            if (chordSymbolsOnlyHor.Count > 0 && !cs.UserDrawVertical) {
                prc = PaintHorizontalChords(g, drawPrms, ref startingPos, fontChord, MainAxis, charActualHeightPersentage, brush, chordSymbolsOnlyHor, ref chordSymbolsParenthesis, ref chordSymbolsOnlyHor);
                chordSymbolsOnlyHor.Clear();
            }
            else if (cs.UserDrawVertical) {
                chordSymbolsOnlyHor.Add(cs);
                return prc;
            }

            StringFormat format = new StringFormat(StringFormat.GenericTypographic);
            format.Trimming = StringTrimming.None;
            format.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
            RectangleF rect = new RectangleF();
            rect.X = startingPos.X;
            SizeF size = g.MeasureString(cs.UserDrawSymbol, fontChord, zeroPnt, format);
            rect.Width = size.Width;
            rect.Height = size.Height * charActualHeightPersentage;
            // Example: a measured height of 20 with the 0.75 fraction gives a glyph height of 15
            // and padding of 2.5 above and below.
            float fairyPointForFonts = (size.Height - rect.Height) / 2;
            // A positive UserDrawPosition puts the glyph box's bottom on MainAxis, zero centres
            // it, and a negative one puts its top 5 above the axis in that example. The next line
            // shifts everything up by the top padding, so the glyph box, not the text box, is what
            // gets placed.
            rect.Y = cs.UserDrawPosition > 0 ? MainAxis - rect.Height : cs.UserDrawPosition < 0 ? MainAxis - fairyPointForFonts * 2 : MainAxis - rect.Height / 2;
            rect.Y -= fairyPointForFonts;
            g.DrawString(cs.UserDrawSymbol, fontChord, brush, rect.X, rect.Y, format);
            format.Dispose();

            startingPos.X += rect.Width;
            return GeometryHelper.RectangleFBounds(rect, prc);
        }
        /// <summary>
        /// Draws a queued bracket group between "(" and ")" stretched to the group's height. Both
        /// callers pass the bracket queue as chordSymbols and as chordSymbolsParenthesis. The false
        /// flag handed to PaintChordSymbol keeps it from adding to that list while the foreach
        /// enumerates it, which would make List enumeration throw.
        /// </summary>
        static RectangleF PaintParenthesisChords(Graphics g, DrawPrms drawPrms, ref PointF startingPos, Font fontChord, float MainAxis,
            float charActualHeightPersentage,
            Brush brush, List<ChordSymbol> chordSymbols, ref List<ChordSymbol> chordSymbolsParenthesis, ref List<ChordSymbol> chordSymbolsOnlyHor) {
            g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            StringFormat format = new StringFormat(StringFormat.GenericTypographic);
            format.Trimming = StringTrimming.None;
            format.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;

            RectangleF rect = new RectangleF();
            SizeF size = g.MeasureString("(", fontChord, Point.Empty, format);
            float pW = size.Width;
            // The opening bracket's width is reserved before the content, so the bracket can later
            // be drawn left of rect.X.
            startingPos.X += pW;
            rect.X = startingPos.X;
            if (chordSymbols.Count > 0) {
                foreach (var suffix in chordSymbols) {
                    RectangleF rc = PaintChordSymbol(g, drawPrms, ref startingPos, fontChord, MainAxis, charActualHeightPersentage, brush, suffix, false, ref chordSymbolsParenthesis, ref chordSymbolsOnlyHor);
                    if (!rc.IsEmpty)
                        rect = GeometryHelper.RectangleFBounds(rect, rc);
                }
                // A vertical stack still open at the end of the group is drawn inside the
                // brackets, before ")".
                if (chordSymbolsOnlyHor.Count > 0) {
                    var rcH = PaintHorizontalChords(g, drawPrms, ref startingPos, fontChord, MainAxis, charActualHeightPersentage, brush, chordSymbolsOnlyHor, ref chordSymbolsParenthesis, ref chordSymbolsOnlyHor);
                    rect = GeometryHelper.RectangleFBounds(rect, rcH);
                    chordSymbolsOnlyHor.Clear();
                }
                size = g.MeasureString("(", fontChord);
                float parenthesisHeight = size.Height * charActualHeightPersentage;
                // Brackets grow to the content height but never shrink: content 30 high with a
                // bracket glyph 15 high gives a factor of 2, while content 10 high keeps the
                // factor at 1.
                float scaleYFactor = rect.Height / parenthesisHeight;
                scaleYFactor = scaleYFactor < 1 ? 1 : scaleYFactor;
                g.ScaleTransform(1, scaleYFactor);
                // Under the vertical scale the y value is divided by the factor. The 0.2 term
                // lifts stretched brackets by a fifth of their extra height: with factor 2 and a
                // bracket height of 15, the top lands 3 above rect.Y.
                g.DrawString("(", fontChord, brush, rect.X - pW, (rect.Y - parenthesisHeight * (scaleYFactor - 1) * 0.2f) / scaleYFactor, format);
                g.DrawString(")", fontChord, brush, rect.Right, (rect.Y - parenthesisHeight * (scaleYFactor - 1) * 0.2f) / scaleYFactor, format);
                g.ScaleTransform(1, 1 / scaleYFactor);
                startingPos.X += pW;
                // The width includes the closing bracket but not the opening one, which lies to
                // the left of rect.X.
                rect.Width += pW;
            }
            format.Dispose();
            return rect;
        }
        /// <summary>
        /// Draws queued symbols stacked top to bottom, one row each and left-aligned at the pen,
        /// then advances the pen by the widest symbol.
        /// </summary>
        static RectangleF PaintHorizontalChords(Graphics g, DrawPrms drawPrms, ref PointF startingPos, Font fontChord, float MainAxis, float charActualHeightPersentage,
            Brush brush, List<ChordSymbol> chordSymbols, ref List<ChordSymbol> chordSymbolsParenthesis, ref List<ChordSymbol> chordSymbolsOnlyHor) {
            g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;


            StringFormat format = new StringFormat(StringFormat.GenericTypographic);
            format.Trimming = StringTrimming.None;
            format.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;

            RectangleF rect = new RectangleF();
            rect.X = startingPos.X;

            SizeF size = g.MeasureString("A", fontChord, Point.Empty, format);

            float individualHeight = size.Height * charActualHeightPersentage;

            size = g.MeasureString("A", fontChord, Point.Empty, format);
            float fairyPointForFonts = (size.Height - individualHeight) / 2;

            // Example: 3 symbols with a row height of 10 make a stack 30 high. The first row is
            // drawn 10 above MainAxis, less the padding, and each further row 10 lower.
            rect.Height = chordSymbols.Count * individualHeight;
            if (chordSymbols.Count > 0) {
                float yPos = MainAxis - (rect.Height / 2) + (individualHeight / 2);
                // Only the first symbol's UserDrawPosition moves the whole stack: one row up when
                // positive, one row down when negative.
                yPos = chordSymbols[0].UserDrawPosition > 0 ? yPos - individualHeight : chordSymbols[0].UserDrawPosition < 0 ? yPos + individualHeight : yPos;
                yPos -= fairyPointForFonts;
                rect.Y = yPos;
                // Every row is drawn at the same x, so the stack's width is the width of its
                // widest symbol.
                foreach (var suffix in chordSymbols) {
                    size = g.MeasureString(suffix.UserDrawSymbol, fontChord, Point.Empty, format);
                    float sW = size.Width;
                    if (rect.Width < sW) rect.Width = sW;
                    g.DrawString(suffix.UserDrawSymbol, fontChord, brush, startingPos.X, yPos, format);
                    yPos += individualHeight;
                }

            }
            format.Dispose();
            startingPos.X += rect.Width;
            return rect;
        }
    }
}
