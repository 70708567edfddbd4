/*
 * Draws chords and two simple UI tiles into new bitmaps of the requested size, and the caller owns
 * each returned image. GetChord fits the chord to the bitmap by painting it again and again at a
 * font size one point smaller each time, until the measured bounds fit. It then clears the canvas
 * and paints the chord once more, centred. GetCancel draws a rule along the top edge with a
 * centred "Cancel" label, and GetSeperator draws a horizontal divider.
 */
using System.Drawing;
using Song.Model;

namespace SongDrawing
{
    public class ChordImage
    {

        public Image GetChord(int width,int height, Chord chord, SongDatabase.Services.SongViewParams songViewParams, SymbolManager symbolManager)
        {
            Bitmap bm = new Bitmap(width, height);
            Graphics gp = Graphics.FromImage(bm);

            int gpc = 40;

            // A fresh params object is used, so only the chord colour comes from the caller. The
            // style is forced to bold, and the size starts at 40 and is shrunk below.
            SongDatabase.Services.SongViewParams svPrms = new SongDatabase.Services.SongViewParams();
            svPrms.ChordsFontStyle = "Bold";
            svPrms.ChordsColor = songViewParams.ChordsColor;

            gp.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            gp.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            gp.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            svPrms.ChordsSize = gpc;
            DrawPrms drawPrms = new DrawPrms(1, false);

           // This paint only measures: the returned rectangle is used for the fit check, and the
           // canvas is cleared before the final paint.
           RectangleF size = SongDrawing.ElementPaint.ChordPaint.Paint(gp, drawPrms, PointF.Empty, chord, symbolManager, svPrms, null);

            // The loop also stops if Paint returns an empty rectangle, so a chord that draws
            // nothing cannot shrink the size forever.
            while ((size.Width > width || size.Height > height) && size != RectangleF.Empty)
            {
                //Zoom out
                svPrms.ChordsSize--;
                size = SongDrawing.ElementPaint.ChordPaint.Paint(gp, drawPrms, PointF.Empty, chord, symbolManager, svPrms, null);
            }
            // size.Y is the gap above the drawn glyph, so subtracting it centres the visible glyph
            // rather than its box; for example, width 100 and measured width 60 give X = 20.
            float padding = size.Y;

            PointF chordPoint = new PointF((width - size.Width) / 2, (height - size.Height)/2 - padding);

            PointF chordPointShadow = chordPoint;
            chordPointShadow.X = chordPointShadow.X - 3;
            chordPointShadow.Y = chordPointShadow.Y + 3;

            //Draw Chord
            gp.Clear(Color.Transparent);
            SongDrawing.ElementPaint.ChordPaint.Paint(gp, drawPrms, chordPoint, chord, symbolManager, svPrms, null);
            gp.Dispose();
            return bm;
        }


        public Image GetCancel(int width, int height, Color color)
        {
            Bitmap bm = new Bitmap(width, height);
            Graphics gp = Graphics.FromImage(bm);

            gp.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            SongDatabase.Services.SongViewParams svPrms = new SongDatabase.Services.SongViewParams();
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;

            // The text box starts 7 pixels down, so the label sits below the top rule; sf centres
            // it horizontally.
            gp.DrawLine(Pens.Black, 0, 0, width, 0);
            using (Font font = new Font(svPrms.ChordsFontFamily, 12))
                gp.DrawString("Cancel", font, Brushes.Black, new RectangleF(0, 7, width, height), sf);
            sf.Dispose();
            gp.Dispose();

            return bm;
        }

        public Image GetSeperator(int width, int height)
        {
            Bitmap bm = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bm))
            using (Pen pen = new Pen(Brushes.Black, 2))
                g.DrawLine(pen, new PointF(0, height/2), new PointF(width, height / 2));
            return bm;
        }
    }
}
