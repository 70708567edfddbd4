/*
 * Holds a Color picked from a list of swatches and reports changes through ColorChanged. The list
 * holds the Color values themselves, and OnDrawItem paints each one. SelectedColor returns
 * selectedColor, not the list's current item. Items are matched by ARGB value, so an unnamed
 * colour finds the named swatch of the same shade. The updating flag is set around every change
 * FillItems and SelectItem make, so OnSelectedIndexChanged reacts only to other selection changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Solberio.UserControls
{
    /// <summary>
    /// Carries no data, so a handler has to read the new colour from the sender's SelectedColor.
    /// </summary>
    public class ColorChangeArgs : EventArgs
    {
    }

    public delegate void ColorChangedHandler(object sender, ColorChangeArgs e);

    /// <summary>
    /// Drop-down list of colour swatches. Without Extended it offers the 16 basic colours, with
    /// Extended every named web colour. A colour that is not in the list (colours read back from
    /// settings carry no name) is added to the end when it is selected.
    /// </summary>
    public class ColorComboBox : ComboBox
    {
        private static readonly Color[] basicColors =
        {
            Color.Black, Color.White, Color.Gray, Color.Silver, Color.Maroon, Color.Red, Color.Purple, Color.Fuchsia,
            Color.Green, Color.Lime, Color.Olive, Color.Yellow, Color.Navy, Color.Blue, Color.Teal, Color.Aqua
        };

        private bool extended;
        /// <summary>
        /// The colour exactly as it was set or picked, so reading it back gives an equal Color
        /// (Color equality also compares names).
        /// </summary>
        private Color selectedColor = Color.Black;
        /// <summary>
        /// True while FillItems or SelectItem change the list or its selection, so
        /// OnSelectedIndexChanged does not take those changes as a pick.
        /// </summary>
        private bool updating;

        public event ColorChangedHandler ColorChanged;

        public ColorComboBox()
        {
            // Owner drawing hands every entry to OnDrawItem, and the drop-down list style allows
            // only listed entries, never typed text.
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            FillItems();
        }

        [DefaultValue(false)]
        public bool Extended
        {
            get { return this.extended; }
            // Refills the list at once, and the current colour stays selected: it is found again
            // by ARGB or appended.
            set
            {
                this.extended = value;
                FillItems();
            }
        }

        public Color SelectedColor
        {
            get { return this.selectedColor; }
            set
            {
                // Color equality includes the name, so setting Color.Red while an unnamed 255, 0,
                // 0 is held raises ColorChanged even though the same swatch stays selected.
                bool changed = value != this.selectedColor;
                this.selectedColor = value;
                SelectItem(value);
                if (changed)
                    FireColorChanged();
            }
        }

        private void FireColorChanged()
        {
            if (ColorChanged != null)
                ColorChanged(this, new ColorChangeArgs());
        }

        private void FillItems()
        {
            this.updating = true;
            // Clearing drops the selection, and the updating flag keeps that from counting as a
            // pick.
            Items.Clear();
            if (this.extended)
            {
                foreach (KnownColor known in Enum.GetValues(typeof(KnownColor)))
                {
                    Color color = Color.FromKnownColor(known);
                    // System colours and colours with any transparency, such as Transparent, are
                    // left out.
                    if (!color.IsSystemColor && color.A == 255)
                        Items.Add(color);
                }
            }
            else
            {
                foreach (Color color in basicColors)
                    Items.Add(color);
            }
            this.updating = false;
            SelectItem(this.selectedColor);
        }

        private void SelectItem(Color color)
        {
            // The first item with the same ARGB value wins. In the extended list some names share
            // one value, so the earlier of them is selected.
            int index = -1;
            for (int i = 0; i < Items.Count; i++)
            {
                if (((Color)Items[i]).ToArgb() == color.ToArgb())
                {
                    index = i;
                    break;
                }
            }
            // Guarded so the selection handler does not replace selectedColor with the matched
            // named item. This keeps SelectedColor equal to what was set.
            this.updating = true;
            if (index < 0)
                index = Items.Add(color);
            SelectedIndex = index;
            this.updating = false;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (this.updating || SelectedIndex < 0)
                return;
            Color picked = (Color)Items[SelectedIndex];
            // Choosing a swatch of the shade already held raises no event.
            if (picked.ToArgb() == this.selectedColor.ToArgb())
                return;
            this.selectedColor = picked;
            FireColorChanged();
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            // Index is -1 when the closed box shows no selection, and then only the background and
            // focus are drawn.
            if (e.Index >= 0)
            {
                Color color = (Color)Items[e.Index];
                Rectangle swatch = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, 22, e.Bounds.Height - 5);
                using (SolidBrush brush = new SolidBrush(color))
                    e.Graphics.FillRectangle(brush, swatch);
                e.Graphics.DrawRectangle(Pens.Black, swatch);
                string name = color.IsNamedColor ? color.Name : string.Format("{0}, {1}, {2}", color.R, color.G, color.B);
                TextRenderer.DrawText(e.Graphics, name, e.Font, new Point(swatch.Right + 4, e.Bounds.Y + 1), e.ForeColor);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
