/*
 * Drives a panel connection from the first authentication reply to a working session, and handles
 * a watchdog timeout, a user cancel, a reconnect after a panel reboot and a dial-in callback.
 * Responses arrive as socket events in a fixed chain: an authentication reply leads to
 * OnConnected, which requests the serial number; OnSerialNumberReceived checks it, reads the panel
 * state, marks the session connected and sends the follow-up requests; OnConfigurationPathReceived
 * then asks for the manifest file. Each response handler removes itself before acting, so it runs
 * once per request. The handlers share m_Connection, m_ConnectionInfo, m_Connected,
 * m_CancelConnection and m_LastPanelState, and most of them do nothing once m_Connection is null
 * or m_CancelConnection is set. A "callback now" reply takes a separate path: a background thread
 * polls for dial-in connections and then connects to the calling panel.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.IO.Ports;
using System.Net.NetworkInformation;

using Syncfusion.Windows.Forms.Tools;

using log4net;

using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.VALMEMEX.Reporting;

using Ixdalin.Utilities;
using Ixdalin.Utilities.Manifest;

using Ixdalin.MAP.Communication.Common;
using Ixdalin.MAP.Communication.Protocol;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class MainWinForm : RibbonForm
    {
        #region Methods
        /// <summary>
        /// Reconnects to the panel stored in m_ConnectionInfo, for example after a reboot. It does
        /// nothing when no connection info is stored or when the SmartConnect setting is off. PPP
        /// links are re-dialled inside a modal wait form. Other links poll the panel state, with up
        /// to three attempts, before ConnectToPanel is called.
        /// </summary>
        private void ReconnectToPanel()
        {
            // only when making TCP connection
            if (null != m_ConnectionInfo && VALMEMEX.Win.UI.Properties.Settings.Default.SmartConnect == true)
            {
                // make sure on the UI thread
                if (InvokeRequired)
                {
                    // Invoke runs this method again on the UI thread and waits for it to finish,
                    // so the checks at the top are repeated there. The calling thread stays
                    // blocked through every modal form the reconnect shows.
                    Invoke(new MethodInvoker(ReconnectToPanel));
                }
                else
                {
                    // update status
                    UpdateGeneralStatus(Program.ResourceManager.GetString("StatusPanelRebootingWaitingToReconnect"), Color.Black);

                    // For PPP the link itself has to be rebuilt before the panel can be reached.
                    // The reconnect therefore runs from the wait form's callback and not straight
                    // away.
                    if (m_ConnectionType == ConnectTypes.PPP)
                    {
                        using (BlockingForm form = new BlockingForm())
                        {
                            form.Prompt = Program.ResourceManager.GetString("StatusPanelRebootingWaitingToReconnect");
                            // The form's timer drives the callback. At 60000 ms the PPP re-dial
                            // starts after one minute of waiting, which gives the panel time to
                            // reboot.
                            form.TimerInterval = 60000;
                            form.Callback += new BlockingForm.CallbackHandler((s, e) =>
                            {
                                // The callback closes the form after the re-dial attempt. It then
                                // reads m_PppConnected to choose between reporting a cancelled
                                // reconnect and opening the panel connection.
                                PppReconnect();
                                ((BlockingForm)s).Close();
                                if (!m_PppConnected)
                                {
                                    // The status is shown in blue because this is a reported
                                    // outcome, not an error. The message box is non-blocking, so
                                    // this callback can return without waiting for the user.
                                    UpdateGeneralStatus(Program.ResourceManager.GetString("StatusReconnectionCancelled"), Color.Blue);
                                    ShowNonBlockingMessageBox(Program.ResourceManager.GetString("PPPConnectionNotEstablishedText"), Program.ResourceManager.GetString("PPPConnectionNotEstablishedCaption"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                                }
                                else
                                {
                                    // The same m_ConnectionInfo is reused, so the panel is reached
                                    // at the hostname and port it had before.
                                    ConnectToPanel(m_ConnectionInfo);
                                }
                            });
                            // ShowDialog blocks here until the callback closes the form. The whole
                            // PPP reconnect therefore finishes before this method returns.
                            form.ShowDialog(this);
                        }
                    }
                    else
                    {
                        // retryCount counts failed attempts, and a success forces it to 3 to end
                        // the loop. Trace: the state query throws three times, retryCount goes 1,
                        // 2, 3, and only the third failure is logged and shown as a red status.
                        // Earlier failures are retried at once, with no message.
                        int retryCount = 0;
                        do
                        {
                            try
                            {
                                // The panel is asked for its state on the current panel port, with
                                // a 30000 ms timeout. A timeout or any other exception is treated
                                // as a failed attempt by the catch below.
                                string panelState = Connection.GetPanelState(m_ConnectionInfo.Hostname, ValmemexSession.CurrentPanel.PanelPortNumber, 30000).PanelStatus.Status;
                                // The check is a case-insensitive prefix match on "running". In
                                // any other state the short wait is skipped and the connection is
                                // tried at once.
                                if (panelState.StartsWith("running", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    using (BlockingForm form = new BlockingForm())
                                    {
                                        form.Prompt = Program.ResourceManager.GetString("StatusPanelRebootingWaitingToReconnect");
                                        // The callback runs every 1000 ms and closes the form once
                                        // more than 5000 ms have passed. This gives a running
                                        // panel about five to six seconds before the connect
                                        // attempt.
                                        form.TimerInterval = 1000;
                                        form.Callback += new BlockingForm.CallbackHandler((s, e) =>
                                        { 
                                            if(((BlockingForm)s).Elapsed.TotalMilliseconds > 5000)
                                            {
                                                ((BlockingForm)s).Close(); 
                                            }
                                        });
                                        form.ShowDialog(this);
                                    }
                                }
                                // retryCount is set to 3 before connecting, so the loop ends after
                                // this pass. If ConnectToPanel throws, the catch raises retryCount
                                // to 4, which still meets the >= 3 test, so that failure is logged
                                // once and not retried.
                                retryCount = 3;
                                ConnectToPanel(m_ConnectionInfo);
                            }
                            catch (Exception e)
                            {
                                // The pre-increment means the check sees the new count. The third
                                // failure, or any failure after a success, is the one that is
                                // reported.
                                if(++retryCount >= 3)
                                {
                                    if (m_Logger.IsErrorEnabled) m_Logger.Error("ReconnectToPanel failed", e);
                                    UpdateGeneralStatus(Program.ResourceManager.GetString("StatusReconnectionFailed"), Color.Red);
                                }
                            }
                        } while (retryCount < 3);
                    }
                }
            }
        }

        /// <summary>
        /// Handle connection failure due to authentication time-out or communication stack protocol timeout.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnConnectionWatchdogTick(object sender, EventArgs e)
        {
            string statusMessage = String.Empty;
            string errorMessage = String.Empty;
            // m_Connected tells a session that was working and then stopped answering apart from a
            // connection attempt that never finished. The two cases get different status and error
            // texts.
            if (m_Connected)
            {
                statusMessage = String.Format(Program.ResourceManager.GetString("Connection to PANEL_HOSTNAME aborted"), m_ConnectionInfo.Hostname);
                errorMessage = Program.ResourceManager.GetString("ChecksumReceiveTimedOutText");
                // Only an established session is cleared, logged as a panel disconnect and stamped
                // with a disconnect time. A failed attempt leaves the panel statistics as they
                // were.
                m_Connected = false;

                ActivityLogger.PanelDisconnect(false);

                ValmemexSession.CurrentPanel.LastDisconnectedTime = DateTime.Now;
                // The disconnect time is set just before this call, so the saved statistics
                // include it.
                SavePanelStatistics();
            }
            else
            {
                statusMessage = String.Format(Program.ResourceManager.GetString("Connection to PANEL_HOSTNAME failed"), m_ConnectionInfo.Hostname);
                errorMessage = Program.ResourceManager.GetString("OperationTimedOutText");
            }
            // The connection is closed in both cases before the status and the error message are
            // shown.
            CloseConnection();
            UpdateConnectedStatus(Program.ResourceManager.GetString("Disconnected"), Color.Red);
            UpdateGeneralStatus(statusMessage, Color.Red);

            ShowMessageBox(errorMessage, Program.ResourceManager.GetString("CommunicationErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Handle cancellation of connection by user.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            // The flag is set first so that authentication, callback and serial-number replies
            // arriving after the cancel are ignored by their handlers. The flag also ends the
            // WaitForCallback polling loop.
            m_CancelConnection = true;
            CloseConnection();
            UpdateGeneralStatus(String.Format(Program.ResourceManager.GetString("Connection to PANEL_HOSTNAME cancelled"), m_ConnectionInfo.Hostname), Color.Blue);
            if (null != m_ConnectionThread)
            {
                // The worker thread that is still connecting is aborted and the reference cleared.
                // A later cancel therefore skips this step.
                m_ConnectionThread.Abort();
                m_ConnectionThread = null;
            }
        }

        /// <summary>
        /// Checksum request action handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCheckSyncToolStripButtonClick(object sender, EventArgs e)
        {
            // The blocking form below closes once this flag turns false or m_Connection becomes
            // null. OnFileReadResponseReceived gets the manifest, and the flag marks the reply as
            // a sync check.
            m_CheckSyncInProgress = true;
            // The local checksum is computed before the panel's manifest is requested, so both are
            // available when the reply arrives.
            CalculateChecksum();
            AddOutputMessage(Program.ResourceManager.GetString("RequestingChecksum"), true);
            // The handler is attached before the request is sent, so a fast reply is not missed.
            m_Connection.RealTimeSocket.FileReadResponseReceived += new RTSocket.FileReadResponseReceivedHandler(OnFileReadResponseReceived);
            // The manifest is read from the connection's current configuration folder, as
            // "<path>/<manifest name>".
            m_Connection.RealTimeSocket.FileReadRequest(String.Format(@"{0}/{1}", m_Connection.CurrentConfigurationPath, PanelPaths.ManifestFilename));

            using (BlockingForm form = new BlockingForm())
            {
                form.Prompt = Program.ResourceManager.GetString("StatusCheckSyncInProgress");
                // The form checks every 100 ms. It closes as soon as the check finishes or the
                // connection is dropped, so the user cannot act while the check runs.
                form.TimerInterval = 100;
                form.Callback += new BlockingForm.CallbackHandler((sender2, e2) =>
                {
                    if (!m_CheckSyncInProgress || null == m_Connection)
                    {
                        ((BlockingForm)sender2).Close();
                    }
                });
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Handler for authentication error response from connected panel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAuthenticationFailed(object sender, AuthenticationResponseReceivedEventArgs e)
        {
            // A failure reported after a cancel, or after the connection has gone, is ignored, so
            // no second error appears.
            if (null != m_Connection && false == m_CancelConnection)
            {
                // All three handlers for the authentication stage are removed. Only the first of
                // failure, success or "callback now" is acted on. Removing through a new delegate
                // works because .NET delegates compare equal when they have the same target and
                // method.
                m_Connection.AuthenticationFailed -= new Connection.AuthenticationFailedHandler(OnAuthenticationFailed);
                m_Connection.AuthenticationSuccessful -= new Connection.AuthenticationSuccessfulHandler(OnAuthenticationSuccessful);
                m_Connection.RealTimeSocket.CallbackNowReceived -= new RTSocket.CallbackNowReceivedHandler(OnCallbackNowReceived);
                // The connection is closed before the reason is looked up, so the panel session
                // ends even if building the message fails.
                CloseConnection();

                string reasonMessage = String.Empty;
                // Each error code is matched to a localized resource text. A code not listed falls
                // into the default branch, which leaves reasonMessage empty, so an empty output
                // line is added next to the failed status.
                switch (e.AuthenticationErrorCodeType)
                {
                    case AuthenticationErrorCodeTypes.AreaArmed:
                        reasonMessage = Program.ResourceManager.GetString("Anareaisarmedinpanel");
                        break;
                    case AuthenticationErrorCodeTypes.NoCentralStationConnection:
                        reasonMessage = Program.ResourceManager.GetString("EndUserMustAuthorizeThisUseratControlCentre");
                        break;
                    case AuthenticationErrorCodeTypes.InvalidLogin:
                        reasonMessage = Program.ResourceManager.GetString("InvalidLogin");
                        break;
                    case AuthenticationErrorCodeTypes.InvalidTimeModelID:
                        reasonMessage = Program.ResourceManager.GetString("InvalidTimeModelID");
                        break;
                    case AuthenticationErrorCodeTypes.InvalidUserType:
                        reasonMessage = Program.ResourceManager.GetString("InvalidUserType");
                        break;
                    case AuthenticationErrorCodeTypes.LoginFailed:
                        reasonMessage = Program.ResourceManager.GetString("LogInFailedReasonUnknown");
                        break;
                    case AuthenticationErrorCodeTypes.NoTimeModelAssigned:
                        reasonMessage = Program.ResourceManager.GetString("NoModelAssignedForDay");
                        break;
                    case AuthenticationErrorCodeTypes.NotAuthorized:
                        reasonMessage = Program.ResourceManager.GetString("NotAuthorized");
                        break;
                    case AuthenticationErrorCodeTypes.OperationFailed:
                        reasonMessage = Program.ResourceManager.GetString("OperationFailedVALMEMEXProgrammingUserInfo");
                        break;
                    case AuthenticationErrorCodeTypes.PanelBusy:
                        reasonMessage = Program.ResourceManager.GetString("PanelStartupIncompleteTryLater");
                        break;
                    case AuthenticationErrorCodeTypes.PasscodeLengthExceeded:
                        reasonMessage = Program.ResourceManager.GetString("PasscodeLengthExceeded");
                        break;
                    case AuthenticationErrorCodeTypes.PasscodeLengthZero:
                        reasonMessage = Program.ResourceManager.GetString("PasscodeLengthZero");
                        break;
                    case AuthenticationErrorCodeTypes.PasscodeNotFound:
                        reasonMessage = Program.ResourceManager.GetString("PasscodeNotFound");
                        break;
                    case AuthenticationErrorCodeTypes.PasscodeNotNumeric:
                        reasonMessage = Program.ResourceManager.GetString("PasscodeNotNumeric");
                        break;
                    case AuthenticationErrorCodeTypes.PasscodeNotUnique:
                        reasonMessage = Program.ResourceManager.GetString("PasscodeNotUnique");
                        break;
                    case AuthenticationErrorCodeTypes.TooManyInvalidLoginAttempts:
                        reasonMessage = Program.ResourceManager.GetString("TooManyInvalidLoginAttempts");
                        break;
                    case AuthenticationErrorCodeTypes.UserAlreadyLoggedIn:
                        reasonMessage = Program.ResourceManager.GetString("UserAlreadyLoggedIn");
                        break;
                    case AuthenticationErrorCodeTypes.UserDatabaseAlreadyLocked:
                        reasonMessage = Program.ResourceManager.GetString("UserDatabaseAlreadyLocked");
                        break;
                    case AuthenticationErrorCodeTypes.UserDatabaseEmpty:
                        reasonMessage = Program.ResourceManager.GetString("UserDatabaseEmpty");
                        break;
                    case AuthenticationErrorCodeTypes.UserDatabaseOperationFailed:
                        reasonMessage = Program.ResourceManager.GetString("UserDatabaseOperationFailed");
                        break;
                    case AuthenticationErrorCodeTypes.UserExpired:
                        reasonMessage = Program.ResourceManager.GetString("UserExpiredorNotActivated");
                        break;
                    case AuthenticationErrorCodeTypes.UserIDLengthExceeded:
                        reasonMessage = Program.ResourceManager.GetString("UserIDLengthExceeded");
                        break;
                    case AuthenticationErrorCodeTypes.UserIDLengthZero:
                        reasonMessage = Program.ResourceManager.GetString("UserIDLengthZero");
                        break;
                    case AuthenticationErrorCodeTypes.UserLoginnotallowedatthistime:
                        reasonMessage = Program.ResourceManager.GetString("UserLoginnotallowedatthistimeTrylater");
                        break;
                    case AuthenticationErrorCodeTypes.UserNotFound:
                        reasonMessage = Program.ResourceManager.GetString("UserNoLongerExists");
                        break;
                    case AuthenticationErrorCodeTypes.VisibleNumbersExceeded:
                        reasonMessage = Program.ResourceManager.GetString("VisibleDigitsExceeded");
                        break;
                    case AuthenticationErrorCodeTypes.VisibleNumber:
                        reasonMessage = Program.ResourceManager.GetString("VisibleNumberofDigitsofUserIDcannotbeZero");
                        break;
                    default:
                        break;
                }
                AddOutputMessage(reasonMessage, true);
                // The general status always reports a failed connection to the hostname, whatever
                // the detailed reason.
                UpdateGeneralStatus(String.Format(Program.ResourceManager.GetString("Connection to PANEL_HOSTNAME failed"), m_ConnectionInfo.Hostname), Color.Red);
            }
        }

        /// <summary>
        /// Handler for authentication success response from connected panel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAuthenticationSuccessful(object sender, EventArgs e)
        {
            // This check and the handler removal match OnAuthenticationFailed. A success that
            // arrives after a cancel is dropped.
            if (null != m_Connection && false == m_CancelConnection)
            {
                m_Connection.AuthenticationFailed -= new Connection.AuthenticationFailedHandler(OnAuthenticationFailed);
                m_Connection.AuthenticationSuccessful -= new Connection.AuthenticationSuccessfulHandler(OnAuthenticationSuccessful);
                m_Connection.RealTimeSocket.CallbackNowReceived -= new RTSocket.CallbackNowReceivedHandler(OnCallbackNowReceived);
                // OnConnected marshals to the UI thread itself, so calling it from this socket
                // event is allowed.
                OnConnected();
            }
        }

        /// <summary>
        /// Handler for "callback now" response from connected panel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCallbackNowReceived(object sender, CallbackNowReceivedEventArgs e)
        {
            // The panel asks to call back instead of finishing authentication. The reply is
            // ignored if the user has cancelled or the connection is gone.
            if (null != m_Connection && false == m_CancelConnection)
            {
                m_Connection.AuthenticationFailed -= new Connection.AuthenticationFailedHandler(OnAuthenticationFailed);
                m_Connection.AuthenticationSuccessful -= new Connection.AuthenticationSuccessfulHandler(OnAuthenticationSuccessful);
                m_Connection.RealTimeSocket.CallbackNowReceived -= new RTSocket.CallbackNowReceivedHandler(OnCallbackNowReceived);
                // The outgoing connection is closed because the panel will open a new one by
                // dialling in.
                CloseConnection();

                // The return value is an error code, and 0 means the dial-in server connected. One
                // specific code gets its own "dial-in not configured" message. Any other nonzero
                // code is shown with its number in a general message.
                uint rasError = RAS.MprAdminServerConnect();
                if (rasError == 1717)
                {
                    UpdateGeneralStatus(Program.ResourceManager.GetString("StatusCallbackAborted"), Color.Red);
                    ShowMessageBox(Program.ResourceManager.GetString("DialInNotConfiguredErrorText"), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                }
                else if (rasError != 0)
                {
                    UpdateGeneralStatus(Program.ResourceManager.GetString("StatusCallbackAborted"), Color.Red);
                    ShowMessageBox(String.Format(Program.ResourceManager.GetString("DialInGeneralErrorText"), rasError), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    UpdateGeneralStatus(Program.ResourceManager.GetString("StatusCallbackInProgress"), Color.Blue);
                    // The challenge phrase from the panel is kept in a field before the wait for
                    // the incoming call starts.
                    m_CallbackChallengePhrase = e.ChallengePhrase;
                    WaitForCallback();
                }
            }
        }

        /// <summary>
        /// Waits on a background thread for the panel to dial in. The connect button stays disabled
        /// until the wait ends. The loop stops when a dial-in connection appears, when the user
        /// declines to keep waiting, or when m_CancelConnection is set.
        /// </summary>
        private void WaitForCallback()
        {
            EnableToolStipItem(m_ConnectToolStripButton, false);
            m_CallbackThread = new Thread(() =>
            {
                bool callbackConnected = false;
                bool callbackCancelled = false;
                DateTime waitStart = DateTime.Now;
                Thread waitingForUserResponseThread = null;
                try
                {
                    do
                    {
                        // Each pass asks for the current dial-in connections. Any connection found
                        // is taken as the panel's callback.
                        List<RAS_CONNECTION_1> dialInConnections = RAS.GetDialInConnections();
                        if (dialInConnections.Count > 0)
                        {
                            ConnectionInfo connectionInfo = new ConnectionInfo();
                            connectionInfo.UserID = ValmemexSession.CurrentPanel.VALMEMEXUserId;
                            connectionInfo.Passcode = ValmemexSession.CurrentPanel.VALMEMEXPasscode;
                            // The hostname is the remote IP address of the first dial-in
                            // connection. The data socket port is fixed at 6792. User ID and
                            // passcode come from the current panel's stored credentials.
                            connectionInfo.Hostname = dialInConnections[0].PppInfo.ip.wszRemoteAddress;
                            connectionInfo.SetPort(SocketTypes.DataSocket, 6792);
                            // Setting callbackConnected ends the loop after this pass. Any open
                            // prompt is then aborted, and the thread waits 5 seconds for the PPP
                            // link before it connects.
                            callbackConnected = true;
                            if (null != waitingForUserResponseThread)
                            {
                                waitingForUserResponseThread.Abort();
                                waitingForUserResponseThread = null;
                            }

                            // Allow PPP connection to be established 
                            System.Threading.Thread.Sleep(5000);
                            // Connect to the panel 
                            ConnectToPanel(connectionInfo);
                        }
                        else
                        {
                            // The prompt is raised only while the wait is still open, so a reply
                            // to the prompt cannot race a callback that has already arrived.
                            if (!callbackConnected && !callbackCancelled && !m_CancelConnection)
                            {
                                // One minute after waitStart, and only while no prompt is open, a
                                // second thread asks the user whether to keep waiting. It runs on
                                // its own thread so the polling loop keeps checking for the call
                                // while the question is on screen.
                                if (waitStart.AddMinutes(1) <= DateTime.Now && null == waitingForUserResponseThread)
                                {
                                    // after 1 minute prompt user to continue waiting or abort
                                    waitingForUserResponseThread = new Thread(() =>
                                    {
                                        try
                                        {
                                            string promptText = Program.ResourceManager.GetString("ContinueWaitingForCallbackInfoText");
                                            string captionText = Program.ResourceManager.GetString("ContinueQuestionCaption");
                                            const MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                                            const MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1;
                                            // Yes moves waitStart to now, so the next prompt
                                            // appears one minute later.
                                            if (ShowMessageBox(promptText, captionText, buttons, MessageBoxIcon.Question, defaultButton) == DialogResult.Yes)
                                            {
                                                waitStart = DateTime.Now;
                                            }
                                            else if (!callbackConnected)
                                            {
                                                // On No the connect button comes back only if the
                                                // panel is editable and the operator may connect.
                                                // Setting callbackCancelled ends the polling loop.
                                                EnableToolStipItem(m_ConnectToolStripButton, ValmemexSession.CurrentPanel.IsEditable && ValmemexSession.Operator.CanConnectToPanel());
                                                UpdateGeneralStatus(Program.ResourceManager.GetString("StatusCallbackCancelled"), Color.Blue);
                                                callbackCancelled = true;
                                            }
                                        }
                                        catch { } //catch exception related to thread abortion
                                        // The reference is cleared after the prompt closes, so the
                                        // loop can raise a new prompt after the next minute.
                                        waitingForUserResponseThread = null;
                                    });
                                    waitingForUserResponseThread.Start();
                                }
                            }
                        }
                    } while (false == (callbackConnected || callbackCancelled || m_CancelConnection));
                    // The dial-in server is disconnected and the thread reference cleared only on
                    // a normal exit from the loop. An exception skips both.
                    RAS.MprAdminServerDisconnect();
                    m_CallbackThread = null;
                }
                catch (Exception ex)
                {
                    // Abort and interrupt exceptions are expected when the thread is stopped, so
                    // only other exceptions are logged.
                    if (!(ex is ThreadInterruptedException || ex is ThreadAbortException))
                    {
                        if (m_Logger.IsErrorEnabled) m_Logger.Error("WaitForCallback failed", ex);
                    }
                }
                // A prompt thread still running after the loop ends is aborted, so its question
                // does not stay on screen.
                if (null != waitingForUserResponseThread)
                {
                    waitingForUserResponseThread.Abort();
                    waitingForUserResponseThread = null;
                }
            });
            m_CallbackThread.Start();
        }

        /// <summary>
        /// This method is called when authentication is successful so the user can send heartbeat messages to the panel.
        /// </summary>
        private void OnConnected()
        {
            // Socket events can arrive on other threads. Invoke re-runs this method on the UI
            // thread, where the timer and the status bar can be updated.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(OnConnected));
            }
            else
            {
                // The watchdog is restarted so that the serial-number exchange has a full timeout
                // period before OnConnectionWatchdogTick fires.
                RestartTimer(m_ConnectionWatchdogTimer);
                UpdateGeneralStatus(Program.ResourceManager.GetString("StatusSuccessfulAuthentication"), Color.Black);
                AddOutputMessage(Program.ResourceManager.GetString("RequestingSerialNumber"), true);
                // The handler is attached before the request so the reply is not missed. It
                // removes itself when the reply arrives.
                m_Connection.RealTimeSocket.SerialNumberReceived += new RTSocket.SerialNumberReceivedHandler(OnSerialNumberReceived);
                m_Connection.RealTimeSocket.RequestPanelSerialNumber();
            }
        }

        /// <summary>
        /// This method is called when the panel responds with its serial number.
        /// The connection is closed and an error indicated if the serial numbers do not match.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSerialNumberReceived(object sender, SerialNumberReceivedEventArgs e)
        {
            // The reply is ignored after a cancel or once the connection is gone. The handler is
            // also removed, so later replies do not run this code again.
            if (null != m_Connection && false == m_CancelConnection)
            {
                m_Connection.RealTimeSocket.SerialNumberReceived -= new RTSocket.SerialNumberReceivedHandler(OnSerialNumberReceived);

                // The bytes are written as "0x" followed by two uppercase hex digits per byte. For
                // example, bytes 0x01 and 0xAB give "0x01AB".
                StringBuilder serialNumber = new StringBuilder("0x");
                foreach (byte number in e.SerialNumber)
                {
                    serialNumber.AppendFormat("{0:X2}", number);
                }

                // DeviceSerialNumber builds from the hex text the SerialNumber value used in the
                // comparison and the SerialNumberListFormat text shown to the user.
                var deviceSerialNumber = new DeviceSerialNumber { PanelSerialNumber = serialNumber.ToString() };
                AddOutputMessage(String.Format(Program.ResourceManager.GetString("PanelSerialNumber"), deviceSerialNumber.SerialNumberListFormat), true);

                // On a mismatch the connection is closed and the session is never marked as
                // connected.
                if (deviceSerialNumber.SerialNumber != ValmemexSession.CurrentPanel.SerialNumber)
                {
                    // serial numbers don't match
                    CloseConnection();
                    UpdateGeneralStatus(String.Format(Program.ResourceManager.GetString("Connection to PANEL_HOSTNAME aborted"), m_ConnectionInfo.Hostname), Color.Red);

                    // With this developer override on, the panel's serial number is written into
                    // the session at once, without asking.
                    if (Program.DeveloperOverrides.FixPanelProductIdIfInvalid)
                    {
                        ValmemexSession.CurrentPanel.SerialNumber = deviceSerialNumber.SerialNumber;
                        m_PropertyPageView.Refresh();
                        UpdateGeneralStatus(String.Format("Set Product Id to {0}", deviceSerialNumber.SerialNumberListFormat), Color.Red);
                    }
                    // After the user acknowledges the error, a second prompt offers to overwrite
                    // the stored serial number. The connection stays closed whichever answer is
                    // given.
                    if (DialogResult.OK == ShowMessageBox(String.Format(Program.ResourceManager.GetString("InvalidSerialNumberText"), deviceSerialNumber.SerialNumberListFormat),
                        Program.ResourceManager.GetString("InvalidSerialNumberCaption"), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1))
                    {
                        if (DialogResult.Yes == ShowMessageBox(String.Format(Program.ResourceManager.GetString("SerialNumberOverWriteConfirm"), deviceSerialNumber.SerialNumberListFormat),
                            Program.ResourceManager.GetString("InvalidSerialNumberCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1))
                        {
                            ValmemexSession.CurrentPanel.SerialNumber = deviceSerialNumber.SerialNumber;
                            m_PropertyPageView.Refresh();
                            UpdateGeneralStatus(String.Format("Set Product Id to {0}", deviceSerialNumber.SerialNumberListFormat), Color.Red);
                        }
                    }
                }
                else
                {
                    // The panel state is fetched only when none is cached. A reconnect reuses the
                    // earlier value of m_LastPanelState.
                    if (null == m_LastPanelState)
                    {
                        try
                        {
                            m_LastPanelState = m_Connection.GetPanelState();
                        }
                        catch (Exception ex)
                        {
                            // A failed state query is logged, and shown when extra output is on,
                            // and the connection carries on with empty panel details. If the
                            // connection is already gone, or the thread is being aborted or
                            // interrupted, the handler returns at once.
                            if (null != m_Connection && !(ex is ThreadInterruptedException || ex is ThreadAbortException))
                            {
                                if (m_Logger.IsErrorEnabled) m_Logger.Error("GetPanelState failed", ex);
                                if (Program.ApplicationOverrides.ShowExtraOutputMessages)
                                {
                                    AddOutputMessage(String.Format("GetPanelState returned the following error: {0}", ex.Message), true);
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                    }
                    // With no panel state, the OS version, description and config path fall back
                    // to empty strings, and the output lines below for them are skipped.
                    string osVersion = (m_LastPanelState != null) ? m_LastPanelState.OSVersion : String.Empty;
                    string panelDescription = (m_LastPanelState != null) ? m_LastPanelState.PanelDescription : String.Empty;
                    string configPath = ((m_LastPanelState != null) && (m_LastPanelState.PanelStatus != null)) ? m_LastPanelState.PanelStatus.ConfigPath : String.Empty;
                    // Receiving from the panel is blocked only when the config path is "default"
                    // in any letter case. An empty path still allows it.
                    m_AllowReceiveFromPanel = !(configPath.Equals("default", StringComparison.InvariantCultureIgnoreCase));
                    // Sending to the panel is blocked when the panel version starts with
                    // "failsafe". When the version is unknown, sending stays allowed.
                    m_AllowSendToPanel = ((m_LastPanelState != null) && (m_LastPanelState.PanelVersion != null)) ? !(m_LastPanelState.PanelVersion.Version.StartsWith("failsafe", StringComparison.InvariantCultureIgnoreCase)) : true;
                    RestartTimer(m_ConnectionWatchdogTimer);
                    UpdateConnectedStatus(Program.ResourceManager.GetString("Connected"), Color.Green);

                    if (ApplicationDetails.LaunchByCMS)
                    {
                        // When launched by CMS, the established connection is also reported over
                        // the CMS socket.
                        CMSSocket.GetInstance().SendVALMEMEXLogs(CMSSocket.CMSStatusLog.CR_CONNECTION_ESTABLISHED, "Connected to Panel at" + DateTime.Now.ToString());
                    }

                    UpdateGeneralStatus(String.Format(Program.ResourceManager.GetString("Connected to PANEL_HOSTNAME"), m_ConnectionInfo.Hostname), Color.Black);
                    if (false == String.IsNullOrEmpty(panelDescription))
                    {
                        AddOutputMessage(String.Format(Program.ResourceManager.GetString("PanelDescription"), panelDescription), true);
                    }
                    if (false == String.IsNullOrEmpty(osVersion))
                    {
                        AddOutputMessage(String.Format(Program.ResourceManager.GetString("PanelOSVersion"), osVersion), true);
                    }
                    if (false == String.IsNullOrEmpty(configPath))
                    {
                        AddOutputMessage(String.Format(Program.ResourceManager.GetString("PanelConfigurationPath"), configPath), true);
                    }
                    // A two-second pause comes before the session is marked connected.
                    // m_Connection may be closed during this pause, which the check below handles.
                    Thread.Sleep(2000);

                    //we are connected now, so set m_Connected flag, start activity log and update last connected datetime
                    SetControlVisibility(m_CancelButton, false);

                    // From here on, a watchdog timeout is treated as an aborted session and not as
                    // a failed attempt.
                    m_Connected = true;                    
                    ActivityLogger.PanelConnect();

                    ValmemexSession.CurrentPanel.LastConnectedTime = DateTime.Now;
                    SavePanelStatistics();

                    // If the connection closed during the steps above, the status is set back to
                    // Disconnected and the follow-up requests are skipped.
                    if (null == m_Connection)
                    {
                        UpdateConnectedStatus(Program.ResourceManager.GetString("Disconnected"), Color.Red);
                        return;
                    }

                    m_Connection.RealTimeSocket.SetHeartbeatPeriodResponseReceived += new RTSocket.SetHeartbeatPeriodResponseReceivedHandler(OnSetHeartbeatPeriodResponseReceived);
                    // The heartbeat period in seconds depends on the link type. PPP links use the
                    // separate PPP timeout setting. The value is cast to uint for the request.
                    m_Connection.RealTimeSocket.SetHeartbeatPeriod((uint)((m_ConnectionType == ConnectTypes.PPP) ? ValmemexSession.CurrentPanel.PPPHeartbeatPanelTimeoutSeconds : ValmemexSession.CurrentPanel.HeartbeatPanelTimeoutSeconds));

                    //send commands to retrieve panel paths, panel firmware version, RSA key size, panel type, system time and current history
                    AddOutputMessage(Program.ResourceManager.GetString("RequestingConfigurationPath"), true);
                    // Each follow-up request attaches its one-shot handler before it is sent. The
                    // requests go out one after another without waiting for replies, so their
                    // handlers may run in any order.
                    m_Connection.RealTimeSocket.ConfigPathReceived += new RTSocket.ConfigPathReceivedHandler(OnConfigurationPathReceived);
                    m_Connection.RealTimeSocket.RequestCurrentConfigurationPath();

                    AddOutputMessage(Program.ResourceManager.GetString("RequestingPanelFirmwareVersion"), true);
                    m_Connection.RealTimeSocket.FirmwareNumberReceived += new RTSocket.FirmwareNumberReceivedHandler(OnFirmwareNumberReceived);
                    m_Connection.RealTimeSocket.RequestPanelFirmwareNumber();

                    // The RSA key-size request writes no output line, unlike the other requests.
                    m_Connection.RealTimeSocket.RsaKeysizeReceived += new RTSocket.RSAkeySizeReceivedHandler(OnRSAKeyReceived);
                    m_Connection.RealTimeSocket.RequestRsakeySize();

                    AddOutputMessage(Program.ResourceManager.GetString("RequestingMapPanelType"), true);
                    m_Connection.RealTimeSocket.MapPanelTypeReceived += new RTSocket.MapPanelTypeReceivedHandler(OnMapPanelTypeReceived);
                    m_Connection.RealTimeSocket.RequestMapPanelType();

                    AddOutputMessage(Program.ResourceManager.GetString("RequestingTimestamp"), true);
                    m_Connection.RealTimeSocket.SystemTimeReceived += new RTSocket.SystemTimeReceivedHandler(OnSystemTimeReceived);
                    m_Connection.RealTimeSocket.RequestSystemTime();

                    // History is downloaded only when the interval is positive. The timer takes
                    // milliseconds, so 30 seconds becomes 30000. The button handler is called
                    // directly to start the first download at once.
                    if (m_SecondsBetweenHistoryDownload > 0)
                    {
                        m_HistoryDownloadTimer.Interval = m_SecondsBetweenHistoryDownload * 1000;
                        OnGetCurrentHistoryToolStripButtonClick(m_GetCurrentHistoryToolStripButton, new EventArgs());
                    }
                    // Controls are refreshed for the selected object, so actions that depend on
                    // the new connection state and the send or receive flags are updated.
                    RefreshControls(m_PropertyPageView.PropGrid.SelectedObject);
                }
            }
        }

        /// <summary>
        /// Handler for response to the request to set heartbeat period.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnSetHeartbeatPeriodResponseReceived(object sender, EventArgs e)
        {
            // The reply carries nothing that is used. The handler only removes itself, so each
            // heartbeat request is handled once.
            if (null != m_Connection)
            {
                m_Connection.RealTimeSocket.SetHeartbeatPeriodResponseReceived -= new RTSocket.SetHeartbeatPeriodResponseReceivedHandler(OnSetHeartbeatPeriodResponseReceived);
            }
        }

        /// <summary>
        /// This method is called when the panel responds with its current configuration path/folder for transferring files.
        /// The manifest file is requested from the panel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnConfigurationPathReceived(object sender, ConfigPathReceivedEventArgs e)
        {
            try
            {
                // With no connection the path is ignored. Otherwise the handler removes itself and
                // starts the manifest read.
                if (null != m_Connection)
                {
                    m_Connection.RealTimeSocket.ConfigPathReceived -= new RTSocket.ConfigPathReceivedHandler(OnConfigurationPathReceived);
                    AddOutputMessage(Program.ResourceManager.GetString("RequestingChecksum"), true);
                    m_Connection.RealTimeSocket.FileReadResponseReceived += new RTSocket.FileReadResponseReceivedHandler(OnFileReadResponseReceived);
                    // The manifest is read from the folder the panel just reported, not from the
                    // connection's stored path. The same file-read handler as the manual sync
                    // check receives the reply.
                    m_Connection.RealTimeSocket.FileReadRequest(String.Format(@"{0}/{1}", e.ConfigPath, PanelPaths.ManifestFilename));
                }
            }
            catch (Exception ex)
            {
                // Errors are swallowed once the connection is gone. While the connection is still
                // open they are rethrown to the caller that raised the event.
                if (null != m_Connection) //not to do anything if the connection is closed or thread aborted
                {
                    throw ex;
                }
            }
        }
        #endregion Methods
    }
}
