/*
 * Shows a PDF file's path and page count, and lets the user open it in the program the shell
 * associates with it or copy it to another place. The constructor parses the file with PdfSharp
 * only to count its pages. If that read fails, the reason replaces the page count and both action
 * buttons are disabled, so the user cannot act on a file that could not be parsed at load. Both
 * handlers show their failures in AppMessageBox instead of letting them escape.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace CommonControls
{
    /// <summary>
    /// Shows an exported PDF in its plainest form: the file, its page count, and buttons that open
    /// it with the system's viewer or save a copy elsewhere.
    /// </summary>
    internal partial class PdfForm : RadForm
    {
        public string PdfFilePath { get; protected set; }

        public PdfForm(string pdfFilePath)
        {
            InitializeComponent();
            PdfFilePath = pdfFilePath;
            Text = "PDF – " + Path.GetFileName(pdfFilePath);
            pathLabel.Text = pdfFilePath;
            try
            {
                // The document is opened only to read PageCount and is disposed straight after, so
                // nothing from it is kept on the form.
                using (PdfDocument doc = PdfReader.Open(pdfFilePath, PdfDocumentOpenMode.Import))
                {
                    // For example, 1 gives "1 page", 3 gives "3 pages" and 0 gives "0 pages".
                    pagesLabel.Text = doc.PageCount == 1 ? "1 page" : doc.PageCount + " pages";
                }
            }
            catch (Exception exp)
            {
                pagesLabel.Text = "The file cannot be read: " + exp.Message;
                openButton.Enabled = false;
                saveButton.Enabled = false;
            }
        }

        private void openButton_Click(object sender, EventArgs e)
        {
            try
            {
                // UseShellExecute must be true so a document path, not an executable, is opened by
                // its associated program.
                Process.Start(new ProcessStartInfo(PdfFilePath) { UseShellExecute = true });
            }
            catch (Exception exp)
            {
                AppMessageBox.Instance.Show(this, "The PDF viewer could not be started:\r\n" + exp.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            using (var dlg = new SaveFileDialog())
            {
                dlg.Filter = "PDF files (*.pdf)|*.pdf";
                dlg.FileName = Path.GetFileName(PdfFilePath);
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                try
                {
                    // Overwrite is true because the save dialog has already asked before replacing
                    // a file; any copy error is shown in the message box below.
                    File.Copy(PdfFilePath, dlg.FileName, true);
                }
                catch (Exception exp)
                {
                    AppMessageBox.Instance.Show(this, exp.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                }
            }
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
