using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Common;
using Song.Model;

namespace Solberio
{
    /// <summary>
    /// The song on screen and the paper it is drawn on, with the cursor chord that a click on the
    /// paper inserts.
    /// </summary>
    public class SongUiManager
    {
        private readonly AppConfiguration config;
        private Panel paper;
        private SizeF paperSize;
        private Chord curAccord = new Chord();
        /// <summary>
        /// The cursor chord put aside while a copy of a chord on the paper is being dragged.
        /// </summary>
        private Chord keptAccord;

        public SongUiManager(AppConfiguration config)
        {
            this.config = config;
        }

        public SongData SongData { get; private set; }

        /// <summary>
        /// The chord a click on the paper inserts; the chord palette edits it.
        /// </summary>
        public Chord CurAccord => curAccord;

        /// <summary>
        /// True while no valid lock file is in the application folder.
        /// </summary>
        public bool IsShareware => !SecureLib.LockValidation.isValid(out string reason, config.AppFolder + "\\Solberio.lockFile");

        /// <summary>
        /// The printer page, in hundredths of an inch.
        /// </summary>
        public SizeF PaperSize => paperSize;

        public void SetPaper(Panel paper, SizeF paperSize)
        {
            this.paper = paper;
            this.paperSize = paperSize;
            Redraw();
        }

        /// <summary>
        /// Shows the song. Its state at opening is the first undo step, so the first edit can be
        /// undone.
        /// </summary>
        public void OpenSong(SongData songData)
        {
            this.SongData = songData;
            songData.TakeSnap();
            Redraw();
        }

        public void Redraw()
        {
            if (paper != null)
                paper.Invalidate();
        }

        /// <summary>
        /// New lyrics replace the old ones and the chords go with them, in one undo step.
        /// </summary>
        public void SetLyricsText(string text)
        {
            SongData.Lyrics = text;
            SongData.ClearAllChords();
            SongData.TakeSnap();
            Redraw();
        }

        public void SetLyricsFromFile(string path)
        {
            SetLyricsText(File.ReadAllText(path));
        }

        /// <summary>
        /// Makes the given chord the cursor chord until ResetTemporaryChord.
        /// </summary>
        public void SetTemporaryChord(Chord chord)
        {
            if (keptAccord == null)
                keptAccord = curAccord;
            curAccord = chord;
        }

        /// <summary>
        /// Gives back the cursor chord, at the position the temporary one reached.
        /// </summary>
        public void ResetTemporaryChord()
        {
            if (keptAccord == null)
                return;
            keptAccord.Position = curAccord.Position;
            curAccord = keptAccord;
            keptAccord = null;
        }
    }
}
