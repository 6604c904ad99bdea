// Stand-in for Telerik UI for WinForms (not to be had here): the element model (elements are plain objects
// that the owning control renders) and the members shared by all controls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    /// <summary>Identifies a resettable element property (only used as a key).</summary>
    public class RadProperty
    {
        public RadProperty(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>Base of all elements: raises PropertyChanged so the owning control can follow changes.</summary>
    public partial class RadObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>Resets a property to its default value.</summary>
        public virtual void ResetValue(RadProperty property, ValueResetFlags flags)
        {
        }
    }

    /// <summary>Element of a control's element tree.</summary>
    public partial class RadElement : RadObject, ISupportInitialize
    {
        private readonly List<RadElement> m_children = new List<RadElement>();
        private ElementVisibility m_visibility = ElementVisibility.Visible;
        private bool m_enabled = true;
        private Rectangle m_bounds;

        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event EventHandler MouseHover;
        public event MouseEventHandler MouseWheel;

        public RadElement Parent { get; internal set; }

        /// <summary>
        /// The list is handed out as is, so a child added through it gets no Parent and raises no
        /// change; Telerik's element collection sets the parent of each child added to it.
        /// </summary>
        public IList<RadElement> Children => m_children;

        public string Name { get; set; }
        public object Tag { get; set; }

        public ElementVisibility Visibility
        {
            get { return m_visibility; }
            set
            {
                if (m_visibility != value)
                {
                    m_visibility = value;
                    OnPropertyChanged(nameof(Visibility));
                }
            }
        }

        public bool Enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled != value)
                {
                    m_enabled = value;
                    OnPropertyChanged(nameof(Enabled));
                }
            }
        }

        /// <summary>Position and size in the owning control's coordinates (set by the control when it lays out).</summary>
        public Rectangle Bounds
        {
            get { return m_bounds; }
            set
            {
                if (m_bounds != value)
                {
                    m_bounds = value;
                    OnPropertyChanged(nameof(Bounds));
                }
            }
        }

        public Size Size
        {
            get { return m_bounds.Size; }
            set { Bounds = new Rectangle(m_bounds.Location, value); }
        }

        public Rectangle ControlBoundingRectangle => m_bounds;

        public bool IsVisible => m_visibility == ElementVisibility.Visible;

        // cosmetic
        public ContentAlignment Alignment { get; set; }
        public float AngleTransform { get; set; }
        public bool AutoSize { get; set; } = true;
        public RadAutoSizeMode AutoSizeMode { get; set; }
        public Padding Margin { get; set; }
        public Padding Padding { get; set; }
        public Size MaxSize { get; set; }
        public Size MinSize { get; set; }
        public SizeF PositionOffset { get; set; }
        public bool RightToLeft { get; set; }
        public SizeF ScaleTransform { get; set; } = new SizeF(1f, 1f);
        public bool ShouldPaint { get; set; } = true;
        public bool StretchHorizontally { get; set; } = true;
        public bool StretchVertically { get; set; } = true;

        /// <summary>The control whose element tree holds this element, if any.</summary>
        public Control ElementTreeControl
        {
            get
            {
                RadElement e = this;
                while (e.Parent != null)
                {
                    e = e.Parent;
                }
                RootRadElement root = e as RootRadElement;
                return root != null ? root.Control : null;
            }
        }

        public RadElement GetChildAt(int index)
        {
            return index >= 0 && index < m_children.Count ? m_children[index] : null;
        }

        public IEnumerable<RadElement> GetChildren(ChildrenListOptions options)
        {
            foreach (RadElement child in m_children)
            {
                if ((options & ChildrenListOptions.IncludeOnlyVisible) != 0 && child.Visibility != ElementVisibility.Visible)
                {
                    continue;
                }
                yield return child;
            }
        }

        /// <summary>Adds a child to the fixed element tree.</summary>
        internal T AddChild<T>(T child) where T : RadElement
        {
            child.Parent = this;
            m_children.Add(child);
            return child;
        }

        internal void RemoveChildren()
        {
            foreach (RadElement child in m_children)
            {
                child.Parent = null;
            }
            m_children.Clear();
        }

        /// <summary>Asks the owning control to repaint.</summary>
        public void Invalidate()
        {
            Control c = ElementTreeControl;
            if (c != null)
            {
                c.Invalidate();
            }
        }

        /// <summary>
        /// Only repaints the owning control, with no arrange pass and with recursive ignored,
        /// unlike Telerik, which marks the arrangement of the element (and, when asked, of its
        /// children) invalid.
        /// </summary>
        public void InvalidateArrange(bool recursive)
        {
            Invalidate();
        }

        /// <summary>
        /// Only a repaint here; Telerik measures and arranges the pending elements at once.
        /// </summary>
        public void UpdateLayout()
        {
            Invalidate();
        }

        /// <summary>
        /// Does nothing, since no layout runs on these elements; in Telerik, layout passes wait
        /// until ResumeLayout.
        /// </summary>
        public void SuspendLayout(bool recursive)
        {
        }

        /// <summary>
        /// Both arguments are ignored and no layout is performed, unlike Telerik, where
        /// performLayout runs the held layout pass.
        /// </summary>
        public void ResumeLayout(bool recursive, bool performLayout)
        {
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Raises Click with this element as sender (called by the rendering control).</summary>
        public void PerformClick()
        {
            OnClick(EventArgs.Empty);
        }

        protected virtual void OnClick(EventArgs e)
        {
            Click?.Invoke(this, e);
        }

        internal void RaiseDoubleClick(EventArgs e)
        {
            DoubleClick?.Invoke(this, e);
        }

        internal void RaiseMouseHover(EventArgs e)
        {
            MouseHover?.Invoke(this, e);
        }

        internal void RaiseMouseWheel(MouseEventArgs e)
        {
            MouseWheel?.Invoke(this, e);
        }
    }

    /// <summary>Element with colours and font.</summary>
    public partial class VisualElement : RadElement
    {
        public static readonly RadProperty ForeColorProperty = new RadProperty("ForeColor");
        public static readonly RadProperty BackColorProperty = new RadProperty("BackColor");
        public static readonly RadProperty FontProperty = new RadProperty("Font");

        private Color m_foreColor = Color.Empty;
        private Color m_backColor = Color.Empty;
        private Font m_font;

        public Color ForeColor
        {
            get { return m_foreColor; }
            set
            {
                m_foreColor = value;
                OnPropertyChanged(nameof(ForeColor));
            }
        }

        public Color BackColor
        {
            get { return m_backColor; }
            set
            {
                m_backColor = value;
                OnPropertyChanged(nameof(BackColor));
            }
        }

        public Font Font
        {
            get
            {
                if (m_font != null)
                {
                    return m_font;
                }
                Control c = ElementTreeControl;
                return c != null ? c.Font : Control.DefaultFont;
            }
            set
            {
                m_font = value;
                OnPropertyChanged(nameof(Font));
            }
        }

        public TextRenderingHint TextRenderingHint { get; set; }
        public TextRenderingHint DisabledTextRenderingHint { get; set; }

        /// <summary>
        /// Only these three properties are reset, and the flags are ignored, so any other
        /// RadProperty keeps its value; Telerik resets whatever property it is given.
        /// </summary>
        public override void ResetValue(RadProperty property, ValueResetFlags flags)
        {
            if (property == ForeColorProperty)
            {
                ForeColor = Color.Empty;
            }
            else if (property == BackColorProperty)
            {
                BackColor = Color.Empty;
            }
            else if (property == FontProperty)
            {
                Font = null;
            }
        }
    }

    /// <summary>Element the user interacts with: text, tooltip, click.</summary>
    public partial class RadItem : VisualElement
    {
        private string m_text = string.Empty;
        private string m_toolTipText;

        public event EventHandler TextChanged;

        public RadItem()
        {
        }

        public string Text
        {
            get { return m_text; }
            set
            {
                value = value ?? string.Empty;
                if (m_text != value)
                {
                    m_text = value;
                    OnPropertyChanged(nameof(Text));
                    OnTextChanged(EventArgs.Empty);
                }
            }
        }

        public string ToolTipText
        {
            get { return m_toolTipText; }
            set
            {
                m_toolTipText = value;
                OnPropertyChanged(nameof(ToolTipText));
            }
        }

        // cosmetic
        public string AccessibleDescription { get; set; }
        public string AccessibleName { get; set; }
        public string KeyTip { get; set; }
        public bool UseCompatibleTextRendering { get; set; }
        public string DisplayName { get; set; }

        /// <summary>The ToolStripItem showing this item, once a strip has rendered it.</summary>
        internal ToolStripItem RenderedItem { get; set; }

        internal bool IsBound { get; set; }

        /// <summary>Converts a point relative to the item to screen coordinates.</summary>
        public Point PointToScreen(Point point)
        {
            ToolStripItem item = RenderedItem;
            if (item != null && item.Owner != null && item.Owner.IsHandleCreated)
            {
                return item.Owner.PointToScreen(new Point(item.Bounds.X + point.X, item.Bounds.Y + point.Y));
            }
            Control c = ElementTreeControl;
            return c != null && c.IsHandleCreated ? c.PointToScreen(new Point(Bounds.X + point.X, Bounds.Y + point.Y)) : point;
        }

        protected virtual void OnTextChanged(EventArgs e)
        {
            TextChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Builds the ToolStripItem that shows this item on a strip (status strip, command bar, ribbon group).
        /// The default is a button; derived elements override it.
        /// </summary>
        internal virtual ToolStripItem CreateToolStripItem()
        {
            ToolStripButton button = new ToolStripButton();
            ElementToolStripBinder.Bind(this, button);
            return button;
        }
    }

    /// <summary>Element that draws its own text and image.</summary>
    public partial class LightVisualElement : RadItem
    {
        private Image m_image;

        public Image Image
        {
            get { return m_image; }
            set
            {
                m_image = value;
                OnPropertyChanged(nameof(Image));
            }
        }

        // cosmetic
        public bool AutoEllipsis { get; set; }
        public bool DrawBorder { get; set; }
        public bool DrawFill { get; set; }
        public bool DrawText { get; set; } = true;
        public bool FlipText { get; set; }
        public ContentAlignment ImageAlignment { get; set; }
        public ContentAlignment TextAlignment { get; set; } = ContentAlignment.MiddleLeft;
        public TextImageRelation TextImageRelation { get; set; } = TextImageRelation.Overlay;
        public Orientation TextOrientation { get; set; }
        public bool TextWrap { get; set; }
    }

    /// <summary>Root of a control's element tree; forwards the control's mouse wheel.</summary>
    public partial class RootRadElement : VisualElement
    {
        public RootRadElement(Control control)
        {
            Control = control;
            if (control != null)
            {
                control.MouseWheel += (s, e) => RaiseMouseWheel(e);
            }
        }

        public Control Control { get; private set; }

        // cosmetic
        public bool ApplyShapeToControl { get; set; }
        public bool EnableFocusBorder { get; set; }
    }

    /// <summary>Collection of items; raises CollectionChanged so the owning control can re-render.</summary>
    public class RadItemCollection : Collection<RadItem>
    {
        internal event EventHandler CollectionChanged;

        public void AddRange(params RadItem[] items)
        {
            foreach (RadItem item in items)
            {
                Add(item);
            }
        }

        public void AddRange(IEnumerable<RadItem> items)
        {
            foreach (RadItem item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, RadItem item)
        {
            base.InsertItem(index, item);
            OnItemAdded(item);
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void SetItem(int index, RadItem item)
        {
            base.SetItem(index, item);
            OnItemAdded(item);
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

        internal virtual void OnItemAdded(RadItem item)
        {
        }
    }

    /// <summary>Item collection owned by an element: added items get it as their (logical) parent.</summary>
    public class RadItemOwnerCollection : RadItemCollection
    {
        public RadItemOwnerCollection()
        {
        }

        public RadItemOwnerCollection(RadElement owner)
        {
            Owner = owner;
        }

        public RadElement Owner { get; internal set; }

        internal override void OnItemAdded(RadItem item)
        {
            if (Owner != null && item != null)
            {
                item.Parent = Owner;
            }
        }
    }

    /// <summary>
    /// The Telerik-only members shared by the controls. Controls that derive from another WinForms class than
    /// Control hold one of these (see RadControlCore) and expose the same members.
    /// </summary>
    public partial class RadControl : Control, ISupportInitialize
    {
        private readonly RadControlCore m_core;

        public event ToolTipTextNeededEventHandler ToolTipTextNeeded
        {
            add { m_core.ToolTipTextNeeded += value; }
            remove { m_core.ToolTipTextNeeded -= value; }
        }

        public RadControl()
        {
            m_core = new RadControlCore(this);
        }

        public RootRadElement RootElement => m_core.RootElement;
        internal RadControlCore Core => m_core;

        /// <summary>
        /// Only stored by this class, which loads no theme, unlike Telerik, where the name picks
        /// the theme that styles the control.
        /// </summary>
        public string ThemeName { get; set; }
        public bool AllowShowFocusCues { get; set; }
        public bool ShowItemToolTips { get; set; } = true;
        public bool IsLoaded => m_core.IsLoaded;

        public RadElement GetChildAt(int index)
        {
            return m_core.RootElement.GetChildAt(index);
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            m_core.IsLoaded = true;
        }

        /// <summary>Wheel handlers may mark the event handled, so they always get HandledMouseEventArgs.</summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e as HandledMouseEventArgs ?? new HandledMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta));
        }
    }

    /// <summary>
    /// Holds the Telerik-only state of one control: its root element, ToolTipTextNeeded and a tooltip that shows
    /// the text the handlers give. Used by RadControl and by controls deriving from other WinForms classes.
    /// </summary>
    public class RadControlCore
    {
        private readonly Control m_control;
        private ToolTip m_toolTip;

        public event ToolTipTextNeededEventHandler ToolTipTextNeeded
        {
            add
            {
                m_toolTipTextNeeded += value;
                EnsureToolTip();
            }
            remove { m_toolTipTextNeeded -= value; }
        }

        private ToolTipTextNeededEventHandler m_toolTipTextNeeded;

        public RadControlCore(Control control)
        {
            m_control = control;
            RootElement = new RootRadElement(control);
            control.HandleCreated += (s, e) => IsLoaded = true;
        }

        public RootRadElement RootElement { get; private set; }
        public bool IsLoaded { get; set; }

        /// <summary>Asks the ToolTipTextNeeded handlers for a tooltip; null when there is none.</summary>
        public string GetToolTipText(object sender, string defaultText)
        {
            if (m_toolTipTextNeeded == null)
            {
                return defaultText;
            }
            ToolTipTextNeededEventArgs e = new ToolTipTextNeededEventArgs(defaultText);
            m_toolTipTextNeeded(sender, e);
            return e.ToolTipText;
        }

        private void EnsureToolTip()
        {
            if (m_toolTip != null)
            {
                return;
            }
            m_toolTip = new ToolTip();
            m_control.MouseHover += (s, e) =>
            {
                string text = GetToolTipText(m_control, null);
                if (!string.IsNullOrEmpty(text))
                {
                    Point p = m_control.PointToClient(Cursor.Position);
                    m_toolTip.Show(text, m_control, p.X, p.Y + 20, 5000);
                }
            };
            m_control.MouseLeave += (s, e) => m_toolTip.Hide(m_control);
            m_control.Disposed += (s, e) => m_toolTip.Dispose();
        }
    }

    /// <summary>Keeps a ToolStripItem in step with the element it shows (text, image, enabled, visibility, click).</summary>
    internal static class ElementToolStripBinder
    {
        /// <summary>
        /// Telerik paints its elements itself; here each element is shown by a WinForms
        /// ToolStripItem, and the element's Click, DoubleClick and MouseHover fire only through the
        /// item handlers wired below.
        /// </summary>
        public static void Bind(RadItem element, ToolStripItem item)
        {
            element.RenderedItem = item;
            item.Tag = element;
            item.Name = element.Name;
            ApplyLayout(element, item);
            Update(element, item, null);
            if (!element.IsBound)
            {
                element.IsBound = true;
                element.PropertyChanged += (s, e) =>
                {
                    if (element.RenderedItem != null && !element.RenderedItem.IsDisposed)
                    {
                        Update(element, element.RenderedItem, e.PropertyName);
                    }
                };
            }
            if (!(item is ToolStripControlHost))
            {
                item.Click += (s, e) => element.PerformClick();
            }
            item.DoubleClick += (s, e) => element.RaiseDoubleClick(e);
            item.MouseHover += (s, e) => element.RaiseMouseHover(e);
        }

        private static void Update(RadItem element, ToolStripItem item, string property)
        {
            // Hosted controls (text box, check box, combo) keep their own text.
            if ((property == null || property == nameof(RadItem.Text)) && !(item is ToolStripControlHost))
            {
                item.Text = element.Text;
            }
            if (property == null || property == nameof(RadItem.ToolTipText))
            {
                item.ToolTipText = element.ToolTipText;
            }
            if (property == null || property == nameof(RadElement.Enabled))
            {
                item.Enabled = element.Enabled;
            }
            if (property == null || property == nameof(RadElement.Visibility))
            {
                // A strip cannot keep an empty slot, so Hidden hides the item like Collapsed.
                item.Available = element.Visibility == ElementVisibility.Visible;
            }
            if (property == null || property == nameof(VisualElement.ForeColor))
            {
                if (!element.ForeColor.IsEmpty)
                {
                    item.ForeColor = element.ForeColor;
                }
            }
            if (property == null || property == "Image")
            {
                Image image = GetImage(element);
                if (image != null || property != null)
                {
                    item.Image = image;
                }
            }
        }

        /// <summary>The element's ToolStripItem: the one already made for it (so hosted controls are never made twice), or a new one.</summary>
        public static ToolStripItem GetItem(RadItem element)
        {
            ToolStripItem item = element.RenderedItem;
            if (item == null || item.IsDisposed)
            {
                item = element.CreateToolStripItem();
            }
            else if (item.Owner != null)
            {
                item.Owner.Items.Remove(item);
            }
            return item;
        }

        /// <summary>
        /// Shows the elements in a strip's item collection, reusing their items. Items no longer shown are disposed
        /// (Mono finalizes undisposed items and controls badly).
        /// </summary>
        public static void Fill(ToolStripItemCollection target, IEnumerable<RadItem> elements)
        {
            List<ToolStripItem> old = new List<ToolStripItem>();
            foreach (ToolStripItem item in target)
            {
                old.Add(item);
            }
            target.Clear();
            foreach (RadItem element in elements)
            {
                ToolStripItem item = GetItem(element);
                target.Add(item);
                old.Remove(item);
            }
            foreach (ToolStripItem item in old)
            {
                item.Dispose();
            }
        }

        /// <summary>Copies the rendered items' bounds to their elements (call from the strip's Layout event).</summary>
        public static void SyncBounds(ToolStrip strip)
        {
            foreach (ToolStripItem item in strip.Items)
            {
                RadElement element = item.Tag as RadElement;
                if (element != null)
                {
                    element.Bounds = item.Bounds;
                }
            }
        }

        private static void ApplyLayout(RadItem element, ToolStripItem item)
        {
            LightVisualElement light = element as LightVisualElement;
            Telerik.WinControls.UI.RadButtonItem button = element as Telerik.WinControls.UI.RadButtonItem;
            if (light != null)
            {
                item.TextImageRelation = light.TextImageRelation;
                item.DisplayStyle = light.DrawText ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
            }
            else if (button != null)
            {
                item.TextImageRelation = button.TextImageRelation;
                item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            }
        }

        private static Image GetImage(RadItem element)
        {
            LightVisualElement light = element as LightVisualElement;
            if (light != null)
            {
                return light.Image;
            }
            System.Reflection.PropertyInfo p = element.GetType().GetProperty("Image", typeof(Image));
            return p != null ? p.GetValue(element, null) as Image : null;
        }
    }
}

namespace Telerik.WinControls.Primitives
{
    public partial class BasePrimitive : VisualElement
    {
    }

    public partial class FillPrimitive : BasePrimitive
    {
    }

    public partial class BorderPrimitive : BasePrimitive
    {
    }

    public partial class ImagePrimitive : BasePrimitive
    {
        public System.Drawing.Image Image { get; set; }

        // cosmetic
        public System.Drawing.Size DefaultSize { get; set; }
        public System.Windows.Forms.ImageLayout ImageLayout { get; set; }
        public Telerik.WinControls.Enumerations.ImageScaling ImageScaling { get; set; }
    }

    public partial class TextPrimitive : BasePrimitive
    {
        public string Text { get; set; }
        public System.Drawing.ContentAlignment TextAlignment { get; set; }
    }
}

namespace Telerik.WinControls.Layouts
{
    using Telerik.WinControls.Primitives;

    public partial class LayoutPanel : RadElement
    {
    }

    /// <summary>Panel holding an ImagePrimitive (child 0) and a TextPrimitive (child 1).</summary>
    public partial class ImageAndTextLayoutPanel : LayoutPanel
    {
        public ImageAndTextLayoutPanel()
        {
            ImagePrimitive = AddChild(new ImagePrimitive());
            TextPrimitive = AddChild(new TextPrimitive());
        }

        internal ImagePrimitive ImagePrimitive { get; private set; }
        internal TextPrimitive TextPrimitive { get; private set; }
    }
}
