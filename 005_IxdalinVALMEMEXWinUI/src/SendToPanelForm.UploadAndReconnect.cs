using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using NHibernate;
using log4net;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Domain.DataInterfaces;
using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.MAP.Communication.Common;
using Ixdalin.MAP.Communication.Protocol;
using Ixdalin.VALMEMEX.GenericConfig;
using Ixdalin.Utilities;
using Ixdalin.Utilities.IO;
using Ixdalin.Utilities.Manifest;
using Timer = System.Windows.Forms.Timer;

namespace Ixdalin.VALMEMEX.Win.UI
{
	public partial class SendToPanelForm : IxdalinForm
	{
		#region Delegate declarations

		private delegate void AddStatusHandler(string text, bool showTimestamp);
		private delegate void RestartTimerHandler(Timer timer, int interval);
		private delegate bool ShouldRebootNowHandler();
		private delegate void ShowControlHandler(Control control, bool show);
		private delegate void ShowProgressBarHandler(bool visible, string operation);
		private delegate void UpdateProgressHandler(int currentStep, int totalSteps,
			string text, bool showTimestamp);
		private delegate void UploadCompleteHandler(SendStatus sendStatus, string errorMessage, bool showTimestamp);

		public delegate void PowerSupplyTurnOffHandler(object sender, EventArgs e);
		public delegate void OperationCompleteHandler(object sender, SendStatus sendStatus);
		public delegate void ReconnectHandler(object sender, EventArgs e);
		public delegate void RebootHandler(object sender, EventArgs e);
		public delegate void PppReconnectHandler(object sender, EventArgs e);
		public delegate void ConfigFilesSendSuccessfullHandler(object sender, EventArgs e);
		public delegate void ValidationCompleteHandler(object sender, System.Collections.Generic.List<ValidationError> errors);
		public delegate void ValidationFailedHandler(object sender, EventArgs e);
		public delegate void UserCancelHandler(object sender, EventArgs e);
		public delegate void ValidationVdSFailedHandler(object sender, ref bool sendConfig);

		public enum SendStatus
		{
			Success,
			NoChangeDetected,
			NoChangeMade,
			Failure
		}
		
		#endregion

		#region Method declarations

		private bool SendUserSmartkeyTag(PanelUser panelUser, PanelUser valmemexUser, string lockKey, bool deleteOnly)
		{
			// Detail-send messages decide whether successful deletes and adds are logged. Failures
			// are always logged.
			bool bRelink = Program.ApplicationOverrides.ShowDetailSendMessages;
			bool bModified = false;

			// Retrieve smartkey identifier currently assigned to user in panel
			ResponseTypes response;
			// This is set only when the panel already holds the same tag number as VALMEMEX. In that
			// case the tag is neither deleted nor re-added.
			bool assignRelinkRequired = false;
			UserSmartkeyTag existingSmartkey = PanelHelper.CreateUserSmartkeyTag(panelUser);

			if (existingSmartkey != null)
			{
				// Smartkey exists in panel, assume relink required until proven otherwise
				bool relinkRequired = true;

				// If smartkey is identical to one assigned to user in VALMEMEX,
				// cause relink (already dirty due to other user changes), not required
				if (existingSmartkey.SmartkeyTagNumber == valmemexUser.UserSmartkeyTagNumber)
				{
					assignRelinkRequired = true;
					relinkRequired = false;
				}

				// Otherwise, if panel user has a smartkey assigned, delete it
				if (relinkRequired)
				{
					response = m_Connection.UserDBSocket.DeleteSmartkeyTagFromUser(existingSmartkey,
						lockKey);
					if (response != ResponseTypes.NoError)
					{
						// A failed delete still counts as a modification, because bModified is set
						// regardless of the response.
						m_DbFailureOccured = true;
						AddStatus(string.Format(Program.ResourceManager.GetString("StatusFailedToDeleteUserSmartkeyTag"),
							existingSmartkey.SmartkeyTagNumber, panelUser.UserLoginIdString, response), false);
					}
					else if (bRelink)
					{
						AddStatus(string.Format(Program.ResourceManager.GetString("StatusDeletedUserSmartkeyTag"),
							existingSmartkey.SmartkeyTagNumber, panelUser.UserLoginIdString), false);
					}
					bModified = true;
				}
			}

			// deleteOnly suppresses the add, so a user's tag can be removed without assigning a
			// replacement.
			if (!assignRelinkRequired && !deleteOnly)
			{
				// User smartkey is not assigned to user, so assign it if present in VALMEMEX;
				// if rpsuser has no smartkey assigned, no assigned smartkey to be deleted
				UserSmartkeyTag newSmartkey = PanelHelper.CreateUserSmartkeyTag(valmemexUser);
				// A null result means the VALMEMEX user has no tag, so nothing is added.
				if (newSmartkey != null)
				{
					// If smartkey is known, then it was unassigned, so assign it here
					response = m_Connection.UserDBSocket.AddSmartkeyTag(newSmartkey, lockKey);
					if (response != ResponseTypes.NoError)
					{
						m_DbFailureOccured = true;
						AddStatus(string.Format(Program.ResourceManager.GetString("StatusFailedToAddUserSmartkeyTag"),
							newSmartkey.SmartkeyTagNumber, valmemexUser.UserLoginIdString, response), false);
					}
					else if (bRelink)
					{
						AddStatus(string.Format(Program.ResourceManager.GetString("StatusAddedUserSmartkeyTag"),
							newSmartkey.SmartkeyTagNumber, valmemexUser.UserLoginIdString), false);
					}
					bModified = true;
				}
			}
			// The result is true if a delete or an add was attempted, even when the panel rejected
			// it.
			return (bModified);
		}

		#region SendConfigurationFiles

		/// <summary>
		/// The network connection must be open when calling this method
		/// </summary>
		public void SendConfigurationFiles(string configFolder, bool resetPersistentData)
		{
			if (m_Connection == null)
				return;

			// Show progress bar
			ShowProgressBar(true, Program.ResourceManager.GetString("TitleProcessingConfigurationData"));
			
			// Show/log status
			AddStatus(Program.ResourceManager.GetString("StatusConfigurationSendInProgress"), false);
			// DoEvents lets the progress bar and status line paint before the synchronous file
			// generation blocks the thread.
			System.Windows.Forms.Application.DoEvents();

			try
			{
				m_ConfigFolder = configFolder;

				if (string.IsNullOrEmpty(m_ConfigFolder))
				{
					// A null or empty configFolder means the files must be generated into a fresh
					// temporary repository. Otherwise the given folder is uploaded unchanged.
					m_ConfigFolder = IOUtility.CreateNewRepository("Upload");

					var configManager = new ConfigManager();

					configManager.CaldelioConvertToBinError += delegate(object sender, Exception ex)
					{
						if (m_Logger.IsErrorEnabled)
							m_Logger.Error("Error converting CALDELIO Gateway configuration to binary", ex);

						ShowMessageBox(
							Program.ResourceManager.GetString("ConversionToBinErrorText"),
							Program.ResourceManager.GetString("ConversionErrorCaption"),
							MessageBoxButtons.OK, MessageBoxIcon.Warning);
					};

					// Generate IP/serial configuration files
					configManager.WriteConfigFiles(ValmemexSession.CurrentPanel, m_ConfigFolder,
						StaticConfigFileHelper.BehaviorProfileFilePath(),
						StaticConfigFileHelper.LprFilePath(ValmemexSession.CurrentPanel),
						m_DeModuleFileName,
						m_KeypadFileName,
						m_PowerSupplyFileName,
						m_ZalnoNexFileName,
						ApplicationDetails.ProductVersion);
				}
				
				// Make sure FileProtocol is disposed before creating new instance
				if (m_FileProtocol != null)
				{
					// The old protocol is disposed first so its event handlers cannot fire
					// alongside those of the new instance.
					m_FileProtocol.Dispose();
					m_FileProtocol = null;
				}
				
				m_FileProtocol = new FileReconciliationProtocol(m_Connection);

				// Add bad data received event handler
				RTSocket socket = m_Connection.RealTimeSocket as RTSocket;
				// A handler is added on every call to this method, and none are removed here.
				socket.BadDataReceived += delegate(object sender, Packet packet)
				{
					// Protocol events can arrive after the connection is dropped. A null
					// m_Connection marks the operation as abandoned, so late callbacks are
					// ignored.
					if (m_Connection == null)
						return;
					
					// Bad data still proves the panel is talking, so the watchdog is pushed back
					// rather than allowed to time out.
					RestartTimer(m_ConfigSendWatchdogTimer, m_ConfigSendWatchdogTimer.Interval);
					AddStatus(string.Format(Program.ResourceManager.GetString("StatusBadDataReceived"),
						Ixdalin.Utilities.Convert.ByteArrayToString(packet.Data)), false);
				};
				
				// Add all event handlers
				m_FileProtocol.OnStatus += delegate(object sender, StatusEventArgs e)
				{
					if (m_Connection == null)
						return;

					// Every status callback restarts the watchdog, so it fires only after a full
					// interval with no progress at all.
					RestartTimer(m_ConfigSendWatchdogTimer, m_ConfigSendWatchdogTimer.Interval);

					// If message and progress data is provided, update progress bar, log message and show timestamp
					if (e != null)
					{
						UpdateProgress(e, false);
					}
					// If no data provided, is it being called from remote connection, just raise status changed event
					else if (!Visible && StatusChanged != null)
					{
						StatusChanged(this, null);
					}
				};
				
				m_FileProtocol.OnError += delegate(object sender, Exception ex)
				{
					if (m_Connection == null)
						return;
					
					// The watchdog is stopped before reporting, so a timeout cannot close the form
					// during the failure handling.
					m_ConfigSendWatchdogTimer.Enabled = false;
					UploadFailed(ex.Message, false);

					// Close form unless a panel reboot is pending
					if (Visible && !m_PanelRebootRequired)
						Invoke(new MethodInvoker(this.Close));
				};
				
				m_FileProtocol.OnSuccessNoRebootRequired += delegate(object sender, EventArgs e)
				{
					if (m_Connection == null)
						return;
					
					m_ConfigSendWatchdogTimer.Enabled = false;

					// Show/log message
					UploadNoChangeDetected(false);
				};
				
				m_FileProtocol.OnSuccessRebootRequired += delegate(object sender, RebootEventArgs e)
				{
					if (m_Connection == null)
						return;
						
					m_ConfigSendWatchdogTimer.Enabled = false;
					
					// Show restart panel message box
					e.Reboot = (Program.DeveloperOverrides.PromptForReboot) ?
						ShouldRebootNow() : true;
					
					if (e.Reboot)
						UploadSuccess(false);
					else
						UploadNoChangeMade(false);

					// Raise power supply turn off event
					if (PowerSupplyTurnOff != null)
						PowerSupplyTurnOff(this, new EventArgs());
				};

				// This handler has no null-connection guard. ReconnectAfterReboot performs its own
				// check.
				m_FileProtocol.OnConfigurationUploadComplete += delegate(object sender, EventArgs e)
				{
					// Raise event to indicate panel configuration was sent successfully
					if (OperationComplete != null)
						OperationComplete(this, SendStatus.Success);

					// Reconnect to panel
					ReconnectAfterReboot();
				};

				m_FileProtocol.OnSuccessNoChanges += delegate(object sender, EventArgs e)
				{
					if (m_Connection == null)
						return;

					// The database size threshold is re-requested even when nothing changed,
					// before the result is shown.
					m_Connection.RealTimeSocket.RequestUserDatabaseSizeThresholdValue();

					m_ConfigSendWatchdogTimer.Enabled = false;
					
					// Show/log message
					UploadNoChangeDetected(false);
					
					// If visible, close form since error was not generated by FileProtocol.UploadAllConfigurationFiles
					if (Visible && !m_PanelRebootRequired)
						Invoke(new MethodInvoker(this.Close));
				};
				
				string purgeCmd = string.Empty;

				if (resetPersistentData)
				{
					// resetPersistentData chooses the purge argument, 0 or 255. The command string
					// is passed as-is to the upload.
					purgeCmd = "Purge PersistentData.bdb 0";
				}
				else
				{
					purgeCmd = "Purge PersistentData.bdb 255";
				}

				// Start configuration upload
				m_ConfigSendWatchdogTimer.Enabled = true;
				m_FileProtocol.UploadAllConfigurationFiles(m_ConfigFolder,purgeCmd);
			}
			catch (System.IO.FileNotFoundException fileNotFoundException)
			{
				if (m_Logger.IsErrorEnabled)
				{
					m_Logger.Error("Send Configuration Failed", fileNotFoundException);
				}

				// Disable configuration send watchdog timer
				m_ConfigSendWatchdogTimer.Enabled = false;
				AddStatus(string.Format(Program.ResourceManager.GetString("StatusFileSendFailed"), fileNotFoundException.Message), false);

				// Show error message box and close form
				ShowErrorMessageBox(fileNotFoundException.Message);

				// Close must run on the UI thread because this method may be called from another
				// thread.
				if (base.Visible)
				{
					if (this.InvokeRequired)
					{
						this.Invoke(new MethodInvoker(this.Close));
					}
					else
					{
						this.Close();
					}
				}

				// This message box is shown after the form may already have been closed, so it
				// does not depend on the form being open.
				base.ShowMessageBox(
					string.Format(Program.ResourceManager.GetString("StaticConfigFileNotFound FILENAME"), fileNotFoundException.FileName),
					Program.ResourceManager.GetString("PublishFailedCaption"),
					MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}
			catch (Exception ex)
			{
				// If the connection is gone or the thread is being interrupted or aborted, the
				// exception is treated as cancellation and nothing is reported.
				if (m_Connection == null || ex is ThreadInterruptedException || ex is ThreadAbortException)
					return;
					
				if (m_Logger.IsErrorEnabled)
				{
					m_Logger.Error("Configuration send failed", ex);
				}

				// Disable configuration send watchdog timer
				m_ConfigSendWatchdogTimer.Enabled = false;
				AddStatus(string.Format(Program.ResourceManager.GetString("StatusFileSendFailed"), ex.Message), false);

				// Show error message box and close form
				ShowErrorMessageBox(ex.Message);

				if (base.Visible)
				{
					if (this.InvokeRequired)
					{
						this.Invoke(new MethodInvoker(this.Close));
					}
					else
					{
						this.Close();
					}
				}
			}
		}

		#endregion

		#region Control event handler methods

		/// <summary>
		/// This fires when no protocol event arrives within the watchdog interval, and it abandons
		/// the send.
		/// </summary>
		private void OnConfigSendWatchdogTimerTick(object sender, EventArgs e)
		{
			// Cancel configuration send
			m_ConfigSendWatchdogTimer.Enabled = false;
			
			// Show message in status display
			AddStatus(Program.ResourceManager.GetString("StatusConfigurationSendFailed"), false);

			// Show error message box
			ShowErrorMessageBox(Program.ResourceManager.GetString("OperationTimedOutText"));
			
			// Close form
			Close();
		}
		
		/// <summary>
		/// The reconnect watchdog fires only if a status query hangs. It re-arms the reconnect
		/// timer and lets the user cancel.
		/// </summary>
		private void OnReconnectWatchdogTimerTick(object sender, EventArgs e)
		{
			// Because rebooting may take a while, reconnection could time out, in this case
			// reassign the new watchdog timer to the reconnect timer and wait for it to time out.
			RestartTimer(m_ReconnectTimer, m_ReconnectTimer.Interval);
			
			// Show Cancel button so the reconnection process can be cancelled
			m_CancelButton.Visible = true;
		}
		
		private void OnReconnectTimerTick(object sender, EventArgs e)
		{
			// The watchdog covers a GetPanelState call that blocks. It is disabled again as soon
			// as the call returns.
			RestartTimer(m_ReconnectWatchdogTimer, m_ReconnectWatchdogTimer.Interval);
			
			// Disable reconnect timer
			m_ReconnectTimer.Enabled = false;
			
			bool waitAndTryAgain = true;

			try
			{
				// Query the panel state
				PanelStatus status = m_Connection.GetPanelState().PanelStatus;

				// Disable reconnect watchdog timer
				m_ReconnectWatchdogTimer.Enabled = false;
				
				// If panel state has not changed for 30 seconds or more, will ultimately show the cancel button
				if (status.Status == m_LastPanelState && !m_CancelButton.Visible)
				{
					m_SamePanelStateCount++;
					// With m_ReconnectTimer.Interval at 1000 ms, the 30th identical reading gives
					// 1000 * 30 = 30000 and trips this. Overwriting the last state with a value no
					// panel reports makes the next check see a "change", which logs the state
					// again and shows the Cancel button.
					if ((m_ReconnectTimer.Interval * m_SamePanelStateCount) >= 30000)
						m_LastPanelState = "!@#$%^&*";
				}

				// If panel status changed, show new state on status display and enable cancel button
				if (status.Status != m_LastPanelState)
				{
					m_LastPanelState = status.Status;
					m_SamePanelStateCount = 0;
					AddStatus(string.Format(Program.ResourceManager.GetString("StatusPanelState"),
						status.DisplayStatus), false);

					// If panel state is running, close dialog box
					if (status.Status.StartsWith("running", StringComparison.InvariantCultureIgnoreCase))
					{
						waitAndTryAgain = false;

						// Hide cancel button
						m_CancelButton.Visible = false;
						
						// Raise reconnection complete event
						if (Reconnect != null)
							Reconnect(this, new EventArgs());

						Close();
					}
					else
					{
						m_CancelButton.Visible = true;
					}
				}
			}
			catch (Exception ex)
			{
				if (m_Connection == null ||
					ex is ThreadInterruptedException || ex is ThreadAbortException)
					return;
					
				if (m_Logger.IsErrorEnabled)
				{
					m_Logger.Error("Reconnection failed", ex);
				}

				// Allow user to cancel reconnect process
				m_CancelButton.Visible = true;
			}

			// disable watchdog timer, just to be safe
			m_ReconnectWatchdogTimer.Enabled = false;

			// wait until next tick to try getting the panel status again
			m_ReconnectTimer.Enabled = waitAndTryAgain;
		}

		private void OnPppWaitTimerTick(object sender, EventArgs e)
		{
			// The bar counts down one unit per tick from m_PppReconnectWaitSeconds, so with a
			// one-second interval it measures the seconds remaining.
			if (m_ProgressBarAdv.Value > 0)
				m_ProgressBarAdv.Value -= 1;

			if (m_ProgressBarAdv.Value == 0)
			{
				m_PppWaitTimer.Enabled = false;
				m_PauseButton.Visible = false;
				m_CancelButton.Visible = false;
				ShowProgressBar(false, string.Empty);

				// Raise PPP non-local-reconnect event handler
				try
				{
					// An exception in either event is shown as a status line so that Close still
					// runs.
					if (PppReconnect != null)
						PppReconnect(this, new EventArgs());

					if (Reconnect != null)
						Reconnect(this, new EventArgs());
				}
				catch (Exception ex)
				{
					AddStatus(ex.Message, false);
				}

				Close();
			}
		}

		private void OnPauseButtonClick(object sender, EventArgs e)
		{
			// Either start or stop the PPP wait timer and update the pause button text
			if (m_PppWaitTimer.Enabled)
			{
				m_PppWaitTimer.Enabled = false;
				m_PauseButton.Text = Program.ResourceManager.GetString("Resume");
			}
			else
			{
				m_PppWaitTimer.Enabled = true;
				m_PauseButton.Text = Program.ResourceManager.GetString("Pause");
			}
		}
		
		private void OnCancelButtonClick(object sender, EventArgs e)
		{
			m_ReconnectTimer.Enabled = false;
			m_PppWaitTimer.Enabled = false;
			AddStatus(Program.ResourceManager.GetString("StatusReconnectionCancelled"), false);
			Close();
		}

		#endregion
		
		#region Utility methods
		
		private void ShowControl(Control control, bool show)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new ShowControlHandler(ShowControl),
					new object[] { control, show });
			}
			else
			{
				control.Visible = show;
			}
		}
		
		/// <summary>
		/// Disabling and re-enabling the timer restarts its countdown from zero. It must run on the
		/// UI thread that owns the WinForms timer.
		/// </summary>
		private void RestartTimer(Timer timer, int interval)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new RestartTimerHandler(RestartTimer),
					new object[] { timer, interval });
			}
			else
			{
				// Stop timer
				timer.Enabled = false;

				// Set new interval
				timer.Interval = interval;

				// Restart timer
				timer.Enabled = true;
			}
		}
		#endregion

		#region Status display methods
		
		private void AddStatus(string text, bool showTimestamp)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new AddStatusHandler(AddStatus),
					new object[] { text, showTimestamp });
			}
			else
			{
				if (showTimestamp)
				{
					m_StatusListBox.SelectedIndex = m_StatusListBox.Items.Add(
						string.Format("[{0}]: {1}", DateTime.Now.ToString(), text));
				}
				else
				{
					m_StatusListBox.SelectedIndex = m_StatusListBox.Items.Add(text);
				}

				// Raise status changed event
				if (StatusChanged != null)
					StatusChanged(this, new StatusChangedEventArgs(StatusTypes.Info, text));
			}
		}
		
		private void UpdateProgress(StatusEventArgs args, bool showTimestamp)
		{
			UpdateProgress(args.CurrentFile, args.TotalFiles, args.Message, showTimestamp);
		}

		private void UpdateProgress(int currentStep, int totalSteps, string text, bool showTimestamp)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new UpdateProgressHandler(UpdateProgress), new object[]
					{ currentStep, totalSteps, text, showTimestamp });
			}
			else
			{
				// Maximum and Value are both scaled by Step, so Maximum / Step later recovers the
				// file count. For example, Step 10 with 7 files gives Maximum 70, and the success
				// message reports 70 / 10 = 7.
				m_ProgressBarAdv.Maximum = totalSteps * m_ProgressBarAdv.Step;
				m_ProgressBarAdv.Value = currentStep * m_ProgressBarAdv.Step;
				if (!string.IsNullOrEmpty(text))
				{
					AddStatus(text, showTimestamp);
				}
				
				// Allow UI to update during processing
				System.Windows.Forms.Application.DoEvents();
			}
		}
		
		private void UploadSuccess(bool showTimestamp)
		{
			UploadComplete(SendStatus.Success, string.Empty, showTimestamp);
		}

		private void UploadNoChangeDetected(bool showTimestamp)
		{
			UploadComplete(SendStatus.NoChangeDetected, string.Empty, showTimestamp);
		}

		private void UploadNoChangeMade(bool showTimestamp)
		{
			UploadComplete(SendStatus.NoChangeMade, string.Empty, showTimestamp);
		}

		private void UploadFailed(string errorMessage, bool showTimestamp)
		{
			UploadComplete(SendStatus.Failure, errorMessage, showTimestamp);
		}
		
		private void UploadComplete(SendStatus sendStatus, string errorMessage, bool showTimestamp)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new UploadCompleteHandler(UploadComplete), new object[]
					{ sendStatus, errorMessage, showTimestamp });
			}
			else
			{
				// Update panel information and clear received sked (read from panel) checksum
				// because the SmartkeyTagUser object will be UPgraded by the model conversion 
				// process; do this BEFORE clearing temporary configuration folder
				if (Visible && sendStatus == SendStatus.Success)
				{
					// The checksum is read from the manifest in m_ConfigFolder, so it must be
					// computed before the folder is deleted further down. It is saved only when
					// the form is visible and the send succeeded.
					ValmemexSession.CurrentPanel.LastManifestChecksum =
						Manifest.CalculateChecksum(Manifest.LoadManifest(m_ConfigFolder));
					// The skeds checksums are cleared so that older received values are not
					// compared against the newly uploaded configuration.
					ValmemexSession.CurrentPanel.ReceivedSkedsPanelChecksum = string.Empty;
					ValmemexSession.CurrentPanel.ReceivedSkedsValmemexChecksum = string.Empty;

					// Dac Panel Session Update
					IDaoFactory daoFactory = new NHibernateDaoFactory();
					IPanelDao panelDao = daoFactory.GetPanelDao();

					// A new NHibernate session and transaction are opened here just to persist the
					// checksum change. If Commit is not reached, the transaction is disposed
					// uncommitted.
					using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
					{
						using (ITransaction tx = session.BeginTransaction())
						{
							panelDao.ChangeManifestChecksums(session, ValmemexSession.CurrentPanel);

							tx.Commit();                                    
						}
					}
				}
				
				// Clean up temporary configuration folder
				try
				{
          if (!Program.ApplicationOverrides.PreserveTempFolder)
          {
            // The recursive delete removes the whole generated configuration folder. Failures are
            // logged only, so the result is still reported.
            Directory.Delete(m_ConfigFolder, true);
					}
				}
				catch (Exception ex)
				{
					if (m_Logger.IsErrorEnabled)
					{
						m_Logger.Error(string.Empty, ex);
					}
				}

				// Update window
				ShowProgressBar(false, string.Empty);

				if (sendStatus == SendStatus.Success)
				{
					// Panel involved in send process will require updating
					m_PanelRebootInProgress = true;

					if (ApplicationDetails.LaunchByCMS)
					{
						CMSSocket.GetInstance().SendVALMEMEXLogs(CMSSocket.CMSStatusLog.CR_CONFIG_UPLOADED,"VALMEMEX data Send to panel");
					}

                    // Log activity
                    ActivityLogger.PanelSend();

					AddStatus(string.Format(Program.ResourceManager.GetString("StatusFileSendSuccessful"),
						m_ProgressBarAdv.Maximum / m_ProgressBarAdv.Step), showTimestamp);

					// Raise configuration files sent successfully event
					if (ConfigFilesSendSuccessfull != null)
						ConfigFilesSendSuccessfull(this, new EventArgs());
				}
				else
				{
					if (sendStatus == SendStatus.NoChangeDetected)
					{
                    // Log activity
                    ActivityLogger.PanelSend();

						// Log to CMS if no change was detected
						if (ApplicationDetails.LaunchByCMS)
						{
							CMSSocket.GetInstance().SendVALMEMEXLogs(CMSSocket.CMSStatusLog.CR_CONFIG_UPLOADED,"VALMEMEX data and Panel data was same");
						}

						AddStatus(Program.ResourceManager.GetString("StatusNoConfigurationChangesDetected"),
							showTimestamp);
					}
					else if(sendStatus == SendStatus.NoChangeMade)
					{
						if (ApplicationDetails.LaunchByCMS)
						{
							CMSSocket.GetInstance().SendVALMEMEXLogs(CMSSocket.CMSStatusLog.CR_CONFIG_UPLOADED,"VALMEMEX data and Panel data was same");
						}

                    // Log activity
                    ActivityLogger.PanelSend();

						AddStatus(Program.ResourceManager.GetString("StatusNoConfigurationChangesMade"),
							showTimestamp);
					}
					else
					{
						AddStatus(string.Format(Program.ResourceManager.GetString("StatusFileSendFailed"),
							errorMessage), showTimestamp);
					}
					
					// This path also runs on failure or no change whenever a reboot was already
					// flagged, and it reconnects afterward.
					if (m_PanelRebootRequired)
					{
						// Panel involved in send process will require updating
						m_PanelRebootInProgress = true;

						// Raise reboot event
						if (Reboot != null)
							Reboot(this, new EventArgs());

						ReconnectAfterReboot();
					}

					// Raise event to indicate panel configuration send was unsuccessful
					if (OperationComplete != null)
						OperationComplete(this, sendStatus);
				}

				Cursor = Cursors.Default;
			}
		}
		
		private bool ShouldRebootNow()
		{
			if (this.InvokeRequired)
			{
				// A synchronous Invoke is used so that the worker thread blocks until the user
				// answers.
				return (bool)this.Invoke(new ShouldRebootNowHandler(ShouldRebootNow));
			}
			else
			{
				Cursor = Cursors.Default;

				// When the form is hidden there is nobody to ask, so the reboot is approved.
				return ((Visible) ?
					ShowMessageBox(Program.ResourceManager.GetString("RebootRequiredText"),
						Program.ResourceManager.GetString("RebootRequiredCaption"),
						MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)
					== DialogResult.OK : true);
			}
		}

		private void ReconnectAfterReboot()
		{
			if (m_Connection == null)
				return;

			// Invoke reconnection process					
			if (Visible)
			{
				// Reconnect runs on a new thread so the visible form stays responsive while the
				// panel restarts.
				new Thread(delegate() { m_Connection.Reconnect(); }).Start();
			}
			else
			{
				// If power supply present, launch PPP wait process, otherwise launch normal reconnect
				if (StaticConfigFileHelper.PowerSupplyReplacementRequired(ValmemexSession.CurrentPanel))
					InitializePppWait();
				else
				{
					m_Connection.Reconnect();
					if (Reconnect != null)
						Reconnect(this, new EventArgs());
				}
			}
		}

		/// <summary>
		/// Based on the position of panel jumper a timer is set to show
		/// the progress on a progress bar. 
		/// </summary>
		private void InitializePppWait()
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(this.InitializePppWait));
			}
			else
			{
				// Set up progress bar style - foreground style and position
				m_ProgressBarAdv.Maximum = m_PppReconnectWaitSeconds;
				m_ProgressBarAdv.Value = m_ProgressBarAdv.Maximum;
				m_ProgressBarAdv.ForeSegments = false;
				m_ProgressBarAdv.ProgressStyle = Syncfusion.Windows.Forms.Tools.ProgressBarStyles.Constant;
				m_ProgressBarAdv.TextStyle = Syncfusion.Windows.Forms.Tools.ProgressBarTextStyles.Value;
				m_ProgressBarAdv.TextShadow = false;
				m_ProgressBarAdv.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
				m_ProgressBarAdv.FontColor = Color.Black;
				m_ProgressBarAdv.Width = 355;
				m_ProgressBarAdv.Visible = true;

				// Show pause and cancel buttons
				m_PauseButton.Visible = true;
				m_CancelButton.Visible = true;
							
				// Start PPP wait timer
				RestartTimer(m_PppWaitTimer, m_PppWaitTimer.Interval); // m_PppReconnectWaitSeconds starts decrementing if timer enabled
			}
		}

		private void ShowErrorMessageBox(string errorMessage)
		{
			// Clean up temporary configuration folder
			try
			{
				// The folder is removed on error paths too, unless the preserve override is set.
				if (!Program.ApplicationOverrides.PreserveTempFolder)
					Directory.Delete(m_ConfigFolder, true);
			}
			catch (Exception ex)
			{
				if (m_Logger.IsErrorEnabled)
				{
					m_Logger.Error(string.Empty, ex);
				}
			}

			ShowProgressBar(false, string.Empty);

			ShowMessageBox(errorMessage,
				Program.ResourceManager.GetString("PanelSendErrorCaption"),
				MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void ShowProgressBar(bool visible, string operation)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new ShowProgressBarHandler(ShowProgressBar), new object[]
					{ visible, operation });
			}
			else
			{
				if (visible)
				{
					Cursor = Cursors.WaitCursor;
					Text = string.Format("{0} [{1}]",
						Program.ResourceManager.GetString("SendToPanelFormTitle"), operation);
					m_ProgressBarAdv.Value = 0;
				}
				else
				{
					Cursor = Cursors.Default;
					Text = Program.ResourceManager.GetString("SendToPanelFormTitle");
					m_ProgressBarAdv.Value = m_ProgressBarAdv.Maximum;
				}
				
				m_ProgressBarAdv.Visible = visible;
			}
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
