/*
 * Handles the main form's file menu and appearance commands: creating, opening, saving, copying
 * and closing panel configurations, logging out, toggling docked views, and switching color scheme
 * and UI language. It also pings a panel, sends a test alarm and checks connection settings. The
 * open panel lives in ValmemexSession.CurrentPanel. Edits are guarded by a panel lock taken and
 * released through PanelHelper and watched by m_LockTimer, which is stopped before each lock
 * release here and restarted at MapSecurityPanel.LockCheckInterval after a successful save. Close
 * and logout share one sequence: confirm and disconnect if connected, offer to save a dirty panel
 * the user holds, release the lock, then clear the controls and close the panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Ixdalin.MAP.Communication.Protocol;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Application;
using log4net;
using System.Net.NetworkInformation;


namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class MainWinForm : RibbonForm
    {
        /// --------------------------------------------------------
        // <summary>
        // Pings IP address  and writes output to the output view.
        /// </summary>
        // <param name="ipAddress">IP address.</param>
        // --------------------------------------------------------
        private void Ping(string ipAddress)
        {
            // Pings the address four times and writes each reply or failure to the output view.
            // When at least one reply succeeds and the SmartConnect setting is on, it also asks
            // the panel for its state. Any exception outside that inner state query is shown in an
            // error box, using the inner exception's message when there is one.
            try
            {
                // The output view is brought forward first so that the messages written below are
                // visible.
                ShowDockableControl(m_OutputView);

                Ping p = new Ping();
                PingOptions options = new PingOptions();

                // Use the default Ttl value which is 128,
                // but change the fragmentation behavior.
                options.DontFragment = true;

                // Create a buffer of 32 bytes of data to be transmitted.
                const string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
                // The 32 ASCII characters give a 32-byte payload, and that length is what each
                // reply line reports through reply.Buffer.Length.
                byte[] buffer = Encoding.ASCII.GetBytes(data);
                // The timeout is in milliseconds, so a reply slower than 120 ms counts as a failed
                // attempt in the loop below.
                int timeout = 120;
                // Any single successful reply sets this flag, so one success out of four is enough
                // to allow the panel state query.
                bool connectionSuccessful = false;

                AddOutputMessage(string.Format(Program.ResourceManager.GetString("Pinging PANEL_HOSTNAME"), ipAddress), true);

                // Four attempts, each preceded by a 500 ms sleep, so the calling thread blocks for
                // at least 2000 ms. If every attempt times out, 4 × 120 = 480 ms more is added,
                // about 2.5 s in all.
                for (int i = 0; i < 4; i++)
                {
                    System.Threading.Thread.Sleep(500);

                    PingReply reply = p.Send(ipAddress, timeout, buffer, options);

                    if (reply.Status == IPStatus.Success)
                    {
                        connectionSuccessful = true;
                        // The reply line gets, in order, the responding address, payload length,
                        // round-trip time and TTL. When the reply carries no options, 128 is shown
                        // as the TTL, matching the default noted above.
                        AddOutputMessage("\t" + string.Format(Program.ResourceManager.GetString("Reply from PANEL_HOSTNAME"), reply.Address, reply.Buffer.Length, reply.RoundtripTime, reply.Options == null ? 128 : reply.Options.Ttl), false);
                    }
                    else
                    {
                        // Every non-success status is reported with the timed-out text, not only a
                        // real timeout.
                        AddOutputMessage("\t" + Program.ResourceManager.GetString("StatusRequestTimedOut"), false);
                    }
                }

                if ((connectionSuccessful) && (Properties.Settings.Default.SmartConnect))
                {
                    //Show the pannel status message
                    try
                    {
                        // The query uses the pinged address but the port number of the session's
                        // current panel, with a 30000 ms timeout, so CurrentPanel must be set
                        // here.
                        string panelState = Connection.GetPanelState(ipAddress,
                            ValmemexSession.CurrentPanel.PanelPortNumber,
                            30000).PanelStatus.DisplayStatus;
                        AddOutputMessage(string.Format(Program.ResourceManager.GetString("StatusPanelState"), panelState),
                            true);
                    }
                    catch (Exception ex)
                    {
                        //Check if thread got interrupted or aborted, return to caller if so.
                        if ((ex is System.Threading.ThreadInterruptedException ||
                            ex is System.Threading.ThreadAbortException))
                        {
                            // An interrupted or aborted thread ends the method quietly, with no
                            // log entry and no message box.
                            return;
                        }
                        else
                        {
                            // Other failures of the state query are only logged, so the ping
                            // results already written stay as the outcome.
                            if (m_Logger.IsErrorEnabled)
                                m_Logger.Error("GetPanelState failed", ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Setup or ping failures, for example an unresolvable address, end the whole run
                // with an error box.
                ShowMessageBox(ex.InnerException != null ? ex.InnerException.Message : ex.Message,
                    Program.ResourceManager.GetString("TestErrorCaption"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }
        }

        /// --------------------------------------------------------
        /// <summary>
        /// Test ip receiver by sending test alarm to the panel.
        /// </summary>
        /// <param name="ipReceiver">IP receiver to test.</param>
        // --------------------------------------------------------
        private void SentTestAlarmtoPanel(IPReceiver ipReceiver)
        {
            // Sends a test alarm for one IP receiver over the real-time socket, but only while
            // connected and only when the current panel has IPC enabled and reports events over
            // IP. In any other case it writes an explanation to the output view instead of
            // sending.
            try
            {
                ShowDockableControl(m_OutputView);

                // All three conditions must hold. A null m_Connection means no connection, and
                // CurrentPanel is dereferenced, so it must be set.
                if ((m_Connection != null) && (ValmemexSession.CurrentPanel.IsIPCEnabled == YesNoTypes.Yes) &&
                    (ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.IP))
                {
                    // The panel identifies the receiver by its SIID. Only the request is sent
                    // here; no result is awaited in this method.
                    m_Connection.RealTimeSocket.TestAlarmRequest(ipReceiver.SIID);


                    AddOutputMessage(
                        string.Format(Program.ResourceManager.GetString("TestAlarmReqSent"), ipReceiver.Name), true);

                    if (m_Logger.IsInfoEnabled)
                        m_Logger.InfoFormat(
                            string.Format(@"Requested Test Alarm status for IP Receiver: {0}", ipReceiver.Name));
                }
                else
                {
                    // The explanation names the event-reporting property and its IP value, both
                    // read from the globalized resources, so the user knows which setting to
                    // change.
                    string retMessage = string.Format(string.Format(
                        Program.ResourceManager.GetString("TestAlarmSupportedMessageText"),
                        GlobalizedResourceManager.GetString("MapSecurityPanel.AllowPanelEventReportingString.DisplayName"),
                        GlobalizedResourceManager.GetString("PanelEventReporting.IP")));
                    AddOutputMessage(retMessage, true);
                }
            }
            catch (Exception ex)
            {
                // Send failures are shown like ping failures, with the inner exception's message
                // preferred.
                ShowMessageBox(ex.InnerException != null ? ex.InnerException.Message : ex.Message,
                    Program.ResourceManager.GetString("TestErrorCaption"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }
        }


        /// <summary>
        /// Creates an empty panel and loads it. Unlike the sample-panel handlers below, it assigns
        /// no configuration name.
        /// </summary>
        private void OnNewButtonClick(object sender, EventArgs e)
        {
            CreatePanel(MapSecurityPanelFactory.PanelType.Empty);
            LoadCurrentPanel();
        }

        private void OnOpenButtonClick(object sender, EventArgs e)
        {
            // The panel list is shown as a modal dialog, and the chosen panel is loaded only when
            // it returns OK.
            using (PanelListForm panelListForm = new PanelListForm())
            {
                // Deletions and renames made inside the dialog update the recent panel list at
                // once, even if the dialog is later cancelled.
                panelListForm.PanelDeleted += (sender2, panelId) =>
                {
                    RemovePanelFromRecentPanelList(panelId);
                };

                panelListForm.PanelRenamed += (sender2, panelId, newPanelName) =>
                {
                    RenamePanelInRecentPanelList(panelId, newPanelName);
                };

                if (panelListForm.ShowDialog(this) == DialogResult.OK)
                {
                    LoadPanel(panelListForm.GetSelectedPanelId());
                }
            }
        }

        /// <summary>
        /// Saves the current panel while keeping the lock protocol. If the save can go ahead, lock
        /// checking restarts afterwards. If the panel is locked elsewhere, editing is shut down and
        /// the user is told who holds the lock.
        /// </summary>
        private void OnSaveButtonClick(object sender, EventArgs e)
        {
            bool bWaitForConfirm = false;
            // A panel already stored is locked before saving. A panel never saved has no stored
            // lock yet, so its lock request is made after the save instead.
            if (ValmemexSession.CurrentPanel.PanelPersisted)
            {
                PanelHelper.GetPanelLock(LockTypes.Lock);
            }
            else
            {
                bWaitForConfirm = true;
            }

            // IsEditable is read after the lock request, so a lock held by someone else sends
            // control to the else branch below.
            if (ValmemexSession.CurrentPanel.IsEditable)
            {
                SavePanel();
                if (true == bWaitForConfirm)
                {
                    // A first save ends with a DoNotLock request, the same step Save As takes
                    // after storing its copy.
                    PanelHelper.GetPanelLock(LockTypes.DoNotLock);
                }
                // Lock checking restarts at MapSecurityPanel.LockCheckInterval converted to whole
                // milliseconds; for example, an interval of 30 seconds becomes 30000.
                m_LockTimer.Interval = (int)MapSecurityPanel.LockCheckInterval.TotalMilliseconds;
                m_LockTimer.Enabled = true;
            }
            else
            {
                // Lock checking stops while the panel cannot be edited.
                m_LockTimer.Enabled = false;
                string retMessage = string.Empty;
                if (m_Connection != null)
                {
                    // The message names the lock holder from LockInfo, so LockInfo and its
                    // operator must be set whenever the panel is not editable. While connected,
                    // the session is also disconnected.
                    retMessage = string.Format(Program.ResourceManager.GetString("SaveWhileConnectedErrorText"),
                        ValmemexSession.CurrentPanel.LockInfo.LockedBy, ValmemexSession.CurrentPanel.LockInfo.LockedByOperator.Name);
                    DisconnectFromPanel(DisconnectTypes.Disconnect);
                }
                else
                {
                    retMessage = string.Format(Program.ResourceManager.GetString("SaveErrorText"),
                        ValmemexSession.CurrentPanel.LockInfo.LockedBy, ValmemexSession.CurrentPanel.LockInfo.LockedByOperator.Name);
                    // When not connected, the controls are only refreshed for the current property
                    // grid selection.
                    RefreshControls(m_PropertyPageView.PropGrid.SelectedObject);
                }
                // The context menu, property grid, Save button and Connect button are disabled so
                // the locked panel can be neither edited nor connected to.
                m_PanelExplorerView.InitCurrentContextMenu();
                m_PropertyPageView.PropGrid.Enabled = false;
                m_SaveToolStripButton.Enabled = false;
                m_ConnectToolStripButton.Enabled = false;
                ShowMessageBox(retMessage, Program.ResourceManager.GetString("ChangesNotSavedCaption"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }

        private void OnSaveAsButtonClick(object sender, EventArgs e)
        {
            // Only a stored panel is copied. An unsaved panel is saved the same way
            // OnSaveButtonClick saves a new one, with no name prompt here.
            if (ValmemexSession.CurrentPanel.PanelPersisted)
            {
                // The dialog is prefilled with the "Copy of" resource text formatted around the
                // current configuration name.
                string strNewConfigurationName = string.Format(Program.ResourceManager.GetString("Copy of ITEM"),
                                                                        ValmemexSession.CurrentPanel.PanelConfigurationName);

                using (ConfigurationNameForm panelConfigurationNameForm = new ConfigurationNameForm(ConfigurationNameForm.Operation.New, string.Empty))
                {
                    panelConfigurationNameForm.PanelConfigurationName = strNewConfigurationName;
                    // Cancel returns before anything is changed, including the cursor.
                    if (panelConfigurationNameForm.ShowDialog(this) == DialogResult.Cancel)
                        return;

                    strNewConfigurationName = panelConfigurationNameForm.PanelConfigurationName;
                }

                Cursor = Cursors.WaitCursor;
                try
                {
                    // The copy is made by a round trip: the panel is exported into this memory
                    // stream and imported back as a separate panel object.
                    MemoryStream panelStream = new MemoryStream();

                    // updatedPanel is the session panel itself, so the new Guid below is set on
                    // the current panel object as well as written into the export.
                    MapSecurityPanel updatedPanel = ValmemexSession.CurrentPanel;
                    // Save As should create a new GUID
                    updatedPanel.Guid = System.Guid.NewGuid();

                    // Export Panel
                    PanelExporter panelExporter = new PanelExporter();
                    // The export also needs the behavior profile file path and the product
                    // version. A missing file ends in the FileNotFoundException handler below.
                    panelExporter.Export(updatedPanel, panelStream, StaticConfigFileHelper.BehaviorProfileFilePath(),
                        ApplicationDetails.ProductVersion);

                    // Import Panel
                    PanelImporter panelImporter = new PanelImporter();
                    MapSecurityPanel importedPanel = panelImporter.Import(panelStream, ApplicationDetails.ProductVersion);

                    // Save panel statistics
                    if (m_Connected)
                    {
                        // While connected, the old panel records its disconnect time and its
                        // statistics are saved before the session switches panels.
                        ValmemexSession.CurrentPanel.LastDisconnectedTime = System.DateTime.Now;
                        SavePanelStatistics();
                    }

                    // Unlock and close current panel
                    m_LockTimer.Enabled = false;
                    // The old panel's lock is released and its session closed before the imported
                    // copy becomes the current panel.
                    PanelHelper.ReleasePanelLock();
                    PanelSession.Instance.Close();

                    // Save New Panel
                    ValmemexSession.CurrentPanel = importedPanel;
                    // The name-change handler is attached to the new panel so that later renames
                    // update the form title.
                    ValmemexSession.CurrentPanel.PanelNameChanged += OnPanelNameChanged;
                    // The copy is saved under the chosen name, and then the lock state is read back,
                    // as for any first save of a new panel.
                    SavePanel(strNewConfigurationName);

                    // DoNotLock follows the first save of the copy, just as OnSaveButtonClick does
                    // for a new panel.
                    PanelHelper.GetPanelLock(LockTypes.DoNotLock);

                    // Log Save as
                    ActivityLogger.PanelSaved();

                    if (m_Connected)
                    {
                        // The connection continues under the copy, so it records its connected
                        // time and its statistics are saved.
                        ValmemexSession.CurrentPanel.LastConnectedTime = System.DateTime.Now;
                        SavePanelStatistics();
                    }

                    // Lock checking restarts for the copy. Then the history, error list and find
                    // results views, which still hold data from the previous panel, are emptied
                    // before the copy is loaded.
                    m_LockTimer.Interval = (int)MapSecurityPanel.LockCheckInterval.TotalMilliseconds;
                    m_LockTimer.Enabled = true;

                    // Clear Panel History View
                    m_PanelHistoryView.Clear();

                    // Clear Error List View
                    m_ErrorListView.LoadErrors(new List<ValidationError>());

                    // Clear Find Results View
                    m_FindResultsView.Clear();

                    LoadCurrentPanel();
                }
                catch (FileNotFoundException fullPath)
                {
                    // A missing file is logged and reported by the file name carried in the
                    // exception, under the publish-failed caption.
                    if (m_Logger.IsErrorEnabled)
                        m_Logger.Error("Save As Failed", fullPath);

                    ShowMessageBox(string.Format(Program.ResourceManager.GetString("StaticConfigFileNotFound FILENAME"),
                                                        fullPath.FileName),
                                                        Program.ResourceManager.GetString("PublishFailedCaption"),
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Error,
                                                        MessageBoxDefaultButton.Button1);
                }
                catch (Exception ex)
                {
                    // Any other failure is logged and the user sees only a generic Save As error,
                    // without details.
                    if (m_Logger.IsErrorEnabled)
                        m_Logger.Error("Error in Save As", ex);

                    ShowMessageBox(Program.ResourceManager.GetString("SaveAsErrorText"),
                        Program.ResourceManager.GetString("SaveAsErrorCaption"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1);
                }
                // The cursor is reset after either outcome of the try block.
                Cursor = Cursors.Default;
            }
            else
            {
                SavePanel();
                PanelHelper.GetPanelLock(LockTypes.DoNotLock);
                m_LockTimer.Interval = (int)MapSecurityPanel.LockCheckInterval.TotalMilliseconds;
                m_LockTimer.Enabled = true;
            }
        }


        /// <summary>
        /// Shows or hides a docked view to match the check state of the menu item or button that
        /// raised the event.
        /// </summary>
        private void OnViewWindowButtonClick(object sender, EventArgs e)
        {
            try
            {
                // The three named items are tested before the generic type branches. That way
                // their view is shown only when it is both checked and allowed by its m_Allow
                // flag.
                if (sender == m_DiagDetailsToolStripMenuItem)
                {
                    // Diagnostics view setting
                    m_DockingManager.SetDockVisibility(m_DiagnosticsView,
                        (m_DiagDetailsToolStripMenuItem.Checked && m_AllowDiagnosticsView));
                }
                else if (sender == m_DiagActionsToolStripMenuItem)
                {
                    // ActionButton View setting
                    m_DockingManager.SetDockVisibility(m_ActionButtonView,
                        (m_DiagActionsToolStripMenuItem.Checked && m_AllowActionButtonView));
                }
                else if (sender == m_AreaArmingToolStripCheckBox)
                {
                    m_DockingManager.SetDockVisibility(m_AreaArmingView,
                                                       (m_AreaArmingToolStripCheckBox.Checked && m_AllowAreaArmingView));
                }
                else if (sender is ToolStripButton)
                {
                    // For any other button or menu item, Tag holds the docked control whose
                    // visibility follows the item's check state.
                    m_DockingManager.SetDockVisibility((sender as ToolStripButton).Tag as Control,
                                                    (sender as ToolStripButton).Checked);
                }
                else if (sender is ToolStripMenuItem)
                {
                    m_DockingManager.SetDockVisibility((sender as ToolStripMenuItem).Tag as Control,
                                                    (sender as ToolStripMenuItem).Checked);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged; the check state of the item is left as it is.
                if (m_Logger.IsErrorEnabled)
                    m_Logger.Error("Error setting dock visibility", ex);
            }
        }

        /// <summary>
        /// Closes the current panel after optional disconnect and save steps. Declining either
        /// prompt keeps everything open.
        /// </summary>
        private void OnCloseButtonClick(object sender, EventArgs e)
        {
            // Answering No keeps both the connection and the panel open. The default button is No.
            if ((m_Connection != null) && (m_Connected))
            {
                if (ShowMessageBox(Program.ResourceManager.GetString("CloseAccountWhileConnectedQuestionText"),
                                    Program.ResourceManager.GetString("ContinueQuestionCaption"),
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }

                DisconnectFromPanel(DisconnectTypes.Disconnect);
            }

            if (ValmemexSession.CurrentPanel != null)
            {
                // Saving and unlocking happen only when there is no lock info or this user holds
                // the lock. A panel locked by someone else is closed without a save prompt or lock
                // release.
                if (ValmemexSession.CurrentPanel.LockInfo == null || ValmemexSession.CurrentPanel.LockInfo.IsPanelLockedByMe)
                {
                    // Check if CurrentPanel has changes, and prompt user to save if so
                    if (DomainObject.IsDirty(ValmemexSession.CurrentPanel))
                    {
                        DialogResult dlgResult = ShowMessageBox(Program.ResourceManager.GetString("SavePanelAccountQuestionText"),
                                                        Program.ResourceManager.GetString("SaveQuestionCaption"),
                                                        MessageBoxButtons.YesNoCancel,
                                                        MessageBoxIcon.Question,
                                                        MessageBoxDefaultButton.Button1);

                        // Cancel stops the close entirely. No closes without saving.
                        if (dlgResult == DialogResult.Cancel)
                        {
                            return;
                        }
                        else if (dlgResult == DialogResult.Yes)
                        {
                            SavePanel();
                            // If the panel is still dirty after SavePanel, the save did not
                            // complete, so the close stops rather than discard the changes.
                            if (DomainObject.IsDirty(ValmemexSession.CurrentPanel))
                            {
                                return;
                            }
                        }
                    }

                    // Unlock the panel 
                    m_LockTimer.Enabled = false;
                    PanelHelper.ReleasePanelLock();
                }
            }

            // Every path that reaches this point clears the controls and closes the panel,
            // including when no panel is open.
            ClearControls();

            ClosePanel();
        }


        /// --------------------------------------------------------
        // <summary>
        // Show options form.
        // </summary>
        /// <param name="sender">The source of this event.</param>
        /// <param name="e">Event arguments.</param>
        // --------------------------------------------------------
        private void OnOptionsButtonClick(object sender, EventArgs e)
        {
            // The options form gets the current connection, which may be null.
            using (OptionsForm optionsForm = new OptionsForm())
            {
                optionsForm.Connection = m_Connection;
                if (optionsForm.ShowDialog(this) == DialogResult.OK)
                {
                    // Default value overrides are reloaded only when the dialog returns OK.
                    LoadDefaultValueOverrides();

                    // The user may have just changed the value for KeypadByteToUseForOption or
                    // etc so the property grid needs to be refreshed in order to reflect
                    // the changed option.
                    if (ValmemexSession.CurrentPanel != null)
                    {
                        // Refreshing the property grid is skipped when no panel is open.
                        m_PropertyPageView.PropGrid.RefreshProperties();
                    }
                }
            }
        }


        /// --------------------------------------------------------
        // <summary>
        // Do logout process.
        // </summary>
        /// <param name="sender">The source of this event.</param>
        /// <param name="e">Event arguments.</param>
        // --------------------------------------------------------
        private void OnLogoutButtonClick(object sender, EventArgs e)
        {
            // Logout follows the same disconnect, save-prompt and unlock steps as
            // OnCloseButtonClick before signing the user out.
            if ((m_Connection != null) && (m_Connected))
            {
                if (ShowMessageBox(Program.ResourceManager.GetString("LogoutWhileConnectedQuestionText"),
                                                Program.ResourceManager.GetString("LogoutQuestionCaption"),
                                                MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Question,
                                                MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }

                DisconnectFromPanel(DisconnectTypes.Disconnect);
            }

            if (ValmemexSession.CurrentPanel != null)
            {
                if (ValmemexSession.CurrentPanel.LockInfo == null || ValmemexSession.CurrentPanel.LockInfo.IsPanelLockedByMe)
                {
                    // Check if CurrentPanel has changes, and prompt user to save if so
                    if (DomainObject.IsDirty(ValmemexSession.CurrentPanel))
                    {
                        DialogResult dlgResult = ShowMessageBox(Program.ResourceManager.GetString("SavePanelAccountQuestionText"),
                                                        Program.ResourceManager.GetString("SaveQuestionCaption"),
                                                        MessageBoxButtons.YesNoCancel,
                                                        MessageBoxIcon.Question,
                                                        MessageBoxDefaultButton.Button1);

                        if (dlgResult == DialogResult.Cancel)
                        {
                            return;
                        }
                        else if (dlgResult == DialogResult.Yes)
                        {
                            SavePanel();
                            if (DomainObject.IsDirty(ValmemexSession.CurrentPanel))
                            {
                                return;
                            }
                        }
                    }

                    // Unlock the panel 
                    m_LockTimer.Enabled = false;
                    PanelHelper.ReleasePanelLock();
                }
            }

            // The logout is recorded only after any save and lock release, and only if no prompt
            // was cancelled.
            ActivityLogger.UserLogout();

            ClearControls();

            // Clear activity list view
            m_ActivityListView.Clear();

            // The activity list is emptied before the panel is closed, so the next user starts
            // with an empty list.
            ClosePanel();

            // Reset to operating language
            Ixdalin.Utilities.GlobalizedResourceManager.SetCultureName(CultureInfo.InstalledUICulture.Name);
            // The culture is reset to the installed UI culture in both the resource manager and
            // the form, so the login screen uses the operating system's language.
            SetCurrentUICulture(CultureInfo.InstalledUICulture.Name);

            // The login form is shown last, after all of the previous user's state has been
            // cleared.
            ShowLogin();
        }

        private void OnExitButtonClick(object sender, EventArgs e)
        {
            // Exit only closes the form. The save prompt and lock release done by
            // OnCloseButtonClick are not run here.
            Close();
        }


        /// <summary>
        /// Each of these sample-panel handlers follows the same steps: show the wait cursor, create
        /// a panel of one factory type, set a fixed configuration name on
        /// ValmemexSession.CurrentPanel, load it and restore the cursor.
        /// </summary>
        private void OnNewPopulatedPanelButtonClick(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            CreatePanel(MapSecurityPanelFactory.PanelType.LoadTestDefault);
            ValmemexSession.CurrentPanel.PanelConfigurationName = @"Populated Panel";
            LoadCurrentPanel();
            Cursor = Cursors.Default;
        }

        private void OnNewSsiPanelButtonClick(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            CreatePanel(MapSecurityPanelFactory.PanelType.SSI);
            ValmemexSession.CurrentPanel.PanelConfigurationName = @"Soft Source Panel";
            LoadCurrentPanel();
            Cursor = Cursors.Default;
        }

        private void OnNewIgorPanelButtonClick(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            CreatePanel(MapSecurityPanelFactory.PanelType.Igor);
            ValmemexSession.CurrentPanel.PanelConfigurationName = @"Igor";
            LoadCurrentPanel();
            Cursor = Cursors.Default;
        }

        private void OnNewSimonPanelButtonClick(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            CreatePanel(MapSecurityPanelFactory.PanelType.Simon);
            ValmemexSession.CurrentPanel.PanelConfigurationName = @"Simon";
            LoadCurrentPanel();
            Cursor = Cursors.Default;
        }
        private void OnNewBerthaPanelButtonClick(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            CreatePanel(MapSecurityPanelFactory.PanelType.Bertha);
            ValmemexSession.CurrentPanel.PanelConfigurationName = @"Bertha";
            LoadCurrentPanel();
            Cursor = Cursors.Default;
        }

        private void OnNewOtPanelButtonClick(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            CreatePanel(MapSecurityPanelFactory.PanelType.OtGermany);
            ValmemexSession.CurrentPanel.PanelConfigurationName = @"OT Panel";
            LoadCurrentPanel();
            Cursor = Cursors.Default;
        }

        private void OnNewPanelOnlyButtonClick(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            CreatePanel(MapSecurityPanelFactory.PanelType.PanelOnly);
            ValmemexSession.CurrentPanel.PanelConfigurationName = @"Panel Only";
            LoadCurrentPanel();
            Cursor = Cursors.Default;
        }

        private void OnPanelNameChanged(object sender, PanelNameChangedEventArgs e)
        {
            // Name-change events may arrive off the UI thread. Invoke re-enters this handler on
            // the UI thread with the same arguments and waits for it to finish.
            if (InvokeRequired)
            {
                Invoke(new MapSecurityPanel.PanelNameChangedHandler(OnPanelNameChanged), new object[] { sender, e });
            }
            else
            {
                // The title is rebuilt so it shows the new name.
                Text = GetFormTitle();
                // The panel is re-selected in the property grid only when the panel itself is the
                // selected object. The null checks cover events raised before the views exist.
                if (ValmemexSession.CurrentPanel != null &&
                    m_PropertyPageView != null &&
                    m_PropertyPageView.PropGrid != null &&
                    m_PropertyPageView.PropGrid.SelectedObject != null &&
                    m_PropertyPageView.PropGrid.SelectedObject.Equals(ValmemexSession.CurrentPanel))
                {
                    SetSelectedObject(ValmemexSession.CurrentPanel);
                }
            }
        }




        private void SetColorScheme(ColorSchemeType colorScheme)
        {
            // These defaults are used when colorScheme matches none of the cases. In that case no
            // menu item is checked and the label colors stay as they were.
            ToolStripEx.ColorScheme toolStripColorScheme = ToolStripEx.ColorScheme.Blue;
            Office2007Theme theme = Office2007Theme.Base;
            ComponentFactory.Krypton.Toolkit.PaletteMode propertyGridTheme = ComponentFactory.Krypton.Toolkit.PaletteMode.SparkleBlue;
            GridVisualStyles holidayGridTheme = GridVisualStyles.Office2010Blue;

            // All three checks are cleared first, so only the chosen scheme's item ends up
            // checked.
            m_BlueToolStripMenuItem.Checked = false;
            m_SilverToolStripMenuItem.Checked = false;
            m_BlackToolStripMenuItem.Checked = false;

            switch (colorScheme)
            {
                case ColorSchemeType.Blue:
                    {
                        toolStripColorScheme = ToolStripEx.ColorScheme.Blue;
                        theme = Office2007Theme.Blue;
                        propertyGridTheme = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2010Blue;
                        holidayGridTheme = GridVisualStyles.Office2007Blue;

                        //set the color for SystemOperatorInformationLabel
                        m_OperatorNameLabel.BackColor = Color.FromArgb(191, 219, 254);
                        m_OperatorNameLabel.ForeColor = Color.FromArgb(67, 78, 84);
                        m_LogoutLabel.BackColor = Color.FromArgb(191, 219, 254);
                        m_LogoutLabel.ForeColor = Color.Blue;
                        
                        m_BlueToolStripMenuItem.Checked = true;
                        break;
                    }
                case ColorSchemeType.Silver:
                    {
                        toolStripColorScheme = ToolStripEx.ColorScheme.Silver;
                        theme = Office2007Theme.Silver;
                        propertyGridTheme = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2010Silver;
                        holidayGridTheme = GridVisualStyles.Office2007Silver;

                        //set the color for SystemOperatorInformationLabel
                        m_OperatorNameLabel.BackColor = Color.FromArgb(208, 212, 221);
                        m_OperatorNameLabel.ForeColor = Color.FromArgb(67, 78, 84);
                        m_LogoutLabel.BackColor = Color.FromArgb(208, 212, 221);
                        m_LogoutLabel.ForeColor = Color.Blue;

                        m_SilverToolStripMenuItem.Checked = true;
                        break;
                    }
                case ColorSchemeType.Black:
                    {
                        // The Black scheme uses the Access2010 tool strip scheme, because the
                        // ribbon has no Black value assigned here.
                        toolStripColorScheme = ToolStripEx.ColorScheme.Access2010;
                        theme = Office2007Theme.Black;
                        propertyGridTheme = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2010Black;
                        holidayGridTheme = GridVisualStyles.Office2007Black;

                        m_OperatorNameLabel.BackColor = Color.FromArgb(83,83,83);
                        m_OperatorNameLabel.ForeColor = Color.WhiteSmoke;
                        m_LogoutLabel.BackColor = Color.FromArgb(83, 83, 83);
                        m_LogoutLabel.ForeColor = Color.FromArgb(67,174,254);

                        m_BlackToolStripMenuItem.Checked = true;
                        break;
                    }
            }

            // The choice is stored in ColorScheme so the rest of the form can read the active
            // scheme.
            ColorScheme = colorScheme;
            m_MainRibbon.OfficeColorScheme = toolStripColorScheme;
            m_DockingManager.Office2007Theme = theme;
            m_PanelExplorerView.Office2007Theme = theme;
            m_ToolBoxView.Office2007Theme = theme;
            m_PanelHistoryView.Office2007Theme = theme;
            m_ActivityListView.Office2007Theme = theme;
            m_ErrorListView.Office2007Theme = theme;
            // The property and diagnostics views take a Krypton palette mode, while the other
            // views take an Office2007Theme value.
            m_PropertyPageView.Office2007Theme = propertyGridTheme;
            m_DiagnosticsView.Office2007Theme = propertyGridTheme;

            // Set color for Holiday view
            if (m_DockingClientPanel.Controls.Count > 0)
            {
                // The holiday view is themed only if it is currently the first control of the
                // docking client panel. Otherwise it keeps its previous theme until the scheme is
                // set again while it is shown.
                if (m_DockingClientPanel.Controls[0] is HolidayView)
                {
                    HolidayView holidayView = m_DockingClientPanel.Controls[0] as HolidayView;
                    if (holidayView != null)
                    {
                        holidayView.Office2007Theme = holidayGridTheme;
                    }
                }
            }
        }

        /// <summary>
        /// The three menu handlers pass their scheme to SetColorScheme, which also updates the menu
        /// checks.
        /// </summary>
        private void OnBlueToolStripMenuItemClick(object sender, EventArgs e)
        {
            SetColorScheme(ColorSchemeType.Blue);
        }

        private void OnSilverToolStripMenuItemClick(object sender, EventArgs e)
        {
            SetColorScheme(ColorSchemeType.Silver);
        }

        private void OnBlackToolStripMenuItemClick(object sender, EventArgs e)
        {
            SetColorScheme(ColorSchemeType.Black);
        }



        private void OnDefaultLayoutToolStripMenuItemClick(object sender, EventArgs e)
        {
            // The "default" window state is reloaded and both diagnostics menu items are checked.
            // The current property grid selection is then applied again through SetSelectedObject.
            LoadWindowState("default");
            m_DiagDetailsToolStripMenuItem.Checked = true;
            m_DiagActionsToolStripMenuItem.Checked = true;
            SetSelectedObject(m_PropertyPageView.PropGrid.SelectedObject);
        }

        private void OnLanguageToolStripMenuItemClick(object sender, EventArgs e)
        {
            // The menu item's Tag holds the culture name. It is applied to the resource manager
            // and to the form, the same pair of calls logout uses to restore the installed
            // culture.
            ToolStripMenuItem languageMenuItem = sender as ToolStripMenuItem;
            if (null != languageMenuItem)
            {
                Ixdalin.Utilities.GlobalizedResourceManager.SetCultureName(languageMenuItem.Tag.ToString());

                SetCurrentUICulture(languageMenuItem.Tag.ToString());
            }
        }

        /// --------------------------------------------------------
        /// <summary>
        /// Validate the connection info of the panel.
        /// </summary>
        /// <param name="validateIpAddress">Validate IP address only if requested.</param>
        /// <returns>True if validation succeeded.</returns>
        // --------------------------------------------------------
        private bool ValidateConnectionInfo(bool validateIpAddress)
        {
            // Check valid serial number
            if (!ValmemexSession.CurrentPanel.SerialNumberIsValid)
            {
                // If the panel's serial number contains an invalid HEX character
                ShowMessageBox(Program.ResourceManager.GetString("InvalidSerialNumber"),
                    Program.ResourceManager.GetString("ValidationFailedErrorCaption"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                // The serial number is checked first, and each failed check shows one message and
                // returns false, so the user sees at most one message per call.
                return false;
            }

            // Check ip address and authentication information
            if (((ValmemexSession.CurrentPanel.PanelIpAddress.Length == 0) && (validateIpAddress)) ||
                (ValmemexSession.CurrentPanel.VALMEMEXUserId.Length == 0) ||
                (ValmemexSession.CurrentPanel.VALMEMEXPasscode.Length == 0))
            {
                // The IP address is required only when validateIpAddress is true, while the user
                // ID and passcode are always required. For example, an empty IP with
                // validateIpAddress false still passes if both credentials are non-empty. Length
                // is read directly, so none of the three may be null.
                ShowMessageBox(Program.ResourceManager.GetString("ConnectionInfoMissingText"),
                    Program.ResourceManager.GetString("ConnectionInfoMissingCaption"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return false;
            }

            // Reached only when the serial number is valid and all required connection fields are
            // non-empty.
            return true;
        }
    }
}
