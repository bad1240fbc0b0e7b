/*
 * Handles three toolbar actions of the main form against a connected panel: receiving its
 * configuration and user databases, uploading a firmware archive to it, and receiving its
 * configuration so that device firmware can be updated. The receive path builds a
 * ReceiveFromPanelForm, attaches handlers for its status, configuration and user events, and shows
 * it modally. The ConfigReceived handler stores the received folder in a local that the
 * UsersReceived handler reads later, so schedule and supervision data are read from that folder
 * only if configuration is reported before users. Both firmware paths run on a worker thread kept
 * in m_FirmwareUpdateThread. They share m_FirmwareUpdateWatchdogTimer, which is restarted on
 * progress and disabled when an outcome is reported, and both set the thread field back to null
 * when their thread body ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Deployment.Application;
using System.Drawing;
using System.Management;
using System.Resources;
using System.Security;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.XPath;
using Ixdalin.MAP.Communication;
using Ixdalin.MAP.Communication.Common;
using Ixdalin.MAP.Communication.Protocol;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.GenericConfig;
using Ixdalin.VALMEMEX.ZalnoNexConfig;
using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.VALMEMEX.Reporting;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Manifest;
using log4net;
using Syncfusion.Schedule;
using Syncfusion.Windows.Forms.Tools;
using GlobalizedResourceManager = Ixdalin.VALMEMEX.Domain.GlobalizedResourceManager;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class MainWinForm : RibbonForm
    {
        /// <summary>
        /// Method called when user clicks on the Receive button on MainForm
        /// </summary>
        /// <param name="sender">Sender of this event i.e. the Receive button on the MainForm</param>
        /// <param name="e">Default EventArgs</param>
        private void OnReceiveToolStripButtonClick(
            object sender,
            EventArgs e)
        {
            // Are we authorized?
            if (false == m_AllowReceiveFromPanel)
            {
                // Without receive permission the handler stops here, before any question is asked
                // or the connection is touched.
                ShowMessageBox(Program.ResourceManager.GetString("ReceiveNotAllowedErrorText"), Program.ResourceManager.GetString("ReceiveNotAllowedErrorCaption"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // ask user for overwrite permission
            DialogResult result = ShowMessageBox(
                Program.ResourceManager.GetString("CreateOrOverwriteAccountQuestionText"),
                Program.ResourceManager.GetString("CreateOrOverwriteAccountQuestionCaption"),
                MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question);

            // Cancel ends the handler. Yes makes the ConfigReceived handler clear the current
            // panel object in place. No makes it replace the panel with a new empty one that keeps
            // only the saved connection and identity values.
            if (DialogResult.Cancel == result)
            {
                return;
            }
            // The ConfigReceived lambda captures this flag, so the answer given here decides its
            // branch when configuration later arrives.
            bool overwritePanel = (DialogResult.Yes == result);

            // send receive request to panel
            if (m_Connection != null)
            {
                // Any exception that reaches this try while the dialog is built or shown is
                // swallowed, so the toolbar buttons below are still refreshed for the operator.
                try
                {
                    // The dialog is stored in a field so that other members can reach it while it
                    // is in use. The using block disposes it once ShowDialog returns, but the
                    // field keeps referring to that instance.
                    using (m_ReceiveFromPanelDlg = new ReceiveFromPanelForm())
                    {
                        // Shared by two handlers: ConfigReceived sets it to the received folder,
                        // and UsersReceived passes it to the schedule and supervision readers. If
                        // users are reported before configuration, those readers get an empty
                        // path.
                        string configPath = string.Empty;
                        m_ReceiveFromPanelDlg.Connection = m_Connection;
                        // Forwards each non-null status event from the dialog to the main status
                        // line, using the colour that the event args supply.
                        m_ReceiveFromPanelDlg.StatusChanged += (sender2, e2) =>
                        {
                            if (e2 != null)
                            {
                                UpdateGeneralStatus(e2.Message, e2.GetStatusColor());
                            }
                        };
                        // Runs when the user databases arrive. It stamps the receive time, saves
                        // statistics and refreshes users, reads schedules, fetches the BIS system
                        // user's passcode and state, and links user-specific output functions to
                        // the received users. It then starts validation and reads the supervision
                        // packages. Each read or fetch has its own try, so a single failure is
                        // logged and shown without skipping the later steps.
                        m_ReceiveFromPanelDlg.UsersReceived += (sender2, e2) =>
                        {
                            ValmemexSession.CurrentPanel.LastGetUsersTime = DateTime.Now;
                            SavePanelStatistics();
                            RefreshUsers();

                            // <*IP Comm*>
                            try
                            {
                                // Reads schedule data from the received folder and computes a
                                // checksum over the panel together with the product version. The
                                // ConfigReceived handler stores the panel-side schedule checksum
                                // from the manifest in a separate property next to this one.
                                SkedCfgManager.ReadConfigFile(ValmemexSession.CurrentPanel, configPath);
                                ValmemexSession.CurrentPanel.ReceivedSkedsValmemexChecksum = SkedCfgManager.CalcChecksum(ValmemexSession.CurrentPanel,
                                                                                                    ApplicationDetails.ProductVersion);
                            }
                            catch (Exception ex)
                            {
                                if (m_Logger.IsErrorEnabled)
                                {
                                    m_Logger.Error("Error reading skeds file", ex);
                                }
                                ShowMessageBox(ex.Message, Program.ResourceManager.GetString("PanelReceiveErrorCaption"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            // Runs whether or not the schedule read succeeded, so the view always
                            // shows what the panel holds now.
                            RefreshSchedules();
                            // <*IP Comm*>

                            // if its an authorized user, will work
                            // if its an unauthorized user, will return with false
                            try
                            {
                                // PPP links use their own database timeout. Both values are in
                                // seconds and are turned into milliseconds here; for example, 30
                                // seconds becomes 30000.
                                int timeoutMilliseconds = (m_ConnectionType == ConnectTypes.PPP)
                                ? ValmemexSession.CurrentPanel.PPPDatabaseTimeoutSeconds * 1000
                                : ValmemexSession.CurrentPanel.DatabaseTimeoutSeconds * 1000;
                                SystemUserPasscodeReceivedEventArgs bisUserPasscode =
                                    m_Connection.GetSystemUserPasscode(SystemUserTypes.SystemBISUser, timeoutMilliseconds);
                                // The passcode is stored only for a non-null reply acknowledged
                                // with Success. In any other case the earlier BISPasscode stays
                                // unchanged.
                                if (bisUserPasscode != null && bisUserPasscode.AckType == AckTypes.Success)
                                {
                                    ValmemexSession.CurrentPanel.BISPasscode = bisUserPasscode.Passcode;
                                }
                            }

                            catch (Exception ex)
                            {
                                if (m_Logger.IsErrorEnabled)
                                {
                                    m_Logger.Error("BIS user passcode receive failed", ex);
                                }

                                ShowMessageBox(Program.ResourceManager.GetString("BISUserPasscodeReceiveFailed"), Program.ResourceManager.GetString("ErrorMessageCaption"),
                                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                            // if its an authorized user, will work
                            // if its an unauthorized user, will return with false
                            try
                            {
                                // Same timeout choice as the passcode request above, computed
                                // again for this call.
                                int timeoutMilliseconds = (m_ConnectionType == ConnectTypes.PPP)
                                ? ValmemexSession.CurrentPanel.PPPDatabaseTimeoutSeconds * 1000
                                : ValmemexSession.CurrentPanel.DatabaseTimeoutSeconds * 1000;
                                UserStateTypes bisUserState = m_Connection.GetSystemUserState(SystemUserTypes.SystemBISUser, timeoutMilliseconds);
                                // Only ActiveProgrammingEnabled sets BISProgramming to true; any
                                // other returned state sets it to false. If the call throws, the
                                // flag keeps its previous value.
                                ValmemexSession.CurrentPanel.BISProgramming = (bisUserState == UserStateTypes.ActiveProgrammingEnabled);
                            }

                            catch (Exception ex)
                            {
                                if (m_Logger.IsErrorEnabled)
                                {
                                    m_Logger.Error("BIS user state receive failed", ex);
                                }

                                ShowMessageBox(Program.ResourceManager.GetString("BISUserStateReceiveFailed"), Program.ResourceManager.GetString("ErrorMessageCaption"),
                                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                            ValmemexSession.CurrentPanel.UserDatabaseObjectsDirty = false; // received user databases are therefore clean

                            // A user-specific output function holds its user only as the text in
                            // TempUser. This loop finds the received PanelUser whose UserLoginId,
                            // as a string, equals that text and links it. A function with no
                            // matching user keeps its previous link.
                            foreach (Device device in ValmemexSession.CurrentPanel.DeviceListPP)
                            {
                                if (device is OutputDevice)
                                {
                                    OutputDevice outputDevice = device as OutputDevice;
                                    foreach (OutputFunction outputFuntion in outputDevice.OutputFunctions.OutputFunctions)
                                    {
                                        if (outputFuntion is UserSpecificOutputFunction)
                                        {
                                            UserSpecificOutputFunction userSpecFunc = outputFuntion as UserSpecificOutputFunction;
                                            string sTempUser = userSpecFunc.TempUser;
                                            PanelUser panelUser = null;
                                            // Find returns the first match, so if two users share
                                            // a login id, the one earlier in the list is linked.
                                            panelUser = ValmemexSession.CurrentPanel.PanelUserListPP.Find((PanelUser u) => {return u.UserLoginId.ToString() == sTempUser;});
                                            if (panelUser != null)
                                            {
                                                userSpecFunc.UserActiveOutputFunctionUser = panelUser;
                                            }
                                        }
                                    }
                                }
                            }

                            // Validation runs on its own untracked thread, so this handler goes
                            // straight on to refreshing hardware and reading supervision data
                            // without waiting for it.
                            new Thread(() =>
                                {
                                    ValidatePanel();
                                }).Start();

                            RefreshHardware();
                            try
                            {
                                // Supervision packages need the user database already loaded, so
                                // they are read here, after the users, from the same configPath.
                                // Users are then refreshed a second time to show the result.
                                PanelCfgManager.ReadConfigPackagesAfterUserDBReceived(ValmemexSession.CurrentPanel,
                                                                                   configPath);
                                RefreshUsers();
                            }
                            catch (Exception ex)
                            {
                                if (m_Logger.IsErrorEnabled)
                                {
                                    m_Logger.Error("Error reading user supervision data", ex);
                                }
                                ShowMessageBox(ex.Message, Program.ResourceManager.GetString("PanelReceiveErrorCaption"),
                                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        };
                        // Runs when the configuration files arrive. Nothing happens unless Success
                        // is set; otherwise the current panel and the views stay as they were.
                        m_ReceiveFromPanelDlg.ConfigReceived += (sender2, e2) =>
                        {
                            if (e2.Success)
                            {
                                if (overwritePanel)
                                {
                                    // Yes at the prompt: the existing panel object is cleared and
                                    // kept as the current panel.
                                    ValmemexSession.CurrentPanel.Clear();
                                }
                                else
                                {
                                    // No at the prompt: the connected panel object will be
                                    // discarded. Its disconnect time and statistics are saved
                                    // first, while it is still the current panel.
                                    ValmemexSession.CurrentPanel.LastDisconnectedTime = DateTime.Now;
                                    SavePanelStatistics();

                                    // 1. save information
                                    string serialNumber = ValmemexSession.CurrentPanel.SerialNumber;
                                    string panelIpAddress = ValmemexSession.CurrentPanel.PanelIpAddress;
                                    int panelPortNumber = ValmemexSession.CurrentPanel.PanelPortNumber;
                                    string passcode = ValmemexSession.CurrentPanel.VALMEMEXPasscode;
                                    string fingerPrint = ValmemexSession.CurrentPanel.FingerPrint;
                                    string rsaKeySize = ValmemexSession.CurrentPanel.RSAKeySize;
                                    string panelFirmwareVersion = ValmemexSession.CurrentPanel.PanelFirmwareVersion;
                                    MapPanelTypes mapPanelType = ValmemexSession.CurrentPanel.MapPanelType;
                                    YesNoTypes isIPCEnabled = ValmemexSession.CurrentPanel.IsIPCEnabled;
                                    // 2. unlock panel
                                    m_LockTimer.Enabled = false;
                                    // The lock on the old panel is released and its session closed
                                    // before the reference is replaced. Once
                                    // ValmemexSession.CurrentPanel points at the new object, the old
                                    // one can no longer be reached to do this.
                                    PanelHelper.ReleasePanelLock();

                                    // 3. close panel session
                                    PanelSession.Instance.Close();

                                    // 4. clear
                                    ValmemexSession.CurrentPanel = MapSecurityPanelFactory.MakePanel(MapSecurityPanelFactory.PanelType.Empty,
                                                                                       UntitledConfigurationName(),
                                                                                       new PanelCreationInfo(ApplicationDetails.ProductVersion,
                                                                                                             ApplicationDetails.DatabaseVersion));
                                    // The new object is marked as connected from now. The
                                    // name-changed handler is attached again, because a
                                    // subscription on the replaced object does not carry over to a
                                    // new instance.
                                    ValmemexSession.CurrentPanel.LastConnectedTime = DateTime.Now;
                                    ValmemexSession.CurrentPanel.PanelNameChanged += OnPanelNameChanged;

                                    // 5. load information back
                                    ValmemexSession.CurrentPanel.SerialNumber = serialNumber;
                                    // Restoring these values lets the fresh, empty panel refer to
                                    // the same physical panel with the same address, port,
                                    // passcode, fingerprint and key size as before.
                                    ValmemexSession.CurrentPanel.PanelIpAddress = panelIpAddress;
                                    ValmemexSession.CurrentPanel.PanelPortNumber = panelPortNumber;
                                    ValmemexSession.CurrentPanel.VALMEMEXPasscode = passcode;
                                    ValmemexSession.CurrentPanel.FingerPrint = fingerPrint;
                                    ValmemexSession.CurrentPanel.RSAKeySize = rsaKeySize;
                                    ValmemexSession.CurrentPanel.PanelFirmwareVersion = panelFirmwareVersion;
                                    ValmemexSession.CurrentPanel.MapPanelType = mapPanelType;
                                    ValmemexSession.CurrentPanel.IsIPCEnabled = isIPCEnabled;
                                    // 6. force re-validate
                                    m_PanelHistoryView.Clear();
                                    // Panel history and find results are cleared, and the error
                                    // list is reset by loading an empty list, so none of them show
                                    // data from the replaced panel.
                                    m_ErrorListView.LoadErrors(new List<ValidationError>());
                                    m_FindResultsView.Clear();
                                }

                                // A panel state cached from an earlier request supplies the
                                // description. Otherwise the state is fetched once and cached in
                                // m_LastPanelState, so later receives reuse it.
                                if (m_LastPanelState != null)
                                {
                                    ValmemexSession.CurrentPanel.Description = m_LastPanelState.PanelDescription;
                                }
                                else
                                {
                                    // panel description is not PP, do it here first
                                    try
                                    {
                                        m_LastPanelState = m_Connection.GetPanelState();
                                        ValmemexSession.CurrentPanel.Description = m_LastPanelState.PanelDescription;
                                    }
                                    catch (Exception ex)
                                    {
                                        // If the connection is gone or the thread was interrupted
                                        // or aborted, the handler returns at once. That skips the
                                        // file reading, the checksum updates and every refresh
                                        // below.
                                        if (m_Connection == null
                                           || ex is ThreadInterruptedException
                                           || ex is ThreadAbortException)
                                        {
                                            return; // ignore
                                        }

                                        if (m_Logger.IsErrorEnabled)
                                        {
                                            m_Logger.Error("Panel description receive failed", ex);
                                        }
                                        ShowMessageBox(
                                            Program.ResourceManager.GetString("PanelDescriptionReceiveFailed"),
                                            Program.ResourceManager.GetString("ErrorMessageCaption"),
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }

                                // read newly received files into panel
                                ConfigManager configManager = new ConfigManager();
                                // Errors from converting the CALDELIO gateway configuration to XML
                                // come back through this event. They are logged and shown as a
                                // warning that includes the exception message.
                                configManager.CaldelioConvertToXmlError += (sender3, ex) =>
                                {
                                    if (m_Logger.IsErrorEnabled)
                                    {
                                        m_Logger.Error("Error converting CALDELIO Gateway configuration to xml", ex);
                                    }
                                    ShowMessageBox(
                                        string.Format(Program.ResourceManager.GetString("ConversionToXmlErrorText"), ex.Message),
                                        Program.ResourceManager.GetString("ConversionErrorCaption"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                };
                                try
                                {
                                    // configPath is set before the read, so the UsersReceived
                                    // handler and the manifest step below use this folder even if
                                    // ReadConfigFiles throws.
                                    configPath = e2.ConfigPath;
                                    configManager.ReadConfigFiles(ValmemexSession.CurrentPanel, e2.ConfigPath, false);
                                }
                                catch (Exception ex)
                                {
                                    if (m_Logger.IsErrorEnabled)
                                    {
                                        m_Logger.Error("Error reading configuration files", ex);
                                    }
                                    ShowMessageBox(ex.Message, Program.ResourceManager.GetString("PanelReceiveErrorCaption"),
                                                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }

                                // <*IP Comm*>
                                List<ManifestData> manifest = Manifest.LoadManifest(configPath);
                                // The checksum over the whole manifest is stored. The first entry
                                // whose file name starts with the schedule output name, ignoring
                                // case, gives the panel-side schedule checksum; if there is no
                                // such entry, an empty string is stored.
                                ValmemexSession.CurrentPanel.LastManifestChecksum = Manifest.CalculateChecksum(manifest);
                                ManifestData skedsData = manifest.Find((ManifestData md) =>
                                {
                                    return md.Filename.StartsWith(SkedCfgManager.OutputFile, StringComparison.InvariantCultureIgnoreCase);
                                });
                                ValmemexSession.CurrentPanel.ReceivedSkedsPanelChecksum = (skedsData != null) ? skedsData.Checksum : string.Empty;

                                // Rebuilds the panel views from the newly loaded configuration
                                // before the property view and diagnostics are updated.
                                LoadCurrentPanel();
                                RefreshHardware();
                                // When the explorer has the event groups node or the IP
                                // communicator node selected, the selection is first cleared and
                                // then set to the matching object of the newly loaded panel.
                                if (m_PanelExplorerView.SelectedNode.Text == Program.ResourceManager.GetString("PanelEventGroups"))
                                {
                                    SetSelectedObject(null);
                                    SetSelectedObject(ValmemexSession.CurrentPanel.LPRMiscOptions);
                                }
                                if (m_PanelExplorerView.SelectedNode.Text == Program.ResourceManager.GetString("IPCommunicator"))
                                {
                                    SetSelectedObject(null);
                                    SetSelectedObject(ValmemexSession.CurrentPanel.IPCommunicator);
                                }
                                // <*CALDELIO*>
                                m_Status.Clear();
                                // Diagnostic state left from the previous configuration is reset
                                // here: status, pending SIID and function requests, auto-detection
                                // ids, block and bypass ids, the multiple gateway DLL warning flag
                                // and the gateway firmware type. A diagnostic refresh is then
                                // started by calling the refresh button handler directly.
                                m_DiagSIIDsToRefresh.Clear();
                                m_CaldelioDiagFunctionsToRequest.Clear();
                                m_AutoDetectionSIIDs.Clear();
                                m_LastBlockIds.Clear();
                                m_LastBypassIds.Clear();
                                m_bShowMultipleGWDLLWarning = true;
                                m_LSNGWFirmwareVersionType = LSNGWFirmwareVersionTypes.None;
                                OnRefreshDiagToolStripButtonClick(null, null);
                                // </*CALDELIO*>
                                // </*IP Comm*>
                            }
                        };

                        // The receive runs through this modal dialog, and the handlers attached
                        // above respond to the events it raises.
                        m_ReceiveFromPanelDlg.ShowDialog(this);
                    }
                }
                catch
                {
                    // ignore
                }
                // Runs after the dialog closes or an exception is swallowed, so the toolbar again
                // matches the operator's rights and the connection state.
                EnableDisableToolStripButtonsForOperator();
            }
        }

        /// <summary>
        /// Method called when user clicks on the Firmware Update button on MainForm
        /// </summary>
        /// <param name="sender">Sender of this event i.e. the Firmware Update button on the MainForm</param>
        /// <param name="e">Default EventArgs</param>
        private void OnPanelFirmwareUpdateToolStripMenuItemClick(object sender, EventArgs e)
        {
            // check if allowed
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= Ixdalin.VALMEMEX.Domain.PanelFirmwareVersionTypes.VERSION_2_0_OR_LATER &&
                ValmemexSession.Connected &&
                ManufactureUserStatusType.LoggedOut == m_ManufactureUserStatusType)
            {
                // Panels at firmware 2.0 or later that are connected refuse the update while the
                // manufacture user is logged out. Older or disconnected panels skip this check.
                ShowMessageBox(
                    Program.ResourceManager.GetString("NotAllowedFirmwareUpdate"),
                    GlobalizedResourceManager.GetString("ErrorOccuredCaption"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }


            // Stays empty if the dialog is cancelled or the chosen name fails the suffix check; an
            // empty value stops the upload below.
            string firmwareFile = string.Empty;

            // search file
            using (OpenFileDialog fileDialog = new OpenFileDialog())
            {
                fileDialog.Title = Program.ResourceManager.GetString("SelectFirmwareFileTitle");
                // The chosen name is checked again below for the same suffix, ignoring case; for
                // example, FW.TAR.BZ2 passes while fw.tar is rejected with a warning.
                fileDialog.Filter = "(*.tar.bz2)|*.tar.bz2";
                if (DialogResult.OK == fileDialog.ShowDialog(this))
                {
                    firmwareFile = fileDialog.FileName;
                    if (!firmwareFile.EndsWith(".tar.bz2", StringComparison.InvariantCultureIgnoreCase))
                    {
                        ShowMessageBox(
                            string.Format(Program.ResourceManager.GetString("InvalidFirmwareFileText"), firmwareFile),
                            Program.ResourceManager.GetString("InvalidFirmwareFileCaption"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        firmwareFile = string.Empty;
                    }
                }
            }

            // send firmware update request to panel
            if (m_Connection != null
               && false == string.IsNullOrEmpty(firmwareFile))
            {
                // The upload runs on a worker thread kept in m_FirmwareUpdateThread. Its outcome
                // arrives through the protocol events attached below, and each of them updates the
                // status, progress bar and button itself.
                m_FirmwareUpdateThread = new Thread(() =>
                {
                    FileReconciliationProtocol protocol = null;
                    try
                    {
                        // The update button stays disabled for the whole upload. It is enabled
                        // again after an error or a failed upload without reboot; after a success
                        // it is left as it is and ReconnectToPanel is called.
                        EnableToolStipItem(m_UpdateSoftwareToolStripButton, false);
                        ShowWaitingGradientProgressBar();

                        UpdateGeneralStatus(Program.ResourceManager.GetString("StatusSoftwareUploadInProgress"), Color.Black);
                        protocol = new FileReconciliationProtocol(m_Connection);
                        // Each status event counts as progress and restarts the watchdog, so its
                        // interval is measured from the most recent status and not from the start
                        // of the upload.
                        protocol.OnStatus += (sender2, e2) =>
                        {
                            // restart on UploadSoftwareFile
                            RestartTimer(m_FirmwareUpdateWatchdogTimer);
                        };
                        // Handles errors reported by the protocol: stops the watchdog, logs the
                        // error and records it in the activity log, shows the message in red and
                        // hides the progress bar. The button is enabled again only if a connection
                        // still exists.
                        protocol.OnError += (sender2, ex) =>
                        {
                            m_FirmwareUpdateWatchdogTimer.Enabled = false;
                            if (m_Logger.IsErrorEnabled)
                            {
                                m_Logger.Error("Upload Software Failed", ex);
                            }
                            ActivityLogger.PanelFirmwareUpdateFailed();
                            UpdateGeneralStatus(ex.Message, Color.Red);
                            HideProgressBar();
                            EnableToolStipItem(m_UpdateSoftwareToolStripButton, m_Connection != null);

                            ShowMessageBox(ex.Message,
                                Program.ResourceManager.GetString("PanelSoftwareUpdateErrorCaption"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);

                        };

                        // Handles a failure reported with a reason. After logging it, the user is
                        // asked whether to reboot, and OK is written into the Reboot flag of the
                        // event args. The button is enabled again only when no reboot was chosen.
                        protocol.OnFailedSoftwareUpload += (sender2, e2) =>
                        {
                            m_FirmwareUpdateWatchdogTimer.Enabled = false;
                            string message = string.Format(Program.ResourceManager.GetString("SoftwareUpdateFailedReasonText"), e2.FailReason);
                            if (m_Logger.IsErrorEnabled)
                            {
                                m_Logger.Error("Upload Software Failed", new Exception(message));
                            }
                            ActivityLogger.PanelFirmwareUpdateFailed();
                            UpdateGeneralStatus(message, Color.Red);
                            HideProgressBar();

                            e2.Reboot = (DialogResult.OK ==
                                         ShowMessageBox(string.Format(Program.ResourceManager.GetString("SoftwareUpdateFailedRebootText"), message),
                                             Program.ResourceManager.GetString(
                                                 "SoftwareUpdateFailedRebootCaption"),
                                             MessageBoxButtons.OKCancel, MessageBoxIcon.Question));

                            if (!e2.Reboot)
                            {
                                EnableToolStipItem(m_UpdateSoftwareToolStripButton, m_Connection != null);
                            }
                        };

                        // On success the completion flag is set, the watchdog is stopped, the
                        // update is logged as completed, the progress bar is hidden and a
                        // reconnect starts.
                        protocol.OnSuccessfulSoftwareUpload += (sender2, e2) =>
                        {
                            sendFWUpdateComeplete = true;
                            m_FirmwareUpdateWatchdogTimer.Enabled = false;
                            ActivityLogger.PanelFirmwareUpdateCompleted();
                            UpdateGeneralStatus(Program.ResourceManager.GetString("SoftwareUpdateSuccessText"), Color.Black);
                            HideProgressBar();
                            ReconnectToPanel();
                        };

                        // The watchdog interval is the panel's firmware update timeout in seconds,
                        // with its own value for PPP; for example, 600 becomes 600000 ms. The
                        // timer is restarted just before the upload begins.
                        m_FirmwareUpdateWatchdogTimer.Interval = ((m_ConnectionType == ConnectTypes.PPP) ? ValmemexSession.CurrentPanel.PPPFirmwareUpdateTimeoutSeconds : ValmemexSession.CurrentPanel.FirmwareUpdateTimeoutSeconds) * 1000;
                        RestartTimer(m_FirmwareUpdateWatchdogTimer);
                        try
                        {
                            // An exception thrown by the upload call gets the same cleanup as
                            // OnError, except that the status line shows a fixed failure text
                            // instead of the exception message.
                            protocol.UploadSoftwareFile(firmwareFile, string.Empty);                            
                        }
                        catch (Exception ex)
                        {
                            m_FirmwareUpdateWatchdogTimer.Enabled = false;
                            if (m_Logger.IsErrorEnabled)
                            {
                                m_Logger.Error("Upload Software Failed", ex);
                            }
                            ActivityLogger.PanelFirmwareUpdateFailed();
                            UpdateGeneralStatus(Program.ResourceManager.GetString("SoftwareUploadFailedText"), Color.Red);
                            HideProgressBar();
                            EnableToolStipItem(m_UpdateSoftwareToolStripButton, m_Connection != null);

                            ShowMessageBox(ex.Message,
                                Program.ResourceManager.GetString("PanelSoftwareUpdateErrorCaption"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    catch
                    {
                        // ignore
                    }
                    // Cleared once the thread body ends, whether the upload call returned normally
                    // or its exception was handled.
                    m_FirmwareUpdateThread = null;
                });
                m_FirmwareUpdateThread.Start();
            }
        }

        /// <summary>
        /// Method handling the device firmware update on receiving Panel's firmware.
        /// </summary>
        /// <param name="sender">Sender of this event i.e. device firmware update button on the MainForm</param>
        /// <param name="e">Default EventArgs</param>
        private void OnDeviceFirmwareUpdateToolStripMenuItemClick(object sender, EventArgs e)
        {
            // Does nothing without a connection; otherwise it applies the same permission check as
            // the panel firmware update.
            if (m_Connection != null)
            {
                // check if allowed
                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= Ixdalin.VALMEMEX.Domain.PanelFirmwareVersionTypes.VERSION_2_0_OR_LATER &&
                    ValmemexSession.Connected &&
                    ManufactureUserStatusType.LoggedOut == m_ManufactureUserStatusType)
                {
                    ShowMessageBox(
                        Program.ResourceManager.GetString("NotAllowedFirmwareUpdate"),
                        GlobalizedResourceManager.GetString("ErrorOccuredCaption"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                // Receives the panel configuration on a worker thread, through a
                // ReceiveFromPanelForm that is driven directly and never shown. If the receive
                // succeeds, the received folder is passed to UpdateDeviceFirmware.
                m_FirmwareUpdateThread = new Thread(() =>
                {
                    StatusChangedHandler statusHandler = null;
                    ReceiveFromPanelForm.ConfigReceivedHandler receiveHandler = null;

                    try
                    {
                        EnableToolStipItem(m_UpdateSoftwareToolStripButton, false);
                        ShowWaitingGradientProgressBar();

                        UpdateGeneralStatus(Program.ResourceManager.GetString("StatusDeviceListReceiveInProgress"), Color.Black);

                        using (m_ReceiveFromPanelDlg = new ReceiveFromPanelForm())
                        {
                            m_ReceiveFromPanelDlg.Connection = m_Connection;

                            // Every status event restarts the watchdog, detail messages included.
                            // Detail messages reach the status line only when
                            // ShowExtraOutputMessages is set; all other types are always shown.
                            m_ReceiveFromPanelDlg.StatusChanged += (statusHandler = (sender2, e2) =>
                            {
                                RestartTimer(m_FirmwareUpdateWatchdogTimer);
                                if (e2 != null && ((e2.StatusType != StatusTypes.Detail || Program.ApplicationOverrides.ShowExtraOutputMessages)))
                                {
                                    UpdateGeneralStatus(e2.Message, e2.GetStatusColor());
                                }
                            });
                            m_ReceiveFromPanelDlg.ConfigReceived += (receiveHandler = (sender2, e2) =>
                            {
                                // The watchdog is stopped and the dialog's memory released before
                                // the result is checked. Success starts the device firmware upload
                                // from the received folder; otherwise the progress bar is hidden
                                // and the button is enabled again if a connection exists.
                                m_FirmwareUpdateWatchdogTimer.Enabled = false;
                                m_ReceiveFromPanelDlg.ReleaseMemory();
                                if (e2.Success)
                                {
                                    // Upload Firmware to all the devices
                                    UpdateDeviceFirmware(e2.ConfigPath);
                                }
                                else
                                {
                                    HideProgressBar();
                                    EnableToolStipItem(m_UpdateSoftwareToolStripButton, m_Connection != null);
                                }

                            });

                            // Same timeout choice as the panel firmware update, restarted right
                            // before the receive begins.
                            m_FirmwareUpdateWatchdogTimer.Interval = ((m_ConnectionType == ConnectTypes.PPP) ? ValmemexSession.CurrentPanel.PPPFirmwareUpdateTimeoutSeconds : ValmemexSession.CurrentPanel.FirmwareUpdateTimeoutSeconds) * 1000;
                            RestartTimer(m_FirmwareUpdateWatchdogTimer);
                            // The receive is started by calling the dialog directly. The using
                            // block disposes the dialog once this call returns.
                            m_ReceiveFromPanelDlg.ReceiveConfigurationFiles();
                        }
                    }
                    catch
                    {
                        // ignore
                    }
                    // Cleared when the thread body ends, including after an exception that the
                    // empty catch above swallowed.
                    m_FirmwareUpdateThread = null;
                });
                m_FirmwareUpdateThread.Start();
            }
        }
    }
}
