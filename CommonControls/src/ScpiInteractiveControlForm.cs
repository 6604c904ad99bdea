/*
 * Splits the semicolon-joined resource list once, then on each Send runs the trimmed command
 * against every resource in turn on a worker thread and appends the resulting transcript to the
 * output box. The command box and Send button stay disabled until the worker's text comes back, so
 * a new batch can't start while one is running.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using PowerSensors;
using Telerik.WinControls.UI;

namespace CommonControls
{
    /// <summary>
    /// Sends a typed command line to each of the given sensors (resources joined with ';') and
    /// shows what each one answers. The queries run off the UI thread.
    /// </summary>
    internal partial class ScpiInteractiveControlForm : RadForm
    {
        /// <summary>
        /// Set only by the constructor. Empty entries are dropped, so "a;;b;" gives two resources,
        /// and an empty list makes Send produce no text.
        /// </summary>
        string[] m_resources;

        public ScpiInteractiveControlForm(string resources)
        {
            InitializeComponent();
            m_resources = resources.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            resourcesLabel.Text = string.Join(", ", m_resources);
        }

        private async void sendButton_Click(object sender, EventArgs e)
        {
            string command = commandTextBox.Text.Trim();
            if (command.Length == 0)
            {
                return;
            }

            sendButton.Enabled = false;
            commandTextBox.Enabled = false;
            // The worker lambda captures this local copy rather than reading the form's field.
            string[] resources = m_resources;
            // Each resource gets a "<<" line with the command. It then gets a ">>" line with the
            // answer stripped of trailing CR/LF, left out when the answer is null or empty, or a
            // "!!" line with the exception message. A failing sensor doesn't stop the remaining
            // ones.
            string text = await Task.Run(() =>
            {
                var b = new StringBuilder();
                foreach (string resource in resources)
                {
                    b.Append(resource).Append(" << ").Append(command).Append("\r\n");
                    try
                    {
                        string answer = SensorDriver.Query(resource, command);
                        if (!string.IsNullOrEmpty(answer))
                        {
                            b.Append(resource).Append(" >> ").Append(answer.TrimEnd('\r', '\n')).Append("\r\n");
                        }
                    }
                    catch (Exception exp)
                    {
                        b.Append(resource).Append(" !! ").Append(exp.Message).Append("\r\n");
                    }
                }
                return b.ToString();
            });

            // The form may have been closed while the queries ran, and touching its controls then
            // would fail.
            if (IsDisposed)
            {
                return;
            }
            outputTextBox.AppendText(text);
            commandTextBox.Clear();
            sendButton.Enabled = true;
            commandTextBox.Enabled = true;
            commandTextBox.Focus();
        }

        private void clearButton_Click(object sender, EventArgs e)
        {
            outputTextBox.Clear();
        }
    }
}
