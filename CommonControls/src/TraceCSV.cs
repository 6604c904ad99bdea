/*
 * Turns one snapshot of a power meter's acquisition into delimited text. RecordData queries the
 * meter, which the constructor looks up once by resource name, for each enabled channel. It stores
 * the timing values, per-channel metadata and the min, average and max traces picked by Settings.
 * ToString then joins the optional header block from GetHeaderInfo and the table from GetBody.
 * Call RecordData before ToString; until then the trace count is 0, so the body holds only the
 * headings row.
 */
using System;
using System.Text;
using System.Collections.Generic;
using PowerMeterManagement;
using System.Diagnostics;
using System.Globalization;

namespace CommonControls
{
    class TraceCSV
    {
        private String ResourceName { get; set; }
        private VirtualPowerMeter Meter { get; set; }
        /// <summary>
        /// Row count for GetBody. RecordData overwrites it for each enabled channel, so the last
        /// enabled channel decides it, together with mTimePerPoint and mTraceStart.
        /// </summary>
        private int mTraceCount;

        /// <summary>
        /// These three memory-channel dictionaries are filled only for channels whose name contains
        /// MEM and whose timebase or start time differs from the meter's.
        /// </summary>
        private Dictionary<String, int> mMemChanTraceCountPairs = new Dictionary<string, int>();
        private double mTimePerPoint;

        private Dictionary<String, double> mMemChanTimePerPointPairs = new Dictionary<string, double>();
        private double mTraceStart;

        private Dictionary<String, double> mMemChanTraceStartPairs = new Dictionary<string, double>();

        /// <summary>
        /// Holds construction time until RecordData refreshes it.
        /// </summary>
        private DateTime mTimeStamp = DateTime.Now;

        /// <summary>
        /// Keyed by channel name. RecordData uses Add, which throws ArgumentException if the meter
        /// reports the same enabled channel name twice.
        /// </summary>
        private Dictionary<String, String> mChannelunitPairs = new Dictionary<string, string>();
        private Dictionary<String, double> mChannelFreqPairs = new Dictionary<string, double>();
        private Dictionary<String, String> mChannelModelPairs = new Dictionary<string, string>();
        private Dictionary<String, String> mChannelSNPairs = new Dictionary<string, string>();
        public TraceCSV(string resourceName)
        {
            this.ResourceName = resourceName;
            this.Meter = VirtualPowerMeter.GetByResourceName(resourceName);

            // Defaults give a header block, a headings row, comma delimiters and CRLF line ends;
            // callers can change them before ToString.
            this.ShowTraceHeadings = true;
            this.ShowTraceInfo = true;
            this.LineTerminator = "\r\n";
            this.Delimiter = ",";
        }
        
        public bool ShowTraceHeadings { get; set; }
        public bool ShowTraceInfo { get; set; }
        public string LineTerminator { get; set; }
        public string Delimiter { get; set; }
        /// <summary>
        /// ShowTraceInfo gates only the header block, while ShowTraceHeadings is checked inside
        /// GetBody for the column row.
        /// </summary>
        public override string ToString()
        {
            StringBuilder Result = new StringBuilder();

            if (ShowTraceInfo)
            {
                Result.Append(GetHeaderInfo());
            }
            Result.Append(GetBody());

            return Result.ToString();
        }

        private string GetHeaderInfo()
        {
            StringBuilder Result = new StringBuilder();
            // The timestamp goes through the current culture's formatting; numbers are written
            // with the invariant culture, so their decimal separator is always a period.
            Result.Append("Date:" + Delimiter + mTimeStamp + LineTerminator);
            Result.Append("Number of points:" + Delimiter + (mTraceCount) + LineTerminator);
            Result.Append("Trace start(s):" + Delimiter + mTraceStart.ToString(CultureInfo.InvariantCulture) + LineTerminator);
            Result.Append("Time per point(s):" + Delimiter + mTimePerPoint.ToString(CultureInfo.InvariantCulture) + LineTerminator);
            foreach(string s in mMemChanTraceCountPairs.Keys)
            {
                Result.Append(s + " Number of points:" + Delimiter + (mMemChanTraceCountPairs[s]) + LineTerminator);
            }
            foreach (string s in mMemChanTimePerPointPairs.Keys)
            {
                Result.Append(s + " Time Per point:" + Delimiter + mMemChanTimePerPointPairs[s].ToString(CultureInfo.InvariantCulture) + LineTerminator);
            }
            foreach (string s in mMemChanTraceStartPairs.Keys)
            {
                Result.Append(s + " Trace start(s):" + Delimiter + mMemChanTraceStartPairs[s].ToString(CultureInfo.InvariantCulture) + LineTerminator);
            }
            // The four metadata loops below share the same unanchored, case-sensitive filter: any
            // key containing lowercase "max" or "min" anywhere is skipped, so "Terminal" is
            // skipped but "MAX1" is written.
            foreach (string s in mChannelunitPairs.Keys)
            {
                if (!System.Text.RegularExpressions.Regex.Match(s, "max|min").Success)
                {
                    Result.Append(s + " units:" + Delimiter + (mChannelunitPairs[s]) + LineTerminator);
                }
            }
            foreach (string s in mChannelModelPairs.Keys)
            {
                if (!System.Text.RegularExpressions.Regex.Match(s, "max|min").Success)
                {
                    Result.Append(s + " model:" + Delimiter + (mChannelModelPairs[s]) + LineTerminator);
                }
            }
            foreach (string s in mChannelSNPairs.Keys)
            {
                if (!System.Text.RegularExpressions.Regex.Match(s, "max|min").Success)
                {
                    Result.Append(s + " sn:" + Delimiter + (mChannelSNPairs[s]) + LineTerminator);
                }
            }
            foreach (string s in mChannelFreqPairs.Keys)
            {
                if (!System.Text.RegularExpressions.Regex.Match(s, "max|min").Success)
                {
                    Result.Append(s + " freq.:" + Delimiter + mChannelFreqPairs[s].ToString(CultureInfo.InvariantCulture) + LineTerminator);
                }
            }
            return Result.ToString();
        }



        /// <summary>
        /// Parallel lists: heading i names trace i. RecordData always adds them in pairs, and
        /// GetBody indexes m_Traces by the headings count.
        /// </summary>
        List<string> m_Headings = new List<string>();
        List<float[]> m_Traces = new List<float[]>();
        private string GetBody()
        {
            StringBuilder Result = new StringBuilder();
            int tracecount = m_Headings.Count;
            if (ShowTraceHeadings)
            {
                // The headings row starts with a Time column, and no delimiter follows the last
                // heading.
                Result.Append("Time" + Delimiter);
                for (int i = 0; i < tracecount; i++)
                {
                    Result.Append(m_Headings[i]);
                    if (i < tracecount - 1)
                    {
                        Result.Append(Delimiter);
                    }
                }
                Result.Append(LineTerminator);
            }

            // Each row's time comes from the start and step, not from the meter; with start 0.001
            // and step 0.0005, row 2 is 0.001 + 2 × 0.0005 = 0.002.
            for (int j = 0; j < mTraceCount; j++)
            {
                double t = mTraceStart + j * mTimePerPoint;
                Result.Append(t.ToString(CultureInfo.InvariantCulture));
                Result.Append(Delimiter);
                // With no traces selected, each row is just the time followed by a delimiter.
                for (int i = 0; i < tracecount; i++)
                {
                    // A trace shorter than mTraceCount leaves its cell empty on the extra rows.
                    if (j < m_Traces[i].Length)
                    {
                        Result.Append(m_Traces[i][j].ToString(CultureInfo.InvariantCulture));
                    }
                    if (i < tracecount - 1)
                    {
                        Result.Append(Delimiter);
                    }
                }
                Result.Append(LineTerminator);
            }
            return Result.ToString();
        }

        public void RecordData()
        {

            string[] chans = Meter.GetChannelNames();
            
            // Everything from a previous capture is cleared first, so ToString never mixes two
            // captures.
            mChannelunitPairs.Clear();
            mChannelFreqPairs.Clear();
            mChannelModelPairs.Clear();
            mChannelSNPairs.Clear();
            mMemChanTraceCountPairs.Clear();
            mMemChanTimePerPointPairs.Clear();
            mMemChanTraceStartPairs.Clear();
            m_Headings.Clear();
            m_Traces.Clear();
            mTimeStamp = DateTime.Now;
            int _numpoints = 0;
            double _sampleRate = 0;
            double _triggerRate = 0;
            double _timesincelast = 0;
            double _timefromstart = 0;
            int _status = 0;
            foreach (string chan in chans)
            {
                // Disabled channels add no columns and no metadata, and leave the timing fields as
                // they were.
                if (Meter.GetChannelOnOff(chan))
                {
                    Meter.GetAcqStatusArray(chan, out _numpoints, out _sampleRate, out _triggerRate, out  _timesincelast, out  _timefromstart, out  _status);
                    mTraceCount = _numpoints;
                    // Spreads the elapsed time over the gaps between points; 0.01 s over 101
                    // points gives 0.01 / 100 = 0.0001 s. With one point the divisor is 0, and
                    // because the dividend is a double the result is infinity or NaN, not an
                    // exception.
                    mTimePerPoint = _timesincelast / (_numpoints - 1);
                    mTraceStart = _timefromstart;
                    
                    PwrSnsrUnitsEnum chnelUnit = Meter.GetChannelUnits(chan);
                    mChannelunitPairs.Add(chan, Utilities.GetUnitString(chnelUnit));
                    mChannelModelPairs.Add(chan, Meter.GetChannelModelNumber(chan));
                    mChannelSNPairs.Add(chan, Meter.GetChannelSerialNumber(chan));
                    mChannelFreqPairs.Add(chan, Meter.GetFrequency(chan));

                    float[] minTrace = new float[0];
                    float[] maxTrace = new float[0];
                    float[] avgTrace = new float[0];

                    // The out arguments replace the empty arrays set up above.
                    Meter.FetchWaveformMinMax(chan, out minTrace, out maxTrace, out avgTrace);

                    // Columns for a channel come in the order Min, average, Max. Envelope forces
                    // both Min and Max even when ShowMin or ShowMax is off.
                    if (Settings.Default.ShowMin || Settings.Default.Envelope)
                    {
                        m_Headings.Add(chan + " Min");
                        m_Traces.Add(minTrace);
                    }
                    if (Settings.Default.ShowAvg)
                    {
                        m_Headings.Add(chan);
                        m_Traces.Add(avgTrace);
                    }
                    if (Settings.Default.ShowMax || Settings.Default.Envelope)
                    {
                        m_Headings.Add(chan + " Max");
                        m_Traces.Add(maxTrace);
                    }
                    // ToUpper makes the MEM test case-insensitive, so "mem1" also matches.
                    if (chan.ToUpper().Contains("MEM"))
                    {
                        float cStartTime = Meter.GetChannelStartTime(chan);
                        float cTimebase = Meter.GetChannelTimebase(chan);
                        // Metadata is recorded only when the channel's timing differs from the
                        // meter's. Timing counts as the same when the timebases are equal and the
                        // start times differ by at most 0.0001 × Timebase; with a timebase of
                        // 0.001 the allowed difference is 1e-7 s.
                        if (!(Meter.Timebase == cTimebase && Math.Abs(cStartTime-Meter.GetTraceStartTime()) <= Meter.Timebase * 0.0001))
                        {
                            mMemChanTraceCountPairs.Add(chan, Meter.GetCcdfTraceCount(chan));
                            // With cTimebase 0.001 and a count of 501, this gives (0.001 × 10) /
                            // 500 = 2e-5 s per point.
                            mMemChanTimePerPointPairs.Add(chan, (cTimebase * 10) / (Meter.GetCcdfTraceCount(chan) - 1));
                            mMemChanTraceStartPairs.Add(chan, cStartTime);
                        }
                    }
                }
            }
        }
    }
}
