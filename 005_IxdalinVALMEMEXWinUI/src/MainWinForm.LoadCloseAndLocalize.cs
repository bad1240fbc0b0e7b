/*
 * Runs the main window's lifecycle and its user-interface text. Loading checks the database
 * (exiting through the options dialog if it is invalid), reports any database migration, then
 * starts the registry change and the login on separate threads. Closing asks before disconnecting
 * from a connected panel and before dropping unsaved panel changes, releases the panel lock, and
 * shuts down the session, window state, activity log and CMS link in that order. ReleaseMemory
 * runs from both OnClosed and the finalizer and closes any open dialogs. Localize fills every
 * label from Program.ResourceManager, and SetCurrentUICulture and ReloadLocalization re-run it on
 * the form's thread after a culture change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Net.Mail;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.ZalnoNexConfig;
using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.VALMEMEX.Reporting;
using Ixdalin.Utilities;
using log4net;
using IPAddressControlLib;
using Microsoft.Win32;
using Syncfusion.Windows.Forms.Tools;
using VisualHint.SmartPropertyGrid;
using NHibernate.Linq;
using System.Linq;
using System.Diagnostics;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// Represent the Main UI window
    /// </summary>
    public partial class MainWinForm : RibbonForm
    {
        /// <summary>
        /// Plain flag backed by m_LastClickedDuplicateValidate; the accessors do no validation and
        /// raise no notification, so setting it has no effect until some other code reads it.
        /// </summary>
        public Boolean LastClickedDuplicateValidate
        {
            get { return m_LastClickedDuplicateValidate; }
            set { m_LastClickedDuplicateValidate = value; }
        }


        /// <summary>
        /// Handles the property grid's selection event and restyles the font of the selected entry.
        /// </summary>
        private void OnPropertyGridPropertySelected(object sender, PropertySelectedEventArgs e)
        {
            // Ignores events with no property enumerator, or with one that has no Property, so
            // SetFontStyle is only called for a real property entry.
            if (e.PropertyEnum != null && e.PropertyEnum.Property != null)
            {
                SetFontStyle(e.PropertyEnum);
            }
        }

        /// <summary>
        ///  Releases Main Window's memory
        /// </summary>
        ~MainWinForm()
        {
            // ReleaseMemory also runs from OnClosed, so it can run twice. Each dialog field is
            // null-checked and then set to null, and the message box loop stops on an empty list,
            // so a second pass finds nothing left to close.
            ReleaseMemory();
        }

        /// <summary>
        /// give focus to the desired item in the list
        /// </summary>
        /// <param name="item">item to focus</param>
        private void FocusItem(ListViewItem item)
        {
            // A null item is ignored, so callers can pass a lookup result without checking it
            // first.
            if (item == null)
            {
                return;
            }

            // Selected highlights the item, Focused makes it the list's current item, and
            // EnsureVisible scrolls it into view. All three are needed for the item to be both
            // marked and on screen.
            item.Selected = true;
            item.Focused = true;
            item.EnsureVisible();

            // The item flags only mark it inside its list; selecting m_WorkArea moves input focus
            // to that control as the final step.
            m_WorkArea.Select();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // The base handler runs first so the new Width is in effect before the labels are
            // placed from it.
            base.OnSizeChanged(e);
            // Keeps the logout label 60 pixels from the right edge of the form. For example, Width
            // 1200 with a logout label 80 wide gives Left = 1200 - 80 - 60 = 1060.
            m_LogoutLabel.Left = Width - m_LogoutLabel.Width - 60;
            // Must run after the logout label moves, because it is placed from that label's new
            // Left. With the numbers above and an operator label 150 wide, Left = 1060 - 150 - 10
            // = 900. ReloadLocalization repeats this formula after changing the label text.
            m_OperatorNameLabel.Left = m_LogoutLabel.Left - m_OperatorNameLabel.Width - 10;
        }

        /// <summary>
        /// Handle event OnClosing of the UI
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Closing runs in stages: the connection prompt, then the unsaved-panel prompt, then
            // shutdown. Each prompt can cancel the close by setting e.Cancel and returning before
            // any later stage runs.
            if (m_Connection != null)
            {
                if (m_Connected)
                {
                    // Asks only while a connection object exists and is marked connected. The
                    // default button is No, so pressing Enter keeps the application open.
                    if (ShowMessageBox(Program.ResourceManager.GetString("CloseApplicationWhileConnectedQuestionText"),
                        Program.ResourceManager.GetString("CloseQuestionCaption"),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        // Leaves the connection untouched and stops the close here.
                        e.Cancel = true;
                        return;
                    }

                    // The disconnect happens before the save prompt below. If the user then picks
                    // Cancel on that prompt, the form stays open but is already disconnected.
                    DisconnectFromPanel(DisconnectTypes.Disconnect);
                }
            }

            if (ValmemexSession.CurrentPanel != null)
            {
                // The save and unlock steps run only when there is no lock information or this
                // session holds the lock. A panel locked by someone else is neither saved nor
                // unlocked here.
                if (ValmemexSession.CurrentPanel.LockInfo == null || ValmemexSession.CurrentPanel.LockInfo.IsPanelLockedByMe)
                {
                    // Only a panel with unsaved changes triggers the save prompt; a clean panel
                    // goes straight to releasing the lock.
                    if (DomainObject.IsDirty(ValmemexSession.CurrentPanel))
                    {
                        // Yes saves, No discards and continues closing, Cancel aborts. Yes is the
                        // default button.
                        var dialogResult = ShowMessageBox(Program.ResourceManager.GetString("SavePanelAccountQuestionText"),
                            Program.ResourceManager.GetString("SaveQuestionCaption"),
                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        // Cancel keeps the form open without saving; the lock stays held and the
                        // timer keeps running.
                        if (dialogResult == DialogResult.Cancel)
                        {
                            e.Cancel = true;
                            return;
                        }
                        if (dialogResult == DialogResult.Yes)
                        {
                            // SavePanel may leave the panel dirty, for example when the save does
                            // not complete, so the dirty check is repeated afterwards.
                            SavePanel();
                            if (DomainObject.IsDirty(ValmemexSession.CurrentPanel))
                            {
                                // A panel still dirty after the save attempt keeps the form open,
                                // so the changes are not lost when the application ends.
                                e.Cancel = true;
                                return;
                            }
                        }
                    }

                    // The lock timer is stopped first, then the lock is released. Both happen only
                    // in the owner-or-no-lock branch above, whether the user chose Yes with a
                    // successful save or No.
                    m_LockTimer.Enabled = false;

                    // release lock when closing
                    PanelHelper.ReleasePanelLock();
                }
            }

            // Everything from here runs only when no prompt cancelled the close.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("Start OnClosing");
            }

            // Close the local instance of the Panel on the Panel Session
            // when closing the DPA
            PanelSession.Instance.Close();

            // save the form store
            SaveWindowState(string.Empty, true);

            m_Logger.Info("Ending Application");
            ActivityLogger.ApplicationEnd();
            // When the CMS launched the application, the stop notice is sent before the socket
            // connection is closed, so it goes out over a still-open connection.
            if (ApplicationDetails.LaunchByCMS)
            {
                CMSSocket.GetInstance().SendVALMEMEXStop();
                CMSSocket.GetInstance().CloseConnection();
            }

            // The base call raises the Closing event last. A subscriber may still cancel there,
            // but the session, window state and CMS steps above have already run by then.
            base.OnClosing(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            // References are released before the base class raises the Closed event.
            ReleaseMemory();
            base.OnClosed(e);
        }

        /// <summary>
        ///  release all the form memory
        /// </summary>
        private void ReleaseMemory()
        {
            // close all the independent message boxes
            while (m_MessageBoxList.Count > 0)
            {
                ((Form) m_MessageBoxList[0]).Close();
                // Always works on index 0, so removing the first entry moves the next one into
                // position until the list is empty.
                m_MessageBoxList[0] = null;
                m_MessageBoxList.RemoveAt(0);
            }

            if (m_SendToPanelDlg != null)
            {
                // The send and receive dialogs get their own ReleaseMemory call before Close; the
                // other dialogs are only closed. Each field is then set to null so a repeated call
                // skips it.
                m_SendToPanelDlg.ReleaseMemory();
                ((Form) m_SendToPanelDlg).Close();
                m_SendToPanelDlg = null;
            }

            if (m_ReceiveFromPanelDlg != null)
            {
                m_ReceiveFromPanelDlg.ReleaseMemory();
                ((Form) m_ReceiveFromPanelDlg).Close();
                m_ReceiveFromPanelDlg = null;
            }

            if (m_FirmwareSelectionDlg != null)
            {
                ((Form) m_FirmwareSelectionDlg).Close();
                m_FirmwareSelectionDlg = null;
            }

            if (m_ChangePasscodeDlg != null)
            {
                ((Form) m_ChangePasscodeDlg).Close();
                m_ChangePasscodeDlg = null;
            }

            if (m_PanelNetworkConfigurationDlg != null)
            {
                ((Form) m_PanelNetworkConfigurationDlg).Close();
                m_PanelNetworkConfigurationDlg = null;
            }

            if (m_InactivityTimeoutDisconnectDlg != null)
            {
                ((Form) m_InactivityTimeoutDisconnectDlg).Close();
                m_InactivityTimeoutDisconnectDlg = null;
            }

            // Release memory references
            m_Connection = null;
            // Dropping these references lets the connection, status and selection data be
            // collected once nothing else holds them.
            m_ConnectionInfo = null;
            m_LastPanelState = null;
            m_ValidationError = null;
            m_FindResult = null;
            m_PropertyToSelect = null;
            m_PropertyToExpand = null;
            m_SmartkeyTagProperty = null;
            m_RecentPanels = null;
            m_Status = null;
            m_AvailableCaldelioFunctions = null;
            m_DiagSIIDsToRefresh = null;
            m_LastBlockIds = null;
            m_LastBypassIds = null;
            m_CaldelioDiagFunctionsToRequest = null;
            m_AutoDetectionSIIDs = null;

            // releases threads
            m_ConnectionThread = null;
            // Only the thread references are cleared; the threads themselves are not stopped or
            // joined here.
            m_HistoryDownloadThread = null;
            m_PanelSyncThread = null;
            m_FirmwareUpdateThread = null;
            m_CallbackThread = null;
        }

        /// <summary>
        /// Changes the registry key to avoid slow direct connect issue 
        /// </summary>
        private void ChangeRegistryForDirectConnect()
        {
            // Best effort: any exception, such as being denied write access to HKEY_LOCAL_MACHINE,
            // is swallowed and startup continues without the change. The method runs on a thread
            // started from OnMainWinFormLoad.
            try
            {
                // Opens the TCP/IP parameters key for writing (second argument true). OpenSubKey
                // returns null when the key does not exist, which the check below handles.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(
                    @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters", true);

                // validates the key was opened
                if (key != null)
                {
                    // Passing a string stores the value as a string ("1"), not a number. The key
                    // is closed right after the write.
                    key.SetValue("IPAutoconfigurationEnabled", "1");
                    key.Close();
                    key = null;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Checks the configured database; if it is not valid, shows the database options and exits
        /// </summary>
        /// <returns>true if the database is valid</returns>
        private bool CheckDatabase()
        {
            // A valid connection string returns true immediately and no dialog is shown.
            if (Program.IsValidMAPDatabase(DatabaseManager.GetConnectionString()))
            {
                return true;
            }

            // The options dialog is shown modally with the database tab forced. Once the dialog
            // closes, Application.Exit is called whatever the user did, so a database fixed in the
            // dialog only takes effect on the next start.
            using (var optionsForm = new OptionsForm())
            {
                optionsForm.Connection = m_Connection;
                optionsForm.ShowDatabaseTabByForce();
                optionsForm.ShowDialog();
                System.Windows.Forms.Application.Exit();
            }
            // False tells OnMainWinFormLoad to return before any further startup work.
            return false;
        }

        /// <summary>
        /// On Load Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMainWinFormLoad(object sender, EventArgs e)
        {
            // Steps that follow depend on order: database check, migration notice, quick-access
            // buttons, splash close, then the two threads.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("Start OnMainWinFormLoad");
            }

            // Activate brings the main window to the front.
            Activate();

            m_MainRibbon.Dock = DockStyleEx.Top;

            // An invalid database stops loading here. CheckDatabase has already requested exit, so
            // the migration notice, quick items and login are skipped.
            if (!CheckDatabase())
            {
                return;
            }

            // Check if the database migration was done successfully.
            if (!ApplicationDetails.DatabaseMigrationInfo.Success)
            {
                m_ToasterApplicationLabel.Text = ApplicationDetails.ProductName;
                // The format string receives the version before and after migration as arguments 0
                // and 1. The same two values are written to the activity log just below.
                m_ToasterInfoMessage.Text = string.Format(Program.ResourceManager.GetString("DatabaseMigrationErrorText"), ApplicationDetails.DatabaseMigrationInfo.BeforeMigrationVersion, ApplicationDetails.DatabaseMigrationInfo.AfterMigrationVersion);
                m_SplashPanel.ShowSplash();
                ActivityLogger.DatabaseMigration(ApplicationDetails.DatabaseMigrationInfo.BeforeMigrationVersion, ApplicationDetails.DatabaseMigrationInfo.AfterMigrationVersion);
            }
            else if (ApplicationDetails.DatabaseMigrationInfo.DatabaseWasMigrated)
            {
                // Reached only when migration succeeded and actually changed the database. When no
                // migration took place, no notice is shown and nothing is logged.
                m_ToasterApplicationLabel.Text = ApplicationDetails.ProductName;
                m_ToasterInfoMessage.Text = string.Format(Program.ResourceManager.GetString("DatabaseMigrationSuccessText"), ApplicationDetails.DatabaseMigrationInfo.BeforeMigrationVersion, ApplicationDetails.DatabaseMigrationInfo.AfterMigrationVersion);
                m_SplashPanel.ShowSplash();
                ActivityLogger.DatabaseMigration(ApplicationDetails.DatabaseMigrationInfo.BeforeMigrationVersion, ApplicationDetails.DatabaseMigrationInfo.AfterMigrationVersion);
            }

            // Adds the Save and Publish buttons to the ribbon header's quick-access area.
            m_MainRibbon.Header.AddQuickItem(new QuickButtonReflectable(m_SaveToolStripButton));
            m_MainRibbon.Header.AddQuickItem(new QuickButtonReflectable(m_PublishToolStripButton));

            // Close the splash
            Splash.Close();

            // The registry change runs on its own thread, so the form does not wait on registry
            // access.
            ThreadStart AutomaticModemDetectionMainForm = () =>
            {
                ChangeRegistryForDirectConnect();
            };
            var updateThread = new Thread(AutomaticModemDetectionMainForm);
            // The new threads are foreground threads (IsBackground is not set), so the process
            // keeps running until they finish.
            updateThread.Start();
            ThreadStart CASLoad = () =>
            {
                // ShowLogin runs on a new thread and load returns without waiting for it. Any form
                // access it makes has to reach the UI thread, as ReloadLocalization does with
                // Invoke.
                ShowLogin();
            };
            var CASLThread = new Thread(CASLoad);
            CASLThread.Start();
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("End OnMainWinFormLoad");
            }
        }

        /// <summary>
        ///  localizes and set texts
        /// </summary>
        private void Localize()
        {
            //
            // Dock Manager
            //
            m_DockingManager.CaptionButtons["CloseButton"].ToolTip = Program.ResourceManager.GetString("DockingManagerCloseButtonText");
            // Caption buttons are looked up by fixed name, and each tooltip comes from its own
            // resource key.
            m_DockingManager.CaptionButtons["PinButton"].ToolTip = Program.ResourceManager.GetString("DockingManagerPinButtonText");
            m_DockingManager.CaptionButtons["MenuButton"].ToolTip = Program.ResourceManager.GetString("DockingManagerMenuButtonText");
            m_DockingManager.CaptionButtons["MaximizeButton"].ToolTip = Program.ResourceManager.GetString("DockingManagerMaximizeButtonText");
            m_DockingManager.CaptionButtons["RestoreButton"].ToolTip = Program.ResourceManager.GetString("DockingManagerRestoreButtonText");

            // Ribbon system text
            m_MainRibbon.SystemText.QuickAccessAddItemText = Program.ResourceManager.GetString("QuickAccessAddItemText");
            // Every label below comes from Program.ResourceManager.GetString with no culture
            // argument. That call reads the calling thread's CurrentUICulture, which is how
            // SetCurrentUICulture changes the language shown.
            m_MainRibbon.SystemText.QuickAccessCustomizeCaptionText = Program.ResourceManager.GetString("QuickAccessCustomizeCaptionText");
            m_MainRibbon.SystemText.QuickAccessCustomizeMenuText = Program.ResourceManager.GetString("QuickAccessCustomizeMenuText");
            m_MainRibbon.SystemText.QuickAccessDialogAddText = Program.ResourceManager.GetString("QuickAccessDialogAddText");
            m_MainRibbon.SystemText.QuickAccessDialogCancelText = Program.ResourceManager.GetString("QuickAccessDialogCancelText");
            m_MainRibbon.SystemText.QuickAccessDialogCommandsText = Program.ResourceManager.GetString("QuickAccessDialogCommandsText");
            m_MainRibbon.SystemText.QuickAccessDialogDropDownName = Program.ResourceManager.GetString("QuickAccessDialogDropDownName");
            m_MainRibbon.SystemText.QuickAccessDialogOkText = Program.ResourceManager.GetString("QuickAccessDialogOkText");
            m_MainRibbon.SystemText.QuickAccessDialogRemoveText = Program.ResourceManager.GetString("QuickAccessDialogRemoveText");
            m_MainRibbon.SystemText.QuickAccessDialogResetText = Program.ResourceManager.GetString("QuickAccessDialogResetText");
            m_MainRibbon.SystemText.QuickAccessMinimizeRibbon = Program.ResourceManager.GetString("QuickAccessMinimizeRibbon");
            m_MainRibbon.SystemText.QuickAccessPlaceAboveText = Program.ResourceManager.GetString("QuickAccessPlaceAboveText");
            m_MainRibbon.SystemText.QuickAccessPlaceBelowText = Program.ResourceManager.GetString("QuickAccessPlaceBelowText");
            m_MainRibbon.SystemText.QuickAccessRemoveItemText = Program.ResourceManager.GetString("QuickAccessRemoveItemText");

            // Dock manager labels
            m_DockingManager.SetDockLabel(m_PropertyPageView, Program.ResourceManager.GetString("Properties"));
            // The resource keys here are the English display names, so the dock labels fall back
            // to the key text's language wherever a culture has no translation for it.
            m_DockingManager.SetDockLabel(m_PanelExplorerView, Program.ResourceManager.GetString("Panel Explorer"));
            m_DockingManager.SetDockLabel(m_ToolBoxView, Program.ResourceManager.GetString("Toolbox"));
            m_DockingManager.SetDockLabel(m_AreaArmingView, Program.ResourceManager.GetString("Area Arming"));
            m_DockingManager.SetDockLabel(m_ErrorListView, Program.ResourceManager.GetString("Error List"));
            m_DockingManager.SetDockLabel(m_ActivityListView, Program.ResourceManager.GetString("Activity"));
            m_DockingManager.SetDockLabel(m_PanelHistoryView, Program.ResourceManager.GetString("History"));
            m_DockingManager.SetDockLabel(m_FindResultsView, Program.ResourceManager.GetString("Find Results"));
            m_DockingManager.SetDockLabel(m_OutputView, Program.ResourceManager.GetString("Output Window"));
            m_DockingManager.SetDockLabel(m_DiagnosticsView, Program.ResourceManager.GetString("Diagnostics"));
            m_DockingManager.SetDockLabel(m_ActionButtonView, Program.ResourceManager.GetString("Available Actions"));

            // Super tool tip manager
            var menuToolTip = m_SuperToolTip.GetMenuButtonToolTip(m_MainRibbon);
            // The main menu button's super tooltip has a header, a body and a footer, each taken
            // from its own key.
            menuToolTip.Header.Text = Program.ResourceManager.GetString("MainMenuToolTipHeaderText");
            menuToolTip.Body.Text = Program.ResourceManager.GetString("MainMenuToolTipBodyText");
            menuToolTip.Footer.Text = Program.ResourceManager.GetString("MainMenuToolTipFooterText");

            // Recent panels label
            m_MainRibbon.OfficeMenu.AuxPanel.Text = Program.ResourceManager.GetString("Recent MAP Panels");

            // Ribbon Title


            m_MainRibbon.Text = Program.ResourceManager.GetString("APP_NAME");

            // Toolstrip : New Button

            m_NewToolStripButton.Text = RemoveShortcutKey(Program.ResourceManager.GetString("New"));

            // Toolstrip : Open Button

            m_OpenToolStripButton.Text = RemoveShortcutKey(Program.ResourceManager.GetString("Open"));

            // Toolstrip : Save Button

            m_SaveToolStripButton.Text = RemoveShortcutKey(Program.ResourceManager.GetString("Save"));

            // Toolstrip : Save As Button

            m_SaveAsToolStripButton.Text = RemoveShortcutKey(Program.ResourceManager.GetString("Save As"));

            // Toolstrip : Publish Button

            m_PublishToolStripButton.Text = RemoveShortcutKey(Program.ResourceManager.GetString("Publish"));

            // Toolstrip : Tools Split Button

            m_ToolsSplitButton.Text = RemoveShortcutKey(Program.ResourceManager.GetString("Tools"));
            // Texts passed through RemoveShortcutKey lose every '&'. Texts set directly, such as
            // this drop-down text and the Export and Import buttons below, keep any '&' in the
            // resource string.
            m_ToolsSplitButton.DropDownText = Program.ResourceManager.GetString("ToolsListTitle");

            // Toolstrip Export Button

            m_ExportToolStripButton.Text = Program.ResourceManager.GetString("Export");
            // HelpText is set separately from the button caption.
            m_ExportToolStripButton.HelpText = Program.ResourceManager.GetString("ExportHelpText");

            // Toolstrip Import Button

            m_ImportToolStripButton.Text = Program.ResourceManager.GetString("Import");
            m_ImportToolStripButton.HelpText = Program.ResourceManager.GetString("ImportHelpText");

            // Toolstrip Backup Database

            m_BackupToolStripButton.Text = Program.ResourceManager.GetString("Backup Database");
            m_BackupToolStripButton.HelpText = Program.ResourceManager.GetString("BackupDatabaseHelpText");

            // Toolstrip Restore Database

            m_RestoreToolStripButton.Text = Program.ResourceManager.GetString("Restore Database");
            m_RestoreToolStripButton.HelpText = Program.ResourceManager.GetString("RestoreDatabaseHelpText");

            // Toolstrip : Close Button

            m_CloseToolStripButton.Text = RemoveShortcutKey(Program.ResourceManager.GetString("Close"));

            // Toolsrip : Logout Button
            m_LogoutToolStripButton.Text = Program.ResourceManager.GetString("Logout");

            // Toolsrip : Logout label
            m_LogoutLabel.Text = Program.ResourceManager.GetString("Logout");

            // Toolbar : Options button
            m_OptionsToolStripButton.Text = Program.ResourceManager.GetString("VALMEMEX Options");

            // Toolstrip : Exit Button

            m_ExitToolStripButton.Text = Program.ResourceManager.GetString("Exit VALMEMEX");

            // Communication

            // Tab panel

            m_CommStripTab.Panel.Text = Program.ResourceManager.GetString("Home");

            // Tab page

            m_CommStripTab.Text = RemoveShortcutKey(Program.ResourceManager.GetString("Home"));

            // Toolstrip : Ping Button

            m_PingToolStripButton.Text = Program.ResourceManager.GetString("Test Connection");

            // Toolstrip : Actions

            m_ConnectionActionsToolStrip.CollapsedDropDownButtonText = Program.ResourceManager.GetString("Actions");
            // Collapsed toolstrips show CollapsedDropDownButtonText; Text is used when they are
            // expanded. Both get the same string.
            m_ConnectionActionsToolStrip.Text = Program.ResourceManager.GetString("Actions");

            // Toolstrip : Connect Button

            m_ConnectToolStripButton.Text = RemoveShortcutKey(Program.ResourceManager.GetString("Connect"));
            // The three connection variants are menu items under the Connect button, and each gets
            // its own text.
            m_IpConnectToolStripMenuItem.Text = Program.ResourceManager.GetString("via IP");
            m_LocalConnectToolStripMenuItem.Text = Program.ResourceManager.GetString("via Direct Connect");
            m_PPPConnectToolStripMenuItem.Text = Program.ResourceManager.GetString("via PPP");

            // Toolstrip : Send Button

            m_SendToolStripButton.Text = RemoveShortcutKey(Program.ResourceManager.GetString("Send"));

            // Toolstrip : Receive Button

            m_ReceiveToolStripButton.Text = RemoveShortcutKey(Program.ResourceManager.GetString("Receive"));

            // Toolstrip : Disconnect DropDown

            m_DisconnectToolStripDropDownButton.Text = Program.ResourceManager.GetString("Disconnect");
            // The disconnect drop-down holds four menu items, each with its own text key.
            m_NoRebootToolStripMenuItem.Text = Program.ResourceManager.GetString("No Reboot");
            m_RebootToolStripMenuItem.Text = Program.ResourceManager.GetString("Reboot");
            m_RebootPersistToolStripMenuItem.Text = Program.ResourceManager.GetString("Persist");
            m_RebootNoPersistToolStripMenuItem.Text = Program.ResourceManager.GetString("No Persist");

            // Toolstrip : Update Software Button

            m_UpdateSoftwareToolStripButton.Text = Program.ResourceManager.GetString("SW Update");
            // Panel and device firmware updates are separate menu items under the SW Update
            // button.
            m_PanelFirmwareUpdateToolStripMenuItem.Text = Program.ResourceManager.GetString("Panel Firmware");
            m_DeviceFirmwareUpdateToolStripMenuItem.Text = Program.ResourceManager.GetString("Device Firmware");

            // Toolstrip : History

            m_PanelHistoryToolStrip.CollapsedDropDownButtonText = Program.ResourceManager.GetString("Panel History");
            // The toolstrip group and the report button below share the "Panel History" key.
            m_PanelHistoryToolStrip.Text = Program.ResourceManager.GetString("Panel History");

            // Toolstrip : Get Current Button

            m_GetCurrentHistoryToolStripButton.Text = Program.ResourceManager.GetString("Get Current");

            // Toolstrip : Panel Users

            m_PanelUsersToolStrip.CollapsedDropDownButtonText = Program.ResourceManager.GetString("Panel Users");
            // Both text properties of the Panel Users group use the same key.
            m_PanelUsersToolStrip.Text = Program.ResourceManager.GetString("Panel Users");

            // Toolstrip : Change Passcode

            m_ChangePasscodeToolStripButton.Text = Program.ResourceManager.GetString("Change Passcode");

            // Toolstrip : Diagnostics
            m_PanelDiagnosticsToolStrip.CollapsedDropDownButtonText = Program.ResourceManager.GetString("Diagnostics");
            // The ribbon Diagnostics group and the View tab's Diagnostics drop-down share the
            // "Diagnostics" key.
            m_PanelDiagnosticsToolStrip.Text = Program.ResourceManager.GetString("Diagnostics");
            m_RefreshDiagToolStripButton.Text = Program.ResourceManager.GetString("Refresh");
            m_ViewStatusToolStripButton.Text = Program.ResourceManager.GetString("View Status");
            m_GetCertificateToolStripButton.Text = Program.ResourceManager.GetString("GetCertificate");
            m_CheckSyncToolStripButton.Text = Program.ResourceManager.GetString("Check Sync");

            // Reports

            // Tab panel

            m_ReportsStripTab.Panel.Text = Program.ResourceManager.GetString("Reports");

            // Tab page

            m_ReportsStripTab.Text = RemoveShortcutKey(Program.ResourceManager.GetString("Reports"));

            // Reports Toolstrip

            m_ReportsToolStrip.Text = Program.ResourceManager.GetString("Reports");

            // Reports Toolstrip : Panel History

            m_PanelHistoryReportToolStripButton.Text = Program.ResourceManager.GetString("Panel History");

            // Reports Toolstrip : IPC History

            m_IPCHistoryReportToolStripButton.Text = Program.ResourceManager.GetString("IPCEventsHistory");

            // Reports Toolstrip : All Panel Events History

            m_AllPanelHistoryReportToolStripButton.Text = Program.ResourceManager.GetString("AllPanelEventsHistory");

            // Reports Toolstrip : Activity

            m_ActivityReportToolStripButton.Text = Program.ResourceManager.GetString("Activity");

            // Reports Toolstrip : Custom

            m_CustomReportToolStripButton.Text = Program.ResourceManager.GetString("Custom");

            // Reports Toolstrip : Smartkey Users

            m_SmartkeyUsersReportToolStripButton.Text = Program.ResourceManager.GetString("Smartkey Users");

            // Administration

            // Tab panel

            m_AdminStripTab.Panel.Text = Program.ResourceManager.GetString("Administration");

            // Tab page

            m_AdminStripTab.Text = RemoveShortcutKey(Program.ResourceManager.GetString("Administration"));

            // Toolstrip : Operators

            m_OperatorsToolStrip.Text = Program.ResourceManager.GetString("Operator Management");

            // Toolstrip : Manage Operators Button

            m_OperatorsToolStripButton.Text = Program.ResourceManager.GetString("Operators");

            // Toolstrip : Manage Roles Button

            m_RolesToolStripButton.Text = Program.ResourceManager.GetString("Roles");

            // Review

            // Tab panel

            m_ReviewStripTab.Panel.Text = Program.ResourceManager.GetString("Review");

            // Tab page

            m_ReviewStripTab.Text = RemoveShortcutKey(Program.ResourceManager.GetString("Review"));

            // Toolstrip : Validation

            m_ValidationToolStrip.CollapsedDropDownButtonText = Program.ResourceManager.GetString("Validation");
            // Both text properties of the Validation group use the same key.
            m_ValidationToolStrip.Text = Program.ResourceManager.GetString("Validation");

            // Toolstrip : Panel Validate Button

            m_PanelValidateToolStripButton.Text = Program.ResourceManager.GetString("Panel Validate");

            // Toolstrip : Duplicate Names Validate Button

            m_DuplicateNamesValidateToolStripButton.Text = Program.ResourceManager.GetString("PanelDuplicateNamesValidate");

            // Toolstrip : Statistics

            m_StatisticsToolStrip.CollapsedDropDownButtonText = Program.ResourceManager.GetString("Statistics");
            // Both text properties of the Statistics group use the same key.
            m_StatisticsToolStrip.Text = Program.ResourceManager.GetString("Statistics");

            // Toolstrip : Communication Statistics Button

            m_CommunicationStatisticsToolStripButton.Text = RemoveShortcutKey(Program.ResourceManager.GetString("Communication"));

            // Toolstrip : Tasks group

            m_TasksToolStrip.CollapsedDropDownButtonText = Program.ResourceManager.GetString("Tasks");
            // Both text properties of the Tasks group use the same key.
            m_TasksToolStrip.Text = Program.ResourceManager.GetString("Tasks");

            // Toolstrip : Network configuration Button

            m_NetworkConfigurationToolStripButton.Text = Program.ResourceManager.GetString("Network Setup");

            // Toolstrip : Tools Mapcleanup Button

            m_MapCleanupToolStripButton.Text = Program.ResourceManager.GetString("MAP Cleanup");

            // View

            // Tab panel

            m_ViewStripTab.Panel.Text = Program.ResourceManager.GetString("View");

            // Tab page

            m_ViewStripTab.Text = RemoveShortcutKey(Program.ResourceManager.GetString("View"));

            // Toolstrip : Windows

            m_ShowHideWindowsToolStrip.CollapsedDropDownButtonText = Program.ResourceManager.GetString("Show/Hide Windows");
            // The check boxes below toggle the docked views and reuse the dock label keys
            // ("Properties", "Toolbox", and so on).
            m_ShowHideWindowsToolStrip.Text = Program.ResourceManager.GetString("Show/Hide Windows");

            // Toolstrip Windows : Panel Explorer

            m_PanelExplorerToolStripCheckBox.Text = Program.ResourceManager.GetString("Panel Explorer");

            // Toolstrip Windows : Properties

            m_PropertiesToolStripCheckBox.Text = Program.ResourceManager.GetString("Properties");

            // Toolstrip Windows : Toolbox

            m_ToolboxToolStripCheckBox.Text = Program.ResourceManager.GetString("Toolbox");

            // Toolstrip Windows : Area Arming

            m_AreaArmingToolStripCheckBox.Text = Program.ResourceManager.GetString("Area Arming");

            // Toolstrip : Diagnostics

            m_DiagnosticsToolStripDropDownButton.Text = Program.ResourceManager.GetString("Diagnostics");
            // "Actions" is also used by the connection actions toolstrip group.
            m_DiagDetailsToolStripMenuItem.Text = Program.ResourceManager.GetString("Details");
            m_DiagActionsToolStripMenuItem.Text = Program.ResourceManager.GetString("Actions");

            // Toolstrip : List Views

            m_ListViewsToolStripDropDownButton.Text = Program.ResourceManager.GetString("List Views");
            // The list-view menu reuses the dock label keys "Error List", "Find Results" and
            // "Output Window".
            m_HistoryListToolStripMenuItem.Text = Program.ResourceManager.GetString("History List");
            m_ActivityListToolStripMenuItem.Text = Program.ResourceManager.GetString("Activity List");
            m_ErrorListToolStripMenuItem.Text = Program.ResourceManager.GetString("Error List");
            m_FindResultsToolStripMenuItem.Text = Program.ResourceManager.GetString("Find Results");
            m_OutputToolStripMenuItem.Text = Program.ResourceManager.GetString("Output Window");

            // Toolstrip : Display Settings 

            m_DisplaySettingsToolStrip.CollapsedDropDownButtonText = Program.ResourceManager.GetString("Display Settings");
            m_DisplaySettingsToolStrip.Text = Program.ResourceManager.GetString("Display Settings");

            // Toolstrip : Languages Drop-down-Button
            m_LanguagesToolStripDropDownButton.Text = Program.ResourceManager.GetString("Languages");
            // Every language item gets its name from the current culture's resources.
            // SetCurrentUICulture matches these items by their Tag, not by this text.
            m_EnglishToolStripMenuItem.Text = Program.ResourceManager.GetString("English");
            m_GermanToolStripMenuItem.Text = Program.ResourceManager.GetString("German");
            m_FrenchToolStripMenuItem.Text = Program.ResourceManager.GetString("French");
            m_DutchToolStripMenuItem.Text = Program.ResourceManager.GetString("Dutch");
            m_HungarianToolStripMenuItem.Text = Program.ResourceManager.GetString("Hungarian");
            m_PolishToolStripMenuItem.Text = Program.ResourceManager.GetString("Polish");

            // Toolstrip : Styles Drop-down-Button
            m_QuickStylesToolStripDropDownButton.Text = Program.ResourceManager.GetString("Style");
            // Only the text is set here; which style is checked is not changed.
            m_BlueToolStripMenuItem.Text = Program.ResourceManager.GetString("Blue");
            m_SilverToolStripMenuItem.Text = Program.ResourceManager.GetString("Silver");
            m_BlackToolStripMenuItem.Text = Program.ResourceManager.GetString("Black");

            // Toolstrip : Layouts Drop-down-Button
            m_LayoutsToolStripDropDownButton.Text = Program.ResourceManager.GetString("Layouts");
            // "Default" is the only layout item named here.
            m_DefaultLayoutToolStripMenuItem.Text = Program.ResourceManager.GetString("Default");

            // Buttons
            m_CancelButton.Text = Program.ResourceManager.GetString("Cancel");

            // Status: Connected
            if (m_Connection != null)
            {
                // Reads ValmemexSession.CurrentPanel without a null check, so a current panel is
                // expected whenever m_Connection is set. The text is the translated word followed
                // by a space and the firmware version.
                m_ConnectedStatusBarPanel.Text = Program.ResourceManager.GetString("Connected") + " " + ValmemexSession.CurrentPanel.PanelFirmwareVersion;
            }
            else // Status: Disconnected
            {
                // Without a connection object, the status shows only the translated "Disconnected"
                // text.
                m_ConnectedStatusBarPanel.Text = Program.ResourceManager.GetString("Disconnected");
            }



            //Tooltip button in property grid
            m_PropertyPageView.PropGrid.Toolbar.Items[0].ToolTipText = Program.ResourceManager.GetString("Categorized");
            // The tooltips go to toolbar items 0, 1 and 3 by index, and item 2 is left untouched.
            // A change in the property grid toolbar's item order would move these tooltips onto
            // other items.
            m_PropertyPageView.PropGrid.Toolbar.Items[1].ToolTipText = Program.ResourceManager.GetString("Alphabetical");
            m_PropertyPageView.PropGrid.Toolbar.Items[3].ToolTipText = Program.ResourceManager.GetString("Print Preview");

            // Accelerators

            m_SuperAccelerator.SetMenuButtonAccelerator(m_MainRibbon, "F");
            // Accelerator letters are fixed and not localized: F for the menu button, then H, A,
            // P, R and V for the Home, Administration, Reports, Review and View tabs.
            m_SuperAccelerator.SetAccelerator(m_CommStripTab, "H");
            m_SuperAccelerator.SetAccelerator(m_AdminStripTab, "A");
            m_SuperAccelerator.SetAccelerator(m_ReportsStripTab, "P");
            m_SuperAccelerator.SetAccelerator(m_ReviewStripTab, "R");
            m_SuperAccelerator.SetAccelerator(m_ViewStripTab, "V");

            // These last texts are set after the accelerators; their order does not matter, since
            // each is a plain assignment.
            m_WalkTestReportToolStripButton.Text = Program.ResourceManager.GetString("WalkTestHistory");
            m_ChangeKPLogoMenuItem.Text = Program.ResourceManager.GetString("ChangeKPLogoText");

            m_SyncDateTimeToolStripButton.Text = Program.ResourceManager.GetString("SyncDateTime");

            m_SearchToolStripButton.Text = Program.ResourceManager.GetString("SearchTextTitle");
            // The button and its toolstrip show the same title key.
            m_SearchToolStrip.Text = Program.ResourceManager.GetString("SearchTextTitle");
        }

        /// <summary>
        ///  reloads strings for new culture
        /// </summary>
        public void ReloadLocalization()
        {
            // All UI controls must be loaded and accessed in the form's thread so check it before
            if (InvokeRequired == false)
            {
                // reload the strings for current culture
                Localize();

                // refresh the quick items. if the culture change, the panel names have to be
                // changed for the quick items.
                RefreshQuickItems();

                // tell display info object to reload strings
                DisplayInfo.Localize();

                // tell the panel tree to refresh. it may contain localized text
                m_PanelExplorerView.Localize();
                // The tree is localized first and then reloaded from the current panel, so the
                // rebuilt nodes pick up text in the new culture.
                m_PanelExplorerView.LoadPanel(ValmemexSession.CurrentPanel);

                // reload all strings of activity list view
                m_ActivityListView.Localize();
                // Localize the logged activities
                m_ActivityListView.LoadActivities();

                // reload all strings of error list view
                m_ErrorListView.Localize();
                // Each list view reloads strings before reloading its rows, so rows rebuilt from
                // stored data are formatted in the new culture.
                m_ErrorListView.RefreshErrors();

                // reload all strings of panel history view
                m_PanelHistoryView.Localize();
                // Panel events are reloaded so their text is rebuilt in the new culture.
                m_PanelHistoryView.LoadPanelEvents();

                // clear the output window
                m_OutputView.Localize();
                // The output and find-results windows are cleared rather than translated, because
                // their existing lines were written in the previous culture.
                m_OutputView.Clear();

                // clear the find results window
                m_FindResultsView.Clear();

                // update the operator and welcome message
                if (ValmemexSession.Operator != null)
                {
                    // Shows the operator's Name, or the LoginName when Name is empty. For example,
                    // an operator with Name "" and LoginName "admin" is welcomed as "admin".
                    m_OperatorNameLabel.Text = string.Format(Program.ResourceManager.GetString("Welcome OPERATOR"),
                        ValmemexSession.Operator.Name.Length > 0 ? ValmemexSession.Operator.Name : ValmemexSession.Operator.LoginName);
                    // Repeats the placement from OnSizeChanged so the label stays 10 pixels left
                    // of the logout label after its text changes.
                    m_OperatorNameLabel.Left = m_LogoutLabel.Left - m_OperatorNameLabel.Width - 10;
                }
                // The title is rebuilt after the other texts so GetFormTitle uses the new culture.
                Text = GetFormTitle();

                // clear the selected object from properties 
                m_PropertyPageView.PropGrid.SelectedObject = null;

                // Clearing the property grid drops rows formatted in the old culture, and
                // RefreshControls runs last, once every text is in place.
                RefreshControls();
            }
            else
            {
                // Called from another thread, the method re-enters itself through Invoke. Invoke
                // blocks the caller until the UI thread has finished the reload.
                var loaderDelegate = new MethodInvoker(ReloadLocalization);
                Invoke(loaderDelegate);
            }
        }

        /// <summary>
        /// set the new culture for the interface
        /// </summary>
        /// <param name="cultureName">the new culture to set</param>
        public void SetCurrentUICulture(string cultureName)
        {
            // only change if the culture is different
            if (Thread.CurrentThread.CurrentUICulture.Name != cultureName)
            {
                if (m_Logger.IsInfoEnabled)
                {
                    // The message is logged only when info logging is enabled, before the culture
                    // changes.
                    m_Logger.InfoFormat("Changing Language to {0}", cultureName);
                }
                // Only the calling thread's UI culture changes. An unknown culture name makes the
                // CultureInfo constructor throw before the menu checks or the reload run.
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(cultureName);

                // set the check indicator for selected language menu item
                foreach (ToolStripMenuItem languageMenuItem in m_LanguagesToolStripDropDownButton.DropDownItems)
                {
                    // Compares against the culture's own Name, so input "de-de" is matched as
                    // "de-DE". Every drop-down item must be a ToolStripMenuItem with a non-null
                    // Tag, or the cast or the ToString call throws.
                    languageMenuItem.Checked = languageMenuItem.Tag.ToString() == Thread.CurrentThread.CurrentUICulture.Name;
                }
                // The reload runs only when the name actually differs. Repeating the current
                // language is a no-op: no log entry and no reload.
                ReloadLocalization();
            }
        }

        /// <summary>
        ///  removes the accelerator mark from the control text
        /// </summary>
        /// <param name="text">text</param>
        /// <returns>text without the accelerator mark</returns>
        private static string RemoveShortcutKey(string text)
        {
            // Removes every '&', for example "&Save" becomes "Save" and "Save && Close" becomes
            // "Save  Close". A missing resource key, for which GetString returns null, throws
            // here.
            return text.Replace("&", string.Empty);
        }
    }
}
