/*
 * Drives an analyzer window's trace view against a simulated two-channel pulse meter, checking the
 * drawn pixels, marker and trigger drags, zoom, shortcuts and exports. Many of these tests reach
 * private handlers and designer fields by reflection through Call and Field. One fixture builds
 * and docks the window for the whole class. xUnit builds a new test-class instance for every test,
 * so the constructor resets the timebase, trigger and vertical settings each time. Tests that
 * change Settings or the meter beyond those restore them in finally blocks. Pump and PumpUntil run
 * the message loop so the meter's sweeps reach the view, and TimeAt and ColumnAt convert between
 * pixel columns and time.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CommonControls;
using CommonControls.Graphics;
using PowerMeterManagement;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Xunit;

namespace ZenroFen.Tests
{
    /// <summary>
    /// The trace view of an analyzer window, docked as MainForm docks it, on two simulated sensors: CH1
    /// a 10 kHz, 10 % pulse at 0 dBm, CH2 the same at -20 dBm.
    /// </summary>
    public sealed class TraceViewFixture : IDisposable
    {
        /// <summary>
        /// Opened once and shared by every test of the class; Dispose closes it after the host
        /// form.
        /// </summary>
        public readonly VirtualPowerMeter Meter = PowerMeterTests.OpenPulseMeter(2);
        /// <summary>
        /// Taken from the scenario only after its windows are docked, so tests reach the same view
        /// the window shows.
        /// </summary>
        internal readonly GraphView View;
        internal readonly ScenarioWindow Scenario;
        /// <summary>
        /// A fixed-size host, so the graph panel has a real width and height for the pixel helpers
        /// to measure against.
        /// </summary>
        readonly Form m_Host = new Form { Width = 1200, Height = 800 };

        public TraceViewFixture()
        {
            // Only CH2 is lowered; tests that move CH1 set it back to 0 dBm in a finally block.
            Meter.SetSimSignalAmplitude("CH2", -20);
            var dock = new RadDock { Dock = DockStyle.Fill };
            m_Host.Controls.Add(dock);
            m_Host.Show();
            Scenario = new ScenarioWindow(Meter.ResourceName);
            HostWindow window = dock.DockControl(Scenario, DockPosition.Right, DockType.ToolWindow);
            window.DockState = DockState.TabbedDocument;
            // The graph view is read only after this step.
            Scenario.DockWindows(false);
            View = Scenario.GraphView;
            // Gives the new window time to receive sweeps and draw a frame before any test looks
            // at it.
            TraceViewTests.Pump(3000);
        }

        public void Dispose()
        {
            m_Host.Close();
            m_Host.Dispose();
            Meter.Close(true);
        }
    }

    public class TraceViewTests : IClassFixture<TraceViewFixture>
    {
        /// <summary>
        /// Lets Call and Field reach private handlers and designer-generated fields as well as
        /// public ones.
        /// </summary>
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        readonly TraceViewFixture m_Fixture;
        readonly VirtualPowerMeter m_Meter;
        readonly GraphView m_View;

        /// <summary>
        /// Runs before every test, so a test that moved the timebase, trigger or scales leaves no
        /// trace for the next one.
        /// </summary>
        public TraceViewTests(TraceViewFixture fixture)
        {
            m_Fixture = fixture;
            m_Meter = fixture.Meter;
            m_View = fixture.View;
            // 50 us per division, the trigger one division in: pulses at divisions 1, 3, 5, 7 and 9
            m_Meter.Timebase = 50e-6f;
            m_Meter.Vernier = 1;
            m_Meter.Delay = 0;
            m_Meter.TriggerSource = PwrSnsrTriggerSourceEnum.TriggerSourceChannel1;
            // Below CH1's 0 dBm pulse top, so sweeps trigger; the MeasState test raises it to 10
            // to stop them.
            m_Meter.TriggerLevel = -10;
            foreach (string ch in new[] { "CH1", "CH2" })
            {
                // With eight divisions of 10 dB around -20 dBm, the screen spans -60 to +20 dBm:
                // CH1's 0 dBm top sits two divisions up and CH2 sits at the centre.
                m_Meter.SetVerticalCenter(ch, -20);
                m_Meter.SetVerticalScale(ch, 10);
            }
            Pump(600);
        }

        /// <summary>
        /// The form and view live on the test thread, so their messages and timers run only while
        /// this loop calls DoEvents, in 10 ms steps.
        /// </summary>
        internal static void Pump(int ms)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Finds the method by name alone, so an overloaded name makes GetMethod throw, and a
        /// missing one gives a NullReferenceException.
        /// </summary>
        static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, Any).Invoke(target, args);
        }

        /// <summary>
        /// A wrong field name gives a null FieldInfo and so a NullReferenceException rather than a
        /// default value.
        /// </summary>
        static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, Any).GetValue(target);
        }

        /// <summary>
        /// Read again on every use, so it reflects whichever graph the view holds at that moment.
        /// </summary>
        IPulseGraph Graph => Field<IPulseGraph>(m_View, "m_pulseGraph");
        Control GraphPanel => Field<Control>(m_View, "radPanel1");

        /// <summary>The plot spans 99 % of the graph panel, centred: the time at a pixel column as the labels tell it.</summary>
        double TimeAt(int x)
        {
            // With the constructor's settings and a 1000-pixel panel, the left edge is -50 us;
            // column 104 (5 + 99) gives 0 us, the trigger; column 995 gives 450 us.
            double width = GraphPanel.Width;
            double left = -m_Meter.Vernier * m_Meter.Timebase + m_Meter.Delay;
            return left + (x - 0.005 * width) / (0.99 * width) * 10 * m_Meter.Timebase;
        }

        /// <summary>
        /// The inverse of TimeAt in divisions: 0 gives 0.005 of the width and 10 gives 0.995. For
        /// example, on 1000 pixels ColumnAt(1.05) = round(5 + 103.95) = 109.
        /// </summary>
        int ColumnAt(double divisions)
        {
            double width = GraphPanel.Width;
            return (int)Math.Round(0.005 * width + divisions / 10 * 0.99 * width);
        }

        /// <summary>
        /// Calls the view's private dxPanelContainer1_Mouse handlers with a null sender; only Down
        /// carries a click count of 1.
        /// </summary>
        void Mouse(string what, int x, int y)
        {
            Call(m_View, "dxPanelContainer1_Mouse" + what, null, new MouseEventArgs(MouseButtons.Left, what == "Down" ? 1 : 0, x, y, 0));
        }

        /// <summary>The topmost row of the drawn picture where a pixel matches, at or right of column x0.</summary>
        static int TopRow(Bitmap bmp, int x0, Func<Color, bool> match)
        {
            for (int y = 0; y < bmp.Height; y++)
            {
                for (int x = x0; x < bmp.Width; x++)
                {
                    if (match(bmp.GetPixel(x, y)))
                    {
                        return y;
                    }
                }
            }
            return -1;
        }

        /// <summary>A trace pixel: the channel's colour from Settings at three quarters, drawn over black.</summary>
        static Func<Color, bool> TraceOf(string setting)
        {
            // The setting must hold a Color, or the cast throws.
            Color color = (Color)Settings.Default[setting];
            // Each component may differ by less than 25. For example, a setting of (255, 255, 0)
            // matches pixels near (191, 191, 0).
            return c => Math.Abs(c.R - 0.75 * color.R) < 25 && Math.Abs(c.G - 0.75 * color.G) < 25 && Math.Abs(c.B - 0.75 * color.B) < 25;
        }

        [Fact]
        public void EachChannelsTraceIsDrawnAtItsLevelInItsColour()
        {
            // Software drawing is required here, because only then is the frame left in the
            // panel's BackgroundImage for pixel checks.
            Assert.True(m_View.UsingHwGraphics == false && Graph is SoftwarePulseGraph);
            // Copied into a Bitmap so GetPixel can read the drawn frame.
            using (var bmp = new Bitmap(GraphPanel.BackgroundImage))
            {
                // right of the channel labels: the pulse tops, CH1 at 0 dBm (two divisions up), CH2 at -20 dBm (centre)
                int x0 = bmp.Width / 5;
                // GetPositionAtPower(0, 10, -20, height) is the row for 0 dBm at 10 dB per
                // division around -20 dBm; the top row found must be within 3 pixels of it.
                Assert.InRange(TopRow(bmp, x0, TraceOf("Channel1Color")), Graph.GetPositionAtPower(0, 10, -20, bmp.Height) - 3, Graph.GetPositionAtPower(0, 10, -20, bmp.Height) + 3);
                Assert.InRange(TopRow(bmp, x0, TraceOf("Channel2Color")), bmp.Height / 2 - 3, bmp.Height / 2 + 3);
            }
        }

        [Fact]
        public void AMemoryChannelJoinsTheViewWithItsLabelAndColour()
        {
            // MEM2 is created from CH2.
            m_Meter.CreateMemoryChannel("CH2", "MEM2");
            Pump(800);
            PulseGraph.ChannelInfo[] channels = m_View.ChannelInfo;
            // both memory slots are listed; the unused one stays off
            Assert.Equal(new[] { "CH1", "CH2", "MEM1", "MEM2" }, channels.Select(c => c.Name));
            Assert.False(channels[2].ChannelIsOn);
            Assert.True(channels[3].ChannelIsOn);
            Assert.Equal(Settings.Default.MEM2Color, channels[3].AvgColor);
            // CH1 keeps the -20 dBm centre that the constructor set.
            Assert.Equal(-20, channels[0].VerticalCenter);
            // MEM2's label shows -20, the centre CH2 was given in the constructor.
            Assert.Contains("-20", channels[3].VCentLabel);
            // switched off again, so it covers no other trace
            m_Meter.SetChannelOnOff("MEM2", false);
            Pump(300);
        }

        [Fact]
        public void ClearDropsThePersistedTraceOfAnOldLevel()
        {
            // Persistence is a process-wide setting; the finally block turns it off and puts CH1
            // back at 0 dBm for later tests.
            Settings.Default.PersistenceOn = true;
            try
            {
                // Any persisted value above -2 dBm can only come from the old 0 dBm level, since
                // the new level is -5 dBm.
                Func<bool> oldLevelKept = () => m_View.ChannelInfo[0].PersistMap.Any(column => column.Any(v => v > -2));
                Assert.True(PumpUntil(oldLevelKept));
                m_Meter.SetSimSignalAmplitude("CH1", -5);
                Pump(300);
                // Lowering the signal alone leaves the old level in the persisted trace.
                Assert.True(oldLevelKept());
                // The scenario's command-bar handler invoked here must clear the persistence;
                // after it only the -5 dBm level may remain.
                Call(m_Fixture.Scenario, "commandBarButton8_Click", null, EventArgs.Empty);
                Pump(300);
                Assert.False(oldLevelKept());
            }
            finally
            {
                Settings.Default.PersistenceOn = false;
                m_Meter.SetSimSignalAmplitude("CH1", 0);
            }
        }

        [Fact]
        public void MeasStateTellsAutoTriggerAndFreeRunFromATrigger()
        {
            // Joins both labels with '|', so one string compares the state and the rate together.
            Func<string> state = () => Field<RadLabelElement>(m_Fixture.Scenario, "MeasStateLabel").Text + "|" + Field<RadLabelElement>(m_Fixture.Scenario, "TriggerRateLabel").Text.Trim();
            // Waits for a triggered state with a nonzero rate before changing anything; the second
            // argument shows the last state if the wait fails.
            Assert.True(PumpUntil(() => state().StartsWith("Meas State: Triggered|") && !state().EndsWith(" 0.0 sweeps/s")), state());
            try
            {
                // above the pulse top: nothing triggers
                m_Meter.TriggerLevel = 10;
                // Each step waits up to 5 s for its exact text. The rate stays at 0.0 because
                // nothing crosses a 10 dBm level.
                Assert.True(PumpUntil(() => state() == "Meas State: Waiting for trigger|Trigger Rate: 0.0 sweeps/s"), state());
                m_Meter.TriggerMode = PwrSnsrTriggerModeEnum.TriggerModeAuto;
                Assert.True(PumpUntil(() => state() == "Meas State: Auto trigger|Trigger Rate: 0.0 sweeps/s"), state());
                m_Meter.TriggerMode = PwrSnsrTriggerModeEnum.TriggerModeFreerun;
                Assert.True(PumpUntil(() => state() == "Meas State: Free run|Trigger Rate: 0.0 sweeps/s"), state());
            }
            finally
            {
                // Only the mode needs restoring here; the next test's constructor resets the
                // trigger level.
                m_Meter.TriggerMode = PwrSnsrTriggerModeEnum.TriggerModeNormal;
            }
        }

        [Fact]
        public void MarkersFollowATimebaseChangedWhileTheViewResizes()
        {
            m_Meter.set_MarkerTimePosition(PwrSnsrMarkerNumberEnum.Marker2, 10e-6f);
            // The resize handler runs before the timebase changes, so the markers must still
            // follow the new timebase afterwards.
            Call(m_View, "GraphView_Resize", null, EventArgs.Empty);
            m_Meter.Timebase = 200e-6f;
            Pump(1500);
            // 10 us at 200 us per division with the trigger one division in: 1.05 divisions
            Assert.InRange(Graph.Marker2Position, ColumnAt(1.05) - 2, ColumnAt(1.05) + 2);
        }

        /// <summary>
        /// Pumps in 20 ms steps for up to 5 s. The result is the final check, so a condition that
        /// turns true right at the timeout still passes.
        /// </summary>
        static bool PumpUntil(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 5000)
            {
                Pump(20);
            }
            return done();
        }

        [Fact]
        public void DisplaySettingsReachTheViewAtOnce()
        {
            // The three settings the form changes are saved here and restored in finally, since
            // Settings is shared by every test.
            Settings settings = Settings.Default;
            Color colour = settings.Channel2Color;
            bool envelope = settings.Envelope;
            bool persistence = settings.PersistenceOn;
            try
            {
                using (var form = new DisplaySettingsForm())
                {
                    form.Show();
                    // Written into the form's private colour table, where its colour picker would
                    // store it.
                    Field<System.Collections.Generic.Dictionary<string, Color>>(form, "m_Colors")["Channel2Color"] = Color.Orange;
                    Field<CheckBox>(form, "envelopeCheckBox").Checked = false;
                    Field<CheckBox>(form, "persistenceCheckBox").Checked = true;
                    // The assertions below run without pumping, so the OK handler itself must push
                    // the settings into the view.
                    Call(form, "okButton_Click", null, EventArgs.Empty);
                }
                PulseGraph.ChannelInfo ch2 = m_View.ChannelInfo[1];
                Assert.Equal(Color.Orange, ch2.AvgColor);
                Assert.False(ch2.IsEnvelopeOn);
                // Persistence must reach both the channel info and the graph.
                Assert.True(ch2.PersistenceOn && Graph.PersistenceOn);
            }
            finally
            {
                settings.Channel2Color = colour;
                settings.Envelope = envelope;
                settings.PersistenceOn = persistence;
            }
        }

        [Fact]
        public void DraggingMarkerOneMovesTheMetersMarker()
        {
            // The drag starts on marker 1's current column.
            int from = Graph.Marker1Position;
            int to = ColumnAt(6.5);
            int y = GraphPanel.Height * 9 / 10;
            Mouse("Down", from, y);
            // A move halfway between the two ends, as a real drag would send.
            Mouse("Move", (from + to) / 2, y);
            Mouse("Move", to, y);
            Mouse("Up", to, y);
            // The time one pixel covers. For example, at 50 us per division on 1000 pixels, 500 us
            // / 990 is about 0.5 us.
            double onePixel = 10 * m_Meter.Timebase / (0.99 * GraphPanel.Width);
            Assert.Equal(TimeAt(to), m_Meter.get_MarkerTimePosition(PwrSnsrMarkerNumberEnum.Marker1), onePixel);
        }

        [Fact]
        public void DraggingTheTriggerAndAReferenceLineSetsTheMeter()
        {
            // CH2's reference lines are on with tracking off, so a drag sets a fixed level; they
            // are switched off again at the end.
            m_Meter.SetReflinesOn(true, "CH2");
            m_Meter.SetReflineMode(ReflineTrackingMode.Off, "CH2");
            m_Meter.SetRefline1Level(-30, "CH2");
            Pump(600);
            int height = GraphPanel.Height;

            // the trigger pointer, one division in at -10 dBm, goes two divisions right and up to 0 dBm
            Mouse("Down", ColumnAt(1), Graph.GetPositionAtPower(-10, 10, -20, height));
            Mouse("Move", ColumnAt(3), Graph.GetPositionAtPower(0, 10, -20, height));
            Mouse("Up", ColumnAt(3), Graph.GetPositionAtPower(0, 10, -20, height));
            // Moving the trigger from division 1 to division 3 puts it three divisions in. The
            // check uses one decimal place.
            Assert.Equal(3, m_Meter.Vernier, 1);
            Assert.Equal(0, m_Meter.TriggerLevel, 0);

            // CH2's first reference line, away from the markers, from -30 dBm up to -10 dBm
            int x = ColumnAt(8.3);
            // The drag starts on the line's current row, as the graph reports it.
            Mouse("Down", x, Graph.GetRefLine1Position("CH2"));
            Mouse("Move", x, Graph.GetPositionAtPower(-10, 10, -20, height));
            Mouse("Up", x, Graph.GetPositionAtPower(-10, 10, -20, height));
            Assert.Equal(-10, m_Meter.GetRefline1Level("CH2"), 0);
            m_Meter.SetReflinesOn(false, "CH2");
        }

        [Fact]
        public void BoxZoomShowsTheBoxAndUndoRedoMoveBetweenViews()
        {
            float timebase = m_Meter.Timebase;
            double left = TimeAt(ColumnAt(2));
            int top = GraphPanel.Height / 4;
            int bottom = GraphPanel.Height * 3 / 4;
            // Index 0 of the cursor-mode list is the mode this test drags the zoom box in.
            Field<CommandBarDropDownList>(m_View, "radDropDownList1").SelectedIndex = 0;
            Mouse("Down", ColumnAt(2), top);
            Mouse("Move", ColumnAt(4), bottom);
            Mouse("Up", ColumnAt(4), bottom);
            // divisions 2 to 4 fill the screen; half the height around the centre doubles the scale
            Assert.Equal(timebase * 0.2, m_Meter.Timebase, 7);
            // The new left edge is the old time at division 2.
            Assert.Equal(left, -m_Meter.Vernier * m_Meter.Timebase + m_Meter.Delay, 7);
            // Rows 1/4 and 3/4 of the height cover four of the eight divisions around the centre,
            // so 10 dB per division becomes 5 and the centre stays at -20 dBm.
            Assert.InRange(m_Meter.GetVerticalScale("CH1"), 4.9, 5.1);
            Assert.InRange(m_Meter.GetVerticalCenter("CH1"), -20.3, -19.7);

            Call(m_View, "GraphView_KeyDown", null, new KeyEventArgs(Keys.Control | Keys.Z));
            Assert.Equal(timebase, m_Meter.Timebase, 7);
            // Undo also brings CH2's scale back to 10, so the zoom changed both channels.
            Assert.Equal(10, m_Meter.GetVerticalScale("CH2"), 3);
            Call(m_View, "GraphView_KeyDown", null, new KeyEventArgs(Keys.Control | Keys.Y));
            Assert.Equal(timebase * 0.2, m_Meter.Timebase, 7);

            // Escape leaves the cursor mode at None, where a drag changes nothing
            Call(m_View, "GraphView_KeyDown", null, new KeyEventArgs(Keys.Escape));
            // No move comes between down and up, and with the mode at None the timebase must not
            // change.
            Mouse("Down", ColumnAt(6), top);
            Mouse("Up", ColumnAt(8), bottom);
            Assert.Equal(timebase * 0.2, m_Meter.Timebase, 7);
        }

        /// <summary>Calls Mono's window system driver (XplatUI, XplatUIX11) as it is called on a real press or key.</summary>
        static object Driver(string type, string method, object driver, params object[] args)
        {
            Assembly winforms = typeof(Control).Assembly;
            // Msg is an enum inside the WinForms assembly. Argument 1 of every call made here is
            // converted to it from an int.
            Type msg = winforms.GetType("System.Windows.Forms.Msg");
            args = args.Select((a, i) => i == 1 ? Enum.ToObject(msg, a) : a).ToArray();
            // The method is picked by name and argument count; a null driver serves static
            // methods.
            return winforms.GetType("System.Windows.Forms." + type).GetMethods(BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(driver, args);
        }

        [Fact]
        public void ShortcutsReachTheViewOnceItsGraphOrItsTabIsPressed()
        {
            var modes = Field<CommandBarDropDownList>(m_View, "radDropDownList1");
            DockTabStrip strip = ((HostWindow)m_View.Parent).TabStrip;
            Rectangle tab = strip.GetTabRect(strip.SelectedIndex);
            // The X11 driver instance, needed for its instance method SendParentNotify.
            object x11 = Driver("XplatUIX11", "GetInstance", null);
            // A press on the graph: the driver tells each of the graph's ancestors. A press on the tab: a button message.
            var presses = new Action[]
            {
                () => Driver("XplatUIX11", "SendParentNotify", x11, GraphPanel.Handle, 0x201, 5, 5),
                () => Driver("XplatUI", "PostMessage", null, strip.Handle, 0x201, (IntPtr)1, (IntPtr)((tab.Y + 5) << 16 | (tab.X + 5))),
            };
            foreach (Action press in presses)
            {
                // Reset before each press, so the check below proves the Escape arrived.
                modes.SelectedIndex = 0;
                // Focus starts on the tab strip, so only the press can route the key to the view.
                strip.Focus();
                press();
                Pump(300);
                // 0x100 is a key-down message, posted to whichever window the driver reports as
                // focused.
                Driver("XplatUI", "PostMessage", null, Driver("XplatUI", "GetFocus", null), 0x100, (IntPtr)Keys.Escape, IntPtr.Zero);
                Pump(300);
                // Escape sets index 3, the mode the box-zoom test calls None.
                Assert.Equal(3, modes.SelectedIndex);
            }
        }

        [Fact]
        public void AutosetShowsAFewPeriodsOfThePulseFromBottomToTop()
        {
            // Starts far from a sensible setting, so Autoset must change it.
            m_Meter.Timebase = 1e-6f;
            // The one slot receives Autoset's out message, shown if it returns false.
            var args = new object[] { null };
            Assert.True((bool)Call(m_View, "Autoset", args), (string)args[0]);
            // The 10 kHz pulse has a 100 us period. For example, 40 us per division shows 400 us,
            // which is 4 periods.
            double periods = 10 * m_Meter.Timebase / 100e-6;
            Assert.InRange(periods, 3, 6);
            // CH1 runs from its off level to 0 dBm over the eight divisions
            Assert.InRange(m_Meter.GetVerticalCenter("CH1") + 4 * m_Meter.GetVerticalScale("CH1"), -0.5, 0.5);
            Assert.Equal(PwrSnsrUnitsEnum.dBm, m_Meter.GetChannelUnits("CH2"));
        }

        [Fact]
        public void CsvRowsRunOverTheShownTimesAndHoldTheTrace()
        {
            var csv = new TraceCSV(m_Meter.ResourceName);
            csv.RecordData();
            string[] lines = csv.ToString().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            // Lines before the heading are skipped; every line after it must parse as numbers, or
            // double.Parse throws.
            int heading = Array.FindIndex(lines, l => l.StartsWith("Time,"));
            string[] columns = lines[heading].Split(',');
            double[][] rows = lines.Skip(heading + 1).Select(l => l.Split(',').Select(double.Parse).ToArray()).ToArray();
            // -50 to 450 us: ten divisions of 50 us, starting one division before the trigger.
            Assert.Equal(-50e-6, rows[0][0], 7);
            Assert.Equal(450e-6, rows[rows.Length - 1][0], 7);
            // at the trigger time CH1 is at the top of its pulse, CH2 20 dB below it
            double[] pulse = rows.First(r => r[0] >= 2e-6);
            Assert.Equal(0, pulse[Array.IndexOf(columns, "CH1")], 0);
            Assert.Equal(-20, pulse[Array.IndexOf(columns, "CH2")], 0);
        }

        [Fact]
        public void PdfPictureHoldsTheTraces()
        {
            PdfFontResolver.Register();
            Call(m_View, "ExportPDF");
            // The newest open PdfForm is taken as the one the export opened.
            PdfForm form = Application.OpenForms.OfType<PdfForm>().Last();
            string path = form.PdfFilePath;
            form.Close();
            byte[] pdf = File.ReadAllBytes(path);
            File.Delete(path);

            // the page's one picture: 8-bit RGB, deflated after a two-byte zlib header
            string text = Encoding.ASCII.GetString(pdf);
            // The image dictionary may list /Length before or after /Subtype, so both orders are
            // tried.
            Match image = Regex.Match(text, @"/Subtype\s*/Image[^>]*?/Length\s+(\d+)[^>]*>>\s*stream\r?\n");
            if (!image.Success)
            {
                image = Regex.Match(text, @"/Length\s+(\d+)[^>]*?/Subtype\s*/Image[^>]*>>\s*stream\r?\n");
            }
            Assert.True(image.Success);
            var pixels = new MemoryStream();
            // DeflateStream reads raw deflate data, so the two zlib header bytes are skipped and
            // left out of the length.
            using (var inflate = new DeflateStream(new MemoryStream(pdf, image.Index + image.Length + 2, int.Parse(image.Groups[1].Value) - 2), CompressionMode.Decompress))
            {
                inflate.CopyTo(pixels);
            }
            byte[] rgb = pixels.ToArray();
            Func<Color, bool> ch1 = TraceOf("Channel1Color");
            Func<Color, bool> ch2 = TraceOf("Channel2Color");
            int count1 = 0;
            int count2 = 0;
            // Steps three bytes a pixel; a trailing incomplete pixel is ignored.
            for (int i = 0; i + 2 < rgb.Length; i += 3)
            {
                count1 += ch1(Color.FromArgb(rgb[i], rgb[i + 1], rgb[i + 2])) ? 1 : 0;
                count2 += ch2(Color.FromArgb(rgb[i], rgb[i + 1], rgb[i + 2])) ? 1 : 0;
            }
            Assert.True(count1 > 200 && count2 > 200, count1 + " pixels of CH1 and " + count2 + " of CH2");
        }

        [Fact]
        public void ScreenPositionsMapToTimeAndPowerAtEveryZoom()
        {
            foreach (float timebase in new[] { 50e-6f, 2e-6f })
            {
                m_Meter.Timebase = timebase;
                // The delay of three divisions shifts the left edge, so TimeAt must follow it too.
                m_Meter.Delay = 3 * timebase;
                foreach (double division in new[] { 0.0, 2.5, 10.0 })
                {
                    int x = ColumnAt(division);
                    float time = (float)Call(m_View, "GetMarkTime", x);
                    Assert.Equal(TimeAt(x), time, 9);
                    // Converting the time back must land within one column of where it started.
                    Assert.InRange((int)Call(m_View, "GetPixPos", time), x - 1, x + 1);
                }
                // left and right of the plot a marker stops at its edge
                Assert.Equal(TimeAt(ColumnAt(10)), (float)Call(m_View, "GetMarkTime", GraphPanel.Width + 50), 9);
            }

            int height = GraphPanel.Height;
            foreach (float scale in new[] { 10f, 0.5f })
            {
                // the eight divisions span 99 % of the height, centred
                int top = (int)Math.Round(0.005 * height);
                // Scale 10 gives +20 dBm at the top row; scale 0.5 gives -18 dBm.
                Assert.Equal(-20 + 4 * scale, Graph.GetPowerAtPosition(top, scale, -20), 1);
                // Three quarters down is six divisions from the top, two below the centre: -40 dBm
                // at scale 10, -21 dBm at 0.5.
                Assert.Equal(-20 - 2 * scale, Graph.GetPowerAtPosition((int)Math.Round(0.005 * height + 0.75 * 0.99 * height), scale, -20), 1);
                // Two divisions above the centre is a quarter of the height down.
                Assert.InRange(Graph.GetPositionAtPower(-20 + 2 * scale, scale, -20, height), height / 4 - 1, height / 4 + 1);
            }
        }

        [Fact]
        public void GraphKeepsDrawingWithoutMinMaxSamplesAndAcrossGaps()
        {
            using (var panel = new Panel { Width = 400, Height = 300 })
            {
                var graph = new SoftwarePulseGraph(panel);
                // a new channel has no sweep yet; then one without min/max (envelope, max and min were off)
                var info = new PulseGraph.ChannelInfo("CH1") { IsEnvelopeOn = true, ShowMax = true, ShowMin = true, ShowAvg = true, ChannelIsOn = true, VerticalScale = 10, AvgColor = Color.Yellow };
                graph.AddChannel(info);
                // Even with no sweep, a frame must be drawn.
                graph.Render(panel);
                Assert.NotNull(panel.BackgroundImage);
                info.TraceData = new PulseGraph.TraceData { AvgSeries = new float[] { -5, -5, -5 } };
                // Set twice, so the trace being drawn follows an earlier one and carries only an
                // average series while envelope, max and min are on.
                info.TraceData = new PulseGraph.TraceData { AvgSeries = new float[] { -5, -5, -5 } };
                // Cleared, so the image checked below must come from this Render.
                panel.BackgroundImage = null;
                graph.Render(panel);
                using (var bmp = new Bitmap(panel.BackgroundImage))
                {
                    // the border is drawn, so the frame was not lost
                    Color border = bmp.GetPixel(bmp.Width / 2, 3);
                    Assert.True(border.G > 100, border.ToString());
                }
                // each frame releases the picture that it replaces
                Image shown = panel.BackgroundImage;
                graph.Render(panel);
                // A disposed Image throws ArgumentException when its size is read.
                Assert.Throws<ArgumentException>(() => shown.Width);

                // persistence keeps one column a sample, across a gap and after trailing NaNs
                info.UsePersistanceMap = true;
                info.PersistenceOn = true;
                info.TraceData = new PulseGraph.TraceData { AvgSeries = new[] { float.NaN, -5, float.NaN, float.NaN, -3, float.NaN } };
                // The first trace leaves values only in columns 1 (-5) and 4 (-3). After the
                // second, column 1 holds -5 and -2, and column 3 holds only -4.
                info.TraceData = new PulseGraph.TraceData { AvgSeries = new[] { -1f, -2, -3, -4, -5, -6 } };
                Assert.Equal(6, info.PersistMap.Count);
                Assert.Equal(new[] { -5f, -2 }, info.PersistMap[1]);
                Assert.Equal(new[] { -4f }, info.PersistMap[3]);
            }
        }
    }
}
