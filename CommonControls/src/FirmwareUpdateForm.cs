/*
 * Builds an ordered update plan from the ';'-joined resource string, checks that every image file
 * exists and lists the plan in the text box. Any failure while building it is kept in m_error,
 * disables the update button and is shown by the Shown handler. The update handler then loads the
 * entries one at a time on a worker task, advancing the progress bar per image. m_running stays
 * set for the whole loop, so FormClosing refuses to close while the images are loading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using PowerSensors;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace CommonControls
{
    /// <summary>
    /// Loads the downloaded firmware images into each given sensor (resources joined with ';'):
    /// FPGA, backup application, then the main application last. RTP5000 sensors (0x5500) take the
    /// Viper images, RTP4000 sensors (0x5400) the Anaconda images, with the version numbers from the
    /// settings.
    /// The dialog returns OK when every sensor was updated and Cancel when the update was not done
    /// (cancelled, or an error that is shown to the user).
    /// </summary>
    internal partial class FirmwareUpdateForm : RadForm
    {
        /// <summary>
        /// One step of the plan: which image file goes to which sensor resource, and the version
        /// number passed to the driver.
        /// </summary>
        class FirmwareImage
        {
            public string Resource;
            public string Name;
            public string Path;
            public int Version;
        }

        List<FirmwareImage> m_images = new List<FirmwareImage>();
        string m_error;
        bool m_running;

        public FirmwareUpdateForm(string resource, string channel, string viperMain, string viperBackup, string viperFpga,
            string anacondaMain, string anacondaBackup, string anacondaFpga)
        {
            InitializeComponent();
            Text = "Firmware Update – " + channel;

            var lines = new List<string>();
            try
            {
                // RemoveEmptyEntries drops empty pieces, so "A;;B;" gives two sensors. An empty
                // string adds no images, and Update then closes with OK at once.
                foreach (string res in resource.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (res.Contains("0x5500"))
                    {
                        Add(res, "FPGA", viperFpga, Settings.Default.ViperFpgaVers);
                        Add(res, "Backup application", viperBackup, Settings.Default.ViperBackupAppVers);
                        Add(res, "Main application", viperMain, Settings.Default.ViperMainAppVers);
                    }
                    else if (res.Contains("0x5400"))
                    {
                        Add(res, "FPGA", anacondaFpga, Settings.Default.AnacondaFpgaVers);
                        Add(res, "Backup application", anacondaBackup, Settings.Default.AnacondaBackupAppVers);
                        Add(res, "Main application", anacondaMain, Settings.Default.AnacondaMainAppVers);
                    }
                    else
                    {
                        // Images already added for earlier sensors stay in m_images, but the catch
                        // below disables the update button.
                        throw new InvalidOperationException("No firmware is available for " + res + ".");
                    }
                }

                // Files are checked only after every sensor is planned, so one missing image
                // blocks the update for all sensors.
                foreach (FirmwareImage image in m_images)
                {
                    if (!File.Exists(image.Path))
                    {
                        throw new FileNotFoundException("The firmware image " + image.Path + " was not found.");
                    }
                    lines.Add(image.Resource + ": " + image.Name + " " + image.Version);
                }
                statusLabel.Text = "Ready to update. Do not unplug the sensor during the update.";
            }
            catch (Exception exp)
            {
                m_error = exp.Message;
                statusLabel.Text = exp.Message;
                updateButton.Enabled = false;
            }

            // This is set after the try, so when a file check fails, the box still lists the
            // images checked before it.
            imagesTextBox.Lines = lines.ToArray();
            // Two sensors give 6 images, so Maximum is 6. The floor of 1 covers an empty plan.
            progressBar1.Maximum = Math.Max(1, m_images.Count);
        }

        /// <summary>
        /// A relative image path is taken from the program's folder.
        /// </summary>
        void Add(string resource, string name, string path, string version)
        {
            if (!Path.IsPathRooted(path))
            {
                path = Path.Combine(Application.StartupPath, path);
            }
            // A non-numeric version setting makes int.Parse throw, and the constructor's catch
            // shows that message.
            m_images.Add(new FirmwareImage { Resource = resource, Name = name, Path = path, Version = int.Parse(version) });
        }

        private async void updateButton_Click(object sender, EventArgs e)
        {
            // This is set before the first await, so a close request made while loading is
            // cancelled in FormClosing.
            m_running = true;
            updateButton.Enabled = false;
            cancelButton.Enabled = false;
            string error = null;
            // The loop stops at the first failure, so later images, including those for other
            // sensors, are not loaded. Example: a failure on the 4th of 6 images leaves the
            // progress bar at 3.
            for (int i = 0; i < m_images.Count && error == null; i++)
            {
                FirmwareImage image = m_images[i];
                statusLabel.Text = "Loading " + image.Name + " into " + image.Resource + "...";
                try
                {
                    // The blocking driver call runs off the UI thread. The await resumes on the UI
                    // thread, so the label and progress bar can be set directly.
                    await Task.Run(() => SensorDriver.UpdateFirmware(image.Resource, image.Path, image.Version));
                    progressBar1.Value = i + 1;
                }
                catch (Exception exp)
                {
                    error = image.Resource + ", " + image.Name + ": " + exp.Message;
                }
            }
            // This is cleared before the Close below, otherwise FormClosing would cancel this
            // handler's own Close.
            m_running = false;

            if (error != null)
            {
                statusLabel.Text = "The update failed.";
                AppMessageBox.Instance.Show(this, "The firmware update failed:\r\n" + error, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                DialogResult = DialogResult.Cancel;
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// The form stays open while images are being loaded. Otherwise a problem found before the
        /// start is shown once, when the form is shown.
        /// </summary>
        private void FirmwareUpdateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = m_running;
        }

        private void FirmwareUpdateForm_Shown(object sender, EventArgs e)
        {
            if (m_error != null)
            {
                AppMessageBox.Instance.Show(this, m_error, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }
    }
}
