/*
 * Combines one or more simulated sensors, opened from a semicolon-separated resource string, into
 * a single meter whose channels are addressed by name (CH1, CH2, ... for sensors, then memory
 * channels that hold a copied trace). Setters change the channel or meter settings under m_lock,
 * then Apply pushes them to the sensors and marks that a new sweep is needed. Fetches go through
 * TraceOf, which decides whether to call Sweep. Sweep picks the trigger source, sweeps every
 * sensor at one shared trigger time and records the status bits. Measurements turn the watt traces
 * into channel units with a condition code through Out, Power and Ratio. PropertyChanged is raised
 * after each change, outside the lock, and memory channels can be saved to and loaded from XML.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using PowerSensors;

namespace PowerMeterManagement
{
    /// <summary>
    /// One meter made of N sensors: the resource string "R1;R2;..." gives channels CH1, CH2, ...;
    /// the memory channel slots MEM1 and MEM2 are listed too, off until a trace is stored. Meter-wide
    /// settings (timebase, delay, trigger, markers) are kept the same on every sensor. Per-channel calls go to
    /// the channel's sensor; a memory channel answers the same queries from its stored trace.
    /// There is one shared meter per resource string (GetByResourceName, case ignored).
    /// </summary>
    public class VirtualPowerMeter : INotifyPropertyChanged
    {
        /// <summary>Bits of the status word of GetAcqStatusArray.</summary>
        [Flags]
        public enum StatBits
        {
            /// <summary>
            /// Each value is a single bit, so Sweep can OR several together. Running is set by
            /// every completed Sweep, and WaitingForTrigger is set only when a normal-mode trigger
            /// did not come.
            /// </summary>
            None = 0,
            Running = 1,
            Acquiring = 2,
            WaitingForTrigger = 4,
            Triggered = 8,
            AutoTriggered = 16,
            FreeRun = 32,
            ForceTriggered = 64
        }

        /// <summary>Which CCDF cursor is the input: the power (dBr) or the percentage.</summary>
        public enum CursorType
        {
            /// <summary>
            /// Probability has the same value as Percentage, so the two compare equal and a switch
            /// cannot list both as separate cases.
            /// </summary>
            Power = 0,
            Percentage = 1,
            Probability = Percentage
        }

        /// <summary>Statistics of one channel: powers in channel units, the ratio in dB (percent for linear units).</summary>
        public class StatMeasurementArray
        {
            /// <summary>
            /// CursorPwr is the dBr level from PowerAtFraction at the cursor percentage and is not
            /// converted to channel units. Every measured value is followed by its own condition
            /// code.
            /// </summary>
            public double CursorPwr;
            public PwrSnsrCondCodeEnum CursorPwrCond;
            public double CursorPct;
            public PwrSnsrCondCodeEnum CursorPctCond;
            public double Pavg;
            public PwrSnsrCondCodeEnum PavgCond;
            public double Ppeak;
            public PwrSnsrCondCodeEnum PpeakCond;
            public double Pmin;
            public PwrSnsrCondCodeEnum PminCond;
            public double PkToAvgRatio;
            public PwrSnsrCondCodeEnum PkToAvgRatioCond;
            /// <summary>
            /// SampleCount and SecondsRun are copied straight from the statistics and carry no
            /// condition code.
            /// </summary>
            public double SampleCount;
            public double SecondsRun;
        }

        /// <summary>
        /// IsMemory depends only on Sensor being null. A measurement channel reads its identity
        /// from the sensor. A memory channel answers from Stored and from the
        /// Model/Serial/Firmware/Fpga strings copied when it was stored or loaded.
        /// </summary>
        class Channel
        {
            /// <summary>
            /// The same ChannelSettings object is put into PowerMeterSettings.Channels by Reset and
            /// GetSettings, so a change made through either one is seen by the other.
            /// </summary>
            public ChannelSettings S;
            public string Resource;
            public SimulatedSensor Sensor;
            // memory channels only
            public SensorTrace Stored;
            /// <summary>
            /// The timebase in force when the trace was stored. GetChannelTimebase reports it
            /// instead of the live meter timebase.
            /// </summary>
            public float MemTimebase;
            public string Model, Serial, Firmware, Fpga;

            public bool IsMemory
            {
                get { return Sensor == null; }
            }
        }

        /// <summary>
        /// Number of samples that StatStep adds to a capturing sensor's statistics on each stepping
        /// fetch (FetchStatisticalMeasurementArray, FetchCCDFTrace).
        /// </summary>
        const int StatBlock = 50000;
        /// <summary>
        /// Lower clamp of the Timebase setter; MaxTimebase (10) is the upper one.
        /// </summary>
        const float MinTimebase = 5e-9f;
        /// <summary>
        /// Registry of shared meters for GetByResourceName. The list object itself is the lock that
        /// guards it.
        /// </summary>
        static readonly List<VirtualPowerMeter> s_meters = new List<VirtualPowerMeter>();

        /// <summary>
        /// Guards m_channels, m_settings and the sweep state. Public setters release it before
        /// raising PropertyChanged.
        /// </summary>
        readonly object m_lock = new object();
        /// <summary>
        /// Measurement channels come first, in resource order, followed by the memory channels.
        /// PutMemoryChannel appends new ones or replaces a memory slot in place.
        /// </summary>
        readonly List<Channel> m_channels = new List<Channel>();
        /// <summary>
        /// Meter-wide settings. Its Channels list is rebuilt only by Reset and GetSettings, and
        /// LoadSettings replaces the whole object.
        /// </summary>
        PowerMeterSettings m_settings = new PowerMeterSettings();
        /// <summary>
        /// A clone of the last argument to LoadSettings. RestoreExtendedSettings takes the display
        /// extras and marker positions from it.
        /// </summary>
        PowerMeterSettings m_loaded;
        /// <summary>
        /// Set by Reset while SupsendSettings is on. ReloadCurrentSettings uses it once and then
        /// clears it.
        /// </summary>
        PowerMeterSettings m_reload;
        /// <summary>
        /// Starts at MinValue so the first continuous check in TraceOf sees a gap far above 20 ms.
        /// </summary>
        DateTime m_lastSweep = DateTime.MinValue;
        /// <summary>
        /// Set whenever a setting change makes the current trace stale. Only a completed Sweep
        /// clears it, and TraceOf sweeps while it is set.
        /// </summary>
        bool m_sweepNeeded = true;
        /// <summary>
        /// Status bits of the last Sweep. A normal-mode sweep that found no trigger stores Running
        /// | WaitingForTrigger.
        /// </summary>
        StatBits m_status;
        bool m_initiateContinuous;
        /// <summary>
        /// Kept until ErrorQuery reads and clears them. A later SetError overwrites an earlier one,
        /// so only the last error survives.
        /// </summary>
        int m_errorCode;
        string m_errorMessage;

        /// <summary>
        /// When TraceLog is on and TraceLogPath is not empty, every Raise appends one timestamped
        /// line to that file.
        /// </summary>
        public static bool TraceLog { get; set; }
        public static string TraceLogPath { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised only by PutMemoryChannel, around appending a new memory channel, with the old
        /// count and the count plus one.
        /// </summary>
        public event EventHandler<ChangeChannelCountEventArgs> ChannelCountChanging;
        public event EventHandler<ChangeChannelCountEventArgs> ChannelCountChanged;

        /// <summary>Opens the sensors of a resource string ("R1;R2;...") as one meter, not shared.</summary>
        public VirtualPowerMeter(string resource)
        {
            // Blank entries and surrounding spaces are dropped, so " a ; ;b" gives ["a","b"]. A
            // null resource counts as empty and reaches the exception below.
            string[] parts = (resource ?? "").Split(';').Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
            if (parts.Length == 0)
            {
                throw new ArgumentException("No resource given.");
            }
            for (int i = 0; i < parts.Length; i++)
            {
                // An exception from Open for any part propagates out of the constructor, so no
                // meter is made.
                SimulatedSensor sensor = SensorDriver.Open(parts[i]);
                // Channel names follow position in the resource string. InternalSkew starts from
                // the value the sensor saved.
                var s = new ChannelSettings { Name = "CH" + (i + 1), InternalSkew = (float)sensor.SavedInternalSkew };
                m_channels.Add(new Channel { S = s, Resource = parts[i], Sensor = sensor });
            }
            // Memory slots have no Sensor and no Stored trace, so GetChannelOnOff reports them off
            // even after SetChannelOnOff turns them on.
            m_channels.Add(new Channel { S = new ChannelSettings { Name = "MEM1", On = false } });
            m_channels.Add(new Channel { S = new ChannelSettings { Name = "MEM2", On = false } });
            // The name is stored normalised: " a ; b" becomes "a;b", and this is what
            // GetByResourceName compares against.
            m_settings.ResourceName = string.Join(";", parts);
            Timeout = 5000;
            // The property setter goes through SetMeter, which already applies to every sensor and
            // raises an event before any handler can be attached. ApplyAll then pushes all
            // settings and marks a sweep as needed.
            InitiateContinuous = true;
            ApplyAll();
        }

        #region registry and life

        public static string[] FindResources()
        {
            return SensorDriver.FindResources();
        }

        /// <summary>
        /// Matching is case-insensitive against the normalised name. "A;B" finds a meter opened as
        /// "a;b", but "a; b" does not match and opens another meter.
        /// </summary>
        public static VirtualPowerMeter GetByResourceName(string resource)
        {
            lock (s_meters)
            {
                var meter = s_meters.FirstOrDefault(m => string.Equals(m.ResourceName, resource, StringComparison.OrdinalIgnoreCase));
                if (meter == null)
                {
                    // Construction happens inside the registry lock, so two callers with the same
                    // name get one meter. The "Open" event fires while that lock is still held.
                    meter = new VirtualPowerMeter(resource);
                    s_meters.Add(meter);
                    meter.Raise("Open");
                }
                return meter;
            }
        }

        public static VirtualPowerMeter[] GetActiveMeters()
        {
            lock (s_meters)
            {
                // Returns a copy, so callers can enumerate it while meters are added or closed.
                return s_meters.ToArray();
            }
        }

        public string ResourceName
        {
            get { return m_settings.ResourceName; }
        }

        public bool IsClosed { get; private set; }

        /// <summary>Set by a "Closing" listener to keep the meter open (unless the close is forced).</summary>
        public bool CancelClose { get; set; }

        /// <summary>While set, Reset keeps the settings it replaces for ReloadCurrentSettings.</summary>
        public bool SupsendSettings { get; set; }

        public int Timeout { get; set; }

        /// <summary>
        /// Handlers of the "Closing" event may set CancelClose. It is reset first so a value left
        /// over from an earlier call cannot cancel this one. With force set, the flag is ignored. A
        /// closed meter leaves the registry, so the next GetByResourceName for its name constructs
        /// a new meter.
        /// </summary>
        public void Close(bool force)
        {
            CancelClose = false;
            Raise("Closing");
            if (!force && CancelClose)
            {
                CancelClose = false;
                return;
            }
            IsClosed = true;
            lock (s_meters)
            {
                s_meters.Remove(this);
            }
        }

        /// <summary>
        /// Reopens every measurement sensor from its stored resource. ApplyAll then writes the
        /// current settings to the new sensor objects and flags a sweep. The meter is not put back
        /// into the registry.
        /// </summary>
        public void Reconnect()
        {
            lock (m_lock)
            {
                foreach (Channel c in m_channels.Where(c => !c.IsMemory))
                {
                    c.Sensor = SensorDriver.Open(c.Resource);
                }
                IsClosed = false;
                ApplyAll();
            }
            Raise("Open");
        }

        /// <summary>
        /// Replaces every channel's settings with defaults, keeping only the name and, for memory
        /// channels, the units. Stored traces stay, then every sensor is reset and all settings are
        /// reapplied.
        /// </summary>
        public void Reset()
        {
            lock (m_lock)
            {
                if (SupsendSettings)
                {
                    // Cloned before anything is replaced, so ReloadCurrentSettings can bring back
                    // the exact pre-reset state.
                    m_reload = m_settings.Clone();
                }
                // The fresh Channels list holds the same objects that the channels now use as S,
                // keeping the two in step.
                var fresh = new PowerMeterSettings { ResourceName = ResourceName };
                foreach (Channel c in m_channels)
                {
                    var s = new ChannelSettings { Name = c.S.Name };
                    if (c.IsMemory)
                    {
                        // Only memory channels keep their units through a reset.
                        s.Units = c.S.Units;
                    }
                    c.S = s;
                    fresh.Channels.Add(s);
                }
                m_settings = fresh;
                // Set directly rather than through InitiateContinuous, so no separate event is
                // raised. ApplyAll below writes it to the sensors as Running.
                m_initiateContinuous = true;
                foreach (Channel c in m_channels.Where(c => !c.IsMemory))
                {
                    // The sensor is reset before its skew is read back, so the channel takes the
                    // value the sensor holds after the reset.
                    c.Sensor.Reset();
                    // the saved user calibration survives the reset
                    c.S.InternalSkew = (float)c.Sensor.InternalSkew;
                }
                ApplyAll();
            }
            Raise("Reset");
        }

        /// <summary>Puts another sensor in place of channel CHn (n from 1).</summary>
        public void ReplaceChannel(string resource, int channel)
        {
            lock (m_lock)
            {
                Channel c = FindChannel("CH" + channel);
                // The new sensor is opened before anything is changed, so a failing Open leaves
                // the channel as it was.
                c.Sensor = SensorDriver.Open(resource);
                c.Resource = resource.Trim();
                // The meter name is rebuilt from the measurement channels in order. For "a;b" with
                // CH2 replaced by "c", it becomes "a;c", which is the name that registry lookups
                // now match.
                m_settings.ResourceName = string.Join(";", m_channels.Where(x => !x.IsMemory).Select(x => x.Resource));
                // The channel keeps its settings, including InternalSkew, and ApplyAll writes them
                // to the new sensor.
                ApplyAll();
            }
            Raise("ReplaceChannel");
            // The views stop measuring on ReplaceChannel and resume, under the new name, on Open.
            Raise("Open");
        }

        /// <summary>
        /// Read-once error report: returns the last code and message, or the unchanged code with
        /// "No error" when no message is held, then clears both.
        /// </summary>
        public void ErrorQuery(ref int code, ref string message)
        {
            code = m_errorCode;
            message = m_errorMessage ?? "No error";
            m_errorCode = 0;
            m_errorMessage = null;
        }

        #endregion

        #region channels

        /// <summary>
        /// Case-insensitive and the first match wins. An unknown name throws ArgumentException
        /// instead of returning null.
        /// </summary>
        Channel FindChannel(string name)
        {
            Channel c = m_channels.FirstOrDefault(x => string.Equals(x.S.Name, name, StringComparison.OrdinalIgnoreCase));
            if (c == null)
            {
                throw new ArgumentException("Unknown channel: " + name);
            }
            return c;
        }

        /// <summary>
        /// Calls that need real hardware (zeroing, calibration, simulation) go through here and
        /// throw InvalidOperationException for memory channels.
        /// </summary>
        SimulatedSensor SensorOf(string name)
        {
            Channel c = FindChannel(name);
            if (c.IsMemory)
            {
                throw new InvalidOperationException(name + " is a memory channel.");
            }
            return c.Sensor;
        }

        public string[] GetChannelNames()
        {
            lock (m_lock)
            {
                // Measurement channels keep their resource order; memory channels follow, sorted
                // by name. For example: CH1, CH2, MEM1, MEM2.
                return m_channels.Where(c => !c.IsMemory).Concat(m_channels.Where(c => c.IsMemory).OrderBy(c => c.S.Name)).Select(c => c.S.Name).ToArray();
            }
        }

        public string[] GetMeasChannelNames()
        {
            lock (m_lock)
            {
                return m_channels.Where(c => !c.IsMemory).Select(c => c.S.Name).ToArray();
            }
        }

        public int ChannelCount
        {
            // Counts memory slots whether used or not, so a two-sensor meter reports 4 from the
            // start.
            get { return GetChannelNames().Length; }
        }

        public int GetChannelIndex(string name)
        {
            // The index is a position in GetChannelNames order, or -1 for an unknown name.
            return Array.FindIndex(GetChannelNames(), n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>An unused memory channel slot is off.</summary>
        public bool GetChannelOnOff(string ch)
        {
            Channel c = FindChannel(ch);
            // A memory channel counts as on only when its flag is set and it holds a trace. A
            // measurement channel reports its flag alone.
            return c.S.On && (!c.IsMemory || c.Stored != null);
        }

        public void SetChannelOnOff(string ch, bool on)
        {
            // Only the flag changes: nothing is written to the sensor and no sweep is requested.
            FindChannel(ch).S.On = on;
            Raise("ChannelOnOff");
        }

        public PwrSnsrUnitsEnum GetChannelUnits(string ch)
        {
            return FindChannel(ch).S.Units;
        }

        public void SetChannelUnits(PwrSnsrUnitsEnum units, string ch)
        {
            SetChannel(ch, s => s.Units = units, "ChannelUnits");
        }

        public string GetChannelModelNumber(string ch)
        {
            Channel c = FindChannel(ch);
            // Memory channels report the identity copied when the trace was stored or loaded.
            return c.IsMemory ? c.Model : c.Sensor.Model;
        }

        public string GetChannelSerialNumber(string ch)
        {
            Channel c = FindChannel(ch);
            return c.IsMemory ? c.Serial : c.Sensor.Serial;
        }

        public string GetChannelFirmware(string ch)
        {
            Channel c = FindChannel(ch);
            // Sensor firmware is formatted with the invariant culture. A memory channel returns
            // the string exactly as stored.
            return c.IsMemory ? c.Firmware : c.Sensor.Firmware.ToString(CultureInfo.InvariantCulture);
        }

        public string GetChannelFpga(string ch)
        {
            Channel c = FindChannel(ch);
            return c.IsMemory ? c.Fpga : c.Sensor.Fpga;
        }

        /// <summary>The oldest sensor firmware this library works with.</summary>
        public int GetMinimumSupportedFirmware()
        {
            return 1100;
        }

        public bool GetIsAvgSensor(string ch)
        {
            Channel c = FindChannel(ch);
            // Memory channels never report as average sensors.
            return !c.IsMemory && c.Sensor.IsAverageSensor;
        }

        public int GetAveraging(string ch)
        {
            return FindChannel(ch).S.Averaging;
        }

        public void SetAveraging(int averaging, string ch)
        {
            // Clamped to at least 1, so 0 or -5 becomes 1. Apply treats a change of averaging as a
            // reason to clear the trace and sweep again.
            SetChannel(ch, s => s.Averaging = Math.Max(1, averaging), "Averaging");
        }

        public PwrSnsrBandwidthEnum GetBandwidth(string ch)
        {
            return FindChannel(ch).S.Bandwidth;
        }

        public void SetBandwidth(PwrSnsrBandwidthEnum bandwidth, string ch)
        {
            SetChannel(ch, s => s.Bandwidth = bandwidth, "Bandwidth");
        }

        public PwrSnsrFilterStateEnum GetFilterState(string ch)
        {
            return FindChannel(ch).S.FilterState;
        }

        public void SetFilterState(PwrSnsrFilterStateEnum state, string ch)
        {
            SetChannel(ch, s => s.FilterState = state, "FilterState");
        }

        public float GetFilterTime(string ch)
        {
            return FindChannel(ch).S.FilterTime;
        }

        public void SetFilterTime(float time, string ch)
        {
            // IntervalExtreme divides this by the trace's time per point to size its filter
            // window.
            SetChannel(ch, s => s.FilterTime = time, "FilterTime");
        }

        public float GetFrequency(string ch)
        {
            return FindChannel(ch).S.Frequency;
        }

        public void SetFrequency(float frequency, string ch)
        {
            SetChannel(ch, s => s.Frequency = frequency, "Frequency");
        }

        public float GetdBOffset(string ch)
        {
            return FindChannel(ch).S.dBOffset;
        }

        public void SetdBOffset(float offset, string ch)
        {
            SetChannel(ch, s => s.dBOffset = offset, "dBOffset");
        }

        public int GetPeakHoldAveraging(string ch)
        {
            return FindChannel(ch).S.PeakHoldAveraging;
        }

        public void SetPeakHoldAveraging(int averaging, string ch)
        {
            SetChannel(ch, s => s.PeakHoldAveraging = averaging, "PeakHoldAveraging");
        }

        public bool GetPeakHoldTracking(string ch)
        {
            return FindChannel(ch).S.PeakHoldTracking;
        }

        public void SetPeakHoldTracking(bool tracking, string ch)
        {
            SetChannel(ch, s => s.PeakHoldTracking = tracking, "PeakHoldTracking");
        }

        public float GetVerticalCenter(string ch)
        {
            return FindChannel(ch).S.VerticalCenter;
        }

        public void SetVerticalCenter(string ch, float center)
        {
            SetChannel(ch, s => s.VerticalCenter = center, "VerticalCenter");
        }

        public float GetVerticalScale(string ch)
        {
            return FindChannel(ch).S.VerticalScale;
        }

        public void SetVerticalScale(string ch, float scale)
        {
            SetChannel(ch, s => s.VerticalScale = scale, "VerticalScale");
        }

        public float GetInternalSkew(string ch)
        {
            return FindChannel(ch).S.InternalSkew;
        }

        public void SetInternalSkew(float skew, string ch)
        {
            SetChannel(ch, s => s.InternalSkew = skew, "InternalSkew");
        }

        public float GetExternalSkew(string ch)
        {
            return FindChannel(ch).S.ExternalSkew;
        }

        public void SetExternalSkew(float skew, string ch)
        {
            SetChannel(ch, s => s.ExternalSkew = skew, "ExternalSkew");
        }

        public float GetSlaveSkew(string ch)
        {
            return FindChannel(ch).S.SlaveSkew;
        }

        public void SetSlaveSkew(float skew, string ch)
        {
            SetChannel(ch, s => s.SlaveSkew = skew, "SlaveSkew");
        }

        public bool ZeroQuery(string ch)
        {
            // SensorOf throws for memory channels. A failed zero is recorded as -240 for
            // ErrorQuery, and the "Zero" event is raised either way.
            bool ok = SensorOf(ch).Zero();
            if (!ok)
            {
                SetError(-240, "Zeroing failed on " + ch);
            }
            Raise("Zero");
            return ok;
        }

        public bool FixedCalQuery(string ch)
        {
            // Reports the result of the sensor's Zero call. A failure is recorded as -241, and the
            // "FixedCal" event is raised either way.
            bool ok = SensorOf(ch).Zero();
            if (!ok)
            {
                SetError(-241, "Fixed calibration failed on " + ch);
            }
            Raise("FixedCal");
            return ok;
        }

        public void SaveUserCal(string ch)
        {
            SensorOf(ch).SaveUserCal();
        }

        public void ClearUserCal(string ch)
        {
            // The skews are zeroed first and written to the sensor through Apply inside
            // SetChannel. Only then does SaveUserCal store them, so the saved calibration holds
            // the zeros.
            SetChannel(ch, s => s.InternalSkew = s.ExternalSkew = s.SlaveSkew = 0, "UserCalSkew");
            SensorOf(ch).SaveUserCal();
        }

        public PwrSnsrPulseUnitsEnum GetPulseUnits(string ch)
        {
            return FindChannel(ch).S.PulseUnits;
        }

        public void SetPulseUnits(string ch, PwrSnsrPulseUnitsEnum units)
        {
            SetChannel(ch, s => s.PulseUnits = units, "PulseUnits");
        }

        public float GetDistal(string ch)
        {
            return FindChannel(ch).S.Distal;
        }

        public void SetDistal(string ch, float percent)
        {
            SetChannel(ch, s => s.Distal = percent, "Distal");
        }

        public float GetMesial(string ch)
        {
            return FindChannel(ch).S.Mesial;
        }

        public void SetMesial(string ch, float percent)
        {
            SetChannel(ch, s => s.Mesial = percent, "Mesial");
        }

        public float GetProximal(string ch)
        {
            return FindChannel(ch).S.Proximal;
        }

        public void SetProximal(string ch, float percent)
        {
            SetChannel(ch, s => s.Proximal = percent, "Proximal");
        }

        /// <summary>
        /// Changes one channel's settings under the lock and pushes them to that channel's sensor
        /// only. Apply clears the trace and requests a sweep only when timebase, delay, position or
        /// averaging changed. Other per-channel changes keep the current trace.
        /// </summary>
        void SetChannel(string ch, Action<ChannelSettings> set, string property)
        {
            lock (m_lock)
            {
                Channel c = FindChannel(ch);
                set(c.S);
                Apply(c);
            }
            Raise(property);
        }

        #endregion

        #region timebase and trigger (the same on every sensor)

        public float MaxTimebase
        {
            get { return 10f; }
        }

        public float Timebase
        {
            get { return m_settings.Timebase; }
            // Clamped to [5e-9, 10]: 1e-9 becomes 5e-9 and 20 becomes 10.
            set { SetMeter(() => m_settings.Timebase = Math.Max(MinTimebase, Math.Min(MaxTimebase, value)), "Timebase"); }
        }

        public float Delay
        {
            get { return m_settings.Delay; }
            set { SetMeter(() => m_settings.Delay = value, "Delay"); }
        }

        /// <summary>Trigger position in divisions from the left edge of the ten (-30 to 30).</summary>
        public float Vernier
        {
            get { return m_settings.Vernier; }
            // Clamped to ±30, so 45 becomes 30. Apply writes it to each sensor's Position.
            set { SetMeter(() => m_settings.Vernier = Math.Max(-30, Math.Min(30, value)), "Vernier"); }
        }

        public PwrSnsrTriggerSourceEnum TriggerSource
        {
            get { return m_settings.TriggerSource; }
            set { SetMeter(() => m_settings.TriggerSource = value, "TriggerSource"); }
        }

        public PwrSnsrTriggerModeEnum TriggerMode
        {
            get { return m_settings.TriggerMode; }
            set { SetMeter(() => m_settings.TriggerMode = value, "TriggerMode"); }
        }

        /// <summary>Trigger level in dBm.</summary>
        public float TriggerLevel
        {
            get { return m_settings.TriggerLevel; }
            set { SetMeter(() => m_settings.TriggerLevel = value, "TriggerLevel"); }
        }

        public PwrSnsrTriggerSlopeEnum TriggerSlope
        {
            get { return m_settings.TriggerSlope; }
            set { SetMeter(() => m_settings.TriggerSlope = value, "TriggerSlope"); }
        }

        public float Holdoff
        {
            get { return m_settings.Holdoff; }
            // A negative holdoff is stored as 0.
            set { SetMeter(() => m_settings.Holdoff = Math.Max(0, value), "Holdoff"); }
        }

        public PwrSnsrHoldoffModeEnum HoldoffMode
        {
            get { return m_settings.HoldoffMode; }
            set { SetMeter(() => m_settings.HoldoffMode = value, "HoldoffMode"); }
        }

        public bool InitiateContinuous
        {
            get { return m_initiateContinuous; }
            // Apply writes this to each sensor's Running. TraceOf uses it for its 20 ms resweep,
            // and GetAcqStatusArray reports status 0 while it is off.
            set { SetMeter(() => m_initiateContinuous = value, "InitiateContinuous"); }
        }

        /// <summary>Time of the first trace point relative to the trigger.</summary>
        public float GetTraceStartTime()
        {
            // Example: Delay 0, Vernier 2 and Timebase 1e-3 give -2e-3, so the trace starts 2 ms
            // before the trigger.
            return m_settings.Delay - m_settings.Vernier * m_settings.Timebase;
        }

        public float GetChannelStartTime(string ch)
        {
            Channel c = FindChannel(ch);
            // A channel with a stored trace reports that trace's own start instead of the live
            // one.
            return c.Stored != null ? (float)c.Stored.Start : GetTraceStartTime();
        }

        public float GetChannelTimebase(string ch)
        {
            Channel c = FindChannel(ch);
            return c.Stored != null ? c.MemTimebase : Timebase;
        }

        public float get_MarkerTimePosition(PwrSnsrMarkerNumberEnum marker)
        {
            // Any marker value other than Marker1 reads Marker2's position.
            return marker == PwrSnsrMarkerNumberEnum.Marker1 ? m_settings.Marker1Position : m_settings.Marker2Position;
        }

        /// <summary>
        /// The event name carries the marker's numeric enum value appended to "MarkerTimePosition".
        /// </summary>
        public void set_MarkerTimePosition(PwrSnsrMarkerNumberEnum marker, float time)
        {
            SetMeter(() =>
            {
                if (marker == PwrSnsrMarkerNumberEnum.Marker1)
                {
                    m_settings.Marker1Position = time;
                }
                else
                {
                    m_settings.Marker2Position = time;
                }
            }, "MarkerTimePosition" + (int)marker);
        }

        /// <summary>
        /// Meter-wide change: every channel is reapplied (memory channels are skipped inside
        /// Apply), and a sweep is requested even if no sensor value changed. The next fetch
        /// therefore never returns a trace taken before the change.
        /// </summary>
        void SetMeter(Action set, string property)
        {
            lock (m_lock)
            {
                set();
                foreach (Channel c in m_channels)
                {
                    Apply(c);
                }
                m_sweepNeeded = true;
            }
            Raise(property);
        }

        #endregion

        #region reference lines

        public bool GetReflinesOn(string ch)
        {
            return FindChannel(ch).S.ReflinesOn;
        }

        public void SetReflinesOn(bool on, string ch)
        {
            SetChannel(ch, s => s.ReflinesOn = on, "ReflinesOn");
        }

        public ReflineTrackingMode GetReflineMode(string ch)
        {
            return FindChannel(ch).S.ReflineMode;
        }

        public void SetReflineMode(ReflineTrackingMode mode, string ch)
        {
            SetChannel(ch, s => s.ReflineMode = mode, "ReflineMode");
        }

        /// <summary>The level of reference line 1 in channel units; a tracking line follows the trace.</summary>
        public float GetRefline1Level(string ch)
        {
            return ReflineLevel(ch, true);
        }

        public float GetRefline2Level(string ch)
        {
            return ReflineLevel(ch, false);
        }

        public void SetRefline1Level(float level, string ch)
        {
            SetChannel(ch, s => s.Refline1Level = level, "Refline1Level");
        }

        public void SetRefline2Level(float level, string ch)
        {
            SetChannel(ch, s => s.Refline2Level = level, "Refline2Level");
        }

        /// <summary>
        /// With tracking off, the stored level is returned as is. Otherwise the level comes from
        /// the current trace in watts (which may first trigger a sweep) and is converted to channel
        /// units.
        /// </summary>
        float ReflineLevel(string ch, bool first)
        {
            Channel c = FindChannel(ch);
            ChannelSettings s = c.S;
            if (s.ReflineMode == ReflineTrackingMode.Off)
            {
                return first ? s.Refline1Level : s.Refline2Level;
            }
            SensorTrace t = TraceOf(c);
            double watts;
            if (s.ReflineMode == ReflineTrackingMode.Markers)
            {
                watts = TraceAnalysis.ValueAt(t.Avg, t, first ? m_settings.Marker1Position : m_settings.Marker2Position);
            }
            else
            {
                double top, bottom;
                // Top and bottom levels of the pulse trace are the base for the remaining tracking
                // modes.
                TraceAnalysis.Levels(t, out top, out bottom);
                // Whether the reference percentages are applied in voltage terms follows the
                // channel's pulse units.
                bool volts = s.PulseUnits == PwrSnsrPulseUnitsEnum.PulseUnitsVolts;
                switch (s.ReflineMode)
                {
                    case ReflineTrackingMode.TopBottom:
                        watts = first ? top : bottom;
                        break;
                    case ReflineTrackingMode.DistalMesial:
                        watts = TraceAnalysis.RefLevel(top, bottom, first ? s.Distal : s.Mesial, volts);
                        break;
                    default:
                        watts = TraceAnalysis.RefLevel(top, bottom, first ? s.Distal : s.Proximal, volts);
                        break;
                }
            }
            return (float)Utilities.ConvertFromWatts(watts, s.Units);
        }

        #endregion

        #region acquisition

        /// <summary>Stops continuous acquisition and takes one sweep, which the traces then hold.</summary>
        public void SingleSweep()
        {
            // The property setter stops continuous mode first: SetMeter writes Running false to
            // every sensor and flags a sweep. After the single sweep below, TraceOf keeps
            // returning the same traces until a setting change flags another sweep.
            InitiateContinuous = false;
            lock (m_lock)
            {
                Sweep();
            }
            Raise("SingleSweep");
        }

        /// <summary>Restarts averaging on every sensor (the views drop their persisted traces); the next fetch takes a fresh sweep.</summary>
        public void Clear()
        {
            // Every sensor's trace is cleared and a sweep is flagged, so the next fetch sweeps
            // again. Memory traces are left alone.
            lock (m_lock)
            {
                foreach (Channel c in m_channels.Where(c => !c.IsMemory))
                {
                    c.Sensor.ClearTrace();
                }
                m_sweepNeeded = true;
            }
            Raise("Clear");
        }

        /// <summary>
        /// Acquisition state of a channel: trace points, sample rate (Sa/s), trigger rate (sweeps/s),
        /// trace span and start time (s), and the status bits (StatBits).
        /// </summary>
        public void GetAcqStatusArray(string ch, ref int points, ref double sampleRate, ref double triggerRate, ref double span, ref double start, ref int status)
        {
            // TraceOf may sweep first. Span covers first to last point: 1000 points at 1e-6 s give
            // 999e-6 s.
            lock (m_lock)
            {
                Channel c = FindChannel(ch);
                SensorTrace t = TraceOf(c);
                points = t.Count;
                span = t.TimePerPoint * (t.Count - 1);
                start = t.Start;
                sampleRate = SimulatedSensor.SampleRate;
                // Trigger rate is 0 for memory channels and whenever the last sweep did not
                // trigger.
                triggerRate = c.IsMemory || (m_status & StatBits.Triggered) == 0 ? 0 : c.Sensor.TriggerRate;
                // Status is 0 whenever continuous mode is off, even right after a SingleSweep.
                status = m_initiateContinuous ? (int)m_status : 0;
            }
        }

        /// <summary>The sensor that triggers channel c, or null when each sensor triggers itself.</summary>
        SimulatedSensor TriggerSensor()
        {
            // External and independent sources give null, so each sensor finds its own trigger in
            // Sweep.
            PwrSnsrTriggerSourceEnum src = m_settings.TriggerSource;
            if (src == PwrSnsrTriggerSourceEnum.TriggerSourceExternal || src == PwrSnsrTriggerSourceEnum.TriggerSourceIndependent)
            {
                return null;
            }
            // Channel 1 and 2 map to 1 and 2; any other source uses its numeric enum value. The
            // number counts measurement channels from 1 in channel order and is capped at the
            // sensor count: with two sensors, 3 picks the second.
            int n = src == PwrSnsrTriggerSourceEnum.TriggerSourceChannel1 ? 1 : src == PwrSnsrTriggerSourceEnum.TriggerSourceChannel2 ? 2 : (int)src;
            var sensors = m_channels.Where(c => !c.IsMemory).ToList();
            return sensors[Math.Min(n, sensors.Count) - 1].Sensor;
        }

        /// <summary>One sweep of every sensor, all on the same trigger unless the source is independent.</summary>
        void Sweep()
        {
            // Callers hold m_lock. Memory channels take no part in a sweep.
            var sensors = m_channels.Where(c => !c.IsMemory).Select(c => c.Sensor).ToList();
            SimulatedSensor src = TriggerSensor();
            PwrSnsrTriggerModeEnum mode = m_settings.TriggerMode;
            // Auto level uses the source sensor, or the first sensor when there is no single
            // source, and its existing trace or a fresh sweep with a NaN trigger time. The level
            // goes straight to the settings and the sensors without an event.
            if (mode == PwrSnsrTriggerModeEnum.TriggerModeAutoLevel)
            {
                // the level goes half way between the lowest and highest power of the source
                SensorTrace t = (src ?? sensors[0]).Trace ?? (src ?? sensors[0]).Sweep(double.NaN);
                // Midpoint in watts: a 1e-3 W peak and a 1e-5 W floor give 5.05e-4 W, about -2.97
                // dBm.
                double mid = (t.Max.Max() + t.Min.Min()) / 2;
                m_settings.TriggerLevel = (float)Utilities.ConvertFromWatts(mid, PwrSnsrUnitsEnum.dBm);
                foreach (SimulatedSensor s in sensors)
                {
                    s.TriggerLevel = m_settings.TriggerLevel;
                }
            }
            StatBits bits = StatBits.Running;
            // A sweep with no trigger is marked FreeRun in free-run mode and AutoTriggered in
            // every other mode.
            StatBits untriggered = mode == PwrSnsrTriggerModeEnum.TriggerModeFreerun ? StatBits.FreeRun : StatBits.AutoTriggered;
            if (src == null)
            {
                // Each sensor triggers independently: NaN means no trigger was found, but the
                // sensor sweeps anyway. The status counts as triggered if any one sensor
                // triggered.
                bool triggered = false;
                foreach (SimulatedSensor s in sensors)
                {
                    double t = s.NextTrigger();
                    triggered |= !double.IsNaN(t);
                    s.Sweep(t);
                }
                bits |= triggered ? StatBits.Triggered : untriggered;
            }
            else
            {
                // One trigger time from the source is passed to every sensor, so all traces line
                // up on the same event.
                double t = src.NextTrigger();
                if (double.IsNaN(t))
                {
                    // In normal mode a missing trigger ends the sweep without sweeping any sensor.
                    // Traces, m_lastSweep and m_sweepNeeded stay as they were, Read reports
                    // Timeout, and TraceOf throws if no trace exists yet.
                    if (mode == PwrSnsrTriggerModeEnum.TriggerModeNormal)
                    {
                        m_status = StatBits.Running | StatBits.WaitingForTrigger;
                        return;
                    }
                    bits |= untriggered;
                }
                else
                {
                    bits |= StatBits.Triggered;
                }
                foreach (SimulatedSensor s in sensors)
                {
                    s.Sweep(t);
                }
            }
            // Only a sweep that reaches this point updates the status, stamps the time and clears
            // the sweep request.
            m_status = bits;
            m_lastSweep = DateTime.UtcNow;
            m_sweepNeeded = false;
        }

        /// <summary>The channel's current trace in watts; while running, a new sweep every 20 ms at most.</summary>
        SensorTrace TraceOf(Channel c)
        {
            // A memory channel returns its stored trace, which is null for an unused slot.
            if (c.IsMemory)
            {
                return c.Stored;
            }
            // Sweeps when there is no trace, when a sweep was requested, or when running and at
            // least 20 ms have passed. Two fetches 5 ms apart while running therefore share one
            // sweep, and a stopped meter keeps its trace until a change requests another.
            if (c.Sensor.Trace == null || m_sweepNeeded || (m_initiateContinuous && (DateTime.UtcNow - m_lastSweep).TotalMilliseconds >= 20))
            {
                if (m_initiateContinuous || c.Sensor.Trace == null || m_sweepNeeded)
                {
                    Sweep();
                }
            }
            // Still no trace after the sweep means a normal trigger never came; no empty trace is
            // returned.
            if (c.Sensor.Trace == null)
            {
                throw new TimeoutException("No trigger on " + c.S.Name + ".");
            }
            return c.Sensor.Trace;
        }

        float[] ToUnits(float[] watts, PwrSnsrUnitsEnum units)
        {
            // Returns a new array with each watt value converted to the given units.
            return watts.Select(w => (float)Utilities.ConvertFromWatts(w, units)).ToArray();
        }

        #endregion

        #region traces and measurements

        public void FetchWaveform(string ch, ref float[] trace)
        {
            lock (m_lock)
            {
                Channel c = FindChannel(ch);
                trace = ToUnits(TraceOf(c).Avg, c.S.Units);
            }
        }

        public void FetchWaveformMinMax(string ch, ref float[] min, ref float[] max, ref float[] avg)
        {
            lock (m_lock)
            {
                Channel c = FindChannel(ch);
                SensorTrace t = TraceOf(c);
                // All three arrays come from the same trace, since TraceOf is called only once
                // here.
                min = ToUnits(t.Min, c.S.Units);
                max = ToUnits(t.Max, c.S.Units);
                avg = ToUnits(t.Avg, c.S.Units);
            }
        }

        PulseResult Pulse(Channel c)
        {
            // Pulse analysis of the current trace with the channel's distal, mesial and proximal
            // percentages. The volts flag follows the pulse units.
            return TraceAnalysis.Analyze(TraceOf(c), c.S.PulseUnits == PwrSnsrPulseUnitsEnum.PulseUnitsVolts, c.S.Distal, c.S.Mesial, c.S.Proximal);
        }

        /// <summary>
        /// NaN or infinite values give the Error code and anything else gives Normal. The value is
        /// returned either way, so NaN comes back marked Error.
        /// </summary>
        static float Out(double value, ref PwrSnsrCondCodeEnum cond)
        {
            cond = double.IsNaN(value) || double.IsInfinity(value) ? PwrSnsrCondCodeEnum.Error : PwrSnsrCondCodeEnum.Normal;
            return (float)value;
        }

        /// <summary>
        /// A NaN power stays NaN and is marked Error without going through unit conversion.
        /// </summary>
        float Power(Channel c, double watts, ref PwrSnsrCondCodeEnum cond)
        {
            return Out(double.IsNaN(watts) ? double.NaN : Utilities.ConvertFromWatts(watts, c.S.Units), ref cond);
        }

        /// <summary>Ratio of two powers: dB in log units, percent in linear units (volts for volts).</summary>
        float Ratio(Channel c, double w1, double w2, ref PwrSnsrCondCodeEnum cond)
        {
            // Example: 2e-3 W over 1e-3 W gives 3.01 dB in log units, 200 in linear watt units and
            // 141.4 in volts (square root of the power ratio). A zero denominator gives an
            // infinite or NaN result, which is marked Error.
            double r = w1 / w2;
            if (!Utilities.IsLinear(c.S.Units))
            {
                return Out(10 * Math.Log10(r), ref cond);
            }
            return Out((c.S.Units == PwrSnsrUnitsEnum.Volts ? Math.Sqrt(r) : r) * 100, ref cond);
        }

        public void FetchTimeArray(string ch, ref float frequency, ref PwrSnsrCondCodeEnum frequencyCond, ref float period, ref PwrSnsrCondCodeEnum periodCond,
            ref float width, ref PwrSnsrCondCodeEnum widthCond, ref float offtime, ref PwrSnsrCondCodeEnum offtimeCond,
            ref float duty, ref PwrSnsrCondCodeEnum dutyCond, ref float rise, ref PwrSnsrCondCodeEnum riseCond,
            ref float fall, ref PwrSnsrCondCodeEnum fallCond, ref float edgeDelay, ref PwrSnsrCondCodeEnum edgeDelayCond,
            ref float skew, ref PwrSnsrCondCodeEnum skewCond)
        {
            lock (m_lock)
            {
                Channel c = FindChannel(ch);
                PulseResult p = Pulse(c);
                // A 1e-3 s period gives 1000 Hz. A zero period gives infinity, which is marked
                // Error.
                frequency = Out(1 / p.Period, ref frequencyCond);
                period = Out(p.Period, ref periodCond);
                width = Out(p.Width, ref widthCond);
                offtime = Out(p.Period - p.Width, ref offtimeCond);
                // Width over period in percent: 1e-4 s in a 1e-3 s period gives 10.
                duty = Out(p.Width / p.Period * 100, ref dutyCond);
                rise = Out(p.Rise, ref riseCond);
                fall = Out(p.Fall, ref fallCond);
                edgeDelay = Out(p.EdgeDelay, ref edgeDelayCond);
                // skew against the channel that triggers the meter
                SimulatedSensor src = TriggerSensor();
                // The reference is the channel of the trigger sensor, or the first channel when
                // each sensor triggers itself. Skew is this channel's edge delay minus the
                // reference's, and 0 for the reference itself.
                Channel reference = src == null ? m_channels[0] : m_channels.First(x => x.Sensor == src);
                skew = Out(reference == c ? 0 : p.EdgeDelay - Pulse(reference).EdgeDelay, ref skewCond);
            }
        }

        public void FetchPowerArray(string ch, ref float peak, ref PwrSnsrCondCodeEnum peakCond, ref float cycleAvg, ref PwrSnsrCondCodeEnum cycleAvgCond,
            ref float onAvg, ref PwrSnsrCondCodeEnum onAvgCond, ref float top, ref PwrSnsrCondCodeEnum topCond,
            ref float bottom, ref PwrSnsrCondCodeEnum bottomCond, ref float overshoot, ref PwrSnsrCondCodeEnum overshootCond,
            ref float droop, ref PwrSnsrCondCodeEnum droopCond)
        {
            lock (m_lock)
            {
                Channel c = FindChannel(ch);
                PulseResult p = Pulse(c);
                peak = Power(c, p.Peak, ref peakCond);
                cycleAvg = Power(c, p.CycleAvg, ref cycleAvgCond);
                onAvg = Power(c, p.OnAvg, ref onAvgCond);
                top = Power(c, p.Top, ref topCond);
                bottom = Power(c, p.Bottom, ref bottomCond);
                // Overshoot compares the first detected pulse's peak with the top level. With no
                // pulses the peak is NaN, so the result is marked Error.
                double peakOfPulse = p.Pulses.Count > 0 ? p.Pulses[0].Peak : double.NaN;
                // In linear units the ratio percent minus 100 gives the excess: peak 1.2 W over
                // top 1 W gives 20. In log units the ratio is kept in dB, about 0.79.
                overshoot = Utilities.IsLinear(c.S.Units)
                    ? Out((Ratio(c, peakOfPulse, p.Top, ref overshootCond) - 100), ref overshootCond)
                    : Ratio(c, peakOfPulse, p.Top, ref overshootCond);
                // Linear example (watts): Droop 0.9 gives a ratio of 111.1 percent, and 100 -
                // 10000/111.1 gives 10. In log units the result is 10·log10(1/Droop) dB, about
                // 0.46.
                droop = Utilities.IsLinear(c.S.Units)
                    ? Out(100 - 100 * 100 / Ratio(c, 1, p.Droop, ref droopCond), ref droopCond)
                    : Ratio(c, 1, p.Droop, ref droopCond);
            }
        }

        /// <summary>
        /// The marker times are returned as stored and are not ordered, so t1 may be later than t2.
        /// </summary>
        void Markers(out double t1, out double t2)
        {
            t1 = m_settings.Marker1Position;
            t2 = m_settings.Marker2Position;
        }

        /// <summary>Power between the markers (average, max, min, peak to average) and at each marker, and their ratio.</summary>
        public void FetchArrayMarkerPower(string ch, ref float avg, ref PwrSnsrCondCodeEnum avgCond, ref float max, ref PwrSnsrCondCodeEnum maxCond,
            ref float min, ref PwrSnsrCondCodeEnum minCond, ref float pkToAvg, ref PwrSnsrCondCodeEnum pkToAvgCond,
            ref float marker1, ref PwrSnsrCondCodeEnum marker1Cond, ref float marker2, ref PwrSnsrCondCodeEnum marker2Cond,
            ref float ratio, ref PwrSnsrCondCodeEnum ratioCond)
        {
            lock (m_lock)
            {
                Channel c = FindChannel(ch);
                SensorTrace t = TraceOf(c);
                double t1, t2, a, mn, mx;
                Markers(out t1, out t2);
                // One trace feeds all values here: average, min and max between the markers, and
                // the average trace's value at each marker.
                TraceAnalysis.Interval(t, t1, t2, out a, out mn, out mx);
                avg = Power(c, a, ref avgCond);
                max = Power(c, mx, ref maxCond);
                min = Power(c, mn, ref minCond);
                // Max over average inside the interval, in dB or percent depending on units (see
                // Ratio).
                pkToAvg = Ratio(c, mx, a, ref pkToAvgCond);
                double w1 = TraceAnalysis.ValueAt(t.Avg, t, t1);
                double w2 = TraceAnalysis.ValueAt(t.Avg, t, t2);
                marker1 = Power(c, w1, ref marker1Cond);
                marker2 = Power(c, w2, ref marker2Cond);
                // Marker 1 power over marker 2 power.
                ratio = Ratio(c, w1, w2, ref ratioCond);
            }
        }

        /// <summary>
        /// Reads the average trace at one marker, going through TraceOf on each call.
        /// </summary>
        double MarkerWatts(Channel c, bool first)
        {
            SensorTrace t = TraceOf(c);
            return TraceAnalysis.ValueAt(t.Avg, t, first ? m_settings.Marker1Position : m_settings.Marker2Position);
        }

        public float FetchMarkerDelta(string ch, ref PwrSnsrCondCodeEnum cond)
        {
            lock (m_lock)
            {
                Channel c = FindChannel(ch);
                PwrSnsrCondCodeEnum c1 = 0, c2 = 0;
                // The difference is taken in channel units, so in dBm it is a dB difference. The
                // per-marker condition codes are discarded: only the difference's NaN or infinity
                // check sets the returned code.
                return Out(Power(c, MarkerWatts(c, true), ref c1) - Power(c, MarkerWatts(c, false), ref c2), ref cond);
            }
        }

        public float FetchMarkerRDelta(string ch, ref PwrSnsrCondCodeEnum cond)
        {
            // Marker 2 minus marker 1, with the same condition code as FetchMarkerDelta.
            return -FetchMarkerDelta(ch, ref cond);
        }

        public float FetchMarkerRatio(string ch, ref PwrSnsrCondCodeEnum cond)
        {
            lock (m_lock)
            {
                Channel c = FindChannel(ch);
                return Ratio(c, MarkerWatts(c, true), MarkerWatts(c, false), ref cond);
            }
        }

        public float FetchMarkerRRatio(string ch, ref PwrSnsrCondCodeEnum cond)
        {
            lock (m_lock)
            {
                Channel c = FindChannel(ch);
                // The reverse of FetchMarkerRatio: marker 2 power over marker 1 power.
                return Ratio(c, MarkerWatts(c, false), MarkerWatts(c, true), ref cond);
            }
        }

        /// <summary>The lowest sample in the trace point at the marker.</summary>
        public float FetchMarkerMin(string ch, PwrSnsrMarkerNumberEnum marker, ref PwrSnsrCondCodeEnum cond)
        {
            lock (m_lock)
            {
                Channel c = FindChannel(ch);
                SensorTrace t = TraceOf(c);
                // Reads the Min trace instead of the average trace at the marker time.
                return Power(c, TraceAnalysis.ValueAt(t.Min, t, get_MarkerTimePosition(marker)), ref cond);
            }
        }

        public float FetchMarkerMax(string ch, PwrSnsrMarkerNumberEnum marker, ref PwrSnsrCondCodeEnum cond)
        {
            lock (m_lock)
            {
                Channel c = FindChannel(ch);
                SensorTrace t = TraceOf(c);
                return Power(c, TraceAnalysis.ValueAt(t.Max, t, get_MarkerTimePosition(marker)), ref cond);
            }
        }

        float IntervalExtreme(string ch, bool filtered, bool max, ref PwrSnsrCondCodeEnum cond)
        {
            lock (m_lock)
            {
                Channel c = FindChannel(ch);
                SensorTrace t = TraceOf(c);
                double t1, t2, mn, mx;
                Markers(out t1, out t2);
                // The filter window is FilterTime divided by time per point, capped at 15 and at
                // least 1, then truncated. For 1e-6 s per point, 10e-6 s gives 10, 1e-3 s gives 15
                // and 2.7e-6 s gives 2. Unfiltered queries use a window of 1.
                int window = filtered ? (int)Math.Max(1, Math.Min(15, c.S.FilterTime / t.TimePerPoint)) : 1;
                TraceAnalysis.FilteredExtremes(t, t1, t2, window, out mn, out mx);
                return Power(c, max ? mx : mn, ref cond);
            }
        }

        public float FetchIntervalFilteredMax(string ch, ref PwrSnsrCondCodeEnum cond)
        {
            return IntervalExtreme(ch, true, true, ref cond);
        }

        public float FetchIntervalFilteredMin(string ch, ref PwrSnsrCondCodeEnum cond)
        {
            return IntervalExtreme(ch, true, false, ref cond);
        }

        public float FetchIntervalMaxAvg(string ch, ref PwrSnsrCondCodeEnum cond)
        {
            return IntervalExtreme(ch, false, true, ref cond);
        }

        public float FetchIntervalMinAvg(string ch, ref PwrSnsrCondCodeEnum cond)
        {
            return IntervalExtreme(ch, false, false, ref cond);
        }

        public float FetchDutyCycle(string ch, ref PwrSnsrCondCodeEnum cond)
        {
            lock (m_lock)
            {
                PulseResult p = Pulse(FindChannel(ch));
                // The same width-over-period percentage as the duty value in FetchTimeArray.
                return Out(p.Width / p.Period * 100, ref cond);
            }
        }

        public float FetchPeriod(string ch, ref PwrSnsrCondCodeEnum cond)
        {
            lock (m_lock)
            {
                return Out(Pulse(FindChannel(ch)).Period, ref cond);
            }
        }

        public float FetchWidth(string ch, ref PwrSnsrCondCodeEnum cond)
        {
            lock (m_lock)
            {
                return Out(Pulse(FindChannel(ch)).Width, ref cond);
            }
        }

        /// <summary>Takes a new sweep and measures it; Timeout when a normal trigger never comes.</summary>
        float Read(string ch, Func<PulseResult, double> value, out PwrSnsrCondCodeEnum cond)
        {
            // Unlike the Fetch calls, this always takes a fresh sweep for a measurement channel
            // and skips the 20 ms reuse. A memory channel is measured from its stored trace.
            lock (m_lock)
            {
                Channel c = FindChannel(ch);
                if (!c.IsMemory)
                {
                    Sweep();
                    // The bit comes from the sweep just taken, so a missing normal trigger returns
                    // NaN with Timeout.
                    if ((m_status & StatBits.WaitingForTrigger) != 0)
                    {
                        cond = PwrSnsrCondCodeEnum.Timeout;
                        return float.NaN;
                    }
                }
                // Out below replaces this code with the measured value's own Normal or Error.
                cond = PwrSnsrCondCodeEnum.Normal;
                return Out(value(Pulse(c)), ref cond);
            }
        }

        public float ReadRiseTime(string ch, out PwrSnsrCondCodeEnum cond)
        {
            return Read(ch, p => p.Rise, out cond);
        }

        public float ReadEdgeDelay(string ch, out PwrSnsrCondCodeEnum cond)
        {
            return Read(ch, p => p.EdgeDelay, out cond);
        }

        /// <summary>Per pulse on the trace: width, peak, min, average, position (start), period and PRI with validity (1/0), rise and fall.</summary>
        public void GetMultiPulseMeasurements(string ch, ref float[] width, ref float[] peak, ref float[] min, ref float[] avg, ref float[] position,
            ref float[] periodValid, ref float[] period, ref float[] rise, ref float[] priValid, ref float[] pri, ref float[] fall)
        {
            lock (m_lock)
            {
                Channel c = FindChannel(ch);
                List<PulseInfo> pulses = Pulse(c).Pulses;
                PwrSnsrUnitsEnum u = c.S.Units;
                // Width, position, rise and fall stay in seconds. Peak, min and average are
                // converted to channel units.
                width = pulses.Select(p => (float)p.Width).ToArray();
                peak = pulses.Select(p => (float)Utilities.ConvertFromWatts(p.Peak, u)).ToArray();
                min = pulses.Select(p => (float)Utilities.ConvertFromWatts(p.Min, u)).ToArray();
                avg = pulses.Select(p => (float)Utilities.ConvertFromWatts(p.Avg, u)).ToArray();
                position = pulses.Select(p => (float)p.Start).ToArray();
                rise = pulses.Select(p => (float)p.Rise).ToArray();
                fall = pulses.Select(p => (float)p.Fall).ToArray();
                // Each pulse's period runs to the next pulse's start, and the last pulse gets NaN.
                // Starts at 0, 1e-3 and 2e-3 give [1e-3, 1e-3, NaN] with validity [1, 1, 0].
                period = pulses.Select((p, i) => i + 1 < pulses.Count ? (float)(pulses[i + 1].Start - p.Start) : float.NaN).ToArray();
                periodValid = period.Select(v => float.IsNaN(v) ? 0f : 1f).ToArray();
                // PRI and its validity are copies of the period arrays, so the two sets always
                // match.
                pri = (float[])period.Clone();
                priValid = (float[])periodValid.Clone();
            }
        }

        #endregion

        #region statistics and CCDF

        public VirtualPowerMeter.CursorType CCDFCursorType
        {
            get { return m_settings.CCDFCursorType; }
            // Set through SetMeter, so changing it also reapplies every sensor and requests a
            // sweep.
            set { SetMeter(() => m_settings.CCDFCursorType = value, "CCDFCursorType"); }
        }

        public bool ShowGaussianReference
        {
            get { return m_settings.ShowGaussianReference; }
            set { SetMeter(() => m_settings.ShowGaussianReference = value, "ShowGaussianReference"); }
        }

        public bool memoryRecordOn1 { get; set; }
        public bool memoryRecordOn2 { get; set; }

        /// <summary>The first measurement channel whose sensor has a statistical mode, or null.</summary>
        public string FindChanThatSupportsStatmode()
        {
            lock (m_lock)
            {
                // Memory channels are skipped. Returns null when every sensor is an average
                // sensor.
                Channel c = m_channels.FirstOrDefault(x => !x.IsMemory && !x.Sensor.IsAverageSensor);
                return c == null ? null : c.S.Name;
            }
        }

        public bool GetStatmodeCapturing(string ch)
        {
            return FindChannel(ch).S.StatmodeCapturing;
        }

        public void SetStatmodeCapturing(string ch, bool capturing)
        {
            SetChannel(ch, s => s.StatmodeCapturing = capturing, "StatmodeCapturing");
        }

        public PwrSnsrStatGatingEnum GetStatmodeGating(string ch)
        {
            return FindChannel(ch).S.StatmodeGating;
        }

        public void SetStatmodeGating(string ch, PwrSnsrStatGatingEnum gating)
        {
            SetChannel(ch, s => s.StatmodeGating = gating, "StatmodeGating");
        }

        public PwrSnsrTermActionEnum GetTermAction(string ch)
        {
            return FindChannel(ch).S.TermAction;
        }

        public void SetTermAction(string ch, PwrSnsrTermActionEnum action)
        {
            SetChannel(ch, s => s.TermAction = action, "TermAction");
        }

        public double GetTermCount(string ch)
        {
            return FindChannel(ch).S.TermCount;
        }

        public void SetTermCount(string ch, double count)
        {
            // Stored as given. Apply writes it to the sensor multiplied by 1e6, so 2 becomes
            // 2,000,000.
            SetChannel(ch, s => s.TermCount = count, "TermCount");
        }

        public double GetTermtime(string ch)
        {
            return FindChannel(ch).S.TermTime;
        }

        public void SetTermTime(string ch, double seconds)
        {
            SetChannel(ch, s => s.TermTime = seconds, "TermTime");
        }

        /// <summary>A memory channel's statistics come from its stored trace: nothing restarts.</summary>
        public void RestartStatmode(string ch)
        {
            // A memory channel returns without clearing anything and without an event. A sensor's
            // statistics are cleared under the lock.
            Channel c = FindChannel(ch);
            if (c.IsMemory)
            {
                return;
            }
            lock (m_lock)
            {
                c.Sensor.Statistics.Clear();
            }
            Raise("RestartStatmode");
        }

        public double GetCcdfHorizontalScale(string ch)
        {
            return FindChannel(ch).S.CcdfHorizontalScale;
        }

        public void SetCcdfHorizontalScale(string ch, double scale)
        {
            SetChannel(ch, s => s.CcdfHorizontalScale = scale, "CcdfHorizontalScale");
        }

        public double GetCcdfHorizontalOffset(string ch)
        {
            return FindChannel(ch).S.CcdfHorizontalOffset;
        }

        public void SetCcdfHorizontalOffset(string ch, double offset)
        {
            SetChannel(ch, s => s.CcdfHorizontalOffset = offset, "CcdfHorizontalOffset");
        }

        /// <summary>Points of the CCDF trace; for a memory channel, the points of its stored trace (of a live trace while unused).</summary>
        public int GetCcdfTraceCount(string ch)
        {
            Channel c = FindChannel(ch);
            // A used memory channel reports its stored point count, and an unused slot the point
            // count of the first channel's sensor. A measurement channel reports its configured
            // count.
            return c.Stored != null ? c.Stored.Count : c.IsMemory ? m_channels[0].Sensor.Points : c.S.CcdfTraceCount;
        }

        /// <summary>A memory channel keeps the points of its stored trace.</summary>
        public void SetTraceCount(string ch, int count)
        {
            // Memory channels are skipped without error. The minimum of 2 keeps the step in
            // FetchCCDFTrace, which divides by count - 1, finite.
            if (!FindChannel(ch).IsMemory)
            {
                SetChannel(ch, s => s.CcdfTraceCount = Math.Max(2, count), "TraceCount");
            }
        }

        public double GetStatModeCursorPower(string ch)
        {
            return FindChannel(ch).S.StatModeCursorPower;
        }

        public void SetStatModeCursorPower(string ch, double dBr)
        {
            SetChannel(ch, s => s.StatModeCursorPower = dBr, "StatModeCursorPower");
        }

        public double GetStatModeCursorPercent(string ch)
        {
            return FindChannel(ch).S.StatModeCursorPercent;
        }

        public void SetStatModeCursorPercent(string ch, double percent)
        {
            SetChannel(ch, s => s.StatModeCursorPercent = percent, "StatModeCursorPercent");
        }

        /// <summary>The channel's statistics; a capturing sensor first adds a block of samples.</summary>
        PowerStatistics Stats(Channel c, bool step)
        {
            // With step set, a capturing sensor first adds StatBlock samples, so stepping fetches
            // advance the statistics.
            if (!c.IsMemory)
            {
                if (step)
                {
                    c.Sensor.StatStep(StatBlock);
                }
                return c.Sensor.Statistics;
            }
            // A memory channel builds new statistics from its stored average trace on every call,
            // so they never accumulate. An unused slot gives empty statistics.
            var stats = new PowerStatistics();
            if (c.Stored == null)
            {
                return stats;
            }
            foreach (float w in c.Stored.Avg)
            {
                stats.Add(w);
            }
            // Run time covers the whole stored trace: 1000 points at 1e-6 s give 1e-3 s.
            stats.Seconds = c.Stored.TimePerPoint * c.Stored.Count;
            return stats;
        }

        /// <summary>
        /// The valid window runs from the offset over ten divisions. Offset 0 and scale 2 give 0 to
        /// 20 dBr: 25 is Overrange, -1 is Underrange and NaN is Error.
        /// </summary>
        PwrSnsrCondCodeEnum Bounds(Channel c, double dBr)
        {
            if (double.IsNaN(dBr))
            {
                return PwrSnsrCondCodeEnum.Error;
            }
            if (dBr < c.S.CcdfHorizontalOffset)
            {
                return PwrSnsrCondCodeEnum.Underrange;
            }
            if (dBr > c.S.CcdfHorizontalOffset + 10 * c.S.CcdfHorizontalScale)
            {
                return PwrSnsrCondCodeEnum.Overrange;
            }
            return PwrSnsrCondCodeEnum.Normal;
        }

        public StatMeasurementArray FetchStatisticalMeasurementArray(string ch)
        {
            lock (m_lock)
            {
                Channel c = FindChannel(ch);
                PowerStatistics s = Stats(c, true);
                var r = new StatMeasurementArray();
                // Cursor power comes from the cursor percentage, and cursor percentage from the
                // cursor power. The percentage is bounds-checked at the configured power, not at
                // its own value.
                r.CursorPwr = s.PowerAtFraction(c.S.StatModeCursorPercent / 100);
                r.CursorPwrCond = Bounds(c, r.CursorPwr);
                r.CursorPct = s.FractionAbove(c.S.StatModeCursorPower) * 100;
                r.CursorPctCond = Bounds(c, c.S.StatModeCursorPower);
                // One condition variable is reused; each Power or Ratio call overwrites it before
                // it is copied to its field.
                PwrSnsrCondCodeEnum cond = 0;
                r.Pavg = Power(c, s.Average, ref cond);
                r.PavgCond = cond;
                r.Ppeak = Power(c, s.Peak, ref cond);
                r.PpeakCond = cond;
                r.Pmin = Power(c, s.Min, ref cond);
                r.PminCond = cond;
                r.PkToAvgRatio = Ratio(c, s.Peak, s.Average, ref cond);
                r.PkToAvgRatioCond = cond;
                r.SampleCount = s.Count;
                r.SecondsRun = s.Seconds;
                return r;
            }
        }

        /// <summary>The power (dBr) that 'percent' of the samples lie above.</summary>
        public double FetchCCDFPower(string ch, double percent, ref PwrSnsrCondCodeEnum cond)
        {
            lock (m_lock)
            {
                Channel c = FindChannel(ch);
                // No samples are added here. The percent becomes a fraction: 1 becomes 0.01.
                double dBr = Stats(c, false).PowerAtFraction(percent / 100);
                cond = Bounds(c, dBr);
                return dBr;
            }
        }

        /// <summary>The percentage of samples above the average plus dBr.</summary>
        public double FetchCCDFPercent(string ch, double dBr, ref PwrSnsrCondCodeEnum cond)
        {
            lock (m_lock)
            {
                Channel c = FindChannel(ch);
                double pct = Stats(c, false).FractionAbove(dBr) * 100;
                // A NaN percentage is Error. Otherwise the requested dBr is checked against the
                // horizontal window.
                cond = double.IsNaN(pct) ? PwrSnsrCondCodeEnum.Error : Bounds(c, dBr);
                return pct;
            }
        }

        /// <summary>CCDF fractions (0..1) at GetCcdfTraceCount points from the offset over ten horizontal divisions.</summary>
        public void FetchCCDFTrace(string ch, ref float[] trace)
        {
            lock (m_lock)
            {
                Channel c = FindChannel(ch);
                PowerStatistics s = Stats(c, true);
                int n = GetCcdfTraceCount(ch);
                // Offset 0, scale 2 and 101 points give a step of 0.2 dBr, covering 0 to 20 dBr.
                double step = 10 * c.S.CcdfHorizontalScale / (n - 1);
                trace = Enumerable.Range(0, n).Select(i => (float)s.FractionAbove(c.S.CcdfHorizontalOffset + i * step)).ToArray();
            }
        }

        #endregion

        #region memory channels

        /// <summary>Stores the current trace of 'source' as memory channel 'memory' (created if new).</summary>
        public void CreateMemoryChannel(string source, string memory)
        {
            // Copies the source's settings, a copy of its current trace (which TraceOf may take
            // fresh), its timebase and its identity. Later sweeps therefore do not change the
            // memory channel. The memory name replaces the cloned name.
            Channel m;
            lock (m_lock)
            {
                Channel c = FindChannel(source);
                m = new Channel
                {
                    S = c.S.Clone(),
                    Resource = c.Resource,
                    Stored = TraceOf(c).Copy(),
                    MemTimebase = GetChannelTimebase(source),
                    Model = GetChannelModelNumber(source),
                    Serial = GetChannelSerialNumber(source),
                    Firmware = GetChannelFirmware(source),
                    Fpga = GetChannelFpga(source)
                };
                m.S.Name = memory;
            }
            // Called after the lock is released, because PutMemoryChannel raises the count events
            // outside the lock.
            PutMemoryChannel(m);
            Raise("CreateMemoryChannel");
        }

        public bool IsMemoryChannelUsed(string name)
        {
            lock (m_lock)
            {
                // An unknown name returns false instead of throwing, and a measurement channel is
                // never reported as used.
                Channel c = m_channels.FirstOrDefault(x => string.Equals(x.S.Name, name, StringComparison.OrdinalIgnoreCase));
                return c != null && c.IsMemory && c.Stored != null;
            }
        }

        /// <summary>The memory channel as XML (the text of a .mchx file).</summary>
        public string GetMemChanArchive(string name)
        {
            lock (m_lock)
            {
                Channel c = FindChannel(name);
                if (c.Stored == null)
                {
                    throw new InvalidOperationException(name + " is not a used memory channel.");
                }
                // Numbers are written in round-trip ("R") format with the invariant culture, so
                // LoadMemoryChannel parses back the same values on any machine locale.
                var inv = CultureInfo.InvariantCulture;
                Func<float[], string> join = a => string.Join(" ", a.Select(v => v.ToString("R", inv)));
                var settings = new System.Xml.Serialization.XmlSerializer(typeof(ChannelSettings));
                var sw = new StringWriter();
                // The channel settings are serialised with XmlSerializer and embedded as a child
                // element. Null identity strings are written as empty attributes.
                settings.Serialize(sw, c.S);
                var x = new XElement("MemoryChannel",
                    new XAttribute("Name", c.S.Name),
                    new XAttribute("Resource", c.Resource ?? ""),
                    new XAttribute("Model", c.Model ?? ""),
                    new XAttribute("Serial", c.Serial ?? ""),
                    new XAttribute("Firmware", c.Firmware ?? ""),
                    new XAttribute("Fpga", c.Fpga ?? ""),
                    new XAttribute("Timebase", c.MemTimebase.ToString("R", inv)),
                    new XAttribute("Start", c.Stored.Start.ToString("R", inv)),
                    new XAttribute("TimePerPoint", c.Stored.TimePerPoint.ToString("R", inv)),
                    XElement.Parse(sw.ToString()),
                    new XElement("Min", join(c.Stored.Min)),
                    new XElement("Avg", join(c.Stored.Avg)),
                    new XElement("Max", join(c.Stored.Max)));
                return x.ToString();
            }
        }

        /// <summary>Loads an archive (GetMemChanArchive) into memory channel 'name', creating it if new.</summary>
        public void LoadMemoryChannel(string name, string archive)
        {
            // Everything is parsed before any channel changes, so a malformed archive throws and
            // leaves the meter untouched. A missing numeric attribute makes float.Parse or
            // double.Parse throw.
            var inv = CultureInfo.InvariantCulture;
            XElement x = XElement.Parse(archive);
            Func<string, float[]> split = s => s.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(v => float.Parse(v, inv)).ToArray();
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(ChannelSettings));
            // Expects the serialised settings as a child element named ChannelSettings. The name
            // inside the archive is replaced by the requested name.
            var settings = (ChannelSettings)serializer.Deserialize(x.Element("ChannelSettings").CreateReader());
            settings.Name = name;
            var m = new Channel
            {
                S = settings,
                Resource = (string)x.Attribute("Resource"),
                Model = (string)x.Attribute("Model"),
                Serial = (string)x.Attribute("Serial"),
                Firmware = (string)x.Attribute("Firmware"),
                Fpga = (string)x.Attribute("Fpga"),
                MemTimebase = float.Parse((string)x.Attribute("Timebase"), inv),
                Stored = new SensorTrace
                {
                    Start = double.Parse((string)x.Attribute("Start"), inv),
                    TimePerPoint = double.Parse((string)x.Attribute("TimePerPoint"), inv),
                    Min = split(x.Element("Min").Value),
                    Avg = split(x.Element("Avg").Value),
                    Max = split(x.Element("Max").Value)
                }
            };
            PutMemoryChannel(m);
            Raise("LoadMemoryChannel");
        }

        /// <summary>
        /// A memory channel with the same name is replaced in place without count events. A
        /// measurement channel's name is refused. Any other name is appended, raising
        /// ChannelCountChanging before the add and ChannelCountChanged after it.
        /// </summary>
        void PutMemoryChannel(Channel m)
        {
            int index;
            lock (m_lock)
            {
                index = m_channels.FindIndex(x => string.Equals(x.S.Name, m.S.Name, StringComparison.OrdinalIgnoreCase));
                if (index >= 0)
                {
                    if (!m_channels[index].IsMemory)
                    {
                        throw new InvalidOperationException(m.S.Name + " is a measurement channel.");
                    }
                    m_channels[index] = m;
                    return;
                }
            }
            // Example: two sensors with MEM1 and MEM2 give 4, so both events carry 4 and 5.
            int count = ChannelCount;
            ChannelCountChanging?.Invoke(this, new ChangeChannelCountEventArgs(count, count + 1));
            lock (m_lock)
            {
                m_channels.Add(m);
            }
            ChannelCountChanged?.Invoke(this, new ChangeChannelCountEventArgs(count, count + 1));
        }

        #endregion

        #region settings

        /// <summary>The live settings; callers keep a copy through Clone().</summary>
        public PowerMeterSettings GetSettings()
        {
            lock (m_lock)
            {
                // The list is refilled with the live ChannelSettings objects, and m_settings
                // itself is returned. Changes made through it reach the meter without Apply or an
                // event.
                m_settings.Channels = m_channels.Select(c => c.S).ToList();
                return m_settings;
            }
        }

        /// <summary>Applies a snapshot: meter-wide settings and each channel's sensor settings (matched by name).</summary>
        public void LoadSettings(PowerMeterSettings settings)
        {
            lock (m_lock)
            {
                // Kept as a private clone for RestoreExtendedSettings. The copy below keeps this
                // meter's resource name whatever the snapshot says.
                m_loaded = settings.Clone();
                string resource = ResourceName;
                var copy = settings.Clone();
                copy.ResourceName = resource;
                foreach (Channel c in m_channels)
                {
                    // Channels are matched by name, case ignored. A channel missing from the
                    // snapshot keeps its current settings.
                    ChannelSettings s = copy.Channels.FirstOrDefault(x => string.Equals(x.Name, c.S.Name, StringComparison.OrdinalIgnoreCase));
                    if (s != null)
                    {
                        ChannelSettings keep = c.S;
                        c.S = s.Clone();
                        // the display extras follow with RestoreExtendedSettings
                        c.S.VerticalCenter = keep.VerticalCenter;
                        c.S.VerticalScale = keep.VerticalScale;
                        c.S.ReflineMode = keep.ReflineMode;
                        c.S.ReflinesOn = keep.ReflinesOn;
                        c.S.Refline1Level = keep.Refline1Level;
                        c.S.Refline2Level = keep.Refline2Level;
                    }
                }
                // Marker positions are kept from the current settings. RestoreExtendedSettings
                // brings in the loaded ones.
                copy.Marker1Position = m_settings.Marker1Position;
                copy.Marker2Position = m_settings.Marker2Position;
                m_settings = copy;
                ApplyAll();
            }
            // Raised under the "Reset" name.
            Raise("Reset");
        }

        /// <summary>Applies the display extras (vertical, reference lines, markers) of the last loaded settings.</summary>
        public void RestoreExtendedSettings()
        {
            lock (m_lock)
            {
                // Nothing happens until LoadSettings has stored a snapshot.
                if (m_loaded == null)
                {
                    return;
                }
                foreach (Channel c in m_channels)
                {
                    ChannelSettings s = m_loaded.Channels.FirstOrDefault(x => string.Equals(x.Name, c.S.Name, StringComparison.OrdinalIgnoreCase));
                    if (s != null)
                    {
                        c.S.VerticalCenter = s.VerticalCenter;
                        c.S.VerticalScale = s.VerticalScale;
                        c.S.ReflineMode = s.ReflineMode;
                        c.S.ReflinesOn = s.ReflinesOn;
                        c.S.Refline1Level = s.Refline1Level;
                        c.S.Refline2Level = s.Refline2Level;
                    }
                }
                m_settings.Marker1Position = m_loaded.Marker1Position;
                m_settings.Marker2Position = m_loaded.Marker2Position;
                // Reapplying matters: the new marker positions set each sensor's statistics gate.
                ApplyAll();
            }
            Raise("Reset");
        }

        /// <summary>Puts back the settings that the last suspended Reset replaced (or the current ones).</summary>
        public void ReloadCurrentSettings()
        {
            // The settings saved by a suspended Reset are used once. Otherwise a clone of the
            // current settings is used, so LoadSettings never works on the live object.
            PowerMeterSettings s = m_reload ?? GetSettings().Clone();
            m_reload = null;
            LoadSettings(s);
            // Called after LoadSettings, which keeps the current display extras and markers. This
            // puts the reloaded ones back as well.
            RestoreExtendedSettings();
        }

        #endregion

        #region simulation

        public void SetSimSignalAmplitude(string ch, float dBm)
        {
            SetSim(ch, s => s.SignalLevel = dBm);
        }

        public void SetSimSignalModulation(string ch, PwrSnsrSimParamWeight weight)
        {
            // The weight goes to the sensor as its numeric enum value.
            SetSim(ch, s => s.Modulation = (int)weight);
        }

        public void SetSimSignalCompression(string ch, PwrSnsrSimParamWeight weight)
        {
            SetSim(ch, s => s.Compression = (int)weight);
        }

        public void SetSimSignalType(string ch, PwrSnsrSimSignalType type)
        {
            SetSim(ch, s => s.SignalType = (int)type);
        }

        /// <summary>Duty cycle in percent.</summary>
        public void SetSimSignalDuty(string ch, float percent)
        {
            SetSim(ch, s => s.Duty = percent);
        }

        public void SetSimSignalPRF(string ch, float prf)
        {
            SetSim(ch, s => s.Prf = prf);
        }

        /// <summary>
        /// SensorOf throws for memory channels. The trace and statistics are cleared so samples of
        /// the old signal do not mix with the new one, and a sweep is requested.
        /// </summary>
        void SetSim(string ch, Action<SimulatedSensor> set)
        {
            lock (m_lock)
            {
                SimulatedSensor s = SensorOf(ch);
                set(s);
                s.ClearTrace();
                s.Statistics.Clear();
                m_sweepNeeded = true;
            }
            Raise("SimSignal");
        }

        #endregion

        /// <summary>Writes the meter-wide and channel settings to the channel's sensor.</summary>
        void Apply(Channel c)
        {
            // Memory channels have no sensor, so nothing is written for them.
            if (c.IsMemory)
            {
                return;
            }
            SimulatedSensor s = c.Sensor;
            PowerMeterSettings m = m_settings;
            // Computed before any value is written. Only a timebase, delay, position or averaging
            // change counts, and only that clears the trace and requests a sweep.
            bool changed = s.Timebase != m.Timebase || s.Delay != m.Delay || s.Position != m.Vernier || s.Averaging != c.S.Averaging;
            s.Timebase = m.Timebase;
            s.Delay = m.Delay;
            s.Position = m.Vernier;
            s.TriggerLevel = m.TriggerLevel;
            s.TriggerSlopePositive = m.TriggerSlope == PwrSnsrTriggerSlopeEnum.TriggerSlopePositive;
            s.TriggerMode = (int)m.TriggerMode;
            s.Holdoff = m.Holdoff;
            s.HoldoffGap = m.HoldoffMode == PwrSnsrHoldoffModeEnum.HoldoffModeGap;
            s.Running = m_initiateContinuous;
            s.Averaging = c.S.Averaging;
            s.HighBandwidth = c.S.Bandwidth == PwrSnsrBandwidthEnum.PWR_SENSOR_HIGH_BANDWIDTH;
            s.FilterState = (int)c.S.FilterState;
            s.FilterTime = c.S.FilterTime;
            s.Frequency = c.S.Frequency;
            s.Offset = c.S.dBOffset;
            s.Units = (int)c.S.Units;
            s.PeakHoldAveraging = c.S.PeakHoldAveraging;
            s.PeakHoldTracking = c.S.PeakHoldTracking;
            s.InternalSkew = c.S.InternalSkew;
            s.ExternalSkew = c.S.ExternalSkew;
            s.SlaveSkew = c.S.SlaveSkew;
            s.StatCapturing = c.S.StatmodeCapturing;
            s.StatGated = c.S.StatmodeGating == PwrSnsrStatGatingEnum.StatGatingMarkers;
            // The gate is ordered whatever the marker order: markers at 3e-3 and 1e-3 give a gate
            // from 1e-3 to 3e-3.
            s.GateStart = Math.Min(m.Marker1Position, m.Marker2Position);
            s.GateEnd = Math.Max(m.Marker1Position, m.Marker2Position);
            s.TermAction = (int)c.S.TermAction;
            // The sensor gets the term count times 1e6, so 2 becomes 2,000,000.
            s.TermCount = c.S.TermCount * 1e6;
            s.TermTime = c.S.TermTime;
            if (changed)
            {
                s.ClearTrace();
                m_sweepNeeded = true;
            }
        }

        void ApplyAll()
        {
            foreach (Channel c in m_channels)
            {
                Apply(c);
            }
            // A sweep is requested even when no sensor value changed.
            m_sweepNeeded = true;
        }

        void SetError(int code, string message)
        {
            // Overwrites any earlier error that ErrorQuery has not yet read.
            m_errorCode = code;
            m_errorMessage = message;
        }

        /// <summary>Raises PropertyChanged (and writes the diagnostic log when TraceLog is on).</summary>
        void Raise(string property)
        {
            // The log line holds a round-trip local timestamp, the resource name and the event
            // name. IO and access errors are ignored so a logging failure does not stop the event;
            // other exceptions propagate.
            if (TraceLog && !string.IsNullOrEmpty(TraceLogPath))
            {
                try
                {
                    File.AppendAllText(TraceLogPath, DateTime.Now.ToString("o") + " " + ResourceName + " " + property + Environment.NewLine);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
            // Handlers run on the caller's thread.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }
    }
}
