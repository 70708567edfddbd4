/*
 * Places and draws the repeat multiplier mark beside a block of lyric lines. The mark is a
 * vertical bar with optional top and bottom caps, a down arrow when the block runs past the page,
 * and an "xN" label. ConvertParams keeps a set of static fonts and brushes in step with the view
 * settings and zoom, and every measurement and label here uses the lyrics font it maintains.
 * GetStartPointOfMultiplierSymbol picks the horizontal column from the writing direction and the
 * widest lyric line, and GetXMultiSymbolRectangle turns that into a bounding area. The two
 * DrawMultiplierSymbol overloads build a GraphicsPath and fill it, clipped to its own bounds.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Linq;
using Song.Model;
using SongDrawing.PageInformation;

namespace SongDrawing.ElementPaint
{
    public static class MultiSymbolPaint
    {
        /// <summary>
        /// Static fonts and brushes start as 10-point Arial in black (violet for chords) and are
        /// replaced by ConvertParams. They are shared by every call in the process.
        /// </summary>
        private static System.Drawing.Font titleFont = new System.Drawing.Font("Arial", 10);
        private static SolidBrush titleBrush = new SolidBrush(Color.Black);

        private static System.Drawing.Font kindFont = new System.Drawing.Font("Arial", 10);
        private static SolidBrush kindBrush = new SolidBrush(Color.Black);

        static System.Drawing.Font lyricsFont = new System.Drawing.Font("Arial", 10);
        static SolidBrush lyricsBrush = new SolidBrush(Color.Black);

        static System.Drawing.Font chordsFont = new System.Drawing.Font("Arial", 10);
        static SolidBrush chordsBrush = new SolidBrush(Color.Violet);

        /// <summary>
        /// Draws nothing itself: it sets anti-aliased, grid-fitted text rendering on g and
        /// refreshes the cached fonts for the current settings.
        /// </summary>
        public static void Paint(MultiSymbol multiSymbol, Graphics g, DrawPrms drawPrms, SongDatabase.Services.SongViewParams SongViewParams, ref PageInformation.PageInfo PageInfo)
        {
            g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;

            ConvertParams(SongViewParams, drawPrms);
        }

        /// <summary>
        /// A null settings object leaves every cached font and colour as it was. Otherwise each
        /// font is rebuilt in pixels only when its family name, zoomed size or style differs. For
        /// example, LyricsSize 14 at zoom 1.5 asks for a 21-pixel font, and the next call with the
        /// same values reuses it.
        /// </summary>
        public static void ConvertParams(SongDatabase.Services.SongViewParams songViewParams, DrawPrms drawPrms)
        {
            if (songViewParams == null)
                return;

            float zoom = drawPrms.Zoom;

            // Font.Size is in the font's own unit. The initial fonts are in points, so one whose
            // family, style and size number already match is kept as it is.
            if (titleFont.FontFamily.Name != songViewParams.TitleFontFamily
                    || titleFont.Size != songViewParams.TitleSize * zoom
                    || titleFont.Style != songViewParams.GetFontStyle(songViewParams.TitleFontStyle))
            {
                titleFont.Dispose();
                titleFont = new System.Drawing.Font(songViewParams.TitleFontFamily, songViewParams.TitleSize * zoom, songViewParams.GetFontStyle(songViewParams.TitleFontStyle), GraphicsUnit.Pixel);
            }

            if (kindFont.FontFamily.Name != songViewParams.KindFontFamily
                    || kindFont.Size != songViewParams.KindSize * zoom
                    || kindFont.Style != songViewParams.GetFontStyle(songViewParams.KindFontStyle))
            {
                kindFont.Dispose();
                kindFont = new System.Drawing.Font(songViewParams.KindFontFamily, songViewParams.KindSize * zoom, songViewParams.GetFontStyle(songViewParams.KindFontStyle), GraphicsUnit.Pixel);
            }
            // Only RGB is copied, so the brushes are always fully opaque.
            titleBrush.Color = Color.FromArgb(songViewParams.TitleColor.R, songViewParams.TitleColor.G, songViewParams.TitleColor.B);
            kindBrush.Color = Color.FromArgb(songViewParams.KindColor.R, songViewParams.KindColor.G, songViewParams.KindColor.B);

            if (lyricsFont.FontFamily.Name != songViewParams.LyricsFontFamily
                    || lyricsFont.Size != songViewParams.LyricsSize * zoom
                    || lyricsFont.Style != songViewParams.GetFontStyle(songViewParams.LyricsFontStyle))
            {
                lyricsFont.Dispose();
                lyricsFont = new System.Drawing.Font(songViewParams.LyricsFontFamily, songViewParams.LyricsSize * zoom, songViewParams.GetFontStyle(songViewParams.LyricsFontStyle), GraphicsUnit.Pixel);
            }
            // The chords font is compared on family and size only, and is rebuilt in the regular
            // style.
            if (chordsFont.FontFamily.Name != songViewParams.ChordsFontFamily
                    || chordsFont.Size != songViewParams.ChordsSize * zoom)
            {
                chordsFont.Dispose();
                chordsFont = new System.Drawing.Font(songViewParams.ChordsFontFamily, songViewParams.ChordsSize * zoom, GraphicsUnit.Pixel);
            }
            lyricsBrush.Color = Color.FromArgb(songViewParams.LyricsColor.R, songViewParams.LyricsColor.G, songViewParams.LyricsColor.B);
        }

        /// <summary>
        /// Returns the anchor point of the mark for lines startLine to endLine on the given page,
        /// or PointF.Empty when startLine is not on that page. The DrawMultiplierSymbol overloads
        /// use Empty to skip drawing. y sits 65% of the way down the first line.
        /// </summary>
        public static PointF GetStartPointOfMultiplierSymbol(Graphics g, DrawPrms drawPrms, int startLine, int endLine, SongData songData, PageInfo pgInfo)
        {
            // Sets the rendering hint on g itself, so it stays in effect for anything drawn on g
            // afterwards.
            g.TextRenderingHint = TextRenderingHint.SystemDefault;

            // A typographic format that also counts trailing spaces gives line widths without the
            // default GDI+ padding.
            StringFormat stringFormat = new StringFormat(StringFormat.GenericTypographic);
            stringFormat.Trimming = StringTrimming.None;
            stringFormat.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
            float lyricsHorPageMargin = songData.SongViewParams.HorPageMargin;
            float multipliersRightPagePadding = songData.SongViewParams.MultipliersRightPagePadding;

            float x = 0;
            int lNo = startLine - pgInfo.StartingLine;
            if (lNo < 0 || pgInfo.LinesRegion.Count <= lNo)
                return PointF.Empty;
            float y = pgInfo.LinesRegion[lNo].Y + pgInfo.LinesRegion[lNo].Height * 0.65f;

            if (songData != null)
            {
                // Position 2 puts the mark in a fixed column, padding plus margin in from the
                // right edge for left-to-right text, or in from the left edge for right-to-left.
                if (songData.SongViewParams.MultiPosition == 2)
                {
                    if (songData.WritingSystem == eLyricsWritingSystem.LeftToRight)
                        x = pgInfo.SongBounds.StartingRect.Right - multipliersRightPagePadding - lyricsHorPageMargin;
                    else
                        x = pgInfo.SongBounds.StartingRect.Left + multipliersRightPagePadding + lyricsHorPageMargin;
                }
                else
                {
                    // x begins at 0 for left-to-right so the first Max takes any measured line,
                    // and at the right limit for right-to-left so Min can only move it leftwards.
                    if (songData.WritingSystem == eLyricsWritingSystem.RightToLeft)
                        x = pgInfo.SongBounds.StartingRect.Right - multipliersRightPagePadding - lyricsHorPageMargin;
                    // startLine and endLine index the newline-split lyrics directly as song line
                    // numbers, unlike lNo which is relative to the page. Position 1 measures every
                    // lyric line instead of just the block's.
                    string[] lrcsLines = songData.Lyrics.Split('\n');
                    int startPos = startLine;
                    int endPos = endLine;
                    if (songData.SongViewParams.MultiPosition == 1)
                    {
                        startPos = 0;
                        endPos = lrcsLines.Length - 1;
                    }
                    // Left-to-right tracks the furthest line end plus three MultiOffsets;
                    // right-to-left tracks the furthest line start minus the same gap. Both are
                    // measured with the cached lyrics font, so they reflect the last ConvertParams
                    // call.
                    for (int i = startPos; i <= endPos; i++)
                    {
                        if (songData.WritingSystem == eLyricsWritingSystem.LeftToRight)
                            x = Math.Max(x, pgInfo.SongBounds.StartingRect.Left + g.MeasureString(lrcsLines[i], lyricsFont, Point.Empty, stringFormat).Width + 3 * songData.SongViewParams.MultiOffset);
                        else
                            x = Math.Min(x, pgInfo.SongBounds.StartingRect.Right - g.MeasureString(lrcsLines[i], lyricsFont, Point.Empty, stringFormat).Width - 3 * songData.SongViewParams.MultiOffset);
                    }
                    if (songData.WritingSystem == eLyricsWritingSystem.LeftToRight)
                        x = Math.Min(x, pgInfo.SongBounds.StartingRect.Right - multipliersRightPagePadding - lyricsHorPageMargin);
                    else
                        x = Math.Max(x, pgInfo.SongBounds.StartingRect.Left + multipliersRightPagePadding + lyricsHorPageMargin);
                }
            }
            stringFormat.Dispose();

            return new PointF(x, y);
        }

        /// <summary>
        /// Returns the area a mark occupies. It finds the page holding StartLine, returning Empty
        /// if there is none. It then unions a column 31.5 * zoom wide (9 * zoom times 3.5) at the
        /// start point's x over the block's lines on that page. The bounds are padded 4
        /// horizontally and 10 vertically, then 4 more on the left; x 100 and width 31.5 become x
        /// 92 and width 43.5.
        /// </summary>
        public static RectangleF GetXMultiSymbolRectangle(Graphics g, DrawPrms drawPrms, SongData songData, MultiSymbol ms, float lineHeight, List<PageInfo> lrcsPagesInfo)
        {
            int pgNo = PageInfo.PageByLine(lrcsPagesInfo, ms.StartLine);
            if (pgNo == -1)
                return RectangleF.Empty;

            float multisymbolSize = 9 * drawPrms.Zoom;
            multisymbolSize *= 3.5f;

            PointF startPoint = MultiSymbolPaint.GetStartPointOfMultiplierSymbol(g, drawPrms, ms.StartLine, ms.EndLine, songData,
                    lrcsPagesInfo[pgNo]);

            float x = startPoint.X;
            int startLNo = ms.StartLine - lrcsPagesInfo[pgNo].StartingLine;
            int endLNo = ms.EndLine - lrcsPagesInfo[pgNo].StartingLine;

            GraphicsPath gp = new GraphicsPath();
            // Lines past the page end are dropped, so a block continuing onto the next page only
            // covers its part on this one.
            for (int i = startLNo; (i <= endLNo && i < lrcsPagesInfo[pgNo].LinesRegion.Count); i++)
            {
                gp.AddRectangle(new RectangleF(x, lrcsPagesInfo[pgNo].LinesRegion[i].Y, multisymbolSize, lrcsPagesInfo[pgNo].LinesRegion[i].Height));
            }
            RectangleF bounds = gp.GetBounds();
            bounds.Inflate(4, 10);
            bounds.X -= 4;
            bounds.Width += 4;
            gp.Dispose();
            return bounds;
        }

        /// <summary>
        /// Builds the mark from a given anchor point and line count rather than from each line's
        /// region. The bar height is the sum of the block's line heights when the range fits
        /// strictly inside the page's line list, otherwise linesCount times the first line's
        /// height.
        /// </summary>
        public static GraphicsPath XMultiSymbolPath(Graphics g, DrawPrms drawPrms, PointF point, int multiNo, int startLineMultiPos, int linesCount, bool arrowDown, eLyricsWritingSystem writingSystem, PageInfo pageInfo, SongDatabase.Services.SongViewParams songViewParams)
        {
            StringFormat stringFormat = new StringFormat(StringFormat.GenericTypographic);
            stringFormat.Trimming = StringTrimming.None;
            stringFormat.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;

            float multisymbolSize = 9 * drawPrms.Zoom;
            float multisymbolFrameWidth = 2 * drawPrms.Zoom;

            int symbolHeight = 0;
            if (pageInfo.LinesRegion.Count > startLineMultiPos && startLineMultiPos >= 0 && (pageInfo.LinesRegion.Count > (startLineMultiPos + linesCount)))
                symbolHeight = (int)pageInfo.LinesRegion.GetRange(startLineMultiPos, linesCount).Sum(u => u.Height);
            else
                symbolHeight = (int)(linesCount * pageInfo.LinesRegion.First().Height);

            SizeF size = g.MeasureString("A", lyricsFont, Point.Empty, stringFormat);
            float lineHeight = size.Height;

            // The block counts as running off the page when the song area has a height and the bar
            // would pass its bottom. This forces the arrow instead of a bottom cap.
            bool endsString = (pageInfo.SongBounds.StartingRect.Height != 0) && ((point.Y + symbolHeight) > pageInfo.SongBounds.StartingRect.Bottom);
            // Winding fill makes overlapping rectangles and glyphs fill solid instead of
            // cancelling each other out.
            GraphicsPath x = new GraphicsPath(FillMode.Winding);

            // The top cap is drawn for an unknown count (-1) or a multi-line block. Left-to-right
            // it spans the symbol box; right-to-left it is shifted one box width to the right.
            if (songViewParams.MultiHat && (multiNo == -1 || linesCount > 1))
            {
                if (writingSystem == eLyricsWritingSystem.LeftToRight)
                    x.AddRectangle(new RectangleF(point.X, point.Y, multisymbolSize, multisymbolFrameWidth));
                else
                    x.AddRectangle(new RectangleF(point.X + multisymbolSize, point.Y, multisymbolSize, multisymbolFrameWidth));
            }
            // Vertical bar 2 * zoom wide at the right edge of the 9 * zoom box; at zoom 1 it
            // covers point.X + 7 to point.X + 9.
            x.AddRectangle(new RectangleF(point.X + multisymbolSize - multisymbolFrameWidth, point.Y, multisymbolFrameWidth, symbolHeight));

            // The two lines form an open figure from the box's middle at the bar's foot, to its
            // right edge, then down one box size. FillPath closes it, giving a filled right
            // triangle under the bar.
            if (arrowDown || endsString)
            {
                //add down arrow
                float arrowX = point.X + multisymbolSize / 2;
                float arrowY = point.Y + symbolHeight;
                x.AddLine(arrowX, arrowY, point.X + multisymbolSize, arrowY);
                x.AddLine(point.X + (multisymbolSize), arrowY, point.X + (multisymbolSize), arrowY + (multisymbolSize));
            }
            else
            {
                // The bottom cap needs more than one line; unlike the top cap, an unknown count
                // alone does not add it.
                if ((songViewParams.MultiHat && linesCount > 1))
                {
                    if (writingSystem == eLyricsWritingSystem.LeftToRight)
                        x.AddRectangle(new RectangleF(point.X, point.Y + symbolHeight - multisymbolFrameWidth, multisymbolSize, multisymbolFrameWidth));
                    else
                        x.AddRectangle(new RectangleF(point.X + multisymbolSize, point.Y + symbolHeight - multisymbolFrameWidth, multisymbolSize, multisymbolFrameWidth));
                }
            }

            // The label starts a quarter box past the box's right side and is vertically centred
            // on the bar; -1 is shown as "x?". At zoom 1 it starts at point.X + 11.25.
            float xtext = point.X + multisymbolSize * 5f / 4;
            float ytext = point.Y + symbolHeight / 2;

            size = g.MeasureString("2", lyricsFont, Point.Empty, stringFormat);
            PointF textPoint = new PointF(xtext, ytext - size.Height / 2);
            x.AddString(string.Format("x{0}", (multiNo == -1) ? "?" : multiNo.ToString()), lyricsFont.FontFamily, (int)FontStyle.Regular, lyricsFont.Size,
                    textPoint, stringFormat);
            stringFormat.Dispose();

            return x;
        }

        /// <summary>
        /// Draws nothing for the Empty point. Otherwise it fills with the given brush, or the
        /// cached lyrics brush when null, with clipping narrowed to the path bounds and then
        /// restored.
        /// </summary>
        public static void DrawMultiplierSymbol(Graphics g, DrawPrms drawPrms, SongData songData, Brush brush, PointF point, int multiNo, int startLineMultiPos, int linesCount, float lineHeight, bool arrowDown, PageInfo pageInfo)
        {
            if (point == PointF.Empty)
                return;
            ConvertParams(songData.SongViewParams, drawPrms);
            GraphicsPath x = XMultiSymbolPath(g, drawPrms, point, multiNo, startLineMultiPos, linesCount, arrowDown, songData.WritingSystem, pageInfo, songData.SongViewParams);

            // Saves the current clip so it can be put back after the fill.
            Region origClip = g.Clip;

            using (Region clip = new Region(x.GetBounds()))
                g.Clip = clip;
            g.FillPath(brush == null ? lyricsBrush : brush, x);

            g.Clip = origClip;
            origClip.Dispose();
            x.Dispose();
        }

        /// <summary>
        /// Draws a mark from the MultiSymbol's own line range, using each line's real region on
        /// this page so the bar follows uneven line heights. The line indexes are page-relative;
        /// the top cap, the bar segments and the label all index LinesRegion with them.
        /// </summary>
        public static void DrawMultiplierSymbol(Graphics g, MultiSymbol multiSumb, SongData songData, DrawPrms drawPrms, SongDatabase.Services.SongViewParams songViewParams, Brush lyricsBrush, PageInfo pageInfo)
        {
            ConvertParams(songViewParams, drawPrms);

            eLyricsWritingSystem writingSystem = songData.WritingSystem;

            StringFormat stringFormat = new StringFormat(StringFormat.GenericTypographic);
            stringFormat.Trimming = StringTrimming.None;
            stringFormat.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;

            float multisymbolSize = 9 * drawPrms.Zoom;
            float multisymbolFrameWidth = 2 * drawPrms.Zoom;

            SizeF size = g.MeasureString("A", lyricsFont, Point.Empty, stringFormat);
            float lineHeight = size.Height;

            PointF point = GetStartPointOfMultiplierSymbol(g, drawPrms, multiSumb.StartLine, multiSumb.EndLine, songData, pageInfo);
            if (point == PointF.Empty)
            {
                stringFormat.Dispose();
                return;
            }
            float x = point.X;

            GraphicsPath gp = new GraphicsPath(FillMode.Winding);

            int startPos = multiSumb.StartLine - pageInfo.StartingLine;
            int endPos = multiSumb.EndLine - pageInfo.StartingLine;

            // An end line beyond this page means the block continues on the next page. An arrow
            // then replaces the bottom cap and sits at the bottom of the page's last line.
            bool mustArrowDown = endPos >= pageInfo.LinesRegion.Count;

            bool polar = false;
            if (songViewParams.MultiHat && multiSumb.LinesCount > 1)
            {
                if (writingSystem == eLyricsWritingSystem.LeftToRight)
                    gp.AddRectangle(new RectangleF(x, pageInfo.LinesRegion[startPos].Y, multisymbolSize, multisymbolFrameWidth));
                else
                    gp.AddRectangle(new RectangleF(x + multisymbolSize, pageInfo.LinesRegion[startPos].Y, multisymbolSize, multisymbolFrameWidth));
            }

            for (int p = startPos; (p <= endPos && p < pageInfo.LinesRegion.Count); p++)
            {
                // polar flips once per drawn line, ending true for an odd count and false for an
                // even one.
                polar = !polar;
                gp.AddRectangle(new RectangleF(x + multisymbolSize - multisymbolFrameWidth, pageInfo.LinesRegion[p].Y, multisymbolFrameWidth, pageInfo.LinesRegion[p].Height));
            }

            if (mustArrowDown)
            {
                float arrowX = x + multisymbolSize / 2;
                float arrowY = pageInfo.LinesRegion.Last().Bottom;
                gp.AddLine(arrowX, arrowY, x + multisymbolSize, arrowY);
                gp.AddLine(x + multisymbolSize, arrowY, x + multisymbolSize, arrowY + multisymbolSize);
            }
            else
            {
                if (songViewParams.MultiHat && multiSumb.LinesCount > 1)
                {
                    if (writingSystem == eLyricsWritingSystem.LeftToRight)
                        gp.AddRectangle(new RectangleF(x, pageInfo.LinesRegion[endPos].Bottom - multisymbolFrameWidth, multisymbolSize, multisymbolFrameWidth));
                    else
                        gp.AddRectangle(new RectangleF(x + multisymbolSize, pageInfo.LinesRegion[endPos].Bottom - multisymbolFrameWidth, multisymbolSize, multisymbolFrameWidth));

                }
            }

            int linesCount = (startPos + Math.Min(endPos, pageInfo.LinesRegion.Count - 1)) / 2;

            float ytext;
            if (polar)
                ytext = pageInfo.LinesRegion[linesCount].Bottom - pageInfo.LinesRegion[linesCount].Height / 2 - g.MeasureString("2", lyricsFont, Point.Empty, stringFormat).Height / 2;
            else
                ytext = pageInfo.LinesRegion[linesCount].Bottom - g.MeasureString("2", lyricsFont, Point.Empty, stringFormat).Height / 2;

            // Right-to-left blocks get "3x" and the label ends at x, left of the bar.
            // Left-to-right blocks get "x3", starting a quarter box past the bar.
            string txt = (writingSystem == eLyricsWritingSystem.LeftToRight) ? string.Format("x{0}", multiSumb.Value) : string.Format("{0}x", multiSumb.Value);
            PointF startPoint;
            if (writingSystem == eLyricsWritingSystem.LeftToRight)
                startPoint = new PointF(x + multisymbolSize * 5f / 4, ytext);
            else
                startPoint = new PointF(x - g.MeasureString(txt, lyricsFont, Point.Empty, stringFormat).Width, ytext);
            gp.AddString(txt, lyricsFont.FontFamily, (int)FontStyle.Regular, lyricsFont.Size,
                        startPoint, stringFormat);

            Region origClip = g.Clip;

            using (Region clip = new Region(gp.GetBounds()))
                g.Clip = clip;
            // Fills with the lyricsBrush parameter, which hides the static field of the same name.
            g.FillPath(lyricsBrush, gp);

            g.Clip = origClip;
            origClip.Dispose();
            gp.Dispose();
            stringFormat.Dispose();
        }
    }
}
