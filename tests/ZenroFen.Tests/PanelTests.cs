/*
 * Tests that drive the analyzer's control panels against a simulated two-channel meter and check
 * that each control reaches the meter and that meter changes come back into the panel. WithPanel
 * opens the meter, docks the panel in a RadDock inside a throwaway window, pumps messages so the
 * panel finishes loading, runs the test body, and then tears everything down in a fixed order.
 * Private controls and handlers are reached by name through Field and Call. AnswerMessageBoxes
 * hooks the shared RadMessageBox instance through the static s_answer, which WithPanel unhooks, so
 * the tests rely on the assembly-wide setting that runs them one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CommonControls;
using PowerMeterManagement;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Xunit;

namespace ZenroFen.Tests
{
    /// <summary>
    /// The analyzer's control panels (Time/Trigger, Channel, Marker, Stat Mode Control), created as the
    /// analyzer window creates them, on a simulated two-channel meter.
    /// </summary>
    public class PanelTests
    {
        /// <summary>
        /// Reads a field of the object's runtime type by name, public or not, and casts it to T. A
        /// name that matches no field makes GetField return null, so the GetValue call throws
        /// instead of returning a default.
        /// </summary>
        static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        /// <summary>
        /// Shorthand for the panels' spin editors; the cast fails if the field has another type.
        /// </summary>
        static RadSpinEditor Spin(object form, string name)
        {
            return Field<RadSpinEditor>(form, name);
        }

        /// <summary>
        /// Shorthand for the panels' drop-down lists, with the same cast rule as Spin.
        /// </summary>
        static RadDropDownList Drop(object form, string name)
        {
            return Field<RadDropDownList>(form, name);
        }

        /// <summary>
        /// Invokes a method by name, instance or static, so the tests can fire private event
        /// handlers with a null sender and also reach protected overrides such as OnKeyDown on the
        /// spin editor's text box. GetMethod throws AmbiguousMatchException when the name is
        /// overloaded, and an exception thrown inside the method arrives wrapped in
        /// TargetInvocationException.
        /// </summary>
        static object Call(object form, string name, params object[] args)
        {
            return form.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, args);
        }

        /// <summary>
        /// Holds the last handler added to RadMessageBox.Instance.Shown so that WithPanel's finally
        /// block can detach it; it is never reset to null, so later tests detach the same handler
        /// again.
        /// </summary>
        static EventHandler s_answer;

        /// <summary>Answers every message box shown until the panel closes with answer, and keeps its text.</summary>
        static List<string> AnswerMessageBoxes(DialogResult answer)
        {
            // Filled while the job runs, so a test can check it after the action that should or
            // should not raise a box.
            var texts = new List<string>();
            // Each box shown has its Label texts joined with single spaces for Contains checks;
            // setting DialogResult on the modal box closes it, so the test never blocks waiting
            // for a click.
            s_answer = (s, e) =>
            {
                texts.Add(string.Join(" ", ((Form)s).Controls.OfType<Label>().Select(l => l.Text)));
                ((Form)s).DialogResult = answer;
            };
            RadMessageBox.Instance.Shown += s_answer;
            return texts;
        }

        /// <summary>
        /// Runs five rounds of the message loop so that notifications queued by the meter or by the
        /// docking are handled before the assertions; work that needs more rounds than that would
        /// not yet show.
        /// </summary>
        static void Pump()
        {
            for (int i = 0; i < 5; i++)
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Docks the panel in an analyzer-like window, as ScenarioWindow does, runs the job, then closes the
        /// panel, the window and the meter.
        /// </summary>
        static void WithPanel<TForm>(Func<string, TForm> create, Action<TForm, VirtualPowerMeter> job) where TForm : Form
        {
            // The simulated meter has two channels, which is why CH2 appears in the tests and the
            // "All" entry exists.
            VirtualPowerMeter meter = PowerMeterTests.OpenPulseMeter(2);
            var window = new Form { Width = 1000, Height = 800 };
            var dock = new RadDock { Dock = DockStyle.Fill };
            window.Controls.Add(dock);
            // The host window is shown before the panel is created and docked, so its handle and
            // the dock's layout exist when the panel is added.
            window.Show();
            // The panel receives only the resource name and finds the meter from it;
            // StatModePanelOpensOnTheMetersScale uses this to change the meter inside create,
            // before the panel reads it.
            TForm form = create(meter.ResourceName);
            try
            {
                // Docked as a right-side tool window, the way the analyzer window hosts these
                // panels.
                dock.DockControl(form, DockPosition.Right, DockType.ToolWindow);
                // Lets the panel's load and first refresh complete, so the job starts from the
                // meter's current settings.
                Pump();
                job(form, meter);
            }
            finally
            {
                // Teardown order: the panel is disposed before its host window and the meter is
                // closed last, so the panel's handlers do not outlive it; the message-box hook is
                // removed even if the job failed.
                form.Close();
                form.Dispose();
                window.Close();
                window.Dispose();
                meter.Close(true);
                RadMessageBox.Instance.Shown -= s_answer;
            }
        }

        [Fact]
        public void TimeTriggerPanelSetsTimebaseDelayPositionAndTrigger()
        {
            // The spin editors here work in microseconds for delay and holdoff, in divisions for
            // trigger position, and in dB for level; each assertion converts back to the meter's
            // seconds, e.g. 1.5 in the delay editor becomes 1.5e-6 s.
            WithPanel(r => new TimeTrigForm(r), (f, meter) =>
            {
                // the panel opens showing the meter's settings
                var timebase = Drop(f, "TimebaseDropdown");
                // 50 us and Normal mode are the simulated meter's starting settings; the labels
                // come from the same Utilities helper that the panel uses, so the tests do not
                // depend on the label format.
                Assert.Equal(Utilities.GetLabelFromTimebase(50e-6f), timebase.SelectedItem.Text);
                var mode = Drop(f, "ModeDropdown");
                Assert.Equal("Normal", mode.SelectedItem.Text);
                timebase.SelectedIndex = timebase.Items.IndexOf(Utilities.GetLabelFromTimebase(2e-6f));
                // Precision 9 compares to nine decimal places, which is fine enough to tell
                // microsecond timebases apart.
                Assert.Equal(2e-6f, meter.Timebase, 9);

                var delay = Spin(f, "radSpinEditor2");
                delay.Value = 1.5m;
                Assert.Equal(1.5e-6f, meter.Delay, 9);
                // The zero button sets both the meter's delay and the editor back to 0.
                Call(f, "radButton1_Click", null, EventArgs.Empty);
                Assert.Equal(0f, meter.Delay);
                Assert.Equal(0m, delay.Value);

                var pos = Spin(f, "TrigSpinEditor");
                pos.Value = 2.5m;
                // The position editor and the track bar mirror each other, so a value typed in one
                // shows in the other.
                Assert.Equal(2.5f, meter.Vernier, 3);
                Assert.Equal(2.5f, Field<RadTrackBar>(f, "TrigPosTrackBar").Value, 3);
                // One wheel notch (delta 120) over the track bar moves the position by 0.1
                // divisions: 2.5 becomes 2.6.
                Call(f, "TrigPosTrackBar_MouseWheel", null, new HandledMouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
                Assert.Equal(2.6f, meter.Vernier, 3);

                var source = Drop(f, "sourceDropdown");
                source.SelectedIndex = source.Items.IndexOf("CH2");
                Assert.Equal(PwrSnsrTriggerSourceEnum.TriggerSourceChannel2, meter.TriggerSource);

                // Auto hides the level; Normal shows it again
                var level = Spin(f, "radSpinEditor1");
                // Auto mode hides the level editor; Normal shows it again, and its value then goes
                // to the meter.
                mode.SelectedIndex = mode.Items.IndexOf("Auto");
                Assert.Equal(PwrSnsrTriggerModeEnum.TriggerModeAuto, meter.TriggerMode);
                Assert.False(level.Visible);
                mode.SelectedIndex = mode.Items.IndexOf("Normal");
                Assert.True(level.Visible);
                level.Value = -7m;
                Assert.Equal(-7f, meter.TriggerLevel, 3);
                // radRadioButton1 selects the negative slope.
                Field<RadRadioButton>(f, "radRadioButton1").IsChecked = true;
                Assert.Equal(PwrSnsrTriggerSlopeEnum.TriggerSlopeNegative, meter.TriggerSlope);

                // Holdoff is entered in microseconds: 5 becomes 5e-6 s; index 1 of the holdoff
                // list is Gap mode.
                Spin(f, "radSpinEditor3").Value = 5m;
                Assert.Equal(5e-6f, meter.Holdoff, 9);
                Drop(f, "radDropDownList1").SelectedIndex = 1;
                Assert.Equal(PwrSnsrHoldoffModeEnum.HoldoffModeGap, meter.HoldoffMode);

                // changes made elsewhere come back into the panel
                meter.Timebase = 10e-6f;
                meter.Vernier = 7;
                meter.TriggerLevel = -3;
                Pump();
                Assert.Equal(Utilities.GetLabelFromTimebase(10e-6f), timebase.SelectedItem.Text);
                Assert.Equal(7m, pos.Value);
                Assert.Equal(-3m, level.Value);

                // AutoLevel: the meter picks the level, the panel only shows it
                mode.SelectedIndex = mode.Items.IndexOf("AutoLevel");
                Assert.Equal(PwrSnsrTriggerModeEnum.TriggerModeAutoLevel, meter.TriggerMode);
                Assert.True(level.ReadOnly);
                var cond = PwrSnsrCondCodeEnum.Normal;
                meter.FetchPeriod("CH1", ref cond);
                Call(f, "timer1_Tick", null, EventArgs.Empty);
                Assert.NotEqual(-3f, meter.TriggerLevel);
                Assert.Equal(meter.TriggerLevel, (float)level.Value, 1);
            });
        }

        /// <summary>
        /// Checks that the deskew action changes only skew: it shows no message box and leaves the
        /// timebase as it was.
        /// </summary>
        [Fact]
        public void AutomatedInternalDeskewBringsTheEdgeToTheTrigger()
        {
            WithPanel(r => new TimeTrigForm(r), (f, meter) =>
            {
                // Skew is entered in nanoseconds: 3 becomes 3e-9 s, checked to twelve decimal
                // places.
                Spin(f, "radSpinEditor4").Value = 3m;
                Assert.Equal(3e-9f, meter.GetInternalSkew("CH1"), 12);
                float tb = meter.Timebase;
                var boxes = AnswerMessageBoxes(DialogResult.OK);
                Call(f, "radButton3_Click", null, EventArgs.Empty);
                Assert.Empty(boxes);
                Assert.Equal(tb, meter.Timebase);
                // at the deskew's own set-up the first rising edge now sits on the trigger
                meter.InitiateContinuous = false;
                meter.Timebase = 5e-9f;
                meter.Delay = 0;
                meter.Vernier = 5;
                PwrSnsrCondCodeEnum cond;
                // The tolerance 1e-10 s is 0.1 ns, so the edge must sit within a tenth of a
                // nanosecond of the trigger.
                Assert.True(Math.Abs(meter.ReadEdgeDelay("CH1", out cond)) < 1e-10);
            });
        }

        [Fact]
        public void ChannelPanelSetsChannelSettings()
        {
            // The second constructor argument is passed as null; every check here uses CH1, the
            // channel the panel opens on.
            WithPanel(r => new ChannelControlForm(r, null), (f, meter) =>
            {
                Field<RadToggleButton>(f, "OnOffToggleButton").ToggleState = ToggleState.Off;
                Assert.False(meter.GetChannelOnOff("CH1"));
                Field<RadToggleButton>(f, "OnOffToggleButton").ToggleState = ToggleState.On;
                Assert.True(meter.GetChannelOnOff("CH1"));

                var scale = Drop(f, "ScaleDropdown");
                // The scale list is found by label text, and "5 dB" becomes a vertical scale of 5.
                scale.SelectedIndex = scale.Items.IndexOf("5 dB");
                Assert.Equal(5f, meter.GetVerticalScale("CH1"));
                Spin(f, "radSpinEditor2").Value = -12m;
                Assert.Equal(-12f, meter.GetVerticalCenter("CH1"));

                // radRadioButton1 selects low bandwidth and radRadioButton2 high bandwidth, as the
                // read-back below confirms.
                Field<RadRadioButton>(f, "radRadioButton1").IsChecked = true;
                Assert.Equal(PwrSnsrBandwidthEnum.PWR_SENSOR_LOW_BANDWIDTH, meter.GetBandwidth("CH1"));

                // Index 1 of the frequency unit list is MHz and index 0 is GHz: 500 in MHz gives
                // 500e6 Hz.
                Drop(f, "radDropDownList3").SelectedIndex = 1;
                Spin(f, "radSpinEditor3").Value = 500m;
                Assert.Equal(500e6f, meter.GetFrequency("CH1"));
                // below 1 MHz entered in GHz: the unit turns to MHz and the meter keeps what was entered
                Drop(f, "radDropDownList3").SelectedIndex = 0;
                // 0.0005 GHz is 5e5 Hz; since that is below 1 MHz, the panel shows it as 0.5 with
                // the unit set to MHz, while the meter keeps 500 kHz.
                Spin(f, "radSpinEditor3").Value = 0.0005m;
                Assert.Equal(500e3, meter.GetFrequency("CH1"), 0);
                Assert.Equal(0.5, (double)Spin(f, "radSpinEditor3").Value, 3);
                Assert.Equal(1, Drop(f, "radDropDownList3").SelectedIndex);
                Spin(f, "radSpinEditor4").Value = 3m;
                Assert.Equal(3f, meter.GetdBOffset("CH1"));

                var filter = Drop(f, "radDropDownList2");
                filter.SelectedIndex = filter.Items.IndexOf("On");
                Assert.Equal(PwrSnsrFilterStateEnum.FILTER_ON, meter.GetFilterState("CH1"));
                Spin(f, "radSpinEditor6").Value = 0.5m;
                Assert.Equal(0.5f, meter.GetFilterTime("CH1"), 4);
                filter.SelectedIndex = filter.Items.IndexOf("Auto");
                Assert.Equal(PwrSnsrFilterStateEnum.FILTER_AUTO, meter.GetFilterState("CH1"));
                // The filter entry "None" maps to FILTER_OFF.
                filter.SelectedIndex = filter.Items.IndexOf("None");
                Assert.Equal(PwrSnsrFilterStateEnum.FILTER_OFF, meter.GetFilterState("CH1"));

                Field<RadToggleButton>(f, "radToggleButton1").ToggleState = ToggleState.On;
                Assert.True(meter.GetPeakHoldTracking("CH1"));
                Field<RadToggleButton>(f, "radToggleButton1").ToggleState = ToggleState.Off;
                // Decay count 8 reaches the meter as peak-hold averaging; the reset button
                // (radButton4) sets it to 0.
                Spin(f, "radSpinEditor5").Value = 8m;
                Assert.Equal(8, meter.GetPeakHoldAveraging("CH1"));
                Call(f, "radButton4_Click", null, EventArgs.Empty);
                Assert.Equal(0, meter.GetPeakHoldAveraging("CH1"));

                // made elsewhere, read back
                meter.SetBandwidth(PwrSnsrBandwidthEnum.PWR_SENSOR_HIGH_BANDWIDTH, "CH1");
                meter.SetAveraging(64, "CH1");
                // 2e9 Hz reads back as 2000 with MHz selected.
                meter.SetFrequency(2e9f, "CH1");
                Pump();
                Assert.True(Field<RadRadioButton>(f, "radRadioButton2").IsChecked);
                Assert.Equal(64m, Spin(f, "radSpinEditor1").Value);
                Assert.Equal(2000m, Spin(f, "radSpinEditor3").Value);
                Assert.Equal(1, Drop(f, "radDropDownList3").SelectedIndex);
            });
        }

        [Fact]
        public void MarkerPanelSetsMarkersAndReferenceLines()
        {
            // At the meter's 50 us timebase the marker editors work in microseconds: 2 and 12 give
            // 2e-6 and 12e-6 s, and the delta label then starts with their difference, 10.
            WithPanel(r => new MarkerControlForm(r), (f, meter) =>
            {
                // timebase 50 us: the marker times are shown in us
                Spin(f, "radSpinEditor1").Value = 2m;
                Spin(f, "radSpinEditor2").Value = 12m;
                Assert.Equal(2e-6f, meter.get_MarkerTimePosition(PwrSnsrMarkerNumberEnum.Marker1), 9);
                Assert.Equal(12e-6f, meter.get_MarkerTimePosition(PwrSnsrMarkerNumberEnum.Marker2), 9);
                Pump();
                Assert.StartsWith("10", Field<RadLabel>(f, "DeltaValLable").Text);

                // The toggle switches the reference lines on and off for CH1.
                Field<RadToggleButton>(f, "OnOffToggleButton").ToggleState = ToggleState.On;
                Assert.True(meter.GetReflinesOn("CH1"));
                Field<RadToggleButton>(f, "OnOffToggleButton").ToggleState = ToggleState.Off;
                Assert.False(meter.GetReflinesOn("CH1"));

                Spin(f, "radSpinEditor3").Value = -5m;
                Spin(f, "radSpinEditor4").Value = -15m;
                Assert.Equal(-5f, meter.GetRefline1Level("CH1"), 3);
                Assert.Equal(-15f, meter.GetRefline2Level("CH1"), 3);

                // tracking: the levels follow the trace and are shown read-only
                var mode = Drop(f, "ReflineModeDropdowm");
                // With TopBottom tracking the level editor is hidden and radLabel11 shows the
                // level; the timer tick writes the meter's tracked level into the label, and the
                // check parses it with the current culture's float format.
                mode.SelectedIndex = mode.Items.IndexOf("TopBottom");
                Assert.Equal(ReflineTrackingMode.TopBottom, meter.GetReflineMode("CH1"));
                Pump();
                Assert.False(Spin(f, "radSpinEditor3").Visible);
                Assert.True(Field<RadLabel>(f, "radLabel11").Visible);
                Call(f, "timer1_Tick", null, EventArgs.Empty);
                Assert.Equal(meter.GetRefline1Level("CH1"), float.Parse(Field<RadLabel>(f, "radLabel11").Text), 1);

                // a marker moved elsewhere comes back into the panel
                meter.set_MarkerTimePosition(PwrSnsrMarkerNumberEnum.Marker1, 4e-6f);
                Pump();
                Assert.Equal(4m, Spin(f, "radSpinEditor1").Value);
            });
        }

        [Fact]
        public void StatModePanelSetsCaptureScaleTerminationCursorAndGating()
        {
            // The count editor (radSpinEditor3) opens at 100, the meter's starting capture count.
            WithPanel(r => new StatmodeControlForm(r, null), (f, meter) =>
            {
                Assert.Equal(100m, Spin(f, "radSpinEditor3").Value);
                var capture = Field<RadToggleButton>(f, "OnOffToggleButton");
                // The capture toggle acts on both channels, so turning it off is checked on CH2.
                capture.ToggleState = ToggleState.On;
                Assert.True(meter.GetStatmodeCapturing("CH1") && meter.GetStatmodeCapturing("CH2"));
                capture.ToggleState = ToggleState.Off;
                Assert.False(meter.GetStatmodeCapturing("CH2"));
                // The restart button (radButton1) starts capture again, and after the pump the
                // toggle follows the meter back to On.
                Call(f, "radButton1_Click", null, EventArgs.Empty);
                Assert.True(meter.GetStatmodeCapturing("CH2"));
                Pump();
                Assert.Equal(ToggleState.On, capture.ToggleState);

                // Index 2 of the dB-per-division list is 1.0 dB; the writes are checked on CH2 to
                // show that they reach both channels.
                Drop(f, "dBPerDivDropdown").SelectedIndex = 2;
                Assert.Equal(1.0, meter.GetCcdfHorizontalScale("CH2"), 3);
                Spin(f, "radSpinEditor1").Value = 3m;
                Assert.Equal(3.0, meter.GetCcdfHorizontalOffset("CH2"), 3);

                // Index 2 of the termination action list is Stop; the termination time goes to the
                // meter as entered.
                Drop(f, "TermActionDropDown").SelectedIndex = 2;
                Assert.Equal(PwrSnsrTermActionEnum.PwrSnsrTermAct_Stop, meter.GetTermAction("CH2"));
                Spin(f, "radSpinEditor2").Value = 12m;
                Assert.Equal(12.0, meter.GetTermtime("CH2"));
                // the count is in megasamples: capture stops after 0.1 MSa, two blocks of 50000
                Spin(f, "radSpinEditor3").Value = 0.1m;
                // With Stop and 0.1 MSa, the restarted capture gathers 100000 samples and then no
                // more; five fetches of 50000 would give 250000 without the stop.
                Call(f, "radButton1_Click", null, EventArgs.Empty);
                for (int i = 0; i < 4; i++)
                {
                    meter.FetchStatisticalMeasurementArray("CH1");
                }
                Assert.Equal(100000.0, (double)meter.FetchStatisticalMeasurementArray("CH1").SampleCount);

                // percent cursor: decade steps from the arrow buttons
                var cursor = Spin(f, "radSpinEditor4");
                // Index 0 of the cursor type list is Percentage and index 1 is Power. The percent
                // set on the meter reaches the editor only when the type is selected again, hence
                // the switch away and back.
                Drop(f, "radDropDownList1").SelectedIndex = 0;
                Assert.Equal(VirtualPowerMeter.CursorType.Percentage, meter.CCDFCursorType);
                meter.SetStatModeCursorPercent("CH1", 0.05);
                Drop(f, "radDropDownList1").SelectedIndex = 1;
                Drop(f, "radDropDownList1").SelectedIndex = 0;
                Assert.Equal(0.05m, cursor.Value);
                // The percent cursor steps within its decade: 0.05 steps by 0.01 to 0.06, and the
                // check on CH2 shows that the panel writes both channels.
                cursor.SpinElement.ButtonUp.PerformClick();
                Assert.Equal(0.06, meter.GetStatModeCursorPercent("CH2"), 6);
                Drop(f, "radDropDownList1").SelectedIndex = 1;
                Assert.Equal(VirtualPowerMeter.CursorType.Power, meter.CCDFCursorType);
                // In Power mode a down step is sent to the meter unchanged, so the meter's power
                // equals the editor to three decimals.
                cursor.SpinElement.ButtonDown.PerformClick();
                Assert.Equal((double)cursor.Value, meter.GetStatModeCursorPower("CH2"), 3);

                // Index 1 of the gating list is Markers, and index 0 is None as read back below.
                Drop(f, "radDropDownList2").SelectedIndex = 1;
                Assert.Equal(PwrSnsrStatGatingEnum.PwrSnsrStatGating_Markers, meter.GetStatmodeGating("CH2"));

                // changed elsewhere
                meter.SetTermAction("CH1", PwrSnsrTermActionEnum.PwrSnsrTermAct_Restart);
                meter.SetStatmodeGating("CH1", PwrSnsrStatGatingEnum.PwrSnsrStatGating_None);
                Pump();
                Assert.Equal(1, Drop(f, "TermActionDropDown").SelectedIndex);
                Assert.Equal(0, Drop(f, "radDropDownList2").SelectedIndex);
                // Reset restores the meter's defaults, and the panel follows, showing the count of
                // 100 again.
                meter.Reset();
                Pump();
                Assert.Equal(100m, Spin(f, "radSpinEditor3").Value);
            });
        }

        [Fact]
        public void StatModePanelOpensOnTheMetersScale()
        {
            WithPanel(r =>
            {
                // The scale is set on both channels before the panel is built, so the check below
                // shows that the panel selects the list item whose Tag string matches the meter's
                // scale rather than a fixed default.
                VirtualPowerMeter.GetByResourceName(r).SetCcdfHorizontalScale("CH1", 0.5);
                VirtualPowerMeter.GetByResourceName(r).SetCcdfHorizontalScale("CH2", 0.5);
                return new StatmodeControlForm(r, null);
            }, (f, meter) =>
            {
                Assert.Equal(0.5, meter.GetCcdfHorizontalScale("CH2"), 3);
                Assert.Equal("0.5", Drop(f, "dBPerDivDropdown").SelectedItem.Tag);
            });
        }

        [Fact]
        public void ChannelPanelAllChannelsCalibrationMemoryAndAdvanced()
        {
            WithPanel(r => new ChannelControlForm(r, null), (f, meter) =>
            {
                // All three calibration handlers below must finish without raising a box.
                var boxes = AnswerMessageBoxes(DialogResult.OK);
                var chan = Drop(f, "chanDropDownList");
                // The channel list holds the two sensor channels, the two memory channels and
                // "All", in that order.
                Assert.Equal(new[] { "CH1", "CH2", "MEM1", "MEM2", "All" }, chan.Items.Select(i => i.Text).ToArray());
                // CH2 gets an offset of 3 dB, then CH1 gets averaging 32 from the meter; choosing
                // "All" copies CH1's settings to CH2, though each channel keeps its own offset.
                chan.SelectedIndex = 1;
                Spin(f, "radSpinEditor4").Value = 3m;
                chan.SelectedIndex = 0;
                meter.SetAveraging(32, "CH1");
                chan.SelectedIndex = 4;
                Assert.Equal(32, meter.GetAveraging("CH2"));
                // "All" matches the channels' settings but leaves each its own offset
                Assert.Equal(new[] { 0f, 3f }, new[] { meter.GetdBOffset("CH1"), meter.GetdBOffset("CH2") });
                // With "All" selected, an offset entry goes to both channels.
                Spin(f, "radSpinEditor4").Value = 2m;
                Assert.Equal(2f, meter.GetdBOffset("CH1"));
                Assert.Equal(2f, meter.GetdBOffset("CH2"));

                // After the three handlers run, the internal skew set on CH2 is back to 0.
                meter.SetInternalSkew(1e-9f, "CH2");
                Call(f, "radButton1_Click", null, EventArgs.Empty);
                Call(f, "radButton2_Click", null, EventArgs.Empty);
                Call(f, "radButton8_Click", null, EventArgs.Empty);
                Assert.Empty(boxes);
                Assert.Equal(0f, meter.GetInternalSkew("CH2"));

                chan.SelectedIndex = 0;
                // With CH1 selected, radButton7 stores CH1 in MEM1 and switches MEM1 on.
                Call(f, "radButton7_Click", null, EventArgs.Empty);
                Pump();
                Assert.True(meter.IsMemoryChannelUsed("MEM1") && meter.GetChannelOnOff("MEM1"));
                // a memory channel locks the sensor settings; "All" unlocks them again
                chan.SelectedIndex = chan.Items.IndexOf("MEM1");
                Assert.False(Spin(f, "radSpinEditor1").Enabled);
                chan.SelectedIndex = chan.Items.IndexOf("All");
                // The channel control's name is passed as the assertion message, so a failure
                // names the control that stayed disabled.
                Assert.All(new Control[] { Spin(f, "radSpinEditor1"), Spin(f, "radSpinEditor3"), Spin(f, "radSpinEditor4"), Drop(f, "radDropDownList2"),
                    Field<RadRadioButton>(f, "radRadioButton1"), Field<RadRadioButton>(f, "radRadioButton2") }, c => Assert.True(c.Enabled, c.Name));

                // "Advanced..." on a simulated meter edits the simulated signal; closing only hides it
                Call(f, "radButton3_Click", null, EventArgs.Empty);
                // The simulated-signal editor is the panel's only owned form; after Close it is
                // hidden but not disposed, so it can be shown again.
                Form sim = f.OwnedForms.Single();
                Assert.IsType<SimSignalForm>(sim);
                Assert.True(sim.Visible);
                sim.Close();
                Assert.False(sim.Visible || sim.IsDisposed);
            });
        }

        /// <summary>The spin editor's own arrow button: one step, then the button's click.</summary>
        static void StepUp(RadSpinEditor editor)
        {
            editor.Value += editor.Step;
            editor.SpinElement.ButtonUp.PerformClick();
        }

        /// <summary>
        /// Mirror of StepUp: one step down, then the down button's click.
        /// </summary>
        static void StepDown(RadSpinEditor editor)
        {
            editor.Value -= editor.Step;
            editor.SpinElement.ButtonDown.PerformClick();
        }

        [Fact]
        public void AveragingAndDecayCountStepInPowersOfTwo()
        {
            // Averaging starts at 1 here, so each up step doubles it: 1, 2, 4, 8, 16; one step
            // down halves 16 to 8.
            WithPanel(r => new ChannelControlForm(r, null), (f, meter) =>
            {
                var avg = Spin(f, "radSpinEditor1");
                foreach (int expected in new[] { 2, 4, 8, 16 })
                {
                    StepUp(avg);
                    Assert.Equal(expected, meter.GetAveraging("CH1"));
                }
                StepDown(avg);
                Assert.Equal(8, meter.GetAveraging("CH1"));
                // the Up arrow key steps as the button does
                Call(avg.SpinElement.TextBoxControl, "OnKeyDown", new KeyEventArgs(Keys.Up));
                Assert.Equal(16, meter.GetAveraging("CH1"));
                // a wheel notch over the text box: one power of two either way
                Call(avg.SpinElement.TextBoxControl, "OnMouseWheel", new HandledMouseEventArgs(MouseButtons.None, 0, 0, 0, -120));
                Assert.Equal(8, meter.GetAveraging("CH1"));
                Call(avg.SpinElement.TextBoxControl, "OnMouseWheel", new HandledMouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
                Assert.Equal(16, meter.GetAveraging("CH1"));

                // The decay count follows the same doubling: 8 steps up to 16 and a wheel notch
                // down brings it back to 8.
                var decay = Spin(f, "radSpinEditor5");
                decay.Value = 8m;
                StepUp(decay);
                Assert.Equal(16, meter.GetPeakHoldAveraging("CH1"));
                Call(decay.SpinElement.TextBoxControl, "OnMouseWheel", new HandledMouseEventArgs(MouseButtons.None, 0, 0, 0, -120));
                Assert.Equal(8, meter.GetPeakHoldAveraging("CH1"));
                // A step down from 1 gives 0, which the panel shows with InfiniteLabel.
                decay.Value = 1m;
                StepDown(decay);
                Assert.Equal(0, meter.GetPeakHoldAveraging("CH1"));
                Assert.True(Field<RadLabel>(f, "InfiniteLabel").Visible);
            });
        }

        [Fact]
        public void ScaleAndCentreFollowTheUnits()
        {
            WithPanel(r => new ChannelControlForm(r, null), (f, meter) =>
            {
                // Index 1 of the units list is watts; the scale list then switches to the watt
                // labels, and index 0 brings back the dBm labels.
                Drop(f, "radDropDownList1").SelectedIndex = 1;
                var scale = Drop(f, "ScaleDropdown");
                Assert.Equal(PwrSnsrUnitsEnum.WATTS, meter.GetChannelUnits("CH1"));
                Assert.Equal(Utilities.WattScaleLabels, scale.Items.Select(i => i.Text).ToArray());
                // Picks the label whose watt value is 1 mW within 1e-9, so the test does not
                // depend on the label text.
                scale.SelectedIndex = Array.FindIndex(Utilities.WattScaleLabels, l => Math.Abs(Utilities.GetWattsScaleFromLabel(l) - 1e-3) < 1e-9);
                Assert.Equal(1e-3f, meter.GetVerticalScale("CH1"), 9);
                // The centre is entered in the unit shown by unitsLabel: 2 in mW gives 2e-3 W, and
                // 5e-3 W set on the meter reads back as 5.
                Spin(f, "radSpinEditor2").Value = 2m;
                Assert.Equal(2e-3f, meter.GetVerticalCenter("CH1"), 9);
                Assert.Equal("mW", Field<RadLabel>(f, "unitsLabel").Text);

                meter.SetVerticalCenter("CH1", 5e-3f);
                Pump();
                Assert.Equal(5.0, (double)Spin(f, "radSpinEditor2").Value, 3);

                Drop(f, "radDropDownList1").SelectedIndex = 0;
                Assert.Equal(Utilities.dBmScaleLabels, scale.Items.Select(i => i.Text).ToArray());
            });
        }

        [Fact]
        public void AutomatedDeskewRefusesSetupsItCannotMeasure()
        {
            WithPanel(r => new TimeTrigForm(r), (f, meter) =>
            {
                // Each refusal shows exactly one box, and the count of two at the end confirms
                // that nothing else was shown.
                var boxes = AnswerMessageBoxes(DialogResult.OK);
                // External skew is entered in nanoseconds: 3 becomes 3e-9 s.
                Spin(f, "radSpinEditor5").Value = 3m;
                Assert.Equal(3e-9f, meter.GetExternalSkew("CH1"), 12);
                // With the meter's starting trigger source, the external deskew (radButton5)
                // refuses, saying the source must be external.
                Call(f, "radButton5_Click", null, EventArgs.Empty);
                Assert.Contains("must be external", boxes.Single());

                // Once CH2 is the trigger source, the slave channel list starts on CH1; index 1
                // selects CH2, whose slave skew of -2 ns is set, and the slave deskew (radButton7)
                // then refuses because the slave is the trigger channel.
                meter.TriggerSource = PwrSnsrTriggerSourceEnum.TriggerSourceChannel2;
                Pump();
                var slave = Drop(f, "slaveChanDropDownList");
                Assert.Equal("CH1", slave.SelectedItem.Text);
                slave.SelectedIndex = 1;
                Spin(f, "radSpinEditor6").Value = -2m;
                Assert.Equal(-2e-9f, meter.GetSlaveSkew("CH2"), 12);
                Call(f, "radButton7_Click", null, EventArgs.Empty);
                Assert.Contains("cannot be the selected channel", boxes.Last());
                Assert.Equal(2, boxes.Count);
            });
        }
    }
}
