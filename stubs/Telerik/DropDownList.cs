// Stand-in for Telerik UI for WinForms (not to be had here): RadDropDownList (a WinForms combo box) and
// RadDropDownListElement, which holds the items and the selection and shows them in its combo box.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI.Data;

namespace Telerik.WinControls
{
    public enum RadDropDownStyle
    {
        DropDown = 0,
        DropDownList = 1,
    }
}

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Drop-down list element. Its items and selection live in a combo box: the RadDropDownList control itself, or,
    /// for an element placed on a strip (ribbon group), a combo box of its own.
    /// </summary>
    public class RadDropDownListElement : LightVisualElement
    {
        private readonly RadListDataItemCollection m_items = new RadListDataItemCollection();
        private ComboBox m_combo;
        private object m_sender;
        private bool m_rebuilding;
        private int m_lastIndex = -1;

        public event PositionChangedEventHandler SelectedIndexChanged;
        internal event RadPopupClosedEventHandler PopupClosed;

        public RadDropDownListElement()
            : this(null)
        {
        }

        internal RadDropDownListElement(ComboBox owner)
        {
            m_combo = owner ?? new ComboBox();
            m_sender = owner ?? (object)this;
            m_combo.DropDownStyle = ComboBoxStyle.DropDown;
            m_combo.DrawMode = DrawMode.OwnerDrawFixed;
            m_combo.DrawItem += Combo_DrawItem;
            m_combo.SelectedIndexChanged += Combo_SelectedIndexChanged;
            m_combo.DropDownClosed += Combo_DropDownClosed;
            m_items.CollectionChanged += (s, e) => Rebuild();
            m_items.ItemChanged += (s, e) => m_combo.Invalidate();
            m_items.ItemSelected += (s, item) => SelectedIndex = m_items.IndexOf(item);
        }

        /// <summary>The combo box that shows this element.</summary>
        internal ComboBox ComboBox => m_combo;

        public RadListDataItemCollection Items => m_items;

        public int SelectedIndex
        {
            get { return m_combo.SelectedIndex; }
            set
            {
                if (value >= -1 && value < m_items.Count && value != m_combo.SelectedIndex)
                {
                    m_combo.SelectedIndex = value;
                }
            }
        }

        public RadListDataItem SelectedItem
        {
            get
            {
                int index = m_combo.SelectedIndex;
                return index >= 0 && index < m_items.Count ? m_items[index] : null;
            }
        }

        /// <summary>Value of the selected item (its text when it has no value); setting selects the matching item.</summary>
        internal object SelectedValue
        {
            get
            {
                RadListDataItem item = SelectedItem;
                return item == null ? null : (item.Value ?? item.Text);
            }
            set
            {
                for (int i = 0; i < m_items.Count; i++)
                {
                    if (Equals(m_items[i].Value ?? m_items[i].Text, value))
                    {
                        SelectedIndex = i;
                        return;
                    }
                }
                SelectedIndex = -1;
            }
        }

        public RadDropDownStyle DropDownStyle
        {
            get { return m_combo.DropDownStyle == ComboBoxStyle.DropDownList ? RadDropDownStyle.DropDownList : RadDropDownStyle.DropDown; }
            set { m_combo.DropDownStyle = value == RadDropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        public int MaxDropDownItems
        {
            get { return m_combo.MaxDropDownItems; }
            set
            {
                if (value > 0)
                {
                    m_combo.MaxDropDownItems = value;
                }
            }
        }

        /// <summary>The selected value; setting selects the matching item.</summary>
        public object Value
        {
            get { return SelectedValue; }
            set
            {
                if (value != null)
                {
                    SelectedValue = value;
                }
            }
        }

        /// <summary>Strings to show as the items (null leaves the items alone).</summary>
        public object DataSource
        {
            get { return m_dataSource; }
            set
            {
                m_dataSource = value;
                // Each item gets the object's string form as text and the object itself as value.
                // DisplayMember and ValueMember are ignored in this stub, unlike Telerik, where
                // data binding reads the item text and value through them.
                System.Collections.IEnumerable list = value as System.Collections.IEnumerable;
                if (list != null)
                {
                    m_items.Clear();
                    foreach (object o in list)
                    {
                        m_items.Add(new RadListDataItem(Convert.ToString(o), o));
                    }
                }
            }
        }

        private object m_dataSource;

        // cosmetic
        public int ArrowButtonMinWidth { get; set; }
        public object AutoCompleteAppend { get; set; }
        public object AutoCompleteDataSource { get; set; }
        public string AutoCompleteDisplayMember { get; set; }
        public object AutoCompleteSuggest { get; set; }
        public string AutoCompleteValueMember { get; set; }
        public string DataMember { get; set; }
        public object DefaultValue { get; set; }
        public string DisplayMember { get; set; }
        public RadEasingType DropDownAnimationEasing { get; set; }
        public bool DropDownAnimationEnabled { get; set; }
        public string EditableElementText { get; set; }
        public RadDropDownListElement EditorElement { get; set; }
        public object EditorManager { get; set; }
        public object Filter { get; set; }
        public string FilterExpression { get; set; }
        public bool Focusable { get; set; } = true;
        public string FormatString { get; set; }
        public bool FormattingEnabled { get; set; }
        public int ItemHeight { get; set; }
        public int MaxLength { get; set; }
        public object MaxValue { get; set; }
        public object MinValue { get; set; }
        public object NullValue { get; set; }
        public int OwnerOffset { get; set; }
        public bool ShowImageInEditorArea { get; set; } = true;
        public SortStyle SortStyle { get; set; }
        public string ValueMember { get; set; }

        /// <summary>On a strip the element shows as its combo box.</summary>
        internal override ToolStripItem CreateToolStripItem()
        {
            ToolStripControlHost host = new ToolStripControlHost(m_combo);
            ElementToolStripBinder.Bind(this, host);
            return host;
        }

        /// <summary>Fills the combo box from the items again, keeping the selected item selected.</summary>
        private void Rebuild()
        {
            RadListDataItem selected = m_lastIndex >= 0 && m_lastIndex < m_combo.Items.Count ? m_combo.Items[m_lastIndex] as RadListDataItem : null;
            m_rebuilding = true;
            try
            {
                m_combo.BeginUpdate();
                m_combo.Items.Clear();
                foreach (RadListDataItem item in m_items)
                {
                    m_combo.Items.Add(item);
                }
                m_combo.SelectedIndex = selected != null ? m_items.IndexOf(selected) : -1;
                m_combo.EndUpdate();
            }
            finally
            {
                m_rebuilding = false;
            }
            if (m_combo.SelectedIndex != m_lastIndex)
            {
                Combo_SelectedIndexChanged(m_combo, EventArgs.Empty);
            }
        }

        private void Combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_rebuilding)
            {
                return;
            }
            int index = m_combo.SelectedIndex;
            if (index == m_lastIndex)
            {
                return;
            }
            if (m_lastIndex >= 0 && m_lastIndex < m_items.Count)
            {
                m_items[m_lastIndex].SetSelectedSilently(false);
            }
            m_lastIndex = index;
            if (index >= 0)
            {
                m_items[index].SetSelectedSilently(true);
            }
            SelectedIndexChanged?.Invoke(m_sender, new PositionChangedEventArgs(index));
        }

        private void Combo_DropDownClosed(object sender, EventArgs e)
        {
            // The reason is always CloseCalled in this stub, whatever closed the list. The Telerik
            // event reports the actual close reason.
            PopupClosed?.Invoke(m_sender, new RadPopupClosedEventArgs(ToolStripDropDownCloseReason.CloseCalled));
        }

        private void Combo_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0 || e.Index >= m_combo.Items.Count)
            {
                return;
            }
            RadListDataItem item = m_combo.Items[e.Index] as RadListDataItem;
            string text = item != null ? item.Text : Convert.ToString(m_combo.Items[e.Index]);
            Rectangle bounds = e.Bounds;
            if (item != null && item.Image != null)
            {
                int size = Math.Min(item.Image.Height, bounds.Height - 2);
                int width = item.Image.Height > 0 ? item.Image.Width * size / item.Image.Height : 0;
                e.Graphics.DrawImage(item.Image, new Rectangle(bounds.X + 2, bounds.Y + (bounds.Height - size) / 2, width, size));
                bounds = new Rectangle(bounds.X + width + 4, bounds.Y, Math.Max(0, bounds.Width - width - 4), bounds.Height);
            }
            Color color = (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : m_combo.ForeColor;
            TextRenderer.DrawText(e.Graphics, text, e.Font ?? m_combo.Font, bounds, color,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.NoPrefix);
            e.DrawFocusRectangle();
        }
    }

    /// <summary>
    /// Drop-down list on a WinForms combo box. Items, selection and the events are those of its
    /// RadDropDownListElement (GetChildAt(0)); SelectedIndexChanged gives the new position.
    /// </summary>
    public class RadDropDownList : ComboBox, ISupportInitialize
    {
        private readonly RadControlCore m_core;
        private readonly RadDropDownListElement m_element;

        /// <summary>
        /// In this stub the control is itself a WinForms ComboBox, and its element uses it as the
        /// combo box. The Telerik RadDropDownList does not derive from ComboBox, so ComboBox
        /// members not hidden below keep their WinForms behaviour only here.
        /// </summary>
        public RadDropDownList()
        {
            m_core = new RadControlCore(this);
            m_element = m_core.RootElement.AddChild(new RadDropDownListElement(this));
        }

        public new event PositionChangedEventHandler SelectedIndexChanged
        {
            add { m_element.SelectedIndexChanged += value; }
            remove { m_element.SelectedIndexChanged -= value; }
        }

        public event RadPopupClosedEventHandler PopupClosed
        {
            add { m_element.PopupClosed += value; }
            remove { m_element.PopupClosed -= value; }
        }

        /// <summary>Items are drawn by the stand-in itself; the event is offered for the code's handler.</summary>
        public event VisualListItemFormattingEventHandler VisualListItemFormatting;

        public RootRadElement RootElement => m_core.RootElement;
        /// <summary>
        /// This is only stored; this stub applies no theme, unlike Telerik, where setting the theme
        /// name restyles the control.
        /// </summary>
        public string ThemeName { get; set; }

        public RadElement GetChildAt(int index)
        {
            return m_core.RootElement.GetChildAt(index);
        }

        public new RadListDataItemCollection Items => m_element.Items;

        public override int SelectedIndex
        {
            get { return base.SelectedIndex; }
            set
            {
                if (value >= -1 && value < base.Items.Count && value != base.SelectedIndex)
                {
                    base.SelectedIndex = value;
                }
            }
        }

        public new RadListDataItem SelectedItem => m_element.SelectedItem;

        public new object SelectedValue
        {
            get { return m_element.SelectedValue; }
            set { m_element.SelectedValue = value; }
        }

        public new RadDropDownStyle DropDownStyle
        {
            get { return m_element.DropDownStyle; }
            set { m_element.DropDownStyle = value; }
        }

        /// <summary>Rows shown when the list is open; 0 (the designer's "automatic") leaves the default.</summary>
        public new int MaxDropDownItems
        {
            get { return base.MaxDropDownItems; }
            set
            {
                if (value > 0)
                {
                    base.MaxDropDownItems = value;
                }
            }
        }

        // cosmetic
        public string AutoCompleteDisplayMember { get; set; }
        public string AutoCompleteValueMember { get; set; }
        public SizingMode DropDownSizingMode { get; set; }
        public bool DropDownAnimationEnabled { get; set; }
        public RadEasingType DropDownAnimationEasing { get; set; }
        public bool AutoSizeItems { get; set; }

        /// <summary>
        /// This is empty in this stub, as is EndInit. In the Telerik control the pair suspends and
        /// resumes layout around designer initialization.
        /// </summary>
        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }
    }
}
