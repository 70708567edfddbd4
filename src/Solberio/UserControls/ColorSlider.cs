/*
 * Turns an integer within Minimum..Maximum into a thumb position on a painted bar, and turns
 * mouse, wheel and key input back into values. ThumbRectangle maps the value to a thumb on a track
 * whose width is the client width less the thumb width, and ValueAt maps a mouse x back onto that
 * same track. All user input goes through ScrollTo, which clamps the value, repaints and raises
 * Scroll. The Value setter only clamps and repaints. The dragging and mouseInThumb fields track
 * the mouse between events and decide whether the thumb is drawn lighter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Solberio.UserControls
{
    /// <summary>
    /// Horizontal owner-drawn slider used instead of a TrackBar on the options pages. Like a
    /// TrackBar, Scroll is raised only for changes the user makes (mouse, wheel, keys); setting
    /// Value in code raises nothing, so a Scroll handler may set Value itself.
    /// </summary>
    public class ColorSlider : Control
    {
        private int minimum = 0;
        private int maximum = 100;
        private int value = 0;
        private uint smallChange = 1;
        private uint largeChange = 5;
        private int thumbSize = 15;
        /// <summary>
        /// Used only by OnMouseWheel, to divide the range into wheel steps.
        /// </summary>
        private int mouseWheelBarPartitions = 10;
        private bool mouseEffects = true;
        /// <summary>
        /// True while the pointer is over the thumb rectangle; kept so OnMouseMove repaints only
        /// when this changes.
        /// </summary>
        private bool mouseInThumb;
        /// <summary>
        /// True from a left press until its release; mouse moves change the value only while it is
        /// set.
        /// </summary>
        private bool dragging;

        private Color thumbOuterColor = Color.White;
        private Color thumbInnerColor = Color.Gainsboro;
        private Color thumbPenColor = Color.Silver;
        private Color barOuterColor = Color.SkyBlue;
        private Color barInnerColor = Color.DarkSlateBlue;
        private Color barPenColor = Color.Gainsboro;
        private Color elapsedOuterColor = Color.DarkGreen;
        private Color elapsedInnerColor = Color.Chartreuse;
        private Size borderRoundRectSize = new Size(8, 8);
        private Size thumbRoundRectSize = new Size(8, 8);

        public event ScrollEventHandler Scroll;

        public ColorSlider()
        {
            // User painting with all painting done in WM_PAINT and an optimized double buffer
            // means OnPaint draws everything without flicker. ResizeRedraw is needed because the
            // thumb position depends on the width. Selectable lets the control take focus for the
            // keys.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw |
                     ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor | ControlStyles.UserMouse |
                     ControlStyles.UserPaint, true);
            this.Size = new Size(200, 30);
        }

        #region Range and value
        /// <summary>
        /// Raising the minimum above the value (or the maximum) moves them up with it.
        /// </summary>
        [DefaultValue(0)]
        public int Minimum
        {
            get { return this.minimum; }
            set
            {
                this.minimum = value;
                // Example: with 0..100 and value 20, setting Minimum to 150 makes the range
                // 150..150 and the value 150.
                this.maximum = Math.Max(this.maximum, value);
                // Re-clamps the kept value through the setter, so nothing raises Scroll.
                Value = this.value;
            }
        }

        /// <summary>
        /// Lowering the maximum below the value (or the minimum) moves them down with it.
        /// </summary>
        [DefaultValue(100)]
        public int Maximum
        {
            get { return this.maximum; }
            set
            {
                this.maximum = value;
                this.minimum = Math.Min(this.minimum, value);
                Value = this.value;
            }
        }

        /// <summary>
        /// A value outside Minimum..Maximum is taken as the nearer bound (a stored margin wider
        /// than the paper allows is shown at the maximum).
        /// </summary>
        [DefaultValue(0)]
        public int Value
        {
            get { return this.value; }
            set
            {
                // Example: with 0..100, setting 250 stores 100 and setting -3 stores 0.
                this.value = Math.Max(this.minimum, Math.Min(this.maximum, value));
                Invalidate();
            }
        }

        [DefaultValue(typeof(uint), "1")]
        public uint SmallChange
        {
            get { return this.smallChange; }
            // SmallChange and LargeChange are used only by the arrow and page keys in OnKeyDown.
            set { this.smallChange = value; }
        }

        [DefaultValue(typeof(uint), "5")]
        public uint LargeChange
        {
            get { return this.largeChange; }
            set { this.largeChange = value; }
        }

        /// <summary>
        /// One wheel notch moves the value by the range divided by this number (at least 1).
        /// </summary>
        [DefaultValue(10)]
        public int MouseWheelBarPartitions
        {
            get { return this.mouseWheelBarPartitions; }
            set
            {
                if (value <= 0)
                    throw new ArgumentOutOfRangeException("MouseWheelBarPartitions", "Value must be greater than 0");
                this.mouseWheelBarPartitions = value;
            }
        }
        #endregion

        #region Appearance
        /// <summary>
        /// Width of the thumb in pixels.
        /// </summary>
        [DefaultValue(15)]
        public int ThumbSize
        {
            get { return this.thumbSize; }
            set
            {
                if (value <= 0)
                    throw new ArgumentOutOfRangeException("ThumbSize", "Value must be greater than 0");
                this.thumbSize = value;
                Invalidate();
            }
        }

        /// <summary>
        /// When set, the thumb is drawn lighter while the mouse is over it.
        /// </summary>
        [DefaultValue(true)]
        public bool MouseEffects
        {
            get { return this.mouseEffects; }
            set { this.mouseEffects = value; Invalidate(); }
        }

        public Color ThumbOuterColor
        {
            get { return this.thumbOuterColor; }
            set { this.thumbOuterColor = value; Invalidate(); }
        }

        public Color ThumbInnerColor
        {
            get { return this.thumbInnerColor; }
            set { this.thumbInnerColor = value; Invalidate(); }
        }

        public Color ThumbPenColor
        {
            get { return this.thumbPenColor; }
            set { this.thumbPenColor = value; Invalidate(); }
        }

        public Color BarOuterColor
        {
            get { return this.barOuterColor; }
            set { this.barOuterColor = value; Invalidate(); }
        }

        public Color BarInnerColor
        {
            get { return this.barInnerColor; }
            set { this.barInnerColor = value; Invalidate(); }
        }

        public Color BarPenColor
        {
            get { return this.barPenColor; }
            set { this.barPenColor = value; Invalidate(); }
        }

        public Color ElapsedOuterColor
        {
            get { return this.elapsedOuterColor; }
            set { this.elapsedOuterColor = value; Invalidate(); }
        }

        public Color ElapsedInnerColor
        {
            get { return this.elapsedInnerColor; }
            set { this.elapsedInnerColor = value; Invalidate(); }
        }

        public Size BorderRoundRectSize
        {
            get { return this.borderRoundRectSize; }
            set { this.borderRoundRectSize = value; Invalidate(); }
        }

        public Size ThumbRoundRectSize
        {
            get { return this.thumbRoundRectSize; }
            set { this.thumbRoundRectSize = value; Invalidate(); }
        }
        #endregion

        #region Painting
        private Rectangle ThumbRectangle()
        {
            // The thumb's left edge moves over this track. For a 200-pixel width and a 15-pixel
            // thumb it is 185 pixels.
            int track = Math.Max(ClientSize.Width - this.thumbSize, 0);
            int range = this.maximum - this.minimum;
            // Example: with 0..100 and value 50 on a 185-pixel track, x = 185 * 50 / 100 = 92. The
            // product is taken as long so wide ranges cannot overflow, and an empty range puts the
            // thumb at the left instead of dividing by zero.
            int x = range == 0 ? 0 : (int)((long)track * (this.value - this.minimum) / range);
            // One pixel is left at the top and two more at the bottom so the outline fits. A
            // 30-pixel-high control gives a 14 by 27 thumb.
            return new Rectangle(x, 1, this.thumbSize - 1, Math.Max(ClientSize.Height - 3, 1));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            Rectangle thumb = ThumbRectangle();
            // A quarter of the height, at least 3 pixels: 30 gives 7, centred at y = 11. The bar
            // runs from half a thumb in from each side, so its ends sit under the thumb centre at
            // Minimum and Maximum.
            int barHeight = Math.Max(ClientSize.Height / 4, 3);
            Rectangle bar = new Rectangle(this.thumbSize / 2, (ClientSize.Height - barHeight) / 2,
                                          Math.Max(ClientSize.Width - this.thumbSize, 1), barHeight);
            // The elapsed part reaches the thumb centre. In the example above it is 92 + 7 - 7 =
            // 92 pixels wide.
            Rectangle elapsed = new Rectangle(bar.X, bar.Y, Math.Max(thumb.X + thumb.Width / 2 - bar.X, 0), bar.Height);

            Color thumbOuter = this.thumbOuterColor;
            Color thumbInner = this.thumbInnerColor;
            // A disabled slider draws its thumb flat grey, and hover or drag highlighting applies
            // only when it is enabled.
            if (!Enabled)
            {
                thumbOuter = thumbInner = SystemColors.ControlDark;
            }
            else if (this.mouseEffects && (this.mouseInThumb || this.dragging))
            {
                thumbOuter = ControlPaint.Light(thumbOuter);
                thumbInner = ControlPaint.Light(thumbInner);
            }

            using (GraphicsPath barPath = RoundRect(bar, this.borderRoundRectSize))
            using (LinearGradientBrush barBrush = new LinearGradientBrush(bar, this.barOuterColor, this.barInnerColor, LinearGradientMode.Vertical))
            using (Pen barPen = new Pen(this.barPenColor))
            {
                g.FillPath(barBrush, barPath);
                // Skipped at Minimum, where the elapsed width is zero.
                if (elapsed.Width > 0)
                {
                    using (GraphicsPath elapsedPath = RoundRect(elapsed, this.borderRoundRectSize))
                    using (LinearGradientBrush elapsedBrush = new LinearGradientBrush(bar, this.elapsedOuterColor, this.elapsedInnerColor, LinearGradientMode.Vertical))
                        g.FillPath(elapsedBrush, elapsedPath);
                }
                // The outline is drawn after both fills so it stays visible over the elapsed part.
                g.DrawPath(barPen, barPath);
            }

            using (GraphicsPath thumbPath = RoundRect(thumb, this.thumbRoundRectSize))
            using (LinearGradientBrush thumbBrush = new LinearGradientBrush(thumb, thumbOuter, thumbInner, LinearGradientMode.Horizontal))
            using (Pen thumbPen = new Pen(this.thumbPenColor))
            {
                g.FillPath(thumbBrush, thumbPath);
                g.DrawPath(thumbPen, thumbPath);
            }
        }

        private static GraphicsPath RoundRect(Rectangle r, Size corner)
        {
            GraphicsPath path = new GraphicsPath();
            // The corner size is the width and height of each arc's ellipse, capped at the
            // rectangle's size.
            int w = Math.Min(corner.Width, r.Width);
            int h = Math.Min(corner.Height, r.Height);
            if (w <= 0 || h <= 0)
            {
                // A rectangle with no room for arcs is added as a plain rectangle.
                path.AddRectangle(r);
                return path;
            }
            // The four arcs go clockwise from the top-left corner, and CloseFigure joins them with
            // straight edges.
            path.AddArc(r.X, r.Y, w, h, 180, 90);
            path.AddArc(r.Right - w, r.Y, w, h, 270, 90);
            path.AddArc(r.Right - w, r.Bottom - h, w, h, 0, 90);
            path.AddArc(r.X, r.Bottom - h, w, h, 90, 90);
            path.CloseFigure();
            return path;
        }
        #endregion

        #region User input
        /// <summary>
        /// Moves the value within the range and raises Scroll when it changed.
        /// </summary>
        private void ScrollTo(int newValue, ScrollEventType type)
        {
            // Clamping first means input at either end produces an unchanged value and no Scroll.
            newValue = Math.Max(this.minimum, Math.Min(this.maximum, newValue));
            if (newValue == this.value)
                return;
            int oldValue = this.value;
            this.value = newValue;
            Invalidate();
            if (Scroll != null)
                Scroll(this, new ScrollEventArgs(type, oldValue, newValue));
        }

        private int ValueAt(int x)
        {
            // At least 1, so a control narrower than its thumb does not divide by zero.
            int track = Math.Max(ClientSize.Width - this.thumbSize, 1);
            // Subtracting half the thumb width puts the thumb centre under the pointer. Example:
            // on a 185-pixel track for 0..100, x = 100 gives pos 93 and value round(100 * 93 /
            // 185) = 50.
            int pos = Math.Max(0, Math.Min(track, x - this.thumbSize / 2));
            return this.minimum + (int)Math.Round((double)(this.maximum - this.minimum) * pos / track);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            // Focus makes the keys work after a click, and Capture keeps mouse moves coming while
            // the pointer is dragged outside the control.
            Focus();
            this.dragging = true;
            Capture = true;
            // A press anywhere on the bar jumps the thumb there at once, before any movement.
            ScrollTo(ValueAt(e.X), ScrollEventType.ThumbTrack);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            bool inThumb = ThumbRectangle().Contains(e.Location);
            if (inThumb != this.mouseInThumb)
            {
                this.mouseInThumb = inThumb;
                Invalidate();
            }
            if (this.dragging)
                ScrollTo(ValueAt(e.X), ScrollEventType.ThumbTrack);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!this.dragging)
                return;
            this.dragging = false;
            Capture = false;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.mouseInThumb = false;
            Invalidate();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // One notch moves a tenth of the range by default. A range of 0..100 steps by 10,
            // while 0..5 gives 0 and so steps by 1.
            int step = Math.Max((this.maximum - this.minimum) / this.mouseWheelBarPartitions, 1);
            int notches = e.Delta / 120;
            // A delta below one full 120-unit notch still moves one step in its direction. A zero
            // delta moves nothing, and ScrollTo then returns without raising Scroll.
            if (notches == 0)
                notches = Math.Sign(e.Delta);
            ScrollTo(this.value + notches * step, notches > 0 ? ScrollEventType.SmallIncrement : ScrollEventType.SmallDecrement);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    // Without this the arrow keys would go to focus navigation and never reach
                    // OnKeyDown.
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            switch (e.KeyCode)
            {
                case Keys.Left:
                // Down lowers the value like Left, and Up raises it like Right.
                case Keys.Down:
                    ScrollTo(this.value - (int)this.smallChange, ScrollEventType.SmallDecrement);
                    break;
                case Keys.Right:
                case Keys.Up:
                    ScrollTo(this.value + (int)this.smallChange, ScrollEventType.SmallIncrement);
                    break;
                case Keys.PageDown:
                    ScrollTo(this.value - (int)this.largeChange, ScrollEventType.LargeDecrement);
                    break;
                case Keys.PageUp:
                    ScrollTo(this.value + (int)this.largeChange, ScrollEventType.LargeIncrement);
                    break;
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Repaints so the thumb switches between its grey disabled look and its colours.
            Invalidate();
        }
        #endregion
    }
}
