/*
 * Controls which panel commands the main form offers, reacts to real-time messages from a
 * connected panel, and runs the send-configuration flow. EnablePanelCommunication switches the
 * toolstrip on connect or disconnect and attaches or detaches the real-time socket handlers.
 * EnableDisableToolStripButtonsForOperator re-applies operator permissions after a panel refresh.
 * The handlers report panel replies in the output window and lock or unlock buttons.
 * OnSendToolStripButtonClick runs a series of checks and then shows SendToPanelForm modally,
 * routing its events back into this form. Shared state is ValmemexSession (Connected,
 * CurrentPanel, Operator), m_Connection, and m_ManufactureUserStatusType, which the no-SIID event
 * handler sets and the send click reads.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using System.ServiceProcess;
using Syncfusion.Windows.Forms.Tools;
using Microsoft.Win32;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.MAP.Communication;
using Ixdalin.MAP.Communication.Common;
using Ixdalin.MAP.Core;
using Ixdalin.Utilities;
using Migrator;
using System.Transactions;
using Ixdalin.VALMEMEX.Reporting;
using System.Deployment.Application;
using System.Configuration;
using ICSharpCode.SharpZipLib.Zip;
using System.Management;
using System.Security.Cryptography;
using Ixdalin.VALMEMEX.ZalnoNexConfig;
using GlobalizedResourceManager = Ixdalin.VALMEMEX.Domain.GlobalizedResourceManager;

namespace Ixdalin.VALMEMEX.Win.UI
{
	public partial class MainWinForm : Syncfusion.Windows.Forms.Tools.RibbonForm
	{
    /// <summary>
    /// Sets the enabled state of panel commands from the operator's permissions. When called off
    /// the UI thread, it re-runs itself synchronously through Invoke and returns, so controls are
    /// only touched on the UI thread. When the session is not connected, neither block runs and
    /// every control keeps its previous state.
    /// </summary>
    private void EnableDisableToolStripButtonsForOperator()
		{
      if (this.InvokeRequired)
      {
        Invoke(new EnableDisableToolStripButtonsForOperatorHandler(EnableDisableToolStripButtonsForOperator));
        return;
      }

			if (m_Logger.IsInfoEnabled)
      {
          m_Logger.InfoFormat("Start EnableDisableToolStripButtonsForOperator");
      }
			// A connected panel with P1 firmware always gets Send, Receive and Reboot disabled,
			// whatever the operator is allowed; other connected panels get them from the matching
			// permission.
			if(ValmemexSession.CurrentPanel != null && ValmemexSession.CurrentPanel.PanelFirmwareVersionType == PanelFirmwareVersionTypes.P1 && ValmemexSession.Connected)
			{
				m_SendToolStripButton.Enabled = false;
				m_ReceiveToolStripButton.Enabled = false;
				m_RebootToolStripMenuItem.Enabled = false;
			}
			else if(ValmemexSession.Connected)
			{
				m_SendToolStripButton.Enabled = (ValmemexSession.Operator.CanSendToPanel());
				m_ReceiveToolStripButton.Enabled = (ValmemexSession.Operator.CanRetrieveFromPanel());
				m_RebootToolStripMenuItem.Enabled = (ValmemexSession.Operator.CanSendToPanel());
			}

			if(ValmemexSession.Connected)
			{
				m_GetCurrentHistoryToolStripButton.Enabled = ValmemexSession.Operator.CanRetrieveFromPanel();
				m_ChangePasscodeToolStripButton.Enabled = ValmemexSession.Operator.CanChangeValmemexPasscode();
				m_RefreshDiagToolStripButton.Enabled = ValmemexSession.Operator.CanRunPanelDiagnostics();
				m_GetCertificateToolStripButton.Enabled = ValmemexSession.Operator.CanRetrieveFromPanel();
				m_MapCleanupToolStripButton.Enabled = ValmemexSession.Operator.CanCleanupPanel();
				m_UpdateSoftwareToolStripButton.Enabled = ValmemexSession.Operator.CanUpdateFirmware();
                if (ValmemexSession.CurrentPanel != null)
                {                       
                   // The logo item needs both conditions: the firmware type's integer value must
                   // be at least m_CreateConnectIconIndex, and the operator must be allowed to
                   // send. With no current panel the item is left as it was.
                   m_ChangeKPLogoMenuItem.Enabled = ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= m_CreateConnectIconIndex)
                        && (ValmemexSession.Operator.CanSendToPanel());                
                }
				
				m_SyncDateTimeToolStripButton.Enabled = ValmemexSession.Operator.CanSendToPanel();				
			}
		}

		/// <summary>
		/// Called with true on connect and false on disconnect. Connect is enabled as the inverse
		/// of enable. Every permission-based item is ANDed with enable, so passing false turns them
		/// all off regardless of permissions, while Check Sync and Network Configuration follow
		/// enable alone. The method marshals to the UI thread the same way
		/// EnableDisableToolStripButtonsForOperator does.
		/// </summary>
		private void EnablePanelCommunication(bool enable)
		{
      if (this.InvokeRequired)
      {
        Invoke(new EnablePanelCommunicationHandler(EnablePanelCommunication), new object[ 1 ] { enable });
        return;
      }

			if (m_Logger.IsInfoEnabled)
      {
          m_Logger.InfoFormat("Start EnablePanelCommunication ({0})", enable);
      }
			m_ConnectToolStripButton.Enabled = !enable;
			m_DisconnectToolStripDropDownButton.Enabled = enable;
            m_NoRebootToolStripMenuItem.Enabled = enable;
            m_RebootToolStripMenuItem.Enabled = enable;
			// ValmemexSession.Connected is checked here and not the enable argument, so the P1 lock
			// follows the session state at the moment of the call.
			if(ValmemexSession.CurrentPanel != null && ValmemexSession.CurrentPanel.PanelFirmwareVersionType == PanelFirmwareVersionTypes.P1 && ValmemexSession.Connected)
			{
				m_SendToolStripButton.Enabled = false;
				m_ReceiveToolStripButton.Enabled = false;
				m_RebootToolStripMenuItem.Enabled = false;
			}
			else
			{
				m_SendToolStripButton.Enabled = (enable && ValmemexSession.Operator.CanSendToPanel());
				m_ReceiveToolStripButton.Enabled = (enable && ValmemexSession.Operator.CanRetrieveFromPanel());
				m_RebootToolStripMenuItem.Enabled = (enable && ValmemexSession.Operator.CanSendToPanel());
			}
			m_UpdateSoftwareToolStripButton.Enabled = (enable && ValmemexSession.Operator.CanSendToPanel());
			m_GetCurrentHistoryToolStripButton.Enabled = (enable && ValmemexSession.Operator.CanRetrieveFromPanel());
			m_ChangePasscodeToolStripButton.Enabled = enable && ValmemexSession.Operator.CanChangeValmemexPasscode();
			m_RefreshDiagToolStripButton.Enabled = enable && ValmemexSession.Operator.CanRunPanelDiagnostics();

			m_GetCertificateToolStripButton.Enabled = enable && ValmemexSession.Operator.CanRetrieveFromPanel();
			m_CheckSyncToolStripButton.Enabled = enable;
            m_NetworkConfigurationToolStripButton.Enabled = enable;
			m_MapCleanupToolStripButton.Enabled = (enable && ValmemexSession.Operator.CanCleanupPanel());
			m_UpdateSoftwareToolStripButton.Enabled = (enable && ValmemexSession.Operator.CanUpdateFirmware());
            // Without a current panel the logo item keeps its previous state, because its rule
            // needs the panel's firmware type.
            if (ValmemexSession.CurrentPanel != null)
            {                       
                m_ChangeKPLogoMenuItem.Enabled = ((int)ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= m_CreateConnectIconIndex)
                     && (enable) && (ValmemexSession.Operator.CanSendToPanel());                
            }  
			m_SyncDateTimeToolStripButton.Enabled = (enable && ValmemexSession.Operator.CanSendToPanel());
			#region VERRTICAL AND PORTABLE PANEL SPECIFIC FEATURES DISABLING
            //Disable the cancel button on Main WinForm
			m_CancelButton.Visible = false;
			#endregion VERRTICAL AND PORTABLE PANEL SPECIFIC FEATURES DISABLING

			// Handlers are attached only when m_Connection and its RealTimeSocket both exist;
			// otherwise the form gets no real-time updates for this connection. C# events accept
			// duplicate subscriptions, so each call with true adds another copy, and every handler
			// runs once per copy until a call with false removes them.
			if (enable)
			{
				if (m_Connection != null && m_Connection.RealTimeSocket != null)
				{
					m_Connection.RealTimeSocket.AreaStatusReceived += OnAreaStatusReceived;
					m_Connection.RealTimeSocket.ArmingStateChangeReceived += OnAreaArmingStateChangeReceived;
					m_Connection.RealTimeSocket.EventMessageOneSiidReceived += OnEventMessageOneSiidReceived;
					m_Connection.RealTimeSocket.InternalProgramReceived += OnAreaInternalProgramReceived;
					m_Connection.RealTimeSocket.ArmingDeviceStatusReceived += OnArmingDeviceStatusReceived;
					m_Connection.RealTimeSocket.PointStatusReceived += OnPointStatusReceived;
					m_Connection.RealTimeSocket.OutputStatusReceived += OnOutputStatusReceived;
					m_Connection.RealTimeSocket.DeviceStatusReceived += OnDeviceStatusReceived;
					m_Connection.RealTimeSocket.SimPinStatusReceived += OnSimPinStatusReceived;
					m_Connection.RealTimeSocket.DeactivateStatusReceived += OnDeactivateStatusReceived;
					m_Connection.RealTimeSocket.BlockStatusReceived += OnBlockStatusReceived;
					m_Connection.RealTimeSocket.BypassStatusReceived += OnBypassStatusReceived;
					m_Connection.RealTimeSocket.EventMessageTwoSiidReceived += OnEventMessageTwoSiidReceived;
                    m_Connection.RealTimeSocket.UserDatabaseSizeThresholdValueReceived += OnUserDatabaseSizeThresholdValueReceived;
					m_Connection.RealTimeSocket.DeviceBDBInformationReceived += OnDeviceBDBInformationReceived;
					m_Connection.RealTimeSocket.CALDELIODiagnosticDataReceived += OnCALDELIODiagnosticDataReceived;
					m_Connection.RealTimeSocket.CALDELIODiagnosticStatusReceived += OnCALDELIODiagnosticStatusReceived;
					m_Connection.RealTimeSocket.ConfigStatusUpdateFailedReceived += OnConfigStatusUpdateFailedReceived;
                  m_Connection.RealTimeSocket.PanelStatusReceived += OnPanelStatusReceived;
                  m_Connection.RealTimeSocket.TestAlarmRequestStatusReceived += OnTestAlarmRequestStatusReceived;


				}
			}
			else
			{
				// Each docking call sits in its own empty catch, so a failure hiding one view does
				// not stop hiding the other, clearing the flags, or detaching the socket handlers
				// below.
				try
				{
					m_DockingManager.SetDockVisibility(m_DiagnosticsView, false);
				}
				catch
				{
				}
				try
				{
					m_DockingManager.SetDockVisibility(m_ActionButtonView, false);
				}
				catch
				{
				}
				// These flags stay false after a disconnect until other code sets them again,
				// which keeps the views from being offered without a connection.
				m_AllowDiagnosticsView = false;
				m_AllowActionButtonView= false;
				// Removing a handler that is not attached does nothing, so this list can safely
				// include OnEventMessageNoSiidReceived, which the enable branch above does not
				// attach.
				if (m_Connection != null && m_Connection.RealTimeSocket != null)
				{
					m_Connection.RealTimeSocket.AreaStatusReceived -= OnAreaStatusReceived;
					m_Connection.RealTimeSocket.ArmingStateChangeReceived -= OnAreaArmingStateChangeReceived;
					m_Connection.RealTimeSocket.EventMessageOneSiidReceived -= OnEventMessageOneSiidReceived;
					m_Connection.RealTimeSocket.InternalProgramReceived -= OnAreaInternalProgramReceived;
					m_Connection.RealTimeSocket.ArmingDeviceStatusReceived -= OnArmingDeviceStatusReceived;
					m_Connection.RealTimeSocket.PointStatusReceived -= OnPointStatusReceived;
					m_Connection.RealTimeSocket.OutputStatusReceived -= OnOutputStatusReceived;
					m_Connection.RealTimeSocket.DeviceStatusReceived -= OnDeviceStatusReceived;
					m_Connection.RealTimeSocket.SimPinStatusReceived -= OnSimPinStatusReceived;
					m_Connection.RealTimeSocket.DeactivateStatusReceived -= OnDeactivateStatusReceived;
					m_Connection.RealTimeSocket.BlockStatusReceived -= OnBlockStatusReceived;
					m_Connection.RealTimeSocket.BypassStatusReceived -= OnBypassStatusReceived;
					m_Connection.RealTimeSocket.EventMessageTwoSiidReceived -= OnEventMessageTwoSiidReceived;
					m_Connection.RealTimeSocket.CALDELIODiagnosticDataReceived -= OnCALDELIODiagnosticDataReceived;
					m_Connection.RealTimeSocket.CALDELIODiagnosticStatusReceived -= OnCALDELIODiagnosticStatusReceived;
					m_Connection.RealTimeSocket.DeviceBDBInformationReceived -= OnDeviceBDBInformationReceived;
					m_Connection.RealTimeSocket.ConfigStatusUpdateFailedReceived -= OnConfigStatusUpdateFailedReceived;
                    m_Connection.RealTimeSocket.UserDatabaseSizeThresholdValueReceived -= OnUserDatabaseSizeThresholdValueReceived;
                    m_Connection.RealTimeSocket.PanelStatusReceived -= OnPanelStatusReceived;
                    m_Connection.RealTimeSocket.EventMessageNoSiidReceived -= OnEventMessageNoSiidReceived;
                    m_Connection.RealTimeSocket.TestAlarmRequestStatusReceived -= OnTestAlarmRequestStatusReceived;

				}
			}

			if (m_Logger.IsInfoEnabled)
			{
				m_Logger.InfoFormat("End EnablePanelCommunication ({0})", enable);
			}
		}

        /// <summary>
        /// Handles two kinds of no-SIID events. For PanelPrivilegedCondition, Condition 0 means the
        /// panel is busy and locks Refresh and the action buttons; any other value unlocks them.
        /// For ManufactureUserLoginLogState, 0 maps to LoggedIn, 1 to LoggedOut and anything else
        /// to NotReceived. The send click reads that state and blocks sending only on LoggedOut, so
        /// Condition 2 (NotReceived) still allows a send.
        /// </summary>
        private void OnEventMessageNoSiidReceived(object sender, EventMessageNoSiidReceivedEventArgs e)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Received event {0}", e.EventType.ToString());
            }
            if (Program.ApplicationOverrides.ShowExtraOutputMessages)
            {
                AddOutputMessage(string.Format("Received panel status for Refresh command : {0}", e.EventType.ToString()),
                    true);
            }
         
            if (e.EventType == EventMessageNoSiidTypes.PanelPrivilegedCondition)
            {
                if (e.Condition == 0)
                {
                    AddOutputMessage(Program.ResourceManager.GetString("PanelRefreshBusy"), true);
                    EnableToolStipItem(m_RefreshDiagToolStripButton, false);
                    // The action button view may not exist yet, so it is checked before use.
                    if (m_ActionButtonView != null)
                    {
                        m_ActionButtonView.EnableButtons(false);
                    }
                }
                else
                {
                    AddOutputMessage(Program.ResourceManager.GetString("PanelRefreshNotBusy"), true);
                    EnableToolStipItem(m_RefreshDiagToolStripButton, true);
                    if (m_ActionButtonView != null)
                    {
                        m_ActionButtonView.EnableButtons(true);
                    }
                }
            }

            if (e.EventType == EventMessageNoSiidTypes.ManufactureUserLoginLogState)
            {
                if(e.Condition == 0)
                {
                    this.m_ManufactureUserStatusType = ManufactureUserStatusType.LoggedIn;
                }
                else if (e.Condition == 1)
                {
                    this.m_ManufactureUserStatusType = ManufactureUserStatusType.LoggedOut;
                }
                else
                {
                    this.m_ManufactureUserStatusType = ManufactureUserStatusType.NotReceived;
                }
            }
        }

        /// <summary>
        /// Reacts to the phases of a panel refresh. Busy, in-progress and accepted lock every
        /// toolstrip button. Completed, or any other status, unlocks them all, and then
        /// EnableDisableToolStripButtonsForOperator narrows them back to what the operator's
        /// permissions and the P1 rule allow.
        /// </summary>
        private void OnPanelStatusReceived(object sender, PanelStatusReceivedEventArgs e)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Received panel status for Refresh command");
            }
            if (Program.ApplicationOverrides.ShowExtraOutputMessages)
            {
                AddOutputMessage(
                    string.Format("Received panel status for Refresh command : {0}", e.Status.ToString()),
                    true);
            }
            if (e.Status == PanelStatusTypes.RefreshBusy)
            {
                AddOutputMessage(Program.ResourceManager.GetString("PanelRefreshBusy"), true);
                EnableDisableToolStripButtons(false);
            }
            else if (e.Status == PanelStatusTypes.RefreshReqInProgress)
            {
                AddOutputMessage(Program.ResourceManager.GetString("PanelRefreshReqInProgress"), true);
                EnableDisableToolStripButtons(false);
            }
            else if (e.Status == PanelStatusTypes.RefreshReqAccepted)
            {
                AddOutputMessage(Program.ResourceManager.GetString("PanelRefreshReqAccepted"), true);
                EnableDisableToolStripButtons(false);
            }
            else if (e.Status == PanelStatusTypes.RefreshReqCompleted)
            {
                AddOutputMessage(Program.ResourceManager.GetString("PanelRefreshReqCompleted"), true);
                EnableDisableToolStripButtons(true);
                EnableDisableToolStripButtonsForOperator();
            }
            else
            {
                // Any status not listed above is reported as an error but still unlocks the
                // toolbar, so an unexpected reply cannot leave the form disabled.
                AddOutputMessage(Program.ResourceManager.GetString("PanelRefreshReqError"), true);
                EnableDisableToolStripButtons(true);
                EnableDisableToolStripButtonsForOperator();
            }
            
        }

        /// <summary>
        /// Turns the SIID reported by the panel into its database form and finds the first IP
        /// receiver in IPReceiverListPP with the same SIID string. With no match, only a generic
        /// message is shown and nothing is logged. Otherwise each result type picks a resource
        /// format string, with the receiver name as argument {0}.
        /// </summary>
        private void OnTestAlarmRequestStatusReceived(object sender, TestAlarmRequestStatusReceivedEventArgs e)
        {
            // GetSiidForDatabase is needed because receivers are stored with the database form of
            // the SIID, which the panel does not report.
            string sIID = ValmemexSession.CurrentPanel.GetSiidForDatabase(e.Status.SIID);
            IPReceiver ipReceiver = ValmemexSession.CurrentPanel.IPCommunicator.IPReceiverListPP.Find(rec => rec.SIID == sIID);
            if (ipReceiver == null)
            {
                AddOutputMessage(Program.ResourceManager.GetString("TestAlarmIncorrectReceiverSIID"), true);
                return;
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Received status for Test Alarm command for IP Receiver: " + ipReceiver.Name);
            }            

            if (e.Status.TestAlarmRequestStatusTypes == TestAlarmRequestStatusTypes.Accepted)
            {
                AddOutputMessage(string.Format(Program.ResourceManager.GetString("TestAlarmSuccessMsg"), ipReceiver.Name), true);
            }
            else if (e.Status.TestAlarmRequestStatusTypes == TestAlarmRequestStatusTypes.UnknownIPReceiver)
            {
                AddOutputMessage(string.Format(Program.ResourceManager.GetString("TestAlarmUnknownIPReceiverMsg"), ipReceiver.Name), true);
            }
            else if (e.Status.TestAlarmRequestStatusTypes == TestAlarmRequestStatusTypes.ConnectionTimeout)
            {
                AddOutputMessage(string.Format(Program.ResourceManager.GetString("TestAlarmConnectionFailedMsg"), ipReceiver.Name), true);
            }
            else if (e.Status.TestAlarmRequestStatusTypes == TestAlarmRequestStatusTypes.CommunicationFailed)
            {
                AddOutputMessage(string.Format(Program.ResourceManager.GetString("TestAlarmCommunicationFailedMsg"), ipReceiver.Name), true);
            }
            else if (e.Status.TestAlarmRequestStatusTypes == TestAlarmRequestStatusTypes.ResponseTimeout)
            {
                AddOutputMessage(string.Format(Program.ResourceManager.GetString("TestAlarmReqResponseTimeoutMsg"), ipReceiver.Name), true);
            }
            else
            {
                // Result types not named above fall through to the generic error message.
                AddOutputMessage(string.Format(Program.ResourceManager.GetString("TestAlarmReqErrorMsg"), ipReceiver.Name), true);
            }
        }

		/// <summary>
		/// Only the armed-panel rejection code is reported in the general status; every other
		/// response code is ignored here.
		/// </summary>
		private void OnConfigStatusUpdateFailedReceived(object sender, FileUpdateResponseTypes e)
		{
			if (e == FileUpdateResponseTypes.StatusCodeArmed)
			{
				UpdateGeneralStatus(Program.ResourceManager.GetString("PanelArmedRequestToUpdateFirmwareRejectedError"), Color.Red);
			}
		}

		/// <summary>
		/// Handles the Send toolstrip click. On firmware MAP4_40 or later, the RSA key-size file
		/// and the MD5 fingerprint are written before any other check. A send that is later
		/// refused, or cancelled at the confirmation, has therefore already rewritten both. After
		/// that, the checks run in order, and the first one that fails ends the click:
		/// manufacture-user logout, unsaved panel, the send-allowed flag, behavior profile file,
		/// LPR file, then user confirmation.
		/// </summary>
		private void OnSendToolStripButtonClick(object sender, EventArgs e)
		{
            if ((int)(ValmemexSession.CurrentPanel.PanelFirmwareVersionType) >= ((int)PanelFirmwareVersionTypes.MAP4_40) && ValmemexSession.Connected)
            {
                // The target folder is not created here, so File.Create throws
                // DirectoryNotFoundException if C:\VALMEMEXMapLogs is absent, and the exception escapes
                // the click handler before any check below has run.
                string filename = @"C:\VALMEMEXMapLogs\rsakeyfile.txt";
                string fileContent = "1"; //Setting default value of sshkey to 1024.
                if(ValmemexSession.CurrentPanel.SshKeySize == SshKeySize.TwoZeroFourEight)
                    fileContent = "0"; // SSH Key is 2048 bits

                using (FileStream fs = File.Create(filename))
                {
                    // Add some text to file    
                    Byte[] title = new UTF8Encoding(true).GetBytes(fileContent);
                    // fileContent is a single ASCII digit, and UTF8Encoding.GetBytes does not add
                    // a byte order mark, so this writes exactly one byte: "0" for 2048-bit keys
                    // and "1" otherwise.
                    fs.Write(title, 0, fileContent.Length);
                }

                //- SSH Fingerprint file-----------------
                if (ValmemexSession.Connected)
                {
                    String fingerPrint = String.Empty;

                    // The fingerprint is stored on the current panel object, so later code can use
                    // it without asking the connection again.
                    fingerPrint = this.m_Connection.GetFingerPrint_MD5();
                    ValmemexSession.CurrentPanel.FingerPrint_MD5 = fingerPrint;
                }
            }


            /*DEVICE_STATUS is only applicable before 4.2.3 panels. 
             * Seeing this issue coming 4.2.3 onwards where config is sent without last SaaS Client configuration
             * This is because in 4.2.3 onwards we added login mechanism for Manufacture user, but user can log out of his session 
             * anytime before sending the config. So sending user details into config only introduced with 4.2.3 */
            if ((int)(ValmemexSession.CurrentPanel.PanelFirmwareVersionType) >= ((int)PanelFirmwareVersionTypes.MAP4_23) && ValmemexSession.Connected)
            {
                // Only an explicit LoggedOut state blocks the send; LoggedIn and NotReceived both
                // let it continue.
                if (this.m_ManufactureUserStatusType == ManufactureUserStatusType.LoggedOut)
                {
                    ShowMessageBox(Program.ResourceManager.GetString("NotAllowedConfigUpdate"), GlobalizedResourceManager.GetString("ErrorOccuredCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
			// The panel account must be saved before sending; the warning tells the user, and the
			// method stops.
			if (!ValmemexSession.CurrentPanel.PanelPersisted)
			{
				ShowMessageBox(Program.ResourceManager.GetString("PanelAccountNotSavedWarningText"),
					Program.ResourceManager.GetString("PanelAccountNotSavedWarningCaption"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning,
					MessageBoxDefaultButton.Button1);

				return;
			}

			// When m_AllowSendToPanel is false the click does nothing and shows no message.
			if (!m_AllowSendToPanel)
			{
				return;
			}
			else if (!StaticConfigFileHelper.BehaviorProfileExists())
			{
				// The missing file's full path is put into the message, so the user can see which
				// static configuration file is absent.
				ShowMessageBox(string.Format(Program.ResourceManager.GetString("StaticConfigFileNotFound FILENAME"),
					StaticConfigFileHelper.BehaviorProfileFilePath()),
					Program.ResourceManager.GetString("SendToPanelFailedCaption"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Error,
					MessageBoxDefaultButton.Button1);

				return;
			}
			else if (!StaticConfigFileHelper.LprFileExists(ValmemexSession.CurrentPanel))
			{
                ShowMessageBox(string.Format(Program.ResourceManager.GetString("StaticConfigFileNotFound FILENAME"),
                    StaticConfigFileHelper.LprFilePath(ValmemexSession.CurrentPanel)),
					Program.ResourceManager.GetString("SendToPanelFailedCaption"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Error,
					MessageBoxDefaultButton.Button1);

				return;
			}

			// The error list is cleared before a new attempt, so errors from an earlier validation
			// are not shown next to the new results.
			m_ErrorListView.LoadErrors(new List<ValidationError>());

            // The dialog opens only if the user answers Yes and a connection object exists; with
            // no connection, a Yes answer also ends silently.
            if (ShowMessageBox(Program.ResourceManager.GetString("SendToPanelConfirmText"),
                     Program.ResourceManager.GetString("ContinueQuestionCaption"),
                     MessageBoxButtons.YesNo,
                     MessageBoxIcon.Question,
                     MessageBoxDefaultButton.Button1) == DialogResult.Yes &&
                     m_Connection != null)
			{
				try
				{
					// The dialog is kept in m_SendToPanelDlg while it is shown. The using block
					// disposes it when ShowDialog returns, and the field still refers to the
					// disposed form after that.
					using (m_SendToPanelDlg = new SendToPanelForm())
					{
						m_SendToPanelDlg.Connection = m_Connection;

						m_SendToPanelDlg.StatusChanged += new StatusChangedHandler(
							delegate(object sender2, StatusChangedEventArgs e2)
				{
					if (e2 != null)
					{
						UpdateGeneralStatus(e2.Message, e2.GetStatusColor());
					}
				});

				// Loads the returned errors into the error list and clears
				// m_LastClickedDuplicateValidate, so the list now shows send-time validation
				// results.
				m_SendToPanelDlg.ValidationComplete += new SendToPanelForm.ValidationCompleteHandler(
					delegate(object sender2, List<ValidationError> errors)
				{
					m_ErrorListView.LoadErrors(errors);
					m_LastClickedDuplicateValidate = false;
				});

				m_SendToPanelDlg.ValidationFailed += new SendToPanelForm.ValidationFailedHandler(
					delegate(object sender2, EventArgs e2)
				{
					UpdateGeneralStatus(Program.ResourceManager.GetString("StatusPanelValidationFailed"), Color.Red);

					ShowMessageBox(Program.ResourceManager.GetString("ValidationFailedErrorText"),
						Program.ResourceManager.GetString("ValidationFailedErrorCaption"),
						MessageBoxButtons.OK,
						MessageBoxIcon.Error,
						MessageBoxDefaultButton.Button1);

					this.ShowDockableControl(m_ErrorListView);
				});

				m_SendToPanelDlg.ValidationVdSFailed += OnFailedVdSValidationHandler;

				// Reconnects with the stored m_ConnectionInfo, so the new connection uses the same
				// settings as the current one.
				m_SendToPanelDlg.Reconnect += new SendToPanelForm.ReconnectHandler(
					delegate(object sender2, EventArgs e2)
				{
                        ConnectToPanel(m_ConnectionInfo);
				});

				// The dialog asks for a reboot by having the form disconnect with the reboot
				// option.
				m_SendToPanelDlg.Reboot += new SendToPanelForm.RebootHandler(
					delegate(object sender2, EventArgs e2)
				{
					DisconnectFromPanel(DisconnectTypes.DisconnectWithReboot);
				});

				m_SendToPanelDlg.UserCancel += new SendToPanelForm.UserCancelHandler(
					delegate(object sender2, EventArgs e2)
				{
					UpdateGeneralStatus(Program.ResourceManager.GetString("SendToPanelCancelledText"), Color.Blue);
				});
				m_SendToPanelDlg.PowerSupplyTurnOff += new SendToPanelForm.PowerSupplyTurnOffHandler(
					delegate(object sender2, EventArgs e2)
				{
					// Sends two Turn Off commands for each connected power supply, one to the
					// device on output port A and one to the device on port B. Each SIID is
					// converted to its database form first.
					foreach (Device powerSupply in ValmemexSession.CurrentPanel.GetConnectedPowerSupplyList())
					{
						SendCommand("Turn Off", ValmemexSession.CurrentPanel.GetSiidForDatabase(((PowerSupplyDevice)powerSupply).OutputAPort.ConnectedDevice.SIID));
						SendCommand("Turn Off", ValmemexSession.CurrentPanel.GetSiidForDatabase(((PowerSupplyDevice)powerSupply).OutputBPort.ConnectedDevice.SIID));
					}
				});
				m_SendToPanelDlg.ConfigFilesSendSuccessfull += new SendToPanelForm.ConfigFilesSendSuccessfullHandler(
					delegate(object sender2, EventArgs e2)
				{
					// Records that the dialog reported the configuration files as sent.
					this.sendOperationComeplete = true;
				});
                // The PPP reconnect handler is attached only for PPP connections; other connection
                // types never get it.
                if (m_ConnectionType == ConnectTypes.PPP)
                {
                    m_SendToPanelDlg.PppReconnect += new SendToPanelForm.PppReconnectHandler(
                    delegate(object sender2, EventArgs e2)
                    {
                        // If PppReconnect ends without m_PppConnected set, the status shows the
                        // reconnection as cancelled and an exception carrying the not-established
                        // text is thrown out of the handler.
                        PppReconnect();
                        if (!m_PppConnected)
                        {
                            this.UpdateGeneralStatus(Program.ResourceManager.GetString("StatusReconnectionCancelled"), Color.Blue);
                            throw new Exception(Program.ResourceManager.GetString("PPPConnectionNotEstablishedText"));
                        }

                    });
                }
						// Any exception raised while the dialog or its handlers run is shown to
						// the user by the catch below.
						m_SendToPanelDlg.ShowDialog(this);
					}
				}
				catch (Exception ex)
				{
					// Only the exception's message text is shown, under the send-failed caption;
					// the exception is not logged here.
					ShowMessageBox(ex.Message,
						Program.ResourceManager.GetString("SendToPanelFailedCaption"),
						MessageBoxButtons.OK,
						MessageBoxIcon.Error,
						MessageBoxDefaultButton.Button1);
				}
			}
		}
    }
}
