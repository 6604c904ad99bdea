/*
 * Shows and edits a virtual power meter's statistical-mode settings (capture, termination,
 * horizontal offset and scale, cursor and gating) in a Telerik tool window. The constructor binds
 * the form to one meter found by its resource name. On Shown, Start fills the controls from
 * channel CH1 and then subscribes to the meter's PropertyChanged. Meter events are marshalled to
 * the UI thread, and when the property name matches m_regex1 they rerun SetupControls with the
 * subscription removed. Each control handler writes its value to every channel the meter lists, so
 * a refresh that moves a control also pushes the CH1 value to all channels. The cursor editor
 * rejects its own changes, and values reach it only through the step handlers and Enter, each of
 * which detaches SpinElement_ValueChanging around the assignment.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CommonControls
{
    /// <summary>
    /// Holds one meter for its whole life, taken from the resource name given to the constructor.
    /// Only ResourceName and the title follow the meter afterwards, when a property whose name
    /// contains "open" changes.
    /// </summary>
    internal class StatmodeControlForm : NonBlurScrollForm
    {
        /// <summary>
        /// Set from the constructor argument, then replaced by the meter's own ResourceName in the
        /// property-change action.
        /// </summary>
        protected string ResourceName;

        private PowerMeterManagement.VirtualPowerMeter m_meter;
        /// <summary>
        /// Refers to the same object as m_meter. The handlers go through this property, while the
        /// constructor and FormClosed use the field directly.
        /// </summary>
        private PowerMeterManagement.VirtualPowerMeter Meter
        {
            get { return m_meter; }
            set { m_meter = value; }
        }

        /// <summary>
        /// Used only by the marker button, which asks the owning window to open its marker control
        /// form.
        /// </summary>
        private ScenarioWindow m_Owner = null;
        private Action<string> m_PropertyChangedAction = null;
        /// <summary>
        /// Written by SpinElement_ValueChanging and read only when Enter is pressed. It holds the
        /// editor's last proposed value, not the value the meter has.
        /// </summary>
        private decimal m_cursorval = 0.0M;
        /// <summary>
        /// Static, so SetupControls calls serialize across every open instance of this form.
        /// </summary>
        private static readonly object m_lock = new object();

        /// <summary>
        /// Matches substrings, so any property name containing one of these words triggers a full
        /// SetupControls.
        /// </summary>
        System.Text.RegularExpressions.Regex m_regex1 = new System.Text.RegularExpressions.Regex(@"CDF|STATMODE|STATISTICAL|TERM|TRACECOUNT|CURSOR|RESET", System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Roles, as the handlers and labels show: radSpinEditor1 is horizontal offset,
        /// radSpinEditor2 is term time, radSpinEditor3 is term count, radSpinEditor4 is cursor
        /// position, radDropDownList1 is cursor type, radDropDownList2 is gating, and radButton1 is
        /// Reset.
        /// </summary>
        private Telerik.WinControls.UI.RadPanel radPanel2;
        private Telerik.WinControls.UI.RadButton radButton3;
        private Telerik.WinControls.UI.RadLabel radLabel11;
        private Telerik.WinControls.UI.RadDropDownList radDropDownList2;
        private Telerik.WinControls.UI.RadLabel radLabel10;
        private Telerik.WinControls.UI.RadSpinEditor radSpinEditor4;
        private Telerik.WinControls.UI.RadLabel radLabel9;
        private Telerik.WinControls.UI.RadDropDownList radDropDownList1;
        private Telerik.WinControls.UI.RadLabel radLabel8;
        private Telerik.WinControls.UI.RadDropDownList TermActionDropDown;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadSpinEditor radSpinEditor3;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadSpinEditor radSpinEditor2;
        private Telerik.WinControls.UI.RadButton radButton1;
        private Telerik.WinControls.UI.RadLabel radLabel7;
        private Telerik.WinControls.UI.RadLabel radLabel4;
        private Telerik.WinControls.UI.RadLabel radLabel6;
        private Telerik.WinControls.UI.RadToggleButton OnOffToggleButton;
        private Telerik.WinControls.UI.RadSpinEditor radSpinEditor1;
        private Telerik.WinControls.UI.RadDropDownList dBPerDivDropdown;
        private Telerik.WinControls.UI.RadScrollablePanel radScrollablePanel1;

        /// <summary>
        /// InitializeComponent has to run before the handlers below are attached, because they
        /// reference controls it creates. The meter lookup has to come before GetChannelNames.
        /// </summary>
        public StatmodeControlForm(string resourceName, ScenarioWindow owner)
        {
            m_Owner = owner;

            ResourceName = resourceName;

            InitializeComponent();

            var settings = Settings.Default;

            // If the lookup gives null, the next line throws and the form is never constructed.
            m_meter = PowerMeterManagement.VirtualPowerMeter.GetByResourceName(resourceName);

            string[] sensorNames = m_meter.GetChannelNames();

            radSpinEditor1.MouseWheel += new MouseEventHandler(SpinEditor_MouseWheel);
            radSpinEditor2.MouseWheel += new MouseEventHandler(SpinEditor_MouseWheel);
            radSpinEditor3.MouseWheel += new MouseEventHandler(SpinEditor_MouseWheel);
            // Only the cursor editor gets its own wheel stepping. That handler marks the event
            // handled so the editor does not also apply its built-in step.
            radSpinEditor4.MouseWheel += new MouseEventHandler(radSpinEditor4_MouseWheel);

            // The editor's own spin on these buttons is cancelled in ValueChanging, so the step
            // these click handlers apply is the one that reaches the editor and the meter.
            radSpinEditor4.SpinElement.ButtonUp.Click += new EventHandler(ButtonUp_Click);
            radSpinEditor4.SpinElement.ButtonDown.Click += new EventHandler(ButtonDown_Click);

            // Attached here rather than in InitializeComponent, so the designer's range settings
            // on this editor are not cancelled.
            radSpinEditor4.ValueChanging += new ValueChangingEventHandler(SpinElement_ValueChanging);
            // Handles held arrow keys, and commits the pending value on Enter.
            radSpinEditor4.KeyPress += new KeyPressEventHandler(radSpinEditor4_KeyPress);

            // Index 1 is 2 dB/Div. The handler is detached around this assignment, so the meter's
            // scale is left as it is until Start reads the meter back.
            dBPerDivDropdown.SelectedIndexChanged -= dBPerDivDropdown_SelectedIndexChanged;
            dBPerDivDropdown.SelectedIndex = 1;
            dBPerDivDropdown.SelectedIndexChanged += dBPerDivDropdown_SelectedIndexChanged;
        }

        ~StatmodeControlForm()
        {
            this.StatmodeControlForm_FormClosing(this, new System.Windows.Forms.FormClosingEventArgs(CloseReason.UserClosing, false));
        }

        /// <summary>
        /// Runs from Shown. Subscription comes after the first refresh, and if SetupControls throws
        /// past its own catch the form is never subscribed.
        /// </summary>
        public void Start()
        {
            try
            {
                // Controls are filled before subscribing. The assignments inside SetupControls
                // fire control handlers that write to the meter, and the change events those
                // writes raise find no handler yet.
                SetupControls();

                m_meter.PropertyChanged += new PropertyChangedEventHandler(m_meter_PropertyChanged);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Native call behind the managed GetKeyState(Keys) overload below. That overload catches a
        /// failing call and reports no key held.
        /// </summary>
        [DllImport("user32")]
        private static extern short GetKeyState(int vKey);

        /// <summary>
        /// Snapshot of one key's pressed and toggled bits, as read by GetKeyState(Keys).
        /// </summary>
        private struct KeyStateInfo
        {
            private Keys _key;
            private bool _isPressed;
            private bool _isToggled;

            public KeyStateInfo(Keys key, bool ispressed, bool istoggled)
            {
                _key = key;
                _isPressed = ispressed;
                _isToggled = istoggled;
            }

            public static KeyStateInfo Default
            {
                get { return new KeyStateInfo(Keys.None, false, false); }
            }

            public Keys Key { get { return _key; } }

            public bool IsPressed { get { return _isPressed; } }

            public bool IsToggled { get { return _isToggled; } }
        };

        /// <summary>
        /// Maps a virtual-key code to a character code. Top-row digits 48 to 57 pass through,
        /// numpad 96 to 105 drop by 48 (97 becomes 49, '1'), period becomes 46, plus 43 and minus
        /// 45. Anything else gives -1.
        /// </summary>
        private int GetKeyValue(int keyValue)
        {
            if (keyValue >= 48 && keyValue <= 57)
            {
                return keyValue;
            }
            else if (keyValue >= 96 && keyValue <= 105)
            {
                return keyValue - 48;
            }
            else if (keyValue == 190 || keyValue == 110) //later is numpad period
            {
                return 46;
            }
            else if (keyValue == 187 || keyValue == 107) //later is numpad plus
            {
                return 43;
            }
            else if (keyValue == 189 || keyValue == 109) //later is numpad minus
            {
                return 45;
            }
            else
            {
                return -1;
            }
        }

        private void SpinEditor_MouseWheel(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Applies the same cursor to every channel the meter reports. With no channels this does
        /// nothing.
        /// </summary>
        private void SetCursorPercent(double percent)
        {
            string[] sensorNames = Meter.GetChannelNames();
            foreach (var name in sensorNames)
            {
                Meter.SetStatModeCursorPercent(name, percent);
            }
        }

        /// <summary>
        /// Power counterpart of SetCursorPercent: one value in dB goes to each channel in turn. If
        /// one write throws, later channels keep their old cursor, and the click, wheel and key
        /// handlers swallow the exception.
        /// </summary>
        private void SetCursorPower(double power)
        {
            string[] sensorNames = Meter.GetChannelNames();
            foreach (var name in sensorNames)
            {
                Meter.SetStatModeCursorPower(name, power);
            }
        }

        /// <summary>
        /// Moves the cursor one notch per wheel event and writes it to every channel. Percent mode
        /// uses the decade step from NextPercentage, and power mode uses 0.1 dB.
        /// </summary>
        private void radSpinEditor4_MouseWheel(object sender, MouseEventArgs e)
        {
            try
            {
                if (Meter.CCDFCursorType == PowerMeterManagement.VirtualPowerMeter.CursorType.Percentage)
                {
                    // Detach first: SpinElement_ValueChanging cancels every change, so the new
                    // value would not stick while it is attached.
                    radSpinEditor4.ValueChanging -= new ValueChangingEventHandler(SpinElement_ValueChanging);
                    // A Delta of exactly 0 counts as upward.
                    radSpinEditor4.Value = NextPercentage(radSpinEditor4.Value, e.Delta >= 0);
                    radSpinEditor4.ValueChanging += new ValueChangingEventHandler(SpinElement_ValueChanging);

                    // The value is read back from the editor after the assignment, so the meter
                    // gets what the editor ended up holding.
                    double val = (double)radSpinEditor4.Value;
                    SetCursorPercent(val);
                }
                else
                {
                    // Power mode moves a fixed 0.1 dB per wheel event, whatever the size of Delta.
                    decimal multiple = 1.0M;
                    if (e.Delta < 0)
                        multiple = -1.0M;

                    radSpinEditor4.ValueChanging -= new ValueChangingEventHandler(SpinElement_ValueChanging);
                    radSpinEditor4.Value = radSpinEditor4.Value + 0.1M * multiple;
                    radSpinEditor4.ValueChanging += new ValueChangingEventHandler(SpinElement_ValueChanging);

                    double val = (double)(radSpinEditor4.Value);
                    SetCursorPower(val);
                }

                ((HandledMouseEventArgs)e).Handled = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Picks a decade-sized step from the current value, stores it in radSpinEditor4.Step, and
        /// returns the value moved one step. Going up from 0.05 uses 0.01 and gives 0.06; going up
        /// from 0.5 gives 0.6.
        /// </summary>
        private decimal NextPercentage(decimal val, bool isAscending)
        {
            if (isAscending)
            {
                if (val < 0.001M)
                    radSpinEditor4.Step = 0.0001M;
                else if (val < 0.01M)
                    radSpinEditor4.Step = 0.001M;
                else if (val < 0.1M)
                    radSpinEditor4.Step = 0.01M;
                else if (val < 1.0M)
                    radSpinEditor4.Step = 0.1M;
                else
                    radSpinEditor4.Step = 1M;

                // Example: going up from 0.0005 picks 0.0001 and gives 0.0006. Going up from 5
                // picks 1 and gives 6. The chosen Step stays on the editor after this returns.
                return val + radSpinEditor4.Step;
            }
            else
            {
                // Uses <= where the ascending branch uses <, so stepping down from a decade
                // boundary uses the finer step. Going down from 0.01 uses 0.001 and gives 0.009,
                // while going up from 0.01 uses 0.01 and gives 0.02.
                if (val <= 0.001M)
                    radSpinEditor4.Step = 0.0001M;
                else if (val <= 0.01M)
                    radSpinEditor4.Step = 0.001M;
                else if (val <= 0.1M)
                    radSpinEditor4.Step = 0.01M;
                else if (val <= 1.0M)
                    radSpinEditor4.Step = 0.1M;
                else
                    radSpinEditor4.Step = 1M;

                // Example: going down from 5 picks 1 and gives 4. Going down from 1 picks 0.1 and
                // gives 0.9.
                return val - radSpinEditor4.Step;
            }
        }

        /// <summary>
        /// Steps the cursor down one notch. It runs for the editor's down button, and also from
        /// ValueChanging and KeyPress when the Down key is held.
        /// </summary>
        private void ButtonDown_Click(object sender, EventArgs e)
        {
            try
            {
                if (Meter.CCDFCursorType == PowerMeterManagement.VirtualPowerMeter.CursorType.Percentage)
                {
                    radSpinEditor4.ValueChanging -= new ValueChangingEventHandler(SpinElement_ValueChanging);
                    radSpinEditor4.Value = NextPercentage(radSpinEditor4.Value, false);
                    radSpinEditor4.ValueChanging += new ValueChangingEventHandler(SpinElement_ValueChanging);

                    double val = (double)(radSpinEditor4.Value);
                    SetCursorPercent(val);
                }
                else
                {
                    radSpinEditor4.ValueChanging -= new ValueChangingEventHandler(SpinElement_ValueChanging);
                    // Power mode subtracts a fixed 0.1 dB and does not use the editor's Step.
                    radSpinEditor4.Value = radSpinEditor4.Value - 0.1M;
                    radSpinEditor4.ValueChanging += new ValueChangingEventHandler(SpinElement_ValueChanging);

                    double val = (double)(radSpinEditor4.Value);
                    SetCursorPower(val);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Mirror of ButtonDown_Click. It runs for the up button, and also from ValueChanging and
        /// KeyPress when the Up key is held.
        /// </summary>
        private void ButtonUp_Click(object sender, EventArgs e)
        {
            try
            {
                if (Meter.CCDFCursorType == PowerMeterManagement.VirtualPowerMeter.CursorType.Percentage)
                {
                    radSpinEditor4.ValueChanging -= new ValueChangingEventHandler(SpinElement_ValueChanging);
                    radSpinEditor4.Value = NextPercentage(radSpinEditor4.Value, true);
                    radSpinEditor4.ValueChanging += new ValueChangingEventHandler(SpinElement_ValueChanging);

                    double val = (double)(radSpinEditor4.Value);
                    SetCursorPercent(val);
                }
                else
                {
                    radSpinEditor4.ValueChanging -= new ValueChangingEventHandler(SpinElement_ValueChanging);
                    radSpinEditor4.Value = radSpinEditor4.Value + 0.1M;
                    radSpinEditor4.ValueChanging += new ValueChangingEventHandler(SpinElement_ValueChanging);

                    double val = (double)(radSpinEditor4.Value);
                    SetCursorPower(val);
                }
            }
            catch
            {
            }
        }

        private void SpinElement_ValueChanging(object sender, ValueChangingEventArgs e)
        {
            // Keeps the value that is about to be cancelled so Enter can commit it later. It stays
            // 0 until the first proposed change.
            m_cursorval = (decimal)e.NewValue;

            // Every change the editor proposes by itself is rejected here. Programmatic sets must
            // detach this handler first, or they are cancelled too. A typed value only reaches the
            // meter when Enter is pressed in radSpinEditor4_KeyPress.
            e.Cancel = true;

            KeyStateInfo keyUpPressed = GetKeyState(Keys.Up);
            KeyStateInfo keyDownPressed = GetKeyState(Keys.Down);
            // A held arrow key becomes a button step, so percentage mode uses the decade step from
            // NextPercentage rather than the editor's fixed Step.
            if (keyUpPressed.IsPressed)
            {
                // The cancelled ValueChangingEventArgs is passed on as plain EventArgs. The click
                // handlers ignore both arguments.
                ButtonUp_Click(sender, e);
                return;
            }
            // Checked only when Up is not held, so holding both keys steps up.
            if (keyDownPressed.IsPressed)
            {
                ButtonDown_Click(sender, e);
                return;
            }
        }

        private static KeyStateInfo GetKeyState(Keys key)
        {
            // GetKeyState reports "pressed" in the high-order byte and "toggled" in the low-order
            // byte. On little-endian Windows, BitConverter puts the low byte at bits[0] and the
            // high byte at bits[1].
            short keyState = 0;
            try
            {
                keyState = GetKeyState((int)key);
            }
            catch (Exception)
            {
                // user32 exists on Windows only; elsewhere no key reads as held.
            }
            // Example: a state of 0x8000 (pressed, not toggled) becomes bytes {0x00, 0x80}, so
            // pressed is true and toggled is false. A state of 0x0001 gives toggled only.
            byte[] bits = BitConverter.GetBytes(keyState);
            bool toggled = bits[0] > 0;
            bool pressed = bits[1] > 0;
            return new KeyStateInfo(key, pressed, toggled);
        }

        /// <summary>
        /// May be raised off the UI thread. Every event, whatever its property, is forwarded
        /// through InvokeIfRequired to the cached action.
        /// </summary>
        private void m_meter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (m_PropertyChangedAction == null)
            {
                // Built once on the first event and reused. It always runs on the UI thread
                // through InvokeIfRequired.
                m_PropertyChangedAction = (property) =>
                {
                    // Only the lowercased copy is used for the "open" test. The regex test
                    // uppercases it again, and m_regex1 ignores case anyway.
                    property = property.ToLower();
                    // A substring test on the lowercased name, so any property containing "open"
                    // refreshes the resource name and title.
                    if (property.Contains("open"))
                    {
                        ResourceName = m_meter.ResourceName;
                        // The title is rebuilt from the fixed prefix plus the owner window's text
                        // for this meter, so a reopened resource shows in the caption.
                        this.Text = "Stat Mode Control" + ScenarioWindow.GetTitleBarText(m_meter);
                    }

                    if (m_regex1.IsMatch(property.ToUpper()))
                    {
                        // Detached while the controls are refreshed. Control handlers write back
                        // to the meter, and the change events that follow would otherwise run this
                        // refresh again inside itself.
                        Meter.PropertyChanged -= m_meter_PropertyChanged;
                        SetupControls();
                        Meter.PropertyChanged += new PropertyChangedEventHandler(m_meter_PropertyChanged);
                    }
                };
            }

            this.InvokeIfRequired(() =>
            {
                // PropertyName is captured from this event, so each queued invocation handles its
                // own property.
                m_PropertyChangedAction(e.PropertyName);
            });
        }

        /// <summary>
        /// Reads every setting from CH1 only, while the handlers write to all channels. Each
        /// control is assigned only when it differs, because an assignment fires its changed
        /// handler and pushes the CH1 value to every channel.
        /// </summary>
        private void SetupControls()
        {
            lock (m_lock)
            {
                // Any failure, such as a decimal overflow in a cast below, abandons the rest of
                // the refresh and leaves the later controls as they were.
                try
                {
                    bool capturing = Meter.GetStatmodeCapturing("CH1");

                    ToggleState toggleState = ToggleState.Off;
                    if (capturing)
                        toggleState = ToggleState.On;

                    if (toggleState != OnOffToggleButton.ToggleState)
                    {
                        // The toggle handler is detached here, so matching the button to the meter
                        // neither restarts nor stops capture.
                        OnOffToggleButton.ToggleStateChanged -= OnOffToggleButton_ToggleStateChanged;
                        OnOffToggleButton.ToggleState = toggleState;
                        OnOffToggleButton.ToggleStateChanged += OnOffToggleButton_ToggleStateChanged;
                    }

                    var termModeValue = Meter.GetTermAction("CH1");
                    // Item order in TermActionDropDown is Decimate, Restart, Stop, the same
                    // mapping TermActionDropDown_SelectedIndexChanged uses in reverse. Any other
                    // action leaves the current selection, and writes nothing back.
                    switch (termModeValue)
                    {
                        case PowerMeterManagement.PwrSnsrTermActionEnum.PwrSnsrTermAct_Decimate:
                            if (TermActionDropDown.SelectedIndex != 0)
                                TermActionDropDown.SelectedIndex = 0;
                            break;
                        case PowerMeterManagement.PwrSnsrTermActionEnum.PwrSnsrTermAct_Restart:
                            if (TermActionDropDown.SelectedIndex != 1)
                                TermActionDropDown.SelectedIndex = 1;
                            break;
                        case PowerMeterManagement.PwrSnsrTermActionEnum.PwrSnsrTermAct_Stop:
                            if (TermActionDropDown.SelectedIndex != 2)
                                TermActionDropDown.SelectedIndex = 2;
                            break;
                        default:
                            break;
                    }

                    double termCount = Meter.GetTermCount("CH1");
                    // Both comparisons must show a difference before the value is assigned. With
                    // the default 10 and a meter count of 10, nothing is written. An assignment
                    // fires radSpinEditor3_ValueChanged, which sends the count to every channel.
                    if (termCount != (double)radSpinEditor3.Value && radSpinEditor3.Value != (decimal)termCount)
                        radSpinEditor3.Value = (decimal)termCount;

                    double termTime = Meter.GetTermtime("CH1");
                    if (termTime != (double)radSpinEditor2.Value && radSpinEditor2.Value != (decimal)termTime)
                        radSpinEditor2.Value = (decimal)termTime;

                    double horizontalOffset = Meter.GetCcdfHorizontalOffset("CH1");
                    // An assignment here fires radSpinEditor1_ValueChanged, which writes the
                    // offset to every channel.
                    if (horizontalOffset != (double)radSpinEditor1.Value && radSpinEditor1.Value != (decimal)horizontalOffset)
                        radSpinEditor1.Value = (decimal)horizontalOffset;

                    double dBDiff = Meter.GetCcdfHorizontalScale("CH1");
                    // If the meter's scale matches no item Tag within 0.001, this falls back to
                    // index 0 (5 dB/Div).
                    int dbIndex = 0;
                    for (int i = 0; i < dBPerDivDropdown.Items.Count; i++)
                    {
                        // Tags are parsed with the invariant culture, so "0.5" reads as 0.5
                        // whatever the locale. Example: a meter scale of 0.5 matches index 3, and
                        // 0.5004 still matches within 0.001.
                        if (Math.Abs(double.Parse(dBPerDivDropdown.Items[i].Tag.ToString(), System.Globalization.CultureInfo.InvariantCulture) - dBDiff) < 0.001)
                        {
                            dbIndex = i;
                            break;
                        }
                    }

                    if (dBPerDivDropdown.SelectedIndex != dbIndex)
                    {
                        // Unlike the constructor, the handler stays attached here, so the matched
                        // scale is written back to every channel.
                        dBPerDivDropdown.SelectedIndex = dbIndex;
                    }

                    // Anything other than Percentage is shown as Power.
                    int cursorTypeIndex = 1;
                    if (Meter.CCDFCursorType == PowerMeterManagement.VirtualPowerMeter.CursorType.Percentage)
                        cursorTypeIndex = 0;

                    if (radDropDownList1.SelectedIndex != cursorTypeIndex)
                    {
                        radDropDownList1.SelectedIndex = cursorTypeIndex;
                        // Reconfigures the cursor editor's range, precision and label for the new
                        // type, and writes the CH1 cursor to every channel.
                        radDropDownList1_SelectedIndexChanged(this, new PositionChangedEventArgs(radDropDownList1.SelectedIndex));
                    }

                    var gatingMode = Meter.GetStatmodeGating("CH1");
                    // Any gating mode other than None is shown as Markers, index 1.
                    if (gatingMode == PowerMeterManagement.PwrSnsrStatGatingEnum.PwrSnsrStatGating_None)
                    {
                        if (radDropDownList2.SelectedIndex != 0)
                            radDropDownList2.SelectedIndex = 0;
                    }
                    else
                    {
                        if (radDropDownList2.SelectedIndex != 1)
                            radDropDownList2.SelectedIndex = 1;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Index 0 is Percentage and index 1 is Power. Each branch copies the CH1 cursor to all
        /// channels, and sets the range before the value so the value fits the new bounds.
        /// </summary>
        private void radDropDownList1_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            // Only indexes 0 and 1 act. With nothing selected (-1), the meter's cursor type and
            // the editor are left as they are.
            if (radDropDownList1.SelectedIndex == 0)
            {
                Meter.CCDFCursorType = PowerMeterManagement.VirtualPowerMeter.CursorType.Percentage;
                // The cursor type is set on the meter before the editor value changes.
                // radSpinEditor4_ValueChanged, fired by the assignment below, then uses the setter
                // for the new type.
                double cursorPercent = Meter.GetStatModeCursorPercent("CH1");
                SetCursorPercent(cursorPercent);
                radSpinEditor4.DecimalPlaces = 5;
                radSpinEditor4.Step = 0.1M;
                // Percentage range is 1e-12 to 100 with 5 decimals. Power range is -300 to 300 dB
                // with 2 decimals.
                radSpinEditor4.Minimum = 0.000000000001M;
                radSpinEditor4.Maximum = 100;
                radSpinEditor4.ValueChanging -= new ValueChangingEventHandler(SpinElement_ValueChanging);
                radSpinEditor4.Value = (decimal)cursorPercent;
                radSpinEditor4.ValueChanging += new ValueChangingEventHandler(SpinElement_ValueChanging);
                radLabel10.Text = "Cursor Pos (%):";
                return;
            }
            else if (radDropDownList1.SelectedIndex == 1)
            {
                Meter.CCDFCursorType = PowerMeterManagement.VirtualPowerMeter.CursorType.Power;
                double cursorPower = Meter.GetStatModeCursorPower("CH1");
                SetCursorPower(cursorPower);
                radSpinEditor4.DecimalPlaces = 2;
                radSpinEditor4.Minimum = -300;
                radSpinEditor4.Maximum = 300;
                radSpinEditor4.Step = 0.1M;
                radSpinEditor4.ValueChanging -= new ValueChangingEventHandler(SpinElement_ValueChanging);
                radSpinEditor4.Value = (decimal)cursorPower;
                radSpinEditor4.ValueChanging += new ValueChangingEventHandler(SpinElement_ValueChanging);
                radLabel10.Text = "Cursor Pos (dB):";
            }
        }

        /// <summary>
        /// The arrow-key tests come first, so a keypress while Up or Down is held steps the cursor
        /// and never commits.
        /// </summary>
        private void radSpinEditor4_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyStateInfo keyUpPressed = GetKeyState(Keys.Up);
                KeyStateInfo keyDownPressed = GetKeyState(Keys.Down);
                if (keyUpPressed.IsPressed)
                {
                    ButtonUp_Click(sender, e);
                }
                else if (keyDownPressed.IsPressed)
                {
                    ButtonDown_Click(sender, e);
                }
                else if (e.KeyChar == '\r')
                { //user pressed enter
                    // Before any change has been proposed, m_cursorval is still 0, and Enter
                    // assigns 0 to the editor.
                    var newValue = m_cursorval;
                    if (Meter.CCDFCursorType == PowerMeterManagement.VirtualPowerMeter.CursorType.Percentage)
                    {
                        radSpinEditor4.ValueChanging -= new ValueChangingEventHandler(SpinElement_ValueChanging);
                        radSpinEditor4.Value = newValue;
                        // The meter gets the value read back from the editor after the assignment,
                        // not m_cursorval directly.
                        double val = (double)(radSpinEditor4.Value);
                        radSpinEditor4.ValueChanging += new ValueChangingEventHandler(SpinElement_ValueChanging);
                        SetCursorPercent(val);
                    }
                    else
                    {
                        radSpinEditor4.ValueChanging -= new ValueChangingEventHandler(SpinElement_ValueChanging);
                        radSpinEditor4.Value = newValue;
                        double val = (double)(radSpinEditor4.Value);
                        radSpinEditor4.ValueChanging += new ValueChangingEventHandler(SpinElement_ValueChanging);
                        SetCursorPower(val);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Fires for each value that sticks, including the programmatic sets in the step, Enter and
        /// cursor-type handlers. Those values therefore reach every channel both here and from the
        /// handler itself.
        /// </summary>
        private void radSpinEditor4_ValueChanged(object sender, EventArgs e)
        {
            if (Meter.CCDFCursorType == PowerMeterManagement.VirtualPowerMeter.CursorType.Percentage)
            {
                double val = (double)(radSpinEditor4.Value);
                SetCursorPercent(val);
            }
            else
            {
                double val = (double)(radSpinEditor4.Value);
                SetCursorPower(val);
            }
        }

        private void TermActionDropDown_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            var termMode = PowerMeterManagement.PwrSnsrTermActionEnum.PwrSnsrTermAct_Decimate;
            // Index mapping here is 0 Decimate, 1 Restart, 2 Stop, matching the switch in
            // SetupControls.
            var index = TermActionDropDown.SelectedIndex;
            // An index outside 0 to 2, such as -1 with nothing selected, keeps the Decimate
            // default.
            switch (index)
            {
                case 0: termMode = PowerMeterManagement.PwrSnsrTermActionEnum.PwrSnsrTermAct_Decimate; break;
                case 1: termMode = PowerMeterManagement.PwrSnsrTermActionEnum.PwrSnsrTermAct_Restart; break;
                case 2: termMode = PowerMeterManagement.PwrSnsrTermActionEnum.PwrSnsrTermAct_Stop; break;
            }

            // There is no catch here. A failing channel write goes to whoever changed the index,
            // which is SetupControls' catch during a refresh.
            string[] sensorNames = Meter.GetChannelNames();
            foreach (var name in sensorNames)
            {
                Meter.SetTermAction(name, termMode);
            }

        }

        private void radSpinEditor3_ValueChanged(object sender, EventArgs e)
        {
            // Sent as is, so 10 in the editor sends 10.0. The designer gives this editor one
            // decimal place and a default of 10.
            double val = (double)radSpinEditor3.Value;
            string[] sensorNames = Meter.GetChannelNames();
            foreach (var name in sensorNames)
            {
                Meter.SetTermCount(name, val);
            }
        }

        /// <summary>
        /// Writes the term time in whole seconds to every channel. The designer sets no decimal
        /// places on this editor and starts it at 3600.
        /// </summary>
        private void radSpinEditor2_ValueChanged(object sender, EventArgs e)
        {
            // The int cast truncates, so 12.7 s becomes 12 s.
            int val = (int)radSpinEditor2.Value;
            string[] sensorNames = Meter.GetChannelNames();
            foreach (var name in sensorNames)
            {
                Meter.SetTermTime(name, val);
            }
        }

        /// <summary>
        /// Repaints the whole panel on each scroll event, so its children are redrawn at the new
        /// offset.
        /// </summary>
        private void radPanel2_Scroll(object sender, ScrollEventArgs e)
        {
            radPanel2.Refresh();
        }

        private void radDropDownList2_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            var gating = PowerMeterManagement.PwrSnsrStatGatingEnum.PwrSnsrStatGating_None;

            // Any index other than 0 means Markers gating.
            if (radDropDownList2.SelectedIndex != 0)
                gating = PowerMeterManagement.PwrSnsrStatGatingEnum.PwrSnsrStatGating_Markers;

            // Like the other writers without a catch, an exception here goes back to the code that
            // changed the selection.
            string[] sensorNames = Meter.GetChannelNames();
            foreach (var name in sensorNames)
            {
                Meter.SetStatmodeGating(name, gating);
            }
        }

        private void OnOffToggleButton_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            try
            {
                var sensorNames = Meter.GetChannelNames();
                foreach (var name in sensorNames)
                {
                    // On enables capture and then restarts it. Off only disables it. The button
                    // text is set inside the loop, so with no channels it is not updated.
                    if (args.ToggleState == ToggleState.On)
                    {
                        Meter.SetStatmodeCapturing(name, true);
                        Meter.RestartStatmode(name);
                        OnOffToggleButton.Text = "On";
                    }
                    else
                    {
                        Meter.SetStatmodeCapturing(name, false);
                        OnOffToggleButton.Text = "Off";
                    }
                }
            }
            catch { }
        }

        private void radButton1_Click(object sender, EventArgs e)
        {
            try
            {
                var sensorNames = Meter.GetChannelNames();
                foreach (var name in sensorNames)
                {
                    // Reset cycles capture off and on, restarts it, and sets continuous initiation
                    // for each channel.
                    Meter.SetStatmodeCapturing(name, false);
                    Meter.SetStatmodeCapturing(name, true);

                    Meter.RestartStatmode(name);
                    // A meter-wide setting assigned once per channel. With no channels it is never
                    // set, and capture is not cycled.
                    Meter.InitiateContinuous = true;
                }
            }
            catch { }
        }

        private void radSpinEditor1_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Detached during the write and reattached after the catch, so it is restored even
                // when a channel write throws.
                radSpinEditor1.ValueChanged -= radSpinEditor1_ValueChanged;
                var sensorNames = Meter.GetChannelNames();
                foreach (var name in sensorNames)
                {
                    Meter.SetCcdfHorizontalOffset(name, (double)radSpinEditor1.Value);
                }
            }
            catch { }
            radSpinEditor1.ValueChanged += radSpinEditor1_ValueChanged;
        }

        private void dBPerDivDropdown_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            try
            {
                // Runs on user selection and when SetupControls moves the index, but not for the
                // constructor's first pick of index 1.
                var sensorNames = Meter.GetChannelNames();
                foreach (var name in sensorNames)
                {
                    // The scale comes from the selected item's Tag string. If nothing is selected,
                    // the exception is swallowed and no channel is changed.
                    Meter.SetCcdfHorizontalScale(name, double.Parse(dBPerDivDropdown.SelectedItem.Tag.ToString(), System.Globalization.CultureInfo.InvariantCulture));
                }
            }
            catch { }
        }

        private void radButton3_Click(object sender, EventArgs e)
        {
            // Hands the request to the owning window. This form keeps no reference to the form
            // that opens.
            m_Owner.AddMarkForm(null);
        }

        private void StatmodeControlForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Shared by all four drop-downs. Swallowing every keystroke means the selection changes
        /// only through the list.
        /// </summary>
        private void dBPerDivDropdown_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void StatmodeControlForm_Shown(object sender, EventArgs e)
        {
            Start();
        }

        /// <summary>
        /// The meter is looked up by resource name and outlives this form, so the handler is
        /// removed on close to keep the meter from holding the form.
        /// </summary>
        private void StatmodeControlForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_meter.PropertyChanged -= m_meter_PropertyChanged;
        }

        /// <summary>
        /// The components container is disposed only on an explicit Dispose. The base call handles
        /// the form and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires most handlers. The wheel handlers, the cursor editor's spin
        /// buttons, and its ValueChanging and KeyPress handlers are added by the constructor after
        /// this runs. Item order in each drop-down fixes the indexes the handlers rely on. Only the
        /// dB/Div items' Tags are parsed; the other lists are read by index alone. The toggle
        /// starts On with the text "On" until SetupControls matches it to the meter.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.RadListDataItem radListDataItem1 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem2 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem3 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem4 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem5 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem6 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem7 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem8 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem9 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem10 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem11 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem12 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem13 = new Telerik.WinControls.UI.RadListDataItem();
            this.radPanel2 = new Telerik.WinControls.UI.RadPanel();
            this.radButton3 = new Telerik.WinControls.UI.RadButton();
            this.radLabel11 = new Telerik.WinControls.UI.RadLabel();
            this.radDropDownList2 = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel10 = new Telerik.WinControls.UI.RadLabel();
            this.radSpinEditor4 = new Telerik.WinControls.UI.RadSpinEditor();
            this.radLabel9 = new Telerik.WinControls.UI.RadLabel();
            this.radDropDownList1 = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel8 = new Telerik.WinControls.UI.RadLabel();
            this.TermActionDropDown = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.radSpinEditor3 = new Telerik.WinControls.UI.RadSpinEditor();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.radSpinEditor2 = new Telerik.WinControls.UI.RadSpinEditor();
            this.radButton1 = new Telerik.WinControls.UI.RadButton();
            this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
            this.OnOffToggleButton = new Telerik.WinControls.UI.RadToggleButton();
            this.radSpinEditor1 = new Telerik.WinControls.UI.RadSpinEditor();
            this.dBPerDivDropdown = new Telerik.WinControls.UI.RadDropDownList();
            this.radScrollablePanel1 = new Telerik.WinControls.UI.RadScrollablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel2)).BeginInit();
            this.radPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radButton3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDropDownList2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSpinEditor4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDropDownList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TermActionDropDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSpinEditor3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSpinEditor2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OnOffToggleButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSpinEditor1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dBPerDivDropdown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radScrollablePanel1)).BeginInit();
            this.radScrollablePanel1.PanelContainer.SuspendLayout();
            this.radScrollablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radPanel2
            // 
            this.radPanel2.Controls.Add(this.radButton3);
            this.radPanel2.Controls.Add(this.radLabel11);
            this.radPanel2.Controls.Add(this.radDropDownList2);
            this.radPanel2.Controls.Add(this.radLabel10);
            this.radPanel2.Controls.Add(this.radSpinEditor4);
            this.radPanel2.Controls.Add(this.radLabel9);
            this.radPanel2.Controls.Add(this.radDropDownList1);
            this.radPanel2.Controls.Add(this.radLabel8);
            this.radPanel2.Controls.Add(this.TermActionDropDown);
            this.radPanel2.Controls.Add(this.radLabel2);
            this.radPanel2.Controls.Add(this.radSpinEditor3);
            this.radPanel2.Controls.Add(this.radLabel1);
            this.radPanel2.Controls.Add(this.radSpinEditor2);
            this.radPanel2.Controls.Add(this.radButton1);
            this.radPanel2.Controls.Add(this.radLabel7);
            this.radPanel2.Controls.Add(this.radLabel4);
            this.radPanel2.Controls.Add(this.radLabel6);
            this.radPanel2.Controls.Add(this.OnOffToggleButton);
            this.radPanel2.Controls.Add(this.radSpinEditor1);
            this.radPanel2.Controls.Add(this.dBPerDivDropdown);
            this.radPanel2.Location = new System.Drawing.Point(0, 0);
            this.radPanel2.Name = "radPanel2";
            this.radPanel2.Size = new System.Drawing.Size(244, 442);
            this.radPanel2.TabIndex = 14;
            this.radPanel2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.radPanel2_Scroll);
            // 
            // radButton3
            // 
            this.radButton3.Image = global::CommonControls.Properties.Resources.Markers;
            this.radButton3.Location = new System.Drawing.Point(80, 302);
            this.radButton3.Name = "radButton3";
            this.radButton3.Size = new System.Drawing.Size(100, 21);
            this.radButton3.TabIndex = 33;
            this.radButton3.Text = "Mark Cntrl...";
            this.radButton3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radButton3.Click += new System.EventHandler(this.radButton3_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.radButton3.GetChildAt(0))).Image = global::CommonControls.Properties.Resources.Markers;
            ((Telerik.WinControls.UI.RadButtonElement)(this.radButton3.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.radButton3.GetChildAt(0))).Text = "Mark Cntrl...";
            ((Telerik.WinControls.UI.RadButtonElement)(this.radButton3.GetChildAt(0))).AutoSize = true;
            ((Telerik.WinControls.Layouts.ImageAndTextLayoutPanel)(this.radButton3.GetChildAt(0).GetChildAt(1))).AutoSize = true;
            ((Telerik.WinControls.Primitives.ImagePrimitive)(this.radButton3.GetChildAt(0).GetChildAt(1).GetChildAt(0))).ImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            ((Telerik.WinControls.Primitives.ImagePrimitive)(this.radButton3.GetChildAt(0).GetChildAt(1).GetChildAt(0))).ImageScaling = Telerik.WinControls.Enumerations.ImageScaling.SizeToFit;
            ((Telerik.WinControls.Primitives.ImagePrimitive)(this.radButton3.GetChildAt(0).GetChildAt(1).GetChildAt(0))).AutoSize = true;
            ((Telerik.WinControls.Primitives.ImagePrimitive)(this.radButton3.GetChildAt(0).GetChildAt(1).GetChildAt(0))).AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.FitToAvailableSize;
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.radButton3.GetChildAt(0).GetChildAt(2))).Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radLabel11
            // 
            this.radLabel11.Location = new System.Drawing.Point(6, 276);
            this.radLabel11.Margin = new System.Windows.Forms.Padding(1);
            this.radLabel11.Name = "radLabel11";
            this.radLabel11.Size = new System.Drawing.Size(42, 18);
            this.radLabel11.TabIndex = 32;
            this.radLabel11.Text = "Gating:";
            // 
            // radDropDownList2
            // 
            this.radDropDownList2.AutoCompleteDisplayMember = null;
            this.radDropDownList2.AutoCompleteValueMember = null;
            radListDataItem1.Tag = "";
            radListDataItem1.Text = "Freerun";
            radListDataItem2.Tag = "2.0";
            radListDataItem2.Text = "Markers";
            this.radDropDownList2.Items.Add(radListDataItem1);
            this.radDropDownList2.Items.Add(radListDataItem2);
            this.radDropDownList2.Location = new System.Drawing.Point(89, 276);
            this.radDropDownList2.Name = "radDropDownList2";
            this.radDropDownList2.Size = new System.Drawing.Size(91, 20);
            this.radDropDownList2.TabIndex = 31;
            this.radDropDownList2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dBPerDivDropdown_KeyPress);
            this.radDropDownList2.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.radDropDownList2_SelectedIndexChanged);
            // 
            // radLabel10
            // 
            this.radLabel10.Location = new System.Drawing.Point(6, 252);
            this.radLabel10.Margin = new System.Windows.Forms.Padding(1);
            this.radLabel10.Name = "radLabel10";
            this.radLabel10.Size = new System.Drawing.Size(81, 18);
            this.radLabel10.TabIndex = 30;
            this.radLabel10.Text = "Cursor Pos.(%):";
            // 
            // radSpinEditor4
            // 
            this.radSpinEditor4.DecimalPlaces = 2;
            this.radSpinEditor4.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.radSpinEditor4.Location = new System.Drawing.Point(97, 250);
            this.radSpinEditor4.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.radSpinEditor4.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.radSpinEditor4.Name = "radSpinEditor4";
            this.radSpinEditor4.Size = new System.Drawing.Size(70, 20);
            this.radSpinEditor4.TabIndex = 29;
            this.radSpinEditor4.TabStop = false;
            this.radSpinEditor4.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.radSpinEditor4.ValueChanged += new System.EventHandler(this.radSpinEditor4_ValueChanged);
            // 
            // radLabel9
            // 
            this.radLabel9.Location = new System.Drawing.Point(5, 224);
            this.radLabel9.Margin = new System.Windows.Forms.Padding(1);
            this.radLabel9.Name = "radLabel9";
            this.radLabel9.Size = new System.Drawing.Size(68, 18);
            this.radLabel9.TabIndex = 28;
            this.radLabel9.Text = "Cursor Type:";
            // 
            // radDropDownList1
            // 
            this.radDropDownList1.AutoCompleteDisplayMember = null;
            this.radDropDownList1.AutoCompleteValueMember = null;
            radListDataItem3.Tag = "2.0";
            radListDataItem3.Text = "Percent";
            radListDataItem4.Tag = "5.0";
            radListDataItem4.Text = "Power";
            this.radDropDownList1.Items.Add(radListDataItem3);
            this.radDropDownList1.Items.Add(radListDataItem4);
            this.radDropDownList1.Location = new System.Drawing.Point(97, 224);
            this.radDropDownList1.Name = "radDropDownList1";
            this.radDropDownList1.Size = new System.Drawing.Size(80, 20);
            this.radDropDownList1.TabIndex = 27;
            this.radDropDownList1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dBPerDivDropdown_KeyPress);
            this.radDropDownList1.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.radDropDownList1_SelectedIndexChanged);
            // 
            // radLabel8
            // 
            this.radLabel8.Location = new System.Drawing.Point(5, 84);
            this.radLabel8.Margin = new System.Windows.Forms.Padding(1);
            this.radLabel8.Name = "radLabel8";
            this.radLabel8.Size = new System.Drawing.Size(69, 18);
            this.radLabel8.TabIndex = 26;
            this.radLabel8.Text = "Term Action:";
            // 
            // TermActionDropDown
            // 
            this.TermActionDropDown.AutoCompleteDisplayMember = null;
            this.TermActionDropDown.AutoCompleteValueMember = null;
            radListDataItem5.Tag = "5.0";
            radListDataItem5.Text = "Decimate";
            radListDataItem6.Tag = "2.0";
            radListDataItem6.Text = "Restart";
            radListDataItem7.Tag = "1.0";
            radListDataItem7.Text = "Stop";
            this.TermActionDropDown.Items.Add(radListDataItem5);
            this.TermActionDropDown.Items.Add(radListDataItem6);
            this.TermActionDropDown.Items.Add(radListDataItem7);
            this.TermActionDropDown.Location = new System.Drawing.Point(97, 84);
            this.TermActionDropDown.Name = "TermActionDropDown";
            this.TermActionDropDown.Size = new System.Drawing.Size(80, 20);
            this.TermActionDropDown.TabIndex = 25;
            this.TermActionDropDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dBPerDivDropdown_KeyPress);
            this.TermActionDropDown.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.TermActionDropDown_SelectedIndexChanged);
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(5, 116);
            this.radLabel2.Margin = new System.Windows.Forms.Padding(1);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(100, 18);
            this.radLabel2.TabIndex = 22;
            this.radLabel2.Text = "Term Count (MSa):";
            // 
            // radSpinEditor3
            // 
            this.radSpinEditor3.DecimalPlaces = 1;
            this.radSpinEditor3.Location = new System.Drawing.Point(107, 116);
            this.radSpinEditor3.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.radSpinEditor3.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.radSpinEditor3.Name = "radSpinEditor3";
            this.radSpinEditor3.NullableValue = new decimal(new int[] { 10, 0, 0, 0 });
            this.radSpinEditor3.Size = new System.Drawing.Size(70, 20);
            this.radSpinEditor3.TabIndex = 21;
            this.radSpinEditor3.TabStop = false;
            this.radSpinEditor3.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.radSpinEditor3.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.radSpinEditor3.ValueChanged += new System.EventHandler(this.radSpinEditor3_ValueChanged);
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(5, 142);
            this.radLabel1.Margin = new System.Windows.Forms.Padding(1);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(94, 18);
            this.radLabel1.TabIndex = 24;
            this.radLabel1.Text = "Terminal Time (s):";
            // 
            // radSpinEditor2
            // 
            this.radSpinEditor2.Location = new System.Drawing.Point(107, 142);
            this.radSpinEditor2.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.radSpinEditor2.Name = "radSpinEditor2";
            this.radSpinEditor2.NullableValue = new decimal(new int[] { 3600, 0, 0, 0 });
            this.radSpinEditor2.Size = new System.Drawing.Size(70, 20);
            this.radSpinEditor2.TabIndex = 23;
            this.radSpinEditor2.TabStop = false;
            this.radSpinEditor2.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.radSpinEditor2.Value = new decimal(new int[] { 3600, 0, 0, 0 });
            this.radSpinEditor2.ValueChanged += new System.EventHandler(this.radSpinEditor2_ValueChanged);
            // 
            // radButton1
            // 
            this.radButton1.Location = new System.Drawing.Point(60, 43);
            this.radButton1.Name = "radButton1";
            this.radButton1.Size = new System.Drawing.Size(63, 24);
            this.radButton1.TabIndex = 22;
            this.radButton1.Text = "Reset";
            this.radButton1.Click += new System.EventHandler(this.radButton1_Click);
            // 
            // radLabel7
            // 
            this.radLabel7.Location = new System.Drawing.Point(5, 194);
            this.radLabel7.Margin = new System.Windows.Forms.Padding(1);
            this.radLabel7.Name = "radLabel7";
            this.radLabel7.Size = new System.Drawing.Size(64, 18);
            this.radLabel7.TabIndex = 21;
            this.radLabel7.Text = "Horiz Scale:";
            // 
            // radLabel4
            // 
            this.radLabel4.Location = new System.Drawing.Point(5, 168);
            this.radLabel4.Margin = new System.Windows.Forms.Padding(1);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(92, 18);
            this.radLabel4.TabIndex = 20;
            this.radLabel4.Text = "Horiz Offset (dB):";
            // 
            // radLabel6
            // 
            this.radLabel6.Location = new System.Drawing.Point(9, 13);
            this.radLabel6.Name = "radLabel6";
            this.radLabel6.Size = new System.Drawing.Size(46, 18);
            this.radLabel6.TabIndex = 15;
            this.radLabel6.Text = "Capture";
            // 
            // OnOffToggleButton
            // 
            this.OnOffToggleButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.OnOffToggleButton.Location = new System.Drawing.Point(60, 13);
            this.OnOffToggleButton.Name = "OnOffToggleButton";
            this.OnOffToggleButton.Size = new System.Drawing.Size(46, 24);
            this.OnOffToggleButton.TabIndex = 14;
            this.OnOffToggleButton.Text = "On";
            this.OnOffToggleButton.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.OnOffToggleButton.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnOffToggleButton_ToggleStateChanged);
            // 
            // radSpinEditor1
            // 
            this.radSpinEditor1.DecimalPlaces = 2;
            this.radSpinEditor1.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.radSpinEditor1.Location = new System.Drawing.Point(105, 168);
            this.radSpinEditor1.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
            this.radSpinEditor1.Name = "radSpinEditor1";
            this.radSpinEditor1.Size = new System.Drawing.Size(70, 20);
            this.radSpinEditor1.TabIndex = 10;
            this.radSpinEditor1.TabStop = false;
            this.radSpinEditor1.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.radSpinEditor1.ValueChanged += new System.EventHandler(this.radSpinEditor1_ValueChanged);
            // 
            // dBPerDivDropdown
            // 
            this.dBPerDivDropdown.AutoCompleteDisplayMember = null;
            this.dBPerDivDropdown.AutoCompleteValueMember = null;
            radListDataItem8.Tag = "5.0";
            radListDataItem8.Text = "5 dB/Div";
            radListDataItem9.Tag = "2.0";
            radListDataItem9.Text = "2 dB/Div";
            radListDataItem10.Tag = "1.0";
            radListDataItem10.Text = "1 dB/Div";
            radListDataItem11.Tag = "0.5";
            radListDataItem11.Text = "0.5 dB/Div";
            radListDataItem12.Tag = "0.2";
            radListDataItem12.Text = "0.2 dB/Div";
            radListDataItem13.Tag = "0.1";
            radListDataItem13.Text = "0.1 dB/Div";
            this.dBPerDivDropdown.Items.Add(radListDataItem8);
            this.dBPerDivDropdown.Items.Add(radListDataItem9);
            this.dBPerDivDropdown.Items.Add(radListDataItem10);
            this.dBPerDivDropdown.Items.Add(radListDataItem11);
            this.dBPerDivDropdown.Items.Add(radListDataItem12);
            this.dBPerDivDropdown.Items.Add(radListDataItem13);
            this.dBPerDivDropdown.Location = new System.Drawing.Point(86, 194);
            this.dBPerDivDropdown.Name = "dBPerDivDropdown";
            this.dBPerDivDropdown.Size = new System.Drawing.Size(91, 20);
            this.dBPerDivDropdown.TabIndex = 9;
            this.dBPerDivDropdown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dBPerDivDropdown_KeyPress);
            this.dBPerDivDropdown.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.dBPerDivDropdown_SelectedIndexChanged);
            // 
            // radScrollablePanel1
            // 
            this.radScrollablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radScrollablePanel1.Location = new System.Drawing.Point(0, 0);
            this.radScrollablePanel1.Name = "radScrollablePanel1";
            this.radScrollablePanel1.PanelContainer.Controls.Add(this.radPanel2);
            this.radScrollablePanel1.PanelContainer.Size = new System.Drawing.Size(245, 442);
            this.radScrollablePanel1.Size = new System.Drawing.Size(247, 444);
            this.radScrollablePanel1.TabIndex = 15;
            // 
            // StatmodeControlForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(247, 444);
            this.Controls.Add(this.radScrollablePanel1);
            this.Name = "StatmodeControlForm";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Stat Mode Control";
            this.ThemeName = "ControlDefault";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StatmodeControlForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.StatmodeControlForm_FormClosed);
            this.Shown += new System.EventHandler(this.StatmodeControlForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.radPanel2)).EndInit();
            this.radPanel2.ResumeLayout(false);
            this.radPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radButton3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDropDownList2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSpinEditor4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDropDownList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TermActionDropDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSpinEditor3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSpinEditor2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OnOffToggleButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSpinEditor1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dBPerDivDropdown)).EndInit();
            this.radScrollablePanel1.PanelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radScrollablePanel1)).EndInit();
            this.radScrollablePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
