/*
 * Handles the device editing actions of the main form: connecting a new device from the toolbox to
 * the selected port, and disconnecting or deleting devices, LED tables, device containers and
 * point types. Before removing anything, the code looks for references to it, through
 * FindDeviceReferences for devices or a scan of all points for point types. Any references found
 * are shown in the find-results view, and the removal goes ahead only when okToDelete stays true.
 * After a device change, the panel explorer, the status dictionary m_Status, CALDELIO identifiers
 * under a gateway and an EMIL120 parent's settings are brought in line, and the controls are
 * refreshed. ValidatePanel and ValidatePanelUniqueNames then run on two new background threads.
 * The gateway and EMIL120 parent are captured before the disconnect or destroy call, while the
 * link to them still exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Domain;
using log4net;
using Syncfusion.Grouping;
using Ixdalin.Utilities.Reflection;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using System.ComponentModel.Design;
using System.Linq;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// Summary description for MainWinForm.
    /// </summary>
    public partial class MainWinForm : RibbonForm
    {
        #region Methods

        #region Common Event Handlers

        #region Toolbox Item Double Clicked

        /// <summary>
        /// Creates a device of the toolbox item's type and connects it to the port held in the Tag
        /// of the first selected work-area item. Checks run in order: operator privilege, then a
        /// selection must exist, then the panel-wide connected-device cap, then the licensed key
        /// switch limits. A failing check shows a message and returns with nothing created. Key
        /// switches are built through CreateKeySwitchDevice and every other type through
        /// item.CreateConnect.
        /// </summary>
        private void CreateConnectDevice(ToolboxItem item)
        {
            // The privilege check applies only when both a panel and an operator are set; with
            // either missing it is skipped and creation continues.
            if (ValmemexSession.CurrentPanel != null && ValmemexSession.Operator != null)
            {
                // An operator holding either user-administration capability is refused
                // configuration edits and gets an error box instead.
                if (ValmemexSession.Operator.CanAddChangeDeleteUsers() || ValmemexSession.Operator.CanAddChangeDeleteUsersAndProfiles()) //DIW036 - Allow CanAddChangeDeleteUsersAndProfiles for logout operator
                {
                    ShowMessageBox(Program.ResourceManager.GetString("NoprivilegeToEditConfig"), Program.ResourceManager.GetString("ErrorMessageCaption"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Start CreateConnectDevice {0}", item.ToString());
            }

            // Without a selected work-area item there is no target port, so the whole creation
            // block is skipped and only the end log line runs.
            if (item != null && m_WorkArea.SelectedItems.Count > 0)
            {
                // The count covers every connected device on the current panel; for example with
                // 1500 already connected the request is refused, while with 1499 it proceeds.
                if (ValmemexSession.CurrentPanel.GetConnectedDeviceList().Count >= 1500)
                {
                    ShowMessageBox(Program.ResourceManager.GetString("MaximumConnectedDeviceCountExceededMessage"),
                        Program.ResourceManager.GetString("CouldNotAddDeviceCaption"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }

                //DIW019 - enforce licensed limit of key switches and vk switches
                if (item != null && item.Type != null)
                {
                    // Both key switch kinds are tested against the same shared counter
                    // CreatableKeySwitchAndVKCount, each against its own licensed maximum. For
                    // example, with a count of 4 and MaxNumberOfVirtualKeySwitches of 4 a virtual
                    // key switch is refused, while a key switch is still allowed if
                    // MaxNumberOfKeySwitches is above 4.
                    if (item.Type == typeof(VirtualKeySwitchDevice) && ValmemexSession.CurrentPanel.CreatableKeySwitchAndVKCount >= ValmemexSession.CurrentPanel.LicensedFeatures.MaxNumberOfVirtualKeySwitches)
                    {
                        ShowMessageBox(Program.ResourceManager.GetString("MaximumVirtualKeySwitchCountExceededMessage"),
                            Program.ResourceManager.GetString("CouldNotAddDeviceCaption"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

                        return;
                    }

                    if (item.Type == typeof(KeySwitchDevice) && ValmemexSession.CurrentPanel.CreatableKeySwitchAndVKCount >= ValmemexSession.CurrentPanel.LicensedFeatures.MaxNumberOfKeySwitches)
                    {
                        ShowMessageBox(Program.ResourceManager.GetString("MaximumKeySwitchCountExceededMessage"),
                            Program.ResourceManager.GetString("CouldNotAddDeviceCaption"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;
                    }
                }

                // Only the first selected item is used, and its Tag is taken as the target Port or
                // connection target.
                ListViewItem areaItem = m_WorkArea.SelectedItems[0];

                // Declared outside the try so the refresh after the catch can use whatever was
                // assigned before any exception.
                Device device64 = null;
                try
                {
                    if (item != null && item.Type == typeof(KeySwitchDevice))
                    {
                        // CreateKeySwitchDevice returns the new object through this ref variable
                        // and reports success through its Boolean result.
                        Object device = null;
                        // When CreateKeySwitchDevice returns false the method returns at once, so
                        // no refresh, validation or end log happens.
                        if (CreateKeySwitchDevice(ref device, false))
                        {
                            device64 = device as Device;
                            // After connecting, CALDELIO identifiers are generated by the gateway:
                            // directly when the port's parent is the gateway, or one level higher
                            // when the parent is an ILSN device that itself sits on the gateway.
                            device64.ConnectTo(areaItem.Tag as Port);

                            //To generate serual number for CALDELIO devices connected to keyswitch
                            if (device64.ConnectedTo != null && device64.ConnectedTo.ParentDevice != null && device64.ConnectedTo.ParentDevice is ZalnoNexDevice)
                            {
                                (device64.ConnectedTo.ParentDevice as ZalnoNexDevice).GenerateDeviceIdentifiers(device64);

                            }
                            else if (device64.ConnectedTo != null && device64.ConnectedTo.ParentDevice != null && device64.ConnectedTo.ParentDevice is ILSNDevice)
                            {
                                (((Device)device64.ConnectedTo.ParentDevice).ConnectedTo.ParentDevice as ZalnoNexDevice).GenerateDeviceIdentifiers(device64);

                            }
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        // For other types the toolbox item creates and connects the device itself;
                        // the as cast leaves device64 null when the result is not a Device.
                        device64 = item.CreateConnect(areaItem.Tag) as Device;
                    }
                    // The new device is added to the panel explorer tree only when creation did
                    // not throw.
                    m_PanelExplorerView.AddDevice(device64);
                }
                catch (ManagedItemsExceededException ex)
                {
                    // A gateway that cannot manage more items throws
                    // ManagedItemsExceededException; it is logged and reported to the user, and
                    // execution then continues to the refresh below.
                    if (m_Logger.IsInfoEnabled)
                        m_Logger.InfoFormat("Gateway Managed Items Exceeded. {0}", ex.Message);

                    ShowMessageBox(Program.ResourceManager.GetString("GatewayManagedItemsExceededErrorText"), Program.ResourceManager.GetString("GatewayManagedItemsExceededErrorCaption"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }

                // The refresh runs whether or not creation succeeded, with device64 holding
                // whatever was assigned before any exception, possibly null.
                RefreshControls(device64);
                m_WorkArea.Select();
                // Panel validation and unique-name validation each run on a new thread that is
                // started here and never joined, so the method returns before they finish and the
                // two may run at the same time.
                ParameterizedThreadStart ts1 = new ParameterizedThreadStart(delegate
                {
                    ValidatePanel();
                });
                new Thread(ts1).Start();
                ParameterizedThreadStart ts2 = new ParameterizedThreadStart(delegate
                {
                    ValidatePanelUniqueNames();
                });
                new Thread(ts2).Start();
            }
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("End CreateConnectDevice {0}", item.ToString());
            }
        }

        #endregion

        #region Action Item Double Clicked

        /// <summary>
        /// Disconnects a device from its port without destroying it and without a confirmation
        /// prompt, after the same privilege check as creation. References are searched first, and
        /// nothing changes when the port is locked or okToDelete comes back false. The explorer
        /// node and status entry are removed before Disconnect. Gateway identifiers, the refresh
        /// and the EMIL120 parent's settings are handled after it.
        /// </summary>
        private void DisconnectDevice(Device device)
        {
            if (ValmemexSession.CurrentPanel != null && ValmemexSession.Operator != null)
            {
                if (ValmemexSession.Operator.CanAddChangeDeleteUsers() || ValmemexSession.Operator.CanAddChangeDeleteUsersAndProfiles()) //DIW036 - Allow CanAddChangeDeleteUsersAndProfiles for logout operator
                {
                    ShowMessageBox(Program.ResourceManager.GetString("NoprivilegeToEditConfig"), Program.ResourceManager.GetString("ErrorMessageCaption"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Start DisconnectDevice", device);
            }

            if (device != null)
            {
                Boolean okToDelete = true,
                        containedReferences = false,
                        showSimilarDevices = false;
                // The device is passed both as the item being removed and as the device to search
                // for; the three flags come back by ref and decide what happens next.
                List<FindResult> results = FindDeviceReferences(device, device, ref showSimilarDevices, ref containedReferences, ref okToDelete, false);

                // References are shown in the dockable find-results view whenever any were found,
                // whether the removal then goes ahead or is blocked.
                if (containedReferences)
                {
                    m_FindResultsView.LoadResults(results);
                    ShowDockableControl(m_FindResultsView);
                }

                // The port is read here because it is needed for the gateway lookup and again as
                // the refresh target after the device leaves it.
                Port connectedTo = device.ConnectedTo;

                // A locked port blocks the disconnect without any message to the user.
                if (!connectedTo.Locked)
                {
                    if (okToDelete)
                    {
                        // The explorer node is removed before the model is changed.
                        m_PanelExplorerView.RemoveDevice(device);
                        ZalnoNexDevice gatewayDevice = null;
                        // The gateway is found before the disconnect while the link still exists.
                        // A device directly on the gateway uses its port's parent. A device behind
                        // another CALDELIO device goes one level further up.
                        if (device.IsConnectedToZalnoNex)
                        {
                            if (connectedTo.ParentDevice is ZalnoNexDevice)
                                gatewayDevice = connectedTo.ParentDevice as ZalnoNexDevice;
                            else if (connectedTo.ParentDevice is ILSNDevice)
                                gatewayDevice = ((Device)connectedTo.ParentDevice).ConnectedTo.ParentDevice as ZalnoNexDevice;

                        }
                        // The status dictionary is keyed by the database form of the SIID returned
                        // by GetSiidForDatabase, not by the raw SIID.
                        string siid = ValmemexSession.CurrentPanel.GetSiidForDatabase(device.SIID);

                        // The ContainsKey check and the Remove happen inside one lock on m_Status,
                        // so no other code locking the dictionary can change it between them.
                        lock (m_Status)
                        {
                            if (m_Status.ContainsKey(siid))
                            {
                                m_Status.Remove(siid); //Remove SIID from dictionary of devices to be queried for status
                            }
                        }

                        EMIL120Device emil120Device = null;

                        // The EMIL120 parent is captured before Disconnect, while
                        // device.ConnectedTo still refers to the port on it.
                        if (device.ConnectedTo != null && device.ConnectedTo.ParentDevice is EMIL120Device)
                        {
                            emil120Device = (EMIL120Device)device.ConnectedTo.ParentDevice;
                        }


                        device.Disconnect();
                        if (gatewayDevice != null)
                        {
                            // All CALDELIO identifiers under the gateway are regenerated so that
                            // numbering closes the gap left by the removed device.
                            gatewayDevice.GenerateAllDeviceIdentifiers();
                        }
                        // The refresh targets the former port, which still exists after the device
                        // has left it.
                        RefreshControls(connectedTo);
                        m_WorkArea.Select();

                        // With the device gone, the EMIL120 port it used may now be empty, which
                        // ProcessEMIL120DeviceRelationship turns into an open-circuit mode or a
                        // cleared output flag.
                        if (emil120Device != null)
                        {
                            ProcessEMIL120DeviceRelationship(emil120Device);
                        }

                        ParameterizedThreadStart ts1 = new ParameterizedThreadStart(delegate
                        {
                            ValidatePanel();
                        });
                        new Thread(ts1).Start();

                        ParameterizedThreadStart ts2 = new ParameterizedThreadStart(delegate
                        {
                            ValidatePanelUniqueNames();
                        });
                        new Thread(ts2).Start();
                    }
                }
            }
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("End DisconnectDevice", device);
            }
        }

     
        /// <summary>
        /// Removes an LED table from its EMIL120 device, together with the devices on the EMIL120
        /// ports PL1, PL2, PL4, AreaStatusPort, LockStatusPort, BSMagnetPort and CPointPort.
        /// References to each of those connected devices are collected with the LED table as the
        /// removed item. The removal goes ahead only if okToDelete is still true afterwards, and no
        /// confirmation prompt is shown.
        /// </summary>
        private void DisconnectLEDTable(LEDTableDevice ledTable)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Start DisconnectLEDTable {0}", ledTable);
            }

            // The three flags are shared by every FindDeviceReferences call below through ref, so
            // whatever one call sets carries into the next and the final values decide the
            // outcome.
            Boolean okToDelete = true,
            containedReferences = false,
            showSimilarDevices = false;

            if (ledTable != null && ledTable.ConnectedTo != null)
            {
                // ConnectedTo on an LED table is typed as the EMIL120Device itself, not as a Port.
                EMIL120Device emil120Device = ledTable.ConnectedTo;
                if (emil120Device == null)
                {
                    return;
                }

                List<FindResult> results = new List<FindResult>();
                // Each port is searched only when it exists and has a connected device, and the
                // results from all ports are combined into one list.
                if (emil120Device.PL1Port != null && ((SingleDevicePort)emil120Device.PL1Port).ConnectedDevice != null)
                    results.AddRange(FindDeviceReferences(ledTable, ((SingleDevicePort)emil120Device.PL1Port).ConnectedDevice, ref showSimilarDevices, ref containedReferences, ref okToDelete, false));
                if (emil120Device.PL2Port != null && ((SingleDevicePort)emil120Device.PL2Port).ConnectedDevice != null)
                    results.AddRange(FindDeviceReferences(ledTable, ((SingleDevicePort)emil120Device.PL2Port).ConnectedDevice, ref showSimilarDevices, ref containedReferences, ref okToDelete, false));
                if (emil120Device.PL4Port != null && ((SingleDevicePort)emil120Device.PL4Port).ConnectedDevice != null)
                    results.AddRange(FindDeviceReferences(ledTable, ((SingleDevicePort)emil120Device.PL4Port).ConnectedDevice, ref showSimilarDevices, ref containedReferences, ref okToDelete, false));
                if (emil120Device.AreaStatusPort != null && ((SingleDevicePort)emil120Device.AreaStatusPort).ConnectedDevice != null)
                    results.AddRange(FindDeviceReferences(ledTable, ((SingleDevicePort)emil120Device.AreaStatusPort).ConnectedDevice, ref showSimilarDevices, ref containedReferences, ref okToDelete, false));
                if (emil120Device.LockStatusPort != null && ((SingleDevicePort)emil120Device.LockStatusPort).ConnectedDevice != null)
                    results.AddRange(FindDeviceReferences(ledTable, ((SingleDevicePort)emil120Device.LockStatusPort).ConnectedDevice, ref showSimilarDevices, ref containedReferences, ref okToDelete, false));
                if (emil120Device.BSMagnetPort != null && ((SingleDevicePort)emil120Device.BSMagnetPort).ConnectedDevice != null)
                    results.AddRange(FindDeviceReferences(ledTable, ((SingleDevicePort)emil120Device.BSMagnetPort).ConnectedDevice, ref showSimilarDevices, ref containedReferences, ref okToDelete, false));
                if (emil120Device.CPointPort != null && ((SingleDevicePort)emil120Device.CPointPort).ConnectedDevice != null)
                    results.AddRange(FindDeviceReferences(ledTable, ((SingleDevicePort)emil120Device.CPointPort).ConnectedDevice, ref showSimilarDevices, ref containedReferences, ref okToDelete, false));

                // The combined results are shown once, after every port has been searched.
                if (containedReferences)
                {
                    m_FindResultsView.LoadResults(results);
                    ShowDockableControl(m_FindResultsView);
                }

                if (okToDelete)
                {
                    // Each existing port's connected device is removed from the explorer before
                    // the LED table is detached from the EMIL120.
                    if (emil120Device.PL1Port != null) m_PanelExplorerView.RemoveDevice(((SingleDevicePort)emil120Device.PL1Port).ConnectedDevice);
                    if (emil120Device.PL2Port != null) m_PanelExplorerView.RemoveDevice(((SingleDevicePort)emil120Device.PL2Port).ConnectedDevice);
                    if (emil120Device.PL4Port != null) m_PanelExplorerView.RemoveDevice(((SingleDevicePort)emil120Device.PL4Port).ConnectedDevice);
                    if (emil120Device.LockStatusPort != null) m_PanelExplorerView.RemoveDevice(((SingleDevicePort)emil120Device.LockStatusPort).ConnectedDevice);
                    if (emil120Device.AreaStatusPort != null) m_PanelExplorerView.RemoveDevice(((SingleDevicePort)emil120Device.AreaStatusPort).ConnectedDevice);
                    if (emil120Device.CPointPort != null) m_PanelExplorerView.RemoveDevice(((SingleDevicePort)emil120Device.CPointPort).ConnectedDevice);
                    if (emil120Device.BSMagnetPort != null) m_PanelExplorerView.RemoveDevice(((SingleDevicePort)emil120Device.BSMagnetPort).ConnectedDevice);

                    // The EMIL120 is captured before DisconnectLEDTable, while the LED table still
                    // refers to it, for the settings update afterwards.
                    EMIL120Device emil120 = null;
                    if (ledTable.ConnectedTo != null && ledTable.ConnectedTo != null)
                    {
                        emil120 = ledTable.ConnectedTo;
                    }

                    // The LED table is detached from the EMIL120 first and then removed from the
                    // panel's own list.
                    emil120Device.DisconnectLEDTable(ledTable);
                    ValmemexSession.CurrentPanel.RemoveLEDTableDevice(ledTable);
                    // The refresh uses the Tag of the currently selected explorer node rather than
                    // a port.
                    RefreshControls(m_PanelExplorerView.SelectedNode.Tag);
                    m_WorkArea.Select();

                    if (emil120 != null)
                    {
                        // Emptied EMIL120 ports are turned into open-circuit modes or cleared
                        // output flags.
                        ProcessEMIL120DeviceRelationship(emil120);
                    }

                    ParameterizedThreadStart ts1 = new ParameterizedThreadStart(delegate
                    {
                        ValidatePanel();
                    });
                    new Thread(ts1).Start();
                    ParameterizedThreadStart ts2 = new ParameterizedThreadStart(delegate
                    {
                        ValidatePanelUniqueNames();
                    });
                    new Thread(ts2).Start();
                }
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("End DisconnectLEDTable {0}", ledTable);
            }
        }

        /// <summary>
        /// Removes a device container from the device that hosts it. References are collected for
        /// each child device in turn, stopping early when FindDeviceReferences sets
        /// showSimilarDevices. If okToDelete is still true, every child and every CALDELIO output
        /// device on the host's ports is removed from the explorer. The host then detaches the
        /// container.
        /// </summary>
        private void DisconnectDeviceContainer(IDeviceContainer deviceContainer)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Start DisconnectDeviceContainer {0}", deviceContainer);
            }

            if (deviceContainer != null)
            {
                Boolean okToDelete = true,
                        containedReferences = false,
                        showSimilarDevices = false;

                List<FindResult> results = new List<FindResult>();
                foreach (Device child in deviceContainer.DeviceList)
                {
                    results.AddRange(FindDeviceReferences(deviceContainer, child, ref showSimilarDevices, ref containedReferences, ref okToDelete, false));
   
                    // Once showSimilarDevices is set, the remaining children are not searched; for
                    // example with five children and the flag set by the second, only two searches
                    // run.
                    if (showSimilarDevices)  //TFS Mantis 2057
                        break;                    
                }

                // The find-results view opens only when containedReferences was set by one of the
                // searches.
                if (containedReferences)
                {
                    m_FindResultsView.LoadResults(results);
                    ShowDockableControl(m_FindResultsView);
                }

                if (okToDelete)
                {
                    // All children are removed from the explorer, including any that were skipped
                    // by the early stop above.
                    foreach (Device child in deviceContainer.DeviceList)
                    {
                        m_PanelExplorerView.RemoveDevice(child);
                    }
                    if (deviceContainer.ConnectedTo != null)
                    {
                        PortedDevice device = deviceContainer.ConnectedTo;
                        if (device != null)
                        {
                            // CALDELIO output devices on the container's host ports are also dropped
                            // from the explorer, because they go away together with the container.
                            foreach (Port portItem in device.PortListPP)
                            {
                                foreach (Device connectedDevice in portItem.ConnectedDeviceListPP)
                                {
                                    if (connectedDevice is CaldelioOutputDevice)
                                    {
                                        m_PanelExplorerView.RemoveDevice(connectedDevice);
                                    }
                                }
                            }
                        }
                    }
                    //BCII201611 - to recognize CALDELIO-Gateway and to regenerate SerialNumber
                    ZalnoNexDevice gatewayDevice = (deviceContainer.ConnectedTo != null && ((Device)deviceContainer.ConnectedTo).ConnectedTo != null) ? ((Device)deviceContainer.ConnectedTo).ConnectedTo.ParentDevice as ZalnoNexDevice : null;

                    // The gateway above and this EMIL120 host are both taken before the detach,
                    // while the container still points at its host; the gateway is the parent of
                    // the port that the host sits on.
                    EMIL120Device emil120Device = null;

                    if (deviceContainer.ConnectedTo != null && deviceContainer.ConnectedTo != null && deviceContainer.ConnectedTo is EMIL120Device)
                    {
                        emil120Device = (EMIL120Device)deviceContainer.ConnectedTo;
                    }

                    // Detaching is performed by the host device through its own
                    // DisconnectDeviceContainer method.
                    if (deviceContainer.ConnectedTo != null) deviceContainer.ConnectedTo.DisconnectDeviceContainer();

                    if (gatewayDevice != null)
                    {
                        // Identifiers under the gateway are regenerated after the detach, so the
                        // numbering covers only the devices that remain.
                        gatewayDevice.GenerateAllDeviceIdentifiers();
                    }

                    // As with LED tables, the refresh uses the selected explorer node's Tag.
                    RefreshControls(m_PanelExplorerView.SelectedNode.Tag);
                    m_WorkArea.Select();
                    if (emil120Device != null)
                    {
                        ProcessEMIL120DeviceRelationship(emil120Device);
                    }

                    ParameterizedThreadStart ts1 = new ParameterizedThreadStart(delegate
                    {
                        ValidatePanel();
                    });
                    new Thread(ts1).Start();
                    ParameterizedThreadStart ts2 = new ParameterizedThreadStart(delegate
                    {
                        ValidatePanelUniqueNames();
                    });
                    new Thread(ts2).Start();
                }
            }
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("End DisconnectDeviceContainer {0}", deviceContainer);
            }
        }

        /// <summary>
        /// Deletes a device permanently with Destroy after a reference search and a Yes/No
        /// confirmation. It passes true as the last FindDeviceReferences argument where
        /// DisconnectDevice passes false, and it accepts a device with no port. A false okToDelete,
        /// a locked port or a No answer leaves everything unchanged.
        /// </summary>
        private void DeleteDevice(Device device)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Start DeleteDevice {0}", device);
            }

            if (device != null)
            {
                Boolean okToDelete = true,
                        containedReferences = false,
                        showSimilarDevices = false;
                // okToDelete starts true and is changed only by FindDeviceReferences;
                // containedReferences decides whether the results view opens.
                List<FindResult> results = FindDeviceReferences(device, device, ref showSimilarDevices, ref containedReferences, ref okToDelete, true);

                if (containedReferences)
                {
                    m_FindResultsView.LoadResults(results);
                    ShowDockableControl(m_FindResultsView);
                }

                if (m_Logger.IsDebugEnabled)
                {
                    m_Logger.DebugFormat("okToDelete: {0}", okToDelete);
                }

                Port connectedTo = device.ConnectedTo;

                if (okToDelete)
                {
                    // A device with no port can always reach the confirmation; a connected one
                    // only when its port is not locked.
                    if (connectedTo == null || !connectedTo.Locked)
                    {
                        // The confirmation text is the DeleteConfirmText resource formatted with
                        // the device, whose ToString fills the placeholder.
                        if (ShowMessageBox(String.Format(Program.ResourceManager.GetString("DeleteConfirmText"), device),
                                Program.ResourceManager.GetString("DeleteConfirmCaption"),
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                            m_PanelExplorerView.RemoveDevice(device);
                            ZalnoNexDevice gatewayDevice = null;
                            // The gateway lookup is the same as in DisconnectDevice and happens
                            // before Destroy, while the parent chain from connectedTo is still in
                            // place.
                            if (device.IsConnectedToZalnoNex)
                            {
                                if (connectedTo.ParentDevice is ZalnoNexDevice)
                                    gatewayDevice = connectedTo.ParentDevice as ZalnoNexDevice;
                                else if (connectedTo.ParentDevice is ILSNDevice)
                                    gatewayDevice = ((Device)connectedTo.ParentDevice).ConnectedTo.ParentDevice as ZalnoNexDevice;

                            }
                            // The same status cleanup as in DisconnectDevice, keyed by the
                            // database SIID.
                            string siid = ValmemexSession.CurrentPanel.GetSiidForDatabase(device.SIID);
                            lock (m_Status)
                            {
                                if (m_Status.ContainsKey(siid))
                                {
                                    m_Status.Remove(siid); //Remove SIID from dictionary of devices to be queried for status
                                }
                            }

                            EMIL120Device emil120Device = null;

                            // The EMIL120 parent is read before Destroy, while device.ConnectedTo
                            // still leads to it.
                            if (device.ConnectedTo != null && device.ConnectedTo.ParentDevice is EMIL120Device)
                            {
                                emil120Device = (EMIL120Device)device.ConnectedTo.ParentDevice;
                            }

                            // Destroy is called only after every look-up that reads the device's
                            // port and parents.
                            device.Destroy();
                            // The refresh and focus run only when the work area is visible or a
                            // gateway was found. Identifiers are regenerated whenever a gateway
                            // was found.
                            if (m_WorkArea.Visible || gatewayDevice != null) //TFS Mantis 2768
                            {
                                if (gatewayDevice != null)
                                {
                                    gatewayDevice.GenerateAllDeviceIdentifiers();
                                }
                                RefreshControls(connectedTo);
                                m_WorkArea.Select();
                            }

                            if (emil120Device != null)
                            {
                                ProcessEMIL120DeviceRelationship(emil120Device);
                            }

                            ParameterizedThreadStart ts1 = new ParameterizedThreadStart(delegate
                            {
                                ValidatePanel();
                            });
                            new Thread(ts1).Start();
                            ParameterizedThreadStart ts2 = new ParameterizedThreadStart(delegate
                            {
                                ValidatePanelUniqueNames();
                            });
                            new Thread(ts2).Start();
                        }
                    }
                }
            }
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("End DeleteDevice {0}", device);
            }

        }

        /// <summary>
        /// Adjusts an EMIL120 device's settings after a device on one of its ports was removed, and
        /// does nothing unless Parent is an EMIL120Device. A point port that is empty, or holds a
        /// device type listed for that port, gets its mode forced to OpenCircut. An S port that is
        /// empty, or holds a device inside a container, clears its matching output-on-input-alarm
        /// flag. The method only ever sets these values, so a port that does not match keeps its
        /// current mode or flag.
        /// </summary>
        private void ProcessEMIL120DeviceRelationship(Device Parent)
        {
            EMIL120Device emil120Device =  Parent as EMIL120Device;

            if (emil120Device != null)
            {
                // PL1 and PL2 go open circuit only when nothing is connected to them.
                if (emil120Device.PL1Port != null)
                {
                    if (((SingleDevicePort)emil120Device.PL1Port).ConnectedDevice == null)
                    {
                        // Condition to make the monitored point open circuit if no device is connected.
                        emil120Device.PL1Mode = EMIL120PointModeTypes.OpenCircut;
                    }
                }

                if (emil120Device.PL2Port != null)
                {
                    if (((SingleDevicePort)emil120Device.PL2Port).ConnectedDevice == null)
                    {
                        // Condition to make the monitored point open circuit if no device is connected.
                        emil120Device.PL2Mode = EMIL120PointModeTypes.OpenCircut;
                    }
                }

                if (emil120Device.PL3Port != null)
                {
                    // PL3 also goes open circuit when its device belongs to any device container,
                    // or when it is a CodedArmingDevice, even though a device is connected.
                    if (((SingleDevicePort)emil120Device.PL3Port).ConnectedDevice == null || 
                        ((SingleDevicePort)emil120Device.PL3Port).ConnectedDevice.DeviceContainer != null || 
                        ((SingleDevicePort)emil120Device.PL3Port).ConnectedDevice.DeviceContainer is BlocklockUnit ||
                        ((SingleDevicePort)emil120Device.PL3Port).ConnectedDevice is CodedArmingDevice) 
                    {
                        // Condition to make the monitored point open circuit if no device is connected.
                        emil120Device.PL3Mode = EMIL120PointModeTypes.OpenCircut;
                    }
                }

                if (emil120Device.PL4Port != null)
                {
                    // PL4 is forced open circuit also when it holds a CodedArmingDevice.
                    if (((SingleDevicePort)emil120Device.PL4Port).ConnectedDevice == null || 
                        ((SingleDevicePort)emil120Device.PL4Port).ConnectedDevice is CodedArmingDevice) 
                    {
                        // Condition to make the monitored point open circuit if no device is connected.
                        emil120Device.PL4Mode = EMIL120PointModeTypes.OpenCircut;
                    }
                }

                if (emil120Device.PL5Port != null)
                {
                    // PL5, and PL6 below, are forced open circuit also when a GlassBreakDevice is
                    // connected to them.
                    if (((SingleDevicePort)emil120Device.PL5Port).ConnectedDevice == null || ((SingleDevicePort)emil120Device.PL5Port).ConnectedDevice is GlassBreakDevice)
                    {
                        // Condition to make the monitored point open circuit if no device is connected.
                        emil120Device.PL5Mode = EMIL120PointModeTypes.OpenCircut;
                    }
                }

                if (emil120Device.PL6Port != null)
                {
                    if (((SingleDevicePort)emil120Device.PL6Port).ConnectedDevice == null || 
                        ((SingleDevicePort)emil120Device.PL6Port).ConnectedDevice is GlassBreakDevice) 
                    {
                        // Condition to make the monitored point open circuit if no device is connected.
                        emil120Device.PL6Mode = EMIL120PointModeTypes.OpenCircut;
                    }
                }
                // Each S port is checked on its own; for example an empty S2 clears
                // ActivateSecondOutputOnSecondInputAlarm and leaves the other three flags to their
                // own ports.
                if (emil120Device.S1Port != null)
                {
                    if (((SingleDevicePort)emil120Device.S1Port).ConnectedDevice == null || ((SingleDevicePort)emil120Device.S1Port).ConnectedDevice.DeviceContainer != null)
                    {
                        emil120Device.ActivateFirstOutputOnFirstInputAlarm = false;
                    }
                }
                if (emil120Device.S2Port != null)
                {
                    if (((SingleDevicePort)emil120Device.S2Port).ConnectedDevice == null || ((SingleDevicePort)emil120Device.S2Port).ConnectedDevice.DeviceContainer != null)
                    {
                        emil120Device.ActivateSecondOutputOnSecondInputAlarm = false;
                    }
                }
                if (emil120Device.S3Port != null)
                {
                    if (((SingleDevicePort)emil120Device.S3Port).ConnectedDevice == null || ((SingleDevicePort)emil120Device.S3Port).ConnectedDevice.DeviceContainer != null)
                    {
                        emil120Device.ActivateThirdOutputOnThirdInputAlarm = false;
                    }
                }
                if (emil120Device.S4Port != null)
                {
                    if (((SingleDevicePort)emil120Device.S4Port).ConnectedDevice == null || ((SingleDevicePort)emil120Device.S4Port).ConnectedDevice.DeviceContainer != null)
                    {
                        emil120Device.ActivateFourthOutputOnFourthInputAlarm = false;
                    }
                }
            }
        }

        #endregion

        #region Panel Explorer Item Action Triggered

        /// <summary>
        /// Deletes a point type after confirming that no point on the current panel uses it. Every
        /// point is scanned, and on the first match the user is asked whether to list the uses.
        /// Only when no point matches is a delete confirmation shown. The tree node and the panel's
        /// point type entry are removed with the explorer's NodeSelected handler detached, and then
        /// the point type object is destroyed.
        /// </summary>
        private void DeletePointType(LSPointTypes LSpoint)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Start DeletePointType {0}", LSpoint);
            }

            if (LSpoint != null)
            {
                Boolean okToDelete = true,
                        containedReferences = false;
                List<FindResult> results = new List<FindResult>();

                foreach (PointDevice monitoredPoint in ValmemexSession.CurrentPanel.GetAllPointsList())
                {
                    // The point's PointTypeString is compared through Object.Equals against the
                    // LSPointTypes instance, so the property value's own Equals decides the match.
                    if (monitoredPoint.PointTypeString != null && ((Object)monitoredPoint.PointTypeString).Equals(LSpoint))
                    {
                        // A single matching point is enough to block the delete, whatever the user
                        // answers next.
                        okToDelete = false;
                        // The question is asked only on the first match. A Yes sets
                        // containedReferences, so later matches are added without asking, while a
                        // No stops the scan with no results listed.
                        if (containedReferences || ShowMessageBox(String.Format(Program.ResourceManager.GetString("CannotDeletePointTypeInfoText"), LSpoint),
                            Program.ResourceManager.GetString("In Use"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                            containedReferences = true;
                            FindResult findResult = new FindResult(monitoredPoint, "PointTypeString");
                            // The display name comes from the property descriptors that
                            // GlobalizedObjectConverter returns for the point, looked up by the
                            // PointTypeString property name.
                            findResult.DisplayName = new GlobalizedObjectConverter().GetProperties(findResult.FoundObject)[findResult.PropertyName].DisplayName;
                            results.Add(findResult);
                        }
                        else
                        {
                            break;
                        }
                    }
                }

                if (containedReferences)
                {
                    m_FindResultsView.LoadResults(results);
                    ShowDockableControl(m_FindResultsView);
                }

                if (okToDelete)
                {
                    if (ShowMessageBox(String.Format(Program.ResourceManager.GetString("DeletePointTypeConfirmText"), LSpoint),
                            Program.ResourceManager.GetString("DeleteConfirmCaption"),
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        try
                        {
                            // The handler is detached while the tree node and the panel entry are
                            // removed, so OnPanelExplorerViewNodeSelected does not run during
                            // removal. The finally block reattaches it even if a removal throws.
                            m_PanelExplorerView.NodeSelected -= OnPanelExplorerViewNodeSelected;
                            m_PanelExplorerView.RemovePointType(LSpoint);
                            ValmemexSession.CurrentPanel.RemovePointTypes(LSpoint);
                        }
                        finally
                        {
                            m_PanelExplorerView.NodeSelected += OnPanelExplorerViewNodeSelected;
                        }

                        // Destroy runs only after the point type is out of both the tree and the
                        // panel.
                        LSpoint.Destroy();
                        LSpoint = null;

                        RefreshControls();
                        m_WorkArea.Select();
                    }
                }
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("End DeletePointType {0}", LSpoint);
            }
        }
        #endregion

        #region Other

        /// <summary>
        /// Returns false only when parent is an LEDTableDevice and device and currentDevice both
        /// sit on ports whose parent devices are equal. Every other case returns true, including a
        /// missing port or parent. For example, two devices on ports of the same parent device
        /// under an LED table give false, while the same pair with any other kind of parent gives
        /// true.
        /// </summary>
        private Boolean CheckParentDeviceforLEDTable(Object parent, Device device, Device currentDevice)
        {
            if (parent != null && parent is LEDTableDevice)
            {
                //Do parent nodes not equal
                if (device.ConnectedTo != null && device.ConnectedTo.ParentDevice != null && currentDevice.ConnectedTo != null && currentDevice.ConnectedTo.ParentDevice != null)
                {
                    if (currentDevice.ConnectedTo.ParentDevice.Equals(device.ConnectedTo.ParentDevice))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }
        #endregion

        #endregion

        #endregion
    }
}
