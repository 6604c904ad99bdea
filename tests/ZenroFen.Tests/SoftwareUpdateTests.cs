/*
 * Tests for the update code, run against a local server whose root holds a generated versions.xml,
 * firmware image files and an installer script. xUnit builds a new instance for each test, so the
 * constructor snapshots the shared settings it changes, publishes the server files and sets a
 * known baseline, and Dispose restores the snapshot and removes downloaded firmware. Tests reach
 * private fields and handlers through Get and Call. Pump keeps the message loop running while the
 * test thread waits. AnswerDialogs uses a UI timer to answer the modal windows that the code under
 * test opens.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CommonControls;
using PowerMeterManagement;
using Telerik.WinControls.UI;
using Xunit;

namespace ZenroFen.Tests
{
    /// <summary>
    /// The update jobs against a versions.xml served from 127.0.0.1: the start-up check, the dialog, firmware and
    /// installer downloads, the installer launch and a sensor's firmware update.
    /// </summary>
    public class SoftwareUpdateTests : IDisposable
    {
        /// <summary>
        /// Template filled in by Serve: {0} becomes the FPGA URL of the 55xxx product and {1} the
        /// PPAS version. Only 55xxx carries a PPAS package, and every other URL names a file the
        /// constructor writes under the server root.
        /// </summary>
        const string VersionsXml =
            "<Products>" +
            "<Product Name=\"55xxx\"><Package Name=\"MainApp\" Version=\"20240101\" URL=\"fw/55/main.bin\"/>" +
            "<Package Name=\"BackupApp\" Version=\"20240102\" URL=\"fw/55/backup.bin\"/>" +
            "<Package Name=\"FPGA\" Version=\"20240103\" URL=\"{0}\"/>" +
            "<Package Name=\"PPAS\" Version=\"{1}\" URL=\"setup/Setup.sh\"/></Product>" +
            "<Product Name=\"RTP4000\"><Package Name=\"MainApp\" Version=\"20240201\" URL=\"fw/rtp/main.bin\"/>" +
            "<Package Name=\"BackupApp\" Version=\"20240202\" URL=\"fw/rtp/backup.bin\"/>" +
            "<Package Name=\"FPGA\" Version=\"20240203\" URL=\"fw/rtp/fpga.bin\"/></Product>" +
            "</Products>";

        /// <summary>
        /// Every shared setting the tests write, so that the constructor can snapshot them and
        /// Dispose can put them back before the next test.
        /// </summary>
        static readonly string[] s_SettingNames =
        {
            "FirmwareChkURL", "CheckUpdOnStartup", "Version", "PPASUpdPath", "PPASUpdVers",
            "ViperMainAppVers", "ViperMainAppPath", "ViperBackupAppVers", "ViperBackupAppPath", "ViperFpgaVers", "ViperFpgaPath",
            "AnacondaMainAppVers", "AnacondaMainAppPath", "AnacondaBackupAppVers", "AnacondaBackupAppPath", "AnacondaFpgaVers", "AnacondaFpgaPath",
        };

        /// <summary>
        /// Snapshot of each setting in s_SettingNames, keyed by name, taken before the baseline is
        /// written.
        /// </summary>
        readonly Dictionary<string, object> m_saved = new Dictionary<string, object>();
        readonly LocalServer m_server = new LocalServer();
        /// <summary>
        /// Label text of each message box answered by AnswerDialogs, in the order answered, for
        /// assertions on what the user would have seen.
        /// </summary>
        readonly List<string> m_messages = new List<string>();
        /// <summary>
        /// Downloads land under this folder's fw subfolder, which Dispose deletes.
        /// </summary>
        readonly string m_appData = Application.UserAppDataPath;

        public SoftwareUpdateTests()
        {
            foreach (string name in s_SettingNames)
            {
                m_saved[name] = Settings.Default[name];
            }
            Serve("fw/55/fpga.bin", "9.1.0.0");
            // Each image holds "image " plus its own URL path, so a test can tell which file was
            // downloaded to which place.
            foreach (string file in new[] { "fw/55/main.bin", "fw/55/backup.bin", "fw/55/fpga.bin", "fw/rtp/main.bin", "fw/rtp/backup.bin", "fw/rtp/fpga.bin" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(m_server.Root, file)));
                File.WriteAllText(Path.Combine(m_server.Root, file), "image " + file);
            }
            Directory.CreateDirectory(Path.Combine(m_server.Root, "setup"));
            // The fake installer writes ran.txt next to itself, which is what the launch test
            // waits for.
            File.WriteAllText(Path.Combine(m_server.Root, "setup/Setup.sh"), "#!/bin/sh\necho installed > \"$(dirname \"$0\")/ran.txt\"\n");
            // Baseline: the installed Viper main app equals the server's 20240101, Anaconda's
            // 20161102 is older than the server's 20240201, no installer has been downloaded, and
            // the start-up check is off.
            Settings.Default.FirmwareChkURL = m_server.Url + "versions.xml";
            Settings.Default.Version = "2.0.0.0";
            Settings.Default.ViperMainAppVers = "20240101";
            Settings.Default.AnacondaMainAppVers = "20161102";
            Settings.Default.PPASUpdPath = "";
            Settings.Default.PPASUpdVers = "";
            Settings.Default.CheckUpdOnStartup = false;
        }

        public void Dispose()
        {
            foreach (var pair in m_saved)
            {
                Settings.Default[pair.Key] = pair.Value;
            }
            m_server.Dispose();
            // Errors are swallowed, for instance when the test downloaded nothing and the folder
            // does not exist.
            try { Directory.Delete(Path.Combine(m_appData, "fw"), true); } catch { }
        }

        void Serve(string fpgaUrl, string ppasVersion)
        {
            // Rewriting the file changes what the next check reads, so a test can call Serve again
            // part-way through.
            File.WriteAllText(Path.Combine(m_server.Root, "versions.xml"), string.Format(VersionsXml, fpgaUrl, ppasVersion));
        }

        static T Get<T>(object obj, string field)
        {
            // Reads a non-public instance field by name. If no such field is declared on the
            // object's runtime type, GetField returns null and the call throws
            // NullReferenceException.
            return (T)obj.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(obj);
        }

        static object Call(object obj, string method, params object[] args)
        {
            // Invokes a non-public instance method by name. Handlers are passed (sender,
            // EventArgs.Empty), and anything the handler throws arrives wrapped in
            // TargetInvocationException.
            return obj.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(obj, args);
        }

        static void Pump(Func<bool> done, int timeoutMs = 15000)
        {
            // Never fails on timeout; it simply returns, and the caller's later asserts show
            // whether the condition was met.
            var watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < timeoutMs)
            {
                // Handles pending window messages on the test thread so shown forms paint and
                // WinForms timers such as AnswerDialogs can tick.
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // A last pass handles messages queued by the step that made the condition true.
            Application.DoEvents();
        }

        /// <summary>Answers the modal windows as a user would: message boxes with their first button, the sensor
        /// choice with 'pick', the firmware dialog with Update, an update dialog with Exit.</summary>
        System.Windows.Forms.Timer AnswerDialogs(string pick = null, List<SoftwareUpdateForm> updateForms = null)
        {
            // A WinForms timer ticks on the UI thread, and it also ticks inside a modal ShowDialog
            // loop, so it can answer a dialog while the code under test is blocked waiting on it.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The latest top-level window first (docked forms are not): a window does not close while a box it opened is up.
                foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().Where(f => f.Visible && f.TopLevel).Take(1).ToArray())
                {
                    if (form is RadMessageBoxForm)
                    {
                        // All label texts are joined with spaces, so asserts use Contains on part
                        // of the message.
                        m_messages.Add(string.Join(" ", form.Controls.OfType<Label>().Select(l => l.Text)));
                        // Setting DialogResult on a modal form closes it, which returns control to
                        // the code that opened the box.
                        form.DialogResult = DialogResult.OK;
                    }
                    else if (form is SensorSelectForm)
                    {
                        RadDropDownList list = Get<RadDropDownList>(form, "resourceDropDownList");
                        // First throws if no item's text equals pick, so pick must be one of the
                        // offered resources.
                        list.SelectedIndex = list.Items.IndexOf(list.Items.First(i => i.Text == pick));
                        Call(form, "okButton_Click", form, EventArgs.Empty);
                    }
                    else if (form is FirmwareUpdateForm && Get<RadButton>(form, "updateButton").Enabled)
                    {
                        Call(form, "updateButton_Click", form, EventArgs.Empty);
                    }
                    else if (form is SoftwareUpdateForm && updateForms != null && !updateForms.Contains(form))
                    {
                        updateForms.Add((SoftwareUpdateForm)form);
                        form.Close();
                    }
                }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void TheUpdateUrlStoredInTheUserSettingsIsTheOneChecked()
        {
            // Loads the application assembly and its own stored settings by reflection, because
            // these differ from the shared Settings.Default.
            Type program = Assembly.Load("ZenroFen").GetType("ZenroFen.Program");
            var stored = (System.Configuration.SettingsBase)program.Assembly.GetType("ZenroFen.Properties.Settings").GetProperty("Default").GetValue(null);
            // A new user asks the built-in server, as before.
            Assert.Equal("http://engineering.branolor.example/wtgftp/versions.xml", stored.Properties["FirmwareChkURL"].DefaultValue);
            // The stored value points at the local server and the shared one is emptied, so the
            // check can only pass if WriteSettings copied the value across.
            stored["FirmwareChkURL"] = m_server.Url + "versions.xml";
            Settings.Default.FirmwareChkURL = "";
            try
            {
                // At the start the stored settings are copied by name into the shared ones.
                program.GetMethod("WriteSettings", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
                Assert.True(SoftwareUpdateCheck.GetInstance().CheckForConfigFile());
            }
            finally
            {
                // Puts the stored value back to its default so later runs start from the built-in
                // address.
                stored["FirmwareChkURL"] = stored.Properties["FirmwareChkURL"].DefaultValue;
            }
        }

        [Fact]
        public void StartUpCheckOpensTheDialogOnlyForSomethingNewerOrWhenTheServerIsDown()
        {
            var main = new MainForm();
            var opened = new List<SoftwareUpdateForm>();
            // Every update dialog opened during the test is recorded in opened and closed at once.
            var timer = AnswerDialogs(null, opened);
            try
            {
                main.Show();
                // Runs the loop for one second so the main window finishes showing before any
                // check starts.
                Pump(() => false, 1000);
                Settings.Default.CheckUpdOnStartup = true;
                // Resets the static HasBeenShown so the dialog may open again, then runs the
                // start-up check on a worker thread while this thread pumps. It returns how many
                // dialogs that check opened.
                Func<int> check = () =>
                {
                    typeof(SoftwareUpdateForm).GetProperty("HasBeenShown").SetValue(null, false);
                    int before = opened.Count;
                    var thread = new Thread(() => Call(main, "SoftwareUpdateCheck"));
                    thread.Start();
                    Pump(() => !thread.IsAlive);
                    return opened.Count - before;
                };

                // Nothing newer: 2.0.0.0 is installed, 20240101 is on the sensors.
                Serve("fw/55/fpga.bin", "2.0.0.0");
                Assert.Equal(0, check());
                // Versions compare as numbers: 10.0 is newer than 2.0 (as text it would not be).
                Serve("fw/55/fpga.bin", "10.0.0.0");
                Assert.Equal(1, check());
                Settings.Default.CheckUpdOnStartup = false;
                Assert.Equal(0, check());

                // Nothing answers: the dialog opens with its error and offers no download.
                Settings.Default.CheckUpdOnStartup = true;
                // The server is disposed before the check runs, so the check is pointed at a URL
                // nothing serves.
                using (var stopped = new LocalServer())
                {
                    Settings.Default.FirmwareChkURL = stopped.Url + "versions.xml";
                }
                Assert.Equal(1, check());
                Assert.Contains(m_messages, m => m.Contains("update server is not currently available"));
                // With no versions.xml, the server-version label reads "Unknown" and the download
                // buttons radButton1 and radButton6 and the radButton2 button are all disabled.
                SoftwareUpdateForm form = opened.Last();
                Assert.Equal("Unknown", Get<RadLabel>(form, "radLabel5").Text);
                Assert.False(Get<RadButton>(form, "radButton1").Enabled);
                Assert.False(Get<RadButton>(form, "radButton6").Enabled);
                Assert.False(Get<RadButton>(form, "radButton2").Enabled);
            }
            finally
            {
                timer.Dispose();
                main.Close();
                main.Dispose();
            }
        }

        [Fact]
        public void DialogShowsTheVersionsEnablesWhatAppliesAndSavesTheStartUpBox()
        {
            string installer = Path.Combine(m_server.Root, "setup/Setup.sh");
            Settings.Default.PPASUpdPath = installer;
            Settings.Default.PPASUpdVers = "9.1.0.0";
            int saves = 0;
            // Counts save requests to show that the start-up box is persisted and not only set in
            // memory.
            EventHandler saved = (s, e) => saves++;
            Settings.Default.SaveRequested += saved;
            var form = new SoftwareUpdateForm(null);
            try
            {
                form.Show();
                Application.DoEvents();
                // radLabel5 and radLabel3 show the 55xxx server and installed main app (both
                // 20240101), radLabel14 and radLabel15 the RTP4000 server and installed Anaconda
                // main app, and radLabel6 and radLabel4 the server and installed application
                // versions.
                Assert.Equal("20240101", Get<RadLabel>(form, "radLabel5").Text);
                Assert.Equal("20240101", Get<RadLabel>(form, "radLabel3").Text);
                Assert.Equal("20240201", Get<RadLabel>(form, "radLabel14").Text);
                Assert.Equal("20161102", Get<RadLabel>(form, "radLabel15").Text);
                Assert.Equal("9.1.0.0", Get<RadLabel>(form, "radLabel6").Text);
                Assert.Equal("2.0.0.0", Get<RadLabel>(form, "radLabel4").Text);
                foreach (string button in new[] { "radButton1", "radButton2", "radButton3", "radButton6", "radButton7" })
                {
                    Assert.True(Get<RadButton>(form, button).Enabled, button);
                }
                // The installer downloaded earlier for the newer version can be launched.
                Assert.True(Get<RadButton>(form, "radButton4").Enabled, "launch");

                // The box is set in code and its handler is invoked by reflection, which must copy
                // the state into CheckUpdOnStartup and request a save.
                Get<RadCheckBox>(form, "radCheckBox1").Checked = true;
                Call(form, "radCheckBox1_CheckStateChanged", form, EventArgs.Empty);
                Assert.True(Settings.Default.CheckUpdOnStartup, "start-up box");
                Assert.True(saves > 0);
            }
            finally
            {
                Settings.Default.SaveRequested -= saved;
                form.Close();
                form.Dispose();
            }

            // Once that version is installed there is nothing to launch.
            Settings.Default.Version = "9.1.0.0";
            form = new SoftwareUpdateForm(null);
            form.Show();
            Application.DoEvents();
            Assert.False(Get<RadButton>(form, "radButton4").Enabled);
            form.Close();
            form.Dispose();
        }

        [Fact]
        public void FirmwareDownloadsWriteTheImagesAndRecordEachFamily()
        {
            var form = new SoftwareUpdateForm(null);
            try
            {
                form.Show();
                Application.DoEvents();
                // The wait ends once radButton1 is visible again, which relies on the click hiding
                // it until the 55xxx downloads finish.
                Call(form, "radButton1_Click", form, EventArgs.Empty);
                Pump(() => Get<RadButton>(form, "radButton1").Visible);
                // The local path mirrors the URL under app data: fw/55/fpga.bin becomes <app
                // data>/fw/55/fpga.bin.
                string viperFpga = Path.Combine(m_appData, "fw", "55", "fpga.bin");
                Assert.Equal("image fw/55/fpga.bin", File.ReadAllText(viperFpga));
                Assert.Equal(viperFpga, Settings.Default.ViperFpgaPath);
                Assert.Equal("20240103", Settings.Default.ViperFpgaVers);
                // The 55xxx download leaves the RTP4000 family's recorded version untouched.
                Assert.Equal("20161102", Settings.Default.AnacondaMainAppVers);

                Call(form, "radButton6_Click", form, EventArgs.Empty);
                Pump(() => Get<RadButton>(form, "radButton6").Visible);
                string anacondaMain = Path.Combine(m_appData, "fw", "rtp", "main.bin");
                Assert.Equal("image fw/rtp/main.bin", File.ReadAllText(anacondaMain));
                Assert.Equal(anacondaMain, Settings.Default.AnacondaMainAppPath);
                Assert.Equal("20240201", Settings.Default.AnacondaMainAppVers);
                // After the RTP4000 download, the installed-version label is refreshed from the
                // new setting.
                Assert.Equal("20240201", Get<RadLabel>(form, "radLabel15").Text);
                Assert.Equal("Firmware download complete.", Get<RadLabelElement>(form, "radLabelElement1").Text);
            }
            finally
            {
                form.Close();
                form.Dispose();
            }
        }

        [Fact]
        public void DownloadsStayInsideTheApplicationDataFolder()
        {
            SoftwareUpdateCheck check = SoftwareUpdateCheck.GetInstance();
            // A unique temporary path outside the application data folder, so no earlier run's
            // file can satisfy or spoil the check.
            string outside = Path.Combine(Path.GetTempPath(), "zf-escape-" + Guid.NewGuid().ToString("N") + ".bin");
            File.WriteAllText(Path.Combine(m_server.Root, "escape.bin"), "x");
            // Two FPGA URLs that lead outside the folder: one climbs with ../ segments, the other
            // is absolute.
            foreach (string url in new[] { "../../../../../../../../" + outside.TrimStart('/'), outside })
            {
                Serve(url, "9.1.0.0");
                Assert.True(check.CheckForConfigFile());
                Assert.True(check.CheckVersions());
                // The whole download must fail. main.bin, which is listed before the FPGA entry,
                // must not be left behind either.
                Assert.False(check.DownLoadFirmwareImages(), url);
                Assert.False(File.Exists(outside));
                Assert.False(File.Exists(Path.Combine(m_appData, "fw", "55", "main.bin")));
            }
        }

        [Fact]
        public void InstallerIsDownloadedThenLaunched()
        {
            SoftwareUpdateCheck check = SoftwareUpdateCheck.GetInstance();
            Assert.True(check.CheckForConfigFile());
            Assert.True(check.CheckVersions());
            // A unique folder for the installer, removed in finally.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "zf-inst-" + Guid.NewGuid().ToString("N"))).FullName;
            string local = Path.Combine(folder, "Setup.sh");
            bool ok = false;
            // The download runs on a worker thread and Join waits up to 15 seconds. This thread
            // pumps no messages meanwhile, so the download must not need the UI thread.
            var thread = new Thread(() => ok = check.DownLoadPPAS(local));
            thread.Start();
            Assert.True(thread.Join(15000));
            Assert.True(ok);
            Assert.Equal(File.ReadAllText(Path.Combine(m_server.Root, "setup/Setup.sh")), File.ReadAllText(local));
            Assert.Equal(local, Settings.Default.PPASUpdPath);
            // The recorded version is the PPAS version from versions.xml, not the installed one.
            Assert.Equal("9.1.0.0", Settings.Default.PPASUpdVers);

            // Here the "installer" is a harmless script; Windows runs the downloaded .exe as it is.
            Process.Start("chmod", "+x \"" + local + "\"").WaitForExit();
            var form = new SoftwareUpdateForm(null);
            var timer = AnswerDialogs();
            try
            {
                form.Show();
                Application.DoEvents();
                Assert.True(Get<RadButton>(form, "radButton4").Enabled);
                Call(form, "radButton4_Click", form, EventArgs.Empty);
                // Waits until the script has written ran.txt and the dialog has hidden itself
                // after the launch.
                Pump(() => File.Exists(Path.Combine(folder, "ran.txt")) && !form.Visible);
                Assert.True(File.Exists(Path.Combine(folder, "ran.txt")));
                Assert.False(form.Visible);
            }
            finally
            {
                timer.Dispose();
                form.Dispose();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void SensorUpdateSavesTheAnalyzerLoadsTheFirmwareAndReopensIt()
        {
            // Two resources of the same kind and, in the variable below, a third with a different
            // id. Only two is opened and chosen for the update.
            const string one = "USB::1BFE::0x5500::101::INSTR", two = "USB::1BFE::0x5500::102::INSTR";
            // The previous value is restored in finally.
            string attached = Environment.GetEnvironmentVariable("POWERSENSORS_ATTACHED");
            Environment.SetEnvironmentVariable("POWERSENSORS_ATTACHED", one + ";" + two + ";USB::1BFE::0x5400::201::INSTR");
            var check = SoftwareUpdateCheck.GetInstance();
            // Downloads the images first so that the local firmware paths recorded below exist.
            Assert.True(check.CheckForConfigFile() && check.CheckVersions() && check.DownLoadFirmwareImages());
            Settings.Default.ViperMainAppPath = check.AvailViperMainAppLocalPath;
            Settings.Default.ViperBackupAppPath = check.AvailViperBackupAppLocalPath;
            Settings.Default.ViperFpgaPath = check.AvailViperFPGALocalPath;
            Settings.Default.ViperMainAppVers = "20240101";
            var main = new MainForm();
            // The sensor choice answers with two, the resource opened as the analyzer.
            var timer = AnswerDialogs(two);
            // View > Software Update: the dialog is modal while the sensor is updated, then Exit.
            var launch = new System.Windows.Forms.Timer { Interval = 300 };
            launch.Tick += (s, e) =>
            {
                // Stopped at once so that the tick opens and closes the dialog only once.
                launch.Stop();
                // Single throws unless exactly one update dialog is open.
                SoftwareUpdateForm form = Application.OpenForms.OfType<SoftwareUpdateForm>().Single();
                Call(form, "radButton3_Click", form, EventArgs.Empty);
                form.Close();
            };
            // The saved analyzer file is named after the resource with ':' replaced by '_'. It
            // must exist after the update and is deleted in finally.
            string bms = Path.Combine(m_appData, two.Replace(':', '_') + ".bms");
            // A fault in a hover tooltip of the analyzer's tab would otherwise end the message loop here.
            ThreadExceptionEventHandler ignore = (s, e) => Console.WriteLine(e.Exception.Message);
            Application.ThreadException += ignore;
            try
            {
                main.Show();
                Pump(() => false, 1000);
                main.AddNewGraphChannel(two);
                Pump(() => false, 500);
                ScenarioWindow before = main.GetScenarioWindows().Single();
                launch.Start();
                // The click blocks while the update dialog is modal, so the asserts below run only
                // after the update and the reopen have finished.
                Call(main, "radButtonElement11_Click", main, EventArgs.Empty);

                Assert.True(File.Exists(bms));
                // The old analyzer window is disposed and replaced by a new one on the same
                // resource, and the resource was never reported as already in use.
                Assert.True(before.IsDisposed);
                Assert.DoesNotContain(m_messages, m => m.Contains("already being used"));
                ScenarioWindow after = main.GetScenarioWindows().Single();
                Assert.NotSame(before, after);
                Assert.Contains(two, after.Resource);
                Assert.Contains(m_messages, m => m.Contains("Firmware update succeeded"));
                // The virtual meter now reports the firmware version that was loaded on channel
                // CH1.
                Assert.Equal("20240101", VirtualPowerMeter.GetByResourceName(two).GetChannelFirmware("CH1"));
            }
            finally
            {
                timer.Dispose();
                launch.Dispose();
                main.Close();
                main.Dispose();
                // Virtual meters are closed so later tests do not find sessions left open.
                foreach (var meter in VirtualPowerMeter.GetActiveMeters())
                {
                    meter.Close(true);
                }
                Application.ThreadException -= ignore;
                File.Delete(bms);
                Environment.SetEnvironmentVariable("POWERSENSORS_ATTACHED", attached);
            }
        }
    }
}
