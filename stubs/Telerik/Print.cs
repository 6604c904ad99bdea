// Stand-in for Telerik UI for WinForms (not to be had here): RadPrintDocument, which prints a RadGridView as a
// table (cells as CellFormatting shows them) with a header and a footer line, over as many pages as it needs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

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
            e.HasMorePages = DrawPage(e.Graphics, e.MarginBounds);
        }

        /// <summary>Draws every page on a bitmap (letter size, 100 pixels an inch) for the preview.</summary>
        internal List<Image> RenderPages()
        {
            List<Image> pages = new List<Image>();
            m_nextRow = 0;
            bool more = true;
            while (more && pages.Count < 500)
            {
                Bitmap page = new Bitmap(850, 1100);
                using (Graphics g = Graphics.FromImage(page))
                {
                    g.Clear(Color.White);
                    more = DrawPage(g, new Rectangle(75, 100, 700, 900));
                }
                pages.Add(page);
            }
            return pages;
        }

        /// <summary>Draws the next page: header, the table rows that fit, footer. Returns true when rows are left.</summary>
        private bool DrawPage(Graphics g, Rectangle area)
        {
            RadGridView grid = AssociatedObject;
            using (Font font = new Font(FontFamily.GenericSansSerif, 9f))
            using (Font bold = new Font(FontFamily.GenericSansSerif, 9f, FontStyle.Bold))
            using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center })
            {
                float lineHeight = font.GetHeight(g) + 4;
                // The stub draws MiddleHeader and MiddleFooter exactly as written on every page,
                // whereas Telerik's print document replaces placeholders such as [Page #] in them.
                g.DrawString(MiddleHeader ?? string.Empty, bold, Brushes.Black, new RectangleF(area.Left, area.Top - lineHeight * 2, area.Width, lineHeight), center);
                g.DrawString(MiddleFooter ?? string.Empty, font, Brushes.Black, new RectangleF(area.Left, area.Bottom + lineHeight, area.Width, lineHeight), center);
                if (grid == null || grid.Columns.Count == 0)
                {
                    return false;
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
                return m_nextRow < grid.Rows.Count;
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

    /// <summary>Shows the pages of a RadPrintDocument (drawn here, so no printer is needed) with a Print button.</summary>
    internal sealed class PrintPreviewForm : Form
    {
        public PrintPreviewForm(RadPrintDocument document)
        {
            Text = "Print Preview - " + document.DocumentName;
            Size = new Size(920, 760);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;

            FlowLayoutPanel pages = new FlowLayoutPanel();
            pages.Dock = DockStyle.Fill;
            pages.AutoScroll = true;
            pages.FlowDirection = FlowDirection.TopDown;
            pages.WrapContents = false;
            pages.BackColor = Color.DarkGray;
            foreach (Image page in document.RenderPages())
            {
                PictureBox box = new PictureBox();
                box.Image = page;
                box.Size = page.Size;
                box.Margin = new Padding(12);
                pages.Controls.Add(box);
            }

            ToolStrip tools = new ToolStrip();
            tools.Items.Add("Print...", null, (s, e) =>
            {
                try
                {
                    using (PrintDialog dialog = new PrintDialog())
                    {
                        dialog.Document = document;
                        if (dialog.ShowDialog(this) == DialogResult.OK)
                        {
                            document.Print();
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, "Print", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            });
            tools.Items.Add("Close", null, (s, e) => Close());

            Controls.Add(pages);
            Controls.Add(tools);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (PictureBox box in Controls.OfType<FlowLayoutPanel>().SelectMany(p => p.Controls.OfType<PictureBox>()))
                {
                    box.Image.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
