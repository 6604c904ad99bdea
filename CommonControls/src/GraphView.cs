/*
 * Shows live power-meter traces and lets the user zoom, pan and drag markers, reference lines and
 * the trigger point, sending each change to the meter. The graph is drawn either through a
 * Direct3D9 device bound to dxPanelContainer1 or by a software graph on radPanel1. Start builds
 * the graph and channel list, then starts a measurement thread that fetches waveforms into
 * m_channelInfo and a drawing thread that renders them at the configured refresh interval;
 * RenderAllGraphs can also render every registered form whose graph is a PulseGraph. Rendering and
 * device rebuilds are serialised by m_VidReadyMutex, while m_measMutex and m_drawMutex let meter
 * property-change handling pause fetching and trigger/refline polling. Meter property changes are
 * routed by name to refresh labels, channels and persistence, and user view changes are
 * snapshotted on undo/redo stacks that replay them to the meter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;

using Telerik.WinControls;
using Telerik.WinControls.RichTextBoxUI;

using Shape = System.Windows.Forms.DataVisualization.Charting.Chart;

using CommonControls.Graphics;
using PowerMeterManagement;
using System.ComponentModel;
using PdfSharp.Pdf;
using SharpDX.Direct3D9;
using System.Media;
using SharpDX.Mathematics.Interop;
using System.Reflection;
using System.Security.Policy;
using System.Drawing.Drawing2D;
using PdfSharp.Drawing;

namespace CommonControls
{
	internal partial class GraphView : Telerik.WinControls.UI.RadForm
	{
		/// <summary>
		/// Holds a window handle, message id, two message parameters, a time stamp and a point, in
		/// the same field order as the Win32 MSG structure.
		/// </summary>
		public struct Message
		{
			public IntPtr hWnd;
			public UInt32 msg;
			public IntPtr wParam;
			public IntPtr lParam;
			public UInt32 time;
			public Point p;
		}

        /// <summary>
        /// Stays null if the lookup in the constructor throws; GetTraces, MeasLoop, DrawLoop and
        /// RenderGraph test for null before using it, but most UI handlers rely on their own catch
        /// blocks instead.
        /// </summary>
        private PowerMeterManagement.VirtualPowerMeter m_meter { get; set; }
		private Device device;
		private PresentParameters presentParams;
		private Thread m_MeasThread;
        private Thread m_DrawingThread;
        /// <summary>
        /// Started in Start; each 200 ms tick only raises m_timeToCheckTrig, and the measurement
        /// thread does the meter reads in CheckTrigAndReflines.
        /// </summary>
        private System.Windows.Forms.Timer m_TrigUpdateTimer;
        /// <summary>
        /// Set by UI-thread timers and cleared by the measurement thread, so the flags are volatile
        /// rather than locked.
        /// </summary>
        private volatile bool m_timeToCheckTrig;
        private volatile bool m_timeToCheckReflines;
        /// <summary>
        /// Cache of the meter's channel names; any code that changes the channel set sets it to
        /// null so the next ChannelNames read asks the meter again.
        /// </summary>
        private string[] m_ChannelNames;
        /// <summary>
        /// Built once on the first meter property change and reused for every later one.
        /// </summary>
        private Action<string> m_PropertyChangedAction;
        /// <summary>
        /// Raised when a render fails or the panel changes size or parent; InitDevIfNeeded clears
        /// it only when InitializeGraphics reports success.
        /// </summary>
        private volatile bool m_InitNeeded = false;
        IPulseGraph m_pulseGraph;
        private bool loaded = false;
        public string ResourceName { get; set; }
        /// <summary>
        /// The control passed to the graph's Render: the form itself for hardware drawing, or
        /// radPanel1 for software drawing.
        /// </summary>
        private System.Windows.Forms.Control controlToRender;
        private volatile bool closing = false;
        /// <summary>
        /// Last mouse position while the trigger pointer is dragged; each MouseMove measures its
        /// horizontal step from m_trigX and then overwrites both values.
        /// </summary>
        private volatile int m_trigX;
        private volatile int m_trigY;
        private volatile bool m_Panning = false;
        /// <summary>
        /// Last mouse position while panning; PanGraph turns the difference from the new point into
        /// a step and then stores the new point, so each move applies only its own increment.
        /// </summary>
        private volatile int m_panPointX;
        private volatile int m_panPointY;
        /// <summary>
        /// One entry per meter channel, in the order of ChannelNames; GetTraces matches meter
        /// channel i to entry i, so the two orders must stay aligned.
        /// </summary>
        private volatile List<PulseGraph.ChannelInfo> m_channelInfo = new List<PulseGraph.ChannelInfo>();
        /// <summary>
        /// Each entry is a full copy of every channel's settings taken just before a view change;
        /// PutCommandOnStack, UndoCommand and RedoCommand move snapshots between the two stacks.
        /// </summary>
        private Stack<List<PulseGraph.ChannelInfo>> m_CommandUndoStack = new Stack<List<PulseGraph.ChannelInfo>>();
        private Stack<List<PulseGraph.ChannelInfo>> m_CommandRedoStack = new Stack<List<PulseGraph.ChannelInfo>>();
        /// <summary>
        /// ToArray returns a new array each call, so callers can enumerate it while m_channelInfo
        /// changes, though the elements are the same ChannelInfo objects.
        /// </summary>
        internal PulseGraph.ChannelInfo[] ChannelInfo { get { return m_channelInfo.ToArray(); } }
        /// <summary>
        /// Released when a USB removal event names this form's resource and waited on when a
        /// matching plug-in event arrives.
        /// </summary>
        private Mutex m_MeterAccess = new System.Threading.Mutex();
        /// <summary>
        /// Property names matching this pattern make the handler re-read every channel through
        /// UpdateChannels.
        /// </summary>
        private readonly Regex m_regex1 = new Regex("reset|units|deletemem|averaging|bandwidth|frequency|verticalcent|verticalscale|channelonoff|open|loadmem", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        /// <summary>
        /// Property names matching this pattern make the handler rebuild the time-axis labels and
        /// marker pixel positions; "reset" matches both patterns.
        /// </summary>
        private readonly Regex m_regex2 = new Regex("marker|timebase|vernier|delay|reset", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private readonly AutoResetEvent m_TraceSignal = new AutoResetEvent(true);
        private ManualResetEvent m_TimeToGrabTrace = new ManualResetEvent(false);
        private volatile bool ShouldMeasure = true;
        /// <summary>
        /// Forms that finished Start; RenderAllGraphs iterates a snapshot of this list and Stop
        /// removes the form.
        /// </summary>
        private static List<GraphView> s_Forms = new List<GraphView>();
        /// <summary>
        /// Starts true, so DrawLoop draws nothing until resizeTimer_Tick clears it after the first
        /// quiet resize interval; every size change sets it again.
        /// </summary>
        private volatile bool m_isResizing = true;
        private readonly object meterLock = new object { };
        /// <summary>
        /// Taken by CheckTrigAndReflines on the measurement thread and by the
        /// replacechannel/open/deletemem handlers, so those handlers wait for an in-progress
        /// trigger or refline poll.
        /// </summary>
        private Mutex m_drawMutex = new Mutex();
        /// <summary>
        /// Held by MeasLoop around each fetch; property-change handlers take it to stop fetching
        /// while the channel set is replaced.
        /// </summary>
        private Mutex m_measMutex = new Mutex();
        private DateTime m_stamp = DateTime.Now;
        private Stopwatch m_StopWatch = new Stopwatch();
        /// <summary>
        /// Whoever holds this mutex owns the Direct3D device and back buffer: rendering, device
        /// rebuilding, PDF capture and disposal all wait for it, and every successful wait must be
        /// paired with a ReleaseMutex.
        /// </summary>
        private volatile Mutex m_VidReadyMutex = new Mutex();
        /// <summary>
        /// Time of the previous RenderGraph call, used to skip renders that come sooner than the
        /// refresh interval.
        /// </summary>
        private DateTime m_lastRender = DateTime.Now;
        private List<Double> m_intervals = new List<double>();
        /// <summary>
        /// Builds the controls, subscribes to settings and USB events, looks up the meter by
        /// resource name and creates the two worker threads without starting them; Start must be
        /// called to begin measuring and drawing. channelInfo, when given, seeds m_channelInfo
        /// before the first colour pass.
        /// </summary>
        internal GraphView(string resourceName, PulseGraph.ChannelInfo[] channelInfo = null)
        {
            ResourceName = resourceName;
            this.InitializeComponent();

            var dummy = Settings.Default;
            Settings.Default.PropertyChanged += Default_PropertyChanged;
            this.Disposed += new EventHandler(GraphView_Disposed);

            // These present parameters are replaced in InitializeGraphicsImpl before any device is
            // created.
            presentParams = new PresentParameters();
            presentParams.BackBufferCount = 1;
            presentParams.Windowed = true;
            presentParams.SwapEffect = SwapEffect.Discard;
            presentParams.PresentationInterval = PresentInterval.Default;

            ResourceName = resourceName;

            if (channelInfo != null)
                m_channelInfo.AddRange(channelInfo);

            // A failed lookup leaves m_meter null and the form still opens.
            try
            {
                m_meter = VirtualPowerMeter.GetByResourceName(ResourceName);
            }
            catch
            {

            }

            this.Text = this.Text + ScenarioWindow.GetTitleBarText(m_meter);
            // Index 0 is the "Horiz & Vert" item, so a left drag draws a selection box by default.
            this.radDropDownList1.SelectedIndex = 0;

            // This timer is only started in Start, after the graph and channels exist.
            m_TrigUpdateTimer = new System.Windows.Forms.Timer();
            m_TrigUpdateTimer.Tick += new EventHandler(m_TrigUpdateTimer_Tick);
            m_TrigUpdateTimer.Interval = 200;

            // Lets GraphView_KeyDown see Escape, Ctrl+Z and Ctrl+Y before focused child controls
            // do.
            this.KeyPreview = true;

            // Both threads are background threads so they cannot keep the process alive; their
            // loops end when closing becomes true.
            m_DrawingThread = new Thread(DrawLoop) { Name = "DrawingThread" };
            m_DrawingThread.IsBackground = true;
            m_MeasThread = new Thread(MeasLoop) { Name = "MeasThread" };
            m_MeasThread.IsBackground = true;

            this.radDropDownList1.MouseWheel += new MouseEventHandler(radDropDownList1_MouseWheel);
            // Unsubscribed again in GraphView_FormClosing because the event source is static.
            ResourcesForm.USBPlugEvent += new EventHandler<USBPlugEventArgs>(ResourcesForm_USBPlugEvent);
            // Applies the stored colours and display options once, before any setting actually
            // changes.
            this.Default_PropertyChanged(this, new PropertyChangedEventArgs("init"));
            this.Centerlabel.Location = new Point(this.Width / 2 - this.Centerlabel.Width / 2, Centerlabel.Location.Y);

            radMenuItem3.Click += new EventHandler(radMenuItem3_Click);
            radMenuItem4.Click += new EventHandler(radMenuItem4_Click);
        }

        /// <summary>
        /// Export-to-picture menu item: builds a PDF of the panel and reports any exception in a
        /// message box instead of letting it escape the click.
        /// </summary>
        void radMenuItem3_Click(object sender, EventArgs e)
        {
            try
            {
                this.ExportPDF();
            }
            catch (Exception ex)
            {
                AppMessageBox.Instance.Show(this, "Export PDF failed the following reason: " + ex.Message,
                    "Error", MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
            }
        }

        /// <summary>
        /// Records the current trace data for this resource as CSV text and writes it to the file
        /// the user picks; cancelling the dialog writes nothing.
        /// </summary>
        void radMenuItem4_Click(object sender, EventArgs e)
        {
            try
            {
                TraceCSV csv = new TraceCSV(this.ResourceName);
                csv.RecordData();
                string data = csv.ToString();

                SaveFileDialog fd = new SaveFileDialog() { Filter = "csv file|*.csv", Title = "Save CSV File" };
                if (fd.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    File.WriteAllText(fd.FileName, data);
                }
            }
            catch (Exception ex)
            {
                AppMessageBox.Instance.Show(this, "CSV export failed for the following reason: " + ex.Message,
                    "Error", MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
            }

        }

        /// <summary>
        /// Matches resources case-insensitively by substring, so one event can match this form more
        /// than once. Removal events release m_MeterAccess, with a release that is not owned
        /// swallowed; other events wait on it.
        /// </summary>
        private void ResourcesForm_USBPlugEvent(object sender, USBPlugEventArgs e)
        {
            foreach (string resource in e.Resources)
            {
                if (this.ResourceName.ToLower().Contains(resource.ToLower()))
                {
                    if (e.EventType == USBPlugEventArgs.UsbEventType.Removed || e.EventType == USBPlugEventArgs.UsbEventType.Both)
                    {
                        try
                        {
                            this.m_MeterAccess.ReleaseMutex();
                        }
                        catch
                        {
                        }
                    }
                    else
                        this.m_MeterAccess.WaitOne();
                }
            }
        }

        /// <summary>
        /// Wheel down (negative delta) moves to the next cursor mode and wheel up to the previous
        /// one, stopping at the first and last items instead of wrapping.
        /// </summary>
        private void radDropDownList1_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta < 0)
            {
                if (this.radDropDownList1.Items.Count > this.radDropDownList1.SelectedIndex + 1)
                    this.radDropDownList1.SelectedIndex += 1;
            }
            if (e.Delta > 0)
            {
                if (0 < this.radDropDownList1.SelectedIndex)
                    this.radDropDownList1.SelectedIndex -= 1;
            }
        }

        /// <summary>
        /// Only sets the flag; the meter is read on the measurement thread.
        /// </summary>
        void m_TrigUpdateTimer_Tick(object sender, EventArgs e)
        {
            this.m_timeToCheckTrig = true;
        }

        /// <summary>
        /// Call just before a view change: it snapshots copies of all channels onto the undo stack
        /// and empties the redo stack, so a new change ends any redo history.
        /// </summary>
        private void PutCommandOnStack()
        {
            m_CommandRedoStack.Clear();

            List<PulseGraph.ChannelInfo> chans = new List<PulseGraph.ChannelInfo>();
            foreach (PulseGraph.ChannelInfo info in m_channelInfo)
            {
                chans.Add(info.Copy());
            }
            m_CommandUndoStack.Push(chans);

            this.UndoButton.Enabled = m_CommandUndoStack.Count() > 0;
            this.RedoButton.Enabled = m_CommandRedoStack.Count() > 0;
        }

        /// <summary>
        /// Mirrors UndoCommand: the current state goes onto the undo stack and the newest redo
        /// snapshot is sent to the meter. An empty stack only plays the asterisk sound.
        /// </summary>
        private void RedoCommand()
        {
            if (m_CommandRedoStack.Count == 0)
            {
                SystemSounds.Asterisk.Play();
                return;
            }

            List<PulseGraph.ChannelInfo> chans = new List<PulseGraph.ChannelInfo>();
            foreach (PulseGraph.ChannelInfo info in m_channelInfo)
            {
                chans.Add(info.Copy());
            }
            m_CommandUndoStack.Push(chans);

            // Vertical centre and scale are per channel; vernier, timebase and delay are
            // meter-wide, so they are set from each non-memory channel in turn and the last one
            // wins. m_channelInfo itself is refreshed later by the meter's property-change
            // notifications.
            foreach (PulseGraph.ChannelInfo info in m_CommandRedoStack.Pop())
            {
                m_meter.SetVerticalCenter(info.Name, info.VerticalCenter);
                m_meter.SetVerticalScale(info.Name, info.VerticalScale);

                if (!info.Name.ToUpper().Contains("MEM"))
                {
                    m_meter.Vernier = info.Vernier;
                    m_meter.Timebase = info.TimeBase;
                    m_meter.Delay = info.TrigDelay;
                }
            }

            this.UndoButton.Enabled = m_CommandUndoStack.Count() > 0;
            this.RedoButton.Enabled = m_CommandRedoStack.Count() > 0;
        }

        /// <summary>
        /// Saves the current state for redo and then restores the newest undo snapshot to the
        /// meter; an empty stack only plays the asterisk sound. Autoset calls this on failure to
        /// drop the snapshot its caller pushed.
        /// </summary>
        private void UndoCommand()
        {
            if (m_CommandUndoStack.Count == 0)
            {
                SystemSounds.Asterisk.Play();
                return;
            }

            List<PulseGraph.ChannelInfo> chans = new List<PulseGraph.ChannelInfo>();
            foreach (PulseGraph.ChannelInfo info in m_channelInfo)
            {
                chans.Add(info.Copy());
            }
            m_CommandRedoStack.Push(chans);

            foreach (PulseGraph.ChannelInfo info in m_CommandUndoStack.Pop())
            {
                m_meter.SetVerticalCenter(info.Name, info.VerticalCenter);
                m_meter.SetVerticalScale(info.Name, info.VerticalScale);

                if (!info.Name.ToUpper().Contains("MEM"))
                {
                    m_meter.Vernier = info.Vernier;
                    m_meter.Timebase = info.TimeBase;
                    m_meter.Delay = info.TrigDelay;
                }
            }

            this.UndoButton.Enabled = m_CommandUndoStack.Count() > 0;
            this.RedoButton.Enabled = m_CommandRedoStack.Count() > 0;
        }

        /// <summary>
        /// Copies settings onto every channel entry and the labels. It reads no values from its
        /// arguments, so the constructor and property handlers call it with any event name.
        /// </summary>
        private void Default_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var settings = Settings.Default;
            if (m_pulseGraph != null)
            {
                m_pulseGraph.PersistenceOn = settings.PersistenceOn;
            }

            for (int i = 0; i < m_channelInfo.Count; i++)
            {
                string channel = m_channelInfo[i].Name;

                // Builds the settings key from the channel name: "MEM1" gives "MEM1Color" and
                // "CH2" gives "Channel2Color". A name with no matching setting makes the indexer
                // throw.
                string property = "";
                if (channel.ToLower().Contains("mem"))
                {
                    property = channel.ToUpper() + "Color";
                }
                else
                {
                    property = "Channel" + channel.ToLower().Replace("ch", "") + "Color";
                }

                Color color = (Color)Settings.Default[property];

                m_channelInfo[i].AvgColor = color;
                m_channelInfo[i].MaxColor = ControlPaint.LightLight(color);
                m_channelInfo[i].MinColor = ControlPaint.Light(color);
                m_channelInfo[i].ShowAvg = settings.ShowAvg;
                m_channelInfo[i].ShowMax = settings.ShowMax;
                m_channelInfo[i].ShowMin = settings.ShowMin;
                m_channelInfo[i].IsEnvelopeOn = settings.Envelope;
                m_channelInfo[i].PersistenceOn = settings.PersistenceOn;

            }

            this.radPanel2.BackColor = settings.BackColor;

            this.LeftLabel.ForeColor = settings.XLabelColor;
            this.RightLabel.ForeColor = settings.XLabelColor;
            this.Centerlabel.ForeColor = settings.XLabelColor;

            this.LeftLabel.BackColor = settings.BackColor;
            this.RightLabel.BackColor = settings.BackColor;
            this.Centerlabel.BackColor = settings.BackColor;

            Color clrBrightness = Settings.Default.BackColor;
            Color clrBrightnessColor = Color.White;

            // A background whose R+G+B exceeds 450 gets black status text, otherwise white; white
            // (765) gives black, dark grey (64,64,64 = 192) gives white.
            if (clrBrightness.R + clrBrightness.B + clrBrightness.G > 450)
            {
                clrBrightnessColor = Color.Black;
            }
            label1.ForeColor = clrBrightnessColor;
        }

        /// <summary>
        /// Reads the names from the meter only when the cache is empty; a failed read is swallowed
        /// and returns null, and the next access tries again.
        /// </summary>
        string[] ChannelNames
        {
            get
            {
                if (m_ChannelNames == null)
                {
                    try
                    {
                        m_ChannelNames = m_meter.GetChannelNames();
                    }
                    catch
                    { 
                    }
                }

                return m_ChannelNames;
            }
        }

        /// <summary>
        /// Kept as a separate method so the open/deletemem handler can rebuild channels through a
        /// single call.
        /// </summary>
        private void CreateChannelInfo()
        {
            this.CreateChannels();
        }

        /// <summary>
        /// Every meter property change is lowercased and run through one action whose independent
        /// tests can each fire for the same name. "reset", for example, matches both patterns,
        /// refreshing channels and labels and then clearing the undo history.
        /// </summary>
        void m_meter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The action is created once; each run receives the lowercased property name, while e
            // is captured from the first call.
            if (this.m_PropertyChangedAction == null)
                m_PropertyChangedAction = property =>
                    {
                        try
                        {
                            // A single sweep sets the graph's flag and renders at once instead of
                            // waiting for the drawing thread.
                            if (property.Contains("singlesweep"))
                            {
                                if (this.m_pulseGraph != null)
                                {
                                    this.m_pulseGraph.SingleSweepCalled = true;
                                    RenderGraph();
                                }
                            }

                            // The external source maps to CH1; channel sources become "CH" plus
                            // the digit, so TriggerSourceChannel3 gives "CH3".
                            if (property.Contains("triggersource"))
                            {
                                var src = m_meter.TriggerSource;
                                string selChan = "CH1";
                                if (src == PwrSnsrTriggerSourceEnum.TriggerSourceExternal)
                                    selChan = "CH1";
                                else
                                    selChan = src.ToString().Replace("TriggerSourceChannel", "CH");

                                // Moves the trigger channel to the top Z order (the channel count)
                                // and moves whichever channel held that value down to its own
                                // index minus one. With four channels and CH3 selected, CH3 gets 4
                                // and a previous holder at index 0 gets -1.
                                int lastVal = this.ChannelNames.Count();
                                foreach (var chan in this.ChannelInfo)
                                {
                                    if (chan.Name == selChan)
                                    {
                                        chan.ZOrder = lastVal;
                                    }
                                    else
                                    {
                                        if (chan.ZOrder == lastVal)
                                            chan.ZOrder = Array.FindIndex(this.ChannelInfo, w => w == chan) - 1;
                                    }
                                }
                            }

                            // Creating or loading a memory channel changes the channel set, so the
                            // lists are rebuilt, coloured and filled from the meter in that order.
                            if (property.Contains("createmem") || property.Contains("loadmem"))
                            {
                                this.InvokeIfRequired(() =>
                                    {
                                        this.CreateChannels();
                                        // The e passed here is the one captured when the action
                                        // was built; Default_PropertyChanged does not read it.
                                        this.Default_PropertyChanged(this, e);
                                        this.UpdateChannels();
                                    });
                            }

                            // Both worker mutexes are held so no fetch or poll runs while
                            // persistence is cleared; measuring stays off until an open event sets
                            // ShouldMeasure again.
                            if (property.Contains("replacechannel"))
                            {
                                this.m_drawMutex.WaitOne();
                                this.m_measMutex.WaitOne();

                                try
                                {
                                    this.ShouldMeasure = false;
                                    this.m_pulseGraph.ClearPersistance();
                                }
                                finally
                                {
                                    this.m_drawMutex.ReleaseMutex();
                                    this.m_measMutex.ReleaseMutex();
                                }
                            }

                            // A newly opened or changed resource may have a different name and
                            // channel set, so the title and channel info are rebuilt while both
                            // workers are paused, and measuring then resumes.
                            if (property.Contains("open") || property.Contains("deletemem"))
                            {
                                this.m_drawMutex.WaitOne();
                                this.m_measMutex.WaitOne();

                                try
                                {
                                    this.ResourceName = this.m_meter.ResourceName;
                                    this.Text = "Trace View" + ScenarioWindow.GetTitleBarText(this.m_meter);

                                    this.InvokeIfRequired(() =>
                                        {
                                            this.CreateChannelInfo();
                                        });

                                    this.ShouldMeasure = true;
                                }
                                catch
                                {
                                }

                                this.m_drawMutex.ReleaseMutex();
                                this.m_measMutex.ReleaseMutex();
                            }

                            // Channel settings are re-read on the UI thread because UpdateChannels
                            // is also used by UI handlers.
                            if (this.m_regex1.IsMatch(property))
                            {
                                this.InvokeIfRequired((Action)(() =>
                                    {
                                        this.UpdateChannels();
                                    }));
                            }

                            // Any change to vertical placement, units, channel visibility or a
                            // clear makes previously persisted traces stale, so they are
                            // discarded.
                            if (property.Contains("verticalcenter") || property.Contains("verticalscale") || property.Contains("channelonoff"))
                            {
                                this.m_pulseGraph.ClearPersistance();
                            }

                            if (property.Contains("clear") || property.Contains("channelunits"))
                            {
                                this.m_pulseGraph.ClearPersistance();
                            }

                            // Recomputes the time-axis labels from timebase, vernier and delay,
                            // repositions markers from their meter time, refreshes channels and,
                            // unless only a marker moved, clears persistence.
                            if (this.m_regex2.IsMatch(property))
                            {
                                this.InvokeIfRequired(() =>
                                    {
                                        Settings settings = Settings.Default;
                                        float t = this.m_meter.Timebase;

                                        double logTimebase = System.Math.Log10((double)t);
                                        int em = 0;

                                        // The exponent for the labels is the floor of log10 of the
                                        // timebase rounded to two places: 1e-3 gives -3 and 2e-4
                                        // (log -3.699, rounded -3.70) gives -4. Positive exponents
                                        // are clamped to 0.
                                        em = (int)System.Math.Floor(System.Math.Round(System.Math.Log10((double)t), 2));
                                        if (em > 0)
                                            em = 0;
                                        float hoffset = this.m_meter.Vernier;
                                        float delay = this.m_meter.Delay;

                                        this.Centerlabel.Text = PowerMeterManagement.Utilities.ToEngineeringNotation((double)t, "#0", em) + "s/Div";
                                        this.Centerlabel.ForeColor = settings.XLabelColor;

                                        // The left edge is vernier divisions before the delay and
                                        // the right edge ten divisions later: timebase 1 ms,
                                        // vernier 5, delay 0 gives -5 ms and +5 ms.
                                        float left = -t * hoffset + delay;
                                        float right = t * 10 + left;
                                        this.LeftLabel.Text = PowerMeterManagement.Utilities.ToEngineeringNotation((double)left, "#0.0##", em) + "s";
                                        this.LeftLabel.ForeColor = settings.XLabelColor;
                                        this.RightLabel.Text = PowerMeterManagement.Utilities.ToEngineeringNotation((double)right, "#0.0##", em) + "s";
                                        this.RightLabel.ForeColor = settings.XLabelColor;

                                        // Marker pixels are skipped while resizing because
                                        // GetPixPos uses panel widths that are still changing;
                                        // resizeTimer_Tick raises "reset" to place them once the
                                        // size settles.
                                        if (!this.m_isResizing)
                                        {
                                            this.m_pulseGraph.Marker1Position = GetPixPos(m_meter.get_MarkerTimePosition(PwrSnsrMarkerNumberEnum.Marker1));
                                            this.m_pulseGraph.Marker2Position = GetPixPos(m_meter.get_MarkerTimePosition(PwrSnsrMarkerNumberEnum.Marker2));
                                        }

                                        this.UpdateChannels();
                                        if (!property.Contains("marker"))
                                            this.m_pulseGraph.ClearPersistance();
                                    });

                            }

                            if (property.Contains("reset"))
                            {
                                this.m_ChannelNames = null;
                                this.m_CommandRedoStack.Clear();
                                this.m_CommandUndoStack.Clear();

                                this.RedoButton.Enabled = false;
                                this.UndoButton.Enabled = false;
                            }
                        }
                        catch
                        {
                        }
                    };

            this.InvokeIfRequired(() =>
                {
                    this.m_PropertyChangedAction(e.PropertyName.ToLower());
                });
        }

        /// <summary>
        /// Drops the name cache and, for every channel the meter reports, copies on/off state,
        /// vertical placement, labels and time information into the matching m_channelInfo entry;
        /// channels with no entry are read but not stored.
        /// </summary>
        private void UpdateChannels()
        {
            this.m_ChannelNames = null;
            foreach (string channel in this.ChannelNames
                )
            {
                bool onoff = m_meter.GetChannelOnOff(channel);
                PowerMeterManagement.PwrSnsrUnitsEnum units = m_meter.GetChannelUnits(channel);
                PowerMeterManagement.PwrSnsrAveragingEnum avg = (PowerMeterManagement.PwrSnsrAveragingEnum)m_meter.GetAveraging(channel);
                PowerMeterManagement.PwrSnsrBandwidthEnum bandwidth = m_meter.GetBandwidth(channel);
                int power = 1;
                double center = m_meter.GetVerticalCenter(channel);
                double scale = m_meter.GetVerticalScale(channel);
                float hoff = m_meter.Vernier;
                float timebase = m_meter.Timebase;
                float tstart = m_meter.GetTraceStartTime();
                bool differentTimeInfo = false;
                // A memory channel keeps its own timebase and start when either differs from the
                // live trace; the start tolerance is 0.0001 of the timebase, 100 ns at 1 ms/div.
                if (channel.ToUpper().Contains("MEM"))
                {
                    float mstart = m_meter.GetChannelStartTime(channel);
                    float mtimebase = m_meter.GetChannelTimebase(channel);

                    if (timebase != mtimebase || Math.Abs(mstart - tstart) > timebase * .0001)
                    {
                        timebase = mtimebase;
                        tstart = mstart;
                        differentTimeInfo = true;
                    }
                }

                float delay = m_meter.Delay;
                float hfreq = m_meter.GetFrequency(channel);
                string corrLabel = "";
                double corrMag = 1.0;
                // Volts and watts take a scale label and a multiplier from the scale; dBm and any
                // other unit keep multiplier 1 and use power 2 when the scale is 0.6 or less,
                // otherwise 1.
                switch (units)
                {
                    case PwrSnsrUnitsEnum.Volts:
                        var datav = PowerMeterManagement.Utilities.VoltScaleLabels;
                        corrLabel = PowerMeterManagement.Utilities.GetLabelFromVoltsScale(scale);
                        corrMag = PowerMeterManagement.Utilities.GetVoltsMultiplierFromLabel(corrLabel);
                        break;
                    case PwrSnsrUnitsEnum.Watts:
                        var dataw = PowerMeterManagement.Utilities.WattScaleLabels;
                        corrLabel = PowerMeterManagement.Utilities.GetLabelFromWattsScale(scale);
                        corrMag = PowerMeterManagement.Utilities.GetWattsMultiplierFromLabel(corrLabel);
                        break;
                    case PwrSnsrUnitsEnum.dBm:
                    default:
                        var datadbm = PowerMeterManagement.Utilities.dBmScaleLabels;
                        corrLabel = PowerMeterManagement.Utilities.GetLabelFromdBScale(scale);
                        power = 1;
                        if (scale <= .6)
                        {
                            power = 2;
                        }
                        break;
                }

                // Linear search by name; the first entry with that name is updated.
                PulseGraph.ChannelInfo cinfo = null;
                foreach (PulseGraph.ChannelInfo e in this.m_channelInfo)
                {
                    if (e.Name == channel)
                    {
                        cinfo = e;
                        break;
                    }
                }
                if (cinfo != null)
                {
                    cinfo.ChannelIsOn = onoff;
                    cinfo.VerticalCenter = (float)center;
                    cinfo.VerticalScale = (float)scale;
                    cinfo.VScaleLabel = corrLabel;
                    // The exponent passed is log10 of the multiplier truncated to int, so dBm
                    // channels, whose multiplier stays 1, always pass 0.
                    cinfo.VCentLabel = Utilities.FormatVerticalValue(center, units, (int)(Math.Log10(corrMag)), power);
                    cinfo.BWLabel = m_meter.GetBandwidth(channel) == PwrSnsrBandwidthEnum.BandwidthLow ? "*BW Low" : "";
                    cinfo.Vernier = hoff;
                    cinfo.TimeBase = timebase;
                    cinfo.TrigDelay = delay;
                    cinfo.StartTime = tstart;
                    cinfo.TimeInfoIsDifferent = differentTimeInfo;
                    // Only channels whose time base differs from the live trace get their own
                    // timebase and start labels, using the same floor-of-rounded-log exponent as
                    // the main time axis.
                    if (differentTimeInfo)
                    {
                        var usedtimebase = timebase;
                        int roundExp = 0;
                        roundExp = (int)Math.Floor(Math.Round(Math.Log10(usedtimebase), 2));
                        cinfo.TimebaseLabel = PowerMeterManagement.Utilities.ToEngineeringNotation(usedtimebase, "#0", roundExp) + "s/Div";
                        cinfo.TimeStartLabel = PowerMeterManagement.Utilities.ToEngineeringNotation(tstart, "#0.0##", roundExp) + "s";
                    }
                }
            }
        }

        public bool UsingHwGraphics { get; protected set; }

        /// <summary>
        /// Drawing thread body: renders whenever a meter exists, measuring is on and no resize is
        /// in progress, marks the device for rebuild after a failed render, then sleeps out the
        /// remainder of the frame time.
        /// </summary>
        private void DrawLoop()
        {
            Stopwatch st = new Stopwatch();
            uint currloop = 0;
            while (!this.closing)
            {
                try
                {
                    st.Restart();

                    // While idle or resizing it polls every 10 ms instead of rendering.
                    if (this.m_meter != null && ShouldMeasure == true && this.m_isResizing == false)
                    {
                        if (this.closing)
                            break;
                        else
                        {
                            try
                            {
                                // Both a false result and an exception mark the device for rebuild
                                // before the next render.
                                if (!this.RenderGraph())
                                    this.InitNeeded = true;
                            }
                            catch (System.Exception ex)
                            {
                                this.InitNeeded = true;
                            }
                        }
                    }
                    else
                        Thread.Sleep(10);
                }
                catch
                {
                    Thread.Sleep(10);
                }

                Thread.Yield();
                // Hardware drawing never goes faster than the display: 60 Hz gives 1000/60 = 16
                // ms, so a 50 ms setting stays 50 but a 10 ms setting becomes 16. A refresh rate
                // of 0 is treated as 60 Hz.
                int refreshInterval = 16;
                try
                {
                    if (this.UsingHwGraphics)
                    {
                        int devRefreshRate = this.device.GetDisplayMode(0).RefreshRate;
                        if (devRefreshRate == 0)
                            devRefreshRate = 60;
                        refreshInterval = Math.Max(1000 / devRefreshRate, Settings.Default.RefreshInterval);
                    }
                    else
                    {
                        refreshInterval = Settings.Default.RefreshInterval;
                    }
                }
                catch
                {
                }

                // The sleep subtracts the time this pass took plus 5 ms and never goes below 1 ms;
                // a 50 ms interval after a 12 ms render sleeps 33 ms.
                Thread.Sleep(Math.Max(1, refreshInterval - (int)st.ElapsedMilliseconds - 5));
                currloop++;
            }
        }

        /// <summary>
        /// Measurement thread body: under m_measMutex it fetches fresh traces, then polls the
        /// trigger and reference lines when their flags are set and sleeps out the rest of the
        /// refresh interval.
        /// </summary>
        private void MeasLoop()
        {
            Stopwatch st = new Stopwatch();
            uint currloop = 0;
            while (!this.closing)
            {
                // The 100 ms timeout lets the loop notice closing while a property handler holds
                // the mutex; a timed-out pass skips the fetch, the polling and the sleep.
                if (this.m_measMutex.WaitOne(100))
                {
                    st.Restart();

                    bool succeeded;
                    if (this.m_meter != null && ShouldMeasure == true)
                    {
                        try
                        {
                            if (this.closing)
                            {
                                this.m_measMutex.ReleaseMutex();
                                break;
                            }

                            // Persistence only keeps traces from real trigger events: the status
                            // must show Triggered with neither the AutoTriggered nor the
                            // ForceTriggered bit set.
                            this.m_pulseGraph.CapturePersistanceTraces = (StatBits & VirtualPowerMeter.StatBits.Triggered) > 0 && (StatBits & VirtualPowerMeter.StatBits.AutoTriggered) == 0 && (StatBits & VirtualPowerMeter.StatBits.ForceTriggered) == 0;
                            GetTraces(force: false);

                            if (this.closing)
                            {
                                this.m_measMutex.ReleaseMutex();
                                break;
                            }
                        }
                        catch 
                        { 
                        }
                        // The mutex is released on every path, including the early breaks above,
                        // before trigger and refline polling, which takes m_drawMutex instead.
                        this.m_measMutex.ReleaseMutex();
                    }
                    else
                        this.m_measMutex.ReleaseMutex();

                    succeeded = true;

                    // The result is discarded; polling failures only affect that pass.
                    succeeded = CheckTrigAndReflines(succeeded);
                    

                    Thread.Yield();
                    int refreshInterval = Settings.Default.RefreshInterval;
                    // With a 50 ms interval and a 20 ms pass the loop sleeps 30 ms; a pass longer
                    // than the interval starts the next one at once.
                    Thread.Sleep(Math.Max(0, refreshInterval - (int)st.ElapsedMilliseconds));
                    currloop++;
                }
            }
        }

        /// <summary>
        /// Rebuilds channel info and the graph's channel list from the meter's channel names. New
        /// channels start with centre 20 and the top Z order, and their on/off state is read from
        /// the meter. m_pulseGraph must exist.
        /// </summary>
        private void CreateChannels()
        {
            this.m_channelInfo.Clear();
            this.m_pulseGraph.RemoveChannels();
            // The cache is dropped first: a memory channel made or deleted since the last read
            // changes the names and ChannelCount.
            this.m_ChannelNames = null;
            string[] names = this.ChannelNames
                ;
            // names must have at least ChannelCount entries; each channel's colour key is built as
            // in Default_PropertyChanged.
            for (int i = 0; i < m_meter.ChannelCount; i++)
            {
                string channel = names[i];

                string property = "";
                if (channel.ToLower().Contains("mem"))
                {
                    property = channel.ToUpper() + "Color";
                }
                else
                {
                    property = "Channel" + channel.ToLower().Replace("ch", "") + "Color";
                }

                Color color = (Color)Settings.Default[property];

                if (this.m_channelInfo.Count < i - 1)
                {
                    m_pulseGraph.AddChannel(this.m_channelInfo[i]);
                    continue;
                }

                var info = new PulseGraph.ChannelInfo(channel)
                {
                    AvgColor = color,
                    MaxColor = ControlPaint.LightLight(color),
                    MinColor = ControlPaint.Light(color),
                    VerticalCenter = 20,
                };
                info.ChannelIsOn = m_meter.GetChannelOnOff(channel);
                // Every new channel starts at the top Z order; a triggersource change later
                // separates them.
                info.ZOrder = m_meter.ChannelCount;
                var me = info;

                this.m_channelInfo.Add(me);
                this.m_pulseGraph.AddChannel(me);
            }
            m_pulseGraph.PersistenceOn = Settings.Default.PersistenceOn;
        }

        /// <summary>
        /// Creates the graphics and graph, builds and fills channels, starts both worker threads
        /// and the trigger timer, then registers the form. Any failure offers Retry, which runs the
        /// whole sequence again, or Cancel, which closes the form.
        /// </summary>
        public void Start()
        {
            bool loopit = false;
            do
            {
                try
                {
                    this.ShouldMeasure = true;
                    loopit = false;
                    bool usehwrender = false;
                    // Hardware drawing is skipped when forced off in settings or when
                    // InitializeGraphics fails, for example while the screen is off or the
                    // workstation is locked.
                    if (!Settings.Default.ForceSoftwareRendering)
                        usehwrender = InitializeGraphics();
                    // An empty resource name leaves the form without a graph or threads.
                    if (this.ResourceName == "")
                        return;

                    this.m_StopWatch.Start();
                    this.loaded = true;
                    this.controlToRender = this;
                    this.UsingHwGraphics = usehwrender;
                    // With hardware drawing the graph renders through the device; otherwise the
                    // software graph is created on the UI thread and radPanel1 becomes the render
                    // target.
                    if (usehwrender)
                        this.m_pulseGraph = new PulseGraph(device);
                    else
                        this.InvokeIfRequired((Action)(() =>
                        {
                            this.m_pulseGraph = new SoftwarePulseGraph(radPanel1);
                            radPanel1.Visible = true;
                            this.controlToRender = radPanel1;
                        }));

                    m_meter.PropertyChanged += m_meter_PropertyChanged;
                    // Held until both threads have started, so the drawing thread cannot render a
                    // graph whose channels are still being created.
                    WaitForVidReady(true);
                    this.CreateChannels();
                    // With hardware drawing the software panel is hidden and the Direct3D panel
                    // shown.
                    if (this.controlToRender != this.radPanel1)
                    {
                        this.radPanel1.Visible = false;
                        dxPanelContainer1.Enabled = true;
                        dxPanelContainer1.Visible = true;
                    }
                    this.Update();
                    this.UpdateChannels();
                    this.GetTraces(false);

                    // Threads are started only here, so a retry after they have started makes
                    // Thread.Start throw and shows the error again.
                    this.m_MeasThread.Start();
                    this.m_DrawingThread.Start();

                    // Releases the video mutex taken above, letting the drawing thread render.
                    this.m_VidReadyMutex.ReleaseMutex();

                    m_TrigUpdateTimer.Start();

                    // A synthetic "reset" fills the labels, markers and channels and clears the
                    // undo history.
                    this.m_meter_PropertyChanged(this, new PropertyChangedEventArgs("reset"));
                    // Registers the form for RenderAllGraphs.
                    this.MainLoop();
                    timer2.Start();
                    this.ShouldMeasure = true;
                }
                catch (Exception e)
                {
                    // The mutex may not be held if the failure came before it was taken, so the
                    // release error is ignored.
                    try
                    {
                        this.m_VidReadyMutex.ReleaseMutex();
                    }
                    catch
                    {
                    }

                    // Retry restarts the whole sequence; Cancel closes the form.
                    if (DialogResult.Retry == AppMessageBox.Instance.Show(this,
                        "Could not start the graph for the following reason:\r\n" + e.Message + "\r\n" + e.ToString(),
                        "Error Starting", MessageBoxButtons.RetryCancel, Telerik.WinControls.RadMessageIcon.Error))
                    {
                        loopit = true;
                    }
                    else
                    {
                        this.Close();
                    }
                }
            } while (loopit);

            // Runs after the loop however it ended, including the Cancel path.
            this.m_meter_PropertyChanged(this, new PropertyChangedEventArgs("reset"));
        }

        /// <summary>
        /// Fetches the newest waveform of every channel that is on into its ChannelInfo.TraceData.
        /// Min/max series are fetched only when an envelope, max or min display needs them;
        /// otherwise only the average. Each channel gets a new TraceData object, so the renderer
        /// sees either the old or the new set.
        /// </summary>
        private void GetTraces(bool force = false)
        {
            if (this.m_meter == null || !ShouldMeasure)
                return;
            // Without force, calls less than 1 ms after the previous fetch are skipped, since the
            // whole-millisecond value is then 0.
            if (m_StopWatch.ElapsedMilliseconds < .5 && !force)
                return;
            if (m_meter.IsClosed)
                return;
            if (this.m_meter.SupsendSettings)
                return;

            // Meter channel i is read into m_channelInfo[i]; entries past the end of the list are
            // skipped.
            for (int i = 0; i < m_meter.ChannelCount; i++)
            {
                if (m_channelInfo.Count > i && this.m_channelInfo[i].ChannelIsOn)
                {
                    string name = this.m_channelInfo[i].Name;
                    float[] avg = new float[0];
                    float[] mins = new float[0];
                    float[] maxs = new float[0];


                    CommonControls.Graphics.PulseGraph.TraceData data = new CommonControls.Graphics.PulseGraph.TraceData();

                    // IsClosed is checked again before each fetch because the meter can close
                    // while earlier channels are being read.
                    if (this.m_channelInfo[i].IsEnvelopeOn || this.m_channelInfo[i].ShowMax || this.m_channelInfo[i].ShowMin)
                    {
                        if (m_meter.IsClosed)
                            return;
                        m_meter.FetchWaveformMinMax(name, ref mins, ref maxs, ref avg);
                        data.MaxSeries = maxs;
                        data.MinSeries = mins;
                        data.AvgSeries = avg;
                        this.m_channelInfo[i].TraceData = data;
                    }
                    else
                    {
                        if (m_meter.IsClosed)
                            return;

                        m_meter.FetchWaveform(name, ref avg);
                        data.AvgSeries = avg;
                        this.m_channelInfo[i].TraceData = data;
                    }
                }
            }

            // The stopwatch restarts only after a completed fetch, so the early returns above do
            // not reset the 1 ms gap.
            this.m_StopWatch.Reset();
            this.m_StopWatch.Start();
        }

        /// <summary>
        /// Signals both loops to end, then disposes the device only after waiting at most 100 ms
        /// for the video mutex, so a render in progress can usually finish first.
        /// </summary>
        void GraphView_Disposed(object sender, EventArgs e)
        {
            this.closing = true;

            try
            {
                this.timer1.Stop();
            }
            catch
            {
            }

            // Proceeds after 100 ms even if the mutex was not obtained.
            WaitForVidReady(false, 100);

            try
            {
                if (device != null)
                    device.Dispose();
            }
            catch
            {
            }

            try
            {
                m_VidReadyMutex.ReleaseMutex();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Turns off measuring and trigger polling, unregisters from RenderAllGraphs and disposes
        /// the device after waiting up to 100 ms for the video mutex; a second call finds the
        /// device already disposed.
        /// </summary>
        public void Stop()
        {
            this.ShouldMeasure = false;

            m_TrigUpdateTimer.Stop();

            try
            {
                s_Forms.Remove(this);
            }
            catch
            {
            }

            // The release below runs after the dispose, so if the dispose throws the mutex stays
            // held.
            WaitForVidReady(false, 100);

            try
            {
                if (device != null)
                    device.Dispose();
                m_VidReadyMutex.ReleaseMutex();
            }
            catch
            {
            }

            this.timer1.Stop();
        }

        /// <summary>
        /// Sets closing first so both loops exit, unsubscribes from static and meter events, waits
        /// up to 500 ms for each thread and then stops the form.
        /// </summary>
        private void GraphView_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            this.closing = true;
            if (m_meter != null)
                m_meter.PropertyChanged -= m_meter_PropertyChanged;
            ResourcesForm.USBPlugEvent -= ResourcesForm_USBPlugEvent;

            try
            {
                // Join waits at most 500 ms; a thread that has not finished keeps running as a
                // background thread.
                this.m_MeasThread.Join(500);
            }
            catch
            {
            }

            try
            {
                this.m_DrawingThread.Join(500);
            }
            catch
            {
            }

            this.Stop();
        }

        /// <summary>
        /// Device creation must run on the UI thread that owns dxPanelContainer1, so calls from
        /// worker threads are marshalled with Invoke and the result is copied back.
        /// </summary>
        public bool InitializeGraphics(bool throwException = false)
        {
            bool returnval = false;
            if (this.InvokeRequired)
            {
                this.Invoke((Action)(() =>
                {
                    returnval = InitializeGraphicsImpl(throwException);
                }));
            }
            else
            {
                returnval = InitializeGraphicsImpl(throwException);
            }

            return returnval;
        }

        /// <summary>
        /// Returns false without touching the device while the screen is off, in low power, the
        /// screensaver is running or the workstation is locked. Otherwise it releases any old
        /// device and creates a new one bound to the panel, falling back step by step to a
        /// reference device.
        /// </summary>
        private bool InitializeGraphicsImpl(bool throwException = false)
        {
            if (CommonControls.Graphics.ScreenUtil.IsScreenPowerOff)
                return false;

            if (CommonControls.Graphics.ScreenUtil.IsLowPowerActive())
                return false;

            if (CommonControls.Graphics.ScreenUtil.IsPowerOffActive())
                return false;

            if (CommonControls.Graphics.ScreenUtil.IsScreensaverRunning())
                return false;

            if (CommonControls.Graphics.ScreenUtil.IsWorkstationLocked())
                return false;

            // Reading Handle creates the panel's window if it does not exist yet, which the device
            // needs as its target.
            var panel = dxPanelContainer1.Handle;
            int adaptercount = -1;
            SharpDX.Result ret = SharpDX.Result.Ok;
            var dev = new Direct3D();

            try
            {
                SharpDX.Direct3D9.Capabilities capabilities = default(SharpDX.Direct3D9.Capabilities);

                // Uses the first adapter; its capabilities are read for a hardware device, falling
                // back to a software device type if that throws.
                var adapter = dev.Adapters.FirstOrDefault().Adapter;
                try
                {
                    capabilities = dev.GetDeviceCaps(adapter, DeviceType.Hardware);
                }
                catch
                {
                    capabilities = dev.GetDeviceCaps(adapter, DeviceType.Software);
                }

                presentParams = new PresentParameters();
                presentParams.BackBufferCount = 1;
                presentParams.Windowed = true;
                presentParams.SwapEffect = SharpDX.Direct3D9.SwapEffect.Discard;
                presentParams.PresentationInterval = SharpDX.Direct3D9.PresentInterval.One;

                // Polls the old device's cooperative level up to ten times, stopping once it
                // reports OK or DeviceNotReset, before the old device is dropped.
                if (device != null && !device.IsDisposed)
                {
                    for (int i = 0; i < 10; i++)
                    {
                        ret = device.TestCooperativeLevel();
                        if (ret == (SharpDX.Result)ResultCode.DeviceNotReset || ret == SharpDX.Result.Ok)
                            break;
                        Thread.Yield();
                    }
                }

                // The finalizer wait and collection run after the old device is disposed and
                // before the new one is created.
                if (device != null)
                {
                    try
                    {
                        device.Dispose();
                    }
                    catch
                    {

                    }

                    GC.WaitForPendingFinalizers();
                    GC.Collect();
                }

                // Creation tries hardware vertex processing with PresentInterval.One, then
                // software vertex processing with the default interval, then the same again, then
                // the Reference device type; an exception from the last attempt reaches the outer
                // catch.
                try
                {
                    device = new Device(dev, adapter, capabilities.DeviceType, panel,
                        CreateFlags.DisableDriverManagement | CreateFlags.HardwareVertexProcessing | CreateFlags.Multithreaded,
                        presentParams);
                }
                catch (Exception)
                {
                    try
                    {
                        presentParams.PresentationInterval = SharpDX.Direct3D9.PresentInterval.Default;
                        presentParams.PresentFlags = SharpDX.Direct3D9.PresentFlags.None;

                        device = new Device(dev, adapter, capabilities.DeviceType, panel,
                            CreateFlags.DisableDriverManagement | CreateFlags.SoftwareVertexProcessing | CreateFlags.Multithreaded,
                            presentParams);
                    }
                    catch (Exception)
                    {
                        try
                        {
                            presentParams.PresentationInterval = SharpDX.Direct3D9.PresentInterval.Default;
                            presentParams.PresentFlags = SharpDX.Direct3D9.PresentFlags.None;

                            device = new Device(dev, adapter, capabilities.DeviceType, panel,
                                CreateFlags.DisableDriverManagement | CreateFlags.SoftwareVertexProcessing | CreateFlags.Multithreaded,
                                presentParams);
                        }
                        catch (Exception)
                        {
                            presentParams.PresentationInterval = SharpDX.Direct3D9.PresentInterval.Default;
                            presentParams.PresentFlags = SharpDX.Direct3D9.PresentFlags.None;

                            device = new Device(dev, adapter, DeviceType.Reference, panel,
                               CreateFlags.DisableDriverManagement | CreateFlags.SoftwareVertexProcessing | CreateFlags.Multithreaded,
                               presentParams);
                        }
                    }
                }

                // A hardware graph that already exists is switched to the new device so it never
                // draws through the disposed one.
                if (this.m_pulseGraph != null && this.m_pulseGraph is PulseGraph)
                {
                    ((PulseGraph)(object)this.m_pulseGraph).Device = this.device;
                }

                return true;
            }
            catch (Exception e)
            {
                // Callers that want the cause pass true; the default reports failure as false.
                if (throwException)
                    throw;

                return false;
            }
        }

        /// <summary>
        /// Returns true with m_VidReadyMutex held, and the caller must release it; false means it
        /// was not obtained. timeOut is in milliseconds, counted in 5 ms polling steps, and -1
        /// waits indefinitely.
        /// </summary>
        private bool WaitForVidReady(bool doEvents, int timeOut = -1)
        {
            int waitTime = 0;
            try
            {
                // Mutex ownership is per thread, so a thread that already holds it succeeds at
                // once; RenderAllGraphs relies on this when RenderGraph waits again inside its
                // hold.
                while (!m_VidReadyMutex.WaitOne(5))
                {
                    waitTime += 5;
                    Thread.Yield();
                    // The UI thread passes true so its message queue keeps pumping while it waits,
                    // because Invoke calls from the device code need that thread.
                    if (doEvents)
                        Application.DoEvents();
                    // With timeOut 10 the loop gives up after three failed polls, once the counted
                    // wait reaches 15 ms.
                    if (timeOut > 0 && waitTime > timeOut)
                    {
                        return false;
                    }
                }
            }
            catch
            {
                // On an exception from the wait it tries to release the mutex and reports false.
                try
                {
                    m_VidReadyMutex.ReleaseMutex();
                }
                catch
                {
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Marks the device for rebuild once the form is loaded and not closing; the next render
        /// does the rebuild.
        /// </summary>
        private void device_DeviceResizing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!loaded)
                return;

            if (closing)
                return;

            this.InitNeeded = true;
        }

        /// <summary>
        /// Read by InitDevIfNeeded before each hardware render; the resize, parent-change and
        /// render-failure paths set it.
        /// </summary>
        public bool InitNeeded
        {
            get { return this.m_InitNeeded; }
            set { this.m_InitNeeded = value; }
        }
        private void device_DeviceLost(object sender, EventArgs e)
        {
            if (!loaded)
                return;

            if (closing)
                return;

            this.InitNeeded = true;
        }

        /// <summary>
        /// Wired to the form's Shown event.
        /// </summary>
        private void GraphView_Load(object sender, EventArgs e)
        {
            this.dxPanelContainer1.VisibleChanged += new EventHandler(DxPanelContainer1_VisibleChanged);
            // DoubleBuffered is a protected property, so it is set through reflection to reduce
            // flicker on the software drawing panel.
            typeof(Panel).InvokeMember("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.SetProperty, null, radPanel1, new object[] { true });
            // Raises a single "reset" two seconds after the form is shown, so labels and markers
            // are recomputed once the layout has settled.
            var ts = new System.Windows.Forms.Timer();
            ts.Tick += new EventHandler(this.Timer_Tick);
            ts.Interval = 2000;
            ts.Start();
        }

        /// <summary>
        /// Each visibility change of the Direct3D panel schedules its own one-second "reset".
        /// </summary>
        private void DxPanelContainer1_VisibleChanged(object sender, EventArgs e)
        {
            var ts = new System.Windows.Forms.Timer();
            ts.Tick += new EventHandler(this.Timer_Tick);
            ts.Interval = 1000;
            ts.Start();
        }

        /// <summary>
        /// Stops the timer that fired, so each of these timers raises "reset" once.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Timer)sender).Stop();
            m_meter_PropertyChanged(this, new PropertyChangedEventArgs("reset"));
        }

        /// <summary>
        /// Adds the form to s_Forms; Stop removes it.
        /// </summary>
        public void MainLoop()
        {
            GraphView.s_Forms.Add(this);
        }

        /// <summary>
        /// Rebuilds the device when a rebuild was requested or the device viewport no longer
        /// matches the panel size; the request stays set if the rebuild fails.
        /// </summary>
        void InitDevIfNeeded()
        {
            bool ini = this.InitNeeded;
            if (this.device != null && !this.device.IsDisposed && !ini)
            {
                // A viewport of 800x600 on a panel resized to 800x580 forces a rebuild even
                // without a size event.
                if (this.device.Viewport.Height != this.dxPanelContainer1.Height || this.device.Viewport.Width != this.dxPanelContainer1.Width)
                    ini = true;
            }

            if (ini)
            {
                try
                {
                    // Exceptions are swallowed and InitNeeded keeps its value, so the next render
                    // tries again.
                    this.InitNeeded = !this.InitializeGraphics();
                }
                catch (System.Exception ex)
                {
                }
            }
        }

        /// <summary>
        /// Renders every registered form whose graph is a PulseGraph, skipping forms with suspended
        /// settings, no device, measuring off, or a video mutex not obtained within 10 ms. Each
        /// form is handled in its own try so one failure does not stop the rest.
        /// </summary>
        internal static void RenderAllGraphs()
        {
            var forms = GraphView.s_Forms.ToArray();
            foreach (var gv in forms)
            {
                try
                {
                    if (gv.m_pulseGraph is PulseGraph)
                    {
                        if (gv.m_meter.SupsendSettings)
                            continue;
                        if (gv.device == null || gv.device.IsDisposed)
                            continue;

                        if (gv.ShouldMeasure == false)
                            continue;

                        // The mutex is held across the forced fetch and render, so the form's
                        // drawing thread cannot render between them.
                        if (!gv.WaitForVidReady(false, 10))
                            continue;

                        // force bypasses the 1 ms gap in GetTraces.
                        gv.GetTraces(true);
                        gv.RenderGraph();
                    }
                }
                catch (Exception ex)
                {
                }

                // The release runs for every PulseGraph form, including ones skipped before the
                // mutex was taken; the exception in that case is swallowed.
                try
                {
                    if (gv.m_pulseGraph is PulseGraph)
                    {
                        gv.m_VidReadyMutex.ReleaseMutex();
                    }
                }
                catch
                {
                }
            }
        }

        public List<Double> Intervals
        {
            get { return this.m_intervals; }
            set { this.m_intervals = value; }
        }

        /// <summary>
        /// Renders one frame to controlToRender under the video mutex. Calls that are too soon
        /// after the last render, that have no meter while measuring is off, or that cannot get the
        /// mutex within 10 ms return true without drawing; only an exception from Render returns
        /// false.
        /// </summary>
        private bool RenderGraph()
        {
            var settings = Settings.Default;
            bool success = true;
            // Renders closer together than the refresh interval minus 10 ms are dropped: with a 50
            // ms interval, a call 35 ms after the last render returns at once.
            if ((DateTime.Now - this.m_lastRender).TotalMilliseconds < settings.RefreshInterval - 10)
                return success;

            // Skips only when both conditions hold.
            if (this.m_meter == null && ShouldMeasure == false)
                return success;

            // The UI-pumping wait is used because this method can also run on the UI thread,
            // through the singlesweep handler.
            if (!WaitForVidReady(true, 10))
                return success;

            if (m_pulseGraph != null && !this.closing && this.loaded)
            {
                try
                {
                    // Only the hardware graph has a device to rebuild.
                    if (this.m_pulseGraph is PulseGraph)
                    {
                        InitDevIfNeeded();
                    }

                    this.m_pulseGraph.Render(this.controlToRender);
                }
                catch (Exception ex)
                {
                    success = false;
                }
            }

            // Released on every path that acquired it above, including after a render exception.
            m_VidReadyMutex.ReleaseMutex();

            Thread.Yield();

            this.m_lastRender = DateTime.Now;

            return success;
        }

        /// <summary>
        /// Runs on the measurement thread when the timers have raised flags: refreshes every
        /// channel's reference-line state and levels and the trigger channel, level and horizontal
        /// position in the graph. Each part holds m_drawMutex and clears its flag; any meter
        /// failure turns the result false.
        /// </summary>
        private bool CheckTrigAndReflines(bool success)
        {
            // Refline levels are only read for channels whose reference lines are on.
            if (this.m_timeToCheckReflines)
            {
                m_drawMutex.WaitOne();
                try
                {
                    foreach (string channel in this.ChannelNames)
                    {
                        var info = this.m_pulseGraph.GetChannel(channel);
                        info.ReflinesOn = this.m_meter.GetReflinesOn(channel);

                        if (info.ReflinesOn)
                        {
                            info.Refline1Level = m_meter.GetRefline1Level(channel);
                            info.Refline2Level = m_meter.GetRefline2Level(channel);
                        }
                    }
                }
                catch
                {
                    success = false;
                }

                this.m_timeToCheckReflines = false;

                m_drawMutex.ReleaseMutex();
            }

            // The flag is cleared before the reads, so a failed read waits for the next 200 ms
            // tick rather than retrying at once.
            if (m_timeToCheckTrig)
            {
                m_drawMutex.WaitOne();
                this.m_timeToCheckTrig = false;
                try
                {
                    var mode = m_meter.TriggerMode;
                    var src = m_meter.TriggerSource;

                    // A line trigger or free-run mode has no level, so the graph hides the trigger
                    // level.
                    this.m_pulseGraph.TriggerLevelValid = !(src == PwrSnsrTriggerSourceEnum.TriggerSourceLine || mode == PwrSnsrTriggerModeEnum.TriggerModeFreerun);

                    if (m_pulseGraph.TriggerLevelValid)
                    {
                        // Source names map to channels as in the triggersource handler, with
                        // external mapped to CH1.
                        if (src == PwrSnsrTriggerSourceEnum.TriggerSourceExternal)
                        {
                            m_pulseGraph.TrigChannel = "CH1";
                        }
                        else
                            m_pulseGraph.TrigChannel = src.ToString().Replace("TriggerSourceChannel", "CH");

                        float level = m_meter.TriggerLevel;
                        PowerMeterManagement.PwrSnsrUnitsEnum units = m_meter.GetChannelUnits(m_pulseGraph.TrigChannel);
                        // The meter keeps the trigger level in dBm; it is converted to the trigger
                        // channel's display units before drawing.
                        level = (float)PowerMeterManagement.Utilities.ConvertFromdBm(level, units);
                        m_pulseGraph.TriggerLevel = level;

                        // Horizontal trigger position as a fraction of the width: vernier 5, delay
                        // 0 gives 0.5 (centre); a delay of one timebase moves it to 0.4.
                        m_pulseGraph.TriggerHorizontal = m_meter.Vernier * .1f - m_meter.Delay / m_meter.Timebase * .1f;
                    }
                }
                catch
                {
                    success = false;
                }
                m_drawMutex.ReleaseMutex();
            }

            return success;
        }

        /// <summary>
        /// Asks the form to repaint the area covered by the Direct3D panel.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (this.closing)
                return;
            Rectangle invalid = dxPanelContainer1.ClientRectangle;
            // ClientRectangle starts at 0,0, so it is shifted by the panel's Location to get
            // parent coordinates.
            invalid.Offset(dxPanelContainer1.Location);
            this.Invalidate(invalid);
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
        }

        private void Collect()
        {
            GC.GetTotalMemory(false);
        }

        private void radLabel1_DoubleClick(object sender, EventArgs e)
        {
        }

        /// <param name="bmp1">Destination where the pasted image should be overlayed</param>
        /// <param name="bmp2">Source that should be pasted over the destination</param>
        /// <param name="x">X position where the source is placed</param>
        /// <param name="y">Y position where the source is placed</param>
        /// <returns>Overlayed bitmap</returns>
        public static Bitmap overlay(Bitmap bmp1, Bitmap bmp2, int x, int y)
        {
            // Draws bmp1 onto itself at full size, then bmp2 at x,y on top; bmp1 is modified in
            // place and returned.
            using (System.Drawing.Graphics grD = System.Drawing.Graphics.FromImage(bmp1))
            {
                grD.DrawImage(bmp1, new Rectangle(0, 0, bmp1.Width,
                    bmp1.Height));
                grD.DrawImage(bmp2, new Rectangle(x, y, bmp2.Width,
                    bmp2.Height));
            }
            return bmp1;
        }

        /// <summary>
        /// Captures radPanel2 with its child controls, overlays the device back buffer at the
        /// Direct3D panel's position when drawing by hardware, scales the picture onto one PDF
        /// page, saves it under the user's application data folder with a new GUID in the name and
        /// opens it in a PdfForm.
        /// </summary>
        private void GeneratePdfFromForm()
        {
            Control ctrl = this.radPanel2;
            Bitmap clientBmp = new Bitmap(ctrl.Width, ctrl.Height);
            ctrl.DrawToBitmapWithChildren(clientBmp, ctrl.ClientRectangle);
            // The Direct3D panel's content is not part of the control capture, so the back buffer
            // is read and pasted over that area; dxPanelContainer1.Location is relative to
            // radPanel2, the captured control.
            if (this.UsingHwGraphics)
            {
                Surface sr = device.GetBackBuffer(0, 0);
                Bitmap imggraph = new Bitmap(Surface.ToStream(sr, ImageFileFormat.Bmp));
                sr.Dispose();
                clientBmp = overlay(clientBmp, imggraph, dxPanelContainer1.Location.X, dxPanelContainer1.Location.Y);
            }

            Image img = clientBmp;

            PdfDocument doc = new PdfDocument();
            var page = doc.AddPage();
            var graph = PdfSharp.Drawing.XGraphics.FromPdfPage(page);
            XFont font = new XFont("Verdana", 20, XFontStyleEx.Bold);

            float graph_Width = img.Width;
            float graph_Height = img.Height;

            float page_Width = (int)(page.Width.Value);
            float page_Height = (int)(page.Height.Value);

            // Scale is image width over page width, or image height over page height for a
            // taller-than-wide image. A 1200x800 capture on a 600-point-wide page uses scale 2 and
            // is drawn at 600x400.
            float scalePage = (float)(graph_Width / page_Width);

            if (graph_Width < graph_Height)
            {
                var other = (int)(page.Height.Value);

                scalePage = (float)(graph_Height / other);
            }

            graph.DrawImage(img, 0, 0, graph_Width / (scalePage), graph_Height / (scalePage));

            Guid guid = Guid.NewGuid();
            // The GUID keeps each export in its own file.
            string source = Application.UserAppDataPath + "\\capture" + guid + ".pdf";
            doc.Save(source);
            PdfForm f = new PdfForm(source);
            f.Show();

        }

        /// <summary>
        /// With hardware drawing the video mutex is held during the capture so the back buffer is
        /// not replaced mid-read; the wait has no timeout and keeps the UI pumping.
        /// </summary>
        private void ExportPDF()
        {
            if (this.UsingHwGraphics)
            {
                if (WaitForVidReady(true))
                {
                    try
                    {
                        GeneratePdfFromForm();
                    }
                    finally
                    {
                        m_VidReadyMutex.ReleaseMutex();
                    }
                }
            }
            else
            {
                GeneratePdfFromForm();
            }

        }

        private void radButtonElement1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Left press decides what a drag will do, in priority order: grab the trigger pointer,
        /// grab a reference line within 5 px, grab the nearer marker within 5 px, or else start the
        /// action of the current cursor mode. Previous marker, refline and time-zoom selections are
        /// cleared first.
        /// </summary>
        private void dxPanelContainer1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (e.Button != MouseButtons.Left)
                    return;

                int distm1 = Math.Abs(this.m_pulseGraph.Marker1Position - e.X);
                int distm2 = Math.Abs(this.m_pulseGraph.Marker2Position - e.X);

                bool isMark1 = false;
                bool isMark2 = false;

                this.m_pulseGraph.Marker1Active = false;
                this.m_pulseGraph.Marker2Active = false;
                string[] names = ChannelNames;
                foreach (string channel in names)
                {
                    this.m_pulseGraph.SetRefline1Active(channel, false);
                    this.m_pulseGraph.SetRefline2Active(channel, false);
                }
                this.m_pulseGraph.ShowTimeZoom = false;

                // A trigger hit takes precedence and records the start point for MouseMove's
                // deltas.
                if (this.m_pulseGraph.TrigPointerHitTest(e.X, e.Y))
                {
                    this.m_pulseGraph.TriggerControlSelected = true;
                    this.m_trigX = e.X;
                    this.m_trigY = e.Y;
                    return;
                }

                bool showRefline = false;
                foreach (string channel in names)
                {
                    if (m_meter.GetReflinesOn(channel))
                    {
                        // Only reference lines in ReflineTrackingMode.Off can be dragged.
                        if (m_meter.GetReflineMode(channel) == ReflineTrackingMode.Off)
                        {
                            int dist1 = Math.Abs(this.m_pulseGraph.GetRefLine1Position(channel) - e.Y);
                            int dist2 = Math.Abs(this.m_pulseGraph.GetRefLine2Position(channel) - e.Y);

                            if (dist1 < 5)
                            {
                                showRefline = true;
                                this.m_pulseGraph.SetRefline1Active(channel, true);
                                break;
                            }
                            else if (dist2 < 5)
                            {
                                showRefline = true;
                                this.m_pulseGraph.SetRefline2Active(channel, true);
                                break;
                            }
                        }
                    }
                }

                this.m_pulseGraph.TriggerControlSelected = false;

                // Markers are tested only when no reference line was grabbed.
                if (!showRefline)
                {
                    if (distm1 < 5)
                    {
                        isMark1 = true;
                        this.m_pulseGraph.Marker1Active = true;
                    }

                    if (distm2 < 5)
                    {
                        isMark2 = true;
                        this.m_pulseGraph.Marker1Active = false;
                        this.m_pulseGraph.Marker2Active = true;
                    }

                    // With both markers within 5 px the nearer one is chosen: distances 3 and 4
                    // select marker 1; a tie selects marker 2.
                    if (isMark1 && isMark2)
                    {
                        if (distm1 < distm2)
                        {
                            this.m_pulseGraph.Marker1Active = true;
                            this.m_pulseGraph.Marker2Active = false;
                        }
                        else
                        {
                            this.m_pulseGraph.Marker1Active = false;
                            this.m_pulseGraph.Marker2Active = true;
                        }
                    }
                }

                // Mode indexes follow the dropdown order: 0 "Horiz & Vert" draws a box, 1
                // "Horizontal" draws a time-zoom span, 2 "Pan" starts panning and 3 "None" does
                // nothing.
                if (!(isMark1 || isMark2 || showRefline))
                {
                    if (this.radDropDownList1.SelectedIndex == 1)
                    {
                        this.m_pulseGraph.ShowTimeZoom = true;
                        this.m_pulseGraph.TimeZoomPos1 = e.X;
                        this.m_pulseGraph.TimeZoomPos2 = e.X;
                    }
                    else if (this.radDropDownList1.SelectedIndex == 0)
                    {
                        this.m_pulseGraph.ShowSelectionBox = true;
                        this.m_pulseGraph.SelectionCorner1 = e.Location;
                        this.m_pulseGraph.SelectionCorner2 = e.Location;
                    }
                    else if (this.radDropDownList1.SelectedIndex == 2)
                    {
                        // The snapshot is taken when panning starts, so one undo reverts the whole
                        // drag.
                        PutCommandOnStack();
                        m_Panning = true;
                        this.Cursor = Cursors.NoMove2D;
                        this.m_panPointY = e.Location.Y;
                        this.m_panPointX = e.Location.X;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Ends the drag started in MouseDown. A grabbed reference line sends its new level, a
        /// grabbed marker sends its new time, and a time zoom or selection box is applied after
        /// snapshotting for undo. Drag state and the cursor are reset afterwards.
        /// </summary>
        private void dxPanelContainer1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (e.Button != MouseButtons.Left)
                    return;
                if (this.m_pulseGraph.TriggerControlSelected)
                {
                    this.m_pulseGraph.TriggerControlSelected = false;
                }

                bool showref = false;
                foreach (string channel in this.ChannelNames)
                {
                    if (!m_meter.GetReflinesOn(channel))
                        continue;

                    if (m_meter.GetReflineMode(channel) != ReflineTrackingMode.Off)
                        continue;

                    if (this.m_pulseGraph.GetRefLine1Active(channel))
                    {
                        showref = true;
                        this.m_pulseGraph.SetRefline1Active(channel, false);
                        int pos = e.Y;
                        PulseGraph.ChannelInfo info = this.m_pulseGraph.GetChannel(channel);
                        // The release row is converted to a power with that channel's scale and
                        // centre and sent to the meter; the drag position is cleared so the line
                        // is drawn from the meter's level after the next poll.
                        float newpower = this.m_pulseGraph.GetPowerAtPosition(pos, info.VerticalScale, info.VerticalCenter);
                        m_meter.SetRefline1Level(newpower, channel);
                        info.Refline1Position = null;
                        // Requests an early refline poll so the new level is read back on the next
                        // measurement pass.
                        this.m_timeToCheckReflines = true;

                        break;
                    }
                    else if (this.m_pulseGraph.GetRefLine2Active(channel))
                    {
                        showref = true;
                        this.m_pulseGraph.SetRefline2Active(channel, false);
                        int pos = e.Y;
                        PulseGraph.ChannelInfo info = this.m_pulseGraph.GetChannel(channel);
                        float newpower = this.m_pulseGraph.GetPowerAtPosition(pos, info.VerticalScale, info.VerticalCenter);
                        m_meter.SetRefline2Level(newpower, channel);
                        info.Refline2Position = null;
                        this.m_timeToCheckReflines = true;

                        break;
                    }


                }

                // Marker updates are skipped when a reference line was released.
                if (!showref)
                {
                    if (this.m_pulseGraph.Marker1Active)
                    {
                        this.m_pulseGraph.Marker1Position = e.X;
                        // The pixel is converted to a meter time with GetMarkTime; the meter then
                        // reports a marker change, which repositions the marker through GetPixPos.
                        m_meter.set_MarkerTimePosition(PwrSnsrMarkerNumberEnum.Marker1, GetMarkTime(e.X));

                    }
                    else if (this.m_pulseGraph.Marker2Active)
                    {
                        this.m_pulseGraph.Marker2Position = e.X;
                        m_meter.set_MarkerTimePosition(PwrSnsrMarkerNumberEnum.Marker2, GetMarkTime(e.X));
                    }
                }

                if (this.m_pulseGraph.ShowTimeZoom)
                {
                    PutCommandOnStack();
                    this.ChangeHorizontal(this.m_pulseGraph.TimeZoomPos1, this.m_pulseGraph.TimeZoomPos2);
                }

                // The box's second corner is taken from the release point, not the last MouseMove.
                this.m_pulseGraph.SelectionCorner2 = e.Location;

                // A box changes the timebase once and every channel's vertical range, all under
                // one undo snapshot.
                if (this.m_pulseGraph.ShowSelectionBox)
                {
                    PutCommandOnStack();
                    this.ChangeHorizontal(this.m_pulseGraph.SelectionCorner1.X, this.m_pulseGraph.SelectionCorner2.X);
                    foreach (string channel in this.ChannelNames)
                        this.ChangeVertical(this.m_pulseGraph.SelectionCorner1.Y, this.m_pulseGraph.SelectionCorner2.Y, channel);
                }

                this.m_pulseGraph.ShowSelectionBox = false;
                this.m_pulseGraph.ShowTimeZoom = false;
                this.m_Panning = false;
                this.Cursor = Cursors.Default;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Converts a pixel column to a time. The drawn grid is the control width times
        /// XScaleFactor, centred in dxPanelContainer1; clicks outside it are clamped to its edges.
        /// Width 800 and scale 0.9 give a 720 px grid with a 40 px margin, so x is clamped to
        /// 40..760.
        /// </summary>
        private float GetMarkTime(int x)
        {
            Control ctrl;
            if (this.UsingHwGraphics)
                ctrl = dxPanelContainer1;
            else
                ctrl = radPanel1;
            float time = m_meter.Timebase;
            float widthInPix = ctrl.Width * m_pulseGraph.XScaleFactor;
            float diff = .5f * (dxPanelContainer1.Width - ctrl.Width * m_pulseGraph.XScaleFactor);

            x = Math.Max((int)Math.Round(diff), x);
            x = Math.Min((int)Math.Round(widthInPix + diff), x);

            // The position across the grid times ten divisions, minus vernier divisions, plus the
            // delay: x 400 gives 0.5*10*1 ms - 5*1 ms + 0 = 0 at 1 ms/div, vernier 5, delay 0.
            var ret = (x - diff) / widthInPix * time * 10 - m_meter.Vernier * time + m_meter.Delay;
            return ret;
        }

        /// <summary>
        /// Inverse of GetMarkTime, without clamping: time 0 at 1 ms/div, vernier 5, delay 0 on the
        /// 720 px grid gives (0+5 ms)/10 ms*720 + 40 = 400. Truncated to int.
        /// </summary>
        private int GetPixPos(float time)
        {
            Control ctrl;
            if (this.UsingHwGraphics)
                ctrl = dxPanelContainer1;
            else
                ctrl = radPanel1;
            time -= m_meter.Delay;
            float timebase = m_meter.Timebase;
            float epixwidth = ctrl.Width * m_pulseGraph.XScaleFactor;
            float diff = .5f * (dxPanelContainer1.Width - ctrl.Width * m_pulseGraph.XScaleFactor);
            float ret = (time + m_meter.Vernier * timebase) / (timebase * 10) * epixwidth + diff;
            return (int)ret;
        }

        /// <summary>
        /// Updates whichever drag is active, sets the cursor from what is under the mouse and
        /// continues panning. Trigger drags change the meter's vernier and trigger level on every
        /// move.
        /// </summary>
        private void dxPanelContainer1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs ex)
        {
            // Works on a copy of the event data.
            System.Windows.Forms.MouseEventArgs e = new MouseEventArgs(ex.Button, ex.Clicks, ex.X, ex.Y, ex.Delta);
            bool retrig = false;
            try
            {
                if (this.m_pulseGraph.TriggerControlSelected)
                {
                    // The horizontal step is a fraction of the drawn width: dragging 72 px right
                    // on a 720 px grid gives hdelta -0.1 and raises the vernier by one division.
                    float hdelta = (float)(this.m_trigX - e.X) / (float)(this.dxPanelContainer1.Width * this.m_pulseGraph.XScaleFactor);
                    // The new vernier is rounded to two decimals by formatting and parsing.
                    m_meter.Vernier = Single.Parse((m_meter.Vernier - 10 * hdelta).ToString("#0.00"));

                    float perc = this.m_pulseGraph.CalculateYPercent(e.Y);
                    float tscale = (float)m_meter.GetVerticalScale(this.m_pulseGraph.TrigChannel);
                    float tcent = (float)m_meter.GetVerticalCenter(this.m_pulseGraph.TrigChannel);
                    // The level is the trigger channel's centre minus the offset from mid-height
                    // times eight divisions: centre 0, scale 10 and a percent of 0.25 give 0 -
                    // (-0.25)*10*8 = 20.
                    float newPosMag = tcent - (perc - .5f) * tscale * 8f;
                    PowerMeterManagement.PwrSnsrUnitsEnum units = m_meter.GetChannelUnits(this.m_pulseGraph.TrigChannel);
                    // Converted to dBm because the meter keeps the trigger level in dBm.
                    newPosMag = (float)PowerMeterManagement.Utilities.ConvertTodBm(newPosMag, units);
                    m_meter.TriggerLevel = newPosMag;

                    this.m_trigY = e.Y;
                    this.m_trigX = e.X;
                    retrig = true;
                }

                // Only one of these drags is updated per move; markers come first.
                if (this.m_pulseGraph.Marker1Active)
                {
                    this.m_pulseGraph.Marker1Position = e.X;
                }
                else if (this.m_pulseGraph.Marker2Active)
                {
                    this.m_pulseGraph.Marker2Position = e.X;
                }
                else if (this.m_pulseGraph.ShowTimeZoom)
                {
                    this.m_pulseGraph.TimeZoomPos2 = e.X;
                }
                else if (this.m_pulseGraph.ShowSelectionBox)
                {
                    this.m_pulseGraph.SelectionCorner2 = e.Location;
                }

                // A grabbed line follows the mouse; otherwise the cursor becomes a horizontal
                // splitter within 5 px of a line. Only lines in tracking mode Off are considered.
                foreach (string channel in ChannelNames)
                {
                    if (!m_meter.GetReflinesOn(channel))
                        continue;

                    if (m_meter.GetReflineMode(channel) != ReflineTrackingMode.Off)
                        continue;

                    if (this.m_pulseGraph.GetRefLine1Active(channel))
                    {
                        int pos = e.Y;
                        this.m_pulseGraph.GetChannel(channel).Refline1Position = e.Y;
                        this.Cursor = Cursors.HSplit;
                        break;
                    }
                    else if (this.m_pulseGraph.GetRefLine2Active(channel))
                    {
                        int pos = e.Y;
                        this.m_pulseGraph.GetChannel(channel).Refline2Position = e.Y;
                        this.Cursor = Cursors.HSplit;
                        break;
                    }

                    int dist1 = Math.Abs(this.m_pulseGraph.GetRefLine1Position(channel) - e.Y);
                    int dist2 = Math.Abs(this.m_pulseGraph.GetRefLine2Position(channel) - e.Y);

                    if (dist1 < 5)
                    {
                        this.Cursor = Cursors.HSplit;
                        break;
                    }
                    else if (dist2 < 5)
                    {
                        this.Cursor = Cursors.HSplit;
                        break;
                    }
                    else
                        this.Cursor = Cursors.Default;

                }

                // Marker hover is only tested when no reference line claimed the cursor.
                if (this.Cursor != Cursors.HSplit)
                {
                    int distm1 = Math.Abs(this.m_pulseGraph.Marker1Position - e.X);
                    int distm2 = Math.Abs(this.m_pulseGraph.Marker2Position - e.X);

                    if (distm1 < 5)
                    {
                        this.Cursor = Cursors.VSplit;
                    }
                    else if (distm2 < 5)
                    {
                        this.Cursor = Cursors.VSplit;
                    }
                    else
                        this.Cursor = Cursors.Default;
                }

                // Panning continues only in Pan mode and when the cursor is not over a marker.
                if (this.Cursor != Cursors.VSplit)
                {
                    if (this.radDropDownList1.SelectedIndex == 2)
                    {
                        if (m_Panning)
                        {
                            this.PanGraph(new Point(e.X, e.Y));
                        }
                    }
                    else
                        if (Cursor != Cursors.VSplit && Cursor != Cursors.HSplit)
                            Cursor = Cursors.Default;
                }

                // After a trigger drag the graph is updated immediately with the same conversions
                // CheckTrigAndReflines uses, instead of waiting for the next 200 ms poll.
                if (retrig)
                {
                    float level = m_meter.TriggerLevel;
                    PowerMeterManagement.PwrSnsrUnitsEnum units = m_meter.GetChannelUnits(m_pulseGraph.TrigChannel);
                    level = (float)PowerMeterManagement.Utilities.ConvertFromdBm(level, units);
                    m_pulseGraph.TriggerLevel = level;

                    m_pulseGraph.TriggerHorizontal = m_meter.Vernier * .1f - m_meter.Delay / m_meter.Timebase * .1f;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Maps a vertical pixel span to a new scale and centre for one channel; spans under 2 px
        /// are ignored. Height 400 and YScaleFactor 0.9 give a 360 px grid with a 20 px margin, so
        /// rows 110 and 200 give voffpc 0.25 and 0.5.
        /// </summary>
        private void ChangeVertical(int Yintersect1, int Yintersect2, string channel)
        {
            float volt1Scale = (float)m_meter.GetVerticalScale(channel);
            int diff = Math.Abs(Yintersect1 - Yintersect2);
            if (diff < 2)
                return;

            // New scale is the old one times the selected fraction of the grid height: 90 px of
            // 360 gives 0.25.
            float deltavert = (diff) / (dxPanelContainer1.Height * this.m_pulseGraph.YScaleFactor);
            float voffpc = (Math.Min(Yintersect1, Yintersect2)
                    - .5f * (dxPanelContainer1.Height - dxPanelContainer1.Height * m_pulseGraph.YScaleFactor)) / (dxPanelContainer1.Height * m_pulseGraph.YScaleFactor);
            float voffpc2 = (Math.Max(Yintersect1, Yintersect2)
                    - .5f * (dxPanelContainer1.Height - dxPanelContainer1.Height * m_pulseGraph.YScaleFactor)) / (dxPanelContainer1.Height * m_pulseGraph.YScaleFactor);
            // Division offsets from the centre: with 8 divisions, 0.25 gives +2 and 0.5 gives 0.
            float bottomDiv = .5f * m_pulseGraph.VerticalDivisionCount - voffpc * m_pulseGraph.VerticalDivisionCount;
            float topDiv = .5f * m_pulseGraph.VerticalDivisionCount - voffpc2 * m_pulseGraph.VerticalDivisionCount;

            // At scale 10 and centre 0 the span runs from +20 to 0, so the new centre is 10 and
            // the new scale 2.5, fitting those levels to the full height.
            float newbottom = bottomDiv * volt1Scale + (float)(m_meter.GetVerticalCenter(channel));
            float newtop = topDiv * volt1Scale + (float)(m_meter.GetVerticalCenter(channel));
            float newCenter = .5f * (newbottom + newtop);

            m_meter.SetVerticalScale(channel, volt1Scale * deltavert);
            m_meter.SetVerticalCenter(channel, newCenter);
        }

        /// <summary>
        /// Maps a horizontal pixel span to a new timebase and delay so that span fills the grid. On
        /// a 720 px grid with a 40 px margin, columns 220 and 400 at 1 ms/div, vernier 5, delay 0
        /// give a 0.25 fraction, timebase 0.25 ms and delay -1.25 ms.
        /// </summary>
        private void ChangeHorizontal(int Xintersect1, int Xintersect2)
        {
            float timebase = m_meter.Timebase;
            int diff = Math.Abs(Xintersect1 - Xintersect2);
            if (diff < 2)
                return;

            // Spans under 2 px are ignored above; deltahor is the fraction of the grid width
            // selected.
            float deltahor = (diff) / (dxPanelContainer1.Width * this.m_pulseGraph.XScaleFactor);
            float hoffpc = (Math.Min(Xintersect1, Xintersect2)
                    - .5f * (dxPanelContainer1.Width - dxPanelContainer1.Width * m_pulseGraph.XScaleFactor)) / (dxPanelContainer1.Width * m_pulseGraph.XScaleFactor);
            float hoffpc2 = (Math.Max(Xintersect1, Xintersect2)
                    - .5f * (dxPanelContainer1.Width - dxPanelContainer1.Width * m_pulseGraph.XScaleFactor)) / (dxPanelContainer1.Width * m_pulseGraph.XScaleFactor);
            float leftDiv = hoffpc * 10;
            float rightDiv = hoffpc2 * 10;

            // The arithmetic keeps the left edge of the selection at the left of the new view: the
            // old left edge at x 220 is -2.5 ms, and the new view starts at -0.25 ms*5 - 1.25 ms =
            // -2.5 ms.
            float leftVert = 10 * ((m_meter.Vernier - leftDiv) / (rightDiv - leftDiv));
            float newtimebase = (m_meter.Vernier - leftVert) * timebase * deltahor;

            m_meter.Delay = m_meter.Delay + newtimebase;
            m_meter.Timebase = timebase * deltahor;
        }

        /// <summary>
        /// Pans by the movement since the previous MouseMove. Dragging down raises each visible
        /// channel's vertical centre; dragging left raises the delay. Example: on a 900 px grid,
        /// dragging 90 px left gives hofft 0.1 and adds one timebase to the delay. On a 400 px tall
        /// grid, dragging 50 px down gives vofft 0.125 and adds one division (scale * 8 * 0.125) to
        /// the centre.
        /// </summary>
        private void PanGraph(Point newPoint)
        {
            try
            {
                // Screen y grows downward, so offsV is new minus old while offsH is old minus new;
                // a drag down and left gives positive values for both.
                int offsH = m_panPointX - newPoint.X;
                int offsV = newPoint.Y - m_panPointY;
                m_panPointY = newPoint.Y;
                m_panPointX = newPoint.X;
                float hofft = (float)offsH / (dxPanelContainer1.Width * m_pulseGraph.XScaleFactor);
                float vofft = (float)offsV / (dxPanelContainer1.Height * m_pulseGraph.YScaleFactor);

                string[] channels = this.ChannelNames;

                // The cursor shows the drag direction, such as PanSW for a drag down and left, or
                // NoMove2D when the mouse did not move.
                if (vofft > 0)
                {
                    Cursor = Cursors.PanSouth;
                    if (hofft > 0)
                    {
                        Cursor = Cursors.PanSW;
                    }
                    else if (hofft < 0)
                    {
                        Cursor = Cursors.PanSE;
                    }
                }
                else if (vofft < 0)
                {
                    Cursor = Cursors.PanNorth;
                    if (hofft > 0)
                    {
                        Cursor = Cursors.PanNW;
                    }
                    else if (hofft < 0)
                    {
                        Cursor = Cursors.PanNE;
                    }
                }
                else
                {
                    if (hofft > 0)
                    {
                        Cursor = Cursors.PanWest;
                    }
                    else if (hofft < 0)
                    {
                        Cursor = Cursors.PanEast;
                    }
                    else
                        Cursor = Cursors.NoMove2D;
                }

                // Only channels that are on are moved.
                for (int i = 0; i < channels.Length; i++)
                {
                    if (m_meter.GetChannelOnOff(channels[i]))
                    {
                        float newVert = (float)m_meter.GetVerticalCenter(channels[i]) + (float)(m_meter.GetVerticalScale(channels[i]) * 8 * vofft);
                        m_meter.SetVerticalCenter(channels[i], newVert);
                        // The centre is read back and sent again when it differs from the
                        // requested value by more than 1% of the scale.
                        var cent = m_meter.GetVerticalCenter(channels[i]);
                        if (Math.Abs(newVert - cent) > .01 * m_meter.GetVerticalScale(channels[i]))
                        {
                            m_meter.SetVerticalCenter(channels[i], newVert);
                        }
                    }
                }

                float hdelta = 10 * hofft * m_meter.Timebase;
                m_meter.Delay = m_meter.Delay + hdelta;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Leaving the panel cancels every drag and clears reference-line drag positions, so a
        /// release outside the panel changes nothing.
        /// </summary>
        private void dxPanelContainer1_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.Default;
                this.m_pulseGraph.Marker1Active = false;
                this.m_pulseGraph.Marker2Active = false;
                this.m_pulseGraph.ShowSelectionBox = false;
                this.m_pulseGraph.ShowTimeZoom = false;
                this.m_Panning = false;
                foreach (string channel in ChannelNames)
                {
                    this.m_pulseGraph.SetRefLine1Position(channel, null);
                    this.m_pulseGraph.SetRefLine2Position(channel, null);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Losing mouse capture cancels drags in the same way as leaving the panel.
        /// </summary>
        private void dxPanelContainer1_MouseCaptureChanged(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.Default;
                this.m_pulseGraph.Marker1Active = false;
                this.m_pulseGraph.Marker2Active = false;
                this.m_pulseGraph.ShowSelectionBox = false;
                this.m_pulseGraph.ShowTimeZoom = false;
                this.m_Panning = false;
                foreach (string channel in ChannelNames)
                {
                    this.m_pulseGraph.SetRefLine1Position(channel, null);
                    this.m_pulseGraph.SetRefLine2Position(channel, null);
                }
            }
            catch
            {
            }
        }

        private void radPanel1_Scroll(object sender, ScrollEventArgs e)
        {

        }

        private void radPanel1_ZoomGesture(object sender, ZoomGestureEventArgs e)
        {
            System.Diagnostics.Debug.WriteLine(e.Zoom);
        }

        /// <summary>
        /// Keeps the pan cursor while the mouse rests during a pan.
        /// </summary>
        private void dxPanelContainer1_MouseHover(object sender, EventArgs e)
        {
            if (m_Panning)
                this.Cursor = Cursors.NoMove2D;
        }

        /// <summary>
        /// Escape selects the "None" cursor mode; Ctrl+Z undoes and Ctrl+Y redoes.
        /// </summary>
        private void GraphView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.radDropDownList1.SelectedIndex = 3;
            }

            // Modifiers holds only modifier flags, so Keys.Control is the comparison that matches
            // Ctrl; the key-code values are never equal to it.
            if (e.Modifiers == Keys.Control || e.Modifiers == Keys.ControlKey ||
                e.Modifiers == Keys.LControlKey || e.Modifiers == Keys.RControlKey)
            {
                if (e.KeyCode == Keys.Z)
                    this.UndoCommand();
                if (e.KeyCode == Keys.Y)
                    this.RedoCommand();
            }
        }

        /// <summary>
        /// Toggled on each timer3 tick to make the status picture blink.
        /// </summary>
        private volatile bool showPic = true;
        public string StatMessage { get; set; }
        public Image MeasStatus { get; set; }
        /// <summary>
        /// Status bits read by MeasLoop to decide whether persistence captures this trace.
        /// </summary>
        public VirtualPowerMeter.StatBits StatBits { get; set; }

        /// <summary>
        /// Every 500 ms alternates between showing the status image (the Triggered image when none
        /// is set) and an empty picture, giving a one-second blink.
        /// </summary>
        private void timer3_Tick(object sender, EventArgs e)
        {
            try
            {
                if (this.showPic)
                {
                    if (this.MeasStatus == null)
                        pictureBox1.Image = MeasStatus = CommonControls.Properties.Resources.Triggered;
                    pictureBox1.Image = this.MeasStatus;
                }
                else
                {
                    pictureBox1.Image = null;
                }

                // An empty message leaves the previous text in place.
                if (!string.IsNullOrEmpty(this.StatMessage))
                {
                    label1.Text = this.StatMessage;
                }

                showPic = !showPic;
            }
            catch
            {
            }
        }


        /// <summary>
        /// Catches any exception from the undo so a click cannot throw.
        /// </summary>
        private void UndoButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.UndoCommand();
            }
            catch
            {
            }
        }

        private void RedoButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.RedoCommand();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Swallows every key except Up and Down in the command bar, so only arrow keys change the
        /// dropdown.
        /// </summary>
        private void radDropDownList1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Up && e.KeyCode != Keys.Down)
                e.Handled = true;
        }

        /// <summary>
        /// Character keys are swallowed entirely.
        /// </summary>
        private void radDropDownList1_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void radDropDownList1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Up && e.KeyCode != Keys.Down)
                e.Handled = true;
        }

        /// <summary>
        /// Shows the software panel in front during the resize and requests a device rebuild once
        /// the form is loaded and not closing.
        /// </summary>
        private void dxPanelContainer1_Resize(object sender, EventArgs e)
        {
            this.radPanel1.Visible = true;
            this.radPanel1.BringToFront();
            this.m_isResizing = true;
            if (!loaded)
                return;

            if (closing)
                return;

            this.InitNeeded = true;
        }

        /// <summary>
        /// Time of the latest Direct3D panel size change; resizeTimer_Tick waits until a full
        /// interval has passed since it.
        /// </summary>
        DateTime m_LastSizeChangeEvent = DateTime.Now;
        /// <summary>
        /// Marks a resize and, once loaded and not closing, requests a device rebuild and records
        /// the time.
        /// </summary>
        private void dxPanelContainer1_SizeChanged(object sender, EventArgs e)
        {
            m_isResizing = true;
            if (!loaded)
                return;

            if (closing)
                return;

            this.InitNeeded = true;
            this.m_LastSizeChangeEvent = DateTime.Now;
        }

        /// <summary>
        /// A new parent invalidates the device's window binding, so a rebuild is requested.
        /// </summary>
        private void dxPanelContainer1_ParentChanged(object sender, EventArgs e)
        {
            if (!loaded)
                return;

            if (closing)
                return;

            this.InitNeeded = true;
        }

        private void Centerlabel_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired to radPanel2's size changes: places the three axis labels 2 px above the bottom,
        /// sizes both drawing panels to end 2 px above the labels and starts resizeTimer. A 500 px
        /// panel with 15 px labels puts them at 483, and a drawing panel at y 30 gets height 483 -
        /// 2 - 30 = 451.
        /// </summary>
        private void GraphView_Resize(object sender, EventArgs e)
        {
            try
            {
                int fourth = 2;
                int loc = radPanel2.Height - this.Centerlabel.Height - fourth;
                this.Centerlabel.Location = new Point(this.Centerlabel.Location.X, loc);
                this.LeftLabel.Location = new Point(this.LeftLabel.Location.X, loc);
                this.RightLabel.Location = new Point(this.RightLabel.Location.X, loc);

                // The software panel is shown in front during the resize and sent back by
                // resizeTimer_Tick.
                if (!this.radPanel1.Visible)
                    this.radPanel1.Visible = true;

                this.radPanel1.BringToFront();
                this.dxPanelContainer1.Height = loc - fourth - dxPanelContainer1.Location.Y;
                this.radPanel1.Height = loc - fourth - this.radPanel1.Location.Y;
                this.m_isResizing = true;

                this.resizeTimer.Enabled = true;
            }
            catch (Exception ee)
            {
            }

        }

        private void RightLabel_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keeps the right label 2 px from the right edge of radPanel2 whenever its width changes.
        /// </summary>
        private void RightLabel_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                this.Update();
                this.RightLabel.Location = new Point(radPanel2.Width - this.RightLabel.Width - 2, this.RightLabel.Location.Y);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Centres the label on the form's width, not radPanel2's.
        /// </summary>
        private void Centerlabel_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                this.Centerlabel.Location = new Point(this.Width / 2 - this.Centerlabel.Width / 2, Centerlabel.Location.Y);
            }
            catch
            {
            }
        }


        /// <summary>
        /// Only raises the flag; the measurement thread reads reference lines on its next pass.
        /// </summary>
        private void timer4_Tick(object sender, EventArgs e)
        {
            this.m_timeToCheckReflines = true;
        }

        private void radButtonElement2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Searches for a usable view of a periodic signal. It resets trigger and time settings,
        /// puts every measurement channel on in watts, picks the first channel whose |max|/|min|
        /// exceeds 4 (CH1 if none), then tries decreasing timebases until duty cycle and then
        /// period or width read valid. On success each channel is switched to dBm and fitted
        /// vertically; on failure the prior settings are loaded back.
        /// </summary>
        private bool Autoset(out string message)
        {
            bool succeeded = false;
            // The clone is the settings restored when no signal is found.
            PowerMeterSettings settings = (PowerMeterSettings)m_meter.GetSettings().Clone();

            message = "";

            // A fixed start: normal trigger on channel 1, no holdoff or delay, 1 ms/div and
            // vernier 5.
            m_meter.TriggerMode = PwrSnsrTriggerModeEnum.TriggerModeNormal;
            m_meter.Holdoff = 0;
            m_meter.Delay = 0;
            m_meter.TriggerSource = PwrSnsrTriggerSourceEnum.TriggerSourceChannel1;
            m_meter.Timebase = .001f;
            this.m_meter.Vernier = 5;
            PwrSnsrTriggerSourceEnum source = this.m_meter.TriggerSource;

            Dictionary<string, double[]> uptimes = new Dictionary<string, double[]>();
            string[] sources = m_meter.GetMeasChannelNames();
            foreach (string chan in sources)
            {
                m_meter.SetChannelUnits(PwrSnsrUnitsEnum.Watts, chan);
                m_meter.SetChannelOnOff(chan, true);
            }
            m_meter.InitiateContinuous = true;
            m_meter.Clear();

            string maxchan = "CH1";
            // Each channel is tried as the trigger source, with 500 ms for a new trace before
            // fetching.
            foreach (string chan in sources)
            {
                Thread.Sleep(500);
                // "CH2" becomes "TriggerSourceChannel2", parsed case-insensitively.
                string schan = chan.ToLower().Replace("ch", "TriggerSourceChannel");
                var src2 = (PwrSnsrTriggerSourceEnum)Enum.Parse(typeof(PwrSnsrTriggerSourceEnum), schan, true);
                this.m_meter.TriggerSource = src2;
                float[] adata = new float[0];

                this.m_meter.FetchWaveform(chan, ref adata);

                float min = 1e15f;
                float max = -1e15f;
                for (int i = 0; i < adata.Length; i++)
                {
                    if (adata[i] < min)
                        min = adata[i];
                    if (adata[i] > max)
                        max = adata[i];
                }

                uptimes.Add(chan, new double[2] { min, max });

                // A channel whose peak is more than four times its minimum in magnitude is taken;
                // samples of 0.1 and 1 give 10 and select it.
                if (Math.Abs(max) / Math.Abs(min) > 4)
                {
                    maxchan = chan;
                    break;
                }
            }

            // Timebases tried in this order, from 1 ms/div downward.
            float[] vals = new float[] { 
                1e-3f,
                5e-4f,
                2e-4f,
                1e-4f,
                5e-5f,
                4.02780696509584E-05f,
                1e-5f, 
                5e-6f, 
                2e-6f, 
                1e-6f, 
                5e-7f, 
                2e-7f, 
                1e-7f, 
                5e-8f, 
                2e-8f, 
                1e-8f, 
                5e-9f 
            };

            bool foundGood = false;
            float peaktopeak = 0;
            // Until a valid duty cycle is found, each timebase only waits 500 ms and reads duty
            // cycle; afterwards each one reads period or width and stops at the first valid
            // answer.
            foreach (float val in vals)
            {
                m_meter.Clear();
                m_meter.Timebase = val;

                var status = PwrSnsrCondCodeEnum.Invalid;
                if (!foundGood)
                {
                    Thread.Sleep(500);
                    peaktopeak = (float)this.m_meter.FetchDutyCycle(maxchan, ref status);
                    if (status == PwrSnsrCondCodeEnum.Valid)
                        foundGood = true;
                }
                else
                {
                    // For every value in vals this is 300 ms, since 1 ms/div gives only 12.12.
                    Thread.Sleep((int)Math.Max(this.m_meter.Timebase * 10.1e3 * 1.2, 300));
                    // A reading above 7 in peaktopeak leads to the period, otherwise to the width.
                    if (peaktopeak > 7)
                    {
                        float period = this.m_meter.FetchPeriod(maxchan, ref status);
                        if (status == PwrSnsrCondCodeEnum.Valid)
                        {
                            // A 1 ms period gives timebase 1e-3/22*10 = 0.4545 ms/div.
                            this.m_meter.Timebase = period / 22f * 10;
                            succeeded = true;
                            break;
                        }
                    }
                    else
                    {
                        float width = this.m_meter.FetchWidth(maxchan, ref status);
                        if (status == PwrSnsrCondCodeEnum.Valid)
                        {
                            // Widths under 100 ns are treated as 100 ns.
                            if (width < 100e-9)
                                width = 100e-9f;

                            this.m_meter.Timebase = width / 7.2f;

                            // Since the timebase is width/7.2, this ratio is 7.2/20 = 0.36 when
                            // the meter keeps that timebase, so vert is 0.14, rounds to 0.1 and
                            // the vernier becomes 1.
                            double vert = .5 - width / (m_meter.Timebase * 10 * 2);

                            vert = .1 * Math.Round(vert * 10, MidpointRounding.AwayFromZero);

                            this.m_meter.Vernier = (float)vert * 10;
                            succeeded = true;
                            break;
                        }
                    }
                }
            }

            // UndoCommand pops the snapshot the click handler pushed and sends it to the meter
            // before the cloned settings are loaded.
            if (!succeeded)
            {
                message = "No triggerable signal found.";
                this.UndoCommand();
                m_meter.LoadSettings(settings);
            }
            else
            {
                // Each channel is fitted from its own new trace, not from the earlier readings.
                foreach (string chan in sources)
                {
                    float[] adata = new float[0];
                    this.m_meter.FetchWaveform(chan, ref adata);

                    float min = 1e15f;
                    float max = -1e15f;
                    for (int i = 0; i < adata.Length; i++)
                    {
                        if (adata[i] < min)
                            min = adata[i];
                        if (adata[i] > max)
                            max = adata[i];
                    }

                    // Magnitudes are converted from watts to dBm before fitting.
                    min = (float)Utilities.ConvertFromWatts(Math.Abs(min), PwrSnsrUnitsEnum.dBm);
                    max = (float)Utilities.ConvertFromWatts(Math.Abs(max), PwrSnsrUnitsEnum.dBm);

                    this.m_meter.SetChannelUnits(PwrSnsrUnitsEnum.dBm, chan);
                    // Centre midway and scale one eighth of the span, so eight divisions cover it:
                    // min -20 dBm and max 0 give centre -10 and scale 2.5.
                    this.m_meter.SetVerticalCenter(chan, (max - min) * .5f + min);
                    this.m_meter.SetVerticalScale(chan, (max - min) * .125f);
                }
            }
            return succeeded;
        }

        /// <summary>
        /// Same sequence as AutoSetButton_Click: a snapshot for undo, a wait cursor, Autoset, a
        /// message on failure, then the previous cursor.
        /// </summary>
        private void radButtonElement2_Click_1(object sender, EventArgs e)
        {
            string ret = "";
            var curs = this.Cursor;
            // The snapshot must be pushed before Autoset, whose failure path pops it with
            // UndoCommand.
            this.PutCommandOnStack();
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (!this.Autoset(out ret))
                    AppMessageBox.Instance.Show(this, "Autoset failed for the following reason: " + ret,
                       "Error", MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
            }
            catch (Exception ex)
            {
                AppMessageBox.Instance.Show(this, "Autoset failed for the following reason: " + ex.Message,
                       "Error", MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
            }
            this.Cursor = curs;
        }

        private void UndoButton_Click_1(object sender, EventArgs e)
        {
            try
            {
                this.UndoCommand();
            }
            catch
            {
            }
        }

        private void RedoButton_Click_1(object sender, EventArgs e)
        {
            try
            {
                this.RedoCommand();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Toolbar Autoset: snapshots for undo, runs Autoset with a wait cursor and shows the
        /// reason on failure or exception, then restores the previous cursor.
        /// </summary>
        private void AutoSetButton_Click(object sender, EventArgs e)
        {
            string ret = "";
            var curs = this.Cursor;
            this.PutCommandOnStack();
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (!this.Autoset(out ret))
                    AppMessageBox.Instance.Show(this, "Autoset failed for the following reason: " + ret,
                       "Error", MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
            }
            catch (Exception ex)
            {
                AppMessageBox.Instance.Show(this, "Autoset failed for the following reason: " + ex.Message,
                       "Error", MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
            }
            this.Cursor = curs;
        }

        private void radPanel1_Resize(object sender, EventArgs e)
        {
        }

        private void commandBarDropDownButton2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Ends a resize only after a full interval (500 ms) without a dxPanelContainer1 size
        /// change. It then resumes drawing; one tick later, once the graph is drawn at its new size
        /// (markers map through the drawn picture), it reloads labels and markers with a "reset"
        /// and puts the software panel back behind.
        /// </summary>
        private void resizeTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Each size change pushes the end back a full interval, so continuous dragging
                // keeps the resize open.
                if ((DateTime.Now - this.m_LastSizeChangeEvent).TotalMilliseconds < resizeTimer.Interval)
                    return;
                if (this.m_isResizing)
                {
                    this.m_isResizing = false;
                    return;
                }
                m_meter_PropertyChanged(this, new PropertyChangedEventArgs("reset"));
                this.resizeTimer.Enabled = false;
                this.radPanel1.SendToBack();
            }
            catch
            {
            }
        }
	}
}
