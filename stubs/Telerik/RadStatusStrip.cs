// Stand-in for Telerik UI for WinForms (not to be had here): the status strip. Its items (button, label and
// separator elements) are shown as ToolStripItems of a WinForms StatusStrip.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public partial class RadStatusStrip : StatusStrip, ISupportInitialize
    {
        public delegate void RadStatusBarClickEvenHandler(object sender, RadStatusBarClickEventArgs args);

        private readonly RadControlCore m_core;
        private readonly HashSet<RadElement> m_springs = new HashSet<RadElement>();
        private bool m_rebuildPending;

        public event RadStatusBarClickEvenHandler StatusBarClick;

        public RadStatusStrip()
        {
            m_core = new RadControlCore(this);
            Items = new RadItemOwnerCollection(m_core.RootElement);
            Items.CollectionChanged += (s, e) => RequestRebuild();
            Layout += (s, e) => ElementToolStripBinder.SyncBounds(this);
        }

        /// <summary>The elements shown on the strip.</summary>
        public new RadItemOwnerCollection Items { get; private set; }

        public RootRadElement RootElement => m_core.RootElement;
        /// <summary>
        /// Stored only, so no theme is ever applied. In Telerik, this name selects the theme the
        /// strip is drawn with.
        /// </summary>
        public string ThemeName { get; set; }
        public RadStatusBarLayoutStyle LayoutStyle { get; set; }

        /// <summary>ToolStrip does not scroll; kept as a plain setting.</summary>
        public new bool AutoScroll { get; set; }

        public RadElement GetChildAt(int index)
        {
            return m_core.RootElement.GetChildAt(index);
        }

        /// <summary>A spring item takes the strip's free width.</summary>
        public void SetSpring(RadElement element, bool value)
        {
            if (value)
            {
                m_springs.Add(element);
            }
            else
            {
                m_springs.Remove(element);
            }
            foreach (ToolStripItem item in base.Items)
            {
                ToolStripStatusLabel label = item as ToolStripStatusLabel;
                if (label != null && label.Tag == element)
                {
                    label.Spring = value;
                }
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Rebuild();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Rebuild();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            ToolStripItem item = GetItemAt(e.Location);
            StatusBarClick?.Invoke(this, new RadStatusBarClickEventArgs(item != null ? item.Tag as RadElement : null, e));
        }

        private void RequestRebuild()
        {
            if (IsHandleCreated)
            {
                if (!m_rebuildPending)
                {
                    m_rebuildPending = true;
                    BeginInvoke(new Action(Rebuild));
                }
            }
            else
            {
                Rebuild();
            }
        }

        private void Rebuild()
        {
            m_rebuildPending = false;
            SuspendLayout();
            ElementToolStripBinder.Fill(base.Items, Items);
            foreach (ToolStripItem item in base.Items)
            {
                ToolStripStatusLabel label = item as ToolStripStatusLabel;
                if (label != null)
                {
                    label.Spring = m_springs.Contains(label.Tag as RadElement);
                }
            }
            ResumeLayout();
        }
    }
}
