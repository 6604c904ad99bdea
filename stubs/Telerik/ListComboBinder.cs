// Stand-in for Telerik UI for WinForms (not to be had here): shows a list of RadListDataItems as a drop-down on a strip.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Builds a ToolStripComboBox over a RadListDataItemCollection (images drawn left of the text). The element
    /// owning the list raises PropertyChanged("SelectedIndex") when its index changes; the combo follows it and
    /// reports the user's choice through setIndex.
    /// </summary>
    internal static class ListComboBinder
    {
        public static ToolStripComboBox Create(RadItem element, RadListDataItemCollection items, Func<int> getIndex, Action<int> setIndex)
        {
            ToolStripComboBox combo = new ToolStripComboBox();
            ComboBox box = combo.ComboBox;
            box.DropDownStyle = ComboBoxStyle.DropDownList;
            box.DrawMode = DrawMode.OwnerDrawFixed;
            box.DrawItem += (s, e) => DrawItem(box, e);
            bool updating = false;

            Action fill = () =>
            {
                updating = true;
                box.BeginUpdate();
                box.Items.Clear();
                int width = 60;
                foreach (RadListDataItem item in items)
                {
                    box.Items.Add(item);
                    width = Math.Max(width, TextRenderer.MeasureText(item.Text, box.Font).Width + (item.Image != null ? 24 : 0) + 24);
                }
                box.EndUpdate();
                combo.Size = new Size(width, combo.Height);
                int index = getIndex();
                box.SelectedIndex = index >= -1 && index < box.Items.Count ? index : -1;
                updating = false;
            };
            fill();

            items.CollectionChanged += (s, e) =>
            {
                if (!combo.IsDisposed)
                {
                    fill();
                }
            };
            items.ItemChanged += (s, e) => box.Invalidate();
            element.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == "SelectedIndex" && !combo.IsDisposed)
                {
                    int index = getIndex();
                    if (box.SelectedIndex != index && index < box.Items.Count)
                    {
                        updating = true;
                        box.SelectedIndex = index;
                        updating = false;
                    }
                }
            };
            box.SelectedIndexChanged += (s, e) =>
            {
                if (!updating && box.SelectedIndex != getIndex())
                {
                    setIndex(box.SelectedIndex);
                }
            };
            ElementToolStripBinder.Bind(element, combo);
            return combo;
        }

        private static void DrawItem(ComboBox box, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0 || e.Index >= box.Items.Count)
            {
                return;
            }
            RadListDataItem item = box.Items[e.Index] as RadListDataItem;
            string text = item != null ? item.Text : box.Items[e.Index].ToString();
            Rectangle r = e.Bounds;
            if (item != null && item.Image != null)
            {
                int size = Math.Min(r.Height - 2, 16);
                e.Graphics.DrawImage(item.Image, new Rectangle(r.X + 2, r.Y + (r.Height - size) / 2, size, size));
                r = new Rectangle(r.X + size + 6, r.Y, r.Width - size - 6, r.Height);
            }
            TextRenderer.DrawText(e.Graphics, text, e.Font, r, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            e.DrawFocusRectangle();
        }
    }
}
