// Stand-in for Telerik UI for WinForms (not to be had here): buttons, toggle/check/radio buttons and the
// drop-down button, each on the nearest WinForms control, with the element tree the designer code casts.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// A WinForms button whose text, image and layout follow its RadButtonElement (GetChildAt(0)), so the designer's
    /// element-level sets show. ButtonElement.ToolTipText and ToolTipTextNeeded give the hover tooltip.
    /// </summary>
    public class RadButtonBase : Button, ISupportInitialize
    {
        private readonly RadControlCore m_core;
        private readonly RadButtonElement m_element;
        private ToolTip m_toolTip;
        private ToolTipTextNeededEventHandler m_toolTipTextNeeded;
        private bool m_syncing;

        public event ToolTipTextNeededEventHandler ToolTipTextNeeded
        {
            add { m_toolTipTextNeeded += value; }
            remove { m_toolTipTextNeeded -= value; }
        }

        public RadButtonBase()
        {
            m_core = new RadControlCore(this);
            m_element = m_core.RootElement.AddChild(new RadButtonElement());
            m_element.ImageAlignment = ContentAlignment.MiddleLeft;
            base.ImageAlign = ContentAlignment.MiddleLeft;
            m_element.PropertyChanged += Element_PropertyChanged;
        }

        public RootRadElement RootElement => m_core.RootElement;
        public RadButtonElement ButtonElement => m_element;
        /// <summary>
        /// Only stored; in Telerik, setting ThemeName restyles the control with that theme.
        /// </summary>
        public string ThemeName { get; set; }

        public RadElement GetChildAt(int index)
        {
            return m_core.RootElement.GetChildAt(index);
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                if (!m_syncing && m_element != null)
                {
                    m_syncing = true;
                    m_element.Text = value;
                    m_syncing = false;
                }
            }
        }

        public new Image Image
        {
            get { return m_element.Image; }
            set { m_element.Image = value; }
        }

        public ContentAlignment ImageAlignment
        {
            get { return m_element.ImageAlignment; }
            set
            {
                m_element.ImageAlignment = value;
                base.ImageAlign = value;
            }
        }

        public new TextImageRelation TextImageRelation
        {
            get { return m_element.TextImageRelation; }
            set
            {
                m_element.TextImageRelation = value;
                base.TextImageRelation = value;
            }
        }

        public virtual void BeginInit()
        {
        }

        /// <summary>Takes over the layout the designer set on the element.</summary>
        public virtual void EndInit()
        {
            // Any value the element holds that the enum does not define is skipped, because the
            // WinForms ImageAlign and TextImageRelation setters throw InvalidEnumArgumentException
            // on it.
            if (Enum.IsDefined(typeof(ContentAlignment), m_element.ImageAlignment))
            {
                base.ImageAlign = m_element.ImageAlignment;
            }
            if (Enum.IsDefined(typeof(TextImageRelation), m_element.TextImageRelation))
            {
                base.TextImageRelation = m_element.TextImageRelation;
            }
        }

        private void Element_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(RadItem.Text) && !m_syncing)
            {
                m_syncing = true;
                base.Text = m_element.Text;
                m_syncing = false;
            }
            else if (e.PropertyName == nameof(RadButtonItem.Image))
            {
                base.Image = m_element.Image;
            }
            else if (e.PropertyName == nameof(RadElement.Enabled))
            {
                Enabled = m_element.Enabled;
            }
            else if (e.PropertyName == nameof(RadElement.Visibility))
            {
                Visible = m_element.Visibility == ElementVisibility.Visible;
            }
        }

        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            string text = m_element.ToolTipText;
            if (m_toolTipTextNeeded != null)
            {
                ToolTipTextNeededEventArgs args = new ToolTipTextNeededEventArgs(text);
                m_toolTipTextNeeded(this, args);
                text = args.ToolTipText;
            }
            if (!string.IsNullOrEmpty(text))
            {
                if (m_toolTip == null)
                {
                    m_toolTip = new ToolTip();
                }
                Point p = PointToClient(Cursor.Position);
                m_toolTip.Show(text, this, p.X, p.Y + 20, 5000);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (m_toolTip != null)
            {
                m_toolTip.Hide(this);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_toolTip != null)
            {
                m_toolTip.Dispose();
                m_toolTip = null;
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>Push button.</summary>
    public class RadButton : RadButtonBase
    {
    }

    /// <summary>
    /// Button with a drop-down menu of RadMenuItem/RadMenuButtonItem entries (shown below the button on click;
    /// each entry raises its own Click).
    /// </summary>
    public class RadDropDownButton : RadButtonBase
    {
        private readonly RadItemOwnerCollection m_items;

        public RadDropDownButton()
        {
            m_items = new RadItemOwnerCollection(ButtonElement);
        }

        public RadItemOwnerCollection Items => m_items;

        /// <summary>
        /// Telerik opens its own popup menu, but this stub builds a new ContextMenuStrip from the
        /// non-collapsed entries on each click; disposal is posted with BeginInvoke so the menu is
        /// not disposed inside its own Closed event.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.ShowItemToolTips = true;
            foreach (RadItem item in m_items)
            {
                if (item.Visibility != ElementVisibility.Collapsed)
                {
                    menu.Items.Add(item.CreateToolStripItem());
                }
            }
            menu.Closed += (s, args) => BeginInvoke((MethodInvoker)menu.Dispose);
            menu.Show(this, new Point(0, Height));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The arrow is painted by hand as a triangle 7 pixels wide and 4 high, 12 pixels in
            // from the right edge and near the vertical middle, and it turns grey when the button
            // is disabled; Telerik draws it as an arrow element.
            int x = Width - 12;
            int y = Height / 2 - 1;
            Color color = Enabled ? ForeColor : SystemColors.GrayText;
            using (SolidBrush brush = new SolidBrush(color))
            {
                e.Graphics.FillPolygon(brush, new[] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) });
            }
        }
    }

    /// <summary>Two-state button (a check box drawn as a button); ToggleState follows CheckState.</summary>
    public class RadToggleButton : RadCheckBox
    {
        /// <summary>
        /// Built on RadCheckBox here, the reverse of Telerik, where RadCheckBox derives from
        /// RadToggleButton, so a check box is not a RadToggleButton in this stub; Appearance.Button
        /// draws it as a push button.
        /// </summary>
        public RadToggleButton()
            : base(new RadButtonElement())
        {
            Appearance = Appearance.Button;
            TextAlign = ContentAlignment.MiddleCenter;
        }
    }

    /// <summary>Check box; ToggleState follows CheckState.</summary>
    public class RadCheckBox : CheckBox, ISupportInitialize
    {
        private readonly RadControlCore m_core;

        public event StateChangedEventHandler ToggleStateChanged;

        public RadCheckBox()
            : this(new RadCheckBoxElement())
        {
        }

        protected RadCheckBox(RadElement element)
        {
            m_core = new RadControlCore(this);
            m_core.RootElement.AddChild(element);
        }

        public RootRadElement RootElement => m_core.RootElement;
        public string ThemeName { get; set; }

        public RadElement GetChildAt(int index)
        {
            return m_core.RootElement.GetChildAt(index);
        }

        public ToggleState ToggleState
        {
            get { return ToggleStateConvert.FromCheckState(CheckState); }
            set { CheckState = ToggleStateConvert.ToCheckState(value); }
        }

        public bool IsChecked
        {
            get { return Checked; }
            set { Checked = value; }
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }

        protected override void OnCheckStateChanged(EventArgs e)
        {
            base.OnCheckStateChanged(e);
            ToggleStateChanged?.Invoke(this, new StateChangedEventArgs(ToggleState));
        }
    }

    /// <summary>Radio button; ToggleState follows Checked (siblings in the same container exclude each other).</summary>
    public class RadRadioButton : RadioButton, ISupportInitialize
    {
        private readonly RadControlCore m_core;

        public event StateChangedEventHandler ToggleStateChanged;

        public RadRadioButton()
        {
            m_core = new RadControlCore(this);
            m_core.RootElement.AddChild(new RadButtonElement());
        }

        public RootRadElement RootElement => m_core.RootElement;
        public string ThemeName { get; set; }

        public RadElement GetChildAt(int index)
        {
            return m_core.RootElement.GetChildAt(index);
        }

        public ToggleState ToggleState
        {
            get { return Checked ? ToggleState.On : ToggleState.Off; }
            set { Checked = value == ToggleState.On; }
        }

        public CheckState CheckState
        {
            get { return Checked ? CheckState.Checked : CheckState.Unchecked; }
            set { Checked = value == CheckState.Checked; }
        }

        public bool IsChecked
        {
            get { return Checked; }
            set { Checked = value; }
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            ToggleStateChanged?.Invoke(this, new StateChangedEventArgs(ToggleState));
        }
    }

    internal static class ToggleStateConvert
    {
        public static ToggleState FromCheckState(CheckState state)
        {
            switch (state)
            {
                case CheckState.Checked:
                    return ToggleState.On;
                case CheckState.Indeterminate:
                    return ToggleState.Indeterminate;
                default:
                    return ToggleState.Off;
            }
        }

        public static CheckState ToCheckState(ToggleState state)
        {
            switch (state)
            {
                case ToggleState.On:
                    return CheckState.Checked;
                case ToggleState.Indeterminate:
                    return CheckState.Indeterminate;
                default:
                    return CheckState.Unchecked;
            }
        }
    }
}
