/*
 * Shows four hardware strings for one channel of the meter found by resource name. They are read
 * in the constructor and again each time the form becomes visible. Every read goes through a
 * wrapper that turns any exception into "N/A", so one failing query still leaves the other labels
 * filled.
 */
using System;
using System.Windows.Forms;
using PowerMeterManagement;
using Telerik.WinControls.UI;

namespace CommonControls
{
    /// <summary>
    /// Hardware information of the sensor on one channel: model, serial number, firmware and FPGA
    /// versions. Read again each time the form is shown.
    /// </summary>
    internal partial class SensorInfoForm : RadForm
    {
        /// <summary>
        /// Looked up once in the constructor; every later ReadInfo call uses this same instance.
        /// </summary>
        VirtualPowerMeter m_meter;

        public string ResourceName { get; protected set; }

        public string ChannelName { get; protected set; }

        public SensorInfoForm(string resourceName, string channelName)
        {
            InitializeComponent();
            ResourceName = resourceName;
            ChannelName = channelName;
            m_meter = VirtualPowerMeter.GetByResourceName(resourceName);
            Text = "Sensor Info – " + channelName;
            ReadInfo();
        }

        void ReadInfo()
        {
            modelLabel.Text = Read(() => m_meter.GetChannelModelNumber(ChannelName));
            serialLabel.Text = Read(() => m_meter.GetChannelSerialNumber(ChannelName));
            firmwareLabel.Text = Read(() => m_meter.GetChannelFirmware(ChannelName));
            fpgaLabel.Text = Read(() => m_meter.GetChannelFpga(ChannelName));
        }

        /// <summary>
        /// Catches every exception type, so a null meter or a failed query shows "N/A" instead of
        /// escaping into the form.
        /// </summary>
        static string Read(Func<string> get)
        {
            try
            {
                return get();
            }
            catch
            {
                return "N/A";
            }
        }

        /// <summary>
        /// This also fires when the form is hidden; only the change to visible re-reads, so
        /// reopening a hidden form refreshes the values.
        /// </summary>
        private void SensorInfoForm_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                ReadInfo();
            }
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
