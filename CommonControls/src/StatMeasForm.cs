/*
 * Shows live statistical power measurements for one meter in a grid with one row per parameter
 * label and one column per enabled channel. A background thread started by Start calls
 * FillParameters about every 250 ms. Under m_MeasMutex it refreshes the per-channel value,
 * condition-code and text arrays from the meter, then queues a UI-thread copy of the texts into
 * the grid cells. Meter property changes rebuild the channel columns under the same mutex, and a
 * WinForms timer refreshes the CH1 status labels. Closing sets m_closeCalled, which every loop and
 * fill step checks, and waits up to five seconds for the thread to finish. The form can also
 * print, export a PDF snapshot of itself and export the grid plus a status header as CSV.
 */
using CommonControls.Graphics;
using PowerMeterManagement;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System.Threading;
using Telerik.WinControls.RichTextEditor;
using System.Drawing.Imaging;

namespace CommonControls
{
    /// <summary>
    /// Tool-window form for the meter found by resource name; no measurements or status updates run
    /// until Start is called.
    /// </summary>
    internal class StatMeasForm : NonBlurScrollForm
    {
        #region statics and consts
        /// <summary>
        /// Size of every per-channel array; arrays are indexed by a channel's position among
        /// enabled channels, so at most 16 enabled channels have a slot.
        /// </summary>
        private const int MaxChannels = 16;

        #endregion
        #region privates
        private Thread m_AutoMeasThread;
        /// <summary>
        /// References to the 14 per-channel text arrays in the same order as ParamNames, so grid
        /// row r reads ParamStrings[r]; because it holds the arrays themselves, each write in
        /// GetMeasurements is seen here.
        /// </summary>
        private string[][] ParamStrings;
        /// <summary>
        /// One label per grid row; the row order here, ParamStrings and the grid rows must all
        /// match.
        /// </summary>
        private string[] ParamNames = new string[14] { "10%", "1%", "0.1%", "0.01%", "0.001%", "0.0001%", "Pct at 0dB", "Cursor Pct", "Cursor Pwr", "Average", "Max", "Min", "Peak/Avg", "Dynamic Rng" };

        /// <summary>
        /// Raw measurement values, one slot per enabled channel in GetChannelNames order; each has
        /// a matching text array and condition-code array below.
        /// </summary>
        private volatile double[] Percent10 = new double[MaxChannels];
        private volatile double[] Percent1 = new double[MaxChannels];
        private volatile double[] PercentPt1 = new double[MaxChannels];
        private volatile double[] PercentPt01 = new double[MaxChannels];
        private volatile double[] PercentPt001 = new double[MaxChannels];
        private volatile double[] PercentPt0001 = new double[MaxChannels];
        private volatile double[] PctCCDFAt0dB = new double[MaxChannels];
        private volatile double[] CurPct = new double[MaxChannels];
        private volatile double[] CurPwr = new double[MaxChannels];
        private volatile double[] Avg = new double[MaxChannels];
        private volatile double[] Max = new double[MaxChannels];
        private volatile double[] Min = new double[MaxChannels];
        private volatile double[] PktoAvg = new double[MaxChannels];
        private volatile double[] DynRange = new double[MaxChannels];

        /// <summary>
        /// Formatted cell texts per enabled channel, read by the grid fill through ParamStrings.
        /// </summary>
        private volatile string[] Percent10String = new string[MaxChannels];
        private volatile string[] Percent1String = new string[MaxChannels];
        private volatile string[] PercentPt1String = new string[MaxChannels];
        private volatile string[] PercentPt01String = new string[MaxChannels];
        private volatile string[] PercentPt001String = new string[MaxChannels];
        private volatile string[] PercentPt0001String = new string[MaxChannels];
        private volatile string[] PctCCDFAt0dBString = new string[MaxChannels];
        private volatile string[] CurPctString = new string[MaxChannels];
        private volatile string[] CurPwrString = new string[MaxChannels];
        private volatile string[] AvgString = new string[MaxChannels];
        private volatile string[] MaxString = new string[MaxChannels];
        private volatile string[] MinString = new string[MaxChannels];
        private volatile string[] PktoAvgString = new string[MaxChannels];
        private volatile string[] DynRangeString = new string[MaxChannels];

        /// <summary>
        /// Condition codes returned with each value and handed to the Utilities formatters with it.
        /// </summary>
        private volatile PowerMeterManagement.PwrSnsrCondCodeEnum[] Percent10Code = new PowerMeterManagement.PwrSnsrCondCodeEnum[MaxChannels];
        private volatile PowerMeterManagement.PwrSnsrCondCodeEnum[] Percent1Code = new PowerMeterManagement.PwrSnsrCondCodeEnum[MaxChannels];
        private volatile PowerMeterManagement.PwrSnsrCondCodeEnum[] PercentPt1Code = new PowerMeterManagement.PwrSnsrCondCodeEnum[MaxChannels];
        private volatile PowerMeterManagement.PwrSnsrCondCodeEnum[] PercentPt01Code = new PowerMeterManagement.PwrSnsrCondCodeEnum[MaxChannels];
        private volatile PowerMeterManagement.PwrSnsrCondCodeEnum[] PercentPt001Code = new PowerMeterManagement.PwrSnsrCondCodeEnum[MaxChannels];
        private volatile PowerMeterManagement.PwrSnsrCondCodeEnum[] PercentPt0001Code = new PowerMeterManagement.PwrSnsrCondCodeEnum[MaxChannels];
        private volatile PowerMeterManagement.PwrSnsrCondCodeEnum[] PctCCDFAt0dBCode = new PowerMeterManagement.PwrSnsrCondCodeEnum[MaxChannels];
        private volatile PowerMeterManagement.PwrSnsrCondCodeEnum[] CurPctCode = new PowerMeterManagement.PwrSnsrCondCodeEnum[MaxChannels];
        private volatile PowerMeterManagement.PwrSnsrCondCodeEnum[] CurPwrCode = new PowerMeterManagement.PwrSnsrCondCodeEnum[MaxChannels];
        private volatile PowerMeterManagement.PwrSnsrCondCodeEnum[] AvgCode = new PowerMeterManagement.PwrSnsrCondCodeEnum[MaxChannels];
        private volatile PowerMeterManagement.PwrSnsrCondCodeEnum[] MaxCode = new PowerMeterManagement.PwrSnsrCondCodeEnum[MaxChannels];
        private volatile PowerMeterManagement.PwrSnsrCondCodeEnum[] MinCode = new PowerMeterManagement.PwrSnsrCondCodeEnum[MaxChannels];
        private volatile PowerMeterManagement.PwrSnsrCondCodeEnum[] PktoAvgCode = new PowerMeterManagement.PwrSnsrCondCodeEnum[MaxChannels];
        private volatile PowerMeterManagement.PwrSnsrCondCodeEnum[] DynRangeCode = new PowerMeterManagement.PwrSnsrCondCodeEnum[MaxChannels];


        /// <summary>
        /// Taken when a USB event reports one of this form's resources arriving and released when
        /// one is removed; nothing else shown here waits on it.
        /// </summary>
        private Mutex m_MeterAccess = new Mutex();
        /// <summary>
        /// Target period of one measurement pass in milliseconds; the thread sleeps for whatever
        /// remains, but never less than 100 ms.
        /// </summary>
        int measInterval = 250;

        /// <summary>
        /// Keeps a measurement pass apart from a column rebuild; a System.Threading.Mutex is owned
        /// by the thread that took it, so each release must run on that same thread.
        /// </summary>
        Mutex m_MeasMutex = new Mutex();
        /// <summary>
        /// Set once in FormClosing; the measurement loop, FillParameters and the queued grid fill
        /// all check it to stop work.
        /// </summary>
        private volatile bool m_closeCalled = false;

        /// <summary>
        /// Built on the first property change and reused after that.
        /// </summary>
        Action<string> m_PropertyChangedAction;

        #endregion
        #region Properties

        /// <summary>
        /// Resolved from Resource in the constructor; every measurement, status and export call
        /// goes through it.
        /// </summary>
        public VirtualPowerMeter Meter { get; set; }

        /// <summary>
        /// Matched by case-insensitive substring in the USB handler and refreshed from the meter on
        /// an "open" notification.
        /// </summary>
        public string Resource { get; protected set; }

        #endregion


        #region Constructors

        /// <summary>
        /// Order matters: the grid and its Parameter column must exist before the meter lookup, and
        /// Meter must be set before columns and rows are built. The thread is only created here,
        /// and Meter.PropertyChanged is subscribed in the Shown handler.
        /// </summary>
        public StatMeasForm(string resource)
        {
            this.Resource = resource;
            InitializeComponent();
            Meter = VirtualPowerMeter.GetByResourceName(Resource);
            PopulateParameterColumn();
            AddChannelColumns();
            InitializeDefaultList();
            // Background thread, so it does not keep the process alive; Start launches it.
            m_AutoMeasThread = new Thread(AutoMeasThread) { IsBackground = true, Name = "AutoMeasThread" };

            // Assigned before Start can run the thread, so the first fill always finds it set.
            ParamStrings = new string[][] { Percent10String, Percent1String, PercentPt1String, PercentPt01String, PercentPt001String, PercentPt0001String, PctCCDFAt0dBString, CurPctString, CurPwrString, AvgString, MaxString, MinString, PktoAvgString, DynRangeString };

            this.radGridView1.LostFocus += new EventHandler(radGridView1_LostFocus);
            this.radGridView1.CurrentRow = null;
            radGridView1.CellClick += new GridViewCellEventHandler(radGridView1_CellClick);
            this.radGridView1.MouseClick += new MouseEventHandler(radGridView1_MouseClick);
            this.radGridView1.TableElement.HScrollBar.Scroll += new ScrollEventHandler(HScrollBar_Scroll);
            // Static event; FormClosing removes this handler.
            ResourcesForm.USBPlugEvent += new EventHandler<USBPlugEventArgs>(ResourcesForm_USBPlugEvent);

            this.radMenuButtonItem1.Click += new EventHandler(radMenuButtonItem1_Click);
            this.radMenuButtonItem2.Click += new EventHandler(radMenuButtonItem2_Click);
        }

        /// <summary>
        /// Builds the CSV before showing the dialog, so the file holds the grid as it was at the
        /// click; a build or write error is shown in a message box.
        /// </summary>
        void radMenuButtonItem2_Click(object sender, EventArgs e)
        {
            try
            {
                string csv = GetCSV();

                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "csv file|*.csv";
                sfd.Title = "Save CSV File";
                if (sfd.ShowDialog(this) == DialogResult.OK)
                {
                    System.IO.File.WriteAllText(sfd.FileName, csv);
                }
            }
            catch (Exception ex)
            {
                AppMessageBox.Instance.Show(this, "CSV export failed for the following reason: " + ex.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        /// <summary>
        /// PDF menu item; errors from capture, save or viewer are reported to the user.
        /// </summary>
        void radMenuButtonItem1_Click(object sender, EventArgs e)
        {
            try
            {
                this.ExportPDF();
            }
            catch (Exception ex)
            {
                AppMessageBox.Instance.Show(this, "PDF export failed for the following reason: " + ex.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }
        /// <summary>
        /// Forces the table element to invalidate, re-arrange, lay out and repaint at once after a
        /// horizontal scroll.
        /// </summary>
        void HScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            radGridView1.TableElement.Invalidate();
            radGridView1.TableElement.InvalidateArrange(true);
            radGridView1.TableElement.ShouldPaint = true;
            radGridView1.TableElement.UpdateLayout();
            radGridView1.Refresh();
            radGridView1.Update();
        }

        /// <summary>
        /// May be raised on any thread; the shared action runs through InvokeIfRequired with the
        /// property name. Names are matched by lowercase substring, so one name can trigger more
        /// than one branch.
        /// </summary>
        void Meter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (m_PropertyChangedAction == null)
            {
                m_PropertyChangedAction =
                    (property) =>
                    {
                        try
                        {
                            // Lowercased so the Contains checks ignore case, e.g. "ChannelOnOff"
                            // matches "channelonoff".
                            property = property.ToLower();
                            if (property.Contains("memory") || property.Contains("channelonoff") || property.Contains("reset"))
                            {
                                // Blocks a measurement pass while the columns are torn down and
                                // rebuilt, so the fill never indexes a column set that is
                                // changing.
                                this.m_MeasMutex.WaitOne();
                                radGridView1.SuspendLayout();
                                radGridView1.SuspendUpdate();
                                try
                                {
                                    // Keeps column 0 (Parameter), drops all channel columns, adds
                                    // one per channel enabled now and resets the 14 rows.
                                    var paramColumn = radGridView1.Columns[0];
                                    radGridView1.Columns.Clear();
                                    radGridView1.Columns.Add(paramColumn);
                                    PopulateParameterColumn();
                                    AddChannelColumns();
                                    InitializeDefaultList();
                                }
                                catch { }
                                radGridView1.ResumeLayout();
                                radGridView1.ResumeUpdate();
                                this.m_MeasMutex.ReleaseMutex();
                            }
                            if (property.Contains("replacechannel"))
                            {
                                // Taken without a release in this branch; a later "open"
                                // notification releases it, so measurement passes wait until then.
                                this.m_MeasMutex.WaitOne();
                            }
                            if (property.Contains("open"))
                            {
                                // Picks up the name of the reopened resource. If this thread does
                                // not own the mutex, ReleaseMutex throws and the outer catch
                                // swallows it.
                                this.Resource = Meter.ResourceName;
                                this.m_MeasMutex.ReleaseMutex();
                            }
                        }
                        catch { }
                    };
            }
            // The action is shared, so only the property name changes between calls.
            this.InvokeIfRequired(() => m_PropertyChangedAction.Invoke(e.PropertyName));
        }

        /// <summary>
        /// Each reported resource is compared by case-insensitive substring against this form's
        /// Resource. Remove and Both release m_MeterAccess, ignoring the exception thrown when this
        /// thread does not own it; any other event type waits on it.
        /// </summary>
        void ResourcesForm_USBPlugEvent(object sender, USBPlugEventArgs e)
        {
            foreach (string res in e.Resources)
            {
                if (this.Resource.ToLower().Contains(res.ToLower()))
                {
                    if (e.EventType == USBPlugEventArgs.UsbEventType.Remove || e.EventType == USBPlugEventArgs.UsbEventType.Both)
                    {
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
                        m_MeterAccess.WaitOne();
                    }
                }
            }
        }

        #endregion

        #region Behaviors

        /// <summary>
        /// Moves the current row to the clicked cell's row.
        /// </summary>
        void radGridView1_CellClick(object sender, GridViewCellEventArgs e)
        {
            this.radGridView1.CurrentRow = e.Row;
        }

        /// <summary>
        /// Clicks on the grid surface clear the current row.
        /// </summary>
        void radGridView1_MouseClick(object sender, MouseEventArgs e)
        {
            this.radGridView1.CurrentRow = null;
        }
        /// <summary>
        /// Reads the volatile flag so the measurement thread sees a close set on the UI thread.
        /// </summary>
        bool GetCloseCalled()
        {
            return this.m_closeCalled;
        }

        /// <summary>
        /// Runs until close is flagged, timing each FillParameters pass. A pass that threw is
        /// ignored so the loop keeps going. The rest of the 250 ms period is then slept.
        /// </summary>
        void AutoMeasThread()
        {
            while (!GetCloseCalled())
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();
                try
                {
                    FillParameters(radGridView1);
                }
                catch
                {
                }
                // Checked again so a close during the pass ends the thread without the sleep.
                if (GetCloseCalled())
                {
                    return;
                }
                int elapsed = (int)sw.ElapsedMilliseconds;
                // E.g. a 60 ms pass sleeps 190 ms; a 180 ms pass gives 70, raised to the 100 ms
                // floor.
                Thread.Sleep(Math.Max(100, measInterval - elapsed));
                sw.Reset();
            }
        }

        /// <summary>
        ///  For every measured channel, add a column.
        /// </summary>
        void AddChannelColumns()
        {
            // Column names are channel names, which CellFormatting uses for colors. Columns follow
            // GetChannelNames order, the same order GetMeasurements fills slots in, so column c
            // maps to slot c-1.
            var names = Meter.GetChannelNames();
            foreach (var name in names)
            {
                if (Meter.GetChannelOnOff(name))
                {
                    var col = new GridViewTextBoxColumn(name)
                    {
                        ReadOnly = true
                        ,
                        Width = 100
                        ,
                        AllowSort = false
                        ,
                        TextAlignment = ContentAlignment.MiddleRight
                        ,
                        DisableHTMLRendering = false
                        ,
                        AutoSizeMode = BestFitColumnMode.DisplayedDataCells
                        ,
                        DataType = typeof(string)
                        ,
                        AllowReorder = true
                    };
                    this.radGridView1.Columns.Add(col);
                }
            }
        }

        /// <summary>
        /// Walks the channels in the same order as AddChannelColumns. For each enabled one it
        /// fetches the statistics array once, then issues one CCDF query per percentile. It stores
        /// value, code and text per parameter.
        /// </summary>
        void GetMeasurements()
        {

            int chanNameIndex = 0;
            foreach (string name in Meter.GetChannelNames())
            {
                if (Meter.GetChannelOnOff(name))
                {
                    PwrSnsrUnitsEnum units = Meter.GetChannelUnits(name);
                    var stats = Meter.FetchStatisticalMeasurementArray(name);

                    // Cursor power is shown in dB with three decimals, whatever the channel units.
                    CurPwr[chanNameIndex] = stats.CursorPwr;
                    CurPwrCode[chanNameIndex] = stats.CursorPwrCond;
                    CurPwrString[chanNameIndex] = Utilities.FormatAutomeasFixed(CurPwr[chanNameIndex], "dB  ", CurPwrCode[chanNameIndex], 3);

                    CurPct[chanNameIndex] = stats.CursorPct;
                    CurPctCode[chanNameIndex] = stats.CursorPctCond;
                    // Formatted directly, without its condition code; e.g. 12.5 becomes "12.5 %
                    // ", with at least one and at most eight decimals.
                    CurPctString[chanNameIndex] = CurPct[chanNameIndex].ToString("#0.0####### ") + "%   ";

                    Avg[chanNameIndex] = stats.Pavg;
                    AvgCode[chanNameIndex] = stats.PavgCond;
                    AvgString[chanNameIndex] = Utilities.FormatAutomeas(Avg[chanNameIndex], units, AvgCode[chanNameIndex]);

                    Max[chanNameIndex] = stats.Ppeak;
                    MaxCode[chanNameIndex] = stats.PpeakCond;
                    MaxString[chanNameIndex] = Utilities.FormatAutomeas(Max[chanNameIndex], units, MaxCode[chanNameIndex]);

                    Min[chanNameIndex] = stats.Pmin;
                    MinCode[chanNameIndex] = stats.PminCond;
                    MinString[chanNameIndex] = Utilities.FormatAutomeas(Min[chanNameIndex], units, MinCode[chanNameIndex]);

                    PktoAvg[chanNameIndex] = stats.PkToAvgRatio;
                    PktoAvgCode[chanNameIndex] = stats.PkToAvgRatioCond;
                    // Default unit text for log units; linear units replace it below.
                    string unitText = "dB  ";
                    // Volt or watt units give linear values, so dynamic range is a ratio shown
                    // with "%   "; any other unit gives log values and a difference in dB.
                    if (units == PwrSnsrUnitsEnum.pwrUnitsVolt || units == PwrSnsrUnitsEnum.pwrUnitsWatt)
                    {
                        // E.g. peak 0.01 W and min 0.0001 W give 100.
                        DynRange[chanNameIndex] = stats.Ppeak / stats.Pmin;
                        unitText = "%   ";
                        PktoAvgString[chanNameIndex] = Utilities.FormatAutomeas(PktoAvg[chanNameIndex], unitText, PktoAvgCode[chanNameIndex], 6);
                        DynRangeString[chanNameIndex] = Utilities.FormatAutomeasOOM(DynRange[chanNameIndex], unitText, DynRangeCode[chanNameIndex]);
                    }
                    else
                    {
                        // E.g. peak 10 dBm and min -30 dBm give 40 dB.
                        DynRange[chanNameIndex] = stats.Ppeak - stats.Pmin;
                        PktoAvgString[chanNameIndex] = Utilities.FormatAutomeasFixed(PktoAvg[chanNameIndex], unitText, PktoAvgCode[chanNameIndex], 3);
                        DynRangeString[chanNameIndex] = Utilities.FormatAutomeasFixed(DynRange[chanNameIndex], unitText, DynRangeCode[chanNameIndex], 3);
                    }

                    //Get all of the percentile measurements
                    Percent10[chanNameIndex] = Meter.FetchCCDFPower(name, 10, out Percent10Code[chanNameIndex]);
                    // The second argument is the percentile of the matching row label (10, 1, 0.1
                    // ...); each call writes its condition code straight into the code array.
                    Percent1[chanNameIndex] = Meter.FetchCCDFPower(name, 1, out Percent1Code[chanNameIndex]);
                    PercentPt1[chanNameIndex] = Meter.FetchCCDFPower(name, 0.1, out PercentPt1Code[chanNameIndex]);
                    PercentPt01[chanNameIndex] = Meter.FetchCCDFPower(name, 0.01, out PercentPt01Code[chanNameIndex]);
                    PercentPt001[chanNameIndex] = Meter.FetchCCDFPower(name, 0.001, out PercentPt001Code[chanNameIndex]);
                    PercentPt0001[chanNameIndex] = Meter.FetchCCDFPower(name, 0.0001, out PercentPt0001Code[chanNameIndex]);
                    // Fills the row labeled "Pct at 0dB", passing 0 as the level.
                    PctCCDFAt0dB[chanNameIndex] = Meter.FetchCCDFPercent(name, 0, out PctCCDFAt0dBCode[chanNameIndex]);

                    //Add these all to the parameters list
                    Percent10String[chanNameIndex] = Utilities.FormatAutomeasFixed(Percent10[chanNameIndex], "dB  ", Percent10Code[chanNameIndex], 3);
                    Percent1String[chanNameIndex] = Utilities.FormatAutomeasFixed(Percent1[chanNameIndex], "dB  ", Percent1Code[chanNameIndex], 3);
                    PercentPt1String[chanNameIndex] = Utilities.FormatAutomeasFixed(PercentPt1[chanNameIndex], "dB  ", PercentPt1Code[chanNameIndex], 3);
                    PercentPt01String[chanNameIndex] = Utilities.FormatAutomeasFixed(PercentPt01[chanNameIndex], "dB  ", PercentPt01Code[chanNameIndex], 3);
                    PercentPt001String[chanNameIndex] = Utilities.FormatAutomeasFixed(PercentPt001[chanNameIndex], "dB  ", PercentPt001Code[chanNameIndex], 3);
                    PercentPt0001String[chanNameIndex] = Utilities.FormatAutomeasFixed(PercentPt0001[chanNameIndex], "dB  ", PercentPt0001Code[chanNameIndex], 3);
                    // Six digits with "%  ", unlike the dB rows above.
                    PctCCDFAt0dBString[chanNameIndex] = Utilities.FormatAutomeas(PctCCDFAt0dB[chanNameIndex], "%  ", PctCCDFAt0dBCode[chanNameIndex], 6);
                    // Advances only for enabled channels, keeping slots aligned with the grid
                    // columns.
                    chanNameIndex++;
                    // Give other threads a chance, since it takes a lot of little SCPI commands.
                    System.Threading.Thread.Yield();
                }//row is on
            }//loop thru rows
        }//GetMeasurements
        /// <summary>
        /// When focus leaves the grid, it drops the new-row option, selection and current row, then
        /// refreshes state and data.
        /// </summary>
        void radGridView1_LostFocus(object sender, EventArgs e)
        {
            radGridView1.SuspendLayout();
            radGridView1.AllowAddNewRow = false;
            radGridView1.ClearSelection();
            radGridView1.CurrentRow = null;
            radGridView1.TableElement.Update(GridUINotifyAction.StateChanged, new GridViewRowInfo[0]);
            radGridView1.TableElement.Update(GridUINotifyAction.DataChanged, new GridViewRowInfo[0]);
            radGridView1.ResumeLayout();

        }
        /// <summary>
        /// The Parameter column is a combo column built in InitializeComponent; its data source is
        /// the label list.
        /// </summary>
        void PopulateParameterColumn()
        {
            (radGridView1.Columns["Parameter"] as GridViewComboBoxColumn).DataSource = ParamNames;
        }

        /// <summary>
        /// Row order matches ParamNames, which FillParameters relies on when it reads ParamStrings
        /// by row index.
        /// </summary>
        void InitializeDefaultList()
        {
            //There should be 14 rows with values for each parameter
            this.radGridView1.Rows.Clear();
            foreach (var term in ParamNames)
            {
                this.radGridView1.Rows.Add(new object[] { term });
            }
        }

        /// <summary>
        /// Skips a closed meter, a grid without a table element or a pending close. It then
        /// measures under m_MeasMutex and re-checks close. Finally it renders graphs and queues the
        /// grid update on the UI thread.
        /// </summary>
        void FillParameters(RadGridView gridView)
        {
            // A null Meter passes this check.
            if (Meter != null && Meter.IsClosed)
            {
                return;//can't do anything to meters that are closed.
            }
            //we are subject to being closed here, so check null here.
            if (gridView.TableElement == null)
            {
                return;
            }
            if (GetCloseCalled())
            {
                return;
            }
            // Waiting here blocks while a rebuild or a replacechannel/open pair holds the mutex.
            this.m_MeasMutex.WaitOne();//do get measurement and form population at once!
            //This thread took the mutex and find out it is closing.  Let go and exit the thread.

            try
            {
                GetMeasurements();
            }
            catch { }//swallow exceptions and keep trying
            // Releases before returning so the mutex is not left owned by a thread about to exit.
            if (GetCloseCalled())
            {
                this.m_MeasMutex.ReleaseMutex();
                return;
            }
            // Called once per pass, from this background thread.
            GraphView.RenderAllGraphs();

            // BeginInvoke only queues the cell writes; the mutex is released right after queuing,
            // so they run later on the UI thread.
            this.BeginInvoke((Action)(() =>
                {
                    gridView.GridViewElement.SuspendLayout(true);

                    gridView.TableElement.BeginUpdate();

                    try
                    {
                        // Cell (row, col) gets ParamStrings[row][col - 1]; e.g. row 9 (Average),
                        // column 2 shows AvgString[1], the second enabled channel.
                        for (int col = 1; col < gridView.ColumnCount; col++)//skip first column (it is label of set.)
                        {

                            for (int row = 0; row < gridView.RowCount; row++)
                            {
                                // Stops writing as soon as a close begins.
                                if (GetCloseCalled())
                                {
                                    return;
                                }

                                gridView.Rows[row].Cells[col].Value = ParamStrings[row][col - 1];
                            }
                        }
                    }
                    catch
                    {
                    }


                    // Ends the batch, then explicitly notifies the table that data changed so the
                    // new texts are drawn.
                    gridView.TableElement.EndUpdate(false);
                    gridView.TableElement.Update(GridUINotifyAction.DataChanged, new GridViewRowInfo[0]);
                    gridView.GridViewElement.ResumeLayout(true, false);
                }));
            this.m_MeasMutex.ReleaseMutex();
        }

        /// <summary>
        /// Call once after construction; a Thread cannot be started a second time.
        /// </summary>
        public void Start()
        {
            m_AutoMeasThread.Start();
            timer1.Start();
        }

        #region Channel Colors

        /// <summary>
        /// Colors CH1–CH8 and MEM1–MEM8 columns from settings and clears the local color on any
        /// other column. Then, for CH/MEM columns, it renders the text as HTML in a monospaced font
        /// and darkens the color on light rows.
        /// </summary>
        private void radGridView_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            e.CellElement.GridViewElement.SuspendLayout(true);
            if (e.CellElement.ColumnInfo.Name == "CH1")
            {
                e.CellElement.ForeColor = Settings.Default.Channel1Color;
            }
            else if (e.CellElement.ColumnInfo.Name == "CH2")
            {
                e.CellElement.ForeColor = Settings.Default.Channel2Color;
            }
            else if (e.CellElement.ColumnInfo.Name == "CH3")
            {
                e.CellElement.ForeColor = Settings.Default.Channel3Color;
            }
            else if (e.CellElement.ColumnInfo.Name == "CH4")
            {
                e.CellElement.ForeColor = Settings.Default.Channel4Color;
            }
            else if (e.CellElement.ColumnInfo.Name == "CH5")
            {
                e.CellElement.ForeColor = Settings.Default.Channel5Color;
            }
            else if (e.CellElement.ColumnInfo.Name == "CH6")
            {
                e.CellElement.ForeColor = Settings.Default.Channel6Color;
            }
            else if (e.CellElement.ColumnInfo.Name == "CH7")
            {
                e.CellElement.ForeColor = Settings.Default.Channel7Color;
            }
            else if (e.CellElement.ColumnInfo.Name == "CH8")
            {
                e.CellElement.ForeColor = Settings.Default.Channel8Color;
            }
            else if (e.CellElement.ColumnInfo.Name == "MEM1")
            {
                e.CellElement.ForeColor = Settings.Default.MEM1Color;
            }
            else if (e.CellElement.ColumnInfo.Name == "MEM2")
            {
                e.CellElement.ForeColor = Settings.Default.MEM2Color;
            }
            else if (e.CellElement.ColumnInfo.Name == "MEM3")
            {
                e.CellElement.ForeColor = Settings.Default.MEM3Color;
            }
            else if (e.CellElement.ColumnInfo.Name == "MEM4")
            {
                e.CellElement.ForeColor = Settings.Default.MEM4Color;
            }
            else if (e.CellElement.ColumnInfo.Name == "MEM5")
            {
                e.CellElement.ForeColor = Settings.Default.MEM5Color;
            }
            else if (e.CellElement.ColumnInfo.Name == "MEM6")
            {
                e.CellElement.ForeColor = Settings.Default.MEM6Color;
            }
            else if (e.CellElement.ColumnInfo.Name == "MEM7")
            {
                e.CellElement.ForeColor = Settings.Default.MEM7Color;
            }
            else if (e.CellElement.ColumnInfo.Name == "MEM8")
            {
                e.CellElement.ForeColor = Settings.Default.MEM8Color;
            }
            else
            {
                // E.g. the Parameter column keeps the inherited color.
                e.CellElement.ResetValue(VisualElement.ForeColorProperty, ValueResetFlags.Local);
            }
            // Prefix match, so a column such as CH9 gets the font and HTML but no settings color.
            if (e.CellElement.ColumnInfo.Name.StartsWith("CH") || e.CellElement.ColumnInfo.Name.StartsWith("MEM"))
            {
                // Wrapped only once, because formatting runs repeatedly on the same element.
                // Spaces become &nbsp; so the padding in strings like "dB  " survives HTML
                // rendering. With the monospaced font, the units then line up in the right-aligned
                // column.
                if (!e.CellElement.Text.Contains("<html>"))
                {
                    e.CellElement.Text = "<html>" + e.CellElement.Text.Replace(" ", "&nbsp;") + "</html>";
                }
                e.CellElement.Font = new Font("Lucida Console", this.Font.Size);
                e.CellElement.TextAlignment = ContentAlignment.MiddleRight;
                var rowColor = e.CellElement.RowElement.BackColor;
                // Sum of the row's R, G and B; e.g. 255,255,255 sums to 765 and darkens the text,
                // while 40,40,40 sums to 120 and keeps it.
                if (rowColor.B + rowColor.G + rowColor.R > 250)//pretty white
                {
                    e.CellElement.ForeColor = System.Windows.Forms.ControlPaint.Dark(e.CellElement.ForeColor);
                }
            }

            e.CellElement.GridViewElement.ResumeLayout(true, false);
            // Re-enables the status timer on every formatted cell.
            timer1.Start();
        }
        #endregion Channel Colors

        #endregion

        /// <summary>
        /// Order matters: the timer stops first, then the flag is set so the thread's checks end
        /// its loop. Both event handlers are removed before waiting at most five seconds for the
        /// thread. Any exception is swallowed so closing goes on.
        /// </summary>
        private void StatMeasForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                timer1.Stop();
                m_closeCalled = true;
                ResourcesForm.USBPlugEvent -= ResourcesForm_USBPlugEvent;
                Meter.PropertyChanged -= Meter_PropertyChanged;
                // Give Measurement thread a chance to see that this is being closed.
                Thread.Yield();
                if (m_AutoMeasThread.IsAlive)
                {
                    m_AutoMeasThread.Join(5000);
                }
            }
            catch { }
        }

        /// <summary>
        /// Print preview of the grid, with one " SN: " entry per enabled channel in the document
        /// name and header and the current time in the footer.
        /// </summary>
        private void radButton4_Click(object sender, EventArgs e)//Print
        {
            try
            {
                RadPrintDocument doc = new RadPrintDocument();
                doc.AssociatedObject = this.radGridView1;
                var names = Meter.GetChannelNames();
                string senNums = "";
                foreach (var name in names)
                {
                    if (Meter.GetChannelOnOff(name))
                    {
                        senNums = senNums + " SN: " + Meter.GetChannelSerialNumber(name);
                    }
                }
                doc.DocumentName = "Stat Meas" + senNums;
                doc.MiddleHeader = "Statistical Measurements for" + senNums;
                doc.MiddleFooter = DateTime.Now.ToString();

                // Open print preview
                radGridView1.PrintPreview(doc);
            }
            catch (Exception ex)
            {
                AppMessageBox.Instance.Show(this, ex.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }
        /// <summary>
        /// Draws the form and its children into a bitmap, places it on one PDF page scaled to fit,
        /// saves it under the user app-data folder and opens it in a PdfForm.
        /// </summary>
        private void ExportPDF()
        {
            Bitmap bitmap = new Bitmap(this.Width, this.Height);
            this.DrawToBitmapWithChildren(bitmap, this.DisplayRectangle);
            PdfDocument doc = new PdfDocument();
            PdfPage page = doc.AddPage();
            XGraphics xgraph = XGraphics.FromPdfPage(page);
            XFont font = new XFont("Verdana", 20, XFontStyleEx.Bold);



            // Scale all of the points from chart coords to PDF coords
            var coordHeight = bitmap.Height;
            var coordWidth = bitmap.Width;
            // PdfSharp page sizes are in points.
            var pageWidth = (int)page.Width.Value;
            float coordScale = ((float)coordWidth / (float)pageWidth);
            if ((float)coordHeight / (int)page.Height.Value > coordScale)
            {
                var pageHeight = (int)page.Height.Value;
                coordScale = (float)coordHeight / (float)pageHeight;
            }
            // The bitmap is scaled by page width, or by page height where that needs the larger
            // scale, so all of it fits. For example, a 320×620 bitmap on an 842 pt high page gives
            // a scale of about 0.736 and is drawn about 435×842.
            xgraph.DrawImage(bitmap, 0, 0, coordWidth / coordScale, coordHeight / coordScale);
            // A new GUID per export gives each capture its own file name.
            var guid = Guid.NewGuid();
            var fileName = Application.UserAppDataPath + @"\statmeascapture" + guid + @".pdf";
            doc.Save(fileName);

            PdfForm frm = new PdfForm(fileName);
            frm.Show();
        }
        /// <summary>
        /// Unlike the PDF menu item, this handler drops errors without a message.
        /// </summary>
        private void radButton6_Click(object sender, EventArgs e)//Export PDF Button
        {
            try
            {
                ExportPDF();
            }
            catch { }
        }

        /// <summary>
        /// Every 250 ms, refreshes the status strip from CH1 only; any failure leaves the labels
        /// unchanged.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                VirtualPowerMeter.StatMeasurementArray stats = this.Meter.FetchStatisticalMeasurementArray("CH1");
                // Sample count in millions with one decimal; e.g. 2,345,678 becomes "2.3 MSa".
                PointsLabel.Text = "Points: " + (((double)stats.SampleCount) * 1.0E-6).ToString("F1") + " MSa";
                // SecondsRun is truncated to whole seconds; e.g. 3725.9 shows as 01:02:05.
                TotTimeLabel.Text = "Total Time: " + new TimeSpan(0, 0, (int)stats.SecondsRun).ToString();
                StatModeCapLabel.Text = "Stat Capturing: " + (Meter.GetStatmodeCapturing("CH1") ? "On" : "Off");
                // Any gating setting other than off is shown as "Markers".
                GatingLabel.Text = "Gating: " + (Meter.GetStatmodeGating("CH1") == PwrSnsrStatGatingEnum.pwrSnsrStatGatingOff ? "Freerun" : "Markers");
            }
            catch { }
        }

        /// <summary>
        /// Repaints the grid at once while it scrolls.
        /// </summary>
        private void radGridView1_Scroll(object sender, ScrollEventArgs e)
        {
            radGridView1.Refresh();
            radGridView1.Update();
        }

        /// <summary>
        /// Repaints the grid when the surrounding panel scrolls.
        /// </summary>
        private void radPanel1_Scroll(object sender, ScrollEventArgs e)
        {
            radGridView1.Refresh();
            radGridView1.Update();
        }

        /// <summary>
        /// Puts four CH1 status lines as header items, then the full grid text including the
        /// Parameter column. If fetching the status throws, the header items are simply not set. A
        /// cell whose Value is null makes ToString throw, which the CSV menu handler reports.
        /// </summary>
        private string GetCSV()
        {
            AutoMeasCSV csv = new AutoMeasCSV(Resource);
            try
            {
                string[][] data = new string[4][];
                VirtualPowerMeter.StatMeasurementArray stats = this.Meter.FetchStatisticalMeasurementArray("CH1");
                data[0] = new string[2];
                data[1] = new string[2];
                data[2] = new string[2];
                data[3] = new string[2];
                data[0][0] = "Points:";
                // Invariant culture keeps a dot as the decimal separator in the file, unlike the
                // status label.
                data[0][1] = (((double)stats.SampleCount) * 1.0E-6).ToString("F1", System.Globalization.CultureInfo.InvariantCulture) + " MSa";
                data[1][0] = "Total Time:";
                data[1][1] = new TimeSpan(0, 0, (int)stats.SecondsRun).ToString();
                data[2][0] = "Stat Capturing:";
                data[2][1] = (Meter.GetStatmodeCapturing("CH1") ? "On" : "Off");
                data[3][0] = "Gating:";
                data[3][1] = (Meter.GetStatmodeGating("CH1") == PwrSnsrStatGatingEnum.pwrSnsrStatGatingOff ? "Freerun" : "Markers");
                csv.AdditonalHeaderItems = data;
            }
            catch { }
            int rows = radGridView1.Rows.Count;
            int cols = radGridView1.ColumnCount;
            string[,] data2 = new string[rows, cols];
            int index = 0;
            for (int i = 0; i < radGridView1.Rows.Count; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    // Trim removes the padding the formatters add, e.g. "dB  ".
                    data2[i, j] = radGridView1.Rows[i].Cells[j].Value.ToString().Trim();
                }
                index++;
            }

            csv.RecordData(data2);
            return csv.ToString();
        }

        /// <summary>
        /// Property-change handling starts only once the form is shown; FormClosing unsubscribes
        /// it.
        /// </summary>
        private void StatMeasForm_Shown(object sender, EventArgs e)
        {
            Meter.PropertyChanged += Meter_PropertyChanged;
        }

        #region Designer

        /// <summary>
        /// Owns timer1, which Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.UI.RadPanel radPanel1;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadGridView radGridView1;
        private Telerik.WinControls.UI.RadButton radButton4;
        private Telerik.WinControls.UI.RadStatusStrip radStatusStrip2;
        private Telerik.WinControls.UI.RadLabelElement StatModeCapLabel;
        private Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator2;
        private Telerik.WinControls.UI.RadLabelElement GatingLabel;
        private Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator3;
        private Telerik.WinControls.UI.RadLabelElement TotTimeLabel;
        private Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator1;
        private Telerik.WinControls.UI.RadLabelElement PointsLabel;
        /// <summary>
        /// Ticks every 250 ms once started.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private Telerik.WinControls.UI.RadDropDownButton radDropDownButton1;
        private Telerik.WinControls.UI.RadMenuButtonItem radMenuButtonItem1;
        private Telerik.WinControls.UI.RadMenuButtonItem radMenuButtonItem2;

        /// <summary>
        /// Disposes designer components before the base form.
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
        /// Creates only the Parameter column; channel columns and rows are added at run time by the
        /// constructor and on meter property changes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn1 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.radPanel1 = new Telerik.WinControls.UI.RadPanel();
            this.radButton4 = new Telerik.WinControls.UI.RadButton();
            this.radDropDownButton1 = new Telerik.WinControls.UI.RadDropDownButton();
            this.radMenuButtonItem1 = new Telerik.WinControls.UI.RadMenuButtonItem();
            this.radMenuButtonItem2 = new Telerik.WinControls.UI.RadMenuButtonItem();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.radGridView1 = new Telerik.WinControls.UI.RadGridView();
            this.radStatusStrip2 = new Telerik.WinControls.UI.RadStatusStrip();
            this.StatModeCapLabel = new Telerik.WinControls.UI.RadLabelElement();
            this.commandBarSeparator2 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.GatingLabel = new Telerik.WinControls.UI.RadLabelElement();
            this.commandBarSeparator3 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.TotTimeLabel = new Telerik.WinControls.UI.RadLabelElement();
            this.commandBarSeparator1 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.PointsLabel = new Telerik.WinControls.UI.RadLabelElement();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).BeginInit();
            this.radPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radButton4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDropDownButton1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridView1.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radStatusStrip2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radPanel1
            // 
            this.radPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            // Not scrolling: Mono lays the anchored grid and Export button of a scrolling panel out
            // against the largest size it has had, so once the docked form shrank, Export lay out of reach.
            this.radPanel1.AutoScroll = false;
            this.radPanel1.Controls.Add(this.radButton4);
            this.radPanel1.Controls.Add(this.radDropDownButton1);
            this.radPanel1.Controls.Add(this.radLabel2);
            this.radPanel1.Controls.Add(this.radGridView1);
            this.radPanel1.Location = new System.Drawing.Point(3, 7);
            this.radPanel1.Name = "radPanel1";
            this.radPanel1.Size = new System.Drawing.Size(307, 522);
            this.radPanel1.TabIndex = 0;
            this.radPanel1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.radPanel1_Scroll);
            // 
            // radButton4
            // 
            this.radButton4.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radButton4.Image = global::CommonControls.Properties.Resources.Print;
            this.radButton4.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radButton4.Location = new System.Drawing.Point(178, 3);
            this.radButton4.Name = "radButton4";
            this.radButton4.Size = new System.Drawing.Size(24, 24);
            this.radButton4.TabIndex = 17;
            this.radButton4.Click += new System.EventHandler(this.radButton4_Click);
            // 
            // radDropDownButton1
            // 
            this.radDropDownButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radDropDownButton1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuButtonItem1,
            this.radMenuButtonItem2});
            this.radDropDownButton1.Location = new System.Drawing.Point(3, 484);
            this.radDropDownButton1.Name = "radDropDownButton1";
            this.radDropDownButton1.Size = new System.Drawing.Size(75, 26);
            this.radDropDownButton1.TabIndex = 37;
            this.radDropDownButton1.Text = "Export";
            // 
            // radMenuButtonItem1
            // 
            this.radMenuButtonItem1.ButtonElement.ToolTipText = "Export PDF of this form.";
            this.radMenuButtonItem1.Image = global::CommonControls.Properties.Resources.ExportToPic;
            this.radMenuButtonItem1.Name = "radMenuButtonItem1";
            this.radMenuButtonItem1.Text = "PDF...";
            this.radMenuButtonItem1.ToolTipText = "Export PDF of this form.";
            ((Telerik.WinControls.UI.RadButtonElement)(this.radMenuButtonItem1.GetChildAt(2))).ToolTipText = "Export PDF of this form.";
            // 
            // radMenuButtonItem2
            // 
            this.radMenuButtonItem2.ButtonElement.ToolTipText = "Export to CSV file.";
            this.radMenuButtonItem2.Image = global::CommonControls.Properties.Resources.System_Save_icon;
            this.radMenuButtonItem2.Name = "radMenuButtonItem2";
            this.radMenuButtonItem2.Text = "CSV...";
            this.radMenuButtonItem2.ToolTipText = "Export to CSV file.";
            ((Telerik.WinControls.UI.RadButtonElement)(this.radMenuButtonItem2.GetChildAt(2))).ToolTipText = "Export to CSV file.";
            // 
            // radLabel2
            // 
            this.radLabel2.Font = new System.Drawing.Font("Segoe UI Semibold", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radLabel2.Location = new System.Drawing.Point(3, 3);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(169, 21);
            this.radLabel2.TabIndex = 5;
            this.radLabel2.Text = "Statistical Measurements";
            // 
            // radGridView1
            // 
            this.radGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radGridView1.AutoScroll = true;
            this.radGridView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.radGridView1.Cursor = System.Windows.Forms.Cursors.Default;
            this.radGridView1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.radGridView1.ForeColor = System.Drawing.Color.Black;
            this.radGridView1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radGridView1.Location = new System.Drawing.Point(0, 33);
            // 
            // 
            // 
            this.radGridView1.MasterTemplate.AddNewRowPosition = Telerik.WinControls.UI.SystemRowPosition.Bottom;
            this.radGridView1.MasterTemplate.AllowColumnReorder = false;
            this.radGridView1.MasterTemplate.ClipboardCopyMode = Telerik.WinControls.UI.GridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            gridViewComboBoxColumn1.EnableExpressionEditor = false;
            gridViewComboBoxColumn1.HeaderText = "Parameter";
            gridViewComboBoxColumn1.Name = "Parameter";
            gridViewComboBoxColumn1.Width = 80;
            this.radGridView1.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewComboBoxColumn1});
            this.radGridView1.MasterTemplate.EnableGrouping = false;
            this.radGridView1.MasterTemplate.MultiSelect = true;
            this.radGridView1.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.radGridView1.Name = "radGridView1";
            this.radGridView1.ReadOnly = true;
            this.radGridView1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // 
            // 
            this.radGridView1.RootElement.AutoSize = false;
            this.radGridView1.Size = new System.Drawing.Size(307, 436);
            this.radGridView1.TabIndex = 4;
            this.radGridView1.UseScrollbarsInHierarchy = true;
            this.radGridView1.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.radGridView_CellFormatting);
            this.radGridView1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.radGridView1_Scroll);
            // 
            // radStatusStrip2
            // 
            this.radStatusStrip2.AutoScroll = true;
            this.radStatusStrip2.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.StatModeCapLabel,
            this.commandBarSeparator2,
            this.GatingLabel,
            this.commandBarSeparator3,
            this.TotTimeLabel,
            this.commandBarSeparator1,
            this.PointsLabel});
            this.radStatusStrip2.LayoutStyle = Telerik.WinControls.UI.RadStatusBarLayoutStyle.Overflow;
            this.radStatusStrip2.Location = new System.Drawing.Point(0, 535);
            this.radStatusStrip2.Name = "radStatusStrip2";
            this.radStatusStrip2.Size = new System.Drawing.Size(313, 44);
            this.radStatusStrip2.TabIndex = 36;
            // 
            // StatModeCapLabel
            // 
            this.StatModeCapLabel.AccessibleDescription = "Stat Capturing:                     ";
            this.StatModeCapLabel.AccessibleName = "Stat Capturing:                        ";
            this.StatModeCapLabel.Name = "StatModeCapLabel";
            this.radStatusStrip2.SetSpring(this.StatModeCapLabel, false);
            this.StatModeCapLabel.Text = "Stat Capt:  ";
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
            this.GatingLabel.AccessibleDescription = "Gating:                    ";
            this.GatingLabel.AccessibleName = "Gating:                    ";
            this.GatingLabel.Name = "GatingLabel";
            this.radStatusStrip2.SetSpring(this.GatingLabel, false);
            this.GatingLabel.Text = "Gating:         ";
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
            this.TotTimeLabel.AccessibleDescription = "Total Time:                    ";
            this.TotTimeLabel.AccessibleName = "Total Time:                    ";
            this.TotTimeLabel.Name = "TotTimeLabel";
            this.radStatusStrip2.SetSpring(this.TotTimeLabel, false);
            this.TotTimeLabel.Text = "Time:  ";
            this.TotTimeLabel.TextWrap = true;
            // 
            // commandBarSeparator1
            // 
            this.commandBarSeparator1.AccessibleDescription = "commandBarSeparator1";
            this.commandBarSeparator1.AccessibleName = "commandBarSeparator1";
            this.commandBarSeparator1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarSeparator1.Name = "commandBarSeparator1";
            this.radStatusStrip2.SetSpring(this.commandBarSeparator1, false);
            this.commandBarSeparator1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarSeparator1.VisibleInOverflowMenu = false;
            // 
            // PointsLabel
            // 
            this.PointsLabel.AccessibleDescription = "Points:";
            this.PointsLabel.AccessibleName = "Points:";
            this.PointsLabel.Name = "PointsLabel";
            this.radStatusStrip2.SetSpring(this.PointsLabel, false);
            this.PointsLabel.Text = "Points:      ";
            this.PointsLabel.TextWrap = true;
            // 
            // timer1
            // 
            this.timer1.Interval = 250;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // StatMeasForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(313, 579);
            this.Controls.Add(this.radStatusStrip2);
            this.Controls.Add(this.radPanel1);
            this.Name = "StatMeasForm";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Statistical Measurements";
            this.ThemeName = "ControlDefault";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StatMeasForm_FormClosing);
            this.Shown += new System.EventHandler(this.StatMeasForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).EndInit();
            this.radPanel1.ResumeLayout(false);
            this.radPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radButton4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDropDownButton1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridView1.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radStatusStrip2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
