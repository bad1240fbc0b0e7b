/*
 * Handles the main window's saved layout, the operator login and the start of a new or loaded
 * panel account. When the docking manager finishes loading its dock state, the saved window
 * placement, column widths and colour scheme are restored from isolated storage. ShowLogin loops
 * until a stored operator matches the entered credentials, then sets permissions and culture, and
 * in a monitoring-system launch creates or opens the requested panel and reports the outcome over
 * CMSSocket. CreatePanel and LoadCurrentPanel share ValmemexSession.CurrentPanel: the first
 * replaces it after handling unsaved changes, and the second sets up the views and buttons for it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using log4net;
using NHibernate;
using AMS.Profile;
using Syncfusion.Runtime.Serialization;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using Ixdalin.MAP.Communication.Protocol;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Domain.DataInterfaces;
using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.VALMEMEX.Reporting;
using Ixdalin.Utilities;
using System.Deployment.Application;
using MessageBox = System.Windows.Forms.MessageBox;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class MainWinForm : RibbonForm
    {
        void OnDockingManagerNewDockStateEndLoad(object sender, EventArgs e)
        {
            // The flag makes the restore run only once, so later dock-state loads do not overwrite
            // what the user has changed since start-up.
            if (!m_FormStateLoaded)
            {
                m_FormStateLoaded = true;
                // An empty key reads the default state file, "<AssemblyName>.state", the same file
                // SaveWindowState writes when given an empty key.
                LoadWindowState(string.Empty);
                Localize();
                RefreshQuickItems();
                ClearControls();
                // Object selection is allowed only after localization and clearing are done, so
                // nothing is selected while the controls are still being reset.
                m_OkToSelectObject = true;
            }
        }

        void SaveWindowState(string key, bool includeLocation)
        {
            // The store name is the assembly directory plus "<AssemblyName>[.key].state". For
            // example, key "Layout" gives "<AssemblyName>.Layout.state" and an empty key gives
            // "<AssemblyName>.state". LoadWindowState builds the name the same way, so the keys
            // must match for a layout to be found.
            AppStateSerializer appState = new AppStateSerializer(SerializeMode.IsolatedStorage,
                Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location),
                string.Format("{0}{1}.state",
                GetType().Assembly.GetName().Name,
                string.IsNullOrEmpty(key) ? string.Empty : string.Format(".{0}", key))),
                System.IO.IsolatedStorage.IsolatedStorageScope.User);
            appState.SerializeObject("ColorScheme", ColorScheme);
            appState.SerializeObject("WindowState", WindowState);
            // Location and Size are stored only for a normal window, because the bounds of a
            // maximized or minimized form are not the ones to restore.
            if (WindowState == FormWindowState.Normal)
            {
                if (includeLocation)
                    appState.SerializeObject("Location", Location);
                appState.SerializeObject("Size", Size);
            }
            // Each grid type's widths go under "<Type.FullName>.ColumnWidth". The list of types is
            // stored as well, so LoadWindowState knows which keys to read back.
            List<Type> columnWidthTypes = new List<Type>();
            foreach (KeyValuePair<Type, List<int>> pair in m_ColumnWidth)
            {
                columnWidthTypes.Add(pair.Key);
                appState.SerializeObject(string.Format("{0}.ColumnWidth", pair.Key.FullName), pair.Value.ToArray());
            }
            appState.SerializeObject("ColumnWidthTypes", columnWidthTypes.ToArray());
            // Nothing is written to storage until this call.
            appState.PersistNow();
        }

        void LoadWindowState(string key)
        {
            AppStateSerializer appState = new AppStateSerializer(SerializeMode.IsolatedStorage,
                Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location),
                string.Format("{0}{1}.state",
                GetType().Assembly.GetName().Name,
                string.IsNullOrEmpty(key) ? string.Empty : string.Format(".{0}", key))),
                System.IO.IsolatedStorage.IsolatedStorageScope.User);
            // Every entry is read as a nullable object: a missing entry returns null and leaves
            // the form's current value as it is.
            object value = appState.DeserializeObject("WindowState");
            if (value != null)
                WindowState = (FormWindowState)value;
            // A saved minimized state is turned into Normal so the application never starts hidden
            // in the task bar.
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;

            // Bounds are applied only when the restored state is Normal, which matches the case in
            // which SaveWindowState stored them.
            if (WindowState == FormWindowState.Normal)
            {
                value = appState.DeserializeObject("Location");
                if (value != null)
                    Location = (Point)value;
                value = appState.DeserializeObject("Size");
                if (value != null)
                    Size = (Size)value;
            }

            // Widths are cleared first so the dictionary holds only what this state file has. A
            // type listed without a width entry is skipped.
            m_ColumnWidth.Clear();
            value = appState.DeserializeObject("ColumnWidthTypes");
            if (value != null)
            {
                List<Type> columnWidthTypes = new List<Type>((Type[])value);
                foreach (Type columnWidthType in columnWidthTypes)
                {
                    value = appState.DeserializeObject(string.Format("{0}.ColumnWidth", columnWidthType.FullName));
                    if (value != null)
                        m_ColumnWidth.Add(columnWidthType, new List<int>((int[])value));
                }
            }

            // The colour scheme is applied last, after placement and widths are set.
            value = appState.DeserializeObject("ColorScheme");
            if (value != null)
                SetColorScheme((ColorSchemeType)value);
        }

        void ShowLogin()
        {
            // The method can be called from a non-UI thread, so it re-enters itself on the UI
            // thread through Invoke.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(ShowLogin));
            }
            else
            {
                // Operator-specific controls stay hidden until a login succeeds.
                m_AdminStripTab.Visible = false;
                m_OperatorNameLabel.Visible = false;
                m_LogoutLabel.Visible = false;

                IValmemexOperatorDao dao = new NHibernateDaoFactory().GetValmemexOperatorDao();

                bool LaunchedOrDebug = false;
                // One NHibernate session serves every login attempt and is disposed after the loop
                // ends.
                using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
                {
                    using (OperatorLoginForm loginForm = new OperatorLoginForm())
                    {
                        // Under a monitoring-system launch the credentials come from the command
                        // line and the first attempt skips the dialog. Clearing m_InitialLogin
                        // stops the developer overrides below from replacing them.
                        if (ApplicationDetails.LaunchByCMS == true)
                        {
                            loginForm.UserName = CMSCommandLineReader.UserName;
                            loginForm.Password = CMSCommandLineReader.Password;
                            UpdateGeneralStatus(string.Format("Automatically logging in as {0}", loginForm.UserName), Color.Black);
                            LaunchedOrDebug = true;
                            m_InitialLogin = false;
                        }
                        // Developer overrides apply only on the first login of the process. The
                        // fields are always pre-filled, but the dialog is skipped only when
                        // AutomaticallyLogin is set and a login name is given.
                        if (m_InitialLogin)
                        {
                            m_InitialLogin = false;
                            loginForm.UserName = Program.DeveloperOverrides.LoginName;
                            loginForm.Password = Program.DeveloperOverrides.Password;
                            if (Program.DeveloperOverrides.AutomaticallyLogin && loginForm.UserName.Length > 0)
                            {
                                UpdateGeneralStatus(string.Format("Automatically logging in as {0}", loginForm.UserName), Color.Black);
                                LaunchedOrDebug = true;
                            }
                        }
                        do
                        {
                            // Cancelling the dialog closes the main form and ends the login.
                            if (LaunchedOrDebug == false && loginForm.ShowDialog() == DialogResult.Cancel)
                            {
                                Close();
                                return;
                            }
                            ValmemexSession.Operator = dao.GetOperatorByLoginnamePassword(session, loginForm.UserName, loginForm.Password);
                            // After a failed lookup LaunchedOrDebug is reset, so every later try
                            // goes through the dialog, including an automatic one that failed.
                            if (ValmemexSession.Operator == null)
                            {
                                ActivityLogger.InvalidUserLogin(loginForm.UserName);
                                ShowMessageBox(Program.ResourceManager.GetString("InvalidLoginErrorText"),
                                    Program.ResourceManager.GetString("InvalidLoginErrorCaption"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                                LaunchedOrDebug = false;
                            }
                            else
                            {

                                // A monitoring-system launch replaces the operator's stored
                                // language with the one from the command line before the culture
                                // is set below.
                                if (ApplicationDetails.LaunchByCMS == true)
                                {
                                    ValmemexSession.Operator.Language = CMSCommandLineReader.Language;
                                }
                                // The plain password is kept so the strength check after the loop
                                // can test it.
                                currUserName = loginForm.UserName;
                                currPwd = loginForm.Password;
                                ActivityLogger.UserLogin();
                                m_OperatorNameLabel.Text = string.Format(Program.ResourceManager.GetString("Welcome OPERATOR"),
                                        ValmemexSession.Operator.Name.Length > 0 ? ValmemexSession.Operator.Name : ValmemexSession.Operator.LoginName);
                                // The welcome label is right-aligned so it ends 10 pixels left of
                                // the logout label, whatever the length of its text.
                                m_OperatorNameLabel.Left = m_LogoutLabel.Left - m_OperatorNameLabel.Width - 10;
                                m_OperatorNameLabel.Visible = true;
                                m_LogoutLabel.Visible = true;
                                // The operator's language is converted to an ISO 639-2 code and
                                // applied both to the shared resource manager and to this form's
                                // UI culture.
                                Ixdalin.Utilities.GlobalizedResourceManager.SetCultureName(OperatorPrinterLanguageOptions.ConvertToIso639_2CodeString(ValmemexSession.Operator.Language));
                                SetCurrentUICulture(OperatorPrinterLanguageOptions.ConvertToIso639_2CodeString(ValmemexSession.Operator.Language));
                            }
                        } while (ValmemexSession.Operator == null);

                        if (ApplicationDetails.LaunchByCMS == true && ValmemexSession.Operator == null)
                        {
                            CMSSocket.GetInstance().SendVALMEMEXLogs(CMSSocket.CMSStatusLog.CR_LOGTEXT, "Not able to login to VALMEMEX Database");
                        }
                    }
                }
                m_ActivityListView.LoadActivities();
                // Toolbar rights come from the logged-in operator, which is non-null at this point
                // because the loop above ends only on success.
                m_NewToolStripButton.Enabled = ValmemexSession.Operator.CanCreateAccount();
                m_NewPredefinedSplitButton.Enabled = ValmemexSession.Operator.CanCreateAccount();
                m_OpenToolStripButton.Enabled = ValmemexSession.Operator.CanViewAccount();
                m_AdminStripTab.Visible = ValmemexSession.Operator.ManageOperators;
                RefreshRecentPanelList();

                RefreshQuickItems();

                // External resource groups are collected into one warning. For example, external
                // help and UI resources give "Using External Resource Files for:" followed by the
                // lines "  Help Topics" and "  UI Languages".
                List<string> resourceGroups = new List<string>();
                if (Program.HelpResourceManager.IsExternal)
                    resourceGroups.Add("Help Topics");
                if (Program.ResourceManager.IsExternal)
                    resourceGroups.Add("UI Languages");
                if (Ixdalin.VALMEMEX.Domain.GlobalizedResourceManager.ResourceManager.IsExternal)
                    resourceGroups.Add("Domain Languages");

                if (resourceGroups.Count > 0)
                {
                    string resourceMessage = "Using External Resource Files for:";
                    foreach (string text in resourceGroups)
                        resourceMessage = string.Format("{0}\n  {1}", resourceMessage, text);
                    ShowNonBlockingMessageBox(resourceMessage, "Warning", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }

                // Requests from the monitoring system run only after the login and the permission
                // setup, because creating or opening a panel needs ValmemexSession.Operator.
                if (ApplicationDetails.LaunchByCMS == true)
                {
                    if (CMSCommandLineReader.Operation == (int)CMSCommandLineReader.CMSOperation.New)
                    {
                        CreatePanel(MapSecurityPanelFactory.PanelType.Empty);
                        if (!LoadCurrentPanel())
                            return;
                        // Success (0x01) is reported before the customer fields are filled; a
                        // failure in LoadCurrentPanel reports 0x00 itself, asks the application
                        // to exit and stops the login here.
                        CMSSocket.GetInstance().SendVALMEMEXAccountOperation(CMSSocket.MessageTypes.VALMEMEXAccountCreated, (byte)0x01, CMSCommandLineReader.ContractNumber, CMSCommandLineReader.PanelID.ToString());
                        ValmemexSession.CurrentPanel.ContactName = CMSCommandLineReader.CustomerName;
                        ValmemexSession.CurrentPanel.ContactEmailAddress = CMSCommandLineReader.CustomerEmail;
                        ValmemexSession.CurrentPanel.ContactPhoneNumber = CMSCommandLineReader.CustomerTelephone;
                        ValmemexSession.CurrentPanel.ContractNumber = CMSCommandLineReader.ContractNumber;
                        ValmemexSession.CurrentPanel.ContactFax = CMSCommandLineReader.CustomerFax;
                        ValmemexSession.CurrentPanel.ContactCity = CMSCommandLineReader.CustomerCity;
                        ValmemexSession.CurrentPanel.ContactStreet = CMSCommandLineReader.CustomerStreet;
                        ValmemexSession.CurrentPanel.ContactPostalCode = CMSCommandLineReader.CustomerPostalCode;
                    }
                    if (CMSCommandLineReader.Operation == (int)CMSCommandLineReader.CMSOperation.Open)
                    {
                        // For an open request, success is reported right after LoadPanel returns.
                        LoadPanel(CMSCommandLineReader.PanelID);
                        CMSSocket.GetInstance().SendVALMEMEXAccountOperation(CMSSocket.MessageTypes.VALMEMEXAccountOpened, (byte)0x01, CMSCommandLineReader.ContractNumber, CMSCommandLineReader.PanelID.ToString());
                    }
                    // Logging out is disabled for a session driven by the monitoring system.
                    m_LogoutToolStripButton.Enabled = false;
                }

                // A password that fails the strength rules restricts the session: creating,
                // opening, tools and options are disabled, the aux panel items of the office menu
                // are cleared, and operatorLoggedIn stays false until the password is changed.
                bool result = PasswordAdvisor.CheckStrength(currPwd);
                bool saved = false;
                if (!result)
                {
                    m_NewToolStripButton.Enabled = false;
                    m_OpenToolStripButton.Enabled = false;
                    m_ToolsSplitButton.Enabled = false;
                    m_OptionsToolStripButton.Enabled = false;
                    m_MainRibbon.OfficeMenu.AuxPanel.Items.Clear();
                    operatorLoggedIn = false;
                    ShowMessageBox(Program.ResourceManager.GetString("PasswordRulesException"),
                                   Program.ResourceManager.GetString("PasswordInfo"), MessageBoxButtons.OK,
                                   MessageBoxIcon.Error);

                    // The operator must edit their own data, with the role selector disabled. The
                    // hash code taken before the edit is passed to SaveOperator with the edited
                    // operator.
                    using (OperatorDataForm form = new OperatorDataForm())
                    {
                        form.Operator = ValmemexSession.Operator;
                        int openedHashCode = ValmemexSession.Operator.GetHashCode();
                        form.DisableRolesCombo = true;
                        if (form.ShowDialog(this) == DialogResult.OK)
                        {
                            saved = SaveOperator(form.Operator, openedHashCode) != DialogResult.Cancel;
                            // After a save the panel is closed and the culture falls back to the
                            // installed UI culture. ShowLogin then calls itself, so the operator
                            // logs in again and the new password goes through the same check.
                            if (saved)
                            {
                                ClosePanel();
                                Ixdalin.Utilities.GlobalizedResourceManager.SetCultureName(
                                    System.Globalization.CultureInfo.InstalledUICulture.Name);
                                SetCurrentUICulture(System.Globalization.CultureInfo.InstalledUICulture.Name);
                                ShowLogin();
                            }
                        }
                    }
                }
                else
                {
                    // A strong password fully enables the session.
                    operatorLoggedIn = true;
                    m_ToolsSplitButton.Enabled = true;
                    m_OptionsToolStripButton.Enabled = true;
                }
            }
        }

        void CreatePanel(MapSecurityPanelFactory.PanelType panelType)
        {
            // An open connection must be confirmed and closed first. The question defaults to No
            // (Button2), so pressing Enter keeps the connection and stops the creation.
            if (m_Connection != null && m_Connected)
            {
                if (ShowMessageBox(Program.ResourceManager.GetString("CreateNewAccountWhileConnectedQuestionText"),
                    Program.ResourceManager.GetString("ContinueQuestionCaption"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) == DialogResult.No)
                    return; //Ask if operator wants to disconnect first
                DisconnectFromPanel(DisconnectTypes.Disconnect);
            }
            if (ValmemexSession.CurrentPanel != null)
            {
                // Save and lock handling apply only to a panel that is unlocked or locked by this
                // user. A panel locked by someone else is dropped without a prompt and its lock is
                // left alone.
                if (ValmemexSession.CurrentPanel.LockInfo == null || ValmemexSession.CurrentPanel.LockInfo.IsPanelLockedByMe)
                {
                    if (DomainObject.IsDirty(ValmemexSession.CurrentPanel))
                    {
                        DialogResult result = ShowMessageBox(Program.ResourceManager.GetString("SavePanelAccountBeforeCreatingNewQuestionText"),
                            Program.ResourceManager.GetString("SaveQuestionCaption"),
                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button1);
                        if (result == DialogResult.Cancel) //Cancelled saving panel
                            return;
                        // If the panel is still dirty after SavePanel, the save did not complete,
                        // so creation stops rather than lose the changes. Answering No discards
                        // them.
                        if (result == DialogResult.Yes) //Save the panel
                        {
                            SavePanel();
                            if (DomainObject.IsDirty(ValmemexSession.CurrentPanel))
                                return;
                        }
                    }
                    // The lock timer is stopped before the lock is released, so the lock is not
                    // renewed once it has been given up.
                    m_LockTimer.Enabled = false;
                    PanelHelper.ReleasePanelLock();
                }
            }
            if (m_Logger.IsInfoEnabled)
                m_Logger.InfoFormat("Start CreatePanel of type {0}", panelType.ToString());
            //Clear values in all tabs and textboxes
            ClearControls();
            ClosePanel();

            // The new panel gets a generated untitled name and the product and database versions
            // it was created with.
            ValmemexSession.CurrentPanel = MapSecurityPanelFactory.MakePanel(
                panelType,
                UntitledConfigurationName(),
                new PanelCreationInfo(ApplicationDetails.ProductVersion, ApplicationDetails.DatabaseVersion));
            // The handler lets a later rename of the panel reach this form, for example to update
            // the title.
            ValmemexSession.CurrentPanel.PanelNameChanged += OnPanelNameChanged;

            Text = GetFormTitle();
            if (m_Logger.IsInfoEnabled)
                m_Logger.InfoFormat("End CreatePanel of type {0}", panelType.ToString());
        }

        /// <summary>
        /// Returns false when the load failed: the failure was shown to the user, or, when started
        /// by the monitoring system, reported to it and the application was asked to exit; the
        /// caller then stops.
        /// </summary>
        bool LoadCurrentPanel()
        {
            try
            {
                if (InvokeRequired)
                {
                    // The call is marshalled to the UI thread. Exceptions are caught inside the
                    // UI-thread call itself, so the caller always gets a plain true or false.
                    return (bool)Invoke(new Func<bool>(LoadCurrentPanel));
                }
                else
                {
                    if (m_Logger.IsInfoEnabled)
                        m_Logger.Info("Start LoadCurrentPanel");

                    m_BackgroundPictureBox.Visible = false;
                    m_StatusBar.Visible = true;
                    // Each docked view is shown or hidden to match the checked state of its menu
                    // or tool-strip item.
                    m_DockingManager.SetDockVisibility(m_PanelExplorerView, m_PanelExplorerToolStripCheckBox.Checked);
                    m_DockingManager.SetDockVisibility(m_PropertyPageView, m_PropertiesToolStripCheckBox.Checked);
                    m_DockingManager.SetDockVisibility(m_ToolBoxView, m_ToolboxToolStripCheckBox.Checked);
                    m_DockingManager.SetDockVisibility(m_PanelHistoryView, m_HistoryListToolStripMenuItem.Checked);
                    m_DockingManager.SetDockVisibility(m_ActivityListView, m_ActivityListToolStripMenuItem.Checked);
                    m_DockingManager.SetDockVisibility(m_ErrorListView, m_ErrorListToolStripMenuItem.Checked);
                    m_DockingManager.SetDockVisibility(m_FindResultsView, m_FindResultsToolStripMenuItem.Checked);
                    m_DockingManager.SetDockVisibility(m_OutputView, m_OutputToolStripMenuItem.Checked);

                    // The property grid and Save are enabled only for an editable current panel.
                    // Save As depends only on the operator's right to create accounts.
                    m_PropertyPageView.PropGrid.Enabled = ValmemexSession.CurrentPanel != null && ValmemexSession.CurrentPanel.IsEditable;

                    m_SaveToolStripButton.Enabled = ValmemexSession.CurrentPanel != null && ValmemexSession.CurrentPanel.IsEditable;
                    m_SaveAsToolStripButton.Enabled = ValmemexSession.Operator.CanCreateAccount();
                    m_PublishToolStripButton.Enabled = true;
                    m_CloseToolStripButton.Enabled = true;
                    m_PingToolStripButton.Enabled = true;
                    m_ViewStatusToolStripButton.Enabled = true;
                    m_PanelHistoryReportToolStripButton.Enabled = true;
                    m_IPCHistoryReportToolStripButton.Enabled = true;
                    m_AllPanelHistoryReportToolStripButton.Enabled = true;
                    m_ActivityReportToolStripButton.Enabled = true;
                    m_CustomReportToolStripButton.Enabled = true;
                    m_SmartkeyUsersReportToolStripButton.Enabled = true;
                    m_PanelValidateToolStripButton.Enabled = true;
                    m_SearchToolStripButton.Enabled = true;
                    m_DuplicateNamesValidateToolStripButton.Enabled = true;
                    m_CommunicationStatisticsToolStripButton.Enabled = true;
                    m_ShowHideWindowsToolStrip.Enabled = true;
                    m_PanelExplorerView.LoadPanel(ValmemexSession.CurrentPanel);
                    m_PanelHistoryView.LoadPanelEvents();
                    Text = GetFormTitle();

                    // A handler is added to the current panel each time a panel is loaded.
                    ValmemexSession.CurrentPanel.VdSPanelValidateChanged += CurrentPanel_VdSPanelValidateChanged;

                    // The current panel is cast to UserStorage to read its default settings set.
                    // If it is not one, the cast throws and the catch below handles the load as
                    // failed.
                    HandleVdSEnGradeTabs(ValmemexSession.CurrentPanel.VdSPanelValidate, ((UserStorage)ValmemexSession.CurrentPanel).DefaultSettingsSet);
                    
                
                    m_WalkTestReportToolStripButton.Enabled = true;

                    if (m_Logger.IsInfoEnabled)
                        m_Logger.Info("End LoadCurrentPanel");
                }
            }
            catch (Exception Ex)
            {
                // In a monitoring-system launch, a failure is shown, reported with status 0x00 as
                // created or opened depending on the requested operation, and the application is
                // asked to exit.
                if (ApplicationDetails.LaunchByCMS == true)
                {
                    string errormessage = "Failed to Open/Load a account" + Ex.Message;

                    MessageBox.Show(errormessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    if (CMSCommandLineReader.Operation == (int)CMSCommandLineReader.CMSOperation.New)
                        CMSSocket.GetInstance().SendVALMEMEXAccountOperation(CMSSocket.MessageTypes.VALMEMEXAccountCreated, (byte)0x00, CMSCommandLineReader.ContractNumber, CMSCommandLineReader.PanelID.ToString());
                    else if (CMSCommandLineReader.Operation == (int)CMSCommandLineReader.CMSOperation.Open)
                        CMSSocket.GetInstance().SendVALMEMEXAccountOperation(CMSSocket.MessageTypes.VALMEMEXAccountOpened, (byte)0x00, CMSCommandLineReader.ContractNumber, CMSCommandLineReader.PanelID.ToString());
                    System.Windows.Forms.Application.Exit();
                    return false;
                }
                if (m_Logger.IsErrorEnabled)
                    m_Logger.Error("Error in LoadCurrentPanel", Ex);
                ShowMessageBox(Ex.Message, Program.ResourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
    
        /// <summary>
        /// The error-list tabs are updated on the calling thread. Both validations then start on
        /// two new threads and run alongside each other, and this handler returns without waiting
        /// for them.
        /// </summary>
        void CurrentPanel_VdSPanelValidateChanged(object sender, bool bValue, DefaultSettingsSetTypes defaultSettingsSetType)
        {
            HandleVdSEnGradeTabs(bValue, defaultSettingsSetType);

            Thread t = new Thread(() => { ValidatePanel(); });
            t.Start();

            Thread t1 = new Thread(() => { ValidatePanelUniqueNames(); });
            t1.Start();
        }
        
        void HandleVdSEnGradeTabs(bool bValue, DefaultSettingsSetTypes defaultSettingsSetType)
        {
            // Enabled validation with the VdS or Austria settings set shows only the VdS tab, and
            // with Grade3 shows only the EN Grade 3 tab. With any other settings set both tabs
            // keep their current state.
            if (bValue == true)
            {
                if (defaultSettingsSetType == DefaultSettingsSetTypes.VdS || defaultSettingsSetType == DefaultSettingsSetTypes.Austria)
                {
                    m_ErrorListView.EnableVdSTab(bValue);
                    m_ErrorListView.EnableEnGrade3Tab(!bValue);
                }
                if (defaultSettingsSetType == DefaultSettingsSetTypes.Grade3)
                {
                    m_ErrorListView.EnableVdSTab(!bValue);
                    m_ErrorListView.EnableEnGrade3Tab(bValue);
                }
            }
            else
            {
                // Turning validation off disables both tabs, whatever the settings set.
                m_ErrorListView.EnableVdSTab(false);
                m_ErrorListView.EnableEnGrade3Tab(false);
            }
        }
    }
}
