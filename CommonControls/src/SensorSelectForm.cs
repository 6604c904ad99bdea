/*
 * Fills a drop-down with the found resources, skipping any whose name contains "0x4540", and
 * selects the first one. The dialog result tells whether ResourceSelected was set: OK stores the
 * chosen text, and Cancel leaves it unset.
 */
using System;
using System.Windows.Forms;
using PowerMeterManagement;
using Telerik.WinControls.UI;

namespace CommonControls
{
    /// <summary>
    /// Asks for one of the sensors found on this machine (the Cyclops VPM is left out, as in the
    /// resource list).
    /// </summary>
    internal partial class SensorSelectForm : RadForm
    {
        public string ResourceSelected { get; protected set; }

        public SensorSelectForm(string prompt)
        {
            InitializeComponent();
            promptLabel.Text = prompt;
            foreach (string resource in VirtualPowerMeter.FindResources())
            {
                if (!resource.Contains("0x4540"))
                {
                    resourceDropDownList.Items.Add(resource);
                }
            }
            if (resourceDropDownList.Items.Count > 0)
            {
                resourceDropDownList.SelectedIndex = 0;
            }
            // With nothing listed no item is selected, so OK stays disabled to keep okButton_Click
            // from indexing with that selection.
            okButton.Enabled = resourceDropDownList.Items.Count > 0;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Relies on the constructor having selected index 0, which holds whenever OK is
            // enabled.
            ResourceSelected = resourceDropDownList.Items[resourceDropDownList.SelectedIndex].Text;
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
