using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using PowerMeterManagement;

namespace CommonControls
{
    /// <summary>
    /// Form that keeps track of what physical power meter resources are available and offers
    /// methods to manage VirtualPowerMeter's also.
    /// </summary>
    internal partial class ResourcesForm : NonBlurScrollForm
    {
        /// <summary>
        /// A reference to the parent window that is a MainForm.
        /// </summary>
        private MainForm m_parent;

        /// <summary>
        /// Used to expand meter resource codes to human-readable descriptive text.
        /// Used as a cache to avoid re-connecting to VPMs and repeatedly querying
        /// them for their info.
        /// </summary>
        private Dictionary<string, String> mResourceDescriptions = new Dictionary<string, String>();

        /// <summary>
        /// Raised when resources are plugged in or removed.
        /// </summary>
        internal static event EventHandler<USBPlugEventArgs> USBPlugEvent;

        /// <summary>
        /// Resource names from the previous FillResourceGrid pass. Each pass compares the new list
        /// against this one to build the plug event, then replaces it.
        /// </summary>
        private List<String> m_resourceList = new List<String>();

        /// <summary>
        /// Initializes a new ResoruceForm with a reference to the parent MainForm.
        /// </summary>
        /// <param name="parent">A reference to the parent MainForm.</param>
        public ResourcesForm(MainForm parent)
        {
            m_parent = parent;

            InitializeComponent();
            // Modal is only true once the form is shown with ShowDialog, so the button layout is
            // chosen in Load rather than in the constructor.
            Load += ResourcesForm_Load;
        }

        /// <summary>
        /// Event handler for the form's initialize.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event args for this event.</param>
        private void ResourcesForm_Load(object sender, EventArgs e)
        {
            // Modal use picks resources for one new meter. OK and Cancel replace the new-analyzer
            // button, simulation is unavailable, and the selection is stored in Resource instead
            // of opening a view.
            if (Modal)
            {
                radLabel1.Text = "Select up to 8 resources for this new virtual power meter.";
                radButtonElement2.Visibility = ElementVisibility.Hidden;
                radButtonElement3.Visibility = ElementVisibility.Visible;
                radButtonElement4.Visibility = ElementVisibility.Visible;
                radButtonElement7.Enabled = false;
                radButtonElement7.Visibility = ElementVisibility.Collapsed;
            }
            else
            {
                radButtonElement7.Enabled = true;
                radButtonElement7.Visibility = ElementVisibility.Visible;
            }

            // The first fill passes true, so no USBPlugEvent is raised even though every resource
            // looks new against the empty previous list.
            FillResourceGrid(true);
        }

        #region Resource Enumeration and Firmware Update

        /// <summary>
        /// Returns the list of VISA resources recognized as valid anywhere.
        /// </summary>
        /// <returns></returns>
        public static string[] GetAvailableResources()
        {
            return VirtualPowerMeter.FindResources();
        }

        /// <summary>
        /// Fills the resource grid with the available resources and their info.
        /// 
        /// Will need to be re-done when resources are opened - becuase an opened
        /// resource presumably is to be re-used as per PSAND-86.
        /// </summary>
        public void FillResourceGrid(bool bypassUSBEvents = false)
        {
            try
            {
                // All work runs through Invoke so the grid is updated on the UI thread. Any
                // exception, including one from Invoke itself, ends up in the outer catch and
                // leaves the grid as far as it got.
                Invoke((Action)(delegate()
                {
                    string descMaster = "Model: {0}, Serial {1}";
                    System.Threading.Thread.Sleep(10);

                    List<String> resourceList = new List<string>(GetAvailableResources());
                    resourceList.Remove(""); // Don't show info on the VPM here.

                    // Check for events too, and fire off the events that need firing (USBPlugEvent).

                    USBPlugEventArgs.UsbEventType plugEvType = USBPlugEventArgs.UsbEventType.Add;
                    int remCount = 0;

                    List<String> updatedResList = new List<string>();

                    // Names in the old list but not the new one count as removed. updatedResList
                    // holds the removed names first, then the added ones.
                    foreach (string oldResource in m_resourceList)
                    {
                        if (!resourceList.Contains(oldResource))
                        {
                            updatedResList.Add(oldResource);
                            plugEvType = USBPlugEventArgs.UsbEventType.Remove;
                            remCount++;
                        }
                    }

                    foreach (string newResource in resourceList)
                    {
                        if (!m_resourceList.Contains(newResource))
                        {
                            updatedResList.Add(newResource);
                        }
                    }

                    // The type stays Add unless something was removed. If the new list is longer
                    // than the old list minus the removals, something was also added, so the type
                    // becomes Both. Example: old {A,B}, new {B,C} gives remCount 1, and 2-1=1 < 2,
                    // so Both with {A,C}.
                    if (m_resourceList.Count - remCount < resourceList.Count && plugEvType == USBPlugEventArgs.UsbEventType.Remove)
                    {
                        plugEvType = USBPlugEventArgs.UsbEventType.Both;
                    }

                    // The list is replaced before the rows are built, so the next pass diffs
                    // against this one even if row building fails.
                    m_resourceList = resourceList;

                    var resArray = resourceList.ToArray();

                    // Non localized, not to be seen by end user. Right-click
                    // context menu to open new VPM.
                    MenuItem mi = new MenuItem("New Virtual Power Analyzer...");
                    mi.Click += item_Click;
                    MenuItem mi2 = new MenuItem("Interactive Control...");
                    mi2.Click += item2_Click;

                    // The menu is rebuilt on every refresh. ContextMenu_Popup addresses the items
                    // by index, 0 for the new analyzer and 1 for interactive control, so this
                    // order must stay.
                    radGridView1.ContextMenu = new ContextMenu(new MenuItem[] { mi, mi2 });
                    radGridView1.ContextMenu.Popup += ContextMenu_Popup;

                    int idx = 0;
                    try
                    {
                        VirtualPowerMeter[] activeMeters = VirtualPowerMeter.GetActiveMeters();
                        // If any step in this loop throws, the catch below ends the loop and the
                        // rows added so far remain. The channel defaults, label and title below
                        // still run for them.
                        radGridView1.Rows.Clear();
                        foreach (string resource in resArray)
                        {
                            // Don't allow user to select the Cyclops VPM.
                            if (resource.Contains("0x4540"))
                            {
                                continue;
                            }

                            // Try setting values for meters that are already open - we want to be able to use them.
                            bool isOpened = false;
                            string scenario = "";
                            foreach (VirtualPowerMeter openVPM in activeMeters)
                            {
                                // A case-insensitive containment check, so a resource that is one
                                // part of a ';'-joined meter name still matches.
                                if (openVPM.ResourceName != null && openVPM.ResourceName.ToLower().Contains(resource.ToString().ToLower()))
                                {
                                    scenario = ScenarioWindow.GetTitleBarText(openVPM).Replace(" – ", "");
                                    isOpened = true;

                                    string strVal = null;
                                    // A cached description means the open meter is not queried
                                    // again. Only the first matching meter is used.
                                    if (mResourceDescriptions.TryGetValue(resource, out strVal))
                                    {
                                        break;
                                    }

                                    // The description is taken from channel CH1 only.
                                    string serial = openVPM.GetChannelSerialNumber("CH1");
                                    string model = openVPM.GetChannelModelNumber("CH1");
                                    strVal = string.Format(descMaster, model, serial);
                                    mResourceDescriptions.Add(resource, strVal);
                                    break;
                                }
                            }
                            if (!isOpened)
                            {
                                string strVal = null;
                                // An unopened resource with no cached description is opened
                                // briefly just to read the CH1 model and serial. The finally block
                                // closes it even if a query throws. In that case nothing is cached
                                // and the row shows the raw resource name.
                                if (!mResourceDescriptions.TryGetValue(resource, out strVal))
                                {
                                    VirtualPowerMeter tempMeter = null;
                                    try
                                    {
                                        tempMeter = new VirtualPowerMeter(resource);
                                        string serial = tempMeter.GetChannelSerialNumber("CH1");
                                        string model = tempMeter.GetChannelModelNumber("CH1");
                                        strVal = string.Format(descMaster, model, serial);
                                        mResourceDescriptions.Add(resource, strVal);
                                    }
                                    catch (Exception)
                                    {
                                        // The row falls back to the raw resource name.
                                    }
                                    finally
                                    {
                                        if (tempMeter != null)
                                        {
                                            tempMeter.Close(true);
                                        }
                                    }
                                }
                            }

                            Image img = Properties.Resources.Small55000;
                            String desc = null;
                            bool foundDesc = mResourceDescriptions.TryGetValue(resource, out desc);

                            GridViewRowInfo row = radGridView1.Rows.AddNew();

                            GridViewDataColumn col = radGridView1.Columns[1];

                            // Column indices follow the designer order: 0 Select, 1 Model, 2
                            // Channel, 3 Resource, 4 Scenario. Select and Channel are locked for
                            // resources already in use, and CellFormatting also forces Select to
                            // false on those rows.
                            row.Cells[0].ReadOnly = isOpened;
                            row.Cells[0].Value = false;

                            row.Cells[1].Value = img;
                            row.Cells[1].ReadOnly = true;

                            row.Cells[2].ReadOnly = isOpened;

                            row.Cells[3].ReadOnly = true;
                            row.Cells[4].ReadOnly = true;

                            // The cell shows the description when one is known, otherwise the raw
                            // resource name.
                            if (foundDesc)
                            {
                                row.Cells[3].Value = desc;
                            }
                            else
                            {
                                row.Cells[3].Value = resource;
                            }

                            // The Tag always keeps the raw resource name. Selection code reads the
                            // Tag, not the displayed text.
                            row.Cells[3].Tag = resource;
                            row.Cells[4].Value = scenario;

                            idx++;

                        }
                    }
                    catch (System.Exception exx)
                    {
                        // Probably because there is no vpm window open - ignore
                    }

                    // Default the channel to the row index...
                    List<object> cells = new List<object>();
                    // Channel choices are CH1 to CHn, where n is the row count capped at 16. Each
                    // row defaults to CH(index+1). Example: 3 rows give the choices CH1 to CH3 and
                    // the values CH1, CH2, CH3.
                    var gvc = radGridView1.Columns[2] as GridViewComboBoxColumn;
                    for (int i = 1; i <= radGridView1.Rows.Count; i++)
                    {
                        if (i > 16)
                        {
                            break;
                        }
                        cells.Add("CH" + i);
                    }

                    gvc.DataSource = cells.ToArray();

                    for (int i = 0; i < radGridView1.Rows.Count; i++)
                    {
                        radGridView1.Rows[i].Cells[2].Value = "CH" + (i + 1);
                    }

                    NoResourceLabel.Visible = radGridView1.RowCount == 0;

                    // Lastly, send the PlugEvent, if need be...

                    var evHan = USBPlugEvent;
                    // No event is raised when bypassing, or when nothing was added or removed. The
                    // handler is copied to a local first, so an unsubscribe after the null check
                    // cannot make the call fail.
                    if (evHan != null && !bypassUSBEvents && updatedResList.Count != 0)
                    {
                        evHan(this, new USBPlugEventArgs(updatedResList.ToArray(), plugEvType));
                    }

                    Text = "Available Resources: " + radGridView1.RowCount;
                }));
            }
            catch (Exception e)
            {
            }
        }

        #endregion 

        #region UI Event Handlers

        /// <summary>
        /// Prompts the custom context menu when the user opens it.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event args for this event.</param>
        void ContextMenu_Popup(object sender, EventArgs e)
        {
            // Right-clicking checks the first selected row, so the menu actions include it. Both
            // items are then shown according to that row's Select value.
            if (radGridView1.SelectedRows.Count > 0)
            {
                radGridView1.SelectedRows[0].Cells[0].Value = true;

                radGridView1.ContextMenu.MenuItems[1].Visible = (bool)radGridView1.SelectedRows[0].Cells[0].Value;
                radGridView1.ContextMenu.MenuItems[0].Visible = (bool)radGridView1.SelectedRows[0].Cells[0].Value;
            }
        }

        /// <summary>
        /// Perform a firmware update in response to a user prompt.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        void item3_Click(object sender, EventArgs e)
        {
            // Success is shown only when FirmwareCheck returns true. That requires a selection, no
            // exception, and a dialog that was not cancelled.
            if (FirmwareCheck(true))
            {
                AppMessageBox.Instance.Show(m_parent, "Firmware update succeeded.", "Success", MessageBoxButtons.OK, RadMessageIcon.Info);
            }
        }

        /// <summary>
        /// Open an interactive control in response to a user promnpt.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void item2_Click(Object sender, EventArgs e)
        {
            OpenInteractiveControl();
        }

        /// <summary>
        /// Open a new virtual channel in response to a user prompt.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void item_Click(Object sender, EventArgs e)
        {
            OpenNewChannel();
        }

        /// <summary>
        /// The resource that was created by the user with this method.
        /// </summary>
        public String Resource { get; protected set; }

        /// <summary>
        /// Prompt to open interactive controls of the desired resource.
        /// </summary>
        /// <param name="showMessage">
        /// An indication of weither the method should show message box or not if no resource is selected.
        /// </param>
        /// <returns>Indication of success/failure.</returns>
        bool OpenInteractiveControl(bool showMessage = true)
        {
            try
            {
                var strResources = string.Empty;
                var lstResources = new List<string>();
                var lstIndex = new List<int>();

                // Only checked rows that are not read-only count. Read-only rows belong to meters
                // that are already open.
                foreach (GridViewRowInfo r in radGridView1.Rows)
                {
                    if (r.Cells[0].Value != null && (bool)r.Cells[0].Value)
                    {
                        if (r.Cells[0].ReadOnly) continue;

                        // Each entry is "Channel|resource" so that sorting orders the resources by
                        // their chosen channel. Only the part after '|' is kept when joining.
                        lstResources.Add((string)r.Cells["Channel"].Value + "|" + (string)r.Cells["Resource"].Tag);

                        for (int j = 0; j < r.Cells.Count; j++)
                        {
                            lstIndex.Add(r.Index);
                        }
                    }
                }

                // This is a string sort, so CH10 sorts before CH2.
                lstResources.Sort();

                foreach (var res in lstResources)
                {
                    if (strResources != string.Empty)
                    {
                        strResources += ";";
                    }
                    // Joined with ';' into one multi-resource name. Example: B on CH2 and A on CH1
                    // give "A;B".
                    strResources += res.Split('|')[1];
                }

                #region Exception: No Row is selected and no available row

                // With nothing selected, the message is optional and no window opens.
                if (strResources == string.Empty)
                {
                    if (showMessage)
                    {
                        AppMessageBox.Instance.Show(this, "No resources selected. Please mark the checkbox for at least one resource.", "No resources", MessageBoxButtons.OK, RadMessageIcon.Info);
                    }
                    return false;
                }

                #endregion

                // Modal callers read Resource after the dialog closes. No control window is opened
                // here in that case.
                if (Modal)
                {
                    Resource = strResources;
                }
                else
                {
                    var f = new ScpiInteractiveControlForm(strResources);
                    f.Show(this);
                }
            }
            catch (Exception ex)
            {
                AppMessageBox.Instance.Show(this, ex.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Start firmware update.
        /// </summary>
        /// <param name="showMessage">
        /// Indication of weither showing message may be required or not.
        /// </param>
        /// <returns>
        /// Indication of the success of the operation.
        /// </returns>
        private bool FirmwareCheck(bool showMessage = true)
        {
            bool canceled = false;
            try
            {
                var strResources = string.Empty;
                var lstResources = new List<string>();
                var lstIndex = new List<int>();

                foreach (GridViewRowInfo r in radGridView1.Rows)
                {
                    if (r.Cells[0].Value != null && (bool)r.Cells[0].Value)
                    {
                        if (r.Cells[0].ReadOnly) continue;

                        lstResources.Add((string)r.Cells["Channel"].Value + "|" + (string)r.Cells["Resource"].Tag);

                        for (int j = 0; j < r.Cells.Count; j++)
                        {
                            lstIndex.Add(r.Index);
                        }
                    }
                }

                lstResources.Sort();

                foreach (var res in lstResources)
                {
                    if (strResources != string.Empty)
                    {
                        strResources += ";";
                    }
                    strResources += res.Split('|')[1];
                }

                #region Exception: No Row is selected and no available row

                if (strResources == string.Empty)
                {
                    if (showMessage)
                    {
                        AppMessageBox.Instance.Show(m_parent, "No resources selected. Please mark the checkbox for at least one resource.", "No resources", MessageBoxButtons.OK, RadMessageIcon.Info);
                    }
                    return false;
                }

                #endregion

                // Attempt firmware update, and then re-open.
                var vexBase = Settings.Default.ViperMainAppPath;
                var vexBackup = Settings.Default.ViperBackupAppPath;
                var vexFpga = Settings.Default.ViperFpgaPath;
                var aexBase = Settings.Default.AnacondaMainAppPath;
                var aexBackup = Settings.Default.AnacondaBackupAppPath;
                var aexFpga = Settings.Default.AnacondaFpgaPath;

                try
                {
                    #region firmware Update

                    var firmwareUpdate = new FirmwareUpdateForm(strResources, "CH1", vexBase, vexBackup, vexFpga, aexBase, aexBackup, aexFpga);
                    // canceled is true only when the dialog returns Cancel. Any other result
                    // counts as success.
                    canceled = firmwareUpdate.ShowDialog(m_parent) == DialogResult.Cancel;
                    #endregion
                }
                catch (Exception ex)
                {
                    AppMessageBox.Instance.Show(m_parent, "An error occurred during firmware update:\r\n" + ex.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                    return false;
                }
                finally
                {
                    try
                    {
                        // Runs even after the error path returns false. Any meter open under the
                        // joined name is closed, and failures here are ignored.
                        VirtualPowerMeter.GetByResourceName(strResources).Close(true);
                    }
                    catch { }

                    // A refresh without bypass raises USBPlugEvent for devices that dropped out or
                    // reappeared during the update.
                    FillResourceGrid();
                }
            }
            catch (Exception ex)
            {
                AppMessageBox.Instance.Show(m_parent, "An error occurred during firmware update:\r\n" + ex.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                return false;
            }

            return !canceled;
        }

        /// <summary>
        /// Prompt to open new virtual channel window with the desired resource
        /// </summary>
        /// <param name="showMessage">
        /// An indication of weither the method should show message box or not if no resource is selected.
        /// </param>
        bool OpenNewChannel(bool showMessage = true)
        {
            try
            {
                // Paired with ResumeDrawing in finally, so drawing resumes on every exit,
                // including the early return when nothing is selected.
                m_parent.SuspendDrawing();

                var strResources = string.Empty;
                var lstResources = new List<string>();
                var lstIndex = new List<int>();

                foreach (GridViewRowInfo r in radGridView1.Rows)
                {
                    if (r.Cells[0].Value != null && (bool)r.Cells[0].Value)
                    {
                        if (r.Cells[0].ReadOnly) continue;

                        lstResources.Add((string)r.Cells["Channel"].Value + "|" + (string)r.Cells["Resource"].Tag);

                        for (int j = 0; j < r.Cells.Count; j++)
                        {
                            // Checked rows are locked at once so they cannot be picked for another
                            // analyzer. This happens before the empty check and before the view
                            // opens, and the rows stay locked until FillResourceGrid rebuilds
                            // them.
                            r.Cells[0].ReadOnly = true;
                            lstIndex.Add(r.Index);
                        }
                    }
                }

                lstResources.Sort();

                foreach (var res in lstResources)
                {
                    if (strResources != string.Empty)
                    {
                        strResources += ";";
                    }
                    strResources += res.Split('|')[1];
                }

                #region Exception: No Row is selected and no available row
                if (strResources == string.Empty)
                {
                    if (showMessage)
                    {
                        AppMessageBox.Instance.Show(this, "No resources selected. Please mark the checkbox for at least one resource.", "No resources", MessageBoxButtons.OK, RadMessageIcon.Info);
                    }
                    return false;
                }
                #endregion

                if (Modal)
                {
                    Resource = strResources;
                }
                else
                {
                    // The view opens first, so the title below can be read for the same joined
                    // name.
                    m_parent.AddNewGraphChannel(strResources);

                    // lstIndex repeats each checked row once per cell. The repeated writes store
                    // the same title.
                    foreach (var idx in lstIndex)
                    {
                        radGridView1.Rows[idx].Cells[4].Value = ScenarioWindow.GetTitleBarText(strResources).Replace(" – ", "");
                    }
                }
            }
            catch (Exception ex)
            {
                AppMessageBox.Instance.Show(this, ex.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                return false;
            }
            finally
            {
                m_parent.ResumeDrawing(true);
            }
            return true;

        }
        #endregion

        #region RadGridView
        private void radButtonElement1_Click(object sender, EventArgs e)
        {
            try
            {
                // Passes no bypass, so changes since the last listing raise USBPlugEvent.
                FillResourceGrid();
            }
            catch { }
        }

        private void radButtonElement2_Click(object sender, EventArgs e)
        {
            OpenNewChannel();
        }

        private void radGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (radGridView1.SelectedRows.Count > 0) radGridView1.SelectedRows[0].Cells[0].Value = true;
            }
            catch { }

            // If the double-clicked row is read-only, OpenNewChannel skips it and returns false
            // without a message.
            OpenNewChannel(false);
        }

        private void radGridView1_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            try
            {
                // Cell elements are reused while scrolling, so both branches must set ToolTipText
                // and Enabled. Otherwise a reused element would keep state from another row.
                if (radGridView1.Rows[e.RowIndex].Cells[0].ReadOnly)
                {
                    radGridView1.Rows[e.RowIndex].Cells[0].Value = false;
                    e.CellElement.ToolTipText = "Resource already in use.";
                    e.CellElement.Enabled = false;
                }
                else
                {
                    e.CellElement.ToolTipText = "";
                    e.CellElement.Enabled = true;
                }
            }
            catch { }
        }

        private void radButtonElement3_Click(object sender, EventArgs e)
        {
            // The dialog closes with OK only when a selection was stored in Resource. Otherwise it
            // stays open after the message.
            if (OpenNewChannel(true))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void radButtonElement4_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void radGridView1_Click(object sender, EventArgs e)
        {

        }

        private void radGridView1_ToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs e)
        {
            try
            {
                // Any error while building the tooltip, such as an image without a Tag, leaves the
                // tooltip as it was.
                GridDataCellElement gdc = sender as GridDataCellElement;
                if (gdc != null && gdc.ColumnInfo.HeaderText.Equals("Meter Type"))
                    e.ToolTipText = ((Image)gdc.Value).Tag.ToString();
                else if (gdc != null && gdc.ColumnInfo.HeaderText.Equals("Resource"))
                {
                    String title = "";
                    mResourceDescriptions.TryGetValue(gdc.Text, out title);
                    e.ToolTipText = title;
                }
            }
            catch { }
        }

        #endregion

        /// <summary>
        /// The count of the last dynamically created unique simulation serial number.
        /// </summary>
        internal static int LastSimSerial { get; set; }

        /// <summary>
        /// Event handler for clicking the simulation button.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event args for this event.</param>
        private void radButtonElement7_Click(object sender, EventArgs e)
        {
            try
            {
                SimulationWizard sw = new SimulationWizard();
                if (sw.ShowDialog() == DialogResult.OK)
                {
                    int numSimChans = sw.NumberChans;
                    // Fresh simulation names are made first. The view is opened under the joined
                    // name, and the meter is then fetched by that same name.
                    string newSimMeters = GetNewSimChannelRsrc(numSimChans);
                    m_parent.AddNewGraphChannel(newSimMeters);
                    int curChannel = 1;
                    var newSimMeter = VirtualPowerMeter.GetByResourceName(newSimMeters);
                    // Levels, modulation and compression are applied to CH1, CH2, and so on in
                    // list order. Their counts come from the wizard lists, not from numSimChans.
                    foreach (float level in sw.Levels)
                    {
                        newSimMeter.SetSimSignalAmplitude("CH" + curChannel, level);
                        curChannel++;
                    }
                    curChannel = 1;
                    foreach (int val in sw.ModVals)
                    {
                        newSimMeter.SetSimSignalModulation("CH" + curChannel, (PwrSnsrSimParamWeight)val);
                        curChannel++;
                    }
                    curChannel = 1;
                    foreach (int val in sw.CompVals)
                    {
                        newSimMeter.SetSimSignalCompression("CH" + curChannel, (PwrSnsrSimParamWeight)val);
                        curChannel++;
                    }
                    PwrSnsrSimSignalType curSignal = sw.SignalType;
                    // Signal type, and for narrow signals the fixed duty value, are applied to
                    // exactly numSimChans channels.
                    for (int curSimChan = 0; curSimChan < numSimChans; curSimChan++)
                    {
                        newSimMeter.SetSimSignalType("CH" + (curSimChan + 1), curSignal);
                    }
                    if (sw.IsNarrow)
                    {
                        for (int curDutyChan = 0; curDutyChan < numSimChans; curDutyChan++)
                        {
                            newSimMeter.SetSimSignalDuty("CH" + (curDutyChan + 1), 0.05f);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Uses the LastSimSerial to get a new unique resource and returns that
        /// as a new simulation resource code of the specified num_chans stringed
        /// together with semicolons.
        /// </summary>
        /// <param name="num_chans">The number of channels in the longer returned
        /// resource string code.</param>
        /// <returns>A code string that looks like:
        /// "USB::1BFE::0x5500::1::SIM;USB::1BFE::0x5500::2::SIM" to
        /// display the resource code for how many channels were requested.
        /// </returns>
        internal static string GetNewSimChannelRsrc(int num_chans)
        {
            string res = "";
            for (int curSimMeter = 0; curSimMeter < num_chans; curSimMeter++)
            {
                // LastSimSerial is static and only ever increases here, and serials an open meter
                // already uses (analyzers restored at start) are skipped, so names stay unique.
                // Example: starting at 2 with num_chans 2 gives
                // "USB::1BFE::0x5500::3::SIM;USB::1BFE::0x5500::4::SIM" and leaves it at 4. Zero
                // or negative num_chans returns "" and leaves the counter unchanged.
                do
                {
                    LastSimSerial++;
                }
                while (VirtualPowerMeter.GetActiveMeters().Any(m => m.ResourceName.ToLower().Split(';').Contains(("USB::1BFE::0x5500::" + LastSimSerial + "::SIM").ToLower())));
                res += "USB::1BFE::0x5500::" + LastSimSerial + "::SIM";
                if (curSimMeter < num_chans - 1)
                {
                    res += ";";
                }
            }
            return res;
        }
    }
}
