/*
 * Shows the average and peak power of each measurement channel of one virtual power meter as
 * colored labels, one table row per channel, refreshed on a timer. The constructor looks the meter
 * up by resource name and builds the rows. Each tick first rebuilds the rows if the channel names
 * changed, then fetches every channel on a worker thread and posts the formatted strings back to
 * the UI thread. FitRows scales all label fonts together relative to m_scale, so m_scale must go
 * back to 1 whenever fresh labels are created.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using PowerMeterManagement;
using Telerik.WinControls.UI;

namespace CommonControls
{
    /// <summary>
    /// The "Meter View": the average power of each measurement channel over the trace, shown as a
    /// large meter reading and refreshed by a timer. The fetch runs off the UI thread.
    /// </summary>
    internal partial class ModulatedModeWindow : RadForm
    {
        VirtualPowerMeter m_meter;
        string[] m_channels = new string[0];
        RadLabel[] m_valueLabels = new RadLabel[0];
        RadLabel[] m_peakLabels = new RadLabel[0];
        /// <summary>
        /// Set by the timer tick and cleared either on the UI thread or from the worker's catch
        /// path, so at most one fetch is in flight.
        /// </summary>
        volatile bool m_busy;
        /// <summary>
        /// Current font scale relative to the designed sizes. Fonts are stored already scaled, so
        /// FitRows divides by this before applying a new scale.
        /// </summary>
        float m_scale = 1;

        public string ResourceName { get; protected set; }

        public ModulatedModeWindow(string resource)
        {
            InitializeComponent();
            ResourceName = resource;
            m_meter = VirtualPowerMeter.GetByResourceName(resource);
            CreateChannelInfo();
            tableLayoutPanel1.SizeChanged += (s, e) => FitRows();
        }

        /// <summary>
        /// One row per measurement channel: its name, the average reading and the peak below it.
        /// Run again whenever the meter's channel set changes.
        /// </summary>
        void CreateChannelInfo()
        {
            var names = m_meter.GetMeasChannelNames();
            Text = "Meter View" + ScenarioWindow.GetTitleBarText(m_meter);

            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel1.Controls.Clear();
            tableLayoutPanel1.RowStyles.Clear();
            // At least one row, so an empty channel list still leaves a valid table. With no
            // names, no RowStyle is added and FitRows measures nothing.
            tableLayoutPanel1.RowCount = Math.Max(names.Length, 1);
            m_valueLabels = new RadLabel[names.Length];
            m_peakLabels = new RadLabel[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                // Rows share the height equally, for example 25% each for four channels.
                tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / names.Length));
                Color color = ChannelColor(names[i]);

                var nameLabel = new RadLabel();
                nameLabel.Text = names[i];
                nameLabel.ForeColor = color;
                nameLabel.Font = new Font("Segoe UI", 14F, FontStyle.Bold);
                nameLabel.Anchor = AnchorStyles.Left;
                tableLayoutPanel1.Controls.Add(nameLabel, 0, i);

                m_valueLabels[i] = new RadLabel();
                m_valueLabels[i].Text = "---";
                m_valueLabels[i].ForeColor = color;
                m_valueLabels[i].Font = new Font("Segoe UI", 28F, FontStyle.Bold);
                m_valueLabels[i].Anchor = AnchorStyles.Right;
                tableLayoutPanel1.Controls.Add(m_valueLabels[i], 1, i);

                m_peakLabels[i] = new RadLabel();
                m_peakLabels[i].Text = "";
                m_peakLabels[i].ForeColor = color;
                m_peakLabels[i].Font = new Font("Segoe UI", 10F);
                m_peakLabels[i].Anchor = AnchorStyles.Right;
                tableLayoutPanel1.Controls.Add(m_peakLabels[i], 2, i);
            }
            tableLayoutPanel1.ResumeLayout(true);
            m_channels = names;
            // The new labels carry the designed font sizes, so the scale starts again from 1.
            m_scale = 1;
            FitRows();
        }

        /// <summary>
        /// The rows' fonts shrink alike below their designed sizes while the widest row does not fit the view, and
        /// grow back as room allows.
        /// </summary>
        void FitRows()
        {
            // The view's width less its padding and the three labels' margins.
            float room = tableLayoutPanel1.ClientSize.Width - tableLayoutPanel1.Padding.Horizontal - 18;
            float needed = 0;
            for (int i = 0; i < m_valueLabels.Length; i++)
            {
                // The name label of row i sits in column 0.
                Control name = tableLayoutPanel1.GetControlFromPosition(0, i);
                needed = Math.Max(needed, name.PreferredSize.Width + m_valueLabels[i].PreferredSize.Width + m_peakLabels[i].PreferredSize.Width);
            }
            // Aimed 5 % inside the room, so a reading a digit wider does not need the fonts changed again.
            float scale = Math.Min(1, 0.95f * m_scale * room / needed);
            // Any overflow always triggers a shrink. A view that already fits is enlarged only
            // when the new scale is at least 5% above the current one, which avoids constant small
            // font swaps. When needed is 0, the float division yields infinity rather than
            // throwing, and the return follows.
            if (room <= 0 || needed == 0 || (needed <= room && scale < m_scale * 1.05f))
            {
                return;
            }
            foreach (Control label in tableLayoutPanel1.Controls)
            {
                // Dividing by the old scale and multiplying by the new one keeps repeated calls
                // from compounding.
                label.Font = new Font(label.Font.FontFamily, label.Font.Size * scale / m_scale, label.Font.Style);
            }
            m_scale = scale;
        }

        static Color ChannelColor(string name)
        {
            try
            {
                // For example, "mem1" becomes "MEM1Color" and "CH2" becomes "Channel2Color". A
                // missing or non-Color setting throws and falls through to white.
                string setting = name.ToLower().Contains("mem") ? name.ToUpper() + "Color"
                    : "Channel" + name.ToLower().Replace("ch", "") + "Color";
                return (Color)Settings.Default[setting];
            }
            catch
            {
                return Color.White;
            }
        }

        /// <summary>
        /// Starts one fetch unless the previous one is still running. Readings go to the labels of
        /// the channel set they were fetched for; a changed set rebuilds the rows first.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (m_busy || m_meter == null || m_meter.IsClosed)
            {
                return;
            }

            // If the channel names cannot be read, this tick is skipped and m_busy stays clear.
            try
            {
                var names = m_meter.GetMeasChannelNames();
                if (string.Join(";", names) != string.Join(";", m_channels))
                {
                    CreateChannelInfo();
                }
            }
            catch
            {
                return;
            }

            m_busy = true;
            // Captured so the worker and its UI callback use one matching set of channels and
            // labels.
            var channels = m_channels;
            var valueLabels = m_valueLabels;
            var peakLabels = m_peakLabels;
            Task.Run(() =>
            {
                var averages = new string[channels.Length];
                var peaks = new string[channels.Length];
                for (int i = 0; i < channels.Length; i++)
                {
                    try
                    {
                        // A failing channel shows "---" with a blank peak while the remaining
                        // channels are still fetched.
                        FetchReading(channels[i], out averages[i], out peaks[i]);
                    }
                    catch
                    {
                        averages[i] = "---";
                        peaks[i] = "";
                    }
                }

                try
                {
                    // BeginInvoke runs the label update on the UI thread. If the form's handle is
                    // gone it throws, and the catch clears m_busy so later ticks are not blocked.
                    BeginInvoke(new Action(() =>
                    {
                        for (int i = 0; i < channels.Length; i++)
                        {
                            valueLabels[i].Text = averages[i];
                            peakLabels[i].Text = peaks[i];
                        }
                        FitRows();
                        m_busy = false;
                    }));
                }
                catch
                {
                    m_busy = false;
                }
            });
        }

        void FetchReading(string channel, out string average, out string peak)
        {
            // FetchPowerArray fills every pulse value by reference, but only the peak, the average
            // and their conditions are used.
            float pk = 0, avg = 0, onAvg = 0, top = 0, bottom = 0, overshoot = 0, droop = 0;
            PwrSnsrCondCodeEnum pkCond = PwrSnsrCondCodeEnum.Normal, avgCond = PwrSnsrCondCodeEnum.Normal;
            PwrSnsrCondCodeEnum onCond = 0, topCond = 0, bottomCond = 0, overshootCond = 0, droopCond = 0;
            m_meter.FetchPowerArray(channel, ref pk, ref pkCond, ref avg, ref avgCond, ref onAvg, ref onCond,
                ref top, ref topCond, ref bottom, ref bottomCond, ref overshoot, ref overshootCond, ref droop, ref droopCond);
            PwrSnsrUnitsEnum units = m_meter.GetChannelUnits(channel);
            average = Utilities.FormatAutomeas(avg, units, avgCond, -9);
            peak = "Peak " + Utilities.FormatAutomeas(pk, units, pkCond, -9);
        }

        private void ModulatedModeWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stopping the timer prevents further ticks after the window closes.
            timer1.Stop();
        }
    }
}
