/*
 * Shows and edits a power meter's time and trigger settings in a scrollable Telerik tool window:
 * timebase, trigger delay, trigger position (vernier), source, mode, level, slope, holdoff and
 * per-channel trigger skew. The constructor fills the dropdowns from the meter. On Shown,
 * m_meter_PropertyChanged runs once with "resetforopen" for a full refresh and is then subscribed
 * to the meter's PropertyChanged. From then on it matches substrings of each property name to
 * decide which controls to reload. User edits flow back to the meter through control handlers
 * wrapped in HandleError, which offers Abort, Retry or Ignore on failure. The SettingsChanging
 * flag, and handlers that detach themselves while values are set from code, keep the meter's own
 * notifications from echoing writes back and forth.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CommonControls
{
    using System.Drawing;
    using System.Threading;

    using PowerMeterManagement;

    using Telerik.WinControls;
    using Telerik.WinControls.UI;

    internal partial class TimeTrigForm : NonBlurScrollForm
    {
        /// <summary>
        /// Counts clicks on the track bar's right arrow while the position is already above 9; the
        /// second such click snaps the bar to 10.
        /// </summary>
        int m_rightHitCount;
        /// <summary>
        /// Mirror of m_rightHitCount for the left arrow while the position is below 1; the second
        /// click snaps to 0.
        /// </summary>
        int m_leftHitCount;
        /// <summary>
        /// Colour of the L, M or R scale label whose position equals the current trigger position;
        /// HighlightIfNeeded applies it.
        /// </summary>
        Color m_HighlightColor = Color.LawnGreen;
        /// <summary>
        /// Colour of the scale label under the mouse pointer, applied in TrigPosTrackBar_MouseMove
        /// to show it can be clicked.
        /// </summary>
        Color m_SelectableColor = Color.Gold;
        /// <summary>
        /// The meter every control reads from and writes to, found by ResourceName in the
        /// constructor and dereferenced there without a check.
        /// </summary>
        private PowerMeterManagement.VirtualPowerMeter m_meter;
        /// <summary>
        /// True while the form itself is writing to the meter or refreshing from it.
        /// m_meter_PropertyChanged returns at once while it is set, so notifications caused by the
        /// form's own writes do not start another refresh. It is volatile because those
        /// notifications need not arrive on the UI thread.
        /// </summary>
        volatile bool SettingsChanging;
        /// <summary>
        /// The label's normal colour, meaning any colour that is neither gold nor green, kept so a
        /// hover or position highlight can be undone. It stays null until a label with such a
        /// colour has been seen.
        /// </summary>
        Color? m_lastColor;

        /// <summary>
        /// Unit text for the delay editor, picked by DetermineMultiplier together with
        /// m_multiplier.
        /// </summary>
        string m_DelayUnitString = " μs";
        /// <summary>
        /// Seconds per unit of the delay editor: meter Delay = editor value × m_multiplier. For
        /// example, 250.0 in microseconds (1e-6) gives 2.5e-4 s.
        /// </summary>
        float m_multiplier = 1;

        /// <summary>
        /// Used to look up the meter and to test for ":SIM" in CreateChannelInfo. It is reloaded
        /// from the meter after open, deletemem or loadmem notifications.
        /// </summary>
        public string ResourceName { get; set; }

        /// <summary>
        /// Builds the control lists from the meter but does not refresh values or subscribe to
        /// meter changes; both wait for the Shown event.
        /// </summary>
        public TimeTrigForm(string resourceName)
        {
            // Must come first, because every later step touches controls that InitializeComponent
            // creates.
            InitializeComponent();

            ResourceName = resourceName;

            // Track whether a message box is currently showing.
            Telerik.WinControls.RadMessageBox.Instance.FormClosed += new FormClosedEventHandler(Instance_FormClosed);
            // HandleError reads currentlyShowing, so an error raised while a message box is
            // already open is dropped instead of opening a second box.
            Telerik.WinControls.RadMessageBox.Instance.Shown += new EventHandler(Instance_Shown);

            // Later steps dereference m_meter (MaxTimebase, channel names) without a check, so
            // this lookup has to produce a meter.
            m_meter = PowerMeterManagement.VirtualPowerMeter.GetByResourceName(ResourceName);

            // Set power user hard-coded stuff.
            SetTrigDelayUnits("μs", 1e-6f, 1f, 1);

            // A wheel turn over the track bar steps the vernier by 0.1 through TrigSpinEditor
            // instead of moving the bar by its own step.
            TrigPosTrackBar.MouseWheel += TrigPosTrackBar_MouseWheel;

            // clicking on left and right buttons still scrolls if no visible change. bug in the radtrackbar
            // so deal with randomly

            TrigPosTrackBar.TrackBarElement.LeftButton.Click += LeftButton_Click;
            // These handlers add snapping to the end positions when the arrows are clicked near 0
            // or 10.
            TrigPosTrackBar.TrackBarElement.RightButton.Click += RightButton_Click;

            List<string> timebaseLabels = new List<string>();

            // Lists the TimebaseLabels entries from index 0 up to and including the label for the
            // meter's MaxTimebase. If that label is not found, IndexOf returns -1 and the loop
            // adds nothing.
            var maxTimebaseLabel = PowerMeterManagement.Utilities.GetLabelFromTimebase(m_meter.MaxTimebase);
            int i_max = Array.IndexOf(PowerMeterManagement.Utilities.TimebaseLabels, maxTimebaseLabel);
            for (int index = 0; index <= i_max; index++)
            {
                timebaseLabels.Add(PowerMeterManagement.Utilities.TimebaseLabels[index]);
            }
            TimebaseDropdown.Items.AddRange(timebaseLabels);

            // Fills the trigger source list before any refresh tries to select a value in it.
            CreateChannelInfo();


            radSpinEditor2.MouseWheel += new MouseEventHandler(SpinEditor_MouseWheel);
            radSpinEditor1.MouseWheel += new MouseEventHandler(SpinEditor_MouseWheel);
            radSpinEditor3.MouseWheel += new MouseEventHandler(SpinEditor_MouseWheel);
            radSpinEditor4.MouseWheel += new MouseEventHandler(SpinEditor_MouseWheel);
            radSpinEditor5.MouseWheel += new MouseEventHandler(SpinEditor_MouseWheel);
            radSpinEditor6.MouseWheel += new MouseEventHandler(SpinEditor_MouseWheel);
            TrigSpinEditor.MouseWheel += new MouseEventHandler(SpinEditor_MouseWheel);

            // Mode entries are the enum names without the "TriggerMode" prefix, so
            // "TriggerModeAutoLevel" becomes "AutoLevel". radDropDownList2_SelectedIndexChanged
            // adds the prefix back to parse the choice, and the refresh strips it the same way to
            // select it.
            string[] modes = Enum.GetNames(typeof(PwrSnsrTriggerModeEnum));
            for (int i = 0; i < modes.Length; i++)
            {
                modes[i] = modes[i].Replace("TriggerMode", "");
            }
            ModeDropdown.Items.AddRange(modes);

            // Fills the external and slave skew channel lists. Channel names that contain "mem"
            // (in any case) are left out.
            var channels = m_meter.GetMeasChannelNames();
            for (int i = 0; i < channels.Length; i++)
            {
                var cc = channels[i];
                string settingsColorCoordinator = "";

                if (!(cc.ToLower().Contains("mem")))
                {
                    // Builds the settings key from the channel name; for example "CH2" becomes
                    // "ch2", then "2", then "Channel2Color".
                    settingsColorCoordinator = "Channel" + (cc.ToLower().Replace("ch", "")) + "Color"; 
                        
                    Color col = (Color)Settings.Default[settingsColorCoordinator];
                    // A 16×16 swatch in the channel's colour; both dropdown items below share this
                    // one bitmap.
                    Bitmap bm = new Bitmap(16, 16);
                    for (int j = 0; j < 16; j++)
                    {
                        for (int k = 0; k < 16; k++)
                        {
                            bm.SetPixel(j, k, col);
                        }
                    }

                    slaveChanDropDownList.Items.Add(new RadListDataItem(channels[i]) { Image = bm });
                    extChanDropDownList.Items.Add(new RadListDataItem(channels[i]) { Image = bm });
                    SettingsChanging = false;
                }

            }

            // Setting these indexes raises the dropdowns' SelectedIndexChanged handlers, which
            // already read skew values from the meter through UpdateSkewIndicators.
            slaveChanDropDownList.SelectedIndex = 0;
            extChanDropDownList.SelectedIndex = 0;

            // The skew panel starts collapsed.
            radCollapsiblePanel4.Collapse();

            // The first refresh and the meter subscription wait until Shown, because
            // m_meter_PropertyChanged does nothing until the window handle exists.
            Shown += TimeTrigForm_Shown;
        }

        void Instance_Shown(object sender, EventArgs e)
        {
            // Set when RadMessageBox shows a box; see HandleError.
            currentlyShowing = true;
        }

        void Instance_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Cleared when that box closes, so HandleError may show errors again.
            currentlyShowing = false;
        }
        
        private void TimeTrigForm_Shown(object sender, EventArgs e)
        {
            try
            {
                // "resetforopen" contains both "open" and "reset". It therefore rebuilds the
                // source list, starts the timer and runs every refresh branch, giving a full
                // initial load.
                m_meter_PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("resetforopen"));
                // The subscription comes after the first refresh. The empty catch means a failure
                // here leaves the form without live updates and without any message.
                m_meter.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(m_meter_PropertyChanged);
            }
            catch { }

        }
        
        /// <summary>
        /// Rebuilds the trigger source list from the meter's channel names. The "Ext" and "Ind"
        /// strings added here are the same ones that sourceDropdown_SelectedIndexChanged and the
        /// refresh branch compare against.
        /// </summary>
        private void CreateChannelInfo()
        {
            HandleError(() =>
            {
                sourceDropdown.Items.Clear();
                var names = m_meter.GetMeasChannelNames();
                sourceDropdown.Items.AddRange(names);

                // only PMIs support timebase external (do not check for external timebase at this time)
                if (!ResourceName.ToUpper().Contains(":SIM"))
                {
                    // "Ind" is added only when there is more than one channel. For a resource
                    // containing ":SIM" (checked in upper case), neither "Ext" nor "Ind" is
                    // offered.
                    sourceDropdown.Items.Add("Ext");
                    if (names.Length > 1)
                        sourceDropdown.Items.Add("Ind");
                }
            });
        }

        private void SpinEditor_MouseWheel(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Matches the lower-cased property name against substrings, and one name can hit several
        /// branches; any name containing "reset" reloads nearly everything. Each branch changes
        /// controls through InvokeIfRequired, so the notification may come from any thread.
        /// </summary>
        void m_meter_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Ignores notifications until the window handle exists, and while the form is writing
            // to the meter itself.
            if (!this.IsHandleCreated) return;
            if (SettingsChanging) return;
            // A disposed form unsubscribes on the first notification it receives and ignores it.
            if (this.IsDisposed)
            {
                m_meter.PropertyChanged -= m_meter_PropertyChanged;
                return;
            }

            HandleError(() =>
            {
                var changedValueName = e.PropertyName.ToLower();

                // The timer stays stopped until an open, deletemem or loadmem notification
                // restarts it below.
                if (changedValueName.Contains("replacechannel"))
                {
                    timer1.Stop();
                }

                // Renaming the change to "resetforopen" makes every later branch that checks for
                // "reset" run too. After a new instrument or memory change, this reloads all
                // controls from the meter and rebuilds the source list.
                if (changedValueName.Contains("open") || changedValueName.Contains("deletemem")
                    || changedValueName.Contains("loadmem"))
                {
                    this.ResourceName = m_meter.ResourceName;
                    changedValueName = "resetforopen";
                    this.InvokeIfRequired(() =>
                    {
                        CreateChannelInfo();
                    });
                    if (!timer1.Enabled) timer1.Start();
                }

                // This branch comes before the delay branch so the delay shown below is divided by
                // the multiplier for the new timebase.
                if (changedValueName.Contains("timebase") || changedValueName.Contains("timespan") ||
                    changedValueName.Contains("reset"))
                {
                    this.InvokeIfRequired(() =>
                    {
                        var label = PowerMeterManagement.Utilities.GetLabelFromTimebase(m_meter.Timebase);
                        if (!String.IsNullOrEmpty(label))
                        {
                            // The index is set only when the shown label differs. Setting it
                            // raises TimebaseDropdown_SelectedIndexChanged, which writes Timebase
                            // back to the meter.
                            if (TimebaseDropdown.SelectedItem == null || TimebaseDropdown.SelectedItem.Text != label)
                                TimebaseDropdown.SelectedIndex = TimebaseDropdown.Items.IndexOf(label);
                        }
                        
                        DetermineMultiplier();
                    });
                }

                // Also runs on timebase changes, because DetermineMultiplier may have changed the
                // unit that the stored delay is shown in.
                if (changedValueName.Contains("delay") || changedValueName.Contains("timebase") ||
                    changedValueName.Contains("timespan") || changedValueName.Contains("reset") || 
                    changedValueName.Contains("position") || changedValueName.Contains("vernier"))
                {
                    this.InvokeIfRequired(() =>
                    {
                        // The handler is detached so showing the meter's delay does not write it
                        // straight back.
                        radSpinEditor2.ValueChanged -= radSpinEditor2_ValueChanged;
                        // Converts seconds to editor units; for example, Delay 2.5e-4 s with
                        // multiplier 1e-6 shows 250.
                        decimal value = (decimal)(m_meter.Delay / m_multiplier);
                        if (radSpinEditor2.Value != value)
                            radSpinEditor2.Value = value;
                        radSpinEditor2.ValueChanged += radSpinEditor2_ValueChanged;
                    });
                }

                if (changedValueName.Contains("position") || changedValueName.Contains("vernier") || changedValueName.Contains("reset"))
                {
                    this.InvokeIfRequired(() =>
                    {
                        TrigSpinEditor.ValueChanged -= TrigSpinEditor_ValueChanged;
                        // TrigSpinEditor accepts -30 to 30, but the track bar only 0 to 10. A
                        // vernier of 12.5 shows 12.5 in the editor while the bar is clamped to 10.
                        decimal value = (decimal)(m_meter.Vernier);
                        if (TrigSpinEditor.Value != value)
                            TrigSpinEditor.Value = value;
                        TrigSpinEditor.ValueChanged += TrigSpinEditor_ValueChanged;

                        TrigPosTrackBar.ValueChanged -= TrigPosTrackBar_ValueChanged;
                        if ((float)value > TrigPosTrackBar.Maximum) TrigPosTrackBar.Value = TrigPosTrackBar.Maximum;
                        else if ((float)value < TrigPosTrackBar.Minimum) TrigPosTrackBar.Value = TrigPosTrackBar.Minimum;
                        else TrigPosTrackBar.Value = (float)value;
                        TrigPosTrackBar.ValueChanged += TrigPosTrackBar_ValueChanged;

                        HighlightIfNeeded();
                    });
                }

                if (changedValueName.Contains("triggersource") || changedValueName.Contains("triggermode") ||
                    changedValueName.Contains("triggerlevel") || changedValueName.Contains("reset")
                    || changedValueName.Contains("slope") || changedValueName.Contains("offset"))
                {
                    this.InvokeIfRequired(() =>
                    {
                        // Setting the selections below raises the source, mode and level handlers.
                        // These write to the meter and update the level control's state, and the
                        // flag keeps the notifications from those writes out of this method.
                        SettingsChanging = true;
                        var trigSource = m_meter.TriggerSource;
                        var src = m_meter.TriggerSource.ToString();
                        if (trigSource == PwrSnsrTriggerSourceEnum.TriggerSourceIndependent)
                            sourceDropdown.SelectedValue = "Ind";
                        else if (trigSource == PwrSnsrTriggerSourceEnum.TriggerSourceExternal)
                            sourceDropdown.SelectedValue = "Ext";
                        else
                        {
                            // Maps the enum name to the channel form used in the list; for
                            // example, "TriggerSourceChannel2" becomes "CH2".
                            string s = src.Replace("TriggerSourceChannel", "CH");
                            sourceDropdown.SelectedValue = s;
                        }
                        string mode = m_meter.TriggerMode.ToString().Replace("TriggerMode", "");
                        ModeDropdown.SelectedValue = mode;

                        radSpinEditor1.Value = (decimal)m_meter.TriggerLevel;
                        radRadioButton2.IsChecked = m_meter.TriggerSlope == PwrSnsrTriggerSlopeEnum.TriggerSlopePositive;
                        radRadioButton1.IsChecked = !(m_meter.TriggerSlope == PwrSnsrTriggerSlopeEnum.TriggerSlopePositive);

                        // Keeps the slave channel different from the trigger source channel. If
                        // they match, the selection moves to the next entry, or to the previous
                        // one when it is already last. For example, with CH1 and CH2 listed and
                        // source CH2 at index 1, the selection moves to index 0.
                        if (slaveChanDropDownList.SelectedItem.ToString().Equals("CH" + m_meter.TriggerSource.ToString().Replace("TriggerSourceChannel", "")))
                        {
                            if (slaveChanDropDownList.SelectedIndex < slaveChanDropDownList.Items.Count - 1)
                                slaveChanDropDownList.SelectedIndex = slaveChanDropDownList.SelectedIndex + 1;
                            else if (slaveChanDropDownList.SelectedIndex > 0)
                                slaveChanDropDownList.SelectedIndex = slaveChanDropDownList.SelectedIndex - 1;
                            UpdateSkewIndicators();
                        }
                        SettingsChanging = false;
                    });
                }

                // Index 0 is "Normal" and index 1 is "Gap", in the order the items were added in
                // InitializeComponent.
                if (changedValueName.Contains("holdoffmode") || changedValueName.Contains("reset"))
                {
                    this.InvokeIfRequired(() =>
                    {
                        radDropDownList1.SelectedIndexChanged -= radDropDownList1_SelectedIndexChanged;
                        if (m_meter.HoldoffMode == PwrSnsrHoldoffModeEnum.HoldoffModeNormal)
                            radDropDownList1.SelectedIndex = 0;
                        else
                            radDropDownList1.SelectedIndex = 1;
                        radDropDownList1.SelectedIndexChanged += radDropDownList1_SelectedIndexChanged;
                    });
                }

                // && binds tighter than ||, so this runs for names containing "holdoff" but not
                // "holdoffmode", or for any "reset".
                if (changedValueName.Contains("holdoff") && !changedValueName.Contains("holdoffmode") || changedValueName.Contains("reset"))
                {
                    this.InvokeIfRequired(() =>
                    {
                        radSpinEditor3.ValueChanged -= radSpinEditor3_ValueChanged;
                        // The meter holds holdoff in seconds and the editor shows microseconds;
                        // for example, 2.5e-5 s shows as 25.
                        radSpinEditor3.Value = (decimal)(m_meter.Holdoff * 1e6f);
                        radSpinEditor3.ValueChanged += radSpinEditor3_ValueChanged;
                    });
                }

                if (changedValueName.Contains("slope") || changedValueName.Contains("reset"))
                {
                    this.InvokeIfRequired(() =>
                    {
                        // The handler is detached so showing the meter's slope does not write it
                        // back.
                        radRadioButton2.ToggleStateChanged -= radRadioButton2_ToggleStateChanged;
                        radRadioButton2.IsChecked = m_meter.TriggerSlope == PwrSnsrTriggerSlopeEnum.TriggerSlopePositive;
                        radRadioButton2.ToggleStateChanged += radRadioButton2_ToggleStateChanged;
                    });
                }

                if (changedValueName.Contains("skew") || changedValueName.Contains("reset"))
                {
                    this.InvokeIfRequired(() =>
                    {
                        // Skew editors show nanoseconds converted from the meter; see
                        // UpdateSkewIndicators.
                        UpdateSkewIndicators();
                    });
                }

            });
        }
        
        void RightButton_Click(object sender, EventArgs e)
        {
            // Acts only near the right end. The first click above 9 arms the counter, and a second
            // one sets exactly 10 and clears it. For example, at 9.5 the first click only arms and
            // the second sets 10. The counter stays armed if the position drops back to 9 or
            // below.
            if (TrigPosTrackBar.Value > 9)
            {
                if (m_rightHitCount > 0)
                {
                    TrigPosTrackBar.Value = 10;
                    m_rightHitCount = 0;
                }
                else
                {
                    m_rightHitCount = 1;
                }
            }
        }

        void LeftButton_Click(object sender, EventArgs e)
        {
            // Mirror of RightButton_Click for the left end: below 1, the second click sets exactly
            // 0.
            if (TrigPosTrackBar.Value < 1)
            {
                if (m_leftHitCount > 0)
                {
                    TrigPosTrackBar.Value = 0;
                    m_leftHitCount = 0;
                }
                else
                {
                    m_leftHitCount = 1;
                }
            }
        }

        void TrigPosTrackBar_MouseWheel(object sender, MouseEventArgs e)
        {
            // Steps ±0.1 per wheel notch, rounded to one decimal and clamped to the editor's -30
            // to 30; for example, 5.0 plus one notch up gives 5.1. Setting TrigSpinEditor moves
            // the bar and writes Vernier through its ValueChanged handler.
            float jump = (float)0.1;
            if (e.Delta < 0)
                jump = -jump;
            float value = (float)TrigSpinEditor.Value + jump;
            value = (float)Math.Round(value, 1);

            TrigSpinEditor.Value = Math.Max(Math.Min((decimal)value, TrigSpinEditor.Maximum), TrigSpinEditor.Minimum);
            ((System.Windows.Forms.HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// Copies a bar movement into the editor, whose handler writes the meter. The inequality
        /// check skips the copy when the editor already holds this value.
        /// </summary>
        void TrigPosTrackBar_ValueChanged(object sender, EventArgs e)
        {
            if (TrigSpinEditor.Value != (decimal)TrigPosTrackBar.Value)
            {
                TrigSpinEditor.Value = (decimal)TrigPosTrackBar.Value;

                HighlightIfNeeded();
            }
        }

        void TrigSpinEditor_ValueChanged(object sender, EventArgs e)
        {
            // The flag suppresses refreshes from the meter's vernier notification, and the bar
            // handler is detached so moving the bar here does not echo back into the editor.
            SettingsChanging = true;
            TrigPosTrackBar.ValueChanged -= TrigPosTrackBar_ValueChanged;
            // Formats with two decimals and parses back, both in the current culture. The vernier
            // therefore carries at most two decimals, such as 12.35.
            float vernier = float.Parse(TrigSpinEditor.Value.ToString("#0.00"));
            if (vernier > TrigPosTrackBar.Maximum) TrigPosTrackBar.Value = TrigPosTrackBar.Maximum;
            else if (vernier < TrigPosTrackBar.Minimum) TrigPosTrackBar.Value = TrigPosTrackBar.Minimum;
            else TrigPosTrackBar.Value = vernier;
            HighlightIfNeeded();
            HandleError(() =>
            {
                m_meter.Vernier = float.Parse(TrigSpinEditor.Value.ToString("#0.00"));
            }, showMessage: true);
            // Graphs are redrawn after every vernier change so the trigger marker follows.
            GraphView.RenderAllGraphs();
            TrigPosTrackBar.ValueChanged += TrigPosTrackBar_ValueChanged;
            SettingsChanging = false;
        }

        /// <summary>
        /// Bolds and colours green the L, M or R label whose position equals the editor value
        /// exactly: 0.0, 5.0 or 10.0, built as decimals with scale 1. Other labels go back to
        /// regular font and m_lastColor unless they are currently gold from hovering.
        /// </summary>
        private void HighlightIfNeeded()
        {
            foreach (TrackBarLabelElement element in TrigPosTrackBar.TrackBarElement.BodyElement.ScaleContainerElement.BottomScaleElement.LabelContainerElement.GetChildren(ChildrenListOptions.IncludeOnlyVisible))
            {
                // Records the label's normal colour before any highlight is applied, so it can be
                // restored later.
                if (element.ForeColor != m_SelectableColor && element.ForeColor != m_HighlightColor)
                    m_lastColor = element.ForeColor;

                if (element.Text == "L")
                {
                    if (TrigSpinEditor.Value == new decimal(0, 0, 0, false, 1))
                    {
                        element.Font = new Font(element.Font, FontStyle.Bold);
                        element.ForeColor = m_HighlightColor;
                        element.ShouldPaint = true;
                        element.Invalidate();
                        element.UpdateLayout();
                    }
                    else if (element.ForeColor != m_SelectableColor)
                    {
                        element.Font = new Font(element.Font, FontStyle.Regular);
                        element.ForeColor = m_lastColor.Value;
                        element.ShouldPaint = true;
                        element.Invalidate();
                        element.UpdateLayout();
                    }
                }
                else if (element.Text == "M")
                {
                    if (TrigSpinEditor.Value == new decimal(50, 0, 0, false, 1))
                    {
                        element.Font = new Font(element.Font, FontStyle.Bold);
                        element.ForeColor = m_HighlightColor;
                        element.ShouldPaint = true;
                        element.Invalidate();
                        element.UpdateLayout();
                    }
                    else if (element.ForeColor != m_SelectableColor)
                    {
                        element.Font = new Font(element.Font, FontStyle.Regular);
                        element.ForeColor = m_lastColor.Value;
                        element.ShouldPaint = true;
                        element.Invalidate();
                        element.UpdateLayout();
                    }
                }
                else if (element.Text == "R")
                {
                    if (TrigSpinEditor.Value == new decimal(100, 0, 0, false, 1))
                    {
                        element.Font = new Font(element.Font, FontStyle.Bold);
                        element.ForeColor = m_HighlightColor;
                        element.ShouldPaint = true;
                        element.Invalidate();
                        element.UpdateLayout();
                    }
                    else if (element.ForeColor != m_SelectableColor)
                    {
                        element.Font = new Font(element.Font, FontStyle.Regular);
                        element.ForeColor = m_lastColor.Value;
                        element.ShouldPaint = true;
                        element.Invalidate();
                        element.UpdateLayout();
                    }
                }
            }

        }

        /// <summary>
        /// Renames bottom-scale labels 0, 5 and 10 to L, M and R, while top labels keep their
        /// numbers. Click, hover and highlight logic all match on these letters.
        /// </summary>
        void TrigPosTrackBar_LabelFormatting(object sender, LabelFormattingEventArgs e)
        {
            if (!e.LabelElement.IsTopLeft)
            {
                if (e.LabelElement.Text == "0")
                {
                    e.LabelElement.Text = "L";
                }
                else if (e.LabelElement.Text == "5")
                {
                    e.LabelElement.Text = "M";
                }
                else if (e.LabelElement.Text == "10")
                {
                    e.LabelElement.Text = "R";
                }
            }

        }

        void TrigPosTrackBar_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double clicks on the arrow buttons are ignored, so fast arrow clicking does not jump
            // the position.
            if (TrigPosTrackBar.TrackBarElement.LeftButton.ControlBoundingRectangle.Contains(e.Location)) return;
            if (TrigPosTrackBar.TrackBarElement.RightButton.ControlBoundingRectangle.Contains(e.Location)) return;

            // Snaps to the nearest of 0, 5 and 10 using the midpoints 2.5 and 7.5. For example,
            // 6.3 goes to 5, while 7.5 goes to 10.
            if (TrigPosTrackBar.Value < 2.5)
            {
                TrigPosTrackBar.Value = 0;
            }
            else if (TrigPosTrackBar.Value < 7.5)
            {
                TrigPosTrackBar.Value = 5;
            }
            else
            {
                TrigPosTrackBar.Value = 10;
            }
        }

        /// <summary>
        /// Clicking on the L, M or R label jumps the bar to 0, 5 or 10; the bar handler then
        /// updates the editor and the meter.
        /// </summary>
        void TrigPosTrackBar_MouseClick(object sender, MouseEventArgs e)
        {
            foreach (TrackBarLabelElement element in TrigPosTrackBar.TrackBarElement.BodyElement.ScaleContainerElement.BottomScaleElement.LabelContainerElement.GetChildren(ChildrenListOptions.IncludeOnlyVisible))
            {
                if (element.ControlBoundingRectangle.Contains(e.Location))
                {
                    if (element.Text == "L")
                    {
                        TrigPosTrackBar.Value = 0;
                        return;
                    }
                    else if (element.Text == "M")
                    {
                        TrigPosTrackBar.Value = 5;
                        return;
                    }
                    else if (element.Text == "R")
                    {
                        TrigPosTrackBar.Value = 10;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Colours the label under the pointer gold, and restores the others to m_lastColor unless
        /// they are green for the current position. The position highlight is then reapplied on
        /// top.
        /// </summary>
        void TrigPosTrackBar_MouseMove(object sender, MouseEventArgs e)
        {
            foreach (TrackBarLabelElement element in TrigPosTrackBar.TrackBarElement.BodyElement.ScaleContainerElement.BottomScaleElement.LabelContainerElement.GetChildren(ChildrenListOptions.IncludeOnlyVisible))
            {
                if (element.ControlBoundingRectangle.Contains(e.Location))
                {
                    if (element.ForeColor != m_SelectableColor && element.ForeColor != m_HighlightColor)
                        m_lastColor = element.ForeColor;
                    element.Font = new Font(element.Font, FontStyle.Bold);
                    element.ForeColor = m_SelectableColor;
                    element.ShouldPaint = true;
                    element.Invalidate();
                    element.UpdateLayout();
                }
                else if (m_lastColor != null && element.ForeColor != m_HighlightColor)
                {
                    element.Font = new Font(element.Font, FontStyle.Regular);
                    element.ForeColor = m_lastColor.Value;
                    element.ShouldPaint = true;
                    element.Invalidate();
                    element.UpdateLayout();
                }
                HighlightIfNeeded();
            }
        }

        /// <summary>
        /// Sets the unit text, the seconds-per-unit multiplier, the step size and the decimal
        /// places of the delay editor. The constructor starts with microseconds, a step of 1 and 1
        /// decimal place.
        /// </summary>
        public void SetTrigDelayUnits(String units, float multiplier, float increment, int decimalPlaces)
        {
            unitsLabel.Text = units;
            m_multiplier = multiplier;
            radSpinEditor2.Increment = (decimal)increment;
            radSpinEditor2.DecimalPlaces = decimalPlaces;
        }

        /// <summary>
        /// Picks the delay unit from the timebase, switching at 0.75 of each unit boundary, and
        /// sets the step to 2% of the timebase in that unit. For example, timebase 2e-6 s gives μs,
        /// multiplier 1e-6, step 0.04 and range 2, so 3 decimal places. Timebase 5e-4 s gives μs,
        /// step 10, range 500 and 1 decimal place.
        /// </summary>
        void DetermineMultiplier()
        {
            try
            {
                float timebase = m_meter.Timebase;
                if (timebase < 0.75e-6)
                {
                    m_multiplier = 1e-9f;
                    m_DelayUnitString = " ns";
                }
                else if (timebase < 0.75e-3)
                {
                    m_multiplier = 1e-6f;
                    m_DelayUnitString = " μs";
                }
                else if (timebase < 0.75)
                {
                    m_multiplier = 1e-3f;
                    m_DelayUnitString = " ms";
                }
                else
                {
                    m_multiplier = 1f;
                    m_DelayUnitString = " s";
                }

                float increment = timebase * 0.02f / m_multiplier;
                float range = timebase / m_multiplier;
                // A range below 1, for example 0.75 when timebase 0.75e-3 s selects ms, matches no
                // case below and keeps 1 decimal place.
                int decimalPlaces = 1;

                if (range >= 500)
                    decimalPlaces = 1;
                else if (range >= 200)
                    decimalPlaces = 1;
                else if (range >= 100)
                    decimalPlaces = 1;
                else if (range >= 50)
                    decimalPlaces = 1;
                else if (range >= 20)
                    decimalPlaces = 2;
                else if (range >= 10)
                    decimalPlaces = 2;
                else if (range >= 5)
                    decimalPlaces = 2;
                else if (range >= 2)
                    decimalPlaces = 3;
                else if (range >= 1)
                    decimalPlaces = 3;

                // Any exception, such as a failed Timebase read, is swallowed and leaves the
                // previous units in place.
                SetTrigDelayUnits(m_DelayUnitString, m_multiplier, increment, decimalPlaces);
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// True while a RadMessageBox is open; set by Instance_Shown and cleared by
        /// Instance_FormClosed.
        /// </summary>
        private volatile bool currentlyShowing = false;
        /// <summary>
        /// Runs the action and, on an exception, offers Abort, Retry or Ignore with Retry as the
        /// default. Retry runs the action again; Abort closes the form after the box, and Ignore
        /// ends. With showMessage false, or while another box is open, the failure is dropped
        /// silently. The result is reset before each attempt, so a retry that succeeds leaves the
        /// loop.
        /// </summary>
        private void HandleError(Action action, bool showMessage = true)
        {
            DialogResult result = DialogResult.Ignore;
            do
            {
                try
                {
                    result = DialogResult.Ignore;
                    action();
                }
                catch (Exception e)
                {
                    try
                    {
                        if (!currentlyShowing && showMessage)
                        {
                            result = AppMessageBox.Instance.Show(this, "An error ocurred during instrument communication:\r\n" + e.Message, "Error", MessageBoxButtons.AbortRetryIgnore, RadMessageIcon.Error, MessageBoxDefaultButton.Button2);
                        }
                    }
                    catch { } // ignore exceptions while showing error
                }

                if (result == DialogResult.Abort) Close();
            } while (result == DialogResult.Retry);
        }

        #region Control Event Handlers

        /// <summary>
        /// Converts editor units to seconds; for example, 250.0 with multiplier 1e-6 writes 2.5e-4
        /// s.
        /// </summary>
        private void radSpinEditor2_ValueChanged(object sender, EventArgs e)
        {
            HandleError(() =>
            {
                m_meter.Delay = (float)radSpinEditor2.Value * m_multiplier;
            }, showMessage: true);
        }

        private void TimebaseDropdown_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            HandleError(() =>
            {
                // Writes the timebase in seconds parsed from the chosen label. A refresh may then
                // change the delay units through DetermineMultiplier.
                m_meter.Timebase = (float)PowerMeterManagement.Utilities.GetTimebaseFromLabel(TimebaseDropdown.SelectedItem.Text);
            }, showMessage: true);
        }

        private void TimebaseDropdown_RootElement_MouseWheel(object sender, MouseEventArgs e)
        {

        }

        private void TimebaseDropdown_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void TimebaseDropdown_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void TimebaseDropdown_KeyUp(object sender, KeyEventArgs e)
        {

        }

        private void sourceDropdown_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            try
            {
                // Ignores changes that leave nothing selected.
                var item = sourceDropdown.SelectedItem;
                if (item == null) return;
                var name = item.ToString();
                PwrSnsrTriggerSourceEnum source = 0;
                if (name == "Ext")
                {
                    source = PwrSnsrTriggerSourceEnum.TriggerSourceExternal;
                }
                else if (name == "Ind")
                {
                    source = PwrSnsrTriggerSourceEnum.TriggerSourceIndependent;
                }
                else
                {
                    // "CH2" becomes "ch2", then "TriggerSourceChannel2", which is parsed ignoring
                    // case. A name that doesn't parse goes to the outer catch and its OK-only box.
                    string val = name.ToLower().Replace("ch", "TriggerSourceChannel");
                    source = (PwrSnsrTriggerSourceEnum)Enum.Parse(typeof(PwrSnsrTriggerSourceEnum), val, true);
                }

                HandleError(() =>
                {
                    m_meter.TriggerSource = source;
                }, showMessage: true);
                // Waits 25 ms on the UI thread before UpdateTriggerControls reads the source and
                // mode back from the meter.
                Thread.Sleep(25);
                UpdateTriggerControls();
            }
            catch (Exception exception)
            {
                AppMessageBox.Instance.Show(this, exception.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        /// <summary>
        /// Trigger level is read-only in AutoLevel or Auto mode or with an external source, and hidden
        /// with an external source or in Auto mode.
        /// </summary>
        private void UpdateTriggerControls()
        {
            HandleError(() =>
            {
                // For example, Normal mode with source CH1 leaves the level editable and shown.
                // AutoLevel shows it read-only and disabled, while Auto or an external source
                // hides it.
                var mode = m_meter.TriggerMode;
                var src = m_meter.TriggerSource;
                radSpinEditor1.ReadOnly =
                    (mode == PwrSnsrTriggerModeEnum.TriggerModeAutoLevel
                    || mode == PwrSnsrTriggerModeEnum.TriggerModeAuto) || src == PwrSnsrTriggerSourceEnum.TriggerSourceExternal;
                radSpinEditor1.Enabled = !radSpinEditor1.ReadOnly;
                radLabel6.Visible = radLabel4.Visible = radSpinEditor1.Visible = src != PwrSnsrTriggerSourceEnum.TriggerSourceExternal && !(mode == PwrSnsrTriggerModeEnum.TriggerModeAuto);
                if (radSpinEditor1.Visible)
                {
                    var value = m_meter.TriggerLevel;
                    // Writes the current level back to the meter whenever the level control is
                    // visible.
                    m_meter.TriggerLevel = value;
                }

            }, showMessage: true);
        }

        private void radDropDownList2_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            try
            {
                // The handler detaches itself for the write, re-reading and control update, and
                // attaches again at the end.
                ModeDropdown.SelectedIndexChanged -= radDropDownList2_SelectedIndexChanged;
                var value = ModeDropdown.SelectedItem.ToString();
                PwrSnsrTriggerModeEnum mode = PwrSnsrTriggerModeEnum.TriggerModeAuto;
                string val = "TriggerMode" + value;
                // The list text gets its prefix back; for example, "AutoLevel" parses as
                // TriggerModeAutoLevel, ignoring case.
                mode = (PwrSnsrTriggerModeEnum)Enum.Parse(typeof(PwrSnsrTriggerModeEnum), val, true);

                HandleError(() =>
                {
                    m_meter.TriggerMode = mode;
                }, showMessage: true);
                Thread.Sleep(25);
                UpdateTriggerControls();
                ModeDropdown.SelectedIndexChanged += radDropDownList2_SelectedIndexChanged;
            }
            catch (Exception exception)
            {
                AppMessageBox.Instance.Show(this, exception.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        private void radSpinEditor1_ValueChanged(object sender, EventArgs e)
        {
            // In AutoLevel mode the level is not written. timer1_Tick refreshes it from the meter each
            // second, and this check keeps that refresh from going back out.
            if (m_meter.TriggerMode != PwrSnsrTriggerModeEnum.TriggerModeAutoLevel)
            {
                HandleError(() =>
                {
                    m_meter.TriggerLevel = (float)radSpinEditor1.Value;
                }, showMessage: true);
            }
        }
        
        /// <summary>
        /// Runs every 1000 ms once enabled by InitializeComponent. The flag keeps notifications
        /// from this read out of the refresh logic, and read failures are dropped without a
        /// message.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            SettingsChanging = true;
            HandleError(() =>
            {
                if (m_meter.TriggerMode == PwrSnsrTriggerModeEnum.TriggerModeAutoLevel)
                {
                    radSpinEditor1.Value = (decimal)m_meter.TriggerLevel;
                }
            }, showMessage: false);
            SettingsChanging = false;

        }

        private void radRadioButton2_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            HandleError(() =>
            {
                // Only the positive button has a toggle handler; unchecking it selects a negative
                // slope.
                m_meter.TriggerSlope = radRadioButton2.IsChecked ? PwrSnsrTriggerSlopeEnum.TriggerSlopePositive : PwrSnsrTriggerSlopeEnum.TriggerSlopeNegative;
            }, showMessage: true);
        }

        private void radSpinEditor3_ValueChanged(object sender, EventArgs e)
        {
            HandleError(() =>
            {
                // Converts microseconds back to seconds; for example, 25 writes 2.5e-5 s.
                m_meter.Holdoff = (float)radSpinEditor3.Value * 1e-6f;
            }, showMessage: true);
        }

        private void TimebaseDropdown_KeyDown_1(object sender, KeyEventArgs e)
        {
            // Shared by the timebase, source and mode lists: only Up and Down keys get through, so
            // typing cannot change a selection.
            if (e.KeyCode != Keys.Up && e.KeyCode != Keys.Down) e.Handled = true;
        }

        private void TimebaseDropdown_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            // Swallows every character so the list text cannot be edited by typing.
            e.Handled = true;
        }

        private void TimebaseDropdown_KeyUp_1(object sender, KeyEventArgs e)
        {
            // Swallows every key release for the same lists.
            e.Handled = true;
        }

        private void radDropDownList1_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // Any item text other than "normal" (in any case) selects Gap mode.
            if (radDropDownList1.SelectedItem.Text.ToLower() == "normal")
                m_meter.HoldoffMode = PwrSnsrHoldoffModeEnum.HoldoffModeNormal;
            else
                m_meter.HoldoffMode = PwrSnsrHoldoffModeEnum.HoldoffModeGap;
        }

        private void radDropDownList1_KeyDown(object sender, KeyEventArgs e)
        {
            // The holdoff mode list blocks every key, including the arrows that the timebase list
            // allows.
            e.Handled = true;
        }

        private void radDropDownList1_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void radDropDownList1_KeyUp(object sender, KeyEventArgs e)
        {
            e.Handled = true;
        }

        private void TimebaseDropdown_PopupClosed(object sender, RadPopupClosedEventArgs args)
        {

        }

        private void radButton1_Click(object sender, EventArgs e)
        {
            // Only the meter is changed here; the delay editor picks up the zero through the
            // "delay" branch of m_meter_PropertyChanged when the meter reports the change.
            HandleError(() =>
            {
                m_meter.Delay = 0;
            }, showMessage: true);
        }

        #endregion //Control Event Handlers

        /// <summary>
        /// Reloads the three skew editors in nanoseconds and the internal-channel swatch. It
        /// returns early while either channel list has no selection, and any exception ends it
        /// silently.
        /// </summary>
        private void UpdateSkewIndicators()
        {
            if (extChanDropDownList.SelectedItem == null || slaveChanDropDownList.SelectedItem == null) return;
            try
            {
                string chanSkew = "CH1";
                PwrSnsrTriggerSourceEnum internalSource = m_meter.TriggerSource;

                // The internal skew follows the trigger source channel, and stays on CH1 when the
                // source is external or independent.
                switch (internalSource)
                {
                    case PwrSnsrTriggerSourceEnum.TriggerSourceExternal:
                    case PwrSnsrTriggerSourceEnum.TriggerSourceIndependent:
                        break;
                    default:
                        chanSkew = "CH" + internalSource.ToString().Replace("TriggerSourceChannel", "");
                        break;
                }
                // Meter skews are in seconds and are shown in ns; for example, 1.5e-9 s shows 1.5.
                // A value that differs raises that editor's ValueChanged handler, which writes it
                // back to the meter.
                radSpinEditor4.Value = (decimal)m_meter.GetInternalSkew(chanSkew) * 1000000000;
                radSpinEditor5.Value = (decimal)m_meter.GetExternalSkew(extChanDropDownList.SelectedItem.ToString()) * 1000000000;
                radSpinEditor6.Value = (decimal)m_meter.GetSlaveSkew(slaveChanDropDownList.SelectedItem.ToString()) * 1000000000;
                
                //Paint the channel indicator for internal channel
                
                IntChanLabel.Text = chanSkew;
                string cc = chanSkew;
                Color col = new Color();
                string settingsColorCoordinator = "";
                // Memory channels use the key "<NAME>Color" in upper case; other channels use
                // "Channel<n>Color", as in the constructor.
                if (cc.ToLower().Contains("mem"))
                    settingsColorCoordinator = cc.ToUpper() + "Color"; // "MEMColor";
                else
                    settingsColorCoordinator = "Channel" + (cc.ToLower().Replace("ch", "")) + "Color";
                col = (Color)Settings.Default[settingsColorCoordinator];
                Bitmap bm = new Bitmap(16, 16);
                for (int j = 0; j < 16; j++)
                {
                    for (int k = 0; k < 16; k++)
                    {
                        bm.SetPixel(j, k, col);
                        
                    }
                }
                IntChanLabel.Image = bm;
                
            }
            catch (Exception )
            {
            }
        }

        /// <summary>
        /// Writes the internal skew for the trigger source channel, or CH1 for external or
        /// independent sources, converting ns to s so that 2.5 writes 2.5e-9.
        /// </summary>
        private void radSpinEditor4_ValueChanged(object sender, EventArgs e)
        {

            string channel = "CH1";
            PwrSnsrTriggerSourceEnum internalSource = m_meter.TriggerSource;
            switch (internalSource)
            {
                case PwrSnsrTriggerSourceEnum.TriggerSourceExternal:
                case PwrSnsrTriggerSourceEnum.TriggerSourceIndependent:
                    break;
                default:
                    channel = "CH" + internalSource.ToString().Replace("TriggerSourceChannel", "");
                    break;
            }
            // Detaching the handler and setting the flag keep this write, and the refresh it
            // triggers, from re-entering.
            radSpinEditor4.ValueChanged -= radSpinEditor4_ValueChanged;
            SettingsChanging = true;
            HandleError(() =>
            {
                m_meter.SetInternalSkew((float)radSpinEditor4.Value * 1E-09F, channel);
                // Writes the current timebase back to the meter right after the skew.
                m_meter.Timebase = m_meter.Timebase;
            }, showMessage: false); // showing message while skew setting causes tight loop.
            SettingsChanging = false;
            radSpinEditor4.ValueChanged += radSpinEditor4_ValueChanged;
        }

        private void radSpinEditor5_ValueChanged(object sender, EventArgs e)
        {
            radSpinEditor5.ValueChanged -= radSpinEditor5_ValueChanged;
            SettingsChanging = true;
            HandleError(() =>
            {
                // The skew applies to whichever channel the external list shows.
                string extChan = extChanDropDownList.SelectedItem.ToString();
                m_meter.SetExternalSkew((float)radSpinEditor5.Value * 1E-09F, extChan);
                m_meter.Timebase = m_meter.Timebase;
            }, showMessage: false); // showing message while skew setting causes tight loop.
            SettingsChanging = false;
            radSpinEditor5.ValueChanged += radSpinEditor5_ValueChanged;

        }

        /// <summary>
        /// A new slave channel reloads the skew editors with the flag set, so the writes their
        /// handlers make are not treated as outside changes.
        /// </summary>
        private void slaveChanDropDownList_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            SettingsChanging = true;
            UpdateSkewIndicators();
            SettingsChanging = false;
        }

        private void radSpinEditor6_ValueChanged(object sender, EventArgs e)
        {
            radSpinEditor6.ValueChanged -= radSpinEditor6_ValueChanged;
            SettingsChanging = true;
            HandleError(() =>
            {
                // The skew applies to whichever channel the slave list shows.
                string slaveChan = slaveChanDropDownList.SelectedItem.ToString();
                m_meter.SetSlaveSkew((float)radSpinEditor6.Value * 1E-09F, slaveChan);
                m_meter.Timebase = m_meter.Timebase;
            }, showMessage: false); // showing message while skew setting causes tight loop.
            SettingsChanging = false;
            radSpinEditor6.ValueChanged += radSpinEditor6_ValueChanged;
        }

        /// <summary>
        /// Same as the slave list: reloads skews with the flag set.
        /// </summary>
        private void extChanDropDownList_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            SettingsChanging = true;
            UpdateSkewIndicators();
            SettingsChanging = false;
        }


    /// <summary>
    /// Runs the automated internal skew calibration behind a wait cursor. Errors go through
    /// HandleError, so the cursor is reset either way.
    /// </summary>
    private void radButton3_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            HandleError(() =>
            {
                AdjustTriggerSkew(SkewType.Internal);
            }, showMessage: true);

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Measures the trigger-to-edge delay on one channel and folds it into the chosen skew
        /// until it settles. It first checks that the trigger source fits the skew type, then saves
        /// the settings it changes. Measurement and calibration run on the UI thread, and the
        /// finally block restores the saved settings whatever happens.
        /// </summary>
        private void AdjustTriggerSkew(SkewType skewType)
        {
            // selecting whichever channel is source or whichever is active primary
            string srcChannel = "CH1";
            var src = m_meter.TriggerSource;
            if (skewType == SkewType.Internal)
            {
                switch (src)
                {
                    case PwrSnsrTriggerSourceEnum.TriggerSourceExternal:
                    case PwrSnsrTriggerSourceEnum.TriggerSourceIndependent:
                        // The independent source falls through here without a message; the
                        // internal skew is then calibrated on CH1.
                        if (src == PwrSnsrTriggerSourceEnum.TriggerSourceExternal)
                        {
                            AppMessageBox.Instance.Show(this, "Trigger source cannot be external for the automated internal trigger adjustment.", "Setup Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                            return;
                        }
                        break;
                    default:
                        srcChannel = "CH" + m_meter.TriggerSource.ToString().Replace("TriggerSourceChannel", "");
                        break;
                }
            }
            else if (skewType == SkewType.External)
            {
                // The external skew is calibrated on the channel chosen in the external list, and
                // needs an external trigger source.
                srcChannel = extChanDropDownList.SelectedItem.ToString();
                if (src != PwrSnsrTriggerSourceEnum.TriggerSourceExternal)
                {
                    AppMessageBox.Instance.Show(this, "Trigger source must be external for the automated external trigger adjustment.", "Setup Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                    return;
                }
            }
            else
            {
                // The slave skew needs at least two channels and a channel trigger source. The
                // selected slave channel must also differ from the trigger source channel.
                srcChannel = slaveChanDropDownList.SelectedItem.ToString();
                if (m_meter.ChannelCount == 1)
                {
                    AppMessageBox.Instance.Show(this, "Automated slave trigger adjustment is not valid for single channel setups.", "Setup Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                    return;
                }
                if (src == PwrSnsrTriggerSourceEnum.TriggerSourceIndependent)
                {
                    AppMessageBox.Instance.Show(this, "Trigger source cannot be 'independent' for the automated slave trigger adjustment.", "Setup Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                    return;
                }
                if (src == PwrSnsrTriggerSourceEnum.TriggerSourceExternal)
                {
                    AppMessageBox.Instance.Show(this, "Trigger source cannot be external for the automated slave trigger adjustment.", "Setup Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                    return;
                }
                if ((("CH" + m_meter.TriggerSource.ToString().Replace("TriggerSourceChannel", ""))).Equals(srcChannel, StringComparison.InvariantCultureIgnoreCase))
                {
                    AppMessageBox.Instance.Show(this, "Trigger source cannot be the selected channel for the automated slave trigger adjustment.", "Setup Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                    return;
                }
            }
            // save starting setup
            bool existingChannelOnOff = m_meter.GetChannelOnOff(srcChannel);
            // These values are restored in the finally block below, together with the timebase,
            // slope, timeout and averaging.
            bool existingcontinuousMode = m_meter.InitiateContinuous;
            float trigPosition = m_meter.Vernier;
            float trigDelay = m_meter.Delay;
            float tb = m_meter.Timebase;
            int averaging = m_meter.GetAveraging(srcChannel);
            // set up the instrument
            // select channel for reading of jitter

            int timeOut = m_meter.Timeout;
            PwrSnsrTriggerSlopeEnum slope = m_meter.TriggerSlope;
            try
            {
                m_meter.SetChannelOnOff(srcChannel, true);
                m_meter.Timeout = 2000;
                m_meter.InitiateContinuous = false;
                // Starts at 5 ns with zero delay and the trigger position at 5, centred, and heavy
                // averaging (128) for the rise-time search.
                m_meter.Timebase = 5e-9F;  //5 ns
                m_meter.TriggerSlope = PwrSnsrTriggerSlopeEnum.TriggerSlopePositive;    //arbitrary
                m_meter.Delay = 0;
                m_meter.Vernier = 5f;
                m_meter.SetAveraging(128, srcChannel);
                PwrSnsrCondCodeEnum cond = PwrSnsrCondCodeEnum.ConditionCodeNormal;
                PwrSnsrCondCodeEnum cond2 = PwrSnsrCondCodeEnum.ConditionCodeNormal;
                // Lets the window repaint between instrument steps while this loop keeps the UI
                // thread busy.
                System.Windows.Forms.Application.DoEvents();

                // first convert to ranging on rise time
                float[] tbList = new float[]  {1.0E-8F, 2.0E-8F, 5.0E-8F, 1.0E-7F, 2.0E-7F, 5.0E-7F, 1.0E-6F};

                int i = 0;
            
                // Widens the timebase through tbList until a rise time reads back normally, or the
                // timebase reaches 500 ns. From 5 ns the steps are 10, 20, 50, 100, 200 and 500
                // ns, so i stays within the array. A search that finds no edge does not stop here;
                // the loop below reports it.
                while (m_meter.Timebase < 5.0E-7F)   // 500 ns
                {
                    m_meter.Clear();
                    Thread.Sleep(200);
                    float value = m_meter.ReadRiseTime(srcChannel, out cond);
                    if (cond == PwrSnsrCondCodeEnum.ConditionCodeNormal && !float.IsNaN(value)) break;
                    m_meter.Timebase = tbList[i];
                    i++;
                }
                // Averaging drops to 8 for the up-to-20 correction passes.
                m_meter.SetAveraging(8, srcChannel);
                for (int count = 0; count < 20; count++)
                {
                    m_meter.Clear();
                    Thread.Sleep(200);
                    // Pass 0 measures at the timebase found above. From pass 1 on, the timebase is
                    // back at 5 ns and the rise time is checked first.
                    if (count == 1)
                        m_meter.Timebase = 5e-9F; // 5 ns
                    float value;
                    if (count != 0)
                    {
                        value = m_meter.ReadRiseTime(srcChannel, out cond);
                        if (cond == PwrSnsrCondCodeEnum.ConditionCodeTimeout || float.IsNaN(value))
                            {
                                AppMessageBox.Instance.Show(this, "Rising edge not detected.", "Setup Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                                break;
                            }
                    }
                    System.Windows.Forms.Application.DoEvents();
                    // now get the edge delay
                    value = m_meter.ReadEdgeDelay(srcChannel, out cond2);
                    if (cond2 == PwrSnsrCondCodeEnum.ConditionCodeTimeout || float.IsNaN(value))
                    {
                        AppMessageBox.Instance.Show(this, "Rising edge not detected.", "Setup Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                        break;
                    }
                    System.Windows.Forms.Application.DoEvents();
                    float originalSkew = 0;
                    if (skewType == SkewType.Internal)
                        originalSkew = m_meter.GetInternalSkew(srcChannel);
                    else if (skewType == SkewType.External)
                        originalSkew = m_meter.GetExternalSkew(srcChannel);
                    else
                        originalSkew = m_meter.GetSlaveSkew(srcChannel);

                    string message = "";
                    // The new skew is the stored skew plus the measured edge delay; for example,
                    // 2.0e-9 s plus 0.3e-9 s gives 2.3e-9 s. Totals beyond 1 µs in magnitude are
                    // refused with a message.
                    float currentSkew = originalSkew + value;
                    if (Math.Abs(currentSkew) > 1e-6)
                    {
                        message = "Skew adjustemnt out of range. Value = " + currentSkew;
                        AppMessageBox.Instance.Show(this, message, "Setup Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                        break;
                    }

                    if (skewType == SkewType.Internal)
                        m_meter.SetInternalSkew(currentSkew, srcChannel);
                    else if (skewType == SkewType.External)
                        m_meter.SetExternalSkew(currentSkew, srcChannel);
                    else
                        m_meter.SetSlaveSkew(currentSkew, srcChannel);
                    // Re-measures after the correction so the exit test sees the remaining delay.
                    value = m_meter.ReadEdgeDelay(srcChannel, out cond);
                    System.Windows.Forms.Application.DoEvents();

                    if (cond == PwrSnsrCondCodeEnum.ConditionCodeTimeout || float.IsNaN(value))
                    {
                        AppMessageBox.Instance.Show(this, "Rising edge not detected.", "Setup Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                        break;
                    }
                    // Stops once the remaining delay is under 50 ps, but only after pass 2, so at
                    // least four passes run.
                    if (Math.Abs(value) < 5e-11 && count > 2)
                    {
                        break;
                    }
                }
            }
            finally
            {
                // Restores channel state, continuous mode, vernier, delay, timebase, slope,
                // timeout and averaging, even after a message, a break or an exception.
                m_meter.SetChannelOnOff(srcChannel, existingChannelOnOff);
                m_meter.InitiateContinuous = existingcontinuousMode;
                m_meter.Vernier = trigPosition;
                m_meter.Delay = trigDelay;
                m_meter.Timebase = tb;
                m_meter.TriggerSlope = slope;
                m_meter.Timeout = timeOut;
                m_meter.SetAveraging(averaging, srcChannel);
            }
        }

        /// <summary>
        /// Selects which skew AdjustTriggerSkew reads and writes and where its channel comes from:
        /// the trigger source for Internal, and the external or slave list for the other two.
        /// </summary>
        private enum SkewType
        {
            Internal,
            External,
            Slave
        }

        /// <summary>
        /// Slave skew calibration behind a wait cursor.
        /// </summary>
        private void radButton7_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            HandleError(() =>
            {
                AdjustTriggerSkew(SkewType.Slave);
            }, showMessage: true);
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// External skew calibration behind a wait cursor.
        /// </summary>
        private void radButton5_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            HandleError(() =>
            {
                AdjustTriggerSkew(SkewType.External);

            }, showMessage: true);
            Cursor = Cursors.Default;
        }

        private void TimeTrigForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops meter notifications from reaching the closed form.
            m_meter.PropertyChanged -= m_meter_PropertyChanged;
        }

    }
}
