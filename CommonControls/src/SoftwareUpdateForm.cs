/*
 * Shows an update dialog that compares the firmware versions and application version recorded in
 * Settings.Default with those reported by the SoftwareUpdateCheck instance. From there the user
 * can download firmware images, download an application package and launch it, or push firmware to
 * a connected sensor. Load calls Initialize, which checks connectivity and versions and switches
 * the download and launch buttons on or off. Settings.Default is the shared record of what has
 * been downloaded and where it was stored. Downloads and the installer launch run on new threads,
 * which send their UI changes back to the form through Invoke; launching the installer closes this
 * dialog and then the main form. The static IsShowing and HasBeenShown flags let other code see
 * whether the dialog is open or has ever loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using PowerMeterManagement;

using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace CommonControls
{
    internal class SoftwareUpdateForm : NonBlurScrollForm
    {
        /// <summary>
        /// Installed application version, parsed from Settings.Default.Version in the constructor;
        /// System.Version throws there if that string is not a valid version. Initialize compares
        /// it with the server's version to decide the application row's icon and buttons.
        /// </summary>
        System.Version m_ProductVersion;

        private MainForm _mainForm;
        private MainForm MainForm
        {
            get { return _mainForm; }
            set {_mainForm = value;}
        }
        /// <summary>
        /// Taken once per form from GetInstance. It supplies the connectivity check, the available
        /// versions and URLs, and the download methods used by every button handler.
        /// </summary>
        SoftwareUpdateCheck m_SoftwareUpdateCheck = SoftwareUpdateCheck.GetInstance();

        /// <summary>
        /// IsShowing is raised before the designer code runs, so the flag is already set while the
        /// form is being built.
        /// </summary>
        public SoftwareUpdateForm(MainForm mainForm)
        {
            IsShowing = true;
            InitializeComponent();
            MainForm = mainForm;
            
            m_ProductVersion = new System.Version(Settings.Default.Version);
            this.radCheckBox1.Checked = Settings.Default.CheckUpdOnStartup;
            // The handler is attached only after the saved value has been loaded into the
            // checkbox, so setting the initial state does not trigger a write back to the
            // settings.
            this.radCheckBox1.CheckStateChanged += radCheckBox1_CheckStateChanged;
        }

        /// <summary>
        /// Persists the startup-check preference as soon as the box changes. If Save throws, the
        /// error is swallowed and the checkbox keeps its new state even though the setting may not
        /// be stored.
        /// </summary>
        void radCheckBox1_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                Settings.Default.CheckUpdOnStartup = this.radCheckBox1.Checked;
                Settings.Default.Save();
            }
            catch
            {
            }

        }

        /// <summary>
        /// Fills the version grid and sets button states. The RTP4000 row uses radLabel14
        /// (available) and radLabel15 (local), the RTP5000 row uses radLabel5 and radLabel3, and
        /// the application row uses radLabel6 and radLabel4. Local values are shown first, so they
        /// stay visible even if a later step returns early.
        /// </summary>
        void Initialize()
        {
            m_SoftwareUpdateCheck.CheckForConfigFile();
            Boolean isConnected = m_SoftwareUpdateCheck.CheckForConfigFile();
            this.radLabel3.Text = Settings.Default.ViperMainAppVers;
            this.radLabel3.Update();
            this.radLabel15.Text = Settings.Default.AnacondaMainAppVers;
            this.radLabel15.Update();


            this.radLabel4.Text = m_ProductVersion.ToString();
            this.radLabel4.Update();

            // The sensor launch buttons start enabled and the installer launch button disabled;
            // only the PPAS branch further down can turn radButton4 back on.
            this.radButton3.Enabled = true;
            this.radButton7.Enabled = true;
            this.radButton6.Enabled = isConnected;
            this.radButton4.Enabled = false;
            
            this.radLabel14.Image = null;
            this.radLabel5.Image = null;
            this.radLabel6.Image = null;

            radButton1.Enabled = isConnected;
            radButton2.Enabled = isConnected;

            // Without a connection the three available-version labels show "Unknown", and every
            // version label gets the error icon. Firmware downloads and the application download
            // stay disabled.
            if (!isConnected)
            {

                AppMessageBox.Instance.Show(this, "Internet access to the update server is not currently available. The application was not able to check for new versions of firmware or software.\r\n", "Software update check failed.", MessageBoxButtons.OK, RadMessageIcon.Error);

                this.radLabel5.Image = Properties.Resources.CommErr;
                this.radLabel5.Text = "Unknown";
                this.radLabel5.Update();
                this.radLabel14.Image = Properties.Resources.CommErr;
                this.radLabel14.Text = "Unknown";
                this.radLabel14.Update();
                this.radLabel6.Image = Properties.Resources.CommErr;
                this.radLabel6.Text = "Unknown";
                this.radLabel6.Update();
                this.radLabel4.Image = Properties.Resources.CommErr;
                this.radLabel4.Update();
                this.radLabel3.Image = Properties.Resources.CommErr;
                this.radLabel3.Update();
                this.radLabel15.Image = Properties.Resources.CommErr;
                this.radLabel15.Update();
                return;
            }


            // If the version check fails, the method stops here. The local labels keep their
            // values, and the available labels keep whatever text they already had.
            if (m_SoftwareUpdateCheck.CheckVersions() == false)
                return;

            // Firmware versions are compared as plain integers, so each of these four strings must
            // hold only an integer, or int.Parse throws FormatException. Example: available 12
            // against local 11 marks the row as outdated.
            int availViper = int.Parse(m_SoftwareUpdateCheck.AvailViperMainAppVer);
            int availAnaconda = int.Parse(m_SoftwareUpdateCheck.AvailAnacondaMainAppVer);
            int viper = int.Parse(Settings.Default.ViperMainAppVers);
            int anaconda = int.Parse(Settings.Default.AnacondaMainAppVers);
            
            this.radLabel5.Text = availViper.ToString();
            this.radLabel5.Update();
            this.radLabel14.Text = availAnaconda.ToString();
            this.radLabel14.Update();

            // A newer firmware on the server gives the local label the error icon and enables its
            // download button; otherwise the label gets a check mark and the button keeps the
            // state set by the connectivity result.
            if (availViper > viper)
            {
                this.radLabel3.Image = Properties.Resources.CommErr;
                radButton1.Enabled = true ;
                radButton1.Update();
            }
            else
            {
                this.radLabel3.Image = Properties.Resources.CheckMark;
            }


            if (availAnaconda > anaconda)
            {
                this.radLabel15.Image = Properties.Resources.CommErr;
                radButton6.Enabled = true;
                radButton6.Update();
            }
            else
            {
                this.radLabel15.Image = Properties.Resources.CheckMark;
            }

            System.Version availablePPASVer = new System.Version(m_SoftwareUpdateCheck.AvailablePPASVer);
            this.radLabel6.Text = availablePPASVer.ToString();
            this.radLabel6.Update();


            if (availablePPASVer > m_ProductVersion)
            {
                this.radLabel4.Image = global::CommonControls.Properties.Resources.CommErr;
                radButton2.Enabled = true;
                radButton2.Update();
                // The launch button comes on only if three things hold: a package file exists at
                // PPASUpdPath, the string in PPASUpdVers parses as a version, and that version is
                // at least the one on the server.
                if (!string.IsNullOrWhiteSpace(Settings.Default.PPASUpdPath) &&
                    File.Exists(Settings.Default.PPASUpdPath))
                {
                    string updPath = Settings.Default.PPASUpdVers;
                    if (!string.IsNullOrWhiteSpace(updPath))
                    {
                        // TryParse overwrites updVer, so its initial value is never used in the
                        // comparison.
                        var updVer = new System.Version();
                        if ( System.Version.TryParse(updPath, out updVer)
                            && updVer >= availablePPASVer)
                        {
                            radButton4.Enabled = true;
                        }
                    }
                }
            }
            else
            {
                this.radLabel4.Image = global::CommonControls.Properties.Resources.CheckMark;
            }
        }

        string PPASPath { get; set; }

        /// <summary>
        /// Swaps the launch button for a spinning waiting bar and disables Exit, then runs the
        /// installer launch on a separate thread. Any dialog that thread needs is shown through
        /// Invoke.
        /// </summary>
        private void radButton4_Click(object sender, EventArgs e)
        {
            radWaitingBar4.Visible = true;
            radWaitingBar4.StartWaiting();
            radButton4.Visible = false;
            radButton5.Enabled = false;

            Thread t = new Thread( () => LaunchPPASInstallerNew());
            t.Start();
        }

        /// <summary>
        /// Extracts the archive at PPASUpdPath into a sibling folder named after the file without
        /// its extension, then starts the executable named by Settings.Default.InstallerExe from
        /// that folder. Unzip progress goes to the status bar, and afterwards this dialog and the
        /// main form are closed.
        /// </summary>
        void LaunchPPASInstaller()
        {
            try
            {
                //check if user is admin and ok to proceed
                if (!ElevatedRights.DoesUserHaveAdminRigths())
                {

                    if (AppMessageBox.Instance.Show(this, "You are not currently running as an administrator." +
                        "Installing the software requires admin rights.\r\nDo you want to proceed with the installer anyway?",
                        "Software install", MessageBoxButtons.YesNo, RadMessageIcon.Info) == DialogResult.No)
                    {
                        radButton5.Enabled = true;
                        return;
                    }
                }


                ZipStorer zsr = ZipStorer.Open(Settings.Default.PPASUpdPath, FileAccess.ReadWrite);
                List<ZipStorer.ZipFileEntry> listOfEntries = zsr.ReadCentralDir(); // Read the central directory 

                // The extraction folder sits beside the archive, so an archive at D:\x\pkg.zip
                // unpacks into D:\x\pkg.
                string dir = Path.GetDirectoryName(Settings.Default.PPASUpdPath);
                string fileOnly = Path.GetFileNameWithoutExtension(Settings.Default.PPASUpdPath);

                string unzipPath = Path.Combine(dir, fileOnly);

                try
                {
                    // Removes any earlier extraction so old files do not mix with new ones. The
                    // error thrown when the folder does not exist is ignored.
                    Directory.Delete(unzipPath, true);
                }
                catch { }

                Directory.CreateDirectory(unzipPath);

                UInt64 totalZipSize = 0;
                UInt64 sizeSoFar = 0;

                // The total uncompressed size is summed first so that the progress percentage can
                // be worked out per entry.
                foreach (var entry in listOfEntries)
                {
                    totalZipSize += entry.FileSize;
                }

                foreach (var entry in listOfEntries)
                {
                    // Entry names may contain subfolders, so each entry's parent directory is
                    // created before it is extracted.
                    string outpath = Path.Combine(unzipPath, entry.FilenameInZip);
                    string outdir = Path.GetDirectoryName(outpath);

                    if (!Directory.Exists(outdir))
                    {
                        Directory.CreateDirectory(outdir);
                    }

                    zsr.ExtractFile(entry, outpath);

                    sizeSoFar += entry.FileSize;

                    // Progress is measured by bytes extracted so far, not by entry count. With 400
                    // bytes in total, a first entry of 100 bytes reports 25%.
                    double progress = ((double)sizeSoFar / (double)totalZipSize)*100;

                    try
                    {
                        this.Invoke(new Action(() =>
                        {
                            this.radLabelElement1.Text = "Unzipping. " + Math.Round(progress) + "% complete.";
                            this.radLabelElement1.UpdateLayout();
                        }));
                    }
                    catch { }
                }

                zsr.Close();

                Process.Start(new ProcessStartInfo(Path.Combine(unzipPath, Settings.Default.InstallerExe))
                {
                    WorkingDirectory = unzipPath
                });


                
            }
            catch (Exception ex)
            {
                try
                {
                    this.Invoke(new Action(() =>
                        {
                            AppMessageBox.Instance.Show(this, "An error occurred while attempting to launch software update:\r\n" + ex.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);

                            radWaitingBar4.Visible = true;
                            radWaitingBar4.StartWaiting();
                            radButton4.Visible = false;
                        }));
                }
                catch { }
            }

            // This step is reached after both a successful launch and the error path, so the
            // dialog and then the main form are closed in either case. Each Invoke is wrapped
            // because a form may already be gone.
            try
            {
                this.Invoke(new Action(() =>
                {
                    this.Close();
                }));
            }
            catch { }

            try
            {
                ProgramData.MainForm.Invoke(new Action(() =>
                    {
                        ProgramData.MainForm.Close();
                    }));
            }
            catch
            {
            }


        }


        /// <summary>
        /// Runs on the worker thread started by radButton4_Click. It starts the file at PPASUpdPath
        /// directly, with its own folder as the working directory, and does no unzipping.
        /// </summary>
        void LaunchPPASInstallerNew()
        {
            try
            {
                //check if user is admin and ok to proceed
                if (!ElevatedRights.DoesUserHaveAdminRigths())
                {
                    // This runs on a worker thread: the question and the controls go through the form's thread.
                    if ((DialogResult)this.Invoke(new Func<DialogResult>(() => AppMessageBox.Instance.Show(this, "You are not currently running as an administrator." +
                        "Installing the software requires admin rights.\r\nDo you want to proceed with the installer anyway?",
                        "Software install", MessageBoxButtons.YesNo, RadMessageIcon.Info))) == DialogResult.No)
                    {
                        // When the user declines, the waiting bar is replaced by the launch button
                        // again and Exit is re-enabled. Returning here skips the closing steps, so
                        // the application stays open.
                        this.Invoke(new Action(() =>
                        {
                            radWaitingBar4.StopWaiting();
                            radWaitingBar4.Visible = false;
                            radButton4.Visible = true;
                            radButton5.Enabled = true;
                        }));
                        return;
                    }
                }

                // GetDirectoryName gives the installer its own folder as the working directory, so
                // relative paths inside it resolve next to the downloaded file.
                string dir = Path.GetDirectoryName(Settings.Default.PPASUpdPath);

                Process.Start(new ProcessStartInfo(Settings.Default.PPASUpdPath)
                {
                    WorkingDirectory = dir
                });


            }
            catch (Exception ex)
            {
                try
                {
                    this.Invoke(new Action(() =>
                    {
                        AppMessageBox.Instance.Show(this, "An error occurred while attempting to launch software update:\r\n" + ex.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);


                        radWaitingBar4.Visible = true;
                        radWaitingBar4.StartWaiting();
                        radButton4.Visible = false;
                    }));
                }
                catch { }
            }


            // Like the older launcher, this closing step also runs after an error has been
            // reported, so the dialog closes whether or not the process started.
            try
            {
                this.Invoke(new Action(() =>
                {
                    this.Close();
                }));
            }
            catch { }

            // Mono runs a closing main form's quit inside a modal loop still running, and the program
            // would stay on without windows: the main form is closed once this dialog's loop has ended.
            while (this.Modal)
            {
                Thread.Sleep(50);
            }

            try
            {
                ProgramData.MainForm.Invoke(new Action(() =>
                {
                    ProgramData.MainForm.Close();
                }));
            }
            catch { }


        }

        /// <summary>
        /// Static flag that Load sets to true. Nothing in this class resets it, and the setter is
        /// protected.
        /// </summary>
        public static bool HasBeenShown { get; protected set; }

        static SoftwareUpdateForm()
        {
            HasBeenShown = false;
        }

        /// <summary>
        /// Exit button. The background handlers disable it while their work runs and turn it back
        /// on afterwards.
        /// </summary>
        private void radButton5_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Downloads firmware images on a worker thread. On success it stores only the RTP5000
        /// entries (main, backup and FPGA version and path) into Settings.Default. While the
        /// download runs, the download button is hidden and the launch and Exit buttons are
        /// disabled.
        /// </summary>
        private void radButton1_Click(object sender, EventArgs e)
        {
            radButton1.Visible = false;

            radButton3.Enabled = false;
            radButton5.Enabled = false;

            radWaitingBar1.Visible = true;
            radWaitingBar1.StartWaiting();



            radLabelElement1.Text = "Downloading firmware images...";
            radLabelElement1.UpdateLayout();

            // The thread is created with default settings, so it is a foreground thread and keeps
            // the process alive until the download returns.
            Thread t = new Thread(() =>
            {
                bool success = false;

                try
                {
                    // Settings are written and saved on this worker thread, before the UI callback
                    // runs, so the labels below can read the new values back from
                    // Settings.Default.
                    success = m_SoftwareUpdateCheck.DownLoadFirmwareImages();

                    if (success)
                    {
                        Settings.Default.ViperMainAppVers = m_SoftwareUpdateCheck.AvailViperMainAppVer;
                        Settings.Default.ViperMainAppPath = m_SoftwareUpdateCheck.AvailViperMainAppLocalPath;

                        Settings.Default.ViperBackupAppVers = m_SoftwareUpdateCheck.AvailViperBackupAppVer;
                        Settings.Default.ViperBackupAppPath = m_SoftwareUpdateCheck.AvailViperBackupAppLocalPath;

                        Settings.Default.ViperFpgaVers = m_SoftwareUpdateCheck.AvailViperFPGAVer;
                        Settings.Default.ViperFpgaPath = m_SoftwareUpdateCheck.AvailViperFPGALocalPath;

                        Settings.Default.Save();
                    }

                }
                catch (Exception ex)
                {
                    this.Invoke(new Action(() =>
                    {
                        AppMessageBox.Instance.Show(this, "An error occurred while attempting to download firmware images:\r\n" + ex.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }));
                }


                this.Invoke(new Action(() =>
                {
                    if (!success)
                    {
                        AppMessageBox.Instance.Show(this, "Firmware update download was NOT successful. Please check if your computer is connected to the internet.", "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                        radLabelElement1.Text = "Firmware download failed.";
                        radLabelElement1.UpdateLayout();
                    }
                    else
                    {
                        radButton3.Enabled = true;
                        this.radLabel5.Text = Settings.Default.ViperMainAppVers;
                        this.radLabel3.Image = global::CommonControls.Properties.Resources.CheckMark;
                        radLabelElement1.Text = "Firmware download complete.";
                        radLabelElement1.UpdateLayout();
                    }

                    // The local label is refreshed from settings on both paths. After a failure it
                    // simply shows the unchanged stored version.
                    this.radLabel3.Text = Settings.Default.ViperMainAppVers;

                    radWaitingBar1.StopWaiting();
                    radWaitingBar1.Visible = false;

                    radButton1.Visible = true;

                    radButton5.Enabled = true;

                }));

            });

            t.Start();
        }

        /// <summary>
        /// Passed to DownLoadPPAS as its progress callback and may be raised off the UI thread, so
        /// the status text is set through Invoke. Exceptions are swallowed, for example if the form
        /// has already been disposed.
        /// </summary>
        private void DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            try
            {
                this.Invoke(new Action(() =>
                {
                    radLabelElement1.Text = "PPAS download progress: " + e.ProgressPercentage + "%";
                    radLabelElement1.UpdateLayout();
                }));
            }
            catch { }
        }

        /// <summary>
        /// Asks about admin rights before the save dialog opens, since the package will later need
        /// them to install.
        /// </summary>
        private void radButton2_Click(object sender, EventArgs e)
        {
            if (!ElevatedRights.DoesUserHaveAdminRigths())
            {
                if (AppMessageBox.Instance.Show(this, "You are not currently running as an administrator." +
                    "Installing the software requires admin rights.\r\nDo you want to proceed with the download anyway?",
                    "Software install", MessageBoxButtons.YesNo, RadMessageIcon.Info) == DialogResult.No)
                {
                    return;
                }
            }

            // The suggested file name is the last segment of the URL, split on either slash type;
            // "a/b/c.zip" gives "c.zip". A URL ending in a slash gives an empty name.
            string[] urlParts = m_SoftwareUpdateCheck.AvailablePPASUrl.Split(new char[] { '/', '\\' });
            string fileName = urlParts[urlParts.Length - 1];

            SaveFileDialog sfd = new SaveFileDialog() { Title = "Download PPAS Update", FileName = fileName };

            if (sfd.ShowDialog() != DialogResult.OK)
                return;

            radButton2.Visible = false;
            radWaitingBar2.Visible = true;
            radWaitingBar2.StartWaiting();
            radButton5.Enabled = false;

            // The worker reads only sfd.FileName, which is fixed once the dialog has returned OK.
            Thread t = new Thread(() =>
            {
               bool success = false;

               try
               {
                   success = m_SoftwareUpdateCheck.DownLoadPPAS(sfd.FileName, this.DownloadProgressChanged);
               }
               catch (Exception ex)
               {
                   this.Invoke(new Action(() =>
                   {
                       AppMessageBox.Instance.Show(this, "An error occurred while attempting to download software update:\r\n" + ex.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                   }));
               }


                this.Invoke(new Action(() =>
                {
                    if (!success)
                    {
                        AppMessageBox.Instance.Show(this, "Software update download was NOT successful. Please check if your computer is connected to the internet.", "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                        radLabelElement1.Text = "PPAS download failed.";
                        radLabelElement1.UpdateLayout();
                    }
                    else
                    {
                        // A successful download enables the launch button directly, without the
                        // version check that Initialize applies.
                        AppMessageBox.Instance.Show(this, "Software update download complete. Click the 'Launch' button to begin update.\r\nIf you are not an administrator, please contact your local administrator to run the installer.", "Software download", MessageBoxButtons.OK, RadMessageIcon.Info);
                        radButton4.Enabled = true;

                        this.radLabel6.Text = m_SoftwareUpdateCheck.AvailablePPASVer;
                        radLabelElement1.Text = "PPAS download complete.";
                        radLabelElement1.UpdateLayout();
                    }


                    radWaitingBar2.StopWaiting();
                    radWaitingBar2.Visible = false;
                    radButton2.Visible = true;
                    radButton5.Enabled = true;
                }));

            });

            t.Start();

        }

        /// <summary>
        /// Load marks both static flags and then runs the connectivity and version checks, so the
        /// user sees the form's initial state until Initialize returns.
        /// </summary>
        private void SoftwareUpdateForm_Load(object sender, EventArgs e)
        {
            HasBeenShown = true;
            IsShowing = true;

            Initialize();
        }

        /// <summary>
        /// RTP5000 launch button: sensors are picked by the pattern "5500", and the second argument
        /// is the name used in the error message.
        /// </summary>
        private void radButton3_Click(object sender, EventArgs e)
        {
            FirmwareUpdate("5500", "RTP5000 Series sensors");
        }

        /// <summary>
        /// Picks one sensor whose resource name matches filter as a regular expression anywhere in
        /// the name, asking the user if more than one matches. It saves and closes the analyzer
        /// windows open on that sensor, runs FirmwareUpdateForm with the stored image paths for
        /// both families, and then restores the state.
        /// </summary>
        private void FirmwareUpdate(string filter, string sensorType)
        {
            try
            {
                string[] sensors = VirtualPowerMeter.FindResources().Where(s => System.Text.RegularExpressions.Regex.IsMatch(s, filter)).ToArray();

                if (sensors.Length == 0)
                {
                    AppMessageBox.Instance.Show(this, "Firmware update cannot be completed because there are no " + sensorType + " detected.", "No sensors", MessageBoxButtons.OK, RadMessageIcon.Error);
                    return;
                }

                string sensorSelected = "";

                if (sensors.Length == 1)
                {
                    sensorSelected = sensors[0];
                }
                else
                {
                    SensorSelectForm sensorSelectForm = new SensorSelectForm("Please select one sensor for firmware update.");

                    // If the selection is cancelled, sensorSelected stays empty and the method
                    // ends without closing any window.
                    if (sensorSelectForm.ShowDialog(this) == DialogResult.OK)
                    {
                        sensorSelected = sensorSelectForm.ResourceSelected;
                    }
                }

                if (!string.IsNullOrWhiteSpace(sensorSelected))
                {

                    string viperPath = Settings.Default.ViperMainAppPath;
                    string viperBackupPath = Settings.Default.ViperBackupAppPath;
                    string viperFpgaPath = Settings.Default.ViperFpgaPath;

                    string anacondaPath = Settings.Default.AnacondaMainAppPath;
                    string anacondaBackupPath = Settings.Default.AnacondaBackupAppPath;
                    string anacondaFpgaPath = Settings.Default.AnacondaFpgaPath;

                    var windows = MainForm.GetScenarioWindows();

                    // The auto-save file lives in the user's application data folder, named after
                    // the resource with ':' replaced by '_'. For example, "A:B" becomes "A_B.bms".
                    string autoSavePath = Path.Combine(Application.UserAppDataPath, sensorSelected.Replace(':', '_') + ".bms");
                    bool restoreWindows = false;
                    // Mono's ShowDialog disables every open form (the main window, the analyzers and their views),
                    // and Close ignores a disabled form: they are enabled while the analyzers close.
                    Form[] disabled = Application.OpenForms.Cast<Form>().Where(f => !f.Enabled).ToArray();
                    Array.ForEach(disabled, f => f.Enabled = true);

                    for (int i = 0; i < windows.Length; i++)
                    {
                        // Windows are matched by a case-insensitive substring test on their
                        // resource name. Any matching window is saved to the same file and closed,
                        // and restoreWindows records that something must be reopened afterwards.
                        if (windows[i].Resource.ToLower().Contains(sensorSelected.ToLower()))
                        {
                            MainForm.SaveScenarioWindow(windows[i], autoSavePath);
                            windows[i].Close();
                            restoreWindows = true;
                        }
                    }
                    // Forms that were disabled are disabled again, except those closed in the
                    // loop, since a disposed form must not be touched.
                    Array.ForEach(disabled.Where(f => !f.IsDisposed).ToArray(), f => f.Enabled = false);

                    try
                    {
                        FirmwareUpdateForm ufrm = new FirmwareUpdateForm(sensorSelected, "CH1", viperPath, viperBackupPath, viperFpgaPath, anacondaPath,anacondaBackupPath,anacondaFpgaPath);

                        // Any result other than Cancel is reported as success.
                        if (ufrm.ShowDialog(this) != DialogResult.Cancel)
                        {
                            AppMessageBox.Instance.Show(this, "Firmware update succeeded.", "Success", MessageBoxButtons.OK, RadMessageIcon.Info);
                        }
                    }
                    finally
                    {
                        try
                        {
                            VirtualPowerMeter.GetByResourceName(sensorSelected).Close(true);
                        }
                        catch { }

                        try
                        {
                            if (restoreWindows)
                            {
                                MainForm.OpenNewScenarioFromFile(autoSavePath);
                            }
                        }
                        catch { }

                        try
                        {
                            MainForm.GetResourcesForm().FillResourceGrid(false);
                        }
                        catch { }
                    }
                }
            }
            catch (Exception ex)
            {
                AppMessageBox.Instance.Show(this, "Firmware update failed for the following reason:\r\n" + ex.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
            }

        }

        /// <summary>
        /// Set to true by the constructor and Load, and cleared by FormClosing, so other code can
        /// tell whether the dialog is currently open.
        /// </summary>
        public static bool IsShowing { get; protected set; }
        
        private void SoftwareUpdateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            SoftwareUpdateForm.IsShowing = false;
        }

        /// <summary>
        /// RTP4000 launch button: same flow as radButton3 with the pattern "5400".
        /// </summary>
        private void radButton7_Click(object sender, EventArgs e)
        {
            FirmwareUpdate("5400", "RTP4000 Series sensors");
        }

        /// <summary>
        /// Same flow as radButton1, but on success it stores both the RTP4000 and RTP5000 versions
        /// and paths, and it updates both firmware rows. radButton7 stays disabled until the
        /// download ends.
        /// </summary>
        private void radButton6_Click(object sender, EventArgs e)
        {
            radButton6.Visible = false;

            radButton7.Enabled = false;
            radButton5.Enabled = false;

            radWaitingBar3.Visible = true;
            radWaitingBar3.StartWaiting();

            radLabelElement1.Text = "Downloading firmware images...";
            radLabelElement1.UpdateLayout();

            Thread t = new Thread(() =>
            {
                bool success = false;

                try
                {
                    success = m_SoftwareUpdateCheck.DownLoadFirmwareImages();

                    if (success)
                    {
                        Settings.Default.ViperMainAppVers = m_SoftwareUpdateCheck.AvailViperMainAppVer;
                        Settings.Default.ViperMainAppPath = m_SoftwareUpdateCheck.AvailViperMainAppLocalPath;

                        Settings.Default.ViperBackupAppVers = m_SoftwareUpdateCheck.AvailViperBackupAppVer;
                        Settings.Default.ViperBackupAppPath = m_SoftwareUpdateCheck.AvailViperBackupAppLocalPath;

                        Settings.Default.ViperFpgaVers = m_SoftwareUpdateCheck.AvailViperFPGAVer;
                        Settings.Default.ViperFpgaPath = m_SoftwareUpdateCheck.AvailViperFPGALocalPath;

                        Settings.Default.AnacondaMainAppVers = m_SoftwareUpdateCheck.AvailAnacondaMainAppVer;
                        Settings.Default.AnacondaMainAppPath = m_SoftwareUpdateCheck.AvailAnacondaMainAppLocalPath;

                        Settings.Default.AnacondaBackupAppVers = m_SoftwareUpdateCheck.AvailAnacondaBackupAppVer;
                        Settings.Default.AnacondaBackupAppPath = m_SoftwareUpdateCheck.AvailAnacondaBackupAppLocalPath;

                        Settings.Default.AnacondaFpgaVers = m_SoftwareUpdateCheck.AvailAnacondaFPGAVer;
                        Settings.Default.AnacondaFpgaPath = m_SoftwareUpdateCheck.AvailAnacondaFPGALocalPath;

                        Settings.Default.Save();
                    }

                }
                catch (Exception ex)
                {
                    this.Invoke(new Action(() =>
                    {
                        AppMessageBox.Instance.Show(this, "An error occurred while attempting to download firmware images:\r\n" + ex.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }));
                }


                this.Invoke(new Action(() =>
                {
                    if (!success)
                    {
                        AppMessageBox.Instance.Show(this, "Firmware update download was NOT successful. Please check if your computer is connected to the internet.", "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                        radLabelElement1.Text = "Firmware download failed.";
                        radLabelElement1.UpdateLayout();
                    }
                    else
                    {
                        radButton7.Enabled = true;                        
                        this.radLabel5.Text = Settings.Default.ViperMainAppVers;
                        this.radLabel3.Image = global::CommonControls.Properties.Resources.CheckMark;
                        this.radLabel15.Text = Settings.Default.AnacondaMainAppVers;
                        this.radLabel15.Image = global::CommonControls.Properties.Resources.CheckMark;                       
                        radLabelElement1.Text = "Firmware download complete.";
                        radLabelElement1.UpdateLayout();
                    }

                    this.radLabel3.Text = Settings.Default.ViperMainAppVers;
                    this.radLabel15.Text = Settings.Default.AnacondaMainAppVers;

                    radWaitingBar3.StopWaiting();
                    radWaitingBar3.Visible = false;

                    radButton6.Visible = true;

                    radButton5.Enabled = true;

                }));

            });

            t.Start();
        }

        /// <summary>
        /// Disposes the designer container, which owns the tooltip, and then the base form and its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a grid of five columns and four rows. Row 0 holds the headers, row 1 the RTP4000
        /// firmware, row 2 the RTP5000 firmware and row 3 the application. The columns are: name,
        /// latest available, local version, a panel that stacks a download button over a hidden
        /// waiting bar, and the launch button.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.radButton7 = new Telerik.WinControls.UI.RadButton();
            this.radPanel4 = new Telerik.WinControls.UI.RadPanel();
            this.radButton6 = new Telerik.WinControls.UI.RadButton();
            this.radWaitingBar3 = new Telerik.WinControls.UI.RadWaitingBar();
            this.radLabel15 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel14 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel13 = new Telerik.WinControls.UI.RadLabel();
            this.radPanel3 = new Telerik.WinControls.UI.RadPanel();
            this.radButton4 = new Telerik.WinControls.UI.RadButton();
            this.radWaitingBar4 = new Telerik.WinControls.UI.RadWaitingBar();
            this.radLabel10 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel12 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.radButton3 = new Telerik.WinControls.UI.RadButton();
            this.radPanel1 = new Telerik.WinControls.UI.RadPanel();
            this.radButton1 = new Telerik.WinControls.UI.RadButton();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.radPanel2 = new Telerik.WinControls.UI.RadPanel();
            this.radButton2 = new Telerik.WinControls.UI.RadButton();
            this.radWaitingBar2 = new Telerik.WinControls.UI.RadWaitingBar();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel9 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel11 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.radButton5 = new Telerik.WinControls.UI.RadButton();
            this.radCheckBox1 = new Telerik.WinControls.UI.RadCheckBox();
            this.radLabel8 = new Telerik.WinControls.UI.RadLabel();
            this.radStatusStrip1 = new Telerik.WinControls.UI.RadStatusStrip();
            this.radLabelElement1 = new Telerik.WinControls.UI.RadLabelElement();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radButton7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel4)).BeginInit();
            this.radPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radButton6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel3)).BeginInit();
            this.radPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radButton4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).BeginInit();
            this.radPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radButton1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel2)).BeginInit();
            this.radPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radButton2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radCheckBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radStatusStrip1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 29.58257F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.33394F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21.23412F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.51543F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.33394F));
            this.tableLayoutPanel1.Controls.Add(this.radButton7, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.radPanel4, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.radLabel15, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.radLabel14, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.radLabel13, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.radPanel3, 4, 3);
            this.tableLayoutPanel1.Controls.Add(this.radLabel10, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.radLabel12, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.radLabel7, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.radLabel4, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.radLabel2, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.radButton3, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.radPanel1, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.radPanel2, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.radLabel1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.radLabel9, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.radLabel11, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.radLabel3, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.radLabel6, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.radLabel5, 1, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(18, 39);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(556, 202);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // radButton7
            // 
            this.radButton7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radButton7.AutoSize = true;
            this.radButton7.Enabled = false;
            this.radButton7.Image = global::CommonControls.Properties.Resources.Launch;
            this.radButton7.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radButton7.Location = new System.Drawing.Point(495, 63);
            this.radButton7.Name = "radButton7";
            this.radButton7.Size = new System.Drawing.Size(26, 26);
            this.radButton7.TabIndex = 20;
            this.radButton7.Text = "\r\n";
            this.toolTip1.SetToolTip(this.radButton7, "Launch a sensor firmware update.");
            this.radButton7.Click += new System.EventHandler(this.radButton7_Click);
            // 
            // radPanel4
            // 
            this.radPanel4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radPanel4.Controls.Add(this.radButton6);
            this.radPanel4.Controls.Add(this.radWaitingBar3);
            this.radPanel4.Location = new System.Drawing.Point(374, 55);
            this.radPanel4.Name = "radPanel4";
            this.radPanel4.Size = new System.Drawing.Size(83, 42);
            this.radPanel4.TabIndex = 19;
            // 
            // radButton6
            // 
            this.radButton6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radButton6.AutoSize = true;
            this.radButton6.Image = global::CommonControls.Properties.Resources.Donwload;
            this.radButton6.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radButton6.Location = new System.Drawing.Point(30, 10);
            this.radButton6.Name = "radButton6";
            this.radButton6.Size = new System.Drawing.Size(22, 22);
            this.radButton6.TabIndex = 5;
            this.radButton6.Text = "\r\n";
            this.toolTip1.SetToolTip(this.radButton6, "Download the latest firmware.");
            this.radButton6.Click += new System.EventHandler(this.radButton6_Click);
            // 
            // radWaitingBar3
            // 
            this.radWaitingBar3.Location = new System.Drawing.Point(0, 8);
            this.radWaitingBar3.Name = "radWaitingBar3";
            this.radWaitingBar3.Size = new System.Drawing.Size(82, 18);
            this.radWaitingBar3.TabIndex = 1;
            this.radWaitingBar3.Text = "radWaitingBar3";
            this.radWaitingBar3.Visible = false;
            this.radWaitingBar3.WaitingIndicatorSize = new System.Drawing.Size(35, 14);
            this.radWaitingBar3.WaitingSpeed = 70;
            this.radWaitingBar3.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.Throbber;
            // 
            // radLabel15
            // 
            this.radLabel15.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radLabel15.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radLabel15.Image = global::CommonControls.Properties.Resources.CheckMark;
            this.radLabel15.Location = new System.Drawing.Point(257, 65);
            this.radLabel15.Name = "radLabel15";
            this.radLabel15.Size = new System.Drawing.Size(84, 21);
            this.radLabel15.TabIndex = 18;
            this.radLabel15.Text = "20151222";
            this.radLabel15.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.radLabel15.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.radLabel15, "Indicates the firmware version downloaded locally.");
            ((Telerik.WinControls.UI.RadLabelElement)(this.radLabel15.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((Telerik.WinControls.UI.RadLabelElement)(this.radLabel15.GetChildAt(0))).Image = global::CommonControls.Properties.Resources.CheckMark;
            ((Telerik.WinControls.UI.RadLabelElement)(this.radLabel15.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ((Telerik.WinControls.UI.RadLabelElement)(this.radLabel15.GetChildAt(0))).Text = "20151222";
            ((Telerik.WinControls.Primitives.ImagePrimitive)(this.radLabel15.GetChildAt(0).GetChildAt(2).GetChildAt(0))).Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            ((Telerik.WinControls.Primitives.ImagePrimitive)(this.radLabel15.GetChildAt(0).GetChildAt(2).GetChildAt(0))).ScaleTransform = new System.Drawing.SizeF(0.8F, 0.8F);
            // 
            // radLabel14
            // 
            this.radLabel14.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radLabel14.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radLabel14.Location = new System.Drawing.Point(167, 65);
            this.radLabel14.Name = "radLabel14";
            this.radLabel14.Size = new System.Drawing.Size(65, 21);
            this.radLabel14.TabIndex = 17;
            this.radLabel14.Text = "20151222";
            this.radLabel14.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.radLabel14, "Indicates the latest firmware version available from the update server.");
            ((Telerik.WinControls.UI.RadLabelElement)(this.radLabel14.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ((Telerik.WinControls.UI.RadLabelElement)(this.radLabel14.GetChildAt(0))).Text = "20151222";
            ((Telerik.WinControls.Primitives.ImagePrimitive)(this.radLabel14.GetChildAt(0).GetChildAt(2).GetChildAt(0))).Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            ((Telerik.WinControls.Primitives.ImagePrimitive)(this.radLabel14.GetChildAt(0).GetChildAt(2).GetChildAt(0))).ScaleTransform = new System.Drawing.SizeF(0.8F, 0.8F);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.radLabel14.GetChildAt(0).GetChildAt(2).GetChildAt(1))).TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.radLabel14.GetChildAt(0).GetChildAt(2).GetChildAt(1))).ScaleTransform = new System.Drawing.SizeF(1F, 1F);
            // 
            // radLabel13
            // 
            this.radLabel13.AutoSize = false;
            this.radLabel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radLabel13.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radLabel13.Location = new System.Drawing.Point(5, 55);
            this.radLabel13.Name = "radLabel13";
            this.radLabel13.Size = new System.Drawing.Size(154, 42);
            this.radLabel13.TabIndex = 12;
            this.radLabel13.Text = "RTP4000 Series USB Avg Sensor Firmware";
            // 
            // radPanel3
            // 
            this.radPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radPanel3.Controls.Add(this.radButton4);
            this.radPanel3.Controls.Add(this.radWaitingBar4);
            this.radPanel3.Location = new System.Drawing.Point(465, 155);
            this.radPanel3.Name = "radPanel3";
            this.radPanel3.Size = new System.Drawing.Size(86, 42);
            this.radPanel3.TabIndex = 11;
            // 
            // radButton4
            // 
            this.radButton4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radButton4.AutoSize = true;
            this.radButton4.Enabled = false;
            this.radButton4.Image = global::CommonControls.Properties.Resources.Launch;
            this.radButton4.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radButton4.Location = new System.Drawing.Point(30, 8);
            this.radButton4.Name = "radButton4";
            this.radButton4.Size = new System.Drawing.Size(26, 26);
            this.radButton4.TabIndex = 8;
            this.radButton4.Text = "\r\n";
            this.toolTip1.SetToolTip(this.radButton4, "Unzip software package and launch installer. Closes this application.");
            this.radButton4.Click += new System.EventHandler(this.radButton4_Click);
            // 
            // radWaitingBar4
            // 
            this.radWaitingBar4.Location = new System.Drawing.Point(2, 8);
            this.radWaitingBar4.Name = "radWaitingBar4";
            this.radWaitingBar4.Size = new System.Drawing.Size(83, 18);
            this.radWaitingBar4.TabIndex = 6;
            this.radWaitingBar4.Text = "radWaitingBar4";
            this.radWaitingBar4.Visible = false;
            this.radWaitingBar4.WaitingIndicatorSize = new System.Drawing.Size(35, 14);
            this.radWaitingBar4.WaitingSpeed = 70;
            this.radWaitingBar4.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.Throbber;
            // 
            // radLabel10
            // 
            this.radLabel10.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radLabel10.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radLabel10.Location = new System.Drawing.Point(382, 7);
            this.radLabel10.Name = "radLabel10";
            this.radLabel10.Size = new System.Drawing.Size(66, 37);
            this.radLabel10.TabIndex = 5;
            this.radLabel10.Text = "<html><p>Download</p><p>Latest</p></html>";
            // 
            // radLabel12
            // 
            this.radLabel12.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radLabel12.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radLabel12.Location = new System.Drawing.Point(286, 7);
            this.radLabel12.Name = "radLabel12";
            this.radLabel12.Size = new System.Drawing.Size(50, 37);
            this.radLabel12.TabIndex = 5;
            this.radLabel12.Text = "<html><p>Local</p><p>Version</p></html>";
            // 
            // radLabel7
            // 
            this.radLabel7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radLabel7.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radLabel7.Location = new System.Drawing.Point(52, 15);
            this.radLabel7.Name = "radLabel7";
            this.radLabel7.Size = new System.Drawing.Size(59, 21);
            this.radLabel7.TabIndex = 4;
            this.radLabel7.Text = "Package";
            // 
            // radLabel4
            // 
            this.radLabel4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radLabel4.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radLabel4.Image = CommonControls.Properties.Resources.CheckMark;
            this.radLabel4.Location = new System.Drawing.Point(257, 165);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(63, 21);
            this.radLabel4.TabIndex = 14;
            this.radLabel4.Text = "2.3.5.0";
            this.radLabel4.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.radLabel4.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.radLabel4, "Indicates the currently installed PPAS  version.");
            ((Telerik.WinControls.UI.RadLabelElement)(this.radLabel4.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((Telerik.WinControls.UI.RadLabelElement)(this.radLabel4.GetChildAt(0))).Image = CommonControls.Properties.Resources.CheckMark;
            ((Telerik.WinControls.UI.RadLabelElement)(this.radLabel4.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ((Telerik.WinControls.UI.RadLabelElement)(this.radLabel4.GetChildAt(0))).Text = "2.3.5.0";
            ((Telerik.WinControls.Primitives.ImagePrimitive)(this.radLabel4.GetChildAt(0).GetChildAt(2).GetChildAt(0))).Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            ((Telerik.WinControls.Primitives.ImagePrimitive)(this.radLabel4.GetChildAt(0).GetChildAt(2).GetChildAt(0))).ScaleTransform = new System.Drawing.SizeF(0.8F, 0.8F);
            // 
            // radLabel2
            // 
            this.radLabel2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radLabel2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radLabel2.Location = new System.Drawing.Point(5, 165);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(152, 21);
            this.radLabel2.TabIndex = 12;
            this.radLabel2.Text = "Branolor Power Analyzer";
            // 
            // radButton3
            // 
            this.radButton3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radButton3.AutoSize = true;
            this.radButton3.Enabled = false;
            this.radButton3.Image = global::CommonControls.Properties.Resources.Launch;
            this.radButton3.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radButton3.Location = new System.Drawing.Point(495, 113);
            this.radButton3.Name = "radButton3";
            this.radButton3.Size = new System.Drawing.Size(26, 26);
            this.radButton3.TabIndex = 7;
            this.radButton3.Text = "\r\n";
            this.toolTip1.SetToolTip(this.radButton3, "Launch a sensor firmware update.");
            this.radButton3.Click += new System.EventHandler(this.radButton3_Click);
            // 
            // radPanel1
            // 
            this.radPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radPanel1.Controls.Add(this.radButton1);
            this.radPanel1.Controls.Add(this.radWaitingBar1);
            this.radPanel1.Location = new System.Drawing.Point(374, 105);
            this.radPanel1.Name = "radPanel1";
            this.radPanel1.Size = new System.Drawing.Size(83, 42);
            this.radPanel1.TabIndex = 9;
            // 
            // radButton1
            // 
            this.radButton1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radButton1.AutoSize = true;
            this.radButton1.Image = global::CommonControls.Properties.Resources.Donwload;
            this.radButton1.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radButton1.Location = new System.Drawing.Point(30, 10);
            this.radButton1.Name = "radButton1";
            this.radButton1.Size = new System.Drawing.Size(22, 22);
            this.radButton1.TabIndex = 5;
            this.radButton1.Text = "\r\n";
            this.toolTip1.SetToolTip(this.radButton1, "Download the latest firmware.");
            this.radButton1.Click += new System.EventHandler(this.radButton1_Click);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(0, 8);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.Size = new System.Drawing.Size(82, 18);
            this.radWaitingBar1.TabIndex = 1;
            this.radWaitingBar1.Text = "radWaitingBar1";
            this.radWaitingBar1.Visible = false;
            this.radWaitingBar1.WaitingIndicatorSize = new System.Drawing.Size(35, 14);
            this.radWaitingBar1.WaitingSpeed = 70;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.Throbber;
            // 
            // radPanel2
            // 
            this.radPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radPanel2.Controls.Add(this.radButton2);
            this.radPanel2.Controls.Add(this.radWaitingBar2);
            this.radPanel2.Location = new System.Drawing.Point(374, 155);
            this.radPanel2.Name = "radPanel2";
            this.radPanel2.Size = new System.Drawing.Size(83, 42);
            this.radPanel2.TabIndex = 10;
            // 
            // radButton2
            // 
            this.radButton2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radButton2.AutoSize = true;
            this.radButton2.Image = global::CommonControls.Properties.Resources.Donwload;
            this.radButton2.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radButton2.Location = new System.Drawing.Point(30, 10);
            this.radButton2.Name = "radButton2";
            this.radButton2.Size = new System.Drawing.Size(22, 22);
            this.radButton2.TabIndex = 5;
            this.radButton2.Text = "\r\n";
            this.toolTip1.SetToolTip(this.radButton2, "Download the latest version of Branolor Power Analyzer.");
            this.radButton2.Click += new System.EventHandler(this.radButton2_Click);
            // 
            // radWaitingBar2
            // 
            this.radWaitingBar2.Location = new System.Drawing.Point(0, 8);
            this.radWaitingBar2.Name = "radWaitingBar2";
            this.radWaitingBar2.Size = new System.Drawing.Size(82, 18);
            this.radWaitingBar2.TabIndex = 6;
            this.radWaitingBar2.Text = "radWaitingBar2";
            this.radWaitingBar2.Visible = false;
            this.radWaitingBar2.WaitingIndicatorSize = new System.Drawing.Size(35, 14);
            this.radWaitingBar2.WaitingSpeed = 70;
            this.radWaitingBar2.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.Throbber;
            // 
            // radLabel1
            // 
            this.radLabel1.AutoSize = false;
            this.radLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radLabel1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radLabel1.Location = new System.Drawing.Point(5, 105);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(154, 42);
            this.radLabel1.TabIndex = 11;
            this.radLabel1.Text = "RTP5000 Series USB Sensor Firmware";
            // 
            // radLabel9
            // 
            this.radLabel9.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radLabel9.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radLabel9.Location = new System.Drawing.Point(484, 7);
            this.radLabel9.Name = "radLabel9";
            this.radLabel9.Size = new System.Drawing.Size(48, 37);
            this.radLabel9.TabIndex = 6;
            this.radLabel9.Text = "<html><p>Launch</p><p>Update</p></html>";
            // 
            // radLabel11
            // 
            this.radLabel11.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radLabel11.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radLabel11.Location = new System.Drawing.Point(178, 7);
            this.radLabel11.Name = "radLabel11";
            this.radLabel11.Size = new System.Drawing.Size(60, 37);
            this.radLabel11.TabIndex = 5;
            this.radLabel11.Text = "<html><p>Latest</p><p>Available</p></html>";
            // 
            // radLabel3
            // 
            this.radLabel3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radLabel3.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radLabel3.Image = CommonControls.Properties.Resources.CheckMark;
            this.radLabel3.Location = new System.Drawing.Point(257, 115);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(84, 21);
            this.radLabel3.TabIndex = 13;
            this.radLabel3.Text = "20151222";
            this.radLabel3.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.radLabel3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.radLabel3, "Indicates the firmware version downloaded locally.");
            ((Telerik.WinControls.UI.RadLabelElement)(this.radLabel3.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            ((Telerik.WinControls.UI.RadLabelElement)(this.radLabel3.GetChildAt(0))).Image = CommonControls.Properties.Resources.CheckMark;
            ((Telerik.WinControls.UI.RadLabelElement)(this.radLabel3.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ((Telerik.WinControls.UI.RadLabelElement)(this.radLabel3.GetChildAt(0))).Text = "20151222";
            ((Telerik.WinControls.Primitives.ImagePrimitive)(this.radLabel3.GetChildAt(0).GetChildAt(2).GetChildAt(0))).Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            ((Telerik.WinControls.Primitives.ImagePrimitive)(this.radLabel3.GetChildAt(0).GetChildAt(2).GetChildAt(0))).ScaleTransform = new System.Drawing.SizeF(0.8F, 0.8F);
            // 
            // radLabel6
            // 
            this.radLabel6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radLabel6.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radLabel6.Location = new System.Drawing.Point(167, 165);
            this.radLabel6.Name = "radLabel6";
            this.radLabel6.Size = new System.Drawing.Size(44, 21);
            this.radLabel6.TabIndex = 16;
            this.radLabel6.Text = "2.3.5.0";
            this.radLabel6.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.radLabel6, "Indicates the latest PPAS version available from the update server.");
            ((Telerik.WinControls.UI.RadLabelElement)(this.radLabel6.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ((Telerik.WinControls.UI.RadLabelElement)(this.radLabel6.GetChildAt(0))).Text = "2.3.5.0";
            ((Telerik.WinControls.Primitives.ImagePrimitive)(this.radLabel6.GetChildAt(0).GetChildAt(2).GetChildAt(0))).Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            ((Telerik.WinControls.Primitives.ImagePrimitive)(this.radLabel6.GetChildAt(0).GetChildAt(2).GetChildAt(0))).ScaleTransform = new System.Drawing.SizeF(0.8F, 0.8F);
            // 
            // radLabel5
            // 
            this.radLabel5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radLabel5.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radLabel5.Location = new System.Drawing.Point(167, 115);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.Size = new System.Drawing.Size(65, 21);
            this.radLabel5.TabIndex = 15;
            this.radLabel5.Text = "20151222";
            this.radLabel5.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.radLabel5, "Indicates the latest firmware version available from the update server.");
            ((Telerik.WinControls.UI.RadLabelElement)(this.radLabel5.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ((Telerik.WinControls.UI.RadLabelElement)(this.radLabel5.GetChildAt(0))).Text = "20151222";
            ((Telerik.WinControls.Primitives.ImagePrimitive)(this.radLabel5.GetChildAt(0).GetChildAt(2).GetChildAt(0))).Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            ((Telerik.WinControls.Primitives.ImagePrimitive)(this.radLabel5.GetChildAt(0).GetChildAt(2).GetChildAt(0))).ScaleTransform = new System.Drawing.SizeF(0.8F, 0.8F);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.radLabel5.GetChildAt(0).GetChildAt(2).GetChildAt(1))).TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.radLabel5.GetChildAt(0).GetChildAt(2).GetChildAt(1))).ScaleTransform = new System.Drawing.SizeF(1F, 1F);
            // 
            // radButton5
            // 
            this.radButton5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.radButton5.Location = new System.Drawing.Point(494, 256);
            this.radButton5.Name = "radButton5";
            this.radButton5.Size = new System.Drawing.Size(80, 24);
            this.radButton5.TabIndex = 2;
            this.radButton5.Text = "Exit";
            this.toolTip1.SetToolTip(this.radButton5, "Exits this window.");
            this.radButton5.Click += new System.EventHandler(this.radButton5_Click);
            // 
            // radCheckBox1
            // 
            this.radCheckBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radCheckBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.radCheckBox1.Location = new System.Drawing.Point(18, 259);
            this.radCheckBox1.Name = "radCheckBox1";
            this.radCheckBox1.Size = new System.Drawing.Size(164, 18);
            this.radCheckBox1.TabIndex = 3;
            this.radCheckBox1.Text = "Check for updates at startup.";
            this.radCheckBox1.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.toolTip1.SetToolTip(this.radCheckBox1, "Enables or disables checking for new software/firmware on application startup.");
            // 
            // radLabel8
            // 
            this.radLabel8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radLabel8.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radLabel8.Location = new System.Drawing.Point(18, 12);
            this.radLabel8.Name = "radLabel8";
            this.radLabel8.Size = new System.Drawing.Size(184, 21);
            this.radLabel8.TabIndex = 5;
            this.radLabel8.Text = "Available Software Updates:";
            // 
            // radStatusStrip1
            // 
            this.radStatusStrip1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radLabelElement1});
            this.radStatusStrip1.Location = new System.Drawing.Point(0, 304);
            this.radStatusStrip1.Name = "radStatusStrip1";
            this.radStatusStrip1.Size = new System.Drawing.Size(592, 26);
            this.radStatusStrip1.TabIndex = 6;
            // 
            // radLabelElement1
            // 
            this.radLabelElement1.Name = "radLabelElement1";
            this.radStatusStrip1.SetSpring(this.radLabelElement1, false);
            this.radLabelElement1.Text = "";
            this.radLabelElement1.TextWrap = true;
            // 
            // SoftwareUpdateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 330);
            this.ControlBox = false;
            this.Controls.Add(this.radStatusStrip1);
            this.Controls.Add(this.radLabel8);
            this.Controls.Add(this.radCheckBox1);
            this.Controls.Add(this.radButton5);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximumSize = new System.Drawing.Size(600, 360);
            this.MinimumSize = new System.Drawing.Size(600, 360);
            this.Name = "SoftwareUpdateForm";
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.MaxSize = new System.Drawing.Size(600, 360);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Software Updates";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SoftwareUpdateForm_FormClosing);
            this.Load += new System.EventHandler(this.SoftwareUpdateForm_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radButton7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel4)).EndInit();
            this.radPanel4.ResumeLayout(false);
            this.radPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radButton6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel3)).EndInit();
            this.radPanel3.ResumeLayout(false);
            this.radPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radButton4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).EndInit();
            this.radPanel1.ResumeLayout(false);
            this.radPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radButton1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel2)).EndInit();
            this.radPanel2.ResumeLayout(false);
            this.radPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radButton2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radCheckBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radStatusStrip1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Holds the version grid. The cell positions set in InitializeComponent decide which label
        /// belongs to which package row.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel1;
        private IContainer components;
        private RadButton radButton1;
        private RadButton radButton3;
        private RadButton radButton4;
        private RadLabel radLabel6;
        private RadLabel radLabel3;
        private RadLabel radLabel2;
        private RadPanel radPanel1;
        private RadWaitingBar radWaitingBar1;
        private RadPanel radPanel2;
        private RadButton radButton2;
        private RadWaitingBar radWaitingBar2;
        private RadLabel radLabel1;
        private RadLabel radLabel4;
        private RadLabel radLabel5;
        private RadButton radButton5;
        private RadCheckBox radCheckBox1;
        private RadLabel radLabel9;
        private RadLabel radLabel10;
        private RadLabel radLabel12;
        private RadLabel radLabel7;
        private RadLabel radLabel11;
        private RadLabel radLabel8;
        private RadPanel radPanel3;
        private RadWaitingBar radWaitingBar4;
        private RadStatusStrip radStatusStrip1;
        /// <summary>
        /// Status-bar text shared by every download and unzip step, so the most recent message
        /// always wins.
        /// </summary>
        private RadLabelElement radLabelElement1;
        private ToolTip toolTip1;
        /// <summary>
        /// Launch button for the RTP4000 row. It starts disabled in the designer; Initialize
        /// enables it.
        /// </summary>
        private RadButton radButton7;
        private RadPanel radPanel4;
        private RadButton radButton6;
        /// <summary>
        /// Shown in place of radButton6 while both firmware families download.
        /// </summary>
        private RadWaitingBar radWaitingBar3;
        private RadLabel radLabel15;
        private RadLabel radLabel14;
        private RadLabel radLabel13;
    }
}
