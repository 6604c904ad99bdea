// Stand-in for Telerik UI for WinForms (not to be had here): a custom-painted track bar with a float range,
// end buttons, ticks and tick labels (made by LabelFormatting handlers, coloured through their elements).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public partial class RadTrackBar : RadControl
    {
        private const int ButtonSize = 18;
        /// <summary>
        /// The large-tick and label spacing of 5 and the step of 1 are fixed here, whereas
        /// Telerik's RadTrackBar has settable LargeTickFrequency, SmallTickFrequency and
        /// SmallChange properties for them.
        /// </summary>
        private const int LabelTickStep = 5;
        private const float SmallChange = 1f;

        private readonly RadTrackBarElement m_element;
        private float m_minimum;
        private float m_maximum = 20f;
        private float m_value;
        private bool m_labelsDirty = true;
        private bool m_dragging;

        public event EventHandler ValueChanged;
        public event LabelFormattingEventHandler LabelFormatting;

        public RadTrackBar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw, true);
            m_element = new RadTrackBarElement();
            RootElement.AddChild(m_element);
            Size = new Size(150, 70);
        }

        public RadTrackBarElement TrackBarElement => m_element;

        public float Minimum
        {
            get { return m_minimum; }
            set
            {
                m_minimum = value;
                if (m_maximum < value)
                {
                    m_maximum = value;
                }
                OnRangeChanged();
            }
        }

        public float Maximum
        {
            get { return m_maximum; }
            set
            {
                m_maximum = value;
                if (m_minimum > value)
                {
                    m_minimum = value;
                }
                OnRangeChanged();
            }
        }

        public float Value
        {
            get { return m_value; }
            set
            {
                value = Math.Max(m_minimum, Math.Min(m_maximum, value));
                if (m_value != value)
                {
                    m_value = value;
                    Invalidate();
                    ValueChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public bool ShowButtons { get; set; } = true;

        // cosmetic
        public TrackBarLabelStyle LabelStyle { get; set; } = TrackBarLabelStyle.Both;
        /// <summary>
        /// SnapMode is stored but never read, so a drag or click leaves Value wherever the mouse
        /// puts it, unlike Telerik, where SnapToTicks moves the value to the nearest tick.
        /// </summary>
        public TrackBarSnapModes SnapMode { get; set; }

        private void OnRangeChanged()
        {
            m_value = Math.Max(m_minimum, Math.Min(m_maximum, m_value));
            m_labelsDirty = true;
            if (IsHandleCreated)
            {
                EnsureLabels();
            }
            Invalidate();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            EnsureLabels();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutElements();
        }

        /// <summary>Makes one label per large tick on each scale and lets LabelFormatting change them.</summary>
        private void EnsureLabels()
        {
            if (!m_labelsDirty)
            {
                return;
            }
            m_labelsDirty = false;
            TrackBarScaleContainerElement scales = m_element.BodyElement.ScaleContainerElement;
            BuildLabels(scales.TopScaleElement.LabelContainerElement, true);
            BuildLabels(scales.BottomScaleElement.LabelContainerElement, false);
            LayoutElements();
        }

        private void BuildLabels(TrackBarLabelContainerElement container, bool topLeft)
        {
            container.RemoveChildren();
            if (m_maximum <= m_minimum)
            {
                return;
            }
            for (float v = m_minimum; v <= m_maximum + 1e-4f; v += LabelTickStep)
            {
                TrackBarLabelElement label = new TrackBarLabelElement();
                label.IsTopLeft = topLeft;
                label.ScaleValue = v;
                label.Text = v.ToString("0.##");
                container.AddChild(label);
                LabelFormatting?.Invoke(this, new LabelFormattingEventArgs(label));
                label.PropertyChanged += (s, e) => Invalidate();
            }
        }

        private Rectangle TrackRectangle
        {
            get
            {
                int inset = (ShowButtons ? ButtonSize + 4 : 0) + 8;
                return new Rectangle(inset, Height / 2 - 2, Math.Max(1, Width - 2 * inset), 4);
            }
        }

        private int XOf(float value)
        {
            Rectangle track = TrackRectangle;
            float span = m_maximum - m_minimum;
            return track.Left + (span > 0 ? (int)Math.Round((value - m_minimum) / span * track.Width) : 0);
        }

        private float ValueAt(int x)
        {
            Rectangle track = TrackRectangle;
            float fraction = Math.Max(0f, Math.Min(1f, (x - track.Left) / (float)track.Width));
            return m_minimum + fraction * (m_maximum - m_minimum);
        }

        private Rectangle ThumbRectangle => new Rectangle(XOf(m_value) - 5, Height / 2 - 10, 10, 20);

        /// <summary>Places buttons and labels (element Bounds are in control coordinates).</summary>
        private void LayoutElements()
        {
            int mid = Height / 2;
            m_element.Bounds = ClientRectangle;
            m_element.LeftButton.Bounds = ShowButtons ? new Rectangle(2, mid - ButtonSize / 2, ButtonSize, ButtonSize) : Rectangle.Empty;
            m_element.RightButton.Bounds = ShowButtons ? new Rectangle(Width - ButtonSize - 2, mid - ButtonSize / 2, ButtonSize, ButtonSize) : Rectangle.Empty;
            TrackBarScaleContainerElement scales = m_element.BodyElement.ScaleContainerElement;
            LayoutLabels(scales.TopScaleElement.LabelContainerElement, 1);
            LayoutLabels(scales.BottomScaleElement.LabelContainerElement, mid + 16);
        }

        private void LayoutLabels(TrackBarLabelContainerElement container, int top)
        {
            foreach (RadElement child in container.Children)
            {
                TrackBarLabelElement label = (TrackBarLabelElement)child;
                Size size = TextRenderer.MeasureText(label.Text, label.Font);
                label.Bounds = new Rectangle(XOf(label.ScaleValue) - size.Width / 2, top, size.Width, size.Height);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            EnsureLabels();
            LayoutElements();
            Graphics g = e.Graphics;
            Rectangle track = TrackRectangle;
            int mid = Height / 2;

            ControlPaint.DrawBorder3D(g, track, Border3DStyle.Sunken);
            for (float v = m_minimum; v <= m_maximum + 1e-4f; v += SmallChange)
            {
                bool large = Math.Abs((v - m_minimum) % LabelTickStep) < 1e-3f;
                int x = XOf(v);
                int length = large ? 6 : 3;
                using (Pen pen = new Pen(Enabled ? ForeColor : SystemColors.GrayText))
                {
                    if (LabelStyle != TrackBarLabelStyle.BottomRight)
                    {
                        g.DrawLine(pen, x, mid - 12 - length, x, mid - 12);
                    }
                    if (LabelStyle != TrackBarLabelStyle.TopLeft)
                    {
                        g.DrawLine(pen, x, mid + 12, x, mid + 12 + length);
                    }
                }
            }

            TrackBarScaleContainerElement scales = m_element.BodyElement.ScaleContainerElement;
            if (LabelStyle != TrackBarLabelStyle.BottomRight)
            {
                PaintLabels(g, scales.TopScaleElement.LabelContainerElement);
            }
            if (LabelStyle != TrackBarLabelStyle.TopLeft)
            {
                PaintLabels(g, scales.BottomScaleElement.LabelContainerElement);
            }

            ButtonState thumbState = Enabled ? ButtonState.Normal : ButtonState.Inactive;
            ControlPaint.DrawButton(g, ThumbRectangle, thumbState);
            if (ShowButtons)
            {
                ControlPaint.DrawScrollButton(g, m_element.LeftButton.Bounds, ScrollButton.Left, thumbState);
                ControlPaint.DrawScrollButton(g, m_element.RightButton.Bounds, ScrollButton.Right, thumbState);
            }
        }

        private void PaintLabels(Graphics g, TrackBarLabelContainerElement container)
        {
            foreach (RadElement child in container.GetChildren(ChildrenListOptions.IncludeOnlyVisible))
            {
                TrackBarLabelElement label = (TrackBarLabelElement)child;
                if (!label.ShouldPaint)
                {
                    continue;
                }
                Color color = label.ForeColor.IsEmpty ? ForeColor : label.ForeColor;
                TextRenderer.DrawText(g, label.Text, label.Font, label.Bounds, Enabled ? color : SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.NoPadding);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            Focus();
            if (ShowButtons && m_element.LeftButton.Bounds.Contains(e.Location))
            {
                Value = m_value - SmallChange;
                m_element.LeftButton.PerformClick();
            }
            else if (ShowButtons && m_element.RightButton.Bounds.Contains(e.Location))
            {
                Value = m_value + SmallChange;
                m_element.RightButton.PerformClick();
            }
            else if (Math.Abs(e.Y - Height / 2) <= 12)
            {
                m_dragging = true;
                Value = ValueAt(e.X);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_dragging)
            {
                Value = ValueAt(e.X);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            m_dragging = false;
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Left || keyData == Keys.Right || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Left)
            {
                Value = m_value - SmallChange;
            }
            else if (e.KeyCode == Keys.Right)
            {
                Value = m_value + SmallChange;
            }
        }
    }
}
