namespace Solberio.UserControls
{
	/// <summary>
	/// The left side bar: the song library ("Songs") and the chord palette ("Chords"). The main
	/// window switches paper editing off while "Songs" is shown; the palette tells the same when
	/// a chord is chosen in it, so editing comes back.
	/// </summary>
	public class LeftVerticalBarControl : ucVerticalBar
	{
		SongFinderControl songFinder = new SongFinderControl();
		ChordInputControl chordInput = new ChordInputControl();

		public LeftVerticalBarControl()
			: base()
		{
			AddUCControl("Songs", songFinder);
			AddUCControl("Chords", chordInput);
			chordInput.OnModeChanged += (sender, mode) => FireModeChanged(mode);
		}

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
			// Width and anchoring are remembered per control name, as for the right bar.
			if (Settings != null)
			{
				Width = expandWidth = Settings.GetInt32("Interface\\" + this.Name + "\\Width", 250);
				HasAnchor = Settings.GetBool("Interface\\" + this.Name + "\\HasAnchor", true);
				SetAnchor();
			}
		}

		/// <summary>
		/// Fills the library and the palette once the symbols and the song database are loaded.
		/// </summary>
		public void Initialize()
		{
			songFinder.InitializeNavigator();
			chordInput.Initialize();
		}

		internal void Redraw()
		{
			chordInput.Redraw();
		}
	}
}
