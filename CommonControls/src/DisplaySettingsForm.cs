/*
 * Builds one colour button for each row of s_ColorSettings, and reads and later writes each
 * Settings property by that row's name through reflection, so every name must match a Color
 * property of Settings. Edited colours are kept in m_Colors, keyed by the button's Name, which
 * ShowColor and ColorButton_Click both use to look them up. The check boxes and the refresh
 * numeric are loaded in the constructor and compared back in okButton_Click. Cancel closes through
 * its button's DialogResult without writing anything.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace CommonControls
{
    /// <summary>
    /// Edits the display settings the graphs read. Changes are kept in the form until OK, which
    /// writes only the changed values to Settings.Default (each raising its PropertyChanged) and
    /// saves.
    /// </summary>
    public partial class DisplaySettingsForm : Form
    {
        /// <summary>
        /// Colour setting names with their captions.
        /// </summary>
        private static readonly string[,] s_ColorSettings =
        {
            { "Channel1Color", "Channel 1" }, { "Channel2Color", "Channel 2" },
            { "Channel3Color", "Channel 3" }, { "Channel4Color", "Channel 4" },
            { "Channel5Color", "Channel 5" }, { "Channel6Color", "Channel 6" },
            { "Channel7Color", "Channel 7" }, { "Channel8Color", "Channel 8" },
            { "MEM1Color", "Memory 1" }, { "MEM2Color", "Memory 2" },
            { "MEM3Color", "Memory 3" }, { "MEM4Color", "Memory 4" },
            { "MEM5Color", "Memory 5" }, { "MEM6Color", "Memory 6" },
            { "MEM7Color", "Memory 7" }, { "MEM8Color", "Memory 8" },
            { "BackColor", "Background" }, { "GridColor", "Grid" },
            { "CrosshairColor", "Crosshair" }, { "BorderColor", "Border" },
            { "XLabelColor", "Time labels" }, { "MarkerColor", "Marker" },
            { "ActiveMarkerColor", "Active marker" }, { "ReflineColor", "Reference line" },
            { "ActiveReflineColor", "Active reference line" },
        };

        /// <summary>
        /// Working copy of the colours keyed by setting name: it is filled in the constructor,
        /// changed by the colour dialog and compared against Settings on OK.
        /// </summary>
        private Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();

        public DisplaySettingsForm()
        {
            InitializeComponent();
            Settings settings = Settings.Default;
            for (int i = 0; i < s_ColorSettings.GetLength(0); i++)
            {
                string name = s_ColorSettings[i, 0];
                // GetProperty returns null for a name Settings lacks, so a mistyped row in
                // s_ColorSettings fails here when the form opens.
                m_Colors[name] = (Color)typeof(Settings).GetProperty(name).GetValue(settings, null);

                var button = new Button();
                button.Name = name;
                button.Text = s_ColorSettings[i, 1];
                button.Size = new Size(150, 28);
                button.FlatStyle = FlatStyle.Flat;
                button.Click += new EventHandler(ColorButton_Click);
                // ShowColor looks the colour up in m_Colors by the button's Name, so both must be
                // set before this call.
                ShowColor(button);
                colorPanel.Controls.Add(button);
            }

            envelopeCheckBox.Checked = settings.Envelope;
            avgCheckBox.Checked = settings.ShowAvg;
            maxCheckBox.Checked = settings.ShowMax;
            minCheckBox.Checked = settings.ShowMin;
            persistenceCheckBox.Checked = settings.PersistenceOn;
            softwareRenderingCheckBox.Checked = settings.ForceSoftwareRendering;
            // NumericUpDown.Value throws outside Minimum..Maximum, so the stored interval is
            // clamped first; a stored 0 shows as 1, and 20000 as 10000.
            refreshNumeric.Value = Math.Max(refreshNumeric.Minimum, Math.Min(refreshNumeric.Maximum, settings.RefreshInterval));
        }

        /// <summary>
        /// The button shows its colour as background, with black or white text, whichever reads.
        /// </summary>
        private void ShowColor(Button button)
        {
            Color color = m_Colors[button.Name];
            button.BackColor = color;
            // A channel sum above 450 (of 765) counts as light: yellow, 255+255+0=510, gets black
            // text, while pure red, 255, gets white.
            button.ForeColor = color.R + color.G + color.B > 450 ? Color.Black : Color.White;
        }

        private void ColorButton_Click(object sender, EventArgs e)
        {
            var button = (Button)sender;
            using (var dialog = new ColorDialog())
            {
                // Starts from the working colour, so a pick not yet confirmed with OK carries
                // over; if the dialog is cancelled, nothing changes.
                dialog.Color = m_Colors[button.Name];
                dialog.FullOpen = true;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    m_Colors[button.Name] = dialog.Color;
                    ShowColor(button);
                }
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            Settings settings = Settings.Default;
            foreach (KeyValuePair<string, Color> entry in m_Colors)
            {
                PropertyInfo property = typeof(Settings).GetProperty(entry.Key);
                // Compares ARGB values because Color equality also compares the colour's name, so
                // a named colour and an unnamed one with the same value would count as a change.
                if (((Color)property.GetValue(settings, null)).ToArgb() != entry.Value.ToArgb())
                {
                    property.SetValue(settings, entry.Value, null);
                }
            }

            if (settings.Envelope != envelopeCheckBox.Checked)
                settings.Envelope = envelopeCheckBox.Checked;
            if (settings.ShowAvg != avgCheckBox.Checked)
                settings.ShowAvg = avgCheckBox.Checked;
            if (settings.ShowMax != maxCheckBox.Checked)
                settings.ShowMax = maxCheckBox.Checked;
            if (settings.ShowMin != minCheckBox.Checked)
                settings.ShowMin = minCheckBox.Checked;
            if (settings.PersistenceOn != persistenceCheckBox.Checked)
                settings.PersistenceOn = persistenceCheckBox.Checked;
            if (settings.ForceSoftwareRendering != softwareRenderingCheckBox.Checked)
                settings.ForceSoftwareRendering = softwareRenderingCheckBox.Checked;
            if (settings.RefreshInterval != (int)refreshNumeric.Value)
                settings.RefreshInterval = (int)refreshNumeric.Value;

            // The OK button has no DialogResult of its own, so it is set here, after every value
            // is written and saved.
            settings.Save();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
