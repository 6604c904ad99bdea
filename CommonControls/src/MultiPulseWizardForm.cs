/*
 * The constructor fills the controls from the stored settings, and the Selected properties read
 * the controls at the moment they are called. OK writes the choices back and closes with
 * DialogResult.OK. Cancel closes without writing anything. A caller reads the properties after
 * ShowDialog returns.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace CommonControls
{
    /// <summary>
    /// Chooses how many pulses (1 to 20) the multiple pulse table covers and which measurements it
    /// shows for each. The choices start from, and on OK are kept in, the NumMPPulses and ShowMP*
    /// settings.
    /// </summary>
    internal partial class MultiPulseWizardForm : RadForm
    {
        public MultiPulseWizardForm()
        {
            InitializeComponent();
            // The stored count is clamped to the editor's range, so a stored 0 opens as 1 and a
            // stored 25 opens as 20.
            pulseCountSpinEditor.Value = Math.Max(1, Math.Min(20, Settings.Default.NumMPPulses));
            riseCheckBox.Checked = Settings.Default.ShowMPRise;
            fallCheckBox.Checked = Settings.Default.ShowMPFall;
            positionCheckBox.Checked = Settings.Default.ShowMPPosition;
            widthCheckBox.Checked = Settings.Default.ShowMPWidth;
            maxCheckBox.Checked = Settings.Default.ShowMPPeak;
            avgCheckBox.Checked = Settings.Default.ShowMPAvg;
            minCheckBox.Checked = Settings.Default.ShowMPMin;
            // No setting holds this choice, so the box starts checked every time the form opens,
            // and okButton_Click does not store it.
            pulseCountCheckBox.Checked = true;
        }

        public int PulseCount
        {
            get { return (int)pulseCountSpinEditor.Value; }
        }

        public bool PulseCountSelected
        {
            get { return pulseCountCheckBox.Checked; }
        }

        public bool RiseTimeSelected
        {
            get { return riseCheckBox.Checked; }
        }

        public bool FallTimeSelected
        {
            get { return fallCheckBox.Checked; }
        }

        public bool PulsePositionSelected
        {
            get { return positionCheckBox.Checked; }
        }

        public bool PulseWidthSelected
        {
            get { return widthCheckBox.Checked; }
        }

        public bool PulseMaxSelected
        {
            get { return maxCheckBox.Checked; }
        }

        public bool PulseAvgSelected
        {
            get { return avgCheckBox.Checked; }
        }

        public bool PulseMinSelected
        {
            get { return minCheckBox.Checked; }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // The settings are changed in memory only; nothing in this form calls Save on them.
            Settings.Default.NumMPPulses = PulseCount;
            Settings.Default.ShowMPRise = RiseTimeSelected;
            Settings.Default.ShowMPFall = FallTimeSelected;
            Settings.Default.ShowMPPosition = PulsePositionSelected;
            Settings.Default.ShowMPWidth = PulseWidthSelected;
            Settings.Default.ShowMPPeak = PulseMaxSelected;
            Settings.Default.ShowMPAvg = PulseAvgSelected;
            Settings.Default.ShowMPMin = PulseMinSelected;
            // The caller's ShowDialog returns this value, which tells it the Selected properties
            // hold accepted choices.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // The settings are left as they were, so the next opening starts from the values last
            // stored by OK.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
