using System;
using System.Windows.Forms;

namespace CommonControls
{
    /// <summary>
    /// Surface the Direct3D9 device presents to (GraphView's hardware graph). It paints nothing
    /// itself, so a presented frame is not erased. It starts hidden and disabled: GraphView shows
    /// and enables it only on the hardware path, so on the software path it never covers the
    /// software graph panel, which has the same bounds. GraphView takes its size for zoom, pan and
    /// marker maths on both paths, so while hidden it keeps following its parent's size by its
    /// Anchor (Mono's layout skips hidden controls).
    /// </summary>
    public class DXPanelContainer : Control
    {
        private Control m_Parent;
        private int m_RightGap;
        private int m_BottomGap;
        private bool m_Following;

        public DXPanelContainer()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.Opaque | ControlStyles.UserPaint, true);
            Visible = false;
            Enabled = false;
        }

        protected override void OnParentChanged(EventArgs e)
        {
            if (m_Parent != null)
            {
                m_Parent.Resize -= Parent_Resize;
            }
            m_Parent = Parent;
            if (m_Parent != null)
            {
                m_Parent.Resize += Parent_Resize;
            }
            RecordGaps();
            base.OnParentChanged(e);
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            RecordGaps();
            base.OnLocationChanged(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            RecordGaps();
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// Distances to the parent's right and bottom edges, kept from every size or position
        /// given to this control from outside.
        /// </summary>
        private void RecordGaps()
        {
            if (m_Parent == null || m_Following)
                return;
            m_RightGap = m_Parent.ClientSize.Width - Right;
            m_BottomGap = m_Parent.ClientSize.Height - Bottom;
        }

        private void Parent_Resize(object sender, EventArgs e)
        {
            if (Visible)
                return;

            int x = Left;
            int y = Top;
            int width = Width;
            int height = Height;
            if ((Anchor & AnchorStyles.Right) != 0)
            {
                if ((Anchor & AnchorStyles.Left) != 0)
                    width = Math.Max(0, m_Parent.ClientSize.Width - m_RightGap - x);
                else
                    x = m_Parent.ClientSize.Width - m_RightGap - width;
            }
            if ((Anchor & AnchorStyles.Bottom) != 0)
            {
                if ((Anchor & AnchorStyles.Top) != 0)
                    height = Math.Max(0, m_Parent.ClientSize.Height - m_BottomGap - y);
                else
                    y = m_Parent.ClientSize.Height - m_BottomGap - height;
            }

            m_Following = true;
            try
            {
                SetBounds(x, y, width, height);
            }
            finally
            {
                m_Following = false;
            }
        }
    }
}
