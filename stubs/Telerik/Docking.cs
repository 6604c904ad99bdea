// Stand-in for Telerik UI for WinForms (not to be had here): RadDock and its windows. A plain layout engine:
// the dock holds a document area (a tab strip filling MainDocumentContainer) and tool tab strips docked to its
// edges with splitters; a floating window is a Form of its own holding a tool tab strip. Layouts are saved and
// loaded in this stand-in's own XML.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Telerik.WinControls.UI
{
    /// <summary>The tab of a dock window in a tab strip.</summary>
    public class TabStripItem : LightVisualElement
    {
        internal TabStripItem(Telerik.WinControls.UI.Docking.DockWindow window)
        {
            Window = window;
            Text = window.Text;
        }

        internal Telerik.WinControls.UI.Docking.DockWindow Window { get; private set; }

        internal void RaiseHover()
        {
            RaiseMouseHover(EventArgs.Empty);
        }
    }
}

namespace Telerik.WinControls.UI.Docking
{
    public enum DockState
    {
        Docked = 0,
        TabbedDocument = 1,
        Hidden = 2,
        AutoHide = 3,
        Floating = 4,
    }

    [Flags]
    public enum AllowedDockState
    {
        Docked = 1,
        TabbedDocument = 2,
        Hidden = 4,
        AutoHide = 8,
        Floating = 16,
        All = Docked | TabbedDocument | Hidden | AutoHide | Floating,
    }

    public enum DockPosition
    {
        Left = 0,
        Top = 1,
        Right = 2,
        Bottom = 3,
        Fill = 4,
    }

    public enum DockWindowCloseAction
    {
        Close = 0,
        CloseAndDispose = 1,
        Hide = 2,
    }

    public enum DockType
    {
        ToolWindow = 0,
        Document = 1,
    }

    public enum SplitPanelSizeMode
    {
        Auto = 0,
        Fill = 3,
    }

    public enum AutoHideAnimateMode
    {
        None = 0,
        Both = 3,
    }

    public class DockWindowEventArgs : EventArgs
    {
        public DockWindowEventArgs(DockWindow window)
        {
            DockWindow = window;
        }

        public DockWindow DockWindow { get; private set; }
    }

    public delegate void DockWindowEventHandler(object sender, DockWindowEventArgs e);

    public class DockWindowCancelEventArgs : CancelEventArgs
    {
        public DockWindowCancelEventArgs(DockWindow window)
        {
            NewWindow = window;
        }

        public DockWindow NewWindow { get; private set; }
    }

    public delegate void DockWindowCancelEventHandler(object sender, DockWindowCancelEventArgs e);

    public class DockStateChangingEventArgs : DockWindowCancelEventArgs
    {
        public DockStateChangingEventArgs(DockWindow window)
            : base(window)
        {
        }
    }

    public delegate void DockStateChangingEventHandler(object sender, DockStateChangingEventArgs e);

    public class FloatingWindowEventArgs : EventArgs
    {
        public FloatingWindowEventArgs(FloatingWindow window)
        {
            Window = window;
        }

        public FloatingWindow Window { get; private set; }
    }

    public delegate void FloatingWindowEventHandler(object sender, FloatingWindowEventArgs e);

    public class TabStripItemCreatingEventArgs : EventArgs
    {
        public TabStripItemCreatingEventArgs(TabStripItem tabItem, DockWindow window)
        {
            TabItem = tabItem;
            Window = window;
        }

        public TabStripItem TabItem { get; private set; }
        public DockWindow Window { get; private set; }
    }

    public delegate void TabStripItemCreatingEventHandler(object sender, TabStripItemCreatingEventArgs args);

    /// <summary>Events raised by every RadDock in the process.</summary>
    public static class RadDockEvents
    {
        public static event TabStripItemCreatingEventHandler TabStripItemCreating;

        internal static void OnTabStripItemCreating(object sender, TabStripItemCreatingEventArgs e)
        {
            TabStripItemCreating?.Invoke(sender, e);
        }
    }

    /// <summary>Drag-and-drop docking service (there is no drag docking here).</summary>
    public class DragDropService
    {
    }

    /// <summary>Size of a split panel; for a tool strip the width (left/right) or height (top/bottom) is applied.</summary>
    public class SplitPanelSizeInfo
    {
        private Size m_absoluteSize;

        internal event EventHandler Changed;

        public Size AbsoluteSize
        {
            get { return m_absoluteSize; }
            set
            {
                m_absoluteSize = value;
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        public SplitPanelSizeMode SizeMode { get; set; }
        public Size SplitterCorrection { get; set; }
    }

    public class SplitPanel : RadControl
    {
        public SplitPanel()
        {
            SizeInfo = new SplitPanelSizeInfo();
        }

        public SplitPanelSizeInfo SizeInfo { get; private set; }
    }

    /// <summary>The document area of a RadDock; holds the document tab strip.</summary>
    public class DocumentContainer : SplitPanel
    {
        public DocumentContainer()
        {
            Dock = DockStyle.Fill;
        }
    }

    /// <summary>A tab strip of dock windows (each window is a tab page).</summary>
    public class DockTabStrip : TabControl, ISupportInitialize
    {
        /// <summary>
        /// Telerik's tab strips are RadControls, while this one is a WinForms TabControl, so it
        /// keeps the RadControl members in a RadControlCore of its own.
        /// </summary>
        private readonly RadControlCore m_core;
        private readonly ContextMenuStrip m_menu = new ContextMenuStrip();
        private DockWindow m_menuWindow;
        private Timer m_autoHideTimer;
        private bool m_collapsed;
        private int m_fullExtent;

        public DockTabStrip()
        {
            m_core = new RadControlCore(this);
            SizeInfo = new SplitPanelSizeInfo();
            SizeInfo.Changed += (s, e) => ApplySize();
            ShowToolTips = true;
            ContextMenuStrip = m_menu;
            m_menu.Opening += Menu_Opening;
        }

        public RootRadElement RootElement => m_core.RootElement;
        public SplitPanelSizeInfo SizeInfo { get; private set; }
        public bool CanUpdateChildIndex { get; set; }

        public new int SelectedIndex
        {
            get { return base.SelectedIndex; }
            set
            {
                if (value < TabCount)
                {
                    base.SelectedIndex = value;
                }
            }
        }

        internal RadDock DockManager { get; set; }
        internal DockPosition Side { get; set; } = DockPosition.Fill;
        internal Splitter Splitter { get; set; }
        internal FloatingWindow FloatingWindow { get; set; }

        internal IList<DockWindow> Windows => TabPages.OfType<DockWindow>().ToList();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Sizes a tool strip at the dock's edge from SizeInfo.AbsoluteSize, at most 2/5 of the dock and half of the
        /// room it shares with the document area, so documents stay visible.
        /// </summary>
        internal void ApplySize()
        {
            if (Side == DockPosition.Fill || Parent == null)
            {
                return;
            }
            int wanted = IsVertical ? SizeInfo.AbsoluteSize.Width : SizeInfo.AbsoluteSize.Height;
            if (wanted <= 0)
            {
                return;
            }
            int max = IsVertical ? Parent.Width * 2 / 5 : Parent.Height * 2 / 5;
            Control documents = DockManager != null ? DockManager.MainDocumentContainer : null;
            if (documents != null && documents.Parent == Parent)
            {
                int room = Extent + (IsVertical ? documents.Width : documents.Height);
                max = Math.Min(max, room / 2);
            }
            Extent = max > 0 ? Math.Min(wanted, max) : wanted;
        }

        /// <summary>Size across the dock edge (width at the left or right, height at the top or bottom), uncollapsed.</summary>
        internal int FullExtent => m_collapsed ? m_fullExtent : Extent;

        private bool IsVertical => Side == DockPosition.Left || Side == DockPosition.Right;

        private int Extent
        {
            get { return IsVertical ? Width : Height; }
            set
            {
                if (IsVertical)
                {
                    Width = value;
                }
                else
                {
                    Height = value;
                }
            }
        }

        /// <summary>A tool strip whose windows are all auto-hidden shrinks to its tabs until the mouse is over it.</summary>
        internal void UpdateAutoHide()
        {
            // Telerik moves an auto-hidden window to a tab at the dock's edge that slides the
            // window in on demand; here the strip stays where it is and only shrinks, and it does
            // so only once every window in it is AutoHide.
            bool autoHide = FloatingWindow == null && Side != DockPosition.Fill && TabCount > 0
                && Windows.All(w => w.DockState == DockState.AutoHide);
            if (!autoHide)
            {
                if (m_autoHideTimer != null)
                {
                    m_autoHideTimer.Stop();
                }
                SetCollapsed(false);
                return;
            }
            if (m_autoHideTimer == null)
            {
                m_autoHideTimer = new Timer();
                m_autoHideTimer.Interval = 300;
                m_autoHideTimer.Tick += (s, e) => SetCollapsed(!IsHandleCreated
                    || !(RectangleToScreen(ClientRectangle).Contains(Cursor.Position) || ContainsFocus));
            }
            m_autoHideTimer.Start();
            SetCollapsed(true);
        }

        private void SetCollapsed(bool collapsed)
        {
            if (collapsed == m_collapsed)
            {
                return;
            }
            if (collapsed)
            {
                m_fullExtent = Extent;
                Rectangle tab = TabCount > 0 ? GetTabRect(0) : Rectangle.Empty;
                int header = (IsVertical ? tab.Right : tab.Bottom) + 4;
                Extent = Math.Max(24, Math.Min(header, m_fullExtent));
            }
            else if (m_fullExtent > 0)
            {
                Extent = m_fullExtent;
            }
            m_collapsed = collapsed;
        }

        /// <summary>
        /// Takes a window out. If the active control is in it, Mono moves the focus to this strip while it still
        /// counts the removed tab as selected (and fails): the strip is made the active control first.
        /// </summary>
        internal void RemoveWindow(DockWindow w)
        {
            ContainerControl container = GetContainerControl() as ContainerControl;
            Control active = container != null ? container.ActiveControl : null;
            if (active != null && (active == w || w.Contains(active)))
            {
                container.ActiveControl = this;
            }
            TabPages.Remove(w);
        }

        private DockWindow WindowAt(Point client)
        {
            for (int i = 0; i < TabCount; i++)
            {
                if (GetTabRect(i).Contains(client))
                {
                    return TabPages[i] as DockWindow;
                }
            }
            return null;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            DockWindow w = SelectedTab as DockWindow;
            if (w != null && DockManager != null)
            {
                DockManager.SetActiveWindow(w);
            }
        }

        /// <summary>A press on a tab activates its window.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            DockWindow w = WindowAt(e.Location);
            if (w != null && DockManager != null)
            {
                DockManager.ActivateWindow(w);
            }
        }

        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            DockWindow w = WindowAt(PointToClient(Cursor.Position));
            if (w != null && w.TabItem != null)
            {
                w.TabItem.RaiseHover();
            }
        }

        /// <summary>The tab's menu: the other dock states the window allows, and Close.</summary>
        private void Menu_Opening(object sender, CancelEventArgs e)
        {
            m_menu.Items.Clear();
            m_menuWindow = WindowAt(PointToClient(Cursor.Position)) ?? SelectedTab as DockWindow;
            if (m_menuWindow == null || m_menuWindow.DockManager == null)
            {
                e.Cancel = true;
                return;
            }
            AddStateItem("Floating", DockState.Floating, AllowedDockState.Floating);
            AddStateItem("Docked", DockState.Docked, AllowedDockState.Docked);
            AddStateItem("Tabbed Document", DockState.TabbedDocument, AllowedDockState.TabbedDocument);
            AddStateItem("Auto Hide", DockState.AutoHide, AllowedDockState.AutoHide);
            AddStateItem("Hide", DockState.Hidden, AllowedDockState.Hidden);
            m_menu.Items.Add(new ToolStripSeparator());
            DockWindow w = m_menuWindow;
            m_menu.Items.Add("Close", null, (s, a) => w.Close());
        }

        private void AddStateItem(string text, DockState state, AllowedDockState allowed)
        {
            DockWindow w = m_menuWindow;
            if ((w.AllowedDockState & allowed) != 0 && w.DockState != state)
            {
                m_menu.Items.Add(text, null, (s, a) => w.DockState = state);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_menu.Dispose();
                if (m_autoHideTimer != null)
                {
                    m_autoHideTimer.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }

    public class ToolTabStrip : DockTabStrip
    {
    }

    public class DocumentTabStrip : DockTabStrip
    {
        /// <summary>
        /// Only stored: these TabControl tabs never draw a close button, whereas Telerik's document
        /// tabs show one when it is set.
        /// </summary>
        public bool ShowItemCloseButton { get; set; }
    }

    /// <summary>A window of a RadDock: a tab page of one of its tab strips (or hidden).</summary>
    public class DockWindow : TabPage
    {
        private DockState m_dockState = DockState.Docked;
        private bool m_closing;

        public DockWindow()
        {
            AllowedDockState = AllowedDockState.All;
            CloseAction = DockWindowCloseAction.Hide;
        }

        public DockState DockState
        {
            get { return m_dockState; }
            set
            {
                if (DockManager != null)
                {
                    DockManager.ChangeDockState(this, value);
                }
                else
                {
                    m_dockState = value;
                }
            }
        }

        public AllowedDockState AllowedDockState { get; set; }
        public DockWindowCloseAction CloseAction { get; set; }
        public Size DefaultFloatingSize { get; set; }
        public DockState PreviousDockState { get; set; }

        /// <summary>The tab strip showing this window; null when hidden.</summary>
        public DockTabStrip TabStrip => Parent as DockTabStrip;

        internal RadDock DockManager { get; set; }
        internal TabStripItem TabItem { get; set; }
        internal DockType DockType { get; set; }
        internal DockPosition LastSide { get; set; } = DockPosition.Right;
        internal int LastToolSize { get; set; }

        internal void SetDockStateSilently(DockState state)
        {
            if (m_dockState != state)
            {
                PreviousDockState = m_dockState;
                m_dockState = state;
            }
        }

        /// <summary>Docks this window next to (or, with Fill, tabbed together with) another window.</summary>
        public void DockTo(DockWindow target, DockPosition position)
        {
            if (DockManager == null)
            {
                throw new InvalidOperationException("The window is not in a RadDock.");
            }
            DockManager.DockWindowTo(this, target, position);
        }

        /// <summary>Closes the window as CloseAction says (raising DockWindowClosing first).</summary>
        public void Close()
        {
            if (m_closing)
            {
                return;
            }
            m_closing = true;
            try
            {
                if (DockManager != null)
                {
                    DockManager.CloseWindow(this);
                }
                else if (CloseAction == DockWindowCloseAction.CloseAndDispose && !IsDisposed)
                {
                    Dispose();
                }
            }
            finally
            {
                m_closing = false;
            }
        }

        protected override void Select(bool directed, bool forward)
        {
            DockTabStrip strip = TabStrip;
            if (strip != null && strip.SelectedTab != this)
            {
                strip.SelectedTab = this;
            }
            base.Select(directed, forward);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (DockManager != null)
            {
                DockManager.SetActiveWindow(this);
            }
        }

        /// <summary>
        /// The window system tells a window's ancestors of a mouse press in it (WM_PARENTNOTIFY): a press anywhere in
        /// the window activates it.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // WM_PARENTNOTIFY for WM_LBUTTONDOWN, WM_RBUTTONDOWN or WM_MBUTTONDOWN
            int cause = m.WParam.ToInt32() & 0xFFFF;
            if (m.Msg == 0x0210 && (cause == 0x0201 || cause == 0x0204 || cause == 0x0207) && DockManager != null)
            {
                DockManager.ActivateWindow(this);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (TabItem != null)
            {
                TabItem.Text = Text;
            }
            DockTabStrip strip = TabStrip;
            if (strip != null && strip.FloatingWindow != null)
            {
                strip.FloatingWindow.UpdateTitle();
            }
        }
    }

    public class ToolWindow : DockWindow
    {
        public string Caption { get; set; }
    }

    public class DocumentWindow : DockWindow
    {
        public DocumentWindow()
        {
            CloseAction = DockWindowCloseAction.CloseAndDispose;
            DockType = DockType.Document;
        }
    }

    /// <summary>A dock window that hosts a control (forms are hosted as child controls).</summary>
    public class HostWindow : DockWindow
    {
        private Control m_content;

        public Control Content => m_content;

        /// <summary>
        /// Makes the control this window's content (a form becomes a borderless child, loaded at once; its Shown
        /// comes from the message loop, see RadFormControlBase.OnShown) and takes its title.
        /// </summary>
        public void LoadContent(Control content)
        {
            if (content == null)
            {
                throw new ArgumentNullException(nameof(content));
            }
            if (m_content != null && m_content != content && !m_content.IsDisposed && m_content.Parent == this)
            {
                Controls.Remove(m_content);
            }
            m_content = content;
            Form form = content as Form;
            if (form != null)
            {
                form.TopLevel = false;
                form.FormBorderStyle = FormBorderStyle.None;
            }
            content.Dock = DockStyle.Fill;
            if (content.Parent != this)
            {
                Controls.Add(content);
            }
            if (form != null)
            {
                // The form's handle lets its Shown handlers Invoke on it, also in a window not yet docked.
                IntPtr handle = form.Handle;
            }
            content.Visible = true;
            Text = content.Text;
        }
    }

    /// <summary>The windows of a RadDock at the time it was asked for.</summary>
    public class DockWindowCollection : ReadOnlyCollection<DockWindow>
    {
        internal DockWindowCollection(IList<DockWindow> list)
            : base(list)
        {
        }
    }

    /// <summary>A floating window: a top-level form holding a tool tab strip.</summary>
    public class FloatingWindow : Form
    {
        private bool m_closingFromDock;

        internal FloatingWindow(RadDock dock)
        {
            DockManager = dock;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Strip = new ToolTabStrip();
            Strip.Dock = DockStyle.Fill;
            Strip.DockManager = dock;
            Strip.FloatingWindow = this;
            Controls.Add(Strip);
            Strip.SelectedIndexChanged += (s, e) => UpdateTitle();
        }

        internal RadDock DockManager { get; private set; }
        internal ToolTabStrip Strip { get; private set; }

        internal void UpdateTitle()
        {
            DockWindow w = Strip.SelectedTab as DockWindow;
            Text = w != null ? w.Text : string.Empty;
        }

        /// <summary>Closed by the dock once it holds no window.</summary>
        internal void CloseFromDock()
        {
            if (IsDisposed || m_closingFromDock)
            {
                return;
            }
            m_closingFromDock = true;
            if (IsHandleCreated)
            {
                BeginInvoke((MethodInvoker)(() => Dispose()));
            }
            else
            {
                Dispose();
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.Cancel || m_closingFromDock || e.CloseReason != CloseReason.UserClosing)
            {
                return;
            }
            // Closing the frame closes its windows as their CloseAction says; the dock disposes the frame
            // once it is empty.
            e.Cancel = true;
            foreach (DockWindow w in Strip.Windows)
            {
                w.Close();
            }
        }
    }

    /// <summary>The window manager: document tabs in the middle, tool strips at the edges, floating forms.</summary>
    public class RadDock : RadControl
    {
        private const string LayoutRoot = "DockLayout";

        private readonly List<DockWindow> m_windows = new List<DockWindow>();
        private readonly List<FloatingWindow> m_floating = new List<FloatingWindow>();
        private DocumentContainer m_mainContainer;
        private DocumentTabStrip m_documentStrip;
        private DockWindow m_activeWindow;
        private int m_nameCounter;

        public event DockWindowEventHandler ActiveWindowChanged;
        public event DockWindowEventHandler DockStateChanged;
        public event DockStateChangingEventHandler DockStateChanging;
        public event DockWindowEventHandler DockWindowAdded;
        public event DockWindowCancelEventHandler DockWindowClosing;
        public event DockWindowEventHandler DockWindowRemoved;
        public event FloatingWindowEventHandler FloatingWindowCreated;

        public RadDock()
        {
            Size = new Size(300, 300);
        }

        public DockWindow ActiveWindow => m_activeWindow;

        public DockWindowCollection DockWindows => new DockWindowCollection(m_windows.ToArray());

        public DocumentContainer MainDocumentContainer
        {
            get
            {
                if (m_mainContainer == null)
                {
                    MainDocumentContainer = new DocumentContainer();
                }
                return m_mainContainer;
            }
            set
            {
                m_mainContainer = value;
                if (value != null && value.Parent != this)
                {
                    Controls.Add(value);
                }
            }
        }

        // cosmetic
        public AutoHideAnimateMode AutoHideAnimation { get; set; }
        public bool IsCleanUpTarget { get; set; }
        public Orientation Orientation { get; set; }
        public bool ShowDocumentCloseButton { get; set; }

        /// <summary>
        /// Only DragDropService is known here, and each call builds a new, empty one, while any
        /// other service type gives null; Telerik instead returns the single service instance that
        /// the dock keeps for each of its services.
        /// </summary>
        public T GetService<T>() where T : class
        {
            if (typeof(T) == typeof(DragDropService))
            {
                return new DragDropService() as T;
            }
            return null;
        }

        /// <summary>Hosts the control in a new window docked at the given edge (or as a document).</summary>
        public HostWindow DockControl(Control control, DockPosition position, DockType dockType)
        {
            // The size the control asks for, read before the host window's Fill docking resizes it.
            Size size = control.Size;
            HostWindow w = CreateHostWindow(control, dockType);
            if (dockType == DockType.Document || position == DockPosition.Fill)
            {
                w.SetDockStateSilently(DockState.TabbedDocument);
                PlaceInStrip(w, DocumentStrip);
            }
            else
            {
                w.SetDockStateSilently(DockState.Docked);
                w.LastSide = position;
                PlaceInStrip(w, CreateToolStrip(position, SideSize(position, size)));
            }
            OnDockWindowAdded(new DockWindowEventArgs(w));
            SetActiveWindow(w);
            return w;
        }

        /// <summary>Hosts the control in a new window docked relative to another window (Fill: same tab strip).</summary>
        public HostWindow DockControl(Control control, DockWindow target, DockPosition position)
        {
            if (target == null || target.DockManager != this)
            {
                throw new ArgumentException("The target window is not in this RadDock.", nameof(target));
            }
            HostWindow w = CreateHostWindow(control, target.DockType);
            PlaceRelative(w, target, position);
            OnDockWindowAdded(new DockWindowEventArgs(w));
            SetActiveWindow(w);
            return w;
        }

        /// <summary>Closes every window as its CloseAction says.</summary>
        public void CloseAllWindows()
        {
            foreach (DockWindow w in m_windows.ToArray())
            {
                w.Close();
            }
        }

        /// <summary>Writes the windows, their titles, states and places as this stand-in's XML.</summary>
        public void SaveToXml(TextWriter writer)
        {
            List<DockTabStrip> strips = new List<DockTabStrip>();
            XElement root = new XElement(LayoutRoot, new XAttribute("Version", 1));
            // Tool strips innermost first, which is the order they have to be created in again.
            if (m_documentStrip != null)
            {
                strips.Add(m_documentStrip);
            }
            strips.AddRange(Controls.OfType<ToolTabStrip>());
            strips.AddRange(m_floating.Where(f => !f.IsDisposed).Select(f => (DockTabStrip)f.Strip));
            for (int i = 0; i < strips.Count; i++)
            {
                DockTabStrip strip = strips[i];
                XElement s = new XElement("Strip", new XAttribute("Id", i));
                if (strip == m_documentStrip)
                {
                    s.Add(new XAttribute("Kind", "Document"));
                }
                else if (strip.FloatingWindow != null)
                {
                    Rectangle b = strip.FloatingWindow.Bounds;
                    s.Add(new XAttribute("Kind", "Floating"), new XAttribute("Bounds", FormatInts(b.X, b.Y, b.Width, b.Height)));
                }
                else
                {
                    int size = strip.FullExtent;
                    s.Add(new XAttribute("Kind", "Tool"), new XAttribute("Side", strip.Side), new XAttribute("Size", size));
                }
                root.Add(s);
            }
            foreach (DockWindow w in m_windows)
            {
                DockTabStrip strip = w.TabStrip;
                root.Add(new XElement("Window",
                    new XAttribute("Type", w is HostWindow ? "HostWindow" : w is DocumentWindow ? "DocumentWindow" : "ToolWindow"),
                    new XAttribute("Name", w.Name ?? string.Empty),
                    new XAttribute("Text", w.Text ?? string.Empty),
                    new XAttribute("DockState", w.DockState),
                    new XAttribute("DockType", w.DockType),
                    new XAttribute("AllowedDockState", w.AllowedDockState),
                    new XAttribute("CloseAction", w.CloseAction),
                    new XAttribute("DefaultFloatingSize", FormatInts(w.DefaultFloatingSize.Width, w.DefaultFloatingSize.Height)),
                    new XAttribute("LastSide", w.LastSide),
                    new XAttribute("Strip", strip != null ? strips.IndexOf(strip) : -1),
                    new XAttribute("Selected", strip != null && strip.SelectedTab == w)));
            }
            writer.Write(new XDocument(root).ToString());
        }

        /// <summary>
        /// Replaces the windows by those of a layout written by SaveToXml (same types, names, titles, states and
        /// places; hosted windows come back empty). A layout it cannot read throws before anything changes.
        /// </summary>
        public void LoadFromXml(TextReader reader)
        {
            XDocument doc = XDocument.Load(reader);
            if (doc.Root == null || doc.Root.Name != LayoutRoot)
            {
                throw new InvalidDataException("Not a dock layout of this RadDock.");
            }
            List<XElement> strips = doc.Root.Elements("Strip").ToList();
            List<WindowRecord> records = new List<WindowRecord>();
            foreach (XElement x in doc.Root.Elements("Window"))
            {
                records.Add(new WindowRecord(x, strips.Count));
            }
            foreach (XElement s in strips)
            {
                string kind = (string)s.Attribute("Kind");
                if (kind == "Tool")
                {
                    ParseEnum<DockPosition>(s, "Side");
                    int.Parse((string)s.Attribute("Size"), CultureInfo.InvariantCulture);
                }
                else if (kind == "Floating")
                {
                    ParseInts((string)s.Attribute("Bounds"), 4);
                }
                else if (kind != "Document")
                {
                    throw new InvalidDataException("Unknown strip kind: " + kind);
                }
            }

            RemoveAllWindows();

            DockTabStrip[] created = new DockTabStrip[strips.Count];
            List<DockWindow> selected = new List<DockWindow>();
            foreach (WindowRecord r in records)
            {
                DockWindow w = r.Type == "HostWindow" ? new HostWindow() : r.Type == "DocumentWindow" ? (DockWindow)new DocumentWindow() : new ToolWindow();
                w.Name = r.Name;
                w.Text = r.Text;
                w.DockType = r.DockType;
                w.AllowedDockState = r.Allowed;
                w.CloseAction = r.CloseAction;
                w.DefaultFloatingSize = r.FloatingSize;
                w.LastSide = r.LastSide;
                w.SetDockStateSilently(r.State);
                Register(w);
                if (r.Strip >= 0 && r.State != DockState.Hidden)
                {
                    if (created[r.Strip] == null)
                    {
                        created[r.Strip] = CreateStrip(strips[r.Strip]);
                    }
                    PlaceInStrip(w, created[r.Strip]);
                    if (r.Selected)
                    {
                        selected.Add(w);
                    }
                }
                else
                {
                    w.SetDockStateSilently(DockState.Hidden);
                }
                OnDockWindowAdded(new DockWindowEventArgs(w));
            }
            foreach (DockWindow w in selected)
            {
                w.TabStrip.SelectedTab = w;
            }
            foreach (DockTabStrip strip in created)
            {
                if (strip != null)
                {
                    strip.UpdateAutoHide();
                }
            }
        }

        protected virtual void OnDockWindowAdded(DockWindowEventArgs e)
        {
            DockWindowAdded?.Invoke(this, e);
        }

        protected virtual void OnDockWindowRemoved(DockWindowEventArgs e)
        {
            DockWindowRemoved?.Invoke(this, e);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            DocumentContainer container = e.Control as DocumentContainer;
            if (container != null)
            {
                if (m_mainContainer == null)
                {
                    m_mainContainer = container;
                }
                container.Dock = DockStyle.Fill;
                // The document area is laid out last, so it fills what the edge strips leave.
                Controls.SetChildIndex(container, 0);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (FloatingWindow f in m_floating.ToArray())
                {
                    if (!f.IsDisposed)
                    {
                        f.Dispose();
                    }
                }
                m_floating.Clear();
                foreach (DockWindow w in m_windows.ToArray())
                {
                    if (w.Parent == null && !w.IsDisposed)
                    {
                        w.Dispose();
                    }
                }
                m_windows.Clear();
            }
            base.Dispose(disposing);
        }

        internal void SetActiveWindow(DockWindow w)
        {
            if (m_activeWindow != w)
            {
                m_activeWindow = w;
                ActiveWindowChanged?.Invoke(this, new DockWindowEventArgs(w));
            }
        }

        /// <summary>
        /// Makes the window active and, once the press that activated it is handled, gives its hosted form the
        /// keyboard focus unless a control in the window took it.
        /// </summary>
        internal void ActivateWindow(DockWindow w)
        {
            SetActiveWindow(w);
            HostWindow host = w as HostWindow;
            if (host != null && host.IsHandleCreated)
            {
                host.BeginInvoke((MethodInvoker)(() =>
                {
                    if (!host.IsDisposed && host.Content != null && !host.ContainsFocus)
                    {
                        host.Content.Focus();
                    }
                }));
            }
        }

        internal void ChangeDockState(DockWindow w, DockState state)
        {
            if (w.DockState == state)
            {
                return;
            }
            DockStateChangingEventArgs e = new DockStateChangingEventArgs(w);
            DockStateChanging?.Invoke(this, e);
            if (e.Cancel)
            {
                return;
            }
            try
            {
                ApplyDockState(w, state);
            }
            finally
            {
                DockStateChanged?.Invoke(this, new DockWindowEventArgs(w));
            }
        }

        internal void DockWindowTo(DockWindow w, DockWindow target, DockPosition position)
        {
            if (target == null || target.DockManager != this)
            {
                throw new ArgumentException("The target window is not in this RadDock.", nameof(target));
            }
            if (target == w)
            {
                return;
            }
            DockStateChangingEventArgs e = new DockStateChangingEventArgs(w);
            DockStateChanging?.Invoke(this, e);
            if (e.Cancel)
            {
                return;
            }
            try
            {
                PlaceRelative(w, target, position);
            }
            finally
            {
                DockStateChanged?.Invoke(this, new DockWindowEventArgs(w));
            }
        }

        internal void CloseWindow(DockWindow w)
        {
            DockWindowCancelEventArgs e = new DockWindowCancelEventArgs(w);
            DockWindowClosing?.Invoke(this, e);
            if (e.Cancel)
            {
                return;
            }
            if (w.CloseAction == DockWindowCloseAction.Hide)
            {
                Detach(w);
                w.SetDockStateSilently(DockState.Hidden);
                return;
            }
            Detach(w);
            m_windows.Remove(w);
            w.DockManager = null;
            if (m_activeWindow == w)
            {
                SetActiveWindow(null);
            }
            OnDockWindowRemoved(new DockWindowEventArgs(w));
            if (w.CloseAction == DockWindowCloseAction.CloseAndDispose && !w.IsDisposed)
            {
                w.Dispose();
            }
        }

        private DocumentTabStrip DocumentStrip
        {
            get
            {
                if (m_documentStrip == null || m_documentStrip.IsDisposed)
                {
                    m_documentStrip = new DocumentTabStrip();
                    m_documentStrip.Dock = DockStyle.Fill;
                    m_documentStrip.DockManager = this;
                    MainDocumentContainer.Controls.Add(m_documentStrip);
                }
                return m_documentStrip;
            }
        }

        private HostWindow CreateHostWindow(Control control, DockType dockType)
        {
            HostWindow w = new HostWindow();
            do
            {
                w.Name = "hostWindow" + (++m_nameCounter).ToString(CultureInfo.InvariantCulture);
            }
            while (m_windows.Any(x => x.Name == w.Name));
            w.DockType = dockType;
            w.CloseAction = dockType == DockType.Document ? DockWindowCloseAction.CloseAndDispose : DockWindowCloseAction.Hide;
            w.Text = control.Text;
            w.LoadContent(control);
            Register(w);
            return w;
        }

        private void Register(DockWindow w)
        {
            w.DockManager = this;
            m_windows.Add(w);
        }

        private int SideSize(DockPosition side, Size size)
        {
            return side == DockPosition.Left || side == DockPosition.Right ? size.Width : size.Height;
        }

        private ToolTabStrip CreateToolStrip(DockPosition side, int size)
        {
            ToolTabStrip strip = new ToolTabStrip();
            strip.DockManager = this;
            strip.Side = side;
            DockStyle style = side == DockPosition.Left ? DockStyle.Left : side == DockPosition.Top ? DockStyle.Top
                : side == DockPosition.Bottom ? DockStyle.Bottom : DockStyle.Right;
            strip.Dock = style;
            Splitter splitter = new Splitter();
            splitter.Dock = style;
            strip.Splitter = splitter;
            // Added last = laid out first: the new strip is outermost, its splitter just inside it.
            Controls.Add(splitter);
            Controls.Add(strip);
            if (size <= 0)
            {
                size = 200;
            }
            strip.SizeInfo.AbsoluteSize = new Size(size, size);
            return strip;
        }

        private DockTabStrip CreateStrip(XElement s)
        {
            string kind = (string)s.Attribute("Kind");
            if (kind == "Document")
            {
                return DocumentStrip;
            }
            if (kind == "Floating")
            {
                int[] b = ParseInts((string)s.Attribute("Bounds"), 4);
                FloatingWindow f = CreateFloating();
                f.Bounds = new Rectangle(b[0], b[1], b[2], b[3]);
                ShowFloating(f);
                return f.Strip;
            }
            return CreateToolStrip(ParseEnum<DockPosition>(s, "Side"), int.Parse((string)s.Attribute("Size"), CultureInfo.InvariantCulture));
        }

        private FloatingWindow CreateFloating()
        {
            FloatingWindow f = new FloatingWindow(this);
            m_floating.Add(f);
            f.Disposed += (s, e) => m_floating.Remove(f);
            FloatingWindowCreated?.Invoke(this, new FloatingWindowEventArgs(f));
            return f;
        }

        private void ShowFloating(FloatingWindow f)
        {
            f.UpdateTitle();
            Form owner = TopLevelControl as Form;
            if (owner != null && owner.Visible)
            {
                f.Show(owner);
            }
            else
            {
                f.Show();
            }
        }

        /// <summary>Puts the window in a tab strip (raising TabStripItemCreating) and tidies the strip it left.</summary>
        private void PlaceInStrip(DockWindow w, DockTabStrip strip)
        {
            DockTabStrip old = w.TabStrip;
            if (old == strip)
            {
                strip.SelectedTab = w;
                return;
            }
            if (old != null)
            {
                RememberToolPlace(w, old);
                old.RemoveWindow(w);
            }
            TabStripItem item = new TabStripItem(w);
            RadDockEvents.OnTabStripItemCreating(strip, new TabStripItemCreatingEventArgs(item, w));
            w.TabItem = item;
            w.ToolTipText = item.ToolTipText ?? string.Empty;
            strip.TabPages.Add(w);
            strip.SelectedTab = w;
            if (strip.FloatingWindow != null)
            {
                strip.FloatingWindow.UpdateTitle();
            }
            if (old != null)
            {
                TidyStrip(old);
                if (!old.IsDisposed)
                {
                    old.UpdateAutoHide();
                }
            }
            strip.UpdateAutoHide();
        }

        private void RememberToolPlace(DockWindow w, DockTabStrip strip)
        {
            if (strip is ToolTabStrip && strip.FloatingWindow == null)
            {
                w.LastSide = strip.Side;
                w.LastToolSize = strip.FullExtent;
            }
        }

        private void Detach(DockWindow w)
        {
            DockTabStrip old = w.TabStrip;
            if (old != null)
            {
                RememberToolPlace(w, old);
                old.RemoveWindow(w);
                TidyStrip(old);
            }
            w.TabItem = null;
        }

        /// <summary>An empty tool strip goes away (with its splitter or its floating frame).</summary>
        private void TidyStrip(DockTabStrip strip)
        {
            if (strip == m_documentStrip || strip.TabCount > 0)
            {
                return;
            }
            if (strip.FloatingWindow != null)
            {
                strip.FloatingWindow.CloseFromDock();
                return;
            }
            if (strip.Splitter != null)
            {
                Controls.Remove(strip.Splitter);
                strip.Splitter.Dispose();
            }
            Controls.Remove(strip);
            strip.Dispose();
        }

        private void PlaceRelative(DockWindow w, DockWindow target, DockPosition position)
        {
            if (position == DockPosition.Fill)
            {
                DockTabStrip strip = target.TabStrip;
                if (strip == null)
                {
                    strip = DocumentStrip;
                    w.SetDockStateSilently(DockState.TabbedDocument);
                }
                else
                {
                    w.SetDockStateSilently(target.DockState);
                }
                PlaceInStrip(w, strip);
            }
            else
            {
                w.SetDockStateSilently(DockState.Docked);
                w.LastSide = position;
                PlaceInStrip(w, CreateToolStrip(position, w.LastToolSize > 0 ? w.LastToolSize : SideSize(position, w.Size)));
            }
        }

        private void ApplyDockState(DockWindow w, DockState state)
        {
            switch (state)
            {
                case DockState.TabbedDocument:
                    PlaceInStrip(w, DocumentStrip);
                    break;
                case DockState.Docked:
                case DockState.AutoHide:
                    DockTabStrip current = w.TabStrip;
                    if (current == null || current == m_documentStrip || current.FloatingWindow != null)
                    {
                        int size = w.LastToolSize > 0 ? w.LastToolSize : SideSize(w.LastSide, w.DefaultFloatingSize.IsEmpty ? w.Size : w.DefaultFloatingSize);
                        PlaceInStrip(w, CreateToolStrip(w.LastSide, size));
                    }
                    break;
                case DockState.Hidden:
                    Detach(w);
                    break;
                case DockState.Floating:
                    Size floatingSize = w.DefaultFloatingSize.IsEmpty ? new Size(Math.Max(300, w.Width), Math.Max(200, w.Height)) : w.DefaultFloatingSize;
                    Rectangle screen = Screen.FromControl(this).WorkingArea;
                    floatingSize = new Size(Math.Min(floatingSize.Width, screen.Width), Math.Min(floatingSize.Height, screen.Height));
                    FloatingWindow f = CreateFloating();
                    Point p = IsHandleCreated ? PointToScreen(new Point(40, 40)) : Cursor.Position;
                    f.Bounds = new Rectangle(p, floatingSize);
                    ShowFloating(f);
                    // Shown before the window moves in, so Mono maps the hosted form in the new top-level window.
                    PlaceInStrip(w, f.Strip);
                    break;
            }
            w.SetDockStateSilently(state);
            if (w.TabStrip != null)
            {
                w.TabStrip.UpdateAutoHide();
            }
        }

        private void RemoveAllWindows()
        {
            foreach (DockWindow w in m_windows.ToArray())
            {
                Detach(w);
                w.DockManager = null;
                w.Dispose();
            }
            m_windows.Clear();
            SetActiveWindow(null);
        }

        private static string FormatInts(params int[] values)
        {
            return string.Join(",", values.Select(v => v.ToString(CultureInfo.InvariantCulture)));
        }

        private static int[] ParseInts(string text, int count)
        {
            int[] values = (text ?? string.Empty).Split(',').Select(v => int.Parse(v, CultureInfo.InvariantCulture)).ToArray();
            if (values.Length != count)
            {
                throw new InvalidDataException("Expected " + count + " numbers: " + text);
            }
            return values;
        }

        private static T ParseEnum<T>(XElement x, string name)
        {
            string text = (string)x.Attribute(name);
            if (text == null)
            {
                throw new InvalidDataException("Missing attribute " + name);
            }
            return (T)Enum.Parse(typeof(T), text);
        }

        /// <summary>One window of a layout, read before anything is changed.</summary>
        private sealed class WindowRecord
        {
            public WindowRecord(XElement x, int stripCount)
            {
                Type = (string)x.Attribute("Type") ?? "HostWindow";
                Name = (string)x.Attribute("Name") ?? string.Empty;
                Text = (string)x.Attribute("Text") ?? string.Empty;
                State = ParseEnum<DockState>(x, "DockState");
                DockType = ParseEnum<DockType>(x, "DockType");
                Allowed = ParseEnum<AllowedDockState>(x, "AllowedDockState");
                CloseAction = ParseEnum<DockWindowCloseAction>(x, "CloseAction");
                LastSide = ParseEnum<DockPosition>(x, "LastSide");
                int[] size = ParseInts((string)x.Attribute("DefaultFloatingSize"), 2);
                FloatingSize = new Size(size[0], size[1]);
                Strip = int.Parse((string)x.Attribute("Strip") ?? "-1", CultureInfo.InvariantCulture);
                Selected = (bool?)x.Attribute("Selected") ?? false;
                if (Strip >= stripCount)
                {
                    throw new InvalidDataException("Unknown strip " + Strip);
                }
            }

            public string Type { get; private set; }
            public string Name { get; private set; }
            public string Text { get; private set; }
            public DockState State { get; private set; }
            public DockType DockType { get; private set; }
            public AllowedDockState Allowed { get; private set; }
            public DockWindowCloseAction CloseAction { get; private set; }
            public DockPosition LastSide { get; private set; }
            public Size FloatingSize { get; private set; }
            public int Strip { get; private set; }
            public bool Selected { get; private set; }
        }
    }
}
