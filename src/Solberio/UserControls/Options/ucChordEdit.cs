/*
 * Edits chord symbol drawing and note naming, writing each edit into the SymbolManager passed to
 * the constructor. The constructor fills a list box and a parallel list of symbols whose indices
 * match its rows. SetInterface then loads the note-naming controls and ShowSymbol loads the
 * selected symbol. Each editing handler checks the init flag, writes one value to the manager,
 * redraws the preview through ChordImage and raises the update event. Restore resets the manager
 * and reloads the controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Song.Model;
using SongDatabase.Services;
using SongDrawing;

namespace Solberio.UserControls.Options
{
    /// <summary>
    /// Edits how chord symbols are drawn (each symbol's text, brackets, vertical drawing and
    /// position) and how notes are named. Changes go straight to the symbol manager; symbols
    /// built from suffixes follow their base symbols through UpdateSuffixes. OnUpdateSymbols
    /// reports every change.
    /// </summary>
    public partial class ucChordEdit : UserControl
    {
        public delegate void UpdateSymbols();

        public event UpdateSymbols OnUpdateSymbols;
        /// <summary>
        /// The null check lets the event be raised when no handler is subscribed.
        /// </summary>
        private void FireUpdateSymbols()
        {
            if (OnUpdateSymbols != null)
                OnUpdateSymbols();
        }

        private readonly SymbolManager symbolManager;
        /// <summary>
        /// Only read: the preview draws in the song's chord colour.
        /// </summary>
        private readonly SongViewParams songViewParams;
        /// <summary>
        /// Taken from the program's service lookup when the field is initialised, before the
        /// constructor body runs.
        /// </summary>
        private readonly ChordImage chordImage = Program.GetService<ChordImage>();
        /// <summary>
        /// The base symbols in list order; symbols made of suffixes are not edited directly.
        /// </summary>
        private readonly List<ChordSymbol> symbols = new List<ChordSymbol>();
        /// <summary>
        /// Parallel to customNotes: box i holds the name for customNotes[i], so both arrays must
        /// keep the order C, D, E, F, G, A, B.
        /// </summary>
        private readonly TextBox[] customNoteBoxes;
        private static readonly eNote[] customNotes = { eNote.C, eNote.D, eNote.E, eNote.F, eNote.G, eNote.A, eNote.B };
        /// <summary>
        /// False while the controls are being filled, so their change events write nothing back.
        /// </summary>
        private bool init;

        public ucChordEdit(SymbolManager symbolManager, SongViewParams songViewParams)
        {
            InitializeComponent();
            this.symbolManager = symbolManager;
            this.songViewParams = songViewParams;
            customNoteBoxes = new TextBox[] { txtNoteC, txtNoteD, txtNoteE, txtNoteF, txtNoteG, txtNoteA, txtNoteB };

            // The categories are flattened into one list, and each symbol is added together with
            // its list row so SelectedIndex can index symbols directly.
            foreach (List<ChordSymbol> category in symbolManager.GetAllSymbolsForUI(true))
            {
                foreach (ChordSymbol cs in category)
                {
                    symbols.Add(cs);
                    lstSymbols.Items.Add(cs.NameForUI + " (" + cs.ID + ")");
                }
            }

            // init is false until SetInterface ends, so change events raised while filling the
            // controls write nothing back.
            SetInterface();
        }

        private ChordSymbol SelectedSymbol
        {
            // A SelectedIndex of -1 means no row is selected, which gives null.
            get { return lstSymbols.SelectedIndex < 0 ? null : symbols[lstSymbols.SelectedIndex]; }
        }

        private void SetInterface()
        {
            // Setting Checked and Text below raises change events; with init false they are
            // ignored.
            init = false;

            radioLetters.Checked = symbolManager.NoteSymbol == SymbolManager.eNoteSymbol.eBasic;
            radioFullText.Checked = symbolManager.NoteSymbol == SymbolManager.eNoteSymbol.eFullText;
            radioRoman.Checked = symbolManager.NoteSymbol == SymbolManager.eNoteSymbol.eRoman;
            radioCustom.Checked = symbolManager.NoteSymbol == SymbolManager.eNoteSymbol.eCustom;
            for (int i = 0; i < customNotes.Length; i++)
            {
                customNoteBoxes[i].Text = symbolManager.CustomNoteText(customNotes[i]);
                customNoteBoxes[i].Enabled = radioCustom.Checked;
            }

            // Setting SelectedIndex already calls ShowSymbol through the selection handler.
            if (lstSymbols.SelectedIndex < 0 && symbols.Count > 0)
                lstSymbols.SelectedIndex = 0;
            // Called even when a row was already selected, so that after Restore the symbol
            // controls show the restored values.
            ShowSymbol();

            init = true;
        }

        private void ShowSymbol()
        {
            // The saved value is put back at the end, so init stays false inside SetInterface and
            // returns to true after a change of selection.
            bool wasInit = init;
            init = false;

            ChordSymbol cs = SelectedSymbol;
            groupSymbol.Enabled = cs != null;
            if (cs != null)
            {
                txtSymbol.Text = cs.UserDrawSymbol;
                chkBracket.Checked = cs.UserBracket;
                chkVertical.Checked = cs.UserDrawVertical;
                // A positive position raises the symbol, a negative one lowers it (ChordPaint).
                cmbPosition.SelectedIndex = cs.UserDrawPosition > 0 ? 0 : cs.UserDrawPosition < 0 ? 2 : 1;
            }
            UpdatePreview();

            init = wasInit;
        }

        /// <summary>
        /// Draws the selected symbol on the note C, with the note names in use.
        /// </summary>
        private void UpdatePreview()
        {
            ChordSymbol cs = SelectedSymbol;
            // The previous bitmap is disposed before it is replaced, and the preview stays empty
            // when no symbol is selected.
            if (picPreview.Image != null)
                picPreview.Image.Dispose();
            picPreview.Image = null;
            if (cs == null)
                return;

            // A chord on C with bass C carries only the selected symbol's ID.
            Chord chord = new Chord();
            chord.Note = eNote.C;
            chord.Bass = eNote.C;
            chord.Symbol = cs.ID;
            picPreview.Image = chordImage.GetChord(picPreview.Width, picPreview.Height, chord, songViewParams, symbolManager);
        }

        private void lstSymbols_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowSymbol();
        }

        private void Symbol_Changed(object sender, EventArgs e)
        {
            ChordSymbol cs = SelectedSymbol;
            // Ignored while the controls are being filled or when no row is selected.
            if (!init || cs == null)
                return;

            // Only the sending control's value is written. The position combo maps index 0 to 1,
            // index 1 to 0 and index 2 to -1. A stored position of 3 shows as index 0 and becomes
            // 1 only if the combo itself changes.
            if (sender == txtSymbol)
                cs.UserDrawSymbol = txtSymbol.Text;
            else if (sender == chkBracket)
                cs.UserBracket = chkBracket.Checked;
            else if (sender == chkVertical)
                cs.UserDrawVertical = chkVertical.Checked;
            else if (sender == cmbPosition)
                cs.UserDrawPosition = cmbPosition.SelectedIndex == 0 ? 1 : cmbPosition.SelectedIndex == 2 ? -1 : 0;

            // Runs before the preview is drawn, so symbols built from suffixes already reflect the
            // edit.
            symbolManager.UpdateSuffixes();
            UpdatePreview();
            FireUpdateSymbols();
        }

        /// <summary>
        /// Checking one radio button unchecks another, so only the checked button's event writes.
        /// </summary>
        private void NoteSymbol_CheckedChanged(object sender, EventArgs e)
        {
            if (!init || !((RadioButton)sender).Checked)
                return;

            // The else branch catches radioCustom.
            if (sender == radioLetters)
                symbolManager.NoteSymbol = SymbolManager.eNoteSymbol.eBasic;
            else if (sender == radioFullText)
                symbolManager.NoteSymbol = SymbolManager.eNoteSymbol.eFullText;
            else if (sender == radioRoman)
                symbolManager.NoteSymbol = SymbolManager.eNoteSymbol.eRoman;
            else
                symbolManager.NoteSymbol = SymbolManager.eNoteSymbol.eCustom;

            // The custom note boxes can be edited only in custom mode.
            foreach (TextBox box in customNoteBoxes)
                box.Enabled = radioCustom.Checked;

            UpdatePreview();
            FireUpdateSymbols();
        }

        private void CustomNote_TextChanged(object sender, EventArgs e)
        {
            if (!init)
                return;

            // The box's index picks its note; for example txtNoteE is index 2, which is eNote.E.
            int i = Array.IndexOf(customNoteBoxes, sender);
            symbolManager.SetCustomNoteText(customNotes[i], customNoteBoxes[i].Text);

            UpdatePreview();
            FireUpdateSymbols();
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            // SetInterface clears init while it reloads, so the restored values are not written
            // back, and the update event is raised once at the end.
            symbolManager.RestoreDefaults();
            SetInterface();
            FireUpdateSymbols();
        }
    }
}
