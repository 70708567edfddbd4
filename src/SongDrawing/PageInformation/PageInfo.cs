using System.Collections.Generic;
using System.Drawing;

namespace SongDrawing.PageInformation {
    /// <summary>
    /// One page (one column of a sheet) of the laid out song: the free area of the page, the
    /// rectangles of the lyric lines drawn on it, and where in the song the page starts.
    /// </summary>
    public class PageInfo {
        public PageInfo(RectangleF songBounds) {
            SongBounds = new PageRegion(songBounds);
            LinesRegion = new List<RectangleF>();
        }

        /// <summary>
        /// One rectangle per lyric line of the page, from StartingLine on. A rectangle holds the
        /// chord band and the lyrics of its line.
        /// </summary>
        public List<RectangleF> LinesRegion { get; }

        /// <summary>
        /// The page's area (StartingRect) less the bands taken by title, footer and page items.
        /// </summary>
        public PageRegion SongBounds { get; set; }

        /// <summary>
        /// Song line index of the first line on the page.
        /// </summary>
        public int StartingLine { get; set; }

        /// <summary>
        /// Lyrics character index where the page's first line starts.
        /// </summary>
        public int StartingPos { get; set; }

        /// <summary>
        /// Zoom the page was laid out at; the lyrics font of the hit tests is sized by it.
        /// </summary>
        internal float Zoom = 1;

        /// <summary>
        /// Index of the page holding the song line, or -1.
        /// </summary>
        public static int PageByLine(List<PageInfo> pages, int line) {
            for (int i = 0; i < pages.Count; i++) {
                if (line >= pages[i].StartingLine && line < pages[i].StartingLine + pages[i].LinesRegion.Count)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Index of the page holding the lyrics character, or -1. A page runs up to the next
        /// page's start; the last page takes everything after its start.
        /// </summary>
        public static int PageByChordPosition(List<PageInfo> pages, int position) {
            if (position < 0)
                return -1;
            for (int i = pages.Count - 1; i >= 0; i--) {
                if (position >= pages[i].StartingPos)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Index of the page whose area holds the point, or -1.
        /// </summary>
        public static int PageByPoint(List<PageInfo> pages, Point point) {
            for (int i = 0; i < pages.Count; i++) {
                if (pages[i].SongBounds.StartingRect.Contains(point))
                    return i;
            }
            return -1;
        }
    }
}
