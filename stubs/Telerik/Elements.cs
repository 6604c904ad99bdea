// Stand-in for Telerik UI for WinForms (not to be had here): button, label, editor and menu elements.
// They are plain objects; the strip or control that holds them shows each one as a ToolStripItem.
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    /// <summary>Base of the button-like items: an image next to the text.</summary>
    public partial class RadButtonItem : RadItem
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
        public ContentAlignment ImageAlignment { get; set; }
        public ContentAlignment TextAlignment { get; set; } = ContentAlignment.MiddleCenter;
        public TextImageRelation TextImageRelation { get; set; } = TextImageRelation.Overlay;
    }

    /// <summary>Button element. Children: [0] fill, [1] image-and-text panel, [2] border.</summary>
    public partial class RadButtonElement : RadButtonItem
    {
        public RadButtonElement()
        {
            AddChild(new FillPrimitive());
            LayoutPanel = AddChild(new ImageAndTextLayoutPanel());
            AddChild(new BorderPrimitive());
        }

        public RadButtonElement(string text)
            : this()
        {
            Text = text;
        }

        internal ImageAndTextLayoutPanel LayoutPanel { get; private set; }

        public bool ShowBorder { get; set; } = true;
    }

    /// <summary>Button showing only an image (the ribbon's help button).</summary>
    public partial class RadImageButtonElement : RadButtonElement
    {
        public Size DefaultSize { get; set; }
    }

    /// <summary>Label element. Children: [0] fill, [1] border, [2] image-and-text panel.</summary>
    public partial class RadLabelElement : RadItem
    {
        private Image m_image;

        public RadLabelElement()
        {
            AddChild(new FillPrimitive());
            AddChild(new BorderPrimitive());
            LayoutPanel = AddChild(new ImageAndTextLayoutPanel());
        }

        internal ImageAndTextLayoutPanel LayoutPanel { get; private set; }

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
        public ContentAlignment TextAlignment { get; set; } = ContentAlignment.MiddleLeft;
        public TextImageRelation TextImageRelation { get; set; } = TextImageRelation.Overlay;
        public bool TextWrap { get; set; }

        internal override ToolStripItem CreateToolStripItem()
        {
            ToolStripStatusLabel label = new ToolStripStatusLabel();
            label.TextAlign = ContentAlignment.MiddleLeft;
            ElementToolStripBinder.Bind(this, label);
            return label;
        }
    }

    /// <summary>Check box element: shown as a check box; Click and CheckStateChanged follow the user's clicks.</summary>
    public partial class RadCheckBoxElement : RadItem
    {
        private bool m_checked;

        public event EventHandler CheckStateChanged;

        public bool Checked
        {
            get { return m_checked; }
            set
            {
                if (m_checked != value)
                {
                    m_checked = value;
                    OnPropertyChanged(nameof(Checked));
                    CheckStateChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public CheckState CheckState
        {
            get { return m_checked ? CheckState.Checked : CheckState.Unchecked; }
            set { Checked = value != CheckState.Unchecked; }
        }

        /// <summary>When true the user's clicks do not change Checked.</summary>
        public bool ReadOnly { get; set; }

        internal override ToolStripItem CreateToolStripItem()
        {
            CheckBox box = new CheckBox();
            box.AutoSize = true;
            box.BackColor = Color.Transparent;
            box.Text = Text;
            box.Checked = m_checked;
            box.AutoCheck = false;
            box.Click += (s, e) =>
            {
                if (!ReadOnly)
                {
                    Checked = !Checked;
                }
                PerformClick();
            };
            PropertyChanged += (s, e) =>
            {
                if ((RenderedItem as ToolStripControlHost)?.Control != box)
                {
                    return;
                }
                if (e.PropertyName == nameof(Checked))
                {
                    box.Checked = m_checked;
                }
                else if (e.PropertyName == nameof(Text))
                {
                    box.Text = Text;
                }
            };
            ToolStripControlHost host = new ToolStripControlHost(box);
            ElementToolStripBinder.Bind(this, host);
            return host;
        }
    }

    /// <summary>Text box element: shown as a text box; Text and TextChanged follow the user's typing.</summary>
    public partial class RadTextBoxElement : RadItem
    {
        public HorizontalAlignment TextAlign { get; set; }

        internal override ToolStripItem CreateToolStripItem()
        {
            ToolStripTextBox box = new ToolStripTextBox();
            box.TextBox.TextAlign = TextAlign;
            box.Text = Text;
            int width = MinSize.Width > 0 ? MinSize.Width : 200;
            box.Size = new Size(width, box.Height);
            box.TextChanged += (s, e) => Text = box.Text;
            PropertyChanged += (s, e) =>
            {
                if (RenderedItem == box && e.PropertyName == nameof(Text) && box.Text != Text)
                {
                    box.Text = Text;
                }
            };
            ElementToolStripBinder.Bind(this, box);
            return box;
        }
    }

    /// <summary>Base of menu items.</summary>
    public partial class RadMenuItemBase : RadButtonItem
    {
        internal override ToolStripItem CreateToolStripItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            ElementToolStripBinder.Bind(this, item);
            return item;
        }
    }

    /// <summary>Menu entry; Click is raised with the item as sender.</summary>
    public partial class RadMenuItem : RadMenuItemBase
    {
        public RadMenuItem()
        {
        }

        public RadMenuItem(string text)
        {
            Text = text;
        }

        public RadMenuItem(string text, object tag)
            : this(text)
        {
            Tag = tag;
        }
    }

    /// <summary>Menu entry drawn as a button. Children: [0] fill, [1] border, [2] the button element.</summary>
    public partial class RadMenuButtonItem : RadMenuItemBase
    {
        public RadMenuButtonItem()
        {
            AddChild(new FillPrimitive());
            AddChild(new BorderPrimitive());
            ButtonElement = AddChild(new RadButtonElement());
        }

        public RadMenuButtonItem(string text)
            : this()
        {
            Text = text;
        }

        public RadButtonElement ButtonElement { get; private set; }
    }

    /// <summary>Scroll bar element; its owner raises Scroll.</summary>
    public partial class RadScrollBarElement : RadItem
    {
        public event ScrollEventHandler Scroll;

        public int Value { get; set; }
        public int Minimum { get; set; }
        public int Maximum { get; set; }

        /// <summary>Raises Scroll (called by the control that owns the real scroll bar).</summary>
        internal void RaiseScroll(ScrollEventArgs e)
        {
            Value = e.NewValue;
            Scroll?.Invoke(this, e);
        }
    }

    /// <summary>Screen tip of an item (cosmetic).</summary>
    public partial class RadOffice2007ScreenTipElement : RadItem
    {
        public string Description { get; set; }
        public Type TemplateType { get; set; }
        public Size TipSize { get; set; }
    }
}
