// Stand-in for the USB power sensors and their driver (devices not to be had here): one simulated
// peak power sensor.
using System;

namespace PowerSensors
{
    /// <summary>
    /// A simulated sensor. It samples a pulsed RF envelope (level, PRF, duty, modulation and
    /// compression weights, periodic or burst) at 100 MSa/s through its timebase, trigger and
    /// averaging settings. Noise is seeded from the resource name, so runs repeat.
    /// </summary>
    public class SimulatedSensor
    {
        public const double SampleRate = 1e8;
        const int SubSamples = 8;
        const int BurstOn = 5;
        const int BurstPeriods = 10;

        Random m_rng;
        double m_now;
        SensorTrace m_trace;
        int m_averaged;
        double m_statTime;
        double m_lastTrigger = double.NaN;

        public SimulatedSensor(string resource)
        {
            Resource = resource;
            string[] parts = resource.Split(new[] { "::" }, StringSplitOptions.None);
            Model = parts.Length > 2 ? parts[2].Replace("0x", "").Replace("0X", "") : "5500";
            Serial = parts.Length > 3 ? parts[3] : resource;
            Firmware = 1200;
            Fpga = "1.4";
            uint hash = 2166136261;
            foreach (char c in resource.ToUpperInvariant())
            {
                hash = (hash ^ c) * 16777619;
            }
            m_rng = new Random((int)(hash & 0x7fffffff));
            Reset();
        }

        public string Resource { get; private set; }
        public string Model { get; private set; }
        public string Serial { get; private set; }
        public int Firmware { get; set; }
        public string Fpga { get; private set; }
        /// <summary>RTP4000 sensors (model 5400) are average sensors.</summary>
        public bool IsAverageSensor
        {
            get { return Model.StartsWith("54", StringComparison.Ordinal); }
        }

        // the simulated signal
        public float SignalLevel { get; set; }
        public float Prf { get; set; } = 10000;
        public float Duty { get; set; } = 10;
        public int Modulation { get; set; }
        public int Compression { get; set; }
        public int SignalType { get; set; }

        // acquisition (the meter keeps these the same on every sensor)
        public double Timebase { get; set; }
        public double Delay { get; set; }
        public double Position { get; set; }
        public double TriggerLevel { get; set; }
        public bool TriggerSlopePositive { get; set; }
        /// <summary>1 normal, 2 auto, 3 auto level, 4 free run.</summary>
        public int TriggerMode { get; set; }
        public double Holdoff { get; set; }
        public bool HoldoffGap { get; set; }
        public int Points { get; set; } = 501;
        public bool Running { get; set; }

        // channel
        public int Averaging { get; set; }
        public bool HighBandwidth { get; set; }
        public int FilterState { get; set; }
        public double FilterTime { get; set; }
        public double Frequency { get; set; }
        public double Offset { get; set; }
        public int Units { get; set; }
        public int PeakHoldAveraging { get; set; }
        public bool PeakHoldTracking { get; set; }
        public double InternalSkew { get; set; }
        public double ExternalSkew { get; set; }
        public double SlaveSkew { get; set; }
        /// <summary>The internal skew kept by SaveUserCal; Reset starts from it.</summary>
        public double SavedInternalSkew { get; private set; }

        // statistics
        public PowerStatistics Statistics { get; } = new PowerStatistics();
        public bool StatCapturing { get; set; }
        public bool StatGated { get; set; }
        public double GateStart { get; set; }
        public double GateEnd { get; set; }
        /// <summary>0 stop, 1 restart, 2 decimate.</summary>
        public int TermAction { get; set; }
        public double TermCount { get; set; }
        public double TermTime { get; set; }

        /// <summary>Cleared by the driver when the sensor leaves the attached set; it then stops sweeping.</summary>
        public bool Attached { get; set; } = true;
        public int TriggerCount { get; private set; }
        public double TriggerRate { get; private set; }
        public string LastError { get; set; }

        public void Reset()
        {
            Timebase = 20e-6;
            Delay = 0;
            Position = 1;
            TriggerLevel = -20;
            TriggerSlopePositive = true;
            TriggerMode = 2;
            Holdoff = 0;
            HoldoffGap = false;
            Running = true;
            Averaging = 1;
            HighBandwidth = true;
            FilterState = 2;
            FilterTime = 0.01;
            Frequency = 1e9;
            Offset = 0;
            Units = 0;
            PeakHoldAveraging = 1;
            PeakHoldTracking = false;
            InternalSkew = SavedInternalSkew;
            ExternalSkew = SlaveSkew = 0;
            StatCapturing = false;
            StatGated = false;
            TermAction = 1;
            TermCount = 1e8;
            TermTime = 10;
            Statistics.Clear();
            ClearTrace();
        }

        /// <summary>Drops the averaged trace, so the next sweep starts the average again.</summary>
        public void ClearTrace()
        {
            m_averaged = 0;
            m_trace = null;
        }

        /// <summary>Zeroing (and fixed calibration): the sensor restarts its averaged trace.</summary>
        public bool Zero()
        {
            ClearTrace();
            return true;
        }

        public void SaveUserCal()
        {
            SavedInternalSkew = InternalSkew;
        }

        double OnPower
        {
            get { return Math.Pow(10, (SignalLevel - 30) / 10.0); }
        }

        double OffPower
        {
            get { return OnPower * 1e-4; }
        }

        double Ramp
        {
            get { return HighBandwidth ? 6e-9 : 300e-9; }
        }

        double Period
        {
            get { return 1.0 / Math.Max(Prf, 1e-3); }
        }

        double Width
        {
            get { return Math.Max(Duty, 0.001) / 100.0 * Period; }
        }

        bool PulsePresent(long k)
        {
            if (SignalType != 1)
            {
                return true;
            }
            long m = k % BurstPeriods;
            return (m < 0 ? m + BurstPeriods : m) < BurstOn;
        }

        /// <summary>The envelope power in watts at time t (seconds of the simulation clock).</summary>
        public double Envelope(double t)
        {
            double T = Period;
            long k = (long)Math.Floor(t / T);
            double phase = t - k * T;
            double a = 0;
            if (PulsePresent(k))
            {
                double w = Width;
                double r = Math.Min(Ramp, w);
                if (phase < r) a = phase / r;
                else if (phase < w) a = 1;
                else if (phase < w + r) a = 1 - (phase - w) / r;
            }
            double on = OnPower;
            double p = (on - OffPower) * a * a;
            double m = Weight(Modulation, 0.1, 0.3, 1.0);
            if (m > 0)
            {
                p *= (1 - m) + m * -Math.Log(1 - m_rng.NextDouble());
            }
            double c = Weight(Compression, 0.2, 0.5, 0.8);
            if (c > 0)
            {
                p = p * (1 + c) / (1 + c * p / on);
            }
            p += OffPower;
            p *= 1 + 0.01 * Gauss();
            p += 1e-10 * Math.Abs(Gauss());
            return p * Math.Pow(10, Offset / 10.0);
        }

        static double Weight(int w, double light, double medium, double heavy)
        {
            return w == 1 ? light : w == 2 ? medium : w == 3 ? heavy : 0;
        }

        double Gauss()
        {
            double u1 = 1 - m_rng.NextDouble();
            double u2 = m_rng.NextDouble();
            return Math.Sqrt(-2 * Math.Log(u1)) * Math.Cos(2 * Math.PI * u2);
        }

        /// <summary>
        /// The next time at or after 'after' where the envelope crosses the trigger level with the
        /// trigger slope, or NaN when the signal never reaches the level.
        /// </summary>
        public double FindTrigger(double after)
        {
            double level = Math.Pow(10, (TriggerLevel - 30) / 10.0) / Math.Pow(10, Offset / 10.0);
            double on = OnPower;
            double off = OffPower;
            if (level <= off || level >= on)
            {
                return double.NaN;
            }
            double f = Math.Sqrt((level - off) / (on - off));
            double r = Math.Min(Ramp, Width);
            double within = TriggerSlopePositive ? f * r : Width + (1 - f) * r;
            double T = Period;
            long k = (long)Math.Ceiling((after - within) / T);
            for (int n = 0; n < 2 * BurstPeriods; n++, k++)
            {
                if (PulsePresent(k))
                {
                    return k * T + within;
                }
            }
            return double.NaN;
        }

        /// <summary>
        /// Finds the next trigger from this sensor's own signal (after the holdoff), or none in
        /// free run / when auto mode times out.
        /// </summary>
        public double NextTrigger()
        {
            double after = m_now;
            if (!double.IsNaN(m_lastTrigger))
            {
                // re-arms on a later pulse; the normal holdoff counts from the last trigger, the
                // gap holdoff from the end of the sweep (added to the clock in Sweep)
                after = Math.Max(after, m_lastTrigger + Math.Max(Period / 2, HoldoffGap ? 0 : Holdoff));
            }
            if (TriggerMode == 4)
            {
                return double.NaN;
            }
            return FindTrigger(after);
        }

        /// <summary>
        /// Takes one sweep triggered at tTrigger (simulation clock; NaN = untriggered, at the
        /// current time) and folds it into the averaged trace.
        /// </summary>
        public SensorTrace Sweep(double tTrigger)
        {
            if (!Attached)
            {
                throw new System.IO.IOException("Power sensor removed: " + Resource);
            }
            bool triggered = !double.IsNaN(tTrigger);
            if (!triggered)
            {
                tTrigger = m_now + Timebase * Position;
                TriggerRate = 0;
            }
            else
            {
                if (!double.IsNaN(m_lastTrigger) && tTrigger > m_lastTrigger)
                {
                    TriggerRate = 1.0 / (tTrigger - m_lastTrigger);
                }
                m_lastTrigger = tTrigger;
                TriggerCount++;
            }
            int n = Math.Max(2, Points);
            double span = 10 * Timebase;
            double dt = span / (n - 1);
            var trace = new SensorTrace
            {
                Min = new float[n],
                Avg = new float[n],
                Max = new float[n],
                Start = Delay - Position * Timebase,
                TimePerPoint = dt
            };
            // a skew delays the trigger, so the signal shows that much earlier (the automated
            // deskew adds the measured edge delay to it)
            double skew = InternalSkew + ExternalSkew + SlaveSkew;
            for (int i = 0; i < n; i++)
            {
                double t0 = tTrigger + trace.TimeOf(i) + skew;
                double sum = 0, mn = double.MaxValue, mx = double.MinValue;
                for (int j = 0; j < SubSamples; j++)
                {
                    double p = Envelope(t0 + ((j + 0.5) / SubSamples - 0.5) * dt);
                    sum += p;
                    mn = Math.Min(mn, p);
                    mx = Math.Max(mx, p);
                }
                trace.Avg[i] = (float)(sum / SubSamples);
                trace.Min[i] = (float)mn;
                trace.Max[i] = (float)mx;
            }
            m_now = tTrigger + trace.Start + span;
            if (HoldoffGap)
            {
                m_now += Holdoff;
            }
            if (m_trace == null || m_trace.Count != n || m_trace.TimePerPoint != dt || m_trace.Start != trace.Start)
            {
                m_averaged = 0;
            }
            m_averaged = Math.Min(m_averaged + 1, Math.Max(1, Averaging));
            if (m_averaged == 1)
            {
                m_trace = trace;
            }
            else
            {
                float w = 1f / m_averaged;
                for (int i = 0; i < n; i++)
                {
                    m_trace.Avg[i] += (trace.Avg[i] - m_trace.Avg[i]) * w;
                    m_trace.Min[i] += (trace.Min[i] - m_trace.Min[i]) * w;
                    m_trace.Max[i] += (trace.Max[i] - m_trace.Max[i]) * w;
                }
            }
            return m_trace;
        }

        /// <summary>The last (averaged) trace, or null before the first sweep.</summary>
        public SensorTrace Trace
        {
            get { return m_trace; }
        }

        /// <summary>
        /// Adds one block of contiguous samples to the statistics while capturing, then applies the
        /// terminal action when the count or time is reached.
        /// </summary>
        public void StatStep(int samples)
        {
            if (!StatCapturing)
            {
                return;
            }
            if (Statistics.Count >= TermCount || Statistics.Seconds >= TermTime)
            {
                if (TermAction == 0)
                {
                    return;
                }
                if (TermAction == 1)
                {
                    Statistics.Clear();
                }
                else
                {
                    Statistics.Decimate();
                }
            }
            double dt = 1.0 / SampleRate;
            double T = Period;
            for (int i = 0; i < samples; i++)
            {
                m_statTime += dt;
                if (StatGated)
                {
                    double phase = m_statTime - Math.Floor(m_statTime / T) * T;
                    if (phase < GateStart || phase > GateEnd)
                    {
                        continue;
                    }
                }
                Statistics.Add(Envelope(m_statTime));
            }
            Statistics.Seconds += samples * dt;
        }
    }
}
