using System;
using System.Drawing;
using System.Windows.Forms;
using Song.Model;
using SongDatabase.Services;

namespace Solberio.UserControls.Options
{
    /// <summary>
    /// Edits one SongViewParams, the song's own ("Song Display") or the defaults for new songs
    /// ("Default Display"), section by section. Every change is written straight to the
    /// parameters and reported by OnUpdateSettings so the paper can preview it.
    /// </summary>
    public partial class ucSongDisplaySettings : UserControl
    {
        public delegate void UpdateSettings();
        public delegate void CopyViewParams();

        public event UpdateSettings OnUpdateSettings;
        public event CopyViewParams OnCopyViewParams;

        private void FireUpdateSettings()
        {
            if (OnUpdateSettings != null)
                OnUpdateSettings();
        }

        private SongViewParams songViewParams;
        private SheetTagManager sheetTagManager;
        private SizeF paperSize;
        private bool isShareware;
        private bool isDefault;

        /// <summary>
        /// False while the controls are being filled, so their change events write nothing back.
        /// </summary>
        private bool init;

        public ucSongDisplaySettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// isDefault marks the defaults page: sheet tags can be created, renamed and deleted there,
        /// and the copy button takes the song's values instead of the defaults. While unlicensed
        /// the paper margins and footer stay locked and nothing can be copied to the defaults.
        /// </summary>
        public void Initialize(SongViewParams songViewParams, SheetTagManager sheetTagManager, SizeF paperSize, bool isShareware, bool isDefault)
        {
            this.songViewParams = songViewParams;
            this.sheetTagManager = sheetTagManager;
            this.paperSize = paperSize;
            this.isShareware = isShareware;
            this.isDefault = isDefault;

            btnCopy.Text = isDefault ? "Copy from song" : "Copy from default";
            btnCopy.Enabled = !(isDefault && isShareware);

            SetInterface();
            if (lstSections.SelectedIndex < 0)
                lstSections.SelectedIndex = 0;
        }

        /// <summary>
        /// Fills every section from the parameters. The format editors and the paper, repeat
        /// marker and sheet tag pages read their values when they are built, so they are built
        /// anew each time.
        /// </summary>
        private void SetInterface()
        {
            init = false;
            SongViewParams p = songViewParams;

            SetFormat(pnlTitle, new UcFormat(p, UcFormat.eFormatKind.eTitleFormat));
            SetFormat(pnlInfo, new UcFormat(p, UcFormat.eFormatKind.eInfoFormat));
            SetFormat(pnlLyrics, new UcFormat(p, UcFormat.eFormatKind.eLyricsFormat));
            SetFormat(pnlChords, new UcFormat(p, UcFormat.eFormatKind.eChordsFormat));

            chkShowTitle.Checked = p.GetSongViewFilter(SongViewParams.eShowFilters.Title);
            chkArtist.Checked = p.GetSongViewFilter(SongViewParams.eShowFilters.Artist);
            chkWriter.Checked = p.GetSongViewFilter(SongViewParams.eShowFilters.Writer);
            chkComposer.Checked = p.GetSongViewFilter(SongViewParams.eShowFilters.Composer);
            chkKind.Checked = p.GetSongViewFilter(SongViewParams.eShowFilters.Kind);
            txtArtistLang.Text = p.ArtistLang;
            txtWriterLang.Text = p.WriterLang;
            txtComposerLang.Text = p.ComposerLang;
            txtKindLang.Text = p.KindLang;

            SetSpacing(txtTitleSpacing, p.TitleSpacing);
            SetSpacing(txtInfoSpacing, p.InfoSpacing);
            SetSpacing(txtLineSpacing, p.LineSpacing);
            SetSpacing(txtChordSpacing, p.ChordsSpacing);

            radioChordsOver.Checked = p.DrawChordsOverLyrics;
            radioChordsUnder.Checked = !p.DrawChordsOverLyrics;
            radioOneColumn.Checked = !p.HasDoublePages;
            radioTwoColumns.Checked = p.HasDoublePages;

            ucPaperSettings paper = new ucPaperSettings(p, paperSize, !isShareware);
            paper.Location = new Point(0, 28);
            paper.OnUpdatePaper += FireUpdateSettings;
            SetPage(pnlPage, paper);

            ucMultiSettings multi = new ucMultiSettings(p);
            multi.OnUpdateMultiSymbol += FireUpdateSettings;
            SetPage(pnlMulti, multi);

            ucSheetTag sheetTag = new ucSheetTag(sheetTagManager, isDefault);
            sheetTag.OnUpdateTagSheets += FireUpdateSettings;
            SetPage(pnlSheetTags, sheetTag);

            init = true;
        }

        private void SetFormat(Panel panel, UcFormat format)
        {
            format.Location = new Point(0, 0);
            format.OnUpdateFormat += FireUpdateSettings;
            SetPage(panel, format);
        }

        /// <summary>
        /// Replaces the control a section page hosts (tagged as built by SetInterface).
        /// </summary>
        private static void SetPage(Panel panel, Control control)
        {
            for (int i = panel.Controls.Count - 1; i >= 0; i--)
            {
                Control old = panel.Controls[i];
                if (old.Tag as string == "hosted")
                {
                    panel.Controls.RemoveAt(i);
                    old.Dispose();
                }
            }
            control.Tag = "hosted";
            panel.Controls.Add(control);
        }

        private static void SetSpacing(NumericUpDown nud, int value)
        {
            nud.Value = Math.Max(nud.Minimum, Math.Min(nud.Maximum, value));
        }

        private void lstSections_SelectedIndexChanged(object sender, EventArgs e)
        {
            Panel[] pages = { pnlTitle, pnlInfo, pnlLyrics, pnlChords, pnlPage, pnlMulti, pnlSheetTags };
            for (int i = 0; i < pages.Length; i++)
                pages[i].Visible = i == lstSections.SelectedIndex;
        }

        /// <summary>
        /// The host copies the defaults into the edited parameters (or the song's values into the
        /// defaults); the sections then show the copied values.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            if (OnCopyViewParams != null)
                OnCopyViewParams();
            SetInterface();
        }

        private void Filter_CheckedChanged(object sender, EventArgs e)
        {
            if (!init)
                return;

            if (sender == chkShowTitle)
                songViewParams.SetSongViewFilter(SongViewParams.eShowFilters.Title, chkShowTitle.Checked);
            else if (sender == chkArtist)
                songViewParams.SetSongViewFilter(SongViewParams.eShowFilters.Artist, chkArtist.Checked);
            else if (sender == chkWriter)
                songViewParams.SetSongViewFilter(SongViewParams.eShowFilters.Writer, chkWriter.Checked);
            else if (sender == chkComposer)
                songViewParams.SetSongViewFilter(SongViewParams.eShowFilters.Composer, chkComposer.Checked);
            else if (sender == chkKind)
                songViewParams.SetSongViewFilter(SongViewParams.eShowFilters.Kind, chkKind.Checked);

            FireUpdateSettings();
        }

        private void InfoLabel_TextChanged(object sender, EventArgs e)
        {
            if (!init)
                return;

            if (sender == txtArtistLang)
                songViewParams.ArtistLang = txtArtistLang.Text;
            else if (sender == txtWriterLang)
                songViewParams.WriterLang = txtWriterLang.Text;
            else if (sender == txtComposerLang)
                songViewParams.ComposerLang = txtComposerLang.Text;
            else if (sender == txtKindLang)
                songViewParams.KindLang = txtKindLang.Text;

            FireUpdateSettings();
        }

        private void Spacing_ValueChanged(object sender, EventArgs e)
        {
            if (!init)
                return;

            if (sender == txtTitleSpacing)
                songViewParams.TitleSpacing = (int)txtTitleSpacing.Value;
            else if (sender == txtInfoSpacing)
                songViewParams.InfoSpacing = (int)txtInfoSpacing.Value;
            else if (sender == txtLineSpacing)
                songViewParams.LineSpacing = (int)txtLineSpacing.Value;
            else if (sender == txtChordSpacing)
                songViewParams.ChordsSpacing = (int)txtChordSpacing.Value;

            FireUpdateSettings();
        }

        /// <summary>
        /// Checking one radio button unchecks its partner, so this runs twice for one click; only
        /// the checked button's event writes.
        /// </summary>
        private void Radio_CheckedChanged(object sender, EventArgs e)
        {
            if (!init || !((RadioButton)sender).Checked)
                return;

            if (sender == radioChordsOver || sender == radioChordsUnder)
                songViewParams.DrawChordsOverLyrics = radioChordsOver.Checked;
            else
                songViewParams.HasDoublePages = radioTwoColumns.Checked;

            FireUpdateSettings();
        }
    }
}
