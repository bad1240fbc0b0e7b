/*
 * Runs two panel operations for the main window: pushing new device firmware from a temporary
 * configuration folder, and downloading the panel's event history into the local database. The
 * firmware path reads the folder's configuration into an empty panel and counts the devices that
 * can be updated. It then lets the user pick files, re-encodes any gateway config files for the
 * new gateway firmware version, and sends the folder through a send dialog guarded by a watchdog
 * timer that every status message restarts. The history path runs on a background thread, fetches
 * events in batches of up to ten, skips ids already stored, and can go on to the mandatory history
 * download. Both paths report through the shared status bar, progress bar and toolbar buttons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Ixdalin.MAP.Communication.Common;
using Ixdalin.MAP.Communication.Protocol;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Domain.DataInterfaces;
using Ixdalin.VALMEMEX.GenericConfig;
using Ixdalin.VALMEMEX.ZalnoNexConfig;
using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.Utilities;
using NHibernate;
using Syncfusion.Windows.Forms.Tools;
using Ixdalin.Utilities.Manifest;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// The main VALMEMEX window.
    /// </summary>
    public partial class MainWinForm : RibbonForm // Main stuff
    {
        #region Methods

        /// <summary>
        /// Update the firmware in the devices in the configuration.
        /// </summary>
        private void UpdateDeviceFirmware(string configPath)
        {
            // Read once here so the send dialog's status handler below can check it without
            // reading the override again.
            bool showExtraOutput = Program.ApplicationOverrides.ShowExtraOutputMessages;

            // The method can be reached from a non-UI thread. The whole body touches controls and
            // shows dialogs, so it re-enters itself on the UI thread.
            if (this.InvokeRequired)
            {
                // Invoke blocks until the UI-thread call has finished, and the return keeps the
                // body from running a second time on the calling thread.
                this.Invoke(new UpdateDeviceFirmwareHandler(UpdateDeviceFirmware), new object[] { configPath });
                return;
            }

            // Create a new configuration for the panel

            MapSecurityPanel panel = MapSecurityPanelFactory.MakePanel
                (
                    MapSecurityPanelFactory.PanelType.Empty,
                    UntitledConfigurationName(),
                    new PanelCreationInfo(ApplicationDetails.ProductVersion, ApplicationDetails.DatabaseVersion)
                );

        // Hooked up before the config file is read, so a name set while loading raises
        // OnPanelNameChanged like any later rename.
        panel.PanelNameChanged += new MapSecurityPanel.PanelNameChangedHandler(OnPanelNameChanged);
        

        // When the folder has no LD output file, the panel stays empty, every device count below
        // is zero, and the method takes the abort path.
        if (File.Exists(Path.Combine(configPath, LDCfgManager.OutputFile)))
        {
            // Fills the empty panel, including its device list, from the files in the temporary
            // folder.
            LDCfgManager.ReadConfigFile(panel, configPath, new ConfigPackage());
        }
        #region handle LSNGW dll
        // Captures the gateway firmware version in effect before any new file is chosen. It is the
        // version used to decode existing gateway config files further down.
        LSNGWFirmwareVersionTypes oldVerNum = ConfigManager.CaldelioFirmwareVersion;
        #endregion

        // Each device type is counted separately because the selection dialog takes one count per
        // type. For example, 2 DE modules and 1 keypad give the counts 2, 1, 0, 0.
        int deModuleFileListCount = panel.DeviceListPP.FindAll(d => d is DEModuleDevice).Count;
        int keypadFileListCount = panel.DeviceListPP.FindAll(d => d is SystemKeypadDevice).Count;
        int powerSupplyFileListCount = panel.DeviceListPP.FindAll(d => d is PowerSupplyDevice).Count;
        int zalnoNexFileListCount = panel.DeviceListPP.FindAll(d => d is ZalnoNexDevice).Count;

        // Hidden before either the abort message box or the firmware selection dialog is shown, so
        // no progress bar spins while the user is being asked.
        HideProgressBar();
            // With no updatable device of any kind there is nothing to send, so the temporary
            // folder is removed and the user is told.
            if (deModuleFileListCount == 0 && keypadFileListCount == 0 && powerSupplyFileListCount == 0 && zalnoNexFileListCount == 0)
        {
            // Remove the temporary configuration folder
            try
            {
                // If trouble shooting PreserveTempFolder will be true
                if (!Program.ApplicationOverrides.PreserveTempFolder)
                {
                    // Recursive delete of the whole temporary folder. A failure is only logged, so
                    // it never stops the abort from being reported.
                    Directory.Delete(configPath, true);
                }
            }
            catch (Exception ex)
            {
                if (m_Logger.IsErrorEnabled)
                {
                    // Logged with an empty message, so only the exception text identifies what
                    // failed.
                    m_Logger.Error("", ex);
                }
            }
            // Blue marks an abort that needs no action, unlike the red used for failures below.
            UpdateGeneralStatus(Program.ResourceManager.GetString("StatusDeviceUpdateAborted"), Color.Blue);
            // Nothing to update
            EnableToolStipItem(m_UpdateSoftwareToolStripButton, (m_Connection != null));
            // A modal box, so the method returns only after the user has acknowledged it.
            this.ShowMessageBox(Program.ResourceManager.GetString("NoDevicesToUpdateText"), Program.ResourceManager.GetString("NoDevicesToUpdateCaption"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            // End processing
            return;
        }
        // The total is the sum of all four per-type counts, e.g. 2 + 1 + 0 + 0 shows 2 + 1 = 3
        // devices.
        UpdateGeneralStatus(String.Format(Program.ResourceManager.GetString("StatusDeviceListReceiveCompleted"), deModuleFileListCount + keypadFileListCount + powerSupplyFileListCount + zalnoNexFileListCount), Color.Black);

        // Select the new device firmware version if required


        using (m_FirmwareSelectionDlg = new DeviceFirmwareSelectionForm(deModuleFileListCount, keypadFileListCount, powerSupplyFileListCount, zalnoNexFileListCount))
        {
            // Only OK continues with the update. Any other result goes to the cancel branch, which
            // cleans up the folder the same way as the abort above.
            if (m_FirmwareSelectionDlg.ShowDialog(this) == DialogResult.OK)
            {
                // Display a progress bar
                ShowWaitingGradientProgressBar();

                // Update the device software now
                UpdateGeneralStatus(Program.ResourceManager.GetString("StatusDeviceUpdateInProgress"), Color.Black);
                    #region handle LSNGW dll

                    // Records whether the config folder has already been changed. The catch below
                    // uses it to decide whether a failure must stop the update.
                    bool gatewayConversionStarted = false;
                    // Any exception raised before a gateway file is found is dropped by the catch
                    // below, and the update then goes on to write the firmware files with the
                    // folder unchanged.
                    try
                    {
                        // Gateway re-encoding applies only when the user picked a ZalnoNex
                        // firmware file.
                        if (m_FirmwareSelectionDlg.ZalnoNexFileName != null && !string.IsNullOrEmpty(m_FirmwareSelectionDlg.ZalnoNexFileName))
                        {
                            // The version is taken from the file name as the text after the last
                            // '-' and before the last ".bin" (case-insensitive). For example,
                            // "name-2.5.bin" splits to "2.5.bin", ".bin" sits at index 3, so
                            // Substring(0, 3) gives "2.5".
                            string[] fileNameStrs = m_FirmwareSelectionDlg.ZalnoNexFileName.Split('-');
                            // If the last part has no ".bin", LastIndexOf returns -1 and the
                            // Substring call throws. The catch then treats this as a failure
                            // before conversion started.
                            int verStart = fileNameStrs[fileNameStrs.Length - 1].LastIndexOf(".bin", StringComparison.InvariantCultureIgnoreCase);
                            string updatedLSNGWver = fileNameStrs[fileNameStrs.Length - 1].Substring(0, verStart);
                            LSNGWFirmwareVersionTypes updatedCALDELIOVersion = LSNGWFirmwareVersionOptions.ConvertFromString(updatedLSNGWver);
                            // Conversion needs both the old and the new version to be recognised.
                            // If either maps to None, the gateway files are sent as they are.
                            if (oldVerNum != LSNGWFirmwareVersionTypes.None && updatedCALDELIOVersion != LSNGWFirmwareVersionTypes.None)
                            {
                                //look for gateway files 
                                string[] files = Directory.GetFiles(configPath);
                                List<string> LSNGWfiles = new List<string>();
                                foreach (string file in files)
                                {
                                    // Gateway config files are picked from the top level of the
                                    // folder by a path that contains "Gateway_Config" and ends in
                                    // ".bin" (case-sensitive).
                                    if (file.Contains("Gateway_Config") && file.EndsWith(".bin"))
                                        LSNGWfiles.Add(file);
                                }
                                //update LD.XML with the LSNGW version number of the updated firmware
                                if (LSNGWfiles.Count > 0)
                                {
                                    // Set before the LD update, because from here on the folder is
                                    // being changed and a failure must abort the whole update.
                                    gatewayConversionStarted = true;
                                    // Done once for the whole folder, and only when at least one
                                    // gateway file exists, so LD records the new version only if
                                    // there is something re-encoded for it.
                                    LDCfgManager.UpdateLDWithLSNGWDLLVersion(configPath, updatedCALDELIOVersion);
                                }
                                //convert each gateway file to xml with the old gateway dll, then back to bin with the updated gateway dll
                                foreach (string file in LSNGWfiles)
                                {
                                    // The order matters: the file is decoded with the library for
                                    // the version it was written with, and re-encoded with the
                                    // library for the chosen firmware. Both libraries are loaded
                                    // again for every file.
                                    ZalnoNexConfigConverter.LoadCaldelioDllDynamically(oldVerNum, false);
                                    string configXml = file.Replace(".bin", ".xml");

                                    // Writes an XML copy next to the binary, in the same folder
                                    // and with the extension swapped.
                                    ZalnoNexConfigConverter.ConvertToXml(file, configXml);
                                    // The original binary is removed only after the XML copy
                                    // exists, so a failed decode leaves the file in place.
                                    File.Delete(file);

                                    // The library is switched before ConvertToBin so the rebuilt
                                    // binary matches the new firmware version.
                                    ZalnoNexConfigConverter.LoadCaldelioDllDynamically(updatedCALDELIOVersion, true);
                                    ZalnoNexConfigConverter.ConvertToBin(configXml);
                                    // Only the rebuilt binary stays in the folder to be sent.
                                    File.Delete(configXml);
                                }

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure after conversion began leaves the folder partly converted, so
                        // the update stops here and the UI is reset. Earlier failures are ignored.
                        if (gatewayConversionStarted)
                        {
                            if (m_Logger.IsErrorEnabled)
                            {
                                m_Logger.Error("", ex);
                            }
                            HideProgressBar();
                            EnableToolStipItem(m_UpdateSoftwareToolStripButton, (m_Connection != null));
                            // The folder is kept on this path; it is deleted only on the no-device
                            // and cancel paths.
                            UpdateGeneralStatus(Program.ResourceManager.GetString("StatusDeviceUpdateAborted"), Color.Red);
                            return;
                        }
                    }
                    #endregion
                    #region update Config persistence
                    // Records the chosen firmware file names for the four device types in the
                    // folder's configuration before it is sent.
                    ConfigManager.WriteFirmwareFiles(configPath, m_FirmwareSelectionDlg.DeModuleFileName, m_FirmwareSelectionDlg.KeypadFileName, m_FirmwareSelectionDlg.PowerSupplyFileName, m_FirmwareSelectionDlg.ZalnoNexFileName); 
                    // Removes the manifest from the folder before sending. The read-only flag is
                    // cleared first because FileInfo.Delete does not remove read-only files, and
                    // any exception is ignored.
                    try { new FileInfo(Path.Combine(configPath, PanelPaths.ManifestFilename)) { IsReadOnly = false }.Delete(); } catch { }
                    #endregion

                // The field holds the dialog while the send runs, so the watchdog tick can release
                // it. The completion handler clears it when the send ends normally.
                using (m_SendToPanelDlg = new SendToPanelForm())
                {
                    // The send uses the current panel connection.
                    m_SendToPanelDlg.Connection = m_Connection;
                    // Every status report counts as a sign of progress and pushes the watchdog
                    // deadline back, so only a silent send times out.
                    m_SendToPanelDlg.StatusChanged += delegate(object sender, StatusChangedEventArgs e)
                    {
                        // Restarted even for a null event or a suppressed detail message, so any
                        // report keeps the send alive.
                        RestartTimer(m_FirmwareUpdateWatchdogTimer);
                        if (e != null)
                        {
                            // Detail-level messages reach the status bar only when extra output is
                            // switched on. All other types are always shown.
                            if (e.StatusType != StatusTypes.Detail || showExtraOutput)
                            {
                                UpdateGeneralStatus(e.Message, e.GetStatusColor());
                            }
                        }
                    };
                    // Maps the send result to a status line and color: black for success, blue for
                    // the two no-change results, and red for anything else.
                    m_SendToPanelDlg.OperationComplete += delegate(Object sender, SendToPanelForm.SendStatus e)
                    {
                        Color statusColor = Color.Black;
                        string status = string.Empty;

                        if (e == SendToPanelForm.SendStatus.Success)
                        {
                            statusColor = Color.Black;
                            status = Program.ResourceManager.GetString("StatusDeviceUpdateCompletedSuccessfully");
                            // Set only for a full success. The no-change and failure results leave
                            // it as it was.
                            this.sendFWUpdateComeplete = true;
                        }
                        else if (e == SendToPanelForm.SendStatus.NoChangeDetected)
                        {
                            statusColor = Color.Blue;
                            status = Program.ResourceManager.GetString("StatusDeviceUpdateCompletedNoChangesDetected");
                        }
                        else if (e == SendToPanelForm.SendStatus.NoChangeMade)
                        {
                            statusColor = Color.Blue;
                            status = Program.ResourceManager.GetString("StatusDeviceUpdateCompletedNoChangesMade");
                        }
                        else
                        {
                            statusColor = Color.Red;
                            status = Program.ResourceManager.GetString("StatusDeviceUpdateCompletedWihFailure");
                        }
                        // Stopping the watchdog first keeps a late tick from reporting a timeout
                        // for a send that has already finished.
                        m_FirmwareUpdateWatchdogTimer.Enabled = false;
                        // Cleared so that a tick that still fires finds no dialog to release.
                        m_SendToPanelDlg = null;
                        HideProgressBar();
                        // The update button is re-enabled only while a connection exists.
                        EnableToolStipItem(m_UpdateSoftwareToolStripButton, (m_Connection != null));
                        UpdateGeneralStatus(status, statusColor);

                        // Reconnect to the panel and reload the configuration

                        if (e == SendToPanelForm.SendStatus.Success)
                        {
                            // Reconnecting runs on its own thread, so the completion handler
                            // returns without waiting for the panel to come back.
                            Thread process = new Thread(
                                delegate()
                                {
                                    ReconnectToPanel();
                                });
                            process.Start();
                        }
                    };
                    // Started before the send so the deadline also covers the time before the
                    // first status report arrives.
                    RestartTimer(m_FirmwareUpdateWatchdogTimer);
                    // Sends the prepared folder through the panel connection.
                    m_SendToPanelDlg.SendConfigurationFiles(configPath, false);

                }
            }
            else
            {
                // Cancelled
                try
                {
                    // If trouble shooting PreserveTempFolder will be true
                    if (!Program.ApplicationOverrides.PreserveTempFolder)
                    {
                        // Same cleanup as the abort path: the temporary folder is kept only when
                        // the preserve override is set.
                        Directory.Delete(configPath, true);
                    }
                }
                catch (Exception ex)
                {
                    if (m_Logger.IsErrorEnabled)
                    {
                        m_Logger.Error("", ex);
                    }
                }
                // Blue status and no message box: cancelling is a normal outcome.
                EnableToolStipItem(m_UpdateSoftwareToolStripButton, (m_Connection != null));
                UpdateGeneralStatus(Program.ResourceManager.GetString("StatusDeviceUpdateCancelled"), Color.Blue);
            }
        }
    }
    /// <summary>
    /// Handle the firmware update watchdog timer event.
    /// </summary>
    private void OnFirmwareUpdateWatchdogTick(object sender, EventArgs e)
    {
        // Cancel firmware update

        m_FirmwareUpdateWatchdogTimer.Enabled = false;
        // The dialog may already have been cleared by the completion handler, so the check keeps a
        // late tick from touching a finished send.
        if (m_SendToPanelDlg != null)
        {
            // Releases the dialog's memory and drops the reference, so the stalled send is not
            // used again.
            m_SendToPanelDlg.ReleaseMemory();
            m_SendToPanelDlg = null;
        }
        // Resets the UI the same way the completion handler does, then reports the timeout with a
        // modal error box.
        HideProgressBar();
        EnableToolStipItem(m_UpdateSoftwareToolStripButton, (m_Connection != null));
        UpdateGeneralStatus(Program.ResourceManager.GetString("StatusFirmwareUpdateTimeOut"), Color.Red);
        ShowMessageBox(Program.ResourceManager.GetString("OperationTimedOutText"),
                                        Program.ResourceManager.GetString("CommunicationErrorCaption"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
    }

    /// <summary>
    /// Get the new panel history.
    /// </summary>
    private void OnGetCurrentHistoryToolStripButtonClick(object sender, EventArgs e)
    {
        // Downloaded events are stored against the current panel in the local database, so a panel
        // that has never been saved is refused before anything is disabled.
        if (!ValmemexSession.CurrentPanel.PanelPersisted)
        {
            ShowMessageBox(Program.ResourceManager.GetString("PanelAccountNotSavedWarningText"),
                                            Program.ResourceManager.GetString("PanelAccountNotSavedWarningCaption"),
                                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            return;
        }
        // Read on the UI thread and captured by the background thread below.
        bool showExtraOutput = Program.ApplicationOverrides.ShowExtraOutputMessages;
        // No need to create diag profile for this

        m_HistoryDownloadTimer.Enabled = false;

        // Every panel operation is disabled while the download runs. The finally block below
        // enables them again based on the connection.
        EnableToolStipItem(m_GetCurrentHistoryToolStripButton, false);
        EnableToolStipItem(m_PingToolStripButton, false);
        EnableToolStipItem(m_SendToolStripButton, false);
        EnableToolStipItem(m_ReceiveToolStripButton, false);
        EnableToolStipItem(m_UpdateSoftwareToolStripButton, false);
        EnableToolStipItem(m_CheckSyncToolStripButton, false);
        EnableToolStipItem(m_RefreshDiagToolStripButton, false);
        EnableToolStipItem(m_GetCertificateToolStripButton, false);
        EnableToolStipItem(m_ChangePasscodeToolStripButton, false);
        // The bar starts at 0 of 100 until the real event count is known, and is then driven by
        // received/total.
        UpdateProgressBar(0, 100);
        UpdateGeneralStatus(Program.ResourceManager.GetString("StatusReceivingHistoryEvents"), Color.Black);

        // The download runs off the UI thread. UI updates from inside it go through the form's
        // helper methods.
        m_HistoryDownloadThread = new Thread(
           delegate()
           {
               try
               {
                   // With no connection the thread skips the download and only restores the
                   // buttons.
                   if (m_Connection != null)
                   {
                       // The timeout is configured in seconds, with a separate value for PPP
                       // links, and converted to milliseconds. For example, 30 seconds gives
                       // 30000.
                       int timeout = (m_ConnectionType == ConnectTypes.PPP ? ValmemexSession.CurrentPanel.PPPDatabaseTimeoutSeconds : ValmemexSession.CurrentPanel.DatabaseTimeoutSeconds) * 1000;
                       // The same timeout is used to open the database and for every later call on
                       // its socket.
                       m_Connection.OpenHistoryDatabase("VALMEMEX", timeout);
                       m_Connection.HistoryDBSocket.Timeout = timeout;
                       // One DAO is shared by all reads and writes in this download. Each use
                       // opens its own session.
                       IPanelEventDao dao = new NHibernateDaoFactory().GetPanelEventDao();

                       // Diagnostics
                       ActivityLogger.GetHistoryInitiated();

                       // When this override is set, every stored event for the panel is deleted
                       // from the database and from the on-screen list, so the download below
                       // starts from the first event.
                       if (Program.ApplicationOverrides.ClearHistoryEventsBeforeReceive)
                       {
                           using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
                           {
                               // The session is closed before the events are cleared from the
                               // display.
                               dao.DeletePanelsEventsForPanel(session, ValmemexSession.CurrentPanel);
                           }
                           // Clear any events that might have been read previously
                           ClearPanelEvents();

                           if (m_Logger.IsInfoEnabled)
                           {
                               m_Logger.Info("Deleted all history events due to a configuration setting (ClearHistoryEventsBeforeReceive)");
                           }
                           if (showExtraOutput)
                           {
                               AddOutputMessage("Deleted all history events", true);
                           }
                       }

                       // Collects only the events that were actually saved during this run.
                       // Skipped duplicates are not added.
                       List<History> historyEvents = new List<History>();
                       PanelEvent lastRec = null;
                       using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
                       {
                           // The newest stored event for this panel sets where the download
                           // resumes.
                           lastRec = dao.GetLastEventForPanel(session, ValmemexSession.CurrentPanel, false);
                       }
                       // With nothing stored, the download starts from id 0.
                       int lastEventID = (lastRec != null ? lastRec.EventId : 0);
                       // A negative count is treated as a sign that the panel's history no longer
                       // lines up with what is stored.
                       int eventsCount = m_Connection.HistoryDBSocket.GetHistoryEventsSinceEventIDCount(lastEventID);
                       int eventsReceived = 0;                    // number of events received and processed

                       bool reInitEventHistory = false;

                       //Check whether reset of all history events required (when history events are cleared or history DB mixed with previous panel result into incorrect data)
                       if (eventsCount < 0)
                       {
                           // Everything is read again from the start instead of resuming.
                           reInitEventHistory = true;
                       }
                       else
                       {
                           //Verify that the event time for the last stored event is identical with the event time in the Panel
                           List<History> lastEvent = m_Connection.HistoryDBSocket.GetNumberOfHistoryEventsSinceEventID(lastEventID - 1, 1);
                           // Resuming is allowed only if the panel returns exactly one event here
                           // and its time equals the stored last event's time. Having nothing
                           // stored also forces a full reload.
                           if (lastRec == null || lastEvent.Count != 1 || lastEvent[0].EventTime != lastRec.EventTime)
                           {
                               reInitEventHistory = true;
                           }
                       }

                       if (reInitEventHistory)
                       {
                           // Restarting from 0 means every panel event is fetched again. Ids
                           // already in the database are skipped by the duplicate check below.
                           lastEventID = 0;
                           eventsCount = m_Connection.HistoryDBSocket.GetHistoryEventsSinceEventIDCount(lastEventID);
                       }


                       //Get existing panel events (from stored history!) - only used for verification that the activity log should be stored!
                       List<PanelEvent> oldPanelEvents = new List<PanelEvent>();

                       // True only when there is at least one event to fetch, so an empty download
                       // skips the language request and the database read.
                       if (eventsReceived < eventsCount)
                       {
                           // Asks the panel for event text in the application's UI language. The
                           // thread's culture was copied from the UI thread before it started.
                           ResponseTypes response = m_Connection.HistoryDBSocket.SetLanguage(System.Threading.Thread.CurrentThread.CurrentUICulture.Name);
                           // An unsupported language only produces a log entry and a non-blocking
                           // notice, and the download carries on.
                           if (response != ResponseTypes.Response_OK)
                           {
                               if (m_Logger.IsInfoEnabled)
                               {
                                   m_Logger.InfoFormat("Language '{0}' doesn't exist in the panel [{1}]", System.Threading.Thread.CurrentThread.CurrentUICulture.Name, response);
                               }
                               ShowNonBlockingMessageBox(string.Format(Program.ResourceManager.GetString("MissingLanguageInfoText"), System.Threading.Thread.CurrentThread.CurrentUICulture.Name),
                                                         Program.ResourceManager.GetString("MissingLanguageInfoCaption"),
                                                         MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
               }
                           using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
                           {
                               // Loads the panel's stored events once, before the loop, for the
                               // duplicate check. Events saved during this run are not added to
                               // this list.
                               oldPanelEvents = new NHibernateDaoFactory().GetPanelEventDao().GetOnePanelsEventsAfterPanelEventId(session, ValmemexSession.CurrentPanel, -1);
                           }
                       }

                       // Read the history events in batches
                       while (eventsReceived < eventsCount)
                       {
                           // Batches hold at most 10 events. For example, 23 events are requested
                           // as 10, 10 and 3.
                           int eventsToGet = (eventsCount - eventsReceived > 10 ? 10 : eventsCount - eventsReceived);
                           // Each batch starts at lastEventID, which the loop moves to the highest
                           // id seen so far.
                           List<History> historyEventsSets = m_Connection.HistoryDBSocket.GetNumberOfHistoryEventsSinceEventID(lastEventID, eventsToGet);
                           if (m_Logger.IsInfoEnabled)
                           {
                               m_Logger.InfoFormat("Requested {0} events starting event id {1} and received {2} events", eventsToGet, lastEventID, historyEventsSets.Count);
                           }
                           if (showExtraOutput)
                           {
                               AddOutputMessage(string.Format("Requested {0} events starting event id {1} and received {2} events", eventsToGet, lastEventID, historyEventsSets.Count), true);
                           }

                           foreach (var h in historyEventsSets)
                           {
                               // Each received event is converted to the stored entity before the
                               // duplicate check.
                               PanelEvent panelEvent = PanelHelper.CreatePanelEvent(h);
                               // An event counts as already stored when a stored non-IPC event has
                               // the same id. Stored IPC events never block a save.
                               int eventExist = oldPanelEvents.FindAll(hst => (hst.EventId == panelEvent.EventId && !hst.IsIPC)).Count;
                               if (eventExist <= 0)
                               {
                                   // Each new event is saved and committed in its own session and
                                   // transaction, so events saved before a later failure remain in
                                   // the database.
                                   using (ISession session = NHibernateSessionManager.Instance.GetNewSession(new TimestampInterceptor()))
                                   {
                                       using (ITransaction tran = session.BeginTransaction())
                                       {
                                           dao.SaveOrUpdate(session, panelEvent);
                                           tran.Commit();
                                       }
                                   }
                                   historyEvents.Add(h);
                               }

                               // Duplicates count as received too, so the loop moves on to the end
                               // of the panel's count.
                               ++eventsReceived;

                               // Tracks the highest id returned, which is where the next batch
                               // starts.
                               if (lastEventID < h.EventId)
                               {
                                   lastEventID = h.EventId;
                               }
                           }

                           // Update the UI
                           UpdateGeneralStatus(String.Format(Program.ResourceManager.GetString("StatusReceivedHistoryEvents"), eventsReceived, eventsCount), Color.Black);
                           // The bar shows received out of total, e.g. 20 of 23 after the second
                           // batch.
                           UpdateProgressBar(eventsReceived, eventsCount);

                           // An empty batch ends the loop even if fewer events than counted have
                           // arrived, so the loop cannot spin forever.
                           if (historyEventsSets.Count == 0)   // Zero means all done OR Service has old code
                           {
                               break;
                           }
                       }

                       // The panel is told the last id read, and the list is reloaded, only when
                       // at least one new event was saved.
                       if (historyEvents.Count > 0)
                       {
                           m_Connection.HistoryDBSocket.SetLastRetrievedID(lastEventID, true);

                           // Display the details
                           LoadPanelEvents();
                       }

                       // Reports the number of events processed, duplicates included, not the
                       // number saved.
                       UpdateGeneralStatus(String.Format(Program.ResourceManager.GetString("StatusDoneReceivingHistoryEvents"), eventsReceived), Color.Black);
                       // Dignostics Get History Profile
                       ActivityLogger.GetHistoryCompleted(historyEvents.Count);
                       // Save the last panel history update time
                       ValmemexSession.CurrentPanel.LastGetHistoryTime = DateTime.Now;
                       // Persists the retrieval time set just above.
                       SavePanelStatistics();

                       // Restart the Timer, maybe
                       if (m_SecondsBetweenHistoryDownload > 0)
                       {
                           // The periodic download timer, stopped at the start of this method, is
                           // restarted only when an interval is configured.
                           RestartTimer(m_HistoryDownloadTimer);
                       }
                   }
                   HideProgressBar();
                   // Panels on firmware V_1_60 or later that are still connected also have
                   // mandatory history fetched. That call runs on this same background thread
                   // after the main download.
                   if ((int)(ValmemexSession.CurrentPanel.PanelFirmwareVersionType) >= (int)(FirmwareVersionTypes.V_1_60) && ValmemexSession.Connected)
                   {
                       OnGetMandatoryHistoryToolStripButtonClick(sender, e);
                   }
                   // Checked after the mandatory download, so IPC history is fetched last, and
                   // only while still connected.
                   if (ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.Yes && ValmemexSession.Connected)
                   {
                       OnGetIPCEventHistoryToolStripButtonClick(sender, e);
                   }
               }
               catch (Exception ex)
               {
                   // A lost connection or an interrupted or aborted thread ends the download
                   // without logging or a message. The finally block still runs.
                   if (m_Connection == null || ex is ThreadInterruptedException || ex is ThreadAbortException)
                   {
                       // Client thread was interrupted, bail with no noise
                       return;
                   }

                   if (m_Logger.IsErrorEnabled)
                   {
                       m_Logger.Error("Get Panel History Failed", ex);
                   }
                   // Diagnostics
                   ActivityLogger.GetHistoryFailed();

                   // Only the history button is enabled here. The finally block then sets every
                   // button from the connection state.
                   UpdateGeneralStatus(Program.ResourceManager.GetString("StatusHistoryDownloadFailed"), Color.Red);
                   HideProgressBar();
                   EnableToolStipItem(m_GetCurrentHistoryToolStripButton, true);

                   // Alert the user
                   this.ShowMessageBox(ex.Message,
                                       Program.ResourceManager.GetString("PanelHistoryDatabaseErrorText"),
                                       MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
               }
               finally
               {
                   // Runs after success and failure alike, so no button stays disabled. Each
                   // button is enabled only while a connection exists.
                   EnableToolStipItem(m_GetCurrentHistoryToolStripButton, (m_Connection != null));
                   EnableToolStipItem(m_PingToolStripButton, (m_Connection != null));
                   EnableToolStipItem(m_SendToolStripButton, (m_Connection != null));
                   EnableToolStipItem(m_ReceiveToolStripButton, (m_Connection != null));
                   EnableToolStipItem(m_UpdateSoftwareToolStripButton, (m_Connection != null));
                   EnableToolStipItem(m_CheckSyncToolStripButton, (m_Connection != null));
                   EnableToolStipItem(m_RefreshDiagToolStripButton, (m_Connection != null));
                   EnableToolStipItem(m_GetCertificateToolStripButton, (m_Connection != null));
                   EnableToolStipItem(m_ChangePasscodeToolStripButton, (m_Connection != null));
                   // Runs last so that operator restrictions override the connection-based
                   // enabling above.
                   EnableDisableToolStripButtonsForOperator();
               }

               // Reached after a normal finish or a logged failure, not after the silent return in
               // the catch.
               m_HistoryDownloadThread = null;
           }
        );
        // Copies the UI culture so that resource strings and the panel language request inside the
        // thread use the user's language.
        m_HistoryDownloadThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
        m_HistoryDownloadThread.Start();
    }

        /// <summary>
        /// Downloads the panel's mandatory history with the same batching, duplicate check and
        /// per-event save as the main download, but always starting from id 0. It runs on the
        /// calling thread, with no stored-last-event check, no last-retrieved id sent to the panel,
        /// and no toolbar disabling.
        /// </summary>
        private void OnGetMandatoryHistoryToolStripButtonClick(object sender, EventArgs e)
        {
            bool showExtraOutput = Program.ApplicationOverrides.ShowExtraOutputMessages;

            // Stops the periodic download while this one runs. It is restarted only if the
            // download reaches its end.
            m_HistoryDownloadTimer.Enabled = false;


            UpdateProgressBar(0, 100);
            UpdateGeneralStatus(Program.ResourceManager.GetString("StatusReceivingMandatoryHistoryEvents"), Color.Black);

                   try
                   {
                       if (m_Connection != null)
                       {
                           // Same timeout rule as the main download: seconds for the connection
                           // type, multiplied by 1000.
                           int timeout = (m_ConnectionType == ConnectTypes.PPP ? ValmemexSession.CurrentPanel.PPPDatabaseTimeoutSeconds : ValmemexSession.CurrentPanel.DatabaseTimeoutSeconds) * 1000;
                           // Opens the history database again, because this method can also be
                           // reached without the main download running first.
                           m_Connection.OpenHistoryDatabase("VALMEMEX", timeout);
                           m_Connection.HistoryDBSocket.Timeout = timeout;
                           IPanelEventDao dao = new NHibernateDaoFactory().GetPanelEventDao();

                           // Diagnostics
                           ActivityLogger.GetMandatoryHistoryInitiated();

                           List<History> historyEvents = new List<History>();
                           // Starting at 0 re-reads the whole mandatory set every time. Events
                           // already stored are filtered out by the id check below.
                           int lastEventID = 0;
                           // The total number of mandatory events bounds the batch loop.
                           int eventsCount = m_Connection.HistoryDBSocket.GetMandatoryHistoryEventsCount();
                           int eventsReceived = 0;                    // number of events received and processed

                           //Get existing panel events (from stored history!) - only used for verification that the activity log should be stored!
                           List<PanelEvent> oldPanelEvents = new List<PanelEvent>();

                           // The language request and the read of stored events happen only when
                           // there are mandatory events to fetch.
                           if (eventsReceived < eventsCount)
                           {
                               ResponseTypes response = m_Connection.HistoryDBSocket.SetLanguage(System.Threading.Thread.CurrentThread.CurrentUICulture.Name);
                               if (response != ResponseTypes.Response_OK)
                               {
                                   if (m_Logger.IsInfoEnabled)
                                   {
                                       m_Logger.InfoFormat("Language '{0}' doesn't exist in the panel [{1}]", System.Threading.Thread.CurrentThread.CurrentUICulture.Name, response);
                                   }
                                   ShowNonBlockingMessageBox(string.Format(Program.ResourceManager.GetString("MissingLanguageInfoText"), System.Threading.Thread.CurrentThread.CurrentUICulture.Name),
                                                             Program.ResourceManager.GetString("MissingLanguageInfoCaption"),
                                                             MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);

                                }

                               using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
                               {
                                   // The stored events are read once, so mandatory events saved in
                                   // this loop are not checked against each other.
                                   oldPanelEvents = new NHibernateDaoFactory().GetPanelEventDao().GetOnePanelsEventsAfterPanelEventId(session, ValmemexSession.CurrentPanel, -1);
                               }
                           }

                           // Read the history events in batches
                           while (eventsReceived < eventsCount)
                           {
                               // Same 10-event batches as the main download. For example, 12
                               // events are fetched as 10 and then 2.
                               int eventsToGet = (eventsCount - eventsReceived > 10 ? 10 : eventsCount - eventsReceived);
                               List<History> historyEventsSets = m_Connection.HistoryDBSocket.GetNumberOfMandatoryHistoryEventsSinceEventID(lastEventID, eventsToGet);
                               if (m_Logger.IsInfoEnabled)
                               {
                                   m_Logger.InfoFormat("Requested {0} mandatory events starting event id {1} and received {2} events", eventsToGet, lastEventID, historyEventsSets.Count);
                               }
                               if (showExtraOutput)
                               {
                                   AddOutputMessage(string.Format("Requested {0} mandatory events starting event id {1} and received {2} events", eventsToGet, lastEventID, historyEventsSets.Count), true);
                               }

                               foreach (var h in historyEventsSets)
                               {
                                   PanelEvent panelEvent = PanelHelper.CreatePanelEvent(h);
                                   // A stored non-IPC event with the same id means this event is
                                   // skipped. Otherwise it is saved in its own committed
                                   // transaction.
                                   int eventExist = oldPanelEvents.FindAll(hst => (hst.EventId == panelEvent.EventId && !hst.IsIPC)).Count;
                                   if (eventExist <= 0)
                                   {
                                       using (ISession session = NHibernateSessionManager.Instance.GetNewSession(new TimestampInterceptor()))
                                       {
                                           using (ITransaction tran = session.BeginTransaction())
                                           {
                                               dao.SaveOrUpdate(session, panelEvent);
                                               tran.Commit();
                                           }
                                       }
                                       historyEvents.Add(h);
                                   }

                                   // Counted whether saved or skipped, so the loop can reach
                                   // eventsCount.
                                   ++eventsReceived;

                                   // The next batch starts from the highest id received so far.
                                   if (lastEventID < h.EventId)
                                   {
                                       lastEventID = h.EventId;
                                   }
                               }

                               // Update the UI
                               UpdateGeneralStatus(String.Format(Program.ResourceManager.GetString("StatusReceivedMandatoryHistoryEvents"), eventsReceived, eventsCount), Color.Black);
                               UpdateProgressBar(eventsReceived, eventsCount);

                               // An empty reply ends the loop early, even if the count has not
                               // been reached.
                               if (historyEventsSets.Count == 0)   // Zero means all done OR Service has old code
                               {
                                   break;
                               }
                           }

                           // Unlike the main download, nothing is reported back to the panel here;
                           // only the on-screen list is reloaded.
                           if (historyEvents.Count > 0)
                           {
                               // Display the details
                               LoadPanelEvents();
                           }

                           UpdateGeneralStatus(String.Format(Program.ResourceManager.GetString("StatusDoneReceivingMandatoryHistoryEvents"), eventsReceived), Color.Black);
                           // Dignostics Get History Profile
                           ActivityLogger.GetMandatoryHistoryCompleted(historyEvents.Count);
                           // Save the last panel history update time
                           ValmemexSession.CurrentPanel.LastGetHistoryTime = DateTime.Now;
                           // Persists the retrieval time, which this download overwrites as well.
                           SavePanelStatistics();

                           // Restart the Timer, maybe
                           if (m_SecondsBetweenHistoryDownload > 0)
                           {
                               RestartTimer(m_HistoryDownloadTimer);
                           }
                       }
                       // Reached only when no exception occurred. The catch hides the bar itself.
                       HideProgressBar();
                   }
                   catch (Exception ex)
                   {
                       // Same silent exit as the main download when the connection is gone or the
                       // thread was interrupted or aborted.
                       if (m_Connection == null || ex is ThreadInterruptedException || ex is ThreadAbortException)
                       {
                           // Client thread was interrupted, bail with no noise
                           return;
                       }

                       if (m_Logger.IsErrorEnabled)
                       {
                           m_Logger.Error("Get Mandatory Panel History Failed", ex);
                       }
                       // Diagnostics
                       ActivityLogger.GetHistoryFailed();

                       UpdateGeneralStatus(Program.ResourceManager.GetString("StatusMandatoryHistoryDownloadFailed"), Color.Red);
                       HideProgressBar();
                       // Only the history button is enabled here. When called from the main
                       // download, that thread's finally block then sets every button.
                       EnableToolStipItem(m_GetCurrentHistoryToolStripButton, true);

                       // Alert the user
                       this.ShowMessageBox(ex.Message,
                                           Program.ResourceManager.GetString("PanelHistoryDatabaseErrorText"),
                                           MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                   }
        }

        #endregion
    }
}
