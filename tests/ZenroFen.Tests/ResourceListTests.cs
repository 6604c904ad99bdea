/*
 * Drives the resource list that MainForm docks. Attached sensors are simulated through the
 * POWERSENSORS_ATTACHED variable, set to a semicolon list of resources, a file path or null.
 * Reflection helpers read private controls and invoke click handlers, and Pump runs the message
 * loop until a condition holds or time runs out. The tests cover listing, plug events, new
 * analyzers, unplug and reconnect, the simulation wizard, the SCPI console and a firmware update.
 * Dispose closes the main window and every active meter, puts back each settings value captured at
 * construction, and clears the variable, so one test's state does not reach the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CommonControls;
using PowerMeterManagement;
using PowerSensors;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Xunit;

namespace ZenroFen.Tests
{
    /// <summary>
    /// The resource list as the main window docks it: attached sensors, new analyzers, simulation,
    /// the interactive console and a sensor's firmware update.
    /// </summary>
    public class ResourceListTests : IDisposable
    {
        /// <summary>
        /// The variable the code reads for attached sensors. Tests set it before the list is filled
        /// or refreshed.
        /// </summary>
        const string Attached = "POWERSENSORS_ATTACHED";
        const string S101 = "USB::1BFE::0x5500::101::INSTR", S102 = "USB::1BFE::0x5500::102::INSTR", S103 = "USB::1BFE::0x5500::103::INSTR";

        /// <summary>
        /// xUnit builds a new instance for each test, so this snapshot is taken fresh each time and
        /// written back in Dispose. Indexed properties are excluded because GetValue without index
        /// arguments throws for them.
        /// </summary>
        readonly Dictionary<PropertyInfo, object> m_settings = typeof(Settings).GetProperties()
            .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
            .ToDictionary(p => p, p => p.GetValue(Settings.Default));
        /// <summary>
        /// Set only by OpenMain, so it is null in a test that never opens the main window.
        /// </summary>
        MainForm m_main;

        public void Dispose()
        {
            if (m_main != null)
            {
                m_main.Close();
                m_main.Dispose();
            }
            // Closes meters that outlive the main window, such as the one the firmware test opens
            // without it.
            foreach (VirtualPowerMeter meter in VirtualPowerMeter.GetActiveMeters())
            {
                meter.Close(true);
            }
            foreach (KeyValuePair<PropertyInfo, object> p in m_settings)
            {
                p.Key.SetValue(Settings.Default, p.Value);
            }
            Environment.SetEnvironmentVariable(Attached, null);
        }

        ResourcesForm OpenMain(string attached)
        {
            // Set before MainForm exists, so the list it fills when shown sees these sensors.
            Environment.SetEnvironmentVariable(Attached, attached);
            // The empty layout keeps analyzers from earlier tests from coming back with the
            // layout.
            Settings.Default.CheckUpdOnStartup = false;
            // No analyzers of earlier tests come back with the layout.
            Settings.Default.DockLayout = "";
            m_main = new MainForm();
            m_main.Show();
            // The condition is never true, so this simply runs messages for 300 ms while the
            // window finishes showing.
            Pump(() => false, 300);
            return m_main.GetResourcesForm();
        }

        /// <summary>
        /// Polls every 10 ms. On timeout it returns without failing, so callers assert afterwards.
        /// </summary>
        static void Pump(Func<bool> done, int ms = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Reads a private instance field by name. A wrong name makes GetField return null and the
        /// call throw NullReferenceException.
        /// </summary>
        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static void Call(object o, string name)
        {
            // Arguments match the (object sender, EventArgs e) signature of the WinForms handlers
            // invoked this way.
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, EventArgs.Empty });
        }

        static string[] Column(RadGridView grid, int column)
        {
            // Convert.ToString turns a null cell value into an empty string, which is why an
            // unused row shows "" in the analyzer column.
            return grid.Rows.Select(r => Convert.ToString(r.Cells[column].Value)).ToArray();
        }

        [Fact]
        public void ListFillsFromTheAttachedSensorsAndEmptiesWhenTheyGo()
        {
            ResourcesForm list = OpenMain(S101 + ";" + S102);
            RadGridView grid = Field<RadGridView>(list, "radGridView1");
            // Column 3 shows model and serial, its Tag holds the full resource name, and column 2
            // numbers the channels in row order.
            Assert.Equal(new[] { "Model: 5500, Serial 101", "Model: 5500, Serial 102" }, Column(grid, 3));
            Assert.Equal(new[] { S101, S102 }, grid.Rows.Select(r => (string)r.Cells[3].Tag));
            Assert.Equal(new[] { "CH1", "CH2" }, Column(grid, 2));
            Assert.Equal("Available Resources: 2", Field<HostWindow>(m_main, "m_resourceWin").Text);

            // Refresh List stands in for the Windows-only plug notification: it raises the plug event.
            var events = new List<USBPlugEventArgs>();
            EventHandler<USBPlugEventArgs> handler = (s, e) => events.Add(e);
            // The event is static, so the handler is removed in finally. Otherwise it would still
            // collect events in later tests.
            ResourcesForm.USBPlugEvent += handler;
            try
            {
                // Going from 101,102 to 102,103 both removes and adds a sensor, so one Both event
                // names the two that changed: 101 which left and 103 which came.
                Environment.SetEnvironmentVariable(Attached, S102 + ";" + S103);
                Call(list, "radButtonElement1_Click");
                Assert.Equal(new[] { "Model: 5500, Serial 102", "Model: 5500, Serial 103" }, Column(grid, 3));
                Assert.Equal(USBPlugEventArgs.UsbEventType.Both, events.Last().EventType);
                Assert.Equal(new[] { S101, S103 }, events.Last().Resources);

                // With no sensors the grid empties, the no-resource label shows, the host window
                // title drops to 0, and a Removed event is raised.
                Environment.SetEnvironmentVariable(Attached, null);
                Call(list, "radButtonElement1_Click");
                Assert.Equal(0, grid.Rows.Count);
                Assert.True(Field<RadLabel>(list, "NoResourceLabel").Visible);
                Assert.Equal(USBPlugEventArgs.UsbEventType.Removed, events.Last().EventType);
                Assert.Equal("Available Resources: 0", Field<HostWindow>(m_main, "m_resourceWin").Text);

                Environment.SetEnvironmentVariable(Attached, S101);
                Call(list, "radButtonElement1_Click");
                Assert.Equal(USBPlugEventArgs.UsbEventType.Attach, events.Last().EventType);
                // One event per refresh that changed the list: Both, Removed, Attach.
                Assert.Equal(3, events.Count);
            }
            finally
            {
                ResourcesForm.USBPlugEvent -= handler;
            }
        }

        [Fact]
        public void NewAnalyzerTakesTheCheckedRowsInTheirChannelOrderAndLocksThem()
        {
            ResourcesForm list = OpenMain(S101 + ";" + S102 + ";" + S103);
            RadGridView grid = Field<RadGridView>(list, "radGridView1");
            // The channel cells are swapped, so the sensor in the second row becomes CH1.
            grid.Rows[0].Cells[2].Value = "CH2";
            grid.Rows[1].Cells[2].Value = "CH1";
            grid.Rows[0].Cells[0].Value = true;
            grid.Rows[1].Cells[0].Value = true;
            Call(list, "radButtonElement2_Click");

            ScenarioWindow scenario = m_main.GetScenarioWindows().Single();
            // The analyzer resource follows channel order, not row order: S102 (CH1) comes before
            // S101 (CH2).
            Assert.Equal(S102 + ";" + S101, scenario.Resource);
            // Only the check cells of the rows used are locked. Column 4 shows on both of those
            // rows the analyzer they belong to, as model|serial pairs in channel order.
            Assert.Equal(new[] { true, true, false }, grid.Rows.Select(r => r.Cells[0].ReadOnly));
            Assert.Equal(new[] { "5500|102,5500|101", "5500|102,5500|101", "" }, Column(grid, 4));

            // Swapping a channel's sensor (ChangeSensorForm's choice) renames the analyzer.
            VirtualPowerMeter.GetByResourceName(scenario.Resource).ReplaceChannel(S103, 2);
            // ReplaceChannel is expected to update the analyzer asynchronously, so Pump waits
            // until Resource names the new sensor before the title is checked.
            Pump(() => scenario.Resource == S102 + ";" + S103);
            Assert.Equal("Virtual Power Analyzer – 5500|102,5500|103", scenario.Text);
        }

        [Fact]
        public void UnplugStopsTheAnalyzerAndReplugReconnectsIt()
        {
            // The attached sensors are listed in a file named by the variable; editing it is a plug or an unplug.
            string file = Path.GetTempFileName();
            // Newline-separated here and semicolon-separated below; both forms are expected to
            // list the sensors.
            File.WriteAllText(file, S101 + "\n" + S102 + "\n");
            ResourcesForm list = OpenMain(file);
            m_main.AddNewGraphChannel(S101);
            ScenarioWindow scenario = m_main.GetScenarioWindows().Single();
            VirtualPowerMeter meter = VirtualPowerMeter.GetByResourceName(S101);
            var events = new List<string>();
            // Records which meter properties change, to tell a reopen ("Open") from a reset.
            meter.PropertyChanged += (s, e) => events.Add(e.PropertyName);
            Func<string> state = () => Field<RadLabelElement>(scenario, "MeasStateLabel").Text;
            Pump(() => state() == "Meas State: Triggered");

            // Dropping S101 from the file is an unplug. The refresh must put the analyzer in a
            // comm error on CH1, and direct queries and new meters for S101 must then fail with
            // IOException.
            File.WriteAllText(file, S102);
            Call(list, "radButtonElement1_Click");
            Pump(() => state().StartsWith("Meas State: Comm error"));
            Assert.Equal("Meas State: Comm error CH1", state());
            Assert.Throws<IOException>(() => SensorDriver.Query(S101, "*IDN?"));
            Assert.Throws<IOException>(() => new VirtualPowerMeter(S101));
            // The unplug alone must not reopen the meter.
            Assert.DoesNotContain("Open", events);

            File.WriteAllText(file, S101 + ";" + S102);
            Call(list, "radButtonElement1_Click");
            // Of the Open and Reset notifications, Open must come first: the meter is reopened and
            // then reset to its settings.
            Assert.Equal("Open", events.First(p => p == "Open" || p == "Reset"));
            Assert.Contains("Reset", events);
            Pump(() => state() == "Meas State: Triggered");
            Assert.Equal("Meas State: Triggered", state());

            // with its Time/Trigger panel closed, the analyzer still reconnects
            scenario.TimeTriggerForm.Close();
            File.WriteAllText(file, S102);
            Call(list, "radButtonElement1_Click");
            Pump(() => state().StartsWith("Meas State: Comm error"));
            // Cleared so that only the second reconnect's events are checked.
            events.Clear();
            File.WriteAllText(file, S101 + ";" + S102);
            Call(list, "radButtonElement1_Click");
            Assert.Contains("Reset", events);
            Pump(() => state() == "Meas State: Triggered");
            Assert.Equal("Meas State: Triggered", state());
            File.Delete(file);
        }

        [Fact]
        public void SimulationGivesAnAnalyzerWithTheWizardsSettings()
        {
            ResourcesForm list = OpenMain(null);
            Assert.True(Field<RadLabel>(list, "NoResourceLabel").Visible);
            // The wizard is filled in from a timer: the button click below is expected to return
            // only once the wizard has closed, and the ticks run while it is open.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                SimulationWizard wizard = Application.OpenForms.OfType<SimulationWizard>().FirstOrDefault();
                // Ticks every 50 ms until the wizard appears.
                if (wizard == null)
                {
                    return;
                }
                // Stopped before the fields are set, so the wizard is filled and confirmed only
                // once.
                timer.Stop();
                // Two channels are set up. Channel 1 gets compression index 3 and channel 2
                // modulation index 2. Type index 1 and the narrow check box apply to both.
                Field<RadSpinEditor>(wizard, "chansSpinEditor").Value = 2;
                Field<RadSpinEditor>(wizard, "levelSpinEditor1").Value = -10;
                Field<RadSpinEditor>(wizard, "levelSpinEditor2").Value = -30;
                Field<RadDropDownList>(wizard, "modDropDownList2").SelectedIndex = 2;
                Field<RadDropDownList>(wizard, "compDropDownList1").SelectedIndex = 3;
                Field<RadDropDownList>(wizard, "typeDropDownList").SelectedIndex = 1;
                Field<RadCheckBox>(wizard, "narrowCheckBox").Checked = true;
                Call(wizard, "okButton_Click");
            };
            // New simulated serials continue from this value, so the two channels are serial+1 and
            // serial+2.
            int serial = ResourcesForm.LastSimSerial;
            timer.Start();
            Call(list, "radButtonElement7_Click");
            timer.Dispose();

            string ch1 = "USB::1BFE::0x5500::" + (serial + 1) + "::SIM", ch2 = "USB::1BFE::0x5500::" + (serial + 2) + "::SIM";
            Assert.Equal(ch1 + ";" + ch2, m_main.GetScenarioWindows().Single().Resource);
            // The simulated sensors are opened directly to read the wizard's values back. Settings
            // left untouched stay 0, and the narrow check box gives a duty of 0.05 on both.
            SimulatedSensor s1 = SensorDriver.Open(ch1), s2 = SensorDriver.Open(ch2);
            Assert.Equal(new[] { -10f, -30f }, new[] { s1.SignalLevel, s2.SignalLevel });
            Assert.Equal(new[] { 0, 2 }, new[] { s1.Modulation, s2.Modulation });
            Assert.Equal(new[] { 3, 0 }, new[] { s1.Compression, s2.Compression });
            Assert.Equal(new[] { 1, 1 }, new[] { s1.SignalType, s2.SignalType });
            Assert.Equal(new[] { 0.05f, 0.05f }, new[] { s1.Duty, s2.Duty });
        }

        [Fact]
        public void ConsoleSendsTheCommandToTheCheckedSensorsAndShowsTheAnswers()
        {
            ResourcesForm list = OpenMain(S101 + ";" + S102);
            RadGridView grid = Field<RadGridView>(list, "radGridView1");
            grid.Rows[0].Cells[0].Value = true;
            grid.Rows[1].Cells[0].Value = true;
            // Opens the console for the two checked rows.
            Call(list, "item2_Click");
            ScpiInteractiveControlForm console = Application.OpenForms.OfType<ScpiInteractiveControlForm>().Single();
            try
            {
                TextBox output = Field<TextBox>(console, "outputTextBox");
                Field<TextBox>(console, "commandTextBox").Text = "*IDN?";
                Call(console, "sendButton_Click");
                // Answers arrive asynchronously. The test waits until the second sensor's line has
                // appeared before checking both.
                Pump(() => output.Text.Contains("102::INSTR >>"));
                Assert.Contains(S101 + " >> Simulated,5500,101,", output.Text);
                Assert.Contains(S102 + " >> Simulated,5500,102,", output.Text);
            }
            finally
            {
                console.Close();
                console.Dispose();
            }
        }

        [Fact]
        public void FirmwareUpdateLoadsTheImagesAndTheSensorReportsTheNewVersion()
        {
            const string sensor = "USB::1BFE::0x5500::201::INSTR";
            Environment.SetEnvironmentVariable(Attached, sensor);
            // A unique temporary directory holds the three image files. Their paths and versions
            // go into Settings, which Dispose restores.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "zf-fw-" + Guid.NewGuid().ToString("N"))).FullName;
            Settings.Default.ViperMainAppPath = Path.Combine(dir, "main.bin");
            Settings.Default.ViperBackupAppPath = Path.Combine(dir, "backup.bin");
            Settings.Default.ViperFpgaPath = Path.Combine(dir, "fpga.bin");
            foreach (string image in new[] { Settings.Default.ViperMainAppPath, Settings.Default.ViperBackupAppPath, Settings.Default.ViperFpgaPath })
            {
                File.WriteAllBytes(image, new byte[] { 1, 2, 3 });
            }
            Settings.Default.ViperMainAppVers = "20240101";
            Settings.Default.ViperBackupAppVers = "20240102";
            Settings.Default.ViperFpgaVers = "20240103";

            // As the software update dialog starts it for the one sensor found.
            var form = new FirmwareUpdateForm(sensor, "CH1", Settings.Default.ViperMainAppPath, Settings.Default.ViperBackupAppPath, Settings.Default.ViperFpgaPath,
                Settings.Default.AnacondaMainAppPath, Settings.Default.AnacondaBackupAppPath, Settings.Default.AnacondaFpgaPath);
            form.Show();
            // The form is shown non-modally, so the test waits for it to hide itself and then
            // checks that it reported OK.
            Call(form, "updateButton_Click");
            Pump(() => !form.Visible);
            Assert.Equal(DialogResult.OK, form.DialogResult);
            form.Dispose();
            Directory.Delete(dir, true);

            // After the update the sensor reports the main application version that was put into
            // Settings as its firmware.
            Assert.Equal("20240101", VirtualPowerMeter.GetByResourceName(sensor).GetChannelFirmware("CH1"));
        }
    }
}
