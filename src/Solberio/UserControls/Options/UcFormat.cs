using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Song.Model;
using SongDatabase.Services;

namespace Solberio.UserControls.Options
{
    /// <summary>
    /// Edits one text format: font family, style, size and colour, and for sheet tags and chords
    /// also the back colour and whether it is drawn. Every change is written straight to the sheet
    /// tag (SheetTagFormat.Reset) or to the song view parameters and reported by OnUpdateFormat.
    /// </summary>
    public partial class UcFormat : UserControl
    {
        /// <summary>
        /// What is edited: a sheet tag's format, or the title, song info, lyrics or chords format
        /// of a SongViewParams.
        /// </summary>
        public enum eFormatKind
        {
            eSheetTagFormat,
            eTitleFormat,
            eInfoFormat,
            eLyricsFormat,
            eChordsFormat
        }

        public delegate void UpdateFormat();

        public event UpdateFormat OnUpdateFormat;
        private void FireUpdateFormat()
        {
            if (OnUpdateFormat != null)
                OnUpdateFormat();
        }

        private readonly eFormatKind formatKind;
        private readonly SheetTagFormat sheetTagFormat;
        private readonly SongViewParams songViewParams;
        /// <summary>
        /// False while the controls are being filled, so their change events write nothing back.
        /// </summary>
        private bool init;

        public UcFormat(SheetTag sheetTag, eFormatKind formatKind)
        {
            InitializeComponent();
            this.formatKind = formatKind;
            this.sheetTagFormat = (SheetTagFormat)sheetTag;

            SetInterface(sheetTagFormat.FontFamily, sheetTagFormat.FontStyle, sheetTagFormat.Size, sheetTagFormat.Color,
                         sheetTagFormat.BackColor, sheetTagFormat.DrawBackColor);
        }

        public UcFormat(SongViewParams songViewParams, eFormatKind formatKind)
        {
            InitializeComponent();
            this.formatKind = formatKind;
            this.songViewParams = songViewParams;

            SongViewParams p = songViewParams;
            switch (formatKind)
            {
                case eFormatKind.eTitleFormat:
                    SetInterface(p.TitleFontFamily, p.TitleFontStyle, p.TitleSize, p.TitleColor, Color.Empty, false);
                    break;
                case eFormatKind.eInfoFormat:
                    SetInterface(p.KindFontFamily, p.KindFontStyle, p.KindSize, p.KindColor, Color.Empty, false);
                    break;
                case eFormatKind.eLyricsFormat:
                    SetInterface(p.LyricsFontFamily, p.LyricsFontStyle, p.LyricsSize, p.LyricsColor, Color.Empty, false);
                    break;
                case eFormatKind.eChordsFormat:
                    SetInterface(p.ChordsFontFamily, p.ChordsFontStyle, p.ChordsSize, p.ChordsColor, p.ChordsBackColor, p.DrawChordsBackColor);
                    break;
                default:
                    throw new ArgumentException("A sheet tag format needs a sheet tag", "formatKind");
            }
        }

        /// <summary>
        /// Only sheet tags and chords have a back colour. A family or style the lists do not hold
        /// (a font that is not installed) is added, so the stored text is kept as it is.
        /// </summary>
        private void SetInterface(string fontFamily, string fontStyle, float size, Color color, Color backColor, bool drawBackColor)
        {
            init = false;

            using (InstalledFontCollection fonts = new InstalledFontCollection())
            {
                foreach (FontFamily family in fonts.Families)
                    cmbFont.Items.Add(family.Name);
            }
            if (!cmbFont.Items.Contains(fontFamily))
                cmbFont.Items.Insert(0, fontFamily);
            cmbFont.SelectedItem = fontFamily;

            foreach (string name in Song.Helper.FontStyleNames.Names)
                cmbStyle.Items.Add(name);
            if (!cmbStyle.Items.Contains(fontStyle))
                cmbStyle.Items.Add(fontStyle);
            cmbStyle.SelectedItem = fontStyle;

            decimal dSize = (decimal)size;
            txtSize.Value = Math.Max(txtSize.Minimum, Math.Min(txtSize.Maximum, dSize));

            cmbColor.SelectedColor = color;

            bool hasBackColor = formatKind == eFormatKind.eSheetTagFormat || formatKind == eFormatKind.eChordsFormat;
            chkBackColor.Visible = hasBackColor;
            cmbBackColor.Visible = hasBackColor;
            if (hasBackColor)
            {
                chkBackColor.Checked = drawBackColor;
                cmbBackColor.SelectedColor = backColor;
                cmbBackColor.Enabled = drawBackColor;
            }

            init = true;
        }

        /// <summary>
        /// Handler of every editor: writes the whole format back and reports the change.
        /// </summary>
        private void FormatChanged(object sender, EventArgs e)
        {
            cmbBackColor.Enabled = chkBackColor.Checked;

            if (!init)
                return;

            string fontFamily = (string)cmbFont.SelectedItem;
            string fontStyle = (string)cmbStyle.SelectedItem;
            float size = (float)txtSize.Value;
            Color color = cmbColor.SelectedColor;

            switch (formatKind)
            {
                case eFormatKind.eSheetTagFormat:
                    sheetTagFormat.Reset(fontFamily, fontStyle, size, color, cmbBackColor.SelectedColor, chkBackColor.Checked);
                    break;
                case eFormatKind.eTitleFormat:
                    songViewParams.TitleFontFamily = fontFamily;
                    songViewParams.TitleFontStyle = fontStyle;
                    songViewParams.TitleSize = size;
                    songViewParams.TitleColor = color;
                    break;
                case eFormatKind.eInfoFormat:
                    songViewParams.KindFontFamily = fontFamily;
                    songViewParams.KindFontStyle = fontStyle;
                    songViewParams.KindSize = size;
                    songViewParams.KindColor = color;
                    break;
                case eFormatKind.eLyricsFormat:
                    songViewParams.LyricsFontFamily = fontFamily;
                    songViewParams.LyricsFontStyle = fontStyle;
                    songViewParams.LyricsSize = size;
                    songViewParams.LyricsColor = color;
                    break;
                case eFormatKind.eChordsFormat:
                    songViewParams.ChordsFontFamily = fontFamily;
                    songViewParams.ChordsFontStyle = fontStyle;
                    songViewParams.ChordsSize = size;
                    songViewParams.ChordsColor = color;
                    songViewParams.ChordsBackColor = cmbBackColor.SelectedColor;
                    songViewParams.DrawChordsBackColor = chkBackColor.Checked;
                    break;
            }

            FireUpdateFormat();
        }

        private void ColorChanged(object sender, ColorChangeArgs e)
        {
            FormatChanged(sender, e);
        }
    }
}
