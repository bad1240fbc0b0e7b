/*
 * Handles the one-off replies a panel sends on the real-time socket while a connection is being
 * set up, and tears the connection down again. Each handler removes itself from its socket event
 * after the first reply. Most of them re-post themselves to the UI thread, update
 * ValmemexSession.CurrentPanel and save what changed through NHibernate. The file-read reply waits
 * for m_ChecksumCalcDoneEvent and then starts a worker thread. That thread compares the panel's
 * user database, history settings and manifest checksum with the local panel and shows whether the
 * two are in sync. DisconnectFromPanel stops timers, aborts the worker threads and can reboot the
 * panel, then calls CloseConnection, which also restores DHCP on a local network adapter and hangs
 * up a PPP link.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Management;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Ixdalin.MAP.Communication;
using Ixdalin.MAP.Communication.Common;
using Ixdalin.MAP.Communication.Protocol;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.VALMEMEX.Reporting;
using Ixdalin.VALMEMEX.Win.UI.Properties;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Manifest;
using log4net;
using NHibernate;
using Syncfusion.Drawing;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using Ixdalin.VALMEMEX.Domain.DataInterfaces;
using Ixdalin.VALMEMEX.ZalnoNexConfig;
using Ixdalin.VALMEMEX.MigrationLibrary;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class MainWinForm : RibbonForm
    {
        #region OnMapPanelTypeReceived Method

        /// <summary>
        /// Delegate used to call OnMapPanelTypeReceived again on the UI thread when the reply
        /// arrives on another thread.
        /// </summary>
        public delegate void OnMapPanelTypeReceivedHandler(object sender,
            MapPanelTypeReceivedEventArgs e);

        /// <summary>
        /// Reads a reply of the form "k=v;k=v". For "A=B;C=1" the first pair gives "B", which is
        /// converted to the panel map type, and the second gives "1", which sets IsIPCEnabled to
        /// Yes. Both values are then saved in one transaction.
        /// </summary>
        private void OnMapPanelTypeReceived(object sender, MapPanelTypeReceivedEventArgs e)
        {
            // Invoke is synchronous, so the socket thread waits while the UI thread runs this same
            // method, and the return stops the body from running a second time on the socket
            // thread.
            if (InvokeRequired)
            {
                Invoke(new OnMapPanelTypeReceivedHandler(OnMapPanelTypeReceived),
                   new Object[] { sender, e });
                return;
            }
            // A null connection means a disconnect has already run, so a late reply is dropped and
            // nothing is saved.
            if (m_Connection != null)
            {
                // The handler removes itself, so only the first reply for a subscription is
                // processed.
                m_Connection.RealTimeSocket.MapPanelTypeReceived -= this.OnMapPanelTypeReceived;

                string[] MapPanelType= e.MapPanelType.Split(';');
                string[] PanelMapType  = new string[0];
                string[] IsIPCEnabled= new string[0];
                // With a single pair, or none, both arrays stay empty, so the Length checks below
                // fail and both fields of the panel are left as they were.
                if (MapPanelType.Length > 1)
                {
                    // Only the first two segments are read. Any further ';' segments are ignored.
                    for (int index=0; index< MapPanelType.Length; index++)
                    {
                        switch (index)
                        {
                            case 0:
                                // A segment without '=' splits into one element, so the Length > 1
                                // check below skips it and the field is left unchanged.
                                PanelMapType = MapPanelType[index].Split('=');
                                break;
                            case 1:
                                IsIPCEnabled = MapPanelType[index].Split('=');
                                break;
                            default:
                                break;
                        }
                    }
                   
                }
                if (PanelMapType.Length > 1 )
                {
                    ValmemexSession.CurrentPanel.MapPanelType = MapPanelTypeOptions.ConvertFromString(PanelMapType[1].Trim());
                }
                if (IsIPCEnabled.Length > 1)
                {
                    // Only the exact text "1" after trimming gives Yes. Any other value, including
                    // "0" or an empty value, gives No.
                    ValmemexSession.CurrentPanel.IsIPCEnabled = IsIPCEnabled[1].Trim() == "1" ? YesNoTypes.Yes : YesNoTypes.No;
                }

                // Both saves share one session and one transaction. If either throws, the
                // transaction is disposed without Commit, and NHibernate rolls it back.
                IPanelDao panelDao = new NHibernateDaoFactory().GetPanelDao();
                using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
                {
                    using (ITransaction transaction = session.BeginTransaction())
                    {
                        panelDao.SaveMapPanelType(session, ValmemexSession.CurrentPanel);
                        panelDao.SaveIsIPCEnabled(session, ValmemexSession.CurrentPanel);
                        transaction.Commit();
                    }
                }
            }
        }


        #endregion OnMapPanelTypeReceived Method

        #region OnFirmwareNumberReceived Method

        public delegate void OnFirmwareNumberReceivedHandler(object sender,
            FirmwareNumberReceivedEventArgs e);

        /// <summary>
        /// Decides whether the connection may stay open, based on the firmware number. An unknown
        /// version or one newer than ValmemexSupportedFirmwareVersion disconnects the panel. Any
        /// other version marks the session connected, may show a warning, saves the number and
        /// refreshes the status display.
        /// </summary>
        private void OnFirmwareNumberReceived(object sender, FirmwareNumberReceivedEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new OnFirmwareNumberReceivedHandler(OnFirmwareNumberReceived),
                   new Object[] { sender, e });
                return;
            }
            if (m_Connection != null)
            {
                m_Connection.RealTimeSocket.FirmwareNumberReceived -= this.OnFirmwareNumberReceived;

                ValmemexSession.CurrentPanel.PanelFirmwareVersionType = PanelFirmwareVersionOptions.ConvertFromString(e.FirmwareNumber.ToString());

                // Unknown is what ConvertFromString yields for a number it does not map. The panel
                // is disconnected before the message is written.
                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType == PanelFirmwareVersionTypes.Unknown)
                {
                    DisconnectFromPanel(DisconnectTypes.Disconnect);
                    AddOutputMessage(string.Format(Program.ResourceManager.GetString("CannotConnectToOlderFirmware"), e.FirmwareNumber), true);

                }
                else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType > ValmemexSession.CurrentPanel.ValmemexSupportedFirmwareVersion)
                {
                    // The "newer than supported" test relies on the numeric order of
                    // PanelFirmwareVersionTypes values.
                    DisconnectFromPanel(DisconnectTypes.Disconnect);
                    AddOutputMessage(string.Format(Program.ResourceManager.GetString("ConnectingToNewerFirmwareWarningMessageText"), e.FirmwareNumber), true);
                    ShowNonBlockingMessageBox(string.Format(Program.ResourceManager.GetString("ConnectingToNewerFirmwareWarningMessageText"), e.FirmwareNumber),
                        Program.ResourceManager.GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    // Connected is set before CalculateChecksum and before the optional validation
                    // call below, so both run with the session already marked connected.
                    ValmemexSession.Connected = true;
                    CalculateChecksum();
                    // v744 gets its own warning and skips the older-firmware branch. So no
                    // validation is started for it, even when it ranks below the supported
                    // version.
                    if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType == PanelFirmwareVersionTypes.v744)
                    {
                        ShowNonBlockingMessageBox(string.Format(Program.ResourceManager.GetString("ConnectingTo744FirmwareWarningMessageText"), e.FirmwareNumber),
                        Program.ResourceManager.GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                    else if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < ValmemexSession.CurrentPanel.ValmemexSupportedFirmwareVersion)
                    {
                        ShowNonBlockingMessageBox(string.Format(Program.ResourceManager.GetString("ConnectingToOlderFirmwareWarningMessageText"), e.FirmwareNumber),
                            Program.ResourceManager.GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        #region Validate on older firmware
                        // Runs the same panel validation as the toolbar button, passing this form
                        // as the sender.
                        OnPanelValidateToolStripButtonClick(this, new EventArgs());
                        #endregion
                    }

                    // The raw firmware number is stored next to the parsed type and is what
                    // SavePanelFirmwareVersion persists.
                    ValmemexSession.CurrentPanel.PanelFirmwareVersion = e.FirmwareNumber;
                    IPanelDao panelDao = new NHibernateDaoFactory().GetPanelDao();
                    using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
                    {
                        using (ITransaction transaction = session.BeginTransaction())
                        {
                            panelDao.SavePanelFirmwareVersion(session, ValmemexSession.CurrentPanel);
                            transaction.Commit();
                        }
                    }

                    AddOutputMessage(String.Format(Program.ResourceManager.GetString("PanelFirmwareVersion"), e.FirmwareNumber), true);
                    m_PropertyPageView.PropGrid.SelectedObject = null;
                    if (m_PropertyPageView.PropGrid.SelectedObject == ValmemexSession.CurrentPanel)
                    {
                        Invoke(new MethodInvoker(m_PropertyPageView.PropGrid.Refresh));
                    }
                    // The status bar shows the "Connected" text followed by the raw firmware
                    // version, in green.
                    UpdateConnectedStatus(String.Concat(Program.ResourceManager.GetString("Connected"), " ", ValmemexSession.CurrentPanel.PanelFirmwareVersion), Color.Green);

                    // Refresh the property grid control
                    RefreshControls(null);
                }
            }

        }

        #endregion OnFirmwareNumberReceived Method

        #region OnRSAKeyReceived Method

        /// <summary>
        /// Delegate used to call OnRSAKeyReceived again on the UI thread.
        /// </summary>
        public delegate void OnRSaKeyReceivedHandler(object sender,
            RsaKeySizeReceivedEventArgs e);

        /// <summary>
        /// Stores the RSA key size reported by the panel on the current panel, writes it to the
        /// output, and refreshes the controls. Nothing is persisted here.
        /// </summary>
        private void OnRSAKeyReceived(object sender, RsaKeySizeReceivedEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new OnRSaKeyReceivedHandler(OnRSAKeyReceived),
                   new Object[] { sender, e });
                return;
            }
            if (m_Connection != null)
            {
                m_Connection.RealTimeSocket.RsaKeysizeReceived -= this.OnRSAKeyReceived;

                ValmemexSession.CurrentPanel.RSAKeySize = e.RsaKeySize;

                // The message is the resource text, then ": " and the key size. The same size is
                // also passed as the format argument.
                AddOutputMessage(String.Format(Program.ResourceManager.GetString("RsaKeySize") + ": " + e.RsaKeySize,
                    e.RsaKeySize), true);

                m_PropertyPageView.PropGrid.SelectedObject = null;
                if (m_PropertyPageView.PropGrid.SelectedObject == ValmemexSession.CurrentPanel)
                {
                    Invoke(new MethodInvoker(m_PropertyPageView.PropGrid.Refresh));
                }

                // Refresh the property grid control
                RefreshControls(null);
            }
        }

        #endregion OnRSAKeyReceived Method

        #region OnSystemTimeReceived Method

        /// <summary>
        /// This handler does not switch to the UI thread. It reports the panel clock and offers to
        /// reset it when the clock is outside m_TimestampThreshold of the local time. For example,
        /// with a five-minute threshold, a panel time of 10:00 and a local time of 10:07, 10:00 is
        /// earlier than 10:02, so the prompt appears.
        /// </summary>
        private void OnSystemTimeReceived(object sender, SystemTimeReceivedEventArgs e)
        {
            if (m_Connection != null)
            {
                // The handler removes itself, so each subscription leads to at most one comparison
                // and prompt.
                m_Connection.RealTimeSocket.SystemTimeReceived -= this.OnSystemTimeReceived;

                AddOutputMessage(String.Format(Program.ResourceManager.GetString("PanelTimestamp"), e.Timestamp.ToLocalTime().ToString()), true);

                if (e.Timestamp < DateTime.Now - m_TimestampThreshold || e.Timestamp > DateTime.Now + m_TimestampThreshold)
                {
                    // The question is asked on a separate thread, so the socket callback returns
                    // without waiting for the user's answer.
                    ThreadStart updatePanelTimeMethod = delegate
                        {
                            // The default button is Button2 (No), so pressing Enter leaves the
                            // panel clock unchanged.
                            if (ShowMessageBox(String.Format(Program.ResourceManager.GetString("UpdatePanelTimeText"),
                                e.Timestamp.ToLocalTime().ToString(), DateTime.Now.ToLocalTime().ToString()),
                                Program.ResourceManager.GetString("UpdatePanelTimeCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                // The connection is checked again because the user may have
                                // disconnected while the question was open.
                                if (m_Connection != null)
                                {
                                    // One captured time is used for both the command and the
                                    // activity log, so the two always match.
                                    DateTime time = DateTime.Now;
                                    m_Connection.RealTimeSocket.SetSystemTime(time);
                                    ActivityLogger.PanelTimeSet(time);
                                }
                            }
                        };

                    Thread updateTimeThread = new Thread(updatePanelTimeMethod);
                    updateTimeThread.Start();
                }
            }
        }

        #endregion OnSystemTimeReceived Method

        #region OnFileReadResponseReceived Method

        /// <summary>
        /// Handles the panel's reply to the file read request. It computes the checksum of the
        /// returned manifest and stops the connection watchdog. It then blocks until
        /// m_ChecksumCalcDoneEvent is set and starts m_PanelSyncThread to run the sync check
        /// against the panel databases.
        /// </summary>
        private void OnFileReadResponseReceived(object sender, FileReadResponseReceivedEventArgs e)
        {
            if (m_Connection != null)
            {
                m_Connection.RealTimeSocket.FileReadResponseReceived -= this.OnFileReadResponseReceived;
                // The watchdog is stopped because the expected reply has arrived.
                m_ConnectionWatchdogTimer.Enabled = false;

                // The enabled state of the Disconnect button marks an existing connection. When it
                // is true, the threshold-status step, EnablePanelCommunication and the diagnostics
                // refresh are skipped.
                bool alreadyConnected = m_DisconnectToolStripDropDownButton.Enabled;

                string checksum = String.Empty;
                // FileData is read as manifest text from memory. Only its checksum is kept and
                // compared later with m_Checksum.
                using (StreamReader reader = new StreamReader(new MemoryStream(e.FileData)))
                {
                    checksum = Manifest.CalculateChecksum(Manifest.LoadManifest(reader));
                }
                // WaitAny has no timeout here, so the caller's thread is held until the event is
                // set. With a single handle it returns 0, so the block always runs once it wakes.
                WaitHandle[] waitHandles = new WaitHandle[] { m_ChecksumCalcDoneEvent };
                if (WaitHandle.WaitAny(waitHandles) == 0)
                {
                    // The whole body is inside a catch-all, so any failure ends the thread without
                    // a message. The inner catch blocks return early when the connection is gone
                    // or the thread is interrupted or aborted, which skips every later step.
                    ThreadStart panelSyncThreadMethod = delegate()
                    {
                        try
                        {
                            // The timeout is converted from seconds to milliseconds. For example,
                            // a PPP connection with PPPDatabaseTimeoutSeconds = 60 gives 60000 ms,
                            // and any other type uses DatabaseTimeoutSeconds the same way.
                            int databaseTimeoutMillis = (m_ConnectionType == ConnectTypes.PPP ? ValmemexSession.CurrentPanel.PPPDatabaseTimeoutSeconds :
                                ValmemexSession.CurrentPanel.DatabaseTimeoutSeconds) * 1000;
                            // The timestamp stays MinValue when the check is bypassed or fails. It
                            // then differs from LastModifiedUsersTime unless that value is also
                            // MinValue, so the result is reported as a user change in the panel.
                            DateTime timestamp = DateTime.MinValue;
                            if (Program.ApplicationOverrides.BypassUserDbSyncCheckOnConnect)
                            {
                                if (m_Logger.IsInfoEnabled)
                                {
                                    m_Logger.Info("Bypassing request for user database timestamp due to a configuration setting (BypassUserDbSyncCheckOnConnect)");
                                }
                                AddOutputMessage("Bypassing request for user database timestamp", true);
                            }
                            else
                            {
                                AddOutputMessage(Program.ResourceManager.GetString("RequestingUserDbTimestamp"), true);

                                try
                                {
                                    // The database is opened with the timeout, and the same value
                                    // is set on the socket for the timestamp request.
                                    m_Connection.OpenUserDatabase("VALMEMEX", databaseTimeoutMillis);
                                    m_Connection.UserDBSocket.Timeout = databaseTimeoutMillis;
                                    timestamp = m_Connection.UserDBSocket.GetLastModifiedTimestamp();

                                    AddOutputMessage(String.Format(Program.ResourceManager.GetString("UserDbTimestamp"),
                                        timestamp.ToLocalTime().ToString()), true);
                                }
                                catch (Exception exception)
                                {
                                    // A null connection means DisconnectFromPanel has run. The
                                    // thread returns quietly without showing an error box.
                                    if (m_Connection == null || exception is ThreadInterruptedException || exception is ThreadAbortException)
                                    {
                                        return;
                                    }
                                    if (m_Logger.IsErrorEnabled)
                                    {
                                        m_Logger.Error("Error Retrieving Last Modified Timestamp from Panel", exception);
                                    }

                                    // For any other error a message box is shown and the history
                                    // step still runs, with timestamp left at MinValue.
                                    ShowMessageBox(exception.Message,
                                        Program.ResourceManager.GetString("PanelUserDatabaseErrorText"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                                }
                            }

                            // The flag starts as true, so a bypassed or failed history check
                            // counts as "not in sync".
                            bool HistoryOverflowAdded = true;
                            if (Program.ApplicationOverrides.BypassHistoryDbSyncCheckOnConnect)
                            {
                                if (m_Logger.IsInfoEnabled)
                                {
                                    m_Logger.Info("Bypassing request for history database parameters due to a configuration setting (BypassHistoryDbSyncCheckOnConnect)");
                                }
                                AddOutputMessage("Bypassing request for history database parameters", true);
                            }
                            else
                            {
                                AddOutputMessage(Program.ResourceManager.GetString("RequestingHistoryDbConfigParams"), true);

                                try
                                {
                                    m_Connection.OpenHistoryDatabase("VALMEMEX", databaseTimeoutMillis);
                                    m_Connection.HistoryDBSocket.Timeout = databaseTimeoutMillis;

                                    HistoryConfig historyConfig = m_Connection.HistoryDBSocket.GetHistoryConfig();

                                    // True when either the capacity or the threshold percentage
                                    // differs. For example, a panel capacity of 1000 against a
                                    // local 2000 makes it true even when the percentages match.
                                    HistoryOverflowAdded = historyConfig.HistoryLogCapacity !=
                                                           ValmemexSession.CurrentPanel.HistoryLogCapacity ||
                                                           !(historyConfig.ThresholdPercentage ==
                                                             ValmemexSession.CurrentPanel.HistoryThresholdPercentage);
                                }
                                catch (Exception exception)
                                {
                                    if (m_Connection == null || exception is ThreadInterruptedException || exception is ThreadAbortException)
                                    {
                                        return;
                                    }
                                    if (m_Logger.IsErrorEnabled)
                                    {
                                        m_Logger.Error("Error Retrieving History Config Parameters from Panel", exception);
                                    }

                                    ShowMessageBox(exception.Message,
                                        Program.ResourceManager.GetString("PanelHistoryDatabaseErrorText"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                                }
                            }

                            // The threshold status is requested only on a first connection, not
                            // when a connection was already active.
                            if (!alreadyConnected)
                            {
                                AddOutputMessage(Program.ResourceManager.GetString("RequestingHistoryThresholdStatus"), true);

                                try
                                {
                                    // The history database is opened again with the same timeout
                                    // before the threshold request.
                                    m_Connection.OpenHistoryDatabase("VALMEMEX", databaseTimeoutMillis);
                                    m_Connection.HistoryDBSocket.Timeout = databaseTimeoutMillis;

                                    ThresholdStatus thresholdStatus = m_Connection.HistoryDBSocket.GetThresholdStatus();

                                    // A null status skips the message and the warning, but the
                                    // size-threshold request below is still sent.
                                    if (thresholdStatus != null)
                                    {
                                        AddOutputMessage(String.Format(Program.ResourceManager.GetString("HistoryThresholdStatus"),
                                            thresholdStatus.ClientPercentageUsed), true);
                                        if (thresholdStatus.ClientOverThreshold)
                                        {
                                            ShowNonBlockingMessageBox(String.Format(Program.ResourceManager.GetString("HistoryOverThresholdWarningText"),
                                                thresholdStatus.ThresholdSetting, thresholdStatus.ClientPercentageUsed),
                                                Program.ResourceManager.GetString("Warning"),
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                        }
                                    }

                                    // This request sits inside the try, so an exception from
                                    // GetThresholdStatus means it is never sent.
                                    m_Connection.RealTimeSocket.RequestUserDatabaseSizeThresholdValue();
                                }
                                catch (Exception exception)
                                {
                                    if (m_Connection == null || exception is ThreadInterruptedException || exception is ThreadAbortException)
                                    {
                                        return;
                                    }
                                    if (m_Logger.IsErrorEnabled)
                                    {
                                        m_Logger.Error("Error Retrieving History Threshold Status from Panel", exception);
                                    }

                                    ShowMessageBox(exception.Message,
                                        Program.ResourceManager.GetString("PanelHistoryDatabaseErrorText"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                                }
                                // Communication is enabled after the try/catch, so it also runs
                                // after a reported error, but not after an early return.
                                EnablePanelCommunication(true);
                            }
                            // With no last panel state, the previous description is empty, so any
                            // non-empty Description counts as out of sync.
                            string previousPanelDescription = (m_LastPanelState != null) ? m_LastPanelState.PanelDescription : String.Empty;
                            // The warning flag is reset to true for each sync check and cleared
                            // only when a check-sync was in progress.
                            m_bShowMultipleGWDLLWarning = true;
                            if (m_CheckSyncInProgress)
                            {
                                m_CheckSyncInProgress = false;
                                m_bShowMultipleGWDLLWarning = false;
                                // A 150 ms pause after clearing m_CheckSyncInProgress.
                                // DisconnectFromPanel uses the same pause after clearing the flag.
                                Thread.Sleep(150);
                            }
                            // Any one of the five differences (manifest checksum, user timestamp,
                            // unsent local user edits, changed history settings, changed
                            // description) leads to the "not in sync" dialog instead of the "in
                            // sync" one.
                            if (m_Checksum != checksum || timestamp != ValmemexSession.CurrentPanel.LastModifiedUsersTime ||
                                ValmemexSession.CurrentPanel.UserDatabaseObjectsDirty || HistoryOverflowAdded ||
                                previousPanelDescription != ValmemexSession.CurrentPanel.Description)
                            {
                                AddOutputMessage(Program.ResourceManager.GetString("NotInSyncText"), true);

                                // These are resource keys, not display text. They are looked up
                                // when the message is built.
                                string userSyncStatus = "UserSyncStatusInSync";
                                string configSyncStatus = "ConfigSyncStatusInSync";
                                string syncRecommendation = "SyncRecommendationNone";


                                // A changed panel timestamp points to a receive even when VALMEMEX also
                                // has edits. In that case local user changes lose to the panel.
                                if (timestamp != ValmemexSession.CurrentPanel.LastModifiedUsersTime)
                                {
                                    // Both sides changed, yet the recommendation is still Receive.
                                    if (ValmemexSession.CurrentPanel.UserDatabaseObjectsDirty)
                                    {
                                        userSyncStatus = "UserSyncStatusChangedInBoth";
                                    }
                                    else
                                    {
                                        userSyncStatus = "UserSyncStatusChangedInPanel";
                                    }

                                    syncRecommendation = "SyncRecommendationReceive";
                                }
                                else if (ValmemexSession.CurrentPanel.UserDatabaseObjectsDirty)
                                {
                                    // Only local edits exist, so the recommendation is to send.
                                    userSyncStatus = "UserSyncStatusChangedInValmemex";
                                    syncRecommendation = "SyncRecommendationSend";
                                }

                                if (m_Checksum != checksum)
                                {
                                    // Config sync is judged only by the manifest checksum received
                                    // in this reply against m_Checksum.
                                    configSyncStatus = "ConfigSyncStatusNotInSync";

                                    // The config path is empty when there is no last panel state
                                    // or no status, and then it never matches "default".
                                    string configPath = (m_LastPanelState != null && m_LastPanelState.PanelStatus != null) ?
                                        m_LastPanelState.PanelStatus.ConfigPath : String.Empty;

                                    // A panel on its "default" config path (compared without
                                    // regard to case) always gets Send, which overrides a Receive
                                    // chosen in the user step.
                                    if (configPath.Equals("default", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        syncRecommendation = "SyncRecommendationSend";
                                    }
                                    else if (ValmemexSession.CurrentPanel.LastManifestChecksum != checksum)
                                    {
                                        // The manifest differs from the last checksum recorded for
                                        // this panel, so the panel's config changed and Receive is
                                        // recommended.
                                        syncRecommendation = "SyncRecommendationReceive";
                                    }
                                    else if (syncRecommendation != "SyncRecommendationReceive")
                                    {
                                        // The panel manifest still matches the last recorded one,
                                        // so the local side changed. Send is chosen unless the
                                        // user step already chose Receive, for example when the
                                        // user timestamp changed.
                                        syncRecommendation = "SyncRecommendationSend";
                                    }
                                }


                                // History status reuses the user-status resource keys. A changed
                                // history setting is always shown as "changed in both".
                                string historySyncStatus = "UserSyncStatusInSync";
                                if (HistoryOverflowAdded)
                                {
                                    historySyncStatus = "UserSyncStatusChangedInBoth";
                                }

                                // Each looked-up text is wrapped in the same brace prefix and
                                // fills the format arguments in this order: user, config, history,
                                // recommendation.
                                string message = String.Format(Program.ResourceManager.GetString("NotInSyncWithDetailsText"),
                                    "{\b " + Program.ResourceManager.GetString(userSyncStatus) + "}",
                                    "{\b " + Program.ResourceManager.GetString(configSyncStatus) + "}",
                                    "{\b " + Program.ResourceManager.GetString(historySyncStatus) + "}",
                                    "{\b " + Program.ResourceManager.GetString(syncRecommendation) + "}");
                                ShowNonBlockingMessageBox(message,
                                    Program.ResourceManager.GetString("NotInSyncCaption"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                            }
                            else
                            {
                                AddOutputMessage(Program.ResourceManager.GetString("InSyncText"), true);
                                ShowNonBlockingMessageBox(Program.ResourceManager.GetString("InSyncText"),
                                    Program.ResourceManager.GetString("InSyncCaption"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                            }

                            // The LSNGW firmware type is reset before detection requests go out
                            // for each connected device.
                            m_LSNGWFirmwareVersionType = LSNGWFirmwareVersionTypes.None;

                            #region Revert behavior for LSNGW detection on BDB as it is done for v4.64

                            // One device information request is sent per connected device, using
                            // the SIID mapped for the database.
                            List<Device> listOfDevices = ValmemexSession.CurrentPanel.GetConnectedZalnoNexList();
                            foreach (Device device in listOfDevices)
                            {
                                // We start request with SIID number for first time detection. After detection, we receive SIID values from LSNGW itself
                                // in next set request and we can restart the LSNGW detection.
                                m_Connection.RealTimeSocket.RequestBDBDeviceInformation(ValmemexSession.CurrentPanel.GetSiidForDatabase(device.SIID), "3");
                            }
                            #endregion

                            // Diagnostics are refreshed only on a first connection whose manifest
                            // checksum matches the local one.
                            if (!alreadyConnected && m_Checksum == checksum)
                            {
                                OnRefreshDiagToolStripButtonClick(null, null);
                            }
                        }
                        catch
                        {
                        }
                        // The field is cleared only when the body finishes or its exception is
                        // swallowed, so DisconnectFromPanel can test it for a running sync.
                        m_PanelSyncThread = null;
                    };

                    // The thread is stored in m_PanelSyncThread so DisconnectFromPanel can abort
                    // it.
                    m_PanelSyncThread = new Thread(panelSyncThreadMethod);
                    m_PanelSyncThread.Start();
                }
            }
        }

        #endregion OnFileReadResponseReceived Method

        #region CloseConnection Method

        /// <summary>
        /// Releases the transport side of a connection. Every step except stopping the watchdog and
        /// the last UI update is guarded, so the method can be called when nothing is open.
        /// DisconnectFromPanel calls it after its own cleanup.
        /// </summary>
        private void CloseConnection()
        {
            m_ConnectionWatchdogTimer.Enabled = false;

            // The callback challenge phrase is cleared, so a later connection starts without it.
            m_CallbackChallengePhrase = string.Empty;

            if (m_Connection != null)
            {
                // Closed and set to null, so any late reply handler sees null and ignores the
                // reply.
                m_Connection.Close();
                m_Connection = null;
            }

            // Remove network configuration changes
            if (m_ConnectionType == ConnectTypes.Local && !String.IsNullOrEmpty(m_NicToChangeToDhcpOnDisconnect))
            {
                // Searches WMI adapter configurations for the first one whose Description matches
                // the stored name exactly, and switches only that adapter back to DHCP.
                ManagementClass managementClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection managementObjects = managementClass.GetInstances();
                foreach (ManagementObject managementObject in managementObjects)
                {
                    if (managementObject["Description"].ToString() == m_NicToChangeToDhcpOnDisconnect)
                    {
                        managementObject.InvokeMethod("EnableDHCP", null);
                        break;
                    }
                }
            }

            // The hang-up runs only when a handle exists and the connected flag is set, and both
            // are reset so a second call does nothing.
            if (m_PppConnection != IntPtr.Zero && m_PppConnected)
            {
                RAS.InternetHangUp(m_PppConnection, 0);
                m_PppConnection = IntPtr.Zero;
                m_PppConnected = false;
            }

            // The panel communication controls are disabled at the end of every call.
            EnablePanelCommunication(false);
        }

        #endregion CloseConnection Method

        #region ShowInactivityTimeout Method

        /// <summary>
        /// Delegate used to show the inactivity dialog on the UI thread and return its result.
        /// </summary>
        public delegate DialogResult ShowInactivityTimeoutHandler();

        /// <summary>
        /// Shows the inactivity-timeout dialog modally on the UI thread and returns its result.
        /// While the dialog is open, m_InactivityTimeoutDisconnectDlg holds it, so a timeout
        /// disconnect can close it. The using block disposes it after it closes.
        /// </summary>
        private DialogResult ShowInactivityTimeout()
        {
            if (InvokeRequired)
            {
                // Invoke returns the result as an object, and the cast restores the DialogResult
                // for a caller on another thread.
                return (DialogResult)Invoke(new ShowInactivityTimeoutHandler(ShowInactivityTimeout));
            }

            DialogResult result = DialogResult.None;

            using (m_InactivityTimeoutDisconnectDlg = new InactivityTimeoutDisconnectForm())
            {
                result = m_InactivityTimeoutDisconnectDlg.ShowDialog(this);
            }

            return result;
        }

        #endregion ShowInactivityTimeout Method

        #region OnDisconnectNoRebootClick method

        /// <summary>
        /// Menu handler for a plain disconnect without a reboot.
        /// </summary>
        private void OnDisconnectNoRebootClick(object sender, EventArgs e)
        {
            DisconnectFromPanel(DisconnectTypes.Disconnect);
        }

        #endregion OnDisconnectNoRebootClick method

        #region OnDisconnectWithRebootClick method

        /// <summary>
        /// Menu handler that reboots the panel before disconnecting.
        /// </summary>
        private void OnDisconnectWithRebootClick(object sender, EventArgs e)
        {
            DisconnectFromPanel(DisconnectTypes.DisconnectWithReboot);
        }

        #endregion OnDisconnectWithRebootClick method

        #region OnDisconnectWithRebootNoPersistClick method

        /// <summary>
        /// Menu handler that resets persistent data on the panel, then reboots it, before
        /// disconnecting.
        /// </summary>
        private void OnDisconnectWithRebootNoPersistClick(object sender, EventArgs e)
        {
            DisconnectFromPanel(DisconnectTypes.DisconnectWithRebootNoPersist);
        }

        #endregion OnDisconnectWithRebootNoPersistClick method

        #region DisconnectFromPanel method

        /// <summary>
        /// Disconnects from the panel as the Disconnect button does (FWUpdateForm before an update).
        /// </summary>
        public void DisconnectFromPanel()
        {
            // Public entry point with the same effect as the plain Disconnect menu item.
            DisconnectFromPanel(DisconnectTypes.Disconnect);
        }

        /// <summary>
        /// Full disconnect. It stops timers, marks the session disconnected, and on a timeout also
        /// closes every open dialog. It then aborts the worker threads, optionally reboots the
        /// panel, closes the connection, clears the cached state, updates the status and saves
        /// statistics. It ends with CloseConnection, which runs even when no connection exists.
        /// </summary>
        private void DisconnectFromPanel(DisconnectTypes disconnectType)
        {
            // On a timeout the connection is closed on the calling thread before marshalling, so
            // the sockets shut down before the UI thread takes the call.
            if (disconnectType == DisconnectTypes.DisconnectTimeout)
            {
                if (m_Connection != null)
                {
                    m_Connection.Close();
                }
            }

            if (InvokeRequired)
            {
                // Re-posts the call to the UI thread with the same disconnect type and returns, so
                // the body runs only there.
                Invoke(new DisconnectFromPanelHandler(DisconnectFromPanel), new Object[] { disconnectType });
                return;
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Start DisconnectFromPanel (disconnectType={0})", disconnectType);
            }

            // Without a connection, all the cleanup below is skipped and only CloseConnection and
            // HideProgressBar run.
            if (m_Connection != null)
            {
                m_ConnectionWatchdogTimer.Enabled = false;
                m_HistoryDownloadTimer.Enabled = false;
                m_FirmwareUpdateWatchdogTimer.Enabled = false;
                // m_CancelConnection is set true as part of the disconnect, next to the timers
                // being stopped.
                m_CancelConnection = true;

                ValmemexSession.Connected = false;

                m_PropertyPageView.PropGrid.SelectedObject = null;

                // Refresh the property grid control
                RefreshControls(null);

                if (disconnectType == DisconnectTypes.DisconnectTimeout)
                {
                    // Closes and removes each tracked message box from the front until the list is
                    // empty.
                    while (m_MessageBoxList.Count > 0)
                    {
                        m_MessageBoxList[0].Visible = false;
                        m_MessageBoxList[0].Close();
                        m_MessageBoxList[0] = null;
                        m_MessageBoxList.RemoveAt(0);
                    }

                    if (m_InactivityTimeoutDisconnectDlg != null)
                    {
                        m_InactivityTimeoutDisconnectDlg.Close();
                        m_InactivityTimeoutDisconnectDlg = null;
                    }

                    if (m_PanelNetworkConfigurationDlg != null)
                    {
                        m_PanelNetworkConfigurationDlg.Close();
                        m_PanelNetworkConfigurationDlg = null;
                    }

                    if (m_ChangePasscodeDlg != null)
                    {
                        m_ChangePasscodeDlg.Close();
                        m_ChangePasscodeDlg = null;
                    }

                    if (m_FirmwareSelectionDlg != null)
                    {
                        m_FirmwareSelectionDlg.Close();
                        m_FirmwareSelectionDlg = null;
                    }

                    if (m_ReceiveFromPanelDlg != null)
                    {
                        // The send and receive dialogs release their memory before they close.
                        m_ReceiveFromPanelDlg.ReleaseMemory();
                        m_ReceiveFromPanelDlg.Close();
                        m_ReceiveFromPanelDlg = null;
                    }

                    if (m_SendToPanelDlg != null)
                    {
                        m_SendToPanelDlg.ReleaseMemory();
                        m_SendToPanelDlg.Close();
                        m_SendToPanelDlg = null;
                    }

                    // The pause matches the one in the sync thread after it clears the same flag.
                    if (m_CheckSyncInProgress)
                    {
                        m_CheckSyncInProgress = false;
                        Thread.Sleep(150);
                    }
                }

                // Worker threads are aborted in a fixed order, and each reference is cleared so
                // none is aborted twice.
                if (m_CallbackThread != null)
                {
                    m_CallbackThread.Abort();
                    m_CallbackThread = null;
                }

                if (m_FirmwareUpdateThread != null)
                {
                    m_FirmwareUpdateThread.Abort();
                    m_FirmwareUpdateThread = null;
                }

                // This is the sync thread started by OnFileReadResponseReceived.
                if (m_PanelSyncThread != null)
                {
                    m_PanelSyncThread.Abort();
                    m_PanelSyncThread = null;
                }

                if (m_HistoryDownloadThread != null)
                {
                    m_HistoryDownloadThread.Abort();
                    m_HistoryDownloadThread = null;
                }

                if (m_ConnectionThread != null)
                {
                    m_ConnectionThread.Abort();
                    m_ConnectionThread = null;
                }

                // The reboot commands are sent before the connection is closed. The NoPersist
                // variant resets persistent data first, and each command is followed by a 300 ms
                // pause.
                if (disconnectType == DisconnectTypes.DisconnectWithReboot || disconnectType == DisconnectTypes.DisconnectWithRebootNoPersist)
                {
                    if (m_Connection.RealTimeSocket != null)
                    {
                        if (disconnectType == DisconnectTypes.DisconnectWithRebootNoPersist)
                        {
                            m_Connection.RealTimeSocket.ResetPersistentData();
                            Thread.Sleep(300);
                        }
                        m_Connection.RealTimeSocket.Reboot();
                        Thread.Sleep(300);
                    }
                }

                // After this the connection is null, so the later CloseConnection skips its own
                // Close but still restores DHCP and hangs up PPP.
                m_Connection.Close();
                m_Connection = null;

                // Status, diagnostic, detection, block and bypass collections are emptied, so the
                // next connection starts with no cached data.
                m_Status.Clear();
                m_DiagSIIDsToRefresh.Clear();
                m_CaldelioDiagFunctionsToRequest.Clear();
                m_AutoDetectionSIIDs.Clear();
                #region Last block ids
                m_LastBlockIds.Clear();
                #endregion
                #region Last bypass ids
                m_LastBypassIds.Clear();
                #endregion
                UpdateConnectedStatus(Program.ResourceManager.GetString("Disconnected"), Color.Red);
                // The general status shows the host name from m_ConnectionInfo in black, while the
                // connected status turns red.
                UpdateGeneralStatus(String.Format(Program.ResourceManager.GetString("Disconnected from PANEL_HOSTNAME"),
                    m_ConnectionInfo.Hostname), Color.Black);
                m_Connected = false;
                // The activity log records whether a reboot was part of this disconnect.
                ActivityLogger.PanelDisconnect(disconnectType == DisconnectTypes.DisconnectWithReboot ||
                    disconnectType == DisconnectTypes.DisconnectWithRebootNoPersist);
                // The disconnect time is set before SavePanelStatistics is called.
                ValmemexSession.CurrentPanel.LastDisconnectedTime = DateTime.Now;
                SavePanelStatistics();
                RefreshControls(m_PropertyPageView.PropGrid.SelectedObject);
                if (ValmemexSession.CurrentPanel != null)
                {
                    ValmemexSession.CurrentPanel.KeypadCustomImagePath = null;
                }
            }
            // Runs whether or not a connection existed, then the progress bar is hidden.
            CloseConnection();
            HideProgressBar();

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("End DisconnectFromPanel (disconnectType={0})", disconnectType);
            }
        }
   

        #endregion DisconnectFromPanel method
    }
}
