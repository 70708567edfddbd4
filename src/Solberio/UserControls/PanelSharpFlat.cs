/*
 * Draws the sharp or flat sign for Pitch. When Selected, the tile gets a blue fill, a white frame
 * and a white sign; otherwise a grey sign sits on a transparent background. Either setter repaints
 * the tile.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Song.Model;

namespace Solberio.UserControls
{
    /// <summary>
    /// A small tile showing a sharp or a flat sign; the selected tile of a pair is drawn lit.
    /// </summary>
    public class PanelSharpFlat : DoubleBufferPanel
    {
        private eNotePitch pitch = eNotePitch.Sharp;
        private bool selected;

        public PanelSharpFlat()
        {
            this.Cursor = Cursors.Hand;
            this.BackColor = Color.Transparent;
        }

        [DefaultValue(eNotePitch.Sharp)]
        public eNotePitch Pitch
        {
            get { return pitch; }
            set { pitch = value; Invalidate(); }
        }

        [DefaultValue(false)]
        public bool Selected
        {
            get { return selected; }
            set { selected = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // One pixel is taken off each size because DrawRectangle reaches one pixel past the
            // width and height, which would clip the right and bottom edges of the frame.
            Rectangle rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            if (selected)
            {
                e.Graphics.FillRectangle(Brushes.CornflowerBlue, rect);
                e.Graphics.DrawRectangle(Pens.White, rect);
            }

            // The font is 80% of the tile's height in pixels, kept at 1 or more for a zero-height
            // tile; a 20-pixel tile gets a 16-pixel sign.
            using (Font font = new Font("Arial", System.Math.Max(1, this.Height * 0.8f), FontStyle.Bold, GraphicsUnit.Pixel))
            using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                // Any pitch other than Sharp shows the flat sign.
                e.Graphics.DrawString(pitch == eNotePitch.Sharp ? "\u266F" : "\u266D", font,
                    selected ? Brushes.White : Brushes.DimGray, new RectangleF(0, 0, this.Width, this.Height), sf);
            }
        }
    }
}
