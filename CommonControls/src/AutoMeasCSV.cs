/*
 * Turns a grid of measurement strings into CSV text, with optional header lines describing each
 * active power meter channel. RecordData stores the grid and, at the same moment, reads the unit,
 * model, serial number and frequency of every channel that is switched on from the meter found by
 * resource name. ToString then writes the header block from those readings followed by the body: a
 * heading row of channel names and one line per grid row. Until RecordData has been called,
 * ToString emits only the date line, any additional header items and a heading row reading
 * "Parameter,".
 */
using PowerMeterManagement;
using System.Text;
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace CommonControls
{
    internal class AutoMeasCSV
    {
        private string ResourceName { get; set; }
        private VirtualPowerMeter Meter { get; set; }

        public AutoMeasCSV(string resourceName)
        {
            this.ResourceName = resourceName;

            // The meter is resolved once here, and every later RecordData call reads channel state
            // from this same object.
            Meter = VirtualPowerMeter.GetByResourceName(resourceName);


            // The defaults produce comma-separated, CRLF-terminated output with both the header
            // block and the heading row included. Callers can change any of these properties
            // before calling ToString.
            this.ShowColumnHeadings = true;
            this.ShowHeader = true;
            this.LineTerminator = "\r\n";
            this.Delimiter = ",";
        }
        public bool ShowColumnHeadings { get; set; }
        public string LineTerminator { get; set; }
        public string Delimiter { get; set; }
        public bool ShowHeader { get; set; }

        /// <summary>
        /// Set when the object is built and refreshed by every RecordData call, so the "Date:" line
        /// shows when the data was last recorded.
        /// </summary>
        private DateTime mTimeStamp = DateTime.Now;
        /// <summary>
        /// These four maps are all keyed by channel name and filled together in RecordData, so each
        /// holds exactly the channels that were on at that time.
        /// </summary>
        Dictionary<string, string> mChannelunitPairs = new Dictionary<string, string>();
        Dictionary<string, double> mChannelFreqPairs = new Dictionary<string, double>();
        Dictionary<string, string> mChannelModelPairs = new Dictionary<string, string>();
        Dictionary<string, string> mChannelSNPairs = new Dictionary<string, string>();

        List<string> m_Headings = new List<string>();
        /// <summary>
        /// Starts empty (0 by 0), so the body loop writes no data rows until RecordData supplies a
        /// grid.
        /// </summary>
        string[,] m_values = new string[0, 0];
        /// <summary>
        /// The header block comes first when ShowHeader is true, and the body always follows it.
        /// </summary>
        public override string ToString()
        {
            StringBuilder info = new StringBuilder();
            if (this.ShowHeader)
            {
                info.Append(this.GetHeaderInfo());
            }
            info.Append(this.GetBody());
            return info.ToString();
        }

        /// <summary>
        /// Returns the Header Information that is included in the CSV file.
        /// </summary>
        /// <returns></returns>
        private string GetHeaderInfo()
        {
            StringBuilder headerBuilder = new StringBuilder();
            // The timestamp is formatted by DateTime's default ToString, which depends on the
            // current culture.
            headerBuilder.Append("Date:" + Delimiter + mTimeStamp + LineTerminator);

            // Lines are grouped by property (all units, then all models, serials and frequencies)
            // rather than by channel.
            foreach (string key in mChannelunitPairs.Keys)
            {
                // Any channel whose name contains "max" or "min" (case-sensitive) is left out of
                // every header group. It still appears in the heading row, because m_Headings is
                // not filtered.
                if (!Regex.IsMatch(key, @"max|min"))
                {
                    headerBuilder.Append(key + " units:" + Delimiter + mChannelunitPairs[key] + LineTerminator);
                }
            }
            foreach (string key in mChannelModelPairs.Keys)
            {
                if (!Regex.IsMatch(key, @"max|min"))
                {
                    headerBuilder.Append(key + " model:" + Delimiter + mChannelModelPairs[key] + LineTerminator);
                }
            }
            foreach (string key in mChannelSNPairs.Keys)
            {
                if (!Regex.IsMatch(key, @"max|min"))
                {
                    headerBuilder.Append(key + " sn:" + Delimiter + mChannelSNPairs[key] + LineTerminator);
                }
            }
            foreach (string key in mChannelFreqPairs.Keys)
            {
                if (!Regex.IsMatch(key, @"max|min"))
                {
                    // The frequency is written with the invariant culture, so a decimal comma
                    // cannot clash with the default "," delimiter.
                    headerBuilder.Append(key + " freq.:" + Delimiter + mChannelFreqPairs[key].ToString(System.Globalization.CultureInfo.InvariantCulture) + LineTerminator);
                }
            }
            // Each inner array becomes one header line with its cells joined by Delimiter. For
            // example, {{"Operator","X"},{"Note"}} gives "Operator,X\r\nNote\r\n". An empty inner
            // array adds nothing, not even a line terminator.
            if (this.AdditonalHeaderItems != null)
            {
                for (int rowIndex = 0; rowIndex < this.AdditonalHeaderItems.Length; rowIndex++)
                {
                    for (int colIndex = 0; colIndex < AdditonalHeaderItems[rowIndex].Length; colIndex++)
                    {
                        headerBuilder.Append(AdditonalHeaderItems[rowIndex][colIndex]);
                        if (colIndex < AdditonalHeaderItems[rowIndex].Length - 1)
                        {
                            headerBuilder.Append(Delimiter);
                        }
                        else
                        {
                            headerBuilder.Append(LineTerminator);
                        }
                    }
                }
            }
            return headerBuilder.ToString();
        }
        /// <summary>
        /// Returns a two dimensional array to append as header information.
        /// </summary>
        public string[][] AdditonalHeaderItems { get; set; }
        /// <summary>
        /// Gets the data inside this CSV file.
        /// </summary>
        /// <returns></returns>
        private string GetBody()
        {
            StringBuilder values = new StringBuilder();
            int headingsCount = this.m_Headings.Count;
            // Example: headings A and B give "Parameter,A,B\r\n". This row therefore has one more
            // cell than there are channels.
            if (this.ShowColumnHeadings)
            {
                //every row start with data to make it more exceptable to CSV reader.
                values.Append("Parameter" + Delimiter);
                for (int index = 0; index < headingsCount; index++)
                {
                    values.Append(this.m_Headings[index]);
                    if (index < headingsCount - 1)
                    {
                        values.Append(Delimiter);
                    }
                }
                values.Append(LineTerminator);
            }
            // Data rows follow the grid's dimensions, not the heading count, so the row and column
            // counts come entirely from the array passed to RecordData.
            int numRows = this.m_values.GetLength(0);
            for (int rowIndex = 0; rowIndex < numRows; rowIndex++)
            {
                int numCols = this.m_values.GetLength(1);
                for (int colIndex = 0; colIndex < numCols; colIndex++)
                {
                    string value = this.m_values[rowIndex, colIndex];
                    // A missing cell is written as "NaN", so column positions stay aligned.
                    if (value == null)
                    {
                        value = "NaN";
                    }
                    // The whole-token replacements must run before the general en dash replacement
                    // below. If they ran after it, "–High–" would already have become "-High-" and
                    // would no longer match. For example, "–.–––" becomes "NaN" and "–Low–"
                    // becomes "Low".
                    value = value.Replace(@"–.–––", "NaN");
                    value = value.Replace(@"–High–", "High");
                    value = value.Replace(@"–Low–", "Low");
                    //these are non 7bit ascii character and causes problem while reading.
                    value = value.Replace(@"–", "-");
                    value = value.Replace(@"μ", "u");

                    //every row start with data to make it more exceptable to CSV reader.
                    values.Append(value);
                    if (colIndex < numCols - 1)
                    {
                        values.Append(Delimiter);
                    }
                }
                values.Append(LineTerminator);
            }
            return values.ToString();
        }
        /// <summary>
        /// Captures a snapshot for the next ToString: the value grid plus the metadata of every
        /// channel that is on at this moment.
        /// </summary>
        public void RecordData(string[,] values)
        {
            // Only the array reference is stored, so changes the caller makes to it later will
            // appear in the output.
            this.m_values = values;

            string[] channels = Meter.GetChannelNames();
            // Clearing first lets RecordData be called repeatedly. Without it, Dictionary.Add
            // would throw for a channel name that is already present.
            mChannelunitPairs.Clear();
            mChannelFreqPairs.Clear();
            mChannelModelPairs.Clear();
            mChannelSNPairs.Clear();
            this.m_Headings.Clear();
            mTimeStamp = DateTime.Now;

            foreach (string channel in channels)
            {
                // Channels that are switched off get no heading and no header lines, which is why
                // the heading row can be shorter than the meter's full channel list.
                if (Meter.GetChannelOnOff(channel))
                {
                    PwrSnsrUnitsEnum units = Meter.GetChannelUnits(channel);
                    mChannelunitPairs.Add(channel, Utilities.GetUnitString(units));
                    mChannelModelPairs.Add(channel, Meter.GetChannelModelNumber(channel));
                    mChannelSNPairs.Add(channel, Meter.GetChannelSerialNumber(channel));
                    mChannelFreqPairs.Add(channel, Meter.GetFrequency(channel));
                    m_Headings.Add(channel);
                }
            }
        }
    }
}
