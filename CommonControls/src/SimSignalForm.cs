/*
 * Keeps a simulated meter's signal controls, the meter and the saved Sim* settings in step. The
 * constructor fills the channel list and the global type, PRF and duty controls while m_loading is
 * set, then selects the first channel. The channel handler then loads that channel's level,
 * modulation and compression from comma-separated setting lists, indexed by the channel's position
 * in the dropdown. Every edit handler reads its control value and passes a closure to Apply, which
 * calls the meter first and then writes the setting.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using PowerMeterManagement;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace CommonControls
{
    /// <summary>
    /// Edits the signal of a simulated meter. Level, modulation and compression belong to the
    /// selected channel; signal type, PRF and duty cycle go to every channel. Each edit goes to the
    /// meter through SetSimSignal* and into the Sim* settings, which ScenarioWindow applies the
    /// same way when it restores a simulated scenario (lists in measurement channel order).
    /// </summary>
    internal partial class SimSignalForm : RadForm
    {
        /// <summary>
        /// Looked up once from the resource name; every handler writes to this meter.
        /// </summary>
        VirtualPowerMeter m_meter;
        /// <summary>
        /// True while controls are filled from settings, so the change events those assignments
        /// raise are dropped by Apply rather than sent back to the meter and settings.
        /// </summary>
        bool m_loading;

        public string ResourceName { get; protected set; }

        public SimSignalForm(string resourceName)
        {
            InitializeComponent();
            ResourceName = resourceName;
            m_meter = VirtualPowerMeter.GetByResourceName(resourceName);
            Text = "Simulated Signal" + ScenarioWindow.GetTitleBarText(m_meter);

            m_loading = true;
            foreach (string name in m_meter.GetMeasChannelNames())
            {
                chanDropDownList.Items.Add(name);
            }
            // A failed parse leaves 0, and the clamp fits the two signal types: "5" gives 1, "-2"
            // gives 0, "abc" gives 0.
            int type = 0;
            int.TryParse(Settings.Default.SimSignalType, out type);
            typeDropDownList.SelectedIndex = Math.Max(0, Math.Min(type, 1));
            prfSpinEditor.Value = Clamp(prfSpinEditor, Settings.Default.SimPRF);
            dutySpinEditor.Value = Clamp(dutySpinEditor, Settings.Default.SimDuty);
            m_loading = false;

            // With no channels the selection stays at -1, SelectedChannel stays null, and Apply
            // ignores every edit.
            if (chanDropDownList.Items.Count > 0)
            {
                chanDropDownList.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Limits a stored float to the editor's Minimum..Maximum; for example, 25 with a maximum
        /// of 20 gives 20.
        /// </summary>
        static decimal Clamp(RadSpinEditor editor, float value)
        {
            return Math.Max(editor.Minimum, Math.Min(editor.Maximum, (decimal)value));
        }

        string SelectedChannel
        {
            get
            {
                // Null when nothing is selected, which Apply treats as "do not apply".
                return chanDropDownList.SelectedIndex < 0 ? null : chanDropDownList.Items[chanDropDownList.SelectedIndex].Text;
            }
        }

        /// <summary>
        /// Shows the selected channel's entries of the setting lists (0 where an entry is missing).
        /// </summary>
        private void chanDropDownList_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            int index = chanDropDownList.SelectedIndex;
            if (index < 0)
            {
                return;
            }

            // Suppresses Apply while the loaded values are written into the controls. The level is
            // parsed with the invariant culture, matching how levelSpinEditor_ValueChanged writes
            // it. Modulation and compression are clamped to the four item indexes 0..3.
            m_loading = true;
            float level = 0;
            float.TryParse(GetEntry(Settings.Default.SimSignalLevels, index), NumberStyles.Float, CultureInfo.InvariantCulture, out level);
            int mod = 0;
            int.TryParse(GetEntry(Settings.Default.SimModulation, index), out mod);
            int comp = 0;
            int.TryParse(GetEntry(Settings.Default.SimCompression, index), out comp);
            levelSpinEditor.Value = Clamp(levelSpinEditor, level);
            modDropDownList.SelectedIndex = Math.Max(0, Math.Min(mod, 3));
            compDropDownList.SelectedIndex = Math.Max(0, Math.Min(comp, 3));
            m_loading = false;
        }

        static string GetEntry(string list, int index)
        {
            // An empty list splits into one empty entry, which fails to parse and so reads as 0.
            string[] entries = list.Split(',');
            // A channel past the end of the list reads as "0"; for example, list "1,2" at index 3
            // gives "0".
            return index < entries.Length ? entries[index] : "0";
        }

        static string SetEntry(string list, int index, string value)
        {
            // Pads missing entries with "0" so the value lands at the channel's position; for
            // example, "5" with index 2 and value "7" gives "5,0,7".
            var entries = new System.Collections.Generic.List<string>(list.Split(','));
            while (entries.Count <= index)
            {
                entries.Add("0");
            }
            entries[index] = value;
            return string.Join(",", entries);
        }

        private void levelSpinEditor_ValueChanged(object sender, EventArgs e)
        {
            // The index is used as the list position, so entries follow the dropdown order of
            // channel names.
            float level = (float)levelSpinEditor.Value;
            Apply(() =>
            {
                m_meter.SetSimSignalAmplitude(SelectedChannel, level);
                Settings.Default.SimSignalLevels = SetEntry(Settings.Default.SimSignalLevels, chanDropDownList.SelectedIndex, level.ToString(CultureInfo.InvariantCulture));
            });
        }

        private void modDropDownList_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            int mod = modDropDownList.SelectedIndex;
            Apply(() =>
            {
                // The item index is cast straight to PwrSnsrSimParamWeight, so the item order must
                // follow that enum's values.
                m_meter.SetSimSignalModulation(SelectedChannel, (PwrSnsrSimParamWeight)mod);
                Settings.Default.SimModulation = SetEntry(Settings.Default.SimModulation, chanDropDownList.SelectedIndex, mod.ToString());
            });
        }

        private void compDropDownList_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            int comp = compDropDownList.SelectedIndex;
            Apply(() =>
            {
                m_meter.SetSimSignalCompression(SelectedChannel, (PwrSnsrSimParamWeight)comp);
                Settings.Default.SimCompression = SetEntry(Settings.Default.SimCompression, chanDropDownList.SelectedIndex, comp.ToString());
            });
        }

        private void typeDropDownList_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            int type = typeDropDownList.SelectedIndex;
            Apply(() =>
            {
                // Signal type is global: it is sent to every measurement channel but stored as one
                // value, not a list.
                foreach (string ch in m_meter.GetMeasChannelNames())
                {
                    m_meter.SetSimSignalType(ch, (PwrSnsrSimSignalType)type);
                }
                Settings.Default.SimSignalType = type.ToString();
            });
        }

        private void prfSpinEditor_ValueChanged(object sender, EventArgs e)
        {
            float prf = (float)prfSpinEditor.Value;
            Apply(() =>
            {
                foreach (string ch in m_meter.GetMeasChannelNames())
                {
                    m_meter.SetSimSignalPRF(ch, prf);
                }
                // PRF and duty are saved as single floats rather than per-channel lists.
                Settings.Default.SimPRF = prf;
            });
        }

        private void dutySpinEditor_ValueChanged(object sender, EventArgs e)
        {
            float duty = (float)dutySpinEditor.Value;
            Apply(() =>
            {
                foreach (string ch in m_meter.GetMeasChannelNames())
                {
                    m_meter.SetSimSignalDuty(ch, duty);
                }
                Settings.Default.SimDuty = duty;
            });
        }

        void Apply(Action set)
        {
            // The meter call runs before the setting write, so if the meter throws, the setting
            // keeps its old value and the message is shown instead.
            if (m_loading || SelectedChannel == null)
            {
                return;
            }

            try
            {
                set();
            }
            catch (Exception exp)
            {
                AppMessageBox.Instance.Show(this, exp.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
