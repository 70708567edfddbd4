using System.Drawing;
using Song.Model;
using Song.Services;

namespace Solberio.UserControls
{
    /// <summary>
    /// One key of the on-screen keyboard (PanelKeyBoard): its rectangle, its note and whether it
    /// is hovered or selected. The note's name is written near the key's free end.
    /// </summary>
    internal class KeyNote
    {
        public enum eKeyKind
        {
            White,
            Black
        }

        private readonly eKeyKind kind;
        private readonly eNote note;
        private readonly SymbolManager symbolManager;
        private readonly Rectangle rect;
        private readonly PanelKeyBoard.eRotate rotate;

        public KeyNote(eKeyKind kind, eNote note, SymbolManager symbolManager, Rectangle rect, bool mouseOver, bool selected, PanelKeyBoard.eRotate rotate)
        {
            this.kind = kind;
            this.note = note;
            this.symbolManager = symbolManager;
            this.rect = rect;
            this.MouseOver = mouseOver;
            this.Selected = selected;
            this.rotate = rotate;
        }

        public bool MouseOver { get; set; }

        public bool Selected { get; set; }

        /// <summary>
        /// Font of the note's name; null draws the key without it.
        /// </summary>
        public Font Font { get; set; }

        public void Draw(Graphics g)
        {
            Color fill;
            if (Selected)
                fill = Color.CornflowerBlue;
            else if (kind == eKeyKind.White)
                fill = MouseOver ? Color.LightSteelBlue : Color.White;
            else
                fill = MouseOver ? Color.SlateGray : Color.Black;

            using (Brush brush = new SolidBrush(fill))
            {
                g.FillRectangle(brush, rect);
            }
            g.DrawRectangle(Pens.Black, rect);

            if (Font == null)
                return;

            Brush textBrush = (kind == eKeyKind.Black && !Selected) ? Brushes.White : Brushes.Black;
            string name = FNote.NoteName(note, symbolManager);
            SizeF size = g.MeasureString(name, Font);

            // The name sits at the free end of the key: the bottom when upright, the far side
            // when the keyboard lies on its side.
            var state = g.Save();
            switch (rotate)
            {
                case PanelKeyBoard.eRotate.eLeft:
                    g.TranslateTransform(rect.Left + 2, rect.Top + (rect.Height + size.Width) / 2);
                    g.RotateTransform(-90);
                    break;
                case PanelKeyBoard.eRotate.eRight:
                    g.TranslateTransform(rect.Right - 2, rect.Top + (rect.Height - size.Width) / 2);
                    g.RotateTransform(90);
                    break;
                default:
                    g.TranslateTransform(rect.Left + (rect.Width - size.Width) / 2, rect.Bottom - size.Height - 2);
                    break;
            }
            g.DrawString(name, Font, textBrush, 0, 0);
            g.Restore(state);
        }
    }
}
