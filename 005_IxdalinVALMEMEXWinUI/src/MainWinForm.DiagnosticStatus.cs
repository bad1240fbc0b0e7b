using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Ixdalin.MAP.Communication;
using Ixdalin.MAP.Communication.Common;
using Ixdalin.MAP.Communication.Protocol;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.VALMEMEX.Win.UI;
using log4net;
using Syncfusion.Windows.Forms.Tools;
using VisualHint.SmartPropertyGrid;
using Area = Ixdalin.VALMEMEX.Domain.Area;
using AreaStatus = Ixdalin.VALMEMEX.Domain.AreaStatus;
using OutputPatternTypes = Ixdalin.MAP.Communication.Common.OutputPatternTypes;
using OutputStatus = Ixdalin.VALMEMEX.Domain.OutputStatus;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// Main window of the application
    /// </summary>
    public partial class MainWinForm : RibbonForm
    {
        #region ----- Methods -----
        #region ----- Private -----
        /// <summary>
        /// Convert CALDELIO device types from a CALDELIO Discovery
        /// </summary>
        /// <param name="blocks">Collection of diagnostic blocks</param>
        /// <param name="siid">Reference to the panel</param>
        private DialogResult ConvertCaldelioDeviceTypes(DiagnosticBlockCollection blocks, string siid)
        {
            // Discovery results come in from the communication layer, so the work is marshalled to
            // the UI thread. Invoke blocks until the dialog has closed, which lets the caller's
            // thread receive the DialogResult.
            if (this.InvokeRequired)
            {
                return (DialogResult)this.Invoke(new ConvertCaldelioDeviceTypesHandler(ConvertCaldelioDeviceTypes), new object[] { blocks, siid });
            }

            // Each SIID that started a discovery is removed when its result arrives. The progress
            // bar is hidden only once the last pending discovery has answered, so parallel
            // discoveries on several gateways keep it visible.
            if (this.m_AutoDetectionSIIDs.Contains(siid))
            {
                this.m_AutoDetectionSIIDs.Remove(siid);
                if (this.m_AutoDetectionSIIDs.Count == 0)
                {
                    HideProgressBar();
                }
            }

            // The dialog is shown even when the SIID was not in the pending list, for example when
            // the user stopped the discovery first.
            ZalnoNexAutoDetectionForm autoDetectionWindow = new ZalnoNexAutoDetectionForm();

            autoDetectionWindow.LoadGateway(blocks);
            if (autoDetectionWindow.ShowDialog() == DialogResult.OK)
            {
                // This assignment changes only the local parameter, so the caller's collection
                // reference does not change. Only the DialogResult reports the user's choice to
                // the caller.
                blocks = autoDetectionWindow.DiagnosticBlockCollection;
                // The refresh button is enabled again whether the user accepts or cancels.
                // SendCommand disabled it when it started the discovery.
                EnableToolStipItem(this.m_RefreshDiagToolStripButton, true);
                return DialogResult.OK;
            }
            else
            {
                EnableToolStipItem(this.m_RefreshDiagToolStripButton, true);
                return DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Check current device status and take the needed actions to update all needed UI
        /// </summary>
        /// <param name="siid">SIID of the device whose status changed</param>
        private void UpdateDiagStatus(string siid)
        {
            // By default the refresh runs on a new thread, which then marshals back to the UI
            // thread inside RefreshDiagStatus.
            UpdateDiagStatus(siid, true);
        }

        /// <summary>
        /// Check current device status and take the needed actions to update all needed UI
        /// </summary>
        /// <param name="siid">SIID of the device whose status changed</param>
        /// <param name="useBackgroundThread">True to run the status refresh in a background thread, false to run it in the current thread</param>
        private void UpdateDiagStatus(string siid, bool useBackgroundThread)
        {
            bool lockTaken = false;
            int queuedCount = 0;
            
            if (m_Logger.IsInfoEnabled) m_Logger.Info("Start UpdateDiagStatus");

            // Add SIID to the list of SIIDs to refresh and creates a new thread to refresh device status
            // (we first add SIID to the list to avoid any syncronization problems between threads)
            try
            {
                // The SIID is queued under the lock before any refresh is started. A refresh that
                // is already draining the list will then pick it up, and no update is lost between
                // the check and the start.
                Monitor.Enter(m_DiagSIIDsToRefresh, ref lockTaken);
                m_DiagSIIDsToRefresh.Add(siid);
                queuedCount = m_DiagSIIDsToRefresh.Count;
            }
            finally
            {
                if (lockTaken) Monitor.Exit(m_DiagSIIDsToRefresh);
            }
            if (useBackgroundThread)
            {
                // A new refresh thread is started only when this SIID is the only queued entry.
                // With more entries, a refresh is assumed to be pending already and will drain
                // them. The Count is taken under the lock, so only one of several racing callers
                // sees a count of 1.
                if(queuedCount == 1)
                {
                    ThreadStart threadStart = new ThreadStart(() => RefreshDiagStatus());
                    new Thread(threadStart).Start();
                }
                else
                {
                    if (m_Logger.IsInfoEnabled) m_Logger.InfoFormat("Skipping RefreshDiagStatus [count={0}]", m_DiagSIIDsToRefresh.Count);
                    if (Program.ApplicationOverrides.ShowExtraOutputMessages) AddOutputMessage(string.Format("Skipping RefreshDiagStatus [count={0}]", m_DiagSIIDsToRefresh.Count), true);
                }
            }
            else
            {
                // This runs synchronously on the caller's thread. If that is not the UI thread,
                // RefreshDiagStatus blocks on Invoke until the UI thread has drained the queue.
                RefreshDiagStatus();
            }
            if (m_Logger.IsInfoEnabled) m_Logger.Info("End UpdateDiagStatus");
        }


        /// <summary>
        /// Refresh UI fields after diagnostic operation
        /// </summary>
        private void RefreshDiagStatus()
        {
            bool lockTaken = false;
            bool showExtraMessages = Program.ApplicationOverrides.ShowExtraOutputMessages;
            string siid;

            // List items and the property grids may only be touched on the UI thread, so a call
            // from a worker thread re-enters here through Invoke and returns once the UI pass is
            // done.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(RefreshDiagStatus));
                return;
            }

            if (m_Logger.IsInfoEnabled) m_Logger.Info("Start RefreshDiagStatus");
            try
            {
                // The lock is held for the whole drain, including UI updates. UpdateDiagStatus
                // callers on other threads block while they add a SIID, so entries added during a
                // pass wait until it ends.
                Monitor.Enter(m_DiagSIIDsToRefresh, ref lockTaken);
                while (m_DiagSIIDsToRefresh.Count > 0)
                {
                    // Entries are processed in FIFO order. A SIID queued twice is refreshed twice.
                    siid = m_DiagSIIDsToRefresh[0];
                    m_DiagSIIDsToRefresh.RemoveAt(0);
                    
                    if (m_Logger.IsInfoEnabled) m_Logger.InfoFormat("RefreshDiagStatus [current={0}] [left={1}]", siid, m_DiagSIIDsToRefresh.Count);
                    if (showExtraMessages) this.AddOutputMessage(string.Format("RefreshDiagStatus [current={0}] [left={1}]", siid, m_DiagSIIDsToRefresh.Count), true);
                    
                    // Update available diag actions on area
                    Area zone = ValmemexSession.CurrentPanel.FindAreaBySiid(siid);
                    if (zone != null)
                    {
                        // The action list of an area is always rebuilt from scratch with the same
                        // four actions, whatever its current state.
                        zone.ClearAvailableDiagnosticActions();
                        zone.AddAvailableDiagnosticAction("Arm");
                        zone.AddAvailableDiagnosticAction("Disarm");
                        zone.AddAvailableDiagnosticAction("Clear");
                        zone.AddAvailableDiagnosticAction("ClearAllAreas");
                    }
                    // Update available diag actions on other diagnostic objects
                    DiagnosticObject obj = PanelHelper.FindDiagnosticObject(siid);
                    if (obj != null)
                    {
                        obj.ClearAvailableDiagnosticActions();
                        OutputDevice outputDevice = obj as OutputDevice;
                        // Outputs connected to the two listed static identifiers get no actions at
                        // all. Every other object, including virtual outputs and outputs with no
                        // ConnectedTo, continues to the checks below.
                        if (outputDevice == null ||
                            outputDevice is VirtualOutputDevice ||
                            (outputDevice.ConnectedTo != null
                             && outputDevice.ConnectedTo.StaticIdentifier != "0x0D0005"
                             && outputDevice.ConnectedTo.StaticIdentifier != "0x0D0006"))
                        {
                            // Block, bypass and their reversals need an owning area, because
                            // SendCommand passes the area SIID to the panel. Devices or ports with
                            // no area never get these actions.
                            if ((obj is Device && (obj as Device).Area != null) ||
                                (obj is CALDELIOPort && (obj as CALDELIOPort).ParentDevice.Area != null))
                            {
                                // BIS devices support Block/Unblock only from panel firmware v6
                                // onward. All other device types get them on any firmware.
                                if (((obj is BISDevice) == false) || ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= PanelFirmwareVersionTypes.Panel_v6)
                                {
                                    obj.AddAvailableDiagnosticAction("Block");
                                    obj.AddAvailableDiagnosticAction("Unblock");
                                }
                                // Tamper, BIS, key switch and virtual output devices are never
                                // offered Bypass/Unbypass.
                                if ((obj is TamperDevice) == false && (obj is BISDevice) == false && (obj is KeySwitchDevice) == false && (obj is VirtualOutputDevice) == false)
                                {
                                    obj.AddAvailableDiagnosticAction("Bypass");
                                    obj.AddAvailableDiagnosticAction("Unbypass");
                                }
                            }
                            if (obj is OutputDevice)
                            {
                                obj.AddAvailableDiagnosticAction("Turn On");
                                obj.AddAvailableDiagnosticAction("Turn Off");
                            }
                            if (obj is ZalnoNexDevice)
                            {
                                obj.AddAvailableDiagnosticAction("Stop");
                                obj.AddAvailableDiagnosticAction("Run");
                            }
                            // CALDELIO functions that the panel has reported for this SIID become
                            // actions named "CaldelioDiagnosticFunctionID.<name>". SendCommand detects
                            // that prefix and parses the name back into the enum, so the format
                            // must stay in step on both sides.
                            if (m_AvailableCaldelioFunctions.ContainsKey(siid))
                            {
                                foreach (CaldelioDiagnosticFunctionID caldelioFunction in m_AvailableCaldelioFunctions[siid])
                                {
                                    // Don"t show if it is Discho in SE device
                                    if (caldelioFunction == CaldelioDiagnosticFunctionID.DischoCaldelioCommand ||
                                        caldelioFunction == CaldelioDiagnosticFunctionID.DischoSmartKeyCommand)
                                    {
                                        if ((obj is SE3x0Device) == true) continue;
                                    }
                                    obj.AddAvailableDiagnosticAction(string.Format("CaldelioDiagnosticFunctionID.{0}", caldelioFunction));
                                }
                                // "Cancel CALDELIO" is offered only when the reported list has no
                                // explicit stop function. An empty list yields the placeholder
                                // "Unavailable CALDELIO" instead.
                                if (m_AvailableCaldelioFunctions[siid].Contains(CaldelioDiagnosticFunctionID.StopDiagnosticFunctionCommand) == false)
                                {
                                    if (m_AvailableCaldelioFunctions[siid].Count > 0)
                                    {
                                        obj.AddAvailableDiagnosticAction("Cancel CALDELIO");
                                    }
                                    else
                                    {
                                        obj.AddAvailableDiagnosticAction("Unavailable CALDELIO");
                                    }
                                }
                            }

                            // Don't do Exit model on keypad or button devices
                            if (IsArmingDeviceOnSmartKey(obj as Device))
                            {
                                // Arming devices on a smart key end up with no actions at all.
                                // This clear runs last, so it overrides everything added above.
                                obj.ClearAvailableDiagnosticActions();
                            }
                        }
                    }

                    // Update current status field
                    if (m_Status.ContainsKey(siid))
                    {
                        // Update current property pane if it contains the device or area for this SIID
                        object currentObj = m_PropertyPageView.PropGrid.SelectedObject;

                        // The status may be an area status or a device status, and each kind
                        // updates its own list columns. Sub-item text is written only when it
                        // differs, to avoid needless list repaints.
                        if (m_Status[siid] is AreaStatus)
                        {
                            AreaStatus areaStatus = m_Status[siid] as AreaStatus;

                            foreach (ListViewItem item in m_WorkArea.Items)
                            {
                                if (item.Tag is Area)
                                {
                                    Area area = item.Tag as Area;
                                    // List items hold database SIIDs while the status dictionary
                                    // is keyed by panel SIIDs, so every comparison converts first.
                                    // Only the first matching item is updated.
                                    if (ValmemexSession.CurrentPanel.GetSiidForDatabase(area.SIID) == siid)
                                    {
                                        if (item.SubItems["Arming State"] != null &&
                                            item.SubItems["Arming State"].Text != areaStatus.ArmingStateString)
                                        {
                                            item.SubItems["Arming State"].Text = areaStatus.ArmingStateString;
                                        }
                                        if (item.SubItems["Ready To"] != null &&
                                            item.SubItems["Ready To"].Text != areaStatus.ReadyToString)
                                        {
                                            item.SubItems["Ready To"].Text = areaStatus.ReadyToString;
                                        }
                                        if (m_Logger.IsInfoEnabled) m_Logger.InfoFormat("Updated status for '{0}' area [{1}]", area, area.SIID);
                                        if (showExtraMessages) this.AddOutputMessage(string.Format("Updated status for '{0}' area [{1}]", area, area.SIID), true);
                                        break;
                                    }
                                }
                            }
                            // The diagnostics grid is replaced only when the object currently
                            // selected in the property pane is the one whose status changed.
                            if (currentObj is Area && ValmemexSession.CurrentPanel.GetSiidForDatabase((currentObj as Area).SIID) == siid)
                            {
                                this.SetDiagnosticsObject(areaStatus);
                            }
                        }
                        if (m_Status[siid] is DeviceStatusBase)
                        {
                            DeviceStatusBase deviceStatus = m_Status[siid] as DeviceStatusBase;

                            foreach (ListViewItem item in m_WorkArea.Items)
                            {
                                Device device = null;
                                if (item.Tag is Device)
                                {
                                    device = item.Tag as Device;
                                }
                                else if (item.Tag is SingleDevicePort && (item.Tag as SingleDevicePort).ConnectedDevice != null)
                                {
                                    device = (item.Tag as SingleDevicePort).ConnectedDevice;
                                }
                                // CALDELIO smart key is diagnosed through its CALDELIO Arming Unit
                                else if (item.Tag is CaldelioArmingUnit && (item.Tag as CaldelioArmingUnit).ArmingDevice != null && (item.Tag as CaldelioArmingUnit).ArmingDevice.DeviceType == Device.DeviceTypes.SmartKey)
                                {
                                    device = (item.Tag as CaldelioArmingUnit).ArmingDevice;
                                }
                                // A row is updated only when a device can be resolved from its
                                // tag. The loop stops at the first match, so one status updates at
                                // most one row.
                                if (device != null && ValmemexSession.CurrentPanel.GetSiidForDatabase(device.SIID) == siid)
                                {
                                    if (item.SubItems["Physical State"] != null &&
                                        item.SubItems["Physical State"].Text != deviceStatus.PhysicalStateString)
                                    {
                                        item.SubItems["Physical State"].Text = deviceStatus.PhysicalStateString;
                                    }
                                    if (item.SubItems["Logical State"] != null &&
                                        item.SubItems["Logical State"].Text != deviceStatus.LogicalStateString)
                                    {
                                        item.SubItems["Logical State"].Text = deviceStatus.LogicalStateString;
                                    }
                                    if (item.SubItems["Logical State Modifier"] != null &&
                                        item.SubItems["Logical State Modifier"].Text != deviceStatus.LogicalStateModifierString)
                                    {
                                        item.SubItems["Logical State Modifier"].Text = deviceStatus.LogicalStateModifierString;
                                    }
                                    if (deviceStatus is OutputStatus &&
                                        item.SubItems["Output State"] != null &&
                                        item.SubItems["Output State"].Text != (deviceStatus as OutputStatus).OutputPatternString)
                                    {
                                        item.SubItems["Output State"].Text = (deviceStatus as OutputStatus).OutputPatternString;
                                    }
                                    if (m_Logger.IsInfoEnabled) m_Logger.InfoFormat("Updated status for '{0}' device [{1}]", device, device.SIID);
                                    if (showExtraMessages) this.AddOutputMessage(string.Format("Updated status for '{0}' device [{1}]", device, device.SIID), true);
                                    break;
                                }
                            }
                            // This mirrors the row matching above, except that CALDELIO ports are
                            // matched by their own SIID here and not through a connected device.
                            if ((currentObj is Device && ValmemexSession.CurrentPanel.GetSiidForDatabase((currentObj as Device).SIID) == siid)
                                || (currentObj is CALDELIOPort && ValmemexSession.CurrentPanel.GetSiidForDatabase((currentObj as CALDELIOPort).SIID) == siid)
                                // CALDELIO smart key is diagnosed through its CALDELIO Arming Unit
                                || (currentObj is CaldelioArmingUnit && (currentObj as CaldelioArmingUnit).ArmingDevice != null
                                    && (currentObj as CaldelioArmingUnit).ArmingDevice.DeviceType == Device.DeviceTypes.SmartKey
                                    && ValmemexSession.CurrentPanel.GetSiidForDatabase((currentObj as CaldelioArmingUnit).ArmingDevice.SIID) == siid))
                            {
                                this.SetDiagnosticsObject(deviceStatus);
                            }
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken) Monitor.Exit(m_DiagSIIDsToRefresh);
            }

            if (m_Logger.IsInfoEnabled) m_Logger.Info("End RefreshDiagStatus");
        }

        /// <summary>
        /// Refresh the CALDELIO diagnostics
        /// </summary>
        /// <param name="diagBlocks">List of CALDELIO diagnostic blocks</param>
        private void RefreshCaldelioDiagnostics(List<DiagnosticBlock> diagBlocks)
        {
            bool showExtraMessages = Program.ApplicationOverrides.ShowExtraOutputMessages;

            if (this.InvokeRequired)
            {
                this.Invoke(new RefreshCaldelioDiagnosticsHandler(RefreshCaldelioDiagnostics), new object[] { diagBlocks });
                return;
            }

            // A new root category is appended on every call. Repeated refreshes therefore add more
            // categories unless the grid is cleared elsewhere.
            PropertyEnumerator propRoot = m_DiagnosticsView.PropGrid.AppendRootCategory(0, Program.ResourceManager.GetString("CALDELIO Diagnostics"));

            // This is used when the flag is set to troubleshooting mode in the configuration file.
            PropertyEnumerator debugPropRoot = null;

            // The debug category exists only when extra output messages are enabled. Otherwise
            // debugRoot stays null, and AppendCaldelioDiagnosticValue never uses it in that case.
            if (showExtraMessages)
            {
                // Add all the diagnostic values to the root
                debugPropRoot = m_DiagnosticsView.PropGrid.AppendRootCategory(0, "CALDELIO Diagnostics (Debug)");
            }

            foreach (DiagnosticBlock block in diagBlocks)
            {
                AppendCaldelioDiagnosticValue(block, propRoot, debugPropRoot);
            }
        }

        /// <summary>
        /// Append CALDELIO diagnostic value to an existing root
        /// </summary>
        /// <param name="block">Diagnostic block containg the value(s)</param>
        /// <param name="root">Existing root object to append to</param>
        /// <param name="debugRoot">Variable for holding the debug version of the diagnostics values available when trobleshootig mode is set in the configuration file</param>
        private void AppendCaldelioDiagnosticValue(DiagnosticBlock block, PropertyEnumerator root, PropertyEnumerator debugRoot)
        {
            bool showExtraMessages = Program.ApplicationOverrides.ShowExtraOutputMessages;
            // The structure is cast to the type that its StructureType names. A mismatch gives a
            // null and then a NullReferenceException on first use.
            switch (block.StructureType)
            {
                case CaldelioDiagnosticStructureTypes.Value:
                    {
                        DiagnosticValue value = block.Structure as DiagnosticValue;

                        string name = value.ValueID.ToString();
                        // A unit is added to the label only when one is present. For example, a
                        // voltage value is shown as "ValueID (V)" while a plain count keeps the
                        // bare ID.
                        if (value.Unit != CaldelioDiagnosticValueUnitTypes.NoUnit)
                        {
                            name = string.Format("{0} ({1})", name, value.ConvertedUnit);
                        }
                        this.m_DiagnosticsView.PropGrid.AppendProperty(root, 0, name, value, "ValueString", string.Empty);

                        // Add all the diagnostic values to the root
                        if (showExtraMessages)
                        {
                            this.m_DiagnosticsView.PropGrid.AppendProperty(debugRoot, 0, "Diagnostic Value", block, "Instance", string.Empty, new BrowsableLevelAttribute(BrowsableLevelTypes.IntegratorServiceMsg));
                        }
                        break;
                    }

                case CaldelioDiagnosticStructureTypes.ComplexValue:
                    {
                        DiagnosticComplexValue complex = block.Structure as DiagnosticComplexValue;

                        // Create a new containing category that can hold other values
                        PropertyEnumerator cat = this.m_DiagnosticsView.PropGrid.AppendManagedProperty(root,
                                                                0, complex.ComplexValueID.ToString(), typeof(string), string.Empty, string.Empty,
                                                                new ReadOnlyAttribute(true));

                        // This is used when the flag is set to troubleshooting mode in the configuration file.
                        PropertyEnumerator debugCat = null;

                        // Add all the diagnostic values to the root
                        if (showExtraMessages)
                        {
                            debugCat = this.m_DiagnosticsView.PropGrid.AppendProperty(debugRoot, 0, "Diagnostic Value", block, "Instance", string.Empty, new BrowsableLevelAttribute(BrowsableLevelTypes.IntegratorServiceMsg));
                        }

                        foreach (DiagnosticBlock sub in complex.Values)
                        {
                            AppendCaldelioDiagnosticValue(sub, cat, debugCat);
                        }
                        break;
                    }

                // Unknown structure types are listed only in the debug category and are otherwise
                // dropped without notice.
                default:
                    // Add all the diagnostic values to the root
                    if (showExtraMessages)
                    {
                        this.m_DiagnosticsView.PropGrid.AppendProperty(debugRoot, 0, "Diagnostic Value", block, "Instance", string.Empty, new BrowsableLevelAttribute(BrowsableLevelTypes.IntegratorServiceMsg));
                    }
                    break;
            }
        }

        /// <summary>
        /// Process the click event on buttons with available diagnostic actions
        /// </summary>
        /// <param name="sender">Button clicked</param>
        /// <param name="e">Event parameters</param>
        private void OnActionButtonClick(object sender, EventArgs e)
        {
            Button btn = sender as Button;

            // Buttons carry the action name in Name and the database SIID in Tag. The SIID is
            // converted to the panel form before sending.
            this.SendCommand(btn.Name, ValmemexSession.CurrentPanel.GetSiidForDatabase((string)btn.Tag));
        }

        /// <summary>
        /// Send command a command to the control panel
        /// </summary>
        /// <param name="siid">SIID of the device where the command is sent</param>
        /// <param name="commandName">Command to be sent</param>
        private void SendCommand(string commandName, string siid)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.InfoFormat("Start SendCommand cmd={0}; siid={1}", commandName, siid);
            // With no live real-time connection, the command is dropped without notice apart from
            // the log entries.
            if (m_Connection != null && m_Connection.RealTimeSocket != null)
            {
                // Command is a CALDELIO Diagnostic Function ID command
                if (commandName.StartsWith("CaldelioDiagnosticFunctionID."))
                {
                    bool sendCaldelioDiagRequest = false;
                    // This reverses the "CaldelioDiagnosticFunctionID.<name>" format built in
                    // RefreshDiagStatus. An unknown name makes Enum.Parse throw.
                    CaldelioDiagnosticFunctionID cmdId = (CaldelioDiagnosticFunctionID)Enum.Parse(typeof(CaldelioDiagnosticFunctionID), commandName.Replace("CaldelioDiagnosticFunctionID.", string.Empty));

                    // Request CALDELIO discovery, hide progress bar once the response is received.
                    if (cmdId == CaldelioDiagnosticFunctionID.DiscoveryCaldelioCommand)
                    {
                        // The SIID is recorded once, so ConvertCaldelioDeviceTypes or a Stop command
                        // can later clear the pending state and hide the progress bar.
                        if (this.m_AutoDetectionSIIDs.Contains(siid) == false)
                        {
                            this.m_AutoDetectionSIIDs.Add(siid);
                        }

                        ShowWaitingGradientProgressBar();
                        EnableToolStipItem(this.m_RefreshDiagToolStripButton, false);
                    }

                    // Only the first request into an empty queue is sent straight away. The rest
                    // wait, so requests go out one at a time, and something else must call
                    // SendCaldelioDiagRequest when a response arrives.
                    lock (m_CaldelioDiagFunctionsToRequest)
                    {
                        if (m_CaldelioDiagFunctionsToRequest.Count == 0)
                        {
                            // If the queue is empty we have to request the function as other functions could be running
                            sendCaldelioDiagRequest = true;
                        }
                        m_CaldelioDiagFunctionsToRequest.Add(new KeyValuePair<string, CaldelioDiagnosticFunctionID>(siid, cmdId));
                    }
		            if (sendCaldelioDiagRequest) this.SendCaldelioDiagRequest();
                }
                else
                {
                    DiagnosticObject diagObj = null;
                    switch (commandName)
                    {
                        case "Arm":
                            // Arm and Disarm both use the Arm call. Only the condition type tells
                            // them apart, Firebell to arm and NoAlarm to disarm.
                            m_Connection.RealTimeSocket.Arm(ArmConditionTypes.Firebell, siid);
                            break;
                        case "Disarm":
                            m_Connection.RealTimeSocket.Arm(ArmConditionTypes.NoAlarm, siid);
                            break;
                        case "Block":
                            // Block, bypass and their reversals are sent with the SIID of the
                            // owning area. Objects with no area are skipped without notice, which
                            // matches the actions offered in RefreshDiagStatus.
                            diagObj = PanelHelper.FindDiagnosticObject(siid);
                            if (diagObj is Device && (diagObj as Device).Area != null)
                            {
                                m_Connection.RealTimeSocket.BlockPoint(ConditionTypes.Alarm, ValmemexSession.CurrentPanel.GetSiidForDatabase((diagObj as Device).Area.SIID), siid);
                            }
                            else if (diagObj is CALDELIOPort && (diagObj as CALDELIOPort).ParentDevice.Area != null)
                            {
                                m_Connection.RealTimeSocket.BlockPoint(ConditionTypes.Alarm, ValmemexSession.CurrentPanel.GetSiidForDatabase((diagObj as CALDELIOPort).ParentDevice.Area.SIID), siid);
                            }
                            break;
                        case "Unblock":
                            diagObj = PanelHelper.FindDiagnosticObject(siid);
                            if (diagObj is Device && (diagObj as Device).Area != null)
                            {
                                m_Connection.RealTimeSocket.BlockPoint(ConditionTypes.NoAlarm, ValmemexSession.CurrentPanel.GetSiidForDatabase((diagObj as Device).Area.SIID), siid);
                            }
                            else if (diagObj is CALDELIOPort && (diagObj as CALDELIOPort).ParentDevice.Area != null)
                            {
                                m_Connection.RealTimeSocket.BlockPoint(ConditionTypes.NoAlarm, ValmemexSession.CurrentPanel.GetSiidForDatabase((diagObj as CALDELIOPort).ParentDevice.Area.SIID), siid);
                            }
                            break;
                        case "Bypass":
                            diagObj = PanelHelper.FindDiagnosticObject(siid);
                            if (diagObj is Device && (diagObj as Device).Area != null)
                            {
                                m_Connection.RealTimeSocket.BypassPoint(ConditionTypes.Alarm, ValmemexSession.CurrentPanel.GetSiidForDatabase((diagObj as Device).Area.SIID), siid);
                            }
                            else if (diagObj is CALDELIOPort && (diagObj as CALDELIOPort).ParentDevice.Area != null)
                            {
                                m_Connection.RealTimeSocket.BypassPoint(ConditionTypes.Alarm, ValmemexSession.CurrentPanel.GetSiidForDatabase((diagObj as CALDELIOPort).ParentDevice.Area.SIID), siid);
                            }
                            break;
                        case "Unbypass":
                            diagObj = PanelHelper.FindDiagnosticObject(siid);
                            if (diagObj is Device && (diagObj as Device).Area != null)
                            {
                                m_Connection.RealTimeSocket.BypassPoint(ConditionTypes.NoAlarm, ValmemexSession.CurrentPanel.GetSiidForDatabase((diagObj as Device).Area.SIID), siid);
                            }
                            else if (diagObj is CALDELIOPort && (diagObj as CALDELIOPort).ParentDevice.Area != null)
                            {
                                m_Connection.RealTimeSocket.BypassPoint(ConditionTypes.NoAlarm, ValmemexSession.CurrentPanel.GetSiidForDatabase((diagObj as CALDELIOPort).ParentDevice.Area.SIID), siid);
                            }
                            break;
                        case "Turn On":
                            m_Connection.RealTimeSocket.ChangeOutputState(OutputPatternTypes.On, siid);
                            break;
                        case "Turn Off":
                            m_Connection.RealTimeSocket.ChangeOutputState(OutputPatternTypes.Off, siid);
                            break;
                        case "Stop":
                            // Stopping a gateway ends any discovery pending on it, so the progress
                            // bar does not wait for a discovery result.
                            if (m_AutoDetectionSIIDs.Contains(siid))
                            {
                                m_AutoDetectionSIIDs.Remove(siid);
                                if (this.m_AutoDetectionSIIDs.Count == 0)
                                {
                                    HideProgressBar();
                                }
                            }

                            m_Connection.RealTimeSocket.SetPeripheralBusDeviceOperatingState(RunStopActionTypes.Stop, siid);
                            break;
                        case "Run":
                            m_Connection.RealTimeSocket.SetPeripheralBusDeviceOperatingState(RunStopActionTypes.Start, siid);
                            break;
                        case "Cancel CALDELIO":
                            m_Connection.RealTimeSocket.CancelCALDELIODiagnosticCommand(siid);
                            break;
                        case "Clear":
                            m_Connection.RealTimeSocket.RequestClearEventMemory(siid);
                            break;
                        case "ClearAllAreas":
                            string zoneDiagnosticSiid = string.Empty;
                            // The first two dot-separated parts of the control-panel area SIID are
                            // kept and joined with "Area.0.0" to address all areas. For example,
                            // "A.B.Area.7.1" gives "A.B.Area.0.0". A SIID with fewer than two
                            // parts throws here.
                            string controlPanelAreaDiagnosticSiid = ((ValmemexSession.CurrentPanel.ControlPanelArea as Area).SIID);
                            string[] siidSplit = controlPanelAreaDiagnosticSiid.Split('.');

                            // We are forming string like this: SIID = "0x000110023A.010.Area.0.0, since we need to send clear event command
                            // to all areas that are on the panel so when form arming will get response from panel(response for all areas) 
                            // that panel is cleared
                            zoneDiagnosticSiid = string.Format("{0}.{1}.Area.0.0", siidSplit[0], siidSplit[1]);

                            if (m_Logger.IsInfoEnabled) m_Logger.InfoFormat("Start SendCommand cmd={0}; siid={1}", commandName, zoneDiagnosticSiid);
                            if (m_Logger.IsInfoEnabled) m_Logger.InfoFormat("Start SendCommand cmd={0}; siid={1}", commandName, controlPanelAreaDiagnosticSiid);

                            if (!(string.IsNullOrEmpty(zoneDiagnosticSiid) || string.IsNullOrEmpty(controlPanelAreaDiagnosticSiid)))
                            {
                                // The clear is sent both to the all-areas address and to the
                                // control-panel area itself.
                                m_Connection.RealTimeSocket.RequestClearEventMemory(zoneDiagnosticSiid);
                                m_Connection.RealTimeSocket.RequestClearEventMemory(controlPanelAreaDiagnosticSiid);
                            }

                            break;
                    }
                    if (Program.ApplicationOverrides.ShowExtraOutputMessages) AddOutputMessage(string.Format("Sent '{0}' command for {1}", commandName, siid), true);
                }
            }
            if (m_Logger.IsInfoEnabled) m_Logger.Info("End SendCommand");
        }

        /// <summary>
        /// Does the CALDELIO functions that need to be requested to the panel
        /// </summary>
        private void SendCaldelioDiagRequest()
        {
            bool lockTaken = false;

            try
            {
                // This takes the head of the queue under the same lock that SendCommand uses to
                // enqueue, so a request is sent at most once.
                Monitor.Enter(m_CaldelioDiagFunctionsToRequest, ref lockTaken);
                if (m_CaldelioDiagFunctionsToRequest.Count > 0)
                {
                    KeyValuePair<string, CaldelioDiagnosticFunctionID> diagPair = m_CaldelioDiagFunctionsToRequest[0];
                    m_CaldelioDiagFunctionsToRequest.RemoveAt(0);

                    // The queue holds SIIDs in database form, and they are converted to the panel
                    // form only at send time.
                    m_Connection.RealTimeSocket.CALDELIODiagnosticRequest(ValmemexSession.CurrentPanel.GetSiidForDatabase(diagPair.Key), diagPair.Value);
                    if (m_Logger.IsInfoEnabled) m_Logger.InfoFormat("Sent '{1}' diagnostic request for {0}", diagPair.Key, diagPair.Value);
                    if (Program.ApplicationOverrides.ShowExtraOutputMessages) AddOutputMessage(string.Format("Sent '{1}' diagnostic request for {0}", diagPair.Key, diagPair.Value), true);
                }
            }
            finally
            {
                if (lockTaken) Monitor.Exit(m_CaldelioDiagFunctionsToRequest);
            }
        }
        #endregion ----- Private -----

        #region ----- Event handlers -----
        /// <summary>
        /// Click event handler for the view panel state button (i.e. displays the panel state window
        /// for the connected or configured panel)
        /// </summary>
        /// <param name="sender">Triggering object</param>
        /// <param name="e">Event data</param>
        private void OnViewPanelStateToolStripButtonClick(object sender, EventArgs e)
        {
            // An open connection takes priority, and its host and SSH port are used. Otherwise the
            // configured panel address and port are used.
            string panelIpAddress = (m_Connection != null) ? m_Connection.Hostname : ValmemexSession.CurrentPanel.PanelIpAddress;
            int portNumber = (m_Connection != null) ? m_Connection.SshPort : ValmemexSession.CurrentPanel.PanelPortNumber;

            // A null address, as opposed to an empty one, would throw here.
            if (panelIpAddress.Length == 0)
            {
                this.ShowMessageBox(Program.ResourceManager.GetString("IpNotConfiguredErrorText"), Program.ResourceManager.GetString("IpMissingCaption"), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
            else
            {
                using (PanelStateForm fStateWindow = new PanelStateForm(panelIpAddress, portNumber))
                {
                    fStateWindow.ShowDialog(this);
                }
            }
        }
        #endregion ----- Event handlers -----
        #endregion ----- Methods -----
    }
}
