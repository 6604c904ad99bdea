/*
 * Hosts one virtual power meter's measurement and control forms in a RadDock, with a command bar
 * that opens them and a status strip fed by polling. The constructor binds the meter by resource
 * name and builds the channel menus. When no channel supports stat mode, it also disables the
 * three statistics buttons and installs a message filter that explains them on hover. DockWindows
 * matches each form to a dock window by title, or creates the default set, and closes every other
 * window; its initial call also resets the meter and applies saved settings. The Add* methods
 * create a form with its host window, or adopt both from a loaded layout. timer1 polls acquisition
 * status every 250 ms, meter property changes run on the UI thread through one cached action, and
 * a skew change schedules a delayed user calibration save through timer2 and a background worker;
 * closing saves calibration and the command bar layout, then closes the forms and finally the
 * meter.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using PowerMeterManagement;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

namespace CommonControls
{

    /// <summary>
    /// The form that hosts the docked measurement and control windows of a virtual power meter
    /// </summary>
    internal class ScenarioWindow : RadForm, IMessageFilter
    {
        /// <summary>
        /// Last seen main form window state. It starts at Minimized, so the first restore or
        /// maximize triggers a re-layout.
        /// </summary>
        FormWindowState m_winState = FormWindowState.Minimized;
        /// <summary>
        /// Host windows paired with the form properties below. Each is set by its Add* method,
        /// either to a newly docked window or to a window adopted from a loaded layout, and stays
        /// null until then. AddCCDF and AddModModeWin set theirs back to null when their form turns
        /// out disposed, and the FormClosed handlers close these windows, so code touching them
        /// sits in try blocks.
        /// </summary>
        private HostWindow m_GraphWin = null;
        private HostWindow m_CCDFWin = null;
        private HostWindow m_ModWin = null;
        private HostWindow m_AmeasWin = null;
        private HostWindow m_StatMeasWin = null;
        private HostWindow m_ChanWin = null;
        private HostWindow m_TimeTrigWin = null;
        private HostWindow m_MarkWin = null;
        private HostWindow m_PulseDefWin = null;
        private HostWindow m_StatControlWin = null;
        /// <summary>
        /// Two separate tooltips: m_toolTip is used by TabItem_MouseHover for full tab titles,
        /// while m_disabledtoolTip is used only by ShowDisabledToolTip, at the cursor position.
        /// </summary>
        private RadToolTip m_toolTip = new RadToolTip();
        private RadToolTip m_disabledtoolTip = new RadToolTip();
        /// <summary>
        /// Used as a one-shot delay: ShowDisabledToolTip starts it with a 2000 ms interval and
        /// M_tooltipTimer_Tick stops it on its first tick. Its tick handler is attached in the
        /// constructor.
        /// </summary>
        System.Windows.Forms.Timer m_tooltipTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Set once in the constructor. True when at least one channel supports stat mode.
        /// </summary>
        private bool mStatModeSupport = false;
        /// <summary>
        /// Milliseconds from the first pending skew change to the user calibration save.
        /// </summary>
        private int m_FlashSaveInterval = 5000;

        /// <summary>
        /// Designer container that owns timer1 and timer2; Dispose releases it, which disposes both
        /// timers with it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Docking host for every measurement and control window. Its DockWindows collection is
        /// what FindWindowbyText searches, what the sweep in DockWindows closes, and what
        /// SaveSettings and GetDockLayout serialize.
        /// </summary>
        private Telerik.WinControls.UI.Docking.RadDock radDock1;
        private Telerik.WinControls.UI.Docking.DocumentContainer documentContainer1;
        private Telerik.WinControls.UI.RadStatusStrip radStatusStrip2;
        /// <summary>
        /// Rewritten by ServiceTimer on every poll with the current m_StatMsg; the sample and
        /// trigger rate labels next to it get text padded to 30 characters.
        /// </summary>
        private Telerik.WinControls.UI.RadLabelElement MeasStateLabel;
        private Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator2;
        private Telerik.WinControls.UI.RadLabelElement SampleRateLabel;
        private Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator3;
        private Telerik.WinControls.UI.RadLabelElement TriggerRateLabel;
        /// <summary>
        /// Status poll timer, enabled in InitializeComponent at 250 ms, so polling starts as soon
        /// as the form exists. The property handler stops it on a "replacechannel" change and
        /// starts it again on an "open" change, so no status is read between those two changes.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private Telerik.WinControls.UI.RadButtonElement radButtonElement6;
        private Telerik.WinControls.UI.RadButtonElement radButtonElement7;
        private Telerik.WinControls.UI.RadButtonElement radImageButtonElement5;
        /// <summary>
        /// Holds radDock1, which fills it; the constructor and the SizeChanged handlers place this
        /// panel between the command bar and the status strip.
        /// </summary>
        private Telerik.WinControls.UI.RadPanel radPanel1;
        /// <summary>
        /// Command bar with two rows: measurement and control window buttons on the first,
        /// acquisition control and channel configuration on the second. Its layout is saved to and
        /// restored from application settings, and strips are kept from floating.
        /// </summary>
        private Telerik.WinControls.UI.RadCommandBar radCommandBar1;
        private Telerik.WinControls.UI.CommandBarRowElement commandBarRowElement1;
        private Telerik.WinControls.UI.CommandBarStripElement commandBarStripElement1;
        private Telerik.WinControls.UI.CommandBarButton commandBarButton1;
        private Telerik.WinControls.UI.RadButtonElement radButtonElement9;
        private Telerik.WinControls.UI.RadButtonElement radButtonElement10;
        private Telerik.WinControls.UI.CommandBarButton commandBarButton2;
        private Telerik.WinControls.UI.CommandBarButton commandBarButton3;
        private Telerik.WinControls.UI.CommandBarStripElement commandBarStripElement2;
        private Telerik.WinControls.UI.CommandBarStripElement commandBarStripElement3;
        private Telerik.WinControls.UI.CommandBarStripElement commandBarStripElement4;
        private Telerik.WinControls.UI.CommandBarButton commandBarButton4;
        private Telerik.WinControls.UI.CommandBarButton commandBarButton6;
        private Telerik.WinControls.UI.CommandBarButton commandBarButton7;
        private Telerik.WinControls.UI.CommandBarButton commandBarButton8;
        private Telerik.WinControls.UI.CommandBarButton commandBarButton9;
        private Telerik.WinControls.UI.CommandBarButton commandBarButton5;
        private Telerik.WinControls.UI.CommandBarRowElement commandBarRowElement2;
        private Telerik.WinControls.UI.CommandBarButton commandBarButton11;
        private Telerik.WinControls.UI.CommandBarButton commandBarButton10;
        private Telerik.WinControls.UI.CommandBarButton commandBarButton12;
        private Telerik.WinControls.UI.CommandBarButton commandBarButton13;
        private Telerik.WinControls.UI.CommandBarButton commandBarButton14;
        private Telerik.WinControls.UI.CommandBarButton commandBarButton15;
        private Telerik.WinControls.UI.CommandBarStripElement commandBarStripElement5;
        private Telerik.WinControls.UI.CommandBarButton commandBarButton16;
        private Telerik.WinControls.UI.CommandBarButton commandBarButton17;
        private Telerik.WinControls.UI.CommandBarButton commandBarButton18;
        private Telerik.WinControls.UI.CommandBarButton commandBarButton19;
        private Telerik.WinControls.UI.CommandBarButton commandBarButton20;
        private Telerik.WinControls.UI.CommandBarStripElement commandBarStripElement6;
        private Telerik.WinControls.UI.CommandBarButton commandBarButton21;
        private Telerik.WinControls.UI.CommandBarButton commandBarButton22;
        private Telerik.WinControls.UI.CommandBarButton commandBarButton23;
        private Telerik.WinControls.UI.CommandBarButton commandBarButton24;
        private Telerik.WinControls.UI.CommandBarButton commandBarButton25;
        private Telerik.WinControls.UI.CommandBarButton commandBarButton26;
        private Telerik.WinControls.UI.CommandBarStripElement commandBarStripElement7;
        /// <summary>
        /// Filled in the constructor with one item per non-memory channel, each showing the channel
        /// color; clicking one runs item_Click to swap the sensor on that channel.
        /// </summary>
        private Telerik.WinControls.UI.CommandBarDropDownButton SwapDropDownButton;
        /// <summary>
        /// Rebuilt by the "mem" branch of the property handler from the memory channels in use.
        /// InitializeComponent leaves it disabled, so it stays unusable until that branch adds an
        /// item.
        /// </summary>
        private Telerik.WinControls.UI.CommandBarDropDownButton SaveMemChanButton;
        private Telerik.WinControls.UI.CommandBarDropDownButton commandBarDropDownButton1;
        private Telerik.WinControls.UI.CommandBarDropDownButton commandBarDropDownButton2;
        /// <summary>
        /// Filled in the constructor with one item per memory channel; clicking one runs
        /// itemMemUpl_Click to load that channel from an archive file.
        /// </summary>
        private Telerik.WinControls.UI.CommandBarDropDownButton UploadMemChanButton;
        private Telerik.WinControls.UI.CommandBarButton commandBarButton27;
        /// <summary>
        /// Save-delay timer with a 1000 ms interval, not enabled at design time. The "skew" branch
        /// enables it and timer2_Tick stops it once the save is due, so it ticks only while a save
        /// is pending.
        /// </summary>
        private System.Windows.Forms.Timer timer2;


        /// <summary>
        /// Gets the graph form to display traces
        /// </summary>
        public GraphView GraphView
        {
            // Set by AddGraph, which either creates a new view or adopts the one found in a layout
            // window. CheckmeasStatus and ServiceTimer write to it only while it is non-null and
            // not disposed.
            get; protected set;
        }

        /// <summary>
        /// Gets the form that displays CCDF and PDF plots
        /// </summary>
        public CcdfForm CCDFView
        {
            // Set by AddCCDF and cleared there when the form is disposed after Start.
            get; protected set;
        }

        /// <summary>
        /// Gets the form for modulated mode
        /// </summary>
        public ModulatedModeWindow ModView
        {
            // Set by AddModModeWin; MainForm_ResizeEnd loads it again into the meter view window.
            get; protected set;
        }

        /// <summary>
        /// Gets the sensor settings form
        /// </summary>
        public ChannelControlForm ChannelForm
        {
            // Set by AddChanControlForm, which leaves it null when the new form disposes itself
            // during construction.
            get; protected set;
        }

        /// <summary>
        /// Gets the form for automatic measurements
        /// </summary>
        public AutoMeasForm AmeasForm
        {
            // Set and started by AddAmeas; it is the first form closed in TraceWindow_FormClosing.
            get; protected set;
        }

        /// <summary>
        /// Gets the form for statistical measurements
        /// </summary>
        public StatMeasForm StatMeasForm
        {
            // Set by AddStatMeas, which also mirrors its title onto the host window.
            get; protected set;
        }

        /// <summary>
        /// Gets the time and trigger form
        /// </summary>
        public TimeTrigForm TimeTriggerForm
        {
            // Set by AddTrigForm; DockWindows passes the current value to FindWindowbyText when
            // one exists.
            get; protected set;
        }

        /// <summary>
        /// Gets the pulse definitions form
        /// </summary>
        public PulseDefinitionsForm PulseDefForm
        {
            // AddAddPulseDefForm replaces it with a new instance on every call, including when a
            // layout window is adopted.
            get; protected set;
        }

        /// <summary>
        /// Gets the form to change and modify individual markers
        /// </summary>
        public MarkerControlForm MarkForm
        {
            // AddMarkForm replaces it with a new instance on every call, in the layout path as
            // well.
            get; protected set;
        }

        /// <summary>
        /// Gets statistical mode control form
        /// </summary>
        public StatmodeControlForm StatControlForm
        {
            // Replaced by a new instance in both paths of AddStatControlForm.
            get; protected set;
        }

        /// <summary>
        /// Gets or sets the associated resource
        /// </summary>
        public string Resource
        {
            // Set in the constructor and replaced with the meter's ResourceName on an "open"
            // property change. Every hosted form is built with it, the USB plug handler matches
            // against it, and TraceWindow_FormClosing uses it to find the meter to close.
            get; protected set;
        }

        private readonly object lockObj = new object();
        /// <summary>
        /// Looked up once in the constructor and used for every meter call afterwards; the UI
        /// handlers, both timers and the save worker read it, and nothing in this class reassigns
        /// it after the constructor.
        /// </summary>
        volatile PowerMeterManagement.VirtualPowerMeter m_meter = null;

        /// <summary>
        /// Gets the title bar text for the given resource name
        /// </summary>
        /// <param name="resource">VISA resource string for the meter of interest</param>
        /// <returns>A text string describing the sensor attached to the meter</returns>
        static public string GetTitleBarText(string resource)
        {
            // Looks the meter up by name and formats it with the overload below, whose catch
            // absorbs any failure during formatting.
            return GetTitleBarText(PowerMeterManagement.VirtualPowerMeter.GetByResourceName(resource));
        }

        /// <summary>
        /// Gets the title bar text for the given meter
        /// </summary>
        /// <param name="meter">Virtual Power Meter object for which to get text</param>
        /// <returns>A text string describing the sensor attached to the meter</returns>
        static public string GetTitleBarText(VirtualPowerMeter meter)
        {
            // Builds " – " followed by model|serial for each non-memory channel, comma separated.
            // A channel name without "CH" is appended in parentheses. Example: channels CH1, CH2
            // and MEM1 with models A and B and serials 1 and 2 give " – A|1,B|2". The "MEM" match
            // is case-sensitive. A null meter or any failure returns what was built so far, which
            // is at least " – ".
            string titletext = " – ";
            try
            {
                bool first = true;
                // Channels appear in the order GetChannelNames returns them, so the title lists
                // sensors in the meter's channel order.
                foreach (string ch in meter.GetChannelNames())
                {
                    if (!System.Text.RegularExpressions.Regex.IsMatch(ch, "MEM"))
                    {
                        if (!first)
                        {
                            titletext += ",";
                        }
                        titletext += meter.GetChannelModelNumber(ch);
                        titletext += "|";
                        titletext += meter.GetChannelSerialNumber(ch);
                        if ((!ch.Contains("CH")))
                        {
                            titletext += "(" + ch + ")";
                        }
                        // Cleared only after a channel has been appended, so skipped memory
                        // channels never produce a leading or doubled comma.
                        first = false;
                    }
                }
            }
            catch
            {
            }
            // The result is appended to the window title, and that title is the key SaveSettings
            // and RestoreSettings use for dock layouts.
            return titletext;
        }

        /// <summary>
        /// Creates the scenario window for the given power meter
        /// </summary>
        /// <param name="resource">the pm resource name to use</param>
        public ScenarioWindow(string resource)
        {
            // Must run first: every control field used below, including the statistics buttons and
            // the command bar, is created here.
            InitializeComponent();
            // Every later step calls into this meter; if the lookup gives null, the first member
            // call throws NullReferenceException and the window is not created.
            m_meter = VirtualPowerMeter.GetByResourceName(resource);
            bool statmode = false;

            // Only the handler is attached here; the timer itself starts when ShowDisabledToolTip
            // first runs.
            m_tooltipTimer.Tick += M_tooltipTimer_Tick;

            // Without stat-mode support, the three statistics buttons are disabled. The message
            // filter is then installed so that hovering over them still explains why.
            mStatModeSupport = statmode = m_meter.FindChanThatSupportsStatmode() != null;
            // mStatModeSupport is fixed from here on; nothing else in this class assigns it.
            if (!statmode)
            {
                commandBarButton1.Enabled = false; // ccdf
                commandBarButton11.Enabled = false; // statmeas
                commandBarButton26.Enabled = false; // statcontrol
                Application.AddMessageFilter(this);
            }

            // Stored before any form is built; DockWindows and the Add* methods construct every
            // hosted form with this value.
            Resource = resource;
            // Removes the event subscriptions, closes the hosted forms one by one and finally
            // closes the meter.
            this.FormClosing += TraceWindow_FormClosing;
            // Runs for every dock window that closes, including the ones closed by the sweep in
            // DockWindows.
            this.radDock1.DockWindowClosing += new DockWindowCancelEventHandler(radDock1_DockWindowClosing);
            // Static event: the handler is removed again in TraceWindow_FormClosing, so a closed
            // window is not kept reachable through it.
            ResourcesForm.USBPlugEvent += new EventHandler<USBPlugEventArgs>(ResourcesForm_USBPlugEvent);
            // The property handler later rebuilds this title from the fixed prefix on each "open"
            // change instead of appending again.
            this.Text += GetTitleBarText(m_meter);

            LoadCommandBarlayout();

            try
            {
                // This runs after the saved layout is loaded, so no loaded strip can be dragged
                // out to float. FloatingStripCreating also cancels floating.
                foreach (var item in radCommandBar1.Rows)
                {
                    foreach (var strip in item.Strips)
                    {
                        strip.EnableFloating = false;
                    }
                }
            }
            catch
            {

            }

            try
            {
                // Fits the dock panel between the command bar and the status strip, with a
                // one-pixel gap on each side.
                radPanel1.Top = radCommandBar1.Bottom + 1;
                // This gives the same top and height as the SizeChanged handlers, which subtract 2
                // from the gap between the bar's bottom and the strip's top.
                radPanel1.Height = radStatusStrip2.Top - radPanel1.Top - 1;
            }
            catch
            {
            }

            // Read once: the swap and recall menus are built from this snapshot and not rebuilt
            // later, unlike the save menu, which the "mem" property branch rebuilds.
            string[] names = m_meter.GetChannelNames();
            foreach (var item in names)
            {
                var temp = item;
                string name = "";
                // Non-memory channels only; this test ignores case, unlike the "MEM" test in
                // GetTitleBarText.
                if (!temp.ToLower().Contains("mem"))
                {
                    // The color key comes from the channel name: "CH2" gives "Channel2Color".
                    // Every "ch" in the lowercased name is removed. The key must exist as a Color
                    // setting, or the constructor throws.
                    name = "Channel" + temp.ToLower().Replace("ch", "") + "Color";
                    var color = (Color)Settings.Default[name];
                    // A 16 by 16 bitmap filled pixel by pixel with the channel color serves as the
                    // menu item's swatch.
                    var bm = new Bitmap(16, 16);
                    for (int x = 0; x < 16; x++)
                    {
                        for (int y = 0; y < 16; y++)
                        {
                            bm.SetPixel(x, y, color);
                        }
                    }

                    // The item text is the channel name, and item_Click parses the channel number
                    // back out of it.
                    var menuitem = new RadMenuItem(item) { Image = bm };
                    menuitem.Click += item_Click;

                    // Items keep the order of GetChannelNames.
                    SwapDropDownButton.Items.Add(menuitem);
                }
            }

            // Memory channels, matched ignoring case, go to the recall menu.
            foreach (var item in names)
            {
                var temp = item;
                string name = "";
                if (temp.ToLower().Contains("mem"))
                {
                    // Memory channel colors use the uppercased name; for example, "MEM1" gives
                    // "MEM1Color".
                    name = temp.ToUpper() + "Color";
                    var color = (Color)Settings.Default[name];
                    var bm = new Bitmap(16, 16);
                    for (int x = 0; x < 16; x++)
                    {
                        for (int y = 0; y < 16; y++)
                        {
                            bm.SetPixel(x, y, color);
                        }
                    }

                    var menuitem = new RadMenuItem(item) { Image = bm };
                    // itemMemUpl_Click passes this item's text to the meter as the memory channel
                    // name.
                    menuitem.Click += itemMemUpl_Click;

                    UploadMemChanButton.Items.Add(menuitem);
                }
            }

            DragDropService dropperservice = radDock1.GetService<DragDropService>();

            // Static event shared by every RadDock in the process, so all tabs created while this
            // window is open pass through the handler; OnClosed removes it.
            RadDockEvents.TabStripItemCreating += new TabStripItemCreatingEventHandler(RadDockEvents_TabStripItemCreating);

            // The first open form is taken to be the main form. Its resize events are used to
            // re-lay out the meter view.
            var mainForm = Application.OpenForms[0];
            if (mainForm != null)
            {
                // These three handlers are removed in OnClosed; the main form's resizing, not this
                // window's, is what drives the meter view re-layout.
                mainForm.ResizeEnd += MainForm_ResizeEnd;
                mainForm.ResizeBegin += MainForm_ResizeBegin;
                mainForm.Resize += MainForm_Resize;
            }
        }

        /// <summary>
        /// Acts only when the main form's window state changes. m_winState starts at Minimized, so
        /// the first restore or maximize counts. After 500 ms on a background thread, it returns to
        /// the UI thread and clears m_lastsize so that MainForm_ResizeEnd does not skip, then
        /// re-lays out the meter view.
        /// </summary>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            // Every failure, including a missing main form, is absorbed.
            try
            {
                var mainForm = Application.OpenForms[0];
                // Resizes that keep the same window state do nothing here; drag resizes are
                // handled by ResizeBegin and ResizeEnd, which WinForms raises for those but not
                // for maximize or restore.
                if (m_winState != mainForm.WindowState)
                {
                    m_winState = mainForm.WindowState;
                    // The sleep runs on the new thread and only the layout work is marshalled back
                    // through Invoke, so the UI keeps running during the wait.
                    Thread updater = new Thread(() =>
                    {
                        try
                        {
                            Thread.Sleep(500);
                            // Invoke throws if this window's handle is gone by then; the outer
                            // catch absorbs that.
                            this.Invoke(new Action(() =>
                            {
                                try
                                {
                                    m_lastsize = new Size();
                                    // Paints the main form's pending invalid regions before the
                                    // re-layout runs.
                                    mainForm.Update();
                                    MainForm_ResizeEnd(sender, e);
                                }
                                catch
                                {
                                }
                            }));
                        }
                        catch
                        {
                        }
                    });
                    updater.Start();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Main form size at the start of a resize drag. An empty size forces the next ResizeEnd to
        /// act.
        /// </summary>
        Size m_lastsize;
        private void MainForm_ResizeBegin(object sender, EventArgs e)
        {
            try
            {
                var mainForm = Application.OpenForms[0];
                // Recorded so ResizeEnd can tell a real resize from a plain move.
                m_lastsize = mainForm.Size;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Skipped when the size is unchanged, as after a plain move. When the meter view is a
        /// tabbed document, its form is loaded again into its window. A missing meter view window
        /// is absorbed by the catch.
        /// </summary>
        private void MainForm_ResizeEnd(object sender, EventArgs e)
        {
            var form = Application.OpenForms[0];
            if (m_lastsize == form.Size)
            {
                return;
            }

            try
            {
                // Only a meter view shown as a tabbed document is reloaded; docked, floating and
                // hidden states are left alone.
                if (m_ModWin.DockState == DockState.TabbedDocument)
                {
                    // Drawing stays suspended while the content is reloaded; the finally block
                    // resumes it on every path past the size check, whether or not it was
                    // suspended.
                    Util.SuspendDrawing(this);
                    // Loads ModView into the first window titled "meter view" and adds that window
                    // to LoadedWindows again; the returned window is ignored.
                    FindWindowbyText("Meter View", ModView);
                }
            }
            catch
            {
            }
            finally
            {
                Util.ResumeDrawing(this, true);
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            // Make sure we unregister from the static event RadDockEvents.TabStripItemCreating, so our form
            // won't be pinned in the memory
            RadDockEvents.TabStripItemCreating -= new TabStripItemCreatingEventHandler(RadDockEvents_TabStripItemCreating);
            // Removes the message filter the constructor installs when stat mode is unsupported.
            Application.RemoveMessageFilter(this);

            // Guarded by Count because the OpenForms indexer throws on an empty collection.
            var mainForm = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            if (mainForm != null)
            {
                mainForm.ResizeEnd -= MainForm_ResizeEnd;
                mainForm.ResizeBegin -= MainForm_ResizeBegin;
                mainForm.Resize -= MainForm_Resize;
            }

            base.OnClosed(e);
        }

        private void RadDockEvents_TabStripItemCreating(object sender,
                TabStripItemCreatingEventArgs args)
        {
            // Tabs never shrink below the width of "Channel" at 10 pt. Longer titles are cut with
            // an ellipsis and shown in full in the tooltip.
            Size size = TextRenderer.MeasureText("Channel", new Font(FontFamily.GenericSansSerif, 10));
            // A height of 0 leaves the tab's minimum height unconstrained.
            args.TabItem.MinSize = new Size(size.Width, 0);
            // Taken from the window title when the tab is made, so a later title change from the
            // TextChanged mirrors is not reflected here; TabItem_MouseHover reads the live tab
            // text instead.
            args.TabItem.ToolTipText = args.Window.Text;
            args.TabItem.AutoEllipsis = true;
            // Each tab gets its own hover handler, which shows the tab text through m_toolTip.
            args.TabItem.MouseHover += TabItem_MouseHover;
            args.TabItem.Padding = new Padding(4);
        }

        private void TabItem_MouseHover(object sender, EventArgs e)
        {
            var s = sender as TabStripItem;
            if (s != null)
            {
                // Shows the full tab text for 2000 ms, since AutoEllipsis can cut it on the tab
                // itself.
                m_toolTip.Show(s.Text, 2000);
            }
        }

        /// <summary>
        /// Button whose disabled tooltip is showing. Null lets any button show it again.
        /// </summary>
        object m_tooltipItem = null;
        private void M_tooltipTimer_Tick(object sender, EventArgs e)
        {
            // Stopped on its first tick, so the timer acts as a single 2000 ms delay.
            m_tooltipTimer.Stop();
            m_tooltipItem = null;
        }

        /// <summary>
        /// Shows the disabled-feature tooltip at the cursor for 2000 ms. The same button does not
        /// show it again until m_tooltipTimer clears m_tooltipItem after those 2000 ms, so it is
        /// not re-shown on every mouse move.
        /// </summary>
        void ShowDisabledToolTip(object item)
        {
            if (m_tooltipItem != item)
            {
                m_tooltipItem = item;
                // Only the count of measurement channels matters for the message choice.
                var meter = m_meter.GetMeasChannelNames().Length;
                string tooltipMessage = "Statistical measurements are not available for this sensor model.";
                // With more than one measurement channel, the message says that no sensor in the
                // virtual meter supports statistics.
                if (meter > 1)
                {
                    tooltipMessage = "Statistical measurements are not available for any sensor model in this virtual power meter.";
                }
                // Shown at the current cursor position rather than anchored to the button.
                m_disabledtoolTip.Show(tooltipMessage, Cursor.Position, 2000);
                // Matches the 2000 ms display time, so the button can show the tooltip again once
                // it has disappeared.
                m_tooltipTimer.Interval = 2000;
                m_tooltipTimer.Start();
            }
        }

        /// <summary>
        /// Installed only when no channel supports statistical mode (see the constructor). Disabled
        /// command bar buttons show no tooltip of their own, so matching messages for the whole
        /// application are hit-tested against the three disabled buttons in screen coordinates.
        /// Always returns false, so no message is consumed.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (mStatModeSupport)
            {
                return false;
            }

            // Only this message number is examined. The cursor position is read directly rather
            // than from the message parameters.
            if (m.Msg == 0x0200)
            {
                // The button rectangles are recomputed for every matching message, so they follow
                // the command bar when strips are moved or the window is resized.
                Point screenPos = Cursor.Position;
                Point p = commandBarButton1.PointToScreen(new Point(0, 0));
                Rectangle rec = new Rectangle(p, commandBarButton1.Size);

                Point p1 = commandBarButton11.PointToScreen(new Point(0, 0));
                Rectangle rec1 = new Rectangle(p1, commandBarButton11.Size);

                Point p2 = commandBarButton26.PointToScreen(new Point(0, 0));
                Rectangle rec2 = new Rectangle(p2, commandBarButton26.Size);

                // All three tests are in screen coordinates: PointToScreen maps each button's
                // top-left corner and its Size gives the rest of the rectangle.
                bool foundCommandItem = rec.Contains(screenPos);
                bool foundCommandItem1 = rec1.Contains(screenPos);
                bool foundCommandItem2 = rec2.Contains(screenPos);

                // Checked in the order CCDF, Stat Meas, Stat Control; only the first hit is passed
                // on.
                if (foundCommandItem)
                {
                    ShowDisabledToolTip(commandBarButton1);
                }
                else if (foundCommandItem1)
                {
                    ShowDisabledToolTip(commandBarButton11);
                }
                else if (foundCommandItem2)
                {
                    ShowDisabledToolTip(commandBarButton26);
                }
            }

            return false;
        }

        private void ThemeResolutionService_ApplicationThemeChanged(object sender, ThemeChangedEventArgs args)
        {
        }

        /// <summary>
        /// The whole archive is read as text and loaded into the memory channel named by the menu
        /// item. Errors are shown, and the cursor is always restored.
        /// </summary>
        void itemMemUpl_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                var item = sender as RadMenuItem;
                string chan = item.Text;
                // Only .mchx archives are offered in the dialog.
                var ofd = new OpenFileDialog();
                ofd.Title = "Open Mem Channel Archive";
                ofd.Filter = "Mem Channel Archives(*.mchx)|*.mchx";
                if (ofd.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    // ReadAllText honors a byte order mark and otherwise reads the file as UTF-8.
                    string xml = File.ReadAllText(ofd.FileName);
                    // A failure in reading or in the meter call shows its message in an error box
                    // owned by this window.
                    m_meter.LoadMemoryChannel(item.Text, xml);
                }
            }
            catch (Exception exp)
            {
                AppMessageBox.Instance.Show(this, exp.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// The channel number is parsed from the item text, with "CH2" giving 2; a non-numeric
        /// remainder is reported as an error. Nothing changes unless a non-empty resource is
        /// chosen.
        /// </summary>
        void item_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // The sender is a menu item built in the constructor, whose text is the channel
                // name.
                int chan = int.Parse((sender as RadMenuItem).Text.ToLower().Replace("ch", ""));
                ChangeSensorForm frm = new ChangeSensorForm(1);

                // Opened modally without an owner window.
                var result = frm.ShowDialog();
                // Set again after the dialog returns, so the wait cursor covers ReplaceChannel.
                Cursor = Cursors.WaitCursor;
                if (result == DialogResult.OK)
                {
                    string visaRsrc = frm.SelectedResource;
                    if (!string.IsNullOrEmpty(visaRsrc))
                    {
                        // Swaps the sensor on that channel for the chosen resource. The property
                        // handler stops polling on a "replacechannel" change and resumes it on an
                        // "open" change.
                        m_meter.ReplaceChannel(visaRsrc, chan);
                    }
                }
            }
            catch (Exception exp)
            {
                AppMessageBox.Instance.Show(this, exp.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Ignored until the window is loaded and has a handle. A match is made when this window's
        /// resource contains the event's resource, ignoring case, so a combined resource reacts to
        /// any of its sensors. Only the first match is handled, and detach-only events are ignored.
        /// </summary>
        private void ResourcesForm_USBPlugEvent(object sender, USBPlugEventArgs e)
        {
            if (!IsLoaded || !IsHandleCreated)
            {
                return;
            }

            // The event may carry several resources; they are tested in turn until one matches
            // this window.
            foreach (string res in e.Resources)
            {
                if (this.Resource.ToLower().Contains(res.ToLower()))
                {
                    // Detach-only events fall through here and the loop moves on to the next
                    // listed resource.
                    if (e.EventType == USBPlugEventArgs.UsbEventType.Attach ||
                        e.EventType == USBPlugEventArgs.UsbEventType.Both)
                    {
                        // Cursor.Current is set rather than this.Cursor, so the wait cursor lasts
                        // only while this handler runs.
                        Cursor.Current = Cursors.WaitCursor;
                        try
                        {
                            try
                            {
                                try
                                {
                                    // Pauses of 20 ms before Reconnect and 50 ms before Reset;
                                    // both block the UI thread.
                                    System.Threading.Thread.Sleep(20);
                                    // A failed reconnect does not stop the reset and reload that
                                    // follow.
                                    m_meter.Reconnect();
                                }
                                catch
                                { }
                                System.Threading.Thread.Sleep(50);
                                // Settings stay suspended across Reset and the reload, and are
                                // released even if the reload fails.
                                m_meter.SupsendSettings = true;
                                m_meter.Reset();
                            }
                            catch
                            {
                            }

                            // Outside the try that wraps Reconnect and Reset, so current settings
                            // are reloaded even when either of them failed.
                            m_meter.ReloadCurrentSettings();
                        }
                        catch
                        {
                        }
                        m_meter.SupsendSettings = false;
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Closing the trigger form also closes its host window.
        /// </summary>
        private void TimeTriggerForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            ((Form)sender).FormClosed -= TimeTriggerForm_FormClosed;
            try
            {
                // The host window may be null or already closed; the catch absorbs that.
                m_TimeTrigWin.Close();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Built lazily by m_meter_PropertyChanged; it captures this window and reads m_meter when
        /// it runs, so it stays valid for the window's lifetime.
        /// </summary>
        System.Action<string> m_PropertyChangedAction = null;
        /// <summary>
        /// Meter property changes are handled on the UI thread by one cached action. The property
        /// name is lowercased and matched by substring, so a single name can run several of the
        /// branches below.
        /// </summary>
        private void m_meter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (m_PropertyChangedAction == null)
            {
                m_PropertyChangedAction = new System.Action<string>((property) =>
                {
                    try
                    {
                        // The handler is detached while the branches run and attached again
                        // afterwards, so property changes raised by the meter calls made here are
                        // not handled re-entrantly. An exception in one branch skips the rest, but
                        // the handler is still reattached.
                        m_meter.PropertyChanged -= new PropertyChangedEventHandler(m_meter_PropertyChanged);
                        // Stops status polling, which stays off until an "open" change restarts
                        // it.
                        if (property.Contains("replacechannel"))
                        {
                            timer1.Stop();
                        }
                        // Names containing "open" refresh the resource, the title and polling; the
                        // substring test also matches longer names that contain it.
                        if (property.Contains("open"))
                        {
                            // Later USB plug matching, new forms and the closing lookup all use
                            // the refreshed value.
                            Resource = m_meter.ResourceName;

                            // Rebuilt from the fixed prefix, so the old sensor list is dropped;
                            // the new title becomes the key for saved dock layouts.
                            this.Text = "Virtual Power Analyzer" + GetTitleBarText(m_meter);
                            try
                            {
                                // Starts polling only when it is stopped, under the same lock
                                // timer1_Tick takes.
                                if (!timer1.Enabled)
                                {
                                    lock (m_timerlock)
                                    {
                                        timer1.Start();
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                        if (property.Contains("mem"))
                        {
                            // The save menu is rebuilt from scratch on each "mem" change.
                            var items = m_meter.GetChannelNames();
                            SaveMemChanButton.Items.Clear();
                            foreach (var item in items)
                            {
                                var temp = item;
                                string name = "";
                                // Only memory channels that IsMemoryChannelUsed reports as used
                                // get an item.
                                if (temp.ToLower().Contains("mem") && m_meter.IsMemoryChannelUsed(item))
                                {
                                    name = temp.ToUpper() + "Color";
                                    // Enabled as soon as one item is added; an empty result leaves
                                    // Enabled as it was.
                                    SaveMemChanButton.Enabled = true;
                                    var color = (Color)Settings.Default[name];
                                    var bm = new Bitmap(16, 16);
                                    for (int x = 0; x < 16; x++)
                                    {
                                        for (int y = 0; y < 16; y++)
                                        {
                                            bm.SetPixel(x, y, color);
                                        }
                                    }

                                    var menuitem = new RadMenuItem(item) { Image = bm };
                                    // memItem_Click saves the archive of the channel named by this
                                    // item's text.
                                    menuitem.Click += memItem_Click;

                                    SaveMemChanButton.Items.Add(menuitem);
                                }
                            }
                        }
                        if (property.Contains("skew"))
                        {
                            // Only the first change starts the countdown, and later changes while
                            // a save is pending do not push it back. Example: changes at 0 s, 2 s
                            // and 4 s give one save at the first timer2 tick at or after 5 s.
                            if (m_FlashUpdateEvent == null)
                            {
                                // Time of the first unsaved change; timer2_Tick measures the delay
                                // from here.
                                m_FlashUpdateEvent = DateTime.Now;
                                // Starts the 1000 ms ticks that check whether the delay has
                                // passed.
                                timer2.Enabled = true;
                            }
                        }
                        if (property.Contains("close"))
                        {
                            m_meter.CancelClose = true;
                        }
                    }
                    catch
                    { }
                    
                    m_meter.PropertyChanged += new PropertyChangedEventHandler(m_meter_PropertyChanged);
                });
            }

            // The branches touch controls and timers, so the work is marshalled to the UI thread
            // when the change is raised on another thread.
            Extensions.InvokeIfRequired(this, () =>
            {
                // Lowercased once here, so every branch test ignores case.
                m_PropertyChangedAction.Invoke(e.PropertyName.ToLower());
            });
        }

        /// <summary>
        /// Time of the first skew change not yet saved to the sensors; null means no save is
        /// pending.
        /// </summary>
        private DateTime? m_FlashUpdateEvent { get; set; }

        /// <summary>
        /// The default file name replaces ':', which Windows file names do not allow. Example:
        /// resource "USB0::1" and channel MEM1 give "USB0__1_MEM1.mchx".
        /// </summary>
        void memItem_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                string chan = (sender as RadMenuItem).Text;
                var sfd = new SaveFileDialog();
                sfd.Title = "Save Mem Channel Archive";
                sfd.FileName = m_meter.ResourceName.Replace(":", "_") + "_" + chan + ".mchx";
                sfd.Filter = "Mem Channel Archives(*.mchx)|*.mchx";
                if (sfd.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    // The archive is fetched only after the user confirms a file, and
                    // File.WriteAllText replaces any existing file at that path.
                    string xml = m_meter.GetMemChanArchive(chan);
                    File.WriteAllText(sfd.FileName, xml);
                }
            }
            catch (Exception exp)
            {
                AppMessageBox.Instance.Show(this, exp.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Without a window, any existing trigger form and its window are closed first, so only one
        /// exists at a time. The new tool window is tabbed onto the last matching control window
        /// unless that window is auto-hidden. With a window from a layout, the TimeTrigForm it
        /// hosts is reused.
        /// </summary>
        private void AddTrigForm(HostWindow win = null)
        {
            if (win == null)
            {
                if (TimeTriggerForm != null)
                {
                    try
                    {
                        // The old form is closed before its window; if either is already gone, the
                        // catch absorbs it and a new form is made anyway.
                        TimeTriggerForm.Close();
                        m_TimeTrigWin.Close();
                    }
                    catch
                    { }
                }

                // Built from the current Resource, so a resource refreshed by an "open" change is
                // used.
                TimeTriggerForm = new TimeTrigForm(Resource);
                // The size is captured before docking and applied to the host below.
                var newsize = TimeTriggerForm.Size;

                DockWindow existingwin = null;
                foreach (DockWindow w in radDock1.DockWindows)
                {
                    if (w.Text.ToLower().Contains("marker") || w.Text.ToLower().Contains("channel control")
                        || w.Text.ToLower().Contains("pulse def") || w.Text.ToLower().Contains("stat mode cont")
                        )
                    {
                        existingwin = w;
                    }
                }

                // Docked first on the right as a tool window; DockTo then merges it into the
                // neighbour's tab group when a visible neighbour exists.
                HostWindow hostwin = radDock1.DockControl(TimeTriggerForm, DockPosition.Right, DockType.ToolWindow);
                if (existingwin != null && ((existingwin.DockState & DockState.AutoHide) != DockState.AutoHide))
                {
                    hostwin.DockTo(existingwin, DockPosition.Fill);
                }

                hostwin.Tag = TimeTriggerForm;
                // Scrolling is turned off on the host, which is sized to the form below instead.
                hostwin.AutoScroll = false;
                hostwin.HorizontalScroll.Enabled = false;
                hostwin.VerticalScroll.Enabled = false;
                // TabbedDocument is not among the allowed states, so the trigger window stays out
                // of the document area used by the trace, CCDF and meter views.
                var states = AllowedDockState.Docked | AllowedDockState.Hidden |
                AllowedDockState.AutoHide | AllowedDockState.Floating;
                hostwin.AllowedDockState = states;
                // Closing this window goes through radDock1_DockWindowClosing, which closes the
                // form it hosts.
                hostwin.CloseAction = DockWindowCloseAction.Close;
                var temp = ThemeResolutionService.ApplicationThemeName;
                // Setting "Default" and then the application theme makes the form apply the
                // current theme again.
                TimeTriggerForm.ThemeName = "Default";
                TimeTriggerForm.ThemeName = temp;
                hostwin.Refresh();
                // The host is sized from the form size captured before docking, for its client
                // area, its tab strip and its floating size.
                hostwin.ClientSize = newsize;
                hostwin.TabStrip.SizeInfo.AbsoluteSize = newsize;
                hostwin.DefaultFloatingSize = newsize;
                m_TimeTrigWin = hostwin;
            }
            else
            {
                m_TimeTrigWin = win;
                // Found by control name, searching nested controls; with no match TimeTriggerForm
                // keeps whatever it held before.
                var c = m_TimeTrigWin.Controls.Find("TimeTrigForm", true);
                if (c != null && c.Length != 0)
                {
                    TimeTriggerForm = c[0] as TimeTrigForm;
                }
            }

            // Closing the form also closes its host window.
            TimeTriggerForm.FormClosed += TimeTriggerForm_FormClosed;
        }

        /// <summary>
        /// Gets the found window by the matching text string
        /// </summary>
        /// <param name="searchText">The string to search for</param>
        /// <param name="controlToDock">The form to load into the found window</param>
        private HostWindow FindWindowbyText(string searchText, Form controlToDock)
        {
            // Scans in DockWindows order and stops at the first window whose title contains the
            // search text, ignoring case.
            for (int i = 0; i < radDock1.DockWindows.Count; i++)
            {
                DockWindow window = radDock1.DockWindows[i];

                if (window.Text.ToLower().Contains(searchText.ToLower()))
                {
                    if (window is HostWindow)
                    {
                        (window as HostWindow).LoadContent(controlToDock);
                        // Recorded so the sweep in DockWindows keeps this window;
                        // MainForm_ResizeEnd adds to the same list.
                        LoadedWindows.Add(window);
                        window.CloseAction = DockWindowCloseAction.Close;

                        return window as HostWindow;
                    }
                    else
                    {
                        // Any other kind of dock window gets a new host docked into it by Fill and
                        // is then closed; the new host is kept and returned.
                        var ret = radDock1.DockControl(controlToDock, window, DockPosition.Fill);
                        LoadedWindows.Add(ret);
                        window.CloseAction = DockWindowCloseAction.Close;
                        window.Close();

                        return ret;
                    }
                }
            }
            // With no match the form is closed, whether the caller made it just for this call or
            // passed its current form, and null tells the caller to skip that window.
            controlToDock.Close();
            return null;
        }
        /// <summary>
        /// Windows that DockWindows must keep. Cleared at the start of each DockWindows call and
        /// filled by FindWindowbyText and by DockWindows itself for windows it creates.
        /// </summary>
        List<DockWindow> LoadedWindows = new List<DockWindow>();

        /// <summary>
        /// Docks/Opens all windows in the scenario window
        /// </summary>
        public void DockWindows(bool initial = false)
        {
            // Every step until the finally runs with drawing suspended, and the finally resumes it
            // even when a step throws.
            Util.SuspendDrawing(this);
            try
            {
                // Starts empty, so only windows matched or created in this call survive the sweep.
                LoadedWindows.Clear();

                HostWindow w = null;

                // With initial, each form is matched to an existing window by title, and a form
                // with no window is closed by FindWindowbyText. Without it, only the trigger,
                // channel control and trace windows are created anew, and the sweep closes
                // everything else.
                if (initial)
                {
                    // Reuses the current form when there is one; otherwise a new one is passed in.
                    w = FindWindowbyText("trigger", TimeTriggerForm ?? new TimeTrigForm(this.Resource));
                }

                // An initial call whose layout has no trigger window adds none.
                if (w != null || !initial)
                {
                    AddTrigForm(w);

                    if (w == null)
                    {
                        // AddTrigForm creates the window without recording it, so it is added
                        // here; otherwise the sweep below would close it.
                        LoadedWindows.Add(m_TimeTrigWin);
                    }
                }

                w = null;
                if (initial)
                {
                    // Same pattern as the trigger window: adopted when found, created when the
                    // call is not initial.
                    w = FindWindowbyText("channel control", ChannelForm ?? new ChannelControlForm(this.Resource, this));
                }
                if (w != null || !initial)
                {
                    this.AddChanControlForm(w);

                    if (w == null)
                    {
                        LoadedWindows.Add(m_ChanWin);
                    }
                }

                w = null;
                if (initial)
                {
                    w = FindWindowbyText("CCDF", CCDFView ?? new CcdfForm(this.Resource));
                }
                // A CCDF window is used only when a channel supports stat mode. Otherwise it stays
                // out of LoadedWindows and is closed below.
                if (w != null && mStatModeSupport)
                {
                    AddCCDF(w);
                }

                w = null;
                if (initial)
                {
                    // The meter view is opened only when a layout window for it exists.
                    w = FindWindowbyText("Meter View", ModView ?? new ModulatedModeWindow(this.Resource));
                }
                if (w != null)
                {
                    AddModModeWin(w);
                }

                w = null;
                if (initial)
                {
                    w = FindWindowbyText("Statistical Measurements", this.StatMeasForm ?? new StatMeasForm(this.Resource));
                }
                if (w != null && mStatModeSupport)
                {
                    AddStatMeas(w);
                }

                w = null;
                if (initial)
                {
                    // The trace view is adopted when found and created when the call is not
                    // initial.
                    w = FindWindowbyText("trace view", this.GraphView ?? new GraphView(this.Resource, null));
                }

                if (w != null || !initial)
                {
                    // With w null, AddGraph creates and docks a new trace view, and form_Shown
                    // starts capture once it is shown.
                    AddGraph(w);

                    if (w == null)
                    {
                        LoadedWindows.Add(m_GraphWin);
                    }
                }

                w = null;
                if (initial)
                {
                    // Automatic measurements open only when a matching layout window exists.
                    w = FindWindowbyText("automatic", AmeasForm ?? new AutoMeasForm(this.Resource, this));
                }
                if (w != null)
                {
                    AddAmeas(w);
                    // Laid out again after AddAmeas has started the form.
                    AmeasForm.PerformLayout();
                }

                w = null;
                if (initial)
                {
                    // AddMarkForm closes the form hosted in the found window and loads a new one.
                    w = FindWindowbyText("marker settings", MarkForm ?? new MarkerControlForm(this.Resource));
                }
                if (w != null)
                {
                    AddMarkForm(w);
                    if (w == null)
                    {
                        LoadedWindows.Add(m_MarkWin);
                    }
                }

                w = null;
                if (initial)
                {
                    w = FindWindowbyText("pulse definitions", PulseDefForm ?? new PulseDefinitionsForm(this.Resource));
                }
                if (w != null)
                {
                    AddAddPulseDefForm(w);
                    if (w == null)
                    {
                        LoadedWindows.Add(m_PulseDefWin);
                    }
                }

                w = null;
                if (initial)
                {
                    // The stat mode control window is adopted only with stat-mode support.
                    w = FindWindowbyText("Stat Mode Control", StatControlForm ?? new StatmodeControlForm(this.Resource, this));
                }
                if (w != null && mStatModeSupport)
                {
                    AddStatControlForm(w);
                    if (w == null)
                    {
                        LoadedWindows.Add(m_StatControlWin);
                    }
                }

                w = null;

                // Close all other dock windows.
                for (int i = radDock1.DockWindows.Count - 1; i >= 0; i--)
                {
                    // Walks from the end because closing a window removes it from DockWindows, so
                    // the indices still to visit stay valid. Every window, kept or not, is
                    // selected and scrolled to its origin first.
                    this.radDock1.DockWindows[i].Select();
                    this.radDock1.DockWindows[i].AutoScrollPosition = new Point(0, 0);
                    // Windows found by FindWindowbyText are already in LoadedWindows; everything
                    // else is closed here.
                    if (!LoadedWindows.Contains(radDock1.DockWindows[i]))
                    {
                        radDock1.DockWindows[i].CloseAction = DockWindowCloseAction.Close;

                        var collection = radDock1.DockWindows[i].Controls;

                        // Forms hosted directly by the window are closed before the window itself.
                        for (int j = 0; j < collection.Count; j++)
                        {
                            Form form = collection[j] as Form;
                            if (form != null)
                            {
                                form.Close();
                            }
                        }

                        radDock1.DockWindows[i].Close();
                    }
                }

                for (int i = 0; i < LoadedWindows.Count; i++)
                {
                    // The kept windows are selected in list order and scrolled back to their
                    // origin.
                    LoadedWindows[i].Select();
                    LoadedWindows[i].AutoScrollPosition = new Point(0, 0);
                }
            }
            finally
            {
                Util.ResumeDrawing(this, true);
            }
            // Forces a repaint now that drawing has resumed.
            this.Update();
            // Settings are applied only after the windows exist and drawing has resumed.
            // RestoreExtendedSettings runs after LoadSettings.
            if (initial)
            {
                LoadSettings();
                this.Update();
                m_meter.RestoreExtendedSettings();
                this.Update();
            }
        }

        /// <summary>
        /// Cleared by the first LoadSettings, so reset and saved settings are applied only once.
        /// </summary>
        volatile bool m_intial = true;
        /// <summary>
        /// Loads old settings from application storage and applies them.
        /// </summary>
        /// <param name="resource">The resource to apply the settings into.</param>
        /// <returns>False if no saved settings were found for the resource.</returns>
        private bool LoadSavedSettings(string resource)
        {
            // Each entry is one meter's settings serialized as XML.
            var settings = Settings.Default.MeterSettings;
            if (settings != null)
            {
                for (int u = 0; u < settings.Count; u++)
                {
                    string s = settings[u];
                    // Matches entries that name the resource on its own. For resource R1, an entry
                    // containing "R1;R2" or "R0;R1" is skipped, while one containing just "R1" is
                    // taken.
                    if (s.Contains(resource) &&
                    !s.Contains(resource + ";") &&
                    !s.Contains(";" + resource))
                    {
                        try
                        {
                            // A serializer is made for the matching entry; no later entry is read,
                            // because the method returns after this one.
                            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(PowerMeterSettings));
                            StringReader reader = new StringReader(s);
                            PowerMeterSettings meterSettings = (PowerMeterSettings)serializer.Deserialize(reader);
                            // The stored settings go to the meter named inside the entry.
                            var meter = VirtualPowerMeter.GetByResourceName(meterSettings.ResourceName);
                            // Applies the deserialized settings to the meter named inside the
                            // entry.
                            meter.LoadSettings(meterSettings);
                            // For resources containing ":SIM" in any case, the simulated signal is
                            // set up from application settings. Type, duty and PRF are shared by
                            // all channels. Modulation, compression and level are comma lists
                            // taken in measurement channel order, and a missing or unparsable
                            // entry gives 0. Example: levels "-10,-20" with three channels give
                            // -10, -20 and 0.
                            if (resource.ToUpper().Contains(":SIM"))
                            {
                                int i = 0;
                                int sigtype = 0;
                                int.TryParse(Settings.Default.SimSignalType, out sigtype);
                                string[] channames = meter.GetMeasChannelNames();
                                string[] modtypes = Settings.Default.SimModulation.Split(',');
                                string[] comptypes = Settings.Default.SimCompression.Split(',');
                                string[] levels = Settings.Default.SimSignalLevels.Split(',');
                                float duty = Settings.Default.SimDuty;
                                float prf = Settings.Default.SimPRF;
                                foreach (string ch in channames)
                                {
                                    // Signal type, duty and PRF are set the same on every
                                    // measurement channel.
                                    meter.SetSimSignalType(ch, (PwrSnsrSimSignalType)sigtype);
                                    meter.SetSimSignalDuty(ch, duty);
                                    meter.SetSimSignalPRF(ch, prf);
                                    var comp = PwrSnsrSimParamWeight.PwrSnsrWeightNone;
                                    // The length check guards the index: a list shorter than the
                                    // channel count leaves the later channels at
                                    // PwrSnsrWeightNone.
                                    if (comptypes.Length >= i + 1)
                                    {
                                        int c = 0;
                                        int.TryParse(comptypes[i], out c);
                                        comp = (PwrSnsrSimParamWeight)c;
                                    }
                                    var mod = PwrSnsrSimParamWeight.PwrSnsrWeightNone;
                                    if (modtypes.Length >= i + 1)
                                    {
                                        int m = 0;
                                        int.TryParse(modtypes[i], out m);
                                        mod = (PwrSnsrSimParamWeight)m;
                                    }
                                    var amp = 0f;
                                    // Same guard for levels; channels past the end of the list get
                                    // 0.
                                    if (levels.Length >= i + 1)
                                    {
                                        float a = 0f;
                                        float.TryParse(levels[i], out a);
                                        amp = a;
                                    }

                                    meter.SetSimSignalAmplitude(ch, amp);
                                    meter.SetSimSignalCompression(ch, comp);
                                    meter.SetSimSignalModulation(ch, mod);
                                    i++;
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                        // Returns true once a matching entry is found, whether or not it was
                        // applied.
                        return true;
                    }
                }
            }
            // Reached with no settings collection, or with no entry that names this resource
            // alone.
            return false;
        }

        /// <summary>
        /// Loads application settings
        /// </summary>
        private void LoadSettings()
        {
            if (m_intial)
            {
                // The meter is reset and put into continuous acquisition before saved settings are
                // applied, so those settings land on a freshly reset meter.
                m_meter.Reset();
                this.Update();
                m_meter.InitiateContinuous = true;
                System.Threading.Thread.Sleep(10);
                // Cleared before the saved settings load, so even if that load throws, later calls
                // skip this block.
                m_intial = false;
                var re = LoadSavedSettings(Resource);
                this.Update();
            }
        }

        /// <summary>
        /// Starts trace capture once the graph is shown. DoEvents around a 250 ms pause lets
        /// pending messages run first. On failure, the user may retry; Cancel is the default button
        /// and closes the graph and its window. A graph disposed in the meantime ends the loop with
        /// no message.
        /// </summary>
        private void form_Shown(object sender, EventArgs e)
        {
            DialogResult result = System.Windows.Forms.DialogResult.OK;
            do
            {
                result = DialogResult.OK;
                try
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(250);
                    System.Windows.Forms.Application.DoEvents();

                    if (sender == null || ((GraphView)sender).IsDisposed)
                    {
                        return;
                    }

                    ((GraphView)sender).Start();
                }
                catch (Exception ex)
                {
                    result = AppMessageBox.Instance.Show(this, "An error ocurred while attempting to start trace capturing:\r\n" + ex.Message, "Error", MessageBoxButtons.RetryCancel, RadMessageIcon.Error, MessageBoxDefaultButton.Button2);
                }
            } while (result == DialogResult.Retry);

            // With a Retry/Cancel box the loop ends on OK, after capture started, or on Cancel;
            // only Cancel tears the graph down.
            if (result == DialogResult.Cancel)
            {
                try
                {
                    ((GraphView)sender).Close();
                }
                catch
                {
                }

                try
                {
                    // The host window may be null or gone; the catch absorbs that.
                    m_GraphWin.Close();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Events are detached first, so no USB or property notification reaches a window that is
        /// being torn down. Each hosted form is closed in its own try with 100 ms pauses between
        /// them, and a form that was never created is passed over by the catch. The meter is closed
        /// last.
        /// </summary>
        private void TraceWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            ResourcesForm.USBPlugEvent -= new EventHandler<USBPlugEventArgs>(ResourcesForm_USBPlugEvent);
            // Removed with a new delegate of the same method, which matches the existing
            // subscription because delegates compare by target and method.
            m_meter.PropertyChanged -= new PropertyChangedEventHandler(m_meter_PropertyChanged);

            try
            {
                // Forms close in a fixed order: automatic measurements, trace, statistics, CCDF,
                // stat control, then meter view.
                AmeasForm.Close();
            }
            catch
            {
            }

            // Seven Yield and Sleep pairs in all, so closing blocks the UI thread for at least 700
            // ms.
            System.Threading.Thread.Yield();
            System.Threading.Thread.Sleep(100);

            try
            {
                GraphView.Close();
            }
            catch
            {
            }

            System.Threading.Thread.Yield();
            System.Threading.Thread.Sleep(100);

            try
            {
                StatMeasForm.Close();
            }
            catch
            {
            }

            System.Threading.Thread.Yield();
            System.Threading.Thread.Sleep(100);

            try
            {
                CCDFView.Close();
            }
            catch
            {
            }

            System.Threading.Thread.Yield();
            System.Threading.Thread.Sleep(100);

            try
            {
                StatControlForm.Close();
            }
            catch
            {
            }

            System.Threading.Thread.Yield();
            System.Threading.Thread.Sleep(100);

            try
            {
                ModView.Close();
            }
            catch
            {
            }

            System.Threading.Thread.Yield();
            System.Threading.Thread.Sleep(100);

            System.Threading.Thread.Yield();
            System.Threading.Thread.Sleep(100);
            try
            {
                // The meter is looked up again by the current Resource rather than taken from
                // m_meter, and Close receives true.
                VirtualPowerMeter.GetByResourceName(Resource).Close(true);
            }
            catch
            { }
        }

        /// <summary>
        /// The trace view is a document window, tabbed with the CCDF window when one exists. DockTo
        /// failures, such as a missing CCDF window, are ignored. Its Shown event starts capture
        /// through form_Shown, and its title is mirrored to the tab.
        /// </summary>
        public void AddGraph(HostWindow window = null)
        {
            if (window == null)
            {
                if (this.GraphView != null)
                {
                    try
                    {
                        this.GraphView.Close();
                        m_GraphWin.Close();
                    }
                    catch
                    { }
                }
                this.GraphView = new GraphView(Resource, null);
                var traceView = this.GraphView;
                traceView.Shown += form_Shown;
                // Sized to the dock area before docking.
                traceView.Width = radDock1.Width;
                traceView.Height = radDock1.Height;
                // Docked as a document on the right; the join with the CCDF tab follows.
                var hostWin = radDock1.DockControl(traceView, DockPosition.Right, DockType.Document);

                // Shown before the host is configured; its first display raises Shown, which runs
                // form_Shown and starts capture.
                traceView.Show();
                radDock1.Update();
                traceView.Update();
                hostWin.Update();

                var state = AllowedDockState.TabbedDocument | AllowedDockState.Hidden | AllowedDockState.Floating;
                try
                {
                    // m_CCDFWin is null when no CCDF window exists; DockTo then throws and the
                    // catch leaves the trace view where it was docked.
                    hostWin.DockTo(m_CCDFWin, DockPosition.Fill);
                }
                catch
                { }
                hostWin.AllowedDockState = state;
                hostWin.DockState = DockState.TabbedDocument;
                hostWin.CloseAction = DockWindowCloseAction.Close;
                // The floating size is taken from the docked size at this point.
                hostWin.DefaultFloatingSize = hostWin.Size;
                hostWin.Visible = true;
                hostWin.Tag = traceView;
                m_GraphWin = hostWin;
            }
            else
            {
                m_GraphWin = window;
                // Adopts the control named GraphView from the layout window; with no match the
                // previous GraphView stays in use.
                var c = m_GraphWin.Controls.Find("GraphView", true);
                if (c != null && c.Length != 0)
                {
                    this.GraphView = c[0] as GraphView;
                }

                var traceView = this.GraphView;
                // The adopted view also gets the Shown handler, so capture starts when it is
                // shown.
                traceView.Shown += form_Shown;
                m_GraphWin.CloseAction = DockWindowCloseAction.Close;
                traceView.Show();
                m_GraphWin.DefaultFloatingSize = m_GraphWin.Size;
                m_GraphWin.Visible = true;
                m_GraphWin.Tag = traceView;
            }

            // Applied in both paths after the branch, overriding what either branch set.
            var rs = AllowedDockState.TabbedDocument | AllowedDockState.Hidden | AllowedDockState.Floating;
            m_GraphWin.AllowedDockState = rs;
            m_GraphWin.CloseAction = DockWindowCloseAction.Close;
            m_GraphWin.DefaultFloatingSize = m_GraphWin.Size;

            // Mirrors the graph's title onto its host window through GraphView_TextChanged.
            this.GraphView.TextChanged += GraphView_TextChanged;
        }

        private void m_GraphWin_SizeChanged(object sender, EventArgs e)
        {
            m_GraphWin.DefaultFloatingSize = m_GraphWin.Size;
        }

        void GraphView_TextChanged(object sender, EventArgs e)
        {
            // Keeps the tab caption equal to the graph's own title.
            m_GraphWin.Text = this.GraphView.Text;
        }

        /// <summary>
        /// Without a window, any existing automatic measurement form is replaced. The form is
        /// started in both paths.
        /// </summary>
        private void AddAmeas(HostWindow window = null)
        {
            if (window == null)
            {
                if (AmeasForm != null)
                {
                    try
                    {
                        AmeasForm.Close();
                        m_AmeasWin.Close();
                    }
                    catch
                    { }
                }

                // Built with the current Resource and this window.
                AmeasForm = new AutoMeasForm(Resource, this);
                var size = AmeasForm.Size;
                var am = AmeasForm;
                // Docked on the left as a tool window, while the control windows go to the right.
                var window2 = radDock1.DockControl(am, DockPosition.Left, DockType.ToolWindow);

                m_AmeasWin = window2;

                var states = AllowedDockState.Docked | AllowedDockState.Hidden | AllowedDockState.AutoHide | AllowedDockState.Floating;
                window2.AllowedDockState = states;
                window2.DockState = DockState.Docked;
                window2.CloseAction = DockWindowCloseAction.Close;
                // The host is sized from the form's own size, taken before docking.
                window2.ClientSize = size;
                window2.TabStrip.SizeInfo.AbsoluteSize = size;
                window2.DefaultFloatingSize = size;
                window2.Tag = am;
                window2.Refresh();
            }
            else
            {
                m_AmeasWin = window;
                // Adopted by control name; with no match AmeasForm keeps its earlier value.
                var c = m_AmeasWin.Controls.Find("AutoMeasForm", true);
                if (c != null && c.Length != 0)
                {
                    AmeasForm = c[0] as AutoMeasForm;
                }
            }
            AmeasForm.Start();
        }

        /// <summary>
        /// Without a window, any existing statistics form is replaced. A failure to start is
        /// ignored.
        /// </summary>
        private void AddStatMeas(HostWindow window = null)
        {
            if (window == null)
            {
                if (this.StatMeasForm != null)
                {
                    try
                    {
                        this.StatMeasForm.Close();
                        m_StatMeasWin.Close();
                    }
                    catch
                    { }
                }

                this.StatMeasForm = new StatMeasForm(Resource);
                var size = this.StatMeasForm.Size;
                var am = this.StatMeasForm;
                // Also docked on the left as a tool window, like the automatic measurement form.
                var window2 = radDock1.DockControl(am, DockPosition.Left, DockType.ToolWindow);

                m_StatMeasWin = window2;

                var states = AllowedDockState.Docked | AllowedDockState.Hidden | AllowedDockState.AutoHide | AllowedDockState.Floating;
                window2.AllowedDockState = states;
                window2.DockState = DockState.Docked;
                window2.CloseAction = DockWindowCloseAction.Close;
                window2.ClientSize = size;
                window2.TabStrip.SizeInfo.AbsoluteSize = size;
                window2.DefaultFloatingSize = size;
                window2.Tag = am;
                window2.Refresh();
            }
            else
            {
                m_StatMeasWin = window;
                // Adopted by control name when a layout window is passed.
                var c = m_StatMeasWin.Controls.Find("StatMeasForm", true);
                if (c != null && c.Length != 0)
                {
                    this.StatMeasForm = c[0] as StatMeasForm;
                }
            }
            try
            {
                // The title mirror and Start share one try, so a failing Start still leaves the
                // mirror attached.
                this.StatMeasForm.TextChanged += StatMeasForm_TextChanged;
                this.StatMeasForm.Start();
            }
            catch
            { }
        }

        private void StatMeasForm_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The catch covers a null host window or form.
                m_StatMeasWin.Text = this.StatMeasForm.Text;
            }
            catch
            { }
        }
        
        /// <summary>
        /// The CCDF document is tabbed with the trace view when one exists, and is started in both
        /// paths.
        /// </summary>
        private void AddCCDF(HostWindow window = null)
        {
            if (window == null)
            {
                if (CCDFView != null)
                {
                    try
                    {
                        CCDFView.Close();
                        m_CCDFWin.Close();
                    }
                    catch
                    { }
                }

                var ccdfView = new CcdfForm(Resource);
                this.CCDFView = ccdfView;
                // Docked as a document first, then tabbed with the trace view.
                var window2 = radDock1.DockControl(ccdfView, DockPosition.Right, DockType.Document);

                ccdfView.Show();

                try
                {
                    // Throws when no trace view window exists; the catch leaves the CCDF view
                    // where it was docked.
                    window2.DockTo(m_GraphWin, DockPosition.Fill);
                }
                catch
                {
                }

                var state = AllowedDockState.TabbedDocument | AllowedDockState.Hidden | AllowedDockState.Floating;
                window2.AllowedDockState = state;
                window2.DockState = DockState.TabbedDocument;
                window2.CloseAction = DockWindowCloseAction.Close;
                window2.DefaultFloatingSize = window2.Size;
                window2.Tag = ccdfView;
                m_CCDFWin = window2;
            }
            else
            {
                m_CCDFWin = window;
                var c = m_CCDFWin.Controls.Find("CcdfForm", true);
                if (c != null && c.Length != 0)
                {
                    this.CCDFView = c[0] as CcdfForm;
                }
            }
            var rs = AllowedDockState.TabbedDocument | AllowedDockState.Hidden | AllowedDockState.Floating;
            m_CCDFWin.AllowedDockState = rs;
            m_CCDFWin.CloseAction = DockWindowCloseAction.Close;
            m_CCDFWin.DefaultFloatingSize = m_CCDFWin.Size;
            CCDFView.TextChanged += CCDFView_TextChanged;
            // Started after its title mirror is attached.
            CCDFView.Start();
            // Start can leave the form disposed. In that case its window is closed and both
            // references are cleared.
            if (CCDFView.IsDisposed)
            {
                CCDFView = null;
                m_CCDFWin.Close();
                m_CCDFWin = null;
            }
        }

        void m_CCDFWin_SizeChanged(object sender, EventArgs e)
        {
            m_CCDFWin.DefaultFloatingSize = m_CCDFWin.Size;
        }

        void CCDFView_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The catch covers a window or form that AddCCDF has cleared.
                m_CCDFWin.Text = CCDFView.Text;
            }
            catch
            {
            }
        }

        /// <summary>
        /// The meter view document is tabbed with the trace view when one exists.
        /// </summary>
        private void AddModModeWin(HostWindow window = null)
        {
            if (window == null)
            {
                if (ModView != null)
                {
                    try
                    {
                        ModView.Close();
                        m_ModWin.Close();
                    }
                    catch
                    { }
                }

                var mw = new ModulatedModeWindow(Resource);
                ModView = mw;
                // Docked as a document on the right before joining the trace view's tab group.
                var window2 = radDock1.DockControl(mw, DockPosition.Right, DockType.Document);

                mw.Show();

                try
                {
                    window2.DockTo(m_GraphWin, DockPosition.Fill);
                }
                catch
                {
                }

                var state = AllowedDockState.TabbedDocument | AllowedDockState.Hidden | AllowedDockState.Floating;
                window2.AllowedDockState = state;
                window2.DockState = DockState.TabbedDocument;
                window2.CloseAction = DockWindowCloseAction.Close;
                window2.DefaultFloatingSize = window2.Size;
                window2.Tag = mw;
                m_ModWin = window2;
            }
            else
            {
                m_ModWin = window;
                // Adopted by control name when a layout window is passed.
                var c = m_ModWin.Controls.Find("ModulatedModeWindow", true);
                if (c != null && c.Length != 0)
                {
                    ModView = c[0] as ModulatedModeWindow;
                }
            }
            var rs = AllowedDockState.TabbedDocument | AllowedDockState.Hidden | AllowedDockState.Floating;
            m_ModWin.AllowedDockState = rs;
            m_ModWin.CloseAction = DockWindowCloseAction.Close;
            m_ModWin.DefaultFloatingSize = m_ModWin.Size;
            // Mirrors the meter view title onto its host window through ModView_TextChanged.
            ModView.TextChanged += ModView_TextChanged;
            m_ModWin.Resize += m_ModWin_Resize;
            // A disposed form leaves no window behind, and both references are cleared.
            if (ModView.IsDisposed)
            {
                ModView = null;
                m_ModWin.Close();
                m_ModWin = null;
            }
        }

        void m_ModWin_SizeChanged(object sender, EventArgs e)
        {
            m_ModWin.DefaultFloatingSize = m_ModWin.Size;
        }

        void m_ModWin_Resize(object sender, EventArgs e)
        {
        }

        void ModView_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The catch covers a window or form that AddModModeWin has cleared.
                m_ModWin.Text = ModView.Text;
            }
            catch 
            {
            }
        }

        /// <summary>
        /// Closing a dock window closes every Form it hosts, so each form's FormClosed cleanup
        /// runs.
        /// </summary>
        void radDock1_DockWindowClosing(object sender, DockWindowCancelEventArgs e)
        {
            // e.NewWindow is the window being closed; each Form directly in its Controls
            // collection is closed.
            for (int i = 0; i < e.NewWindow.Controls.Count; i++)
            {
                if (e.NewWindow.Controls[i] is Form)
                {
                    ((Form)e.NewWindow.Controls[i]).Close();
                }
            }
        }

        private void radButtonElement1_Click(object sender, EventArgs e)
        {
            AddCCDF();
            AddStatControlForm();
        }

        private void radButtonElement2_Click(object sender, EventArgs e)
        {
            AddGraph();
        }

        private void radButtonElement3_Click(object sender, EventArgs e)
        {
            AddAmeas();
        }

        private void radImageButtonElement3_Click(object sender, EventArgs e)
        {
            try
            {
                m_meter.InitiateContinuous = true;
            }
            catch
            {
            }
        }

        private void radImageButtonElement2_Click(object sender, EventArgs e)
        {
            try
            {
                m_meter.InitiateContinuous = false;
            }
            catch
            {
            }
        }

        private void radImageButtonElement4_Click(object sender, EventArgs e)
        {
            try
            {
                m_meter.Clear();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Last status text and picture, kept when the status bits match no case.
        /// </summary>
        string m_StatMsg = "Triggered";
        Image m_StatPicture = Properties.Resources.Triggered;

        /// <summary>
        /// Bits are tested in a fixed priority: 8, 2, 32, 4, 16, then bit 1 clear. Example: 6 (2|4)
        /// shows "Acquiring data" because 2 is tested before 4. When no case applies (for example 1
        /// alone), the previous message and picture are kept. The raw bits are also passed to the
        /// graph.
        /// </summary>
        private void CheckmeasStatus(int statbits)
        {

            if ((statbits & (int)VirtualPowerMeter.StatBits.Triggered) != 0)
            {
                m_StatMsg = "Triggered";
                m_StatPicture = Properties.Resources.Triggered;
            }
            else if ((statbits & (int)VirtualPowerMeter.StatBits.Acquiring) != 0)
            {
                m_StatMsg = "Acquiring data";
                m_StatPicture = Properties.Resources.Pretrig;
            }
            else if ((statbits & (int)VirtualPowerMeter.StatBits.FreeRun) != 0)
            {
                m_StatMsg = "Free run";
                m_StatPicture = Properties.Resources.Triggered;
            }
            else if ((statbits & (int)VirtualPowerMeter.StatBits.WaitingForTrigger) != 0)
            {
                m_StatMsg = "Waiting for trigger";
                m_StatPicture = Properties.Resources.Pretrig;
            }
            else if ((statbits & (int)VirtualPowerMeter.StatBits.AutoTriggered) != 0)
            {
                m_StatMsg = "Auto trigger";
                m_StatPicture = Properties.Resources.AutoTrig;
            }
            else if ((statbits & (int)VirtualPowerMeter.StatBits.Running) == 0)
            {
                m_StatMsg = "Measurement stopped";
                m_StatPicture = Properties.Resources.Stopped;
            }

            // Only the graph receives the status here; the status strip label is set by
            // ServiceTimer from m_StatMsg.
            if (this.GraphView != null && !GraphView.IsDisposed)
            {
                this.GraphView.StatMessage = m_StatMsg;
                this.GraphView.MeasStatus = m_StatPicture;
                // The raw bits are passed on unchanged, including bits that none of the cases
                // above test.
                this.GraphView.StatBits = (VirtualPowerMeter.StatBits)statbits;
            }
        }

        private void radImageButtonElement1_Click(object sender, EventArgs e)
        {
            try
            {
                m_meter.SingleSweep();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Polled every 250 ms by timer1. Status is read from the trigger source channel, or from
        /// CH1 when the trigger source is external or none.
        /// </summary>
        private void ServiceTimer()
        {
            // Default polling channel, kept when the trigger source is external or none, and named
            // in the error text when the read fails.
            string ch = "CH1";
            try
            {
                // Read on every poll, so a change of trigger source takes effect on the next tick.
                var tsrc = m_meter.TriggerSource;
                switch (tsrc)
                {
                    case PwrSnsrTriggerSourceEnum.TriggerSourceExt1:
                    case PwrSnsrTriggerSourceEnum.TriggerSourceNone:
                        break;
                    default:
                        // Converts the enum name to a channel name; for example, a member
                        // TriggerSourceChannel2 becomes "CH2".
                        ch = tsrc.ToString().Replace("TriggerSourceChannel", "CH");
                        break;
                }

                int points = 0;
                double sampleRate = 0;
                double trigRate = 0;
                double span = 0;
                double start = 0;
                int statusBits = 0;

                // Fills the values by reference from the chosen channel.
                m_meter.GetAcqStatusArray(ch, ref points, ref sampleRate, ref trigRate, ref span, ref start, ref statusBits);
                // The rate arrives in Sa/s and is shown in MSa/s: 50e6 gives "Sample Rate: 50.00
                // MSa/s". Padding to 30 characters keeps the label widths steady.
                SampleRateLabel.Text = string.Format("Sample Rate: {0:#0.00} MSa/s", sampleRate * 1e-6).PadRight(30);
                // Rounded to one decimal: 12.34 sweeps per second shows as "Trigger Rate: 12.3
                // sweeps/s".
                TriggerRateLabel.Text = string.Format("Trigger Rate: {0:#0.0} sweeps/s", trigRate).PadRight(30);

                // The status bits decide the message and picture; see CheckmeasStatus.
                CheckmeasStatus(statusBits);
            }
            catch
            {
                // On failure the label shows "Comm error" with the polled channel. The sample and
                // trigger rate labels keep their last values.
                m_StatMsg = "Comm error " + ch;
                m_StatPicture = Properties.Resources.CommErr;
                if (this.GraphView != null && !GraphView.IsDisposed)
                {
                    this.GraphView.StatMessage = m_StatMsg;
                    this.GraphView.MeasStatus = m_StatPicture;
                }

            }

            // Reached on success and on failure alike, so the label always shows the latest
            // message.
            MeasStateLabel.Text = "Meas State: " + m_StatMsg;
        }

        /// <summary>
        /// Shared by timer1_Tick and the restart of timer1 in the property handler.
        /// </summary>
        private readonly object m_timerlock = new object();
        private void timer1_Tick(object sender, EventArgs e)
        {
            lock (m_timerlock)
            {
                // Ticks arrive on the UI thread every 250 ms; the lock is shared with the timer
                // restart in the property handler.
                ServiceTimer();
            }
        }

        /// <summary>
        /// Same layout capture as SaveSettings, returned as XML without being stored.
        /// </summary>
        public string GetDockLayout()
        {
            TextWriter textWriter = new StringWriter();

            foreach (DockWindow win in radDock1.DockWindows)
            {
                // FindForm gives the top-level form holding each dock window, and a maximized one
                // is set to Normal before the layout is captured.
                Form f = win.FindForm();

                if (f != null && f.WindowState == FormWindowState.Maximized)
                {
                    f.WindowState = FormWindowState.Normal;
                    f.Update();
                }
            }

            // The layout XML goes to a StringWriter and is returned as one string.
            this.radDock1.SaveToXml(textWriter);
            return textWriter.ToString();
        }

        /// <summary>
        /// The dock layout and resource are stored under the window title, which includes sensor
        /// models and serials, so a different sensor set gives a different key.
        /// Settings.Default.Save is not called here.
        /// </summary>
        public void SaveSettings()
        {
            TextWriter textWriter = new StringWriter();

            foreach (DockWindow win in radDock1.DockWindows)
            {
                Form f = win.FindForm();

                // Maximized forms are set to Normal first, so the saved layout holds their normal
                // bounds.
                if (f != null && f.WindowState == FormWindowState.Maximized)
                {
                    f.WindowState = FormWindowState.Normal;
                    f.Update();
                }
            }
            radDock1.SaveToXml(textWriter);
            // The layout XML as one string, stored under the window title below.
            var lay = textWriter.ToString();
            var layouts = Settings.Default.ScenarioLayouts;
            var resources = Settings.Default.ScenarioResources;
            // Either setting may be unset; a new dictionary is made in that case.
            if (layouts == null)
            {
                layouts = new StringDictionary();
            }
            if (resources == null)
            {
                resources = new StringDictionary();
            }
            // StringDictionary.Add throws on a duplicate key, so an older entry under this title
            // is removed first. StringDictionary keys ignore case, so titles that differ only in
            // case share one entry.
            if (layouts.ContainsKey(this.Text))
            {
                layouts.Remove(this.Text);
            }
            if (resources.ContainsKey(this.Text))
            {
                resources.Remove(this.Text);
            }
            layouts.Add(this.Text, lay);
            // The resource is stored next to the layout under the same key.
            resources.Add(this.Text, this.Resource);
            // Assigned back so the settings hold these dictionaries, including newly made ones;
            // the Settings.Default.Save in SaveCommandBarlayout persists them with everything
            // else.
            Settings.Default.ScenarioLayouts = layouts;
            Settings.Default.ScenarioResources = resources;
        }

        /// <summary>
        /// An empty layout argument is looked up by window title. Any load failure is ignored, and
        /// the current layout is kept.
        /// </summary>
        public void RestoreSettings(string layout = "")
        {
            try
            {
                if (string.IsNullOrEmpty(layout))
                {
                    if (Settings.Default.ScenarioLayouts == null)
                    {
                        // Missing dictionaries are created here, so a first run finds empty ones.
                        Settings.Default.ScenarioLayouts = new StringDictionary();
                    }
                    if (Settings.Default.ScenarioResources == null)
                    {
                        Settings.Default.ScenarioResources = new StringDictionary();
                    }
                    if (Settings.Default.ScenarioLayouts.ContainsKey(this.Text))
                    {
                        // With no entry for the title, layout stays empty and is passed to
                        // LoadFromXml as it is; any exception there is absorbed by the catch.
                        layout = Settings.Default.ScenarioLayouts[this.Text];
                    }
                }
                // A layout passed in by the caller, such as one from GetDockLayout, is loaded
                // directly without any lookup.
                radDock1.LoadFromXml(new StringReader(layout));
            }
            catch
            {
            }

            foreach (DockWindow win in radDock1.DockWindows)
            {
                if (win is HostWindow)
                {
                    if (win.Text.ToLower().Contains("scenario"))
                    {

                    }
                }
            }
        }

        private void InitButton_Click(object sender, EventArgs e)
        {
            try
            {
                m_meter.Reset();
                m_meter.InitiateContinuous = true;
            }
            catch
            {
            }
        }

        private void radImageButtonElement6_Click(object sender, EventArgs e)
        {
            this.AddTrigForm();
        }

        private void ChanControlButton_Click(object sender, EventArgs e)
        {
            this.AddChanControlForm();
        }

        private void ChannelControlButton_Click(object sender, EventArgs e)
        {
            this.AddChanControlForm();
        }

        private void RunButton_Click(object sender, EventArgs e)
        {
            try
            {
                m_meter.InitiateContinuous = true;
            }
            catch
            {
            }
        }

        private void StopButton_Click(object sender, EventArgs e)
        {
            try
            {
                m_meter.InitiateContinuous = false;
            }
            catch
            {
            }
        }

        private void SingleButton_Click(object sender, EventArgs e)
        {
            try
            {
                m_meter.SingleSweep();
            }
            catch
            {
            }
        }

        private void ClearButton_Click(object sender, EventArgs e)
        {
            try
            {
                m_meter.Clear();
            }
            catch
            {
            }
        }

        private void InitButton_Click_1(object sender, EventArgs e)
        {
            try
            {
                m_meter.Reset();
                m_meter.InitiateContinuous = true;
            }
            catch
            {
            }
        }

        private void radStatusStrip1_Resize(object sender, EventArgs e)
        {
        }

        private void radDock1_Resize(object sender, EventArgs e)
        {
        }

        private void radDock1_Move(object sender, EventArgs e)
        {
        }

        private void radButtonElement5_Click(object sender, EventArgs e)
        {
            AddStatMeas();
        }

        private void radButtonElement4_Click(object sender, EventArgs e)
        {
            AddMarkForm();
        }

        private void radStatusStrip2_DoubleClick(object sender, EventArgs e)
        {
        }

        private void radButtonElement8_Click(object sender, EventArgs e)
        {
            AddAddPulseDefForm();
        }

        /// <summary>
        /// Without a window, the stat control window is tabbed next to the marker, channel, pulse
        /// or time window found last, unless that one is auto-hidden. With a window from a layout,
        /// the hosted form is replaced by a new one rather than reused.
        /// </summary>
        public void AddStatControlForm(HostWindow win = null)
        {
            if (win == null)
            {
                if (StatControlForm != null)
                {
                    try
                    {
                        StatControlForm.Close();
                        m_StatControlWin.Close();
                    }
                    catch
                    { }
                }

                StatControlForm = new StatmodeControlForm(Resource, this);
                var newsize = StatControlForm.Size;

                DockWindow existingwin = null;
                foreach (DockWindow w in radDock1.DockWindows)
                {
                    if (w.Text.ToLower().Contains("marker") || w.Text.ToLower().Contains("channel control")
                        || w.Text.ToLower().Contains("pulse def") || w.Text.ToLower().Contains("time")
                        )
                    {
                        existingwin = w;
                    }
                }

                HostWindow hostwin = radDock1.DockControl(StatControlForm, DockPosition.Right, DockType.ToolWindow);
                try
                {
                    if (existingwin != null && ((existingwin.DockState & DockState.AutoHide) == 0))
                    {
                        hostwin.DockTo(existingwin, DockPosition.Fill);
                    }
                }
                catch
                {
                }

                hostwin.Tag = StatControlForm;
                hostwin.AutoScroll = false;
                hostwin.HorizontalScroll.Enabled = false;
                hostwin.VerticalScroll.Enabled = false;
                var states = AllowedDockState.Docked | AllowedDockState.Hidden |
                AllowedDockState.AutoHide | AllowedDockState.Floating;
                hostwin.AllowedDockState = states;
                hostwin.CloseAction = DockWindowCloseAction.Close;
                var temp = ThemeResolutionService.ApplicationThemeName;
                hostwin.Refresh();
                StatControlForm.ThemeName = "Default";
                StatControlForm.ThemeName = temp;
                hostwin.ClientSize = newsize;
                hostwin.TabStrip.SizeInfo.AbsoluteSize = newsize;
                hostwin.DefaultFloatingSize = newsize;
                m_StatControlWin = hostwin;
            }
            else
            {
                m_StatControlWin = win;
                var c = m_StatControlWin.Controls.Find("StatmodeControlForm", true);
                if (StatControlForm != null)
                {
                    if (c != null && c.Length != 0)
                    {
                        for (int i = 0; i < c.Length; i++)
                        {
                            StatControlForm = c[i] as StatmodeControlForm;
                            StatControlForm.Close();
                        }
                    }
                }

                StatControlForm = new StatmodeControlForm(Resource, this);
                var newsize = StatControlForm.Size;

                win.LoadContent(StatControlForm);
                win.ClientSize = newsize;
                win.TabStrip.SizeInfo.AbsoluteSize = newsize;
                win.DefaultFloatingSize = newsize;
                StatControlForm.TextChanged += StatControlForm_TextChanged;
            }
            StatControlForm.FormClosed += StatControlForm_FormClosed;
        }

        private void StatControlForm_TextChanged(object sender, EventArgs e)
        {
            try
            {
                m_StatControlWin.Text = StatControlForm.Text;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Closing the form also closes its host, so no empty tab is left.
        /// </summary>
        private void StatControlForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                m_StatControlWin.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// With a window from a layout, the hosted pulse definitions form is closed and a new one
        /// is loaded in its place.
        /// </summary>
        public void AddAddPulseDefForm(HostWindow win = null)
        {
            if (win == null)
            {
                if (PulseDefForm != null)
                {
                    try
                    {
                        PulseDefForm.Close();
                        m_PulseDefWin.Close();
                    }
                    catch
                    { }
                }

                PulseDefForm = new PulseDefinitionsForm(Resource);
                var newsize = PulseDefForm.Size;

                DockWindow existingwin = null;
                foreach (DockWindow w in radDock1.DockWindows)
                {
                    if (w.Text.ToLower().Contains("marker") || w.Text.ToLower().Contains("channel control")
                        || w.Text.ToLower().Contains("time") || w.Text.ToLower().Contains("stat mode cont")
                        )
                    {
                        existingwin = w;
                    }
                }

                HostWindow hostwin = radDock1.DockControl(PulseDefForm, DockPosition.Right, DockType.ToolWindow);
                try
                {
                    if (existingwin != null && ((existingwin.DockState & DockState.AutoHide) == 0))
                    {
                        hostwin.DockTo(existingwin, DockPosition.Fill);
                    }
                }
                catch
                {
                }

                hostwin.Tag = PulseDefForm;
                hostwin.AutoScroll = false;
                hostwin.HorizontalScroll.Enabled = false;
                hostwin.VerticalScroll.Enabled = false;
                var states = AllowedDockState.Docked | AllowedDockState.Hidden |
                AllowedDockState.AutoHide | AllowedDockState.Floating;
                hostwin.AllowedDockState = states;
                hostwin.CloseAction = DockWindowCloseAction.Close;
                var temp = ThemeResolutionService.ApplicationThemeName;
                hostwin.Refresh();
                PulseDefForm.ThemeName = "Default";
                PulseDefForm.ThemeName = temp;

                hostwin.ClientSize = newsize;
                hostwin.TabStrip.SizeInfo.AbsoluteSize = newsize;
                hostwin.DefaultFloatingSize = newsize;
                m_PulseDefWin = hostwin;
            }
            else
            {
                m_PulseDefWin = win;
                var c = m_PulseDefWin.Controls.Find("PulseDefinitionsForm", true);
                if (c != null && c.Length != 0)
                {
                    PulseDefForm = c[0] as PulseDefinitionsForm;
                }

                PulseDefForm.Close();
                PulseDefForm = new PulseDefinitionsForm(Resource);
                var newsize = PulseDefForm.Size;

                win.LoadContent(PulseDefForm);
                win.ClientSize = newsize;
                win.TabStrip.SizeInfo.AbsoluteSize = newsize;
                win.DefaultFloatingSize = newsize;
            }

            PulseDefForm.FormClosed += PulseDefForm_FormClosed;
        }

        /// <summary>
        /// Closing the form also closes its host, so no empty tab is left.
        /// </summary>
        private void PulseDefForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                m_PulseDefWin.Close();
            }
            catch
            { }
        }
        
        /// <summary>
        /// Auto-hidden candidates are skipped during the search, so the marker window is tabbed
        /// only onto a visible neighbour. With a window from a layout, the hosted form is replaced.
        /// </summary>
        public void AddMarkForm(HostWindow win = null)
        {
            if (win == null)
            {
                if (MarkForm != null)
                {
                    try
                    {
                        MarkForm.Close();
                        m_MarkWin.Close();
                    }
                    catch
                    { }
                }
                MarkForm = new MarkerControlForm(Resource);
                var newsize = MarkForm.Size;

                DockWindow existingwin = null;
                foreach (DockWindow w in radDock1.DockWindows)
                {
                    if (w.Text.ToLower().Contains("pulse def") || w.Text.ToLower().Contains("channel control")
                        || w.Text.ToLower().Contains("time") || w.Text.ToLower().Contains("stat mode cont")
                        )
                    {
                        if ((w.DockState & DockState.AutoHide) != DockState.AutoHide)
                        {
                            existingwin = w;
                        }
                    }
                }

                HostWindow hostwin = radDock1.DockControl(MarkForm, DockPosition.Right, DockType.ToolWindow);

                if (existingwin != null && ((existingwin.DockState & DockState.AutoHide) != DockState.AutoHide))
                {
                    try
                    {
                        hostwin.DockTo(existingwin, DockPosition.Fill);
                    }
                    catch
                    {
                    }
                }
                hostwin.Refresh();
                hostwin.Tag = MarkForm;
                hostwin.AutoScroll = false;
                hostwin.HorizontalScroll.Enabled = false;
                hostwin.VerticalScroll.Enabled = false;
                var states = AllowedDockState.Docked | AllowedDockState.Hidden |
                AllowedDockState.AutoHide | AllowedDockState.Floating;
                hostwin.AllowedDockState = states;
                hostwin.CloseAction = DockWindowCloseAction.Close;
                var temp = ThemeResolutionService.ApplicationThemeName;
                MarkForm.ThemeName = "Default";
                MarkForm.ThemeName = temp;
                hostwin.ClientSize = newsize;
                hostwin.TabStrip.SizeInfo.AbsoluteSize = newsize;
                hostwin.DefaultFloatingSize = newsize;
                m_MarkWin = hostwin;
            }
            else
            {
                m_MarkWin = win;
                var c = m_MarkWin.Controls.Find("MarkerControlForm", true);
                if (c != null && c.Length != 0)
                {
                    MarkForm = c[0] as MarkerControlForm;
                }
                MarkForm.Close();
                MarkForm = new MarkerControlForm(Resource);
                var newsize = MarkForm.Size;

                win.LoadContent(MarkForm);
                win.ClientSize = newsize;
                win.TabStrip.SizeInfo.AbsoluteSize = newsize;
                win.DefaultFloatingSize = newsize;
            }

            MarkForm.FormClosed += MarkForm_FormClosed;
        }
        
        private void MarkForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                m_MarkWin.Close();
            }
            catch
            { }
        }
        
        public void AddChanControlForm(HostWindow win = null)
        {
            if (win == null)
            {
                if (ChannelForm != null)
                {
                    try
                    {
                        ChannelForm.Close();
                        m_ChanWin.Close();
                    }
                    catch
                    { }
                }

                string temp = ThemeResolutionService.ApplicationThemeName;
                ChannelForm = new ChannelControlForm(Resource, this);
                // ChannelControlForm can dispose itself during construction. In that case no
                // window is created and both references are cleared.
                if (ChannelForm.IsDisposed)
                {
                    ChannelForm = null;
                    m_ChanWin = null;
                    return;
                }
                var newsize = ChannelForm.Size;

                HostWindow hostwin = null;
                DockWindow existingwin = null;
                foreach (DockWindow w in radDock1.DockWindows)
                {
                    if (w.Text.ToLower().Contains("marker") || w.Text.ToLower().Contains("time") ||
                        w.Text.ToLower().Contains("pulse def") || w.Text.ToLower().Contains("stat mode cont"))
                    {
                        existingwin = w;
                    }
                }

                hostwin = radDock1.DockControl(ChannelForm, DockPosition.Right, DockType.ToolWindow);

                if (existingwin != null && ((existingwin.DockState & DockState.AutoHide) != DockState.AutoHide))
                {
                    hostwin.DockTo(existingwin, DockPosition.Fill);
                    // Selecting the neighbour and then the new window leaves the new tab in front.
                    existingwin.Select();
                    hostwin.Select();
                }

                hostwin.AutoScroll = false;
                hostwin.HorizontalScroll.Enabled = false;
                hostwin.VerticalScroll.Enabled = false;
                hostwin.Tag = ChannelForm;
                hostwin.Refresh();

                var states = AllowedDockState.Docked | AllowedDockState.Hidden | AllowedDockState.AutoHide | AllowedDockState.Floating;
                hostwin.AllowedDockState = states;
                hostwin.CloseAction = DockWindowCloseAction.Close;
                temp = ThemeResolutionService.ApplicationThemeName;
                ChannelForm.ThemeName = "Default";
                ChannelForm.ThemeName = temp;
                hostwin.ClientSize = newsize;
                hostwin.TabStrip.SizeInfo.AbsoluteSize = newsize;
                hostwin.DefaultFloatingSize = newsize;
                m_ChanWin = hostwin;
            }
            else
            {
                m_ChanWin = win;
                var c = m_ChanWin.Controls.Find("ChannelControlForm", true);
                if (c != null && c.Length != 0)
                {
                    ChannelForm = c[0] as ChannelControlForm;
                }
            }
            this.ChannelForm.Shown += ChannelForm_Shown;

            m_ChanWin.Invalidate();
            ChannelForm.Invalidate();
            ChannelForm.Update();
        }

        private void ChannelForm_Shown(object sender, EventArgs e)
        {
        }

        private void radStatusStrip2_StatusBarClick(object sender, RadStatusBarClickEventArgs args)
        {
        }

        /// <summary>
        /// The CCDF and stat control windows open together.
        /// </summary>
        private void commandBarButton1_Click(object sender, EventArgs e)
        {
            // Disabled while the windows are created, so a second click cannot open them twice.
            commandBarButton1.Enabled = false;
            AddCCDF();
            AddStatControlForm();
            // Same pattern as EnableButton, written inline: the thread only marshals back, and the
            // 500 ms sleep runs on the UI thread before the button is enabled.
            Thread updater = new Thread(() =>
            {
                this.Invoke(new Action(() =>
                {
                    System.Threading.Thread.Sleep(500);
                    commandBarButton1.Enabled = true;
                }));
            });
            updater.Start();
        }

        private void commandBarButton2_Click(object sender, EventArgs e)
        {
            commandBarButton2.Enabled = false;
            // Replaces any open trace view with a new one, which starts capture when shown.
            AddGraph();
            Thread updater = new Thread(() =>
            {
                this.Invoke(new Action(() =>
                {
                    System.Threading.Thread.Sleep(500);
                    commandBarButton2.Enabled = true;
                }));
            });
            updater.Start();
        }

        private void commandBarButton3_Click(object sender, EventArgs e)
        {
            commandBarButton3.Enabled = false;
            AddAmeas();
            Thread updater = new Thread(() =>
            {
                this.Invoke(new Action(() =>
                {
                    System.Threading.Thread.Sleep(500);
                    commandBarButton3.Enabled = true;
                }));
            });
            updater.Start();
        }

        private void commandBarButton13_Click(object sender, EventArgs e)
        {
            commandBarButton13.Enabled = false;
            // Replaces any open channel control form; when the new form disposes itself during
            // construction, no window is added.
            AddChanControlForm();
            Thread updater = new Thread(() =>
            {
                this.Invoke(new Action(() =>
                {
                    System.Threading.Thread.Sleep(500);
                    commandBarButton13.Enabled = true;
                }));
            });
            updater.Start();
        }

        /// <summary>
        /// Re-enables the button after the given number of milliseconds. The wait runs inside
        /// Invoke on the UI thread, so the window handles no input during it. Callers disable the
        /// button first so that a double click does not open a window twice.
        /// </summary>
        void EnableButton(CommandBarButton button, int interval = 500)
        {
            Thread updater = new Thread(() =>
            {
                this.Invoke(new Action(() =>
                {
                    System.Threading.Thread.Sleep(interval);
                    button.Enabled = true;
                }));
            });
            updater.Start();
        }

        private void commandBarButton12_Click(object sender, EventArgs e)
        {
            commandBarButton12.Enabled = false;
            // Replaces any open trigger form with a new one.
            AddTrigForm();
            EnableButton(commandBarButton12);
        }

        private void commandBarButton14_Click(object sender, EventArgs e)
        {
            commandBarButton14.Enabled = false;
            // Replaces any open marker form with a new one.
            AddMarkForm();
            EnableButton(commandBarButton14);
        }

        private void commandBarButton15_Click(object sender, EventArgs e)
        {
            commandBarButton15.Enabled = false;
            // Replaces any open pulse definitions form with a new one.
            AddAddPulseDefForm();
            EnableButton(commandBarButton15);
        }

        private void commandBarButton11_Click(object sender, EventArgs e)
        {
            commandBarButton11.Enabled = false;
            // Replaces any open statistics form; the button is re-enabled after 500 ms.
            AddStatMeas();
            EnableButton(commandBarButton11);
        }

        private void commandBarButton4_Click(object sender, EventArgs e)
        {
            try
            {
                // Turns continuous acquisition on; failures are absorbed without a message.
                m_meter.InitiateContinuous = true;
            }
            catch
            {
            }
        }

        private void commandBarButton6_Click(object sender, EventArgs e)
        {
            try
            {
                // Turns continuous acquisition off; failures are absorbed without a message.
                m_meter.InitiateContinuous = false;
            }
            catch
            {
            }
        }

        private void commandBarButton7_Click(object sender, EventArgs e)
        {
            try
            {
                // Takes one sweep; failures are absorbed without a message.
                m_meter.SingleSweep();
            }
            catch
            {
            }
        }

        private void commandBarButton8_Click(object sender, EventArgs e)
        {
            try
            {
                m_meter.Clear();
            }
            catch
            {
            }
        }

        private void commandBarButton9_Click(object sender, EventArgs e)
        {
            try
            {
                // A pending skew save is written now, before Reset, and its countdown is
                // cancelled.
                if (m_FlashUpdateEvent != null)
                {
                    m_FlashUpdateEvent = null;
                    timer2.Stop();
                    // A SaveUserCal failure on any channel jumps to the catch, so the remaining
                    // channels, Reset and the restart are all skipped.
                    foreach (var chan in m_meter.GetMeasChannelNames())
                    {
                        m_meter.SaveUserCal(chan);
                    }
                }

                // Reinitializes the meter and restarts continuous acquisition.
                m_meter.Reset();
                m_meter.InitiateContinuous = true;
            }
            catch
            {
            }
        }

        private void commandBarStripElement3_VisibleInCommandBarChanged(object sender, EventArgs e)
        {
            // All three strip visibility handlers share UpdateRowVisibility.
            UpdateRowVisibility();
        }

        /// <summary>
        /// Strips the user has hidden are collapsed, and a row with no visible strip is collapsed
        /// as well.
        /// </summary>
        void UpdateRowVisibility()
        {
            try
            {
                foreach (var row in radCommandBar1.Rows)
                {
                    bool anyStripVisible = false;
                    foreach (var strip in row.Strips)
                    {
                        // Becomes true at the first visible strip and stays true for the rest of
                        // the row.
                        if (!anyStripVisible)
                        {
                            anyStripVisible = strip.VisibleInCommandBar;
                        }
                        if (strip.VisibleInCommandBar)
                        {
                            strip.Visibility = Telerik.WinControls.ElementVisibility.Visible;
                        }
                        else
                        {
                            strip.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
                        }
                    }
                    if (!anyStripVisible)
                    {
                        row.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
                    }
                    else
                    {
                        row.Visibility = Telerik.WinControls.ElementVisibility.Visible;
                    }
                    // The row's layout is recomputed after its visibility changes.
                    row.UpdateLayout();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the layout to Settings and saves Settings immediately.
        /// </summary>
        public void SaveCommandBarlayout()
        {
            try
            {
                // Written through an XmlTextWriter over a StringWriter, so the layout ends up as a
                // single string setting.
                System.IO.StringWriter writer = new System.IO.StringWriter();
                XmlWriter xmlWriter = new XmlTextWriter(writer);
                radCommandBar1.CommandBarElement.SaveLayout(xmlWriter);
                Settings.Default.CommandBarLayout = writer.ToString();
                // Writes every setting, including the dock layouts SaveSettings has placed in
                // memory.
                Settings.Default.Save();
            }
            catch
            {

            }
        }

        /// <summary>
        /// An empty stored layout keeps the designer layout. DTD processing is prohibited for the
        /// stored XML. Any load failure keeps the current layout.
        /// </summary>
        public void LoadCommandBarlayout()
        {
            try
            {
                string str = Settings.Default.CommandBarLayout;
                if (string.IsNullOrWhiteSpace(str))
                {
                    return;
                }
                // Encoded as UTF-16, the encoding of the StringWriter that SaveCommandBarlayout
                // writes through.
                MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(str));
                XmlTextReader reader = new XmlTextReader(ms);
                reader.DtdProcessing = DtdProcessing.Prohibit;
                radCommandBar1.CommandBarElement.LoadLayout(reader);
                ms.Dispose();
            }
            catch
            {

            }
        }

        private void commandBarStripElement1_VisibleInCommandBarChanged(object sender, EventArgs e)
        {
            UpdateRowVisibility();
        }

        private void commandBarStripElement4_VisibleInCommandBarChanged(object sender, EventArgs e)
        {
            UpdateRowVisibility();
        }

        /// <summary>
        /// Top sits 1 px under the command bar, and the height leaves 1 px above the status strip.
        /// Example: a bar bottom of 89 and a strip top of 553 give top 90 and height 462.
        /// </summary>
        private void radCommandBar1_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                radPanel1.Top = radCommandBar1.Bottom + 1;
                radPanel1.Height = radStatusStrip2.Top - radCommandBar1.Bottom - 2;
                radPanel1.Width = this.Width - (this.Padding.Left + this.Padding.Right);
            }
            catch
            {
            }
        }

        private void ScenarioWindow_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                radPanel1.Top = radCommandBar1.Bottom + 1;
                // Same arithmetic as radCommandBar1_SizeChanged and the constructor: top one pixel
                // under the bar, height two pixels less than the gap between bar and strip.
                radPanel1.Height = radStatusStrip2.Top - radCommandBar1.Bottom - 2;
                // The width fills the form minus its left and right padding.
                radPanel1.Width = this.Width - (this.Padding.Left + this.Padding.Right);
            }
            catch
            {
            }
        }

        /// <summary>
        /// This handler is attached in InitializeComponent, before the constructor adds
        /// TraceWindow_FormClosing, so it runs first and user calibration is saved before the meter
        /// is closed there. A failure on one channel skips the remaining channels, but the command
        /// bar layout is still saved.
        /// </summary>
        private void ScenarioWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Saved for each measurement channel, in GetMeasChannelNames order.
                foreach (var chan in m_meter.GetMeasChannelNames())
                {
                    m_meter.SaveUserCal(chan);
                }
            }
            catch
            {
            }
            // Outside the try, so the command bar layout and all settings are saved even when a
            // calibration save fails.
            SaveCommandBarlayout();
        }

        /// <summary>
        /// Strips cannot be torn off into floating windows.
        /// </summary>
        private void radCommandBar1_FloatingStripCreating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
        }

        private void radStatusStrip2_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                radPanel1.Top = radCommandBar1.Bottom + 1;
                // Keeps the panel fitted when the status strip changes size.
                radPanel1.Height = radStatusStrip2.Top - radCommandBar1.Bottom - 2;
                radPanel1.Width = this.Width - (this.Padding.Left + this.Padding.Right);

            }
            catch
            {
            }
        }

        private void commandBarButton26_Click(object sender, EventArgs e)
        {
            commandBarButton26.Enabled = false;
            // Replaces any open stat control form; the button is re-enabled after 500 ms.
            AddStatControlForm();
            EnableButton(commandBarButton26);
        }

        private void ScenarioWindow_Load(object sender, EventArgs e)
        {
            radDock1.DockWindowAdded += radDock1_DockWindowAdded;
            radDock1.FloatingWindowCreated += radDock1_FloatingWindowCreated;
            // Subscribed on Load rather than in the constructor, so meter property changes raised
            // before the window loads do not reach the handler.
            m_meter.PropertyChanged += m_meter_PropertyChanged;
        }

        /// <summary>
        /// Floating windows take this form's icon.
        /// </summary>
        void radDock1_FloatingWindowCreated(object sender, FloatingWindowEventArgs e)
        {
            e.Window.Icon = this.Icon;
        }

        void radDock1_DockWindowAdded(object sender, DockWindowEventArgs e)
        {
        }

        private void radDock1_Click(object sender, EventArgs e)
        {
        }

        private void radCommandBar1_DoubleClick(object sender, EventArgs e)
        {
        }

        private void commandBarButton27_Click(object sender, EventArgs e)
        {
            commandBarButton27.Enabled = false;
            // Replaces any open meter view with a new one tabbed with the trace view.
            AddModModeWin();
            EnableButton(commandBarButton27);
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // Ticks with no pending change do nothing.
            if (m_FlashUpdateEvent != null)
            {
                // The interval is measured from the first pending change. timer2 ticks every 1000
                // ms, so with m_FlashSaveInterval at 5000 the save starts 5 to 6 s after that
                // change.
                if ((DateTime.Now - m_FlashUpdateEvent.Value).TotalMilliseconds >= m_FlashSaveInterval)
                {
                    // The timer is stopped before the worker starts, so one pending change starts
                    // only one worker.
                    m_FlashUpdateEvent = DateTime.Now;
                    this.timer2.Stop();
                    // The save runs on a worker thread, so the UI thread keeps running while user
                    // calibration is written.
                    BackgroundWorker worker = new BackgroundWorker();
                    worker.DoWork += worker_DoWork;
                    worker.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. The property handler is detached while saving, so changes
        /// raised during the user calibration save do not schedule another save. It is reattached
        /// even if a save fails.
        /// </summary>
        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Runs off the UI thread; the cached property action also detaches and reattaches
                // this handler, on the UI thread.
                m_meter.PropertyChanged -= new PropertyChangedEventHandler(m_meter_PropertyChanged);
                foreach (var chan in m_meter.GetMeasChannelNames())
                {
                    m_meter.SaveUserCal(chan);
                    // Clearing this after a save lets a later skew change start a new countdown.
                    m_FlashUpdateEvent = null;
                }
            }
            catch
            { }
            m_meter.PropertyChanged += new PropertyChangedEventHandler(m_meter_PropertyChanged);
        }

        private void SwapDropDownButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each measurement channel's firmware is compared as an integer with the meter's minimum,
        /// and an older version offers the update window. A non-numeric version string stops the
        /// check for the remaining channels.
        /// </summary>
        private void ScenarioWindow_Shown(object sender, EventArgs e)
        {
            try
            {
                var resources = m_meter.GetMeasChannelNames();
                for (int i = 0; i < resources.Length; i++)
                {
                    int firmware = int.Parse(m_meter.GetChannelFirmware(resources[i]));
                    // The minimum is read again for each channel.
                    int supportedFirmware = m_meter.GetMinimumSupportedFirmware();
                    if (firmware < supportedFirmware)
                    {
                        // Each outdated channel gets its own Yes/No box naming its model and
                        // serial.
                        if (AppMessageBox.Instance.Show(this,
                            "USB power sensor model " + m_meter.GetChannelModelNumber(resources[i])
                            + " serial " + m_meter.GetChannelSerialNumber(resources[i])
                            + " has an unsupported version of firmware." + "\r\n"
                            + "Would you like to open the Software/Firmware Update window now?",
                            "Unsupported Firmware Version",
                            MessageBoxButtons.YesNo, RadMessageIcon.Exclamation) == DialogResult.Yes)
                        {
                            // The update window is owned by the program's main form, not by this
                            // window, and is shown modeless.
                            SoftwareUpdateForm f = new SoftwareUpdateForm(ProgramData.MainForm);
                            f.Show(ProgramData.MainForm);
                        }
                    }
                }
            }
            catch
            {
            }

        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, and with it both timers, before the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a 761 by 579 client area, with the command bar docked at the top and 89
        /// high, the dock panel below it, and the status strip at 553. timer1 is enabled here at
        /// 250 ms, while timer2 is set to 1000 ms but left off. The form-level handlers wired here
        /// are FormClosing, Load, Shown and SizeChanged, and this FormClosing handler is attached
        /// before the one the constructor adds.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScenarioWindow));
            this.radDock1 = new Telerik.WinControls.UI.Docking.RadDock();
            this.documentContainer1 = new Telerik.WinControls.UI.Docking.DocumentContainer();
            this.radStatusStrip2 = new Telerik.WinControls.UI.RadStatusStrip();
            this.MeasStateLabel = new Telerik.WinControls.UI.RadLabelElement();
            this.commandBarSeparator2 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.SampleRateLabel = new Telerik.WinControls.UI.RadLabelElement();
            this.commandBarSeparator3 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.TriggerRateLabel = new Telerik.WinControls.UI.RadLabelElement();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.radPanel1 = new Telerik.WinControls.UI.RadPanel();
            this.radCommandBar1 = new Telerik.WinControls.UI.RadCommandBar();
            this.commandBarRowElement1 = new Telerik.WinControls.UI.CommandBarRowElement();
            this.commandBarStripElement1 = new Telerik.WinControls.UI.CommandBarStripElement();
            this.commandBarButton1 = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarButton2 = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarButton3 = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarButton11 = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarButton27 = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarStripElement3 = new Telerik.WinControls.UI.CommandBarStripElement();
            this.commandBarButton12 = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarButton13 = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarButton14 = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarButton15 = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarButton26 = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarRowElement2 = new Telerik.WinControls.UI.CommandBarRowElement();
            this.commandBarStripElement4 = new Telerik.WinControls.UI.CommandBarStripElement();
            this.commandBarButton4 = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarButton6 = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarButton7 = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarButton8 = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarButton9 = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarStripElement7 = new Telerik.WinControls.UI.CommandBarStripElement();
            this.SwapDropDownButton = new Telerik.WinControls.UI.CommandBarDropDownButton();
            this.SaveMemChanButton = new Telerik.WinControls.UI.CommandBarDropDownButton();
            this.UploadMemChanButton = new Telerik.WinControls.UI.CommandBarDropDownButton();
            this.commandBarStripElement2 = new Telerik.WinControls.UI.CommandBarStripElement();
            this.commandBarStripElement5 = new Telerik.WinControls.UI.CommandBarStripElement();
            this.commandBarButton16 = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarButton17 = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarButton18 = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarButton19 = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarButton20 = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarStripElement6 = new Telerik.WinControls.UI.CommandBarStripElement();
            this.commandBarButton21 = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarButton22 = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarButton23 = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarButton24 = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarButton25 = new Telerik.WinControls.UI.CommandBarButton();
            this.radImageButtonElement5 = new Telerik.WinControls.UI.RadButtonElement();
            this.radButtonElement6 = new Telerik.WinControls.UI.RadButtonElement();
            this.radButtonElement7 = new Telerik.WinControls.UI.RadButtonElement();
            this.radButtonElement9 = new Telerik.WinControls.UI.RadButtonElement();
            this.radButtonElement10 = new Telerik.WinControls.UI.RadButtonElement();
            this.commandBarButton5 = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarButton10 = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarDropDownButton1 = new Telerik.WinControls.UI.CommandBarDropDownButton();
            this.commandBarDropDownButton2 = new Telerik.WinControls.UI.CommandBarDropDownButton();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.radDock1)).BeginInit();
            this.radDock1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.documentContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radStatusStrip2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).BeginInit();
            this.radPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radCommandBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radDock1
            // 
            this.radDock1.AutoHideAnimation = Telerik.WinControls.UI.Docking.AutoHideAnimateMode.Both;
            this.radDock1.Controls.Add(this.documentContainer1);
            this.radDock1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radDock1.IsCleanUpTarget = true;
            this.radDock1.Location = new System.Drawing.Point(0, 0);
            this.radDock1.MainDocumentContainer = this.documentContainer1;
            this.radDock1.Name = "radDock1";
            this.radDock1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.radDock1.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.radDock1.ShowDocumentCloseButton = true;
            this.radDock1.Size = new System.Drawing.Size(761, 483);
            this.radDock1.TabIndex = 2;
            this.radDock1.TabStop = false;
            this.radDock1.Click += new System.EventHandler(this.radDock1_Click);
            this.radDock1.Move += new System.EventHandler(this.radDock1_Move);
            this.radDock1.Resize += new System.EventHandler(this.radDock1_Resize);
            // 
            // documentContainer1
            // 
            this.documentContainer1.Name = "documentContainer1";
            this.documentContainer1.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.documentContainer1.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Fill;
            // 
            // radStatusStrip2
            // 
            this.radStatusStrip2.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.MeasStateLabel,
            this.commandBarSeparator2,
            this.SampleRateLabel,
            this.commandBarSeparator3,
            this.TriggerRateLabel});
            this.radStatusStrip2.Location = new System.Drawing.Point(0, 553);
            this.radStatusStrip2.Name = "radStatusStrip2";
            this.radStatusStrip2.Size = new System.Drawing.Size(761, 26);
            this.radStatusStrip2.TabIndex = 4;
            this.radStatusStrip2.StatusBarClick += new Telerik.WinControls.UI.RadStatusStrip.RadStatusBarClickEvenHandler(this.radStatusStrip2_StatusBarClick);
            this.radStatusStrip2.SizeChanged += new System.EventHandler(this.radStatusStrip2_SizeChanged);
            this.radStatusStrip2.DoubleClick += new System.EventHandler(this.radStatusStrip2_DoubleClick);
            // 
            // MeasStateLabel
            // 
            this.MeasStateLabel.Name = "MeasStateLabel";
            this.radStatusStrip2.SetSpring(this.MeasStateLabel, false);
            this.MeasStateLabel.Text = "Meas State:                     ";
            this.MeasStateLabel.TextWrap = true;
            // 
            // commandBarSeparator2
            // 
            this.commandBarSeparator2.AccessibleDescription = "commandBarSeparator2";
            this.commandBarSeparator2.AccessibleName = "commandBarSeparator2";
            this.commandBarSeparator2.Name = "commandBarSeparator2";
            this.radStatusStrip2.SetSpring(this.commandBarSeparator2, false);
            this.commandBarSeparator2.VisibleInOverflowMenu = false;
            // 
            // SampleRateLabel
            // 
            this.SampleRateLabel.Name = "SampleRateLabel";
            this.radStatusStrip2.SetSpring(this.SampleRateLabel, false);
            this.SampleRateLabel.Text = "Sample Rate:                    ";
            this.SampleRateLabel.TextWrap = true;
            // 
            // commandBarSeparator3
            // 
            this.commandBarSeparator3.AccessibleDescription = "commandBarSeparator3";
            this.commandBarSeparator3.AccessibleName = "commandBarSeparator3";
            this.commandBarSeparator3.Name = "commandBarSeparator3";
            this.radStatusStrip2.SetSpring(this.commandBarSeparator3, false);
            this.commandBarSeparator3.VisibleInOverflowMenu = false;
            // 
            // TriggerRateLabel
            // 
            this.TriggerRateLabel.Name = "TriggerRateLabel";
            this.radStatusStrip2.SetSpring(this.TriggerRateLabel, false);
            this.TriggerRateLabel.Text = "Trigger Rate:                    ";
            this.TriggerRateLabel.TextWrap = true;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 250;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // radPanel1
            // 
            this.radPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radPanel1.Controls.Add(this.radDock1);
            this.radPanel1.Location = new System.Drawing.Point(0, 66);
            this.radPanel1.Name = "radPanel1";
            this.radPanel1.Size = new System.Drawing.Size(761, 483);
            this.radPanel1.TabIndex = 5;
            // 
            // radCommandBar1
            // 
            this.radCommandBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.radCommandBar1.Location = new System.Drawing.Point(0, 0);
            this.radCommandBar1.Name = "radCommandBar1";
            this.radCommandBar1.Rows.AddRange(new Telerik.WinControls.UI.CommandBarRowElement[] {
            this.commandBarRowElement1,
            this.commandBarRowElement2});
            this.radCommandBar1.Size = new System.Drawing.Size(761, 89);
            this.radCommandBar1.TabIndex = 6;
            this.radCommandBar1.FloatingStripCreating += new System.ComponentModel.CancelEventHandler(this.radCommandBar1_FloatingStripCreating);
            this.radCommandBar1.SizeChanged += new System.EventHandler(this.radCommandBar1_SizeChanged);
            this.radCommandBar1.DoubleClick += new System.EventHandler(this.radCommandBar1_DoubleClick);
            // 
            // commandBarRowElement1
            // 
            this.commandBarRowElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarRowElement1.MinSize = new System.Drawing.Size(25, 25);
            this.commandBarRowElement1.Name = "commandBarRowElement1";
            this.commandBarRowElement1.Strips.AddRange(new Telerik.WinControls.UI.CommandBarStripElement[] {
            this.commandBarStripElement1,
            this.commandBarStripElement3});
            this.commandBarRowElement1.Text = "";
            this.commandBarRowElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // commandBarStripElement1
            // 
            this.commandBarStripElement1.DisplayName = "Measurement Windows";
            this.commandBarStripElement1.Items.AddRange(new Telerik.WinControls.UI.RadCommandBarBaseItem[] {
            this.commandBarButton1,
            this.commandBarButton2,
            this.commandBarButton3,
            this.commandBarButton11,
            this.commandBarButton27});
            this.commandBarStripElement1.Name = "commandBarStripElement1";
            this.commandBarStripElement1.VisibleInCommandBarChanged += new System.EventHandler(this.commandBarStripElement1_VisibleInCommandBarChanged);
            // 
            // commandBarButton1
            // 
            this.commandBarButton1.AutoSize = true;
            this.commandBarButton1.DisplayName = "CCDF";
            this.commandBarButton1.DrawText = true;
            this.commandBarButton1.Image = Properties.Resources.CCDF;
            this.commandBarButton1.Name = "commandBarButton1";
            this.commandBarButton1.Text = "CCDF";
            this.commandBarButton1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.commandBarButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.commandBarButton1.TextWrap = false;
            this.commandBarButton1.ToolTipText = "Open CCDF graph.";
            this.commandBarButton1.Click += new System.EventHandler(this.commandBarButton1_Click);
            // 
            // commandBarButton2
            // 
            this.commandBarButton2.DisplayName = "Trace";
            this.commandBarButton2.DrawText = true;
            this.commandBarButton2.Image = Properties.Resources.Trace;
            this.commandBarButton2.Name = "commandBarButton2";
            this.commandBarButton2.Text = "Trace";
            this.commandBarButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.commandBarButton2.Click += new System.EventHandler(this.commandBarButton2_Click);
            // 
            // commandBarButton3
            // 
            this.commandBarButton3.DisplayName = "Auto Meas";
            this.commandBarButton3.DrawText = true;
            this.commandBarButton3.Image = Properties.Resources.AutoMeas;
            this.commandBarButton3.Name = "commandBarButton3";
            this.commandBarButton3.ScaleTransform = new System.Drawing.SizeF(1F, 1F);
            this.commandBarButton3.Text = "Auto Meas";
            this.commandBarButton3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.commandBarButton3.Click += new System.EventHandler(this.commandBarButton3_Click);
            // 
            // commandBarButton11
            // 
            this.commandBarButton11.DisplayName = "Stat Meas";
            this.commandBarButton11.DrawText = true;
            this.commandBarButton11.Image = Properties.Resources.StatMeas;
            this.commandBarButton11.Name = "commandBarButton11";
            this.commandBarButton11.Text = "Stat Meas";
            this.commandBarButton11.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.commandBarButton11.ToolTipText = "View statistical measurements";
            this.commandBarButton11.Click += new System.EventHandler(this.commandBarButton11_Click);
            // 
            // commandBarButton27
            // 
            this.commandBarButton27.DisplayName = "Meter View";
            this.commandBarButton27.DrawText = true;
            this.commandBarButton27.Image = Properties.Resources.MeterView;
            this.commandBarButton27.Name = "commandBarButton27";
            this.commandBarButton27.Text = "Meter";
            this.commandBarButton27.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.commandBarButton27.ToolTipText = "Open Meter view";
            this.commandBarButton27.Click += new System.EventHandler(this.commandBarButton27_Click);
            // 
            // commandBarStripElement3
            // 
            this.commandBarStripElement3.DisplayName = "Control Windows";
            this.commandBarStripElement3.Items.AddRange(new Telerik.WinControls.UI.RadCommandBarBaseItem[] {
            this.commandBarButton12,
            this.commandBarButton13,
            this.commandBarButton14,
            this.commandBarButton15,
            this.commandBarButton26});
            this.commandBarStripElement3.Name = "commandBarStripElement3";
            this.commandBarStripElement3.VisibleInCommandBarChanged += new System.EventHandler(this.commandBarStripElement3_VisibleInCommandBarChanged);
            // 
            // commandBarButton12
            // 
            this.commandBarButton12.DisplayName = "Time/Trigger";
            this.commandBarButton12.DrawText = true;
            this.commandBarButton12.Image = Properties.Resources.TimeCont;
            this.commandBarButton12.Name = "commandBarButton12";
            this.commandBarButton12.Text = "Time/Trig";
            this.commandBarButton12.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.commandBarButton12.ToolTipText = "View Time/Trigger Setup";
            this.commandBarButton12.Click += new System.EventHandler(this.commandBarButton12_Click);
            // 
            // commandBarButton13
            // 
            this.commandBarButton13.AccessibleDescription = "commandBarButton13";
            this.commandBarButton13.AccessibleName = "commandBarButton13";
            this.commandBarButton13.DisplayName = "Channel";
            this.commandBarButton13.DrawText = true;
            this.commandBarButton13.Image = Properties.Resources.Sense;
            this.commandBarButton13.Name = "commandBarButton13";
            this.commandBarButton13.Text = "Channel";
            this.commandBarButton13.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.commandBarButton13.ToolTipText = "View channel controls";
            this.commandBarButton13.Click += new System.EventHandler(this.commandBarButton13_Click);
            // 
            // commandBarButton14
            // 
            this.commandBarButton14.AccessibleDescription = "commandBarButton14";
            this.commandBarButton14.AccessibleName = "commandBarButton14";
            this.commandBarButton14.DisplayName = "Markers";
            this.commandBarButton14.DrawText = true;
            this.commandBarButton14.Image = Properties.Resources.Markers;
            this.commandBarButton14.Name = "commandBarButton14";
            this.commandBarButton14.Text = "Mark";
            this.commandBarButton14.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.commandBarButton14.ToolTipText = "Opens marker control form";
            this.commandBarButton14.Click += new System.EventHandler(this.commandBarButton14_Click);
            // 
            // commandBarButton15
            // 
            this.commandBarButton15.AccessibleDescription = "commandBarButton15";
            this.commandBarButton15.AccessibleName = "commandBarButton15";
            this.commandBarButton15.DisplayName = "Pulse Definitions";
            this.commandBarButton15.DrawText = true;
            this.commandBarButton15.Image = Properties.Resources.PulseDef;
            this.commandBarButton15.Name = "commandBarButton15";
            this.commandBarButton15.Text = "Pulse Def";
            this.commandBarButton15.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.commandBarButton15.ToolTipText = "Show pulse definition editor.";
            this.commandBarButton15.Click += new System.EventHandler(this.commandBarButton15_Click);
            // 
            // commandBarButton26
            // 
            this.commandBarButton26.AccessibleDescription = "Stat Mode";
            this.commandBarButton26.AccessibleName = "Stat Mode";
            this.commandBarButton26.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.Auto;
            this.commandBarButton26.DisplayName = "Stat Control";
            this.commandBarButton26.DrawText = true;
            this.commandBarButton26.Image = ((System.Drawing.Image)(resources.GetObject("commandBarButton26.Image")));
            this.commandBarButton26.Name = "commandBarButton26";
            this.commandBarButton26.Text = "Stat Cntl";
            this.commandBarButton26.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.commandBarButton26.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.commandBarButton26.ToolTipText = "Open statistical control panel.";
            this.commandBarButton26.Click += new System.EventHandler(this.commandBarButton26_Click);
            // 
            // commandBarRowElement2
            // 
            this.commandBarRowElement2.MinSize = new System.Drawing.Size(25, 25);
            this.commandBarRowElement2.Name = "commandBarRowElement2";
            this.commandBarRowElement2.Strips.AddRange(new Telerik.WinControls.UI.CommandBarStripElement[] {
            this.commandBarStripElement4,
            this.commandBarStripElement7});
            this.commandBarRowElement2.Text = "";
            this.commandBarRowElement2.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // commandBarStripElement4
            // 
            this.commandBarStripElement4.DisplayName = "Acquisition Control";
            this.commandBarStripElement4.Items.AddRange(new Telerik.WinControls.UI.RadCommandBarBaseItem[] {
            this.commandBarButton4,
            this.commandBarButton6,
            this.commandBarButton7,
            this.commandBarButton8,
            this.commandBarButton9});
            this.commandBarStripElement4.Name = "commandBarStripElement4";
            this.commandBarStripElement4.VisibleInCommandBarChanged += new System.EventHandler(this.commandBarStripElement4_VisibleInCommandBarChanged);
            // 
            // commandBarButton4
            // 
            this.commandBarButton4.DisplayName = "Run";
            this.commandBarButton4.DrawText = true;
            this.commandBarButton4.Image = Properties.Resources.Play;
            this.commandBarButton4.Name = "commandBarButton4";
            this.commandBarButton4.Text = "Run";
            this.commandBarButton4.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.commandBarButton4.ToolTipText = "Start capture";
            this.commandBarButton4.Click += new System.EventHandler(this.commandBarButton4_Click);
            // 
            // commandBarButton6
            // 
            this.commandBarButton6.DisplayName = "Stop";
            this.commandBarButton6.DrawText = true;
            this.commandBarButton6.Image = Properties.Resources.Stop;
            this.commandBarButton6.Name = "commandBarButton6";
            this.commandBarButton6.Text = "Stop";
            this.commandBarButton6.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.commandBarButton6.ToolTipText = "Stop capture";
            this.commandBarButton6.Click += new System.EventHandler(this.commandBarButton6_Click);
            // 
            // commandBarButton7
            // 
            this.commandBarButton7.DisplayName = "Single Sweep";
            this.commandBarButton7.DrawText = true;
            this.commandBarButton7.Image = Properties.Resources.SingleSweep;
            this.commandBarButton7.Name = "commandBarButton7";
            this.commandBarButton7.Text = "Single";
            this.commandBarButton7.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.commandBarButton7.ToolTipText = "Single sweep";
            this.commandBarButton7.Click += new System.EventHandler(this.commandBarButton7_Click);
            // 
            // commandBarButton8
            // 
            this.commandBarButton8.DisplayName = "Clear";
            this.commandBarButton8.DrawText = true;
            this.commandBarButton8.Image = Properties.Resources.clear;
            this.commandBarButton8.Name = "commandBarButton8";
            this.commandBarButton8.Text = "Clear";
            this.commandBarButton8.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.commandBarButton8.ToolTipText = "Clear measurement buffer";
            this.commandBarButton8.Click += new System.EventHandler(this.commandBarButton8_Click);
            // 
            // commandBarButton9
            // 
            this.commandBarButton9.DisplayName = "Init";
            this.commandBarButton9.DrawText = true;
            this.commandBarButton9.Image = Properties.Resources.init;
            this.commandBarButton9.Name = "commandBarButton9";
            this.commandBarButton9.Text = "Init";
            this.commandBarButton9.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.commandBarButton9.ToolTipText = "Initialize meter settings";
            this.commandBarButton9.Click += new System.EventHandler(this.commandBarButton9_Click);
            // 
            // commandBarStripElement7
            // 
            this.commandBarStripElement7.DisplayName = "Channel Configuration";
            this.commandBarStripElement7.Items.AddRange(new Telerik.WinControls.UI.RadCommandBarBaseItem[] {
            this.SwapDropDownButton,
            this.SaveMemChanButton,
            this.UploadMemChanButton});
            this.commandBarStripElement7.Name = "commandBarStripElement7";
            // 
            // SwapDropDownButton
            // 
            this.SwapDropDownButton.AccessibleDescription = "Change/Swap";
            this.SwapDropDownButton.AccessibleName = "Change/Swap";
            this.SwapDropDownButton.DisplayName = "Swap/Change";
            this.SwapDropDownButton.DrawText = true;
            this.SwapDropDownButton.Image = Properties.Resources.Swap;
            this.SwapDropDownButton.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.SwapDropDownButton.Name = "SwapDropDownButton";
            this.SwapDropDownButton.Text = "Swap/Change";
            this.SwapDropDownButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.SwapDropDownButton.ToolTipText = "Swap or change the USB power meter for the selected channel.";
            this.SwapDropDownButton.Click += new System.EventHandler(this.SwapDropDownButton_Click);
            // 
            // SaveMemChanButton
            // 
            this.SaveMemChanButton.AccessibleDescription = "Save Memory Channel";
            this.SaveMemChanButton.AccessibleName = "Save Memory Channel";
            this.SaveMemChanButton.DisplayName = "Save Memory Channel";
            this.SaveMemChanButton.DrawBorder = true;
            this.SaveMemChanButton.DrawFill = true;
            this.SaveMemChanButton.DrawText = true;
            this.SaveMemChanButton.Enabled = false;
            this.SaveMemChanButton.Image = Properties.Resources.Donwload;
            this.SaveMemChanButton.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.SaveMemChanButton.Name = "SaveMemChanButton";
            this.SaveMemChanButton.Text = "Save Mem Chan";
            this.SaveMemChanButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.SaveMemChanButton.ToolTipText = "Save memory channel archive.";
            // 
            // UploadMemChanButton
            // 
            this.UploadMemChanButton.DisplayName = "Recall Memory Channel";
            this.UploadMemChanButton.DrawText = true;
            this.UploadMemChanButton.Image = Properties.Resources.UploadMemChan;
            this.UploadMemChanButton.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.UploadMemChanButton.Name = "UploadMemChanButton";
            this.UploadMemChanButton.Text = "Recall Mem Chan";
            this.UploadMemChanButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.UploadMemChanButton.ToolTipText = "Load a memory channel from an archive.";
            // 
            // commandBarStripElement2
            // 
            this.commandBarStripElement2.DisplayName = "commandBarStripElement2";
            this.commandBarStripElement2.Name = "commandBarStripElement2";
            // 
            // commandBarStripElement5
            // 
            this.commandBarStripElement5.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarStripElement5.DisplayName = "Acquisition Control";
            this.commandBarStripElement5.Items.AddRange(new Telerik.WinControls.UI.RadCommandBarBaseItem[] {
            this.commandBarButton16,
            this.commandBarButton17,
            this.commandBarButton18,
            this.commandBarButton19,
            this.commandBarButton20});
            this.commandBarStripElement5.Name = "commandBarStripElement4";
            this.commandBarStripElement5.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // commandBarButton16
            // 
            this.commandBarButton16.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarButton16.DisplayName = "Run";
            this.commandBarButton16.DrawText = true;
            this.commandBarButton16.Image = Properties.Resources.Play;
            this.commandBarButton16.Name = "commandBarButton16";
            this.commandBarButton16.Text = "Run";
            this.commandBarButton16.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.commandBarButton16.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarButton16.ToolTipText = "Start capture";
            // 
            // commandBarButton17
            // 
            this.commandBarButton17.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarButton17.DisplayName = "Stop";
            this.commandBarButton17.DrawText = true;
            this.commandBarButton17.Image = Properties.Resources.Stop;
            this.commandBarButton17.Name = "commandBarButton17";
            this.commandBarButton17.Text = "Stop";
            this.commandBarButton17.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.commandBarButton17.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarButton17.ToolTipText = "Stop capture";
            // 
            // commandBarButton18
            // 
            this.commandBarButton18.AccessibleDescription = "commandBarButton7";
            this.commandBarButton18.AccessibleName = "commandBarButton7";
            this.commandBarButton18.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarButton18.DisplayName = "Single Sweep";
            this.commandBarButton18.DrawText = true;
            this.commandBarButton18.Image = Properties.Resources.SingleSweep;
            this.commandBarButton18.Name = "commandBarButton18";
            this.commandBarButton18.Text = "Single";
            this.commandBarButton18.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.commandBarButton18.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarButton18.ToolTipText = "Single sweep";
            // 
            // commandBarButton19
            // 
            this.commandBarButton19.AccessibleDescription = "commandBarButton8";
            this.commandBarButton19.AccessibleName = "commandBarButton8";
            this.commandBarButton19.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarButton19.DisplayName = "Clear";
            this.commandBarButton19.DrawText = true;
            this.commandBarButton19.Image = Properties.Resources.clear;
            this.commandBarButton19.Name = "commandBarButton19";
            this.commandBarButton19.Text = "Clear";
            this.commandBarButton19.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.commandBarButton19.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarButton19.ToolTipText = "Clear measurement buffer";
            // 
            // commandBarButton20
            // 
            this.commandBarButton20.AccessibleDescription = "commandBarButton9";
            this.commandBarButton20.AccessibleName = "commandBarButton9";
            this.commandBarButton20.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarButton20.DisplayName = "Init";
            this.commandBarButton20.DrawText = true;
            this.commandBarButton20.Image = Properties.Resources.init;
            this.commandBarButton20.Name = "commandBarButton20";
            this.commandBarButton20.Text = "Init";
            this.commandBarButton20.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.commandBarButton20.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarButton20.ToolTipText = "Initialize meter settings";
            // 
            // commandBarStripElement6
            // 
            this.commandBarStripElement6.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarStripElement6.DisplayName = "Acquisition Control";
            this.commandBarStripElement6.Items.AddRange(new Telerik.WinControls.UI.RadCommandBarBaseItem[] {
            this.commandBarButton21,
            this.commandBarButton22,
            this.commandBarButton23,
            this.commandBarButton24,
            this.commandBarButton25});
            this.commandBarStripElement6.Name = "commandBarStripElement4";
            this.commandBarStripElement6.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // commandBarButton21
            // 
            this.commandBarButton21.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarButton21.DisplayName = "Run";
            this.commandBarButton21.DrawText = true;
            this.commandBarButton21.Image = Properties.Resources.Play;
            this.commandBarButton21.Name = "commandBarButton21";
            this.commandBarButton21.Text = "Run";
            this.commandBarButton21.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.commandBarButton21.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarButton21.ToolTipText = "Start capture";
            // 
            // commandBarButton22
            // 
            this.commandBarButton22.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarButton22.DisplayName = "Stop";
            this.commandBarButton22.DrawText = true;
            this.commandBarButton22.Image = Properties.Resources.Stop;
            this.commandBarButton22.Name = "commandBarButton22";
            this.commandBarButton22.Text = "Stop";
            this.commandBarButton22.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.commandBarButton22.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarButton22.ToolTipText = "Stop capture";
            // 
            // commandBarButton23
            // 
            this.commandBarButton23.AccessibleDescription = "commandBarButton7";
            this.commandBarButton23.AccessibleName = "commandBarButton7";
            this.commandBarButton23.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarButton23.DisplayName = "Single Sweep";
            this.commandBarButton23.DrawText = true;
            this.commandBarButton23.Image = Properties.Resources.SingleSweep;
            this.commandBarButton23.Name = "commandBarButton23";
            this.commandBarButton23.Text = "Single";
            this.commandBarButton23.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.commandBarButton23.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarButton23.ToolTipText = "Single sweep";
            // 
            // commandBarButton24
            // 
            this.commandBarButton24.AccessibleDescription = "commandBarButton8";
            this.commandBarButton24.AccessibleName = "commandBarButton8";
            this.commandBarButton24.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarButton24.DisplayName = "Clear";
            this.commandBarButton24.DrawText = true;
            this.commandBarButton24.Image = Properties.Resources.clear;
            this.commandBarButton24.Name = "commandBarButton24";
            this.commandBarButton24.Text = "Clear";
            this.commandBarButton24.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.commandBarButton24.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarButton24.ToolTipText = "Clear measurement buffer";
            // 
            // commandBarButton25
            // 
            this.commandBarButton25.AccessibleDescription = "commandBarButton9";
            this.commandBarButton25.AccessibleName = "commandBarButton9";
            this.commandBarButton25.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarButton25.DisplayName = "Init";
            this.commandBarButton25.DrawText = true;
            this.commandBarButton25.Image = Properties.Resources.init;
            this.commandBarButton25.Name = "commandBarButton25";
            this.commandBarButton25.Text = "Init";
            this.commandBarButton25.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.commandBarButton25.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarButton25.ToolTipText = "Initialize meter settings";
            // 
            // radImageButtonElement5
            // 
            this.radImageButtonElement5.Image = Properties.Resources.init;
            this.radImageButtonElement5.Name = "radImageButtonElement5";
            this.radImageButtonElement5.Text = "";
            // 
            // radButtonElement6
            // 
            this.radButtonElement6.AccessibleDescription = "ChanControlButton";
            this.radButtonElement6.AccessibleName = "ChanControlButton";
            this.radButtonElement6.Image = Properties.Resources.Sense;
            this.radButtonElement6.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radButtonElement6.Name = "radButtonElement6";
            this.radButtonElement6.Text = "";
            this.radButtonElement6.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.radButtonElement6.ToolTipText = "Channel Setup";
            // 
            // radButtonElement7
            // 
            this.radButtonElement7.AccessibleDescription = "ChanControlButton";
            this.radButtonElement7.AccessibleName = "ChanControlButton";
            this.radButtonElement7.Image = Properties.Resources.Sense;
            this.radButtonElement7.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radButtonElement7.Name = "radButtonElement7";
            this.radButtonElement7.Text = "";
            this.radButtonElement7.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.radButtonElement7.ToolTipText = "Channel Setup";
            // 
            // radButtonElement9
            // 
            this.radButtonElement9.Image = Properties.Resources.CCDF;
            this.radButtonElement9.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radButtonElement9.Margin = new System.Windows.Forms.Padding(1);
            this.radButtonElement9.Name = "radButtonElement9";
            this.radButtonElement9.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.radButtonElement9.ScaleTransform = new System.Drawing.SizeF(1F, 1F);
            this.radButtonElement9.ShowBorder = false;
            this.radButtonElement9.Text = "CCDF";
            this.radButtonElement9.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radButtonElement9.ToolTipText = "View CCDF Graph";
            // 
            // radButtonElement10
            // 
            this.radButtonElement10.Image = Properties.Resources.CCDF;
            this.radButtonElement10.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radButtonElement10.Margin = new System.Windows.Forms.Padding(1);
            this.radButtonElement10.Name = "radButtonElement10";
            this.radButtonElement10.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.radButtonElement10.ScaleTransform = new System.Drawing.SizeF(1F, 1F);
            this.radButtonElement10.ShowBorder = false;
            this.radButtonElement10.Text = "CCDF";
            this.radButtonElement10.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radButtonElement10.ToolTipText = "View CCDF Graph";
            // 
            // commandBarButton5
            // 
            this.commandBarButton5.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarButton5.DisplayName = "Run";
            this.commandBarButton5.DrawText = true;
            this.commandBarButton5.Image = Properties.Resources.Play;
            this.commandBarButton5.Name = "commandBarButton5";
            this.commandBarButton5.Text = "Run";
            this.commandBarButton5.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.commandBarButton5.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // commandBarButton10
            // 
            this.commandBarButton10.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarButton10.DisplayName = "Auto Meas";
            this.commandBarButton10.DrawText = true;
            this.commandBarButton10.Image = Properties.Resources.AutoMeas;
            this.commandBarButton10.Name = "commandBarButton10";
            this.commandBarButton10.ScaleTransform = new System.Drawing.SizeF(1F, 1F);
            this.commandBarButton10.Text = "Auto Meas";
            this.commandBarButton10.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.commandBarButton10.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // commandBarDropDownButton1
            // 
            this.commandBarDropDownButton1.AccessibleDescription = "Change/Swap";
            this.commandBarDropDownButton1.AccessibleName = "Change/Swap";
            this.commandBarDropDownButton1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarDropDownButton1.DisplayName = "Swap/Change";
            this.commandBarDropDownButton1.DrawText = true;
            this.commandBarDropDownButton1.Image = Properties.Resources.Swap;
            this.commandBarDropDownButton1.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.commandBarDropDownButton1.Name = "commandBarDropDownButton1";
            this.commandBarDropDownButton1.Text = "Swap/Change";
            this.commandBarDropDownButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.commandBarDropDownButton1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarDropDownButton1.ToolTipText = "Swap or change the USB power meter for the selected channel.";
            // 
            // commandBarDropDownButton2
            // 
            this.commandBarDropDownButton2.AccessibleDescription = "Change/Swap";
            this.commandBarDropDownButton2.AccessibleName = "Change/Swap";
            this.commandBarDropDownButton2.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarDropDownButton2.DisplayName = "Swap/Change";
            this.commandBarDropDownButton2.DrawText = true;
            this.commandBarDropDownButton2.Image = Properties.Resources.Swap;
            this.commandBarDropDownButton2.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.commandBarDropDownButton2.Name = "commandBarDropDownButton2";
            this.commandBarDropDownButton2.Text = "Swap/Change";
            this.commandBarDropDownButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.commandBarDropDownButton2.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarDropDownButton2.ToolTipText = "Swap or change the USB power meter for the selected channel.";
            // 
            // timer2
            // 
            this.timer2.Interval = 1000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // ScenarioWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(761, 579);
            this.Controls.Add(this.radCommandBar1);
            this.Controls.Add(this.radPanel1);
            this.Controls.Add(this.radStatusStrip2);
            this.Name = "ScenarioWindow";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Virtual Power Analyzer";
            this.ThemeName = "ControlDefault";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ScenarioWindow_FormClosing);
            this.Load += new System.EventHandler(this.ScenarioWindow_Load);
            this.Shown += new System.EventHandler(this.ScenarioWindow_Shown);
            this.SizeChanged += new System.EventHandler(this.ScenarioWindow_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.radDock1)).EndInit();
            this.radDock1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.documentContainer1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radStatusStrip2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).EndInit();
            this.radPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radCommandBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
