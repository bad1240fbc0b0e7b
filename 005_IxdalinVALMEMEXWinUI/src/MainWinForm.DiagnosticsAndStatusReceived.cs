using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Ixdalin.MAP.Communication.Common;
using Ixdalin.MAP.Communication.Protocol;
using Ixdalin.VALMEMEX.Domain.DataInterfaces;
using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Domain;
using NHibernate;
using Area = Ixdalin.VALMEMEX.Domain.Area;
using AreaStatus = Ixdalin.VALMEMEX.Domain.AreaStatus;
using ArmingDeviceStatus = Ixdalin.VALMEMEX.Domain.ArmingDeviceStatus;
using DeviceStatus = Ixdalin.VALMEMEX.Domain.DeviceStatus;
using OutputStatus = Ixdalin.VALMEMEX.Domain.OutputStatus;
using PointStatus = Ixdalin.VALMEMEX.Domain.PointStatus;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class MainWinForm : RibbonForm
    {
        /// <summary>
        /// Re-requests the status of the panel's areas, devices and CALDELIO ports
        /// to refresh the diagnostics
        /// </summary>
        private void OnRefreshDiagToolStripButtonClick(System.Object sender, System.EventArgs e)
        {
            bool showExtraOutputMessages = Program.ApplicationOverrides.ShowExtraOutputMessages;

            // Added for VALMEMEX fix 2658:
            if (m_Connection != null)
            {
                lock (m_AvailableCaldelioFunctions)
                {
                    // The lock is taken on the old dictionary and the field is then replaced, so a
                    // thread locking the field afterwards gets the new instance and is not
                    // excluded by this lock; readers of m_AvailableCaldelioFunctions must not rely on
                    // this lock alone while a refresh runs.
                    m_AvailableCaldelioFunctions = new Dictionary<string, List<CaldelioDiagnosticFunctionID>>();

                    // Panels with a firmware version type below 15 need one request per area and
                    // per device; from 15 on, a single panel status request covers all of it.
                    // Block/bypass, battery, SIM PIN and CALDELIO function tables are built for both
                    // kinds of panel.
                    if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_3_8)
                    {
                        // Area Status
                        foreach (Area areaToRequest in ValmemexSession.CurrentPanel.GetAllAreaList())
                        {
                            // DB CS 2760: This request status was expecting dataSiid from device SIID.
                            string requestStatusSiid = ValmemexSession.CurrentPanel.GetSiidForDatabase(areaToRequest.SIID);
                            m_Connection.RealTimeSocket.RequestAreaStatus(requestStatusSiid);
                            if (m_Logger.IsInfoEnabled)
                            {
                                m_Logger.InfoFormat("Requested status for '{0}' area [{1}]",
                                                    areaToRequest,
                                                    areaToRequest.SIID);
                            }
                            if (showExtraOutputMessages)
                            {
                                string outputMessage = string.Format("Requested status for '{0}' area [{1}]",
                                                        areaToRequest,
                                                        areaToRequest.SIID);
                                AddOutputMessage(outputMessage, true);

                            }

                        }

                        // Request the Virtual Point Status
                        foreach (Device virtualPointToRequest in ValmemexSession.CurrentPanel.GetVirtualPointList())
                        {
                            m_Connection.RealTimeSocket.RequestPointStatus(ValmemexSession.CurrentPanel.GetSiidForDatabase(virtualPointToRequest.SIID));
                            if (m_Logger.IsInfoEnabled)
                            {
                                m_Logger.InfoFormat("Requested device status for '{0}' device [{1}]",
                                                    virtualPointToRequest,
                                                    virtualPointToRequest.SIID);
                            }
                            if (showExtraOutputMessages)
                            {
                                string outputMessage = string.Format("Requested device status for '{0}' device [{1}]",
                                                        virtualPointToRequest,
                                                        virtualPointToRequest.SIID);
                                AddOutputMessage(outputMessage, true);
                            }
                        }

                        // Request the Virtual Points Output  Status
                        foreach (Device virtualOutputToRequest in ValmemexSession.CurrentPanel.GetVirtualOutputList())
                        {
                            m_Connection.RealTimeSocket.RequestOutputStatus(ValmemexSession.CurrentPanel.GetSiidForDatabase(virtualOutputToRequest.SIID));
                            if (m_Logger.IsInfoEnabled)
                            {
                                m_Logger.InfoFormat("Requested device status for '{0}' device [{1}]",
                                                    virtualOutputToRequest,
                                                    virtualOutputToRequest.SIID);
                            }
                            if (showExtraOutputMessages)
                            {
                                string outputMessage = string.Format("Requested device status for '{0}' device [{1}]",
                                                       virtualOutputToRequest,
                                                       virtualOutputToRequest.SIID);
                                AddOutputMessage(outputMessage, true);
                            }
                        }

                        // Request the Key Switch Status
                        foreach (Device virtualSwitchToRequest in ValmemexSession.CurrentPanel.GetVirtualKeySwitchList())
                        {
                            m_Connection.RealTimeSocket.RequestDeviceStatus(ValmemexSession.CurrentPanel.GetSiidForDatabase(virtualSwitchToRequest.SIID));
                            if (m_Logger.IsInfoEnabled)
                            {
                                m_Logger.InfoFormat("Requested device status for '{0}' device [{1}]",
                                                    virtualSwitchToRequest,
                                                    virtualSwitchToRequest.SIID);
                            }
                            if (showExtraOutputMessages)
                            {
                                string outputMessage = string.Format("Requested device status for '{0}' device [{1}]",
                                                       virtualSwitchToRequest,
                                                       virtualSwitchToRequest.SIID);
                                AddOutputMessage(outputMessage, true);
                            }
                        }

                        // Request Control Center Status
                        foreach (Device controlCenter in ValmemexSession.CurrentPanel.GetConnectedControlCenterList())
                        {
                            m_Connection.RealTimeSocket.RequestDeactivateStatus(ValmemexSession.CurrentPanel.GetSiidForDatabase(controlCenter.SIID));
                            if (m_Logger.IsInfoEnabled)
                            {
                                m_Logger.InfoFormat("Requested deactivated status for '{0}' device [{1}]",
                                                    controlCenter,
                                                    controlCenter.SIID);
                            }
                            if (showExtraOutputMessages)
                            {
                                string outputMessage = string.Format("Requested deactivated status for '{0}' device [{1}]",
                                                       controlCenter,
                                                       controlCenter.SIID);
                                AddOutputMessage(outputMessage, true);
                            }
                        }

                        // Device Status - Request status for visible 
                        // input/output and arming devices and their ports (for CALDELIO Areas)
                        foreach (Device device in ValmemexSession.CurrentPanel.GetConnectedDeviceList())
                        {
                            // A device is considered only when its connection point is visible, or
                            // when it is an CALDELIO arming unit inside an CaldelioArmingUnit container,
                            // because those are requested even when their connection is hidden.
                            if (device.ConnectedTo != null && (device.ConnectedTo.Visible
                                            || (device.DeviceType == Device.DeviceTypes.PainelCALDELIOArmUnit
                                                            && device.DeviceContainer is CaldelioArmingUnit)))
                            {
                                if (!(device is DDIFDevice) && ConfigBusinessRules.IncludeDeviceInArea(device))
                                {
                                    // An arming device behind an CALDELIO extended coupler whose
                                    // container can arm an area gets the arming-device request.
                                    // The checks run in this order so the arming case is caught
                                    // before the generic point, output and device requests.
                                    if (device.ConnectedTo != null
                                        && device.ConnectedTo.ParentDevice is CALDELIOExtendedCoupler
                                        && (device.ConnectedTo.ParentDevice as CALDELIOExtendedCoupler).ConnectedDeviceContainer is ICanArmArea
                                        && device == ((device.ConnectedTo.ParentDevice as CALDELIOExtendedCoupler).ConnectedDeviceContainer as ICanArmArea).ArmingDevice)
                                    {
                                        m_Connection.RealTimeSocket.RequestArmingDeviceStatus(ValmemexSession.CurrentPanel.GetSiidForDatabase(device.SIID));
                                    }
                                    else if (device is PointDevice)
                                    {
                                        m_Connection.RealTimeSocket.RequestPointStatus(ValmemexSession.CurrentPanel.GetSiidForDatabase(device.SIID));
                                    }
                                    else if (device is OutputDevice)
                                    {
                                        m_Connection.RealTimeSocket.RequestOutputStatus(ValmemexSession.CurrentPanel.GetSiidForDatabase(device.SIID));
                                    }
                                    else
                                    {
                                        m_Connection.RealTimeSocket.RequestDeviceStatus(ValmemexSession.CurrentPanel.GetSiidForDatabase(device.SIID));
                                    }

                                    if (m_Logger.IsInfoEnabled)
                                    {
                                        m_Logger.InfoFormat("Requested device status for '{0}' device [{1}]",
                                                            device,
                                                            device.SIID);
                                    }
                                    if (showExtraOutputMessages)
                                    {
                                        string outputMessage = string.Format("Requested device status for '{0}' device [{1}]",
                                                              device,
                                                              device.SIID);
                                        AddOutputMessage(outputMessage, true);
                                    }

                                    // In CALDELIO Areas, get status for connected ports
                                    if (device is ZalnoNexDevice)
                                    {
                                        ZalnoNexDevice gatewayDevice = device as ZalnoNexDevice;
                                        // Index 0 assumes every CALDELIO gateway has at least one port
                                        // in its list; an empty list would throw here. A port with
                                        // no connected devices is not queried.
                                        CALDELIOPort port0 = gatewayDevice.GetCALDELIOPortList()[0] as CALDELIOPort;
                                        if (port0.ConnectedDeviceList.Count > 0)
                                        {
                                            m_Connection.RealTimeSocket.RequestDeviceStatus(ValmemexSession.CurrentPanel.GetSiidForDatabase(port0.SIID));
                                            if (m_Logger.IsInfoEnabled)
                                            {
                                                m_Logger.InfoFormat("Requested device status for '{0}' port [{1}]",
                                                                    port0,
                                                                    port0.SIID);
                                            }
                                            if (showExtraOutputMessages)
                                            {
                                                string outputMessage = string.Format("Requested device status for '{0}' port [{1}]",
                                                                       port0,
                                                                       port0.SIID);
                                                AddOutputMessage(outputMessage, true);
                                            }
                                        }

                                        // Only the Style7 topology uses a second port, so index 1
                                        // is read only in that case. Other topologies may have a
                                        // single port, and reading index 1 there could throw.
                                        if (gatewayDevice.Topology == CALDELIOTopologyOptions.Style7)
                                        {
                                            CALDELIOPort port1 = gatewayDevice.GetCALDELIOPortList()[1] as CALDELIOPort;
                                            if (port1.ConnectedDeviceList.Count > 0)
                                            {
                                                m_Connection.RealTimeSocket.RequestDeviceStatus(ValmemexSession.CurrentPanel.GetSiidForDatabase(port1.SIID));
                                                if (m_Logger.IsInfoEnabled)
                                                {
                                                    m_Logger.InfoFormat("Requested device status for '{0}' port [{1}]",
                                                                        port1,
                                                                        port1.SIID);
                                                }
                                                if (showExtraOutputMessages)
                                                {
                                                    string outputMessage = string.Format("Requested device status for '{0}' port [{1}]",
                                                                           port1,
                                                                           port1.SIID);
                                                    AddOutputMessage(outputMessage, true);
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // DDI or non-area devices - no request for status -> add to output messages
                                    if (showExtraOutputMessages)
                                    {
                                        string outputMessage = string.Format("Skipped device status request for '{0}' device [{1}]",
                                                               device,
                                                               device.SIID);
                                        AddOutputMessage(outputMessage, true);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Disable Panel Command Toolbar
                        EnableDisableToolStripButtons(false);
                        // The toolbar stays disabled after this call because the panel status
                        // reply comes back asynchronously; it must be re-enabled wherever that
                        // reply is handled, or the commands stay greyed out.
                        m_Connection.RealTimeSocket.RequestPanelStatus();
                        AddOutputMessage(Program.ResourceManager.GetString("VALMEMEXRefreshReqSent"), true);
                        if (m_Logger.IsInfoEnabled)
                        {
                            m_Logger.InfoFormat("Requested panel status for Refresh command");
                        }
                        if (showExtraOutputMessages)
                        {
                            AddOutputMessage("Requested panel status for Refresh command", true);
                        }
                    }

                    // Area Block/Bypass Status
                    foreach (Area area in ValmemexSession.CurrentPanel.GetAllAreaList())
                    {
                        // Areas with no devices are skipped, so no block or bypass request is sent
                        // for them.
                        if (area.DeviceList.Count > 0)
                        {
                            string requestStatusSiid = ValmemexSession.CurrentPanel.GetSiidForDatabase(area.SIID);
                            m_Connection.RealTimeSocket.RequestBlockStatus(requestStatusSiid);
                            m_Connection.RealTimeSocket.RequestBypassStatus(requestStatusSiid);

                            if (m_Logger.IsInfoEnabled)
                            {
                                m_Logger.InfoFormat("Requested block/bypass status for '{0}' area [{1}]",
                                                    area,
                                                    area.SIID);
                            }
                            if (showExtraOutputMessages)
                            {
                                string outputMessage = string.Format("Requested block/bypass status for '{0}' area [{1}]",
                                                      area,
                                                      area.SIID);
                                AddOutputMessage(outputMessage, true);
                            }
                        }
                    }

                    // Request battery status
                    foreach (Device device in ValmemexSession.CurrentPanel.GetConnectedDeviceList())
                    {
                        if ((device.ConnectedTo != null) && device.ConnectedTo.Visible)
                        {
                            if (device is SystemKeypadDevice || device is PowerSupplyDevice || device is DEModuleDevice)
                            {
                                // The second argument selects the kind of device information to
                                // request. Keypads, power supplies and DE modules use "1" here,
                                // and CALDELIO gateways use "3" below.
                                m_Connection.RealTimeSocket.RequestBDBDeviceInformation(ValmemexSession.CurrentPanel.GetSiidForDatabase(device.SIID), "1");
                            }

                            // 7/10/2016 Request CALDELIO Fire Gateway battery status on Refresh Diagnostics
                            if (device is ZalnoNexDevice)
                            {
                                m_Connection.RealTimeSocket.RequestBDBDeviceInformation(ValmemexSession.CurrentPanel.GetSiidForDatabase(device.SIID), "3");
                            }
                        }

                        //Refresh for SIM PIN status
                        if ((device != null) && (device.IsConnectedToPanel) && (device is WirelessModemDevice))
                        {
                            m_Connection.RealTimeSocket.RequestSimPinStatus(ValmemexSession.CurrentPanel.GetSiidForDatabase(device.SIID));
                        }

                        // Add diagnostic information, which depends on FW version
                        // We Always have the possibilty to enable ALL at panel level
                        if (device is ZalnoNexDevice || device.IsConnectedToZalnoNex)
                        {
                            string siid = ValmemexSession.CurrentPanel.GetSiidForDatabase(device.SIID);

                            // SIID is the port SIID on an CALDELIO device, so this will represent all CALDELIO devices
                            if (!m_AvailableCaldelioFunctions.ContainsKey(siid))
                            {
                                m_AvailableCaldelioFunctions.Add(siid, new List<CaldelioDiagnosticFunctionID>());
                                m_AvailableCaldelioFunctions[siid].Add(CaldelioDiagnosticFunctionID.GetBypassStateRecord);
                            }
                            if (device is ZalnoNexDevice)
                            {
                                ZalnoNexDevice gatewayDevice = device as ZalnoNexDevice;
                                CALDELIOPort port0 = gatewayDevice.GetCALDELIOPortList()[0] as CALDELIOPort;
                                if (port0.ConnectedDeviceList.Count > 0)
                                {
                                    siid = ValmemexSession.CurrentPanel.GetSiidForDatabase(port0.SIID);
                                    if (!m_AvailableCaldelioFunctions.ContainsKey(siid))
                                    {
                                        m_AvailableCaldelioFunctions.Add(siid, new List<CaldelioDiagnosticFunctionID>());
                                        m_AvailableCaldelioFunctions[siid].Add(CaldelioDiagnosticFunctionID.GetBypassStateRecord);
                                    }
                                }

                                if (gatewayDevice.Topology == CALDELIOTopologyOptions.Style7)
                                {
                                    CALDELIOPort port1 = gatewayDevice.GetCALDELIOPortList()[1] as CALDELIOPort;
                                    if (port1.ConnectedDeviceList.Count > 0)
                                    {
                                        siid = ValmemexSession.CurrentPanel.GetSiidForDatabase(port1.SIID);
                                        if (!m_AvailableCaldelioFunctions.ContainsKey(siid))
                                        {
                                            m_AvailableCaldelioFunctions.Add(siid, new List<CaldelioDiagnosticFunctionID>());
                                            m_AvailableCaldelioFunctions[siid].Add(CaldelioDiagnosticFunctionID.GetBypassStateRecord);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Reload diagnostics grid 
                    if (m_PropertyPageView.PropGrid.SelectedObject is Device)
                    {
                        Device device = m_PropertyPageView.PropGrid.SelectedObject as Device;
                        string siid = ValmemexSession.CurrentPanel.GetSiidForDatabase(device.SIID);
                        UpdateDiagStatus(siid, false);
                        RefreshAvailableDiagnosticActions(siid, device.ToString());
                    }
                    else if (m_PropertyPageView.PropGrid.SelectedObject is CALDELIOPort)
                    {
                        CALDELIOPort port = m_PropertyPageView.PropGrid.SelectedObject as CALDELIOPort;
                        string siid = ValmemexSession.CurrentPanel.GetSiidForDatabase(port.SIID);
                        UpdateDiagStatus(siid, false);
                        RefreshAvailableDiagnosticActions(siid, port.ToString());
                    }
                    else if (m_PropertyPageView.PropGrid.SelectedObject is CaldelioArmingUnit
                          && (m_PropertyPageView.PropGrid.SelectedObject as CaldelioArmingUnit).ArmingDevice != null
                          && (m_PropertyPageView.PropGrid.SelectedObject as CaldelioArmingUnit).ArmingDevice.DeviceType == Device.DeviceTypes.PainelCALDELIOArmUnit)
                    {
                        Device armingDevice = (m_PropertyPageView.PropGrid.SelectedObject as CaldelioArmingUnit).ArmingDevice;
                        // This is always true, because the condition that led here already checked
                        // ArmingDevice for null.
                        if (armingDevice != null)
                        {
                            string siid = ValmemexSession.CurrentPanel.GetSiidForDatabase(armingDevice.SIID);
                            UpdateDiagStatus(siid, false);
                            RefreshAvailableDiagnosticActions(siid, armingDevice.ToString());
                        }
                    }
                }
            }
        }


        /// <summary>
        /// This marshals to the UI thread, so it can be called from communication threads. Invoke
        /// blocks the caller until the history view has been cleared.
        /// </summary>
        private void ClearPanelEvents()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(this.ClearPanelEvents));
            }
            else
            {
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.InfoFormat("Start ClearPanelEvents");
                }
                this.m_PanelHistoryView.Clear();

                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.InfoFormat("End ClearPanelEvents");
                }

            }
        }


        /// <summary>
        /// This marshals to the UI thread like ClearPanelEvents, so it runs synchronously on the
        /// thread that owns the form.
        /// </summary>
        private void LoadPanelEvents()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(this.LoadPanelEvents));
            }
            else
            {
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.InfoFormat("Start LoadPanelEvents");
                }
                m_PanelHistoryView.LoadPanelEvents();

                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.InfoFormat("End LoadPanelEvents");
                }

            }
        }


        /// <summary>
        /// When called off the UI thread, the start log line is written twice: once before
        /// marshalling and once inside the invoked call. The end log line is written twice as well.
        /// </summary>
        private void SavePanelStatistics()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Start SavePanelStatistics");
            }

            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(this.SavePanelStatistics));
            }
            else
            {
                IDaoFactory daoFactory = new NHibernateDaoFactory();
                IPanelDao panelDao = daoFactory.GetPanelDao();

                // A fresh session and transaction are used for each save. If SavePanelStatistics
                // throws, the transaction is disposed without Commit, and NHibernate then rolls it
                // back.
                using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
                {
                    using (ITransaction transaction = session.BeginTransaction())
                    {
                        panelDao.SavePanelStatistics(session, ValmemexSession.CurrentPanel);
                        transaction.Commit();
                    }
                }

                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.Info("Panel Stats Saved.");
                }

                // refresh the property grid if it shows the current panel
                if (m_PropertyPageView.PropGrid.SelectedObject == (object)ValmemexSession.CurrentPanel)
                {
                    m_PropertyPageView.PropGrid.Refresh();
                }
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("End SavePanelStatistics");
            }
        }

        private void OnPanelValidateDuplicateNamesToolStripButtonClick(System.Object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            // This flag records which validation ran last, so the error list can be re-run the
            // same way later.
            m_LastClickedDuplicateValidate = true;

            ValidatePanelUniqueNames();

            ShowDockableControl(m_ErrorListView);

            // The cursor is not restored if validation throws, because there is no finally block.
            this.Cursor = Cursors.Default;
        }  // OnPanelValidateDuplicateNamesToolStripButtonClick

        /// <summary>
        /// click event handler for validate toolbar button
        /// </summary>
        private void OnPanelValidateToolStripButtonClick(System.Object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            m_LastClickedDuplicateValidate = false;

            ValidatePanel();

            ShowDockableControl(m_ErrorListView);

            this.Cursor = Cursors.Default;
        }  // OnPanelValidateToolStripButtonClick


        /// <summary>
        /// Shows the panel communication statistics
        /// </summary>
        private void OnCommunicationStatisticsToolStripButtonClick(object sender, EventArgs e)
        {
            // The using block disposes the modal form once it closes.
            using (PanelStatisticsForm statisticsForm = new PanelStatisticsForm())
            {
                statisticsForm.ShowDialog(this);
            }
        }


        /// <summary>
        /// Requests and shows the panel network configuration
        /// </summary>
        private void OnNetworkConfigurationToolStripButtonClick(object sender, EventArgs e)
        {
            if (m_Connection != null)
            {
                // The dialog is disposed in finally, but the field keeps the disposed reference
                // after this method ends.
                m_PanelNetworkConfigurationDlg = new PanelNetworkConfigurationForm();

                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    UpdateGeneralStatus(Program.ResourceManager.GetString("RequestingPanelNetworkConfiguration"),
                                        Color.Black);

                    // Connect to the firmware
                    m_PanelNetworkConfigurationDlg.Connection = m_Connection;

                    m_PanelNetworkConfigurationDlg.RequestNetworkConfiguration();

                    UpdateGeneralStatus(Program.ResourceManager.GetString("PanelNetworkConfiguration"),
                                        Color.Black);
                    // The cursor is reset before ShowDialog so the modal dialog does not open with
                    // the wait cursor.
                    this.Cursor = Cursors.Default;

                    if (m_PanelNetworkConfigurationDlg.ShowDialog(this) == DialogResult.OK)
                    {
                        // disconnect from the panel. don't wait for response. data may be changed
                        // so we would get a CRC error. 
                        DisconnectFromPanel(DisconnectTypes.Disconnect);
                    }
                }
                catch (Exception exception)
                {
                    // only display the exception if we are still connected (we will get a thread
                    // interrupted exception when the statistics thread is exited

                    if ((m_Connection != null) && !(exception is ThreadInterruptedException) &&
                                                  !(exception is ThreadAbortException))
                    {
                        this.Cursor = Cursors.Default;
                        UpdateGeneralStatus(exception.Message, Color.Red);

                        ShowMessageBox(exception.Message,
                                Program.ResourceManager.GetString("ErrorMessageCaption"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
                    }
                }
                finally
                {
                    if (m_PanelNetworkConfigurationDlg != null)
                    {
                        m_PanelNetworkConfigurationDlg.Dispose();
                    }
                }
            }
        }
        
        private void OnMapCleanupToolStripButtonClick(System.Object sender, System.EventArgs e)
        {
            // The button is disabled for the whole cleanup so a second purge cannot start. It is
            // re-enabled at the end only if a connection still exists.
            this.EnableToolStipItem(m_MapCleanupToolStripButton, false);

            // generate a GUID to use as a database key and client ID. In actual fact, any user database
            // key and client ID can be used, and they can even be the same. Use a GUID because it is more
            // unique than other approaches (user name for example).
            string key = Guid.NewGuid().ToString();
            bool isDatabaseLocked = false;

            try
            {
                // PPP's throughput is so slow that we must increase the database timeout value
                int databaseTimeout = ((m_ConnectionType == ConnectTypes.PPP)
                                           ? ValmemexSession.CurrentPanel.PPPDatabaseTimeoutSeconds
                                           : ValmemexSession.CurrentPanel.DatabaseTimeoutSeconds) * 1000;

                m_Connection.OpenUserDatabase("VALMEMEX", databaseTimeout);
                m_Connection.UserDBSocket.Timeout = databaseTimeout;

                // LockDatabase takes the locking key and the client ID (for parsing responses on that DB socket).
                // Since there is only one client, the client ID is the same as the key.
                ResponseTypes response = m_Connection.UserDBSocket.LockDatabase(key, key);

                // A lock refused for missing rights gets its own message. Any other failure to
                // lock gets a generic one.
                if (response == ResponseTypes.ErrorLockNoAccessRights)
                {
                    throw new Exception(Program.ResourceManager.GetString("ManufacturerUserNotAuthorized"));
                }
                else if (response != ResponseTypes.Success)
                {
                    throw new Exception(Program.ResourceManager.GetString("CannotLockUserDatabase"));
                }
                else
                {
                    // The flag is set before the purge so the catch block knows an unlock is still
                    // owed if the purge or the unlock below throws.
                    isDatabaseLocked = true; // db got locked, we need to unlock it no matter what happens next

                    // if we are here we are connected and we can purge the user database
                    response = m_Connection.UserDBSocket.PurgeDeleted();

                    // unlock the database no matter what
                    m_Connection.UserDBSocket.UnlockDatabase(key, key);

                    if (response == ResponseTypes.Success)
                    {
                        if (m_Logger.IsInfoEnabled)
                        {
                            m_Logger.Info("User DB purged successfully");
                        }
                        UpdateGeneralStatus(Program.ResourceManager.GetString("StatusMapCleanupCompleted"), Color.Black);
                    }
                    else
                    {
                        if (m_Logger.IsErrorEnabled)
                        {
                            m_Logger.ErrorFormat("Failed to purge User DB [{0}]", response);
                        }
                        UpdateGeneralStatus(Program.ResourceManager.GetString("StatusMapCleanupFailed"), Color.Red);
                    }
                }
            }
            catch (Exception exception)
            {
                // only display the exception if we are still connected (we will get a thread
                // interrupted exception when the statistics thread is exited

                if ((m_Connection != null) && !(exception is ThreadInterruptedException) &&
                                              !(exception is ThreadAbortException))
                {
                    try
                    {
                        if (isDatabaseLocked)
                        {
                            m_Connection.UserDBSocket.UnlockDatabase(key, key);
                        }
                    }
                    catch
                    {
                        // unlock the DB. if that fails, don't do anything. Otherwise, show the error from 
                        // locking the DB instead of the unlock error. We have a long timeout on the DB so
                        // that it releases automatically soon enough
                    }
                    if (m_Logger.IsErrorEnabled)
                    {
                        m_Logger.Error("MAP Cleanup Failed", exception);
                    }
                    UpdateGeneralStatus(Program.ResourceManager.GetString("StatusMapCleanupFailed"), Color.Red);

                    ShowMessageBox(exception.Message,
                                   Program.ResourceManager.GetString("ErrorMessageCaption"),
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Error,
                                   MessageBoxDefaultButton.Button1);
                }
            }

            // This runs on both success and failure, because the catch block swallows the
            // exception. An exception that leaves the catch block would skip it, and the button
            // would stay disabled.
            this.EnableToolStipItem(m_MapCleanupToolStripButton, (m_Connection != null) ? true : false);
        }

        /// <summary>
        /// Handles the <see cref="Connection.AreaStatusReceived"/> event which
        /// indicates that area status has been received from the MAP. Update the status
        /// </summary>
        private void OnAreaStatusReceived(object sender, AreaStatusReceivedEventArgs e)
        {
            // Database cs 2760: AreaStatus.AreaSiid should use siidforDatabase for database, but siidforUI for UI.
            // Since this is just receiving, use SiidForDatabase converstion to have a correct key.
            string siid = ValmemexSession.CurrentPanel.GetSiidForDatabase(e.Status.AreaSiid);

            // m_Status is shared with the communication threads. An entry is created on first
            // receipt and updated in place after that, so any reference to it that is already held
            // stays valid.
            lock (m_Status)
            {
                if (!m_Status.ContainsKey(siid))
                {
                    m_Status.Add(siid, new AreaStatus());
                }
                // The "as" cast gives null if this SIID already holds a status of another type,
                // for example one stored by a device handler. CopyAreaStatus then receives null.
                PanelHelper.CopyAreaStatus(e.Status, m_Status[siid] as AreaStatus);
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Received area status for {0}", siid);
            }

            if (Program.ApplicationOverrides.ShowExtraOutputMessages)
            {
                string message = string.Format("Received area status for {0}", siid);
                AddOutputMessage(message, true);
            }

            // This runs outside the lock, so the UI may read status that a later message has
            // already replaced.
            UpdateDiagStatus(siid);
        }

        /// <summary>
        /// Handles the <see cref="Connection.ArmingDeviceStatusReceived"/> event which
        /// indicates that arming device status has been received from the MAP. Update
        /// the local status
        /// </summary>
        private void OnArmingDeviceStatusReceived(object sender, ArmingDeviceStatusReceivedEventArgs e)
        {
            // Database cs 2760: Arm status uses dataSiid from firmware;
            // SiidForDatabase converts it from UISiid from firmware properly. Using
            // this method will next query converted siidForDatabase from the dictionary, and
            // the status will be attached to the device.
            string siid = ValmemexSession.CurrentPanel.GetSiidForDatabase(e.Status.SIID);

            lock (m_Status)
            {
                if (!m_Status.ContainsKey(siid))
                {
                    m_Status.Add(siid, new ArmingDeviceStatus());
                }
                // The same SIID can receive several kinds of status. The first kind received fixes
                // the stored type, and a later reply of another kind makes this cast give null.
                PanelHelper.CopyArmingDeviceStatus(e.Status, m_Status[siid] as ArmingDeviceStatus);
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Received arming device status for {0}", siid);
            }

            if (Program.ApplicationOverrides.ShowExtraOutputMessages)
            {
                string message = string.Format("Received arming device status for {0}", siid);
                AddOutputMessage(message, true);
            }

            UpdateDiagStatus(siid);
        }

        /// <summary>
        /// Handles the <see cref="Connection.PointStatusReceived"/> event which
        /// indicates that point device status has been received from the MAP. Update
        /// the local status
        /// </summary>
        private void OnPointStatusReceived(object sender, PointStatusReceivedEventArgs e)
        {
            // Database cs 2760: Point status uses dataSiid from firmware;
            // SiidForDatabase converts it from UISiid from firmware properly. Using
            // this method will next query converted siidForDatabase from the dictionary, and
            // the status will be attached to the device.
            string siid = ValmemexSession.CurrentPanel.GetSiidForDatabase(e.Status.SIID);

            lock (m_Status)
            {
                if (!m_Status.ContainsKey(siid))
                {
                    m_Status.Add(siid, new PointStatus());   // Add new PointStatus into status
                }
                // Same rule as the other handlers: if a different status type is already stored
                // under this SIID, the cast gives null.
                PanelHelper.CopyPointStatus(e.Status, m_Status[siid] as PointStatus);
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Received point status for {0}", siid);
            }

            if (Program.ApplicationOverrides.ShowExtraOutputMessages)
            {
                string message = string.Format("Received point status for {0}", siid);
                AddOutputMessage(message, true);
            }

            UpdateDiagStatus(siid);
        }

        /// <summary>
        /// Handles the <see cref="Connection.OutputStatusReceived"/> event which
        /// indicates that output status has been received from the MAP. Update
        /// the local status
        /// </summary>
        private void OnOutputStatusReceived(object sender, OutputStatusReceivedEventArgs e)
        {
            // Database cs 2760: Output status uses dataSiid from firmware;
            // SiidForDatabase converts it from UISiid from firmware properly. Using
            // this method will next query converted siidForDatabase from the dictionary, and
            // the status will be attached to the device.
            string siid = ValmemexSession.CurrentPanel.GetSiidForDatabase(e.Status.SIID);

            lock (m_Status)
            {
                if (!m_Status.ContainsKey(siid))
                {
                    m_Status.Add(siid, new OutputStatus());
                }
                // If an entry of another status type already exists under this SIID, this passes
                // null to the copy.
                PanelHelper.CopyOutputStatus(e.Status, m_Status[siid] as OutputStatus);
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Received output status for {0}", siid);
            }

            if (Program.ApplicationOverrides.ShowExtraOutputMessages)
            {
                string message = string.Format("Received output status for {0}", siid);
                AddOutputMessage(message, true);
            }

            UpdateDiagStatus(siid);
        }

        /// <summary>
        /// Handles the <see cref="Connection.DeviceStatusReceived"/> event which
        /// indicates that device status has been received from the MAP. Update
        /// the local status
        /// </summary>
        private void OnDeviceStatusReceived(object sender, DeviceStatusReceivedEventArgs e)
        {
            // Database cs 2760: Device status uses dataSiid from firmware;
            // SiidForDatabase converts it from UISiid from firmware properly. Using
            // this method will next query converted siidForDatabase from the dictionary, and
            // the status will be attached to the device.
            string siid = ValmemexSession.CurrentPanel.GetSiidForDatabase(e.Status.SIID);

            lock (m_Status)
            {
                if (!m_Status.ContainsKey(siid))
                {
                    m_Status.Add(siid, new DeviceStatus());
                }
                // Port SIIDs are requested through RequestDeviceStatus, so their replies also
                // arrive here and are stored as DeviceStatus.
                PanelHelper.CopyDeviceStatus(e.Status, m_Status[siid] as DeviceStatus);
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Received device status for {0}", siid);
            }

            if (Program.ApplicationOverrides.ShowExtraOutputMessages)
            {
                string message = string.Format("Received device status for {0}", siid);
                AddOutputMessage(message, true);
            }

            UpdateDiagStatus(siid);
        }
    }
}
