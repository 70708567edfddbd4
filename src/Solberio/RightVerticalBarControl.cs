/*
 * Hosts a song editor in a vertical bar, restores the bar's width and anchor from settings when
 * loaded, and forwards redraw requests to the editor.
 */
using Solberio.UserControls;
namespace Solberio.UserControls
{
	internal class RightVerticalBarControl : ucVerticalBar
	{
		SongEditorControl songEditor = new SongEditorControl();
		public RightVerticalBarControl()
			: base()
        {
			AddUCControl("Song Editor", songEditor);
		}

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
			if (Settings != null)
			{
				// Settings keys are built from the control's Name; the width falls back to 300
				// when none is stored.
				Width = expandWidth = Settings.GetInt32("Interface\\" + this.Name + "\\Width", 300);
				HasAnchor = Settings.GetBool("Interface\\" + this.Name + "\\HasAnchor", true);
				SetAnchor();
			}
		}

		internal void Redraw()
		{
			songEditor.Redraw();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.Name = "RightVerticalBarControl";
			this.ResumeLayout(false);
		}
	}
}
