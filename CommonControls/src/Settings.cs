/*
 * Holds one shared set of application settings, reachable through Settings.Default: display
 * colors, trace options, window and dock layout, simulation parameters and firmware file paths.
 * Nothing is persisted, reset or upgraded here. Save, Reset and Upgrade only raise events, so code
 * subscribed to SaveRequested, ResetRequested and UpgradeRequested does that work. Properties
 * backed by private fields raise PropertyChanged when set, while auto-properties change silently.
 * The string indexer reads and writes any public property by name through reflection, which lets
 * callers treat the object like a key-value store.
 */
namespace CommonControls
{
    using System;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;
    using CommonControls.Properties;
    using PowerMeterManagement;
    using System.Windows.Forms;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Implements INotifyPropertyChanged through a custom event accessor that refuses duplicate
    /// handlers. The protected constructor means instances come only from the static field or from
    /// subclasses.
    /// </summary>
    public class Settings : INotifyPropertyChanged
    {
        #region Public Properties
        /// <summary>
        /// AppIcon, StartMenuImage and Logo have no initializer, so they stay null until some
        /// caller assigns them.
        /// </summary>
        public System.Drawing.Icon AppIcon { get; set; }

        public System.Drawing.Image StartMenuImage { get; set; }

        public System.Drawing.Image Logo { get; set; }

        /// <summary>
        /// Returns the instance built during type initialization. It is not null unless a subclass
        /// overwrites the protected static field with null.
        /// </summary>
        public static Settings Default
        {
            get
            {
                return m_Instance;
            }
        }

        #endregion

        #region String Settings

        /// <summary>
        /// Auto-properties in this region carry defaults only. Setting them raises no
        /// PropertyChanged, so listeners that need to know of a change must be told some other way.
        /// </summary>
        public float SimDuty { get; set; } = 10;
        public float SimPRF { get; set; } = 10000;
        /// <summary>
        /// SimCompression and SimModulation default to four comma-separated entries, and
        /// SimSignalLevels to four decimal values. Any code splitting these strings on commas gets
        /// four parts from the defaults.
        /// </summary>
        public string SimCompression { get; set; } = "0,0,0,0";
        public string SimModulation { get; set; } = "0,0,0,0";
        public string SimSignalLevels { get; set; } = "0.0,0.0,0.0,0.0";
        public string SimSignalType { get; set; } = "0";
        public string Version { get; set; } = "1.0.0.0";
        public string Company { get; set; } = "";
        public string ProductName { get; set; } = "";
        public string ProductMainTitle { get; set; } = "";
        public string Copyright { get; set; } = "";
        public string AboutUrl { get; set; } = "";
        public bool IsOem { get; set; } = true;
        public string Theme { get; set; } = "FluentDark";
        public int MainFormWidth { get; set; } = 800;
        public string WindowsInfo { get; set; } = "";

        /// <summary>
        /// Default docking layout, held as a serialized XML document with CRLF line breaks and a
        /// utf-16 declaration. It describes one main document container and one tool tab strip
        /// hosting a single window. Any edit to this string must keep it well-formed XML.
        /// </summary>
        public string DockLayout { get; set; } = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<RadDock SingleScreen=\"False\" SplitterWidth=\"2\" AutoHideAnimation=\"Both\" ShowDocumentCloseButton=\"True\" IsCleanUpTarget=\"True\" Orientation=\"Horizontal\" Text=\"radDock1\" TabIndex=\"0\" TabStop=\"False\">\r\n  <Controls>\r\n    <Telerik.WinControls.UI.Docking.DocumentContainer IsMainDocumentContainer=\"True\" SplitterWidth=\"2\" TabIndex=\"3\" Orientation=\"Vertical\" Name=\"documentContainer1\" RightToLeft=\"No\">\r\n      <SizeInfo SplitterCorrection=\"0, -215\" AutoSizeScale=\"0, 0\" SizeMode=\"Fill\" AbsoluteSize=\"100, 199\" />\r\n    </Telerik.WinControls.UI.Docking.DocumentContainer>\r\n    <Telerik.WinControls.UI.Docking.ToolTabStrip SelectedIndex=\"0\" CanUpdateChildIndex=\"True\" Size=\"1147, 200\" Location=\"5, 291\" Name=\"DockTabStrip10\" TabIndex=\"4\" TabStop=\"False\">\r\n      <SizeInfo SplitterCorrection=\"0, 0\" AutoSizeScale=\"0, 0\" />\r\n      <Controls>\r\n        <Telerik.WinControls.UI.Docking.HostWindow DefaultFloatingSize=\"1163, 125\" AllowedDockState=\"TabbedDocument, Hidden, AutoHide, Floating\" CloseAction=\"Close\" PreviousDockState=\"Docked\" Name=\"ResourcesForm1\" Size=\"1139, 172\" Location=\"4, 24\" Text=\"Available Resources\" />\r\n      </Controls>\r\n    </Telerik.WinControls.UI.Docking.ToolTabStrip>\r\n  </Controls>\r\n</RadDock>";
        /// <summary>
        /// Starts empty rather than null, so callers can add to it without a null check.
        /// </summary>
        public StringCollection MeterSettings { get; set; } = new StringCollection();
        #endregion



        #region Private/Protected Variables
        /// <summary>
        /// Backing fields for the notifying properties below. Their initializers are the values
        /// seen until something assigns new ones.
        /// </summary>
        private Color m_Channel1Color = Color.Yellow;
        private Color m_Channel2Color = Color.Cyan;
        private Color m_Channel3Color = Color.Magenta;
        private Color m_Channel4Color = Color.LightGreen;
        private Color m_Channel5Color = Color.Red;
        private Color m_Channel6Color = Color.DarkBlue;
        private Color m_Channel7Color = Color.BlueViolet;
        private Color m_Channel8Color = Color.Chocolate;
        /// <summary>
        /// Color.FromArgb with three arguments gives a fully opaque color, so each of these
        /// defaults has alpha 255.
        /// </summary>
        private Color m_GridColor = Color.FromArgb(0x4b, 0x87, 0x05);
        private Color m_CrosshairColor = Color.FromArgb(0x00, 0x87, 0x05);
        private Color m_MarkerColor = Color.FromArgb(0x00, 0x80, 0xC0);
        private Color m_BorderColor = Color.FromArgb(0x00, 0x87, 0x05);
        private Color m_ActiveMarkerColor = Color.FromArgb(0x78, 0xD0, 0xFF);
        private Color m_BackColor = Color.Black;
        private Color m_XLabelColor = Color.FromArgb(0x00, 0x87, 0x05);
        /// <summary>
        /// Created during type initialization, and the instance initializers for all fields and
        /// properties run as part of that construction. Because the field is protected, a subclass
        /// can assign its own instance, and Default will then return that one.
        /// </summary>
        protected static Settings m_Instance = new Settings();
        /// <summary>
        /// StringDictionary keys are case-insensitive and stored in lower case, so enumerating any
        /// of these dictionaries yields lower-cased keys.
        /// </summary>
        public StringDictionary ScenarioLayouts { get; set; } = new StringDictionary();
        public StringDictionary ScenarioResources { get; set; } = new StringDictionary();
        public int MainFormHeight { get; set; } = 800;
        private bool m_Envelope = true;
        private bool m_ShowMax;
        private bool m_ShowMin;
        private bool m_ShowAvg = true;
        public bool CallUpgrade { get; set; } = true;
        public StringDictionary AutoMeasParams { get; set; } = new StringDictionary();
        /// <summary>
        /// Default refresh interval of 10. Neither this field nor the RefreshInterval setter checks
        /// the range, so zero or negative values are stored as given.
        /// </summary>
        private int m_RefreshInterval = 10;
        private bool m_ForceSoftwareRendering = true;
        /// <summary>
        /// Point is a struct, so changing X on a value read from this property leaves the stored
        /// location untouched; assign a new Point instead.
        /// </summary>
        public Point WindowLocation { get; set; } = new Point(0,0);
        private Color m_ReflineColor = Color.Orange;
        private Color m_ActiveReflineColor = Color.Gold;
        public string CommandBarLayout { get; set; } = "";
        private bool m_PersistenceOn;
        /// <summary>
        /// The MEM1 to MEM8 defaults form a gray ramp that darkens with the index, from 225 down to
        /// 120 on each color channel.
        /// </summary>
        private Color m_MEM1Color = Color.FromArgb(225,225,225);
        private Color m_MEM2Color = Color.FromArgb(205,205,205);
        private Color m_MEM3Color = Color.FromArgb(185,185,185);
        private Color m_MEM4Color = Color.FromArgb(165,165,165);
        private Color m_MEM5Color = Color.FromArgb(155, 155, 155);
        private Color m_MEM6Color = Color.FromArgb(140,140,140);
        private Color m_MEM7Color = Color.FromArgb(130, 130, 130);
        private Color m_MEM8Color = Color.FromArgb(120, 120, 120);
        public StringDictionary ScenarioMemChannels { get; set; } = new StringDictionary();

        public string LogFilePath { get; set; } = "";
        /// <summary>
        /// Firmware paths are relative and use backslash separators, so they resolve against
        /// whatever base directory the consumer applies. Each path has a matching version string
        /// stored beside it.
        /// </summary>
        public string ViperMainAppPath { get; set; } = "Firmware\\Viper\\FW00.bin";
        public string ViperBackupAppPath { get; set; } = "Firmware\\Viper\\FW80.bin";
        public string ViperFpgaPath { get; set; } = "Firmware\\Viper\\FPGA.bin";
        public string ViperMainAppVers { get; set; } = "20161102";
        public string ViperBackupAppVers { get; set; } = "20161102";
        public string ViperFpgaVers { get; set; } = "20151116";

        public string FirmwareChkURL { get; set; } = "http://engineering.branolor.example/wtgftp/versions.xml";
        public string InstallerExe { get; set; } = "BranolorLauncher.exe";
        public bool CheckUpdOnStartup { get; set; } = true;

        public string PPASUpdPath { get; set; } = "";
        public string PPASUpdVers { get; set; } = "";

        public string DefaultVPA { get; set; } = "";

        /// <summary>
        /// Flags choosing which pulse measurements are shown. The defaults show average, rise,
        /// fall, position and width, and hide peak and min.
        /// </summary>
        public bool ShowMPAvg { get; set; } = true;
        public bool ShowMPRise { get; set; } = true;
        public bool ShowMPFall { get; set; } = true;
        public bool ShowMPPeak { get; set; } = false;
        public bool ShowMPMin { get; set; } = false;
        public bool ShowMPPosition { get; set; } = true;
        public bool ShowMPWidth { get; set; } = true;
        /// <summary>
        /// Defaults to 5 and is not validated here.
        /// </summary>
        public int NumMPPulses { get; set; } = 5;
        public string AMeasLayout { get; set; } = "";


        public string AnacondaMainAppPath { get; set; } = "Firmware\\Anaconda\\FW00.bin";
        public string AnacondaBackupAppPath { get; set; } = "Firmware\\Anaconda\\FW80.bin";
        public string AnacondaFpgaPath { get; set; } = "Firmware\\Anaconda\\FPGA.bin";
        public string AnacondaMainAppVers { get; set; } = "20161102";
        public string AnacondaBackupAppVers { get; set; } = "20161102";
        public string AnacondaFpgaVers { get; set; } = "20160922";

        /// <summary>
        /// Read from the project resources when the single instance is built, so the first access
        /// to Settings also loads this image.
        /// </summary>
        public Image AboutImage { get; set; } = Resources.branolor_logo;
        public Color AboutImageBackGround { get; set; } = Color.White;

        #endregion

        #region PSA700 Default Properties
        public bool ShowDefaultTheme { get; set; } = true;
        public bool ShowThemesDropDown { get; set; } = true;
        #endregion
        /// <summary>
        /// Empty body, because all defaults come from field and property initializers, which run
        /// before it.
        /// </summary>
        protected Settings()
        {

        }

        #region Save Management
        /// <summary>
        /// Raised by Save with EventArgs.Empty. With no subscriber, Save has no effect.
        /// </summary>
        public event EventHandler SaveRequested;
        public void Save()
        {
            SaveRequested?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Property management

        /// <summary>
        /// Backing delegate for PropertyChanged. It is protected, so subclasses can raise or
        /// inspect it directly.
        /// </summary>
        protected event PropertyChangedEventHandler propertyChangedImpl;
        /// <summary>
        /// Custom accessors let the add side reject a handler that is already in the invocation
        /// list. A subscriber that adds the same delegate twice therefore gets one call per change.
        /// </summary>
        public virtual event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // GetInvocationList cannot be called on a null delegate, so the first subscriber
                // is added without the duplicate check.
                if (propertyChangedImpl == null)
                {
                    propertyChangedImpl += value;
                }
                else
                {
                    // Contains uses delegate equality, so a handler matches when it has the same
                    // target object and method. A lambda created anew on each subscription may
                    // compare unequal and be added again.
                    if (!propertyChangedImpl.GetInvocationList().Contains(value))
                    {
                        propertyChangedImpl += value;
                    }
                }
            }
            remove
            {
                // Removing a handler that was never added leaves the list unchanged.
                propertyChangedImpl -= value;
            }
        }

        /// <summary>
        /// Raises PropertyChanged with the given name. Callers below pass
        /// MethodBase.GetCurrentMethod().Name, which inside a property setter is the accessor's
        /// method name, such as set_GridColor, not the bare property name.
        /// </summary>
        protected void NotifyPropertyChanged(String name)
        {
            propertyChangedImpl?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Factory for a splash form. It is null until assigned, so callers must check it before
        /// invoking it.
        /// </summary>
        public Func<Form> GetSplash { get; set; }

        #endregion
        #region Reset Management
        /// <summary>
        /// Raised by Reset before the property-changed notification is sent.
        /// </summary>
        public event EventHandler ResetRequested;
        public void Reset()
        {
            ResetRequested?.Invoke(this, EventArgs.Empty);
            // GetCurrentMethod().Name is "Reset" here, so listeners receive that name only after
            // ResetRequested subscribers have run. This order matters to any listener that reads
            // values when notified.
            NotifyPropertyChanged(MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Only raises the event. CallUpgrade is not read anywhere here, so deciding when to call
        /// Upgrade is left to the caller.
        /// </summary>
        public event EventHandler UpgradeRequested;
        public void Upgrade()
        {
            UpgradeRequested?.Invoke(this, EventArgs.Empty);
        }
        #endregion

        #region Setting SimProperties

        /// <summary>
        /// Reads or writes any public instance property by its exact, case-sensitive name. For
        /// example, this["RefreshInterval"] = 20 sets RefreshInterval through its own setter.
        /// </summary>
        public object this[string property]
        {
            get
            {
                // GetProperty returns null for an unknown name, so an unmatched name throws
                // NullReferenceException when GetValue is called.
                return GetType().GetProperty(property).GetValue(this, null);
            }
            set
            {
                // SetValue needs a value of the property's type: a boxed int passed for a Color
                // property throws ArgumentException. Because the call goes through the property's
                // own setter, a notifying property raises its own event first.
                GetType().GetProperty(property).SetValue(this, value, null);
                // A second notification follows, named "set_Item" because it comes from the
                // indexer's setter. A notifying property set this way therefore raises two events,
                // and an auto-property raises only this one.
                NotifyPropertyChanged(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Each notifying property below follows this pattern: store the value, then raise
        /// PropertyChanged. No comparison with the old value is made, so assigning an equal value
        /// still notifies.
        /// </summary>
        public Color Channel1Color
        {
            get
            {
                return m_Channel1Color;
            }
            set
            {
                m_Channel1Color = value;
                // Passes the accessor name, here set_Channel1Color.
                NotifyPropertyChanged(MethodBase.GetCurrentMethod().Name);
            }
        }

        public Color Channel2Color
        {
            get
            {
                return m_Channel2Color;
            }
            set
            {
                m_Channel2Color = value;
                NotifyPropertyChanged(MethodBase.GetCurrentMethod().Name);
            }
        }

        public Color Channel3Color
        {
            get
            {
                return m_Channel3Color;
            }
            set
            {
                m_Channel3Color = value;
                NotifyPropertyChanged(MethodBase.GetCurrentMethod().Name);
            }
        }

        public Color Channel4Color
        {
            get
            {
                return m_Channel4Color;
            }
            set
            {
                m_Channel4Color = value;
                NotifyPropertyChanged(MethodBase.GetCurrentMethod().Name);
            }
        }

        public Color Channel5Color
        {
            get
            {
                return m_Channel5Color;
            }
            set
            {
                m_Channel5Color = value;
                NotifyPropertyChanged(MethodBase.GetCurrentMethod().Name);
            }
        }

        public Color Channel6Color
        {
            get
            {
                return m_Channel6Color;
            }
            set
            {
                m_Channel6Color = value;
                NotifyPropertyChanged(MethodBase.GetCurrentMethod().Name);
            }
        }

        public Color Channel7Color
        {
            get
            {
                return m_Channel7Color;
            }
            set
            {
                m_Channel7Color = value;
                NotifyPropertyChanged(MethodBase.GetCurrentMethod().Name);
            }
        }

        public Color Channel8Color
        {
            get
            {
                return m_Channel8Color;
            }
            set
            {
                m_Channel8Color = value;
                NotifyPropertyChanged(MethodBase.GetCurrentMethod().Name);
            }
        }

        public Color GridColor
        {
            get
            {
                return m_GridColor;
            }
            set
            {
                m_GridColor = value;
                NotifyPropertyChanged(MethodBase.GetCurrentMethod().Name);
            }
        }

        public Color CrosshairColor
        {
            get
            {
                return m_CrosshairColor;
            }
            set
            {
                m_CrosshairColor = value;
                NotifyPropertyChanged(MethodBase.GetCurrentMethod().Name);
            }
        }
      
        public Color MarkerColor
        {
            get
            {
                return m_MarkerColor;
            }
            set
            {
                m_MarkerColor = value;
                NotifyPropertyChanged(MethodBase.GetCurrentMethod().Name);
            }
        }

        public Color BorderColor
        {
            get
            {
                return m_BorderColor;
            }
            set
            {
                m_BorderColor = value;
                NotifyPropertyChanged(MethodBase.GetCurrentMethod().Name);
            }
        }

        public Color ActiveMarkerColor
        {
            get
            {
                return m_ActiveMarkerColor;
            }
            set
            {
                m_ActiveMarkerColor = value;
                NotifyPropertyChanged(MethodBase.GetCurrentMethod().Name);
            }
        }

        public Color BackColor
        {
            get
            {
                return m_BackColor;
            }
            set
            {
                m_BackColor = value;
                NotifyPropertyChanged(MethodBase.GetCurrentMethod().Name);
            }
        }

        public Color XLabelColor
        {
            get
            {
                return m_XLabelColor;
            }
            set
            {
                m_XLabelColor = value;
                NotifyPropertyChanged(MethodBase.GetCurrentMethod().Name);
            }
        }

        public bool Envelope
        {
            get
            {
                return m_Envelope;
            }
            set
            {
                m_Envelope = value;
                NotifyPropertyChanged(MethodBase.GetCurrentMethod().Name);
            }
        }

        public bool ShowMax
        {
            get
            {
                return m_ShowMax;
            }
            set
            {
                m_ShowMax = value;
                NotifyPropertyChanged(MethodBase.GetCurrentMethod().Name);
            }
        }

        public bool ShowMin
        {
            get
            {
                return m_ShowMin;
            }
            set
            {
                m_ShowMin = value;
                NotifyPropertyChanged(MethodBase.GetCurrentMethod().Name);
            }
        }
        public bool ShowAvg
        {
            get
            {
                return m_ShowAvg;
            }
            set
            {
                m_ShowAvg= value;
                NotifyPropertyChanged(MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Unlike its neighbours, RibbonCollapsed is an auto-property and raises no notification.
        /// </summary>
        public bool RibbonCollapsed { get; set; }

        /// <summary>
        /// Stored as given and announced as set_RefreshInterval; no minimum is enforced.
        /// </summary>
        public int RefreshInterval
        {
            get
            {
                return m_RefreshInterval;
            }
            set
            {
                m_RefreshInterval = value;
                NotifyPropertyChanged(MethodBase.GetCurrentMethod().Name);
            }
        }

        public bool ForceSoftwareRendering
        {
            get
            {
                return m_ForceSoftwareRendering;
            }
            set
            {
                m_ForceSoftwareRendering = value;
                NotifyPropertyChanged(MethodBase.GetCurrentMethod().Name);
            }
        }


        public Color ReflineColor
        {
            get
            {
                return m_ReflineColor;
            }
            set
            {
                m_ReflineColor = value;
                NotifyPropertyChanged(MethodBase.GetCurrentMethod().Name);
            }
        }

        public Color ActiveReflineColor
        {
            get
            {
                return m_ActiveReflineColor;
            }
            set
            {
                m_ActiveReflineColor = value;
                NotifyPropertyChanged(MethodBase.GetCurrentMethod().Name);
            }
        }
        public bool PersistenceOn
        {
            get
            {
                return m_PersistenceOn;
            }
            set
            {
                m_PersistenceOn=value;
                NotifyPropertyChanged(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Auto-property, so toggling it raises no notification.
        /// </summary>
        public bool DontShowCalFactorWarning { get; set; } = false;
        /// <summary>
        /// The MEM color setters work like the channel color setters, announcing set_MEM1Color
        /// through set_MEM8Color.
        /// </summary>
        public Color MEM1Color
        {
            get
            {
                return m_MEM1Color;
            }
            set
            {
                m_MEM1Color = value;
                NotifyPropertyChanged(MethodBase.GetCurrentMethod().Name);
            }
        }
        public Color MEM2Color
        {
            get
            {
                return m_MEM2Color;
            }
            set
            {
                m_MEM2Color = value;
                NotifyPropertyChanged(MethodBase.GetCurrentMethod().Name);
            }
        }
        public Color MEM3Color
        {
            get
            {
                return m_MEM3Color;
            }
            set
            {
                m_MEM3Color = value;
                NotifyPropertyChanged(MethodBase.GetCurrentMethod().Name);
            }
        }
        public Color MEM4Color
        {
            get
            {
                return m_MEM4Color;
            }
            set
            {
                m_MEM4Color = value;
                NotifyPropertyChanged(MethodBase.GetCurrentMethod().Name);
            }
        }
        public Color MEM5Color
        {
            get
            {
                return m_MEM5Color;
            }
            set
            {
                m_MEM5Color = value;
                NotifyPropertyChanged(MethodBase.GetCurrentMethod().Name);
            }
        }
        public Color MEM6Color
        {
            get
            {
                return m_MEM6Color;
            }
            set
            {
                m_MEM6Color = value;
                NotifyPropertyChanged(MethodBase.GetCurrentMethod().Name);
            }
        }
        public Color MEM7Color
        {
            get
            {
                return m_MEM7Color;
            }
            set
            {
                m_MEM7Color = value;
                NotifyPropertyChanged(MethodBase.GetCurrentMethod().Name);
            }
        }
        public Color MEM8Color
        {
            get
            {
                return m_MEM8Color;
            }
            set
            {
                m_MEM8Color = value;
                NotifyPropertyChanged(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Defaults to false and, as an auto-property, changes without notification.
        /// </summary>
        public bool LogDiags { get; set; } = false;

        #endregion
    }
}
