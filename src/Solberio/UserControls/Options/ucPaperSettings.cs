/*
 * Edits page settings held in a shared SongViewParams: footer visibility and text, four margins
 * set by sliders, and an optional paper background colour. Load copies the current values into the
 * controls and sets the slider ranges from the paper size. After that, each handler writes its
 * control's value back into the same SongViewParams and raises OnUpdatePaper so the owner can
 * redraw.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SongDatabase.Services;

namespace Solberio.UserControls.Options
{
	public partial class ucPaperSettings : UserControl
	{
		SongViewParams songViewParams;
		SizeF paperSize;
		/// <summary>
		/// Stays false until Load has filled the controls, so AllUpdateLogo ignores the
		/// CheckedChanged and TextChanged events raised while the footer values are loaded.
		/// </summary>
		bool init;
		/// <summary>
		/// When false, the footer and margin controls are disabled; the background colour check box
		/// is not affected by it.
		/// </summary>
		private bool enableWindows = true;

		public delegate void UpdatePaper ();

		public ucPaperSettings (SongViewParams songViewParams, SizeF paperSize, bool enable)
		{
			this.songViewParams = songViewParams;
			this.paperSize = paperSize;
			enableWindows = enable;

			// This call is required by the Windows Form Designer.
			InitializeComponent ();
		}

		public event UpdatePaper OnUpdatePaper;
		void FireUpdatePaper ()
		{
			if (OnUpdatePaper != null)
				OnUpdatePaper ();
		}

		private void ucLogoSettings_Load (object sender, EventArgs e)
		{
			chkShowFooter.Checked = songViewParams.FooterVisible;
			txtFooter.Text = songViewParams.FooterText;
			chkBackColor.Checked = songViewParams.DrawPaperColor;
			cmbColor.SelectedColor = songViewParams.PaperColor;

			chkShowFooter.Enabled = enableWindows;
			txtFooter.Enabled = enableWindows;

			trackLeft.Enabled = enableWindows;
			trackRight.Enabled = enableWindows;
			trackTop.Enabled = enableWindows;
			trackBottom.Enabled = enableWindows;
			cmbColor.Enabled = chkBackColor.Checked;

			trackLeft.Minimum = trackRight.Minimum =
				trackTop.Minimum = trackBottom.Minimum = 0;
			// Each margin can go up to half the paper dimension, truncated to an int: a width of
			// 595 gives left and right maxima of 297.
			trackLeft.Maximum = trackRight.Maximum = (int)(paperSize.Width / 2);
			trackTop.Maximum = trackBottom.Maximum = (int)(paperSize.Height / 2);

			trackLeft.Value = songViewParams.PaperMargins.Left;
			trackRight.Value = songViewParams.PaperMargins.Right;
			trackTop.Value = songViewParams.PaperMargins.Top;
			trackBottom.Value = songViewParams.PaperMargins.Bottom;

			// Called with a null sender only to refresh the four labels; the null check inside
			// stops it from writing the margins back or raising the update.
			track_Scroll (null, null);

			init = true;
		}

		private void AllUpdateLogo (object sender, EventArgs e)
		{
			if (!init)
				return;

			songViewParams.FooterVisible = chkShowFooter.Checked;
			songViewParams.FooterText = txtFooter.Text;

			FireUpdatePaper ();
		}

		private void track_Scroll (object sender, ScrollEventArgs e)
		{
			lblLeft.Text = "Left: " + trackLeft.Value.ToString ();
			lblRight.Text = "Right: " + trackRight.Value.ToString ();
			lblTop.Text = "Top: " + trackTop.Value.ToString ();
			lblBottom.Text = "Bottom: " + trackBottom.Value.ToString ();

			if (sender != null)
			{
				songViewParams.PaperMargins.Left = trackLeft.Value;
				songViewParams.PaperMargins.Right = trackRight.Value;
				songViewParams.PaperMargins.Top = trackTop.Value;
				songViewParams.PaperMargins.Bottom = trackBottom.Value;

				FireUpdatePaper ();
			}
		}

		private void cmbColor_ColorChanged (object sender, ColorChangeArgs e)
		{
			songViewParams.PaperColor = cmbColor.SelectedColor;
			FireUpdatePaper ();
		}

		private void chkBackColor_CheckedChanged (object sender, EventArgs e)
		{
			cmbColor.Enabled = chkBackColor.Checked;
			songViewParams.DrawPaperColor = chkBackColor.Checked;
			FireUpdatePaper ();
		}
	}
}
