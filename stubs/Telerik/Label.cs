// Stand-in for Telerik UI for WinForms (not to be had here): RadLabel, a WinForms label that draws the image and
// text of its RadLabelElement (GetChildAt(0)) side by side as TextImageRelation says.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>Label with an optional image; sizes itself to its content unless AutoSize is turned off.</summary>
    public class RadLabel : Label, ISupportInitialize
    {
        private const int Gap = 2;

        private readonly RadControlCore m_core;
        private readonly RadLabelElement m_element;
        private bool m_autoSize = true;
        private bool m_syncing;

        public RadLabel()
        {
            m_core = new RadControlCore(this);
            m_element = m_core.RootElement.AddChild(new RadLabelElement());
            m_element.PropertyChanged += Element_PropertyChanged;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            base.AutoSize = false;
        }

        public RootRadElement RootElement => m_core.RootElement;
        /// <summary>
        /// ThemeName is only stored here and changes nothing the stub draws, whereas in Telerik
        /// setting it applies the named theme to the control's look.
        /// </summary>
        public string ThemeName { get; set; }

        public RadElement GetChildAt(int index)
        {
            return m_core.RootElement.GetChildAt(index);
        }

        private string m_text;

        /// <summary>The text as set; HTML-like markup is shown as plain text.</summary>
        public override string Text
        {
            get { return m_text ?? base.Text; }
            set
            {
                m_text = value;
                // Markup is removed before display in this stub, so tags never change font or
                // color; Telerik's RadLabel renders its HTML-like text formatting tags as styled
                // text.
                base.Text = RadGridView.StripMarkup(value);
                if (!m_syncing && m_element != null)
                {
                    m_syncing = true;
                    m_element.Text = value;
                    m_syncing = false;
                }
                FitSize();
            }
        }

        public new Image Image
        {
            get { return m_element.Image; }
            set { m_element.Image = value; }
        }

        public ContentAlignment TextAlignment
        {
            get { return m_element.TextAlignment; }
            set
            {
                m_element.TextAlignment = value;
                Invalidate();
            }
        }

        public new TextImageRelation TextImageRelation
        {
            get { return m_element.TextImageRelation; }
            set
            {
                m_element.TextImageRelation = value;
                FitSize();
                Invalidate();
            }
        }

        public override bool AutoSize
        {
            get { return m_autoSize; }
            set
            {
                m_autoSize = value;
                FitSize();
            }
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
            FitSize();
            Invalidate();
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Size text = TextRenderer.MeasureText(base.Text ?? string.Empty, Font);
            if (string.IsNullOrEmpty(Text))
            {
                text = new Size(0, Font.Height);
            }
            Image image = m_element.Image;
            Size size = text;
            if (image != null)
            {
                switch (m_element.TextImageRelation)
                {
                    case TextImageRelation.ImageBeforeText:
                    case TextImageRelation.TextBeforeImage:
                        size = new Size(text.Width + image.Width + Gap, Math.Max(text.Height, image.Height));
                        break;
                    case TextImageRelation.ImageAboveText:
                    case TextImageRelation.TextAboveImage:
                        size = new Size(Math.Max(text.Width, image.Width), text.Height + image.Height + Gap);
                        break;
                    default:
                        size = new Size(Math.Max(text.Width, image.Width), Math.Max(text.Height, image.Height));
                        break;
                }
            }
            return new Size(size.Width + Padding.Horizontal + 2, size.Height + Padding.Vertical + 2);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            FitSize();
        }

        protected override void OnPaddingChanged(EventArgs e)
        {
            base.OnPaddingChanged(e);
            FitSize();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle area = new Rectangle(Padding.Left + 1, Padding.Top + 1,
                Math.Max(0, ClientSize.Width - Padding.Horizontal - 2), Math.Max(0, ClientSize.Height - Padding.Vertical - 2));
            Image image = m_element.Image;
            Rectangle textArea = area;
            if (image != null)
            {
                Rectangle imageArea = area;
                switch (m_element.TextImageRelation)
                {
                    case TextImageRelation.ImageBeforeText:
                        imageArea = new Rectangle(area.X, area.Y, image.Width, area.Height);
                        textArea = new Rectangle(area.X + image.Width + Gap, area.Y, Math.Max(0, area.Width - image.Width - Gap), area.Height);
                        break;
                    case TextImageRelation.TextBeforeImage:
                        imageArea = new Rectangle(area.Right - image.Width, area.Y, image.Width, area.Height);
                        textArea = new Rectangle(area.X, area.Y, Math.Max(0, area.Width - image.Width - Gap), area.Height);
                        break;
                    case TextImageRelation.ImageAboveText:
                        imageArea = new Rectangle(area.X, area.Y, area.Width, image.Height);
                        textArea = new Rectangle(area.X, area.Y + image.Height + Gap, area.Width, Math.Max(0, area.Height - image.Height - Gap));
                        break;
                    case TextImageRelation.TextAboveImage:
                        imageArea = new Rectangle(area.X, area.Bottom - image.Height, area.Width, image.Height);
                        textArea = new Rectangle(area.X, area.Y, area.Width, Math.Max(0, area.Height - image.Height - Gap));
                        break;
                }
                int x = imageArea.X + (imageArea.Width - image.Width) / 2;
                int y = imageArea.Y + (imageArea.Height - image.Height) / 2;
                if (Enabled)
                {
                    e.Graphics.DrawImage(image, x, y, image.Width, image.Height);
                }
                else
                {
                    ControlPaint.DrawImageDisabled(e.Graphics, image, x, y, BackColor);
                }
            }
            TextFormatFlags flags = ToTextFormat(m_element.TextAlignment);
            if (!AutoSize)
            {
                flags |= TextFormatFlags.WordBreak;
            }
            TextRenderer.DrawText(e.Graphics, base.Text, Font, textArea, Enabled ? ForeColor : SystemColors.GrayText, flags);
        }

        private void Element_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(RadItem.Text) && !m_syncing)
            {
                m_syncing = true;
                Text = m_element.Text;
                m_syncing = false;
            }
            else if (e.PropertyName == nameof(RadLabelElement.Image))
            {
                FitSize();
                Invalidate();
            }
            else if (e.PropertyName == nameof(RadElement.Visibility))
            {
                Visible = m_element.Visibility == ElementVisibility.Visible;
            }
        }

        private void FitSize()
        {
            if (m_element == null || !m_autoSize || Dock == DockStyle.Fill)
            {
                Invalidate();
                return;
            }
            Size = GetPreferredSize(Size.Empty);
            Invalidate();
        }

        internal static TextFormatFlags ToTextFormat(ContentAlignment alignment)
        {
            TextFormatFlags flags = TextFormatFlags.NoPrefix;
            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                    return flags | TextFormatFlags.Top | TextFormatFlags.Left;
                case ContentAlignment.TopCenter:
                    return flags | TextFormatFlags.Top | TextFormatFlags.HorizontalCenter;
                case ContentAlignment.TopRight:
                    return flags | TextFormatFlags.Top | TextFormatFlags.Right;
                case ContentAlignment.MiddleCenter:
                    return flags | TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter;
                case ContentAlignment.MiddleRight:
                    return flags | TextFormatFlags.VerticalCenter | TextFormatFlags.Right;
                case ContentAlignment.BottomLeft:
                    return flags | TextFormatFlags.Bottom | TextFormatFlags.Left;
                case ContentAlignment.BottomCenter:
                    return flags | TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter;
                case ContentAlignment.BottomRight:
                    return flags | TextFormatFlags.Bottom | TextFormatFlags.Right;
                default:
                    return flags | TextFormatFlags.VerticalCenter | TextFormatFlags.Left;
            }
        }
    }
}
