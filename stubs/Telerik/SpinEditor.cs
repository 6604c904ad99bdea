// Stand-in for Telerik UI for WinForms (not to be had here): RadSpinEditor, a decimal up-down editor built from a
// text box and two arrow buttons. ValueChanging is raised (cancellable) before every change of Value.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Decimal spin editor. Value is kept within Minimum..Maximum; each change, whether from code, the arrow buttons,
    /// the arrow keys, the mouse wheel or typed text (committed with Enter or on leaving), first raises ValueChanging and
    /// is dropped if a handler cancels it, then ValueChanged.
    /// </summary>
    public class RadSpinEditor : ContainerControl, ISupportInitialize
    {
        private const int ButtonWidth = 16;

        private readonly RadControlCore m_core;
        private readonly RadSpinElement m_spinElement;
        private readonly HostedTextBoxBase m_textBox;
        private readonly SpinButtons m_buttons;
        private decimal m_value;
        private decimal m_minimum;
        private decimal m_maximum = 100m;
        private decimal m_step = 1m;
        private int m_decimalPlaces;
        private bool m_readOnly;

        public event ValueChangingEventHandler ValueChanging;
        public event EventHandler ValueChanged;

        public RadSpinEditor()
        {
            m_core = new RadControlCore(this);
            m_spinElement = m_core.RootElement.AddChild(new RadSpinElement());

            m_textBox = new HostedTextBoxBase(this);
            m_textBox.Dock = DockStyle.Fill;
            m_textBox.TextAlign = HorizontalAlignment.Left;
            m_spinElement.TextBoxControl = m_textBox;

            m_buttons = new SpinButtons(this);
            m_buttons.Dock = DockStyle.Right;
            m_buttons.Width = ButtonWidth;

            Controls.Add(m_textBox);
            Controls.Add(m_buttons);
            Size = new Size(100, m_textBox.PreferredHeight);
            UpdateText();
        }

        public RootRadElement RootElement => m_core.RootElement;
        public RadSpinElement SpinElement => m_spinElement;
        public string ThemeName { get; set; }

        public RadElement GetChildAt(int index)
        {
            return m_core.RootElement.GetChildAt(index);
        }

        public decimal Value
        {
            get { return m_value; }
            set { ChangeValue(value); }
        }

        /// <summary>The value; setting null leaves it unchanged.</summary>
        public decimal? NullableValue
        {
            // The getter never gives null in this stub, unlike Telerik, where NullableValue can be
            // null when the editor holds no value.
            get { return m_value; }
            set
            {
                if (value.HasValue)
                {
                    ChangeValue(value.Value);
                }
            }
        }

        public decimal Minimum
        {
            get { return m_minimum; }
            set
            {
                m_minimum = value;
                if (m_maximum < value)
                {
                    m_maximum = value;
                }
                KeepInRange();
            }
        }

        public decimal Maximum
        {
            get { return m_maximum; }
            set
            {
                m_maximum = value;
                if (m_minimum > value)
                {
                    m_minimum = value;
                }
                KeepInRange();
            }
        }

        /// <summary>Amount the buttons, arrow keys and mouse wheel add or take away.</summary>
        public decimal Step
        {
            get { return m_step; }
            set { m_step = value; }
        }

        /// <summary>Same as Step.</summary>
        public decimal Increment
        {
            get { return m_step; }
            set { m_step = value; }
        }

        public int DecimalPlaces
        {
            get { return m_decimalPlaces; }
            set
            {
                m_decimalPlaces = Math.Max(0, value);
                UpdateText();
            }
        }

        /// <summary>When true the user cannot change the value (code still can).</summary>
        public bool ReadOnly
        {
            get { return m_readOnly; }
            set
            {
                m_readOnly = value;
                m_textBox.ReadOnly = value;
            }
        }

        public HorizontalAlignment TextAlignment
        {
            get { return m_textBox.TextAlign; }
            set { m_textBox.TextAlign = value; }
        }

        public bool ShowUpDownButtons
        {
            get { return m_buttons.Visible; }
            set { m_buttons.Visible = value; }
        }

        public override string Text
        {
            get { return m_textBox != null ? m_textBox.Text : base.Text; }
            set
            {
                if (m_textBox != null)
                {
                    m_textBox.Text = value;
                }
            }
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
            UpdateText();
        }

        private void PerformStepUp()
        {
            ChangeValue(m_value + m_step);
        }

        private void PerformStepDown()
        {
            ChangeValue(m_value - m_step);
        }

        protected virtual void OnValueChanging(ValueChangingEventArgs e)
        {
            ValueChanging?.Invoke(this, e);
        }

        protected virtual void OnValueChanged(EventArgs e)
        {
            ValueChanged?.Invoke(this, e);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // Controls the code adds (an overlay label) go on top of the text box.
            if (e.Control != m_textBox && e.Control != m_buttons)
            {
                e.Control.BringToFront();
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            m_textBox.Focus();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            HandledMouseEventArgs args = e as HandledMouseEventArgs ?? new HandledMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
            base.OnMouseWheel(args);
            if (!args.Handled)
            {
                args.Handled = true;
                WheelStep(args.Delta);
            }
        }

        /// <summary>Mouse wheel over the text box: the box's handlers first, then the editor's, then a step.</summary>
        internal void TextBoxMouseWheel(HandledMouseEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }
            base.OnMouseWheel(e);
            if (!e.Handled)
            {
                e.Handled = true;
                WheelStep(e.Delta);
            }
        }

        internal void TextBoxKeyDown(KeyEventArgs e)
        {
            OnKeyDown(e);
            if (e.Handled)
            {
                return;
            }
            if (e.KeyCode == Keys.Up && !m_readOnly)
            {
                PerformStepUp();
                m_spinElement.ButtonUp.PerformClick();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Down && !m_readOnly)
            {
                PerformStepDown();
                m_spinElement.ButtonDown.PerformClick();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Enter)
            {
                CommitText();
            }
        }

        internal void TextBoxKeyPress(KeyPressEventArgs e)
        {
            OnKeyPress(e);
        }

        internal void TextBoxKeyUp(KeyEventArgs e)
        {
            OnKeyUp(e);
        }

        internal void TextBoxPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            OnPreviewKeyDown(e);
        }

        /// <summary>Takes the typed text as the new value; text that is not a number is replaced by the value.</summary>
        internal void CommitText()
        {
            decimal typed;
            if (!m_readOnly && decimal.TryParse(m_textBox.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out typed))
            {
                ChangeValue(typed);
            }
            else
            {
                UpdateText();
            }
        }

        /// <summary>An arrow button was pressed (or repeats while held).</summary>
        internal void ButtonPressed(bool up)
        {
            if (!Enabled)
            {
                return;
            }
            if (!m_readOnly)
            {
                if (up)
                {
                    PerformStepUp();
                }
                else
                {
                    PerformStepDown();
                }
            }
            if (up)
            {
                m_spinElement.ButtonUp.PerformClick();
            }
            else
            {
                m_spinElement.ButtonDown.PerformClick();
            }
        }

        private void WheelStep(int delta)
        {
            if (m_readOnly || delta == 0)
            {
                return;
            }
            if (delta > 0)
            {
                PerformStepUp();
            }
            else
            {
                PerformStepDown();
            }
        }

        private void ChangeValue(decimal value)
        {
            value = Math.Max(m_minimum, Math.Min(m_maximum, value));
            if (value == m_value)
            {
                UpdateText();
                return;
            }
            ValueChangingEventArgs e = new ValueChangingEventArgs(value, m_value);
            OnValueChanging(e);
            if (e.Cancel)
            {
                UpdateText();
                return;
            }
            m_value = value;
            UpdateText();
            OnValueChanged(EventArgs.Empty);
        }

        private void KeepInRange()
        {
            decimal value = Math.Max(m_minimum, Math.Min(m_maximum, m_value));
            if (value != m_value)
            {
                m_value = value;
                UpdateText();
                OnValueChanged(EventArgs.Empty);
            }
        }

        private void UpdateText()
        {
            if (m_textBox != null)
            {
                m_textBox.Text = m_value.ToString("F" + m_decimalPlaces, CultureInfo.CurrentCulture);
            }
        }

        /// <summary>The two arrow buttons at the right; they repeat while held down.</summary>
        private sealed class SpinButtons : Control
        {
            private readonly RadSpinEditor m_owner;
            private readonly Timer m_repeat = new Timer();
            private bool m_upPressed;
            private bool m_downPressed;

            public SpinButtons(RadSpinEditor owner)
            {
                m_owner = owner;
                SetStyle(ControlStyles.Selectable, false);
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
                m_repeat.Tick += Repeat_Tick;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                int half = Height / 2;
                ButtonState upState = !Enabled ? ButtonState.Inactive : (m_upPressed ? ButtonState.Pushed : ButtonState.Normal);
                ButtonState downState = !Enabled ? ButtonState.Inactive : (m_downPressed ? ButtonState.Pushed : ButtonState.Normal);
                ControlPaint.DrawScrollButton(e.Graphics, new Rectangle(0, 0, Width, half), ScrollButton.Up, upState);
                ControlPaint.DrawScrollButton(e.Graphics, new Rectangle(0, half, Width, Height - half), ScrollButton.Down, downState);
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                if (e.Button != MouseButtons.Left)
                {
                    return;
                }
                m_upPressed = e.Y < Height / 2;
                m_downPressed = !m_upPressed;
                Invalidate();
                m_owner.ButtonPressed(m_upPressed);
                m_repeat.Interval = 400;
                m_repeat.Start();
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                StopRepeat();
            }

            protected override void OnMouseLeave(EventArgs e)
            {
                base.OnMouseLeave(e);
                StopRepeat();
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    m_repeat.Dispose();
                }
                base.Dispose(disposing);
            }

            private void Repeat_Tick(object sender, EventArgs e)
            {
                if (!m_upPressed && !m_downPressed)
                {
                    m_repeat.Stop();
                    return;
                }
                m_repeat.Interval = 60;
                m_owner.ButtonPressed(m_upPressed);
            }

            private void StopRepeat()
            {
                m_repeat.Stop();
                if (m_upPressed || m_downPressed)
                {
                    m_upPressed = false;
                    m_downPressed = false;
                    Invalidate();
                }
            }
        }
    }

    /// <summary>The spin editor's element: its arrow buttons (Click is raised on each press) and text box.</summary>
    public class RadSpinElement : LightVisualElement
    {
        public RadSpinElement()
        {
            ButtonUp = AddChild(new RadRepeatArrowElement());
            ButtonDown = AddChild(new RadRepeatArrowElement());
        }

        public RadRepeatArrowElement ButtonUp { get; private set; }
        public RadRepeatArrowElement ButtonDown { get; private set; }

        /// <summary>The text box the value is typed into.</summary>
        public HostedTextBoxBase TextBoxControl { get; internal set; }
    }

    /// <summary>Arrow button of a spin editor.</summary>
    public class RadRepeatArrowElement : RadButtonElement
    {
    }

    /// <summary>
    /// The spin editor's text box. Its key and mouse-wheel events also reach the editor (mouse-wheel arguments are
    /// HandledMouseEventArgs; setting Handled stops the editor's own step).
    /// </summary>
    public class HostedTextBoxBase : TextBox
    {
        private readonly RadSpinEditor m_owner;

        internal HostedTextBoxBase(RadSpinEditor owner)
        {
            m_owner = owner;
            BorderStyle = BorderStyle.FixedSingle;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            HandledMouseEventArgs args = e as HandledMouseEventArgs ?? new HandledMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
            base.OnMouseWheel(args);
            m_owner.TextBoxMouseWheel(args);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled)
            {
                m_owner.TextBoxKeyDown(e);
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!e.Handled)
            {
                m_owner.TextBoxKeyPress(e);
            }
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            m_owner.TextBoxKeyUp(e);
        }

        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            m_owner.TextBoxPreviewKeyDown(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            m_owner.CommitText();
            base.OnLeave(e);
        }
    }
}
