// Stand-in for Telerik UI for WinForms (not to be had here): list data items of drop-down lists and list views.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

namespace Telerik.WinControls.UI
{
    /// <summary>One entry of a drop-down list: text, optional image (drawn left of the text) and tag.</summary>
    public class RadListDataItem
    {
        private string m_text = string.Empty;
        private Image m_image;
        private bool m_selected;

        public RadListDataItem()
        {
        }

        public RadListDataItem(string text)
        {
            m_text = text ?? string.Empty;
        }

        public RadListDataItem(string text, object value)
            : this(text)
        {
            Value = value;
        }

        internal RadListDataItemCollection Owner { get; set; }

        public string Text
        {
            get { return m_text; }
            set
            {
                m_text = value ?? string.Empty;
                Owner?.OnItemChanged(this);
            }
        }

        public Image Image
        {
            get { return m_image; }
            set
            {
                m_image = value;
                Owner?.OnItemChanged(this);
            }
        }

        public object Value { get; set; }
        public object Tag { get; set; }

        /// <summary>Setting it true selects the item in the list that holds it.</summary>
        public bool Selected
        {
            get { return m_selected; }
            set
            {
                m_selected = value;
                if (value)
                {
                    Owner?.OnItemSelected(this);
                }
            }
        }

        internal void SetSelectedSilently(bool value)
        {
            m_selected = value;
        }

        public override string ToString()
        {
            return m_text;
        }
    }

    /// <summary>Items of a drop-down list. The owning list follows CollectionChanged, ItemChanged and ItemSelected.</summary>
    public class RadListDataItemCollection : Collection<RadListDataItem>
    {
        internal event EventHandler CollectionChanged;
        internal event EventHandler ItemChanged;
        internal event EventHandler<RadListDataItem> ItemSelected;

        public void Add(string text)
        {
            Add(new RadListDataItem(text));
        }

        public void AddRange(IEnumerable<string> texts)
        {
            foreach (string text in texts)
            {
                Add(new RadListDataItem(text));
            }
        }

        public void AddRange(IEnumerable<RadListDataItem> items)
        {
            foreach (RadListDataItem item in items)
            {
                Add(item);
            }
        }

        public bool Contains(string text)
        {
            return IndexOf(text) >= 0;
        }

        public int IndexOf(string text)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Text == text)
                {
                    return i;
                }
            }
            return -1;
        }

        protected override void InsertItem(int index, RadListDataItem item)
        {
            base.InsertItem(index, item);
            item.Owner = this;
            CollectionChanged?.Invoke(this, EventArgs.Empty);
            if (item.Selected)
            {
                OnItemSelected(item);
            }
        }

        protected override void SetItem(int index, RadListDataItem item)
        {
            base.SetItem(index, item);
            item.Owner = this;
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Owner = null;
            base.RemoveItem(index);
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void ClearItems()
        {
            foreach (RadListDataItem item in this)
            {
                item.Owner = null;
            }
            base.ClearItems();
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void OnItemChanged(RadListDataItem item)
        {
            ItemChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void OnItemSelected(RadListDataItem item)
        {
            ItemSelected?.Invoke(this, item);
        }
    }

    /// <summary>Item of a list view: a tag and sub-item values.</summary>
    public class ListViewDataItem
    {
        private readonly List<object> m_values = new List<object>();

        public object Tag { get; set; }
        public string Text { get; set; }

        public object this[int index]
        {
            get { return index < m_values.Count ? m_values[index] : null; }
            set
            {
                while (m_values.Count <= index)
                {
                    m_values.Add(null);
                }
                m_values[index] = value;
            }
        }
    }
}
