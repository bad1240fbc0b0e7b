/*
 * Downloads the panel's IPC event history into the local database and changes the VALMEMEX
 * passcode on the panel. The IPC download picks a starting event id from the last stored IPC event
 * and falls back to id 0 when the panel's numbering no longer lines up with it. It then pulls
 * events in batches of up to ten, saves only ids not already stored, and reports progress as it
 * goes. A timer drives periodic history downloads and is restarted on the UI thread after a
 * completed run. The passcode handler picks a dialog by firmware version, sends the new passcode
 * to the panel, and stores it locally only after the panel acknowledges it.
 */
using System;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Syncfusion.Windows.Forms.Tools;
using Ixdalin.MAP.Communication.Common;
using Ixdalin.MAP.Communication.Protocol;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Domain.DataInterfaces;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Persistence;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class MainWinForm : RibbonForm
    {
        #region Event Handlers

        /// <summary>
        /// Runs the whole IPC history download. The periodic timer is turned off first so a tick
        /// cannot start another download while this one runs. The timer is turned back on only at
        /// the end of a completed run, so on the exception path it stays off. When m_Connection is
        /// null, only the progress bar is reset and hidden.
        /// </summary>
        private void OnGetIPCEventHistoryToolStripButtonClick(object sender, EventArgs e)
        {
            bool extraOutput = Program.ApplicationOverrides.ShowExtraOutputMessages;//logs extra output messages to output window.

            m_HistoryDownloadTimer.Enabled = false;
            UpdateProgressBar(0, 100);
            UpdateGeneralStatus(Program.ResourceManager.GetString("StatusReceivingIPCHistoryEvents"), Color.Black);

            try
            {
                if (m_Connection != null)
                {
                    // The panel timeouts are in seconds and the socket wants milliseconds. For
                    // example, a 30 second PPP timeout becomes 30000, and the same value is used
                    // both to open the history database and as the socket timeout.
                    int Timeout = (m_ConnectionType == ConnectTypes.PPP ?
                        ValmemexSession.CurrentPanel.PPPDatabaseTimeoutSeconds :
                        ValmemexSession.CurrentPanel.DatabaseTimeoutSeconds) * 1000;
                    m_Connection.OpenHistoryDatabase("VALMEMEX", Timeout);
                    m_Connection.HistoryDBSocket.Timeout = Timeout;                   
                    IPanelEventDao dao = new NHibernateDaoFactory().GetPanelEventDao();
                    ActivityLogger.GetIPCEventsHistoryInitiated();
                    List<Ixdalin.MAP.Communication.Common.History> newEvents = new List<Ixdalin.MAP.Communication.Common.History>();
                    PanelEvent lastIPCPanelEvent = null;
                    using (NHibernate.ISession session = NHibernateSessionManager.Instance.GetNewSession())
                    {
                        // The stored IPC event read here marks where the previous download
                        // stopped. The short-lived session is disposed right after the read.
                        lastIPCPanelEvent = dao.GetLastEventForPanel(session, ValmemexSession.CurrentPanel, true);
                    }

                    // With no stored IPC event, the download starts from id 0, which is also the
                    // id the wrap handling below resets to.
                    int nextEventId = (lastIPCPanelEvent != null) ? lastIPCPanelEvent.EventId : 0;
                    // totalCount is the panel's count of events after nextEventId. A negative
                    // value is taken as a sign that the panel's event numbering has wrapped.
                    int totalCount = m_Connection.HistoryDBSocket.GetIPCHistoryEventsSinceEventIDCount(nextEventId);
                    int failureCount = 0;

                    // Check for IPC event history panel wrap
                    bool pWrap = false;
                    //check to see if panel is in wrap range                   
                    if (totalCount < 0)
                        pWrap = true;
                    else
                    {
                        //verify that 'next event id' has same timestamp as most recent IPC event
                        List<Ixdalin.MAP.Communication.Common.History> eventIdList = m_Connection.HistoryDBSocket.GetNumberOfIPCHistoryEventsSinceEventID(nextEventId - 1, 1);
                        // The download continues from nextEventId only when one event can be
                        // fetched starting from the id before nextEventId and its time equals the
                        // stored event's time. With no stored event, an empty or longer reply, or
                        // a time mismatch, the stored position is treated as stale.
                        if ((lastIPCPanelEvent == null) || (eventIdList.Count != 1) || eventIdList[0].EventTime != lastIPCPanelEvent.EventTime)
                        {
                            pWrap = true;
                        }
                    }

                    //reset ID and download all IPC events                    
                    if (pWrap)
                    {
                        // After a wrap or a mismatch, the count is taken again from id 0, so every
                        // IPC event the panel holds is requested. Already-stored ids are filtered
                        // out below.
                        nextEventId = 0;
                        totalCount = m_Connection.HistoryDBSocket.GetIPCHistoryEventsSinceEventIDCount(nextEventId);
                    }

                    List<PanelEvent> IPCPanelEvents = new List<PanelEvent>(); // RPSPD-1132
                    bool languageExists = true;
                    // When totalCount is zero or negative, the language check and the download
                    // loop are skipped, but the status, the activity log, the last download time
                    // and the timer restart below still run.
                    if (failureCount < totalCount)
                    {
                        /*
                            Need to check if this language exists on the panel before updating the timestamp in the database
                            so that we continually attempt to download the IPC history
                        */
                        ResponseTypes responseType = m_Connection.HistoryDBSocket.SetLanguage(Thread.CurrentThread.CurrentUICulture.Name);
                        // A missing language is reported and the download is skipped. The
                        // user is warned without a blocking dialog.
                        if (responseType != ResponseTypes.Success)
                        {
                            // Error Message: Panel IPC history cannot be downloaded because the current VALMEMEX language {currentCultureInfo} does not exist on the panel.
                            if (m_Logger.IsInfoEnabled) m_Logger.InfoFormat("Language '{0}' doesn't exist in the panel [{1}]",
                                    Thread.CurrentThread.CurrentUICulture.Name, responseType);

                            ShowNonBlockingMessageBox(string.Format((Program.ResourceManager.GetString("MissingLanguageInfoText")),
                                Thread.CurrentThread.CurrentUICulture.Name),
                                Program.ResourceManager.GetString("MissingLanguageInfoCaption"),
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                            // Clearing languageExists stops the loop from running and also keeps
                            // LastGetHistoryTime unchanged further down.
                            languageExists = false;
                        }

                        using (NHibernate.ISession session = NHibernateSessionManager.Instance.GetNewSession())
                        {
                            // Every stored IPC event for this panel is loaded once, with -1 as the
                            // starting id. Each received event is checked against this list by
                            // EventId, so the list is not refreshed while events are being saved.
                            IPCPanelEvents = new NHibernateDaoFactory().GetPanelEventDao().GetOnePanelsIPCEventsAfterPanelEventId(session, ValmemexSession.CurrentPanel, -1);
                        }

                        // failureCount counts every event received, new or already stored, so it
                        // works as the loop's progress counter against totalCount.
                        while (languageExists && failureCount < totalCount)
                        {
                            // Each request asks for at most ten events. For example, with
                            // totalCount 25 and failureCount 20, the last request asks for 5.
                            int eventsToRequest = ((totalCount - failureCount) > 10) ? 10 : totalCount - failureCount;

                            List<Ixdalin.MAP.Communication.Common.History> history = m_Connection.HistoryDBSocket.GetNumberOfIPCHistoryEventsSinceEventID(nextEventId, eventsToRequest);

                            if (m_Logger.IsInfoEnabled) m_Logger.InfoFormat("Requested {0} IPC events starting event id {1} and received {2} events",
                                eventsToRequest, nextEventId, history.Count);

                            if (extraOutput)
                            {
                                AddOutputMessage(String.Format("Requested {0} IPC events starting event id {1} and received {2} events",
                                eventsToRequest, nextEventId, history.Count), true);
                            }

                            foreach (Ixdalin.MAP.Communication.Common.History eventHistory in history)
                            {
                                PanelEvent panelEvent = PanelHelper.CreatePanelEvent(eventHistory);
                                // RPSPD-1132: Cannot use panelEvent.IsIPC -- it is calculated during the save, which only takes place during the add. Use evnet ID to compare against database
                                int count = IPCPanelEvents.FindAll(hst => hst.EventId == panelEvent.EventId).Count;

                                // Only events whose EventId is not already in the local list are
                                // saved and counted as new. Duplicates still advance the counter
                                // and nextEventId.
                                if (count <= 0)
                                {
                                    // RPSPD-751 RPSPD-923
                                    panelEvent.IsIPC = true; // RPSPD-1132
                                    // Each new event is saved in its own session and transaction
                                    // with a TimestampInterceptor. An exception here leaves the
                                    // events committed before it in place.
                                    using (NHibernate.ISession session = NHibernateSessionManager.Instance.GetNewSession(new TimestampInterceptor()))
                                    {
                                        using (NHibernate.ITransaction transaction = session.BeginTransaction())
                                        {
                                            dao.SaveOrUpdate(session, panelEvent);
                                            transaction.Commit();
                                        }
                                    }
                                    newEvents.Add(eventHistory);
                                }
                                failureCount++;
                                // nextEventId tracks the highest id received so far, so the next
                                // batch starts after it whatever order the panel returns events
                                // in.
                                if (nextEventId < eventHistory.EventId)
                                {
                                    nextEventId = eventHistory.EventId;
                                }
                            }

                            // These updates need to happen for every loop so that the status bar has the correct live updates percentage value

                            UpdateGeneralStatus(String.Format(Program.ResourceManager.GetString("StatusReceivedIPCHistoryEvents"),
                               failureCount, totalCount), Color.Black);
                            // The progress bar is updated after each batch. With 20 of 25 events
                            // processed, it reflects 20 of 25.
                            UpdateProgressBar(failureCount, totalCount);

                            // An empty reply ends the loop even if failureCount is still below
                            // totalCount. Without this, a panel that returns fewer events than it
                            // counted would be asked again forever.
                            if (history.Count == 0)
                            {
                                break;
                            }
                        }//while
                    }
                    
                    if (newEvents.Count > 0)
                    {
                        // The displayed event list is reloaded only when at least one event was
                        // actually saved.
                        LoadPanelEvents();
                    }

                    UpdateGeneralStatus(String.Format(Program.ResourceManager.GetString("StatusDoneReceivingIPCHistoryEvents"), failureCount),
                    Color.Black);
                    ActivityLogger.GetIPCEventsHistoryCompleted(newEvents.Count);
                    // The last download time is set after every completed run, even when nothing
                    // new arrived, but not when the language check failed.
                    if (languageExists)
                        ValmemexSession.CurrentPanel.LastGetHistoryTime = DateTime.Now;
                    // Panel statistics are saved after every completed run, including the updated
                    // LastGetHistoryTime when it was set.
                    SavePanelStatistics();

                    // A zero or negative m_SecondsBetweenHistoryDownload means no periodic
                    // downloads, so the timer is left off.
                    if (m_SecondsBetweenHistoryDownload > 0)
                    {
                        RestartTimer(m_HistoryDownloadTimer);
                    }
                }

                HideProgressBar();
            }
            catch (Exception ex)
            {
                // A missing connection or a thread interrupt or abort happens during shutdown.
                // These return without logging, without showing a message, and without hiding the
                // progress bar.
                if ((m_Connection == null) || (ex is ThreadInterruptedException) || (ex is ThreadAbortException))
                {
                    return; // expected while shutting down VALMEMEX so don't do anything -- we're toast already
                }

                if (m_Logger.IsErrorEnabled) m_Logger.Error("Get IPC Panel History Failed", ex);
                ActivityLogger.GetIPCEventsHistoryFailed();
                UpdateGeneralStatus(Program.ResourceManager.GetString("StatusIPCHistoryDownloadFailed"), Color.Red);
                HideProgressBar();
                // The Get Current History button is re-enabled so the user can retry after a
                // failure.
                EnableToolStipItem(m_GetCurrentHistoryToolStripButton, true);

                ShowMessageBox(ex.Message,
                    Program.ResourceManager.GetString("PanelHistoryDatabaseErrorText"),
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Can be called from any thread. A call off the UI thread is re-sent through Invoke as a
        /// RestartTimerHandler and returns once the UI thread has run it.
        /// </summary>
        private void RestartTimer(System.Windows.Forms.Timer timer)
        {
            if (InvokeRequired)
            {
                this.Invoke(new RestartTimerHandler(RestartTimer), new object[] { timer });
                return;
            }

            // Turning the timer off and on again restarts the countdown, so the next tick comes
            // one full interval after this call.
            timer.Enabled = false;
            timer.Interval = timer.Interval;  // Forces timer to reset it's interval to #Ticks
            timer.Enabled = true;
        }

        /// <summary>
        /// A timer tick starts the same work as a click on the Get Current History button, passing
        /// that button as the sender.
        /// </summary>
        private void OnHistoryDownloadTimerTick(object sender, EventArgs e)
        {
            OnGetCurrentHistoryToolStripButtonClick(m_GetCurrentHistoryToolStripButton, new EventArgs());
        }

        /// <summary>
        /// Changes the VALMEMEX user passcode on the connected panel. The toolbar button is
        /// disabled for the duration, so the handler cannot be started again while it runs.
        /// </summary>
        private void OnChangePasscodeToolStripButtonClick(object sender, EventArgs e)
        {
            EnableToolStipItem(m_ChangePasscodeToolStripButton, false);
            try
            {
                // The firmware types are compared by their integer values. Firmware from v34
                // onward gets the rules-based dialog, and older firmware gets the plain dialog.
                // Apart from the dialog, both branches follow the same steps.
                if ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= (int)PanelFirmwareVersionTypes.v34firmware) // RPSPD-709
                {
                    using (m_ChangePasscodeRulesDlg = new ChangePasscodeRulesForm())
                    {
                        // The dialog receives the passcode in use on the current connection.
                        m_ChangePasscodeRulesDlg.CurrentPasscode = m_ConnectionInfo.Passcode;
                        if (m_ChangePasscodeRulesDlg.ShowDialog(this) == DialogResult.OK)
                        {
                            int Timeout = (m_ConnectionType == ConnectTypes.PPP ?
                                ValmemexSession.CurrentPanel.PPPDatabaseTimeoutSeconds :
                                ValmemexSession.CurrentPanel.DatabaseTimeoutSeconds) * 1000;
                            // Local state changes only when the panel acknowledges with Success.
                            // Any other ack leaves the connection info, the panel entity and the
                            // database as they were, and only reports failure in the status bar.
                            if (m_Connection.SetSystemUserPasscode(SystemUserTypes.VALMEMEX, m_ChangePasscodeRulesDlg.NewPasscode, Timeout) == AckTypes.Success)
                            {
                                // The connection info is updated first so later operations on this
                                // connection use the new passcode. The panel entity is then
                                // updated and saved in one transaction.
                                m_ConnectionInfo.Passcode = m_ChangePasscodeRulesDlg.NewPasscode;
                                ValmemexSession.CurrentPanel.VALMEMEXPasscode = m_ChangePasscodeRulesDlg.NewPasscode;
                                using (NHibernate.ISession session = NHibernateSessionManager.Instance.GetNewSession())
                                {
                                    using (NHibernate.ITransaction transaction = session.BeginTransaction())
                                    {
                                        new NHibernateDaoFactory().GetPanelDao().ChangeValmemexPasscode(session, ValmemexSession.CurrentPanel);
                                        transaction.Commit();
                                    }
                                }
                                // Panel validation runs on a separate thread, so the UI handler
                                // returns without waiting for it.
                                new Thread(delegate() { ValidatePanel(); }).Start();
                                if (m_Logger.IsInfoEnabled) m_Logger.Info("Changed VALMEMEX passcode");
                                UpdateGeneralStatus(Program.ResourceManager.GetString("StatusPasscodeChangeCompleted"), Color.Black);
                            }
                            else
                            {
                                if (m_Logger.IsInfoEnabled) m_Logger.Info("VALMEMEX passcode change failed");
                                UpdateGeneralStatus(Program.ResourceManager.GetString("StatusPasscodeChangeFailed"), Color.Red);
                            }
                        }
                    }
                }
                else
                {
                    // The plain dialog is used for firmware below v34.
                    using (m_ChangePasscodeDlg = new ChangePasscodeForm())
                    {
                        m_ChangePasscodeDlg.CurrentPasscode = m_ConnectionInfo.Passcode;
                        if (m_ChangePasscodeDlg.ShowDialog(this) == DialogResult.OK)
                        {
                            int Timeout = (m_ConnectionType == ConnectTypes.PPP ?
                                ValmemexSession.CurrentPanel.PPPDatabaseTimeoutSeconds :
                                ValmemexSession.CurrentPanel.DatabaseTimeoutSeconds) * 1000;
                            if (m_Connection.SetSystemUserPasscode(SystemUserTypes.VALMEMEX, m_ChangePasscodeDlg.NewPasscode, Timeout) == AckTypes.Success)
                            {
                                // The same ordering as the newer-firmware branch applies:
                                // connection info first, then the panel entity, then the database
                                // commit.
                                m_ConnectionInfo.Passcode = m_ChangePasscodeDlg.NewPasscode;
                                ValmemexSession.CurrentPanel.VALMEMEXPasscode = m_ChangePasscodeDlg.NewPasscode;
                                using (NHibernate.ISession session = NHibernateSessionManager.Instance.GetNewSession())
                                {
                                    using (NHibernate.ITransaction transaction = session.BeginTransaction())
                                    {
                                        new NHibernateDaoFactory().GetPanelDao().ChangeValmemexPasscode(session, ValmemexSession.CurrentPanel);
                                        transaction.Commit();
                                    }
                                }
                                // Validation again runs on its own thread after the new passcode
                                // is stored.
                                new Thread(delegate() { ValidatePanel(); }).Start();
                                if (m_Logger.IsInfoEnabled) m_Logger.Info("Changed VALMEMEX passcode");
                                UpdateGeneralStatus(Program.ResourceManager.GetString("StatusPasscodeChangeCompleted"), Color.Black);
                            }
                            else
                            {
                                if (m_Logger.IsInfoEnabled) m_Logger.Info("VALMEMEX passcode change failed");
                                UpdateGeneralStatus(Program.ResourceManager.GetString("StatusPasscodeChangeFailed"), Color.Red);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception raised anywhere in the change is logged, shown in the status bar in
                // red, and reported in a message box.
                if (m_Logger.IsErrorEnabled) m_Logger.Error("VALMEMEX passcode change failed", ex);
                UpdateGeneralStatus(Program.ResourceManager.GetString("StatusPasscodeChangeFailed"), Color.Red);
                ShowMessageBox(ex.Message,
                    Program.ResourceManager.GetString("ChangePasscodeFailedErrorCaption"),
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }

            // The button is re-enabled only while a connection exists, so after a disconnect it
            // stays off.
            EnableToolStipItem(m_ChangePasscodeToolStripButton, (m_Connection != null));
        }

        #endregion Event Handlers
    }
}
