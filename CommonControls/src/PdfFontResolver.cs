using System.IO;
using PdfSharp.Fonts;

namespace CommonControls
{
    /// <summary>
    /// Gives PDF exports their fonts where PDFsharp finds none of its own (Linux): every family
    /// is drawn with DejaVu Sans, regular or bold, from the system's font folder.
    /// </summary>
    internal class PdfFontResolver : IFontResolver
    {
        private const string FontFolder = "/usr/share/fonts/truetype/dejavu/";

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            return new FontResolverInfo(bold ? "DejaVuSans-Bold" : "DejaVuSans");
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(FontFolder + faceName + ".ttf");
        }

        /// <summary>
        /// Installs the resolver once, unless PDFsharp already has one.
        /// </summary>
        public static void Register()
        {
            if (GlobalFontSettings.FontResolver == null)
            {
                GlobalFontSettings.FontResolver = new PdfFontResolver();
            }
        }
    }
}
