// Stand-in for Telerik UI for WinForms (not to be had here): panels (plain, scrollable, collapsible), the group box
// and the waiting bar, each on the nearest WinForms control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.Enumerations
{
    public enum WaitingBarStyles
    {
        Indicator = 0,
        Throbber = 1,
        Dash = 2,
    }
}

namespace Telerik.WinControls.UI
{
    public enum CollapsiblePanelAnimationType
    {
        Slide = 0,
        Reveal = 1,
    }

    public enum CollapsiblePanelContentSizingMode
    {
        None = 0,
        FitToContentHeight = 1,
        FitToContentWidth = 2,
    }

    /// <summary>Plain panel.</summary>
    public class RadPanel : Panel, ISupportInitialize
    {
        private readonly RadControlCore m_core;

        /// <summary>Touch zoom; there is no touch input here, so it is never raised.</summary>
        public event ZoomGestureEventHandler ZoomGesture;

        public RadPanel()
        {
            m_core = new RadControlCore(this);
        }

        public RootRadElement RootElement => m_core.RootElement;
        /// <summary>
        /// In this stub, as in each control in this file, ThemeName only stores the name and
        /// changes nothing, whereas setting it on a Telerik control applies that theme's look to
        /// it.
        /// </summary>
        public string ThemeName { get; set; }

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
    }

    /// <summary>The scrolling inner panel of RadScrollablePanel and RadCollapsiblePanel: child controls go here.</summary>
    public class RadScrollablePanelContainer : Panel
    {
        public RadScrollablePanelContainer()
        {
            AutoScroll = true;
        }
    }

    /// <summary>Panel whose PanelContainer (filling it) scrolls its contents; the container's Scroll is raised here too.</summary>
    public class RadScrollablePanel : Panel, ISupportInitialize
    {
        private readonly RadControlCore m_core;
        private readonly RadScrollablePanelContainer m_container;

        public RadScrollablePanel()
        {
            m_core = new RadControlCore(this);
            m_container = new RadScrollablePanelContainer();
            m_container.Dock = DockStyle.Fill;
            m_container.Scroll += (s, e) => OnScroll(e);
            Controls.Add(m_container);
        }

        public RootRadElement RootElement => m_core.RootElement;
        public RadScrollablePanelContainer PanelContainer => m_container;
        public string ThemeName { get; set; }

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
    }

    /// <summary>Header of a collapsible panel (its Size is the header's size).</summary>
    public class CollapsiblePanelHeaderElement : LightVisualElement
    {
    }

    /// <summary>Element of a collapsible panel; IsExpanded expands or collapses the panel.</summary>
    public class RadCollapsiblePanelElement : LightVisualElement
    {
        private readonly RadCollapsiblePanel m_owner;

        internal RadCollapsiblePanelElement(RadCollapsiblePanel owner)
        {
            m_owner = owner;
            HeaderElement = AddChild(new CollapsiblePanelHeaderElement());
        }

        public CollapsiblePanelHeaderElement HeaderElement { get; private set; }

        public bool IsExpanded
        {
            get { return m_owner.IsExpanded; }
            set { m_owner.IsExpanded = value; }
        }

        // cosmetic
        public CollapsiblePanelAnimationType AnimationType { get; set; }
        public CollapsiblePanelContentSizingMode ContentSizingMode { get; set; }
    }

    /// <summary>
    /// Panel with a clickable header. Collapsed, only the header shows; a height set while collapsed is kept for the
    /// next expand. Expanding/Collapsing can cancel; Expanded/Collapsed follow.
    /// </summary>
    public class RadCollapsiblePanel : Panel, ISupportInitialize
    {
        private const int HeaderHeight = 28;

        private readonly RadControlCore m_core;
        private readonly RadCollapsiblePanelElement m_element;
        private readonly RadScrollablePanelContainer m_container;
        private bool m_expanded = true;
        private int m_expandedHeight;
        private bool m_settingHeight;
        private string m_headerText = string.Empty;

        public event CancelEventHandler Expanding;
        public event CancelEventHandler Collapsing;
        public event EventHandler Expanded;
        public event EventHandler Collapsed;

        public RadCollapsiblePanel()
        {
            m_core = new RadControlCore(this);
            m_element = m_core.RootElement.AddChild(new RadCollapsiblePanelElement(this));
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            m_container = new RadScrollablePanelContainer();
            m_container.AutoScroll = false;
            Controls.Add(m_container);
            Size = new Size(200, 200);
            m_expandedHeight = Height;
            LayoutContainer();
        }

        public RootRadElement RootElement => m_core.RootElement;
        public RadCollapsiblePanelElement CollapsiblePanelElement => m_element;
        public RadScrollablePanelContainer PanelContainer => m_container;
        public string ThemeName { get; set; }

        public RadElement GetChildAt(int index)
        {
            return m_core.RootElement.GetChildAt(index);
        }

        public string HeaderText
        {
            get { return m_headerText; }
            set
            {
                m_headerText = value ?? string.Empty;
                m_element.HeaderElement.Text = m_headerText;
                Invalidate();
            }
        }

        public bool IsExpanded
        {
            get { return m_expanded; }
            set
            {
                if (value)
                {
                    Expand();
                }
                else
                {
                    Collapse();
                }
            }
        }

        // cosmetic
        public Rectangle OwnerBoundsCache { get; set; }

        private void Expand()
        {
            if (m_expanded)
            {
                return;
            }
            CancelEventArgs e = new CancelEventArgs();
            Expanding?.Invoke(this, e);
            if (e.Cancel)
            {
                return;
            }
            m_expanded = true;
            m_container.Visible = true;
            // The stub sets the height in a single step and only stores AnimationType, whereas
            // Telerik's collapsible panel animates expanding and collapsing by default.
            SetHeight(m_expandedHeight);
            Invalidate();
            Expanded?.Invoke(this, EventArgs.Empty);
        }

        public void Collapse()
        {
            if (!m_expanded)
            {
                return;
            }
            CancelEventArgs e = new CancelEventArgs();
            Collapsing?.Invoke(this, e);
            if (e.Cancel)
            {
                return;
            }
            m_expandedHeight = Height;
            m_expanded = false;
            m_container.Visible = false;
            SetHeight(HeaderHeight);
            Invalidate();
            Collapsed?.Invoke(this, EventArgs.Empty);
        }

        public void SuspendUpdate()
        {
        }

        public void ResumeUpdate()
        {
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
            LayoutContainer();
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (!m_expanded && !m_settingHeight && (specified & BoundsSpecified.Height) != 0)
            {
                m_expandedHeight = height;
                height = HeaderHeight;
            }
            base.SetBoundsCore(x, y, width, height, specified);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            LayoutContainer();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle header = new Rectangle(0, 0, Width, HeaderHeight);
            using (SolidBrush back = new SolidBrush(HeaderColor(BackColor)))
            {
                e.Graphics.FillRectangle(back, header);
            }
            ControlPaint.DrawBorder(e.Graphics, header, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            int cx = 12;
            int cy = HeaderHeight / 2;
            Point[] arrow = m_expanded
                ? new[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 3) }
                : new[] { new Point(cx - 2, cy - 4), new Point(cx - 2, cy + 4), new Point(cx + 3, cy) };
            Color fore = Enabled ? ForeColor : SystemColors.GrayText;
            using (SolidBrush brush = new SolidBrush(fore))
            {
                e.Graphics.FillPolygon(brush, arrow);
            }
            Rectangle textArea = new Rectangle(22, 0, Math.Max(0, Width - 24), HeaderHeight);
            TextRenderer.DrawText(e.Graphics, m_headerText, Font, textArea, fore,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left && e.Y < HeaderHeight)
            {
                IsExpanded = !m_expanded;
            }
        }

        /// <summary>Header background: the panel's colour a little darker.</summary>
        internal static Color HeaderColor(Color back)
        {
            Color dark = SystemColors.ControlDark;
            return Color.FromArgb((back.R * 3 + dark.R) / 4, (back.G * 3 + dark.G) / 4, (back.B * 3 + dark.B) / 4);
        }

        private void SetHeight(int height)
        {
            m_settingHeight = true;
            try
            {
                Height = height;
            }
            finally
            {
                m_settingHeight = false;
            }
        }

        private void LayoutContainer()
        {
            if (m_container == null)
            {
                return;
            }
            m_element.HeaderElement.Bounds = new Rectangle(0, 0, Width, HeaderHeight);
            m_element.Bounds = new Rectangle(0, 0, Width, Height);
            if (m_expanded)
            {
                m_container.SetBounds(1, HeaderHeight, Math.Max(0, Width - 2), Math.Max(0, Height - HeaderHeight));
            }
        }
    }

    /// <summary>Group box element: child 0 holds [0] fill and [1] the frame's border.</summary>
    public class RadGroupBoxElement : LightVisualElement
    {
        public RadGroupBoxElement()
        {
            Content = AddChild(new VisualElement());
            Content.AddChild(new FillPrimitive());
            Border = Content.AddChild(new BorderPrimitive());
        }

        internal VisualElement Content { get; private set; }
        internal BorderPrimitive Border { get; private set; }
    }

    /// <summary>Group box; HeaderText is the caption. Hiding the element's border primitive leaves out the frame.</summary>
    public class RadGroupBox : GroupBox, ISupportInitialize
    {
        private readonly RadControlCore m_core;
        private readonly RadGroupBoxElement m_element;

        public RadGroupBox()
        {
            m_core = new RadControlCore(this);
            m_element = m_core.RootElement.AddChild(new RadGroupBoxElement());
            m_element.Border.PropertyChanged += (s, e) => Invalidate();
        }

        public RootRadElement RootElement => m_core.RootElement;
        public string ThemeName { get; set; }

        public RadElement GetChildAt(int index)
        {
            return m_core.RootElement.GetChildAt(index);
        }

        public string HeaderText
        {
            get { return Text; }
            set { Text = value; }
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (m_element.Border.Visibility == ElementVisibility.Visible)
            {
                base.OnPaint(e);
                return;
            }
            if (!string.IsNullOrEmpty(Text))
            {
                TextRenderer.DrawText(e.Graphics, Text, Font, new Point(6, 0), Enabled ? ForeColor : SystemColors.GrayText);
            }
        }
    }

    /// <summary>Busy indicator: a marquee progress bar that runs between StartWaiting and StopWaiting.</summary>
    public class RadWaitingBar : ProgressBar, ISupportInitialize
    {
        private readonly RadControlCore m_core;
        private int m_speed = 90;

        public RadWaitingBar()
        {
            m_core = new RadControlCore(this);
            Style = ProgressBarStyle.Blocks;
        }

        public RootRadElement RootElement => m_core.RootElement;
        public string ThemeName { get; set; }

        /// <summary>Time between animation steps in milliseconds.</summary>
        public int WaitingSpeed
        {
            get { return m_speed; }
            set
            {
                m_speed = Math.Max(1, value);
                MarqueeAnimationSpeed = m_speed;
            }
        }

        // cosmetic
        public Size WaitingIndicatorSize { get; set; }
        public WaitingBarStyles WaitingStyle { get; set; }

        public RadElement GetChildAt(int index)
        {
            return m_core.RootElement.GetChildAt(index);
        }

        public void StartWaiting()
        {
            MarqueeAnimationSpeed = m_speed;
            Style = ProgressBarStyle.Marquee;
        }

        public void StopWaiting()
        {
            Style = ProgressBarStyle.Blocks;
            Value = Minimum;
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }
    }
}
