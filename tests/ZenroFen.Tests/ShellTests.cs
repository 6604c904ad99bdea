/*
 * Runs MainForm and its analyzer windows on pairs of simulated sensors. The tests cover start-up
 * with a .bms argument, saving and reopening .bms files, restoring analyzers after a restart,
 * saving defaults, reset, matching docked windows by title, the Exit item, an average sensor's
 * disabled buttons, and Program's copying of settings. The constructor snapshots writable
 * settings, starts from an empty layout, and hooks message boxes so each one is recorded and
 * answered OK. Dispose undoes all of this, closes active meters and deletes the test's temporary
 * directory. Reflection helpers reach private members, and Pump runs messages for a fixed time.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using CommonControls;
using CommonControls.PlotTools;
using PowerMeterManagement;
using Telerik.WinControls;
using Telerik.WinControls.UI.Docking;
using Xunit;

namespace ZenroFen.Tests
{
    /// <summary>The main window and the analyzer windows as the program joins them, on simulated sensors.</summary>
    public class ShellTests : IDisposable
    {
        /// <summary>
        /// Matches members of any visibility, instance or static. Call and Get use it for private
        /// handlers, fields and static members alike.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// NewSimResource adds 2 per analyzer; the average-sensor test adds 1.
        /// </summary>
        static int s_serial = 900;
        readonly Dictionary<PropertyInfo, object> m_saved = new Dictionary<PropertyInfo, object>();
        readonly string m_dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "zf-shell-" + Guid.NewGuid().ToString("N"))).FullName;
        /// <summary>
        /// Text of each message box shown. Tests assert on its content, or that it stayed empty.
        /// </summary>
        readonly List<string> m_boxes = new List<string>();

        public ShellTests()
        {
            // Every setting the windows change is put back afterwards (dictionaries copied: the code clears them).
            foreach (PropertyInfo p in typeof(Settings).GetProperties().Where(p => p.CanWrite && p.GetIndexParameters().Length == 0))
            {
                object v = p.GetValue(Settings.Default);
                // The snapshot holds its own copy of each StringDictionary, so the code clearing
                // the live one cannot empty it.
                m_saved[p] = v is StringDictionary ? Copy((StringDictionary)v) : v;
            }
            Settings.Default.CheckUpdOnStartup = false;
            Settings.Default.DockLayout = "";
            Settings.Default.DefaultVPA = "";
            RadMessageBox.Instance.Shown += MessageBox_Shown;
        }

        public void Dispose()
        {
            RadMessageBox.Instance.Shown -= MessageBox_Shown;
            foreach (var kv in m_saved)
            {
                // Copied again, so the restored dictionary is not the snapshot instance itself.
                kv.Key.SetValue(Settings.Default, kv.Value is StringDictionary ? Copy((StringDictionary)kv.Value) : kv.Value);
            }
            foreach (VirtualPowerMeter meter in VirtualPowerMeter.GetActiveMeters())
            {
                meter.Close(true);
            }
            Directory.Delete(m_dir, true);
        }

        void MessageBox_Shown(object sender, EventArgs e)
        {
            Form box = (Form)sender;
            m_boxes.Add(string.Join(" ", box.Controls.Cast<Control>().Select(c => c.Text)));
            // Posted rather than set at once, so it runs when the box's modal loop processes
            // messages. Setting DialogResult then closes the box with OK.
            box.BeginInvoke((MethodInvoker)(() => box.DialogResult = DialogResult.OK));
        }

        static StringDictionary Copy(StringDictionary d)
        {
            var copy = new StringDictionary();
            foreach (string key in d.Keys)
            {
                copy.Add(key, d[key]);
            }
            return copy;
        }

        static string NewSimResource()
        {
            // Two serials per call keep the pairs apart. With the counter at 900, the result is
            // "…::902::SIM;…::903::SIM".
            s_serial += 2;
            return "USB::1BFE::0x5500::" + s_serial + "::SIM;USB::1BFE::0x5500::" + (s_serial + 1) + "::SIM";
        }

        static object Call(object target, string name, params object[] args)
        {
            // A Type target means a static method, invoked with no instance. Lookup is by name
            // only, so an overloaded name would throw AmbiguousMatchException.
            Type t = target as Type ?? target.GetType();
            return t.GetMethod(name, Any).Invoke(target is Type ? null : target, args);
        }

        static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, Any).GetValue(target);
        }

        /// <summary>
        /// Always runs the full time, with no early exit.
        /// </summary>
        static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        static MainForm OpenMainForm()
        {
            var form = new MainForm();
            form.Show();
            Pump(500);
            return form;
        }

        static void CloseMainForm(MainForm form)
        {
            form.Close();
            // Messages are pumped between Close and Dispose so the window's closing handlers run.
            // The restart test relies on what they store.
            Pump(300);
            form.Dispose();
            // The program ends with its main window; here the forms it leaves open (the resource list) go too.
            foreach (Form left in Application.OpenForms.Cast<Form>().ToList())
            {
                left.Dispose();
            }
        }

        static List<ScenarioWindow> Scenarios(MainForm form)
        {
            return Get<List<ScenarioWindow>>(form, "m_ScenarioWindows");
        }

        /// <summary>The analyzer's docked window titles without the resource part ("Trace View – …").</summary>
        static string[] Titles(ScenarioWindow scenario)
        {
            // Removes the en-dash suffix and sorts the titles. For example "Trace View – x"
            // becomes "Trace View", and comparisons ignore docking order.
            return Get<RadDock>(scenario, "radDock1").DockWindows.Select(w => w.Text.Split('–')[0].Trim()).OrderBy(t => t).ToArray();
        }

        static string SettingsOf(string resource)
        {
            // A clone is taken so that blanking ResourceName leaves the live settings alone. With
            // the name blank, two analyzers on different sensors compare equal as XML.
            PowerMeterSettings s = VirtualPowerMeter.GetByResourceName(resource).GetSettings().Clone();
            s.ResourceName = "";
            return s.ToXml();
        }

        /// <summary>A new analyzer from the resource list, its Marker panel opened and its timebase changed.</summary>
        static ScenarioWindow NewAnalyzer(MainForm form)
        {
            string resource = NewSimResource();
            form.AddNewGraphChannel(resource);
            Pump(800);
            ScenarioWindow scenario = Scenarios(form).Single(s => s.Resource == resource);
            // The handler opens the Marker panel. Together with a non-default timebase, this gives
            // a saved file something to prove.
            Call(scenario, "commandBarButton14_Click", null, EventArgs.Empty);
            VirtualPowerMeter.GetByResourceName(resource).Timebase = 50e-6f;
            Pump(300);
            return scenario;
        }

        [Fact]
        public void ProgramStartOpensTheBmsFileGivenOnTheCommandLine()
        {
            // The file as the program saves it: an analyzer with its Marker panel and a changed timebase.
            string file = Path.Combine(m_dir, "start.bms");
            string resource;
            string[] titles;
            MainForm saver = OpenMainForm();
            try
            {
                ScenarioWindow saved = NewAnalyzer(saver);
                resource = saved.Resource;
                titles = Titles(saved);
                // The file is saved by a separate main window, which is closed before the program
                // run below.
                saver.SaveScenarioWindow(saved, file);
            }
            finally
            {
                CloseMainForm(saver);
            }

            ScenarioWindow opened = null;
            bool traceShown = false;
            float timebase = 0;
            string[] openedTitles = null;
            // The program's own message loop runs inside Main, so the checks are made from timer
            // ticks. The run gives up after 60 seconds.
            var timer = new Timer { Interval = 200 };
            DateTime giveUp = DateTime.Now.AddSeconds(60);
            timer.Tick += (s, e) =>
            {
                // ProgramData exposes its main window only as a non-public static property, read
                // here by reflection.
                MainForm main = (MainForm)typeof(ProgramData).GetProperty("MainForm", Any).GetValue(null);
                // Not while MainForm_Shown still opens the file, nor while a Shown handler starts a view: they pump messages.
                if (main == null || !main.Visible || new System.Diagnostics.StackTrace().GetFrames().Any(f => f.GetMethod().Name.EndsWith("_Shown")))
                {
                    return;
                }
                opened = Scenarios(main).FirstOrDefault();
                // The view must be visible and have a window handle before timebase and titles are
                // read.
                traceShown = opened != null && opened.GraphView != null && opened.GraphView.Visible && opened.GraphView.IsHandleCreated;
                if (traceShown || DateTime.Now > giveUp)
                {
                    timer.Stop();
                    if (traceShown)
                    {
                        // Pumping inside the tick lets the opened analyzer settle before its
                        // values are read. Closing the main window afterwards is what lets Main
                        // return.
                        Pump(1000);
                        timebase = VirtualPowerMeter.GetByResourceName(opened.Resource).Timebase;
                        openedTitles = Titles(opened);
                    }
                    main.Close();
                }
            };
            timer.Start();
            try
            {
                ProgramData.Main("{233F7454-E708-4394-B81F-D09413D11FB5}", new[] { file });
            }
            finally
            {
                timer.Dispose();
                // Reset so that no later program start reopens the file.
                typeof(ProgramData).GetProperty("InputFile", Any).SetValue(null, null);
            }

            Assert.True(traceShown, "the analyzer's trace view did not open");
            // A .bms of simulated sensors gets fresh simulated resources.
            Assert.NotEqual(resource, opened.Resource);
            Assert.EndsWith("::SIM", opened.Resource);
            Assert.Equal(50e-6f, timebase);
            Assert.Equal(titles, openedTitles);
            // The start must not have shown any message box.
            Assert.Empty(m_boxes);
        }

        [Fact]
        public void BmsSavedAndOpenedGivesTheSameMeterSettingsAndWindows()
        {
            MainForm form = OpenMainForm();
            try
            {
                ScenarioWindow first = NewAnalyzer(form);
                string file = Path.Combine(m_dir, "a.bms");
                form.SaveScenarioWindow(first, file);
                ScenarioWindow other = NewAnalyzer(form);
                // The next simulated names are the first analyzer's (not the last one opened): they are passed over.
                int next = ResourcesForm.LastSimSerial;
                // Split(':') of "USB::1BFE::0x5500::902::SIM;…" puts "902" at index 6. Setting the
                // counter one below makes the next simulated names those of the first analyzer,
                // which opening the file has to pass over.
                ResourcesForm.LastSimSerial = int.Parse(first.Resource.Split(':')[6]) - 1;

                form.OpenNewScenarioFromFile(file);
                Pump(1000);
                // Never moves the counter backwards, so names issued later cannot repeat.
                ResourcesForm.LastSimSerial = Math.Max(next, ResourcesForm.LastSimSerial);

                ScenarioWindow second = Scenarios(form).Single(s => s != first && s != other);
                // Three meters: first, other and the reopened analyzer on fresh sensors.
                Assert.Equal(3, VirtualPowerMeter.GetActiveMeters().Length);
                Assert.Equal(SettingsOf(first.Resource), SettingsOf(second.Resource));
                Assert.Equal(Titles(first), Titles(second));
                Assert.Contains("Marker Settings", Titles(second));
                // The trace view's tab names the new analyzer's sensors, not the saved one's.
                Assert.Contains("Trace View" + ScenarioWindow.GetTitleBarText(second.Resource), Get<RadDock>(second, "radDock1").DockWindows.Select(w => w.Text));
            }
            finally
            {
                CloseMainForm(form);
            }
        }

        [Fact]
        public void RestartRestoresTheAnalyzersWithTheirSettingsWindowsAndMemoryChannels()
        {
            MainForm form = OpenMainForm();
            string resource, settings, archive;
            string[] titles;
            try
            {
                ScenarioWindow scenario = NewAnalyzer(form);
                resource = scenario.Resource;
                var meter = VirtualPowerMeter.GetByResourceName(resource);
                meter.CreateMemoryChannel("CH1", "MEM1");
                archive = meter.GetMemChanArchive("MEM1");
                settings = SettingsOf(resource);
                titles = Titles(scenario);
            }
            finally
            {
                CloseMainForm(form);
            }
            // Closing the main window must close every meter. The second window then restores
            // everything from stored state alone.
            Assert.Empty(VirtualPowerMeter.GetActiveMeters());

            form = OpenMainForm();
            try
            {
                Pump(1000);
                ScenarioWindow restored = Scenarios(form).Single();
                // The restored analyzer reuses the same resource, not a fresh one.
                Assert.Equal(resource, restored.Resource);
                Assert.Equal(settings, SettingsOf(resource));
                Assert.Equal(titles, Titles(restored));
                Assert.True(restored.GraphView.Visible);
                Assert.Equal(archive, VirtualPowerMeter.GetByResourceName(resource).GetMemChanArchive("MEM1"));
                Assert.True(Get<Telerik.WinControls.UI.CommandBarDropDownButton>(restored, "SaveMemChanButton").Enabled);
                // A new process counts simulated serials from zero up to the restored ones: those are passed over.
                int next = ResourcesForm.LastSimSerial;
                // Same counter check as the .bms test: the first new simulated name must not be
                // one of the restored analyzer's names.
                ResourcesForm.LastSimSerial = int.Parse(resource.Split(':')[6]) - 1;
                Assert.DoesNotContain(ResourcesForm.GetNewSimChannelRsrc(2).Split(';')[0], resource.Split(';'));
                ResourcesForm.LastSimSerial = Math.Max(next, ResourcesForm.LastSimSerial);
            }
            finally
            {
                CloseMainForm(form);
            }
        }

        [Fact]
        public void SaveNewDefaultsReachesTheNextAnalyzer()
        {
            MainForm form = OpenMainForm();
            try
            {
                ScenarioWindow first = NewAnalyzer(form);
                // Saves the current analyzer's configuration as the default. The recorded message
                // box confirms it.
                Call(form, "radButtonElement13_Click", null, EventArgs.Empty);
                Assert.Contains(m_boxes, b => b.Contains("Default configuration saved."));

                string resource = NewSimResource();
                form.AddNewGraphChannel(resource);
                Pump(1000);

                ScenarioWindow next = Scenarios(form).Single(s => s.Resource == resource);
                // An analyzer created afterwards must start with the first one's settings and
                // windows.
                Assert.Equal(SettingsOf(first.Resource), SettingsOf(resource));
                Assert.Equal(Titles(first), Titles(next));
            }
            finally
            {
                CloseMainForm(form);
            }
        }

        [Fact]
        public void ResetClosesTheOpenAnalyzers()
        {
            MainForm form = OpenMainForm();
            try
            {
                ScenarioWindow scenario = NewAnalyzer(form);
                // Reset must dispose or hide the analyzer window and close its meter.
                Call(form, "radButtonElement12_Click", null, EventArgs.Empty);
                Pump(500);
                Assert.True(scenario.IsDisposed || !scenario.Visible);
                Assert.DoesNotContain(VirtualPowerMeter.GetActiveMeters(), m => m.ResourceName == scenario.Resource);
            }
            finally
            {
                CloseMainForm(form);
            }
        }

        [Fact]
        public void DockedWindowsAreFoundByTitleIgnoringCaseAndOthersClosed()
        {
            MainForm form = OpenMainForm();
            try
            {
                ScenarioWindow first = NewAnalyzer(form);
                string file = Path.Combine(m_dir, "b.bms");
                form.SaveScenarioWindow(first, file);
                // The Marker panel's title in capitals is still found; windows of no known title are closed, also side by side.
                string text = File.ReadAllText(file).Replace("Marker Settings", "MARKER SETTINGS").Replace("Time/Trigger", "Odd Window").Replace("Channel Control", "Odd Window");
                File.WriteAllText(file, text);

                form.OpenNewScenarioFromFile(file);
                Pump(1000);

                ScenarioWindow second = Scenarios(form).Single(s => s != first);
                Assert.Contains("Marker Settings", Titles(second));
                // The uppercased title must still be matched to a panel hosting the Marker form,
                // and windows with unknown titles must not be restored.
                Assert.Contains(Get<RadDock>(second, "radDock1").DockWindows, w => w is HostWindow && ((HostWindow)w).Content is MarkerControlForm);
                Assert.DoesNotContain("Odd Window", Titles(second));
            }
            finally
            {
                CloseMainForm(form);
            }
        }

        [Fact]
        public void TheApplicationMenuHoldsOneExitAndItEndsTheProgram()
        {
            MainForm form = OpenMainForm();
            try
            {
                Func<Control, IEnumerable<Control>> all = null;
                // The lambda is declared null first so its body can call itself. It yields a
                // control and all of its descendants.
                all = c => new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(all));
                ToolStripItem exit = all(form).OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ToolStripDropDownItem>())
                    .SelectMany(d => d.DropDownItems.Cast<ToolStripItem>()).Where(i => i.Text == "Exit").Single();
                exit.PerformClick();
                Pump(300);
                Assert.True(form.IsDisposed);
            }
            finally
            {
                CloseMainForm(form);
            }
        }

        [Fact]
        public void AnAverageSensorDisablesTheStatisticsButtonsAndTheWheelStepsOneCursorMode()
        {
            // A 5400 sensor is expected to have its statistics buttons disabled. It gets its own
            // serial and is attached through the environment variable.
            string avg = "USB::1BFE::0x5400::" + (++s_serial) + "::INSTR";
            Environment.SetEnvironmentVariable("POWERSENSORS_ATTACHED", avg);
            MainForm form = OpenMainForm();
            try
            {
                form.AddNewGraphChannel(avg);
                Pump(800);
                ScenarioWindow scenario = Scenarios(form).Single(s => s.Resource == avg);
                Assert.All(new[] { "commandBarButton1", "commandBarButton11", "commandBarButton26" },
                    b => Assert.False(Get<Telerik.WinControls.UI.CommandBarButton>(scenario, b).Enabled));

                // The trace view's cursor-mode list, one wheel step down from the first mode.
                Func<Control, IEnumerable<Control>> all = null;
                all = c => new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(all));
                GraphView view = all(scenario).OfType<GraphView>().First();
                var list = Get<Telerik.WinControls.UI.CommandBarDropDownList>(view, "radDropDownList1");
                list.SelectedIndex = 0;
                // Finds the combo box that hosts the cursor-mode list by comparing first items, so
                // the wheel event reaches the real control.
                ComboBox combo = all(view).OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ToolStripComboBox>())
                    .First(c => c.Items.Count > 0 && c.Items[0] == list.Items[0]).ComboBox;
                // OnMouseWheel is protected, so it is invoked by reflection. A delta of -120 is
                // one notch down and must move the list by exactly one entry.
                typeof(Control).GetMethod("OnMouseWheel", Any).Invoke(combo, new object[] { new MouseEventArgs(MouseButtons.None, 0, 1, 1, -120) });
                Assert.Equal(1, list.SelectedIndex);
            }
            finally
            {
                CloseMainForm(form);
                Environment.SetEnvironmentVariable("POWERSENSORS_ATTACHED", null);
            }
        }

        /// <summary>
        /// Source and Target differ on purpose. Width and Channel1Color match in name and type.
        /// Theme has another type (string against long), and Target's Fixed has no setter.
        /// </summary>
        class Source
        {
            public int Width { get; set; } = 7;
            public string Theme { get; set; } = "Dark";
            public string Fixed { get; set; } = "new";
            public Color Channel1Color { get; set; } = Color.Gold;
        }

        class Target
        {
            public int Width { get; set; }
            public long Theme { get; set; } = 3;
            public string Fixed { get; } = "old";
            public Color Channel1Color { get; set; }
        }

        [Fact]
        public void ProgramCopiesSettingsByNameAndAnUpgradeKeepsThem()
        {
            // Program is loaded by name from the ZenroFen assembly, and its private static methods
            // are reached through Call.
            Type program = Assembly.Load("ZenroFen").GetType("ZenroFen.Program");
            var target = new Target();
            Call(program, "SetValues", new Source(), target);
            // Same name and type: copied; another type or read-only: left as it was, and the rest still copied.
            Assert.Equal(7, target.Width);
            Assert.Equal(3, target.Theme);
            Assert.Equal("old", target.Fixed);
            Assert.Equal(Color.Gold, target.Channel1Color);

            // Start-up reads every stored value into the shared settings; an upgrade must keep them all.
            Call(program, "WriteSettings");
            // GridColor is emptied first. After the upgrade handler, seeing it back at its stored
            // value shows that the upgrade wrote the stored settings back.
            Settings.Default.GridColor = Color.Empty;
            Call(program, "Settings_UpgradeRequested", null, EventArgs.Empty);
            // The handler must clear CallUpgrade and leave the stored colours in the shared
            // settings.
            Assert.False(Settings.Default.CallUpgrade);
            Assert.Equal(Color.Yellow, Settings.Default.Channel1Color);
            Assert.Equal(Color.FromArgb(75, 135, 5), Settings.Default.GridColor);
        }
    }
}
