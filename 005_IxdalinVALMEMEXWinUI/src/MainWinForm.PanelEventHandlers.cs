/*
 * Folds status messages from the connected panel into the shared m_Status dictionary, which is
 * keyed by database SIID and locked on every access. Most handlers first map the panel's SIID to
 * the database form with GetSiidForDatabase. They then find the status entry or, for deactivate,
 * block and bypass messages, create it from the configured object's type. After that they update
 * its fields and refresh the diagnostics property grid on the UI thread when the grid is showing
 * that entry. Block and bypass lists carry a per-area list id that decides whether earlier flags
 * for that area are wiped first. CALDELIO diagnostic messages are passed straight on to
 * ProcessDiagnosticDataReceived.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using Ixdalin.MAP.Communication.Common;
using Ixdalin.MAP.Core;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Domain;
using Syncfusion.Windows.Forms.Tools;
using AreaStatus = Ixdalin.VALMEMEX.Domain.AreaStatus;
using OutputPatternTypes = Ixdalin.MAP.Communication.Common.OutputPatternTypes;
using ArmingDeviceStatus = Ixdalin.VALMEMEX.Domain.ArmingDeviceStatus;
using DeviceStatus = Ixdalin.VALMEMEX.Domain.DeviceStatus;
using OutputStatus = Ixdalin.VALMEMEX.Domain.OutputStatus;
using PointStatus = Ixdalin.VALMEMEX.Domain.PointStatus;

#endregion

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// This is the MainWinForm which the first the form which shows up when the application is loaded.
    /// </summary>

    public partial class MainWinForm : RibbonForm
    {
        #region Panel Event Handlers

        /// <summary>
        /// Stores a SIM PIN status report for one logical device, creating a plain DeviceStatus
        /// entry the first time that SIID is seen and copying the received fields into it.
        /// </summary>
        private void OnSimPinStatusReceived(object sender, SimPinStatusReceivedEventArgs e)
        {
            // The panel reports its own SIID form; every key in m_Status uses the database form,
            // so lookups must go through this mapping first.
            var siid = ValmemexSession.CurrentPanel.GetSiidForDatabase(e.Status.SIID);

            // m_Status is shared by all these handlers, so each read, insert and field copy
            // happens under the same lock.
            lock (m_Status)
            {
                if (!m_Status.ContainsKey(siid))
                {
                    m_Status.Add(siid, new DeviceStatus());
                }
                // The copy goes through an "as DeviceStatus" cast, so it targets the entry as
                // stored for this SIID, whether it was just created above or created earlier.
                PanelHelper.CopyLogicalDeviceStatus(e.Status, m_Status[siid] as DeviceStatus);
            }
            // The info-level log line is built only when that level is enabled, which avoids
            // formatting the message otherwise.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Received simpin status for {0}", siid);
            }
            // The same text goes to the output window only when the application override for extra
            // output messages is switched on.
            if (Program.ApplicationOverrides.ShowExtraOutputMessages)
            {
                AddOutputMessage(String.Format("Received simpin status for {0}", siid), true);
            }
            // UpdateDiagStatus runs after the lock is released and is given only the SIID, so it
            // reads whatever the entry holds at that point.
            UpdateDiagStatus(siid);

        }

        /// <summary>
        /// Records whether a device is deactivated. If the SIID has no entry yet, one is created
        /// whose concrete type depends on what the configuration object is.
        /// </summary>
        private void OnDeactivateStatusReceived(object sender, DeactivateStatusReceivedEventArgs e)
        {
            var siid = ValmemexSession.CurrentPanel.GetSiidForDatabase(e.Status.SIID);

            // Stays null when the SIID resolves to nothing that gets a status, in which case the
            // message is dropped at the null check below.
            DeviceStatusBase status = null;
            lock (m_Status)
            {
                if (!m_Status.ContainsKey(siid))
                {
                    // FindDiagnosticObject resolves the SIID to a configuration object, which is
                    // then tested both as a Device and as a CALDELIOPort.
                    var diagObj = PanelHelper.FindDiagnosticObject(siid);
                    var device = diagObj as Device;
                    if (device != null)
                    {
                        // Only devices that belong in an area get an entry, but virtual point and
                        // output devices are let through even when the area rule rejects them.
                        if (ConfigBusinessRules.IncludeDeviceInArea(device) || device is VirtualPointDevice || device is VirtualOutputDevice)
                        {
                            // An arming device is one connected to a CALDELIOExtendedCoupler whose
                            // connected container can arm an area and names this device as its
                            // ArmingDevice. This test comes first, so such a device gets an
                            // ArmingDeviceStatus even if it is also a point or output device.
                            if(device.ConnectedTo != null && device.ConnectedTo.ParentDevice is CALDELIOExtendedCoupler 
                                && (device.ConnectedTo.ParentDevice as CALDELIOExtendedCoupler).ConnectedDeviceContainer is ICanArmArea
                                && device == ((device.ConnectedTo.ParentDevice as CALDELIOExtendedCoupler).ConnectedDeviceContainer as ICanArmArea).ArmingDevice)
                            {
                                status = new ArmingDeviceStatus();
                            }
                            else if (device is PointDevice || device is VirtualPointDevice)
                            {
                                // Real and virtual point devices share PointStatus, just as real
                                // and virtual output devices share OutputStatus below.
                                status = new PointStatus();
                            }
                            else if (device is OutputDevice || device is VirtualOutputDevice)
                            {
                                status = new OutputStatus();
                            }
                            else
                            {
                                // Any other device that is included in an area falls back to the
                                // plain DeviceStatus.
                                status = new DeviceStatus();
                            }
                            // The new entry is stored at once, so later messages for this SIID
                            // take the lookup branch instead of building it again.
                            m_Status.Add(siid, status);
                        }
                    }
                    // A diagnostic object that is an CALDELIO port, rather than a device, gets a plain
                    // device status when its parent device is included in an area.
                    var port = diagObj as CALDELIOPort;
                    if (port != null && ConfigBusinessRules.IncludeDeviceInArea(port.ParentDevice))
                    {
                        status = new DeviceStatus();
                        m_Status.Add(siid, status);
                    }
                }
                else
                {
                    // An existing entry that is not a DeviceStatusBase, such as an area status,
                    // becomes null here and the message is ignored.
                    status = m_Status[siid] as DeviceStatusBase;
                }
            }
            if (status != null)
            {
                var condition =  e.Status.DeactivateCondition;                
                // Only the Deactivated condition sets Yes; every other condition value is treated
                // as No.
                if(condition == DeactivateConditionTypes.Deactivated)
                {
                    status.Deactivated = YesNoTypes.Yes;
                }
                else
                {
                    status.Deactivated = YesNoTypes.No;
                }
                // The grid is refreshed only when it is showing this very object. Invoke marshals
                // the refresh onto the form's UI thread and waits for it to finish.
                if (ReferenceEquals(m_DiagnosticsView.PropGrid.SelectedObject, status))
                {
                    Invoke(new MethodInvoker(m_DiagnosticsView.PropGrid.Refresh));
                }
            }
        }

        /// <summary>
        /// Applies the panel's list of disabled (blocked) points for one area. A new list first
        /// clears the old flags of that area, then every listed point is marked as disabled in it.
        /// </summary>
        private void OnBlockStatusReceived(object sender, BlockStatusReceivedEventArgs e)
        {

            // An area that has no stored id yet counts as last id 0, so any non-zero block id from
            // it starts a new list.
            var lastBlockId = m_LastBlockIds.ContainsKey(e.AreaSIID) ? m_LastBlockIds[e.AreaSIID] : (byte)0;
            // For example, last id 5 and block id 6 starts a new list. Block id 5 after 5, or 3
            // after 5, is treated as a continuation and only adds flags. Block id 1 after 100
            // counts as a roll-over and starts a new list.
            var wasNewBlockedList =
                e.BlockId == 0 || // Disaster event, all blocked flags should be cleared
                e.BlockId > lastBlockId || // New block list
                (e.BlockId == 1 && lastBlockId == 100); // New block list (roll-over)

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Received {0} blocked devices for {1}", e.PointSIIDs.Count, e.AreaSIID);
            }
            if (Program.ApplicationOverrides.ShowExtraOutputMessages)
            {
                AddOutputMessage(String.Format("Received {0} blocked devices for {1}", e.PointSIIDs.Count, e.AreaSIID), true);
            }

            // The area SIID is compared as it was received, without mapping. That matches how it
            // is stored in DisabledInAreaSiid further down.
            if (wasNewBlockedList)
            {
                // Clear all blocked flags which was to be communicated to VALMEMEX app
                // for a given panel because we got a full new list
                lock (m_Status)
                {
                    foreach (var kvPair in m_Status)
                    {
                        // Area and other non-device entries are skipped; only DeviceStatusBase
                        // entries carry the disabled flags.
                        if (kvPair.Value is DeviceStatusBase)
                        {
                            var status = kvPair.Value as DeviceStatusBase;
                            // Only points disabled through this area are reset, so flags set by
                            // block lists of other areas survive.
                            if (status.DisabledInAreaSiid == e.AreaSIID)
                            {
                                status.Disabled = YesNoTypes.No;
                                status.DisabledInAreaSiid = String.Empty;
                            }
                        }
                    }
                }
            }

            // Each listed point goes through the same lookup-or-create steps as the deactivate
            // handler, so a block message can be the first to create a point's entry.
            foreach (var pointSiid in e.PointSIIDs)
            {
                var siid = ValmemexSession.CurrentPanel.GetSiidForDatabase(pointSiid);
                DeviceStatusBase status = null;
                lock (m_Status)
                {
                    if (!m_Status.ContainsKey(siid))
                    {
                        var diagObj = PanelHelper.FindDiagnosticObject(siid);
                        var device = diagObj as Device;
                        if (device != null)
                        {
                            if (ConfigBusinessRules.IncludeDeviceInArea(device) || device is VirtualPointDevice || device is VirtualOutputDevice)
                            {
                                if(device.ConnectedTo != null && device.ConnectedTo.ParentDevice is CALDELIOExtendedCoupler
                                    && (device.ConnectedTo.ParentDevice as CALDELIOExtendedCoupler).ConnectedDeviceContainer is ICanArmArea
                                    && device == ((device.ConnectedTo.ParentDevice as CALDELIOExtendedCoupler).ConnectedDeviceContainer as ICanArmArea).ArmingDevice)
                                {
                                    status = new ArmingDeviceStatus();
                                }
                                else if (device is PointDevice || device is VirtualPointDevice)
                                {
                                    status = new PointStatus();
                                }
                                else if (device is OutputDevice || device is VirtualOutputDevice)
                                {
                                    status = new OutputStatus();
                                }
                                else
                                {
                                    status = new DeviceStatus();
                                }
                                m_Status.Add(siid, status);
                            }
                        }
                        var port = diagObj as CALDELIOPort;
                        if (port != null && ConfigBusinessRules.IncludeDeviceInArea(port.ParentDevice))
                        {
                            status = new DeviceStatus();
                            m_Status.Add(siid, status);
                        }
                    }
                    else
                    {
                        status = m_Status[siid] as DeviceStatusBase;
                    }
                }
                if (status != null)
                {
                    // Recording the area next to the flag lets the next new list for the same area
                    // find and clear exactly these points.
                    status.Disabled = YesNoTypes.Yes;
                    status.DisabledInAreaSiid = e.AreaSIID;

                    if (ReferenceEquals(m_DiagnosticsView.PropGrid.SelectedObject, status))
                    {
                        Invoke(new MethodInvoker(m_DiagnosticsView.PropGrid.Refresh));
                    }
                }
            }
        }

        /// <summary>
        /// Applies the panel's list of bypassed points for one area, using the same list-id rules
        /// as the block handler. Each entry carries its own bypass type instead of a yes or no
        /// flag.
        /// </summary>
        private void OnBypassStatusReceived(object sender, BypassStatusReceivedEventArgs e)
        {

            // An area that has no stored bypass id yet counts as last id 0.
            var lastBypassId = m_LastBypassIds.ContainsKey(e.AreaSIID) ? m_LastBypassIds[e.AreaSIID] : (byte)0;
            // For example, last id 99 and bypass id 100 is a new list, 1 after 100 is a roll-over,
            // and 0 always clears. Any other id that is not higher is a continuation that keeps
            // the existing flags.
            var wasNewBypassList =
                e.BypassId == 0 || // Disaster event, all bypass flags should be cleared
                e.BypassId > lastBypassId || // New bypass list
                (e.BypassId == 1 && lastBypassId == 100); // New bypass list (roll-over)

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Received {0} bypassed devices for {1}", e.BypassInfos.Count, e.AreaSIID);
            }
            if (Program.ApplicationOverrides.ShowExtraOutputMessages)
            {
                AddOutputMessage(String.Format("Received {0} bypassed devices for {1}", e.BypassInfos.Count, e.AreaSIID), true);
            }

            if (wasNewBypassList)
            {
                // Clear all bypass flags which was to be communicated to VALMEMEX app
                // for a given panel because we got a full new list
                lock (m_Status)
                {
                    foreach (var kvPair in m_Status)
                    {
                        // Only DeviceStatusBase entries hold bypass state; area entries are left
                        // alone.
                        if (kvPair.Value is DeviceStatusBase)
                        {
                            var status = kvPair.Value as DeviceStatusBase;
                            // The clear is limited to points bypassed through this area, so
                            // bypasses reported by other areas stay in place.
                            if (status.BypassedInAreaSiid == e.AreaSIID)
                            {
                                // Clearing puts the condition back to Inactive and empties the
                                // area, which is the same shape as a point that has never been
                                // bypassed.
                                status.BypassCondition = BypassConditionTypes.Inactive;
                                status.BypassedInAreaSiid = String.Empty;
                            }
                        }
                    }
                }
            }

            // Entries missing from m_Status are created just as in the block and deactivate
            // handlers before the bypass is applied.
            foreach (var bypassInfo in e.BypassInfos)
            {
                var siid = ValmemexSession.CurrentPanel.GetSiidForDatabase(bypassInfo.SIID);
                DeviceStatusBase status = null;
                lock (m_Status)
                {
                    if (!m_Status.ContainsKey(siid))
                    {
                        var diagObj = PanelHelper.FindDiagnosticObject(siid);
                        var device = diagObj as Device;
                        if (device != null)
                        {
                            if (ConfigBusinessRules.IncludeDeviceInArea(device) || device is VirtualPointDevice || device is VirtualOutputDevice)
                            {
                                if (device.ConnectedTo != null && device.ConnectedTo.ParentDevice is CALDELIOExtendedCoupler
                                    && (device.ConnectedTo.ParentDevice as CALDELIOExtendedCoupler).ConnectedDeviceContainer is ICanArmArea
                                    && device == ((device.ConnectedTo.ParentDevice as CALDELIOExtendedCoupler).ConnectedDeviceContainer as ICanArmArea).ArmingDevice)
                                {
                                    status = new ArmingDeviceStatus();
                                }
                                else if (device is PointDevice || device is VirtualPointDevice)
                                {
                                    status = new PointStatus();
                                }
                                else if (device is OutputDevice || device is VirtualOutputDevice)
                                {
                                    status = new OutputStatus();
                                }
                                else
                                {
                                    status = new DeviceStatus();
                                }
                                m_Status.Add(siid, status);
                            }
                        }
                        var port = diagObj as CALDELIOPort;
                        if (port != null && ConfigBusinessRules.IncludeDeviceInArea(port.ParentDevice))
                        {
                            status = new DeviceStatus();
                            m_Status.Add(siid, status);
                        }
                    }
                    else
                    {
                        status = m_Status[siid] as DeviceStatusBase;
                    }
                }
                if (status != null)
                {
                    // The bypass type is copied as the panel sent it, so a continuation list can
                    // also overwrite the type of a point it already lists.
                    status.BypassCondition = bypassInfo.BypassType;
                    status.BypassedInAreaSiid = e.AreaSIID;

                    if (ReferenceEquals(m_DiagnosticsView.PropGrid.SelectedObject, status))
                    {
                        Invoke(new MethodInvoker(m_DiagnosticsView.PropGrid.Refresh));
                    }
                }
            }
        }

        /// <summary>
        /// Updates an area's arming and ready-to-arm state. The message is ignored unless the area
        /// already has an entry; this handler never creates one.
        /// </summary>
        private void OnAreaArmingStateChangeReceived(object sender, ArmingStateChangeReceivedEventArgs e)
        {
            var siid = ValmemexSession.CurrentPanel.GetSiidForDatabase(e.AreaSIID);

            lock (m_Status)
            {
                if (m_Status.ContainsKey(siid))
                {
                    // The entry is taken to be an AreaStatus, because the panel sends this message
                    // only for area SIIDs.
                    var status = m_Status[siid] as AreaStatus;
                    status.ArmingState = e.Condition;
                    status.ReadyToArmState = e.ReadyToArmState.Value;
                    // Unlike the SIM PIN handler, UpdateDiagStatus is called here while the lock
                    // is still held.
                    UpdateDiagStatus(siid);
                    if (ReferenceEquals(m_DiagnosticsView.PropGrid.SelectedObject, status))
                    {
                        Invoke(new MethodInvoker(m_DiagnosticsView.PropGrid.Refresh));
                    }
                }
            }
        }

        /// <summary>
        /// Handles event messages that name one SIID, which may be an area or a device. The event
        /// type decides which field changes, and unknown types leave the entry unchanged.
        /// </summary>
        private void OnEventMessageOneSiidReceived(object sender, EventMessageOneSiidReceivedEventArgs e)
        {
            var siid = ValmemexSession.CurrentPanel.GetSiidForDatabase(e.SIID);

            lock (m_Status)
            {
                if (m_Status.ContainsKey(siid))
                {
                    // The same entry is cast both ways: for an area the device cast is null, and
                    // for a device the area cast is null. Each case uses only the cast that fits
                    // its event.
                    var areaStatus = m_Status[siid] as AreaStatus;
                    var deviceStatus = m_Status[siid] as DeviceStatusBase;
                    switch (e.EventType)
                    {
                        case EventMessageTypes.Alarm:
                            // A Yes condition raises a general alarm. Any other value clears the
                            // alarm only while it is still General, so an alarm of another type
                            // set elsewhere is kept.
                            if (e.Condition == (byte)YesNoTypes.Yes)
                            {
                                areaStatus.CurrentAlarm = AlarmTypes.General;
                            }
                            else if (areaStatus.CurrentAlarm == AlarmTypes.General)
                            {
                                areaStatus.CurrentAlarm = AlarmTypes.NoAlarm;
                            }
                            break;
                        case EventMessageTypes.ArmingDeviceCondition:
                            // The condition byte is cast to an arming device condition only when
                            // the entry is really an ArmingDeviceStatus; other device kinds ignore
                            // this event.
                            if (deviceStatus is ArmingDeviceStatus)
                            {
                                (deviceStatus as ArmingDeviceStatus).ArmingState = (ArmingDeviceConditionTypes)e.Condition;
                            }
                            break;
                        case EventMessageTypes.EntryExitDelay:
                            // A condition of 1 means the delay is running; every other value,
                            // including 0, means it has stopped.
                            if (e.Condition == 1)
                            {
                                areaStatus.EntryExitDelayState = EntryExitDelayStateTypes.Running;
                            }
                            else
                            {
                                areaStatus.EntryExitDelayState = EntryExitDelayStateTypes.Stopped;
                            }
                            break;
                        case EventMessageTypes.Walktest:
                            // The walk test flag follows the same rule: on only for condition 1.
                            if (e.Condition == 1)
                            {
                                areaStatus.WalkTest = true;
                            }
                            else
                            {
                                areaStatus.WalkTest = false;
                            }
                            break;
                        case EventMessageTypes.MaintenanceMode:
                            // Maintenance mode likewise turns on only for a condition of exactly
                            // 1.
                            if (e.Condition == 1)
                            {
                                areaStatus.MaintenanceMode = true;
                            }
                            else
                            {
                                areaStatus.MaintenanceMode = false;
                            }
                            break;
                        case EventMessageTypes.AlarmActive:
                            // Each of these area flags is true only when the condition byte is
                            // exactly 1, and any other value turns it off.
                            areaStatus.AlarmActive = e.Condition == 1;
                            break;
                        case EventMessageTypes.TroubleActive:
                            areaStatus.TroubleActive = e.Condition == 1;
                            break;
                        case EventMessageTypes.TamperActive:
                            areaStatus.TamperActive = e.Condition == 1;
                            break;
                        case EventMessageTypes.MissingActive:
                            areaStatus.MissingActive = e.Condition == 1;
                            break;
                        case EventMessageTypes.FireAlarmActive:
                            areaStatus.FireAlarmActive = e.Condition == 1;
                            break;
                        case EventMessageTypes.FireVerifiedAlarmActive:
                            areaStatus.FireVerifiedAlarmActive = e.Condition == 1;
                            break;
                        case EventMessageTypes.FireTroubleActive:
                            areaStatus.FireTroubleActive = e.Condition == 1;
                            break;
                        case EventMessageTypes.FireSupervisoryActive:
                            areaStatus.FireSupervisoryActive = e.Condition == 1;
                            break;
                        case EventMessageTypes.IntrusionAlarmActive:
                            areaStatus.IntrusionAlarmActive = e.Condition == 1;
                            break;
                        case EventMessageTypes.IntrusionVerifiedAlarmActive:
                            areaStatus.IntrusionVerifiedAlarmActive = e.Condition == 1;
                            break;
                        case EventMessageTypes.IntrusionTroubleActive:
                            areaStatus.IntrusionTroubleActive = e.Condition == 1;
                            break;
                        case EventMessageTypes.IntrusionTamperActive:
                            areaStatus.IntrusionTamperActive = e.Condition == 1;
                            break;
                        case EventMessageTypes.IntrusionMissingActive:
                            areaStatus.IntrusionMissingActive = e.Condition == 1;
                            break;
                        case EventMessageTypes.OutputPattern:
                            // The panel's output pattern code is translated into the domain's
                            // pattern type, and only for entries that are OutputStatus.
                            if (deviceStatus is OutputStatus)
                            {
                                (deviceStatus as OutputStatus).OutputPattern = PanelHelper.ConvertOutputPattern((OutputPatternTypes)e.Condition);
                            }
                            break;
                        case EventMessageTypes.WatchMode:
                            // Watch mode and monitor mode follow the same rule: true only for
                            // condition 1.
                            areaStatus.WatchMode = e.Condition == 1;
                            break;
                        case EventMessageTypes.MonitorMode:
                            areaStatus.MonitorMode = e.Condition == 1;
                            break;
                        case EventMessageTypes.Deactivate:
                            // The sense is reversed compared with the other flags: condition 0
                            // sets Deactivated to Yes and any non-zero value sets No.
                            if (e.Condition == 0)
                            {
                                deviceStatus.Deactivated = YesNoTypes.Yes;
                            }
                            else
                            {
                                deviceStatus.Deactivated = YesNoTypes.No;
                            }
                            break;
                    }
                    // Diagnostic status is recomputed for every event type handled above,
                    // including types that changed no field.
                    UpdateDiagStatus(siid);
                    // Either cast may be the object shown in the grid, so both are checked before
                    // the refresh.
                    if (ReferenceEquals(m_DiagnosticsView.PropGrid.SelectedObject, areaStatus) || ReferenceEquals(m_DiagnosticsView.PropGrid.SelectedObject, deviceStatus))
                    {
                        Invoke(new MethodInvoker(m_DiagnosticsView.PropGrid.Refresh));
                    }
                }
            }
        }

        /// <summary>
        /// Handles event messages that name two SIIDs. The status that changes belongs to the
        /// second SIID, and nothing happens unless that SIID already has an entry.
        /// </summary>
        private void OnEventMessageTwoSiidReceived(object sender, EventMessageTwoSiidReceivedEventArgs e)
        {
            var siid1 = ValmemexSession.CurrentPanel.GetSiidForDatabase(e.SIID1);
            var siid2 = ValmemexSession.CurrentPanel.GetSiidForDatabase(e.SIID2);

            lock (m_Status)
            {
                if (m_Status.ContainsKey(siid2))
                {
                    var item2 = m_Status[siid2] as DeviceStatusBase;
                    switch (e.EventType)
                    {
                        case EventMessageTypes.Bypass:
                            // The condition byte is cast straight to the bypass condition type,
                            // unlike the bypass list handler, which also records an area.
                            item2.BypassCondition = (BypassConditionTypes)e.Condition;
                            break;
                        // Condition 1 marks the item disabled, and any other value re-enables it.
                        // No area is recorded here, unlike the block list handler.
                        case EventMessageTypes.Disable: // Since disable is affecting the controller, the nearer item is the link.
                            if (e.Condition == 1)
                            {
                                item2.Disabled = YesNoTypes.Yes;
                            }
                            else
                            {
                                item2.Disabled = YesNoTypes.No;
                            }
                            break;
                        // Each type from here to the default leaves the entry unchanged, but still
                        // reaches UpdateDiagStatus and the grid refresh check below.
                        case EventMessageTypes.InputSignal:
                            break;
                        case EventMessageTypes.InvestigationMode:
                            break;
                        case EventMessageTypes.DevicePresent:
                            break;
                        case EventMessageTypes.DeviceMissing:
                            break;
                        case EventMessageTypes.InputShort:
                            break;
                        case EventMessageTypes.InputOpen:
                            break;
                        case EventMessageTypes.DeviceFirmwareMismatch:
                            break;
                        case EventMessageTypes.DeviceIncorrectType:
                            break;
                        case EventMessageTypes.SwingerActive:
                            break;
                        case EventMessageTypes.DeviceConfigMismatch:
                            break;
                        case EventMessageTypes.DeviceConfigurationLevel:
                            break;
                        case EventMessageTypes.DeviceInternalFault:
                            break;
                        case EventMessageTypes.MemberOfAreaInAlarm:
                            break;
                        case EventMessageTypes.MemberOfAreaInFireAlarm:
                            break;
                        case EventMessageTypes.MemberOfAreaInFireVerifiedAlarm:
                            break;
                        case EventMessageTypes.MemberOfAreaInFireTrouble:
                            break;
                        case EventMessageTypes.MemberOfAreaInFireSupervisory:
                            break;
                        case EventMessageTypes.MemberOfAreaInIntrusionAlarm:
                            break;
                        case EventMessageTypes.MemberOfAreaInIntrusionVerifiedAlarm:
                            break;
                        case EventMessageTypes.MemberOfAreaInIntrusionTrouble:
                            break;
                        case EventMessageTypes.MemberOfAreaInIntrusionTamper:
                            break;
                        case EventMessageTypes.MemberOfAreaInIntrusionMissing:
                            break;
                        case EventMessageTypes.MemberOfAreaInAlarmOrBypassMissing:
                            break;
                        case EventMessageTypes.SyncGroupMissing:
                            break;
                        case EventMessageTypes.IillegalDeviceInGroup:
                            break;
                        case EventMessageTypes.AreaHasArmingDeviceConfigError:
                            break;

                        default:
                            break;
                    }
                    // The diagnostic update uses the second SIID, the same one whose entry was
                    // read above.
                    UpdateDiagStatus(siid2);
                    if (ReferenceEquals(m_DiagnosticsView.PropGrid.SelectedObject, item2))
                    {
                        Invoke(new MethodInvoker(m_DiagnosticsView.PropGrid.Refresh));
                    }
                }
            }
        }

        /// <summary>
        /// Sets one of an area's internal programs to active or inactive. The message is ignored
        /// when the area has no entry or the program number is 0.
        /// </summary>
        private void OnAreaInternalProgramReceived(object sender, InternalProgramReceivedEventArgs e)
        {
            var siid = ValmemexSession.CurrentPanel.GetSiidForDatabase(e.AreaSIID);

            lock (m_Status)
            {
                // The panel numbers programs from 1, which is why 0 is skipped before the number
                // is turned into an index.
                if (m_Status.ContainsKey(siid) && e.InternalProgramNumber > 0)
                {
                    var status = m_Status[siid] as AreaStatus;
                    // For example, program number 3 becomes index 2. The program counts as active
                    // only when the condition is exactly Active.
                    status.SetInternalProgramActive(e.InternalProgramNumber - 1, e.Condition == InternalProgramConditionTypes.Active);

                    if (ReferenceEquals(m_DiagnosticsView.PropGrid.SelectedObject, status))
                    {
                        Invoke(new MethodInvoker(m_DiagnosticsView.PropGrid.Refresh));
                    }
                }
            }
        }

        /// <summary>
        /// Forwards diagnostic data with the status carried by the event and false as the last
        /// argument.
        /// </summary>
        private void OnCALDELIODiagnosticDataReceived(object sender, CALDELIODiagnosticDataReceivedEventArgs e)
        {
            ProcessDiagnosticDataReceived(e.DeviceSiid, e.Blocks, e.Status, false);
        }

        /// <summary>
        /// Forwards the blocks with the fixed DiagnosticsStopped status and true as the last
        /// argument, where the data handler passes the event's status and false.
        /// </summary>
        private void OnCALDELIODiagnosticStatusReceived(object sender, CALDELIODiagnosticStatusReceivedEventArgs e)
        {
            ProcessDiagnosticDataReceived(e.DeviceSiid, e.Blocks, CaldelioDiagnosticStatusTypes.DiagnosticsStopped, true);
        }
        #endregion
    }
}
