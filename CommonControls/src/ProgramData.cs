using System;
using System.Windows.Forms;

namespace CommonControls
{
    /// <summary>
    /// Entry point of the shared program: the host's Main hands over here after pushing its
    /// settings and branding into Settings.Default.
    /// </summary>
    public static class ProgramData
    {
        /// <summary>
        /// Measurement-settings file (.bms) given on the command line, opened by MainForm_Shown
        /// after the saved layout is restored. Null when none was given.
        /// </summary>
        internal static string InputFile { get; private set; }

        /// <summary>
        /// The running main window.
        /// </summary>
        internal static MainForm MainForm { get; private set; }

        /// <summary>
        /// guid identifies the calling program; nothing here needs it yet. args[0], when present,
        /// is the .bms file to open (the file association passes it as "%1").
        /// </summary>
        public static void Main(string guid, string[] args)
        {
            if (args != null && args.Length > 0)
            {
                InputFile = args[0];
            }

            Application.EnableVisualStyles();
            PdfFontResolver.Register();
            MainForm = new MainForm();
            MainForm.Icon = Settings.Default.AppIcon;
            Application.Run(MainForm);
        }
    }
}
