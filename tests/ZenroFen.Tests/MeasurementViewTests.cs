/*
 * Drives the analyzer window and its measurement views on simulated meters, as a user would.
 * Private click handlers are called by name and private fields (grids, chart, labels) are read
 * through reflection. The views update on the UI thread, so every wait goes through Pump, which
 * runs the message loop until a condition holds. The Analyzer fixture opens a meter and a
 * ScenarioWindow, and restores the saved parameter lists and layout on Dispose. The export checks
 * read the PDF shown by PdfForm. AnswerSaveDialog fills in a modal file dialog from a timer,
 * because the handler call does not return while the dialog is open.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using CommonControls;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PowerMeterManagement;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Xunit;

namespace ZenroFen.Tests
{
    /// <summary>
    /// The measurement views (Automatic Measurements, Statistical Measurements, CCDF) as an analyzer window opens
    /// them, on two simulated sensors with a 10 kHz, 10 % pulse at 0 dBm (-40 dBm between pulses).
    /// </summary>
    public class MeasurementViewTests
    {
        /// <summary>
        /// Public and non-public instance members only, so designer fields and handlers are found
        /// but static members are not.
        /// </summary>
        static readonly BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        static object Field(object o, string name)
        {
            // GetField looks only at the object's runtime type, so a private field declared on a
            // base class is not found.
            return o.GetType().GetField(name, Any).GetValue(o);
        }

        static object Call(object o, string method, params object[] args)
        {
            // If the class has more than one method with this name, GetMethod throws
            // AmbiguousMatchException.
            return o.GetType().GetMethod(method, Any).Invoke(o, args);
        }

        static void Click(object form, string handler)
        {
            // Handlers take (sender, EventArgs), so the call passes a null sender.
            Call(form, handler, null, EventArgs.Empty);
        }

        /// <summary>Pumps the message loop until the condition holds (exceptions count as not yet).</summary>
        static bool Pump(Func<bool> until, int ms = 15000)
        {
            // The deadline is wall-clock time: 15 s by default.
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                // The test runs on the UI thread, so timer ticks and posted updates reach the
                // forms only when messages are processed here.
                Application.DoEvents();
                try
                {
                    // The condition often reads grid rows that are not filled yet (First throws,
                    // parsing fails). Such exceptions are taken as not yet true.
                    if (until())
                    {
                        return true;
                    }
                }
                catch (Exception)
                {
                }
                System.Threading.Thread.Sleep(20);
            }
            return false;
        }

        /// <summary>The text of a parameter's cell in a channel column.</summary>
        static string Cell(RadGridView grid, string parameter, string channel)
        {
            // First throws when no row has this parameter; inside Pump that counts as not yet.
            GridViewRowInfo row = grid.Rows.First(r => (string)r.Cells["Parameter"].Value == parameter);
            // An empty cell gives "" rather than null, so IsNumber and EndsWith can take it.
            return ((string)row.Cells[channel].Value ?? "").Trim();
        }

        /// <summary>The number at the start of a cell, e.g. 99.998 from "99.998 μs".</summary>
        static double Number(string text)
        {
            // Only the text before the first space is parsed, with '.' as the decimal separator;
            // "10.000 kHz" gives 10.
            return double.Parse(text.Split(' ')[0], CultureInfo.InvariantCulture);
        }

        static bool IsNumber(string text)
        {
            double v;
            // Used for polling: a blank cell or text with no leading number gives false, so a wait
            // lasts until a measured value appears.
            return double.TryParse(text.Split(' ')[0], NumberStyles.Float, CultureInfo.InvariantCulture, out v);
        }

        /// <summary>
        /// The PDF the view just exported (PdfForm shows it): one page, holding a picture with more in it than a
        /// blank form, drawn no larger than the page.
        /// </summary>
        static void AssertExportedPdf()
        {
            Form shown = null;
            // Waits up to 5 s for the PdfForm the export opens; the lambda stores the form it
            // finds.
            Assert.True(Pump(() => (shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is PdfForm)) != null, 5000));
            string path = ((PdfForm)shown).PdfFilePath;
            shown.Close();
            shown.Dispose();
            using (PdfDocument doc = PdfReader.Open(path, PdfDocumentOpenMode.Import))
            {
                Assert.Equal(1, doc.PageCount);
                PdfPage page = doc.Pages[0];
                // The picture is taken to be the first XObject in the page's resources.
                PdfDictionary image = page.Resources.Elements.GetDictionary("/XObject").Elements.Values
                    .Select(v => (PdfDictionary)((PdfSharp.Pdf.Advanced.PdfReference)v).Value).First();
                byte[] pixels = image.Stream.UnfilteredValue;
                // The decoded bytes are read as 3-byte RGB pixels and packed into one 24-bit value
                // each; for example 255, 0, 0 gives 0xFF0000. Distinct values are then counted,
                // and more than 20 means the picture is not a near-blank form.
                int colours = Enumerable.Range(0, pixels.Length / 3).Select(i => (pixels[3 * i] << 16) | (pixels[3 * i + 1] << 8) | pixels[3 * i + 2]).Distinct().Count();
                Assert.True(colours > 20, "the picture holds " + colours + " colours");

                string content = string.Concat(page.Contents.Elements.Select(e => System.Text.Encoding.ASCII.GetString(((PdfDictionary)((PdfSharp.Pdf.Advanced.PdfReference)e).Value).Stream.UnfilteredValue)));
                // A PDF image is drawn into the unit square through the "cm" matrix that comes
                // before its "/I…" name, so m[0] and m[3] are its drawn width and height in
                // points.
                double[] m = Regex.Match(content, @"([-\d.]+) ([-\d.]+) ([-\d.]+) ([-\d.]+) ([-\d.]+) ([-\d.]+) cm\s*/I").Groups.Cast<Group>().Skip(1)
                    .Select(g => double.Parse(g.Value, CultureInfo.InvariantCulture)).ToArray();
                // Half a point of rounding is allowed against the page size.
                Assert.True(Math.Abs(m[0]) <= page.Width.Point + 0.5 && Math.Abs(m[3]) <= page.Height.Point + 0.5, "picture " + m[0] + " x " + m[3]);
            }
            File.Delete(path);
        }

        /// <summary>An analyzer window, as the main window opens one, on a new two-channel simulated meter.</summary>
        sealed class Analyzer : IDisposable
        {
            readonly Form m_main = new Form();
            /// <summary>
            /// Field initializers run before the constructor body, so the user's saved lists and
            /// layout are captured before the constructor replaces them.
            /// </summary>
            readonly StringDictionary m_params = Settings.Default.AutoMeasParams;
            readonly string m_layout = Settings.Default.AMeasLayout;
            public readonly VirtualPowerMeter Meter = PowerMeterTests.OpenPulseMeter(2);
            public readonly ScenarioWindow Window;

            public Analyzer()
            {
                PdfFontResolver.Register();
                // An empty dictionary means the views start without any saved per-meter or default
                // parameter lists.
                Settings.Default.AutoMeasParams = new StringDictionary();
                m_main.Show();
                Window = new ScenarioWindow(Meter.ResourceName);
                // a CCDF chart a little taller than wide
                Window.Size = new System.Drawing.Size(950, 1000);
                Window.Show();
                // The condition is never true, so this simply runs the message loop for 300 ms
                // while the window finishes opening.
                Pump(() => false, 300);
            }

            public void Dispose()
            {
                // The window closes before the meter it reads from, and the shared settings are
                // put back last.
                Window.Close();
                Window.Dispose();
                m_main.Close();
                m_main.Dispose();
                Meter.Close(true);
                Settings.Default.AutoMeasParams = m_params;
                Settings.Default.AMeasLayout = m_layout;
            }
        }

        [Fact]
        public void AutomaticMeasurementsShowThePulseAndExportIt()
        {
            using (var a = new Analyzer())
            {
                // This handler opens the Automatic Measurements view, which the window exposes as
                // AmeasForm.
                Click(a.Window, "commandBarButton3_Click");
                AutoMeasForm form = a.Window.AmeasForm;
                var grid = (RadGridView)Field(form, "radGridView1");
                // A number in CH2's Duty cell is the sign that the grid has been filled.
                Assert.True(Pump(() => IsNumber(Cell(grid, "Duty", "CH2"))));

                Assert.EndsWith(" \u03bcs", Cell(grid, "Period", "CH1"));
                // 10 kHz gives a 1/10000 s = 100 μs period, and 10 % of it is a 10 μs width. The
                // precision argument rounds to 0 and 1 decimal places before comparing.
                Assert.Equal(100, Number(Cell(grid, "Period", "CH1")), 0);
                Assert.EndsWith(" \u03bcs", Cell(grid, "Width", "CH1"));
                Assert.Equal(10, Number(Cell(grid, "Width", "CH1")), 1);
                Assert.EndsWith(" %", Cell(grid, "Duty", "CH2"));
                Assert.Equal(10, Number(Cell(grid, "Duty", "CH2")), 1);
                Assert.EndsWith(" dBm", Cell(grid, "Top", "CH1"));

                // In the CSV, μ is written as "u".
                string[] csv = ((string)Call(form, "GetCSV")).Split(new[] { "\r\n" }, StringSplitOptions.None);
                Assert.Contains("CH2 sn:," + a.Meter.GetChannelSerialNumber("CH2"), csv);
                Assert.Contains("Parameter,CH1,CH2", csv);
                // Rounding either side of 100 is accepted.
                Assert.Matches(@"^Period,(100\.0\d*|99\.9\d*) us,(100\.0\d*|99\.9\d*) us$", csv.First(l => l.StartsWith("Period,")));
                Assert.Contains(csv, l => l.StartsWith("MkAvg,"));
                Assert.Contains(csv, l => l.StartsWith("PulseCount,"));

                // The menu item exports the view to PDF, and the PdfForm then shows the file.
                Click(form, "radMenuButtonItem1_Click");
                AssertExportedPdf();
            }
        }

        [Fact]
        public void StatisticalMeasurementsShowThePulseStatisticsAndExportThem()
        {
            using (var a = new Analyzer())
            {
                // Opens the CCDF view and then the Statistical Measurements view; button 11 gives
                // StatMeasForm.
                Click(a.Window, "commandBarButton1_Click");
                Click(a.Window, "commandBarButton11_Click");
                StatMeasForm form = a.Window.StatMeasForm;
                var grid = (RadGridView)Field(form, "radGridView1");
                Assert.True(Pump(() => IsNumber(Cell(grid, "Dynamic Rng", "CH2")) && IsNumber(Cell(grid, "Average", "CH1"))));

                // 10 % of the time at 0 dBm: -10 dBm on average, 10 dB above it for 10 % of the time
                Assert.Equal(-10, Number(Cell(grid, "Average", "CH1")), 0);
                Assert.EndsWith(" dBm", Cell(grid, "Average", "CH1"));
                // 0 dBm peak over a -10 dBm average is 10 dB. The pulse is 10 dB above the average
                // for 10 % of the time, which gives the 0 dB and 1 % rows.
                Assert.Equal(10, Number(Cell(grid, "Peak/Avg", "CH1")), 0);
                Assert.Equal(10, Number(Cell(grid, "Pct at 0dB", "CH2")), 0);
                Assert.Equal(10, Number(Cell(grid, "1%", "CH1")), 0);
                // Peak 0 dBm against -40 dBm between pulses gives about 40 dB; any value in the
                // forties is accepted.
                Assert.Matches(@"^4\d\.\d{3} dB$", Cell(grid, "Dynamic Rng", "CH2"));
                // Statistics capture must be reported as on, with the sample count in MSa.
                Assert.True(Pump(() => ((RadItem)Field(form, "StatModeCapLabel")).Text == "Stat Capturing: On" && ((RadItem)Field(form, "PointsLabel")).Text.EndsWith(" MSa")));

                string[] csv = ((string)Call(form, "GetCSV")).Split(new[] { "\r\n" }, StringSplitOptions.None);
                // Header lines may carry trailing commas, so they are trimmed before matching.
                Assert.Contains("Stat Capturing:,On", csv.Select(l => l.TrimEnd(',')));
                Assert.Contains("Parameter,CH1,CH2", csv);
                Assert.Matches(@"^Average,-(10\.0|9\.9)\d* dBm,-(10\.0|9\.9)\d* dBm$", csv.First(l => l.StartsWith("Average,")));

                Click(form, "radMenuButtonItem1_Click");
                AssertExportedPdf();
            }
        }

        [Fact]
        public void MeterViewReadingsFitTheViewBesideTheMeasurements()
        {
            using (var a = new Analyzer())
            {
                Click(a.Window, "commandBarButton3_Click");
                Click(a.Window, "commandBarButton11_Click");
                // The meter view is opened while both measurement views are already open beside
                // it.
                Click(a.Window, "commandBarButton27_Click");
                ModulatedModeWindow view = a.Window.ModView;
                var readings = (RadLabel[])Field(view, "m_valueLabels");
                Assert.True(Pump(() => readings.All(l => l.Text.EndsWith(" dBm"))));
                // One more second lets the layout settle after the readings change width.
                Pump(() => false, 1000);
                // each row's name, reading and peak side by side, whole, within the view
                var table = (TableLayoutPanel)Field(view, "tableLayoutPanel1");
                for (int row = 0; row < readings.Length; row++)
                {
                    // Columns 0, 1 and 2 hold the row's name, reading and peak.
                    Control[] labels = Enumerable.Range(0, 3).Select(c => table.GetControlFromPosition(c, row)).ToArray();
                    // Each label is at least as wide as its text needs, so nothing is cut off.
                    Assert.All(labels, l => Assert.True(l.Width >= l.PreferredSize.Width, l.Text + " " + l.Bounds));
                    // The labels run left to right without overlapping, and the last one ends
                    // inside the table's client area.
                    Assert.True(labels[0].Left >= 0 && labels[0].Right <= labels[1].Left && labels[1].Right <= labels[2].Left
                        && labels[2].Right <= table.ClientSize.Width, string.Join(" ", labels.Select(l => l.Bounds)));
                }
            }
        }

        [Fact]
        public void CcdfDrawsTheChannelsThatAreOnAndExportsThem()
        {
            using (var a = new Analyzer())
            {
                Click(a.Window, "commandBarButton1_Click");
                CcdfForm form = a.Window.CCDFView;
                var chart = (Chart)Field(form, "chart1");
                // Gives null for a series the chart does not have, so the last check can accept a
                // removed series as well as an emptied one.
                Func<string, Series> series = name => chart.Series.IndexOf(name) >= 0 ? chart.Series[name] : null;
                // Each channel needs enough points to be a drawn curve, and CH2's cursor series
                // holds one point.
                Assert.True(Pump(() => series("CH1").Points.Count > 100 && series("CH2").Points.Count > 100 && series("CH2Cursor").Points.Count == 1));

                // above the average by less than 10 dB for the whole pulse (10 %), by more never
                DataPoint at5 = series("CH1").Points.First(p => p.XValue >= 5);
                // Every pulse sample is 10 dB above the average, so at 5 dB the curve is still at
                // the pulse's 10 %. At 12 dB no sample is above, giving below 0.001 %.
                Assert.Equal(10, at5.YValues[0], 0);
                Assert.True(series("CH1").Points.First(p => p.XValue >= 12).YValues[0] < 1e-3);
                Assert.Equal(10, series("CH2Cursor").Points[0].YValues[0], 0);

                // The Gaussian reference is switched on at the meter, and the chart must pick this
                // up by itself.
                a.Meter.ShowGaussianReference = true;
                Assert.True(Pump(() => series("Gaussian").Points.Count > 0));

                string csvPath = Path.Combine(Path.GetTempPath(), "zf-ccdf-" + Guid.NewGuid().ToString("N") + ".csv");
                // The timer is armed before the click, because the save dialog opens inside the
                // handler and blocks it.
                AnswerSaveDialog(csvPath);
                Click(form, "radMenuButtonItem1_Click");
                string[] csv = File.ReadAllLines(csvPath);
                File.Delete(csvPath);
                Assert.Contains("Stat Capturing:,On", csv.Select(l => l.TrimEnd(',')));
                // The heading lists the memory and Gaussian columns as well as the live channels.
                Assert.Contains("dB,CH1 %,CH2 %,MEM1 %,MEM2 %,Gaussian %", csv);
                // The 0 dB row: both channels exceed the average 10 % of the time.
                string[] first = csv.First(l => l.StartsWith("0,")).Split(',');
                Assert.Equal(10, double.Parse(first[1], CultureInfo.InvariantCulture), 0);
                Assert.Equal(10, double.Parse(first[2], CultureInfo.InvariantCulture), 0);

                Click(form, "radMenuButtonItem2_Click");
                AssertExportedPdf();

                // With CH2 off, its series is either removed or left with no points.
                a.Meter.SetChannelOnOff("CH2", false);
                Assert.True(Pump(() => series("CH2") == null || series("CH2").Points.Count == 0));
            }
        }

        [Fact]
        public void AMemoryChannelSavedToAnArchiveIsRecalledIntoANewAnalyzer()
        {
            string path = Path.Combine(Path.GetTempPath(), "zf-mem-" + Guid.NewGuid().ToString("N") + ".mchx");
            // Lists the menu items of the window's drop-down button with the given field name.
            Func<Analyzer, string, RadMenuItem[]> menu = (a, name) => ((CommandBarDropDownButton)Field(a.Window, name)).Items.Cast<RadMenuItem>().ToArray();
            using (var a = new Analyzer())
            {
                // the slots are listed from the start; only a used one can be saved
                Assert.Equal(new[] { "MEM1", "MEM2" }, menu(a, "UploadMemChanButton").Select(i => i.Text));
                Assert.Empty(menu(a, "SaveMemChanButton"));
                // Once CH2 is stored into MEM2, the save menu offers only that slot.
                a.Meter.CreateMemoryChannel("CH2", "MEM2");
                Assert.Equal(new[] { "MEM2" }, menu(a, "SaveMemChanButton").Select(i => i.Text));
                AnswerSaveDialog(path);
                // This handler receives the menu item as its sender, unlike the null sender that
                // Click passes.
                Call(a.Window, "memItem_Click", menu(a, "SaveMemChanButton")[0], EventArgs.Empty);
            }
            using (var b = new Analyzer())
            {
                // The new analyzer opens its own meter, on which MEM2 starts off.
                Assert.False(b.Meter.GetChannelOnOff("MEM2"));
                AnswerSaveDialog(path, "Open");
                // Index 1 is MEM2 in the upload list ("MEM1", "MEM2").
                Call(b.Window, "itemMemUpl_Click", menu(b, "UploadMemChanButton")[1], EventArgs.Empty);
                Assert.True(b.Meter.IsMemoryChannelUsed("MEM2") && b.Meter.GetChannelOnOff("MEM2"));
                Assert.Equal(new[] { "MEM2" }, menu(b, "SaveMemChanButton").Select(i => i.Text));
            }
            File.Delete(path);
        }

        [Fact]
        public void ParameterListsAreSavedPerMeterAndAsDefaultAndRestored()
        {
            // With no Analyzer here, the test saves and restores the shared settings itself.
            StringDictionary saved = Settings.Default.AutoMeasParams;
            string layout = Settings.Default.AMeasLayout;
            Settings.Default.AutoMeasParams = new StringDictionary();
            VirtualPowerMeter first = PowerMeterTests.OpenPulseMeter(1);
            VirtualPowerMeter second = PowerMeterTests.OpenPulseMeter(1);
            try
            {
                var form = new AutoMeasForm(first.ResourceName, null);
                form.Show();
                var grid = (RadGridView)Field(form, "radGridView1");
                // Changes the first row of the first two tables so the saved list shows where each
                // table's entries go.
                grid.Rows[0].Cells["Parameter"].Value = "Duty";
                ((RadGridView)Field(form, "radGridView2")).Rows[0].Cells["Parameter"].Value = "Mk2Lvl";
                // The saved default joins the tables in order: table 1 first, then tables 2 and 3.
                Click(form, "radButton1_Click");
                string list = Settings.Default.AutoMeasParams["default"];
                Assert.StartsWith("Duty,Rise,Fall,", list);
                Assert.Contains(",Mk2Lvl,MkMin,", list);
                Assert.Contains(",PulseCount,RiseTime1,", list);

                // Restore brings back the factory list; closing keeps it for this meter only.
                Click(form, "radButton6_Click_1");
                Assert.Equal("Width", grid.Rows[0].Cells["Parameter"].Value);
                form.Close();
                form.Dispose();
                // Closing the form stores the restored factory list under the meter's resource
                // name and leaves the default as it was.
                Assert.StartsWith("Width,Rise,", Settings.Default.AutoMeasParams[first.ResourceName]);
                Assert.Equal(list, Settings.Default.AutoMeasParams["default"]);

                // A meter without a list of its own starts from the default, sorted into its tables again.
                form = new AutoMeasForm(second.ResourceName, null);
                // Each table's first entry comes back from the default saved above.
                Assert.Equal("Duty", ((RadGridView)Field(form, "radGridView1")).Rows[0].Cells["Parameter"].Value);
                Assert.Equal("Mk2Lvl", ((RadGridView)Field(form, "radGridView2")).Rows[0].Cells["Parameter"].Value);
                Assert.Equal("PulseCount", ((RadGridView)Field(form, "radGridView3")).Rows[0].Cells["Parameter"].Value);
                form.Dispose();
            }
            finally
            {
                Settings.Default.AutoMeasParams = saved;
                Settings.Default.AMeasLayout = layout;
                first.Close(true);
                second.Close(true);
            }
        }

        [Fact]
        public void ValuesAreShownInTheUnitsOfTheirChannel()
        {
            VirtualPowerMeter meter = PowerMeterTests.OpenPulseMeter(2);
            StringDictionary saved = Settings.Default.AutoMeasParams;
            string layout = Settings.Default.AMeasLayout;
            Settings.Default.AutoMeasParams = new StringDictionary();
            // CH1 reads in watts and CH2 stays in dBm, so each view shows both kinds of units.
            meter.SetChannelUnits(PwrSnsrUnitsEnum.Watts, "CH1");
            var auto = new AutoMeasForm(meter.ResourceName, null);
            var stat = new StatMeasForm(meter.ResourceName);
            try
            {
                // Statistics capture is switched on for every channel before the statistics view
                // starts.
                foreach (string ch in meter.GetChannelNames())
                {
                    meter.SetStatmodeCapturing(ch, true);
                }
                auto.Show();
                // Forms created directly, outside an analyzer window, are started by hand.
                auto.Start();
                stat.Show();
                stat.Start();
                var pulses = (RadGridView)Field(auto, "radGridView1");
                var stats = (RadGridView)Field(stat, "radGridView1");
                Assert.True(Pump(() => IsNumber(Cell(pulses, "OvrSht", "CH1")) && IsNumber(Cell(pulses, "OvrSht", "CH2"))
                    && IsNumber(Cell(stats, "Dynamic Rng", "CH1")) && IsNumber(Cell(stats, "Dynamic Rng", "CH2"))));

                // 0 dBm pulses: 1 mW on top, 100 µW on average; ratios in % for watts, in dB for dBm
                Match top = Regex.Match(Cell(pulses, "Top", "CH1"), @"^([\d.]+) (m|\u03bc)W$");
                Assert.True(top.Success, Cell(pulses, "Top", "CH1"));
                // A μW reading is divided by 1000 to give mW; for example, "1000.0 μW" gives 1.0,
                // about the 1 mW of a 0 dBm top.
                Assert.Equal(1, double.Parse(top.Groups[1].Value, CultureInfo.InvariantCulture) / (top.Groups[2].Value == "m" ? 1 : 1000), 1);
                Assert.EndsWith(" %", Cell(pulses, "OvrSht", "CH1"));
                Assert.EndsWith(" dB", Cell(pulses, "OvrSht", "CH2"));
                Assert.EndsWith(" dBm", Cell(pulses, "Top", "CH2"));
                Assert.EndsWith(" \u03bcW", Cell(stats, "Average", "CH1"));
                // 10 % of 1 mW gives an average of about 100 μW.
                Assert.InRange(Number(Cell(stats, "Average", "CH1")), 95, 105);
                // In watts, Dynamic Rng is shown as a percentage in exponent form; in dBm it is
                // shown in dB.
                Assert.Matches(@"^\d\.\d\dE\+00\d %$", Cell(stats, "Dynamic Rng", "CH1"));
                Assert.Matches(@"^\d+\.\d{3} dB$", Cell(stats, "Dynamic Rng", "CH2"));
                // The 0.1% row stays in dB even on the watts channel.
                Assert.Matches(@"^\d+\.\d{3} dB$", Cell(stats, "0.1%", "CH1"));
            }
            finally
            {
                auto.Close();
                auto.Dispose();
                stat.Close();
                stat.Dispose();
                Settings.Default.AutoMeasParams = saved;
                Settings.Default.AMeasLayout = layout;
                meter.Close(true);
            }
        }

        /// <summary>Fills in the next file dialog with the path and presses Save (or the button given).</summary>
        static void AnswerSaveDialog(string path, string button = "Save")
        {
            // A Forms timer ticks on the UI thread, and keeps ticking while the modal dialog runs
            // its own message loop.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // The dialog is found by its type name among the open forms; until it opens, each
                // tick does nothing.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().FullName.Contains("CommonDialog"));
                if (dialog == null)
                {
                    return;
                }
                // The timer is stopped and disposed on the first tick that finds the dialog, so
                // the dialog is filled in only once.
                timer.Stop();
                timer.Dispose();
                Control[] all = dialog.Controls.Cast<Control>().SelectMany(Descendants).ToArray();
                // The file-name box is found by its name, or else taken as the first editable
                // drop-down combo box.
                all.OfType<ComboBox>().First(c => c.Name == "fileNameComboBox" || c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                all.OfType<Button>().First(b => b.Text == button).PerformClick();
            };
            timer.Start();
        }

        static System.Collections.Generic.IEnumerable<Control> Descendants(Control c)
        {
            // Returns the control first, then its children depth-first, so every nested control is
            // searched.
            return new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(Descendants));
        }
    }
}
