using SongDatabase.Services;

namespace SongDrawing
{
    /// <summary>
    /// Drawing parameters of the paper: the zoom factor and whether chords are hidden.
    /// </summary>
    public class DrawPrms
    {
        public DrawPrms(float zoom, bool hideChords)
        {
            Zoom = zoom;
            HideChords = hideChords;
        }

        /// <summary>
        /// Reads the values MainForm stores: DrawPrms/Zoom (1 when missing) and DrawPrms/HideChord
        /// (false when missing).
        /// </summary>
        public DrawPrms(SettingsManager settings)
            : this(settings.GetFloat("DrawPrms/Zoom", 1), settings.GetBool("DrawPrms/HideChord", false))
        {
        }

        /// <summary>
        /// Scale of the paper: 1 draws at 100%, 1.5 at 150%.
        /// </summary>
        public float Zoom { get; set; }

        public bool HideChords { get; set; }
    }
}
