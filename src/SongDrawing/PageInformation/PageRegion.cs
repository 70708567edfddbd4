using Song.Model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace SongDrawing.PageInformation {
    /// <summary>
    /// Free area of a page: a starting rectangle minus full-width bands that are already taken.
    /// Excluded bands are kept sorted by Y so searches can walk down the page.
    /// </summary>
    public class PageRegion {
        public RectangleF StartingRect;
        List<RectangleF> excludedRegions = new List<RectangleF>();
        public PageRegion(RectangleF startingRect) {
            this.StartingRect = startingRect;
        }
        /// <summary>
        /// The band is stretched to the full width of StartingRect, so anything at that height is
        /// blocked whatever its X. The list is sorted again after every add so the downward search
        /// stays in Y order.
        /// </summary>
        public void Exclude(RectangleF rect) {
            rect.X = this.StartingRect.X;
            rect.Width = this.StartingRect.Width;
            excludedRegions.Add(rect);
            excludedRegions.Sort((a, b) => a.Y.CompareTo(b.Y));
        }
        /// <summary>
        /// Copies the other region's bands into this one. Each band is widened to this region's own
        /// width, not the width of the other region.
        /// </summary>
        public void Exclude(PageRegion pageRegion) {
            foreach (RectangleF rect in pageRegion.excludedRegions) {
                this.Exclude(rect);
            }
        }
        public void Reset() {
            excludedRegions.Clear();
        }
        /// <summary>
        /// A point inside any excluded band is outside the region even if StartingRect contains it.
        /// </summary>
        public bool Contains(PointF pnt) {
            foreach (RectangleF rect in excludedRegions) {
                if (rect.Contains(pnt))
                    return false;
            }
            return StartingRect.Contains(pnt);

        }
        /// <summary>
        /// Touching any excluded band is enough to reject the rectangle. A rectangle that only
        /// partly lies inside StartingRect is also rejected.
        /// </summary>
        public bool Contains(RectangleF rectangle) {
            foreach (RectangleF rect in excludedRegions) {
                if (rect.IntersectsWith(rectangle))
                    return false;
            }
            return StartingRect.Contains(rectangle);
        }

        /// <summary>
        /// Looking for a location to draw a rectangle of height. The function goes down the Yaxis fron the starting pointuntil it finds a legal place
        /// </summary>
        public PointF NextYaxisDrawingPoint(float Height, eLyricsWritingSystem writingSystem) {
            return NextYaxisDrawingPoint(StartingRect.Location, Height, writingSystem);
        }
        /// <summary>
        /// Looking for a location to draw a rectangle of height. The function goes down the Yaxis fron the starting pointuntil it finds a legal place
        /// </summary>
        public PointF NextYaxisDrawingPoint(PointF startingFrom, float Height, eLyricsWritingSystem writingSystem) {
            // The probe is a narrow strip at the leading edge of the line: the left edge for
            // left-to-right text, the right edge otherwise. Only the vertical space is tested, not
            // the whole line width.
            const float ChordSearchingWidth = 4;
            float x = (writingSystem == eLyricsWritingSystem.LeftToRight) ? StartingRect.Left : StartingRect.Right - ChordSearchingWidth;
            RectangleF probRect = new RectangleF(x, startingFrom.Y, ChordSearchingWidth, Height);
            while (true) {
                if (Contains(probRect))
                    return startingFrom;

                // Bands are visited top to bottom, so the first free slot found below a band is
                // the highest one. Bands that end above the start are skipped, and the probe
                // restarts 1 unit below each later band's bottom.
                foreach (RectangleF rect in excludedRegions) {          // exclude this rectangle. start the new probe below this rectangle
                    if (startingFrom.Y > rect.Bottom) continue;
                    probRect.Y = rect.Bottom + 1;
                    if (Contains(probRect))
                        return probRect.Location;
                }
                break;
            }
            // PointF.Empty (0,0) means no place was found, which cannot be told apart from a real
            // hit at the origin.
            return PointF.Empty;


        }
    }
}
