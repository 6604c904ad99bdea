/*
 * Checks the three CSV writers (trace, automatic measurements and CCDF) against a simulated
 * two-channel meter whose CH2 reads in watts. Each test opens a meter with OpenMeter, builds a
 * writer on its resource name, records data and splits the text into lines. The assertions cover
 * the header lines, the column heading and the row and column counts. Settings.Default.Envelope
 * and ShowAvg are shared settings that the trace tests set before recording.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using CommonControls;
using PowerMeterManagement;
using PowerSensors;
using Xunit;

namespace ZenroFen.Tests
{
    /// <summary>The CSV writers on a two-channel simulated meter (CH1 in dBm, CH2 in watts).</summary>
    public class CsvTests
    {
        static string[] Lines(string text)
        {
            // The text ends with a line break, so this split leaves an empty string as the last
            // element, which the row counts below allow for.
            return text.Split(new[] { "\r\n" }, StringSplitOptions.None);
        }

        /// <summary>Runs the job on this thread in a culture whose decimal separator is a comma.</summary>
        static void InGerman(Action job)
        {
            // The culture in use is kept so that the finally block can put it back even when an
            // assertion inside the job throws.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                job();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        static VirtualPowerMeter OpenMeter()
        {
            VirtualPowerMeter meter = PowerMeterTests.OpenPulseMeter(2);
            // With CH2 in watts, the header must show a different unit for each channel ("dBm" and
            // "W").
            meter.SetChannelUnits(PwrSnsrUnitsEnum.Watts, "CH2");
            return meter;
        }

        [Fact]
        public void TraceCsvHasHeaderAndOneColumnPerChannel()
        {
            VirtualPowerMeter meter = OpenMeter();
            Settings.Default.Envelope = true;
            Settings.Default.ShowAvg = true;
            var csv = new TraceCSV(meter.ResourceName);
            csv.RecordData();
            string[] lines = Lines(csv.ToString());
            Assert.Equal("Number of points:,501", lines[1]);
            Assert.Contains("CH1 units:,dBm", lines);
            Assert.Contains("CH2 units:,W", lines);
            Assert.Contains("CH2 sn:," + meter.GetChannelSerialNumber("CH2"), lines);
            // The heading has Time plus Min, value and Max for each channel: 1 + 3 × 2 = 7 fields,
            // as checked on the first data row.
            int heading = Array.IndexOf(lines, "Time,CH1 Min,CH1,CH1 Max,CH2 Min,CH2,CH2 Max");
            Assert.True(heading > 0);
            // The rows after the heading number lines.Length - heading - 1; one more is taken off
            // for the trailing empty string, leaving the 501 trace points.
            Assert.Equal(501, lines.Length - heading - 2);
            Assert.Equal(7, lines[heading + 1].Split(',').Length);
            meter.Close(true);
        }

        [Fact]
        public void TraceCsvKeepsItsColumnsInACommaCultureAndWithALongerMemoryTrace()
        {
            VirtualPowerMeter meter = OpenMeter();
            // MEM1 recalled from an analyzer whose sensor gives 1001 points, its trigger 1.5 divisions in
            VirtualPowerMeter other = PowerMeterTests.OpenPulseMeter(1);
            // The other analyzer samples 1001 points, against 501 on the live channels, so MEM1 is
            // longer than CH1 and CH2.
            SensorDriver.Open(other.ResourceName).Points = 1001;
            other.Vernier = 1.5f;
            Thread.Sleep(50);
            other.CreateMemoryChannel("CH1", "MEM1");
            meter.LoadMemoryChannel("MEM1", other.GetMemChanArchive("MEM1"));
            other.Close(true);
            Settings.Default.Envelope = true;
            Settings.Default.ShowAvg = true;
            InGerman(() =>
            {
                var csv = new TraceCSV(meter.ResourceName);
                csv.RecordData();
                string[] lines = Lines(csv.ToString());
                // Under de-DE each "(s):" header line must still split into exactly a name and a
                // value, so a time written with a comma decimal would fail here.
                Assert.All(lines.Where(l => l.Contains("(s):")), l => Assert.Equal(2, l.Split(',').Length));
                int heading = Array.FindIndex(lines, l => l.StartsWith("Time,"));
                Assert.Equal(1001, lines.Length - heading - 2);
                // 10 fields = Time + 3 × (CH1, CH2, MEM1). The last row, at 1001, must also have
                // 10, so the shorter channels still fill their columns.
                Assert.Equal(10, lines[heading + 1].Split(',').Length);
                Assert.Equal(10, lines[heading + 1001].Split(',').Length);
            });
            meter.Close(true);
        }

        [Fact]
        public void AutoMeasCsvHasUnitsAndParameterColumns()
        {
            VirtualPowerMeter meter = OpenMeter();
            var csv = new AutoMeasCSV(meter.ResourceName);
            // Each row holds a parameter name, then one value per channel. The null CH1 value is
            // written as "NaN", and the μ of μs as "u".
            csv.RecordData(new string[,] { { "Width", "10.000 μs", "10.000 μs" }, { "PRF", null, "10.000 kHz" } });
            string[] lines = Lines(csv.ToString());
            Assert.Contains("CH1 units:,dBm", lines);
            Assert.Contains("CH1 model:,5500", lines);
            Assert.Contains("Parameter,CH1,CH2", lines);
            // Length - 3 and Length - 2 skip the trailing empty string to reach the last two data
            // rows.
            Assert.Equal("Width,10.000 us,10.000 us", lines[lines.Length - 3]);
            Assert.Equal("PRF,NaN,10.000 kHz", lines[lines.Length - 2]);
            meter.Close(true);
        }

        [Fact]
        public void CcdfCsvHasModelsAndPercentColumns()
        {
            VirtualPowerMeter meter = OpenMeter();
            // Each inner array becomes one header line, written with a trailing comma
            // ("Gating,off,").
            var csv = new CcdfCsv(meter.ResourceName) { AdditonalHeaderItems = new[] { new[] { "Gating", "off" } } };
            csv.RecordData(new[] { "CH1", "CH2" }, new float[] { 0, 1 }, new[] { new float[] { 0.5f, 0.25f }, new float[] { 0.4f, 0.2f } });
            string[] lines = Lines(csv.ToString());
            Assert.Equal("Number of data points:,2", lines[1]);
            Assert.Contains("CH2 sn:," + meter.GetChannelSerialNumber("CH2"), lines);
            Assert.Contains("Gating,off,", lines);
            // The last four lines are the heading, one row per dB value (the value of each channel
            // at that index) and the trailing empty string.
            Assert.Equal(new[] { "dB,CH1 %,CH2 %", "0,0.5,0.4", "1,0.25,0.2", "" }, lines.Skip(lines.Length - 4));
            csv.AdditonalHeaderItems = null;
            // With the extra header line gone the text is one line shorter, so Skip(lines.Length -
            // 5) reaches the same tail. ToString runs under de-DE here and must still write "0.5".
            InGerman(() => Assert.Equal(new[] { "dB,CH1 %,CH2 %", "0,0.5,0.4", "1,0.25,0.2", "" }, Lines(csv.ToString()).Skip(lines.Length - 5)));
            meter.Close(true);
        }
    }
}
