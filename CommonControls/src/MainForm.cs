/*
 * Runs the application's main ribbon window. It shows a splash form, builds the ribbon and dock
 * layout, and on Shown restores the saved layout, theme and logging settings. It then reopens
 * scenario windows for saved resources or for a file given on the command line, and starts a
 * background update check. Each ScenarioWindow is kept in m_ScenarioWindows and mapped to its dock
 * host in m_scenarioWindowLookup, and m_ActiveResource follows the scenario that last gained
 * focus, which decides what the save buttons write. WndProc only raises a flag on device changes,
 * and a one-second timer turns that flag into a resource grid refresh. Closing the form writes
 * sizes, theme, dock XML, meter settings and memory-channel archives back to Settings.Default.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using CommonControls.Graphics;
using CommonControls;
using PowerMeterManagement;
using System.Xml.Serialization;
using CommonControls.PlotTools;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Localization;
using Telerik.WinControls.UI.RichTextEditor;
using Telerik.WinControls.UI.RichTextEditor.UI;
using Telerik.WinControls.UI.RichTextEditor.Commands;
using Telerik.WinControls.UI.Commands;
using Telerik.WinControls.UI.Commands.Preview;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.UI.Export;
using Telerik.WinControls.Data;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Keyboard;
using Telerik.WinControls.Decorators;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.Styles;
namespace CommonControls {
    /// <summary>
    /// Ribbon form that owns every dock window. Startup runs in three steps: the constructor builds
    /// the UI, MainForm_Load wires events and registers device notifications, and MainForm_Shown
    /// restores the saved state.
    /// </summary>
    internal class MainForm : RadRibbonForm
    {
        /// <summary>
        /// Managed copy of the device-interface filter block handed to RegisterDeviceNotification.
        /// C# structs default to sequential layout, so field order here is the order the native
        /// side reads. Name is set to zero by RegisterUsbDeviceNotification.
        /// </summary>
        struct DevBroadcastDeviceinterface
        {
            internal Int32 Size;
            internal Int32 DeviceType;
            internal Int32 Reserved;
            internal Guid ClassGuid;
            internal short Name;
        }

        /// <summary>
        /// Handle returned by the power-setting registration in the constructor. It stays
        /// IntPtr.Zero when that call throws.
        /// </summary>
        private IntPtr hMonitorOn;
        /// <summary>
        /// WndProc compares WParam with DBT_DEVICEARRIVAL and DBT_DEVICEREMOVECOMPLETE only; either
        /// value raises m_checkResources.
        /// </summary>
        public const int WM_DEVICECHANGE = 0x219;
        public const int DBT_DEVICEARRIVAL = 0x8000;
        public const int DBT_DEVICEREMOVEPENDING = 0x8003;
        public const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        private const Int32 WM_SYSCOMMAND = 0x0112;
        const Int32 WM_PAINT = 15;
        const Int32 WM_NCPAINT = 0x85;
        /// <summary>
        /// Message number under which WndProc reads power-setting broadcasts for
        /// GUID_MONITOR_POWER_ON.
        /// </summary>
        private const int WM_POWERBROADCAST = 0x0218;
        private const int SC_MONITORPOWER = 0xF170;
        /// <summary>
        /// Of these three values, WndProc compares the broadcast payload only with MONITORSTANBY. A
        /// payload of 1 clears ScreenUtil.IsScreenPowerOff, and every other payload sets it.
        /// </summary>
        const int MONITORON = -1;
        const int MONITOROFF = 2;
        const int MONITORSTANBY = 1;
        /// <summary>
        /// Tells the registration calls that the recipient is a window handle, so the notifications
        /// arrive as window messages in WndProc.
        /// </summary>
        const int DEVICE_NOTIFY_WINDOW_HANDLE = 0x00000000;
        /// <summary>
        /// Raised by WndProc on device arrival or removal and cleared by timer1_Tick_1, which then
        /// refills the resource grid. A burst of device messages inside one second therefore costs
        /// a single refill.
        /// </summary>
        private bool m_checkResources = false;
        const int DbtDevtypDeviceinterface = 0x00000005; // device interface class
        /// <summary>
        /// Header of the WM_POWERBROADCAST lParam block. With Pack = 4 its marshalled size is 20
        /// bytes (16 for the Guid and 4 for DataLength), and WndProc reads the payload Int32 at
        /// that offset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        internal struct POWERBROADCAST_SETTING
        {
            public Guid PowerSetting;
            public Int32 DataLength;
        }

        //Resource form settings dialogue box
        private CommonControls.ResourcesForm m_ResourcesForm;
        /// <summary>
        /// Dock host around m_ResourcesForm. It is assigned together with m_ResourcesForm in
        /// LoadSettings and in ShowResourceForm, and its caption follows the form's Text.
        /// </summary>
        private HostWindow m_resourceWin;
        /// <summary>
        /// Shown and painted in the constructor before the slow InitializeComponent call, so it is
        /// visible during startup; MainForm_Load closes it.
        /// </summary>
        private Form m_Screen; //splash screen
        /// <summary>
        /// Written on the UI thread by the update button and read on the background
        /// SoftwareUpdateCheck thread. volatile makes the write visible there, so the automatic
        /// dialog is skipped after the user has opened it by hand.
        /// </summary>
        private volatile bool m_cancelSoftwareCheck = false;

        private IContainer components;
        private Telerik.WinControls.UI.RadRibbonBar radRibbonBar1;
        private Telerik.WinControls.UI.RadStatusStrip radStatusStrip1;
        private Telerik.WinControls.UI.RibbonTab ribbonTab1;
        private RadDock radDock1;
        private DocumentContainer documentContainer1;
        private DocumentTabStrip documentTabStrip1;
        private DocumentWindow documentWindow1;
        private ToolWindow toolWindow2;
        private ToolTabStrip toolTabStrip3;
        private RadContextMenuManager radContextMenuManager1;
        private RadRibbonBarGroup radRibbonBarGroup3;
        private RadRibbonBarButtonGroup radRibbonBarButtonGroup1;
        private RadButtonElement radButtonElement3;
        private RadLabelElement radLabelElement2;
        private RadRibbonBarButtonGroup radRibbonBarButtonGroup5;
        private RadRibbonBarButtonGroup radRibbonBarButtonGroup2;
        private RadButtonElement radButtonElement4;
        private RadButtonElement radButtonElement5;
        private RadRibbonBarButtonGroup radRibbonBarButtonGroup3;
        private RadRibbonBarButtonGroup radRibbonBarButtonGroup4;
        private RadDropDownListElement ThemeDropDownList;
        private RadMenuItem radMenuItem1;
        private RadRibbonBarGroup radRibbonBarGroup4;
        private RadLabelElement radLabelElement3;
        private RadDropDownListElement radDropDownListElement1;
        private CommandBarRowElement commandBarRowElement2;
        private System.Windows.Forms.ToolTip toolTip1;
        private Telerik.WinControls.RadThemeManager radThemeManager1;
        private RadRibbonBarGroup radRibbonBarGroup1;
        private RadRibbonBarButtonGroup radRibbonBarButtonGroup6;
        private RadButtonElement radButtonElement1;
        private RadRibbonBarButtonGroup radRibbonBarButtonGroup7;
        private Telerik.WinControls.UI.RibbonTab ribbonTab2;
        private Telerik.WinControls.UI.RadRibbonBarGroup radRibbonBarGroup2;
        private Telerik.WinControls.UI.RadButtonElement radButtonElement2;
        private RadButtonElement radButtonElement7;
        private Telerik.WinControls.UI.RadCheckBoxElement radCheckBoxElement1;
        private Telerik.WinControls.UI.RadRibbonBarButtonGroup radRibbonBarButtonGroup8;
        private Telerik.WinControls.UI.RadTextBoxElement radTextBoxElement1;
        private RadRibbonBarGroup radRibbonBarGroup5;
        private Telerik.WinControls.UI.RadButtonElement radButtonElement8;
        private RadRibbonBarGroup radRibbonBarGroup6;
        private Telerik.WinControls.UI.RadRibbonBarButtonGroup radRibbonBarButtonGroup12;
        private Telerik.WinControls.UI.RadTextBoxElement radTextBoxElement2;
        private Telerik.WinControls.UI.RadButtonElement radButtonElement9;
        private Telerik.WinControls.UI.RadCheckBoxElement radCheckBoxElement2;
        private RadRibbonBarButtonGroup radRibbonBarButtonGroup9;
        private RadRibbonBarButtonGroup radRibbonBarButtonGroup10;
        private Telerik.WinControls.UI.RadLabelElement radLabelElement1;
        private RadRibbonBarGroup radRibbonBarGroup7;
        private RadRibbonBarButtonGroup radRibbonBarButtonGroup11;
        private RadButtonElement radButtonElement11;
        private RadButtonElement radButtonElement10;
        private RadRibbonBarButtonGroup radRibbonBarButtonGroup13;
        private RadButtonElement radButtonElement12;
        private Telerik.WinControls.UI.RadButtonElement radButtonElement13;
        private Telerik.WinControls.UI.RadPanel panel1;
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Power-setting identifier. The constructor passes it by ref to
        /// RegisterPowerSettingNotification, and WndProc compares it with each broadcast's
        /// PowerSetting.
        /// </summary>
        Guid GUID_MONITOR_POWER_ON = new Guid(0x02731015, 0x4510, 0x4526, 0x99, 0xe6, 0xe5, 0xa1, 0x7e, 0xbd, 0x1a, 0xea);
        /// <summary>
        /// One handle per RegisterUsbDeviceNotification call; UnregisterUsbDeviceNotification walks
        /// them while the form closes. A settings reset calls MainForm_Load again, which adds two
        /// more.
        /// </summary>
        private List<IntPtr> m_notifHandles = new List<IntPtr>();
        /// <summary>
        /// Open scenarios in the order they were created. Entries are added wherever a
        /// ScenarioWindow is built and removed in form_FormClosed; an empty list brings back the
        /// resources window.
        /// </summary>
        private volatile List<ScenarioWindow> m_ScenarioWindows = new List<ScenarioWindow>();
        /// <summary>
        /// Links each scenario to the HostWindow that docks it. scenario_TextChanged uses it to
        /// retitle the tab, and OpenNewScenarioFromBMS uses it to close the host on failure. Every
        /// insert removes an existing key first, because Dictionary.Add throws on a duplicate key.
        /// </summary>
        private Dictionary<ScenarioWindow, HostWindow> m_scenarioWindowLookup = new Dictionary<ScenarioWindow, HostWindow>();



        /// <summary>
        /// The order of steps matters here. The splash must be up before the long UI build. The
        /// ribbon must exist before its start image is set. Reading Handle creates the native
        /// window that the power registration needs.
        /// </summary>
        public MainForm()
        {
            // Both are static library events, so these handlers stay attached for the life of the
            // process.
            ThemeResolutionService.ApplicationThemeChanged += new ThemeChangedHandler(ThemeResolutionService_ApplicationThemeChanged);
            RadDockEvents.TabStripItemCreating += new TabStripItemCreatingEventHandler(RadDockEvents_TabStripItemCreating);
            // GetSplash is a factory delegate; when it is null, the built-in SplashScreen is used.
            if (Settings.Default.GetSplash != null)
            {
                m_Screen = Settings.Default.GetSplash();
            }
            else
            {
                m_Screen = new SplashScreen();
            }
            m_Screen.Show();
            // The message loop is not running yet, so Update forces the splash to paint before the
            // constructor carries on.
            m_Screen.Update();
            this.AllowAero = false;
            this.InitializeComponent();
            radRibbonBar1.StartButtonImage = Settings.Default.StartMenuImage;

            // Reading Handle creates the native window at this point if it does not exist yet.
            IntPtr hMainForm = this.Handle;
            // A failed registration is swallowed, and hMonitorOn then stays IntPtr.Zero.
            try
            {
                hMonitorOn = RegisterPowerSettingNotification(this.Handle, ref GUID_MONITOR_POWER_ON, DEVICE_NOTIFY_WINDOW_HANDLE);
            }
            catch (Exception) {
            }


            // Fills the theme list once here. LoadSettings fills it again after applying the saved
            // theme, so the selection matches.
            LoadThemes();
            this.radRibbonBar1.HelpButton.Click += new EventHandler(HelpButton_Click);

            this.radRibbonBar1.CollapseRibbonOnTabDoubleClick = true;
            this.radRibbonBar1.DoubleClick += new EventHandler(radRibbonBar1_DoubleClick);

            this.radRibbonBar1.CommandTabSelected += new CommandTabEventHandler(radRibbonBar1_CommandTabSelected);

            radDock1.ActiveWindowChanged += new DockWindowEventHandler(radDock1_ActiveWindowChanged);

            // Padding is a struct, so the copy is edited and then assigned back. The border ends
            // up 4 px on the left, right and bottom, and 2 px on top.
            Padding p = FormElement.BorderThickness;
            p.Left = 4;
            p.Bottom = 4;
            p.Right = 4;
            p.Top = 2;
            FormElement.BorderThickness = p;
            Text = Settings.Default.ProductMainTitle;
            // radRibbonBarGroup7 holds the button that opens SoftwareUpdateForm, so OEM settings
            // remove manual update access from the ribbon.
            if (Settings.Default.IsOem)
            {
                radRibbonBarGroup7.Visibility = ElementVisibility.Hidden;
            }
        }

        private void ThemeResolutionService_ApplicationThemeChanged(object sender, ThemeChangedEventArgs args)
        {
        }

        private void RadDockEvents_TabStripItemCreating(object sender, TabStripItemCreatingEventArgs args)
        {
            // Every new dock tab gets 25 px of padding on each side and 4 px above and below its
            // label.
            args.TabItem.Padding = new Padding(25, 4, 25, 4);
        }

        /// <summary>
        /// Selecting any ribbon tab expands a collapsed ribbon again; an exception from the setter
        /// is ignored.
        /// </summary>
        private void radRibbonBar1_CommandTabSelected(object sender, CommandTabEventArgs args)
        {
            try
            {
                radRibbonBar1.Expanded = true;
            }
            catch {
            }
        }


        /// <summary>
        /// Returns null until LoadSettings or ShowResourceForm has created a resources form.
        /// </summary>
        public ResourcesForm GetResourcesForm()
        {
            return m_ResourcesForm;
        }

        /// <summary>
        /// Resource string of the scenario that most recently became active or gained focus. The
        /// save and default-save buttons choose their scenario by it; the empty start value matches
        /// no window.
        /// </summary>
        private volatile string m_ActiveResource = "";
        /// <summary>
        /// Looks in the active dock window for a child control whose Name is ScenarioWindow. A
        /// window without one, such as the resources host, leaves the value unchanged, and a null
        /// ActiveWindow throws into the empty catch.
        /// </summary>
        private void radDock1_ActiveWindowChanged(object sender, DockWindowEventArgs e)
        {
            try
            {
                Control[] found = radDock1.ActiveWindow.Controls.Find("ScenarioWindow", true);
                if (found.Length > 0)
                {
                    m_ActiveResource = ((ScenarioWindow)found[0]).Resource;
                }
            }
            catch { }
        }

        private void radRibbonBar1_DoubleClick(object sender, System.EventArgs e)
        {
            radRibbonBar1.Expanded = !radRibbonBar1.Expanded;
        }

        /// <summary>
        /// Sends the ribbon help button to the same handler as HelpRequested, which opens the
        /// AboutBox modally; the mouse position only fills HelpEventArgs.
        /// </summary>
        private void HelpButton_Click(object sender, EventArgs e)
        {
            radRibbonBar1_HelpRequested(sender, new HelpEventArgs(Control.MousePosition));
        }



        private void radListView1_ItemCreating(object sender, ListViewItemCreatingEventArgs e)
        {

        }

        /// <summary>
        /// Cancels the move whenever the old and new items' first values are not the same object.
        /// The indexer returns object, so != compares references.
        /// </summary>
        private void radListView1_CurrentItemChanging(object sender, ListViewItemChangingEventArgs e)
        {
            if (e.OldItem[0] != e.NewItem[0])
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Close raises FormClosing, so leaving through the exit button saves settings exactly like
        /// closing the window.
        /// </summary>
        private void ExitButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Looks at two kinds of message and then passes every message on to base.WndProc. Each
        /// block has its own try, so a bad WParam or LParam cannot stop the base call, and
        /// exceptions from the base are swallowed too.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {
                if (m.Msg == WM_DEVICECHANGE)
                {
                    try
                    {
                        // Only arrival and remove-complete set the flag. The grid refill waits for
                        // the next timer tick, so a device plugged in at t = 0.3 s shows up by t =
                        // 1.3 s at the latest.
                        int wParam = m.WParam.ToInt32();
                        if (wParam == DBT_DEVICEARRIVAL || wParam == DBT_DEVICEREMOVECOMPLETE)
                        {
                            m_checkResources = true;
                        }
                    }
                    catch {
                    }
                }
            }
            catch
            {
            }
            try
            {
                if (m.Msg == WM_POWERBROADCAST)
                {
                    // GetLParam copies the 20-byte header. The setting's Int32 value sits
                    // immediately after it, so it is read at LParam + 20.
                    POWERBROADCAST_SETTING ps = (POWERBROADCAST_SETTING)m.GetLParam(typeof(POWERBROADCAST_SETTING));
                    int data = Marshal.ReadInt32(m.LParam + Marshal.SizeOf(ps));
                    if (ps.PowerSetting == GUID_MONITOR_POWER_ON)
                    {
                        // A payload of 1 sets IsScreenPowerOff to false; any other payload, such
                        // as 0 or 2, sets it to true. Broadcasts for other setting GUIDs leave the
                        // flag alone.
                        if (data == MONITORSTANBY)
                        {
                            CommonControls.Graphics.ScreenUtil.IsScreenPowerOff = false;
                        }
                        else
                        {
                            CommonControls.Graphics.ScreenUtil.IsScreenPowerOff = true;
                        }
                    }

                }
            }
            catch (Exception)
            {
            }


            try
            {
                // Every message, including the two inspected above, still reaches the base form,
                // so ribbon and window handling is unchanged.
                base.WndProc(ref m);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Registers this window for arrival and removal broadcasts of one device-interface class.
        /// The filter structure is copied into unmanaged memory, its pointer is passed, and the
        /// returned handle is kept for unregistering at close.
        /// </summary>
        private void RegisterUsbDeviceNotification(Guid guid)
        {
            DevBroadcastDeviceinterface mdevBroadcastDeviceInterface = new DevBroadcastDeviceinterface();
            // The device-interface type makes ClassGuid the filter, so only interfaces of that
            // class raise WM_DEVICECHANGE here.
            mdevBroadcastDeviceInterface.DeviceType = DbtDevtypDeviceinterface;
            mdevBroadcastDeviceInterface.Reserved = 0;
            mdevBroadcastDeviceInterface.ClassGuid = guid;
            mdevBroadcastDeviceInterface.Name = 0;
            // Size must hold the marshalled size of the whole structure; the native call reads it
            // to learn how long the block is.
            mdevBroadcastDeviceInterface.Size = Marshal.SizeOf(mdevBroadcastDeviceInterface);

            // Allocate memory for the notification block and copy in the structure we made now.
            IntPtr mdevBroadcastDeviceInterfaceBuffer = Marshal.AllocHGlobal(mdevBroadcastDeviceInterface.Size);
            Marshal.StructureToPtr(mdevBroadcastDeviceInterface, mdevBroadcastDeviceInterfaceBuffer, true);

            // Register the specified window for device notification.  

            IntPtr notrificationHandle = RegisterDeviceNotification(this.Handle, mdevBroadcastDeviceInterfaceBuffer, 0);
            m_notifHandles.Add(notrificationHandle);
        }

        /// <summary>
        /// Called from MainForm_FormClosing after the dock windows are closed. Each handle is
        /// released in its own try, so one failure does not stop the others.
        /// </summary>
        private void UnregisterUsbDeviceNotification()
        {
            foreach (IntPtr intPtr in m_notifHandles)
            {
                try
                {
                    bool result = UnregisterDeviceNotification(intPtr);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Registers hRecipient for power-setting broadcasts; the constructor keeps the result in
        /// hMonitorOn.
        /// </summary>
        [DllImport("User32", CallingConvention = CallingConvention.StdCall)]
        static extern IntPtr RegisterPowerSettingNotification(IntPtr hRecipient, ref Guid PowerSettingGuid, Int32 Flags);

        /// <summary>
        /// Flags 0 marks hRecipient as a window handle, matching the value given for the power
        /// registration.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr RegisterDeviceNotification(IntPtr hRecipient, IntPtr NotificationFilter, UInt32 Flags);

        [DllImport("user32.dll")]
        static extern bool UnregisterDeviceNotification(IntPtr handle);

        /// <summary>
        /// Fills the theme list from the .tssp files in the themes folder under the start-up path,
        /// optionally after "Default", and selects the current theme. Without the folder only
        /// "Default" is offered.
        /// </summary>
        private void LoadThemes()
        {
            // A themes folder that does not exist gives an empty file list rather than an
            // exception.
            DirectoryInfo di = new DirectoryInfo(Application.StartupPath + "\\themes");
            FileInfo[] files = di.Exists ? di.GetFiles() : new FileInfo[0];
            List<string> themes = new List<string>();
            foreach (FileInfo fi in files)
            {
                // Every file in the folder becomes an entry. Replace removes ".tssp" wherever it
                // appears, so Dark.tssp becomes Dark, and files with other extensions keep their
                // full names.
                themes.Add(fi.Name.Replace(".tssp", ""));
            }
            ThemeDropDownList.Items.Clear();
            if (Settings.Default.ShowDefaultTheme)
            {
                ThemeDropDownList.Items.Add("Default");
            }
            // selection stays 0 when no entry matches the current theme. Otherwise it is the
            // match's index: with Default shown, themes [A, B] and current theme B, B sits at
            // index 2.
            int selection = 0;
            foreach (var theme in themes)
            {
                ThemeDropDownList.Items.Add(theme);
                if (ThemeResolutionService.ApplicationThemeName == theme)
                {
                    selection = ThemeDropDownList.Items.Count - 1;
                }
            }
            // When the index changes, this raises ThemeDropDownList_SelectedIndexChanged, which
            // loads and applies the selected package.
            ThemeDropDownList.SelectedIndex = selection;
            ThemeDropDownList.DropDownStyle = RadDropDownStyle.DropDownList;
        }

        /// <summary>
        /// Returns a snapshot, so callers can iterate it while scenarios open or close.
        /// </summary>
        public ScenarioWindow[] GetScenarioWindows()
        {
            return m_ScenarioWindows.ToArray();
        }

    /// <summary>
    /// Restores the last window layout
    /// </summary>
        private void LoadSettings()
        {
            // When CallUpgrade is true, ApplicationSettingsBase.Upgrade copies values from the
            // previous version's settings. The flag is then saved as false, so this runs once per
            // version.
            if (Settings.Default.CallUpgrade)
            {
                Settings.Default.Upgrade();
                Settings.Default.CallUpgrade = false;
                Settings.Default.Save();
            }
            Update();

            // The saved size is clamped to the current screen. A saved 2400 x 1300 on a 1920 x
            // 1080 screen becomes 1920 x 1080.
            Rectangle rr = Screen.FromControl(this).Bounds;
            Height = Math.Min(rr.Height, Settings.Default.MainFormHeight);
            Width = Math.Min(rr.Width, Settings.Default.MainFormWidth);

            var p = Settings.Default.WindowLocation;


            // (0,0) means no saved position, which is why SaveSettings stores (0,1) instead. Other
            // points are clamped to 10 px inside the far edges and at least 1 px from the near
            // edges: (3000, -5) on a 1920 x 1040 working area becomes (1910, 1).
            if (p.X != 0 || p.Y != 0)
            {
                int pX = p.X;
                int pY = p.Y;
                Rectangle workingArea = Screen.GetWorkingArea(this);

                pX = Math.Min(pX, workingArea.Width - 10);
                pY = Math.Min(pY, workingArea.Height - 10);
                pX = Math.Max(pX, 1);
                pY = Math.Max(pY, 1);

                Location = new Point(pX, pY);
            }
            // Pushes the log path and diagnostics flag into the VirtualPowerMeter statics. Setting
            // the text box fires radTextBoxElement2_TextChanged, which probes the path and saves
            // it again.
            try
            {
                radTextBoxElement2.Text = Settings.Default.LogFilePath;
                radCheckBoxElement2.Checked = Settings.Default.LogDiags;
                VirtualPowerMeter.TraceLog = Settings.Default.LogDiags;
                VirtualPowerMeter.TraceLogPath = Settings.Default.LogFilePath;
            }
            catch { }
            // A bad or absent package is ignored. ApplicationThemeName is still set to the saved
            // name below.
            try
            {
                ThemeResolutionService.LoadPackageFile(Application.StartupPath + "\\themes\\" + Settings.Default.Theme + ".tssp", false);
            }
            catch
            {
            }
            ThemeResolutionService.ApplicationThemeName = Settings.Default.Theme;
            // Animations are turned off after every theme change;
            // ThemeDropDownList_SelectedIndexChanged does the same.
            ThemeResolutionService.AllowAnimations = false;
            if (!Settings.Default.ShowThemesDropDown)
            {
                ThemeDropDownList.Visibility = ElementVisibility.Hidden;
            }
            Update();
            // Changing Expanded raises RibbonBar_ExpandedStateChanged, which writes the value back
            // to RibbonCollapsed.
            RibbonBar.Expanded = !(Settings.Default.RibbonCollapsed);
            // Collects windows from the saved layout that must not survive: scenario hosts with no
            // stored resource, hosts whose content failed to load, and plain placeholders replaced
            // by new hosts. They are closed after drawing resumes.
            List<DockWindow> extraWindows = new List<DockWindow>();
            if (!string.IsNullOrEmpty(Settings.Default.DockLayout))
            {
                try
                {
                    // Drawing stays suspended for the whole rebuild, and finally resumes it even
                    // if a step throws. A LoadFromXml failure is swallowed, and the loop runs over
                    // whatever windows exist.
                    Util.SuspendDrawing(this);
                    try
                    {
                        string s = Settings.Default.DockLayout;
                        radDock1.LoadFromXml(new StringReader(s));
                    }
                    catch (Exception) { }
                    foreach (DockWindow win in radDock1.DockWindows)
                    {
                        // Windows are recognised by caption, case-insensitively. A caption
                        // containing "virtual power analyzer" is handled as a scenario host, and
                        // one containing "resources" as the resources host.
                        if (win.Text.ToLower().Contains("virtual power analyzer"))
                        {
                            HostWindow theHostWin = win as HostWindow;
                            // Both dictionaries are created on demand, so the lookups below work
                            // on a first run.
                            if (Settings.Default.ScenarioLayouts == null)
                            {
                                Settings.Default.ScenarioLayouts = new System.Collections.Specialized.StringDictionary();
                            }
                            if (Settings.Default.ScenarioResources == null)
                            {
                                Settings.Default.ScenarioResources = new System.Collections.Specialized.StringDictionary();
                            }
                            // ScenarioResources is keyed by the window caption. Only captions with
                            // a stored resource name are rebuilt, and only when no input file was
                            // given.
                            if (Settings.Default.ScenarioResources.ContainsKey(win.Text) && string.IsNullOrEmpty(ProgramData.InputFile))//Don't open from command line at this time. load after
                            {
                                string resName = "";
                                try
                                {
                                    resName = Settings.Default.ScenarioResources[win.Text];
                                    // The meter is looked up and reset before the new
                                    // ScenarioWindow is created for the same resource name.
                                    VirtualPowerMeter vpm = VirtualPowerMeter.GetByResourceName(resName);
                                    vpm.Reset();
                                    ScenarioWindow scenario = new ScenarioWindow(resName);
                                    m_ScenarioWindows.Add(scenario);
                                    scenario.FormClosed += new FormClosedEventHandler(form_FormClosed);
                                    // If the layout produced a plain DockWindow rather than a
                                    // HostWindow, a new host is docked to fill it, and the
                                    // placeholder is queued for closing.
                                    if (theHostWin == null)
                                    {
                                        extraWindows.Add(win);
                                        theHostWin = radDock1.DockControl(scenario, win, DockPosition.Fill);
                                    }
                                    theHostWin.LoadContent(scenario);
                                    AllowedDockState allowed = AllowedDockState.TabbedDocument | AllowedDockState.Hidden | AllowedDockState.Floating;
                                    theHostWin.DefaultFloatingSize = this.radDock1.Size;
                                    theHostWin.AllowedDockState = allowed;
                                    scenario.TextChanged += new EventHandler(scenario_TextChanged);
                                    if (m_scenarioWindowLookup.ContainsKey(scenario))
                                    {
                                        m_scenarioWindowLookup.Remove(scenario);
                                    }
                                    m_scenarioWindowLookup.Add(scenario, theHostWin);
                                    theHostWin.CloseAction = DockWindowCloseAction.Close;
                                    scenario.RestoreSettings();
                                    // form_Shown runs once this scenario is first displayed and
                                    // calls DockWindows(true) on it.
                                    scenario.Shown += new EventHandler(form_Shown);
                                    theHostWin.Tag = scenario;
                                    scenario.Activated += new EventHandler(form_Activated);
                                    scenario.GotFocus += new EventHandler(form_GotFocus);
                                    theHostWin.GotFocus += new EventHandler(win_GotFocus);
                                    m_ActiveResource = scenario.Resource;
                                    theHostWin.Disposed += new EventHandler(dockwin_Disposed);
                                    scenario.RestoreSettings();
                                }
                                catch (Exception)
                                {
                                    extraWindows.Add(win);
                                }
                            }
                            else
                            {
                                extraWindows.Add(win);//don't reopen if no settings saved
                            }
                        }
                        // Every resources host gets a new ResourcesForm, and the last one found
                        // becomes m_ResourcesForm and m_resourceWin.
                        if (win.Text.ToLower().Contains("resources"))
                        {
                            HostWindow theHostWin = win as HostWindow;
                            ResourcesForm rf = new ResourcesForm(this);
                            if (theHostWin == null)
                            {
                                extraWindows.Add(win);
                                theHostWin = radDock1.DockControl(rf, win, DockPosition.Fill);
                            }
                            theHostWin.LoadContent(rf);
                            // Unlike scenarios, the resources window may dock or auto-hide but not
                            // become a tabbed document. When floating it is as wide as the dock
                            // and a quarter as tall, so a 1200 x 800 dock gives 1200 x 200.
                            AllowedDockState allowed = AllowedDockState.Docked | AllowedDockState.Hidden | AllowedDockState.AutoHide | AllowedDockState.Floating;
                            win.DefaultFloatingSize = new Size(this.radDock1.Size.Width, this.radDock1.Size.Height / 4);
                            win.AllowedDockState = allowed;
                            win.CloseAction = DockWindowCloseAction.Close;
                            // Show runs the form's Load, which may set its Text, so the caption
                            // copy below comes after it.
                            rf.Show();
                            rf.Update();
                            m_resourceWin = theHostWin;
                            m_ResourcesForm = rf;
                            m_resourceWin.Text = m_ResourcesForm.Text;
                            m_ResourcesForm.TextChanged += new EventHandler(m_ResourcesForm_TextChanged);
                            win.Tag = rf;

                        }

                    }
                }
                finally
                {
                    Util.ResumeDrawing(this, true);
                }
                // Closed only after drawing resumes, with CloseAction set to Close rather than
                // hiding them.
                foreach (DockWindow win in extraWindows)
                {
                    win.CloseAction = DockWindowCloseAction.Close;
                    win.Close();
                }
                Update();
                // Rebuilt now that the saved theme name is applied, so the drop-down selects that
                // theme.
                LoadThemes();
                System.Threading.Thread.Yield();

                // Selecting each restored window in collection order leaves the last one selected.
                foreach (DockWindow win in radDock1.DockWindows)
                {
                    win.Select();
                }
                try
                {
                    ResourcesForm rf = m_ResourcesForm;
                }
                catch { }
            }
            Update();
            // Runs last, after the scenarios have reset their meters. It only visits meters
            // returned by GetActiveMeters, and it runs even when no dock layout was saved.
            LoadMemoryChannelSettings();
        }

        /// <summary>
        /// Reads back the per-meter strings that SaveMemoryChannelSettings wrote: alternating
        /// channel names and archive paths separated by commas, with a trailing comma. Each archive
        /// file's text is loaded into its named channel.
        /// </summary>
        private void LoadMemoryChannelSettings()
        {
            VirtualPowerMeter[] meters = VirtualPowerMeter.GetActiveMeters();
            var items = Settings.Default.ScenarioMemChannels;
            if (items == null)
            {
                return;
            }
            foreach (VirtualPowerMeter vpm in meters)
            {
                // The StringDictionary indexer returns null for an unknown key, so meters without
                // saved channels are skipped.
                string data = items[vpm.ResourceName];
                if (!string.IsNullOrEmpty(data))
                {
                    // Split keeps the empty piece after the trailing comma, so "Mem1,p1,Mem2,p2,"
                    // gives five parts. Pairs are read at i = 0 and i = 2, and i = 4 breaks
                    // because it is the last index.
                    string[] split = data.Split(',');
                    if (split.Length >= 2)
                    {
                        for (int i = 0; i < split.Length; i += 2)
                        {
                            //load it
                            if (split.Length - 1 <= i)
                            {
                                break;
                            }
                            string folder = Directory.GetParent(Application.UserAppDataPath).ToString();
                            string path = Path.Combine(folder, vpm.ResourceName.Replace(":", "_").Replace(";", "_") + "_" + split[i] + ".mchx");
                            // The archive path comes from the saved string. A file that cannot be
                            // read throws out of LoadSettings into the recovery branch of
                            // MainForm_Shown.
                            string archive = File.ReadAllText(split[i + 1]);
                            vpm.LoadMemoryChannel(split[i], archive);
                        }
                    }
                }
            }

        }


        /// <summary>
        /// For each active meter, every channel whose name contains "mem" and is in use is written
        /// to a .mchx file, and "name,path," is appended to that meter's entry. The dictionary is
        /// cleared first, so meters that are no longer active lose their entries.
        /// </summary>
        private void SaveMemoryChannelSettings()
        {
            VirtualPowerMeter[] meters = VirtualPowerMeter.GetActiveMeters();
            var items = Settings.Default.ScenarioMemChannels;
            if (items == null)
            {
                items = new System.Collections.Specialized.StringDictionary();
            }
            items.Clear();
            foreach (VirtualPowerMeter vpm in meters)
            {
                string[] channels = vpm.GetChannelNames();
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (string ch in channels)
                {
                    if (ch.ToLower().Contains("mem"))
                    {
                        if (vpm.IsMemoryChannelUsed(ch))
                        {
                            // GetParent drops the last folder of UserAppDataPath. In the file
                            // name, ':' and ';' become '_', so resource "A::B;C" with channel Mem1
                            // gives "A__B_C_Mem1.mchx".
                            string folder = Directory.GetParent(Application.UserAppDataPath).ToString();
                            string path = Path.Combine(folder, vpm.ResourceName.Replace(":", "_").Replace(";", "_") + "_" + ch + ".mchx");
                            sb.Append(ch + "," + path + ",");
                            string xml = vpm.GetMemChanArchive(ch);
                            File.WriteAllText(path, xml);
                        }
                    }
                }

                // A meter with no used memory channels still gets an entry with an empty string,
                // which LoadMemoryChannelSettings skips.
                items.Add(vpm.ResourceName, sb.ToString());

                Settings.Default.ScenarioMemChannels = items;
                Settings.Default.Save();
            }
        }


        private void form_TextChanged(object sender, EventArgs e)
        {
            m_resourceWin.Text = ((Form)sender).Text;
        }

        /// <summary>
        /// Reset returns every setting to its default. CallUpgrade is then forced false before
        /// saving, so the next LoadSettings does not pull old-version values back over the reset.
        /// </summary>
        private void PurgeSettings()
        {

            Settings.Default.Reset();
            Settings.Default.CallUpgrade = false;
            Settings.Default.Save();
        }

        private void radListView1_CurrentItemChanged(object sender, Telerik.WinControls.UI.ListViewItemEventArgs e)
        {
        }

        private void item_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Joins the checked rows' resources with ';' and opens one scenario for them. Rows are
        /// sorted by "Channel|Resource", so checked rows (B, r2) and (A, r1) give "r1;r2".
        /// </summary>
        private void OpenNewChannel(ref RadGridView radGridView)
        {
            try
            {
                string resources = string.Empty;
                List<string> resour = new List<string>();
                foreach (GridViewRowInfo row in radGridView.Rows)
                {
                    // Cell 0 holds the check state, and a null value counts as unchecked.
                    if (row.Cells[0].Value != null)
                    {
                        if ((bool)row.Cells[0].Value)
                        {
                            resour.Add((string)row.Cells["Channel"].Value + "|" + (string)row.Cells["Resource"].Value);
                        }
                    }
                }
                resour.Sort();
                foreach (string resor in resour)
                {
                    if (resources != string.Empty)
                    {
                        resources += ";";
                    }
                    resources += resor.Split('|')[1];
                }
                if (resources == string.Empty)
                {
                    CommonControls.AppMessageBox.Instance.Show(this, "No resources selected. Please mark the checkbox for at least one resource.", "No resources", MessageBoxButtons.OK, RadMessageIcon.Info);
                }
                else
                {
                    this.AddNewGraphChannel(resources);


                }
            }
            catch (Exception ex)
            {
                CommonControls.AppMessageBox.Instance.Show(this, ex.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
            // The grid is refilled whether or not a scenario was opened.
            if (m_ResourcesForm != null)
            {
                m_ResourcesForm.FillResourceGrid(true);
            }
        }

        private void radDock1_Click(object sender, EventArgs e)
        {
        }

        private void radButtonElement1_Click(object sender, EventArgs e)
        {
            Test();
        }

        private void Test()
        {
        }

        /// <summary>
        /// Opens a scenario for a ';'-joined resource string. When a default configuration was
        /// saved with SaveNewDefault, OpenNewScenarioFromBMS applies it; if that throws, the catch
        /// falls through and a plain scenario is built instead.
        /// </summary>
        public void AddNewGraphChannel(string resource)
        {
            string defaultVPA = Settings.Default.DefaultVPA;
            try
            {
                if (!String.IsNullOrWhiteSpace(defaultVPA))
                {
                    OpenNewScenarioFromBMS(defaultVPA, resource);
                    return;
                }
            }
            catch { }
            // The meter is fetched before the window is created. It is reset and has
            // InitiateContinuous set only after docking succeeds.
            VirtualPowerMeter meter = VirtualPowerMeter.GetByResourceName(resource);
            ScenarioWindow scenario = new ScenarioWindow(resource);
            try
            {
                this.Update();
                scenario.SuspendLayout();
                // Layout and drawing are suspended so the brief right-docked state is never
                // painted; finally resumes both even if docking throws.
                Util.SuspendDrawing(this);
                m_ScenarioWindows.Add(scenario);

                scenario.FormClosed += new FormClosedEventHandler(form_FormClosed);
                HostWindow hw = radDock1.DockControl(scenario, DockPosition.Right, DockType.ToolWindow);
                scenario.Activated += new EventHandler(form_Activated);
                scenario.GotFocus += new EventHandler(form_GotFocus);
                hw.GotFocus += new EventHandler(win_GotFocus);
                scenario.TextChanged += new EventHandler(scenario_TextChanged);
                AllowedDockState allowed = AllowedDockState.TabbedDocument | AllowedDockState.Hidden | AllowedDockState.Floating;
                hw.DefaultFloatingSize = this.radDock1.Size;
                hw.AllowedDockState = allowed;
                // The window is docked as a right-side tool window first and then moved into the
                // document tabs. Its allowed states exclude Docked, so afterwards it can only tab,
                // hide or float.
                hw.DockState = DockState.TabbedDocument;
                hw.CloseAction = DockWindowCloseAction.Close;
                hw.Disposed += new EventHandler(dockwin_Disposed);
                hw.Tag = scenario;
                scenario.DockWindows(false);
                if (m_scenarioWindowLookup.ContainsKey(scenario))
                {
                    m_scenarioWindowLookup.Remove(scenario);
                }
                m_scenarioWindowLookup.Add(scenario, hw);
                m_ActiveResource = scenario.Resource;
                meter.Reset();
                meter.InitiateContinuous = true;
            }
            finally
            {
                scenario.ResumeLayout();
                Util.ResumeDrawing(this, true);
                this.Update();
            }
            if (m_ResourcesForm != null)
            {
                m_ResourcesForm.FillResourceGrid(true);
            }
        }

        /// <summary>
        /// Copies a scenario's new caption to its host tab through m_scenarioWindowLookup, then
        /// refills the resource grid. Each step has its own try, so a missing lookup entry or an
        /// absent resources form does not block the other.
        /// </summary>
        private void scenario_TextChanged(object sender, EventArgs e)
        {
            try
            {
                ScenarioWindow temp = sender as ScenarioWindow;
                this.m_scenarioWindowLookup[temp].Text = temp.Text;
            }
            catch { }
            try
            {
                this.m_ResourcesForm.FillResourceGrid(true);
            }
            catch { }

        }

        /// <summary>
        /// Takes the first control named ScenarioWindow inside the focused host. A host without one
        /// throws IndexOutOfRangeException into the empty catch, and m_ActiveResource keeps its
        /// value.
        /// </summary>
        private void win_GotFocus(object sender, EventArgs e)
        {
            try
            {
                HostWindow win = ((HostWindow)sender);

                m_ActiveResource = ((ScenarioWindow)win.Controls.Find("ScenarioWindow", true)[0]).Resource;
            }
            catch { }
        }

        private void form_Activated(object sender, EventArgs e)
        {
            try
            {
                m_ActiveResource = ((ScenarioWindow)sender).Resource;
            }
            catch { }
        }

        /// <summary>
        /// Refills the grid, drops the scenario from m_ScenarioWindows, and closes the first dock
        /// window whose caption contains the scenario's caption, ignoring case.
        /// </summary>
        private void form_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                ScenarioWindow win = (ScenarioWindow)sender;
                if (m_ResourcesForm != null)
                {
                    m_ResourcesForm.FillResourceGrid(false);
                }
                m_ScenarioWindows.Remove(win);

                for (int i = 0; i < radDock1.DockWindows.Count; i++)
                {
                    DockWindow dwin = radDock1.DockWindows[i];

                    if (dwin.Text.ToLower().Contains(win.Text.ToLower()))
                    {
                        dwin.Close();
                        break;
                    }
                }
            }
            catch { }
            // Runs even when the block above threw, so closing the last scenario brings back the
            // resources window.
            if (m_ScenarioWindows.Count == 0)
            {
                ShowResourceForm();
            }
        }

        private void dockwin_Disposed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// DockWindows(true) waits until the scenario is on screen. The Update calls before and
        /// after flush pending paints, and failures are ignored.
        /// </summary>
        private void form_Shown(object sender, EventArgs e)
        {
            try
            {
                Update();
                ((ScenarioWindow)sender).DockWindows(true);
            }
            catch { }
            finally
            {
                Update();
            }
        }


        /// <summary>
        /// When a host holding a ScenarioWindow leaves the dock, the host and the scenario are both
        /// closed, which runs form_FormClosed. A window that is not a HostWindow makes host null,
        /// and the access throws into the empty catch.
        /// </summary>
        private void radDock1_DockWindowRemoved(object sender, DockWindowEventArgs e)
        {
            if (e.DockWindow != null)
            {
                try
                {
                    HostWindow host = e.DockWindow as HostWindow;
                    if (host.Content != null)
                    {
                        if (host.Content is ScenarioWindow)
                        {
                            e.DockWindow.Close();
                            ((ScenarioWindow)host.Content).Close();
                        }
                    }
                }
                catch { }
            }

        }

        private void documentContainer1_MouseClick(object sender, MouseEventArgs e)
        {
            radDock1_MouseClick(sender, e);
        }

        private void radDock1_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Set at the start of closing, so radDock1_DockStateChanged stops resuming drawing while
        /// windows are torn down.
        /// </summary>
        private bool IsClosing { get; set; }
        /// <summary>
        /// Hides the form and then saves. The dock windows are closed and the device notifications
        /// released even if saving threw, and the close is never cancelled here.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {


                IsClosing = true;
                Hide();
                SaveSettings();
            }
            catch
            {
            }
            this.radDock1.CloseAllWindows();
            UnregisterUsbDeviceNotification();
        }

    /// <summary>
    /// Saves the window configuration for the next time the app is launched. 
    /// </summary>
        private void SaveSettings()
        {
            try
            {
                // Maximised or minimised dock forms are returned to Normal before SaveToXml
                // captures the layout below.
                foreach (var win in radDock1.DockWindows)
                {
                    var winForm = win.FindForm();
                    if (winForm != null)
                    {
                        if ((winForm.WindowState == FormWindowState.Maximized) || (winForm.WindowState == FormWindowState.Minimized))
                        {
                            winForm.WindowState = FormWindowState.Normal;
                            winForm.Update();
                        }
                    }
                }
                Settings.Default.MainFormHeight = this.Height;
                Settings.Default.MainFormWidth = this.Width;
                Settings.Default.Theme = ThemeResolutionService.ApplicationThemeName;
                Settings.Default.WindowLocation = this.Location;
                // LoadSettings reads (0,0) as "no saved position", so a form that really sits at
                // the top-left corner is stored as (0,1).
                if (Settings.Default.WindowLocation.Y == 0)
                {
                    if (Settings.Default.WindowLocation.X == 0)
                    {
                        Settings.Default.WindowLocation = new Point(0, 1);
                    }
                }
                SaveFormsInfo();
                TextWriter writer = new StringWriter();
                // The whole dock tree is written as XML to DockLayout. LoadSettings loads it back
                // and recognises windows by their captions.
                radDock1.SaveToXml(writer);
                string layout = writer.ToString();
                Settings.Default.DockLayout = layout;

                // Each active meter's settings are cloned and serialised with XmlSerializer into
                // one string per meter. The collection is cleared first, so it only holds the
                // current meters.
                VirtualPowerMeter[] allMeters = VirtualPowerMeter.GetActiveMeters();
                var settings = Settings.Default.MeterSettings;
                if (settings == null)
                {
                    settings = new System.Collections.Specialized.StringCollection();
                    Settings.Default.MeterSettings = settings;
                }
                if (settings != null)
                {
                    Settings.Default.MeterSettings.Clear();
                    foreach (VirtualPowerMeter window in allMeters)
                    {
                        var sensorSettings = window.GetSettings().Clone();
                        XmlSerializer s = new XmlSerializer(sensorSettings.GetType());
                        TextWriter w = new StringWriter();
                        s.Serialize(w, sensorSettings);
                        Settings.Default.MeterSettings.Add(w.ToString());
                    }
                }
                // Memory-channel errors are contained here, so the scenario settings and the final
                // Save still run.
                try
                {
                    this.SaveMemoryChannelSettings();
                }
                catch
                {
                    //memory channel issues
                }
                // Scenario hosts are found by caption, as in LoadSettings. Only the host's direct
                // child controls are checked for a ScenarioWindow, which then saves its own
                // settings.
                for (int i = 0; i < radDock1.DockWindows.Count; i++)
                {
                    if (radDock1.DockWindows[i].Text.ToLower().Contains("virtual power analyzer"))
                    {
                        HostWindow hostWin = radDock1.DockWindows[i] as HostWindow;
                        if (hostWin != null)
                        {
                            foreach (Control cont in hostWin.Controls)
                            {
                                if (cont is ScenarioWindow)
                                {
                                    ((ScenarioWindow)cont).SaveSettings();
                                }
                            }
                        }
                    }
                }
                // One Save persists everything written above. An exception anywhere earlier in the
                // try jumps past it into the empty catch.
                Settings.Default.Save();
            }
            catch (Exception) { }
            // Windows are closed only after their layout and settings have been captured.
            for (int i = 0; i < this.radDock1.DockWindows.Count; i++)
            {
                this.radDock1.DockWindows[i].Close();
            }
        }

        private void SaveFormsInfo()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (var window in radDock1.DockWindows)
            {
                HostWindow dock = window as HostWindow;
                if (dock != null)
                {
                    sb.AppendLine(dock.Name + "|" + dock.Content);
                }
            }
        }

        private void radMenuItem1_Click(object sender, EventArgs e)
        {

        }

        private void radButtonElement3_Click(object sender, EventArgs e)
        {
            ShowResourceForm();
        }

        /// <summary>
        /// Replaces the resources window. Any existing host is closed, then a new ResourcesForm is
        /// docked at the bottom as a tool window, with its caption following the form's Text.
        /// Called at startup recovery, when the last scenario closes, and from the ribbon.
        /// </summary>
        private void ShowResourceForm()
        {
            try
            {
                if (m_ResourcesForm != null)
                {
                    // m_resourceWin is closed on the strength of m_ResourcesForm being set,
                    // because the two are always assigned together in this class.
                    m_resourceWin.Close();
                }
                m_ResourcesForm = new ResourcesForm(this);
                m_resourceWin = radDock1.DockControl(m_ResourcesForm, DockPosition.Bottom, DockType.ToolWindow);
                m_ResourcesForm.TextChanged += new EventHandler(m_ResourcesForm_TextChanged);
                // The form's Load may already have filled the list and set its count into Text.
                m_resourceWin.Text = m_ResourcesForm.Text;
                m_resourceWin.Tag = m_ResourcesForm;
                m_resourceWin.AllowedDockState = AllowedDockState.Docked | AllowedDockState.Hidden | AllowedDockState.AutoHide | AllowedDockState.Floating;
                m_resourceWin.CloseAction = DockWindowCloseAction.Close;
            }
            catch (Exception)
            {
            }
        }

        private void m_ResourcesForm_TextChanged(object sender, EventArgs e)
        {
            try
            {
                m_resourceWin.Text = m_ResourcesForm.Text;
            }
            catch { }
        }

        private void radListView1_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void radListView1_DoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Loads the selected package from the themes folder and makes it the application theme. If
        /// loading throws, the name assignment is skipped and the previous theme stays.
        /// </summary>
        private void ThemeDropDownList_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            try
            {
                ThemeResolutionService.LoadPackageFile(Application.StartupPath + "\\themes\\" +
                    ThemeDropDownList.SelectedItem.Text + ".tssp", false);
                ThemeResolutionService.ApplicationThemeName = ThemeDropDownList.SelectedItem.Text;
            }
            catch
            {
            }
            ThemeResolutionService.AllowAnimations = false;
        }

        /// <summary>
        /// Wires ribbon and floating-window events, shows the form, registers two device-interface
        /// classes, then closes the splash. A settings reset calls this method again, which adds
        /// the handlers and registrations a second time.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            this.RibbonBar.CollapseRibbonOnTabDoubleClick = true;
            this.RibbonBar.ExpandedStateChanged += new EventHandler(RibbonBar_ExpandedStateChanged);
            this.radDock1.FloatingWindowCreated += new FloatingWindowEventHandler(radDock1_FloatingWindowCreated);
            this.Show();

            // Interface classes whose arrival or removal, through WndProc and the timer, refills
            // the resource grid.
            Guid onGuid = new Guid("8480af15-d893-4917-b1f8-9fa549891ddd");
            Guid play = new Guid("A305B8BD-8010-441A-B2E3-C1FA3E17E2A1");
            try
            {
                RegisterUsbDeviceNotification(onGuid);
                RegisterUsbDeviceNotification(play);
            }
            catch (Exception)
            {
                // USB notifications are Windows-only; without them the list is refreshed by hand.
            }
            // The splash is closed only after Show, so there is no gap with nothing on screen.
            m_Screen.Close();
        }

        /// <summary>
        /// Floating dock windows take the main form's icon.
        /// </summary>
        private void radDock1_FloatingWindowCreated(object sender, FloatingWindowEventArgs e)
        {
            e.Window.Icon = this.Icon;
        }

        private void RibbonBar_ExpandedStateChanged(object sender, EventArgs e)
        {
            Settings.Default.RibbonCollapsed = !RibbonBar.Expanded;
        }

        private void radRibbonBar1_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            new AboutBox().ShowDialog(this);
        }

        private void radButtonElement1_Click_1(object sender, EventArgs e)
        {
            new CommonControls.DisplaySettingsForm().ShowDialog();
        }

    /// <summary>
    /// Opens a new BMS file
    /// </summary>
    /// <param name="filePath">Path of the measurement settings file</param>
        public void OpenNewScenarioFromFile(string filePath)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                this.Update();
                string text = File.ReadAllText(filePath);
                XmlSerializer ser = new XmlSerializer(typeof(MeasurementSettings));
                // DTDs are prohibited and no resolver is set, so a file that declares a DTD throws
                // during deserialisation instead of being processed.
                var reader = System.Xml.XmlReader.Create(new StringReader(text), new System.Xml.XmlReaderSettings() { DtdProcessing = System.Xml.DtdProcessing.Prohibit, XmlResolver = null });
                MeasurementSettings measurements = (MeasurementSettings)ser.Deserialize(reader);


                List<string> resoures = new List<string>(ResourcesForm.GetAvailableResources());
                // Available names are joined with no separator and lower-cased, and each requested
                // resource is found by substring: available [R1, R2] give "r1r2".
                string resourcesLower = string.Concat(resoures.ToArray()).ToLower();
                string[] resources = measurements.MeterSettings.ResourceName.Split(';');
                bool allResourcesFound = true;
                // Only the first saved resource is tested. If it contains "::sim", the file is
                // treated as simulated, and as many new simulated channels are requested as were
                // saved.
                bool allSim = resources[0].ToLower().Contains("::sim");
                string newResources = null;
                if (allSim)
                {
                    bool ok = false;
                    // Repeats until GetNewSimChannelRsrc returns names that no open scenario's
                    // resource string contains. The first overlap clears ok and forces another
                    // round.
                    while (!ok)
                    {
                        newResources = ResourcesForm.GetNewSimChannelRsrc(resources.Length);
                        resources = newResources.Split(';');
                        ScenarioWindow[] scenarios = this.m_ScenarioWindows.ToArray();
                        ok = true;
                        foreach (string s in resources)
                        {
                            for (int i = 0; i < scenarios.Length; i++)
                            {
                                ok = ok && !scenarios[i].Resource.ToLower().Contains(s.ToLower());
                            }
                        }
                    }

                }
                else
                {
                    // Each real resource is checked for availability and for use by an open
                    // scenario. The user must agree to close every conflicting scenario or the
                    // open is abandoned. killed stops a scenario being asked about twice when it
                    // holds several requested resources.
                    List<ScenarioWindow> killed = new List<ScenarioWindow>();
                    foreach (string res in resources)
                    {
                        allResourcesFound = allResourcesFound && resourcesLower.Contains(res.ToLower());

                        ScenarioWindow[] scenarios = this.m_ScenarioWindows.ToArray();
                        for (int i = 0; i < scenarios.Length; i++)
                        {
                            // Conflicts are found by case-insensitive substring, so requesting
                            // "R1" matches a scenario on "R1;R2".
                            if (scenarios[i].Resource.ToLower().Contains(res.ToLower()))
                            {
                                if (!killed.Contains(scenarios[i]))
                                {
                                    if (AppMessageBox.Instance.Show(this, "The resource " + res + " is already being used.\r\nThe current virtual power meter using that resource must be closed in order to continue. " +
                                        "\r\nWould you like to close it now?", "Already in use", MessageBoxButtons.YesNo, RadMessageIcon.Info) == DialogResult.Yes)
                                    {
                                        this.Cursor = Cursors.WaitCursor;
                                        this.Update();
                                        HostWindow parNew = ((HostWindow)scenarios[i].Parent);
                                        if (parNew != null)
                                        {
                                            parNew.Close();
                                        }
                                        killed.Add(scenarios[i]);
                                    }
                                    else
                                    {
                                        this.Cursor = Cursors.Default;

                                        // Declining returns early. finally still resets the
                                        // cursor, and the grid refill after the try is skipped.
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    // If any resource is not available, a modal ResourcesForm lets the user pick
                    // replacements. Cancelling leaves newResources null, so nothing opens.
                    if (!allResourcesFound)
                    {
                        ResourcesForm rf = new ResourcesForm(this);
                        if (rf.ShowDialog() == DialogResult.OK)
                        {
                            newResources = rf.Resource;
                            measurements.MeterSettings.ResourceName = newResources;
                        }
                    }
                    else
                    {
                        newResources = measurements.MeterSettings.ResourceName;
                    }
                }

                // The scenario is then built as in OpenNewScenarioFromBMS: meter reset, document
                // docked, layout from the file applied, and the file's meter settings loaded after
                // docking.
                if (!string.IsNullOrEmpty(newResources))
                {
                    
                    VirtualPowerMeter vpm = VirtualPowerMeter.GetByResourceName(newResources);
                    vpm.Reset();
                    ScenarioWindow scenario = new ScenarioWindow(newResources);
                    m_ScenarioWindows.Add(scenario);
                    scenario.FormClosed += new FormClosedEventHandler(form_FormClosed);
                    HostWindow hw = radDock1.DockControl(scenario, DockPosition.Fill, DockType.Document);
                    scenario.GotFocus += new EventHandler(form_GotFocus);
                    scenario.Activated += new EventHandler(form_Activated);
                    scenario.RestoreSettings(measurements.WindowLayout);
                    AllowedDockState allowed = AllowedDockState.TabbedDocument | AllowedDockState.Hidden | AllowedDockState.Floating;
                    hw.DefaultFloatingSize = this.radDock1.Size;
                    hw.AllowedDockState = allowed;
                    hw.CloseAction = DockWindowCloseAction.Close;
                    if (m_scenarioWindowLookup.ContainsKey(scenario))
                    {
                        m_scenarioWindowLookup.Remove(scenario);
                    }
                    m_scenarioWindowLookup.Add(scenario, hw);
                    scenario.TextChanged += new EventHandler(scenario_TextChanged);
                    scenario.Update();
                    try
                    {
                        scenario.SuspendLayout();
                        Util.SuspendDrawing(this);
                        scenario.DockWindows(true);
                    }
                    finally
                    {
                        scenario.ResumeLayout();
                        Util.ResumeDrawing(this, true);
                        this.Update();
                    }
                    hw.Tag = scenario;
                    vpm.LoadSettings(measurements.MeterSettings);
                    vpm.RestoreExtendedSettings();
                    if (m_ResourcesForm != null)
                    {
                        m_ResourcesForm.FillResourceGrid(false);
                    }
                    hw.Disposed += new EventHandler(dockwin_Disposed);
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            // Runs only when nothing was thrown, because the method has no catch. Exceptions go to
            // the caller: radButtonElement7_Click shows them, and MainForm_Shown resets the
            // windows.
            if (m_ResourcesForm != null)
            {
                m_ResourcesForm.FillResourceGrid(true);
            }
        }

        private void form_GotFocus(object sender, EventArgs e)
        {
            try
            {
                ScenarioWindow window = (ScenarioWindow)sender;
                m_ActiveResource = window.Resource;
            }
            catch { }
        }

        /// <summary>
        /// Hijacks the BMS command line launch to use this new app. 
        /// </summary>
        private void AssociateBMSFile()
        {
            // FTYPE defines a BMSFile type whose open command starts this executable with the file
            // path and any further arguments, and ASSOC maps .bms to it. Each runs in a hidden
            // cmd.exe and is awaited before the next starts.
            string strFTYPECommand = "/C FTYPE BMSFile=\"" + Application.ExecutablePath + "\" %1 %*";
            string strFTYPE = "/C ASSOC .bms=BMSFile";

            ProcessStartInfo pInfoFTYPE = new ProcessStartInfo("cmd.exe", strFTYPECommand) { UseShellExecute = false, CreateNoWindow = true };
            Process p1 = Process.Start(pInfoFTYPE);
            p1.WaitForExit();

            ProcessStartInfo pInfoASSOC = new ProcessStartInfo("cmd.exe", strFTYPE) { CreateNoWindow = true, UseShellExecute = false };
            Process p2 = Process.Start(pInfoASSOC);
            p2.WaitForExit();
        }

    /// <summary>
    /// Saves the current configuration as a BMS
    /// </summary>
        private void radButtonElement2_Click(object sender, EventArgs e)
        {
            try
            {
                ScenarioWindow win = null;
                // With several scenarios, the one matching m_ActiveResource is saved; if none
                // matches, win ends as the first scenario, so resources [A, B] with active C save
                // A. With one scenario it is saved, and with none a message is shown instead.
                if (m_ScenarioWindows.Count > 1)
                {
                    foreach (ScenarioWindow window in m_ScenarioWindows)
                    {
                        if (window.Resource == m_ActiveResource)
                        {
                            win = window;
                            break;
                        }
                        else
                        {
                            win = m_ScenarioWindows[0];
                        }
                    }

                }
                else
                {
                    if (m_ScenarioWindows.Count == 0)
                    {
                        CommonControls.AppMessageBox.Instance.Show(this, "Request for saving settings can not be processed. No virtual power meters available.", "Info", MessageBoxButtons.OK, RadMessageIcon.Info);
                        return;
                    }
                    win = m_ScenarioWindows[0];
                }
                MeasurementSettings sett = new MeasurementSettings();
                // The file holds the meter's cloned settings plus the scenario's dock layout in
                // one MeasurementSettings document, the shape OpenNewScenarioFromFile reads back.
                sett.MeterSettings = VirtualPowerMeter.GetByResourceName(win.Resource).GetSettings().Clone();
                sett.WindowLayout = win.GetDockLayout();

                XmlSerializer ser = new XmlSerializer(sett.GetType());
                var writer = new StringWriter();
                // Serialisation happens before the dialog, so a serialisation error is reported
                // before the user picks a file.
                ser.Serialize(writer, sett);
                SaveFileDialog sdlg = new SaveFileDialog() { Filter = "Measurement Settings Files (*.bms)|*.bms" };
                if (sdlg.ShowDialog() == DialogResult.OK)
                {
                    File.WriteAllText(sdlg.FileName, writer.ToString());
                }

            }
            catch (Exception ex)
            {
                CommonControls.AppMessageBox.Instance.Show(this, ex.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        /// <summary>
        /// Writes the same MeasurementSettings document for a given scenario. When file is null the
        /// user is asked for a path, and cancelling writes nothing. Unlike the button handler,
        /// exceptions reach the caller.
        /// </summary>
        public void SaveScenarioWindow(ScenarioWindow scenario, string file = null)
        {
            MeasurementSettings sett = new MeasurementSettings();
            sett.MeterSettings = VirtualPowerMeter.GetByResourceName(scenario.Resource).GetSettings().Clone();
            sett.WindowLayout = scenario.GetDockLayout();

            XmlSerializer ser = new XmlSerializer(sett.GetType());
            var writer = new StringWriter();
            ser.Serialize(writer, sett);
            if (file == null)
            {
                SaveFileDialog sdlg = new SaveFileDialog() { Filter = "Measurement Settings Files (*.bms)|*.bms" };
                if (sdlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                file = sdlg.FileName;
            }
            File.WriteAllText(file, writer.ToString());
        }

        private void radButtonElement7_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog() { Filter = "Measurement Settings Files (*.bms)|*.bms", Multiselect = false };
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.OpenNewScenarioFromFile(dlg.FileName);
                }
            }
            catch (Exception ex)
            {
                CommonControls.AppMessageBox.Instance.Show(this, ex.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
        }

        private void radRibbonBar1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs on every text change, including each typed character and the assignment in
        /// LoadSettings. A non-empty path that does not exist yet is probed by writing four spaces
        /// and deleting the file, so an unwritable path shows an error and is not saved. An
        /// existing file or a blank path is saved without a probe.
        /// </summary>
        private void radTextBoxElement2_TextChanged(object sender, EventArgs e)
        {
            try
            {
                string file = this.radTextBoxElement2.Text;
                if (!String.IsNullOrWhiteSpace(file))
                {
                    if (!File.Exists(file))//test if we have write permissions
                    {
                        File.WriteAllText(file, "    ");
                        File.Delete(file);
                    }
                }
                Settings.Default.LogFilePath = file;
                Settings.Default.Save();
                VirtualPowerMeter.TraceLog = Settings.Default.LogDiags;
                VirtualPowerMeter.TraceLogPath = Settings.Default.LogFilePath;
            }
            catch (Exception ex)
            {
                CommonControls.AppMessageBox.Instance.Show(this, ex.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        /// <summary>
        /// Subscribed to CheckStateChanged, so it also runs when LoadSettings changes Checked to
        /// the saved value, saving the same value again.
        /// </summary>
        private void radCheckBoxElement2_Click(object sender, EventArgs e)
        {
            try
            {
                Settings.Default.LogDiags = this.radCheckBoxElement2.Checked;
                Settings.Default.Save();
                VirtualPowerMeter.TraceLog = Settings.Default.LogDiags;
                VirtualPowerMeter.TraceLogPath = Settings.Default.LogFilePath;
            }
            catch (Exception ex)
            {
                CommonControls.AppMessageBox.Instance.Show(this, ex.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        /// <summary>
        /// Assigning the chosen name to the text box runs radTextBoxElement2_TextChanged, which
        /// probes and saves the path.
        /// </summary>
        private void radButtonElement9_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog dlg = new SaveFileDialog()
                {
                    Title = "Select log file",
                    FileName = "SensorLog.xml",
                    Filter = "XML Files(*.xml)|*.xml",
                    DefaultExt = ".xml",
                    AddExtension = true,
                    ValidateNames = false
                };
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.radTextBoxElement2.Text = dlg.FileName;
                }
            }
            catch (Exception ex)
            {
                CommonControls.AppMessageBox.Instance.Show(this, ex.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        /// <summary>
        /// Runs on a background thread started by MainForm_Shown, and moves UI work to the UI
        /// thread with Invoke. For example, available app version 12 against installed 12, with
        /// PPAS 2.1 against 2.0, gives 12 &lt;= 12 but not 2.1 &lt;= 2.0, so the dialog is offered.
        /// </summary>
        private void SoftwareUpdateCheck()
        {
            try
            {
                if (CommonControls.Settings.Default.CheckUpdOnStartup)
                {
                    CommonControls.SoftwareUpdateCheck swCheck = CommonControls.SoftwareUpdateCheck.GetInstance();
                    bool configAvail = swCheck.CheckForConfigFile();
                    // showUpdate starts true, so a missing config file or a failed CheckVersions
                    // still offers the dialog.
                    bool showUpdate = true;

                    if (configAvail && swCheck.CheckVersions())
                    {
                        // int.Parse and the Version constructor throw on malformed strings, and
                        // the outer catch then shows the message on the UI thread.
                        int viperAppVersAvail = int.Parse(swCheck.AvailViperMainAppVer);
                        int viperAppVersCur = int.Parse(CommonControls.Settings.Default.ViperMainAppVers);
                        Version ppasVersAvail = new Version(swCheck.AvailablePPASVer);
                        Version ppasVersCur = new Version(CommonControls.Settings.Default.Version);
                        if ((viperAppVersAvail <= viperAppVersCur) && (ppasVersAvail <= ppasVersCur))
                        {
                            showUpdate = false;
                        }
                    }
                    // show update dialog only once (even if multiple monitors run VPA)
                    if (showUpdate && !SoftwareUpdateForm.HasBeenShown && !m_cancelSoftwareCheck)
                    {
                        // Invoke blocks this background thread until the modal dialog closes.
                        this.Invoke(new Action(() =>
                        {
                            try
                            {
                                new SoftwareUpdateForm(this).ShowDialog();
                            }
                            catch (Exception ex)
                            {
                                CommonControls.AppMessageBox.Instance.Show(this, ex.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                            }
                        }));
                    }
                }
            }
            catch (Exception ex)
            {
                this.Invoke(new Action(() =>
                {
                    CommonControls.AppMessageBox.Instance.Show(this, ex.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);                    
                }));
            }
        }

        /// <summary>
        /// Finishes startup once the form is visible: restore settings, open any command-line file,
        /// adjust the ribbon, then start the update check. If restoring or opening throws, all
        /// windows are closed and the list is emptied, so startup falls back to a single resources
        /// window.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    LoadSettings();
                }
                catch
                {
                    //dodgy settings. Lets clear them and start again. 
                    radDock1.CloseAllWindows();
                    m_ScenarioWindows.Clear();
                    ShowResourceForm();
                }
                try// open new windows with vpa from command line. If it's a BMS file
                {
                    if (!string.IsNullOrEmpty(ProgramData.InputFile))
                    {
                        this.OpenNewScenarioFromFile(ProgramData.InputFile);
                    }

                }
                catch
                {
                    radDock1.CloseAllWindows();
                    m_ScenarioWindows.Clear();
                    ShowResourceForm();
                }

                radRibbonBar1.StartMenuWidth = 0;
                radRibbonBar1.Refresh();
                radRibbonBar1.ExitButton.Click += new EventHandler(ExitButton_Click);
                radRibbonBar1.OptionsButton.Visibility = ElementVisibility.Collapsed;
                if (m_ScenarioWindows.Count == 0)
                {
                    ShowResourceForm();
                }
            }
            catch
            {
            }
            try
            {
                // start update check to as late as possible, so it will be removed from call path of LoadSettings
                new Thread(new ThreadStart(SoftwareUpdateCheck)) { IsBackground = true }.Start();
            }
            catch { }
            // A last grid refill reflects every scenario opened during startup.
            if (m_ResourcesForm != null)
            {
                m_ResourcesForm.FillResourceGrid(true);
            }
        }

        private void radRibbonBarGroup7_Click(object sender, EventArgs e)
        {
        }

    /// <summary>
    /// Opens the software update form
    /// </summary>
        private void radButtonElement11_Click(object sender, EventArgs e)
        {
            // The flag is set first, so the background check never opens its own dialog, even when
            // this click returns early because a dialog is already showing.
            m_cancelSoftwareCheck = true;
            try
            {
                if (SoftwareUpdateForm.IsShowing)
                {
                    return;
                }
                SoftwareUpdateForm softwareUpdateForm = new SoftwareUpdateForm(this);
                softwareUpdateForm.ShowDialog();
            }
            catch (Exception ex)
            {
                CommonControls.AppMessageBox.Instance.Show(this, ex.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }
    /// <summary>
    /// Resets window layout and settings
    /// </summary>
        private void radButtonElement12_Click(object sender, EventArgs e)
        {
            // Windows are closed and the list cleared before PurgeSettings, so nothing from this
            // session is saved back. Load and Shown then replay the startup sequence against the
            // default settings.
            this.radDock1.CloseAllWindows();
            this.m_ScenarioWindows.Clear();
            PurgeSettings();
            foreach (DockWindow win in this.radDock1.DockWindows)
            {
                win.Show();
            }
            this.MainForm_Load(this, EventArgs.Empty);
            this.MainForm_Shown(this, EventArgs.Empty);
            ShowResourceForm();
        }

        private void radButtonElement13_Click(object sender, EventArgs e)
        {
            SaveNewDefault();
        }

       

        /// <summary>
        /// Chooses a scenario the same way as radButtonElement2_Click, but stores the serialised
        /// MeasurementSettings in Settings.Default.DefaultVPA instead of a file. AddNewGraphChannel
        /// later applies it to each new scenario.
        /// </summary>
        private void SaveNewDefault()
        {
            try
            {
                ScenarioWindow win = null;
                if (m_ScenarioWindows.Count > 1)
                {
                    foreach (ScenarioWindow window in m_ScenarioWindows)
                    {
                        if (window.Resource == m_ActiveResource)
                        {
                            win = window;
                            break;
                        }
                        else
                        {
                            win = m_ScenarioWindows[0];
                        }
                    }

                }
                else
                {
                    if (m_ScenarioWindows.Count == 0)
                    {
                        AppMessageBox.Instance.Show(this, "Request for saving settings can not be processed. No virtual power meters available.", "Save New Defaults", MessageBoxButtons.OK, RadMessageIcon.Info);
                        return;
                    }
                    win = m_ScenarioWindows[0];
                }
                MeasurementSettings settings = new MeasurementSettings();
                settings.MeterSettings = VirtualPowerMeter.GetByResourceName(win.Resource).GetSettings().Clone();
                settings.WindowLayout = win.GetDockLayout();

                XmlSerializer ser = new XmlSerializer(settings.GetType());
                var writer = new StringWriter();
                ser.Serialize(writer, settings);
                Settings.Default.DefaultVPA = writer.ToString();
                Settings.Default.Save();
                CommonControls.AppMessageBox.Instance.Show(this, "Default configuration saved.", "Save New Defaults", MessageBoxButtons.OK, RadMessageIcon.Info);
            }
            catch (Exception ex)
            {
                CommonControls.AppMessageBox.Instance.Show(this, ex.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
            }

        }

        /// <summary>
        /// Builds a scenario for an explicit resource from MeasurementSettings XML held in a
        /// string. An empty resourceName only deserialises the text. On failure the half-built
        /// scenario's host is closed, or the scenario itself if no host was recorded, and the
        /// exception is rethrown after the cursor resets.
        /// </summary>
        public void OpenNewScenarioFromBMS(string contents, string resourceName)
        {
            ScenarioWindow scenario = null;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                this.Update();
                string text = contents;
                XmlSerializer ser = new XmlSerializer(typeof(MeasurementSettings));
                var reader = new StringReader(text);
                MeasurementSettings measurements = (MeasurementSettings)ser.Deserialize(reader);
                
                if (!string.IsNullOrEmpty(resourceName))
                {
                    VirtualPowerMeter vpm = VirtualPowerMeter.GetByResourceName(resourceName);
                    vpm.Reset();
                    scenario = new ScenarioWindow(resourceName);
                    m_ScenarioWindows.Add(scenario);
                    scenario.FormClosed += new FormClosedEventHandler(form_FormClosed);
                    HostWindow hw = radDock1.DockControl(scenario, DockPosition.Fill, DockType.Document);
                    scenario.GotFocus += new EventHandler(form_GotFocus);
                    scenario.Activated += new EventHandler(form_Activated);
                    scenario.RestoreSettings(measurements.WindowLayout);
                    AllowedDockState allowed = AllowedDockState.TabbedDocument | AllowedDockState.Hidden | AllowedDockState.Floating;
                    hw.DefaultFloatingSize = this.radDock1.Size;
                    hw.AllowedDockState = allowed;
                    hw.CloseAction = DockWindowCloseAction.Close;
                    if (m_scenarioWindowLookup.ContainsKey(scenario))
                    {
                        m_scenarioWindowLookup.Remove(scenario);
                    }
                    m_scenarioWindowLookup.Add(scenario, hw);
                    scenario.TextChanged += new EventHandler(scenario_TextChanged);
                    scenario.Update();
                    try
                    {
                        scenario.SuspendLayout();
                        Util.SuspendDrawing(this);
                        scenario.DockWindows(true);
                    }
                    finally
                    {
                        scenario.ResumeLayout();
                        Util.ResumeDrawing(this, true);
                        this.Update();
                    }
                    hw.Tag = scenario;
                    vpm.LoadSettings(measurements.MeterSettings);
                    vpm.RestoreExtendedSettings();
                    if (m_ResourcesForm != null)
                    {
                        m_ResourcesForm.FillResourceGrid(false);
                    }
                    hw.Disposed += new EventHandler(dockwin_Disposed);
                }
            }
            catch (Exception)
            {
                if (scenario != null)
                {
                    try
                    {
                        //close host as well as PPAS handles it poorly
                        m_scenarioWindowLookup[scenario].Close();
                        m_scenarioWindowLookup.Remove(scenario);
                    }
                    catch
                    {
                        scenario.Close();
                    }
                }
                // throw keeps the original stack. AddNewGraphChannel catches it and falls back to
                // a plain scenario.
                throw;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            if (m_ResourcesForm != null)
            {
                m_ResourcesForm.FillResourceGrid(true);
            }
        }

        /// <summary>
        /// Drawing is suspended at the start of every dock-state change. radDock1_DockStateChanged
        /// resumes it, except while closing, and MainForm_Resize also resumes it on maximise or
        /// restore.
        /// </summary>
        private void radDock1_DockStateChanging(object sender, DockStateChangingEventArgs e)
        {
            try
            {
                Util.SuspendDrawing(this);
            }
            catch { }
        }

        private void radDock1_DockChanged(object sender, EventArgs e)
        {
        }

        private void radDock1_DockStateChanged(object sender, DockWindowEventArgs e)
        {
            try
            {
                if (this.IsClosing == false)
                {
                    Util.ResumeDrawing(this, true);
                }
            }
            catch { }
        }

        /// <summary>
        /// Starts as Minimized, so the first Resize in the Normal or Maximized state counts as a
        /// change and resumes drawing.
        /// </summary>
        private FormWindowState m_LastWindowState = FormWindowState.Minimized;
        private void MainForm_Resize(object sender, EventArgs e)
        {
            if (this.WindowState != m_LastWindowState)
            {
                m_LastWindowState = this.WindowState;
                if (this.WindowState == FormWindowState.Maximized)
                {
                    Util.ResumeDrawing(this, true);
                }
                else if (this.WindowState == FormWindowState.Normal)
                {
                    Util.ResumeDrawing(this, true);
                }
            }
        }

        private void MainForm_ResizeEnd(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs every 1000 ms on the UI thread. The flag is cleared before the refill, so one
        /// refill covers every device event since the last tick.
        /// </summary>
        private void timer1_Tick_1(object sender, EventArgs e)
        {
            try
            {
                if (m_checkResources)
                {
                    m_checkResources = false;
                    if (this.m_ResourcesForm!=null)
                    {
                        this.m_ResourcesForm.FillResourceGrid(false);
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// components holds toolTip1 and timer1, so disposing it also stops the resource-check
        /// timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the ribbon, dock and status strip. Most text, sizes and images come from the
        /// form's resource file through ApplyResources. The wiring at the end connects Load, Shown,
        /// FormClosing and the resize events to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.radStatusStrip1 = new Telerik.WinControls.UI.RadStatusStrip();
            this.radDock1 = new Telerik.WinControls.UI.Docking.RadDock();
            this.documentContainer1 = new Telerik.WinControls.UI.Docking.DocumentContainer();
            this.documentTabStrip1 = new Telerik.WinControls.UI.Docking.DocumentTabStrip();
            this.documentWindow1 = new Telerik.WinControls.UI.Docking.DocumentWindow();
            this.toolWindow2 = new Telerik.WinControls.UI.Docking.ToolWindow();
            this.toolTabStrip3 = new Telerik.WinControls.UI.Docking.ToolTabStrip();
            this.radContextMenuManager1 = new Telerik.WinControls.UI.RadContextMenuManager();
            this.radRibbonBarButtonGroup2 = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.radButtonElement4 = new Telerik.WinControls.UI.RadButtonElement();
            this.radButtonElement5 = new Telerik.WinControls.UI.RadButtonElement();
            this.radRibbonBarButtonGroup3 = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.radRibbonBarButtonGroup4 = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.radLabelElement3 = new Telerik.WinControls.UI.RadLabelElement();
            this.radDropDownListElement1 = new Telerik.WinControls.UI.RadDropDownListElement();
            this.commandBarRowElement2 = new Telerik.WinControls.UI.CommandBarRowElement();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.radThemeManager1 = new Telerik.WinControls.RadThemeManager();
            this.radRibbonBarButtonGroup7 = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.radCheckBoxElement1 = new Telerik.WinControls.UI.RadCheckBoxElement();
            this.radRibbonBarButtonGroup8 = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.radTextBoxElement1 = new Telerik.WinControls.UI.RadTextBoxElement();
            this.radRibbonBarGroup5 = new Telerik.WinControls.UI.RadRibbonBarGroup();
            this.radButtonElement8 = new Telerik.WinControls.UI.RadButtonElement();
            this.radRibbonBarButtonGroup9 = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.radRibbonBar1 = new Telerik.WinControls.UI.RadRibbonBar();
            this.ribbonTab2 = new Telerik.WinControls.UI.RibbonTab();
            this.radRibbonBarGroup2 = new Telerik.WinControls.UI.RadRibbonBarGroup();
            this.radButtonElement7 = new Telerik.WinControls.UI.RadButtonElement();
            this.radButtonElement2 = new Telerik.WinControls.UI.RadButtonElement();
            this.radRibbonBarGroup6 = new Telerik.WinControls.UI.RadRibbonBarGroup();
            this.radRibbonBarButtonGroup10 = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.radLabelElement1 = new Telerik.WinControls.UI.RadLabelElement();
            this.radRibbonBarButtonGroup12 = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.radTextBoxElement2 = new Telerik.WinControls.UI.RadTextBoxElement();
            this.radButtonElement9 = new Telerik.WinControls.UI.RadButtonElement();
            this.radCheckBoxElement2 = new Telerik.WinControls.UI.RadCheckBoxElement();
            this.ribbonTab1 = new Telerik.WinControls.UI.RibbonTab();
            this.radRibbonBarGroup3 = new Telerik.WinControls.UI.RadRibbonBarGroup();
            this.radRibbonBarButtonGroup1 = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.radLabelElement2 = new Telerik.WinControls.UI.RadLabelElement();
            this.radButtonElement3 = new Telerik.WinControls.UI.RadButtonElement();
            this.radRibbonBarGroup4 = new Telerik.WinControls.UI.RadRibbonBarGroup();
            this.radRibbonBarButtonGroup13 = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.radButtonElement12 = new Telerik.WinControls.UI.RadButtonElement();
            this.radButtonElement13 = new Telerik.WinControls.UI.RadButtonElement();
            this.radRibbonBarButtonGroup5 = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.ThemeDropDownList = new Telerik.WinControls.UI.RadDropDownListElement();
            this.radRibbonBarGroup1 = new Telerik.WinControls.UI.RadRibbonBarGroup();
            this.radRibbonBarButtonGroup6 = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.radButtonElement1 = new Telerik.WinControls.UI.RadButtonElement();
            this.radRibbonBarGroup7 = new Telerik.WinControls.UI.RadRibbonBarGroup();
            this.radRibbonBarButtonGroup11 = new Telerik.WinControls.UI.RadRibbonBarButtonGroup();
            this.radButtonElement11 = new Telerik.WinControls.UI.RadButtonElement();
            this.radMenuItem1 = new Telerik.WinControls.UI.RadMenuItem();
            this.radButtonElement10 = new Telerik.WinControls.UI.RadButtonElement();
            this.panel1 = new Telerik.WinControls.UI.RadPanel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.radStatusStrip1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDock1)).BeginInit();
            this.radDock1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.documentContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentTabStrip1)).BeginInit();
            this.documentTabStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolTabStrip3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDropDownListElement1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRibbonBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ThemeDropDownList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radStatusStrip1
            // 
            resources.ApplyResources(this.radStatusStrip1, "radStatusStrip1");
            this.radStatusStrip1.Name = "radStatusStrip1";
            this.radStatusStrip1.SizingGrip = false;
            // 
            // radDock1
            // 
            this.radDock1.Controls.Add(this.documentContainer1);
            resources.ApplyResources(this.radDock1, "radDock1");
            this.radDock1.IsCleanUpTarget = true;
            this.radDock1.MainDocumentContainer = this.documentContainer1;
            this.radDock1.Name = "radDock1";
            this.radDock1.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.radDock1.ShowDocumentCloseButton = true;
            this.radDock1.TabStop = false;
            this.radDock1.DockWindowRemoved += new Telerik.WinControls.UI.Docking.DockWindowEventHandler(this.radDock1_DockWindowRemoved);
            this.radDock1.DockStateChanging += new Telerik.WinControls.UI.Docking.DockStateChangingEventHandler(this.radDock1_DockStateChanging);
            this.radDock1.DockStateChanged += new Telerik.WinControls.UI.Docking.DockWindowEventHandler(this.radDock1_DockStateChanged);
            this.radDock1.DockChanged += new System.EventHandler(this.radDock1_DockChanged);
            this.radDock1.Click += new System.EventHandler(this.radDock1_Click);
            this.radDock1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.radDock1_MouseClick);
            // 
            // documentContainer1
            // 
            this.documentContainer1.Name = "documentContainer1";
            this.documentContainer1.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.documentContainer1.SizeInfo.AbsoluteSize = new System.Drawing.Size(100, 168);
            this.documentContainer1.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Fill;
            this.documentContainer1.SizeInfo.SplitterCorrection = new System.Drawing.Size(0, -227);
            resources.ApplyResources(this.documentContainer1, "documentContainer1");
            this.documentContainer1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.documentContainer1_MouseClick);
            // 
            // documentTabStrip1
            // 
            this.documentTabStrip1.CanUpdateChildIndex = true;
            this.documentTabStrip1.Controls.Add(this.documentWindow1);
            resources.ApplyResources(this.documentTabStrip1, "documentTabStrip1");
            this.documentTabStrip1.Name = "documentTabStrip1";
            this.documentTabStrip1.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.documentTabStrip1.SelectedIndex = 0;
            this.documentTabStrip1.ShowItemCloseButton = true;
            this.documentTabStrip1.TabStop = false;
            // 
            // documentWindow1
            // 
            resources.ApplyResources(this.documentWindow1, "documentWindow1");
            this.documentWindow1.Name = "documentWindow1";
            this.documentWindow1.PreviousDockState = Telerik.WinControls.UI.Docking.DockState.TabbedDocument;
            // 
            // toolWindow2
            // 
            this.toolWindow2.Caption = null;
            resources.ApplyResources(this.toolWindow2, "toolWindow2");
            this.toolWindow2.Name = "toolWindow2";
            this.toolWindow2.PreviousDockState = Telerik.WinControls.UI.Docking.DockState.Docked;
            // 
            // toolTabStrip3
            // 
            this.toolTabStrip3.CanUpdateChildIndex = true;
            resources.ApplyResources(this.toolTabStrip3, "toolTabStrip3");
            this.toolTabStrip3.Name = "toolTabStrip3";
            this.toolTabStrip3.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.toolTabStrip3.SelectedIndex = 0;
            this.toolTabStrip3.TabStop = false;
            // 
            // radRibbonBarButtonGroup2
            // 
            resources.ApplyResources(this.radRibbonBarButtonGroup2, "radRibbonBarButtonGroup2");
            this.radRibbonBarButtonGroup2.Name = "radRibbonBarButtonGroup2";
            // 
            // radButtonElement4
            // 
            resources.ApplyResources(this.radButtonElement4, "radButtonElement4");
            this.radButtonElement4.Name = "radButtonElement4";
            // 
            // radButtonElement5
            // 
            resources.ApplyResources(this.radButtonElement5, "radButtonElement5");
            this.radButtonElement5.Name = "radButtonElement5";
            // 
            // radRibbonBarButtonGroup3
            // 
            resources.ApplyResources(this.radRibbonBarButtonGroup3, "radRibbonBarButtonGroup3");
            this.radRibbonBarButtonGroup3.Name = "radRibbonBarButtonGroup3";
            // 
            // radRibbonBarButtonGroup4
            // 
            resources.ApplyResources(this.radRibbonBarButtonGroup4, "radRibbonBarButtonGroup4");
            this.radRibbonBarButtonGroup4.Name = "radRibbonBarButtonGroup4";
            // 
            // radLabelElement3
            // 
            resources.ApplyResources(this.radLabelElement3, "radLabelElement3");
            this.radLabelElement3.Name = "radLabelElement3";
            this.radLabelElement3.TextWrap = true;
            // 
            // radDropDownListElement1
            // 
            this.radDropDownListElement1.AccessibleDescription = "Select Theme";
            this.radDropDownListElement1.AccessibleName = "Select Theme";
            resources.ApplyResources(this.radDropDownListElement1, "radDropDownListElement1");
            this.radDropDownListElement1.ArrowButtonMinWidth = 17;
            this.radDropDownListElement1.AutoCompleteAppend = null;
            this.radDropDownListElement1.AutoCompleteDataSource = null;
            this.radDropDownListElement1.AutoCompleteDisplayMember = null;
            this.radDropDownListElement1.AutoCompleteSuggest = null;
            this.radDropDownListElement1.AutoCompleteValueMember = null;
            this.radDropDownListElement1.DataMember = "";
            this.radDropDownListElement1.DataSource = null;
            this.radDropDownListElement1.DefaultValue = null;
            this.radDropDownListElement1.DisplayMember = "";
            this.radDropDownListElement1.DropDownAnimationEasing = Telerik.WinControls.RadEasingType.InQuad;
            this.radDropDownListElement1.DropDownAnimationEnabled = true;
            this.radDropDownListElement1.EditableElementText = "";
            this.radDropDownListElement1.EditorElement = this.radDropDownListElement1;
            this.radDropDownListElement1.EditorManager = null;
            this.radDropDownListElement1.Filter = null;
            this.radDropDownListElement1.FilterExpression = "";
            this.radDropDownListElement1.Focusable = true;
            this.radDropDownListElement1.FormatString = "";
            this.radDropDownListElement1.FormattingEnabled = true;
            this.radDropDownListElement1.ItemHeight = 18;
            this.radDropDownListElement1.MaxDropDownItems = 0;
            this.radDropDownListElement1.MaxLength = 32767;
            this.radDropDownListElement1.MaxValue = null;
            this.radDropDownListElement1.MinValue = null;
            this.radDropDownListElement1.Name = "radDropDownListElement1";
            this.radDropDownListElement1.NullValue = null;
            this.radDropDownListElement1.OwnerOffset = 0;
            this.radDropDownListElement1.ShowImageInEditorArea = true;
            this.radDropDownListElement1.SortStyle = Telerik.WinControls.Enumerations.SortStyle.None;
            this.radDropDownListElement1.Value = null;
            this.radDropDownListElement1.ValueMember = "";
            // 
            // commandBarRowElement2
            // 
            resources.ApplyResources(this.commandBarRowElement2, "commandBarRowElement2");
            this.commandBarRowElement2.MinSize = new System.Drawing.Size(25, 25);
            this.commandBarRowElement2.Name = "commandBarRowElement2";
            // 
            // radRibbonBarButtonGroup7
            // 
            resources.ApplyResources(this.radRibbonBarButtonGroup7, "radRibbonBarButtonGroup7");
            this.radRibbonBarButtonGroup7.Name = "radRibbonBarButtonGroup7";
            // 
            // radCheckBoxElement1
            // 
            resources.ApplyResources(this.radCheckBoxElement1, "radCheckBoxElement1");
            this.radCheckBoxElement1.Checked = false;
            this.radCheckBoxElement1.Name = "radCheckBoxElement1";
            this.radCheckBoxElement1.ReadOnly = false;
            this.radCheckBoxElement1.StretchVertically = false;
            // 
            // radRibbonBarButtonGroup8
            // 
            resources.ApplyResources(this.radRibbonBarButtonGroup8, "radRibbonBarButtonGroup8");
            this.radRibbonBarButtonGroup8.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radTextBoxElement1});
            this.radRibbonBarButtonGroup8.Name = "radRibbonBarButtonGroup8";
            this.radRibbonBarButtonGroup8.Orientation = System.Windows.Forms.Orientation.Vertical;
            // 
            // radTextBoxElement1
            // 
            resources.ApplyResources(this.radTextBoxElement1, "radTextBoxElement1");
            this.radTextBoxElement1.MinSize = new System.Drawing.Size(140, 0);
            this.radTextBoxElement1.Name = "radTextBoxElement1";
            this.radTextBoxElement1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // radRibbonBarGroup5
            // 
            resources.ApplyResources(this.radRibbonBarGroup5, "radRibbonBarGroup5");
            this.radRibbonBarGroup5.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radCheckBoxElement1,
            this.radRibbonBarButtonGroup8});
            this.radRibbonBarGroup5.MaxSize = new System.Drawing.Size(0, 0);
            this.radRibbonBarGroup5.MinSize = new System.Drawing.Size(0, 0);
            this.radRibbonBarGroup5.Name = "radRibbonBarGroup5";
            // 
            // radButtonElement8
            // 
            resources.ApplyResources(this.radButtonElement8, "radButtonElement8");
            this.radButtonElement8.Name = "radButtonElement8";
            // 
            // radRibbonBarButtonGroup9
            // 
            resources.ApplyResources(this.radRibbonBarButtonGroup9, "radRibbonBarButtonGroup9");
            this.radRibbonBarButtonGroup9.Name = "radRibbonBarButtonGroup9";
            this.radRibbonBarButtonGroup9.Orientation = System.Windows.Forms.Orientation.Vertical;
            // 
            // radRibbonBar1
            // 
            this.radRibbonBar1.CommandTabs.AddRange(new Telerik.WinControls.RadItem[] {
            this.ribbonTab2,
            this.ribbonTab1});
            this.radRibbonBar1.ExitButton.Text = resources.GetString("radRibbonBar1.ExitButton.Text");
            resources.ApplyResources(this.radRibbonBar1, "radRibbonBar1");
            this.radRibbonBar1.Name = "radRibbonBar1";
            this.radRibbonBar1.OptionsButton.Text = resources.GetString("radRibbonBar1.OptionsButton.Text");
            this.radRibbonBar1.QuickAccessToolbarBelowRibbon = true;
            this.radRibbonBar1.ShowHelpButton = true;
            this.radRibbonBar1.StartMenuItems.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuItem1});
            this.radRibbonBar1.Click += new System.EventHandler(this.radRibbonBar1_Click);
            this.radRibbonBar1.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.radRibbonBar1_HelpRequested);
            ((Telerik.WinControls.UI.RadRibbonBarElement)(this.radRibbonBar1.GetChildAt(0))).Text = resources.GetString("resource.Text");
            ((Telerik.WinControls.UI.RibbonBar.RibbonBarCaptionFillPrimitive)(this.radRibbonBar1.GetChildAt(0).GetChildAt(1))).StretchVertically = true;
            ((Telerik.WinControls.UI.RadApplicationMenuButtonElement)(this.radRibbonBar1.GetChildAt(0).GetChildAt(5))).Image = null;
            ((Telerik.WinControls.UI.RadImageButtonElement)(this.radRibbonBar1.GetChildAt(0).GetChildAt(6).GetChildAt(1))).DefaultSize = new System.Drawing.Size(0, 0);
            ((Telerik.WinControls.UI.RadImageButtonElement)(this.radRibbonBar1.GetChildAt(0).GetChildAt(6).GetChildAt(1))).Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.Alignment")));
            // 
            // ribbonTab2
            // 
            resources.ApplyResources(this.ribbonTab2, "ribbonTab2");
            this.ribbonTab2.IsSelected = true;
            this.ribbonTab2.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radRibbonBarGroup2,
            this.radRibbonBarGroup6});
            this.ribbonTab2.Name = "ribbonTab2";
            this.ribbonTab2.UseMnemonic = false;
            // 
            // radRibbonBarGroup2
            // 
            this.radRibbonBarGroup2.AccessibleDescription = "Settings";
            this.radRibbonBarGroup2.AccessibleName = "Settings";
            resources.ApplyResources(this.radRibbonBarGroup2, "radRibbonBarGroup2");
            this.radRibbonBarGroup2.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radButtonElement7,
            this.radButtonElement2});
            this.radRibbonBarGroup2.Name = "radRibbonBarGroup2";
            // 
            // radButtonElement7
            // 
            resources.ApplyResources(this.radButtonElement7, "radButtonElement7");
            this.radButtonElement7.Image = global::CommonControls.Properties.Resources.OpenSettings;
            this.radButtonElement7.Name = "radButtonElement7";
            this.radButtonElement7.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.radButtonElement7.Click += new System.EventHandler(this.radButtonElement7_Click);
            // 
            // radButtonElement2
            // 
            resources.ApplyResources(this.radButtonElement2, "radButtonElement2");
            this.radButtonElement2.Image = global::CommonControls.Properties.Resources.SaveSettings;
            this.radButtonElement2.Name = "radButtonElement2";
            this.radButtonElement2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.radButtonElement2.Click += new System.EventHandler(this.radButtonElement2_Click);
            // 
            // radRibbonBarGroup6
            // 
            resources.ApplyResources(this.radRibbonBarGroup6, "radRibbonBarGroup6");
            this.radRibbonBarGroup6.AutoSize = true;
            this.radRibbonBarGroup6.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radRibbonBarButtonGroup10,
            this.radRibbonBarButtonGroup12,
            this.radCheckBoxElement2});
            this.radRibbonBarGroup6.Name = "radRibbonBarGroup6";
            this.radRibbonBarGroup6.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.radRibbonBarGroup6.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // radRibbonBarButtonGroup10
            // 
            resources.ApplyResources(this.radRibbonBarButtonGroup10, "radRibbonBarButtonGroup10");
            this.radRibbonBarButtonGroup10.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radLabelElement1});
            this.radRibbonBarButtonGroup10.Name = "radRibbonBarButtonGroup10";
            // 
            // radLabelElement1
            // 
            resources.ApplyResources(this.radLabelElement1, "radLabelElement1");
            this.radLabelElement1.Name = "radLabelElement1";
            this.radLabelElement1.TextWrap = true;
            // 
            // radRibbonBarButtonGroup12
            // 
            resources.ApplyResources(this.radRibbonBarButtonGroup12, "radRibbonBarButtonGroup12");
            this.radRibbonBarButtonGroup12.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radTextBoxElement2,
            this.radButtonElement9});
            this.radRibbonBarButtonGroup12.Name = "radRibbonBarButtonGroup12";
            // 
            // radTextBoxElement2
            // 
            resources.ApplyResources(this.radTextBoxElement2, "radTextBoxElement2");
            this.radTextBoxElement2.Name = "radTextBoxElement2";
            this.radTextBoxElement2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.radTextBoxElement2.TextChanged += new System.EventHandler(this.radTextBoxElement2_TextChanged);
            // 
            // radButtonElement9
            // 
            resources.ApplyResources(this.radButtonElement9, "radButtonElement9");
            this.radButtonElement9.Name = "radButtonElement9";
            this.radButtonElement9.Click += new System.EventHandler(this.radButtonElement9_Click);
            // 
            // radCheckBoxElement2
            // 
            resources.ApplyResources(this.radCheckBoxElement2, "radCheckBoxElement2");
            this.radCheckBoxElement2.Checked = false;
            this.radCheckBoxElement2.Name = "radCheckBoxElement2";
            this.radCheckBoxElement2.ReadOnly = false;
            this.radCheckBoxElement2.StretchVertically = false;
            this.radCheckBoxElement2.CheckStateChanged += new System.EventHandler(this.radCheckBoxElement2_Click);
            // 
            // ribbonTab1
            // 
            this.ribbonTab1.AccessibleDescription = "View";
            this.ribbonTab1.AccessibleName = "View";
            resources.ApplyResources(this.ribbonTab1, "ribbonTab1");
            this.ribbonTab1.AutoSize = true;
            this.ribbonTab1.IsSelected = false;
            this.ribbonTab1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radRibbonBarGroup3,
            this.radRibbonBarGroup4,
            this.radRibbonBarGroup1,
            this.radRibbonBarGroup7});
            this.ribbonTab1.Name = "ribbonTab1";
            this.ribbonTab1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ribbonTab1.Title = "View";
            this.ribbonTab1.UseMnemonic = false;
            // 
            // radRibbonBarGroup3
            // 
            resources.ApplyResources(this.radRibbonBarGroup3, "radRibbonBarGroup3");
            this.radRibbonBarGroup3.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radRibbonBarButtonGroup1});
            this.radRibbonBarGroup3.Name = "radRibbonBarGroup3";
            // 
            // radRibbonBarButtonGroup1
            // 
            resources.ApplyResources(this.radRibbonBarButtonGroup1, "radRibbonBarButtonGroup1");
            this.radRibbonBarButtonGroup1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radLabelElement2,
            this.radButtonElement3});
            this.radRibbonBarButtonGroup1.Name = "radRibbonBarButtonGroup1";
            this.radRibbonBarButtonGroup1.Orientation = System.Windows.Forms.Orientation.Vertical;
            // 
            // radLabelElement2
            // 
            resources.ApplyResources(this.radLabelElement2, "radLabelElement2");
            this.radLabelElement2.Name = "radLabelElement2";
            this.radLabelElement2.TextWrap = true;
            // 
            // radButtonElement3
            // 
            resources.ApplyResources(this.radButtonElement3, "radButtonElement3");
            this.radButtonElement3.Name = "radButtonElement3";
            this.radButtonElement3.ShowBorder = false;
            this.radButtonElement3.Click += new System.EventHandler(this.radButtonElement3_Click);
            // 
            // radRibbonBarGroup4
            // 
            resources.ApplyResources(this.radRibbonBarGroup4, "radRibbonBarGroup4");
            this.radRibbonBarGroup4.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radRibbonBarButtonGroup13,
            this.radRibbonBarButtonGroup5});
            this.radRibbonBarGroup4.MinSize = new System.Drawing.Size(200, 86);
            this.radRibbonBarGroup4.Name = "radRibbonBarGroup4";
            this.radRibbonBarGroup4.Orientation = System.Windows.Forms.Orientation.Vertical;
            // 
            // radRibbonBarButtonGroup13
            // 
            resources.ApplyResources(this.radRibbonBarButtonGroup13, "radRibbonBarButtonGroup13");
            this.radRibbonBarButtonGroup13.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radButtonElement12,
            this.radButtonElement13});
            this.radRibbonBarButtonGroup13.Name = "radRibbonBarButtonGroup13";
            this.radRibbonBarButtonGroup13.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // radButtonElement12
            // 
            resources.ApplyResources(this.radButtonElement12, "radButtonElement12");
            this.radButtonElement12.Image = global::CommonControls.Properties.Resources.DefaultSettings;
            this.radButtonElement12.Name = "radButtonElement12";
            this.radButtonElement12.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radButtonElement12.Click += new System.EventHandler(this.radButtonElement12_Click);
            // 
            // radButtonElement13
            // 
            resources.ApplyResources(this.radButtonElement13, "radButtonElement13");
            this.radButtonElement13.Image = global::CommonControls.Properties.Resources.System_Save_icon;
            this.radButtonElement13.Name = "radButtonElement13";
            this.radButtonElement13.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radButtonElement13.Click += new System.EventHandler(this.radButtonElement13_Click);
            // 
            // radRibbonBarButtonGroup5
            // 
            resources.ApplyResources(this.radRibbonBarButtonGroup5, "radRibbonBarButtonGroup5");
            this.radRibbonBarButtonGroup5.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.ThemeDropDownList});
            this.radRibbonBarButtonGroup5.Name = "radRibbonBarButtonGroup5";
            this.radRibbonBarButtonGroup5.Orientation = System.Windows.Forms.Orientation.Vertical;
            // 
            // ThemeDropDownList
            // 
            this.ThemeDropDownList.AccessibleDescription = "Select Theme";
            this.ThemeDropDownList.AccessibleName = "Select Theme";
            resources.ApplyResources(this.ThemeDropDownList, "ThemeDropDownList");
            this.ThemeDropDownList.ArrowButtonMinWidth = 17;
            this.ThemeDropDownList.AutoCompleteAppend = null;
            this.ThemeDropDownList.AutoCompleteDataSource = null;
            this.ThemeDropDownList.AutoCompleteDisplayMember = null;
            this.ThemeDropDownList.AutoCompleteSuggest = null;
            this.ThemeDropDownList.AutoCompleteValueMember = null;
            this.ThemeDropDownList.DataMember = "";
            this.ThemeDropDownList.DataSource = null;
            this.ThemeDropDownList.DefaultValue = null;
            this.ThemeDropDownList.DisplayMember = "";
            this.ThemeDropDownList.DropDownAnimationEasing = Telerik.WinControls.RadEasingType.InQuad;
            this.ThemeDropDownList.DropDownAnimationEnabled = true;
            this.ThemeDropDownList.EditableElementText = "";
            this.ThemeDropDownList.EditorElement = this.ThemeDropDownList;
            this.ThemeDropDownList.EditorManager = null;
            this.ThemeDropDownList.Filter = null;
            this.ThemeDropDownList.FilterExpression = "";
            this.ThemeDropDownList.Focusable = true;
            this.ThemeDropDownList.FormatString = "";
            this.ThemeDropDownList.FormattingEnabled = true;
            this.ThemeDropDownList.ItemHeight = 18;
            this.ThemeDropDownList.MaxDropDownItems = 0;
            this.ThemeDropDownList.MaxLength = 32767;
            this.ThemeDropDownList.MaxValue = null;
            this.ThemeDropDownList.MinSize = new System.Drawing.Size(200, 0);
            this.ThemeDropDownList.MinValue = null;
            this.ThemeDropDownList.Name = "ThemeDropDownList";
            this.ThemeDropDownList.NullValue = null;
            this.ThemeDropDownList.OwnerOffset = 0;
            this.ThemeDropDownList.ShowImageInEditorArea = true;
            this.ThemeDropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.None;
            this.ThemeDropDownList.Value = null;
            this.ThemeDropDownList.ValueMember = "";
            this.ThemeDropDownList.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.ThemeDropDownList_SelectedIndexChanged);
            // 
            // radRibbonBarGroup1
            // 
            resources.ApplyResources(this.radRibbonBarGroup1, "radRibbonBarGroup1");
            this.radRibbonBarGroup1.AutoSize = true;
            this.radRibbonBarGroup1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radRibbonBarButtonGroup6});
            this.radRibbonBarGroup1.Name = "radRibbonBarGroup1";
            // 
            // radRibbonBarButtonGroup6
            // 
            resources.ApplyResources(this.radRibbonBarButtonGroup6, "radRibbonBarButtonGroup6");
            this.radRibbonBarButtonGroup6.AutoSize = true;
            this.radRibbonBarButtonGroup6.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radButtonElement1});
            this.radRibbonBarButtonGroup6.Name = "radRibbonBarButtonGroup6";
            this.radRibbonBarButtonGroup6.Orientation = System.Windows.Forms.Orientation.Vertical;
            // 
            // radButtonElement1
            // 
            resources.ApplyResources(this.radButtonElement1, "radButtonElement1");
            this.radButtonElement1.AutoSize = true;
            this.radButtonElement1.Image = global::CommonControls.Properties.Resources.DisplaySettings;
            this.radButtonElement1.Name = "radButtonElement1";
            this.radButtonElement1.ShowBorder = false;
            this.radButtonElement1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.radButtonElement1.Click += new System.EventHandler(this.radButtonElement1_Click_1);
            // 
            // radRibbonBarGroup7
            // 
            resources.ApplyResources(this.radRibbonBarGroup7, "radRibbonBarGroup7");
            this.radRibbonBarGroup7.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radRibbonBarButtonGroup11});
            this.radRibbonBarGroup7.Name = "radRibbonBarGroup7";
            this.radRibbonBarGroup7.Click += new System.EventHandler(this.radRibbonBarGroup7_Click);
            // 
            // radRibbonBarButtonGroup11
            // 
            resources.ApplyResources(this.radRibbonBarButtonGroup11, "radRibbonBarButtonGroup11");
            this.radRibbonBarButtonGroup11.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radButtonElement11});
            this.radRibbonBarButtonGroup11.Name = "radRibbonBarButtonGroup11";
            // 
            // radButtonElement11
            // 
            resources.ApplyResources(this.radButtonElement11, "radButtonElement11");
            this.radButtonElement11.Image = global::CommonControls.Properties.Resources.SoftwareDownload;
            this.radButtonElement11.ImageAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.radButtonElement11.Name = "radButtonElement11";
            this.radButtonElement11.PositionOffset = new System.Drawing.SizeF(0F, 0F);
            this.radButtonElement11.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.radButtonElement11.Click += new System.EventHandler(this.radButtonElement11_Click);
            // 
            // radMenuItem1
            // 
            resources.ApplyResources(this.radMenuItem1, "radMenuItem1");
            this.radMenuItem1.Name = "radMenuItem1";
            // 
            // radButtonElement10
            // 
            resources.ApplyResources(this.radButtonElement10, "radButtonElement10");
            this.radButtonElement10.AutoSize = true;
            this.radButtonElement10.Image = global::CommonControls.Properties.Resources.DisplaySettings;
            this.radButtonElement10.Name = "radButtonElement10";
            this.radButtonElement10.ShowBorder = false;
            this.radButtonElement10.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radDock1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick_1);
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.radStatusStrip1);
            this.Controls.Add(this.radRibbonBar1);
            this.HelpButton = true;
            this.MainMenuStrip = null;
            this.Name = "MainForm";
            this.RootElement.ApplyShapeToControl = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.ResizeEnd += new System.EventHandler(this.MainForm_ResizeEnd);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.radStatusStrip1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDock1)).EndInit();
            this.radDock1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.documentContainer1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentTabStrip1)).EndInit();
            this.documentTabStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolTabStrip3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDropDownListElement1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRibbonBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ThemeDropDownList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Two list-view items are equal when their Tag fields refer to the same object; Tag is
        /// typed object, so == compares references, not values.
        /// </summary>
        private class MenuItemComparer : IEqualityComparer<ListViewDataItem>
        {
            public bool Equals(ListViewDataItem x, ListViewDataItem y)
            {
                return x.Tag == y.Tag;
            }

            public int GetHashCode(ListViewDataItem obj)
            {
                return obj.GetHashCode();
            }
        }
    }
}
