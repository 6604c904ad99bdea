/*
 * Edits the pulse units and the distal, mesial and proximal levels, per channel, of the meter
 * found by resource name. SetupControls fills the controls from the meter while m_loading is set,
 * so their change events do not write back. User edits go through Apply, which calls a meter
 * setter with this form's PropertyChanged handler detached. Meter changes whose names match
 * m_regex are queued onto the UI thread: open and replacechannel rebuild the channel list, and the
 * others reread the values. The subscription ends in FormClosed.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using PowerMeterManagement;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace CommonControls
{
    /// <summary>
    /// The pulse definitions the automatic measurements use, per channel: the pulse units and the
    /// distal, mesial and proximal levels in percent. Every edit goes straight to the meter.
    /// </summary>
    internal partial class PulseDefinitionsForm : RadForm
    {
        VirtualPowerMeter m_meter;
        /// <summary>
        /// True while controls are filled from the meter; every change handler checks it so a fill
        /// never writes back.
        /// </summary>
        bool m_loading;

        // Property names after which the controls are read again from the meter.
        Regex m_regex = new Regex("reset|open|load|pulse|distal|mesial|proximal|replacechannel", RegexOptions.IgnoreCase);

        public string ResourceName { get; protected set; }

        public PulseDefinitionsForm(string resource)
        {
            InitializeComponent();
            ResourceName = resource;
            m_meter = VirtualPowerMeter.GetByResourceName(resource);
            CreateChannelInfo();
            // Subscribed only after the first fill, so no meter event arrives before the controls
            // hold values.
            m_meter.PropertyChanged += m_meter_PropertyChanged;
        }

        void CreateChannelInfo()
        {
            // Clearing and refilling the list changes the selection; the flag keeps the handler
            // from reading values for a channel in the middle of that.
            m_loading = true;
            chanDropDownList.Items.Clear();
            foreach (string name in m_meter.GetMeasChannelNames())
            {
                chanDropDownList.Items.Add(name);
            }
            m_loading = false;
            if (chanDropDownList.Items.Count > 0)
            {
                chanDropDownList.SelectedIndex = 0;
            }
            SetupControls();
        }

        string SelectedChannel
        {
            get
            {
                // Null when nothing is selected, for example when the meter has no channels;
                // SetupControls and Apply then do nothing.
                return chanDropDownList.SelectedIndex < 0 ? null : chanDropDownList.Items[chanDropDownList.SelectedIndex].Text;
            }
        }

        /// <summary>
        /// Reads the selected channel's definitions into the controls without writing them back.
        /// </summary>
        void SetupControls()
        {
            string channel = SelectedChannel;
            if (channel == null)
            {
                return;
            }

            m_loading = true;
            // If a getter or a control assignment throws, the exception is swallowed, and that
            // control and the ones after it keep their earlier values.
            try
            {
                // The list index is the enum value cast to int, so the designer's item order
                // (Watts, then Volts) must match PwrSnsrPulseUnitsEnum; the units handler casts
                // the index back in the same way.
                unitsDropDownList.SelectedIndex = (int)m_meter.GetPulseUnits(channel);
                distalSpinEditor.Value = (decimal)m_meter.GetDistal(channel);
                mesialSpinEditor.Value = (decimal)m_meter.GetMesial(channel);
                proximalSpinEditor.Value = (decimal)m_meter.GetProximal(channel);
            }
            catch
            {
            }
            finally
            {
                // Cleared in finally, because a flag left set would make every later edit be
                // ignored.
                m_loading = false;
            }
        }

        private void chanDropDownList_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (!m_loading)
            {
                SetupControls();
            }
        }

        private void unitsDropDownList_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            Apply(() => m_meter.SetPulseUnits(SelectedChannel, (PwrSnsrPulseUnitsEnum)unitsDropDownList.SelectedIndex));
        }

        private void distalSpinEditor_ValueChanged(object sender, EventArgs e)
        {
            Apply(() => m_meter.SetDistal(SelectedChannel, (float)distalSpinEditor.Value));
        }

        private void mesialSpinEditor_ValueChanged(object sender, EventArgs e)
        {
            Apply(() => m_meter.SetMesial(SelectedChannel, (float)mesialSpinEditor.Value));
        }

        private void proximalSpinEditor_ValueChanged(object sender, EventArgs e)
        {
            Apply(() => m_meter.SetProximal(SelectedChannel, (float)proximalSpinEditor.Value));
        }

        /// <summary>
        /// A value the meter refuses is reported and the controls go back to the meter's values.
        /// </summary>
        void Apply(Action set)
        {
            if (m_loading || SelectedChannel == null)
            {
                return;
            }

            // Detached so the notification from this form's own write does not queue a reload. It
            // is reattached in finally, even when the setter throws.
            m_meter.PropertyChanged -= m_meter_PropertyChanged;
            try
            {
                set();
            }
            catch (Exception exp)
            {
                AppMessageBox.Instance.Show(this, exp.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                // Puts the meter's current values back in the controls; this runs under m_loading,
                // so it does not loop back into Apply.
                SetupControls();
            }
            finally
            {
                m_meter.PropertyChanged += m_meter_PropertyChanged;
            }
        }

        private void m_meter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // BeginInvoke needs a window handle, so events before the handle exists or after
            // disposal are dropped; a null name is matched as empty text.
            if (!IsHandleCreated || IsDisposed || !m_regex.IsMatch(e.PropertyName ?? ""))
            {
                return;
            }

            // Queued onto the UI thread so the control updates run there, whichever thread raised
            // the event.
            BeginInvoke(new Action(() =>
            {
                // For example, "ReplaceChannel" rebuilds the channel list, while "Distal" or
                // "Reset" only rereads the selected channel.
                if (e.PropertyName.ToLower().Contains("open") || e.PropertyName.ToLower().Contains("replacechannel"))
                {
                    CreateChannelInfo();
                }
                else
                {
                    SetupControls();
                }
            }));
        }

        private void PulseDefinitionsForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // After this the meter no longer calls into the closed form.
            m_meter.PropertyChanged -= m_meter_PropertyChanged;
        }
    }
}
