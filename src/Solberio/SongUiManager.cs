using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Common;
using Song.Model;
using SongDatabase.Services;
using SongDrawing;
using SongDrawing.ElementPaint;
using SongDrawing.PageInformation;

namespace Solberio
{
    /// <summary>
    /// The song on screen and the paper it is drawn on, with the cursor chord that a click on the
    /// paper inserts.
    /// </summary>
    public class SongUiManager
    {
        private readonly AppConfiguration config;
        private readonly SymbolManager symbolManager;
        private readonly SettingsManager settingsManager;
        private Panel paper;
        private SizeF paperSize;
        private Chord curAccord = new Chord();
        /// <summary>
        /// The cursor chord put aside while a copy of a chord on the paper is being dragged.
        /// </summary>
        private Chord keptAccord;

        public SongUiManager(AppConfiguration config, SymbolManager symbolManager, SettingsManager settingsManager)
        {
            this.config = config;
            this.symbolManager = symbolManager;
            this.settingsManager = settingsManager;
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
    
        /// <summary>
        /// Prints the song on the default printer, one sheet of paper per sheet of the paper on
        /// screen, at 100% and with the chords hidden or shown as on screen. With preview the sheets
        /// are shown in a print preview first.
        /// </summary>
        public void PrintSong(bool preview)
        {
            PrintDocument document = new PrintDocument();
            document.DocumentName = SongData.SongInformation.Title;
            int sheet = 0;
            int sheets = 1;
            float sheetStep = 0;
            document.BeginPrint += (sender, e) => sheet = 0;
            document.PrintPage += (sender, e) =>
            {
                Graphics g = e.Graphics;
                SongViewParams svp = SongData.SongViewParams;
                RectangleF layout = new RectangleF(svp.PaperMargins.Left, svp.PaperMargins.Top,
                    paperSize.Width - svp.PaperMargins.Left - svp.PaperMargins.Right,
                    paperSize.Height - svp.PaperMargins.Top - svp.PaperMargins.Bottom);
                // Drawn in hundredths of an inch, as on the paper on screen. Mono hands the same
                // Graphics to every page, so the transform is set anew; and its printer Graphics
                // places text as if the units were points whatever the PageUnit, so there the
                // drawing goes through points scaled to hundredths of an inch, where text and lines
                // meet. Its preview draws right as it is.
                g.ResetTransform();
                if (Type.GetType("Mono.Runtime") != null && !document.PrintController.IsPreview)
                {
                    g.PageUnit = GraphicsUnit.Point;
                    g.ScaleTransform(0.72f, 0.72f);
                }
                // DrawAllPages stacks the sheets downwards: the sheet to print is moved to the top of
                // the page and the others are clipped away.
                g.TranslateTransform(0, -sheet * sheetStep);
                g.SetClip(new RectangleF(0, sheet * sheetStep, paperSize.Width, paperSize.Height));
                float lineHeight = 0;
                SizeF size = DrawSong.DrawAllPages(g, new DrawPrms(1, settingsManager.GetBool("DrawPrms/HideChord", false)), SongData, symbolManager,
                    paperSize, layout, new List<ChordDrawingInformation>(), out List<PageInfo> pages, ref lineHeight, IsShareware);
                if (sheet == 0)
                {
                    int columns = svp.HasDoublePages ? 2 : 1;
                    sheets = (pages.Count + columns - 1) / columns;
                    // The returned height is the sheets and the gaps between them.
                    if (sheets > 1)
                        sheetStep = paperSize.Height + (size.Height - sheets * paperSize.Height) / (sheets - 1);
                }
                sheet++;
                e.HasMorePages = sheet < sheets;
            };

            if (preview)
            {
                using (PrintPreviewDialog dialog = new PrintPreviewDialog())
                {
                    dialog.Document = document;
                    dialog.StartPosition = FormStartPosition.Manual;
                    dialog.Bounds = Screen.PrimaryScreen.WorkingArea;
                    dialog.ShowDialog();
                }
            }
            else
            {
                document.Print();
            }
        }
    }
}
