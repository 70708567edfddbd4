/*
 * Paints the panel background as a linear gradient between two colours in a chosen direction, with
 * an optional 3D border on top. Each appearance property stores its value and invalidates, so the
 * next paint uses it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Solberio.UserControls
{
    /// <summary>
    /// A Panel whose background is a gradient from GradientColorOne to GradientColorTwo, with an
    /// optional 3D border.
    /// </summary>
    public class PanelGradient : Panel
    {
        private Color gradientColorOne = Color.White;
        private Color gradientColorTwo = Color.Silver;
        private LinearGradientMode gradientMode = LinearGradientMode.Vertical;
        private Border3DStyle borderStyle = Border3DStyle.Adjust;
        private bool doubleBuffer;

        public PanelGradient()
        {
            // The gradient stretches over the whole client area, so without ResizeRedraw a resize
            // would repaint only the newly exposed strip and leave the old gradient elsewhere.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
        }

        [DefaultValue(false)]
        public bool DoubleBuffer
        {
            get { return doubleBuffer; }
            set
            {
                doubleBuffer = value;
                // Double buffering is off by default; turning it on paints through an off-screen
                // buffer and skips the separate erase step, which cuts flicker.
                this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, value);
                // Applies the changed styles to a window handle that already exists.
                this.UpdateStyles();
            }
        }

        [DefaultValue(typeof(Color), "White")]
        public Color GradientColorOne
        {
            get { return gradientColorOne; }
            set { gradientColorOne = value; Invalidate(); }
        }

        [DefaultValue(typeof(Color), "Silver")]
        public Color GradientColorTwo
        {
            get { return gradientColorTwo; }
            set { gradientColorTwo = value; Invalidate(); }
        }

        [DefaultValue(LinearGradientMode.Vertical)]
        public LinearGradientMode GradientMode
        {
            get { return gradientMode; }
            set { gradientMode = value; Invalidate(); }
        }

        /// <summary>
        /// The 3D border drawn inside the panel; Adjust draws none.
        /// </summary>
        [DefaultValue(Border3DStyle.Adjust)]
        public new Border3DStyle BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; Invalidate(); }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Rectangle rect = this.ClientRectangle;
            // LinearGradientBrush throws for a zero-width or zero-height rectangle, so a collapsed
            // panel paints nothing.
            if (rect.Width <= 0 || rect.Height <= 0)
                return;

            using (LinearGradientBrush brush = new LinearGradientBrush(rect, gradientColorOne, gradientColorTwo, gradientMode))
            {
                e.Graphics.FillRectangle(brush, rect);
            }

            // Adjust stands for no border; any other style is drawn along the client edges over
            // the gradient.
            if (borderStyle != Border3DStyle.Adjust)
                ControlPaint.DrawBorder3D(e.Graphics, rect, borderStyle);
        }
    }
}
