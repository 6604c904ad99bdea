/*
 * Shows live pulse, marker and multiple-pulse measurements from one power meter in three grids,
 * with one column per enabled channel. The constructor fills the parameter drop-down choices, adds
 * the channel columns and loads the saved row list. Start launches AutoMeasThread, which in each
 * cycle takes m_MeasMutex and calls FillParameters for every visible grid. FillParameters asks
 * GetMeasurement for each row and channel off the UI thread, caches the strings, then posts one
 * BeginInvoke that copies them into the cells. Meter events rebuild the columns and hold the mutex
 * while channels change. Closing sets m_closeCalled, saves the row list and layout, and joins the
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Collections.Specialized;
using System.IO;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using System.Xml;
using Telerik.WinControls.UI.Localization;
using System.Diagnostics;
using PowerMeterManagement;
using System.Drawing.Design;
using System.ComponentModel;
using System.Text.RegularExpressions;
using Telerik.WinControls.Data;
using PdfSharp.Pdf;
using PdfSharp.Drawing;

namespace CommonControls
{
    /// <summary>
    /// A Telerik form that also implements IPdfPageAdder, through AddPdfPages, so it can add a
    /// snapshot of itself as a page to a shared PDF document.
    /// </summary>
    internal class AutoMeasForm : NonBlurScrollForm, IPdfPageAdder
    {
        #region Local Variable Declarations

        /// <summary>
        /// Created in the constructor but not started there; Start runs it, and FormClosing waits
        /// up to 1000 ms for it after setting m_closeCalled.
        /// </summary>
        private Thread m_AutoMeasThread;
        /// <summary>
        /// The owning scenario window, used only to open the Pulse Definitions and Marker Control
        /// forms from the button handlers.
        /// </summary>
        private ScenarioWindow m_Owner;

        /// <summary>
        /// One row per automeas parameter: the parameter name followed by
        /// a value for each enabled channel.
        /// </summary>
        List<List<object>> m_AmeasData = new List<List<object>>();

        /// <summary>
        /// One row per marker measurement: the parameter name followed by
        /// a value for each enabled channel.
        /// </summary>
        List<List<object>> m_MkMeasData = new List<List<object>>();

        /// <summary>
        /// One row per multiple pulse measurement: the parameter name followed by
        /// a value for each enabled channel.
        /// </summary>
        List<List<object>> m_MPData = new List<List<object>>();

        // this 16 is the legacy2 channel max value (most # of totals channels that you'll see in a session)
        private const int MaxChannels = 16;

        /// <summary>
        /// Per-channel results and their condition codes, addressed by the index from
        /// Meter.GetChannelIndex and sized to MaxChannels. Overshoot through PulsePeak, plus Droop
        /// further down, are filled together by FetchPowerArray. GetMeasurement refills them by ref
        /// only on the first row that a FillParameters pass asks for a channel; later rows in that
        /// pass read these stored copies.
        /// </summary>
        private volatile PwrSnsrCondCodeEnum[] OvershootValid = new PwrSnsrCondCodeEnum[MaxChannels];
        private volatile float[] Overshoot = new float[MaxChannels];
        private volatile PwrSnsrCondCodeEnum[] IEEEBottomValid = new PwrSnsrCondCodeEnum[MaxChannels];
        private volatile float[] IEEEBottom = new float[MaxChannels];
        private volatile PwrSnsrCondCodeEnum[] IEEETopValid = new PwrSnsrCondCodeEnum[MaxChannels];
        private volatile float[] IEEETop = new float[MaxChannels];
        private volatile PwrSnsrCondCodeEnum[] PulseOnValid = new PwrSnsrCondCodeEnum[MaxChannels];
        private volatile float[] PulseOnAvg = new float[MaxChannels];
        private volatile PwrSnsrCondCodeEnum[] PulseCycleAvgValid = new PwrSnsrCondCodeEnum[MaxChannels];
        private volatile float[] PulseCycleAvg = new float[MaxChannels];
        private volatile PwrSnsrCondCodeEnum[] PulsePeakValid = new PwrSnsrCondCodeEnum[MaxChannels];
        private volatile float[] PulsePeak = new float[MaxChannels];
        /// <summary>
        /// Marker1Power through Ratio are filled together by FetchArrayMarkerPower, in the same
        /// refresh step as the power and time arrays.
        /// </summary>
        private volatile PwrSnsrCondCodeEnum[] Marker2PowerValid = new PwrSnsrCondCodeEnum[MaxChannels];
        private volatile float[] Marker2Power = new float[MaxChannels];
        private volatile PwrSnsrCondCodeEnum[] Marker1PowerValid = new PwrSnsrCondCodeEnum[MaxChannels];
        private volatile float[] Marker1Power = new float[MaxChannels];
        private volatile PwrSnsrCondCodeEnum[] PkToAvgRatioValid = new PwrSnsrCondCodeEnum[MaxChannels];
        private volatile float[] PkToAvgRatio = new float[MaxChannels];
        private volatile PwrSnsrCondCodeEnum[] MinPowerValid = new PwrSnsrCondCodeEnum[MaxChannels];
        private volatile float[] MinPower = new float[MaxChannels];
        private volatile PwrSnsrCondCodeEnum[] MaxPowerValid = new PwrSnsrCondCodeEnum[MaxChannels];
        private volatile float[] MaxPower = new float[MaxChannels];
        private volatile PwrSnsrCondCodeEnum[] AvgPowerValid = new PwrSnsrCondCodeEnum[MaxChannels];
        private volatile float[] AvgPower = new float[MaxChannels];
        private volatile PwrSnsrCondCodeEnum[] RatioValid = new PwrSnsrCondCodeEnum[MaxChannels];
        private volatile float[] Ratio = new float[MaxChannels];
        /// <summary>
        /// Frequency through Skew, with their condition codes, are filled by FetchTimeArray. The
        /// PRF row displays Frequency, and Offtime, Period and the other time rows read their own
        /// slot.
        /// </summary>
        private volatile float[] Frequency = new float[MaxChannels];
        PwrSnsrCondCodeEnum[] FrequencyValid = new PwrSnsrCondCodeEnum[MaxChannels];
        private volatile float[] Period = new float[MaxChannels];
        PwrSnsrCondCodeEnum[] PeriodValid = new PwrSnsrCondCodeEnum[MaxChannels];
        private volatile float[] PulseWidth = new float[MaxChannels];
        PwrSnsrCondCodeEnum[] WidthValid = new PwrSnsrCondCodeEnum[MaxChannels];
        private volatile float[] Offtime = new float[MaxChannels];
        PwrSnsrCondCodeEnum[] OfftimeValid = new PwrSnsrCondCodeEnum[MaxChannels];
        private volatile float[] DutyCycle = new float[MaxChannels];
        PwrSnsrCondCodeEnum[] DutyCycleValid = new PwrSnsrCondCodeEnum[MaxChannels];
        private volatile float[] Risetime = new float[MaxChannels];
        PwrSnsrCondCodeEnum[] RisetimeValid = new PwrSnsrCondCodeEnum[MaxChannels];
        private volatile float[] Falltime = new float[MaxChannels];
        PwrSnsrCondCodeEnum[] FalltimeValid = new PwrSnsrCondCodeEnum[MaxChannels];
        private volatile float[] EdgeDelay = new float[MaxChannels];
        PwrSnsrCondCodeEnum[] EdgeDelayValid = new PwrSnsrCondCodeEnum[MaxChannels];
        private volatile float[] Skew = new float[MaxChannels];
        PwrSnsrCondCodeEnum[] SkewValid = new PwrSnsrCondCodeEnum[MaxChannels];
        private volatile float[] Droop = new float[MaxChannels];
        PwrSnsrCondCodeEnum[] DroopValid = new PwrSnsrCondCodeEnum[MaxChannels];

        // these are used for both automeas and marker measurements
        private volatile Stopwatch[] m_PowerWatch = { 
                                                        new Stopwatch(), new Stopwatch(),
                                                        new Stopwatch(), new Stopwatch(),
                                                        new Stopwatch(), new Stopwatch(),
                                                        new Stopwatch(), new Stopwatch(),
                                                        new Stopwatch(), new Stopwatch(),
                                                        new Stopwatch(), new Stopwatch(),
                                                        new Stopwatch(), new Stopwatch(),
                                                        new Stopwatch(), new Stopwatch()
                                                    };

        /// <summary>
        /// Tested against Meter.PropertyChanged property names with IsMatch, which is a substring
        /// test that ignores case. Any name containing memory, channelonoff or reset causes the
        /// channel columns to be rebuilt.
        /// </summary>
        private Regex m_regex1 = new Regex("memory|channelonoff|reset", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        /// <summary>
        /// A property name containing replacechannel makes the UI thread take m_MeasMutex. That
        /// stops polling until a later name containing open releases it.
        /// </summary>
        private Regex m_regex2 = new Regex("replacechannel", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        /// <summary>
        /// A property name containing open refreshes Resource from the meter and releases
        /// m_MeasMutex, which ends the pause begun by replacechannel.
        /// </summary>
        private Regex m_regex3 = new Regex("open", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// Held while the meter is unplugged from USB, released when it is plugged back in.
        /// </summary>
        Mutex m_MeterAccess = new Mutex();

        /// <summary>
        /// measurement interval in ms - how often the automatic measurements are grabbed
        /// </summary>
        private int measInterval = 250;

        /// <summary>
        /// The meter's resource name. It is used to look up the VirtualPowerMeter, as the key for
        /// the saved row list in Settings.AutoMeasParams, and in a case-insensitive substring match
        /// against USB plug events.
        /// </summary>
        public string Resource { get; protected set; }

        /// <summary>
        /// the outer list is the list of parameters, the inner list is the measurement per channel
        /// </summary>
        private volatile List<List<string>> m_Measurements = new List<List<string>>();
        /// <summary>
        /// Cache for the marker grid, shaped like m_Measurements. The column index counts only
        /// enabled channels, so entry c belongs in cell c+1 of the grid row.
        /// </summary>
        private volatile List<List<string>> m_MkMeasurements = new List<List<string>>();
        /// <summary>
        /// Cache for the multiple pulse grid. Each FillParameters pass grows it row by row and
        /// overwrites it in place.
        /// </summary>
        private volatile List<List<string>> m_MultPulseMeasurements = new List<List<string>>();
        /// <summary>
        /// Resolved once in the constructor from Resource. All hardware reads and channel lists go
        /// through it.
        /// </summary>
        private VirtualPowerMeter Meter { get; set; }

        // used by automeas thread to wait when the number of channels is changing, so we don't get lost and give bogus results.
        private Mutex m_MeasMutex = new Mutex();

        // for multiple pulse measurements
// ReSharper disable InconsistentNaming
        private float[][] MPRiseTime = new[] { new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0] };
        /// <summary>
        /// Together with MPRiseTime above, these hold per-pulse results for each of 16 channel
        /// slots. Each slot starts as an empty array, so PulseCount shows 0 and GetPulseValue
        /// returns NaN until GetMultiPulseMeasurements replaces the array by ref.
        /// </summary>
        private float[][] MPFallTime = new[] { new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0] };
        private float[][] MPWidth = new[] { new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0] };
        private float[][] MPPeak = new[] { new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0] };
        private float[][] MPMin = new[] { new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0] };
        private float[][] MPAvg = new[] { new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0] };
        private float[][] MPPosition = new[] { new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0], new float[0] };
// ReSharper restore InconsistentNaming

        #endregion

        #region Local Enumerations
        public enum AutoMeasParameter
        {
            /// <summary>
            /// The member names decide which grid a parameter goes to. Names that start with "Mk"
            /// go to the marker grid. PulseCount and any name containing a digit go to the multiple
            /// pulse grid. All other names go to the automatic measurement grid. Each Description
            /// text is shown as the cell tooltip in radGridView_CellFormatting.
            /// </summary>
            [Description("Pulse width: The interval between the first and second \r\nsignal crossings of the mesial line.")]
            Width,
            [Description("Rise Time: The interval between the first signal crossing \r\nof the proximal line to the first signal \r\ncrossing of the distal line.")]
            Rise,
            [Description("Fall Time: The interval between the last signal crossing of \r\nthe distal line to the last signal crossing \r\nof the proximal line.")]
            Fall,
            [Description("Period: The interval between two successive pulses. \r\n(Reciprocal of the Pulse Repetition Frequency)")]
            Period,
            [Description("PRF: The number of cycles of a repetitive signal that \r\ntake place in one second (Pulse Repetition Frequency).")]
            PRF,
            [Description("Duty Cycle: The ratio of the pulse on-time to period.")]
            Duty,
            [Description("Off Time: the time a repetitive pulse is off. \r\n(Equal to the pulse period minus the pulsewidth).")]
            Offtime,

            /// <summary>
            /// From here to Bottom the values are levels, formatted in the channel's own units.
            /// OvrSht and Droop are the exceptions: they are ratios shown in percent or dB.
            /// </summary>
            [Description("Average cycle amplitude.")]
            WavAv,            
            [Description("Average power of the ON portion of the pulse.")]
            PulsAv,
            [Description("The peak amplitude during the pulse.")]
            PulsPk,
            [Description("Overshoot: The difference between the distortion following \r\na major transition and the IEEE top line in dB or percent,\r\ndepending on the channel units.")]
            OvrSht,
            [Description("Pulse droop.")]
            Droop,
            [Description("IEEE Top: the IEEE-defined top line, i.e. the portion of a pulse waveform,\r\n which represents the second nominal state of a pulse.")]
            Top,
            [Description("IEEE Bottom: the IEEE-define base line, i.e. The two portions of a \r\npulse waveform which represent the first nominal state \r\nfrom which a pulse departs and to which it \r\nultimately returns.")]
            Bottom,
            [Description("Edge Delay: Time offset from the trigger reference to the first mesial \r\ntransition level of either slope on the waveform.")]
            EdgDly,
            

            /// <summary>
            /// Skew has no "Mk" prefix and no digit, so it lands in the automatic measurement grid
            /// and is formatted in seconds.
            /// </summary>
            [Description("The trigger offset between the assigned trigger \r\nchannel and this channel.")]
            Skew,
            /// <summary>
            /// Marker group. The "mk" prefix test runs before the digit test everywhere, because
            /// names such as Mk1Lvl contain digits and would otherwise be sent to the pulse grid.
            /// </summary>
            [Description("Average power between the markers.")]
            MkAvg,
            [Description("Minimum power between the markers.")]
            MkMin,
            [Description("Maximum power between the markers.")]
            MkMax,
            [Description("The maximum filtered power or voltage in the \r\ntime interval between marker 1 and marker 2.")]
            MkMaxF,
            [Description("The minimum filtered power or voltage in the \r\ntime interval between marker 1 and marker 2.")]
            MkMinF,
            [Description("The ratio of peak to average power between the markers.")]
            MkPk2A,
            [Description("The average power at Marker 1.")]
            Mk1Lvl,
            [Description("The average power at Marker 2.")]
            Mk2Lvl,
            [Description("Maximum of the average power trace between MK1 and MK2.")]
            MkMaxAv,
            [Description("Minimum of the average power trace between MK1 and MK2.")]
            MkMinAv,
            [Description("The minimum power or voltage at Marker 1.")]
            Mk1Min,
            [Description("The maximum power or voltage at Marker 1.")]
            Mk1Max,
            [Description("The minimum power or voltage at Marker 2.")]
            Mk2Min,
            [Description("The maximum power or voltage at Marker 2.")]
            Mk2Max,
            [Description("Ratio of power at Marker 1 and power at Marker 2.")]
            MkRatio,
            [Description("The difference between Marker 1 and Marker 2.")]
            MkDelta,
            [Description("The difference between Marker 2 and Marker 1.")]
            MkRDelta,
            [Description("The power ratio of Marker 2 to Marker 1.")]
            MkRRatio,
            [Description("Time position of Marker 1.")]
            Mk1Time,
            [Description("Time position of Marker 2.")]
            Mk2Time,
            [Description("Time difference between Marker 2 and Marker 1.")]
            MkTimeDelt,
            
            /// <summary>
            /// PulseCount is placed in the multiple pulse grid by name, because it has no digit. It
            /// shows how many pulse positions the last multiple pulse fetch returned for the
            /// channel.
            /// </summary>
            [Description("Number of pulses detected.")]
            PulseCount,
            /// <summary>
            /// Numbered per-pulse names. GetEnumNumberFromName collects the digits, so RiseTime1
            /// gives 1, and GetPulseMeasurement subtracts one to get array index 0.
            /// </summary>
            [Description("Rise time for pulse 1.")]
            RiseTime1,
            [Description("Fall time for pulse 1.")]
            FallTime1,
            [Description("Time position for pulse 1.")]
            PulsePos1,
            [Description("Pulse width for pulse 1")]
            PulseWidth1,
            [Description("Peak power for pulse 1.")]
            PulsePeak1,
            [Description("Average power across the the pulse for pulse 1.")]
            PulseAvg1,
            [Description("Minium power for pulse 1.")]
            PulseMin1,
            [Description("Rise time for pulse 2.")]
            RiseTime2,
            [Description("Fall time for pulse 2.")]
            FallTime2,
            [Description("Time position for pulse 2.")]
            PulsePos2,
            [Description("Pulse width for pulse 2")]
            PulseWidth2,
            [Description("Peak power for pulse 2.")]
            PulsePeak2,
            [Description("Average power across the the pulse for pulse 2.")]
            PulseAvg2,
            [Description("Minium power for pulse 2.")]
            PulseMin2,
            [Description("Rise time for pulse 3.")]
            RiseTime3,
            [Description("Fall time for pulse 3.")]
            FallTime3,
            [Description("Time position for pulse 3.")]
            PulsePos3,
            [Description("Pulse width for pulse 3")]
            PulseWidth3,
            [Description("Peak power for pulse 3.")]
            PulsePeak3,
            [Description("Average power across the the pulse for pulse 3.")]
            PulseAvg3,
            [Description("Minium power for pulse 3.")]
            PulseMin3,
            /// <summary>
            /// When rows are loaded from settings or defaults, InitializeDefaultList drops numbered
            /// entries above 3. Pulse 4 and above therefore appear only when chosen in the multiple
            /// pulse configuration wizard.
            /// </summary>
            [Description("Rise time for pulse 4.")]
            RiseTime4,
            [Description("Fall time for pulse 4.")]
            FallTime4,
            [Description("Time position for pulse 4.")]
            PulsePos4,
            [Description("Pulse width for pulse 4")]
            PulseWidth4,
            [Description("Peak power for pulse 4.")]
            PulsePeak4,
            [Description("Average power across the the pulse for pulse 4.")]
            PulseAvg4,
            [Description("Minium power for pulse 4.")]
            PulseMin4,
            [Description("Rise time for pulse 5.")]
            RiseTime5,
            [Description("Fall time for pulse 5.")]
            FallTime5,
            [Description("Time position for pulse 5.")]
            PulsePos5,
            [Description("Pulse width for pulse 5")]
            PulseWidth5,
            [Description("Peak power for pulse 5.")]
            PulsePeak5,
            [Description("Average power across the the pulse for pulse 5.")]
            PulseAvg5,
            [Description("Minium power for pulse 5.")]
            PulseMin5,
            [Description("Rise time for pulse 6.")]
            RiseTime6,
            [Description("Fall time for pulse 6.")]
            FallTime6,
            [Description("Time position for pulse 6.")]
            PulsePos6,
            [Description("Pulse width for pulse 6")]
            PulseWidth6,
            [Description("Peak power for pulse 6.")]
            PulsePeak6,
            [Description("Average power across the the pulse for pulse 6.")]
            PulseAvg6,
            [Description("Minium power for pulse 6.")]
            PulseMin6,
            [Description("Rise time for pulse 7.")]
            RiseTime7,
            [Description("Fall time for pulse 7.")]
            FallTime7,
            [Description("Time position for pulse 7.")]
            PulsePos7,
            [Description("Pulse width for pulse 7")]
            PulseWidth7,
            [Description("Peak power for pulse 7.")]
            PulsePeak7,
            [Description("Average power across the the pulse for pulse 7.")]
            PulseAvg7,
            [Description("Minium power for pulse 7.")]
            PulseMin7,
            [Description("Rise time for pulse 8.")]
            RiseTime8,
            [Description("Fall time for pulse 8.")]
            FallTime8,
            [Description("Time position for pulse 8.")]
            PulsePos8,
            [Description("Pulse width for pulse 8")]
            PulseWidth8,
            [Description("Peak power for pulse 8.")]
            PulsePeak8,
            [Description("Average power across the the pulse for pulse 8.")]
            PulseAvg8,
            [Description("Minium power for pulse 8.")]
            PulseMin8,
            [Description("Rise time for pulse 9.")]
            RiseTime9,
            [Description("Fall time for pulse 9.")]
            FallTime9,
            [Description("Time position for pulse 9.")]
            PulsePos9,
            [Description("Pulse width for pulse 9")]
            PulseWidth9,
            [Description("Peak power for pulse 9.")]
            PulsePeak9,
            [Description("Average power across the the pulse for pulse 9.")]
            PulseAvg9,
            [Description("Minium power for pulse 9.")]
            PulseMin9,
            [Description("Rise time for pulse 10.")]
            RiseTime10,
            [Description("Fall time for pulse 10.")]
            FallTime10,
            [Description("Time position for pulse 10.")]
            PulsePos10,
            [Description("Pulse width for pulse 10")]
            PulseWidth10,
            [Description("Peak power for pulse 10.")]
            PulsePeak10,
            [Description("Average power across the the pulse for pulse 10.")]
            PulseAvg10,
            [Description("Minium power for pulse 10.")]
            PulseMin10,
            [Description("Rise time for pulse 11.")]
            RiseTime11,
            [Description("Fall time for pulse 11.")]
            FallTime11,
            [Description("Time position for pulse 11.")]
            PulsePos11,
            [Description("Pulse width for pulse 11")]
            PulseWidth11,
            [Description("Peak power for pulse 11.")]
            PulsePeak11,
            [Description("Average power across the the pulse for pulse 11.")]
            PulseAvg11,
            [Description("Minium power for pulse 11.")]
            PulseMin11,
            [Description("Rise time for pulse 12.")]
            RiseTime12,
            [Description("Fall time for pulse 12.")]
            FallTime12,
            [Description("Time position for pulse 12.")]
            PulsePos12,
            [Description("Pulse width for pulse 12")]
            PulseWidth12,
            [Description("Peak power for pulse 12.")]
            PulsePeak12,
            [Description("Average power across the the pulse for pulse 12.")]
            PulseAvg12,
            [Description("Minium power for pulse 12.")]
            PulseMin12,
            [Description("Rise time for pulse 13.")]
            RiseTime13,
            [Description("Fall time for pulse 13.")]
            FallTime13,
            [Description("Time position for pulse 13.")]
            PulsePos13,
            [Description("Pulse width for pulse 13")]
            PulseWidth13,
            [Description("Peak power for pulse 13.")]
            PulsePeak13,
            [Description("Average power across the the pulse for pulse 13.")]
            PulseAvg13,
            [Description("Minium power for pulse 13.")]
            PulseMin13,
            [Description("Rise time for pulse 14.")]
            RiseTime14,
            [Description("Fall time for pulse 14.")]
            FallTime14,
            [Description("Time position for pulse 14.")]
            PulsePos14,
            [Description("Pulse width for pulse 14")]
            PulseWidth14,
            [Description("Peak power for pulse 14.")]
            PulsePeak14,
            [Description("Average power across the the pulse for pulse 14.")]
            PulseAvg14,
            [Description("Minium power for pulse 14.")]
            PulseMin14,
            [Description("Rise time for pulse 15.")]
            RiseTime15,
            [Description("Fall time for pulse 15.")]
            FallTime15,
            [Description("Time position for pulse 15.")]
            PulsePos15,
            [Description("Pulse width for pulse 15")]
            PulseWidth15,
            [Description("Peak power for pulse 15.")]
            PulsePeak15,
            [Description("Average power across the the pulse for pulse 15.")]
            PulseAvg15,
            [Description("Minium power for pulse 15.")]
            PulseMin15,
            [Description("Rise time for pulse 16.")]
            RiseTime16,
            [Description("Fall time for pulse 16.")]
            FallTime16,
            [Description("Time position for pulse 16.")]
            PulsePos16,
            [Description("Pulse width for pulse 16")]
            PulseWidth16,
            [Description("Peak power for pulse 16.")]
            PulsePeak16,
            [Description("Average power across the the pulse for pulse 16.")]
            PulseAvg16,
            [Description("Minium power for pulse 16.")]
            PulseMin16,
            [Description("Rise time for pulse 17.")]
            RiseTime17,
            [Description("Fall time for pulse 17.")]
            FallTime17,
            [Description("Time position for pulse 17.")]
            PulsePos17,
            [Description("Pulse width for pulse 17")]
            PulseWidth17,
            [Description("Peak power for pulse 17.")]
            PulsePeak17,
            [Description("Average power across the the pulse for pulse 17.")]
            PulseAvg17,
            [Description("Minium power for pulse 17.")]
            PulseMin17,
            [Description("Rise time for pulse 18.")]
            RiseTime18,
            [Description("Fall time for pulse 18.")]
            FallTime18,
            [Description("Time position for pulse 18.")]
            PulsePos18,
            [Description("Pulse width for pulse 18")]
            PulseWidth18,
            [Description("Peak power for pulse 18.")]
            PulsePeak18,
            [Description("Average power across the the pulse for pulse 18.")]
            PulseAvg18,
            [Description("Minium power for pulse 18.")]
            PulseMin18,
            [Description("Rise time for pulse 19.")]
            RiseTime19,
            [Description("Fall time for pulse 19.")]
            FallTime19,
            [Description("Time position for pulse 19.")]
            PulsePos19,
            [Description("Pulse width for pulse 19")]
            PulseWidth19,
            [Description("Peak power for pulse 19.")]
            PulsePeak19,
            [Description("Average power across the the pulse for pulse 19.")]
            PulseAvg19,
            [Description("Minium power for pulse 19.")]
            PulseMin19,
            [Description("Rise time for pulse 20.")]
            RiseTime20,
            [Description("Fall time for pulse 20.")]
            FallTime20,
            [Description("Time position for pulse 20.")]
            PulsePos20,
            [Description("Pulse width for pulse 20")]
            PulseWidth20,
            [Description("Peak power for pulse 20.")]
            PulsePeak20,
            [Description("Average power across the the pulse for pulse 20.")]
            PulseAvg20,
            /// <summary>
            /// The last numbered member. A pulse number beyond what the meter detected displays
            /// through a NaN value from GetPulseValue.
            /// </summary>
            [Description("Minium power for pulse 20.")]
            PulseMin20,
        }

        #endregion // Enumerations

        #region Constructors

        /// <summary>
        /// The order matters. Designer controls must exist first. Meter must be resolved before
        /// AddChannelColumns asks it for channels. Column 0's drop-down choices and the channel
        /// columns are set before rows are added. Meter events are subscribed later, in the Shown
        /// handler.
        /// </summary>
        public AutoMeasForm(string resource, ScenarioWindow owner)
        {
            Resource = resource;
            m_Owner = owner;
            InitializeComponent();
            Meter = VirtualPowerMeter.GetByResourceName(Resource);
            PopulateParameterColumn();
            AddChannelColumns();
            InitializeDefaultList();

            // A background thread, so the process can exit without waiting for it. It stays
            // unstarted until Start is called.
            m_AutoMeasThread = new Thread(AutoMeasThread);
            m_AutoMeasThread.IsBackground = true;
            m_AutoMeasThread.Name = "AutoMeasThread";

            radGridView2.GotFocus += radGridView2_GotFocus;
            radGridView2.LostFocus += radGridView2_LostFocus;
            radGridView1.GotFocus += radGridView1_GotFocus;
            radGridView1.LostFocus += radGridView1_LostFocus;
            radGridView3.LostFocus += radGridView3_LostFocus;

            radButton1.ButtonElement.ToolTipText = "Save current measurement table config as the default.";
            radButton3.ButtonElement.ToolTipText = "Open Marker Control form.";
            radButton5.ButtonElement.ToolTipText = "Print marker measurements table.";
            radButton4.ButtonElement.ToolTipText = "Print pulse measurements table.";
            radButton2.ButtonElement.ToolTipText = "Open Pulse Definitions form.";

            // A static event, so the form must unsubscribe from it. FormClosing removes this
            // handler.
            ResourcesForm.USBPlugEvent += ResourcesForm_USBPlugEvent;
        }
        #endregion // Constructors


        /// <summary>
        /// Converts the enum value to its name and returns the number found in that name.
        /// </summary>
        int GetEnumNumberFromName(Enum enumerationVal)
        {
            string name = Enum.GetName(enumerationVal.GetType(), enumerationVal);
            return GetEnumNumberFromName(name);
        }

        // returns -1 if not found.
        int GetEnumNumberFromName(string name)
        {
            // Concatenates every digit anywhere in the name and parses the result. For example,
            // "PulseAvg12" gives 12 and "Mk1Lvl" gives 1. "Width" has no digits and returns -1,
            // which is how callers tell plain parameters from numbered ones.
            int val = -1;
            string enuName = name;
            var b = new StringBuilder();
            for (int i = 0; i < enuName.Length; i++)
            {
                if (char.IsDigit(enuName, i))
                {
                    b.Append(enuName, i, 1);
                }
            }
            if (b.Length > 0)
            {
                val = int.Parse(b.ToString());
            }
            return val;
        }

        /// <summary>
        /// Returns the formatted value of one parameter for one channel.
        /// When getNewMeas is set, the time, power and marker arrays are fetched from the meter first.
        /// </summary>
        private string GetMeasurement(string channel, AutoMeasParameter param, bool getNewMeas)
        {
            // ch indexes the per-channel value arrays. It comes from the meter's own channel
            // index, not from the grid column position.
            int ch = Meter.GetChannelIndex(channel);
            PwrSnsrUnitsEnum units = Meter.GetChannelUnits(channel);
            PwrSnsrCondCodeEnum cond = PwrSnsrCondCodeEnum.Normal;

            // FillParameters passes true only for the first row it asks about each channel in a
            // pass. As a result, the three bulk arrays are fetched once per channel per cycle, and
            // the remaining rows reuse them.
            if (getNewMeas)
            {
                Meter.FetchTimeArray(channel,
                    ref Frequency[ch], ref FrequencyValid[ch], ref Period[ch], ref PeriodValid[ch],
                    ref PulseWidth[ch], ref WidthValid[ch], ref Offtime[ch], ref OfftimeValid[ch],
                    ref DutyCycle[ch], ref DutyCycleValid[ch], ref Risetime[ch], ref RisetimeValid[ch],
                    ref Falltime[ch], ref FalltimeValid[ch], ref EdgeDelay[ch], ref EdgeDelayValid[ch],
                    ref Skew[ch], ref SkewValid[ch]);
                Meter.FetchPowerArray(channel,
                    ref PulsePeak[ch], ref PulsePeakValid[ch], ref PulseCycleAvg[ch], ref PulseCycleAvgValid[ch],
                    ref PulseOnAvg[ch], ref PulseOnValid[ch], ref IEEETop[ch], ref IEEETopValid[ch],
                    ref IEEEBottom[ch], ref IEEEBottomValid[ch], ref Overshoot[ch], ref OvershootValid[ch],
                    ref Droop[ch], ref DroopValid[ch]);
                // The stopwatch for this channel is restarted between the power and marker
                // fetches.
                m_PowerWatch[ch].Restart();
                Meter.FetchArrayMarkerPower(channel,
                    ref AvgPower[ch], ref AvgPowerValid[ch], ref MaxPower[ch], ref MaxPowerValid[ch],
                    ref MinPower[ch], ref MinPowerValid[ch], ref PkToAvgRatio[ch], ref PkToAvgRatioValid[ch],
                    ref Marker1Power[ch], ref Marker1PowerValid[ch], ref Marker2Power[ch], ref Marker2PowerValid[ch],
                    ref Ratio[ch], ref RatioValid[ch]);
            }

            // ratios are shown in percent for linear units, in dB otherwise
            bool linearUnits = units == PwrSnsrUnitsEnum.Watts || units == PwrSnsrUnitsEnum.Volts;
            // Units are padded to four characters, as with "s   " and "Hz  ", so right-aligned
            // values line up in the monospaced cells. Watts or Volts give "%   ". Any other unit
            // gives "dB  ".
            string ratioUnits = linearUnits ? "%   " : "dB  ";

            switch (param)
            {
                case AutoMeasParameter.Width:
                    // Time values pass 5 or 3 as the last argument, and level values pass -9. Duty
                    // and the ratio rows use FormatAutomeasFixed instead.
                    return Utilities.FormatAutomeas(PulseWidth[ch], "s   ", WidthValid[ch], 5);
                case AutoMeasParameter.Rise:
                    return Utilities.FormatAutomeas(Risetime[ch], "s   ", RisetimeValid[ch], 3);
                case AutoMeasParameter.Fall:
                    return Utilities.FormatAutomeas(Falltime[ch], "s   ", FalltimeValid[ch], 3);
                case AutoMeasParameter.Period:
                    return Utilities.FormatAutomeas(Period[ch], "s   ", PeriodValid[ch], 5);
                case AutoMeasParameter.PRF:
                    return Utilities.FormatAutomeas(Frequency[ch], "Hz  ", FrequencyValid[ch], 5);
                case AutoMeasParameter.Duty:
                    return Utilities.FormatAutomeasFixed(DutyCycle[ch], "%   ", DutyCycleValid[ch], 3);
                case AutoMeasParameter.Offtime:
                    return Utilities.FormatAutomeas(Offtime[ch], "s   ", OfftimeValid[ch], 5);
                case AutoMeasParameter.WavAv:
                    return Utilities.FormatAutomeas(PulseCycleAvg[ch], units, PulseCycleAvgValid[ch], -9);
                case AutoMeasParameter.PulsAv:
                    return Utilities.FormatAutomeas(PulseOnAvg[ch], units, PulseOnValid[ch], -9);
                case AutoMeasParameter.PulsPk:
                    return Utilities.FormatAutomeas(PulsePeak[ch], units, PulsePeakValid[ch], -9);
                case AutoMeasParameter.OvrSht:
                    return Utilities.FormatAutomeasFixed(Overshoot[ch], ratioUnits, OvershootValid[ch], 3);
                case AutoMeasParameter.Droop:
                    return Utilities.FormatAutomeasFixed(Droop[ch], ratioUnits, DroopValid[ch], 3);
                case AutoMeasParameter.Top:
                    return Utilities.FormatAutomeas(IEEETop[ch], units, IEEETopValid[ch], -9);
                case AutoMeasParameter.Bottom:
                    return Utilities.FormatAutomeas(IEEEBottom[ch], units, IEEEBottomValid[ch], -9);
                case AutoMeasParameter.EdgDly:
                    // Edge delay uses its own formatter, which picks the digit count from the size
                    // of the value.
                    return FormatEdgeDelay(EdgeDelay[ch], EdgeDelayValid[ch]);
                case AutoMeasParameter.Skew:
                    return Utilities.FormatAutomeas(Skew[ch], "s   ", SkewValid[ch], 3);
                case AutoMeasParameter.MkAvg:
                    return Utilities.FormatAutomeas(AvgPower[ch], units, AvgPowerValid[ch], -9);
                case AutoMeasParameter.MkMin:
                    return Utilities.FormatAutomeas(MinPower[ch], units, MinPowerValid[ch], -9);
                case AutoMeasParameter.MkMax:
                    return Utilities.FormatAutomeas(MaxPower[ch], units, MaxPowerValid[ch], -9);
                case AutoMeasParameter.MkMaxF:
                    // These marker rows are not in the bulk arrays. Each one queries the meter on
                    // every call, whatever getNewMeas is, and the fetch sets cond by ref for the
                    // formatter.
                    return Utilities.FormatAutomeas((double)Meter.FetchIntervalFilteredMax(channel, ref cond), units, cond, -9);
                case AutoMeasParameter.MkMinF:
                    return Utilities.FormatAutomeas((double)Meter.FetchIntervalFilteredMin(channel, ref cond), units, cond, -9);
                case AutoMeasParameter.MkPk2A:
                    return Utilities.FormatAutomeasFixed(PkToAvgRatio[ch], ratioUnits, PkToAvgRatioValid[ch], 3);
                case AutoMeasParameter.Mk1Lvl:
                    return Utilities.FormatAutomeas(Marker1Power[ch], units, Marker1PowerValid[ch], -9);
                case AutoMeasParameter.Mk2Lvl:
                    return Utilities.FormatAutomeas(Marker2Power[ch], units, Marker2PowerValid[ch], -9);
                case AutoMeasParameter.MkDelta:
                    return Utilities.FormatAutomeas((double)Meter.FetchMarkerDelta(channel, ref cond), units, cond, -9);
                case AutoMeasParameter.MkMaxAv:
                    return Utilities.FormatAutomeas((double)Meter.FetchIntervalMaxAvg(channel, ref cond), units, cond, -9);
                case AutoMeasParameter.MkMinAv:
                    return Utilities.FormatAutomeas((double)Meter.FetchIntervalMinAvg(channel, ref cond), units, cond, -9);
                case AutoMeasParameter.Mk1Min:
                    return Utilities.FormatAutomeas((double)Meter.FetchMarkerMin(channel, PwrSnsrMarkerNumberEnum.Marker1, ref cond), units, cond, -9);
                case AutoMeasParameter.Mk1Max:
                    return Utilities.FormatAutomeas((double)Meter.FetchMarkerMax(channel, PwrSnsrMarkerNumberEnum.Marker1, ref cond), units, cond, -9);
                case AutoMeasParameter.Mk2Min:
                    return Utilities.FormatAutomeas((double)Meter.FetchMarkerMin(channel, PwrSnsrMarkerNumberEnum.Marker2, ref cond), units, cond, -9);
                case AutoMeasParameter.Mk2Max:
                    return Utilities.FormatAutomeas((double)Meter.FetchMarkerMax(channel, PwrSnsrMarkerNumberEnum.Marker2, ref cond), units, cond, -9);
                case AutoMeasParameter.MkRatio:
                    return Utilities.FormatAutomeasFixed((double)Meter.FetchMarkerRatio(channel, ref cond), ratioUnits, cond, 3);
                case AutoMeasParameter.MkRRatio:
                    return Utilities.FormatAutomeasFixed((double)Meter.FetchMarkerRRatio(channel, ref cond), ratioUnits, cond, 3);
                case AutoMeasParameter.MkRDelta:
                    return Utilities.FormatAutomeas((double)Meter.FetchMarkerRDelta(channel, ref cond), units, cond, -9);
                case AutoMeasParameter.Mk1Time:
                    // Marker time positions are not tied to a channel, so every channel column
                    // shows the same value with a Normal condition.
                    return Utilities.FormatAutomeas((double)Meter.get_MarkerTimePosition(PwrSnsrMarkerNumberEnum.Marker1), "s   ", PwrSnsrCondCodeEnum.Normal, 5);
                case AutoMeasParameter.Mk2Time:
                    return Utilities.FormatAutomeas((double)Meter.get_MarkerTimePosition(PwrSnsrMarkerNumberEnum.Marker2), "s   ", PwrSnsrCondCodeEnum.Normal, 5);
                case AutoMeasParameter.MkTimeDelt:
                    // The difference of the two marker positions. For example, Mk2 at 3e-6 s and
                    // Mk1 at 1e-6 s give 2e-6 s.
                    return Utilities.FormatAutomeas((double)(Meter.get_MarkerTimePosition(PwrSnsrMarkerNumberEnum.Marker2) - Meter.get_MarkerTimePosition(PwrSnsrMarkerNumberEnum.Marker1)), "s   ", PwrSnsrCondCodeEnum.Normal, 5);
                case AutoMeasParameter.PulseCount:
                    // Uses the pulse position array from the last GetMultiPulseMeasurements call.
                    // Its length is the pulse count, padded with five spaces to match the other
                    // cells.
                    float[] positions = MPPosition[ch];
                    if (positions != null)
                        return positions.Length + "     ";
                    return "0     ";
                default:
                    // Every remaining member is a numbered per-pulse name.
                    return GetPulseMeasurement(ch, param, units);
            }
        }

        /// <summary>
        /// Formats the per-pulse values of the multiple pulse analysis.
        /// </summary>
        private string GetPulseMeasurement(int ch, AutoMeasParameter param, PwrSnsrUnitsEnum units)
        {
            // Chooses the array by name prefix and the pulse by the digits in the name. For
            // example, PulsePeak3 gives pulse index 2, read from MPPeak[ch][2] in channel units.
            // The condition is always Normal, so a missing pulse shows only through NaN.
            string name = param.ToString();
            int pulse = GetEnumNumberFromName(param) - 1;

            if (name.StartsWith("RiseTime"))
                return Utilities.FormatAutomeas(GetPulseValue(MPRiseTime[ch], pulse), "s   ", PwrSnsrCondCodeEnum.Normal, 3);
            if (name.StartsWith("FallTime"))
                return Utilities.FormatAutomeas(GetPulseValue(MPFallTime[ch], pulse), "s   ", PwrSnsrCondCodeEnum.Normal, 3);
            if (name.StartsWith("PulsePos"))
                return Utilities.FormatAutomeas(GetPulseValue(MPPosition[ch], pulse), "s   ", PwrSnsrCondCodeEnum.Normal, 5);
            if (name.StartsWith("PulseWidth"))
                return Utilities.FormatAutomeas(GetPulseValue(MPWidth[ch], pulse), "s   ", PwrSnsrCondCodeEnum.Normal, 5);
            if (name.StartsWith("PulsePeak"))
                return Utilities.FormatAutomeas(GetPulseValue(MPPeak[ch], pulse), units, PwrSnsrCondCodeEnum.Normal, -9);
            if (name.StartsWith("PulseAvg"))
                return Utilities.FormatAutomeas(GetPulseValue(MPAvg[ch], pulse), units, PwrSnsrCondCodeEnum.Normal, -9);
            if (name.StartsWith("PulseMin"))
                return Utilities.FormatAutomeas(GetPulseValue(MPMin[ch], pulse), units, PwrSnsrCondCodeEnum.Normal, -9);

            // Returned for any name that matches none of the seven prefixes.
            return "Not Impl";
        }

        // NaN when fewer pulses were detected
        private static double GetPulseValue(float[] values, int pulse)
        {
            // For example, with two detected pulses the array length is 2, so pulse index 2 fails
            // 1 < 2 and gives NaN instead of an index error.
            if (values.Length - 1 < pulse)
                return float.NaN;
            return values[pulse];
        }

        /// <summary>
        /// Condition codes are checked first, then NaN and the infinities. Only a finite, normal
        /// value is formatted, with more digits as the magnitude grows. For example, 5e-8 s fails
        /// the 1e-09 and 1e-08 tests and passes 1e-07, so it gets 3 digits. 2e-6 s gets 5.
        /// </summary>
        private static string FormatEdgeDelay(float edgeDelay, PwrSnsrCondCodeEnum valid)
        {
            double delay = edgeDelay;
            if (valid == PwrSnsrCondCodeEnum.Error || double.IsNaN(delay))
                return "–.––– s   ";
            if (valid == PwrSnsrCondCodeEnum.Overrange || double.IsPositiveInfinity(delay))
                return "–High– s   ";
            if (valid == PwrSnsrCondCodeEnum.Underrange || double.IsNegativeInfinity(delay))
                return "–Low– s   ";

            int digits;
            double magnitude = Math.Abs(delay);
            if (magnitude < 1e-09)
                digits = 1;
            else if (magnitude < 1e-08)
                digits = 2;
            else if (magnitude < 1e-07)
                digits = 3;
            else if (magnitude < 1e-06)
                digits = 4;
            else
                digits = 5;

            return Utilities.ToEngineeringNotation(delay, digits, -9) + "s  ";
        }

        #region Event Handlers

        /// <summary>
        /// Clears the current row when the grid loses focus, so no row stays highlighted in an
        /// inactive table.
        /// </summary>
        private void radGridView3_LostFocus(object sender, EventArgs e)
        {
            radGridView3.CurrentRow = null;
        }

        #region Meter-level Event Handlers
        /// <summary>
        /// Releases the mutex taken in Meter_ChannelCountChanging. The two events must arrive as a
        /// pair, in that order, on a thread that can release it.
        /// </summary>
        void Meter_ChannelCountChanged(object sender, ChangeChannelCountEventArgs e)
        {
            m_MeasMutex.ReleaseMutex();
        }

        /// <summary>
        /// Blocks until the polling thread finishes its current cycle, then holds m_MeasMutex while
        /// the channel count changes. AutoMeasThread keeps retrying its 100 ms wait and does not
        /// read half-changed channel data.
        /// </summary>
        void Meter_ChannelCountChanging(object sender, ChangeChannelCountEventArgs e)
        {
            m_MeasMutex.WaitOne();
        }

        Action<string> m_PropertyChangedAction;
        /// <summary>
        /// The handler body is built once and run on the UI thread through InvokeIfRequired,
        /// because it rebuilds grid columns and takes or releases the mutex from that thread.
        /// </summary>
        void Meter_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (m_PropertyChangedAction == null)
                m_PropertyChangedAction = property =>
                    {
                        try
                        {
                            // Keeps column 0, the Parameter column, and removes only channel
                            // columns. It then re-adds one column per channel that is now enabled
                            // and reloads the row list, so the set of parameters survives a
                            // channel change.
                            if (m_regex1.IsMatch(property))
                            {
                                try
                                {
                                    // we are making this kind of clunky because we actually don't want to completely
                                    // clear the grid, because that will reset back to default params
                                    using (radGridView1.DeferRefresh())
                                    {
                                        var firstCol = radGridView1.Columns[0];
                                        radGridView1.Columns.Clear();
                                        radGridView1.Columns.Add(firstCol);
                                    }
                                    using (radGridView2.DeferRefresh())
                                    {
                                        var firstCol = radGridView2.Columns[0];
                                        radGridView2.Columns.Clear();
                                        radGridView2.Columns.Add(firstCol);
                                    }
                                    using (radGridView3.DeferRefresh())
                                    {
                                        var firstCol = radGridView3.Columns[0];
                                        radGridView3.Columns.Clear();
                                        radGridView3.Columns.Add(firstCol);
                                    }

                                    PopulateParameterColumn();
                                    AddChannelColumns();
                                    InitializeDefaultList();
                                }
                                catch
                                {
                                }
                            }

                            // Held from a channel replacement until an open notification arrives.
                            // This keeps the poller off a meter whose channels are being swapped.
                            if (m_regex2.IsMatch(property))
                            {
                                m_MeasMutex.WaitOne();
                            }

                            if (m_regex3.IsMatch(property))
                            {
                                Resource = Meter.ResourceName;
                                m_MeasMutex.ReleaseMutex();
                            }
                        }
                        catch
                        {
                        }
                    };
            this.InvokeIfRequired(() => m_PropertyChangedAction(e.PropertyName));
        }
        #endregion // Meter-level Event Handlers

        #region Resources Form level Event Handlers
        /// <summary>
        /// Matches the event's resources against Resource as a case-insensitive substring. An
        /// unplug takes m_MeterAccess. A plug, or a Both event, releases it, and the release is
        /// wrapped because ReleaseMutex throws when the calling thread does not own the mutex.
        /// </summary>
        void ResourcesForm_USBPlugEvent(object sender, USBPlugEventArgs e)
        {
            foreach (string res in e.Resources)
            {
                if (Resource.ToLower().Contains(res.ToLower()))
                {
                    if (e.EventType == USBPlugEventArgs.UsbEventType.Plug
                        || e.EventType == USBPlugEventArgs.UsbEventType.Both)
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
        #endregion // Resources Form level Event Handlers

        /// <summary>
        /// Clears the current row and asks the table to redraw its state, so the highlight
        /// disappears at once.
        /// </summary>
        private void radGridView2_LostFocus(object sender, EventArgs e)
        {
            radGridView2.CurrentRow = null;
            radGridView2.TableElement.Update(GridUINotifyAction.StateChanged);
        }

        private void radGridView2_GotFocus(object sender, EventArgs e)
        {

        }

        private void radGridView1_GotFocus(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reads the volatile close flag. The polling loop and FillParameters check it between
        /// steps, so they stop soon after FormClosing sets it.
        /// </summary>
        private bool GetCloseCalled()
        {
            return m_closeCalled;
        }

        /// <summary>
        /// this gets the primary list of automeas results
        /// </summary>
        private void AutoMeasThread()
        {
            // Each cycle waits up to 100 ms for m_MeasMutex. On a timeout it loops again at once
            // and does not sleep. Only visible grids are filled. The multiple pulse grid first
            // refreshes the per-pulse arrays, because its cells read them.
            while (!GetCloseCalled())
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();

                // wait up to 100 ms for the mutex to be available (hoping to avoid contention with other threads)
                if (m_MeasMutex.WaitOne(100))
                {

                    try
                    {
                        if (radGridView1.Visible)
                        {
                            FillParameters(radGridView1);
                        }
                    }
                    catch
                    {
                    }

                    
                    try
                    {
                        if (radGridView2.Visible)
                        {
                            FillParameters(radGridView2);
                        }
                    }
                    catch
                    {
                    }

                    try
                    {
                        if (radGridView3.Visible)
                        {
                            GetMultiPulseMeas();
                            FillParameters(radGridView3);
                        }
                    }
                    catch
                    {
                    }

                    // Released before the sleep, so channel-change handlers never wait out the
                    // idle part of the interval.
                    m_MeasMutex.ReleaseMutex();

                    if (GetCloseCalled())
                        return;

                    // The sleep keeps a cycle near measInterval but never below 100 ms. For
                    // example, 60 ms spent gives a 190 ms sleep, and 200 ms spent gives 100 ms.
                    int spentTime = (int)sw.ElapsedMilliseconds;
                    Thread.Sleep(Math.Max(100, measInterval - spentTime));

                    sw.Reset();
                }
            }
        }

        /// <summary>
        /// This makes columns for the automeas, markmeas, and multipulsemeas results tables
        /// </summary>
        private void AddChannelColumns()
        {
            // Adds one read-only text column per enabled channel, named after the channel, to all
            // three grids in the same order. Cell c+1 of any row therefore matches the c-th
            // enabled channel counted in FillParameters. A disabled channel gets no column.
            string[] channels = Meter.GetChannelNames();
            using (radGridView1.DeferRefresh())
            using (radGridView2.DeferRefresh())
            using (radGridView3.DeferRefresh())
            {
                foreach (string ch in channels)
                {
                    if (!Meter.GetChannelOnOff(ch))
                        continue;

                    GridViewTextBoxColumn col1 = new GridViewTextBoxColumn(ch);
                    col1.ReadOnly = true;
                    col1.Width = 100;
                    col1.AllowSort = false;
                    col1.TextAlignment = ContentAlignment.MiddleRight;
                    // HTML rendering stays on, because radGridView_CellFormatting wraps channel
                    // cells in html tags with non-breaking spaces to keep the padding.
                    col1.DisableHTMLRendering = false;
                    col1.AutoSizeMode = BestFitColumnMode.DisplayedDataCells;
                    col1.DataType = typeof (string);
                    col1.AllowReorder = true;
                    this.radGridView1.Columns.Add(col1);

                    GridViewTextBoxColumn col2 = new GridViewTextBoxColumn(ch);
                    col2.ReadOnly = true;
                    col2.Width = 100;
                    col2.AllowSort = false;
                    col2.TextAlignment = ContentAlignment.MiddleRight;
                    col2.DisableHTMLRendering = false;
                    col2.AutoSizeMode = BestFitColumnMode.DisplayedDataCells;
                    col2.DataType = typeof(string);
                    col2.AllowReorder = true;
                    this.radGridView2.Columns.Add(col2);

                    GridViewTextBoxColumn col3 = new GridViewTextBoxColumn(ch);
                    col3.ReadOnly = true;
                    col3.Width = 100;
                    col3.AllowSort = false;
                    col3.TextAlignment = ContentAlignment.MiddleRight;
                    col3.DisableHTMLRendering = false;
                    col3.AutoSizeMode = BestFitColumnMode.DisplayedDataCells;
                    col3.DataType = typeof(string);
                    col3.AllowReorder = true;
                    this.radGridView3.Columns.Add(col3);
                }
            }
        }

        /// <summary>
        /// With init true the saved settings are ignored and every enum name is used; this is how
        /// the Restore button works. Otherwise the list saved for Resource is used, or else the
        /// "default" list, or else every name. Each name is then sent to a grid with the same rules
        /// as PopulateParameterColumn.
        /// </summary>
        private void InitializeDefaultList(bool init = false)
        {
            radGridView1.SuspendLayout();
            radGridView1.SuspendUpdate();
            radGridView2.SuspendLayout();
            radGridView2.SuspendUpdate();
            radGridView3.SuspendLayout();
            radGridView3.SuspendUpdate();

            using (radGridView1.DeferRefresh())
            using (radGridView2.DeferRefresh())
            using (radGridView3.DeferRefresh())
            {
                radGridView1.Rows.Clear();
                radGridView2.Rows.Clear();
                radGridView3.Rows.Clear();

                string[] partitioned = null;
                try 
                {
                    if (!init)
                    {
                        StringDictionary sd = Settings.Default.AutoMeasParams;
                        if (sd != null)
                        {
                            if (sd[Resource] != null)
                            {
                                // load the specific resource or the default
                                partitioned = sd[Resource].Split(',');
                            }
                            else if (sd["default"] != null)
                            {
                                partitioned = sd["default"].Split(',');
                            }
                        }
                    }

                    if (partitioned == null)
                    {
                        partitioned = Enum.GetNames(typeof(AutoMeasParameter));
                    }

                    for (int i = 0; i < partitioned.Length; i++)
                    {                        
                        // For example, "Width,MkAvg,PulseCount,RiseTime1,RiseTime4" puts Width in
                        // the first grid, MkAvg in the marker grid, and PulseCount and RiseTime1
                        // in the pulse grid. RiseTime4 is skipped.
                        if (partitioned[i].ToLower().StartsWith("mk"))
                        {
                            radGridView2.Rows.Add(partitioned[i]);
                        }
                        else if ((GetEnumNumberFromName(partitioned[i]) < 0) && partitioned[i] != "PulseCount")
                        {
                            radGridView1.Rows.Add(partitioned[i]);
                        }
                        else
                        {
                            // Only pulses 1 to 3, and PulseCount, are loaded into the pulse grid
                            // here.
                            if (GetEnumNumberFromName(partitioned[i]) <= 3 || partitioned[i] == "PulseCount")
                            {
                                radGridView3.Rows.Add(partitioned[i]);
                            }
                            else
                            {
                                continue;
                            }
                            
                        }
                    }
                }
                catch
                {
                }
            }

            radGridView1.ResumeLayout();
            radGridView1.ResumeUpdate();
            radGridView2.ResumeLayout();
            radGridView2.ResumeUpdate();
            radGridView3.ResumeLayout();
            radGridView3.ResumeUpdate();
        }

        /// <summary>
        /// Builds row lists instead of grid rows. Each row is the parameter name followed by one
        /// empty string per enabled channel, and the grid row and column counts come from those
        /// lists. An empty list makes the index [0] throw, and the catch leaves the counts as they
        /// were.
        /// </summary>
        private void InitializeDefaultListNew()
        {
            m_AmeasData.Clear();
            m_MkMeasData.Clear();

            string[] partitioned = null;
            try
            {
                StringDictionary sd = Settings.Default.AutoMeasParams;
                if (sd != null)
                {
                    if (sd[Resource] != null)
                    {
                        // load the specific resource or the default
                        partitioned = sd[Resource].Split(',');
                    }
                    else if (sd["default"] != null)
                    {
                        partitioned = sd["default"].Split(',');
                    }
                }

                if (partitioned == null)
                {
                    partitioned = Enum.GetNames(typeof(AutoMeasParameter));
                }

                for (int i = 0; i < partitioned.Length; i++)
                {
                    if (partitioned[i].ToLower().StartsWith("mk"))
                    {
                        var list = new List<object>();
                        list.Add(partitioned[i]);
                        // add a field for each channel
                        string[] chNames = Meter.GetChannelNames();
                        foreach (string chName in chNames)
                        {
                            if (Meter.GetChannelOnOff(chName))
                                list.Add("");
                        }
                        m_MkMeasData.Add(list);
                    }
                    else if ((GetEnumNumberFromName(partitioned[i]) < 0) && partitioned[i] != "PulseCount")
                    {
                        var list = new List<object>();
                        list.Add(partitioned[i]);
                        // add a field for each channel
                        string[] chNames = Meter.GetChannelNames();
                        foreach (string chName in chNames)
                        {
                            if (Meter.GetChannelOnOff(chName))
                                list.Add("");
                        }
                        m_AmeasData.Add(list);
                    }
                    else
                    {
                        var list = new List<object>();
                        list.Add(partitioned[i]);
                        // add a field for each channel
                        string[] chNames = Meter.GetChannelNames();
                        foreach (string chName in chNames)
                        {
                            if (Meter.GetChannelOnOff(chName))
                                list.Add("");
                        }
                        m_MPData.Add(list);
                    }
                }

                radGridView1.RowCount = m_AmeasData.Count;
                radGridView1.ColumnCount = m_AmeasData[0].Count;

                radGridView2.RowCount = m_MkMeasData.Count;
                radGridView2.ColumnCount = m_MkMeasData[0].Count;

                radGridView3.RowCount = m_MPData.Count;
                radGridView3.ColumnCount = m_MPData[0].Count;
            }
            catch
            {
            }

        }

        /// <summary>
        /// Fills the three Parameter drop-downs with every enum name, split by the same prefix and
        /// digit rules used for loading rows. All numbered pulse names are offered here, not only
        /// pulses 1 to 3.
        /// </summary>
        private void PopulateParameterColumn()
        {
            List<object> MeasChoices = new List<object>();
            List<object> MkChoices = new List<object>();
            List<object> MPChoices = new List<object>();
            using (radGridView1.DeferRefresh())
            using (radGridView2.DeferRefresh())
            using (radGridView3.DeferRefresh())
            {
                radGridView1.SuspendLayout();
                radGridView1.SuspendUpdate();
                radGridView2.SuspendLayout();
                radGridView2.SuspendUpdate();
                radGridView3.SuspendLayout();
                radGridView3.SuspendUpdate();
                try
                {
                    GridViewComboBoxColumn measCol1 = radGridView1.Columns["Parameter"] as GridViewComboBoxColumn;
                    GridViewComboBoxColumn mkCol1 = radGridView2.Columns["Parameter"] as GridViewComboBoxColumn;
                    GridViewComboBoxColumn PMCol = radGridView3.Columns["Parameter"] as GridViewComboBoxColumn;

                    // below works at DDL change in edit mode.. fires at click
                    measCol1.GetDefaultEditor().ValueChanging -= AutoMeasForm_ValueChanging;
                    mkCol1.GetDefaultEditor().ValueChanging -= AutoMeasForm_ValueChanging;
                    PMCol.GetDefaultEditor().ValueChanging -= AutoMeasForm_ValueChanging;

                    // The drop-down choices come straight from the enum, so adding a member adds a
                    // choice, and its name decides the grid it appears in.
                    var x = Enum.GetNames(typeof(AutoMeasParameter));
                    for (int i = 0; i < x.Length; i++)
                    {
                        if (x[i].ToLower().StartsWith("mk"))
                        {
                            MkChoices.Add(x[i]);
                        }
                        else if ((GetEnumNumberFromName(x[i]) < 0) && x[i] != "PulseCount")
                        {
                            MeasChoices.Add(x[i]);
                        }
                        else
                        {
                            MPChoices.Add(x[i]);
                        }
                    }

                    measCol1.DataSource = MeasChoices.ToArray();
                    mkCol1.DataSource = MkChoices.ToArray();
                    PMCol.DataSource = MPChoices.ToArray();

                    // Paired with the removals above, so running this method again during a
                    // rebuild does not attach a second handler to an editor that already has one.
                    measCol1.GetDefaultEditor().ValueChanging += AutoMeasForm_ValueChanging;
                    mkCol1.GetDefaultEditor().ValueChanging += AutoMeasForm_ValueChanging;
                    PMCol.GetDefaultEditor().ValueChanging += AutoMeasForm_ValueChanging;
                }
                catch
                {

                }


                radGridView1.ResumeLayout();
                radGridView1.ResumeUpdate();
                radGridView2.ResumeLayout();
                radGridView2.ResumeUpdate();
                radGridView3.ResumeLayout();
                radGridView3.ResumeUpdate();
            }
        }

        /// <summary>
        /// Ends editing in all three grids as soon as a drop-down value starts to change. A new
        /// parameter choice therefore takes effect in the next polling pass without the cell having
        /// to lose focus.
        /// </summary>
        void AutoMeasForm_ValueChanging(object sender, ValueChangingEventArgs e)
        {
            radGridView1.EndEdit();
            radGridView2.EndEdit();
            radGridView3.EndEdit();
        }

        /// <summary>
        /// Channel columns named CH1 to CH8 and memory columns MEM1 to MEM8 take their color from
        /// settings. Any other column resets its local fore color, so a cell element reused from a
        /// channel column does not keep that channel's color.
        /// </summary>
        private void radGridView_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            // channels use the channel colors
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

            // memories use the memory colors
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
                e.CellElement.ResetValue(VisualElement.ForeColorProperty, ValueResetFlags.Local);
            }

            // Only channel and memory columns get the html wrapper, the monospaced font and right
            // alignment. Parameter names stay left aligned.
            if (e.CellElement.ColumnInfo.Name.StartsWith("CH") || e.CellElement.ColumnInfo.Name.StartsWith("MEM"))
            {
                // make sure to only adjust font one time
                if (!e.CellElement.Text.Contains("<html>"))
                {
                    // Spaces become &nbsp; so the padding survives HTML rendering. The "<html>"
                    // check stops the text from being wrapped twice when formatting runs again.
                    e.CellElement.Text = "<html>" + e.CellElement.Text.Replace(" ", "&nbsp;") + "</html>";
                }
                // A monospaced font keeps the padded numbers and unit suffixes lined up down each
                // column.
                e.CellElement.Font = new Font("Lucida Console", Font.Size);

                e.CellElement.TextAlignment = ContentAlignment.MiddleRight;
                // flip for readability
                Color rowBackColor = e.CellElement.RowElement.BackColor;
                // Darkens the channel color when the RGB sum of the row background is above 250
                // out of 765. For example, white at 765 is darkened, while a background of
                // (20,20,20) at 60 keeps the original color.
                if (rowBackColor.B + rowBackColor.G + rowBackColor.R > 250)
                {
                    e.CellElement.ForeColor = ControlPaint.Dark(e.CellElement.ForeColor);
                }
            }
            else
            {
                e.CellElement.TextAlignment = ContentAlignment.MiddleLeft;
            }

            // The tooltip is the Description of the row's parameter. Enum.Parse throws on a name
            // that is not in the enum, and the catch then leaves the tooltip unchanged.
            string text = e.Row.Cells[0].Value as string;
            if (text != null)
            {
                try
                {
                    AutoMeasParameter? result = Enum.Parse(typeof(AutoMeasParameter), text) as AutoMeasParameter?;
                    if (result != null)
                    {
                        AutoMeasParameter enumVal = (AutoMeasParameter)result;
                        e.CellElement.ToolTipText = enumVal.GetEnumDescription();
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Picks the cache list that belongs to the grid and returns early when the meter is closed
        /// or the grid has no rows. The hardware reads and cache updates run on the calling polling
        /// thread. Only the copy into cells runs on the UI thread.
        /// </summary>
        private void FillParameters(RadGridView gridView)
        {
            if (Meter != null && Meter.IsClosed)
                return;

            List<List<string>> currMeasurements = m_Measurements;
            if (gridView == radGridView2)
            {
                currMeasurements = m_MkMeasurements;
            }
            if (gridView == radGridView3)
            {
                currMeasurements = m_MultPulseMeasurements;
            }

            if (gridView.TableElement == null)
                return;

            // The row count is read once. Inside the loop, rows that were removed meanwhile are
            // caught by the Rows.Count check.
            int numberofRows = gridView.RowCount;
            if (numberofRows < 1)
                return;

            int index = 0;

            // to limit hardware access we have to be clever. 
            // store channels that need to be updated here, 
            // false means that the stack has been popped
            Dictionary<string, bool> chansToUpdate = new Dictionary<string, bool>();
            // get data from gridview (not rendering thread)
            for (int r = index; r < numberofRows + index; r++)
            {
                if (GetCloseCalled())
                    return;

                if (r >= gridView.Rows.Count)
                    break;

                var rowInfo = gridView.Rows[r];
                // The cache grows so that every grid row has an entry before it is written.
                if (currMeasurements.Count < r + 1)
                {
                    currMeasurements.Add(new List<string>());
                }

                // Counts only enabled channels, so it is the position of the channel's grid column
                // minus one.
                int colIndex = 0;
                string[] channelNames = new string[] { };
                try
                {
                    // The channel list is read again for each row. If it fails, the list is empty,
                    // the row is skipped, and the next cycle fills it.
                    channelNames = Meter.GetChannelNames();
                }
                catch
                {
                    //get channel name errors if OnOffThread is running at the same time.  Just trap them since a retry will fix the results.
                }

                foreach (string channel in channelNames)
                {
                    if (!chansToUpdate.ContainsKey(channel))
                    {
                        chansToUpdate.Add(channel, true);
                    }

                    if (!Meter.GetChannelOnOff(channel))
                        continue;

                    // The parameter is parsed from the row's Parameter cell, ignoring case. An
                    // unknown name throws out of this method and is caught by AutoMeasThread.
                    AutoMeasParameter param = (AutoMeasParameter)Enum.Parse(typeof(AutoMeasParameter), rowInfo.Cells["Parameter"].Value.ToString(), true);
                    string meas = "";
                    try
                    {
                        // the first fetch of a channel also requests waiting for fresh readings
                        meas = GetMeasurement(channel, param, chansToUpdate[channel]);
                        // clear stack
                        chansToUpdate[channel] = false;
                    }
                    catch
                    {
                        //Just trap this error - result will be incorrect until a re-fetch is done
                        break;
                    }

                    // A fetch error breaks out of the channel loop for this row only. Cells after
                    // that point keep their previous values until a later pass.
                    if (GetCloseCalled())
                        return;
                    if (currMeasurements[r].Count < colIndex + 1)
                        currMeasurements[r].Add(meas);
                    else
                        currMeasurements[r][colIndex] = meas;
                    colIndex++;
                }
            }

            if (GetCloseCalled())
                return;

            // BeginInvoke posts the cell update to the UI thread without waiting, so the polling
            // thread never blocks on painting. Layout is suspended and updates are batched so the
            // table redraws once per pass.
            BeginInvoke((Action)(() =>
            {
                gridView.TableElement.SuspendLayout(true);
                gridView.RootElement.SuspendLayout(true);
                gridView.GridViewElement.SuspendLayout(true);
                gridView.TableElement.BeginUpdate();

                try
                {
                    // otherwise the ui will lose the current selection
                    GridViewRowInfo rowInfo = gridView.CurrentRow;
                    using (gridView.DeferRefresh())
                    {
                        for (int r = index; r < numberofRows + index; r++)
                        {
                            if (GetCloseCalled())
                                return;

                            if (gridView.Rows.Count < r + 1)
                                break;

                            // Cell 0 is the Parameter column, so cache entry c goes to cell c+1.
                            // For example, with CH1 and CH3 enabled, entry 0 goes to the CH1 cell
                            // and entry 1 to the CH3 cell.
                            for (int c = 0; c < gridView.ColumnCount - 1; c++)
                            {
                                 if (currMeasurements[r].Count > c)
                                 {
                                    gridView.Rows[r].Cells[c + 1].Value = currMeasurements[r][c];
                                 }

                            }
                        }
                    }
                    // Writing the cell values would otherwise lose the user's current row, so the
                    // row saved before the update is restored.
                    gridView.CurrentRow = rowInfo;
                }
                catch
                {
                }

                // Resumes in roughly the reverse order of suspension. DataChanged then makes the
                // table show the new values.
                gridView.TableElement.ResumeLayout(true, false);
                gridView.GridViewElement.ResumeLayout(true, true);
                gridView.RootElement.ResumeLayout(true, true);
                gridView.TableElement.EndUpdate(false);
                gridView.TableElement.Update(GridUINotifyAction.DataChanged);
            }));
        }


        /// <summary>
        /// Same measuring pass as the grid overload, but the results go into the object lists. Any
        /// list other than m_MkMeasData uses the m_Measurements cache. Slot 0 of each list row
        /// holds the parameter name, and results fill slots 1 onward.
        /// </summary>
        private void FillParameters(List<List<object>> list)
        {
            if (Meter != null && Meter.IsClosed)
                return;

            List<List<string>> currMeasurements = m_Measurements;
            if (list == m_MkMeasData)
            {
                currMeasurements = m_MkMeasurements;
            }

            int numberofRows = list.Count;
            if (numberofRows < 1)
                return;
            
            int index = 0;

            // to limit hardware access we have to be clever. 
            // store channels that need to be updated here, 
            // false means that the stack has been popped
            Dictionary<string, bool> chansToUpdate = new Dictionary<string, bool>();
            for (int r = index; r < numberofRows + index; r++)
            {
                if (GetCloseCalled())
                    return;

                if (r >= numberofRows)
                    break;

                var rowInfo = list[r];
                if (currMeasurements.Count < r + 1)
                {
                    currMeasurements.Add(new List<string>());
                }

                int colIndex = 0;
                string[] channelNames = new string[] { };
                try
                {
                    channelNames = Meter.GetChannelNames();
                }
                catch
                {
                    //get channel name errors if OnOffThread is running at the same time.  Just trap them since a retry will fix the results.
                }
                
                foreach (string channel in channelNames)
                {
                    if (!chansToUpdate.ContainsKey(channel))
                    {
                        chansToUpdate.Add(channel, true);
                    }

                    if (!Meter.GetChannelOnOff(channel))
                        continue;

                    // The first element of each list row is the parameter name, parsed the same
                    // way as the grid's Parameter cell.
                    AutoMeasParameter param = (AutoMeasParameter)Enum.Parse(typeof(AutoMeasParameter), rowInfo[0].ToString(), true);
                    string meas = "";
                    try
                    {
                        // the first fetch of a channel also requests waiting for fresh readings
                        meas = GetMeasurement(channel, param, chansToUpdate[channel]);
                        // clear stack
                        chansToUpdate[channel] = false;
                    }
                    catch
                    {
                        //Just trap this error - result will be incorrect until a re-fetch is done
                        break;
                    }

                    if (GetCloseCalled())
                        return;

                    if (currMeasurements[r].Count < colIndex + 1)
                        currMeasurements[r].Add(meas);
                    else
                        currMeasurements[r][colIndex] = meas;
                    colIndex++;
                }
            }

            if (GetCloseCalled())
                return;

            try
            {
                for (int r = index; r < numberofRows + index; r++)
                {
                    if (GetCloseCalled())
                        return;

                    if (list.Count < r + 1)
                        break;

                    for (int c = 0; c < list[r].Count - 1; c++)
                    {
                        if (currMeasurements[r].Count > c)
                        {
                            // Offset by one, so the parameter name in slot 0 is never overwritten.
                            list[r][c+1] = currMeasurements[r][c];
                        }

                    }
                }
            }
            catch
            {
            }
        }

        // public thread start/stop
        public void Start()
        {
            // Starts the polling thread. A thread can only be started once, so this must be called
            // exactly once per form.
            m_AutoMeasThread.Start();
        }


        /// <summary>
        /// Saves the Parameter names of every row in the first, marker and pulse grids, in that
        /// order, as one comma-separated string under key, which is Resource by default. For
        /// example, Width and Rise, then MkAvg, then PulseCount give "Width,Rise,MkAvg,PulseCount".
        /// The source grid is not stored: InitializeDefaultList sends each name back to a grid by
        /// its name.
        /// </summary>
        void SaveParamSettings(string key = null)
        {
            try
            {
                if (key == null)
                {
                    key = Resource;
                }
                StringDictionary sd = Settings.Default.AutoMeasParams;
                if (sd == null)
                {
                    // The settings dictionary may be null before the first save, so it is created
                    // here.
                    Settings.Default.AutoMeasParams = new StringDictionary();
                    sd = Settings.Default.AutoMeasParams;
                }
                StringBuilder sb = new StringBuilder();

                foreach (GridViewRowInfo row in radGridView1.Rows)
                {                    
                    sb.Append(row.Cells[0].Value.ToString());
                    sb.Append(",");
                }

                foreach (GridViewRowInfo row in radGridView2.Rows)
                {
                    sb.Append(row.Cells[0].Value.ToString());
                    sb.Append(",");
                }

                foreach (GridViewRowInfo row in radGridView3.Rows)
                {
                    sb.Append(row.Cells[0].Value.ToString());
                    sb.Append(",");
                }

                // Drops the trailing comma. If all three grids have no rows, the length is 0,
                // Remove throws, and the catch skips the save.
                sb.Remove(sb.Length - 1, 1);
                sd[key] = sb.ToString();

                Settings.Default.Save();
            }
            catch
            {
            }
        }

        volatile bool m_closeCalled;
        /// <summary>
        /// The close flag is set first, so the polling thread stops at its next check. Then the
        /// static USB handler is removed, the row list is saved and the layout XML is stored,
        /// before waiting up to one second for the thread to exit.
        /// </summary>
        private void AutoMeasForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                m_closeCalled = true;
                ResourcesForm.USBPlugEvent -= ResourcesForm_USBPlugEvent;

                SaveParamSettings();

                // save the layout
                string data = GetLayout();
                Settings.Default.AMeasLayout = data;
                Settings.Default.Save();

                // Gives the polling thread a chance to run and see the close flag before the join
                // below.
                Thread.Yield();
            }
            catch
            {
            }
            try
            {
                if (m_AutoMeasThread.IsAlive)
                {
                    m_AutoMeasThread.Join(1000);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Serializes the layout control's arrangement, such as which groups are expanded and their
        /// sizes, to an XML string kept in Settings.AMeasLayout.
        /// </summary>
        private string GetLayout()
        {
            StringWriter sw = new StringWriter();
            XmlTextWriter xmlWriter = new XmlTextWriter(sw);
            radLayoutControl1.SaveLayout(xmlWriter);

            return sw.ToString();
        }

        private void LoadLayout(string xml)
        {
            // DTD processing is prohibited and no resolver is set, so reading the stored XML does
            // not process DTDs or resolve external entities.
            XmlTextReader xmlReader = new XmlTextReader(new StringReader(xml));
            xmlReader.DtdProcessing = DtdProcessing.Prohibit;
            xmlReader.XmlResolver = null;
            radLayoutControl1.LoadLayout(xmlReader);
        }

        /// <summary>
        /// Clears selection and current row when focus leaves the grid, then redraws its state.
        /// </summary>
        private void radGridView1_Leave(object sender, EventArgs e)
        {
            radGridView1.ClearSelection();
            radGridView1.CurrentRow = null;
            radGridView1.TableElement.Update(GridUINotifyAction.StateChanged);
        }

        private void radGridView2_Leave(object sender, EventArgs e)
        {
            radGridView2.ClearSelection();
            radGridView2.CurrentRow = null;
            radGridView2.TableElement.Update(GridUINotifyAction.StateChanged);
        }
        /// <summary>
        /// Clears selection and current row in all three grids when focus leaves the form.
        /// </summary>
        private void AutoMeasForm_Leave(object sender, EventArgs e)
        {
            radGridView1.ClearSelection();
            radGridView1.CurrentRow = null;
            radGridView1.TableElement.Update(GridUINotifyAction.StateChanged);

            radGridView2.ClearSelection();
            radGridView2.CurrentRow = null;
            radGridView2.TableElement.Update(GridUINotifyAction.StateChanged);

            radGridView3.ClearSelection();
            radGridView3.CurrentRow = null;
            radGridView3.TableElement.Update(GridUINotifyAction.StateChanged);
        }

        private void radGridView1_LostFocus(object sender, EventArgs e)
        {
            radGridView1.CurrentRow = null;
        }

        private void radGridView1_Scroll(object sender, ScrollEventArgs e)
        {
        }

        private void radGridView2_Scroll(object sender, ScrollEventArgs e)
        {
        }

        /// <summary>
        /// Saves the current rows under "default". InitializeDefaultList uses that entry for any
        /// resource that has no list of its own.
        /// </summary>
        private void radButton1_Click(object sender, EventArgs e)
        {
            SaveParamSettings("default");
        }

        private void radGridView1_EditorRequired(object sender, EditorRequiredEventArgs e)
        {
        }
        private void radButton2_Click(object sender, EventArgs e)
        {
            m_Owner.AddAddPulseDefForm();
        }

        private void radButton3_Click(object sender, EventArgs e)
        {
            m_Owner.AddMarkForm();            
        }

        /// <summary>
        /// Print preview of the first grid. The title gets " SN: " plus the serial number for each
        /// enabled channel, so two channels give " SN: A SN: B".
        /// </summary>
        private void radButton4_Click(object sender, EventArgs e)
        {
            try
            {
                RadPrintDocument document = new RadPrintDocument();
                document.AssociatedObject = this.radGridView1;

                string[] chNames = Meter.GetChannelNames();
                string title = "";
                foreach (string name in chNames)
                {
                    if (Meter.GetChannelOnOff(name))
                        title += " SN: " + Meter.GetChannelSerialNumber(name);
                }
                document.DocumentName = "Auto Meas" + title;
                document.MiddleHeader = "Power Meter Automatic Measurements for" + title;
                document.MiddleFooter = DateTime.Now.ToString();
                radGridView1.PrintPreview(document);
            }
            catch (Exception ex)
            {
                AppMessageBox.Instance.Show(this, ex.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        /// <summary>
        /// Print preview of the marker grid, with the same serial-number title as the other print
        /// buttons.
        /// </summary>
        private void radButton5_Click(object sender, EventArgs e)
        {
            try
            {
                RadPrintDocument document = new RadPrintDocument();
                document.AssociatedObject = this.radGridView2;

                string[] chNames = Meter.GetChannelNames();
                string title = "";
                foreach (string name in chNames)
                {
                    if (Meter.GetChannelOnOff(name))
                        title += " SN: " + Meter.GetChannelSerialNumber(name);
                }
                document.DocumentName = "Mark Meas" + title;
                document.MiddleHeader = "Power Meter Marker Measurements for" + title;
                document.MiddleFooter = DateTime.Now.ToString();
                radGridView2.PrintPreview(document);
            }
            catch (Exception ex)
            {
                AppMessageBox.Instance.Show(this, ex.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        /// <summary>
        /// outputs a CSV string from the automeas
        /// </summary>
        /// <returns></returns>
        private string GetCSV()
        {
            // Stacks the rows of all three grids into one table as wide as the first grid. The
            // marker rows start after the first grid's rows, and the pulse rows after both. For
            // example, 10, 4 and 3 rows put the marker rows at 10 to 13 and the pulse rows at 14
            // to 16. Values are trimmed to remove the padding; empty cells stay null.
            AutoMeasCSV csv = new AutoMeasCSV(Resource);
            int totalRows = radGridView1.Rows.Count + radGridView2.Rows.Count + radGridView3.Rows.Count;
            int totalCols = radGridView1.ColumnCount;

            string[,] data = new string[totalRows, totalCols];

            int i = 0;
            for (int r = 0; r < radGridView1.Rows.Count; r++)
            {
                for (int c = 0; c < totalCols; c++)
                {
                    if (radGridView1.Rows[r].Cells[c].Value != null)
                        data[r, c] = radGridView1.Rows[r].Cells[c].Value.ToString().Trim();
                }
                i++;
            }

            int j = i;
            for (int r = 0; r < radGridView2.Rows.Count; r++)
            {
                for (int c = 0; c < totalCols; c++)
                {
                    if (radGridView2.Rows[r].Cells[c].Value != null)
                        data[r+i, c] = radGridView2.Rows[r].Cells[c].Value.ToString().Trim();
                }
                j++;
            }

            for (int r = 0; r < radGridView3.Rows.Count; r++)
            {
                for (int c = 0; c < totalCols; c++)
                {
                    if (radGridView3.Rows[r].Cells[c].Value != null)
                        data[r + j, c] = radGridView3.Rows[r].Cells[c].Value.ToString().Trim();
                }
            }

            csv.RecordData(data);
            return csv.ToString();
        }

        #region Top Pane Event Handlers
        private void radButton6_Click(object sender, EventArgs e)
        {
            try
            {
                // Renders the form and its children into a bitmap the size of the form, then
                // scales it to the page width. When the image is taller than it is wide, it scales
                // to the page height instead. For example, a 400x800 image on a 600x800 page uses
                // 800/800 = 1 and is drawn at 400x800.
                System.Drawing.Bitmap image = new Bitmap(Width, Height);
                this.DrawToBitmapWithChildren(image, DisplayRectangle);

                PdfDocument doc = new PdfDocument();
                PdfPage page = doc.AddPage();
                XGraphics gfx = XGraphics.FromPdfPage(page);
                XFont font = new XFont("Verdana", 20, XFontStyleEx.Bold);
                float numer = image.Width;
                float denom = image.Height;
                int pgWidth = (int)(page.Width.Value);
                float ratio = (float)numer / (float)pgWidth;
                if (numer < denom)
                {
                    int pgHeight = (int)(page.Height.Value);
                    ratio = (float)denom / (float)pgHeight;
                }

                gfx.DrawImage(image, 0, 0, numer / ratio, denom / ratio);

                Guid guid = Guid.NewGuid();
                // A new GUID in the file name gives every export its own temporary file in the
                // user's application data folder, which the PDF viewer form then opens.
                string tempFilePath = Application.UserAppDataPath + "\\ameascapture" + guid + ".pdf";

                doc.Save(tempFilePath);

                PdfForm pdfForm = new PdfForm(tempFilePath);
                pdfForm.Show();
            }
            catch
            {
            }
        }

        private void radLabel2_Click(object sender, EventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// Builds the CSV text first, then asks for a file name. Cancelling the dialog writes
        /// nothing. Any exception shows its message in an error box.
        /// </summary>
        private void radMenuButtonItem2_Click(object sender, EventArgs e)
        {
            try
            {
                string results = GetCSV();
                SaveFileDialog sd = new SaveFileDialog
                {
                    Filter = @"csv file|*.csv",
                    Title = @"Save CSV File"
                };

                if (sd.ShowDialog(this) == DialogResult.OK)
                {
                    File.WriteAllText(sd.FileName, results);
                }
            }
            catch (Exception excpt)
            {
                AppMessageBox.Instance.Show(this, "CSV export failed for the following reason: " + excpt.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        /// <summary>
        /// Builds a one-page document through AddPdfPages, saves it to a new temporary file and
        /// opens it in the PDF viewer form. Failures are reported in a message box.
        /// </summary>
        private void radMenuButtonItem1_Click(object sender, EventArgs e)
        {
            try
            {
                PdfDocument doc = new PdfDocument();
                AddPdfPages(ref doc);

                Guid guid = Guid.NewGuid();
                string tempFilePath = Application.UserAppDataPath + "\\ameascapture" + guid + ".pdf";

                doc.Save(tempFilePath);

                PdfForm pdfForm = new PdfForm(tempFilePath);
                pdfForm.Show();
            }
            catch (Exception excpt)
            {
                AppMessageBox.Instance.Show(this, "PDF export failed for the following reason: " + excpt.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        #endregion // Event Handlers

        /// <summary>
        /// Removes the PropertyChanged handler added when the form was shown, so the meter stops
        /// calling into the closed form.
        /// </summary>
        private void AutoMeasForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Meter.PropertyChanged -= new PropertyChangedEventHandler(Meter_PropertyChanged);
        }

        /// <summary>
        /// Meter events are subscribed here rather than in the constructor, so property and
        /// channel-count changes only reach the form once it is on screen. A stored layout that
        /// fails to load is ignored, and the designer layout stays.
        /// </summary>
        private void AutoMeasForm_Shown(object sender, EventArgs e)
        {
            Meter.PropertyChanged += new PropertyChangedEventHandler(Meter_PropertyChanged);
            Meter.ChannelCountChanging += Meter_ChannelCountChanging;
            Meter.ChannelCountChanged += Meter_ChannelCountChanged;

            // load up the layout
            string layout = Settings.Default.AMeasLayout;
            if (!string.IsNullOrWhiteSpace(layout))
            {
                try
                {
                    LoadLayout(layout);
                }
                catch
                {
                }
            }
        }

        private void radButton6_ToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs e)
        {
            e.ToolTipText = "Restore the factory defaults for automeas and marker measurements.";
        }

        /// <summary>
        /// Rebuilds all three grids from every enum name, ignoring the saved lists. Restored rows
        /// are saved again on close like any other.
        /// </summary>
        private void radButton6_Click_1(object sender, EventArgs e)
        {
            try
            {
                InitializeDefaultList(true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Forces a data-changed redraw of one grid while its layout is suspended.
        /// </summary>
        void NotifyDataChanged(RadGridView gridView)
        {
            gridView.SuspendLayout();
            gridView.TableElement.Update(GridUINotifyAction.DataChanged);
            gridView.ResumeLayout();
        }

        /// <summary>
        /// Adds one blank page to the given document and returns it as a one-element array.
        /// </summary>
        public PdfPage[] GetPdfPages2(ref PdfDocument doc)
        {
            PdfPage p = doc.AddPage();           
            return new PdfPage[] { p };
        }

        /// <summary>
        /// Refreshes the per-pulse arrays for each enabled channel, indexed by its position in
        /// GetChannelNames. The period and interval outputs are received into local arrays and not
        /// kept.
        /// </summary>
        private void GetMultiPulseMeas()
        {
            string[] chNames = Meter.GetChannelNames();
            int numChannels = chNames.Length;
            float[] period = new float[0];
            float[] periodValid = new float[0];
            float[] pri = new float[0];
            float[] priValid = new float[0];
            for (int ch = 0; ch < numChannels; ch++)
            {
                if (!Meter.GetChannelOnOff(chNames[ch]))
                    continue;

                Meter.GetMultiPulseMeasurements(chNames[ch],
                    ref MPWidth[ch], ref MPPeak[ch], ref MPMin[ch], ref MPAvg[ch], ref MPPosition[ch],
                    ref periodValid, ref period, ref MPRiseTime[ch],
                    ref priValid, ref pri, ref MPFallTime[ch]);
            }
            
        }

        /// <summary>
        /// Adds one page to the caller's document, holding a bitmap snapshot of the whole form with
        /// its child controls, scaled to fit as traced below.
        /// </summary>
        public void AddPdfPages(ref PdfDocument doc)
        {
            System.Drawing.Bitmap image = new Bitmap(Width, Height);
            this.DrawToBitmapWithChildren(image, DisplayRectangle);

            PdfPage page = doc.AddPage();

            XGraphics gfx = XGraphics.FromPdfPage(page);
            XFont font = new XFont("Verdana", 20, XFontStyleEx.Bold);
            float numer = image.Width;
            float denom = image.Height;
            int pgWidth = (int)(page.Width.Value);
            // Scales so the whole form fits the page: by the page width, or by the page height
            // where that needs the larger ratio. For example, a 300×600 image on a 600×800 page
            // gives 600/800 = 0.75 by height, so it is drawn at 400×800.
            float ratio = (float)numer / (float)pgWidth;
            if (denom / (int)(page.Height.Value) > ratio)
            {
                int pgHeight = (int)(page.Height.Value);
                ratio = (float)denom / (float)pgHeight;
            }

            gfx.DrawImage(image, 0, 0, numer / ratio, denom / ratio);
        }

        private void radGridView3_Scroll(object sender, ScrollEventArgs e)
        {
            
        }

        /// <summary>
        /// After the wizard returns OK, the pulse grid rows are replaced. PulseCount comes first if
        /// chosen, then for each pulse from 1 to the chosen count the selected measures in a fixed
        /// order. For example, two pulses with rise time and width give PulseCount, RiseTime1,
        /// PulseWidth1, RiseTime2, PulseWidth2. The wait cursor is reset at the end, even after a
        /// cancel or error.
        /// </summary>
        private void radButton7_Click(object sender, EventArgs e)
        {
            try
            {
                MultiPulseWizardForm mpForm = new MultiPulseWizardForm();
                var result = mpForm.ShowDialog();
                this.Cursor = Cursors.WaitCursor;
                if (result == DialogResult.OK)
                {
                    List<string> selection = new List<string>();
                    if (mpForm.PulseCountSelected)
                    {
                        selection.Add("PulseCount");
                    }
                    int pulseCount = mpForm.PulseCount;
                    for (int i = 1; i <= pulseCount; i++)
                    {
                        if (mpForm.RiseTimeSelected)
                            selection.Add("RiseTime" + i);
                        if (mpForm.FallTimeSelected)
                            selection.Add("FallTime" + i);

                        if (mpForm.PulsePositionSelected)
                            selection.Add("PulsePos" + i);
                        if (mpForm.PulseWidthSelected)
                            selection.Add("PulseWidth" + i);

                        if (mpForm.PulseMaxSelected)
                            selection.Add("PulsePeak" + i);
                        if (mpForm.PulseAvgSelected)
                            selection.Add("PulseAvg" + i);
                        if (mpForm.PulseMinSelected)
                            selection.Add("PulseMin" + i);
                    }

                    using (radGridView3.DeferRefresh())
                    {
                        radGridView3.Rows.Clear();
                        foreach (string selected in selection)
                        {
                            radGridView3.Rows.Add(selected);
                        }
                    }
                    radGridView3.CurrentRow = null;
                }
            }
            catch
            {
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Clears the selection and current row of the pulse grid when focus leaves it.
        /// </summary>
        private void radGridView3_Leave(object sender, EventArgs e)
        {
            radGridView3.ClearSelection();
            radGridView3.CurrentRow = null;
            radGridView3.TableElement.Update(GridUINotifyAction.StateChanged);
        }

        /// <summary>
        /// Print preview of the multiple pulse grid, titled with the serial numbers of the enabled
        /// channels.
        /// </summary>
        private void radButton8_Click(object sender, EventArgs e)
        {
            try
            {
                RadPrintDocument document = new RadPrintDocument();
                document.AssociatedObject = this.radGridView3;

                string[] chNames = Meter.GetChannelNames();
                string title = "";
                foreach (string name in chNames)
                {
                    if (Meter.GetChannelOnOff(name))
                        title += " SN: " + Meter.GetChannelSerialNumber(name);
                }
                document.DocumentName = "Multi Pulse Meas" + title;
                document.MiddleHeader = "Power Meter Multi Pulse Measurements for" + title;
                document.MiddleFooter = DateTime.Now.ToString();
                radGridView3.PrintPreview(document);
            }
            catch (Exception ex)
            {
                AppMessageBox.Instance.Show(this, ex.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        /// <summary>
        /// KeyPreview is on, so the form sees ESC before the grids. ESC is consumed and clears the
        /// current row in all three tables.
        /// </summary>
        private void AutoMeasForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\u001b' /* ESC */)
            {
                e.Handled = true;
                radGridView1.CurrentRow = null;
                radGridView2.CurrentRow = null;
                radGridView3.CurrentRow = null;
            }
        }

        private void radGridView1_CellValueNeeded_1(object sender, GridViewCellValueEventArgs e)
        {

        }

        /// <summary>
        /// Moves focus to the grid when it becomes visible, for example when its layout group is
        /// expanded.
        /// </summary>
        private void radGridView1_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                if (radGridView1.Visible)
                {
                    radGridView1.Focus();
                }
            }
            catch
            {
            }
        }

        private void radGridView2_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                if (radGridView2.Visible)
                {
                    radGridView2.Focus();
                }
            }
            catch
            {
            }
        }

        private void radGridView3_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                if (radGridView3.Visible)
                {
                    radGridView3.Focus();
                }
            }
            catch
            {
            }
        }

        #region Designer Code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes designer components, then the base form.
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
        /// Builds three layout groups, each with a button strip above a grid whose first column is
        /// a drop-down named "Parameter". Code elsewhere finds that column by this name. Only the
        /// automatic measurement group starts expanded, and the polling thread fills only grids
        /// that are visible.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition2 = new Telerik.WinControls.UI.TableViewDefinition();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition3 = new Telerik.WinControls.UI.TableViewDefinition();
            this.radGridView1 = new Telerik.WinControls.UI.RadGridView();
            this.radPanel1 = new Telerik.WinControls.UI.RadPanel();
            this.radLayoutControl1 = new Telerik.WinControls.UI.RadLayoutControl();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.radButton2 = new Telerik.WinControls.UI.RadButton();
            this.radButton4 = new Telerik.WinControls.UI.RadButton();
            this.radGridView2 = new Telerik.WinControls.UI.RadGridView();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.radButton3 = new Telerik.WinControls.UI.RadButton();
            this.radButton5 = new Telerik.WinControls.UI.RadButton();
            this.layoutControlGroupItem1 = new Telerik.WinControls.UI.LayoutControlGroupItem();
            this.layoutControlItem4 = new Telerik.WinControls.UI.LayoutControlItem();
            this.layoutControlItem5 = new Telerik.WinControls.UI.LayoutControlItem();
            this.layoutControlGroupItem2 = new Telerik.WinControls.UI.LayoutControlGroupItem();
            this.layoutControlItem1 = new Telerik.WinControls.UI.LayoutControlItem();
            this.layoutControlItem6 = new Telerik.WinControls.UI.LayoutControlItem();
            this.layoutControlSplitterItem2 = new Telerik.WinControls.UI.LayoutControlSplitterItem();
            this.radButton6 = new Telerik.WinControls.UI.RadButton();
            this.radDropDownButton1 = new Telerik.WinControls.UI.RadDropDownButton();
            this.radMenuButtonItem1 = new Telerik.WinControls.UI.RadMenuButtonItem();
            this.radMenuButtonItem2 = new Telerik.WinControls.UI.RadMenuButtonItem();
            this.radButton1 = new Telerik.WinControls.UI.RadButton();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.radButton7 = new Telerik.WinControls.UI.RadButton();
            this.radButton8 = new Telerik.WinControls.UI.RadButton();
            this.radGridView3 = new Telerik.WinControls.UI.RadGridView();
            this.layoutControlSplitterItem3 = new Telerik.WinControls.UI.LayoutControlSplitterItem();
            this.layoutControlGroupItem3 = new Telerik.WinControls.UI.LayoutControlGroupItem();
            this.layoutControlItem3 = new Telerik.WinControls.UI.LayoutControlItem();
            this.layoutControlItem2 = new Telerik.WinControls.UI.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.radGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridView1.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).BeginInit();
            this.radPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLayoutControl1)).BeginInit();
            this.radLayoutControl1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radButton2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridView2.MasterTemplate)).BeginInit();
            this.flowLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radButton3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDropDownButton1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton1)).BeginInit();
            this.flowLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radButton7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridView3.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            //
            // radGridView1
            //
            this.radGridView1.AllowShowFocusCues = true;
            this.radGridView1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this.radGridView1.AutoScroll = true;
            this.radGridView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.radGridView1.CausesValidation = false;
            this.radGridView1.Cursor = System.Windows.Forms.Cursors.Default;
            this.radGridView1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.radGridView1.ForeColor = System.Drawing.Color.Black;
            this.radGridView1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radGridView1.Location = new System.Drawing.Point(7, 60);
            this.radGridView1.MasterTemplate.AddNewRowPosition = Telerik.WinControls.UI.SystemRowPosition.Bottom;
            this.radGridView1.MasterTemplate.AllowColumnReorder = false;
            this.radGridView1.MasterTemplate.AllowRowReorder = true;
            this.radGridView1.MasterTemplate.ClipboardCopyMode = Telerik.WinControls.UI.GridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            GridViewComboBoxColumn gridViewComboBoxColumn1 = new GridViewComboBoxColumn();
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
            this.radGridView1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.radGridView1.Size = new System.Drawing.Size(319, 525);
            this.radGridView1.TabIndex = 0;
            this.radGridView1.UseScrollbarsInHierarchy = true;
            this.radGridView1.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.radGridView_CellFormatting);
            this.radGridView1.EditorRequired += this.radGridView1_EditorRequired;
            this.radGridView1.CellValueNeeded += this.radGridView1_CellValueNeeded_1;
            this.radGridView1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.radGridView1_Scroll);
            this.radGridView1.VisibleChanged += this.radGridView1_VisibleChanged;
            this.radGridView1.Leave += new System.EventHandler(this.radGridView1_Leave);
            //
            // radPanel1
            //
            this.radPanel1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this.radPanel1.AutoScroll = true;
            this.radPanel1.Controls.Add(this.radLayoutControl1);
            this.radPanel1.Controls.Add(this.radButton6);
            this.radPanel1.Controls.Add(this.radDropDownButton1);
            this.radPanel1.Controls.Add(this.radButton1);
            this.radPanel1.Location = new System.Drawing.Point(1, 9);
            this.radPanel1.Name = "radPanel1";
            this.radPanel1.Size = new System.Drawing.Size(333, 702);
            this.radPanel1.TabIndex = 1;
            //
            // radLayoutControl1
            //
            this.radLayoutControl1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this.radLayoutControl1.Controls.Add(this.radGridView1);
            this.radLayoutControl1.Controls.Add(this.flowLayoutPanel1);
            this.radLayoutControl1.Controls.Add(this.radGridView2);
            this.radLayoutControl1.Controls.Add(this.flowLayoutPanel2);
            this.radLayoutControl1.Controls.Add(this.flowLayoutPanel3);
            this.radLayoutControl1.Controls.Add(this.radGridView3);
            this.radLayoutControl1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.layoutControlGroupItem1,
            this.layoutControlGroupItem2,
            this.layoutControlSplitterItem2,
            this.layoutControlSplitterItem3,
            this.layoutControlGroupItem3});
            this.radLayoutControl1.Location = new System.Drawing.Point(0, 0);
            this.radLayoutControl1.Name = "radLayoutControl1";
            this.radLayoutControl1.Size = new System.Drawing.Size(333, 656);
            this.radLayoutControl1.TabIndex = 2;
            //
            // flowLayoutPanel1
            //
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel1.Controls.Add(this.radButton2);
            this.flowLayoutPanel1.Controls.Add(this.radButton4);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(7, 27);
            this.flowLayoutPanel1.MaximumSize = new System.Drawing.Size(0, 33);
            this.flowLayoutPanel1.MinimumSize = new System.Drawing.Size(0, 33);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(319, 33);
            this.flowLayoutPanel1.TabIndex = 6;
            //
            // radButton2
            //
            this.radButton2.Image = global::CommonControls.Properties.Resources.PulseDef;
            this.radButton2.Location = new System.Drawing.Point(3, 3);
            this.radButton2.Name = "radButton2";
            this.radButton2.Size = new System.Drawing.Size(89, 24);
            this.radButton2.TabIndex = 4;
            this.radButton2.Text = "Pulse Def...";
            this.radButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radButton2.Click += new System.EventHandler(this.radButton2_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.radButton2.GetChildAt(0))).Image = global::CommonControls.Properties.Resources.PulseDef;
            ((Telerik.WinControls.UI.RadButtonElement)(this.radButton2.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.radButton2.GetChildAt(0))).Text = "Pulse Def...";
            ((Telerik.WinControls.UI.RadButtonElement)(this.radButton2.GetChildAt(0))).AutoSize = true;
            ((Telerik.WinControls.Layouts.ImageAndTextLayoutPanel)(this.radButton2.GetChildAt(0).GetChildAt(1))).AutoSize = true;
            ((Telerik.WinControls.Primitives.ImagePrimitive)(this.radButton2.GetChildAt(0).GetChildAt(1).GetChildAt(0))).StretchHorizontally = true;
            ((Telerik.WinControls.Primitives.ImagePrimitive)(this.radButton2.GetChildAt(0).GetChildAt(1).GetChildAt(0))).StretchVertically = true;
            ((Telerik.WinControls.Primitives.ImagePrimitive)(this.radButton2.GetChildAt(0).GetChildAt(1).GetChildAt(0))).ImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            ((Telerik.WinControls.Primitives.ImagePrimitive)(this.radButton2.GetChildAt(0).GetChildAt(1).GetChildAt(0))).ImageScaling = Telerik.WinControls.Enumerations.ImageScaling.SizeToFit;
            ((Telerik.WinControls.Primitives.ImagePrimitive)(this.radButton2.GetChildAt(0).GetChildAt(1).GetChildAt(0))).DefaultSize = new System.Drawing.Size(18, 18);
            ((Telerik.WinControls.Primitives.ImagePrimitive)(this.radButton2.GetChildAt(0).GetChildAt(1).GetChildAt(0))).AutoSize = true;
            ((Telerik.WinControls.Primitives.ImagePrimitive)(this.radButton2.GetChildAt(0).GetChildAt(1).GetChildAt(0))).AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.Auto;
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.radButton2.GetChildAt(0).GetChildAt(2))).Visibility = Telerik.WinControls.ElementVisibility.Visible;
            //
            // radButton4
            //
            this.radButton4.Font = new System.Drawing.Font("Segoe UI", 9.75F, ((System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radButton4.Image = global::CommonControls.Properties.Resources.Print;
            this.radButton4.ImageAlignment = ContentAlignment.MiddleCenter;
            this.radButton4.Location = new System.Drawing.Point(98, 3);
            this.radButton4.Name = "radButton4";
            this.radButton4.Size = new System.Drawing.Size(24, 24);
            this.radButton4.TabIndex = 16;
            this.radButton4.Click += new System.EventHandler(this.radButton4_Click);
            //
            // radGridView2
            //
            this.radGridView2.AllowShowFocusCues = true;
            this.radGridView2.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this.radGridView2.AutoScroll = true;
            this.radGridView2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.radGridView2.CausesValidation = false;
            this.radGridView2.Cursor = System.Windows.Forms.Cursors.Default;
            this.radGridView2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.radGridView2.ForeColor = System.Drawing.Color.Black;
            this.radGridView2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radGridView2.Location = new System.Drawing.Point(7, 656);
            this.radGridView2.MasterTemplate.AddNewRowPosition = Telerik.WinControls.UI.SystemRowPosition.Bottom;
            this.radGridView2.MasterTemplate.AllowColumnReorder = false;
            this.radGridView2.MasterTemplate.AllowRowReorder = true;
            this.radGridView2.MasterTemplate.Caption = "Marker Measurements";
            GridViewComboBoxColumn gridViewComboBoxColumn2 = new GridViewComboBoxColumn();
            gridViewComboBoxColumn2.EnableExpressionEditor = false;
            gridViewComboBoxColumn2.HeaderText = "Parameter";
            gridViewComboBoxColumn2.Name = "Parameter";
            gridViewComboBoxColumn2.Width = 80;
            this.radGridView2.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewComboBoxColumn2});
            this.radGridView2.MasterTemplate.EnableGrouping = false;
            this.radGridView2.MasterTemplate.MultiSelect = true;
            this.radGridView2.MasterTemplate.ViewDefinition = tableViewDefinition2;
            this.radGridView2.Name = "radGridView2";
            this.radGridView2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.radGridView2.Size = new System.Drawing.Size(319, 149);
            this.radGridView2.TabIndex = 1;
            this.radGridView2.UseScrollbarsInHierarchy = true;
            this.radGridView2.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.radGridView_CellFormatting);
            this.radGridView2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.radGridView2_Scroll);
            this.radGridView2.VisibleChanged += this.radGridView2_VisibleChanged;
            this.radGridView2.Leave += new System.EventHandler(this.radGridView2_Leave);
            //
            // flowLayoutPanel2
            //
            this.flowLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel2.Controls.Add(this.radButton3);
            this.flowLayoutPanel2.Controls.Add(this.radButton5);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(7, 623);
            this.flowLayoutPanel2.MaximumSize = new System.Drawing.Size(0, 33);
            this.flowLayoutPanel2.MinimumSize = new System.Drawing.Size(0, 33);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(0, 33);
            this.flowLayoutPanel2.TabIndex = 6;
            //
            // radButton3
            //
            this.radButton3.Image = global::CommonControls.Properties.Resources.Markers;
            this.radButton3.Location = new System.Drawing.Point(3, 3);
            this.radButton3.Name = "radButton3";
            this.radButton3.Size = new System.Drawing.Size(100, 24);
            this.radButton3.TabIndex = 5;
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
            // radButton5
            //
            this.radButton5.Font = new System.Drawing.Font("Segoe UI", 9.75F, ((System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radButton5.Image = global::CommonControls.Properties.Resources.Print;
            this.radButton5.ImageAlignment = ContentAlignment.MiddleCenter;
            this.radButton5.Location = new System.Drawing.Point(3, 33);
            this.radButton5.Name = "radButton5";
            this.radButton5.Size = new System.Drawing.Size(24, 24);
            this.radButton5.TabIndex = 17;
            this.radButton5.Click += new System.EventHandler(this.radButton5_Click);
            //
            // layoutControlGroupItem1
            //
            this.layoutControlGroupItem1.Bounds = new System.Drawing.Rectangle(0, 0, 333, 592);
            this.layoutControlGroupItem1.Font = new System.Drawing.Font("Segoe UI", 9.75F, ((System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.layoutControlGroupItem1.IsExpanded = true;
            this.layoutControlGroupItem1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.layoutControlItem4,
            this.layoutControlItem5});
            this.layoutControlGroupItem1.Name = "layoutControlGroupItem1";
            this.layoutControlGroupItem1.Text = "Automatic Measurements";
            //
            // layoutControlItem4
            //
            this.layoutControlItem4.AssociatedControl = this.radGridView1;
            this.layoutControlItem4.Bounds = new System.Drawing.Rectangle(0, 33, 325, 531);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Text = "layoutControlItem4";
            //
            // layoutControlItem5
            //
            this.layoutControlItem5.AssociatedControl = this.flowLayoutPanel1;
            this.layoutControlItem5.Bounds = new System.Drawing.Rectangle(0, 0, 325, 33);
            this.layoutControlItem5.MaxSize = new System.Drawing.Size(0, 33);
            this.layoutControlItem5.MinSize = new System.Drawing.Size(46, 33);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Text = "layoutControlItem5";
            //
            // layoutControlGroupItem2
            //
            this.layoutControlGroupItem2.Bounds = new System.Drawing.Rectangle(0, 596, 333, 28);
            this.layoutControlGroupItem2.Font = new System.Drawing.Font("Segoe UI", 9.75F, ((System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.layoutControlGroupItem2.IsExpanded = false;
            this.layoutControlGroupItem2.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.layoutControlItem1,
            this.layoutControlItem6});
            this.layoutControlGroupItem2.Name = "layoutControlGroupItem2";
            this.layoutControlGroupItem2.Text = "Marker Measurements";
            //
            // layoutControlItem1
            //
            this.layoutControlItem1.AssociatedControl = this.radGridView2;
            this.layoutControlItem1.Bounds = new System.Drawing.Rectangle(0, 33, 333, 26);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Text = "layoutControlItem1";
            //
            // layoutControlItem6
            //
            this.layoutControlItem6.AssociatedControl = this.flowLayoutPanel2;
            this.layoutControlItem6.Bounds = new System.Drawing.Rectangle(0, 0, 333, 33);
            this.layoutControlItem6.MaxSize = new System.Drawing.Size(0, 33);
            this.layoutControlItem6.MinSize = new System.Drawing.Size(46, 33);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Text = "layoutControlItem6";
            //
            // layoutControlSplitterItem2
            //
            this.layoutControlSplitterItem2.Bounds = new System.Drawing.Rectangle(0, 592, 333, 4);
            this.layoutControlSplitterItem2.Name = "layoutControlSplitterItem2";
            //
            // radButton6
            //
            this.radButton6.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.radButton6.Location = new System.Drawing.Point(186, 667);
            this.radButton6.Name = "radButton6";
            this.radButton6.Size = new System.Drawing.Size(60, 24);
            this.radButton6.TabIndex = 39;
            this.radButton6.Text = "Restore";
            this.radButton6.ToolTipTextNeeded += new Telerik.WinControls.ToolTipTextNeededEventHandler(this.radButton6_ToolTipTextNeeded);
            this.radButton6.Click += new System.EventHandler(this.radButton6_Click_1);
            //
            // radDropDownButton1
            //
            this.radDropDownButton1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.radDropDownButton1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuButtonItem1,
            this.radMenuButtonItem2});
            this.radDropDownButton1.Location = new System.Drawing.Point(3, 667);
            this.radDropDownButton1.Name = "radDropDownButton1";
            this.radDropDownButton1.Size = new System.Drawing.Size(79, 24);
            this.radDropDownButton1.TabIndex = 38;
            this.radDropDownButton1.Text = "Export";
            //
            // radMenuButtonItem1
            //
            this.radMenuButtonItem1.ButtonElement.ToolTipText = "Export PDF image of this form.";
            this.radMenuButtonItem1.Image = global::CommonControls.Properties.Resources.ExportToPic;
            this.radMenuButtonItem1.Name = "radMenuButtonItem1";
            this.radMenuButtonItem1.Text = "PDF...";
            this.radMenuButtonItem1.ToolTipText = "Export PDF image of this form.";
            this.radMenuButtonItem1.Click += new System.EventHandler(this.radMenuButtonItem1_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.radMenuButtonItem1.GetChildAt(2))).ToolTipText = "Export PDF image of this form.";
            //
            // radMenuButtonItem2
            //
            this.radMenuButtonItem2.ButtonElement.ToolTipText = "Export to CSV file.";
            this.radMenuButtonItem2.Image = global::CommonControls.Properties.Resources.System_Save_icon;
            this.radMenuButtonItem2.Name = "radMenuButtonItem2";
            this.radMenuButtonItem2.Text = "CSV...";
            this.radMenuButtonItem2.ToolTipText = "Export to CSV file.";
            this.radMenuButtonItem2.Click += new System.EventHandler(this.radMenuButtonItem2_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.radMenuButtonItem2.GetChildAt(2))).ToolTipText = "Export to CSV file.";
            //
            // radButton1
            //
            this.radButton1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.radButton1.Location = new System.Drawing.Point(88, 667);
            this.radButton1.Name = "radButton1";
            this.radButton1.Size = new System.Drawing.Size(92, 24);
            this.radButton1.TabIndex = 2;
            this.radButton1.Text = "Save As Default";
            this.radButton1.Click += new System.EventHandler(this.radButton1_Click);
            //
            // flowLayoutPanel3
            //
            this.flowLayoutPanel3.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel3.Controls.Add(this.radButton7);
            this.flowLayoutPanel3.Controls.Add(this.radButton8);
            this.flowLayoutPanel3.Location = new System.Drawing.Point(7, 655);
            this.flowLayoutPanel3.MaximumSize = new System.Drawing.Size(0, 33);
            this.flowLayoutPanel3.MinimumSize = new System.Drawing.Size(0, 33);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(0, 33);
            this.flowLayoutPanel3.TabIndex = 7;
            //
            // radButton7
            //
            this.radButton7.Image = global::CommonControls.Properties.Resources.Gear;
            this.radButton7.Location = new System.Drawing.Point(3, 3);
            this.radButton7.Name = "radButton7";
            this.radButton7.Size = new System.Drawing.Size(71, 24);
            this.radButton7.TabIndex = 5;
            this.radButton7.Text = "Config...";
            this.radButton7.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radButton7.Click += new System.EventHandler(this.radButton7_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.radButton7.GetChildAt(0))).Image = global::CommonControls.Properties.Resources.Gear;
            ((Telerik.WinControls.UI.RadButtonElement)(this.radButton7.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.radButton7.GetChildAt(0))).Text = "Config...";
            ((Telerik.WinControls.UI.RadButtonElement)(this.radButton7.GetChildAt(0))).AutoSize = true;
            ((Telerik.WinControls.Layouts.ImageAndTextLayoutPanel)(this.radButton7.GetChildAt(0).GetChildAt(1))).AutoSize = true;
            ((Telerik.WinControls.Primitives.ImagePrimitive)(this.radButton7.GetChildAt(0).GetChildAt(1).GetChildAt(0))).ImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            ((Telerik.WinControls.Primitives.ImagePrimitive)(this.radButton7.GetChildAt(0).GetChildAt(1).GetChildAt(0))).ImageScaling = Telerik.WinControls.Enumerations.ImageScaling.SizeToFit;
            ((Telerik.WinControls.Primitives.ImagePrimitive)(this.radButton7.GetChildAt(0).GetChildAt(1).GetChildAt(0))).AutoSize = true;
            ((Telerik.WinControls.Primitives.ImagePrimitive)(this.radButton7.GetChildAt(0).GetChildAt(1).GetChildAt(0))).AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.FitToAvailableSize;
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.radButton7.GetChildAt(0).GetChildAt(2))).Visibility = Telerik.WinControls.ElementVisibility.Visible;
            //
            // radButton8
            //
            this.radButton8.Font = new System.Drawing.Font("Segoe UI", 9.75F, ((System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radButton8.Image = global::CommonControls.Properties.Resources.Print;
            this.radButton8.ImageAlignment = ContentAlignment.MiddleCenter;
            this.radButton8.Location = new System.Drawing.Point(3, 33);
            this.radButton8.Name = "radButton8";
            this.radButton8.Size = new System.Drawing.Size(24, 24);
            this.radButton8.TabIndex = 18;
            this.radButton8.Click += new System.EventHandler(this.radButton8_Click);
            //
            // radGridView3
            //
            this.radGridView3.AllowShowFocusCues = true;
            this.radGridView3.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this.radGridView3.AutoScroll = true;
            this.radGridView3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.radGridView3.CausesValidation = false;
            this.radGridView3.Cursor = System.Windows.Forms.Cursors.Default;
            this.radGridView3.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.radGridView3.ForeColor = System.Drawing.Color.Black;
            this.radGridView3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radGridView3.Location = new System.Drawing.Point(7, 688);
            this.radGridView3.MasterTemplate.AddNewRowPosition = Telerik.WinControls.UI.SystemRowPosition.Bottom;
            this.radGridView3.MasterTemplate.AllowColumnReorder = false;
            this.radGridView3.MasterTemplate.AllowRowReorder = true;
            this.radGridView3.MasterTemplate.Caption = "Marker Measurements";
            GridViewComboBoxColumn gridViewComboBoxColumn3 = new GridViewComboBoxColumn();
            gridViewComboBoxColumn3.EnableExpressionEditor = false;
            gridViewComboBoxColumn3.HeaderText = "Parameter";
            gridViewComboBoxColumn3.Name = "Parameter";
            gridViewComboBoxColumn3.Width = 100;
            this.radGridView3.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewComboBoxColumn3});
            this.radGridView3.MasterTemplate.EnableGrouping = false;
            this.radGridView3.MasterTemplate.MultiSelect = true;
            this.radGridView3.MasterTemplate.ViewDefinition = tableViewDefinition3;
            this.radGridView3.Name = "radGridView3";
            this.radGridView3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.radGridView3.Size = new System.Drawing.Size(319, 336);
            this.radGridView3.TabIndex = 2;
            this.radGridView3.UseScrollbarsInHierarchy = true;
            this.radGridView3.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.radGridView_CellFormatting);
            this.radGridView3.Scroll += new System.Windows.Forms.ScrollEventHandler(this.radGridView3_Scroll);
            this.radGridView3.VisibleChanged += this.radGridView3_VisibleChanged;
            this.radGridView3.Leave += new System.EventHandler(this.radGridView3_Leave);
            //
            // layoutControlSplitterItem3
            //
            this.layoutControlSplitterItem3.Bounds = new System.Drawing.Rectangle(0, 624, 333, 4);
            this.layoutControlSplitterItem3.Name = "layoutControlSplitterItem3";
            //
            // layoutControlGroupItem3
            //
            this.layoutControlGroupItem3.Bounds = new System.Drawing.Rectangle(0, 628, 333, 28);
            this.layoutControlGroupItem3.Font = new System.Drawing.Font("Segoe UI", 9.75F, ((System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.layoutControlGroupItem3.IsExpanded = false;
            this.layoutControlGroupItem3.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.layoutControlItem3,
            this.layoutControlItem2});
            this.layoutControlGroupItem3.Name = "layoutControlGroupItem3";
            this.layoutControlGroupItem3.Text = "Multiple Pulse Analysis";
            //
            // layoutControlItem3
            //
            this.layoutControlItem3.AssociatedControl = this.flowLayoutPanel3;
            this.layoutControlItem3.Bounds = new System.Drawing.Rectangle(0, 0, 333, 33);
            this.layoutControlItem3.MaxSize = new System.Drawing.Size(0, 33);
            this.layoutControlItem3.MinSize = new System.Drawing.Size(46, 33);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Text = "layoutControlItem3";
            //
            // layoutControlItem2
            //
            this.layoutControlItem2.AssociatedControl = this.radGridView3;
            this.layoutControlItem2.Bounds = new System.Drawing.Rectangle(0, 33, 333, 26);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Text = "layoutControlItem2";
            //
            // AutoMeasForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(336, 723);
            this.Controls.Add(this.radPanel1);
            this.KeyPreview = true;
            this.Name = "AutoMeasForm";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Automatic Measurements";
            this.ThemeName = "ControlDefault";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AutoMeasForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AutoMeasForm_FormClosed);
            this.Shown += new System.EventHandler(this.AutoMeasForm_Shown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AutoMeasForm_KeyPress);
            this.Leave += new System.EventHandler(this.AutoMeasForm_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.radGridView1.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).EndInit();
            this.radPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radLayoutControl1)).EndInit();
            this.radLayoutControl1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radButton2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridView2.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridView2)).EndInit();
            this.flowLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radButton3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDropDownButton1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton1)).EndInit();
            this.flowLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radButton7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridView3.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }


        /// <summary>
        /// radGridView1 shows the automatic pulse measurements, radGridView2 the marker
        /// measurements and radGridView3 the multiple pulse analysis. Each grid has its own cache
        /// list and its own print button.
        /// </summary>
        private Telerik.WinControls.UI.RadGridView radGridView1;
        private Telerik.WinControls.UI.RadPanel radPanel1;
        private Telerik.WinControls.UI.RadGridView radGridView2;
        private Telerik.WinControls.UI.RadButton radButton1;
        private RadButton radButton2;
        private RadButton radButton3;
        private FlowLayoutPanel flowLayoutPanel1;
        private FlowLayoutPanel flowLayoutPanel2;
        private RadButton radButton4;
        private RadButton radButton5;
        private RadDropDownButton radDropDownButton1;
        private RadMenuButtonItem radMenuButtonItem1;
        private RadMenuButtonItem radMenuButtonItem2;
        private RadButton radButton6;
        private RadLayoutControl radLayoutControl1;
        private LayoutControlGroupItem layoutControlGroupItem1;
        private LayoutControlGroupItem layoutControlGroupItem2;
        private LayoutControlSplitterItem layoutControlSplitterItem2;
        private LayoutControlItem layoutControlItem4;
        private LayoutControlItem layoutControlItem5;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem layoutControlItem6;
        private FlowLayoutPanel flowLayoutPanel3;
        private RadButton radButton7;
        private RadGridView radGridView3;
        private LayoutControlSplitterItem layoutControlSplitterItem3;
        private LayoutControlGroupItem layoutControlGroupItem3;
        private LayoutControlItem layoutControlItem3;
        private LayoutControlItem layoutControlItem2;
        private RadButton radButton8;
        #endregion
    }
}
