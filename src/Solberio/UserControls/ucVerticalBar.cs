/*
 * Builds a resizable, collapsible side bar that hosts several named views, one visible at a time,
 * chosen by tab buttons along its bottom. Dragging the grip on the edge away from the dock side
 * resizes the bar and stores the new width in settings. The pin button toggles HasAnchor. While
 * the bar is unpinned, a 200 ms timer collapses it to a narrow strip once the cursor moves past
 * it, and hovering the caption expands it again. Collapsing moves the tab buttons into the caption
 * strip and stands them vertical; expanding moves them back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Solberio.Forms;
using SongDatabase.Services;
using SongDrawing;

namespace Solberio.UserControls
{
    public class ucVerticalBar : UserControl
    {

        public delegate void ModeChanged(object sender, String mode);
        /// <summary>
        /// Maps each tab name to its view; tabButton_CheckedChanged looks views up by the button's
        /// TextToDraw, so names must be unique, as Hashtable.Add throws on a duplicate key.
        /// </summary>
        private Hashtable hashControls = new Hashtable();

        public bool HasAnchor
        {
            get
            {
                return hasAnchor;
            }
            set
            {
                hasAnchor = value;
                this.SetAnchor();
            }
        }

        protected readonly SettingsManager Settings;
        private const int cGripSize = 5;     // Grip area width
        private bool mDragging;              // Resizing in progress
        private Point mDragPos;
        private readonly SizeSymbolForm sizeSymbol;
        private Bitmap anchorDown = Solberio.Properties.Resources.PushPinDown;
        private Bitmap anchorUp = Solberio.Properties.Resources.PushPinUp;
        /// <summary>
        /// Width restored on expand; replaced by the width left after each resize drag.
        /// </summary>
        protected int expandWidth = 250;
        private bool hasAnchor = true;
        private bool isCollapted = false;
        private int captionWH = 29;
        /// <summary>
        /// MinimumSize saved on collapse and restored on expand, since the designer minimum of 160
        /// would stop the bar shrinking to captionWH.
        /// </summary>
        private Size minSize;

        private System.ComponentModel.IContainer components;
        private DoubleBufferPanel pnlCaption;
        private Label lblTitle;
        private Button btnAnchor;
        private DoubleBufferPanel pnlTabs;
        private DoubleBufferPanel pnlMain;
        private Panel pnlLeftGrip;
        private Panel pnlRightGrip;
        private DoubleBufferPanel pnlCenterGrip;
        private Timer tmCheck;

        public ucVerticalBar()
        {
            this.Settings = Program.GetService<SettingsManager>();
            this.sizeSymbol = Program.GetService<SizeSymbolForm>();
            this.InitializeComponent();
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.BackColor = Color.White;

            foreach (Control c in pnlCaption.Controls)
                c.MouseEnter += this.pnlCaption_MouseEnter;

            // A non-null Tag tells pnlCaption_Paint to draw the rounded caption background, which
            // only the expanded state shows.
            if (isCollapted)
                pnlCaption.Tag = null;
            else
                pnlCaption.Tag = 1;

        }

        protected override void OnDockChanged(EventArgs e)
        {
            base.OnDockChanged(e);

            // The edge facing away from the dock side becomes a 5 px grip wired to the resize
            // handlers; the docked edge shrinks to 1 px.
            if (this.Dock == DockStyle.Left)
            {
                pnlLeftGrip.Width = 1;
                pnlRightGrip.Width = 5;
                pnlRightGrip.MouseMove += this.OnMouseMove;
                pnlRightGrip.MouseUp += this.OnMouseUp;
                pnlRightGrip.MouseDown += this.OnMouseDown;
                pnlRightGrip.MouseLeave += this.OnMouseLeave;
            }
            else
            {
                pnlRightGrip.Width = 1;
                pnlLeftGrip.Width = 5;
                pnlLeftGrip.MouseMove += this.OnMouseMove;
                pnlLeftGrip.MouseUp += this.OnMouseUp;
                pnlLeftGrip.MouseDown += this.OnMouseDown;
                pnlLeftGrip.MouseLeave += this.OnMouseLeave;
            }
        }

        protected void AddUCControl(string name, UserControl control)
        {
            this.hashControls.Add(name, control);

            tabButton btn = new tabButton();
            btn.Width = 85;
            btn.Dock = DockStyle.Left;
            btn.TextToDraw = name;
            btn.Name = "TabButton_" + name;
            btn.CheckedChanged += this.tabButton_CheckedChanged;
            btn.MouseEnter += this.pnlCaption_MouseEnter;
            // The view forwards its mouse moves, so the resize cursor also appears over its
            // rightmost cGripSize pixels.
            control.MouseMove += this.OnMouseMove;
            control.Dock = DockStyle.Fill;

            this.pnlTabs.Controls.Add(btn);

            // The handler is attached before Checked is set, so a CheckedChanged raised here swaps
            // the new view in.
            btn.Checked = true;
        }

        protected virtual void tabButton_CheckedChanged(object sender, EventArgs e)
        {
            // Removes the one view currently in pnlMain; the break is required because changing
            // the collection during foreach would make the enumerator throw on its next step.
            foreach (Control c in pnlMain.Controls)
                if (c.Name != pnlLeftGrip.Name)
                {
                    pnlMain.Controls.Remove(c);
                    break;
                }

            String s = ((tabButton)sender).TextToDraw;

            pnlMain.Controls.Add((UserControl)hashControls[s]);
            lblTitle.Text = s;
            this.FireModeChanged(s);
        }

        private void ExpandPanel(bool expand)
        {
            this.SuspendLayout();

            if (expand)
            {
                this.MinimumSize = minSize;
                this.Width = this.expandWidth;

                this.isCollapted = false;

                pnlCaption.Dock = DockStyle.Top;
                pnlCaption.Height = captionWH;
                pnlCaption.Tag = 1;
                pnlCaption.BackgroundImage = null;

                lblTitle.Visible = true;
                btnAnchor.Visible = true;

                // Moves every tab button from the caption back to pnlTabs, laid side by side; i is
                // stepped back because each removal shifts the next control into the current
                // index.
                for (int i = 0; i < pnlCaption.Controls.Count; i++)
                {
                    Control c = pnlCaption.Controls[i];

                    if (c != null && c.Name.ToString().StartsWith("TabButton_"))
                    {
                        pnlCaption.Controls.Remove(c);
                        i--;

                        if (!pnlTabs.Contains(c))
                            pnlTabs.Controls.Add(c);

                        ((tabButton)c).Vertical = false;
                        c.Dock = DockStyle.Left;
                    }
                }
            }
            else
            {
                // Clears MinimumSize so Width can drop to captionWH, 29 px, below the 160 px
                // designer minimum.
                minSize = this.MinimumSize;
                this.MinimumSize = Size.Empty;
                this.Width = captionWH;

                this.isCollapted = true;

                // The caption becomes a 29 px strip docked right, with its painted background
                // turned off (Tag null) and the resource image shown instead.
                pnlCaption.Dock = DockStyle.Right;
                pnlCaption.Width = captionWH;

                pnlCaption.Tag = null;

                pnlCaption.BackgroundImage = Solberio.Properties.Resources.trenta;
                lblTitle.Visible = false;
                btnAnchor.Visible = false;

                // Tab buttons move into that strip, stacked top to bottom and drawn vertical, so
                // they stay reachable while collapsed.
                for (int i = 0; i < pnlTabs.Controls.Count; i++)
                {
                    Control c = pnlTabs.Controls[i];

                    if (c != null && c.Name.ToString().StartsWith("TabButton_"))
                    {
                        pnlTabs.Controls.Remove(c);
                        i--;

                        if (!pnlCaption.Contains(c))
                            pnlCaption.Controls.Add(c);

                        ((tabButton)c).Vertical = true;
                        c.Dock = DockStyle.Top;
                    }
                }
            }

            this.ResumeLayout(true);
        }

        private bool IsOnGrip(object sender, Point pos)
        {
            // True within the last cGripSize (5) pixels of the sender's width: on a 250 px view
            // only X of 245 or more, while on the 5 px grip panel 5 - 5 = 0, so every point
            // counts.
            return pos.X >= ((Control)sender).ClientSize.Width - cGripSize;
        }

        protected void OnMouseDown(object sender, MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this.mDragging = this.IsOnGrip(sender, e.Location);
            this.mDragPos = e.Location;

            // Places the size indicator form at the bar's screen top with the bar's height;
            // OnMouseMove then slides it horizontally with the cursor while dragging.
            Point p = this.Parent.PointToScreen(this.Location);
            sizeSymbol.Show();
            sizeSymbol.BringToFront();

            sizeSymbol.Top = p.Y;
            sizeSymbol.Height = this.Height;

        }

        protected void OnMouseUp(object sender, MouseEventArgs e)
        {
            this.mDragging = false;

            // The X delta grows a left-docked bar and shrinks a right-docked one, whose grip is on
            // its left. For example, width 250, pressed at X 3 and released at X 43 gives 290 when
            // docked left and 210 when docked right.
            int i = this.Dock == DockStyle.Left ? 1 : -1;

            this.Size = new Size(this.Width + i * (e.X - this.mDragPos.X), this.Height + (e.Y - this.mDragPos.Y));

            this.mDragPos = e.Location;

            sizeSymbol.Hide();

            // Later expansions reuse this width, and it is stored under Interface\<Name>\Width.
            this.expandWidth = this.Width;

            this.Settings.SetInt32(@"Interface\" + this.Name + @"\Width", this.Width);

            base.OnMouseUp(e);
        }

        protected void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (this.mDragging)
            {
                if (sizeSymbol != null)
                    sizeSymbol.Left = Cursor.Position.X;
            }
            else if (this.IsOnGrip(sender, e.Location))
            {
                this.Cursor = Cursors.SizeWE;
            }
            else
            {
                this.Cursor = Cursors.Default;
            }
            base.OnMouseMove(e);
        }

        protected void OnMouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
            base.OnMouseLeave(e);
        }

        private void pnlCaption_MouseEnter(object sender, EventArgs e)
        {
            // Only an unpinned, collapsed bar expands; this handler is also on each tab button,
            // which sits in the caption while collapsed.
            if (isCollapted && !hasAnchor)
            {
                this.ExpandPanel(true);
            }
        }

        protected void SetAnchor()
        {
            this.btnAnchor.BackgroundImage = (Image)(HasAnchor ? anchorDown : anchorUp);
        }

        private void btnAnchor_MouseClick(object sender, MouseEventArgs e)
        {
            this.HasAnchor = !this.HasAnchor;

            this.Settings.SetBool(@"Interface\" + this.Name + @"\HasAnchor", this.HasAnchor);

            this.SetAnchor();
        }

        private void btnAnchor_MouseEnter(object sender, EventArgs e)
        {
            this.btnAnchor.FlatAppearance.BorderSize = 1;
        }

        private void btnAnchor_MouseLeave(object sender, EventArgs e)
        {
            this.btnAnchor.FlatAppearance.BorderSize = 0;
        }

        public event ModeChanged OnModeChanged;
        protected void FireModeChanged(String mode)
        {
            if (OnModeChanged != null)
                OnModeChanged(this, mode);
        }

        private void pnlCaption_Paint(object sender, PaintEventArgs e)
        {
            // The highlight spans pnlMain's horizontal extent, starts 5 px down and rounds its top
            // two corners with radius 7.
            Rectangle innerRect = new Rectangle(pnlMain.Bounds.Left,5, pnlMain.Bounds.Width, pnlCaption.Height-5);
            System.Drawing.Drawing2D.GraphicsPath rActiveBackground = GeometryHelper.RoundedRectange(innerRect.X, innerRect.Y, innerRect.Width, innerRect.Height, 7, GeometryHelper.RectangleCorners.TopLeft| GeometryHelper.RectangleCorners.TopRight);

            // Drawn only while expanded: a dark fill overlaid with a vertical white gradient whose
            // alpha goes from 60 to 150.
            if (pnlCaption.Tag != null)
            {
                System.Drawing.Brush bBackround = new SolidBrush(Color.FromArgb(255, 35, 48, 63));
                System.Drawing.Brush bOutside = new System.Drawing.Drawing2D.LinearGradientBrush(innerRect, Color.FromArgb(60, 255, 255, 255), Color.FromArgb(150, 255, 255, 255), System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                e.Graphics.FillPath(bBackround, rActiveBackground);
                e.Graphics.FillPath(bOutside, rActiveBackground);
                bBackround.Dispose();
                bOutside.Dispose();
            }
            rActiveBackground.Dispose();
        }

        private void tmCheck_Tick(object sender, EventArgs e)
        {
            if (hasAnchor || isCollapted)
                return;

            Point p = Cursor.Position;
            Boolean bl = this.Dock == DockStyle.Left;

            // The screen cursor position is compared with the parent's bounds. With Parent.Left
            // 100, Left 0 and Width 250, a left-docked bar collapses once X exceeds 350; with
            // Parent.Right 1000, a right-docked bar collapses once X is below 1000 - 5 - 250 =
            // 745.
            if ((p.X > this.Parent.Left && p.X < this.Parent.Right)
                && (p.Y > this.Parent.Top && p.Y < this.Parent.Bottom))
            {
                if ((bl && p.X > this.Parent.Left + this.Left + this.Width)
                    || (!bl && p.X < this.Parent.Right - cGripSize - Width))
                {
                    ExpandPanel(false);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Views not shown at the time are no children, so they are disposed here.
            if (disposing)
                foreach (Control c in hashControls.Values)
                    c.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlLeftGrip = new System.Windows.Forms.Panel();
            this.pnlRightGrip = new System.Windows.Forms.Panel();
            this.pnlCenterGrip = new DoubleBufferPanel();
            this.pnlMain = new DoubleBufferPanel();
            this.pnlTabs = new DoubleBufferPanel();
            this.pnlCaption = new DoubleBufferPanel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnAnchor = new System.Windows.Forms.Button();
            this.tmCheck = new System.Windows.Forms.Timer(this.components);
            this.pnlCenterGrip.SuspendLayout();
            this.pnlCaption.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLeftGrip
            // 
            this.pnlLeftGrip.BackColor = System.Drawing.Color.Transparent;
            this.pnlLeftGrip.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeftGrip.Location = new System.Drawing.Point(0, 0);
            this.pnlLeftGrip.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlLeftGrip.Name = "pnlLeftGrip";
            this.pnlLeftGrip.Size = new System.Drawing.Size(1, 498);
            this.pnlLeftGrip.TabIndex = 0;
            // 
            // pnlRightGrip
            // 
            this.pnlRightGrip.BackColor = System.Drawing.Color.Transparent;
            this.pnlRightGrip.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRightGrip.Location = new System.Drawing.Point(393, 0);
            this.pnlRightGrip.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlRightGrip.Name = "pnlRightGrip";
            this.pnlRightGrip.Size = new System.Drawing.Size(7, 498);
            this.pnlRightGrip.TabIndex = 6;
            // 
            // pnlCenterGrip
            // 
            this.pnlCenterGrip.BackColor = System.Drawing.Color.Transparent;
            this.pnlCenterGrip.Controls.Add(this.pnlMain);
            this.pnlCenterGrip.Controls.Add(this.pnlTabs);
            this.pnlCenterGrip.Controls.Add(this.pnlCaption);
            this.pnlCenterGrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCenterGrip.Location = new System.Drawing.Point(1, 0);
            this.pnlCenterGrip.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlCenterGrip.Name = "pnlCenterGrip";
            this.pnlCenterGrip.Size = new System.Drawing.Size(392, 498);
            this.pnlCenterGrip.TabIndex = 7;
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.Transparent;
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 27);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(392, 435);
            this.pnlMain.TabIndex = 5;
            // 
            // pnlTabs
            // 
            this.pnlTabs.BackColor = System.Drawing.Color.Transparent;
            this.pnlTabs.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTabs.Location = new System.Drawing.Point(0, 462);
            this.pnlTabs.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlTabs.Name = "pnlTabs";
            this.pnlTabs.Size = new System.Drawing.Size(392, 36);
            this.pnlTabs.TabIndex = 4;
            // 
            // pnlCaption
            // 
            this.pnlCaption.BackColor = System.Drawing.Color.Transparent;
            this.pnlCaption.Controls.Add(this.lblTitle);
            this.pnlCaption.Controls.Add(this.btnAnchor);
            this.pnlCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCaption.Location = new System.Drawing.Point(0, 0);
            this.pnlCaption.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pnlCaption.Name = "pnlCaption";
            this.pnlCaption.Size = new System.Drawing.Size(392, 27);
            this.pnlCaption.TabIndex = 3;
            this.pnlCaption.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlCaption_Paint);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(13, 6);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(67, 19);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "Left Bar";
            // 
            // btnAnchor
            // 
            this.btnAnchor.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnAnchor.BackColor = System.Drawing.Color.Transparent;
            this.btnAnchor.BackgroundImage = Solberio.Properties.Resources.PushPinDown;
            this.btnAnchor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAnchor.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btnAnchor.FlatAppearance.BorderSize = 0;
            this.btnAnchor.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAnchor.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAnchor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAnchor.Location = new System.Drawing.Point(365, 5);
            this.btnAnchor.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAnchor.Name = "btnAnchor";
            this.btnAnchor.Size = new System.Drawing.Size(20, 21);
            this.btnAnchor.TabIndex = 0;
            this.btnAnchor.UseVisualStyleBackColor = false;
            this.btnAnchor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnAnchor_MouseClick);
            this.btnAnchor.MouseEnter += new System.EventHandler(this.btnAnchor_MouseEnter);
            this.btnAnchor.MouseLeave += new System.EventHandler(this.btnAnchor_MouseLeave);
            // 
            // tmCheck
            // 
            this.tmCheck.Enabled = true;
            this.tmCheck.Interval = 200;
            this.tmCheck.Tick += new System.EventHandler(this.tmCheck_Tick);
            // 
            // ucVerticalBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = Solberio.Properties.Resources.trenta;
            this.Controls.Add(this.pnlCenterGrip);
            this.Controls.Add(this.pnlRightGrip);
            this.Controls.Add(this.pnlLeftGrip);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MinimumSize = new System.Drawing.Size(160, 0);
            this.Name = "ucVerticalBar";
            this.Size = new System.Drawing.Size(400, 498);
            this.pnlCenterGrip.ResumeLayout(false);
            this.pnlCaption.ResumeLayout(false);
            this.pnlCaption.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
