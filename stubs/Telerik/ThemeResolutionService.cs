// Stand-in for Telerik UI for WinForms (not to be had here): themes by name only.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace Telerik.WinControls
{
    /// <summary>Keeps the application theme's name and the theme packages loaded; themes change no drawing.</summary>
    public static class ThemeResolutionService
    {
        private static readonly List<string> s_loadedThemes = new List<string>();
        private static string s_applicationThemeName;

        public static event ThemeChangedHandler ApplicationThemeChanged;

        public static string ApplicationThemeName
        {
            get { return s_applicationThemeName; }
            set
            {
                if (s_applicationThemeName != value)
                {
                    s_applicationThemeName = value;
                    ApplicationThemeChanged?.Invoke(null, new ThemeChangedEventArgs(value));
                }
            }
        }

        public static bool AllowAnimations { get; set; } = true;

        /// <summary>Names of the theme packages loaded so far.</summary>
        public static IList<string> LoadedThemeNames => s_loadedThemes.AsReadOnly();

        /// <summary>Registers a theme package (.tssp) by its file name; a missing file fails.</summary>
        public static bool LoadPackageFile(string filePath, bool throwOnError)
        {
            if (!File.Exists(filePath))
            {
                if (throwOnError)
                {
                    throw new FileNotFoundException("Theme package not found.", filePath);
                }
                return false;
            }
            string name = Path.GetFileNameWithoutExtension(filePath);
            if (!s_loadedThemes.Contains(name))
            {
                s_loadedThemes.Add(name);
            }
            return true;
        }
    }

    /// <summary>Design-time holder of theme packages; nothing to do at run time.</summary>
    public class RadThemeManager : Component
    {
        public RadThemeManager()
        {
        }

        public RadThemeManager(IContainer container)
        {
            container.Add(this);
        }
    }
}
