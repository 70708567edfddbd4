/*
 * A flat WinForms button that shows song text next to a small nested pin button at its left edge.
 * Clicking the pin flips HasAnchor and raises OnSongAnchor with SongID and the new state. The
 * outer button's hover overrides and the pin's enter and leave handlers share the bHighlight flag.
 * SetAnchor picks the pin image from HasAnchor and that flag. While hovered, OnPaint adds a
 * rounded outline and two translucent fills built by GeometryHelper.
 */
using SongDrawing;
using System;
using System.Drawing;
using System.Windows.Forms;
using Solberio.Properties;

namespace Solberio.UserControls
{
	public class ucStickableButton : Button
	{
		public delegate void OnSongAnchor_Handler(Guid ID, bool bAnchor);

		private Bitmap anchorDown;

		private Bitmap anchorUp;

		private bool bHighlight;

		private Button btnAnchor;

		private Color baseColor;

		private string songText;

		private bool hasAnchor = false;

		public bool HasAnchor
		{
			get
			{
				return this.hasAnchor;
			}
			set
			{
				this.hasAnchor = value;
				// Redraws the pin in its non-hovered form, so an anchored pin stays visible and an
				// unanchored one disappears.
				this.SetAnchor(false);
			}
		}

		public Guid SongID
		{
			get;
			set;
		}

		public string SongText
		{
			get
			{
				return this.songText;
			}
			set
			{
				// The leading spaces push the text right so it does not start under the pin, and
				// the getter returns the padded string.
				this.songText = "      " + value;
				base.Text = this.songText;
			}
		}

		public event OnSongAnchor_Handler OnSongAnchor;

		public ucStickableButton()
		{
			this.anchorDown = Resources.PushPinDown;
			this.anchorUp = Resources.PushPinUp;
			this.btnAnchor = new Button();
			// Orange at alpha 80, used for the pin border and as the colour base for the hover
			// painting.
			this.baseColor = Color.FromArgb(80, Color.Orange.R, Color.Orange.G, Color.Orange.B);
			this.songText = "";
			this.AutoSize = true;
			this.FlatStyle = FlatStyle.Flat;
			this.FlatAppearance.BorderColor = Color.White;
			this.FlatAppearance.MouseDownBackColor = Color.White;
			this.FlatAppearance.MouseOverBackColor = Color.White;
			this.Cursor = Cursors.Hand;
			this.TextAlign = ContentAlignment.MiddleLeft;
			base.Controls.Add(this.btnAnchor);
			// Leaves a 4-pixel margin around a square pin, so a 30-pixel-high button gets a
			// 22-by-22 pin, measured from the height at construction.
			int num = 8;
			this.btnAnchor.Left = num / 2;
			this.btnAnchor.Top = num / 2;
			this.btnAnchor.Height = base.Height - num;
			this.btnAnchor.Width = this.btnAnchor.Height;
			this.btnAnchor.FlatStyle = FlatStyle.Flat;
			this.btnAnchor.FlatAppearance.MouseOverBackColor = Color.White;
			this.btnAnchor.FlatAppearance.BorderColor = this.baseColor;
			this.btnAnchor.FlatAppearance.BorderSize = 0;
			this.btnAnchor.FlatAppearance.MouseDownBackColor = Color.White;
			this.btnAnchor.BackColor = Color.Transparent;
			this.btnAnchor.BackgroundImageLayout = ImageLayout.Stretch;
			this.btnAnchor.MouseLeave += new EventHandler(this.btnAnchor_MouseLeave);
			this.btnAnchor.MouseEnter += new EventHandler(this.btnAnchor_MouseEnter);
			this.btnAnchor.MouseClick += new MouseEventHandler(this.btnAnchor_MouseClick);
			base.Text = this.SongText;
		}

		private void FireOnSongAnchor(Guid ID, bool bAnchor)
		{
			// Exceptions from subscribers are swallowed so a failing handler does not break the
			// click.
			if (this.OnSongAnchor != null)
			{
				try
				{
					this.OnSongAnchor(ID, bAnchor);
				}
				catch
				{
				}
			}
		}

		private void btnAnchor_MouseClick(object sender, MouseEventArgs e)
		{
			// The setter draws the non-hovered image first, then SetAnchor redraws for the current
			// hover state, and subscribers receive the new value.
			this.HasAnchor = !this.HasAnchor;
			this.SetAnchor(this.bHighlight);
			this.FireOnSongAnchor(this.SongID, this.HasAnchor);
		}

		private void btnAnchor_MouseEnter(object sender, EventArgs e)
		{
			this.btnAnchor.FlatAppearance.BorderSize = 1;
			// Forwarding to the outer button's hover logic keeps it highlighted while the pointer
			// is over the pin.
			this.OnMouseEnter(e);
		}

		private void btnAnchor_MouseLeave(object sender, EventArgs e)
		{
			this.btnAnchor.FlatAppearance.BorderSize = 0;
			this.OnMouseLeave(e);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			this.bHighlight = true;
			this.SetAnchor(this.bHighlight);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			this.bHighlight = false;
			this.SetAnchor(this.bHighlight);
		}

		/// <summary>
		/// An anchored pin always shows the down image, while an unanchored one shows the up image
		/// only while hovered and nothing otherwise.
		/// </summary>
		private void SetAnchor(bool bShow)
		{
			if (!bShow)
			{
				this.btnAnchor.BackgroundImage = (this.HasAnchor ? this.anchorDown : null);
			}
			else
			{
				this.btnAnchor.BackgroundImage = (this.HasAnchor ? this.anchorDown : this.anchorUp);
			}
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);
			// Only a hovered button gets the outline and fills.
			if (!this.bHighlight)
			{
				return;
			}
			Point[] roundedRectangle = GeometryHelper.GetRoundedRectangle(pevent.Graphics, base.ClientRectangle, 15, 5);
			using (Pen pen = new Pen(this.baseColor, 1f))
				pevent.Graphics.DrawPolygon(pen, roundedRectangle);
			// The fill comes from the client rectangle shifted down by half the height, painted at
			// alpha 30.
			Region region = GeometryHelper.RemoveOutBoundRect(GeometryHelper.ToPointsF(roundedRectangle), GeometryHelper.Move(base.ClientRectangle, new Point(0, base.Height / 2)));
			Color color = Color.FromArgb(30, this.baseColor.R, this.baseColor.G, this.baseColor.B);
			SolidBrush solidBrush = new SolidBrush(color);
			pevent.Graphics.FillRegion(solidBrush, region);
			solidBrush.Dispose();
			region.Dispose();
			// The fill comes from the rectangle shifted up by half the height plus one, painted
			// darker at alpha 60.
			Region region2 = GeometryHelper.RemoveOutBoundRect(GeometryHelper.ToPointsF(roundedRectangle), GeometryHelper.Move(base.ClientRectangle, new Point(0, -(base.Height / 2) - 1)));
			color = Color.FromArgb(60, this.baseColor.R, this.baseColor.G, this.baseColor.B);
			solidBrush = new SolidBrush(color);
			pevent.Graphics.FillRegion(solidBrush, region2);
			solidBrush.Dispose();
			region2.Dispose();
		}
	}
}
