// Stand-in for Telerik UI for WinForms (not to be had here): the ribbon bar, its elements and RadRibbonForm.
// Shown as a tab row (application menu, one button per tab, help button) over a body holding the selected
// tab's groups; each group shows its items on small tool strips.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI.RibbonBar;

namespace Telerik.WinControls.UI.RibbonBar
{
    public partial class RibbonBarCaptionFillPrimitive : FillPrimitive
    {
    }
}

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Root element of the ribbon. Children: [0] fill, [1] caption fill, [2] border, [3] quick access bar,
    /// [4] tab strip, [5] application menu button, [6] system buttons ([0] minimize, [1] help).
    /// </summary>
    public partial class RadRibbonBarElement : RadItem
    {
        public RadRibbonBarElement()
        {
            AddChild(new FillPrimitive());
            AddChild(new RibbonBarCaptionFillPrimitive());
            AddChild(new BorderPrimitive());
            // The quick access bar slot is a plain element that holds no items and is never drawn.
            // In Telerik it is a toolbar with its own items shown in the caption area.
            AddChild(new RadElement());
            AddChild(new RadElement());
            ApplicationButton = AddChild(new RadApplicationMenuButtonElement());
            RadElement systemButtons = AddChild(new RadElement());
            systemButtons.AddChild(new RadImageButtonElement());
            HelpButton = systemButtons.AddChild(new RadImageButtonElement());
            HelpButton.ToolTipText = "Help";
        }

        public RadApplicationMenuButtonElement ApplicationButton { get; private set; }
        public RadImageButtonElement HelpButton { get; private set; }
        internal RadRibbonBar Ribbon { get; set; }
    }

    /// <summary>The application (start) menu button.</summary>
    public partial class RadApplicationMenuButtonElement : RadButtonElement
    {
    }

    /// <summary>A ribbon tab; its items are the groups.</summary>
    public partial class RibbonTab : RadItem
    {
        private bool m_isSelected;

        public RibbonTab()
        {
            Items = new RadItemOwnerCollection(this);
        }

        public RadItemOwnerCollection Items { get; private set; }

        public bool IsSelected
        {
            get { return m_isSelected; }
            set
            {
                m_isSelected = value;
                RadRibbonBarElement owner = Parent as RadRibbonBarElement;
                if (value && owner != null && owner.Ribbon != null)
                {
                    owner.Ribbon.SelectTab(this);
                }
            }
        }

        internal void SetSelected(bool value)
        {
            m_isSelected = value;
        }

        // cosmetic
        public ContentAlignment TextAlignment { get; set; }
        public string Title { get; set; }
        public bool UseMnemonic { get; set; }
    }

    /// <summary>A captioned group of a ribbon tab.</summary>
    public partial class RadRibbonBarGroup : RadItem
    {
        public RadRibbonBarGroup()
        {
            Items = new RadItemOwnerCollection(this);
        }

        public RadItemOwnerCollection Items { get; private set; }
        public Orientation Orientation { get; set; } = Orientation.Horizontal;
    }

    /// <summary>A row or column of items inside a ribbon group.</summary>
    public partial class RadRibbonBarButtonGroup : RadItem
    {
        public RadRibbonBarButtonGroup()
        {
            Items = new RadItemOwnerCollection(this);
        }

        public RadItemOwnerCollection Items { get; private set; }
        public Orientation Orientation { get; set; } = Orientation.Horizontal;
        public bool ShowBorder { get; set; }
        public bool ShowBackColor { get; set; }
    }

    /// <summary>The ribbon bar control.</summary>
    public partial class RadRibbonBar : RadControl
    {
        private const int TabRowHeight = 26;
        private const int BodyHeight = 96;

        private readonly RadRibbonBarElement m_element;
        private readonly ToolStrip m_tabRow;
        private readonly FlowLayoutPanel m_body;
        private ToolStripDropDownButton m_startButton;
        private RibbonTab m_selectedTab;
        private bool m_expanded = true;
        private bool m_showHelpButton = true;
        private bool m_rebuildPending;
        private bool m_expandedAtClick = true;

        public event CommandTabEventHandler CommandTabSelected;
        public event EventHandler ExpandedStateChanged;

        /// <summary>
        /// The ribbon is drawn with standard WinForms controls: a ToolStrip for the tab row and a
        /// FlowLayoutPanel of per-group ToolStrips for the body, rebuilt from the element
        /// collections. Telerik's ribbon instead paints itself from its own element tree.
        /// </summary>
        public RadRibbonBar()
        {
            m_element = new RadRibbonBarElement();
            m_element.Ribbon = this;
            RootElement.AddChild(m_element);

            CommandTabs = new RadItemOwnerCollection(m_element);
            CommandTabs.CollectionChanged += (s, e) => RequestRebuild();
            StartMenuItems = new RadItemOwnerCollection(m_element.ApplicationButton);
            StartMenuItems.CollectionChanged += (s, e) => RequestRebuild();
            OptionsButton = new RadMenuButtonItem("Options");
            ExitButton = new RadMenuButtonItem("Exit");

            m_body = new FlowLayoutPanel();
            m_body.Dock = DockStyle.Fill;
            m_body.WrapContents = false;
            m_body.AutoScroll = true;
            m_body.DoubleClick += (s, e) => OnDoubleClick(e);
            m_body.Click += (s, e) => OnClick(e);
            m_tabRow = new ToolStrip();
            m_tabRow.Dock = DockStyle.Top;
            m_tabRow.GripStyle = ToolStripGripStyle.Hidden;
            m_tabRow.CanOverflow = false;
            m_tabRow.AutoSize = false;
            m_tabRow.Height = TabRowHeight;
            Controls.Add(m_body);
            Controls.Add(m_tabRow);

            Dock = DockStyle.Top;
            Height = TabRowHeight + BodyHeight;
            Rebuild();
        }

        public RadItemOwnerCollection CommandTabs { get; private set; }
        public RadItemOwnerCollection StartMenuItems { get; private set; }
        public RadMenuButtonItem ExitButton { get; private set; }
        public RadMenuButtonItem OptionsButton { get; private set; }
        public RadImageButtonElement HelpButton => m_element.HelpButton;
        public RadRibbonBarElement RibbonBarElement => m_element;

        /// <summary>Image of the application menu button.</summary>
        public Image StartButtonImage
        {
            get { return m_element.ApplicationButton.Image; }
            set
            {
                m_element.ApplicationButton.Image = value;
                RequestRebuild();
            }
        }

        /// <summary>False shows only the tab row.</summary>
        public bool Expanded
        {
            get { return m_expanded; }
            set
            {
                if (m_expanded == value)
                {
                    return;
                }
                m_expanded = value;
                m_body.Visible = value;
                Height = TabRowHeight + (value ? BodyHeight : 0);
                ExpandedStateChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool ShowHelpButton
        {
            get { return m_showHelpButton; }
            set
            {
                m_showHelpButton = value;
                RequestRebuild();
            }
        }

        // cosmetic
        public bool CollapseRibbonOnTabDoubleClick { get; set; } = true;
        /// <summary>
        /// This value and StartMenuWidth are stored but never read, so the layout and the start
        /// menu's drop-down width stay the same. In Telerik, this setting moves the quick access
        /// toolbar below the ribbon and StartMenuWidth sets the width of the start menu.
        /// </summary>
        public bool QuickAccessToolbarBelowRibbon { get; set; }
        public int StartMenuWidth { get; set; }

        /// <summary>The tab whose groups are shown.</summary>
        public RibbonTab SelectedCommandTab => m_selectedTab;

        internal void SelectTab(RibbonTab tab)
        {
            foreach (RadItem item in CommandTabs)
            {
                RibbonTab other = item as RibbonTab;
                if (other != null && other != tab)
                {
                    other.SetSelected(false);
                }
            }
            tab.SetSelected(true);
            if (m_selectedTab != tab)
            {
                m_selectedTab = tab;
                foreach (ToolStripItem item in m_tabRow.Items)
                {
                    ToolStripButton button = item as ToolStripButton;
                    if (button != null && button.Tag is RibbonTab)
                    {
                        button.Checked = button.Tag == tab;
                    }
                }
                BuildBody(tab);
            }
        }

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
            if (IsHandleCreated)
            {
                if (!m_rebuildPending)
                {
                    m_rebuildPending = true;
                    // Changes made after the handle exists are batched into one posted rebuild.
                    // Changes made before that wait for EndInit or OnHandleCreated, and each of
                    // those rebuilds the whole tab row and body at once.
                    BeginInvoke(new Action(Rebuild));
                }
            }
        }

        private void Rebuild()
        {
            m_rebuildPending = false;
            m_tabRow.SuspendLayout();
            while (m_tabRow.Items.Count > 0)
            {
                ToolStripItem old = m_tabRow.Items[0];
                m_tabRow.Items.RemoveAt(0);
                old.Dispose();
            }

            m_startButton = new ToolStripDropDownButton();
            m_startButton.ShowDropDownArrow = false;
            Image image = m_element.ApplicationButton.Image;
            m_startButton.Image = image;
            m_startButton.Text = "File";
            m_startButton.DisplayStyle = image != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
            foreach (RadItem item in StartMenuItems)
            {
                m_startButton.DropDownItems.Add(ElementToolStripBinder.GetItem(item));
            }
            m_startButton.DropDownItems.Add(new ToolStripSeparator());
            m_startButton.DropDownItems.Add(ElementToolStripBinder.GetItem(OptionsButton));
            m_startButton.DropDownItems.Add(ElementToolStripBinder.GetItem(ExitButton));
            m_startButton.Click += (s, e) => m_element.ApplicationButton.PerformClick();
            m_tabRow.Items.Add(m_startButton);

            RibbonTab selected = null;
            if (m_selectedTab != null && CommandTabs.Contains(m_selectedTab))
            {
                selected = m_selectedTab;
            }
            foreach (RadItem item in CommandTabs)
            {
                RibbonTab tab = item as RibbonTab;
                if (selected == null && tab != null && tab.IsSelected)
                {
                    selected = tab;
                }
            }
            foreach (RadItem item in CommandTabs)
            {
                if (selected == null)
                {
                    selected = item as RibbonTab;
                }
            }
            m_selectedTab = selected;

            foreach (RadItem item in CommandTabs)
            {
                RibbonTab tab = item as RibbonTab;
                if (tab == null)
                {
                    continue;
                }
                tab.SetSelected(tab == selected);
                ToolStripButton button = new ToolStripButton();
                ElementToolStripBinder.Bind(tab, button);
                button.DisplayStyle = ToolStripItemDisplayStyle.Text;
                // A tab with no Text falls back to Title, then Name. This stub uses Title only as
                // that fallback.
                button.Text = string.IsNullOrEmpty(tab.Text) ? (tab.Title ?? tab.Name) : tab.Text;
                button.Checked = tab == selected;
                button.DoubleClickEnabled = true;
                button.Click += (s, e) => OnTabClicked(tab);
                button.DoubleClick += (s, e) =>
                {
                    if (CollapseRibbonOnTabDoubleClick)
                    {
                        Expanded = !m_expandedAtClick;
                    }
                };
                m_tabRow.Items.Add(button);
            }

            ToolStripButton help = new ToolStripButton();
            ElementToolStripBinder.Bind(m_element.HelpButton, help);
            help.Alignment = ToolStripItemAlignment.Right;
            if (m_element.HelpButton.Image == null)
            {
                help.DisplayStyle = ToolStripItemDisplayStyle.Text;
                help.Text = "?";
            }
            help.Visible = m_showHelpButton;
            m_tabRow.Items.Add(help);
            m_tabRow.ResumeLayout();

            BuildBody(selected);
        }

        private void OnTabClicked(RibbonTab tab)
        {
            // A double click toggles the state the ribbon had before its first click.
            m_expandedAtClick = m_expanded;
            SelectTab(tab);
            CommandTabSelected?.Invoke(this, new CommandTabEventArgs(tab));
        }

        private void BuildBody(RibbonTab tab)
        {
            m_body.SuspendLayout();
            List<Control> old = new List<Control>();
            foreach (Control c in m_body.Controls)
            {
                old.Add(c);
            }
            m_body.Controls.Clear();
            if (tab != null)
            {
                foreach (RadItem item in tab.Items)
                {
                    RadRibbonBarGroup group = item as RadRibbonBarGroup;
                    if (group != null)
                    {
                        m_body.Controls.Add(CreateGroup(group));
                    }
                }
            }
            // The new groups took over the items still shown (a hosted combo box must not be disposed).
            foreach (Control c in old)
            {
                c.Dispose();
            }
            m_body.ResumeLayout();
        }

        private Control CreateGroup(RadRibbonBarGroup group)
        {
            Panel box = new Panel();
            box.Margin = new Padding(2, 2, 4, 2);
            box.Tag = group;
            box.Paint += (s, e) => e.Graphics.DrawLine(SystemPens.ControlDark, box.Width - 1, 2, box.Width - 1, box.Height - 2);

            FlowLayoutPanel content = new FlowLayoutPanel();
            content.AutoSize = true;
            content.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            content.FlowDirection = group.Orientation == Orientation.Vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight;
            content.WrapContents = false;
            content.Margin = Padding.Empty;
            content.Location = new Point(2, 2);
            content.Click += (s, e) => group.PerformClick();
            foreach (RadItem item in group.Items)
            {
                content.Controls.Add(CreateStrip(item));
            }

            Label caption = new Label();
            caption.Text = string.IsNullOrEmpty(group.Text) ? group.AccessibleName ?? string.Empty : group.Text;
            caption.TextAlign = ContentAlignment.MiddleCenter;
            caption.ForeColor = SystemColors.GrayText;
            caption.Click += (s, e) => group.PerformClick();

            box.Controls.Add(content);
            box.Controls.Add(caption);
            Action arrange = () =>
            {
                Size contentSize = content.PreferredSize;
                int textWidth = TextRenderer.MeasureText(caption.Text, caption.Font).Width + 8;
                int width = Math.Max(contentSize.Width + 4, textWidth) + 2;
                int height = BodyHeight - 8;
                box.Size = new Size(width, height);
                caption.SetBounds(0, height - 18, width - 2, 16);
            };
            content.Layout += (s, e) => arrange();
            arrange();
            box.Visible = group.Visibility == ElementVisibility.Visible;
            group.PropertyChanged += (s, e) =>
            {
                if (!box.IsDisposed && e.PropertyName == nameof(RadElement.Visibility))
                {
                    box.Visible = group.Visibility == ElementVisibility.Visible;
                }
                else if (!box.IsDisposed && e.PropertyName == nameof(RadItem.Text))
                {
                    caption.Text = group.Text;
                    arrange();
                }
            };
            return box;
        }

        private static ToolStrip CreateStrip(RadItem item)
        {
            ToolStrip strip = new ToolStrip();
            strip.GripStyle = ToolStripGripStyle.Hidden;
            strip.Dock = DockStyle.None;
            strip.AutoSize = true;
            strip.CanOverflow = false;
            strip.Margin = Padding.Empty;
            strip.Layout += (s, e) => ElementToolStripBinder.SyncBounds(strip);
            RadRibbonBarButtonGroup buttons = item as RadRibbonBarButtonGroup;
            if (buttons != null)
            {
                strip.LayoutStyle = buttons.Orientation == Orientation.Vertical
                    ? ToolStripLayoutStyle.VerticalStackWithOverflow
                    : ToolStripLayoutStyle.HorizontalStackWithOverflow;
                ElementToolStripBinder.Fill(strip.Items, buttons.Items);
                strip.Visible = buttons.Visibility == ElementVisibility.Visible;
                buttons.PropertyChanged += (s, e) =>
                {
                    if (!strip.IsDisposed && e.PropertyName == nameof(RadElement.Visibility))
                    {
                        strip.Visible = buttons.Visibility == ElementVisibility.Visible;
                    }
                };
            }
            else
            {
                ToolStripItem toolItem = ElementToolStripBinder.GetItem(item);
                toolItem.ImageScaling = ToolStripItemImageScaling.None;
                strip.Items.Add(toolItem);
            }
            return strip;
        }


    }

    /// <summary>Form hosting a ribbon bar.</summary>
    public partial class RadRibbonForm : RadFormControlBase
    {
        private RadRibbonBar m_ribbonBar;

        /// <summary>The ribbon bar placed on the form.</summary>
        public RadRibbonBar RibbonBar
        {
            get
            {
                if (m_ribbonBar == null || m_ribbonBar.IsDisposed)
                {
                    m_ribbonBar = null;
                    foreach (Control c in Controls)
                    {
                        m_ribbonBar = c as RadRibbonBar;
                        if (m_ribbonBar != null)
                        {
                            break;
                        }
                    }
                }
                return m_ribbonBar;
            }
        }

        // cosmetic
        public bool AllowAero { get; set; }
    }
}
