/*
 * Describes a sheet tag that carries text formatting: font family, style, size, text colour,
 * background colour and whether the background is drawn. Reset sets all values at once. The values
 * are written to and read back from XML under the tag's own element, compared field by field, and
 * copied by Clone. Type reports eFormat, the value the manager maps back to this class when it
 * loads.
 */
using System;
using System.Drawing;
using System.Xml;

namespace Song.Model
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public class SheetTagFormat : SheetTag
    {
        /// <summary>
        /// Defaults hold until Reset or Load changes them: Courier New, Regular, size 10, black
        /// text on white, with no background drawn.
        /// </summary>
        private string fontFamily = "Courier New";
        private string fontStyle = "Regular";
        private float size = 10;
        private Color color = Color.Black;
        private Color backColor = Color.White;
        private bool drawBackColor = false;
        // --------------------------------

        public string FontFamily {
            get { return fontFamily; }
        }

        public string FontStyle {
            get { return fontStyle; }
        }

        public float Size {
            get { return size; }
        }

        public Color Color {
            get { return color; }
        }

        public Color BackColor {
            get { return backColor; }
        }

        public bool DrawBackColor {
            get { return drawBackColor; }
        }
        // ------------------------------------------

        public SheetTagFormat(string name): base(name) {
        }

        public SheetTagFormat(string name, string fontFamily, string fontStyle, float size, Color color, Color backColor, bool drawBackColor) : base(name) {
            Reset(fontFamily, fontStyle, size, color, backColor, drawBackColor);
        }

        public void Reset(string fontFamily, string fontStyle, float size, Color color, Color backColor, bool drawBackColor) {
            this.fontFamily = fontFamily;
            this.fontStyle = fontStyle;
            this.size = size;
            this.color = color;
            this.backColor = backColor;
            this.drawBackColor = drawBackColor;
        }

        public override void Save(XmlDocument xmlDocument, XmlNode root) {
            base.Save(xmlDocument, root);
            // Moves into the first child of root that has this tag's name, after base.Save has
            // run. The formatting elements go under that child.
            root = root.SelectSingleNode(Name);
            root.AppendChild(xmlDocument.CreateElement("fontFamily")).InnerText = fontFamily;
            root.AppendChild(xmlDocument.CreateElement("fontStyle")).InnerText = fontStyle;
            // Written with the current culture and read back by Single.Parse, which also depends
            // on the culture.
            root.AppendChild(xmlDocument.CreateElement("size")).InnerText = size.ToString();
            XmlNode x;
            // Colours are stored as R, G and B only; alpha is not saved.
            x = root.AppendChild(xmlDocument.CreateElement("color"));
            x.AppendChild(xmlDocument.CreateElement("R")).InnerText = color.R.ToString();
            x.AppendChild(xmlDocument.CreateElement("G")).InnerText = color.G.ToString();
            x.AppendChild(xmlDocument.CreateElement("B")).InnerText = color.B.ToString();
            root.AppendChild(xmlDocument.CreateElement("drawBackColor")).InnerText = drawBackColor.ToString();
            x = root.AppendChild(xmlDocument.CreateElement("backColor"));
            x.AppendChild(xmlDocument.CreateElement("R")).InnerText = backColor.R.ToString();
            x.AppendChild(xmlDocument.CreateElement("G")).InnerText = backColor.G.ToString();
            x.AppendChild(xmlDocument.CreateElement("B")).InnerText = backColor.B.ToString();
        }

        public override void Load(XmlDocument xmlDocument, XmlNode root) {
            XmlNode x = null;
            // Each missing element keeps the current value, so a partial node is laid over the
            // existing values. A present but malformed number makes Parse throw.
            x = root.SelectSingleNode("fontFamily");
            fontFamily = x == null ? fontFamily : x.InnerText;
            x = root.SelectSingleNode("fontStyle");
            fontStyle = x == null ? fontStyle : x.InnerText;
            x = root.SelectSingleNode("size");
            size = x == null ? size : Single.Parse(x.InnerText);
            x = root.SelectSingleNode("color/R");
            int red = x == null ? color.R : Int32.Parse(x.InnerText);
            x = root.SelectSingleNode("color/G");
            int green = x == null ? color.G : Int32.Parse(x.InnerText);
            x = root.SelectSingleNode("color/B");
            int blue = x == null ? color.B : Int32.Parse(x.InnerText);
            // FromArgb with three components gives full opacity and throws ArgumentException if
            // any component lies outside 0 to 255.
            color = Color.FromArgb(red, green, blue);
            x = root.SelectSingleNode("drawBackColor");
            // Unlike the other fields, a missing drawBackColor resets to false instead of keeping
            // the current value.
            drawBackColor = x == null ? false : Boolean.Parse(x.InnerText);
            x = root.SelectSingleNode("backColor/R");
            red = x == null ? backColor.R : Int32.Parse(x.InnerText);
            x = root.SelectSingleNode("backColor/G");
            green = x == null ? backColor.G : Int32.Parse(x.InnerText);
            x = root.SelectSingleNode("backColor/B");
            blue = x == null ? backColor.B : Int32.Parse(x.InnerText);
            backColor = Color.FromArgb(red, green, blue);
        }

        public override bool isEqual(SheetTag sheetTag) {
            bool b = base.isEqual(sheetTag);
            // The cast throws InvalidCastException when the other tag is not a SheetTagFormat.
            SheetTagFormat sheetTagFormat = (SheetTagFormat)sheetTag;
            // Colours are compared by ToArgb, so for example Color.Black and Color.FromArgb(0, 0,
            // 0) count as equal, even though Color's own equality tells them apart.
            return b &&
                fontFamily == sheetTagFormat.fontFamily &&
                fontStyle == sheetTagFormat.fontStyle &&
                size == sheetTagFormat.size &&
                color.ToArgb() == sheetTagFormat.color.ToArgb() &&
                backColor.ToArgb() == sheetTagFormat.backColor.ToArgb() &&
                drawBackColor == sheetTagFormat.drawBackColor;
        }

        public override void Draw(Graphics g, string text) {
        }

        // -------------------------------------------
        public override eType Type() {
            // CreateSheetTag in the manager maps eFormat back to this class.
            return eType.eFormat;
        }
        // -------------------------------------------
        public override SheetTag Clone() {
            // Builds a separate copy. Color is a value type and strings are immutable, so calling
            // Reset on the clone leaves this tag unchanged.
            SheetTagFormat sheetFormat = new SheetTagFormat(Name);
            sheetFormat.Reset(fontFamily, fontStyle, size, color, backColor, drawBackColor);
            return sheetFormat;
        }

    }
}
