/*
 * Shows live CCDF curves for a power meter in a chart whose Y axis is a logarithmic percent scale.
 * It draws one trace per meter channel, two memory traces and an optional computed Gaussian
 * reference. The constructor binds to the meter by resource name, picks a reference channel and
 * starts a background graph thread. Start() then enables statistical capture, subscribes to the
 * meter's property changes and starts a 250 ms timer. Each tick signals the graph thread, which
 * marshals SetGraphData onto the UI thread to fetch traces and cursor points. A mutex gates every
 * read of Meter while the USB handler reports the resource unplugged, and a static dictionary
 * caches Gaussian values across instances. The chart can be exported to PDF or CSV.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PowerMeterManagement;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms.DataVisualization.Charting;
using System.Text.RegularExpressions;
using PdfSharp.Pdf;
using PdfSharp.Drawing;

namespace CommonControls
{
    /// <summary>
    /// Form that owns the chart, the refresh thread and the export actions for one meter resource.
    /// The constructor must run before Start(), because Start relies on the meter and the thread it
    /// sets up.
    /// </summary>
    internal class CcdfForm : NonBlurScrollForm
    {
        /// <summary>
        /// Resource string for this form. It is matched against USB event names, passed to the CSV
        /// writer and replaced from the meter when an "open" property change arrives.
        /// </summary>
        protected string ResourceName;
        /// <summary>
        /// Backing field for Meter. The constructor, the property-change action and the checkbox
        /// handler use it directly, so those paths do not wait on the USB gate.
        /// </summary>
        private VirtualPowerMeter m_meter;
        /// <summary>
        /// The mutex works as a gate and is not held while the meter is used. The getter blocks
        /// only while the mutex is taken, which happens when the USB handler sees this resource
        /// unplugged. Once the handler releases it, the getter passes straight through.
        /// </summary>
        private VirtualPowerMeter Meter { get { m_MeterAccess.WaitOne(); m_MeterAccess.ReleaseMutex(); return m_meter; } set { m_meter = value; } }
        /// <summary>
        /// This default is replaced in the constructor by whichever channel the meter reports as
        /// supporting stat mode.
        /// </summary>
        private string mRefChannel = "CH1";
        /// <summary>
        /// Created unowned. The USB handler acquires it on unplug so that every read of Meter
        /// stalls until the matching plug event releases it.
        /// </summary>
        private Mutex m_MeterAccess = new Mutex();
        /// <summary>
        /// Signalled by each timer tick and once by the Disposed handler. The graph thread waits on
        /// it.
        /// </summary>
        private volatile AutoResetEvent m_GraphEvent = new AutoResetEvent(false);
        /// <summary>
        /// Background thread that turns timer signals into UI-thread redraws.
        /// </summary>
        private Thread m_GraphThread;
        /// <summary>
        /// Property names are tested by substring, ignoring case. Any name that contains one of
        /// these words, such as one that includes "Cursor" or "Reset", resyncs the checkbox and
        /// re-runs UpdateGraph.
        /// </summary>
        private Regex m_regex1 = new Regex("CDF|STATMODE|STATISTICAL|TERM|TRACECOUNT|CURSOR|GAUSSIAN|RESET|MEMORY", RegexOptions.Compiled | RegexOptions.IgnoreCase);
        /// <summary>
        /// Names that contain "replacechannel" stop the refresh timer.
        /// </summary>
        private Regex m_regex2 = new Regex("replacechannel", RegexOptions.Compiled | RegexOptions.IgnoreCase);
        /// <summary>
        /// Names that contain "open" restart the timer and refresh the resource name and window
        /// title.
        /// </summary>
        private Regex m_regex3 = new Regex("open", RegexOptions.Compiled | RegexOptions.IgnoreCase);
        /// <summary>
        /// Gaussian reference values keyed by the exact dB value passed to GetCCDF. Being static,
        /// the cache is shared by every open CCDF form.
        /// </summary>
        private static Dictionary<double,double> m_GausianRefVals = new Dictionary<double,double>();
        /// <summary>
        /// Guards every read and write of the Gaussian cache, because forms on different threads
        /// may compute values at the same time.
        /// </summary>
        private static readonly object m_GaussianLock = new object();
        /// <summary>
        /// X arrays keyed by series name. They are created on the first refresh of a series and
        /// then rewritten in place, and the chart is bound to them.
        /// </summary>
        private Dictionary<string, float[]> m_xvals = new Dictionary<string, float[]>();
        /// <summary>
        /// Y arrays, keyed and reused exactly like the X arrays.
        /// </summary>
        private Dictionary<string, float[]> m_yvals = new Dictionary<string, float[]>();
        /// <summary>
        /// SetGraphData returns immediately while this flag is false.
        /// </summary>
        private volatile bool updateGraphData = true;
        /// <summary>
        /// Taken around the tick's signal and around the timer restart in the property-change
        /// action.
        /// </summary>
        private Mutex m_TimerMutex = new Mutex();
        /// <summary>
        /// Built on the first property notification, then reused for each later one.
        /// </summary>
        private Action<string> m_PropertyChangedAction;

        /// <summary>
        /// Binds the form to the meter registered under the given resource name and prepares the
        /// refresh machinery. Capture does not start until Start() is called.
        /// </summary>
        public CcdfForm(string resourceName)
        {
            ResourceName = resourceName;
            InitializeComponent();
            Settings settings = Settings.Default;
            // The meter comes from a lookup by resource name, so several forms for the same
            // resource would share one meter object.
            m_meter = VirtualPowerMeter.GetByResourceName(resourceName);
            m_meter.GetChannelNames();
            // This reference channel drives the axis range and the status bar. The traces
            // themselves come from every channel.
            mRefChannel = m_meter.FindChanThatSupportsStatmode();
            // A zoom cannot shrink the visible X range below 0.01 dBr.
            chart1.ChartAreas[0].AxisX.ScaleView.MinSize = 0.01;
            // The same minimum zoom size applies to the percent axis.
            chart1.ChartAreas[0].AxisY.ScaleView.MinSize = 0.01;

            // Appends meter-specific text to the designer title "CCDF Graph".
            Text += ScenarioWindow.GetTitleBarText(m_meter);

            // Disposed unsubscribes the static USB event and wakes the graph thread so it can
            // exit.
            Disposed += new EventHandler(CcdfForm_Disposed);
            // The thread starts now but sleeps on m_GraphEvent until the timer starts ticking.
            m_GraphThread = new Thread(GraphThreadFunction);
            // This is a background thread so it does not keep the process alive after the forms
            // close.
            m_GraphThread.IsBackground = true;
            m_GraphThread.Start();

            // The tooltip handler is attached here. It also drives the hover highlight on trace
            // points.
            chart1.GetToolTipText += new EventHandler<ToolTipEventArgs>(chart1_GetToolTipText_1);

            // This is a static event, so it would keep the form reachable after closing if the
            // Disposed handler did not unsubscribe it.
            ResourcesForm.USBPlugEvent += ResourcesForm_USBPlugEvent;

            // The checkbox starts out matching the meter's stored Gaussian-reference flag.
            if (m_meter.ShowGaussianReference)
            {
                radCheckBox1.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            }
            else
            {
                radCheckBox1.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            }
        }

        /// <summary>
        /// Receives USB plug and unplug notifications for all resources. For this form's resource,
        /// unplug closes the Meter gate and plug opens it again.
        /// </summary>
        void ResourcesForm_USBPlugEvent(object sender, USBPlugEventArgs e)
        {
            foreach (string resource in e.Resources)
            {
                if (ResourceName.ToLower().Contains(resource.ToLower()))
                {
                    // Resources match when the given name appears anywhere in ResourceName,
                    // ignoring case. One event can therefore affect several entries.
                    if (e.EventType == USBPlugEventArgs.UsbEventType.Plugged || e.EventType == USBPlugEventArgs.UsbEventType.Both)
                    // prevent the USB meter resources lock from causing a deadlock
                    {
                        // A Mutex can only be released by the thread that owns it. ReleaseMutex
                        // throws if this thread did not take it, for example when a Plugged event
                        // arrives with no earlier unplug, and the empty catch swallows that.
                        try
                        {
                            m_MeterAccess.ReleaseMutex();
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        // The mutex stays held until a Plugged or Both event for the same resource
                        // releases it. Until then, every read of Meter blocks.
                        m_MeterAccess.WaitOne();	// don't access the dll while the resource is disconnected
                    }
                }
            }
        }

        /// <summary>
        /// Runs when the form is disposed, after Dispose(bool) has released the designer
        /// components.
        /// </summary>
        private void CcdfForm_Disposed(object sender, EventArgs e)
        {
            // Unsubscribing here stops the static event from calling into a form that no longer
            // exists.
            ResourcesForm.USBPlugEvent -= ResourcesForm_USBPlugEvent;
            // This wakes the graph thread so it can see IsDisposed and leave its loop, instead of
            // waiting forever on the event.
            m_GraphEvent.Set();
        }
        /// <summary>
        /// Loops until the form is disposed. Each wake-up turns into one SetGraphData call on the
        /// UI thread.
        /// </summary>
        private void GraphThreadFunction()
        {
            // IsDisposed is read from this background thread. The re-check after WaitOne covers a
            // dispose that happens while the thread is waiting.
            while (!IsDisposed)
            {
                // AutoResetEvent collapses several timer ticks into one redraw. Invoke blocks this
                // thread until SetGraphData finishes on the UI thread, so ticks that arrive during
                // a redraw are not queued up.
                m_GraphEvent.WaitOne();
                // test after WaitOne in case it has been set from dispose
                if (!IsDisposed)
                {
                    try
                    {
                        // Invoke throws once the form's handle is gone. The empty catch swallows
                        // that during shutdown as well as any drawing errors.
                        this.Invoke(new Action(delegate()
                        {
                            // SetGraphData touches chart controls, so it must run on the UI
                            // thread. Invoke provides that.
                            SetGraphData();
                        }));
                    }
                    catch
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Normalises keyboard input to a code for a digit or sign. Top-row digits pass through
        /// unchanged, and since Keys.D5 has the value 53, the character code of '5', D5 returns 53.
        /// </summary>
        private int GetKeyValue(int keyValue)
        {
            if (keyValue >= (int)Keys.D0 && keyValue <= (int)Keys.D9)
            {
                return keyValue;
            }
            if (keyValue >= (int)Keys.NumPad0 && keyValue <= (int)Keys.NumPad9)
            {
                // Numpad digits are mapped onto the top-row digit codes. For example, NumPad7 maps
                // to D7. Period, plus and minus come back as their characters, and anything else
                // returns −1.
                return keyValue - ((int)Keys.NumPad0 - (int)Keys.D0);
            }

            if (keyValue == (int)Keys.OemPeriod || keyValue == (int)Keys.Decimal)
            {
                return '.';
            }
            if ((keyValue == (int)Keys.Oemplus || keyValue == (int)Keys.Add))
            {
                return '+';
            }
            if ((keyValue == (int)Keys.OemMinus || keyValue == (int)Keys.Subtract))
            {
                return '-';
            }
            return -1;
        }
        /// <summary>
        /// Runs for each meter property change while the form is between Start() and closing. One
        /// name can match more than one pattern, and the checks run in this order: replace-channel,
        /// open, then the statistics list.
        /// </summary>
        private void m_meter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The lambda is created once, on the first notification. It reads the property name
            // from its argument, not from e, so one instance serves every event.
            if (m_PropertyChangedAction == null)
            {
                m_PropertyChangedAction = new Action<string>(delegate(string property)
                {
                    // Stopping the timer pauses redraws while a channel is replaced. Nothing
                    // restarts it until a property name containing "open" arrives.
                    if (m_regex2.IsMatch(property))
                    {
                        timer1.Stop();
                    }

                    if (m_regex3.IsMatch(property))
                    {
                        m_TimerMutex.WaitOne();
                        // Exceptions from Start are swallowed so that the mutex below is still
                        // released.
                        try
                        {
                            timer1.Start();
                        }
                        catch
                        {
                        }
                        m_TimerMutex.ReleaseMutex();
                        // update the gui with this class's new resource name.
                        ResourceName = m_meter.ResourceName;
                        // The title is rebuilt from the base text instead of appended to, so
                        // repeated opens do not stack suffixes.
                        Text = "CCDF Graph" + ScenarioWindow.GetTitleBarText(m_meter);
                    }

                    if (m_regex1.IsMatch(property))
                    {
                        try
                        {
                            // The handler is detached while the checkbox is set from the meter.
                            // Without that, the toggle would write ShowGaussianReference straight
                            // back to the meter.
                            radCheckBox1.ToggleStateChanged -= radCheckBox1_ToggleStateChanged;
                            if (m_meter.ShowGaussianReference)
                            {
                                radCheckBox1.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
                            }
                            else
                            {
                                radCheckBox1.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
                            }
                            radCheckBox1.ToggleStateChanged += radCheckBox1_ToggleStateChanged;


                            // Reapplies the X axis range and the trace count after any
                            // statistics-related change on the meter.
                            UpdateGraph();
                        }
                        catch
                        {
                        }
                    }
                });
            }

            // The action is built once and reused. Property notifications may arrive on any
            // thread, so each one is marshalled onto the UI thread before controls are touched.
            Extensions.InvokeIfRequired(this, new Action(() => m_PropertyChangedAction(e.PropertyName)));
        }
        /// <summary>
        /// Number of trace points requested from every channel. UpdateGraph and Start push this
        /// value to the meter, and SetGraphData reads the actual count back before fetching.
        /// </summary>
        private int traceCount = 500;
        /// <summary>
        /// Sets the X axis from the reference channel's CCDF offset and scale, then makes each
        /// channel's trace count equal traceCount. Any exception leaves the axis as far as it got
        /// and is discarded.
        /// </summary>
        private void UpdateGraph()
        {
            try
            {
                // Reads go through Meter, so this blocks while the resource is marked unplugged.
                double offset = Meter.GetCcdfHorizontalOffset(mRefChannel);
                chart1.SuspendLayout();
                this.chart1.ChartAreas[0].AxisX.Minimum = offset;
                // The axis covers ten divisions of one scale step each, and the maximum is rounded
                // to two decimals through a string. For example, an offset of −5 and a scale of
                // 2.5 give a range from −5 to 20.00.
                this.chart1.ChartAreas[0].AxisX.Maximum = double.Parse((Meter.GetCcdfHorizontalScale(mRefChannel) * 10 + offset).ToString("#0.00"));
                // One scale step per interval gives ten labelled divisions across the range set
                // above.
                this.chart1.ChartAreas[0].AxisX.Interval = Meter.GetCcdfHorizontalScale(mRefChannel);
                this.chart1.ChartAreas[0].AxisX.IntervalOffset = 0;
                this.chart1.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Auto;

                // Ticks, both grids and labels all share the axis interval, so grid lines fall
                // exactly on labelled values.
                this.chart1.ChartAreas[0].AxisX.MajorTickMark.Interval = this.chart1.ChartAreas[0].AxisX.Interval;
                this.chart1.ChartAreas[0].AxisX.MinorTickMark.Interval = this.chart1.ChartAreas[0].AxisX.Interval;
                this.chart1.ChartAreas[0].AxisX.MinorGrid.Interval = this.chart1.ChartAreas[0].AxisX.Interval;
                this.chart1.ChartAreas[0].AxisX.MajorGrid.Interval = this.chart1.ChartAreas[0].AxisX.Interval;
                this.chart1.ChartAreas[0].AxisX.LabelStyle.Interval = this.chart1.ChartAreas[0].AxisX.Interval;
                this.chart1.ChartAreas[0].AxisX.LabelStyle.IntervalOffset = 0;
                this.chart1.ChartAreas[0].AxisX.LabelStyle.IntervalType = DateTimeIntervalType.Number;
                chart1.ResumeLayout();

                // These run after ResumeLayout so the chart recomputes its scale with the new
                // minimum, maximum and interval.
                this.chart1.ChartAreas[0].AxisX.RoundAxisValues();
                this.chart1.ChartAreas[0].RecalculateAxesScale();
                foreach (string chan in Meter.GetChannelNames())
                {
                    // Only channels whose trace count differs are reconfigured. Stat mode is
                    // restarted on those channels and left alone on the rest.
                    if (traceCount != Meter.GetCcdfTraceCount(chan))
                    {
                        Meter.SetTraceCount(chan, traceCount);
                        Meter.RestartStatmode(chan);
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
            }
        }
        #region KeyState helper functions
        /// <summary>
        /// Immutable snapshot of one key's state, used by the GetKeyState overload below.
        /// </summary>
        private struct KeyStateInfo
        {
            private Keys _key;
            private bool _isPressed;
            private bool _isToggled;
            public KeyStateInfo(Keys key, bool ispressed, bool istoggled) { _key = key; _isPressed = ispressed; _isToggled = istoggled; }
            public static KeyStateInfo Default { get { return new KeyStateInfo(Keys.None, false, false); } }
            public Keys Key { get { return _key; } }
            public bool IsPressed { get { return _isPressed; } }
            public bool IsToggled { get { return _isToggled; } }

        }
        /// <summary>
        /// Win32 GetKeyState. The high-order bit of the result means the key is down, and the
        /// low-order bit means it is toggled.
        /// </summary>
        [DllImport("user32")]
        private static extern short GetKeyState(int vKey);
        /// <summary>
        /// Reads one key's state and wraps it in a KeyStateInfo.
        /// </summary>
        private static KeyStateInfo GetKeyState(Keys key)
        {
            // A zero default makes a failed call report the key as neither pressed nor toggled.
            short keyState = 0;
            try
            {
                keyState = GetKeyState((int)key);
            }
            catch (Exception)
            {
                // user32 exists on Windows only; elsewhere no key reads as held.
            }
            // On little-endian hardware, element 0 is the low byte, which carries the toggle bit,
            // and element 1 is the high byte, which carries the pressed bit. Any set bit in a byte
            // counts, so 0xFF81 reads as both pressed and toggled.
            byte[] byteArray = BitConverter.GetBytes(keyState);
            bool isPressed = byteArray[0] > 0;
            bool isToggled = byteArray[1] > 0;

            // The locals are passed crosswise, so IsPressed receives the high-byte test and
            // IsToggled the low-byte test.
            return new KeyStateInfo(key, isToggled, isPressed);
        }
        #endregion
        /// <summary>
        /// One refresh, run on the UI thread. It fills the status bar from the reference channel,
        /// then adds, removes or redraws each trace and its cursor point. Any exception abandons
        /// the rest of the refresh until the next tick.
        /// </summary>
        private void SetGraphData()
        {
            // A tick can be queued just before disposal, so the form's state is checked first.
            if (IsDisposed) { return; }

            if (!updateGraphData) return;
            try
            {
                double offset = Meter.GetCcdfHorizontalOffset(mRefChannel);
                // Width of the visible X range, ten scale divisions. For example, a scale of 2 dB
                // gives 20 dB.
                double maxOffset = Meter.GetCcdfHorizontalScale(mRefChannel) * 10;

                chart1.SuspendLayout();

                // Statistics for the status bar come from the reference channel only.
                VirtualPowerMeter.StatMeasurementArray arr = Meter.FetchStatisticalMeasurementArray(mRefChannel);

                GraphView.RenderAllGraphs();


                // Sample count is shown in millions with one decimal. For example, 12,345,678
                // shows as "12.3 MSa".
                PointsLabel.Text = "Points: " + ((double)arr.SampleCount * 1e-6).ToString("F1") + " MSa";
                // Run time is truncated to whole seconds. For example, 3725.9 s shows as 01:02:05.
                TotTimeLabel.Text = "Total Time: " + new TimeSpan(0, 0, (int)arr.SecondsRun).ToString();
                StatModeCapLabel.Text = "Stat Capturing: " + (m_meter.GetStatmodeCapturing(mRefChannel) ? "On" : "Off");
                GatingLabel.Text = "Gating: " + (m_meter.GetStatmodeGating(mRefChannel) == PwrSnsrStatGatingEnum.PWRSNSR_STAT_GATE_NONE ? "Freerun" : "Markers");

                // The list is a copy, so adding memory and Gaussian names does not change what the
                // meter returned.
                List<string> tmpList = new List<string>(Meter.GetChannelNames());
                tmpList.Add("Memory1");
                tmpList.Add("Memory2");                
                if (radCheckBox1.Checked)
                {
                    tmpList.Add("Gaussian");
                }
                else
                {
                    // Index 0 holds the designer's disabled Series1, so every series added here
                    // sits at index 1 or above, and "> 0" works as a presence test.
                    if (chart1.Series.IndexOf("Gaussian") > 0)
                    {
                        chart1.Series.Remove(chart1.Series["Gaussian"]);
                    }
                }

                // The list holds the meter channels, then Memory1 and Memory2, then Gaussian when
                // its checkbox is on. Series that are off are removed along with their cursor
                // series. Series that are on are created the first time they are seen.
                foreach (string s in tmpList.ToArray())
                {
                    string resourceStr;
                    Color clrColor;

                    // Memory traces take their colours from fixed setting keys.
                    if (s.ToLower().Contains("mem") == true)
                    {
                        if (s == "Memory1")    { resourceStr = "MEM1Color"; }						
                        else { resourceStr = "MEM2Color"; }
                    }
                    else if (s.ToLower().Contains("ch"))
                    {
                        // The colour setting key is built from the channel name. For example,
                        // "CH2" becomes "Channel2Color". Names without "mem" or "ch" fall back to
                        // grey.
                        resourceStr = "Channel" + s.ToLower().Replace("ch", "") + "Color";
                    }
                    else
                    {
                        resourceStr = null;
                    }

                    clrColor = Color.Gray;
                    if (resourceStr != null)
                    {
                        clrColor = (Color)Settings.Default[resourceStr];
                    }


                    // A series is hidden when it is a memory slot that is not recording, or a
                    // channel that is switched off. For example, if CH2 is off, the "CH2" series
                    // and its "CH2Cursor" series are both removed. Gaussian is never removed here.
                    if (s.Equals("Gaussian") == false  && (s == "Memory1" && Meter.memoryRecordOn1 == false ||
                     s == "Memory2" && Meter.memoryRecordOn2 == false || s.ToLower().Contains("ch") && !Meter.GetChannelOnOff(s)))
                    {
                        if (chart1.Series.IndexOf(s) > 0)
                        {
                            Series tmp = chart1.Series[s];
                            chart1.Series.Remove(tmp);
                        }

                        if (chart1.Series.IndexOf(s + "Cursor") > 0)
                        {
                            Series tmp = chart1.Series[s + "Cursor"];
                            chart1.Series.Remove(tmp);
                        }
                    }
                    else
                    {
                        // A new series gets its style only when first created. Later ticks keep
                        // the colour it started with.
                        if (this.chart1.Series.IndexOf(s) < 0)
                        {
                            chart1.Series.Add(s);
                            Series tmp = chart1.Series[s];
                            if (s.Equals("Gaussian") == true)
                            {
                                tmp.BorderWidth = 4;
                                tmp.BorderColor = Color.Gray;
                                tmp.Color = Color.Gray;
                                tmp.MarkerBorderColor = Color.Gray;
                                tmp.MarkerColor = Color.Gray;
                            }
                            else
                            {
                                int indx = Meter.GetChannelIndex(s);
                                tmp.BorderWidth = 4;
                                tmp.BorderColor = clrColor;
                                tmp.Color = clrColor;
                                tmp.MarkerBorderColor = clrColor;
                                tmp.MarkerColor = clrColor;
                            }

                            // Tiny circle markers on a line. The hover handler enlarges the one
                            // under the pointer.
                            tmp.MarkerBorderWidth = 1;
                            tmp.MarkerSize = 1;
                            tmp.MarkerStyle = MarkerStyle.Circle;
                            tmp.ChartType = SeriesChartType.Line;
                        }

                        Series myseries = chart1.Series[s];
                        // The Gaussian curve always has 500 points. Channel and memory traces use
                        // whatever count the meter reports.
                        int resultLength = 500;
                        float[] resultBuffer = null;
                        float[] xResultBuffer = null;
                        // The trace spans offset to offset + 10·scale in equal steps. For example,
                        // a scale of 2 dB gives a span of 20 dB, and 500 points gives a step of
                        // 20/499 ≈ 0.0401 dB.
                        double step = (maxOffset) / (resultLength - 1);
                        double xval = offset;
                        // True only for the Gaussian series, whose Y values are computed by
                        // GetCCDF instead of fetched from the meter.
                        bool measure = s.Equals("Gaussian") == true;
                        if (measure)
                        {
                            resultBuffer = new float[resultLength];
                            xResultBuffer = new float[resultLength];
                        }
                        else
                        {
                            resultLength = Meter.GetCcdfTraceCount(s);
                            resultBuffer = new float[resultLength];
                            xResultBuffer = new float[resultLength];
                            // The step is recomputed for the meter's actual count. For example,
                            // 250 points over 20 dB gives 20/249 ≈ 0.0803 dB.
                            step = maxOffset / (resultLength - 1);
                            xval = offset;
                            // The meter fills the buffer in place with fractional CCDF values.
                            Meter.FetchCCDFTrace(s, ref resultBuffer);
                        }

                        float[] tmpArray;
                        // The X and Y arrays are stored per series name the first time that name
                        // is seen. Later ticks rewrite those same arrays in place, and the chart
                        // binds to them.
                        if (m_xvals.TryGetValue(s, out tmpArray) == false)
                        {
                            m_xvals.Add(s, xResultBuffer);
                            m_yvals.Add(s, resultBuffer);
                        }
                        // Suspending updates stops the chart from repainting for each point while
                        // the series is rebuilt.
                        myseries.Points.SuspendUpdates();
                        myseries.Points.Clear();
                        int i;
                        for (i = 0; i < resultLength; i++)
                        {
                            // X is recomputed from the index, not accumulated. For example, an
                            // offset of −5 and a step of 0.04 give −4.6 at i = 10.
                            xval = step * i + offset;
                            m_xvals[s][i] = (float)xval;
                            if (measure) { resultBuffer[i] = (float)GetCCDF(xval); }
                            // Meter and Gaussian values are fractions, and the chart's Y axis is
                            // in percent, so each value is multiplied by 100.
                            m_yvals[s][i] = resultBuffer[i] * 100;
                            if (resultBuffer[i] <= 0)
                            {
                                // The Y axis is logarithmic, so a zero or negative value cannot be
                                // plotted. Such points are pinned to 1e-12 %, which is far below
                                // the axis minimum of 0.0001 %, so they drop off the bottom of the
                                // plot instead of breaking the series.
                                m_yvals[s][i] = 0.000000000001f;
                            }
                        }
                        // Binding copies the current array contents into chart points. The arrays
                        // themselves persist for the next tick.
                        myseries.Points.DataBindXY(m_xvals[s], m_yvals[s]);
                        myseries.Points.ResumeUpdates();


                        // Every channel and memory trace has a companion cursor series named after
                        // it with the suffix "Cursor".
                        if (!s.Equals("Gaussian"))
                        {
                            arr = Meter.FetchStatisticalMeasurementArray(s);
                            if (chart1.Series.IndexOf(s + "Cursor") < 0)                // create cursor series if there is none
                            {
                                chart1.Series.Add(s + "Cursor");
                                Series tmp = chart1.Series[s + "Cursor"];
                                int indx = Meter.GetChannelIndex(s);

                                // Cursors stand out as a large diamond marker with a green border,
                                // and they are kept out of the legend.
                                tmp.BorderWidth = 4;
                                tmp.BorderColor = Color.Green;
                                tmp.Color = clrColor;
                                tmp.MarkerBorderColor = Color.Green;

                                tmp.MarkerBorderWidth = 3;
                                tmp.MarkerSize = 10;
                                tmp.MarkerColor = clrColor;
                                tmp.MarkerStyle = MarkerStyle.Diamond;
                                tmp.ChartType = SeriesChartType.Line;
                                tmp.IsVisibleInLegend = false;
                            }
                        }

                        if (!s.Equals("Gaussian"))
                        {
                            // The legend shows the plain series name.
                            myseries.LegendText = s;
                            Series tmp = chart1.Series[s + "Cursor"];
                            double power = 0;
                            double ccdf = 0;
                            PwrSnsrCondCodeEnum pscode = PwrSnsrCondCodeEnum.PWRSNSR_CONDCODE_ERROR;
                            // Each cursor series holds at most one point, and that point is
                            // replaced on every refresh.
                            if (tmp.Points.Count > 0)
                            {
                                tmp.Points.RemoveAt(0);
                            }

                            // In Probability mode, the cursor's percent is the input and the power
                            // is looked up from it. Otherwise, the power is the input and the
                            // percent is looked up.
                            if (Meter.CCDFCursorType == VirtualPowerMeter.CursorType.Probability)
                            {
                                // The cursor percent is narrowed to float before the power lookup,
                                // so the point's Y carries float precision.
                                ccdf = (float)Meter.GetStatModeCursorPercent(s);
                                power = Meter.FetchCCDFPower(s, ccdf, ref pscode);
                            }
                            else
                            {
                                power = (float)Meter.GetStatModeCursorPower(s);
                                ccdf = Meter.FetchCCDFPercent(s, power, ref pscode);
                            }

                            // When the meter reports the cursor outside the trace bounds, no point
                            // is added. Because the old point was already removed above, the
                            // cursor disappears until it comes back in range.
                            if (pscode != PwrSnsrCondCodeEnum.PWRSNSR_CONDCODE_OUTSIDE_LOWER_BOUNDARY && pscode != PwrSnsrCondCodeEnum.PWRSNSR_CONDCODE_OUTSIDE_UPPER_BOUNDARY)
                            {
                                tmp.Points.AddXY(power, ccdf);
                                // The tag marks this as a cursor point. The tooltip handler uses
                                // it to skip the hover highlight.
                                tmp.Points[0].Tag = s + "Cursor";
                                // Example label: a power of 3.456 and a ccdf of 12.3 give "3.46
                                // dBr, 12.30 %".
                                string xValStr = tmp.Points[0].XValue.ToString("#0.00 dBr"); ;
                                string yValStr = GetPercentString(tmp.Points[0].YValues[0]);
                                tmp.Points[0].Label = xValStr + ", " + yValStr;
                                tmp.Points[0].LabelForeColor = tmp.Points[0].Color;
                            }
                        }
                    }
                }
                // The layout suspended at the top of the method is resumed here and forces a
                // relayout.
                chart1.ResumeLayout(true);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Runs on the UI thread every 250 ms once Start() or an "open" notification has started
        /// the timer.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (IsDisposed) { return; }
            try
            {
                m_TimerMutex.WaitOne();
                // The timer fires every 250 ms, so the graph is asked to redraw at most four times
                // a second. The redraw itself runs on the graph thread's Invoke, not inside this
                // tick.
                m_GraphEvent.Set();
            }
            catch
            {
            }
            // The mutex is released even when signalling failed, so later ticks and restarts are
            // not blocked.
            m_TimerMutex.ReleaseMutex();
        }
        /// <summary>
        /// Turns on statistical capture on the meter and begins live refresh. Call it once, after
        /// the constructor.
        /// </summary>
        public void Start()
        {
            DialogResult res = DialogResult.OK;
            // A failure shows Retry/Cancel. Retry repeats the whole setup, and Cancel closes the
            // form.
            do
            {
                res = DialogResult.OK;
                try
                {
                    // Every non-average channel gets capture enabled, the form's trace count and a
                    // restarted stat run, so the curves start from fresh statistics.
                    foreach (String channel in Meter.GetChannelNames())
                    {
                        // Stat capture is set up only on sensors that are not average sensors.
                        if (Meter.GetIsAvgSensor(channel) == false)
                        {
                            Meter.SetStatmodeCapturing(channel, true);
                            Meter.SetTraceCount(channel, traceCount);
                            Meter.RestartStatmode(channel);
                        }
                    }
                    UpdateGraph();
                    // The property subscription is made only after the first axis setup, and the
                    // timer starts last.
                    Meter.PropertyChanged += new PropertyChangedEventHandler(m_meter_PropertyChanged);
                    timer1.Start();
                }
                catch (Exception e)
                {
                    res = AppMessageBox.Instance.Show(this, "An error ocurred while attempting to start CCDF capturing:\r\n" + e.Message,
                        "Error", MessageBoxButtons.RetryCancel,
                        Telerik.WinControls.RadMessageIcon.Error, MessageBoxDefaultButton.Button2);
                }
            }
            while (res == DialogResult.Retry);
            // OK leaves the form running. Cancel closes it, which goes through FormClosing and
            // then Dispose.
            if (res == DialogResult.Cancel)
                Close();
        }
        /// <summary>
        /// Stops property notifications and the refresh timer. The graph thread exits later, when
        /// Dispose signals it.
        /// </summary>
        private void CcdfForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // A newly created delegate still unsubscribes the handler, because delegates
                // compare equal by target and method.
                Meter.PropertyChanged -= new PropertyChangedEventHandler(m_meter_PropertyChanged);
                timer1.Stop();
            }
            catch
            {

            }
        }
        private void chart1_Click(object sender, EventArgs e)
        {
        }
        private void chart1_GetToolTipText(object sender, ToolTipEventArgs e)
        {

        }
        /// <summary>
        /// The point last enlarged by hover, with its original style kept for restoring.
        /// </summary>
        private DataPoint lastpoint = null;
        private Color lastColor;
        private int lastWidth = 3;
        private MarkerStyle lastStyle = MarkerStyle.Circle;
        /// <summary>
        /// Called when the chart asks for tooltip text. It restores the previous highlight,
        /// enlarges the point under the pointer and returns its X and Y as text.
        /// </summary>
        private void chart1_GetToolTipText_1(object sender, ToolTipEventArgs e)
        {   
            if (lastpoint != null)
            {
                lastpoint.MarkerBorderColor = lastColor;
                lastpoint.MarkerBorderWidth = lastWidth;
                lastpoint.MarkerStyle = lastStyle;
            }

            // Only hits on actual data points produce text. Hovering empty space just clears the
            // previous highlight.
            if (e.HitTestResult.ChartElementType == ChartElementType.DataPoint && e.HitTestResult.PointIndex >= 0)
            {
                // The previously highlighted point is restored first, so at most one point is
                // highlighted at a time. Cursor points get the text but keep their style.
                DataPoint dp = (DataPoint)e.HitTestResult.Object;
                if (dp.Tag == null || ((string)dp.Tag).ToLower().Contains("cursor") == false)
                {
                    lastpoint = dp;
                    lastColor = dp.Color;
                    lastWidth = dp.MarkerBorderWidth;
                    lastStyle = dp.MarkerStyle;
                    dp.MarkerStyle = MarkerStyle.Diamond;
                    dp.MarkerBorderColor = Color.LightGreen;
                    dp.MarkerBorderWidth = 7;
                }
                // The X value is shown in dBr with two decimals, and the Y value through
                // GetPercentString.
                string xValStr = dp.XValue.ToString("#0.00 dBr");
                string yValStr = GetPercentString(dp.YValues[0]);

                e.Text = xValStr + ", " + yValStr;

            }
        }
        /// <summary>
        /// Formats a percent with enough decimals to show its leading significant digits. Values of
        /// 1 or more keep two decimals, for example 123.4 gives "123.40 %".
        /// </summary>
        private string GetPercentString(double val)
        {
            string fmat = "#0.00";
            // This adds one extra decimal for each order of magnitude below 1. For example, 0.0034
            // gives log10 ≈ −2.47, so n = 2 and the format is "#0.0000", printed as "0.0034 %". A
            // value of 34.67 adds no digits and prints as "34.67 %".
            int n = -(int)(Math.Log10(Math.Abs(val)));
            for (int i = 0; i < n; i++)
            {
                fmat += "0";
            }
            return val.ToString(fmat) + " %";
        }
        private void chart1_Resize(object sender, EventArgs e)
        {
        }
        private void CcdfForm_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Renders the chart into a one-page PDF in the user's application data folder and opens it
        /// in a PdfForm. The chart is scaled by width unless it is taller than wide.
        /// </summary>
        private void radButton6_Click(object sender, EventArgs e)
        {
            try
            {
                using (MemoryStream imageStream = new MemoryStream())
                {
                    // The bitmap is decoded from the in-memory BMP. GDI+ needs its source stream
                    // kept open while the image is used, so all drawing stays inside this using
                    // block.
                    chart1.SaveImage(imageStream, ChartImageFormat.Bmp);
                    Bitmap chartImage = new Bitmap(imageStream);
                    var pdfDoc = new PdfDocument();
                    var pdfPage = pdfDoc.AddPage();
                    var gfx = XGraphics.FromPdfPage(pdfPage);

                    XFont ft = new XFont("Verdana", 20, XFontStyleEx.Bold);

                    float imWidth = chartImage.Width;
                    float imHeight = chartImage.Height;

                    var pgWidth = (int)pdfPage.Width.Value;
                    // The image is scaled to the page width, or to the page height when it is
                    // taller than wide. For example, a 704×425 image on a 595-point-wide page
                    // gives a factor of about 1.18 and is drawn at 595×359.
                    var factor = imWidth / pgWidth;
                    if (imWidth < imHeight)
                    {
                        var pgHeight = (int)pdfPage.Height.Value;
                        factor = imHeight / pgHeight;
                    }

                    gfx.DrawImage(chartImage, 0, 0, imWidth / factor, imHeight / factor);

                    var guid = Guid.NewGuid();
                    // A fresh GUID makes each export's file name unique, so earlier captures are
                    // never overwritten.
                    string fileName = Application.UserAppDataPath + "\\statgraphcapture" + guid + ".pdf";
                    pdfDoc.Save(fileName);
                    // The preview form opens the saved file by path.
                    PdfForm frm = new PdfForm(fileName);
                    frm.Show();
                }
            }
            catch
            {
            }
        }
        #region conversion methods to create the model for the graph


        /// <summary>
        /// Returns the Gaussian reference as a fraction for a dB value, computing each distinct dB
        /// value once. SetGraphData multiplies the result by 100 for the percent axis.
        /// </summary>
        private double GetCCDF(double db)
        {
             double amplitude;

             // The cache is static, so every instance of this form shares it, and all access goes
             // through the lock. Keys are exact dB doubles, so a new offset or scale produces new
             // keys rather than cache hits.
             lock (m_GaussianLock)
             {
                 if (GausianRefVals.TryGetValue(db, out amplitude) == false)
                 {
                     // compute by first converting to linear power
                     double power = Math.Pow(10.0, db * 0.1);

                     // This builds the Gaussian reference from the linear power ratio p =
                     // 10^(dB/10) as 0.9286·e^(−0.985·p). For example, 0 dB gives p = 1 and
                     // 0.9286·0.3734 ≈ 0.3468, which plots as 34.68 %. 10 dB gives about 4.9e-5,
                     // which plots as 0.0049 %.
                     amplitude = 0.9286 * Math.Pow(Math.E, -0.985 * power);
                     GausianRefVals.Add(db, amplitude);
                 }
             }
            // Cached and fresh values return the same way, outside the lock.
            return amplitude;
        }
        /// <summary>
        /// Standard normal cumulative distribution.
        /// </summary>
        private static double Phi(double x)
        {
            // constants
            double a1 = 0.254829592;
            double a2 = -0.284496736;
            double a3 = 1.421413741;
            double a4 = -1.453152027;
            double a5 = 1.061405429;
            double p = 0.3275911;

            // Save the sign of x
            int sign = 1;
            if (x < 0)
                sign = -1;
            // This computes the normal CDF as 0.5·(1 + sign·erf(|x|/√2)), with erf from a rational
            // fit. For example, x = 0 gives 0.5.
            x = Math.Abs(x)/Math.Sqrt(2.0);

            // A&S formula 7.1.26
            double t = 1.0/(1.0 + p*x);
            // Worked value: x = 1 gives a scaled x of 0.7071, t ≈ 0.8119 and y ≈ 0.6827, so the
            // result is 0.5 × 1.6827 ≈ 0.8413.
            double y = 1.0 - (((((a5*t + a4)*t) + a3)*t + a2)*t + a1)*t*Math.Exp(-x*x);

            return 0.5*(1.0 + sign*y);
        }
        /// <summary>
        /// Another standard normal cumulative distribution. For example, x = 0 gives e = 1 and n/d
        /// = 220.2069/440.4137 = 0.5, so the result is 0.5.
        /// </summary>
        private double phi(double x)
        {
            double abs_x = Math.Abs(x);
            double value = 0.0;
            // Beyond |x| = 37, the tail is taken as zero, so the result is exactly 0 or 1.
            if (abs_x <= 37.0)
            {
                double e = Math.Exp(-abs_x * abs_x / 2.0);
                // Below |x| ≈ 7.07, the tail comes from a ratio of polynomials evaluated in Horner
                // form. Above it, a continued fraction is used.
                if (abs_x < 7.07106781186547)
                {
                    double n = ((((((0.0352624965998911 * abs_x + 0.700383064443688) * abs_x + 6.37396220353165) * abs_x + 33.912866078383) * abs_x + 112.079291497871) * abs_x + 221.213596169931) * abs_x + 220.206867912376);
                    double d = (((((((0.0883883476483184 * abs_x + 1.75566716318264) * abs_x + 16.064177579207) * abs_x + 86.7807322029461) * abs_x + 296.564248779674) * abs_x + 637.333633378831) * abs_x + 793.826512519948) * abs_x + 440.413735824752);
                    value = e * (n / d);
                }
                else
                {
                    double f = abs_x + 1 / (abs_x + 2 / (abs_x + 3 / (abs_x + 4 / (abs_x + 0.65))));
                    value = e / (2.5066282746310007 * f);
                }
            }
            // For x ≤ 0 this returns the lower-tail probability, and otherwise its complement.
            return x <= 0.0 ? value : (1.0 - value);
        }
        /// <summary>
        /// Static accessor for the shared cache. Assigning it replaces the cache for every form,
        /// and GetCCDF reads through it under the lock.
        /// </summary>
        protected static Dictionary<double, double> GausianRefVals { get { return m_GausianRefVals; } set { m_GausianRefVals = value; } }
        #endregion

        /// <summary>
        /// Runs when the user toggles the checkbox, and whenever code sets it while this handler is
        /// attached. It stores the choice on the meter, and the next SetGraphData adds or removes
        /// the Gaussian series from radCheckBox1.Checked.
        /// </summary>
        private void radCheckBox1_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            m_meter.ShowGaussianReference = radCheckBox1.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On;
        }

        /// <summary>
        /// PDF export from the Export menu. It scales by whichever dimension needs more shrinking,
        /// so the whole image fits the page.
        /// </summary>
        private void radMenuButtonItem2_Click(object sender, EventArgs e)
        {
            try
            {
                using (MemoryStream imageStream = new MemoryStream())
                {
                    chart1.SaveImage(imageStream, ChartImageFormat.Bmp);
                    Bitmap chartImage = new Bitmap(imageStream);
                    var pdfDoc = new PdfDocument();
                    var pdfPage = pdfDoc.AddPage();
                    var gfx = XGraphics.FromPdfPage(pdfPage);

                    XFont ft = new XFont("Verdana", 20, XFontStyleEx.Bold);

                    float imWidth = chartImage.Width;
                    float imHeight = chartImage.Height;

                    var pgWidth = (int)pdfPage.Width.Value;
                    var factor = imWidth / pgWidth;
                    // For example, a 704×425 image on a 595×842 page gives a width factor of 1.18
                    // and a height ratio of 0.50, so the width factor is kept and the image is
                    // drawn at 595×359.
                    if (imHeight / (int)pdfPage.Height.Value > factor)
                    {
                        var pgHeight = (int)pdfPage.Height.Value;
                        factor = imHeight / pgHeight;
                    }

                    gfx.DrawImage(chartImage, 0, 0, imWidth / factor, imHeight / factor);

                    var guid = Guid.NewGuid();
                    // A fresh GUID makes each export's file name unique, so earlier captures are
                    // never overwritten.
                    string fileName = Application.UserAppDataPath + "\\statgraphcapture" + guid + ".pdf";
                    pdfDoc.Save(fileName);
                    PdfForm frm = new PdfForm(fileName);
                    frm.Show();
                    
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// CSV export from the Export menu. It collects the plotted Y values for each visible
        /// trace, adds status rows from the reference channel, and writes the file chosen in a save
        /// dialog.
        /// </summary>
        private void radMenuButtonItem1_Click(object sender, EventArgs e)
        {
            try
            {
                // The writer is tagged with this form's resource name.
                CcdfCsv csvObj = new CcdfCsv(ResourceName);

                List<string> names = new List<string>();
                List<float[]> buffers = new List<float[]>();
                List<float> StepVals = new List<float>();

                // X values come only from the first exported series. Each CSV row therefore lines
                // up with the X grid of that first series.
                bool fillXval = true; // the x values are taken from the first graph only

                // The designer's placeholder "Series1" and every cursor series are left out of the
                // export.
                foreach (System.Windows.Forms.DataVisualization.Charting.Series s1 in this.chart1.Series)
                {
                    if (!(s1.Name.ToLower().Contains("cursor") || s1.Name.ToLower().Contains("series")))
                    {
                        names.Add(s1.Name);
                        // Traces may differ in length. Each buffer keeps its own count while
                        // sharing the first trace's X grid.
                        int len = s1.Points.Count;
                        float[] ff = new float[len];
                        for (int j = 0; j < len; j++)
                        {
                            // Exported values are the charted percents, including any points
                            // pinned to 1e-12 for the log axis.
                            ff[j] = (float)s1.Points[j].YValues[0];
                            if (fillXval)
                                StepVals.Add((float)s1.Points[j].XValue);                          
                        }
                        buffers.Add(ff);
                        fillXval = false;
                    }
                }
                // Names, the shared X grid and the Y buffers are passed in matching order.
                csvObj.RecordData(names.ToArray(), StepVals.ToArray(), buffers.ToArray());
                // These four label/value rows repeat the status bar, read from the reference
                // channel.
                string[][] headerItems = new string[4][];
                VirtualPowerMeter.StatMeasurementArray arr = Meter.FetchStatisticalMeasurementArray(mRefChannel);
                headerItems[0] = new string[2];
                headerItems[1] = new string[2];
                headerItems[2] = new string[2];
                headerItems[3] = new string[2];

                headerItems[0][0] = "Points:";
                // Invariant culture fixes the decimal point as '.' in the file. The on-screen
                // status bar uses the current culture.
                headerItems[0][1] = ((double)arr.SampleCount * 1e-6).ToString("F1", System.Globalization.CultureInfo.InvariantCulture) + " MSa";
                headerItems[1][0] = "Total Time:";
                headerItems[1][1] = new TimeSpan(0, 0, (int)arr.SecondsRun).ToString();
                headerItems[2][0] = "Stat Capturing:";
                headerItems[2][1] = Meter.GetStatmodeCapturing(mRefChannel) ? "On" : "Off";
                headerItems[3][0] = "Gating:";
                headerItems[3][1] = Meter.GetStatmodeGating(mRefChannel) == PwrSnsrStatGatingEnum.PWRSNSR_STAT_GATE_NONE ? "Freerun" : "Markers";
                csvObj.AdditonalHeaderItems = headerItems;
                string str = csvObj.ToString();
                SaveFileDialog saveDailog = new SaveFileDialog();
                saveDailog.Filter = "csv file|*.csv";
                saveDailog.Title = "Save CSV File";
                // If the user cancels the dialog, the built text is discarded and no file is
                // written.
                if (saveDailog.ShowDialog(this) == DialogResult.OK)
                {
                    // An existing file at the chosen path is overwritten.
                    System.IO.File.WriteAllText(saveDailog.FileName, str);
                }
            }
            catch (Exception ex)
            {
                // Any failure while collecting data, building text or writing the file is reported
                // in one error box.
                AppMessageBox.Instance.Show(this, "CSV export failed for the following reason: " + ex.Message, "Error",
                        MessageBoxButtons.OK,
                        Telerik.WinControls.RadMessageIcon.Error);
            }
        }

        /// <summary>
        /// Disposes the designer components, including the timer and tooltip, before the base form.
        /// The base then raises Disposed, which stops the graph thread.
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
        /// Builds the chart area with a 0–50 dBr X axis and a logarithmic Y axis from 0.0001 to 100
        /// %. It also creates a disabled sample Series1 at index 0, the 250 ms timer, the status
        /// strip labels and the Export menu. UpdateGraph replaces the X range at Start.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint1 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 20D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint2 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(10D, 20D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint3 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(20D, 15D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint4 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(30D, 12D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint5 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40D, 0.001D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint6 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(50D, 0.00025D);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CcdfForm));
            this.radPanel1 = new Telerik.WinControls.UI.RadPanel();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.radCheckBox1 = new Telerik.WinControls.UI.RadCheckBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.radStatusStrip2 = new Telerik.WinControls.UI.RadStatusStrip();
            this.StatModeCapLabel = new Telerik.WinControls.UI.RadLabelElement();
            this.commandBarSeparator2 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.GatingLabel = new Telerik.WinControls.UI.RadLabelElement();
            this.commandBarSeparator3 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.TotTimeLabel = new Telerik.WinControls.UI.RadLabelElement();
            this.commandBarSeparator1 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.PointsLabel = new Telerik.WinControls.UI.RadLabelElement();
            this.radDropDownButton1 = new Telerik.WinControls.UI.RadDropDownButton();
            this.radMenuButtonItem1 = new Telerik.WinControls.UI.RadMenuButtonItem();
            this.radMenuButtonItem2 = new Telerik.WinControls.UI.RadMenuButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).BeginInit();
            this.radPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radCheckBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radStatusStrip2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDropDownButton1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radPanel1
            // 
            this.radPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radPanel1.Controls.Add(this.chart1);
            this.radPanel1.Location = new System.Drawing.Point(2, 4);
            this.radPanel1.Name = "radPanel1";
            this.radPanel1.Size = new System.Drawing.Size(704, 422);
            this.radPanel1.TabIndex = 0;
            // 
            // chart1
            // 
            this.chart1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chart1.BackColor = System.Drawing.Color.Gainsboro;
            this.chart1.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.DiagonalLeft;
            this.chart1.BackSecondaryColor = System.Drawing.Color.DarkSlateGray;
            this.chart1.BorderlineColor = System.Drawing.Color.DarkGreen;
            this.chart1.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            this.chart1.BorderSkin.BorderColor = System.Drawing.Color.DarkSeaGreen;
            chartArea1.AlignmentOrientation = System.Windows.Forms.DataVisualization.Charting.AreaAlignmentOrientations.None;
            chartArea1.AlignmentStyle = System.Windows.Forms.DataVisualization.Charting.AreaAlignmentStyles.None;
            chartArea1.AxisX.Interval = 5D;
            chartArea1.AxisX.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea1.AxisX.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisX.IsStartedFromZero = false;
            chartArea1.AxisX.LabelAutoFitStyle = ((System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles)((((((System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.IncreaseFont | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.DecreaseFont) 
            | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.StaggeredLabels) 
            | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.LabelsAngleStep30) 
            | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.LabelsAngleStep45) 
            | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.LabelsAngleStep90) 
            | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.WordWrap));
            chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.LabelStyle.Format = "#0.0#";
            chartArea1.AxisX.LabelStyle.Interval = 25D;
            chartArea1.AxisX.LabelStyle.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisX.LabelStyle.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisX.LineColor = System.Drawing.Color.DarkSeaGreen;
            chartArea1.AxisX.MajorGrid.Interval = 5D;
            chartArea1.AxisX.MajorGrid.IntervalOffset = 0D;
            chartArea1.AxisX.MajorGrid.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisX.MajorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.DarkSeaGreen;
            chartArea1.AxisX.MajorTickMark.Interval = 5D;
            chartArea1.AxisX.MajorTickMark.IntervalOffset = 0D;
            chartArea1.AxisX.MajorTickMark.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisX.MajorTickMark.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisX.Maximum = 50D;
            chartArea1.AxisX.MaximumAutoSize = 100F;
            chartArea1.AxisX.Minimum = 0D;
            chartArea1.AxisX.MinorGrid.Enabled = true;
            chartArea1.AxisX.MinorGrid.Interval = 5D;
            chartArea1.AxisX.MinorGrid.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisX.MinorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisX.MinorGrid.LineColor = System.Drawing.Color.DarkSeaGreen;
            chartArea1.AxisX.MinorTickMark.Enabled = true;
            chartArea1.AxisX.MinorTickMark.Interval = 5D;
            chartArea1.AxisX.MinorTickMark.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisX.MinorTickMark.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisX.ScaleBreakStyle.LineColor = System.Drawing.Color.DarkSeaGreen;
            chartArea1.AxisX.ScrollBar.Size = 18D;
            chartArea1.AxisX.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Horizontal;
            chartArea1.AxisX.Title = "dBr";
            chartArea1.AxisX.TitleFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX2.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.False;
            chartArea1.AxisX2.IsStartedFromZero = false;
            chartArea1.AxisX2.LabelStyle.Format = "#0.0#";
            chartArea1.AxisX2.LineColor = System.Drawing.Color.DarkSeaGreen;
            chartArea1.AxisY.Crossing = double.MinValue;
            chartArea1.AxisY.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.True;
            chartArea1.AxisY.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea1.AxisY.IsLogarithmic = true;
            chartArea1.AxisY.IsMarksNextToAxis = false;
            chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.LabelStyle.Format = "#0.0###";
            chartArea1.AxisY.LabelStyle.TruncatedLabels = true;
            chartArea1.AxisY.LineColor = System.Drawing.Color.DarkSeaGreen;
            chartArea1.AxisY.MajorGrid.Interval = 1D;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.DarkSeaGreen;
            chartArea1.AxisY.Maximum = 100D;
            chartArea1.AxisY.MaximumAutoSize = 100F;
            chartArea1.AxisY.Minimum = 0.0001D;
            chartArea1.AxisY.MinorGrid.Enabled = true;
            chartArea1.AxisY.MinorGrid.Interval = 1D;
            chartArea1.AxisY.MinorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisY.MinorGrid.LineColor = System.Drawing.Color.DarkSeaGreen;
            chartArea1.AxisY.MinorTickMark.LineColor = System.Drawing.Color.DarkSeaGreen;
            chartArea1.AxisY.MinorTickMark.TickMarkStyle = System.Windows.Forms.DataVisualization.Charting.TickMarkStyle.InsideArea;
            chartArea1.AxisY.ScaleBreakStyle.BreakLineStyle = System.Windows.Forms.DataVisualization.Charting.BreakLineStyle.Straight;
            chartArea1.AxisY.ScaleBreakStyle.LineColor = System.Drawing.Color.DarkSeaGreen;
            chartArea1.AxisY.ScrollBar.Size = 18D;
            chartArea1.AxisY.Title = "%";
            chartArea1.AxisY2.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.False;
            chartArea1.BackColor = System.Drawing.Color.Black;
            chartArea1.BorderColor = System.Drawing.Color.DarkSeaGreen;
            chartArea1.CursorX.Interval = 0.1D;
            chartArea1.CursorX.IsUserSelectionEnabled = true;
            chartArea1.CursorX.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.DashDotDot;
            chartArea1.CursorX.LineWidth = 2;
            chartArea1.CursorY.Interval = 0.1D;
            chartArea1.CursorY.IsUserSelectionEnabled = true;
            chartArea1.CursorY.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.CursorY.LineWidth = 2;
            chartArea1.InnerPlotPosition.Auto = false;
            chartArea1.InnerPlotPosition.Height = 85F;
            chartArea1.InnerPlotPosition.Width = 85F;
            chartArea1.InnerPlotPosition.X = 10F;
            chartArea1.IsSameFontSizeForAllAxes = true;
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            legend1.BackColor = System.Drawing.Color.Transparent;
            legend1.DockedToChartArea = "ChartArea1";
            legend1.ForeColor = System.Drawing.Color.White;
            legend1.LegendStyle = System.Windows.Forms.DataVisualization.Charting.LegendStyle.Column;
            legend1.Name = "Legend1";
            legend1.TableStyle = System.Windows.Forms.DataVisualization.Charting.LegendTableStyle.Tall;
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(0, -3);
            this.chart1.Name = "chart1";
            this.chart1.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
            series1.BorderWidth = 3;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Enabled = false;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            dataPoint1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            dataPoint2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            dataPoint3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            dataPoint4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            dataPoint4.IsEmpty = true;
            dataPoint5.IsEmpty = true;
            dataPoint6.IsEmpty = true;
            series1.Points.Add(dataPoint1);
            series1.Points.Add(dataPoint2);
            series1.Points.Add(dataPoint3);
            series1.Points.Add(dataPoint4);
            series1.Points.Add(dataPoint5);
            series1.Points.Add(dataPoint6);
            this.chart1.Series.Add(series1);
            this.chart1.Size = new System.Drawing.Size(704, 425);
            this.chart1.SuppressExceptions = true;
            this.chart1.TabIndex = 1;
            // 
            // radCheckBox1
            // 
            this.radCheckBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radCheckBox1.Location = new System.Drawing.Point(100, 433);
            this.radCheckBox1.Name = "radCheckBox1";
            this.radCheckBox1.Size = new System.Drawing.Size(114, 18);
            this.radCheckBox1.TabIndex = 34;
            this.radCheckBox1.Text = "Show Gaussian Ref";
            this.radCheckBox1.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radCheckBox1_ToggleStateChanged);
            // 
            // timer1
            // 
            this.timer1.Interval = 250;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // radStatusStrip2
            // 
            this.radStatusStrip2.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.StatModeCapLabel,
            this.commandBarSeparator2,
            this.GatingLabel,
            this.commandBarSeparator3,
            this.TotTimeLabel,
            this.commandBarSeparator1,
            this.PointsLabel});
            this.radStatusStrip2.Location = new System.Drawing.Point(0, 468);
            this.radStatusStrip2.Name = "radStatusStrip2";
            this.radStatusStrip2.Size = new System.Drawing.Size(710, 26);
            this.radStatusStrip2.TabIndex = 35;
            this.radStatusStrip2.Text = "radStatusStrip2";
            // 
            // StatModeCapLabel
            // 
            this.StatModeCapLabel.AccessibleDescription = "Stat Capturing:                     ";
            this.StatModeCapLabel.AccessibleName = "Stat Capturing:                        ";
            this.StatModeCapLabel.Name = "StatModeCapLabel";
            this.radStatusStrip2.SetSpring(this.StatModeCapLabel, false);
            this.StatModeCapLabel.Text = "Stat Capturing:                 ";
            this.StatModeCapLabel.TextWrap = true;
            // 
            // commandBarSeparator2
            // 
            this.commandBarSeparator2.AccessibleDescription = "commandBarSeparator2";
            this.commandBarSeparator2.AccessibleName = "commandBarSeparator2";
            this.commandBarSeparator2.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarSeparator2.Name = "commandBarSeparator2";
            this.radStatusStrip2.SetSpring(this.commandBarSeparator2, false);
            this.commandBarSeparator2.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarSeparator2.VisibleInOverflowMenu = false;
            // 
            // GatingLabel
            // 
            this.GatingLabel.Name = "GatingLabel";
            this.radStatusStrip2.SetSpring(this.GatingLabel, false);
            this.GatingLabel.Text = "Gating:                    ";
            this.GatingLabel.TextWrap = true;
            // 
            // commandBarSeparator3
            // 
            this.commandBarSeparator3.AccessibleDescription = "commandBarSeparator3";
            this.commandBarSeparator3.AccessibleName = "commandBarSeparator3";
            this.commandBarSeparator3.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarSeparator3.Name = "commandBarSeparator3";
            this.radStatusStrip2.SetSpring(this.commandBarSeparator3, false);
            this.commandBarSeparator3.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarSeparator3.VisibleInOverflowMenu = false;
            // 
            // TotTimeLabel
            // 
            this.TotTimeLabel.Name = "TotTimeLabel";
            this.radStatusStrip2.SetSpring(this.TotTimeLabel, false);
            this.TotTimeLabel.Text = "Total Time:                    ";
            this.TotTimeLabel.TextWrap = true;
            // 
            // commandBarSeparator1
            // 
            this.commandBarSeparator1.AccessibleDescription = "commandBarSeparator1";
            this.commandBarSeparator1.AccessibleName = "commandBarSeparator1";
            this.commandBarSeparator1.Name = "commandBarSeparator1";
            this.radStatusStrip2.SetSpring(this.commandBarSeparator1, false);
            this.commandBarSeparator1.VisibleInOverflowMenu = false;
            // 
            // PointsLabel
            // 
            this.PointsLabel.Name = "PointsLabel";
            this.radStatusStrip2.SetSpring(this.PointsLabel, false);
            this.PointsLabel.Text = "Points:";
            this.PointsLabel.TextWrap = true;
            // 
            // radDropDownButton1
            // 
            this.radDropDownButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radDropDownButton1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuButtonItem2,
            this.radMenuButtonItem1});
            this.radDropDownButton1.Location = new System.Drawing.Point(2, 433);
            this.radDropDownButton1.Name = "radDropDownButton1";
            this.radDropDownButton1.Size = new System.Drawing.Size(80, 24);
            this.radDropDownButton1.TabIndex = 38;
            this.radDropDownButton1.Text = "Export";
            // 
            // radMenuButtonItem1
            // 
            this.radMenuButtonItem1.Image = global::CommonControls.Properties.Resources.System_Save_icon;
            this.radMenuButtonItem1.KeyTip = "EXPORT CSV FILE.";
            this.radMenuButtonItem1.Name = "radMenuButtonItem1";
            this.radMenuButtonItem1.Text = "CSV...";
            this.radMenuButtonItem1.Click += new System.EventHandler(this.radMenuButtonItem1_Click);
            // 
            // radMenuButtonItem2
            // 
            this.radMenuButtonItem2.Image = global::CommonControls.Properties.Resources.ExportToPic;
            this.radMenuButtonItem2.KeyTip = "EXPORT PICTURE OF GRAPH TO PDF.";
            this.radMenuButtonItem2.Name = "radMenuButtonItem2";
            this.radMenuButtonItem2.Text = "PDF...";
            this.radMenuButtonItem2.Click += new System.EventHandler(this.radMenuButtonItem2_Click);
            // 
            // CcdfForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(710, 494);
            this.Controls.Add(this.radDropDownButton1);
            this.Controls.Add(this.radStatusStrip2);
            this.Controls.Add(this.radCheckBox1);
            this.Controls.Add(this.radPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CcdfForm";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "CCDF Graph";
            this.ThemeName = "ControlDefault";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CcdfForm_FormClosing);
            this.Load += new System.EventHandler(this.CcdfForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).EndInit();
            this.radPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radCheckBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radStatusStrip2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDropDownButton1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Holds the timer and tooltip so that Dispose(bool) releases them together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.UI.RadPanel radPanel1;
        /// <summary>
        /// 250 ms interval. Its ticks only signal the graph thread.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolTip toolTip1;
        private Telerik.WinControls.UI.RadCheckBox radCheckBox1;
        /// <summary>
        /// Series are keyed by name: channel names, Memory1, Memory2, Gaussian and each of those
        /// with "Cursor" appended.
        /// </summary>
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private Telerik.WinControls.UI.RadStatusStrip radStatusStrip2;
        private Telerik.WinControls.UI.RadLabelElement StatModeCapLabel;
        private Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator2;
        private Telerik.WinControls.UI.RadLabelElement GatingLabel;
        private Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator3;
        private Telerik.WinControls.UI.RadLabelElement TotTimeLabel;
        private Telerik.WinControls.UI.RadLabelElement PointsLabel;
        private Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator1;
        private Telerik.WinControls.UI.RadDropDownButton radDropDownButton1;
        private Telerik.WinControls.UI.RadMenuButtonItem radMenuButtonItem1;
        private Telerik.WinControls.UI.RadMenuButtonItem radMenuButtonItem2;
    }
}
