// Stand-in for Telerik UI for WinForms (not to be had here): RadPrintDocument, which prints a RadGridView as a
// table (cells as CellFormatting shows them) with a header and a footer line, over as many pages as it needs.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;

namespace Telerik.WinControls.UI
{
    public class RadPrintDocument : PrintDocument
    {
        private int m_nextRow;

        public RadGridView AssociatedObject { get; set; }
        public string MiddleHeader { get; set; }
        public string MiddleFooter { get; set; }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            m_nextRow = 0;
            base.OnBeginPrint(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            RadGridView grid = AssociatedObject;
            Graphics g = e.Graphics;
            Rectangle area = e.MarginBounds;
            using (Font font = new Font(FontFamily.GenericSansSerif, 9f))
            using (Font bold = new Font(FontFamily.GenericSansSerif, 9f, FontStyle.Bold))
            using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center })
            {
                float lineHeight = font.GetHeight(g) + 4;
                g.DrawString(MiddleHeader ?? string.Empty, bold, Brushes.Black, new RectangleF(area.Left, area.Top - lineHeight * 2, area.Width, lineHeight), center);
                g.DrawString(MiddleFooter ?? string.Empty, font, Brushes.Black, new RectangleF(area.Left, area.Bottom + lineHeight, area.Width, lineHeight), center);
                if (grid == null || grid.Columns.Count == 0)
                {
                    e.HasMorePages = false;
                    return;
                }

                int columns = grid.Columns.Count;
                float total = grid.Columns.Sum(c => (float)Math.Max(c.Width, 20));
                float[] widths = grid.Columns.Select(c => Math.Max(c.Width, 20) * area.Width / total).ToArray();
                float y = area.Top;
                float x = area.Left;
                for (int c = 0; c < columns; c++)
                {
                    RectangleF cellRect = new RectangleF(x, y, widths[c], lineHeight);
                    g.FillRectangle(Brushes.Gainsboro, cellRect);
                    g.DrawRectangle(Pens.Gray, cellRect.X, cellRect.Y, cellRect.Width, cellRect.Height);
                    g.DrawString(grid.Columns[c].HeaderText, bold, Brushes.Black, cellRect);
                    x += widths[c];
                }
                y += lineHeight;

                while (m_nextRow < grid.Rows.Count && y + lineHeight <= area.Bottom)
                {
                    x = area.Left;
                    for (int c = 0; c < columns; c++)
                    {
                        RectangleF cellRect = new RectangleF(x, y, widths[c], lineHeight);
                        g.DrawRectangle(Pens.LightGray, cellRect.X, cellRect.Y, cellRect.Width, cellRect.Height);
                        GridDataCellElement element = grid.FormatCell(m_nextRow, c, Color.White);
                        string text = element.Value is Image ? string.Empty : RadGridView.StripMarkup(element.Text);
                        if (element.Value is bool)
                        {
                            text = (bool)element.Value ? "x" : string.Empty;
                        }
                        Color color = element.ForeColor.IsEmpty ? Color.Black : element.ForeColor;
                        using (Brush brush = new SolidBrush(color))
                        using (StringFormat format = new StringFormat { Alignment = ToAlignment(element.TextAlignment), Trimming = StringTrimming.EllipsisCharacter })
                        {
                            g.DrawString(text, element.Font ?? font, brush, cellRect, format);
                        }
                        x += widths[c];
                    }
                    y += lineHeight;
                    m_nextRow++;
                }
                e.HasMorePages = m_nextRow < grid.Rows.Count;
            }
        }

        private static StringAlignment ToAlignment(ContentAlignment a)
        {
            if (a == ContentAlignment.TopRight || a == ContentAlignment.MiddleRight || a == ContentAlignment.BottomRight)
            {
                return StringAlignment.Far;
            }
            if (a == ContentAlignment.TopCenter || a == ContentAlignment.MiddleCenter || a == ContentAlignment.BottomCenter)
            {
                return StringAlignment.Center;
            }
            return StringAlignment.Near;
        }
    }
}
