using System;
using System.Linq;
using System.Windows.Forms;
using System.Security.Principal;
using System.ComponentModel;
using System.Reflection;
using System.IO;

namespace ZenroFen
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Init runs first, so the shared object is filled and its events are hooked before the
            // library's entry point takes over.
            Init();
            // Control passes to the library's entry point with a fixed identifier string and the
            // unchanged arguments, and nothing runs after it here.
            CommonControls.ProgramData.Main("{233F7454-E708-4394-B81F-D09413D11FB5}", args);
        }
        static void Init()
        {
            // The copy runs before the assignments below, so any same-named property copied from
            // the application settings is overwritten by the explicit branding values.
            WriteSettings();
            CommonControls.Settings settings = CommonControls.Settings.Default;
            settings.PropertyChanged += Settings_PropertyChanged; //Call back when new settings arrive
            settings.ResetRequested += Settings_ResetRequested;
            settings.SaveRequested += Settings_SaveRequested;
            settings.UpgradeRequested += Settings_UpgradeRequested;

            settings.AppIcon = ZenroFen.Properties.Resources.JALMERIXIcon;
            settings.StartMenuImage = ZenroFen.Properties.Resources.JALMERIXStart;
            // The version shown is the running application's product version, not a stored
            // setting.
            settings.Version = System.Windows.Forms.Application.ProductVersion;
            settings.Copyright = AssemblyCopyright;
            settings.ProductName = AssemblyProduct;
            settings.AboutUrl = "www.branolor.com";
            settings.ProductMainTitle = "Branolor Power Analyzer";
            settings.IsOem = false;
        }

        /// <summary>
        /// Upgrade pulls the previous version's stored values into the current settings. The
        /// thirteen Viper, Anaconda and installer path and version values are captured before it
        /// and written back after it, so those keep their current values instead of the migrated
        /// ones.
        /// </summary>
        static void Settings_UpgradeRequested(object sender, EventArgs e)
        {
            
            // These reads must happen before Upgrade is called, because Upgrade replaces them.
            string _ViperMainAppVers = Properties.Settings.Default.ViperMainAppVers;
            string _ViperMainAppPath = Properties.Settings.Default.ViperMainAppPath;
            string _ViperBackupAppVers = Properties.Settings.Default.ViperBackupAppVers;
            string _ViperBackupAppPath = Properties.Settings.Default.ViperBackupAppPath;
            string _ViperFpgaVers = Properties.Settings.Default.ViperFpgaVers;
            string _ViperFpgaPath = Properties.Settings.Default.ViperFpgaPath;

            string _AnacondaMainAppVers = Properties.Settings.Default.AnacondaMainAppVers;
            string _AnacondaMainAppPath = Properties.Settings.Default.AnacondaMainAppPath;
            string _AnacondaBackupAppVers = Properties.Settings.Default.AnacondaBackupAppVers;
            string _AnacondaBackupAppPath = Properties.Settings.Default.AnacondaBackupAppPath;
            string _AnacondaFpgaVers = Properties.Settings.Default.AnacondaFpgaVers;
            string _AnacondaFpgaPath = Properties.Settings.Default.AnacondaFpgaPath;

            string _InstallerExe = Properties.Settings.Default.InstallerExe;

            Properties.Settings.Default.Upgrade();
            // Both flags are cleared after Upgrade, so the migrated values cannot overwrite them
            // before the Save.
            Properties.Settings.Default.CallUpgrade = false;
            // The match ignores case and accepts any name containing the text. For example,
            // "VisualStudio2012Dark" becomes "FluentDark", and every other theme keeps its
            // migrated value.
            if (Properties.Settings.Default.Theme.ToLower().Contains("visualstudio2012dark"))
                Properties.Settings.Default.Theme = "FluentDark";
            Properties.Settings.Default.FirstUpgrade = false;

            Properties.Settings.Default.ViperMainAppVers = _ViperMainAppVers;
            Properties.Settings.Default.ViperMainAppPath = _ViperMainAppPath;
            Properties.Settings.Default.ViperBackupAppVers = _ViperBackupAppVers;
            Properties.Settings.Default.ViperBackupAppPath = _ViperBackupAppPath;
            Properties.Settings.Default.ViperFpgaVers = _ViperFpgaVers;
            Properties.Settings.Default.ViperFpgaPath = _ViperFpgaPath;

            Properties.Settings.Default.AnacondaMainAppVers = _AnacondaMainAppVers;
            Properties.Settings.Default.AnacondaMainAppPath = _AnacondaMainAppPath;
            Properties.Settings.Default.AnacondaBackupAppVers = _AnacondaBackupAppVers;
            Properties.Settings.Default.AnacondaBackupAppPath = _AnacondaBackupAppPath;
            Properties.Settings.Default.AnacondaFpgaVers = _AnacondaFpgaVers;
            Properties.Settings.Default.AnacondaFpgaPath = _AnacondaFpgaPath;

            Properties.Settings.Default.InstallerExe = _InstallerExe;
            // Mono saves a value that was read but never assigned since the last load as empty (colours,
            // the dock layout...), so each value is assigned to itself before the Save.
            foreach (System.Configuration.SettingsProperty property in Properties.Settings.Default.Properties)
            {
                Properties.Settings.Default[property.Name] = Properties.Settings.Default[property.Name];
            }
            // One Save at the end persists the upgraded values, the cleared flags and the restored
            // paths together; the shared settings then take the upgraded values, so the library's
            // next Save does not copy the old ones back.
            Properties.Settings.Default.Save();
            WriteSettings();


        }

        /// <summary>
        /// Like the other attribute properties here, this returns the first matching attribute on
        /// the executing assembly, or an empty string when the attribute is absent.
        /// </summary>
        public static string AssemblyCopyright
        {
            
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        public static string AssemblyDescription
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        public static string AssemblyProduct
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }
        /// <summary>
        /// Unlike its neighbours, this property never returns an empty string from the attribute.
        /// It falls back to the assembly file name instead.
        /// </summary>
        public static string AssemblyTitle
        {
            get
            {
                // Get all Title attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                // If there is at least one Title attribute
                if (attributes.Length > 0)
                {
                    // Select the first one
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    // If it is not an empty string, return it
                    if (titleAttribute.Title != "")
                        return titleAttribute.Title;
                }
                // If there was no Title attribute, or if the Title attribute was the empty string, return the .exe name
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        public static string AssemblyCompany
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
        /// <summary>
        /// The shared object's values are copied back first, so edits made through the library are
        /// what gets persisted. Any exception from the copy or the Save is discarded and nothing is
        /// reported.
        /// </summary>
        static void Settings_SaveRequested(object sender, EventArgs e)
        {
            try
            {
                ReadSettings();
                Properties.Settings.Default.Save();
            }
            catch (Exception ex) { }
        }
        /// <summary>
        /// After Reset restores the defaults, they are pushed to the shared object so both objects
        /// agree. As with saving, a failure is swallowed.
        /// </summary>
        static void Settings_ResetRequested(object sender, EventArgs e)
        {
            try
            {
                Properties.Settings.Default.Reset();
                WriteSettings();
            }
            catch (Exception ex) { }
        }
        static void Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
        /// <summary>
        /// For each public property of the source's runtime type, this finds a same-named property
        /// on the destination's type. It copies the value only when that property exists, takes no
        /// index and is writable. A source property with no counterpart is skipped because
        /// GetProperty returns null.
        /// </summary>
        static void SetValues(object src, object dest)
        {
            try
            {
                object o = src;
                object tObj = dest;
                Type tType = tObj.GetType();
                Type sType = o.GetType();
                string an = "";
                PropertyInfo[] aProps = sType.GetProperties();
                foreach (PropertyInfo pi in aProps)
                {
                    // The try around each property means a single failure skips only that
                    // property. A failure can be a getter or setter that throws, a type mismatch,
                    // or an ambiguous name match from GetProperty.
                    try
                    {

                        an = pi.Name;

                        PropertyInfo tnObjProp = tType.GetProperty(an);
                        // Settings classes expose an indexer named Item. GetProperty finds it by
                        // name, but its index parameters make it skip here, and the source getter
                        // is never called for it.
                        if (tnObjProp != null && tnObjProp.GetIndexParameters().Length == 0)
                        {
                            if (tnObjProp.CanWrite)
                            {
                                tnObjProp.SetValue(tObj, pi.GetValue(o, null), null);
                            }
                        }
                    }
                    catch (Exception ex) { }
                }
            }
            catch (Exception ex) { }
        }
        /// <summary>
        /// This copies from the shared object to the application settings, the direction used just
        /// before saving.
        /// </summary>
        static void ReadSettings()
        {
            SetValues(CommonControls.Settings.Default, Properties.Settings.Default);
        }
        /// <summary>
        /// This copies from the application settings to the shared object. It is used at start-up,
        /// after a reset and after an upgrade.
        /// </summary>
        static void WriteSettings()
        {
            SetValues(Properties.Settings.Default, CommonControls.Settings.Default);
        }

    }
}
