/*
 * Declares an internal contract for adding pages to a PdfSharp document passed by reference.
 */
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

using Telerik.WinControls.UI;

namespace CommonControls
{
    interface IPdfPageAdder
    {
        void AddPdfPages(ref PdfDocument doc);
    }
}
