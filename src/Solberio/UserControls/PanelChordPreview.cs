/*
 * Renders the chord through the ChordImage service at the panel's client size and sets the result
 * as BackgroundImage. Each ShowChord call swaps in a new image and disposes the one it replaced.
 */
using System.Drawing;
using Song.Model;
using SongDatabase.Services;
using SongDrawing;

namespace Solberio.UserControls
{
    /// <summary>
    /// Shows the chord being chosen, drawn as large as the panel allows.
    /// </summary>
    public class PanelChordPreview : DoubleBufferPanel
    {
        private readonly ChordImage chordImage;
        private readonly SongViewParams songViewParams;

        public PanelChordPreview()
        {
            this.chordImage = Program.GetService<ChordImage>();
            this.songViewParams = Program.GetService<SongViewParams>();
        }

        public void ShowChord(Chord chord, SymbolManager symbolManager)
        {
            // The previous image is kept and disposed only after the new one is assigned, so the
            // panel never holds a disposed image.
            Image old = this.BackgroundImage;
            // A null chord, a null chordImage service or a zero-sized client area clears the
            // background instead of asking for an image.
            if (chord == null || chordImage == null || this.ClientSize.Width <= 0 || this.ClientSize.Height <= 0)
                this.BackgroundImage = null;
            else
                this.BackgroundImage = chordImage.GetChord(this.ClientSize.Width, this.ClientSize.Height, chord, songViewParams, symbolManager);
            if (old != null)
                old.Dispose();
        }
    }
}
