/*
 * Draws a guitar chord diagram with GDI+. It draws a grid of six strings and frets, a nut bar for
 * first-position chords, dots on fretted strings, an O or X above open or muted strings, an arched
 * barre, and the starting fret number beside the grid. Two layouts feed the same private painter:
 * one places a square of the zoomed guitar line height at a point, the other fits the grid inside
 * the chord's own rectangle after margins. Each public DrawNote, DrawOX and DrawBarre overload
 * recomputes the same constants, so a single element lands where the full Paint would put it. Two
 * cached fonts are shared by all calls and rebuilt whenever the radius changes.
 */
using System;
using System.Drawing;
using Song.Model;
using SongDatabase.Services;
using SongDrawing.PageInformation;

namespace SongDrawing.ElementPaint
{
    public static class GuitarChordPaint
    {
        /// <summary>
        /// Cached font for the O and X marks, sized radius / 2. It is shared across every chord and
        /// replaced by GetOXFont when the radius changes.
        /// </summary>
        static Font oxFont = null;
        /// <summary>
        /// Cached font for the fret number beside the grid, sized 2 * radius / 3 with integer
        /// division.
        /// </summary>
        private static Font positionFont;

        /// <summary>
        /// Returns the O/X font for this radius, disposing and rebuilding the cached one when its
        /// size differs. When radius / 2 is 0 (radius below 2), the Font constructor rejects the
        /// size, so the catch leaves null and every caller must skip text drawing.
        /// </summary>
        private static Font GetOXFont(int radius)
        {
            // Size is compared after integer division, so radii 10 and 11 both map to a 5-point
            // font and reuse the cache.
            if (oxFont == null || (radius / 2) != oxFont.Size)
            {
                try
                {
                    // The old font is disposed before the replacement is built; if construction
                    // fails, the field becomes null rather than pointing at a disposed font.
                    oxFont?.Dispose();
                    oxFont = new System.Drawing.Font("Arial", radius / 2);
                }
                catch
                {
                    oxFont = null;
                }
            }
            return oxFont;
        }
        /// <summary>
        /// Same caching rule as GetOXFont with size 2 * radius / 3; radius 1 gives 0 and yields
        /// null, radius 2 gives a 1-point font.
        /// </summary>
        private static Font GetPositionFont(int radius)
        {
            if (positionFont == null || (2 * radius / 3) != positionFont.Size)
            {
                try
                {
                    positionFont?.Dispose();
                    positionFont = new System.Drawing.Font("Arial", 2 * radius / 3);
                }
                catch
                {
                    positionFont = null;
                }
            }
            return positionFont;
        }

        /// <summary>
        /// Draws a chord whose square grid is anchored at drawPnt, dropped by 20 * zoom, and sized
        /// from GuitarLineHeight times zoom. Returns that square grown by 2 pixels on every side,
        /// so a 90 by 90 square comes back 94 by 94, starting 2 pixels further up and left.
        /// </summary>
        public static RectangleF Paint(BaseChord chord, Graphics g, PointF drawPnt, DrawPrms drawPrms, SongViewParams SongViewParams, ref PageInfo PageInfo)
        {
            //Margin used for cosmetic purpose.
            drawPnt.Y += 20 * drawPrms.Zoom;

            RectangleF guitarBoundsRectangle;
            int xdis, ydis, radius;
            // The grid rectangle is the whole square, so the O/X row and the fret number fall
            // outside it, above and to the left.
            GetDrawingConstants(chord, g, drawPnt, SongViewParams.GuitarLineHeight * drawPrms.Zoom, out guitarBoundsRectangle, out xdis, out ydis, out radius);

            // The shared painter works in integer coordinates, so the float square is converted
            // before drawing.
            Paint(chord, g, drawPrms, GeometryHelper.ToRectangle(guitarBoundsRectangle), xdis, ydis, radius, ref PageInfo);

            guitarBoundsRectangle.Inflate(2, 2);
            return guitarBoundsRectangle;
        }

        /// <summary>
        /// Draws a chord that owns its own rectangle on the page. It then passes that full outer
        /// rectangle, margins included, to SongBounds.Exclude on the caller's PageInfo.
        /// </summary>
        public static void Paint(GuitarChord guitarChord, Graphics g, DrawPrms drawPrms, ref PageInfo PageInfo)
        {
            Rectangle guitarRectangle;
            int xdis, ydis, radius;
            GetDrawingConstants(g, guitarChord, out guitarRectangle, out xdis, out ydis, out radius);

            Paint(guitarChord, g, drawPrms, guitarRectangle, xdis, ydis, radius, ref PageInfo);

            PageInfo.SongBounds.Exclude(guitarChord.Rectangle);

        }

        /// <summary>
        /// Shared painter. Every position derives from the grid rectangle and from xdis, ydis and
        /// radius as computed by one of the GetDrawingConstants overloads.
        /// </summary>
        private static void Paint(BaseChord guitarChord, Graphics g, DrawPrms drawPrms, Rectangle guitarRectangle, int xdis, int ydis, int radius, ref PageInfo PageInfo)
        {
            // String i sits at X + i * xdis across the full grid height, the same column DrawNote,
            // DrawOX and DrawBarre use for GuitarString value i.
            for (int i = 0; i < 6; i++)
            {
                g.DrawLine(Pens.Black, new Point(guitarRectangle.X + i * xdis, guitarRectangle.Y), new Point(guitarRectangle.X + i * xdis, guitarRectangle.Y + guitarRectangle.Height));
            }

            // Fret lines at Y + i * ydis for i from 0 to 4, each spanning the five gaps between
            // strings.
            for (int i = 0; i < 5; i++)
            {
                g.DrawLine(Pens.Black, new Point(guitarRectangle.X, guitarRectangle.Y + i * ydis), new Point(guitarRectangle.X + xdis * 5, guitarRectangle.Y + i * ydis));
            }

            // The nut is a bar ydis / 20 thick sitting just above the top line, one pixel wider
            // than the grid so it covers the last string.
            if (guitarChord.GuitarPosition == 1)//paint only if position is 1, otherwise second or third is use as main line position for chord label.
                g.FillRectangle(Brushes.Black, guitarRectangle.X, guitarRectangle.Y - ydis / 20, (xdis * 5) + 1, ydis / 20);
            // A fret value above 0 draws a dot on that fret, exactly 0 draws O, and any negative
            // value draws X.
            foreach (GuitarString guitarNote in Enum.GetValues(typeof(GuitarString)))
            {
                if (guitarChord.GuitarStrings[guitarNote] > 0)
                    DrawNote(g, Brushes.Black, guitarRectangle, xdis, ydis, radius, guitarNote, guitarChord.GuitarStrings[guitarNote]);
                else
                {
                    string symbol = (guitarChord.GuitarStrings[guitarNote] == 0) ? "O" : "X";
                    DrawOX(guitarChord, g, symbol, Brushes.Black, guitarRectangle, xdis, ydis, radius, guitarNote);
                }
            }
            // DrawBarre draws nothing when MpareGuitarPosition is not positive, which is how the
            // -1 set by CheckBarre turns the barre off.
            DrawBarre(g, Brushes.Black, guitarRectangle, xdis, ydis, radius, guitarChord.MpareGuitarString, guitarChord.MpareGuitarPosition);

            // For higher positions the fret number is drawn left of the grid, ending radius / 2
            // before it and dropped radius / 2 below the top line.
            if (guitarChord.GuitarPosition > 1)
            {
                Font fontPos = GetPositionFont(radius);
                if (fontPos != null)
                {
                    int guitarPosWidth = (int)g.MeasureString(guitarChord.GuitarPosition.ToString(), fontPos).Width;
                    g.DrawString(guitarChord.GuitarPosition.ToString(), fontPos, Brushes.Black, new PointF(guitarRectangle.X - guitarPosWidth - radius / 2, guitarRectangle.Y + radius / 2));
                }
            }

        }

        /// <summary>
        /// Cancels the barre by setting MpareGuitarPosition to -1 unless both barre end strings are
        /// present in GuitarStrings and each is fretted at the barre's fret. For example, a barre
        /// at fret 3 whose second end string is fretted at 5 is removed.
        /// </summary>
        public static void CheckBarre(ref BaseChord guitarChord)
        {
            if (!guitarChord.GuitarStrings.ContainsKey(guitarChord.MpareGuitarString[0])
                    || guitarChord.GuitarStrings[guitarChord.MpareGuitarString[0]] != guitarChord.MpareGuitarPosition
                    || !guitarChord.GuitarStrings.ContainsKey(guitarChord.MpareGuitarString[1])
                    || guitarChord.GuitarStrings[guitarChord.MpareGuitarString[1]] != guitarChord.MpareGuitarPosition)
                guitarChord.MpareGuitarPosition = -1;
        }

        /// <summary>
        /// Constants for the point-anchored layout: a GuitarHeight square whose top-left is
        /// drawPnt, radius GuitarHeight / 9, ydis a fifth of the height and xdis four fifths of
        /// ydis, all truncated. With GuitarHeight 90 this gives radius 10, ydis 18 and xdis 14, so
        /// the five string gaps span 70 pixels.
        /// </summary>
        public static void GetDrawingConstants(BaseChord chord, Graphics g, PointF drawPnt, float GuitarHeight, out RectangleF guitarRectangle, out int xdis, out int ydis, out int radius)
        {
            guitarRectangle = new RectangleF(GeometryHelper.ToPoint(drawPnt), new SizeF(GuitarHeight, GuitarHeight));
            radius = (int)(GuitarHeight / 9);
            int guitarWidth = 0;

            if (GetOXFont(radius) != null)
            {
                guitarWidth = (int)g.MeasureString("O", GetOXFont(radius)).Height;
            }

            int positionExtraWidth = 0;
            if (chord.GuitarPosition > 1)
            {
                Font fontPos = GetPositionFont(radius);
                if (fontPos != null)
                {
                    int guitarPosWidth = (int)g.MeasureString(chord.GuitarPosition.ToString(), fontPos).Width;
                    int guitarPosBorder = radius / 2;
                    positionExtraWidth = guitarPosWidth + guitarPosBorder;
                }
            }
            ydis = (int)(guitarRectangle.Height / 5);
            xdis = 4 * ydis / 5;
        }

        /// <summary>
        /// Constants for a chord with its own rectangle. An 18-pixel margin is cut from each side
        /// and radius is the inner height / 9. The grid is shifted down by the O mark's height to
        /// leave room for the O/X row, and right by the larger of half that height and the fret
        /// number's width plus radius / 2.
        /// </summary>
        public static void GetDrawingConstants(Graphics g, GuitarChord guitarChord, out Rectangle guitarRectangle, out int xdis, out int ydis, out int radius)
        {
            int margin = 18;
            // A 136-pixel square chord rectangle gives a 100-pixel inner square and radius 11.
            Rectangle guitarRect = new Rectangle(guitarChord.Rectangle.X + margin, guitarChord.Rectangle.Y + margin, guitarChord.Rectangle.Width - 2 * margin, guitarChord.Rectangle.Height - 2 * margin);
            int height = guitarRect.Height;
            radius = height / 9;
            int guitarWidth = GetOXFont(radius) == null ? 0 : (int)g.MeasureString("O", GetOXFont(radius)).Height;

            int positionExtraWidth = 0;
            if (guitarChord.GuitarPosition > 1)
            {
                Font fontPos = GetPositionFont(radius);
                if (fontPos != null)
                {
                    int guitarPosWidth = (int)g.MeasureString(guitarChord.GuitarPosition.ToString(), fontPos).Width;
                    int guitarPosBorder = radius / 2;
                    positionExtraWidth = guitarPosWidth + guitarPosBorder;
                }
            }
            // Width is taken from the inner height, not the inner width. Example: inner height
            // 100, an "O" measuring 8 high and no fret number give a grid at (X + 4, Y + 8), 96
            // wide and 92 high, so ydis is 18 and xdis is 14.
            guitarRectangle = new Rectangle(guitarRect.X + Math.Max(guitarWidth / 2, positionExtraWidth), guitarRect.Y + guitarWidth, height - Math.Max(guitarWidth / 2, positionExtraWidth), height - guitarWidth);
            ydis = guitarRectangle.Height / 5;
            xdis = 4 * ydis / 5;
        }

        /// <summary>
        /// Displays only one note
        /// </summary>
        public static void DrawNote(BaseChord guitarChord, Graphics g, PointF drawPnt, DrawPrms drawPrms, SongViewParams SongViewParams, Brush color, GuitarString guitarNote, int guitarPosition)
        {
            //Margin used for cosmetic purpose.
            drawPnt.Y += 20 * drawPrms.Zoom;

            // The 20 * zoom drop matches the point-anchored Paint, so the lone dot lands on that
            // diagram's grid.
            RectangleF guitarBoundsRectangle;
            int xdis, ydis, radius;
            GetDrawingConstants(guitarChord, g, drawPnt, (SongViewParams.GuitarLineHeight * drawPrms.Zoom), out guitarBoundsRectangle, out xdis, out ydis, out radius);

            DrawNote(g, color, GeometryHelper.ToRectangle(guitarBoundsRectangle), xdis, ydis, radius, guitarNote, guitarPosition);
        }

        /// <summary>
        /// Displays only one note
        /// </summary>
        public static void DrawNote(GuitarChord guitarChord, Graphics g, Brush color, GuitarString guitarNote, int guitarPosition)
        {
            Rectangle guitarRectangle;
            int xdis, ydis, radius;
            GetDrawingConstants(g, guitarChord, out guitarRectangle, out xdis, out ydis, out radius);
            DrawNote(g, color, guitarRectangle, xdis, ydis, radius, guitarNote, guitarPosition);
        }

        /// <summary>
        /// Draws a dot of diameter radius centred on the string's line and midway between the fret
        /// lines around it. With radius 10, ydis 18 and fret 2, y is -5 + 36 - 9 = 22 from the grid
        /// top, so the dot spans 22 to 32, centred on 27 between the lines at 18 and 36.
        /// </summary>
        public static void DrawNote(Graphics g, Brush color, Rectangle guitarRectangle, int xdis, int ydis, int radius, GuitarString guitarNote, int guitarPosition)
        {
            int x = guitarRectangle.X - radius / 2 + xdis * (int)guitarNote;
            int y = guitarRectangle.Y - radius / 2 + guitarPosition * ydis - ydis / 2;

            g.FillEllipse(color, x, y, radius, radius);
        }

        /// <summary>
        /// Draws an O or X above the top fret line, nudged right by radius / 6 from where a dot's
        /// left edge would be. While a barre is active, strings between the two barre ends
        /// inclusive get no mark. Nothing is drawn if the O/X font could not be built.
        /// </summary>
        public static void DrawOX(BaseChord guitarChord, Graphics g, string symbol, Brush color, Rectangle guitarRectangle, int xdis, int ydis, int radius, GuitarString guitarNote)
        {
            int barreGuitarStringLow = Math.Min((int)guitarChord.MpareGuitarString[0], (int)guitarChord.MpareGuitarString[1]);
            int barreGuitarStringHigh = Math.Max((int)guitarChord.MpareGuitarString[0], (int)guitarChord.MpareGuitarString[1]);
            if (guitarChord.MpareGuitarPosition > 0 && (int)guitarNote >= barreGuitarStringLow && (int)guitarNote <= barreGuitarStringHigh)
                return;

            Font font = GetOXFont(radius);
            if (font == null)
                return;

            g.DrawString(symbol, font, color, new Point(guitarRectangle.X - radius / 2 + xdis * (int)guitarNote + radius / 6, guitarRectangle.Y - radius));
        }

        /// <summary>
        /// Draws one O/X mark where the point-anchored Paint would put it, applying the same 20 *
        /// zoom drop and constants.
        /// </summary>
        public static void DrawOX(BaseChord guitarChord, PointF drawPnt, DrawPrms drawPrms, SongViewParams SongViewParams, Graphics g, string symbol, Brush color, GuitarString guitarNote)
        {
            //Margin used for cosmetic purpose.
            drawPnt.Y += 20 * drawPrms.Zoom;

            RectangleF guitarBoundsRectangle;
            int xdis, ydis, radius;
            GetDrawingConstants(guitarChord, g, drawPnt, (SongViewParams.GuitarLineHeight * drawPrms.Zoom), out guitarBoundsRectangle, out xdis, out ydis, out radius);

            DrawOX(guitarChord, g, symbol, color, GeometryHelper.ToRectangle(guitarBoundsRectangle), xdis, ydis, radius, guitarNote);
        }

        public static void DrawOX(GuitarChord guitarChord, Graphics g, string symbol, Brush color, GuitarString guitarNote)
        {
            Rectangle guitarRectangle;
            int xdis, ydis, radius;
            GetDrawingConstants(g, guitarChord, out guitarRectangle, out xdis, out ydis, out radius);
            DrawOX(guitarChord, g, symbol, color, guitarRectangle, xdis, ydis, radius, guitarNote);
        }

        /// <summary>
        /// Draws only the barre, at the place the point-anchored Paint would use.
        /// </summary>
        public static void DrawBarre(BaseChord guitarChord, PointF drawPnt, DrawPrms drawPrms, SongViewParams SongViewParams, Graphics g, Brush color, GuitarString[] guitarNotes, int guitarPosition)
        {
            //Margin used for cosmetic purpose.
            drawPnt.Y += 20 * drawPrms.Zoom;

            RectangleF guitarBoundsRectangle;
            int xdis, ydis, radius;
            GetDrawingConstants(guitarChord, g, drawPnt, (SongViewParams.GuitarLineHeight * drawPrms.Zoom), out guitarBoundsRectangle, out xdis, out ydis, out radius);

            DrawBarre(g, color, GeometryHelper.ToRectangle(guitarBoundsRectangle), xdis, ydis, radius, guitarNotes, guitarPosition);
        }

        public static void DrawBarre(GuitarChord guitarChord, Graphics g, Brush color, GuitarString[] guitarNotes, int guitarPosition)
        {
            Rectangle guitarRectangle;
            int xdis, ydis, radius;
            GetDrawingConstants(g, guitarChord, out guitarRectangle, out xdis, out ydis, out radius);
            DrawBarre(g, color, guitarRectangle, xdis, ydis, radius, guitarNotes, guitarPosition);
        }

        /// <summary>
        /// Draws the barre as a thin arch from one end string's line to the other, near the barre
        /// fret. It runs only when the fret is positive and the two ends differ.
        /// </summary>
        public static void DrawBarre(Graphics g, Brush color, Rectangle guitarRectangle, int xdis, int ydis, int radius, GuitarString[] guitarNotes, int guitarPosition)
        {
            if (guitarPosition > 0 && guitarNotes[0] != guitarNotes[1])
            {
                int x1 = guitarRectangle.X + xdis * (int)guitarNotes[0];
                int x2 = guitarRectangle.X + xdis * (int)guitarNotes[1];
                // y is radius / 2 above the middle of the fret space and is the vertical centre of
                // the arc's ellipse, so the arch crest rises a further radius / 2 above it.
                int y = guitarRectangle.Y + guitarPosition * ydis - ydis / 2 - radius / 2;

                Rectangle rect = new Rectangle(Math.Min(x1, x2), y - (radius / 2), Math.Abs(x2 - x1), radius);
                System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
                // The upper half of the ellipse is traced left to right, then the same half
                // shifted down radius / 10 is traced back right to left. Filling this outline
                // gives a crescent band radius / 10 thick at its crest.
                path.AddArc(rect, 180, 180);
                rect.Y += radius / 10;
                path.AddArc(rect, 0, -180);
                g.FillPath(color, path);
                path.Dispose();
            }
        }
    }
}
