using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SongDrawing
{
    /// <summary>
    /// Small geometry helpers shared by the painters and the controls.
    /// </summary>
    public static class GeometryHelper
    {
        [Flags]
        public enum RectangleCorners
        {
            TopLeft = 1,
            TopRight = 2,
            BottomLeft = 4,
            BottomRight = 8
        }

        /// <summary>
        /// The smallest rectangle holding both. An empty rectangle (no width or no height) holds
        /// nothing, so the other one is returned as it is; the painters start from empty ones.
        /// </summary>
        public static RectangleF RectangleFBounds(RectangleF a, RectangleF b)
        {
            if (a.IsEmpty)
                return b;
            if (b.IsEmpty)
                return a;
            return RectangleF.Union(a, b);
        }

        public static Rectangle ToRectangle(this RectangleF rectangle)
        {
            return Rectangle.Round(rectangle);
        }

        public static Point ToPoint(this PointF point)
        {
            return Point.Round(point);
        }

        public static bool PointInRectanle(Point point, Rectangle rectangle)
        {
            return rectangle.Contains(point);
        }

        /// <summary>
        /// Outline of a rectangle whose chosen corners are rounded with the radius; the other
        /// corners stay square.
        /// </summary>
        public static GraphicsPath RoundedRectange(int x, int y, int width, int height, int radius, RectangleCorners corners)
        {
            int d = radius * 2;
            GraphicsPath path = new GraphicsPath();
            if ((corners & RectangleCorners.TopLeft) != 0)
                path.AddArc(x, y, d, d, 180, 90);
            else
                path.AddLine(x, y, x, y);
            if ((corners & RectangleCorners.TopRight) != 0)
                path.AddArc(x + width - d, y, d, d, 270, 90);
            else
                path.AddLine(x + width, y, x + width, y);
            if ((corners & RectangleCorners.BottomRight) != 0)
                path.AddArc(x + width - d, y + height - d, d, d, 0, 90);
            else
                path.AddLine(x + width, y + height, x + width, y + height);
            if ((corners & RectangleCorners.BottomLeft) != 0)
                path.AddArc(x, y + height - d, d, d, 90, 90);
            else
                path.AddLine(x, y + height, x, y + height);
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Polygon of a rectangle with elliptic corners cornerWidth wide and cornerHeight high. It
        /// stays inside the rectangle (right and bottom edges at Right-1 and Bottom-1), so
        /// DrawPolygon of the points is not cut off.
        /// </summary>
        public static Point[] GetRoundedRectangle(Graphics g, Rectangle rectangle, int cornerWidth, int cornerHeight)
        {
            const int steps = 6;
            int left = rectangle.Left, top = rectangle.Top, right = rectangle.Right - 1, bottom = rectangle.Bottom - 1;
            int rx = Math.Min(cornerWidth, (right - left) / 2);
            int ry = Math.Min(cornerHeight, (bottom - top) / 2);
            // Corner centres in drawing order top-left, top-right, bottom-right, bottom-left, each
            // with the angle its quarter ellipse starts at.
            Point[] centres = { new Point(left + rx, top + ry), new Point(right - rx, top + ry), new Point(right - rx, bottom - ry), new Point(left + rx, bottom - ry) };
            double[] startAngles = { Math.PI, 1.5 * Math.PI, 0, 0.5 * Math.PI };
            Point[] points = new Point[4 * (steps + 1)];
            int n = 0;
            for (int c = 0; c < 4; c++)
            {
                for (int i = 0; i <= steps; i++)
                {
                    double a = startAngles[c] + (Math.PI / 2) * i / steps;
                    points[n++] = new Point(centres[c].X + (int)Math.Round(rx * Math.Cos(a)), centres[c].Y + (int)Math.Round(ry * Math.Sin(a)));
                }
            }
            return points;
        }

        /// <summary>
        /// The area inside the polygon without the part covered by the rectangle.
        /// </summary>
        public static Region RemoveOutBoundRect(PointF[] points, Rectangle rectangle)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddPolygon(points);
            Region region = new Region(path);
            region.Exclude(rectangle);
            return region;
        }

        public static PointF[] ToPointsF(Point[] points)
        {
            return Array.ConvertAll(points, p => (PointF)p);
        }

        public static Rectangle Move(Rectangle rectangle, Point offset)
        {
            rectangle.Offset(offset);
            return rectangle;
        }
    }
}
