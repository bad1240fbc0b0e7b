/*
 * Opens a connection from the form to a panel over one of three routes: a PPP dial-up, a local
 * link whose address is set in a DHCP dialog, or a plain IP address. Each toolbar handler builds a
 * ConnectionInfo, sets m_ConnectionType and m_SshPort, and calls ConnectToPanel(ConnectionInfo).
 * That method resets the per-attempt state, creates m_Connection with its timeouts and derived
 * ports, and wires its events. It then starts a worker thread that can poll the panel state first
 * and then calls ConnectToPanel(DateTime) to open the session. m_ConnectStartTimestamp marks the
 * current attempt, so late errors or checksum results from an older attempt are dropped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Ixdalin.MAP.Communication.Common;
using Ixdalin.MAP.Communication.Protocol;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.VALMEMEX.Win.UI.Properties;
using Ixdalin.Utilities;
using Convert = Ixdalin.Utilities.Convert;
using Thread = System.Threading.Thread;
using Ixdalin.VALMEMEX.GenericConfig;
using Ixdalin.VALMEMEX.Domain.DataInterfaces;
using log4net;
using NHibernate;
using Syncfusion.Windows.Forms.Tools;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class MainWinForm : RibbonForm
    {


        private void OnPPPConnectToolStripButtonClick(object sender, EventArgs e)
        {
            if (!ValidateConnectionInfo(false))
            {
                return;
            }

            // The name is cleared and passed empty to the dial. The real name is filled in
            // afterwards, either from the enumerated connection or from
            // InternetGetConnectedStateEx. PppReconnect later redials with that stored name.
            m_PppConnectionName = string.Empty;

            var ret = (ReturnCodes)RAS.InternetDial(Handle, m_PppConnectionName, 8192, ref m_PppConnection, 0);

            // Only a zero return code counts as connected. Any other code shows the message and
            // stops before a ConnectionInfo is built.
            m_PppConnected = ret == 0;
            if (!m_PppConnected)
            {
                ShowMessageBox(Program.ResourceManager.GetString("PPPConnectionNotEstablishedText"), Program.ResourceManager.GetString("PPPConnectionNotEstablishedCaption"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // When the dial leaves the handle at zero, the handle and name are taken from the
            // dial-up list. This happens only when exactly one connection exists; with none or
            // several, the handle stays zero.
            if (m_PppConnection == IntPtr.Zero)
            {
                // if the RAS connection hasn't happened yet, use the following to
                // find the handle to the PPP connection
                List<RasConnection> connections = RAS.GetDialUpConnections();

                if (connections.Count == 1)
                {
                    m_PppConnection = connections[0].hrasconn;
                    m_PppConnectionName = connections[0].szEntryName;
                }
            }
            else
            {
                // we need to wait in case the Internet connection takes
                // a few seconds before it would be considered connected
                Thread.Sleep(5000);

                // The buffer holds 256 characters, and its Capacity is passed as the size, so the
                // reported connection name is limited to that length.
                var connectionName = new StringBuilder(256);

                InternetState dwFlags = default(InternetState);
                RAS.InternetGetConnectedStateEx(ref dwFlags, connectionName, connectionName.Capacity, 0);

                m_PppConnectionName = connectionName.ToString();
            }

            // The projection query fills ppp_ip for the connection handle. Its server address
            // becomes the panel hostname, so the panel is reached at the far end of the PPP link.
            var ppp_ip = new RasPppIp();
            var ppp_ip_size = (uint)ppp_ip.dwSize;

            RAS.RasGetProjectionInfo(m_PppConnection, RasProjection.IP, ppp_ip, ref ppp_ip_size);

			var connectionInfo = new ConnectionInfo
			{
				UserID = ValmemexSession.CurrentPanel.VALMEMEXUserId,
				Passcode = ValmemexSession.CurrentPanel.VALMEMEXPasscode,
				Hostname = ppp_ip.szServerIpAddress
			};

			// The real-time port is fixed here. ConnectToPanel derives every other socket port
			// from it.
			connectionInfo.SetPort(SocketTypes.RealTime, 6792);

            // An empty challenge phrase makes ConnectToPanel(DateTime) take the OpenOnDialup
            // branch, which offers the phone number, rather than OpenOnCallback.
            m_CallbackChallengePhrase = string.Empty;

            m_ConnectionType = ConnectTypes.PPP;
            // Each route picks its own SSH port: PppSshPort here, RegularSshPort for local links,
            // and the panel's stored port number for IP connections.
            m_SshPort = PppSshPort;

            ConnectToPanel(connectionInfo);
        }

        private void OnLocalConnectToolStripButtonClick(object sender, EventArgs e)
        {
            if (!ValidateConnectionInfo(false))
            {
                return;
            }

            using (var dlg = new DHCPConnectionForm())
            {
                // The field is cleared before the dialog opens, so a value left from an earlier
                // connection is not reused. The IpChanged handler then stores whatever the dialog
                // reports as its event argument.
                m_NicToChangeToDhcpOnDisconnect = string.Empty;
                dlg.IpChanged += (sender2, e2) =>
                {
                    m_NicToChangeToDhcpOnDisconnect = e2;
                };
                dlg.DhcpOffered += (sender2, e2) =>
                {
                    // Both progress handlers read dlg.IpAddress when they run, so the status line
                    // shows the address the dialog holds at that moment.
                    UpdateGeneralStatus(string.Format(Program.ResourceManager.GetString("Setting to IP_ADDRESS ..."), dlg.IpAddress), Color.Black);
                };
                dlg.DhcpSet += (sender2, e2) =>
                {
                    UpdateGeneralStatus(string.Format(Program.ResourceManager.GetString("Setting to IP_ADDRESS Completed"), dlg.IpAddress), Color.Black);
                };

                // Only an OK result connects. Any other result closes the dialog without touching
                // the connection state, apart from the field cleared above.
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    var connectionInfo = new ConnectionInfo
                    {
                        UserID = ValmemexSession.CurrentPanel.VALMEMEXUserId,
						Passcode = ValmemexSession.CurrentPanel.VALMEMEXPasscode,
						Hostname = dlg.IpAddress
					};

					connectionInfo.SetPort(SocketTypes.RealTime, 6792);

					m_CallbackChallengePhrase = string.Empty;

                    m_ConnectionType = ConnectTypes.Local;
                    m_SshPort = RegularSshPort;

                    ConnectToPanel(connectionInfo);
                }
            }
        }

        private void OnIpConnectToolStripButtonClick(object sender, EventArgs e)
        {
            if (!ValidateConnectionInfo(true))
            {
                return;
            }

			// The IP route uses the panel's stored address directly and, unlike the other two
			// routes, does not clear m_CallbackChallengePhrase. That phrase is only read when the
			// type is PPP.
			var connectionInfo = new ConnectionInfo
			{
                UserID = ValmemexSession.CurrentPanel.VALMEMEXUserId,
				Passcode = ValmemexSession.CurrentPanel.VALMEMEXPasscode,
				Hostname = ValmemexSession.CurrentPanel.PanelIpAddress
            };

			connectionInfo.SetPort(SocketTypes.RealTime, 6792);

            m_ConnectionType = ConnectTypes.Normal;
            m_SshPort = ValmemexSession.CurrentPanel.PanelPortNumber;

            ConnectToPanel(connectionInfo);
        }

		private void ConnectToPanel(ConnectionInfo connectionInfo)
		{
            // Both flags are cleared for every attempt, because the ConnectionLost handler ignores
            // losses while either is set.
            sendOperationComeplete = false;
            sendFWUpdateComeplete = false;
            ValmemexSession.CurrentPanel.MapPanelType = MapPanelTypes.Unknown;
            ValmemexSession.CurrentPanel.IsIPCEnabled = YesNoTypes.No;

            bool showExtraOutputMessages = Program.ApplicationOverrides.ShowExtraOutputMessages;

			// PPP links use their own connection and heartbeat settings from the panel; the other
			// routes share one set. The inactivity timeout comes from application settings for
			// every route.
			int connectionTimeoutSeconds = m_ConnectionType == ConnectTypes.PPP
                ? ValmemexSession.CurrentPanel.PPPConnectionTimeoutSeconds
                : ValmemexSession.CurrentPanel.ConnectionTimeoutSeconds;
			int heartbeatTimeoutSeconds = m_ConnectionType == ConnectTypes.PPP
                ? ValmemexSession.CurrentPanel.PPPHeartbeatTimeoutSeconds
                : ValmemexSession.CurrentPanel.HeartbeatTimeoutSeconds;
			int heartbeatIntervalSeconds = m_ConnectionType == ConnectTypes.PPP
                ? ValmemexSession.CurrentPanel.PPPHeartbeatIntervalSeconds
                : ValmemexSession.CurrentPanel.HeartbeatIntervalSeconds;
            int inactivityTimeoutMinutes = Settings.Default.InactivityTimeoutMinutes;

            m_ConnectionWatchdogTimer.Enabled = false;
			// The watchdog gets five seconds more than the connection timeout; for example, 30
			// seconds gives 35000 ms. It is left disabled here and is started through RestartTimer
			// once the worker finishes or bad data arrives.
			m_ConnectionWatchdogTimer.Interval = (connectionTimeoutSeconds + 5) * 1000;

            // The connect button stays disabled and the cancel button visible while the attempt
            // runs.
            EnableToolStipItem(m_ConnectToolStripButton, false);

            m_ConnectionInfo = connectionInfo;
            m_Connected = false;
            m_CancelConnection = false;
            m_AllowReceiveFromPanel = false;
            m_AllowSendToPanel = false;

            SetControlVisibility(m_CancelButton, true);
            ShowDockableControl(m_OutputView);

            UpdateGeneralStatus(string.Format(
                Program.ResourceManager.GetString("Connecting to PANEL_HOSTNAME ..."), m_ConnectionInfo.Hostname), Color.Black);

            // The event is reset so anything waiting on it blocks until CalculateChecksum finishes
            // for this attempt.
            m_ChecksumCalcDoneEvent.Reset();

            // This timestamp identifies the attempt. The worker thread and CalculateChecksum copy
            // it and compare it later, so results from a superseded attempt produce no messages or
            // signals.
            m_ConnectStartTimestamp = DateTime.Now;

            // The field stays null unless the smart-connect poll sees the panel reach the running
            // state.
            m_LastPanelState = null;

            // Seconds and minutes are converted to milliseconds; for example, an inactivity
            // timeout of 15 minutes gives 900000 ms.
            m_Connection = new Connection
            {
                ConnectionTimeoutMilliseconds = connectionTimeoutSeconds * 1000,
                HeartbeatTimeoutMilliseconds = heartbeatTimeoutSeconds * 1000,
                HeartbeatIntervalMilliseconds = heartbeatIntervalSeconds * 1000,
                FingerPrint = ValmemexSession.CurrentPanel.FingerPrint,
                InactivityTimeoutMilliseconds = inactivityTimeoutMinutes * 60 * 1000,
                Hostname = m_ConnectionInfo.Hostname,
                SshPort = m_SshPort
            };

			// The other ports sit at fixed offsets above the real-time port. With 6792 they become
			// Rest 6794, Xmodem 6795, CertificateInstallation 6796, Acs 6797 and Maintenance 6798.
			// When the real-time port is not positive, none are set here.
			int rtPort = m_ConnectionInfo.GetPort(SocketTypes.RealTime);
			if (rtPort > 0)
			{
				m_Connection.SetPort(SocketTypes.RealTime, rtPort);
				m_Connection.SetPort(SocketTypes.Rest, rtPort + 2);
				m_Connection.SetPort(SocketTypes.Xmodem, rtPort + 3);
				m_Connection.SetPort(SocketTypes.CertificateInstallation, rtPort + 4);
				m_Connection.SetPort(SocketTypes.Acs, rtPort + 5);
				m_Connection.SetPort(SocketTypes.Maintenance, rtPort + 6);
			}

            // Every handler that reacts to the link returns early once m_CancelConnection is set,
            // so a cancelled attempt raises no dialogs and no second disconnect. Bad data still
            // restarts the watchdog, since the panel is evidently sending.
            m_Connection.RealTimeSocket.BadDataReceived += (sender, packet) =>
            {
                if (m_CancelConnection)
                    return;

                RestartTimer(m_ConnectionWatchdogTimer);

                UpdateGeneralStatus(
                    string.Format(Program.ResourceManager.GetString("StatusBadDataReceived"),
                                  Convert.ByteArrayToString(packet.Data)),
                    Color.Blue);
            };
            // A missing heartbeat reply disconnects first. It then logs, updates the status and
            // shows a message box.
            m_Connection.HeartbeatTimeout += (sender, e) =>
            {
                if (m_CancelConnection)
                    return;
                DisconnectFromPanel(DisconnectTypes.DisconnectTimeout);

                if (m_Logger.IsInfoEnabled)
                    m_Logger.InfoFormat(
                        "Connection to {0} was closed because " +
                        "there was no response for a heartbeat received within {1} seconds",
                        m_ConnectionInfo.Hostname, heartbeatTimeoutSeconds);

                UpdateGeneralStatus(
                    string.Format(Program.ResourceManager.GetString("Connection to PANEL_HOSTNAME lost"),
                    m_ConnectionInfo.Hostname), Color.Red);

                ShowMessageBox(Program.ResourceManager.GetString("ConnectionLostErrorMessage"),
                               Program.ResourceManager.GetString("CommunicationErrorCaption"), MessageBoxButtons.OK,
                               MessageBoxIcon.Asterisk);
            };
            m_Connection.InactivityTimeout += (sender, e) =>
            {
                if (m_CancelConnection)
                    return;
                // The inactivity dialog has three outcomes. Abort or Cancel disconnects, and only
                // Abort also logs and informs the user. Retry resets the inactivity watchdog and
                // keeps the link.
                var result = ShowInactivityTimeout();
                if (result == DialogResult.Abort || result == DialogResult.Cancel)				
                {
                    DisconnectFromPanel(DisconnectTypes.DisconnectTimeout);

                    if (result == DialogResult.Abort)
                    {
                        if (m_Logger.IsInfoEnabled)
                            m_Logger.InfoFormat(
                                "Connection to {0} was closed due to a communication inactivity for {1} minutes",
                                m_ConnectionInfo.Hostname, inactivityTimeoutMinutes);

                        UpdateGeneralStatus(
                            string.Format(Program.ResourceManager.GetString("Connection to PANEL_HOSTNAME closed"), m_ConnectionInfo.Hostname),
                            Color.Red);

                        ShowMessageBox(Program.ResourceManager.GetString("CommunicationInactivityErrorMessage"),
                                       Program.ResourceManager.GetString("CommunicationInactivityCaption"),
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Asterisk);
                    }
                }
                else if (result == DialogResult.Retry)
                {
                    if (m_Connection != null)
                        m_Connection.ResetInactivityWatchdog();
                }
            };
            // A loss reported after a send or firmware update completes is ignored, because the
            // panel drops the link when it leaves those modes. Both flags are reset at the start
            // of each attempt.
            m_Connection.ConnectionLost += (sender, e) =>
            {
                //Extra check if exit from osDownload mode during file transfer
                if (sendOperationComeplete)
                {
                    return;
                }

                //Extra check if exit from firmware update mode during file transfer
                if (sendFWUpdateComeplete)
                {
                    return;
                }

                if (m_CancelConnection)
                    return;
                DisconnectFromPanel(DisconnectTypes.DisconnectTimeout);

                if (m_Logger.IsInfoEnabled)
                    m_Logger.InfoFormat("Connection to {0} was lost", m_ConnectionInfo.Hostname);

                UpdateGeneralStatus(
                    string.Format(Program.ResourceManager.GetString("Connection to PANEL_HOSTNAME lost"),
                                  m_ConnectionInfo.Hostname), Color.Red);

                ShowMessageBox(Program.ResourceManager.GetString("ConnectionLostErrorMessage"),
                               Program.ResourceManager.GetString("CommunicationErrorCaption"), MessageBoxButtons.OK,
                               MessageBoxIcon.Asterisk);
            };
            m_Connection.Disconnected += (sender, e) =>
            {
                if (m_CancelConnection)
                    return;
                DisconnectFromPanel(DisconnectTypes.Disconnect);
            };
            m_Connection.HeartbeatSent += (sender, e) =>
            {
                if (showExtraOutputMessages)
                {
                    AddOutputMessage("Heartbeat was sent", true);
                }
            };
            m_Connection.HeartbeatAckReceived += (sender, e) =>
            {
                if (showExtraOutputMessages)
                {
                    AddOutputMessage("Heartbeat ack received", true);
                }
            };
            // Authentication results and the callback request go to named handlers elsewhere on
            // the form. They are subscribed before the worker starts, so no result is missed.
            m_Connection.AuthenticationFailed += OnAuthenticationFailed;
            m_Connection.AuthenticationSuccessful += OnAuthenticationSuccessful;
            m_Connection.RealTimeSocket.CallbackNowReceived += OnCallbackNowReceived;

            // The opening sequence runs off the UI thread. It may first poll the panel state, then
            // calls ConnectToPanel(DateTime) with the timestamp captured at its start.
            m_ConnectionThread = new Thread(() =>
            {
                // The timestamp is captured before any blocking call, so the catch below can tell
                // whether a newer attempt or a cancel has replaced this one.
                var connectStartTimestamp = m_ConnectStartTimestamp;
                if (Settings.Default.SmartConnect)
                {
                    try
                    {
                        if (showExtraOutputMessages)
                        {
                            AddOutputMessage("Checking panel state", true);
                        }

                        string tmpMessage = string.Empty;
                        PanelState panelState = m_Connection.GetPanelState();
                        var panelStatus = panelState.PanelStatus.Status;
                        // Dots are removed before comparing, so "12.34.56" matches a stored
                        // "123456". An empty or missing serial number skips the check.
                        var panelSerialNumber = !string.IsNullOrEmpty(panelState.PanelSerialNumber) ? panelState.PanelSerialNumber.Replace(".", string.Empty) : string.Empty;
                        if (!string.IsNullOrEmpty(panelSerialNumber) && panelSerialNumber != ValmemexSession.CurrentPanel.SerialNumber)
                        {
                            // A serial number that differs from the selected panel aborts the
                            // attempt. The return below skips the open call and the watchdog
                            // restart.
                            CloseConnection();

                            AddOutputMessage(string.Format(Program.ResourceManager.GetString("PanelSerialNumber"), panelState.PanelSerialNumber), true);

                            UpdateGeneralStatus(
                                string.Format(Program.ResourceManager.GetString("Connection to PANEL_HOSTNAME aborted"), m_ConnectionInfo.Hostname), 
                                Color.Red);

                            // With this developer override, the panel's dot-stripped number is
                            // written into the current panel. The attempt is still aborted, and
                            // the next one will match.
                            if (Program.DeveloperOverrides.FixPanelProductIdIfInvalid)
                            {
                                ValmemexSession.CurrentPanel.SerialNumber = panelSerialNumber;
                                m_PropertyPageView.Refresh();
                                UpdateGeneralStatus(string.Format("Set Product Id to {0}", panelState.PanelSerialNumber), Color.Red);
                            }

                            ShowMessageBox(
                                string.Format(Program.ResourceManager.GetString("InvalidSerialNumberText"), panelState.PanelSerialNumber),
                                Program.ResourceManager.GetString("InvalidSerialNumberCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        if (showExtraOutputMessages && panelStatus.StartsWith("running", StringComparison.InvariantCultureIgnoreCase))
                        {
                            AddOutputMessage(string.Format(Program.ResourceManager.GetString("StatusPanelState"), panelState.PanelStatus.DisplayStatus), true);
                        }

                        // The loop polls once a second until the status starts with "running",
                        // ignoring case. Output is written only when the status text changes, so a
                        // panel stuck in one state logs it once.
                        while (!panelStatus.StartsWith("running", StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (panelStatus != tmpMessage)
                            {
                                tmpMessage = panelStatus;
                                AddOutputMessage(string.Format(Program.ResourceManager.GetString("StatusPanelState"), panelState.PanelStatus.DisplayStatus), true);
                                System.Windows.Forms.Application.DoEvents();
                            }

                            Thread.Sleep(1000);
                            panelState = m_Connection.GetPanelState();
                            panelStatus = panelState.PanelStatus.Status;
                            if (panelStatus.StartsWith("running", StringComparison.InvariantCultureIgnoreCase))
                            {
                                AddOutputMessage(string.Format(Program.ResourceManager.GetString("StatusPanelState"), panelState.PanelStatus.DisplayStatus), true);
                            }
                        }

                        // Only a panel that reached running is stored. Failures jump to the catch
                        // and leave the field null.
                        m_LastPanelState = panelState;
                    }
                    catch (Exception ex)
                    {
                        // Polling errors are logged only for a current, uncancelled attempt. In
                        // either case execution falls through to the open attempt, so smart
                        // connect never blocks a connection by failing.
                        if (!m_CancelConnection && connectStartTimestamp == m_ConnectStartTimestamp)
                        {
                            if (m_Logger.IsErrorEnabled)
                            {
                                m_Logger.Error("GetPanelState failed", ex);
                            }

                            if (showExtraOutputMessages)
                            {
                                AddOutputMessage(string.Format("GetPanelState returned the following error: {0}", ex.Message), true);
                            }
                        }
                    }
                }

                // This is the same thread, so the open call blocks the worker rather than the
                // form.
                ConnectToPanel(connectStartTimestamp);

				// if everything's good, make sure we reset the watchdog timer
				if (m_Connection != null)
                    RestartTimer(m_ConnectionWatchdogTimer);

                // Clearing the reference marks that no connection worker is running.
                m_ConnectionThread = null;
            });
            m_ConnectionThread.Start();
		}

		private void ConnectToPanel(DateTime connectStartDateTime)
        {
            try
            {
                // The manufacture-user status is reset to NotReceived before each open, so a value
                // from an earlier session is not carried over.
                m_ManufactureUserStatusType = ManufactureUserStatusType.NotReceived;

                // This subscription is made before any open call, so messages without an
                // identifier are handled from the start of the session.
                m_Connection.RealTimeSocket.EventMessageNoSiidReceived += OnEventMessageNoSiidReceived;

                if (m_ConnectionType == ConnectTypes.PPP)
                {
                    // An empty challenge phrase means the dial-up open, which offers the phone
                    // number for a possible callback. Once OnCallbackNowReceived or other code
                    // sets a phrase, the callback open presents it instead.
                    if (string.IsNullOrEmpty(m_CallbackChallengePhrase))
                    {
                        // the first time through the panel doesn't know me
                        // so when connect, I offer the phone number in case
                        // the panel is going to call me back. This is an
                        // important transaction because presumably the 
                        // panel doesn't know my phone number and so couldn't
                        // possibly have called me. The panel may not call,
                        // and that's okay because this connect will be considered
                        // successful.

                        var connectionIdentifier = string.Empty;

						m_Connection.OpenOnDialup(m_ConnectionInfo.UserID, m_ConnectionInfo.Passcode, ValmemexSession.CurrentPanel.VALMEMEXPhoneNumber, connectionIdentifier);
                    }
                    else
                    {
                        // once we've missed this syncrhonization, we know the
                        // panel knows me, so we open that way and present the
                        // challenge phrase for the panel to call us back, not
                        // the other way around which is more common.
                        m_Connection.OpenOnCallback(
                            m_ConnectionInfo.UserID,
                            m_ConnectionInfo.Passcode,
                            m_CallbackChallengePhrase);
                    }
                }
                else
                {
					m_Connection.Open(m_ConnectionInfo.UserID, m_ConnectionInfo.Passcode);
                }
            }
            catch (Exception ex)
            {
				// A fingerprint mismatch is recognised only by the "PanelFingerPrint" entry in the
				// exception's Data. Every other exception goes to the final branch.
				if (ex.Data != null && ex.Data["PanelFingerPrint"] != null)
				{ // This means it is a fingerprint mismatch
					string messageBoxText;

					// A stored fingerprint that differs from the panel's gives the mismatch text.
					// When none is stored, or it equals the panel's, the new-key text is shown.
					if (!string.IsNullOrEmpty(ValmemexSession.CurrentPanel.FingerPrint) && ex.Data["PanelFingerPrint"].ToString() != ValmemexSession.CurrentPanel.FingerPrint)
					{
						messageBoxText = Program.ResourceManager.GetString("MismatchServerHostKey") + string.Format(Program.ResourceManager.GetString("ServerHostKeyMessage"), ex.Data["PanelFingerPrint"].ToString());
					}
					else
					{
						messageBoxText = Program.ResourceManager.GetString("NewServerHostKey") + string.Format(Program.ResourceManager.GetString("ServerHostKeyMessage"), ex.Data["PanelFingerPrint"].ToString());
					}

					var dialogResult = ShowMessageBox(
						messageBoxText,
						Program.ResourceManager.GetString("CommunicationErrorCaption"),
						MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
						;

					if (dialogResult == DialogResult.Yes)
					{
						try
						{
							// An accepted key is set on both the panel and the live connection. It
							// is then saved in its own NHibernate session and transaction, so a
							// save failure aborts before any retry.
							ValmemexSession.CurrentPanel.FingerPrint = ex.Data["PanelFingerPrint"].ToString();
							m_Connection.FingerPrint = ValmemexSession.CurrentPanel.FingerPrint;
							IPanelDao panelDao = new NHibernateDaoFactory().GetPanelDao();

							using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
							{
								using (ITransaction transaction = session.BeginTransaction())
								{
									panelDao.SavePanelFingerPrint(session, ValmemexSession.CurrentPanel);
									transaction.Commit();
								}
							}
						}
						catch (Exception ex2)
						{
							if (m_Logger.IsErrorEnabled)
								m_Logger.Error("Error in saving Fingerprint to database", ex2);

							CloseConnection();

							UpdateGeneralStatus(
								string.Format(Program.ResourceManager.GetString("Connection to PANEL_HOSTNAME failed"), m_ConnectionInfo.Hostname),
								Color.Red);

							var exceptionMessage = string.IsNullOrEmpty(ex.Message) ?
								string.Format(Program.ResourceManager.GetString("Connection to PANEL_HOSTNAME failed"), m_ConnectionInfo.Hostname) : ex2.Message;
							ShowMessageBox(
								exceptionMessage,
								Program.ResourceManager.GetString("CommunicationErrorCaption"),
								MessageBoxButtons.OK,
								MessageBoxIcon.Error);

							return;
						}

						// After a successful save the open is retried with the same timestamp. If
						// the retry fails again, it goes through this same handler.
						ConnectToPanel(connectStartDateTime);
					}
					else if (!m_CancelConnection && connectStartDateTime == m_ConnectStartTimestamp)
					{

						if (m_Logger.IsErrorEnabled)
							m_Logger.Error("Error Connecting to Panel", ex);

						CloseConnection();

						UpdateGeneralStatus(
							string.Format(Program.ResourceManager.GetString("Connection to PANEL_HOSTNAME failed"), m_ConnectionInfo.Hostname),
							Color.Red);
					}
				}
				else if (!m_CancelConnection && connectStartDateTime == m_ConnectStartTimestamp)
				{

					// General failures of a current, uncancelled attempt are logged, the
					// connection is closed, and the exception text is shown. A generic "failed"
					// text is used when the exception has no message.
					if (m_Logger.IsErrorEnabled)
						m_Logger.Error("Error Connecting to Panel", ex);

					CloseConnection();

					UpdateGeneralStatus(
						string.Format(Program.ResourceManager.GetString("Connection to PANEL_HOSTNAME failed"), m_ConnectionInfo.Hostname),
						Color.Red);

					var exceptionMessage = string.IsNullOrEmpty(ex.Message) ?
						string.Format(Program.ResourceManager.GetString("Connection to PANEL_HOSTNAME failed"), m_ConnectionInfo.Hostname) : ex.Message;
					ShowMessageBox(
						exceptionMessage,
						Program.ResourceManager.GetString("CommunicationErrorCaption"),
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}
            }
        }

        /// <summary>
        /// Computes the configuration checksum on its own thread and signals
        /// m_ChecksumCalcDoneEvent when done, so callers can wait for m_Checksum.
        /// </summary>
        private void CalculateChecksum()
        {
            new Thread(() =>
            {
                var configManager = new ConfigManager();
                // A failure to convert the gateway configuration to binary is logged and shown as
                // a warning from within the checksum thread.
                configManager.CaldelioConvertToBinError += (sender, ex) =>
                {
                    if (m_Logger.IsErrorEnabled)
                        m_Logger.Error("Error converting CALDELIO Gateway configuration to binary", ex);
                    ShowMessageBox(Program.ResourceManager.GetString("ConversionToBinErrorText"),
                                   Program.ResourceManager.GetString("ConversionErrorCaption"), MessageBoxButtons.OK,
                                   MessageBoxIcon.Warning);
                };

                m_ChecksumCalcDoneEvent.Reset();

                // The attempt timestamp is captured so a result belonging to an older connection
                // does not signal waiters of a newer one.
                var connectStartTimestamp = m_ConnectStartTimestamp;

                try
                {
                    m_Checksum = configManager.CalcChecksum(
                        ValmemexSession.CurrentPanel,
                        StaticConfigFileHelper.BehaviorProfileFilePath(),
                        StaticConfigFileHelper.LprFilePath(ValmemexSession.CurrentPanel),
                        ApplicationDetails.ProductVersion,
                        Program.ApplicationOverrides.PreserveTempFolder);
                }
                catch (FileNotFoundException fnfexc)
                {
                    if (m_Logger.IsErrorEnabled)
                        m_Logger.Error("CalculateChecksum Failed", fnfexc);

                    ShowMessageBox(
                        string.Format(Program.ResourceManager.GetString("CalcChecksumStaticConfigFileNotFound FILENAME"), fnfexc.FileName),
                        Program.ResourceManager.GetString("PublishFailedCaption"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }

                // The event is set only if no new connect attempt started during the calculation.
                // A newer attempt has already reset it and keeps it for its own result.
                if (connectStartTimestamp == m_ConnectStartTimestamp)
                    m_ChecksumCalcDoneEvent.Set();
            }).Start();
        }

        /// <summary>
        /// Re-establishes the PPP link using the name saved by the initial dial, and refreshes the
        /// panel hostname from the new link.
        /// </summary>
        private void PppReconnect()
        {
            // The work is marshalled onto the UI thread, because the dial uses the form's Handle.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(PppReconnect));
                return;
            }

            // An existing link is hung up before redialing, so the handle is replaced rather than
            // duplicated.
            if (m_PppConnection != IntPtr.Zero)
            {
                RAS.InternetHangUp(m_PppConnection, 0);
            }

            var ret = (ReturnCodes)RAS.InternetDial(Handle, m_PppConnectionName, 2, ref m_PppConnection, 0);

            m_PppConnected = ret == 0;

            // After a successful redial it waits five seconds, as the initial connect does, before
            // reading the projection. It then updates m_ConnectionInfo.Hostname. The m_Connection
            // already created keeps the hostname it was given.
            if (m_PppConnected)
            {
                Thread.Sleep(5000);
                var ppp_ip = new RasPppIp();
                var ppp_ip_size = (uint)ppp_ip.dwSize;

                RAS.RasGetProjectionInfo(m_PppConnection, RasProjection.IP, ppp_ip, ref ppp_ip_size);
                m_ConnectionInfo.Hostname = ppp_ip.szServerIpAddress;
            }
        }

    }
}
