/*
 * Loads the comma-separated Sim* settings into four fixed rows of level, modulation and
 * compression controls plus a signal-type list, clamping each value into the range its control
 * accepts. The channel spinner starts at 1 and decides which rows are enabled. The public
 * properties return only the first NumberChans rows. On OK all four rows and the signal type are
 * written back in the same comma-separated form, but the channel count and the narrow box are not
 * stored.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using PowerMeterManagement;
using Telerik.WinControls.UI;

namespace CommonControls
{
    /// <summary>
    /// Sets up a simulated meter: how many channels (1 to 4), each channel's level, modulation and
    /// compression, the signal type, and whether the pulses are narrow. The lists hold exactly
    /// NumberChans entries. The choices start from, and on OK are kept in, the Sim* settings that
    /// ScenarioWindow applies when it restores a simulated scenario.
    /// </summary>
    internal partial class SimulationWizard : RadForm
    {
        /// <summary>
        /// Index i in each of the three arrays is the same channel row; loops over m_levels.Length
        /// also index the other two.
        /// </summary>
        RadSpinEditor[] m_levels;
        RadDropDownList[] m_mods;
        RadDropDownList[] m_comps;

        public SimulationWizard()
        {
            InitializeComponent();
            m_levels = new[] { levelSpinEditor1, levelSpinEditor2, levelSpinEditor3, levelSpinEditor4 };
            m_mods = new[] { modDropDownList1, modDropDownList2, modDropDownList3, modDropDownList4 };
            m_comps = new[] { compDropDownList1, compDropDownList2, compDropDownList3, compDropDownList4 };

            // A missing entry, or text that does not parse, leaves that row at 0, because TryParse
            // sets its out value to 0 on failure. For example "-10,5" gives rows 1 and 2 the
            // levels -10 and 5 and rows 3 and 4 the level 0, before clamping.
            string[] levels = Settings.Default.SimSignalLevels.Split(',');
            string[] mods = Settings.Default.SimModulation.Split(',');
            string[] comps = Settings.Default.SimCompression.Split(',');
            for (int i = 0; i < m_levels.Length; i++)
            {
                float level = 0;
                if (i < levels.Length)
                {
                    float.TryParse(levels[i], NumberStyles.Float, CultureInfo.InvariantCulture, out level);
                }
                // Clamped to the spinner's Minimum and Maximum, so a stored value outside the
                // editor's range becomes the nearest end of it.
                m_levels[i].Value = Math.Max(m_levels[i].Minimum, Math.Min(m_levels[i].Maximum, (decimal)level));
                m_mods[i].SelectedIndex = Weight(mods, i);
                m_comps[i].SelectedIndex = Weight(comps, i);
            }

            int type = 0;
            int.TryParse(Settings.Default.SimSignalType, out type);
            // Only indexes 0 and 1 are allowed, so a stored 5 selects 1 and unparsable text
            // selects 0.
            typeDropDownList.SelectedIndex = Math.Max(0, Math.Min(type, 1));
            // The count is not read from the settings. UpdateRows is also called directly, so the
            // enabled state is set even when assigning 1 raises no change event.
            chansSpinEditor.Value = 1;
            UpdateRows();
        }

        /// <summary>
        /// Turns entry index of list into a drop-down index from 0 to 3: a missing or unparsable
        /// entry gives 0, "7" gives 3 and "-2" gives 0.
        /// </summary>
        static int Weight(string[] list, int index)
        {
            int value = 0;
            if (index < list.Length)
            {
                int.TryParse(list[index], out value);
            }
            return Math.Max(0, Math.Min(value, 3));
        }

        public int NumberChans
        {
            get { return (int)chansSpinEditor.Value; }
        }

        public IEnumerable<float> Levels
        {
            get { return m_levels.Take(NumberChans).Select(s => (float)s.Value).ToArray(); }
        }

        public IEnumerable<int> ModVals
        {
            get { return m_mods.Take(NumberChans).Select(d => d.SelectedIndex).ToArray(); }
        }

        public IEnumerable<int> CompVals
        {
            get { return m_comps.Take(NumberChans).Select(d => d.SelectedIndex).ToArray(); }
        }

        public PwrSnsrSimSignalType SignalType
        {
            // The selected index is cast directly, so the list's item order must follow the enum's
            // values.
            get { return (PwrSnsrSimSignalType)typeDropDownList.SelectedIndex; }
        }

        public bool IsNarrow
        {
            get { return narrowCheckBox.Checked; }
        }

        /// <summary>
        /// Only the rows of the chosen channels can be edited.
        /// </summary>
        void UpdateRows()
        {
            for (int i = 0; i < m_levels.Length; i++)
            {
                bool used = i < NumberChans;
                m_levels[i].Enabled = used;
                m_mods[i].Enabled = used;
                m_comps[i].Enabled = used;
            }
        }

        private void chansSpinEditor_ValueChanged(object sender, EventArgs e)
        {
            // Skips events that arrive before the constructor has filled m_levels, which
            // UpdateRows indexes.
            if (m_levels != null)
            {
                UpdateRows();
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // All four rows are saved, not only the enabled ones, so a row that is disabled now
            // keeps its values for next time. Levels use the invariant culture, matching the parse
            // in the constructor.
            Settings.Default.SimSignalLevels = string.Join(",", m_levels.Select(s => ((float)s.Value).ToString(CultureInfo.InvariantCulture)));
            Settings.Default.SimModulation = string.Join(",", m_mods.Select(d => d.SelectedIndex.ToString()));
            Settings.Default.SimCompression = string.Join(",", m_comps.Select(d => d.SelectedIndex.ToString()));
            Settings.Default.SimSignalType = typeDropDownList.SelectedIndex.ToString();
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
