using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PowerMeterManagement;

namespace CommonControls
{
    /// <summary>
    /// Class which provides methods for exporting CCDF traces as a CSV file
    /// </summary>
    internal class CcdfCsv
    {
        /// <summary>
        /// Creates a new instance of the <see cref="CcdfCsv"/> class
        /// </summary>
        /// <param name="resourceName">The resource name of the meter for which data will be recorded</param>
        public CcdfCsv(string resourceName)
        {
            ResourceName = resourceName;
            // The meter is looked up once, so later RecordData calls query this same instance for
            // channel names, models and serial numbers.
            Meter = VirtualPowerMeter.GetByResourceName(resourceName);
            ShowTraceHeadings = true;
            ShowTraceInfo = true;
            LineTerminator = "\r\n";
            Delimiter = ",";
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the beginning of the csv will contain trace headings
        /// </summary>
        public bool ShowTraceHeadings { get; set; }

        /// <summary>
        /// Gets or sets a value that indicates whether the beginning of the csv will contain info about when the data was recorded and by what device
        /// </summary>
        public bool ShowTraceInfo { get; set; }

        /// <summary>
        /// Gets or sets the character to be used at the end of each sweep
        /// </summary>
        public string LineTerminator { get; set; }

        /// <summary>
        /// Gets or sets the character to be used between the elements in each sweep
        /// </summary>
        public string Delimiter { get; set; }

        /// <summary>
        /// Gets the resource name of the meter for which data will be recorded
        /// </summary>
        private string ResourceName { get; set; }

        /// <summary>
        /// Gets the number of elements in each trace
        /// </summary>
        private int mTraceCount = 0;

        /// <summary>
        /// Gets and sets the measurement timestamp
        /// </summary>
        private DateTime mTimeStamp = DateTime.Now;

        /// <summary>
        /// Gets and sets a dictionary of channel-model# pairs
        /// </summary>
        private Dictionary<string, string> mChannelModelPairs = new Dictionary<string, string>();

        /// <summary>
        /// Gets and sets a dictionary of channel-serial# pairs
        /// </summary>
        private Dictionary<string, string> mChannelSNPairs = new Dictionary<string, string>();

        /// <summary>
        /// Gets and sets a <see cref="List{string}"/> of trace headings
        /// </summary>
        private List<string> m_Headings = new List<string>();

        /// <summary>
        /// Gets and sets a <see cref="List{float[]}"/> of data points for each trace
        /// </summary>
        private List<float[]> m_Traces = new List<float[]>();

        /// <summary>
        /// Gets and sets a <see cref="List{float}"/> of values for the x axis
        /// </summary>
        private List<float> m_xvals = new List<float>();

        /// <summary>
        /// Gets the meter which is the source of this data
        /// </summary>
        private VirtualPowerMeter Meter { get; set; }

        /// <summary>
        /// Converts the data to a CSV formatted <see cref="string"/>
        /// </summary>
        /// <returns>The CSV formatted <see cref="string"/></returns>
        public override string ToString()
        {
            // Header info, when enabled, always precedes the body; nothing is read from the meter
            // here, only values saved by RecordData.
            var Result = new StringBuilder();
            if (ShowTraceInfo)
            {
                Result.Append(GetHeaderInfo());
            }

            Result.Append(GetBody());
            return Result.ToString();
        }

        private string GetHeaderInfo()
        {
            var Result = new StringBuilder();

            // The timestamp uses the current culture's DateTime format, which can itself contain
            // the delimiter in some cultures.
            Result.Append("Date:" + Delimiter + mTimeStamp + LineTerminator);
            Result.Append("Number of data points:" + Delimiter + mTraceCount + LineTerminator);

            foreach (var Channel in mChannelModelPairs.Keys)
            {
                Result.Append(Channel + " model:" + Delimiter + mChannelModelPairs[Channel] + LineTerminator);
            }

            foreach (var Channel in mChannelSNPairs.Keys)
            {
                Result.Append(Channel + " sn:" + Delimiter + mChannelSNPairs[Channel] + LineTerminator);
            }

            // AdditonalHeaderItems is never set here; when it is unassigned no extra lines are written.
            foreach (var AdditionalInfo in AdditonalHeaderItems ?? new string[0][])
            {
                foreach (var Element in AdditionalInfo)
                {
                    // Each element is followed by a delimiter, so every extra header line ends
                    // with a trailing delimiter, e.g. {"a","b"} gives "a,b," then the terminator.
                    Result.Append(Element + Delimiter);
                }

                Result.Append(LineTerminator);
            }

            return Result.ToString();
        }

        private string GetBody()
        {
            var Result = new StringBuilder();
            var ChannelCount = m_Headings.Count;
            if (ShowTraceHeadings)
            {
                // The first column title is fixed as "dB" and describes the x values.
                Result.Append("dB");
                Result.Append(Delimiter);
                for (int i = 0; i < ChannelCount; i++)
                {
                    Result.Append(m_Headings[i]);
                    // No delimiter follows the last column, unlike the extra header lines.
                    if (i < ChannelCount - 1)
                    {
                        Result.Append(Delimiter);
                    }
                }
                Result.Append(LineTerminator);
            }

            // One row per point: the x value, then one value per series, so a row is "x,v0,v1"
            // with two series. Values are written with the invariant culture, so the decimal
            // separator is always a period.
            for (int i = 0; i < mTraceCount; i++)
            {
                Result.Append(m_xvals[i].ToString(CultureInfo.InvariantCulture));
                Result.Append(Delimiter);
                for (int j = 0; j < ChannelCount; j++)
                {
                    Result.Append(m_Traces[j][i].ToString(CultureInfo.InvariantCulture));
                    if (j < ChannelCount - 1)
                    {
                        Result.Append(Delimiter);
                    }
                }
                Result.Append(LineTerminator);
            }

            return Result.ToString();
        }

        /// <summary>
        /// Gets and sets values to be included in the file header at the top.  New records are inserted as individual lines.
        /// </summary>
        public string[][] AdditonalHeaderItems { get; set; }

        /// <summary>
        /// Records the specified data
        /// </summary>
        /// <param name="channels"></param>
        /// <param name="xvals"></param>
        /// <param name="data"></param>
        public void RecordData(string[] channels, float[] xvals, float[][] data)
        {
            mTimeStamp = DateTime.Now;
            // Point count comes only from the first series, so data must hold at least one array;
            // an empty or null data throws here. Every series and xvals must have at least this
            // many elements or GetBody indexes past their end.
            mTraceCount = data[0].Count();

            m_Headings.Clear();
            mChannelModelPairs.Clear();
            mChannelSNPairs.Clear();

            ///clear existing data
            m_Headings.Clear();
            m_xvals.Clear();
            m_xvals.AddRange(xvals);

            var MeasurementChannels = Meter.GetMeasChannelNames();
            foreach (var Channel in MeasurementChannels)
            {
            }

            // Headings follow the order of channels, and GetBody pairs heading j with series j of
            // data, so channels and data must be given in the same order.
            foreach (var Trace in channels)
            {
                // A trace whose name contains "gaussian" in any case gets a column heading but no
                // model or serial line, since no sensor is queried for it.
                if (!Trace.ToLower().Contains("gaussian"))
                {
                    // Dictionary.Add throws on a duplicate key, so channels must not repeat a
                    // name.
                    mChannelModelPairs.Add(Trace, Meter.GetChannelModelNumber(Trace));
                    mChannelSNPairs.Add(Trace, Meter.GetChannelSerialNumber(Trace));
                }
                    
                m_Headings.Add(Trace + " %");
            }

            ///record the data series
            m_Traces.Clear();
            foreach (var Trace in data)
            {
                // The arrays are stored by reference, so a caller that changes them after this
                // call changes the later CSV output.
                m_Traces.Add(Trace);
            }
        }
    }
}
