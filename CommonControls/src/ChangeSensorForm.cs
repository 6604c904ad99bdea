using System;
using System.Linq;
using System.Windows.Forms;
using PowerMeterManagement;
using Telerik.WinControls.UI;

namespace CommonControls
{
    /// <summary>
    /// Picks the sensor(s) that take over a channel. Offered are the sensors found on this machine
    /// that no open meter uses (the Cyclops VPM is left out, as in the resource list). OK is
    /// possible once exactly the asked number of sensors is selected.
    /// </summary>
    internal partial class ChangeSensorForm : RadForm
    {
        int m_count;

        /// <summary>
        /// The selected resources joined with ';' (one resource when one was asked for).
        /// </summary>
        public string SelectedResource { get; protected set; }

        public ChangeSensorForm(int count)
        {
            InitializeComponent();
            m_count = Math.Max(1, count);
            resourceListBox.SelectionMode = m_count == 1 ? SelectionMode.One : SelectionMode.MultiSimple;
            promptLabel.Text = m_count == 1 ? "Select the new sensor:" : "Select " + m_count + " sensors:";

            VirtualPowerMeter[] open = VirtualPowerMeter.GetActiveMeters();
            foreach (string resource in VirtualPowerMeter.FindResources())
            {
                if (resource.Contains("0x4540"))
                {
                    continue;
                }
                if (open.Any(m => m.ResourceName != null && m.ResourceName.ToLower().Contains(resource.ToLower())))
                {
                    continue;
                }
                resourceListBox.Items.Add(resource);
            }
            if (resourceListBox.Items.Count == 0)
            {
                promptLabel.Text = "No unused sensors were found.";
            }
            UpdateOk();
        }

        void UpdateOk()
        {
            okButton.Enabled = resourceListBox.SelectedItems.Count == m_count;
        }

        private void resourceListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateOk();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            SelectedResource = string.Join(";", resourceListBox.SelectedItems.Cast<string>());
            DialogResult = DialogResult.OK;
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
