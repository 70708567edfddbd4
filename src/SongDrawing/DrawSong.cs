using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using Song.Model;
using SongDatabase.Services;
using SongDrawing.ElementPaint;
using SongDrawing.PageInformation;

namespace SongDrawing
{
    /// <summary>
    /// Lays the song out on sheets of paper and draws it: title and song information, lyrics
    /// with their sheet tags, chords, guitar diagrams, repeat markers and the footer. Sheets are
    /// stacked downwards; each sheet holds one column, or two when the song has double pages, and
    /// every column is one PageInfo.
    /// </summary>
    public static class DrawSong
    {
        /// <summary>
        /// Footer of every sheet while the product is not licensed, as the HTML and text exports
        /// write it.
        /// </summary>
        private const string SharewareFooter = "Created by Solberio Software";

        /// <summary>
        /// Gap left between two sheets, in pixels.
        /// </summary>
        private const float SheetSpacing = 20;

        /// <summary>
        /// Draws every sheet of the song and returns the size they take together. layout is the
        /// printable part of one sheet (the paper less its margins); paperSize and layout are
        /// given at zoom 1 and scaled by drawPrms.Zoom. The hit area of every drawn chord is added
        /// to chordInfos; pages gets one PageInfo per column used and lineHeight the height of a
        /// plain lyric line with its chord band.
        /// </summary>
        public static SizeF DrawAllPages(Graphics g, DrawPrms drawPrms, SongData songData, SymbolManager symbolManager, SizeF paperSize, RectangleF layout,
            List<ChordDrawingInformation> chordInfos, out List<PageInfo> pages, ref float lineHeight, bool isShareware)
        {
            SongViewParams svp = songData.SongViewParams;
            float zoom = drawPrms.Zoom;
            bool rtl = songData.WritingSystem == eLyricsWritingSystem.RightToLeft;
            g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            StringFormat format = TypographicFormat();

            Font lyricsFont = LyricsFont(svp, zoom);
            Brush lyricsBrush = new SolidBrush(Color.FromArgb(svp.LyricsColor.R, svp.LyricsColor.G, svp.LyricsColor.B));
            float lyricsHeight = g.MeasureString("e", lyricsFont, PointF.Empty, format).Height;
            float chordHeight = ChordHeight(g, svp, zoom, format);
            // ChordPaint.Paint centres the chord 20*zoom below the top of its band; the band ends
            // a little under the chord.
            float chordBand = 20 * zoom + chordHeight / 2 + 2 * zoom;
            lineHeight = LineHeight(svp, zoom, lyricsHeight, chordBand, false);

            string[] rawLines = songData.Lyrics.Split('\n');
            SortedDictionary<int, SheetDrawData> sheetData = new SortedDictionary<int, SheetDrawData>();
            string[] cleanLines = SheetDrawData.extractSheetData(songData.Lyrics, songData.SheetTagManager, ref sheetData);
            // The tag marks as SheetDrawData.extractSheetData removes them from the lyrics.
            List<string> marks = songData.SheetTagManager.GetNames().SelectMany(n => new[] { string.Format("<{0}>", n), string.Format("<\\{0}>", n) }).ToList();

            SizeF sheetSize = new SizeF(paperSize.Width * zoom, paperSize.Height * zoom);
            RectangleF area = new RectangleF(layout.X * zoom, layout.Y * zoom, layout.Width * zoom, layout.Height * zoom);
            int columns = svp.HasDoublePages ? 2 : 1;
            float gutter = svp.HasDoublePages ? svp.HorPageMargin * zoom : 0;
            float columnWidth = (area.Width - gutter * (columns - 1)) / columns;
            string footer = isShareware ? SharewareFooter : (svp.FooterVisible ? svp.FooterText : null);

            pages = new List<PageInfo>();
            List<RectangleF> sheetBands = new List<RectangleF>();
            HashSet<GuitarChord> drawnItems = new HashSet<GuitarChord>();
            PageInfo page = null;
            float y = 0;
            int pos = 0;
            int cleanPos = 0;
            bool[] guitarLines = new bool[rawLines.Length];
            for (int line = 0; line < rawLines.Length; line++)
            {
                guitarLines[line] = songData.GetChordsByLine(line).Any(ch => ch.ChordDisplayType == eChordDisplayType.GuitarChord);
                float h = LineHeight(svp, zoom, lyricsHeight, chordBand, guitarLines[line]);
                float? top = page == null ? null : LineTop(page.SongBounds, y, h, songData.WritingSystem);
                // A line that does not fit goes to the next column or sheet; an empty page takes
                // its first line even when it is too tall for it.
                if (page == null || (top == null && page.LinesRegion.Count > 0))
                {
                    int column = pages.Count % columns;
                    float sheetTop = (pages.Count / columns) * (sheetSize.Height + SheetSpacing);
                    if (column == 0)
                        sheetBands = StartSheet(g, songData, svp, zoom, rtl, sheetSize, area, sheetTop, footer, pages.Count == 0);
                    RectangleF columnRect = new RectangleF(area.X + column * (columnWidth + gutter), sheetTop + area.Y, columnWidth, area.Height);
                    page = new PageInfo(columnRect) { StartingLine = line, StartingPos = pos, Zoom = zoom };
                    foreach (RectangleF band in sheetBands)
                        page.SongBounds.Exclude(band);
                    foreach (GuitarChord item in songData.GuitarChords)
                    {
                        if (!columnRect.IntersectsWith(item.Rectangle))
                            continue;
                        if (drawnItems.Add(item))
                            GuitarChordPaint.Paint(item, g, drawPrms, ref page);
                        else
                            page.SongBounds.Exclude(item.Rectangle);
                    }
                    pages.Add(page);
                    y = columnRect.Top;
                    top = LineTop(page.SongBounds, y, h, songData.WritingSystem);
                }
                RectangleF lineRect = new RectangleF(page.SongBounds.StartingRect.X, top ?? y, page.SongBounds.StartingRect.Width, h);
                page.LinesRegion.Add(lineRect);
                float lyricsTop = lineRect.Y + (svp.DrawChordsOverLyrics ? h - lyricsHeight : 0);
                DrawLyricsLine(g, lineRect, lyricsTop, rawLines[line], cleanLines[line], cleanPos, sheetData, marks, lyricsFont, lyricsBrush, format, svp, zoom, rtl);
                y = lineRect.Bottom;
                pos += rawLines[line].Length + 1;
                cleanPos += cleanLines[line].Length + 1;
            }

            if (!svp.MultiDisable)
            {
                foreach (MultiSymbol ms in songData.MultiSymbols)
                {
                    int p = PageInfo.PageByLine(pages, ms.StartLine);
                    if (p != -1 && ms.EndLine < rawLines.Length)
                        MultiSymbolPaint.DrawMultiplierSymbol(g, ms, songData, drawPrms, svp, lyricsBrush, pages[p]);
                }
            }

            if (!drawPrms.HideChords)
            {
                string lyrics = songData.Lyrics;
                foreach (Chord chord in songData.Chords)
                {
                    if (chord.IsTemporary || chord.Position < 0 || chord.Position >= lyrics.Length || lyrics[chord.Position] == '\n')
                        continue;
                    int p = PageInfo.PageByChordPosition(pages, chord.Position);
                    if (p == -1)
                        continue;
                    PageInfo chordPage = pages[p];
                    ChordPaint.PaintChord(g, drawPrms, songData, lineHeight, symbolManager, chord, null, chordPage, svp);

                    RectangleF lineRect;
                    float charX, charWidth;
                    int line;
                    CharacterCell(g, songData, chordPage, chord.Position, lyricsFont, format, out lineRect, out charX, out charWidth, out line);
                    bool guitarLine = guitarLines[line];
                    // The chord's axis as ChordPaint.PaintChord places it.
                    float axis = lineRect.Y + 20 * zoom + (svp.DrawChordsOverLyrics
                        ? (svp.LineSpacing + (guitarLine ? svp.GuitarLineHeight : 0)) * zoom
                        : lyricsHeight + svp.ChordsSpacing * zoom);
                    RectangleF hit = new RectangleF(charX, axis - chordHeight / 2, Math.Max(charWidth, ChordWidth(g, chord, symbolManager, svp, zoom, format)), chordHeight);
                    if (chord.ChordDisplayType == eChordDisplayType.GuitarChord)
                    {
                        // The diagram sits in the line's guitar band over the chord name, or
                        // under the name when chords are drawn under the lyrics. GuitarChordPaint
                        // starts the box 20*zoom below the given point.
                        float boxTop = svp.DrawChordsOverLyrics
                            ? hit.Top - 2 - svp.GuitarLineHeight * zoom
                            : hit.Bottom + svp.GuitarLineHeight * zoom / 9;
                        RectangleF box = GuitarChordPaint.Paint(chord, g, new PointF(charX, boxTop - 20 * zoom), drawPrms, svp, ref chordPage);
                        hit = GeometryHelper.RectangleFBounds(hit, box);
                    }
                    chordInfos.Add(new ChordDrawingInformation { Location = hit, Chord = chord });
                }
            }

            int sheets = (pages.Count + columns - 1) / columns;
            return new SizeF(sheetSize.Width, sheets * sheetSize.Height + (sheets - 1) * SheetSpacing);
        }

        /// <summary>
        /// Song line under the point, or -1.
        /// </summary>
        public static int LineByCursor(Point point, List<PageInfo> pages)
        {
            int p = PageInfo.PageByPoint(pages, point);
            if (p == -1)
                return -1;
            List<RectangleF> lines = pages[p].LinesRegion;
            for (int i = 0; i < lines.Count; i++)
            {
                if (point.Y >= lines[i].Top && point.Y < lines[i].Bottom)
                    return pages[p].StartingLine + i;
            }
            return -1;
        }

        /// <summary>
        /// Lyrics character under the point, or -1. Anywhere in a line's rectangle, over the
        /// chord band too, counts for the character at that x; left or right of the text gives -1.
        /// Characters are measured as ChordPaint.PaintChord places chords.
        /// </summary>
        public static int ChordPositionByCursor(Graphics g, Point point, SongData songData, float lineHeight, List<PageInfo> pages)
        {
            int p = PageInfo.PageByPoint(pages, point);
            if (p == -1)
                return -1;
            PageInfo page = pages[p];
            string[] lines = songData.Lyrics.Split('\n');
            int start = page.StartingPos;
            for (int i = 0; i < page.LinesRegion.Count && page.StartingLine + i < lines.Length; i++)
            {
                string text = lines[page.StartingLine + i];
                RectangleF lineRect = page.LinesRegion[i];
                if (lineRect.Contains(point))
                {
                    StringFormat format = TypographicFormat();
                    Font font = LyricsFont(songData.SongViewParams, page.Zoom);
                    float lineX = songData.WritingSystem == eLyricsWritingSystem.LeftToRight
                        ? lineRect.X
                        : lineRect.Right - g.MeasureString(text, font, PointF.Empty, format).Width;
                    if (point.X < lineX)
                        return -1;
                    for (int c = 0; c < text.Length; c++)
                    {
                        float width = g.MeasureString(text.Substring(0, c + 1), font, PointF.Empty, format).Width;
                        if (songData.WritingSystem == eLyricsWritingSystem.LeftToRight ? point.X < lineX + width : point.X >= lineRect.Right - width)
                            return start + c;
                    }
                    return -1;
                }
                start += text.Length + 1;
            }
            return -1;
        }

        /// <summary>
        /// Paints a new sheet and draws what belongs to the whole sheet: the footer and, on the
        /// first sheet, the title and song information. Returns the bands they take, which every
        /// column of the sheet keeps free of lyrics.
        /// </summary>
        private static List<RectangleF> StartSheet(Graphics g, SongData songData, SongViewParams svp, float zoom, bool rtl, SizeF sheetSize, RectangleF area,
            float sheetTop, string footer, bool firstSheet)
        {
            List<RectangleF> bands = new List<RectangleF>();
            using (Brush paper = new SolidBrush(svp.DrawPaperColor ? svp.PaperColor : Color.White))
                g.FillRectangle(paper, 0, sheetTop, sheetSize.Width, sheetSize.Height);

            StringFormat format = new StringFormat();
            if (rtl)
                format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
            Font infoFont = new Font(svp.KindFontFamily, svp.KindSize * zoom, svp.GetFontStyle(svp.KindFontStyle), GraphicsUnit.Pixel);
            Brush infoBrush = new SolidBrush(Color.FromArgb(svp.KindColor.R, svp.KindColor.G, svp.KindColor.B));

            if (!string.IsNullOrEmpty(footer))
            {
                format.Alignment = StringAlignment.Center;
                float h = g.MeasureString(footer, infoFont, (int)area.Width, format).Height;
                RectangleF band = new RectangleF(area.X, sheetTop + area.Bottom - h, area.Width, h);
                g.DrawString(footer, infoFont, infoBrush, band, format);
                bands.Add(band);
            }

            if (firstSheet)
            {
                SongInformation info = songData.SongInformation;
                float top = sheetTop + area.Y;
                if (svp.GetSongViewFilter(SongViewParams.eShowFilters.Title))
                {
                    Font titleFont = new Font(svp.TitleFontFamily, svp.TitleSize * zoom, svp.GetFontStyle(svp.TitleFontStyle), GraphicsUnit.Pixel);
                    format.Alignment = svp.TitleAllignment;
                    float h = g.MeasureString(info.Title, titleFont, (int)area.Width, format).Height;
                    g.DrawString(info.Title, titleFont, new SolidBrush(Color.FromArgb(svp.TitleColor.R, svp.TitleColor.G, svp.TitleColor.B)),
                        new RectangleF(area.X, top, area.Width, h), format);
                    top += h + svp.TitleSpacing * zoom;
                }
                // The same lines, labels and order as the HTML and text exports.
                List<string> infoLines = new List<string>();
                if (svp.GetSongViewFilter(SongViewParams.eShowFilters.Artist))
                    infoLines.Add(svp.ArtistLang + " : " + info.Artist);
                if (svp.GetSongViewFilter(SongViewParams.eShowFilters.Composer))
                    infoLines.Add(svp.ComposerLang + " : " + info.Composer);
                if (svp.GetSongViewFilter(SongViewParams.eShowFilters.Writer))
                    infoLines.Add(svp.WriterLang + " : " + info.Writer);
                if (svp.GetSongViewFilter(SongViewParams.eShowFilters.Kind))
                    infoLines.Add(svp.KindLang + " : " + info.Kind);
                if (infoLines.Count > 0)
                {
                    format.Alignment = StringAlignment.Near;
                    foreach (string text in infoLines)
                    {
                        float h = g.MeasureString(text, infoFont, (int)area.Width, format).Height;
                        g.DrawString(text, infoFont, infoBrush, new RectangleF(area.X, top, area.Width, h), format);
                        top += h;
                    }
                    top += svp.InfoSpacing * zoom;
                }
                if (top > sheetTop + area.Y)
                    bands.Add(new RectangleF(area.X, sheetTop + area.Y, area.Width, top - sheetTop - area.Y));
            }
            return bands;
        }

        /// <summary>
        /// Draws one lyric line without its tag marks. Every character stays where it is in the
        /// lyrics with the marks (the place ChordPaint.PaintChord and ChordPositionByCursor give
        /// it, so chords stay on their characters); the marks leave gaps. Passages of a sheet tag
        /// are drawn in the tag's format on the line's baseline and handed to the tag's own Draw
        /// with the origin at the passage. Right-to-left lines run leftwards from the line's right edge.
        /// </summary>
        private static void DrawLyricsLine(Graphics g, RectangleF lineRect, float lyricsTop, string rawLine, string line, int lineStart,
            SortedDictionary<int, SheetDrawData> sheetData, List<string> marks, Font lyricsFont, Brush lyricsBrush, StringFormat format,
            SongViewParams svp, float zoom, bool rtl)
        {
            // Index in the line with marks of every character of the line without them.
            int[] rawOf = new int[line.Length];
            int k = 0;
            for (int r = 0; r < rawLine.Length && k < line.Length;)
            {
                string mark = marks.FirstOrDefault(m => string.CompareOrdinal(rawLine, r, m, 0, m.Length) == 0);
                if (mark != null)
                {
                    r += mark.Length;
                    continue;
                }
                rawOf[k++] = r++;
            }
            if (k < line.Length)
                return;
            SheetTag[] tagOf = new SheetTag[line.Length];
            foreach (SheetDrawData sd in sheetData.Values)
            {
                for (int i = Math.Max(0, sd.StartPos - lineStart); i < Math.Min(line.Length, sd.StartPos - lineStart + sd.Length); i++)
                    tagOf[i] = sd.SheetTag;
            }

            float baseline = lyricsTop + Ascent(lyricsFont);
            for (int start = 0, end; start < line.Length; start = end)
            {
                end = start + 1;
                while (end < line.Length && rawOf[end] == rawOf[end - 1] + 1 && tagOf[end] == tagOf[start])
                    end++;
                string text = line.Substring(start, end - start);
                float x = rtl ? lineRect.Right - g.MeasureString(rawLine.Substring(0, rawOf[end - 1] + 1), lyricsFont, PointF.Empty, format).Width
                    : lineRect.X + (rawOf[start] == 0 ? 0 : g.MeasureString(rawLine.Substring(0, rawOf[start]), lyricsFont, PointF.Empty, format).Width);
                Font font = lyricsFont;
                Brush brush = lyricsBrush;
                SheetTagFormat tagFormat = tagOf[start] as SheetTagFormat;
                if (tagFormat != null)
                {
                    font = new Font(tagFormat.FontFamily, tagFormat.Size * zoom, svp.GetFontStyle(tagFormat.FontStyle), GraphicsUnit.Pixel);
                    brush = new SolidBrush(tagFormat.Color);
                }
                float top = baseline - Ascent(font);
                if (tagFormat != null && tagFormat.DrawBackColor)
                {
                    SizeF size = g.MeasureString(text, font, PointF.Empty, format);
                    g.FillRectangle(new SolidBrush(tagFormat.BackColor), x, top, size.Width, size.Height);
                }
                g.DrawString(text, font, brush, x, top, format);
                if (tagOf[start] != null)
                {
                    var state = g.Save();
                    g.TranslateTransform(x, top);
                    tagOf[start].Draw(g, text);
                    g.Restore(state);
                }
            }
        }

        /// <summary>
        /// Line rectangle, x and width of a lyrics character on its page, measured on the lyrics
        /// text as ChordPaint.PaintChord measures it, and the song line it stands in.
        /// </summary>
        private static void CharacterCell(Graphics g, SongData songData, PageInfo page, int position, Font lyricsFont, StringFormat format,
            out RectangleF lineRect, out float charX, out float charWidth, out int line)
        {
            string lyrics = songData.Lyrics;
            int lineStart = lyrics.LastIndexOf('\n', position) + 1;
            int lineEnd = lyrics.IndexOf('\n', position);
            string text = lyrics.Substring(lineStart, (lineEnd < 0 ? lyrics.Length : lineEnd) - lineStart);
            int pageLine = lyrics.Substring(page.StartingPos, lineStart - page.StartingPos).Count(c => c == '\n');
            lineRect = page.LinesRegion[pageLine];
            line = page.StartingLine + pageLine;
            int c0 = position - lineStart;
            float before = c0 == 0 ? 0 : g.MeasureString(text.Substring(0, c0), lyricsFont, PointF.Empty, format).Width;
            charWidth = g.MeasureString(text.Substring(c0, 1), lyricsFont, PointF.Empty, format).Width;
            // Right-to-left characters run leftwards from the line's right side.
            charX = songData.WritingSystem == eLyricsWritingSystem.LeftToRight ? lineRect.X + before : lineRect.Right - before - charWidth;
        }

        /// <summary>
        /// Height of a line: the space over its chord band (LineSpacing), the guitar band when the
        /// line holds guitar chords, the chord band and the lyrics, placed as ChordPaint.PaintChord
        /// places the chords. With chords under the lyrics the chord band (moved by ChordsSpacing)
        /// and the guitar band follow the lyrics, and a positive LineSpacing follows them; a
        /// negative one would lay the next lyrics over the chords.
        /// </summary>
        private static float LineHeight(SongViewParams svp, float zoom, float lyricsHeight, float chordBand, bool guitarLine)
        {
            float guitar = guitarLine ? svp.GuitarLineHeight * zoom : 0;
            if (svp.DrawChordsOverLyrics)
                return Math.Max(0, svp.LineSpacing * zoom + guitar + chordBand) + lyricsHeight;
            return lyricsHeight + Math.Max(0, svp.ChordsSpacing * zoom + chordBand + guitar * 10 / 9) + Math.Max(0, svp.LineSpacing * zoom);
        }

        /// <summary>
        /// Top of the first free place from y on where a line of height h fits, or null.
        /// PageRegion.NextYaxisDrawingPoint answers (0,0) both for "none" and for a fit at the
        /// origin, so the origin is checked apart.
        /// </summary>
        private static float? LineTop(PageRegion region, float y, float h, eLyricsWritingSystem writingSystem)
        {
            PointF from = new PointF(region.StartingRect.X, y);
            PointF at = region.NextYaxisDrawingPoint(from, h, writingSystem);
            if (at != PointF.Empty)
                return at.Y;
            if (from == PointF.Empty && region.Contains(new RectangleF(0, 0, 4, h)))
                return 0;
            return null;
        }

        private static float ChordHeight(Graphics g, SongViewParams svp, float zoom, StringFormat format)
        {
            if (svp.ChordsSize <= 0)
                return 0;
            return g.MeasureString("A", ChordFont(svp, zoom), PointF.Empty, format).Height;
        }

        private static float ChordWidth(Graphics g, Chord chord, SymbolManager symbolManager, SongViewParams svp, float zoom, StringFormat format)
        {
            if (svp.ChordsSize <= 0 || symbolManager.GetSymbol(chord.Symbol) == null)
                return 0;
            return g.MeasureString(chord.ToString(symbolManager), ChordFont(svp, zoom), PointF.Empty, format).Width;
        }

        /// <summary>
        /// The root's font of ChordPaint.Paint.
        /// </summary>
        private static Font ChordFont(SongViewParams svp, float zoom)
        {
            return new Font(svp.ChordsFontFamily, svp.ChordsSize * zoom, svp.GetFontStyle(svp.ChordsFontStyle));
        }

        /// <summary>
        /// The lyrics font of ChordPaint, which places the chords on the lyrics.
        /// </summary>
        private static Font LyricsFont(SongViewParams svp, float zoom)
        {
            return new Font(svp.LyricsFontFamily, svp.LyricsSize * zoom, svp.GetFontStyle(svp.LyricsFontStyle), GraphicsUnit.Pixel);
        }

        private static float Ascent(Font font)
        {
            // The fonts here are sized in pixels, so Size is the em height in pixels.
            FontFamily family = font.FontFamily;
            return font.Size * family.GetCellAscent(font.Style) / family.GetEmHeight(font.Style);
        }

        /// <summary>
        /// The measuring format of the painters: typographic, trailing spaces counted.
        /// </summary>
        private static StringFormat TypographicFormat()
        {
            StringFormat format = new StringFormat(StringFormat.GenericTypographic);
            format.Trimming = StringTrimming.None;
            format.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
            return format;
        }
    }
}
