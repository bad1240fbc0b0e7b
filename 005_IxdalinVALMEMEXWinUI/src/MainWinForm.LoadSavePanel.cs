/*
 * Opens, saves and closes the current panel account in the main window. It also keeps the
 * recent-panel menu, reports whether the behavior profile file is present, registers default
 * timeout overrides and resets the window's controls. LoadPanel first asks whether to drop a live
 * connection, offers to save a dirty panel and releases its lock. It then clears the window and
 * closes the session before reading the new panel on a worker thread. Locking, UI wiring and
 * upgrades happen back on the UI thread through Invoke. The methods share
 * ValmemexSession.CurrentPanel, m_LockTimer and m_RecentPanels, and each recent-menu button calls
 * LoadPanel again with the panel Id in its Tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Net.Mail;

using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Schedule;

using log4net;

using Ixdalin.MAP.Communication;
using Ixdalin.MAP.Communication.Protocol;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Domain.DataInterfaces;
using Ixdalin.VALMEMEX.Reporting;
using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.VALMEMEX.Win.UI.Views;
using Ixdalin.VALMEMEX.GenericConfig;
using System.Threading;
using MessageBox = System.Windows.Forms.MessageBox;



namespace Ixdalin.VALMEMEX.Win.UI
{
	public partial class MainWinForm : RibbonForm
	{
		#region PRIVATE METHODS

		/// <summary>
		/// Replaces the current panel with the one whose Id is panelId. A panelId of zero or less
		/// only closes the current panel and resets the window. The method returns as soon as the
		/// worker thread is started, so callers cannot assume the panel is loaded when it returns.
		/// </summary>
		private void LoadPanel(int panelId)
		{
			// Declared here so that both the save prompt and the lock-override prompt inside the
			// UI-thread delegate can use it; the delegate captures this local.
			DialogResult dialogResult;

            // A live connection must end before another account is opened. The default button is
            // No (Button2), so pressing Enter keeps the current panel and connection.
            if (m_Connection != null &&
                m_Connected)
            {
                if (ShowMessageBox(Program.ResourceManager.GetString(
                        "OpenAccountWhileConnectedQuestionText"),
                    Program.ResourceManager.GetString(
                        "ContinueQuestionCaption"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }

                // Reached only after the user answered Yes; ClearControls later calls
                // DisconnectFromPanel again for the case where no connection was open here.
                DisconnectFromPanel(DisconnectTypes.Disconnect);
            }

			// With no current panel there is nothing to save or unlock, so the flow goes straight
			// to clearing and loading.
			if (ValmemexSession.CurrentPanel != null)
			{
				// The save prompt and the lock release run only when this instance may write the
				// panel: either no lock info exists or the lock is held by this user. A panel
				// locked by someone else is dropped without a prompt.
				if (ValmemexSession.CurrentPanel.LockInfo == null ||
                    ValmemexSession.CurrentPanel.LockInfo.IsPanelLockedByMe)
				{
					// if in edit mode and the panel is dirty ask to save it
					if (DomainObject.IsDirty(ValmemexSession.CurrentPanel))
					{
						dialogResult = ShowMessageBox(
							Program.ResourceManager.GetString(
							"SavePanelAccountBeforeOpeningAnotherQuestionText"),
							Program.ResourceManager.GetString(
							"SaveQuestionCaption"),
							MessageBoxButtons.YesNoCancel,
							MessageBoxIcon.Question,
							MessageBoxDefaultButton.Button1); 

						// Cancel stops the whole load and leaves the current panel open, still
						// dirty and still locked.
						if (dialogResult == DialogResult.Cancel)
						{
							return;
						}
						else if (dialogResult == DialogResult.Yes)
						{
							// SavePanel handles its own errors and can also end without saving if
							// the user cancels the name dialog. Checking IsDirty again keeps
							// unsaved changes from being thrown away when the save did not happen.
							// Answering No falls through and discards them.
							SavePanel();
							if (DomainObject.IsDirty(ValmemexSession.CurrentPanel))
							{
								return;
							}
						}
					}

					// The lock timer is stopped before the lock is released, so it does not tick
					// for a lock this instance no longer holds.
					m_LockTimer.Enabled = false;
                    PanelHelper.ReleasePanelLock();
				}
			}

			if (m_Logger.IsInfoEnabled)
			{
				m_Logger.InfoFormat("Start LoadPanel with Id: {0}", panelId);
			}

			// ClearControls resets the UI and ClosePanel then closes the panel session and sets
			// CurrentPanel to null. Both run even when panelId is not positive, which is how a
			// plain close works.
			ClearControls();

			ClosePanel();
			
			// Processes pending window messages, such as repaints from the clearing above, before
			// the wait cursor is shown and the load starts.
			System.Windows.Forms.Application.DoEvents();
			
			if (panelId > 0)
			{
                this.Cursor = Cursors.WaitCursor;
				// The database read runs on this worker thread so the UI thread stays responsive.
				// All UI and lock work is handed back through Invoke.
				ThreadStart openPanelThreadHelper = new ThreadStart(delegate()
				{
                    if (m_Logger.IsInfoEnabled)
                    {
                        m_Logger.Info("Beginning Database Load");
                    }

                    // The read exception is kept instead of being thrown here, because an
                    // exception escaping this worker thread would not reach the catch block that
                    // runs on the UI thread.
                    Exception loadException = null;
                    try
                    {
                    // CurrentPanel is assigned on the worker thread and read afterwards inside the
                    // Invoke delegate. Invoke runs after this assignment, so the UI thread sees
                    // the loaded value.
                    ValmemexSession.CurrentPanel = new NHibernateDaoFactory().GetPanelDao()
						.GetById(PanelSession.Instance.GetSession(),
	                    panelId,
	                    false);
                    }
                    catch (Exception readException)
                    {
                        loadException = readException;
                    }

                    if (m_Logger.IsInfoEnabled)
                    {
                        m_Logger.Info("End Database Load");
                    }

					// Invoke blocks this worker thread until the delegate finishes on the UI
					// thread. The thread therefore ends only after the whole UI-side load,
					// including any dialogs, is done.
					this.Invoke(new MethodInvoker(delegate()
					{
                        try
                        {
                            if (loadException != null)
                            {
                                // Rethrows a read failure on the UI thread, with the original as
                                // the inner exception, so it goes through the same catch block as
                                // any later failure.
                                throw new ApplicationException(loadException.Message, loadException);
                            }
                            MapSecurityPanel currentPanel = ValmemexSession.CurrentPanel;

                            string panelLockedBy = string.Empty;
                            string panelLockedByUserName = string.Empty;

                            // Operators without the update right open the panel with
                            // LockTypes.DoNotLock and the lock timer stays off. Operators with the
                            // right try to take a normal lock.
                            if (!(ValmemexSession.Operator.CanUpdateAccount()))
                            {
                                PanelHelper.GetPanelLock(LockTypes.DoNotLock);
                            }
                            else
                            {
                                PanelHelper.GetPanelLock(LockTypes.Lock);
                                // IsLocked being true right after a Lock request means another
                                // holder has the panel. Their name and operator are shown, and the
                                // same strings are later passed to ActivityLogger.
                                if (ValmemexSession.CurrentPanel.IsLocked)
                                {
                                    panelLockedBy = currentPanel.LockInfo.LockedBy;
                                    panelLockedByUserName = currentPanel.LockInfo.LockedByOperator.Name;

                                    dialogResult = ShowMessageBox(
                                        string.Format(
                                        Program.ResourceManager.GetString(
                                        "OverrideLockedPanelAccount"),
                                        panelLockedBy,
                                        panelLockedByUserName),
                                        Program.ResourceManager.GetString(
                                        "ContinueQuestionCaption"),
                                        MessageBoxButtons.YesNoCancel,
                                        MessageBoxIcon.Question,
                                        MessageBoxDefaultButton.Button1);

                                    // Cancel closes the freshly read panel and gives up. No leaves
                                    // the panel open without a forced lock and without the lock
                                    // timer.
                                    if (dialogResult == DialogResult.Cancel)
                                    {
                                        ClosePanel();
                                        this.Cursor = Cursors.Default;
                                        return;
                                    }
                                    else if (dialogResult == DialogResult.Yes)
                                    {
                                        PanelHelper.GetPanelLock(LockTypes.ForceLock);
                                        // The interval is in milliseconds and cast to int. For
                                        // example, a LockCheckInterval of 30 seconds gives 30000.
                                        m_LockTimer.Interval =
                                            (int)MapSecurityPanel.LockCheckInterval.TotalMilliseconds;
                                        m_LockTimer.Enabled = true;
                                    }
                                }
                                else
                                {
                                    // The normal lock was obtained, so the timer starts with the
                                    // same interval as in the forced case.
                                    m_LockTimer.Interval =
                                        (int)MapSecurityPanel.LockCheckInterval.TotalMilliseconds;
                                    m_LockTimer.Enabled = true;
                                }
                            }

                            // Subscribes to future name changes, then calls the handler once by
                            // hand so the UI shows the current name at once.
                            currentPanel.PanelNameChanged +=
                                new MapSecurityPanel.PanelNameChangedHandler(this.OnPanelNameChanged);
                            this.OnPanelNameChanged(this,
                                new PanelNameChangedEventArgs(
                                    currentPanel.PanelConfigurationName));
                            this.Text = GetFormTitle();

                            // The default feature set is assigned before LoadCurrentPanel runs.
                            currentPanel.LicensedFeatures = FeatureSetCollection.DefaultFeatureSet;

                            // Connect is enabled only for an editable panel and an operator with
                            // the connect right. Unlike the finally block in SavePanel, this check
                            // does not look at m_Connection.
                            m_ConnectToolStripButton.Enabled = currentPanel.IsEditable &&
                                ValmemexSession.Operator.CanConnectToPanel();
                            // If LoadCurrentPanel fails, the load stops here. The panel stays in
                            // the session but is not added to the recent list or the activity log.
                            if (!LoadCurrentPanel())
                            {
                                this.Cursor = Cursors.Default;
                                return;
                            }

                            // Only a successful load reaches the recent list and the activity log.
                            // The lock-holder strings are empty unless another holder was found
                            // above.
                            AddPanelToRecentPanelList(ValmemexSession.CurrentPanel);

                            ActivityLogger.PanelOpened(
                                panelLockedBy,
                                panelLockedByUserName,
                                !ValmemexSession.CurrentPanel.IsEditable);

                            this.Cursor = Cursors.Default;

                            if (m_Logger.IsInfoEnabled)
                            {
                                m_Logger.InfoFormat("End LoadPanel with Id: {0}", panelId);
                            }

                            // When started with LaunchByCMS, a success message is sent and the
                            // contact and contract fields from CMSCommandLineReader are written
                            // onto the loaded panel, replacing what was stored.
                            if (ApplicationDetails.LaunchByCMS == true)
                            {
                                CMSSocket.GetInstance().SendVALMEMEXLogs(CMSSocket.CMSStatusLog.CR_LOGTEXT, "Panel Loaded Sucessfully");
                                ValmemexSession.CurrentPanel.ContactName = CMSCommandLineReader.CustomerName;
                                ValmemexSession.CurrentPanel.ContactEmailAddress = CMSCommandLineReader.CustomerEmail;
                                ValmemexSession.CurrentPanel.ContactPhoneNumber = CMSCommandLineReader.CustomerTelephone;
                                ValmemexSession.CurrentPanel.ContractNumber = CMSCommandLineReader.ContractNumber;
                                ValmemexSession.CurrentPanel.ContactFax = CMSCommandLineReader.CustomerFax;
                                ValmemexSession.CurrentPanel.ContactCity = CMSCommandLineReader.CustomerCity;
                                ValmemexSession.CurrentPanel.ContactStreet = CMSCommandLineReader.CustomerStreet;
                                ValmemexSession.CurrentPanel.ContactPostalCode = CMSCommandLineReader.CustomerPostalCode;
                            }

                            // All three flags are read before DoUpgrade, so each choice depends on
                            // the version the panel was stored with, whatever DoUpgrade does to
                            // it. For example, a stored version of 9 refreshes LPRs (9 <= 11) and
                            // users (9 < 14) but not inputs (9 > 7).
                            bool valmemexUpgradeRefreshLPRs = false;
                            if (ValmemexSession.CurrentPanel.PanelUpgradeVersion <= 11)
                            {
                                valmemexUpgradeRefreshLPRs = true;
                            }

                            bool valmemexUpgradeRefreshInputs = false;
                            if (ValmemexSession.CurrentPanel.PanelUpgradeVersion <= 7)
                            {
                                valmemexUpgradeRefreshInputs = true;
                            }

                            bool valmemexUpdgradeRefreshBlankPassCode = false;
                            // This check uses a strict less-than, unlike the two checks above, so
                            // a stored version of exactly 14 skips the user refresh.
                            if (ValmemexSession.CurrentPanel.PanelUpgradeVersion < 14)
                            {
                                valmemexUpdgradeRefreshBlankPassCode = true;
                            }

                            // The refreshes below run after DoUpgrade and in a fixed order: LPRs,
                            // then inputs, then users.
                            ValmemexSession.CurrentPanel.DoUpgrade();

                            if (valmemexUpgradeRefreshLPRs)
                            {
                                RefreshLPR();
                            }
                            if (valmemexUpgradeRefreshInputs)
                            {
                                RefreshInputs();
                            }
                            if (valmemexUpdgradeRefreshBlankPassCode)
                            {
                                RefreshUsers();
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any failure in the UI-side load lands here, including a rethrown
                            // database read error.
                            if (m_Logger.IsErrorEnabled)
                            {
                                m_Logger.Error(
                                    string.Format("Error occured loading a panel [Id={0}]", panelId),
                                    ex);
                            }
                            // In the LaunchByCMS mode a failed load ends the application. Before
                            // exiting it reports the failure for operation 0 or 1 with status 0.
                            // Any other operation value exits without a report.
                            if (ApplicationDetails.LaunchByCMS == true)
                            {
                                string errorString = "Failed to Open/Load a account";
                                MessageBox.Show(errorString, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                int operation = CMSCommandLineReader.Operation;
                                if (operation == 0)
                                {
                                    CMSSocket.GetInstance().SendVALMEMEXAccountOperation(CMSSocket.MessageTypes.VALMEMEXAccountCreated, 0, CMSCommandLineReader.ContractNumber, CMSCommandLineReader.PanelID.ToString());

                                }
                                else if (operation == 1)
                                {
                                    CMSSocket.GetInstance().SendVALMEMEXAccountOperation(CMSSocket.MessageTypes.VALMEMEXAccountOpened, 0, CMSCommandLineReader.ContractNumber, CMSCommandLineReader.PanelID.ToString());
                                }
                                System.Windows.Forms.Application.Exit();
                            }
                            else
                            {
                                // Outside LaunchByCMS the window goes back to the empty state: the
                                // timer is stopped, the UI is cleared and the partly loaded panel
                                // is closed.
                                m_LockTimer.Enabled = false;
                                ClearControls();
                                ClosePanel();
                                this.Cursor = Cursors.Default;
                                MessageBox.Show("Failed to Open/Load a account", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            }

                        }
					}));
				});
				
				// Starts the read. LoadPanel returns right after this, while the worker finishes
				// in the background.
				Thread loadThread = new Thread(openPanelThreadHelper);
				loadThread.Start();
			}
		}
        
		/// <summary>
		/// Saves without a preset name; if the panel has never been saved, SavePanel(string) will
		/// ask for a name.
		/// </summary>
		private void SavePanel()
		{
            SavePanel(string.Empty);
		}

		
		/// <summary>
		/// Saves the panel.
		/// </summary>
        private void SavePanel(string panelConfigurationName)
		{
            // Callers can check IsDirty afterwards to see whether the save happened, because every
            // failure is shown in a message box here and not rethrown.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("Start SavePanel");
            }

			// With no current panel, nothing is saved and only the log lines are written.
			if (ValmemexSession.CurrentPanel != null)  
			{
				bool doSave = true;
				// A panel that has never been saved needs a configuration name first. A name
				// passed in is used as given. An empty name opens the dialog, and cancelling it
				// sets doSave to false so nothing is written. For an already saved panel the
				// argument is ignored.
				if (!ValmemexSession.CurrentPanel.PanelPersisted)
				{
                    if (String.IsNullOrEmpty(panelConfigurationName))
                    {
                        using (ConfigurationNameForm cnfForm = new ConfigurationNameForm(ConfigurationNameForm.Operation.New, String.Empty))
                        {
                            doSave = cnfForm.ShowDialog(this) == DialogResult.OK;
                            // The name is read from the dialog even after a cancel, but it is only
                            // applied when doSave is true.
                            panelConfigurationName = cnfForm.PanelConfigurationName;
                        }
                    }
                    
                    if (doSave)
					{
                        ValmemexSession.CurrentPanel.PanelConfigurationName = panelConfigurationName;
                    }
				}

				if (doSave)
				{
					try
					{
                        this.Cursor = Cursors.WaitCursor;
                        
						// The three exception types caught below come from this call and are
						// handled in turn.
						PanelHelper.SavePanel();
						
                        // The application clipboard is cleared only after a successful save; a
                        // failure skips this line and the CMS notice.
                        Ixdalin.VALMEMEX.Application.Clipboard.Clear();
                        // Saves the panel data and if launched thru CMS
                        if (ApplicationDetails.LaunchByCMS == true)
                        {
                            // Sends the saved notice with the panel Id, the contract number and
                            // panelConfigurationName. For an already saved panel this is the
                            // argument, which may be empty.
                            CMSSocket.GetInstance().SendVALMEMEXAccountSaved((byte)CMSSocket.CMSAccountSavedStatus.Upadted, CMSCommandLineReader.ContractNumber.ToString(), ValmemexSession.CurrentPanel.Id.ToString(), panelConfigurationName);

                        }

					}
					catch (PanelLockedException lockException)
					{
                        m_LockTimer.Enabled = false;
                        
						ShowMessageBox(string.Format(
							Program.ResourceManager.GetString("SaveErrorText"),
							lockException.LockInfo.LockedBy,
							lockException.LockInfo.LockedByOperator.Name),
							Program.ResourceManager.GetString("ChangesNotSavedCaption"),
							MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
					catch (InvalidOperationException)
					{
                        m_LockTimer.Enabled = false;
                        
						ShowMessageBox(Program.ResourceManager.GetString(
							"NoRightsToSavePanel"),
							Program.ResourceManager.GetString("ChangesNotSavedCaption"),
							MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
					catch (ApplicationException)
					{
						ShowMessageBox(Program.ResourceManager.GetString(
							"DatabaseSaveErrorText"),
							Program.ResourceManager.GetString("DatabaseErrorCaption"),
							MessageBoxButtons.OK, MessageBoxIcon.Error,
							MessageBoxDefaultButton.Button1);
					}
					catch
					{
						throw;
					}
					finally
					{
                        // Runs after every outcome, including failed saves. Connect is re-enabled
                        // only when no connection object exists, and the recent list and title are
                        // refreshed even if nothing was saved.
                        m_ConnectToolStripButton.Enabled =
                            m_Connection == null &&
                            ValmemexSession.CurrentPanel.IsEditable &&
                            ValmemexSession.Operator.CanConnectToPanel();

                        AddPanelToRecentPanelList(ValmemexSession.CurrentPanel);

                        this.Text = GetFormTitle();

                        this.Cursor = Cursors.Default;
                    }
				}
			}

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("End SavePanel");
            }
		}
		
		/// <summary>
		/// Closes the panel session and clears CurrentPanel only when a panel is open. The
		/// application clipboard is cleared in both cases.
		/// </summary>
		private void ClosePanel()
		{
			if (ValmemexSession.CurrentPanel != null)
			{
				PanelSession.Instance.Close();

				ValmemexSession.CurrentPanel = null;

                // Resets the displayed panel name and window title to the empty state.
                this.OnPanelNameChanged(this, 
                    new PanelNameChangedEventArgs(string.Empty));
                this.Text = GetFormTitle();
            }

            Ixdalin.VALMEMEX.Application.Clipboard.Clear();
        }

        

        /// <summary>
        /// Adds a panel to the recent panel list.
        /// </summary>
        /// <param name="panel"></param>
        private void AddPanelToRecentPanelList(MapSecurityPanel panel)
        {
            // Moves the panel to the top of the recent list, adding it if new, and saves its
            // current name. For example, with entries for Ids [5, 9, 3], adding Id 3 gives [3, 5,
            // 9]. A null panel does nothing. The list itself is not trimmed here; the menu shows
            // at most ten entries.
            int position;

            if (panel != null)
            {
                // Matches on Id only, so a renamed panel replaces its old entry. FindIndex returns
                // -1 when the Id is not in the list.
                position = m_RecentPanels.FindIndex(delegate(KeyValuePair<int, string> recentPanel)
                {
                    return recentPanel.Key == panel.Id;
                });

                if (position >= 0)
                {
                    m_RecentPanels.RemoveAt(position);
                }

                m_RecentPanels.Insert(0, new KeyValuePair<int, string>(panel.Id, panel.PanelConfigurationName));

                RefreshRecentPanelList();
                
            }
        }

        /// <summary>
        /// Removes a panel from the recent panel list.
        /// </summary>
        /// <param name="panelId"></param>
        private void RemovePanelFromRecentPanelList(int panelId)
        {
            // Deletes the entry with this Id. When the Id is not in the list, the menu is not
            // rebuilt.
            int position = m_RecentPanels.FindIndex(delegate(KeyValuePair<int, string> panel)
            {
                return panel.Key == panelId;
            });

            if (position >= 0)
            {
                m_RecentPanels.RemoveAt(position);

                RefreshRecentPanelList();
            }
        }

        /// <summary>
        /// Renames the entry with this Id in place. KeyValuePair is immutable, so the entry is
        /// removed and a new one is inserted at the same index to keep its order. An unknown Id
        /// changes nothing and sends no CMS notice.
        /// </summary>
        private void RenamePanelInRecentPanelList(int panelId, string newPanelName)
        {
            int position = m_RecentPanels.FindIndex(delegate(KeyValuePair<int, string> panel)
                {
                    return panel.Key == panelId;
                });

            if (position >= 0)
            {
                m_RecentPanels.RemoveAt(position);

                m_RecentPanels.Insert(position, new KeyValuePair<int, string>(panelId, newPanelName));

                RefreshRecentPanelList();

                if(ApplicationDetails.LaunchByCMS == true)
                {
                    CMSSocket.GetInstance().SendVALMEMEXAccountSaved((int)CMSSocket.CMSAccountSavedStatus.Upadted, CMSCommandLineReader.ContractNumber.ToString(), panelId.ToString(), newPanelName);
                }
            }
        }

        /// <summary>
        /// Refreshes the recent panel list.
        /// </summary>
        private void RefreshRecentPanelList()
        {
            // Can be called from any thread. Off the UI thread it runs itself again through
            // Invoke, since menu items may only be changed on the thread that owns them.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.RefreshRecentPanelList));
                return; 
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("Start RefreshRecentPanelList");
            }

            ToolStripButton toolStripButton;

            // Rebuilds the menu from scratch, so the buttons always follow the list order.
            m_MainRibbon.OfficeMenu.AuxPanel.Items.Clear();

            for (int index = 0; index < m_RecentPanels.Count; index++)
            {
                toolStripButton = new ToolStripButton();
                toolStripButton.TextAlign = ContentAlignment.MiddleLeft;
                // Entries are numbered from 1; for example, the third entry for a panel named
                // "Shop" shows "3 Shop".
                toolStripButton.Text = string.Format("{0} {1}", index + 1, m_RecentPanels[index].Value);

                // The Id kept in Tag is read back by the click handler and passed to LoadPanel,
                // which goes through the full prompt, save and lock flow.
                toolStripButton.Tag = m_RecentPanels[index].Key;
                
                toolStripButton.Click += delegate(object sender, EventArgs e)
                {
                    LoadPanel((int)(sender as ToolStripButton).Tag);
                };
                m_MainRibbon.OfficeMenu.AuxPanel.Items.Add(toolStripButton);

                // Checked after each add, so the loop stops once ten buttons are on the menu.
                if (m_MainRibbon.OfficeMenu.AuxPanel.Items.Count >= 10)
                {
                    break;
                }
            }

            // An empty list gets one blank, disabled item in place of buttons.
            if (m_MainRibbon.OfficeMenu.AuxPanel.Items.Count == 0)
            {
                m_MainRibbon.OfficeMenu.AuxPanel.Items.Add(string.Empty).Enabled = false;
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("End RefreshRecentPanelList");
            }
        }

        /// <summary>
        /// Checks whether the behavior profile file exists and reads it if it does. A missing file
        /// produces a warning and an information message. A read or parse error is logged and
        /// shown. No exception leaves the method.
        /// </summary>
        private void LoadBehaviorProfile()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("Start LoadBehaviorProfile");
            }

            try
            {
                // if file exists then return a behavior profile,
                //  otherwise return the built-in profile
                if (StaticConfigFileHelper.BehaviorProfileExists())
                {
                    if (m_Logger.IsInfoEnabled)
                    {
                        m_Logger.InfoFormat("Using Behavior Profile: {0}", StaticConfigFileHelper.BehaviorProfileFilePath());
                    }

                    // XmlUtility.Deserialize is expected to throw on a bad file; the catch below
                    // reports ex.Message to the user.
                    GS_Config_File behaviorProfile = 
                        (GS_Config_File)Ixdalin.Utilities.XML.XmlUtility.Deserialize(
                            typeof(GS_Config_File), 
                            StaticConfigFileHelper.BehaviorProfileFilePath());
                }
                else
                {
                    string missingBehaviorProfileFilePath = 
                        StaticConfigFileHelper.BehaviorProfileFilePath();

                    if (m_Logger.IsWarnEnabled)
                    {
                        m_Logger.WarnFormat("Behavior Profile not found: {0}", 
                            missingBehaviorProfileFilePath);
                    }

                    this.ShowMessageBox(string.Format(
                        Program.ResourceManager.GetString("BehaviorProfileMissingInfoText"), 
                        missingBehaviorProfileFilePath),
                        Program.ResourceManager.GetString("BehaviorProfileMissingInfoCaption"),
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Information, 
                        MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception ex)
            {
                if (m_Logger.IsWarnEnabled)
                {
                    m_Logger.Warn(
                        string.Format("Unable to load Behavior Profile from {0}", 
                        StaticConfigFileHelper.BehaviorProfileFilePath()), 
                        ex);
                }

                this.ShowMessageBox(
                    string.Format(Program.ResourceManager.GetString("BehaviorProfileLoadingErrorText"),
                    ex.Message),
                    Program.ResourceManager.GetString("BehaviorProfileLoadingErrorCaption"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("End LoadBehaviorProfile");
            }
        }

		/// <summary>
		/// Registers fourteen settings values as default overrides. Each key names a
		/// MapSecurityPanel default, and each value is taken from the application settings and cast
		/// to Int32.
		/// </summary>
		private void LoadDefaultValueOverrides()
		{	
            ValmemexSession.DefaultValueOverrides.AddDefaultValue(
		        "MapSecurityPanel.ConnectionTimeoutSeconds.DefaultValue",
                 (Int32)Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.ConnectionTimeoutSeconds);
            ValmemexSession.DefaultValueOverrides.AddDefaultValue(
				"MapSecurityPanel.DatabaseTimeoutSeconds.DefaultValue",
                (Int32)Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.DatabaseTimeoutSeconds);
            ValmemexSession.DefaultValueOverrides.AddDefaultValue(
				"MapSecurityPanel.ConfigUpdateTimeoutSeconds.DefaultValue",
                (Int32)Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.ConfigUpdateTimeoutSeconds);
            ValmemexSession.DefaultValueOverrides.AddDefaultValue(
				"MapSecurityPanel.FirmwareUpdateTimeoutSeconds.DefaultValue",
                (Int32)Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.FirmwareUpdateTimeoutSeconds);
            ValmemexSession.DefaultValueOverrides.AddDefaultValue(
				"MapSecurityPanel.HeartbeatTimeoutSeconds.DefaultValue",
                (Int32)Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.HeartbeatTimeoutSeconds);
            ValmemexSession.DefaultValueOverrides.AddDefaultValue(
				"MapSecurityPanel.PPPConnectionTimeoutSeconds.DefaultValue",
                (Int32)Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.PPPConnectionTimeoutSeconds);
            ValmemexSession.DefaultValueOverrides.AddDefaultValue(
				"MapSecurityPanel.PPPDatabaseTimeoutSeconds.DefaultValue",
                (Int32)Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.PPPDatabaseTimeoutSeconds);
            ValmemexSession.DefaultValueOverrides.AddDefaultValue(
				"MapSecurityPanel.PPPConfigUpdateTimeoutSeconds.DefaultValue",
                (Int32)Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.PPPConfigUpdateTimeoutSeconds);
            ValmemexSession.DefaultValueOverrides.AddDefaultValue(
				"MapSecurityPanel.PPPFirmwareUpdateTimeoutSeconds.DefaultValue",
                (Int32)Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.PPPFirmwareUpdateTimeoutSeconds);
            ValmemexSession.DefaultValueOverrides.AddDefaultValue(
				"MapSecurityPanel.PPPHeartbeatTimeoutSeconds.DefaultValue",
                (Int32)Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.PPPHeartbeatTimeoutSeconds);
            ValmemexSession.DefaultValueOverrides.AddDefaultValue(
				"MapSecurityPanel.HeartbeatIntervalSeconds.DefaultValue",
                (Int32)Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.HeartbeatIntervalSeconds);
            ValmemexSession.DefaultValueOverrides.AddDefaultValue(
				"MapSecurityPanel.HeartbeatPanelTimeoutSeconds.DefaultValue",
                (Int32)Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.HeartbeatPanelTimeoutSeconds);
            ValmemexSession.DefaultValueOverrides.AddDefaultValue(
				"MapSecurityPanel.PPPHeartbeatIntervalSeconds.DefaultValue",
                (Int32)Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.PPPHeartbeatIntervalSeconds);
            ValmemexSession.DefaultValueOverrides.AddDefaultValue(
				"MapSecurityPanel.PPPHeartbeatPanelTimeoutSeconds.DefaultValue",
                (Int32)Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.PPPHeartbeatPanelTimeoutSeconds);
        }
        
		/// <summary>
		/// Puts the window in the no-panel state: it disconnects, disables the panel commands,
		/// empties the views, hides the docked windows and shows the background picture. LoadPanel
		/// calls it, and a failed load calls it again.
		/// </summary>
		private void ClearControls()
		{
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("Start ClearControls");
            }

            DisconnectFromPanel(DisconnectTypes.Disconnect);

            m_SaveToolStripButton.Enabled = false;
            m_SaveAsToolStripButton.Enabled = false;
            m_PublishToolStripButton.Enabled = false;
			m_CloseToolStripButton.Enabled = false;

            m_ConnectToolStripButton.Enabled = false;
            m_PingToolStripButton.Enabled = false;
            m_ViewStatusToolStripButton.Enabled = false;

            m_PanelHistoryReportToolStripButton.Enabled = false;
            m_IPCHistoryReportToolStripButton.Enabled = false;
            m_AllPanelHistoryReportToolStripButton.Enabled = false;
            m_ActivityReportToolStripButton.Enabled = false;
            m_CustomReportToolStripButton.Enabled = false;
            m_SmartkeyUsersReportToolStripButton.Enabled = false;
            m_PanelValidateToolStripButton.Enabled = false;
            m_SearchToolStripButton.Enabled = false;
            m_DuplicateNamesValidateToolStripButton.Enabled = false;
            m_CommunicationStatisticsToolStripButton.Enabled = false;
            m_ShowHideWindowsToolStrip.Enabled = false;
            
            // The property grid is enabled again here, while it stays hidden with the other docked
            // windows below.
            m_PropertyPageView.PropGrid.Enabled = true;
            
            // Gives the panel explorer a null panel so it drops its tree.
            m_PanelExplorerView.LoadPanel(null);

			m_DockingClientPanel.Controls.Clear();

			m_WorkArea.Items.Clear();

            m_ToolBoxView.Clear();
            m_AreaArmingView.Clear();
            m_PanelHistoryView.Clear();
            // An empty error list is loaded so the error view shows no entries.
            m_ErrorListView.LoadErrors(new List<ValidationError>());
            m_FindResultsView.Clear();
            m_OutputView.Clear();

            m_GeneralStatusBarPanel.Text = string.Empty;

            SetSelectedObject(null);
            this.OnPanelNameChanged(this, 
                new PanelNameChangedEventArgs(string.Empty));

            // Each dock window is hidden in its own try, so a failure for one window does not stop
            // the others from being hidden.
            try { m_DockingManager.SetDockVisibility(m_PanelExplorerView, false); }
            catch {}
            
            try { m_DockingManager.SetDockVisibility(m_PropertyPageView, false); }
            catch {}
            
            try { m_DockingManager.SetDockVisibility(m_ToolBoxView, false); }
            catch {}

            try { m_DockingManager.SetDockVisibility(m_AreaArmingView, false); }
            catch { }

            try { m_DockingManager.SetDockVisibility(m_PanelHistoryView, false); }
            catch {}
            
            try { m_DockingManager.SetDockVisibility(m_ActivityListView, false); }
            catch {}
            
            try { m_DockingManager.SetDockVisibility(m_ErrorListView, false); }
            catch {}
            
            try { m_DockingManager.SetDockVisibility(m_FindResultsView, false); }
            catch {}
            
            try { m_DockingManager.SetDockVisibility(m_OutputView, false); }
            catch {}

            m_StatusBar.Visible = false;
            // The background picture is added again because Controls.Clear above removed it from
            // the client panel.
            m_DockingClientPanel.Controls.Add(m_BackgroundPictureBox);
            m_BackgroundPictureBox.Dock = DockStyle.Fill;
            m_BackgroundPictureBox.Visible = true;
            m_WalkTestReportToolStripButton.Enabled = false;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("End ClearControls");
            }
        }
		
        /// <summary>
        /// Removes the work area's items and columns, resets its sorting and selection settings and
        /// hides it, so the next view can set it up fresh.
        /// </summary>
        private void ClearWorkArea()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("Start ClearWorkArea");
            }

            m_DockingClientPanel.Controls.Clear();

            m_WorkArea.Items.Clear();

            m_WorkArea.Columns.Clear();
            m_WorkArea.Sorting = SortOrder.None;
            m_WorkArea.MultiSelect = false;

            m_WorkArea.Visible = false;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("End ClearWorkArea");
            }
        }

        /// <summary>
        /// Delegate type used by ShowDockableControl to call itself through Invoke with its control
        /// argument.
        /// </summary>
        delegate void ShowDockableControlHandler(Control control);        
        
        /// <summary>
        /// Shows and activates a docked window from any thread, marshalling to the UI thread first.
        /// </summary>
        private void ShowDockableControl(Control control)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(
                    new ShowDockableControlHandler(this.ShowDockableControl), 
                    new object[] { control });
                return;
            }

            // m_OkToSelectObject is false while the docking manager works and is set back to true
            // afterwards. That also happens when an error is caught, because the catch only logs
            // and does not rethrow.
            m_OkToSelectObject = false;
            
            try
            {
                // The current auto-hide mode is saved, switched off once while the control is made
                // visible, and then set back. The control therefore ends with the auto-hide mode
                // it had before.
                bool autoHideMode = m_DockingManager.GetAutoHideMode(control);

                m_DockingManager.SetDockVisibility(control, true);
                m_DockingManager.SetAutoHideMode(control, false);
                m_DockingManager.SetAutoHideMode(control, autoHideMode);
                m_DockingManager.ActivateControl(control);
            }
            catch (Exception ex)
            {
                if(m_Logger.IsErrorEnabled)
                {
                    m_Logger.Error("Error showing dockable control", ex);
                }
            }
            
            m_OkToSelectObject = true;
        }
        #endregion
    }
}
