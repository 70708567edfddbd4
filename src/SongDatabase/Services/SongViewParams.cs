/*
 * Holds the settings that decide how a song is laid out and drawn: fonts, sizes, colours and
 * spacing for lyrics, chords, title and song details, which details are shown and their label
 * texts, the MultiSymbol options, the footer, the paper colour and margins, and a guitar line
 * height. Each setting is a private field behind a plain get/set property. WriteXml turns the
 * whole set into one SongViewParams element under the document root, and ReadXml rebuilds it from
 * there. Save and Load run them against the document a SettingsManager supplies. Clone, CopyFrom,
 * IsEqual and both XML methods each list the fields by hand, so a field is copied, compared or
 * stored only where it is listed.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Xml;

namespace SongDatabase.Services
{
    /// <summary>
    /// The attribute exposes the class to COM. The class implements ICloneable through Clone, which
    /// builds a field-for-field copy of a settings set.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class SongViewParams : ICloneable
    {
        private bool hasDoublePages = false;
        /// <summary>
        /// A new instance starts at 20, but ReadXml uses 10 when PageSetup/HorPageMargin is
        /// missing, so the value depends on which path set it.
        /// </summary>
        private float horPageMargin = 20;
        /// <summary>
        /// Stored in XML as PageSetup/PageRightPadding; ReadXml falls back to 10 there, not to this
        /// initializer of 5.
        /// </summary>
        private float multipliersRightPagePadding = 5;
        private int infoSpacing = 10;

        /// <summary>
        /// Font families are kept as plain names and stored as-is; nothing here checks that the
        /// font exists.
        /// </summary>
        private string lyricsFontFamily = "Courier New";
        /// <summary>
        /// Styles are kept as text in the form GetFontStyle(FontStyle) produces, for example "Bold
        /// Italic", and turned back with GetFontStyle(string).
        /// </summary>
        private string lyricsFontStyle = "Regular";
        private float lyricsSize = 16;
        private Color lyricsColor = Color.Black;
        /// <summary>
        /// Negative spacing values are allowed and round-trip as ints; ReadXml also defaults this
        /// one to -10.
        /// </summary>
        private int lineSpacing = -10;

        private bool drawChordsOverLyrics = true;
        private bool drawChordsBackColor = false;
        private string chordsFontFamily = "Courier New";
        private string chordsFontStyle = "Regular";
        private float chordsSize = 12;
        /// <summary>
        /// Starts as the named colour Purple, while ReadXml without Color nodes builds FromArgb(25,
        /// 85, 128) instead.
        /// </summary>
        private Color chordsColor = Color.Purple;
        /// <summary>
        /// Alpha 0 here is what makes WriteXml leave the BackColor element without its R, G and B
        /// children.
        /// </summary>
        private Color chordsBackColor = Color.Transparent;
        /// <summary>
        /// Exposed as ChordsSpacing and stored as SongViewParams/ChordSpacing.
        /// </summary>
        private int chordSpacing = -16;

        private string titleFontFamily = "Courier New";
        private string titleFontStyle = "Regular";
        /// <summary>
        /// ReadXml falls back to 12 when Title/Size is missing, not to this 20.
        /// </summary>
        private float titleSize = 20;
        private Color titleColor = Color.Black;
        private int titleSpacing = 10;
        /// <summary>
        /// Written to XML as the enum's integer; Center is 1, which is also the ReadXml fallback.
        /// </summary>
        private StringAlignment titleAllignment = StringAlignment.Center;

        private string kindFontFamily = "Courier New";
        private string kindFontStyle = "Regular";
        /// <summary>
        /// ReadXml falls back to 12 for the size and to FromArgb(25, 85, 128) for kindColor below,
        /// not to these initializers.
        /// </summary>
        private float kindSize = 10;
        private Color kindColor = Color.Black;

        /// <summary>
        /// Each value up to Kind indexes bShowInfo; the filter for Writer is stored under the XML
        /// name Author.
        /// </summary>
        public enum eShowFilters
        {
            Title = 0,
            Artist,
            Writer,
            Composer,
            Kind,
            /// <summary>
            /// Last is not a filter; its value 5 sets the length of bShowInfo, and passing it to
            /// the filter methods indexes past the end.
            /// </summary>
            Last
        }

        /// <summary>
        /// These label texts stay null until ReadXml or a setter fills them; the constructor does
        /// not set them.
        /// </summary>
        private string artistLang;
        private string writerLang;
        private string composerLang;
        private string kindLang;

        /// <summary>
        /// Stored together under SongViewParams/MultiSymbol; ReadXml's fallbacks match these
        /// initializers.
        /// </summary>
        private int multiPosition = 0;
        private bool multiDisable = false;
        private int multiOffset = 10;
        private bool multiHat = true;

        /// <summary>
        /// A new instance starts hidden with null text, while ReadXml falls back to visible with a
        /// default text.
        /// </summary>
        private bool footerVisible;
        private string footerText;

        /// <summary>
        /// paperColor is only the colour; drawPaperColor is a separate flag, stored as
        /// Paper/BackgroundColor.
        /// </summary>
        private Color paperColor = Color.White;
        private bool drawPaperColor = false;

        /// <summary>
        /// The Margins constructor takes left, right, top, bottom. CopyFrom and ReadXml write into
        /// this object instead of replacing it, while the PaperMargins setter replaces it.
        /// </summary>
        private Margins paperMargins = new Margins(40, 40, 40, 40);

        /// <summary>
        /// One flag per eShowFilters value, so 5 entries; the constructor turns them all on.
        /// </summary>
        private bool[] bShowInfo = new bool[(int)eShowFilters.Last];

        /// <summary>
        /// Stays 0 in a new instance; ReadXml falls back to 60 when GuitarStrings/LineHeight is
        /// missing.
        /// </summary>
        private int guitarLineHeight;

        /// <summary>
        /// Only the filter flags need setting here; every other field has an initializer or stays
        /// null until ReadXml runs.
        /// </summary>
        public SongViewParams()
        {
            for (int i = 0; i < (int)eShowFilters.Last; i++)
                bShowInfo[i] = true;
        }

        /// <summary>
        /// The new instance's constructor sets all filters on, then CopyFrom overwrites every
        /// field, so the copy matches this one and shares no array or Margins object with it.
        /// </summary>
        public object Clone()
        {
            SongViewParams s = new SongViewParams();
            s.CopyFrom(this);
            return s;
        }

        /// <summary>
        /// Compares every field one by one and expects sv to be non-null. Floats are compared
        /// exactly, and margins part by part instead of by reference.
        /// </summary>
        public bool IsEqual(SongViewParams sv)
        {
            // Color's == also compares whether a colour is a named one, so the initial Color.Black
            // and a loaded FromArgb(0, 0, 0) compare unequal though their RGB match; a Clone
            // compares equal because the structs are copied as they are.
            bool bRet = true
                && (this.hasDoublePages == sv.hasDoublePages)
                && (this.horPageMargin == sv.horPageMargin)
                && (this.multipliersRightPagePadding == sv.multipliersRightPagePadding)

                && (this.lyricsFontFamily == sv.lyricsFontFamily)
                && (this.lyricsFontStyle == sv.lyricsFontStyle)
                && (this.lyricsSize == sv.lyricsSize)
                && (this.lyricsColor == sv.lyricsColor)

                && (this.drawChordsOverLyrics == sv.drawChordsOverLyrics)
                && (this.drawChordsBackColor == sv.drawChordsBackColor)
                && (this.chordsFontFamily == sv.chordsFontFamily)
                && (this.chordsFontStyle == sv.chordsFontStyle)
                && (this.chordsSize == sv.chordsSize)
                && (this.chordsColor == sv.chordsColor)
                && (this.chordsBackColor == sv.chordsBackColor)

                && (this.titleFontFamily == sv.titleFontFamily)
                && (this.titleFontStyle == sv.titleFontStyle)
                && (this.titleSize == sv.titleSize)
                && (this.titleColor == sv.titleColor)
                && (this.titleAllignment == sv.titleAllignment)

                && (this.kindFontFamily == sv.kindFontFamily)
                && (this.kindFontStyle == sv.kindFontStyle)
                && (this.kindSize == sv.kindSize)
                && (this.kindColor == sv.kindColor)

                && (this.lineSpacing == sv.lineSpacing)
                && (this.chordSpacing == sv.chordSpacing)
                && (this.titleSpacing == sv.titleSpacing)
                && (this.infoSpacing == sv.infoSpacing)

                && (this.bShowInfo[0] == sv.bShowInfo[0])
                && (this.bShowInfo[1] == sv.bShowInfo[1])
                && (this.bShowInfo[2] == sv.bShowInfo[2])
                && (this.bShowInfo[3] == sv.bShowInfo[3])
                && (this.bShowInfo[4] == sv.bShowInfo[4])

                && (this.artistLang == sv.artistLang)
                && (this.writerLang == sv.writerLang)
                && (this.composerLang == sv.composerLang)
                && (this.kindLang == sv.kindLang)

                && (this.multiDisable == sv.multiDisable)
                && (this.multiPosition == sv.multiPosition)
                && (this.multiOffset == sv.multiOffset)
                && (this.multiHat == sv.multiHat)

                && (this.footerVisible == sv.footerVisible)
                && (this.footerText == sv.footerText)

                && (this.paperColor == sv.paperColor)
                && (this.drawPaperColor == sv.drawPaperColor)
                && (this.paperMargins.Left == sv.PaperMargins.Left)
                && (this.paperMargins.Right == sv.PaperMargins.Right)
                && (this.paperMargins.Top == sv.PaperMargins.Top)
                && (this.paperMargins.Bottom == sv.PaperMargins.Bottom)
                && (this.guitarLineHeight == sv.guitarLineHeight)

                ;
            return bRet;
        }

        /// <summary>
        /// Copies every field from sv, which must not be null. Strings and Colors are assigned
        /// directly, while the filter array and the margins are copied by element, so this instance
        /// keeps its own array and Margins object.
        /// </summary>
        public void CopyFrom(SongViewParams sv)
        {
            this.hasDoublePages = sv.hasDoublePages;
            this.horPageMargin = sv.horPageMargin;
            this.multipliersRightPagePadding = sv.multipliersRightPagePadding;

            this.lyricsFontFamily = sv.lyricsFontFamily;
            this.lyricsFontStyle = sv.lyricsFontStyle;
            this.lyricsSize = sv.lyricsSize;
            this.lyricsColor = sv.lyricsColor;

            this.drawChordsOverLyrics = sv.drawChordsOverLyrics;
            this.drawChordsBackColor = sv.drawChordsBackColor;
            this.chordsFontFamily = sv.chordsFontFamily;
            this.chordsFontStyle = sv.chordsFontStyle;
            this.chordsSize = sv.chordsSize;
            this.chordsColor = sv.chordsColor;
            this.chordsBackColor = sv.chordsBackColor;

            this.titleFontFamily = sv.titleFontFamily;
            this.titleFontStyle = sv.titleFontStyle;
            this.titleSize = sv.titleSize;
            this.titleColor = sv.titleColor;
            this.titleAllignment = sv.titleAllignment;

            this.kindFontFamily = sv.kindFontFamily;
            this.kindFontStyle = sv.kindFontStyle;
            this.kindSize = sv.kindSize;
            this.kindColor = sv.kindColor;

            this.lineSpacing = sv.lineSpacing;
            this.chordSpacing = sv.chordSpacing;
            this.titleSpacing = sv.titleSpacing;
            this.infoSpacing = sv.infoSpacing;

            // Only the five real filters are copied; the array length comes from
            // eShowFilters.Last, so both stay at 5.
            this.bShowInfo[0] = sv.bShowInfo[0];
            this.bShowInfo[1] = sv.bShowInfo[1];
            this.bShowInfo[2] = sv.bShowInfo[2];
            this.bShowInfo[3] = sv.bShowInfo[3];
            this.bShowInfo[4] = sv.bShowInfo[4];

            this.artistLang = sv.artistLang;
            this.writerLang = sv.writerLang;
            this.composerLang = sv.composerLang;
            this.kindLang = sv.kindLang;

            this.multiDisable = sv.multiDisable;
            this.multiPosition = sv.multiPosition;
            this.multiOffset = sv.multiOffset;
            this.multiHat = sv.multiHat;


            this.footerVisible = sv.footerVisible;
            this.footerText = sv.footerText;

            this.paperColor = sv.paperColor;
            this.drawPaperColor = sv.drawPaperColor;
            // Written part by part into this.paperMargins, so anyone holding this instance's
            // Margins object sees the new values.
            this.paperMargins.Left = sv.PaperMargins.Left;
            this.paperMargins.Right = sv.PaperMargins.Right;
            this.paperMargins.Top = sv.PaperMargins.Top;
            this.paperMargins.Bottom = sv.PaperMargins.Bottom;

            this.guitarLineHeight = sv.guitarLineHeight;
        }

        /// <summary>
        /// WriteXml edits the document GetXmlDocument returns in place; SetChanged(true) and then
        /// Save follow on the same settings object.
        /// </summary>
        public void Save(SettingsManager settings)
        {
            WriteXml(settings.GetXmlDocument());
            settings.SetChanged(true);
            settings.Save();
        }

        /// <summary>
        /// Rebuilds the SongViewParams element from scratch, so stale children from an earlier
        /// write cannot remain. The document needs a root element, since DocumentElement is used
        /// without a null check.
        /// </summary>
        public void WriteXml(XmlDocument xmlDocument)
        {
            XmlNode xmlRoot = xmlDocument.DocumentElement;

            // SelectSingleNode finds only the first SongViewParams child, so only that one is
            // removed.
            XmlNode xmlSongViewNode = xmlRoot.SelectSingleNode("SongViewParams");
            if (xmlSongViewNode != null)
                xmlRoot.RemoveChild(xmlSongViewNode);

            // The fresh element is appended as the root's last child, so its position among the
            // root's children can change on each save.
            xmlSongViewNode = xmlRoot.AppendChild(xmlDocument.CreateElement("SongViewParams"));

            XmlNode xmlPageSetupNode = xmlSongViewNode.AppendChild(xmlDocument.CreateElement("PageSetup"));
            // bool.ToString gives "True" or "False", which bool.Parse in ReadXml accepts back.
            xmlPageSetupNode.AppendChild(xmlDocument.CreateElement("HasDoublePages")).InnerText = this.hasDoublePages.ToString();
            // Numbers are formatted here and parsed in ReadXml with the current culture, so a file
            // holding "16,5" reads back only where a comma is the decimal separator.
            xmlPageSetupNode.AppendChild(xmlDocument.CreateElement("HorPageMargin")).InnerText = horPageMargin.ToString();
            xmlPageSetupNode.AppendChild(xmlDocument.CreateElement("PageRightPadding")).InnerText = multipliersRightPagePadding.ToString();

            XmlNode xmlLyricsNode = xmlSongViewNode.AppendChild(xmlDocument.CreateElement("Lyrics"));
            xmlLyricsNode.AppendChild(xmlDocument.CreateElement("Font")).InnerText = this.lyricsFontFamily.ToString();
            xmlLyricsNode.AppendChild(xmlDocument.CreateElement("Style")).InnerText = this.lyricsFontStyle.ToString();
            xmlLyricsNode.AppendChild(xmlDocument.CreateElement("Size")).InnerText = this.lyricsSize.ToString();
            XmlNode xmlLyricsColorNode = xmlLyricsNode.AppendChild(xmlDocument.CreateElement("Color"));
            // Only R, G and B are written; alpha is dropped, and ReadXml rebuilds every colour as
            // opaque.
            xmlLyricsColorNode.AppendChild(xmlDocument.CreateElement("R")).InnerText = this.lyricsColor.R.ToString();
            xmlLyricsColorNode.AppendChild(xmlDocument.CreateElement("G")).InnerText = this.lyricsColor.G.ToString();
            xmlLyricsColorNode.AppendChild(xmlDocument.CreateElement("B")).InnerText = this.lyricsColor.B.ToString();

            XmlNode xmlChordsNode = xmlSongViewNode.AppendChild(xmlDocument.CreateElement("Chords"));
            // Reads through the property, which returns the same field as the other lines use.
            xmlChordsNode.AppendChild(xmlDocument.CreateElement("DrawChordsOverLyrics")).InnerText = this.DrawChordsOverLyrics.ToString();
            xmlChordsNode.AppendChild(xmlDocument.CreateElement("DrawBackColor")).InnerText = this.drawChordsBackColor.ToString();
            xmlChordsNode.AppendChild(xmlDocument.CreateElement("Font")).InnerText = this.chordsFontFamily.ToString();
            xmlChordsNode.AppendChild(xmlDocument.CreateElement("Style")).InnerText = this.chordsFontStyle.ToString();
            xmlChordsNode.AppendChild(xmlDocument.CreateElement("Size")).InnerText = this.chordsSize.ToString();
            XmlNode xmlChordsColorNode = xmlChordsNode.AppendChild(xmlDocument.CreateElement("Color"));
            xmlChordsColorNode.AppendChild(xmlDocument.CreateElement("R")).InnerText = this.chordsColor.R.ToString();
            xmlChordsColorNode.AppendChild(xmlDocument.CreateElement("G")).InnerText = this.chordsColor.G.ToString();
            xmlChordsColorNode.AppendChild(xmlDocument.CreateElement("B")).InnerText = this.chordsColor.B.ToString();
            XmlNode xmlChordsBackColorNode = xmlChordsNode.AppendChild(xmlDocument.CreateElement("BackColor"));
            // A transparent back colour is written without its parts, which ReadXml reads back as
            // Color.Transparent.
            if (this.chordsBackColor.A != 0)
            {
                xmlChordsBackColorNode.AppendChild(xmlDocument.CreateElement("R")).InnerText = this.chordsBackColor.R.ToString();
                xmlChordsBackColorNode.AppendChild(xmlDocument.CreateElement("G")).InnerText = this.chordsBackColor.G.ToString();
                xmlChordsBackColorNode.AppendChild(xmlDocument.CreateElement("B")).InnerText = this.chordsBackColor.B.ToString();
            }

            XmlNode xmlTitleNode = xmlSongViewNode.AppendChild(xmlDocument.CreateElement("Title"));
            xmlTitleNode.AppendChild(xmlDocument.CreateElement("Font")).InnerText = this.titleFontFamily.ToString();
            xmlTitleNode.AppendChild(xmlDocument.CreateElement("Style")).InnerText = this.titleFontStyle.ToString();
            xmlTitleNode.AppendChild(xmlDocument.CreateElement("Size")).InnerText = this.titleSize.ToString();
            // The alignment goes out as its integer, for example Center as 1, and ReadXml casts
            // the integer back.
            xmlTitleNode.AppendChild(xmlDocument.CreateElement("Allignment")).InnerText = ((int)this.titleAllignment).ToString();
            XmlNode xmlTitleColorNode = xmlTitleNode.AppendChild(xmlDocument.CreateElement("Color"));
            xmlTitleColorNode.AppendChild(xmlDocument.CreateElement("R")).InnerText = this.titleColor.R.ToString();
            xmlTitleColorNode.AppendChild(xmlDocument.CreateElement("G")).InnerText = this.titleColor.G.ToString();
            xmlTitleColorNode.AppendChild(xmlDocument.CreateElement("B")).InnerText = this.titleColor.B.ToString();

            // The Kind element holds the font settings for the song detail text; the Kind label
            // and Kind filter live in separate elements further down.
            XmlNode xmlInfoNode = xmlSongViewNode.AppendChild(xmlDocument.CreateElement("Kind"));
            xmlInfoNode.AppendChild(xmlDocument.CreateElement("Font")).InnerText = this.kindFontFamily.ToString();
            xmlInfoNode.AppendChild(xmlDocument.CreateElement("Style")).InnerText = this.kindFontStyle.ToString();
            xmlInfoNode.AppendChild(xmlDocument.CreateElement("Size")).InnerText = this.kindSize.ToString();
            XmlNode xmlInfoColorNode = xmlInfoNode.AppendChild(xmlDocument.CreateElement("Color"));
            xmlInfoColorNode.AppendChild(xmlDocument.CreateElement("R")).InnerText = this.kindColor.R.ToString();
            xmlInfoColorNode.AppendChild(xmlDocument.CreateElement("G")).InnerText = this.kindColor.G.ToString();
            xmlInfoColorNode.AppendChild(xmlDocument.CreateElement("B")).InnerText = this.kindColor.B.ToString();

            xmlSongViewNode.AppendChild(xmlDocument.CreateElement("LineSpacing")).InnerText = this.lineSpacing.ToString();
            xmlSongViewNode.AppendChild(xmlDocument.CreateElement("ChordSpacing")).InnerText = this.chordSpacing.ToString();
            xmlSongViewNode.AppendChild(xmlDocument.CreateElement("TitleSpacing")).InnerText = this.titleSpacing.ToString();
            xmlSongViewNode.AppendChild(xmlDocument.CreateElement("InfoSpacing")).InnerText = this.infoSpacing.ToString();

            // Filter children record which details are shown, one bool text per eShowFilters
            // value.
            XmlNode xmlFilterNode = xmlSongViewNode.AppendChild(xmlDocument.CreateElement("Filter"));

            xmlFilterNode.AppendChild(xmlDocument.CreateElement("Title")).InnerText = bShowInfo[(int)eShowFilters.Title].ToString();
            xmlFilterNode.AppendChild(xmlDocument.CreateElement("Artist")).InnerText = bShowInfo[(int)eShowFilters.Artist].ToString();
            // The Writer flag uses the element name Author, and ReadXml reads it from that same
            // name.
            xmlFilterNode.AppendChild(xmlDocument.CreateElement("Author")).InnerText = bShowInfo[(int)eShowFilters.Writer].ToString();
            xmlFilterNode.AppendChild(xmlDocument.CreateElement("Composer")).InnerText = bShowInfo[(int)eShowFilters.Composer].ToString();
            xmlFilterNode.AppendChild(xmlDocument.CreateElement("Kind")).InnerText = bShowInfo[(int)eShowFilters.Kind].ToString();

            // These are the label texts shown for each song detail, kept separately from the flags
            // that decide whether each detail is shown. A label (or the footer text below) still
            // null is written as empty text.
            XmlNode xmlLangNode = xmlSongViewNode.AppendChild(xmlDocument.CreateElement("SongInfo"));

            xmlLangNode.AppendChild(xmlDocument.CreateElement("Artist")).InnerText = artistLang;
            xmlLangNode.AppendChild(xmlDocument.CreateElement("Writer")).InnerText = writerLang;
            xmlLangNode.AppendChild(xmlDocument.CreateElement("Composer")).InnerText = composerLang;
            xmlLangNode.AppendChild(xmlDocument.CreateElement("Kind")).InnerText = kindLang;

            // The four MultiSymbol values are written as they are stored, without checks on
            // position or offset.
            XmlNode xmlMultiNode = xmlSongViewNode.AppendChild(xmlDocument.CreateElement("MultiSymbol"));

            xmlMultiNode.AppendChild(xmlDocument.CreateElement("Disable")).InnerText = multiDisable.ToString();
            xmlMultiNode.AppendChild(xmlDocument.CreateElement("Position")).InnerText = multiPosition.ToString();
            xmlMultiNode.AppendChild(xmlDocument.CreateElement("Offset")).InnerText = multiOffset.ToString();
            xmlMultiNode.AppendChild(xmlDocument.CreateElement("Hat")).InnerText = multiHat.ToString();


            XmlNode xmlFooterNode = xmlSongViewNode.AppendChild(xmlDocument.CreateElement("Footer"));

            xmlFooterNode.AppendChild(xmlDocument.CreateElement("Visible")).InnerText = this.footerVisible.ToString();
            xmlFooterNode.AppendChild(xmlDocument.CreateElement("Text")).InnerText = this.footerText;

            XmlNode xmlPaperNode = xmlSongViewNode.AppendChild(xmlDocument.CreateElement("Paper"));
            // BColor holds the paper's RGB; whether it is drawn is the separate BackgroundColor
            // flag written after the margins.
            XmlNode xmlPaperColorNode = xmlPaperNode.AppendChild(xmlDocument.CreateElement("BColor"));
            xmlPaperColorNode.AppendChild(xmlDocument.CreateElement("R")).InnerText = this.paperColor.R.ToString();
            xmlPaperColorNode.AppendChild(xmlDocument.CreateElement("G")).InnerText = this.paperColor.G.ToString();
            xmlPaperColorNode.AppendChild(xmlDocument.CreateElement("B")).InnerText = this.paperColor.B.ToString();
            XmlNode xmlMarginNode = xmlPaperNode.AppendChild(xmlDocument.CreateElement("Margin"));
            xmlMarginNode.AppendChild(xmlDocument.CreateElement("Left")).InnerText = this.paperMargins.Left.ToString();
            xmlMarginNode.AppendChild(xmlDocument.CreateElement("Right")).InnerText = this.paperMargins.Right.ToString();
            xmlMarginNode.AppendChild(xmlDocument.CreateElement("Top")).InnerText = this.paperMargins.Top.ToString();
            xmlMarginNode.AppendChild(xmlDocument.CreateElement("Bottom")).InnerText = this.paperMargins.Bottom.ToString();
            // The drawPaperColor flag is stored under the name BackgroundColor.
            xmlPaperNode.AppendChild(xmlDocument.CreateElement("BackgroundColor")).InnerText = this.drawPaperColor.ToString();

            XmlNode xmlGuitarStringsNode = xmlSongViewNode.AppendChild(xmlDocument.CreateElement("GuitarStrings"));
            xmlGuitarStringsNode.AppendChild(xmlDocument.CreateElement("LineHeight")).InnerText = this.guitarLineHeight.ToString();
        }

        /// <summary>
        /// Reads from the same document Save writes to, without saving or marking anything.
        /// </summary>
        public void Load(SettingsManager settings)
        {
            ReadXml(settings.GetXmlDocument());
        }

        /// <summary>
        /// Reads each value by path from the root and falls back to a default when the node is
        /// missing. Text that fails to parse throws from Parse and leaves the fields read before it
        /// already changed. Colour parts outside 0 to 255 throw from Color.FromArgb.
        /// </summary>
        public void ReadXml(XmlDocument xmlDocument)
        {
            XmlElement xmlRoot = xmlDocument.DocumentElement;
            XmlNode xmlNode = null;

            // A missing node gives false, matching the field initializer.
            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/PageSetup/HasDoublePages");
            this.hasDoublePages = (xmlNode == null)
                ? false
                : bool.Parse(xmlNode.InnerText);

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/PageSetup/HorPageMargin");
            // Falls back to 10, not to the field initializer of 20.
            this.horPageMargin = (xmlNode == null) ? 10 : float.Parse(xmlNode.InnerText);

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/PageSetup/PageRightPadding");
            this.multipliersRightPagePadding = (xmlNode == null) ? 10 : float.Parse(xmlNode.InnerText);

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Lyrics/Font");
            this.lyricsFontFamily = ((xmlNode == null) ? "Courier New" : xmlNode.InnerText);

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Lyrics/Style");
            // GetFontStyle(FontStyle.Regular) returns "Regular", so the default matches the stored
            // text form.
            this.lyricsFontStyle = (xmlNode == null) ? GetFontStyle(FontStyle.Regular) : xmlNode.InnerText;

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Lyrics/Size");
            this.lyricsSize = ((xmlNode == null) ? 16 : float.Parse(xmlNode.InnerText));

            // R, G and B are reused for each colour below, so each colour must set all three
            // before building its Color.
            int R, G, B;
            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Lyrics/Color/R");
            R = ((xmlNode == null) ? 0 : int.Parse(xmlNode.InnerText));
            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Lyrics/Color/G");
            G = ((xmlNode == null) ? 0 : int.Parse(xmlNode.InnerText));
            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Lyrics/Color/B");
            B = ((xmlNode == null) ? 0 : int.Parse(xmlNode.InnerText));
            // FromArgb with three parts gives an opaque colour; missing parts give 0, so with no
            // Color nodes the lyrics come out black.
            this.lyricsColor = Color.FromArgb(R, G, B);

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Chords/DrawChordsOverLyrics");
            this.DrawChordsOverLyrics = (xmlNode == null) ? true : bool.Parse(xmlNode.InnerText);

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Chords/DrawBackColor");
            this.drawChordsBackColor = (xmlNode == null) ? false : bool.Parse(xmlNode.InnerText);

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Chords/Font");
            this.chordsFontFamily = ((xmlNode == null) ? "Courier New" : xmlNode.InnerText);

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Chords/Style");
            this.chordsFontStyle = (xmlNode == null) ? GetFontStyle(FontStyle.Regular) : xmlNode.InnerText;

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Chords/Size");
            this.chordsSize = ((xmlNode == null) ? 12 : float.Parse(xmlNode.InnerText));

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Chords/Color/R");
            // With no Color nodes the chords get FromArgb(25, 85, 128) rather than the Purple a
            // new instance starts with.
            R = ((xmlNode == null) ? 25 : int.Parse(xmlNode.InnerText));
            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Chords/Color/G");
            G = ((xmlNode == null) ? 85 : int.Parse(xmlNode.InnerText));
            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Chords/Color/B");
            B = ((xmlNode == null) ? 128 : int.Parse(xmlNode.InnerText));
            this.chordsColor = Color.FromArgb(R, G, B);

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Chords/BackColor/R");
            R = ((xmlNode == null) ? 0 : int.Parse(xmlNode.InnerText));
            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Chords/BackColor/G");
            G = ((xmlNode == null) ? 0 : int.Parse(xmlNode.InnerText));
            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Chords/BackColor/B");
            B = ((xmlNode == null) ? 0 : int.Parse(xmlNode.InnerText));
            // Only the B node decides transparency: an empty BackColor element leaves it null and
            // gives Color.Transparent, while a present B gives an opaque colour even if R or G
            // were missing and set to 0.
            this.chordsBackColor = (xmlNode == null) ? Color.Transparent : Color.FromArgb(R, G, B);

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Title/Font");
            this.titleFontFamily = ((xmlNode == null) ? "Courier New" : xmlNode.InnerText);

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Title/Style");
            this.titleFontStyle = (xmlNode == null) ? GetFontStyle(FontStyle.Regular) : xmlNode.InnerText;

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Title/Size");
            // The size falls back to 12 here, below the title initializer of 20.
            this.titleSize = ((xmlNode == null) ? 12 : float.Parse(xmlNode.InnerText));

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Title/Allignment");
            // A missing node gives 1, which casts to StringAlignment.Center; the integer is cast
            // without a range check.
            this.titleAllignment = (StringAlignment)((xmlNode == null) ? 1 : int.Parse(xmlNode.InnerText));

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Title/Color/R");
            R = ((xmlNode == null) ? 25 : int.Parse(xmlNode.InnerText));
            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Title/Color/G");
            G = ((xmlNode == null) ? 85 : int.Parse(xmlNode.InnerText));
            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Title/Color/B");
            B = ((xmlNode == null) ? 128 : int.Parse(xmlNode.InnerText));
            this.titleColor = Color.FromArgb(R, G, B);

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Kind/Font");
            this.kindFontFamily = ((xmlNode == null) ? "Courier New" : xmlNode.InnerText);

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Kind/Style");
            this.kindFontStyle = (xmlNode == null) ? GetFontStyle(FontStyle.Regular) : xmlNode.InnerText;

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Kind/Size");
            // Falls back to 12, above the kind initializer of 10.
            this.kindSize = ((xmlNode == null) ? 12 : float.Parse(xmlNode.InnerText));

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Kind/Color/R");
            R = ((xmlNode == null) ? 25 : int.Parse(xmlNode.InnerText));
            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Kind/Color/G");
            G = ((xmlNode == null) ? 85 : int.Parse(xmlNode.InnerText));
            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Kind/Color/B");
            B = ((xmlNode == null) ? 128 : int.Parse(xmlNode.InnerText));
            this.kindColor = Color.FromArgb(R, G, B);

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/LineSpacing");
            // Spacing fallbacks -10, -16, 10 and 10 match the field initializers.
            this.lineSpacing = ((xmlNode == null) ? -10 : int.Parse(xmlNode.InnerText));

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/ChordSpacing");
            this.chordSpacing = ((xmlNode == null) ? -16 : int.Parse(xmlNode.InnerText));

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/TitleSpacing");
            this.titleSpacing = ((xmlNode == null) ? 10 : int.Parse(xmlNode.InnerText));

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/InfoSpacing");
            this.infoSpacing = ((xmlNode == null) ? 10 : int.Parse(xmlNode.InnerText));

            // Every missing filter node turns that detail on, as the constructor does.
            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Filter/Title");
            this.bShowInfo[(int)eShowFilters.Title] = ((xmlNode == null) ? true : bool.Parse(xmlNode.InnerText));

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Filter/Artist");
            this.bShowInfo[(int)eShowFilters.Artist] = ((xmlNode == null) ? true : bool.Parse(xmlNode.InnerText));

            // Read from the element named Author into the Writer slot, mirroring WriteXml.
            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Filter/Author");
            this.bShowInfo[(int)eShowFilters.Writer] = ((xmlNode == null) ? true : bool.Parse(xmlNode.InnerText));

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Filter/Composer");
            this.bShowInfo[(int)eShowFilters.Composer] = ((xmlNode == null) ? true : bool.Parse(xmlNode.InnerText));

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Filter/Kind");
            this.bShowInfo[(int)eShowFilters.Kind] = ((xmlNode == null) ? true : bool.Parse(xmlNode.InnerText));

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/SongInfo/Artist");
            // Each missing label falls back to its own English name, for example "Artist".
            this.artistLang = ((xmlNode == null) ? "Artist" : xmlNode.InnerText);

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/SongInfo/Writer");
            this.writerLang = ((xmlNode == null) ? "Writer" : xmlNode.InnerText);

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/SongInfo/Composer");
            this.composerLang = ((xmlNode == null) ? "Composer" : xmlNode.InnerText);

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/SongInfo/Kind");
            this.kindLang = ((xmlNode == null) ? "Kind" : xmlNode.InnerText);

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/MultiSymbol/Disable");
            this.multiDisable = (xmlNode == null) ? false : bool.Parse(xmlNode.InnerText);

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/MultiSymbol/Position");
            this.multiPosition = ((xmlNode == null) ? 0 : int.Parse(xmlNode.InnerText));

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/MultiSymbol/Offset");
            this.multiOffset = ((xmlNode == null) ? 10 : int.Parse(xmlNode.InnerText));

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/MultiSymbol/Hat");
            this.multiHat = (xmlNode == null) ? true : bool.Parse(xmlNode.InnerText);


            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Footer/Visible");
            // A missing node makes the footer visible, unlike a new instance, which starts with it
            // hidden.
            this.footerVisible = ((xmlNode == null) ? true : bool.Parse(xmlNode.InnerText));

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Footer/Text");
            this.footerText = ((xmlNode == null) ? "Created by Solberio Software" : xmlNode.InnerText);

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Paper/BColor/R");
            // Missing paper parts give 255 each, so the fallback paper is white.
            R = ((xmlNode == null) ? 255 : int.Parse(xmlNode.InnerText));
            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Paper/BColor/G");
            G = ((xmlNode == null) ? 255 : int.Parse(xmlNode.InnerText));
            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Paper/BColor/B");
            B = ((xmlNode == null) ? 255 : int.Parse(xmlNode.InnerText));
            this.paperColor = Color.FromArgb(R, G, B);

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Paper/Margin/Left");
            // Each missing margin falls back to 40, the same as the constructor call on the field.
            this.paperMargins.Left = ((xmlNode == null) ? 40 : int.Parse(xmlNode.InnerText));
            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Paper/Margin/Right");
            this.paperMargins.Right = ((xmlNode == null) ? 40 : int.Parse(xmlNode.InnerText));
            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Paper/Margin/Top");
            this.paperMargins.Top = ((xmlNode == null) ? 40 : int.Parse(xmlNode.InnerText));
            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Paper/Margin/Bottom");
            this.paperMargins.Bottom = ((xmlNode == null) ? 40 : int.Parse(xmlNode.InnerText));
            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/Paper/BackgroundColor");
            this.drawPaperColor = ((xmlNode == null) ? false : bool.Parse(xmlNode.InnerText));

            xmlNode = xmlRoot.SelectSingleNode("SongViewParams/GuitarStrings/LineHeight");
            // Falls back to 60 where a new instance holds 0.
            this.guitarLineHeight = ((xmlNode == null) ? 60 : int.Parse(xmlNode.InnerText));
        }

        public bool HasDoublePages
        {
            get { return hasDoublePages; }
            set { hasDoublePages = value; }
        }

        public float HorPageMargin
        {
            get { return horPageMargin; }
            set { horPageMargin = value; }
        }

        /// <summary>
        /// Stored in XML under PageSetup/PageRightPadding.
        /// </summary>
        public float MultipliersRightPagePadding
        {
            get { return multipliersRightPagePadding; }
            set { multipliersRightPagePadding = value; }
        }

        public int InfoSpacing
        {
            get { return infoSpacing; }
            set { infoSpacing = value; }
        }

        // LYRICS
        public string LyricsFontFamily
        {
            get { return lyricsFontFamily; }
            set { lyricsFontFamily = value; }
        }

        /// <summary>
        /// Setters store any text; a style name GetFontStyle(string) does not know is later read as
        /// Regular.
        /// </summary>
        public string LyricsFontStyle
        {
            get { return lyricsFontStyle; }
            set { lyricsFontStyle = value; }
        }

        public float LyricsSize
        {
            get { return lyricsSize; }
            set { lyricsSize = value; }
        }

        public Color LyricsColor
        {
            get { return lyricsColor; }
            set { lyricsColor = value; }
        }

        public int LineSpacing
        {
            get { return lineSpacing; }
            set { lineSpacing = value; }
        }

        // CHORDS
        public bool DrawChordsOverLyrics
        {
            get { return drawChordsOverLyrics; }
            set { drawChordsOverLyrics = value; }
        }

        public bool DrawChordsBackColor
        {
            get { return drawChordsBackColor; }
            set { drawChordsBackColor = value; }
        }

        public string ChordsFontFamily
        {
            get { return chordsFontFamily; }
            set { chordsFontFamily = value; }
        }

        public string ChordsFontStyle
        {
            get { return chordsFontStyle; }
            set { chordsFontStyle = value; }
        }

        public float ChordsSize
        {
            get { return chordsSize; }
            set { chordsSize = value; }
        }

        public Color ChordsColor
        {
            get { return chordsColor; }
            set { chordsColor = value; }
        }

        /// <summary>
        /// Setting a colour with alpha 0 makes WriteXml omit its parts, and ReadXml then yields
        /// Color.Transparent.
        /// </summary>
        public Color ChordsBackColor
        {
            get { return chordsBackColor; }
            set { chordsBackColor = value; }
        }

        /// <summary>
        /// Wraps the chordSpacing field; the property name and field name differ by one letter.
        /// </summary>
        public int ChordsSpacing
        {
            get { return chordSpacing; }
            set { chordSpacing = value; }
        }

        // TITLE
        public string TitleFontFamily
        {
            get { return titleFontFamily; }
            set { titleFontFamily = value; }
        }

        public string TitleFontStyle
        {
            get { return titleFontStyle; }
            set { titleFontStyle = value; }
        }

        public float TitleSize
        {
            get { return titleSize; }
            set { titleSize = value; }
        }

        public Color TitleColor
        {
            get { return titleColor; }
            set { titleColor = value; }
        }

        public int TitleSpacing
        {
            get { return titleSpacing; }
            set { titleSpacing = value; }
        }

        /// <summary>
        /// The value is saved as its integer and cast back without checking, so any integer in the
        /// file becomes a StringAlignment.
        /// </summary>
        public StringAlignment TitleAllignment
        {
            get { return titleAllignment; }
            set { titleAllignment = value; }
        }

        // KIND
        public string KindFontFamily
        {
            get { return kindFontFamily; }
            set { kindFontFamily = value; }
        }

        public string KindFontStyle
        {
            get { return kindFontStyle; }
            set { kindFontStyle = value; }
        }

        public float KindSize
        {
            get { return kindSize; }
            set { kindSize = value; }
        }

        public Color KindColor
        {
            get { return kindColor; }
            set { kindColor = value; }
        }

        // Song info
        public string ArtistLang
        {
            get { return artistLang; }
            set { artistLang = value; }
        }

        public string WriterLang
        {
            get { return writerLang; }
            set { writerLang = value; }
        }

        public string ComposerLang
        {
            get { return composerLang; }
            set { composerLang = value; }
        }

        public string KindLang
        {
            get { return kindLang; }
            set { kindLang = value; }
        }

        /// <summary>
        /// The MultiSymbol properties pass values straight to their fields; no range is checked.
        /// </summary>
        public int MultiPosition
        {
            get { return multiPosition; }
            set { multiPosition = value; }
        }
        public bool MultiDisable
        {
            get { return multiDisable; }
            set { multiDisable = value; }
        }
        public int MultiOffset
        {
            get { return multiOffset; }
            set { multiOffset = value; }
        }
        public bool MultiHat
        {
            get { return multiHat; }
            set { multiHat = value; }
        }
        /// <summary>
        /// FooterVisible and FooterText are independent; text is kept even while the footer is
        /// hidden.
        /// </summary>
        public bool FooterVisible
        {
            get { return footerVisible; }
            set { footerVisible = value; }
        }
        public string FooterText
        {
            get { return footerText; }
            set { footerText = value; }
        }
        public Color PaperColor
        {
            get { return paperColor; }
            set { paperColor = value; }
        }
        public bool DrawPaperColor
        {
            get { return drawPaperColor; }
            set { drawPaperColor = value; }
        }
        /// <summary>
        /// Assigning replaces the Margins object, and the caller's object is then shared; CopyFrom
        /// and ReadXml later write into whichever object is held.
        /// </summary>
        public Margins PaperMargins
        {
            get { return paperMargins; }
            set { paperMargins = value; }
        }
        public int GuitarLineHeight
        {
            get { return guitarLineHeight; }
            set { guitarLineHeight = value; }
        }

        /// <summary>
        /// Indexes bShowInfo by the enum's value; passing Last or a cast value of 5 or more throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void SetSongViewFilter(eShowFilters filter, bool bShow)
        {
            bShowInfo[(int)filter] = bShow;
        }

        /// <summary>
        /// Same indexing rule as SetSongViewFilter; a new instance returns true for each filter
        /// until something changes it.
        /// </summary>
        public bool GetSongViewFilter(eShowFilters filter)
        {
            return bShowInfo[(int)filter];
        }

        /// <summary>
        /// Maps the four style combinations this class stores to text. The match is on the exact
        /// flag value, so Bold with Underline has no case of its own.
        /// </summary>
        public string GetFontStyle(FontStyle fontStyle)
        {
            switch (fontStyle)
            {
                case FontStyle.Regular:
                    return "Regular";
                case FontStyle.Italic:
                    return "Italic";
                case FontStyle.Bold:
                    return "Bold";
                // Bold and Italic together match only as the combined value, giving "Bold Italic".
                case FontStyle.Bold | FontStyle.Italic:
                    return "Bold Italic";
                default:
                    // Any other combination, for example Bold with Underline, becomes "?", which
                    // GetFontStyle(string) later turns into Regular.
                    return "?";
            }
        }

        /// <summary>
        /// Converts the stored text back to a FontStyle and never fails: any unknown text gives
        /// Regular.
        /// </summary>
        public FontStyle GetFontStyle(string fontStyle)
        {
            // The match is exact and case-sensitive, so "bold" or "Bold italic" falls to the
            // default.
            switch (fontStyle)
            {
                case "Regular":
                    return FontStyle.Regular;
                case "Italic":
                    return FontStyle.Italic;
                case "Bold":
                    return FontStyle.Bold;
                case "Bold Italic":
                    return FontStyle.Bold | FontStyle.Italic;
                default:
                    // Unknown text, including "?" and null, becomes Regular.
                    return FontStyle.Regular;
            }
        }
    }
}
