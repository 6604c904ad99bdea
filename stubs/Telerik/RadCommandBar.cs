// Stand-in for Telerik UI for WinForms (not to be had here): the command bar and its elements.
// Rows are stacked vertically; each strip is a ToolStrip; a right click lists the strips to show or hide.
// SaveLayout/LoadLayout write and read the stand-in's own XML (row order, strip order and visibility).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    /// <summary>Base of the items placed on a command bar strip.</summary>
    public partial class RadCommandBarBaseItem : LightVisualElement
    {
        public bool VisibleInOverflowMenu { get; set; } = true;
        public bool VisibleInStrip { get; set; } = true;
    }

    public partial class CommandBarButton : RadCommandBarBaseItem
    {
    }

    public partial class CommandBarSeparator : RadCommandBarBaseItem
    {
        internal override ToolStripItem CreateToolStripItem()
        {
            ToolStripSeparator separator = new ToolStripSeparator();
            ElementToolStripBinder.Bind(this, separator);
            return separator;
        }
    }

    /// <summary>Button with a drop-down menu of its Items; Click is raised when the button is pressed.</summary>
    public partial class CommandBarDropDownButton : RadCommandBarBaseItem
    {
        public CommandBarDropDownButton()
        {
            Items = new RadItemOwnerCollection(this);
            Items.CollectionChanged += (s, e) => FillDropDown(RenderedItem as ToolStripDropDownItem);
        }

        public RadItemOwnerCollection Items { get; private set; }

        internal override ToolStripItem CreateToolStripItem()
        {
            ToolStripDropDownButton button = new ToolStripDropDownButton();
            ElementToolStripBinder.Bind(this, button);
            FillDropDown(button);
            return button;
        }

        private void FillDropDown(ToolStripDropDownItem button)
        {
            if (button == null || button.IsDisposed)
            {
                return;
            }
            ElementToolStripBinder.Fill(button.DropDownItems, Items);
        }
    }

    /// <summary>Drop-down list on a command bar strip. Child [0] is its RadDropDownListElement.</summary>
    public partial class CommandBarDropDownList : RadCommandBarBaseItem
    {
        private int m_selectedIndex = -1;

        public event Telerik.WinControls.UI.Data.PositionChangedEventHandler SelectedIndexChanged;

        public CommandBarDropDownList()
        {
            DropDownListElement = AddChild(new RadDropDownListElement());
            Items = new RadListDataItemCollection();
            Items.ItemSelected += (s, item) => SelectedIndex = Items.IndexOf(item);
            Items.CollectionChanged += (s, e) =>
            {
                if (m_selectedIndex >= Items.Count)
                {
                    SelectedIndex = Items.Count - 1;
                }
            };
        }

        public RadDropDownListElement DropDownListElement { get; private set; }
        public RadListDataItemCollection Items { get; private set; }

        public int SelectedIndex
        {
            get { return m_selectedIndex; }
            set
            {
                if (value < -1 || value >= Items.Count)
                {
                    throw new ArgumentOutOfRangeException(nameof(value));
                }
                if (m_selectedIndex != value)
                {
                    m_selectedIndex = value;
                    for (int i = 0; i < Items.Count; i++)
                    {
                        Items[i].SetSelectedSilently(i == value);
                    }
                    OnPropertyChanged(nameof(SelectedIndex));
                    SelectedIndexChanged?.Invoke(this, new Telerik.WinControls.UI.Data.PositionChangedEventArgs(value));
                }
            }
        }

        public RadListDataItem SelectedItem => m_selectedIndex >= 0 ? Items[m_selectedIndex] : null;

        // cosmetic (the list is always a pick list)
        public RadDropDownStyle DropDownStyle { get; set; }
        public bool AutoSizeItems { get; set; }
        public RadEasingType DropDownAnimationEasing { get; set; }
        public bool DropDownAnimationEnabled { get; set; }
        public int MaxDropDownItems { get; set; }

        internal override ToolStripItem CreateToolStripItem()
        {
            ToolStripComboBox combo = ListComboBinder.Create(this, Items, () => SelectedIndex, i => SelectedIndex = i);
            // Mono's combo box steps its selection in a wheel handler of its own (ignoring Handled); the wheel is the code's.
            combo.ComboBox.MouseWheel -= (MouseEventHandler)Delegate.CreateDelegate(typeof(MouseEventHandler), combo.ComboBox, "OnMouseWheelCB", false, false);
            combo.ComboBox.MouseWheel += (s, e) =>
            {
                HandledMouseEventArgs handled = e as HandledMouseEventArgs;
                if (handled != null)
                {
                    handled.Handled = true;
                }
                RaiseMouseWheel(handled ?? new HandledMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta, true));
            };
            return combo;
        }
    }

    public partial class RadCommandBarGrip : LightVisualElement
    {
    }

    public partial class RadCommandBarOverflowButton : LightVisualElement
    {
    }

    /// <summary>Elements owned by an element: each added one gets it as its parent; changes are reported.</summary>
    public class ElementCollection<T> : Collection<T> where T : RadElement
    {
        private readonly RadElement m_owner;

        internal event EventHandler CollectionChanged;

        internal ElementCollection(RadElement owner)
        {
            m_owner = owner;
        }

        public void AddRange(params T[] items)
        {
            foreach (T item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            item.Parent = m_owner;
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            item.Parent = m_owner;
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class RadCommandBarBaseItemCollection : ElementCollection<RadCommandBarBaseItem>
    {
        internal RadCommandBarBaseItemCollection(RadElement owner)
            : base(owner)
        {
        }
    }

    /// <summary>A strip of items. Children: [0] grip, [1] item panel, [2] overflow button.</summary>
    public partial class CommandBarStripElement : RadItem
    {
        private bool m_visibleInCommandBar = true;

        public event EventHandler VisibleInCommandBarChanged;

        public CommandBarStripElement()
        {
            Grip = AddChild(new RadCommandBarGrip());
            RadElement panel = AddChild(new RadElement());
            OverflowButton = AddChild(new RadCommandBarOverflowButton());
            Items = new RadCommandBarBaseItemCollection(panel);
            Items.CollectionChanged += (s, e) => OnPropertyChanged(nameof(Items));
        }

        public RadCommandBarGrip Grip { get; private set; }
        public RadCommandBarOverflowButton OverflowButton { get; private set; }
        public RadCommandBarBaseItemCollection Items { get; private set; }

        /// <summary>Whether the user keeps this strip on the bar (the bar's right-click menu).</summary>
        public bool VisibleInCommandBar
        {
            get { return m_visibleInCommandBar; }
            set
            {
                if (m_visibleInCommandBar != value)
                {
                    m_visibleInCommandBar = value;
                    OnPropertyChanged(nameof(VisibleInCommandBar));
                    VisibleInCommandBarChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        // cosmetic
        public bool EnableFloating { get; set; } = true;
        public bool EnableDragging { get; set; } = true;
    }

    public class CommandBarStripElementCollection : ElementCollection<CommandBarStripElement>
    {
        internal CommandBarStripElementCollection(RadElement owner)
            : base(owner)
        {
        }
    }

    /// <summary>A row of strips.</summary>
    public partial class CommandBarRowElement : RadItem
    {
        public CommandBarRowElement()
        {
            Strips = new CommandBarStripElementCollection(this);
            Strips.CollectionChanged += (s, e) => OnPropertyChanged(nameof(Strips));
        }

        public CommandBarStripElementCollection Strips { get; private set; }
    }

    public class CommandBarRowElementCollection : ElementCollection<CommandBarRowElement>
    {
        internal CommandBarRowElementCollection(RadElement owner)
            : base(owner)
        {
        }
    }

    /// <summary>Root element of a command bar: its rows and the layout persistence.</summary>
    public partial class RadCommandBarElement : RadItem
    {
        private const string LayoutRoot = "CommandBarLayout";

        public RadCommandBarElement()
        {
            Rows = new CommandBarRowElementCollection(this);
        }

        public CommandBarRowElementCollection Rows { get; private set; }

        internal event EventHandler LayoutLoaded;

        /// <summary>Writes rows, their strips (by name, in order) and each strip's VisibleInCommandBar.</summary>
        public void SaveLayout(XmlWriter writer)
        {
            writer.WriteStartDocument();
            writer.WriteStartElement(LayoutRoot);
            foreach (CommandBarRowElement row in Rows)
            {
                writer.WriteStartElement("Row");
                writer.WriteAttributeString("Name", row.Name ?? string.Empty);
                foreach (CommandBarStripElement strip in row.Strips)
                {
                    writer.WriteStartElement("Strip");
                    writer.WriteAttributeString("Name", strip.Name ?? string.Empty);
                    writer.WriteAttributeString("VisibleInCommandBar", strip.VisibleInCommandBar ? "true" : "false");
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Flush();
        }

        /// <summary>Restores a layout written by SaveLayout; strips are matched by name. Other XML throws.</summary>
        public void LoadLayout(XmlReader reader)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(reader);
            if (doc.DocumentElement == null || doc.DocumentElement.Name != LayoutRoot)
            {
                throw new XmlException("Not a command bar layout.");
            }
            Dictionary<string, CommandBarStripElement> strips = new Dictionary<string, CommandBarStripElement>();
            foreach (CommandBarRowElement row in Rows)
            {
                foreach (CommandBarStripElement strip in row.Strips)
                {
                    if (!string.IsNullOrEmpty(strip.Name))
                    {
                        strips[strip.Name] = strip;
                    }
                }
            }
            XmlNodeList rowNodes = doc.DocumentElement.SelectNodes("Row");
            for (int i = 0; i < rowNodes.Count && i < Rows.Count; i++)
            {
                int position = 0;
                foreach (XmlElement stripNode in rowNodes[i].SelectNodes("Strip"))
                {
                    CommandBarStripElement strip;
                    if (!strips.TryGetValue(stripNode.GetAttribute("Name"), out strip))
                    {
                        continue;
                    }
                    foreach (CommandBarRowElement row in Rows)
                    {
                        row.Strips.Remove(strip);
                    }
                    Rows[i].Strips.Insert(Math.Min(position, Rows[i].Strips.Count), strip);
                    position++;
                    strip.VisibleInCommandBar = stripNode.GetAttribute("VisibleInCommandBar") != "false";
                }
            }
            LayoutLoaded?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>The command bar control.</summary>
    public partial class RadCommandBar : RadControl
    {
        private readonly RadCommandBarElement m_element;
        private readonly List<Control> m_rowPanels = new List<Control>();
        private bool m_rebuildPending;
        private bool m_built;

        /// <summary>Strips never float in the stand-in, so this is never raised.</summary>
        public event CancelEventHandler FloatingStripCreating;

        public RadCommandBar()
        {
            m_element = new RadCommandBarElement();
            RootElement.AddChild(m_element);
            m_element.Rows.CollectionChanged += (s, e) => RequestRebuild();
            m_element.LayoutLoaded += (s, e) => Rebuild();
            Dock = DockStyle.Top;
            Height = 30;
        }

        public RadCommandBarElement CommandBarElement => m_element;
        public CommandBarRowElementCollection Rows => m_element.Rows;

        public override void EndInit()
        {
            Rebuild();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Rebuild();
        }

        private void RequestRebuild()
        {
            if (m_built && IsHandleCreated && !m_rebuildPending)
            {
                m_rebuildPending = true;
                BeginInvoke(new Action(Rebuild));
            }
        }

        private void Rebuild()
        {
            m_rebuildPending = false;
            m_built = true;
            SuspendLayout();
            List<Control> oldPanels = new List<Control>(m_rowPanels);
            m_rowPanels.Clear();
            foreach (CommandBarRowElement row in m_element.Rows)
            {
                CommandBarRowElement theRow = row;
                FlowLayoutPanel panel = new FlowLayoutPanel();
                panel.WrapContents = true;
                panel.Dock = DockStyle.Top;
                panel.Margin = Padding.Empty;
                panel.Tag = row;
                panel.MouseUp += ChildMouseUp;
                panel.DoubleClick += (s, e) => OnDoubleClick(e);
                foreach (CommandBarStripElement strip in row.Strips)
                {
                    panel.Controls.Add(CreateStrip(strip));
                }
                row.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == nameof(RadElement.Visibility))
                    {
                        UpdateHeights();
                    }
                    else if (e.PropertyName == nameof(CommandBarRowElement.Strips))
                    {
                        RequestRebuild();
                    }
                };
                m_rowPanels.Add(panel);
            }
            // The new strips took over the items that are still shown; the rest goes with the old rows.
            foreach (Control panel in oldPanels)
            {
                Controls.Remove(panel);
                panel.Dispose();
            }
            // Docked Top controls stack in reverse order of addition.
            for (int i = m_rowPanels.Count - 1; i >= 0; i--)
            {
                Controls.Add(m_rowPanels[i]);
            }
            ResumeLayout();
            UpdateHeights();
        }

        private Control CreateStrip(CommandBarStripElement strip)
        {
            ToolStrip toolStrip = new ToolStrip();
            toolStrip.Dock = DockStyle.None;
            toolStrip.AutoSize = true;
            // Items never move to an overflow menu here: each strip grows to show all its items,
            // and strips that do not fit wrap onto another line of their row panel. Telerik's
            // strip instead moves items that do not fit behind its overflow button.
            toolStrip.CanOverflow = false;
            toolStrip.Margin = new Padding(0, 0, 4, 0);
            toolStrip.Tag = strip;
            toolStrip.MouseUp += ChildMouseUp;
            toolStrip.Layout += (s, e) => ElementToolStripBinder.SyncBounds(toolStrip);
            toolStrip.DoubleClick += (s, e) => OnDoubleClick(e);
            ElementToolStripBinder.Fill(toolStrip.Items, strip.Items);
            toolStrip.Visible = IsShown(strip);
            strip.PropertyChanged += (s, e) =>
            {
                if (toolStrip.IsDisposed)
                {
                    return;
                }
                if (e.PropertyName == nameof(RadElement.Visibility) || e.PropertyName == nameof(CommandBarStripElement.VisibleInCommandBar))
                {
                    toolStrip.Visible = IsShown(strip);
                    UpdateHeights();
                }
                else if (e.PropertyName == nameof(CommandBarStripElement.Items))
                {
                    RequestRebuild();
                }
            };
            return toolStrip;
        }

        private static bool IsShown(CommandBarStripElement strip)
        {
            return strip.VisibleInCommandBar && strip.Visibility == ElementVisibility.Visible;
        }

        /// <summary>Sizes each row to its strips and the bar to its rows.</summary>
        private void UpdateHeights()
        {
            int total = 0;
            foreach (Control panel in m_rowPanels)
            {
                CommandBarRowElement row = (CommandBarRowElement)panel.Tag;
                bool anyStrip = false;
                int height = 0;
                foreach (Control c in panel.Controls)
                {
                    if (IsShown((CommandBarStripElement)c.Tag))
                    {
                        anyStrip = true;
                        height = Math.Max(height, c.PreferredSize.Height + c.Margin.Vertical);
                    }
                }
                bool visible = row.Visibility == ElementVisibility.Visible && anyStrip;
                if (visible)
                {
                    Size preferred = panel.GetPreferredSize(new Size(Math.Max(Width, 1), 0));
                    height = Math.Max(Math.Max(height, preferred.Height), row.MinSize.Height);
                    panel.Height = height;
                    total += height;
                }
                panel.Visible = visible;
            }
            Height = Math.Max(total, 4);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (m_built && !m_inUpdate)
            {
                m_inUpdate = true;
                UpdateHeights();
                m_inUpdate = false;
            }
        }

        private bool m_inUpdate;

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            ChildMouseUp(this, e);
        }

        private void ChildMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ShowStripMenu((Control)sender, e.Location);
            }
        }

        /// <summary>Right-click menu: one checked entry per strip, toggling VisibleInCommandBar.</summary>
        private void ShowStripMenu(Control control, Point location)
        {
            if (m_stripMenu == null)
            {
                m_stripMenu = new ContextMenuStrip();
            }
            m_stripMenu.Items.Clear();
            foreach (CommandBarRowElement row in m_element.Rows)
            {
                foreach (CommandBarStripElement strip in row.Strips)
                {
                    CommandBarStripElement theStrip = strip;
                    ToolStripMenuItem item = new ToolStripMenuItem(string.IsNullOrEmpty(strip.DisplayName) ? strip.Name : strip.DisplayName);
                    item.Checked = strip.VisibleInCommandBar;
                    item.Click += (s, a) => theStrip.VisibleInCommandBar = !theStrip.VisibleInCommandBar;
                    m_stripMenu.Items.Add(item);
                }
            }
            if (m_stripMenu.Items.Count > 0)
            {
                m_stripMenu.Show(control, location);
            }
        }

        private ContextMenuStrip m_stripMenu;

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_stripMenu != null)
            {
                m_stripMenu.Dispose();
                m_stripMenu = null;
            }
            base.Dispose(disposing);
        }
    }
}
