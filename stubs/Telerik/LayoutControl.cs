// Stand-in for Telerik UI for WinForms (not to be had here): RadLayoutControl and its items. Top-level groups are
// stacked from top to bottom with splitters between them; each group has a header that expands or collapses it and
// lays out the controls of its items. SaveLayout/LoadLayout keep the group heights and expanded states in the
// stand-in's own XML.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace Telerik.WinControls.UI
{
    /// <summary>Item placing one control (AssociatedControl); Bounds is its designed place within its group.</summary>
    public class LayoutControlItem : LightVisualElement
    {
        private Control m_associatedControl;

        internal RadLayoutControl Owner { get; set; }

        public Control AssociatedControl
        {
            get { return m_associatedControl; }
            set
            {
                m_associatedControl = value;
                Owner?.PerformLayout();
            }
        }
    }

    /// <summary>Group of items under a header; collapsed, only the header shows.</summary>
    public class LayoutControlGroupItem : LayoutControlItem
    {
        private readonly RadItemCollection m_items = new RadItemCollection();
        private bool m_expanded = true;

        public LayoutControlGroupItem()
        {
            m_items.CollectionChanged += (s, e) => Owner?.OnItemsChanged();
        }

        public RadItemCollection Items => m_items;

        public bool IsExpanded
        {
            get { return m_expanded; }
            set
            {
                if (m_expanded != value)
                {
                    m_expanded = value;
                    Owner?.OnItemsChanged();
                }
            }
        }
    }

    /// <summary>Splitter between two groups; dragging it moves height from one to the other.</summary>
    public class LayoutControlSplitterItem : LightVisualElement
    {
    }

    /// <summary>Lays out its items' controls; see the file header.</summary>
    public class RadLayoutControl : Control, ISupportInitialize
    {
        private const int HeaderHeight = 28;
        private const int SplitterSize = 4;
        private const int ContentMargin = 4;

        private readonly RadControlCore m_core;
        private readonly RadItemCollection m_items = new RadItemCollection();
        private readonly Dictionary<RadItem, Rectangle> m_placed = new Dictionary<RadItem, Rectangle>();
        private LayoutControlSplitterItem m_dragSplitter;
        private int m_dragY;
        private bool m_initializing;

        public RadLayoutControl()
        {
            m_core = new RadControlCore(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            m_items.CollectionChanged += (s, e) => OnItemsChanged();
        }

        public RootRadElement RootElement => m_core.RootElement;
        public RadItemCollection Items => m_items;
        /// <summary>
        /// Setting ThemeName only stores the name and nothing is drawn differently, whereas Telerik
        /// applies the named theme to the control.
        /// </summary>
        public string ThemeName { get; set; }

        public RadElement GetChildAt(int index)
        {
            return m_core.RootElement.GetChildAt(index);
        }

        public virtual void BeginInit()
        {
            m_initializing = true;
        }

        public virtual void EndInit()
        {
            m_initializing = false;
            OnItemsChanged();
        }

        /// <summary>Writes the group heights and expanded states.</summary>
        public void SaveLayout(XmlWriter writer)
        {
            writer.WriteStartElement("RadLayoutControl");
            foreach (LayoutControlItem item in AllItems().OfType<LayoutControlItem>())
            {
                writer.WriteStartElement("Item");
                writer.WriteAttributeString("Name", item.Name ?? string.Empty);
                Rectangle b = item.Bounds;
                writer.WriteAttributeString("Bounds", string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", b.X, b.Y, b.Width, b.Height));
                LayoutControlGroupItem group = item as LayoutControlGroupItem;
                if (group != null)
                {
                    writer.WriteAttributeString("IsExpanded", group.IsExpanded ? "true" : "false");
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.Flush();
        }

        /// <summary>Reads what SaveLayout wrote; anything else throws.</summary>
        public void LoadLayout(XmlReader reader)
        {
            reader.MoveToContent();
            if (reader.NodeType != XmlNodeType.Element || reader.Name != "RadLayoutControl")
            {
                throw new XmlException("Not a layout written by RadLayoutControl.SaveLayout.");
            }
            Dictionary<string, LayoutControlItem> byName = new Dictionary<string, LayoutControlItem>();
            foreach (LayoutControlItem item in AllItems().OfType<LayoutControlItem>())
            {
                if (!string.IsNullOrEmpty(item.Name))
                {
                    byName[item.Name] = item;
                }
            }
            while (reader.Read())
            {
                if (reader.NodeType != XmlNodeType.Element || reader.Name != "Item")
                {
                    continue;
                }
                LayoutControlItem target;
                if (!byName.TryGetValue(reader.GetAttribute("Name") ?? string.Empty, out target))
                {
                    continue;
                }
                string[] parts = (reader.GetAttribute("Bounds") ?? string.Empty).Split(',');
                if (parts.Length == 4)
                {
                    int[] v = parts.Select(p => int.Parse(p, CultureInfo.InvariantCulture)).ToArray();
                    target.Bounds = new Rectangle(v[0], v[1], v[2], v[3]);
                }
                LayoutControlGroupItem group = target as LayoutControlGroupItem;
                string expanded = reader.GetAttribute("IsExpanded");
                if (group != null && expanded != null)
                {
                    group.IsExpanded = expanded == "true";
                }
            }
            OnItemsChanged();
        }

        internal void OnItemsChanged()
        {
            foreach (RadItem item in AllItems())
            {
                LayoutControlItem li = item as LayoutControlItem;
                if (li != null)
                {
                    li.Owner = this;
                }
            }
            if (!m_initializing)
            {
                PerformLayout();
                Invalidate();
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (m_initializing)
            {
                return;
            }
            m_placed.Clear();
            List<RadItem> top = m_items.OrderBy(i => i.Bounds.Y).ToList();

            // Collapsed groups and splitters have fixed heights; the rest share what is left by their designed heights.
            int fixedHeight = 0;
            int weights = 0;
            foreach (RadItem item in top)
            {
                int h = FixedHeight(item);
                if (h >= 0)
                {
                    fixedHeight += h;
                }
                else
                {
                    weights += Weight(item);
                }
            }
            int free = Math.Max(0, ClientSize.Height - fixedHeight);
            int y = 0;
            int given = 0;
            int seen = 0;
            foreach (RadItem item in top)
            {
                int h = FixedHeight(item);
                if (h < 0)
                {
                    seen += Weight(item);
                    int share = weights > 0 ? (int)((long)free * seen / weights) : 0;
                    h = share - given;
                    given = share;
                }
                Rectangle rect = new Rectangle(0, y, ClientSize.Width, h);
                m_placed[item] = rect;
                Place(item, rect);
                y += h;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (KeyValuePair<RadItem, Rectangle> pair in m_placed)
            {
                LayoutControlGroupItem group = pair.Key as LayoutControlGroupItem;
                if (group != null)
                {
                    PaintHeader(e.Graphics, group, new Rectangle(pair.Value.X, pair.Value.Y, pair.Value.Width, HeaderHeight));
                }
                else if (pair.Key is LayoutControlSplitterItem)
                {
                    using (SolidBrush brush = new SolidBrush(RadCollapsiblePanel.HeaderColor(BackColor)))
                    {
                        e.Graphics.FillRectangle(brush, pair.Value);
                    }
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            foreach (KeyValuePair<RadItem, Rectangle> pair in m_placed)
            {
                if (!pair.Value.Contains(e.Location))
                {
                    continue;
                }
                LayoutControlGroupItem group = pair.Key as LayoutControlGroupItem;
                if (group != null && e.Y < pair.Value.Y + HeaderHeight)
                {
                    group.IsExpanded = !group.IsExpanded;
                    return;
                }
                LayoutControlSplitterItem splitter = pair.Key as LayoutControlSplitterItem;
                if (splitter != null)
                {
                    m_dragSplitter = splitter;
                    m_dragY = e.Y;
                    Capture = true;
                    return;
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_dragSplitter != null)
            {
                int delta = e.Y - m_dragY;
                if (delta != 0 && MoveSplitter(m_dragSplitter, delta))
                {
                    m_dragY = e.Y;
                }
                return;
            }
            bool overSplitter = m_placed.Any(p => p.Key is LayoutControlSplitterItem && p.Value.Contains(e.Location));
            Cursor = overSplitter ? Cursors.HSplit : Cursors.Default;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            m_dragSplitter = null;
            Capture = false;
        }

        /// <summary>Moves the splitter by delta pixels, taking height from the expanded group on one side.</summary>
        private bool MoveSplitter(LayoutControlSplitterItem splitter, int delta)
        {
            List<RadItem> top = m_items.OrderBy(i => i.Bounds.Y).ToList();
            int index = top.IndexOf(splitter);
            LayoutControlItem above = top.Take(index).Reverse().OfType<LayoutControlItem>().FirstOrDefault(i => FixedHeight(i) < 0);
            LayoutControlItem below = top.Skip(index + 1).OfType<LayoutControlItem>().FirstOrDefault(i => FixedHeight(i) < 0);
            if (above == null || below == null)
            {
                return false;
            }
            Rectangle a = m_placed[above];
            Rectangle b = m_placed[below];
            int newA = a.Height + delta;
            int newB = b.Height - delta;
            if (newA < HeaderHeight + 10 || newB < HeaderHeight + 10)
            {
                return false;
            }
            // Weights become the new pixel heights of the two groups, scaled to the other groups' weights.
            double scale = (double)Math.Max(1, above.Bounds.Height + below.Bounds.Height) / Math.Max(1, a.Height + b.Height);
            above.Bounds = new Rectangle(above.Bounds.X, above.Bounds.Y, above.Bounds.Width, Math.Max(1, (int)(newA * scale)));
            below.Bounds = new Rectangle(below.Bounds.X, below.Bounds.Y, below.Bounds.Width, Math.Max(1, (int)(newB * scale)));
            PerformLayout();
            Invalidate();
            return true;
        }

        /// <summary>
        /// Share of the free height: the designed height, but a group designed collapsed (no taller than its header)
        /// weighs as much as the tallest item once expanded, so its table shows.
        /// </summary>
        private int Weight(RadItem item)
        {
            if (item is LayoutControlGroupItem && item.Bounds.Height <= HeaderHeight)
            {
                return Math.Max(1, m_items.Max(i => i.Bounds.Height));
            }
            return Math.Max(1, item.Bounds.Height);
        }

        /// <summary>Height of an item that does not stretch, or -1.</summary>
        private static int FixedHeight(RadItem item)
        {
            if (item is LayoutControlSplitterItem)
            {
                return SplitterSize;
            }
            LayoutControlGroupItem group = item as LayoutControlGroupItem;
            if (group != null && !group.IsExpanded)
            {
                return HeaderHeight;
            }
            if (item.MaxSize.Height > 0)
            {
                return item.MaxSize.Height;
            }
            return -1;
        }

        private void Place(RadItem item, Rectangle rect)
        {
            LayoutControlGroupItem group = item as LayoutControlGroupItem;
            if (group != null)
            {
                Rectangle content = new Rectangle(rect.X + ContentMargin, rect.Y + HeaderHeight,
                    Math.Max(0, rect.Width - 2 * ContentMargin), Math.Max(0, rect.Height - HeaderHeight - ContentMargin));
                PlaceChildren(group, content, group.IsExpanded);
                return;
            }
            LayoutControlItem li = item as LayoutControlItem;
            if (li != null && li.AssociatedControl != null)
            {
                // The control fills the item's whole rectangle and the item's own text is never
                // drawn, while Telerik's LayoutControlItem can show that text as a label beside
                // the control.
                li.AssociatedControl.Bounds = rect;
                li.AssociatedControl.Visible = li.Visibility == ElementVisibility.Visible;
            }
        }

        private void PlaceChildren(LayoutControlGroupItem group, Rectangle content, bool visible)
        {
            List<RadItem> children = group.Items.OrderBy(i => i.Bounds.Y).ToList();
            int fixedHeight = 0;
            int weights = 0;
            foreach (RadItem child in children)
            {
                int h = FixedHeight(child);
                if (h >= 0)
                {
                    fixedHeight += h;
                }
                else
                {
                    weights += Math.Max(1, child.Bounds.Height);
                }
            }
            int free = Math.Max(0, content.Height - fixedHeight);
            int y = content.Y;
            int given = 0;
            int seen = 0;
            foreach (RadItem child in children)
            {
                int h = FixedHeight(child);
                if (h < 0)
                {
                    seen += Math.Max(1, child.Bounds.Height);
                    int share = weights > 0 ? (int)((long)free * seen / weights) : 0;
                    h = share - given;
                    given = share;
                }
                Rectangle rect = new Rectangle(content.X, y, content.Width, h);
                y += h;
                LayoutControlGroupItem inner = child as LayoutControlGroupItem;
                if (inner != null)
                {
                    PlaceChildren(inner, rect, visible && inner.IsExpanded);
                    continue;
                }
                LayoutControlItem li = child as LayoutControlItem;
                if (li != null && li.AssociatedControl != null)
                {
                    li.AssociatedControl.Bounds = rect;
                    li.AssociatedControl.Visible = visible && li.Visibility == ElementVisibility.Visible;
                }
            }
        }

        private void PaintHeader(Graphics g, LayoutControlGroupItem group, Rectangle header)
        {
            using (SolidBrush back = new SolidBrush(RadCollapsiblePanel.HeaderColor(BackColor)))
            {
                g.FillRectangle(back, header);
            }
            ControlPaint.DrawBorder(g, header, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            int cx = header.X + 12;
            int cy = header.Y + header.Height / 2;
            Point[] arrow = group.IsExpanded
                ? new[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 3) }
                : new[] { new Point(cx - 2, cy - 4), new Point(cx - 2, cy + 4), new Point(cx + 3, cy) };
            using (SolidBrush brush = new SolidBrush(ForeColor))
            {
                g.FillPolygon(brush, arrow);
            }
            Rectangle textArea = new Rectangle(header.X + 22, header.Y, Math.Max(0, header.Width - 24), header.Height);
            TextRenderer.DrawText(g, group.Text, group.Font ?? Font, textArea, ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
        }

        private IEnumerable<RadItem> AllItems()
        {
            Stack<RadItem> pending = new Stack<RadItem>(m_items.Reverse());
            while (pending.Count > 0)
            {
                RadItem item = pending.Pop();
                yield return item;
                LayoutControlGroupItem group = item as LayoutControlGroupItem;
                if (group != null)
                {
                    foreach (RadItem child in group.Items.Reverse())
                    {
                        pending.Push(child);
                    }
                }
            }
        }
    }
}
