using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using log4net;
using System.Data.SqlClient;
using ICSharpCode.SharpZipLib.Zip;
using System.Deployment.Application;

using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.MAP.Communication.Protocol;
using System.Data.Common;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public class OptionsForm : IxdalinForm
    {
        #region Private Constants

        /// <summary>
        /// Meaning of the single update button on the resources panel. SetActionButton changes it
        /// together with the button label, and OnActionButtonClick picks the work to run from it.
        /// It advances from CheckForUpdate to InstallUpdate to Restart as deployment events report
        /// back.
        /// </summary>
        private enum ActionButtonType
        {
            CheckForUpdate,
            InstallUpdate,
            Restart,
            /// <summary>
            /// None is only the starting value of m_SelectedActionButton. Because of it, the
            /// constructor's first SetActionButton(CheckForUpdate) counts as a change and sets the
            /// label. No click case handles it.
            /// </summary>
            None
        }

        #endregion

        #region Private Fields
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Static, so the flag is shared by every instance of this form in the process. Once
        /// OnOwnerFormClosed sets it, no later close of any owner form calls Application.Restart
        /// again.
        /// </summary>
        private static bool ApplicationRestarted = false;
        /// <summary>
        /// After FillDatabase, this holds the string CreateConnectionString builds from the loaded
        /// fields, not the raw stored text. OK builds the same form from the current fields, so
        /// only edits to server, database, authentication, user or password make the two differ.
        /// </summary>
        private string m_ConnectionString = string.Empty;
        /// <summary>
        /// The constructor overwrites every timeout field below from Settings.Default. These
        /// initial values are therefore never shown in the Advanced dialog or saved.
        /// </summary>
        private int m_ConnectionTimeoutSeconds = 30; // default value in seconds
        private int m_DatabaseTimeoutSeconds = 30; // default value in seconds
        private int m_ConfigUpdateTimeoutSeconds = 30; // default value in seconds
        private int m_FirmwareUpdateTimeoutSeconds = 30; // default value in seconds
        private int m_HeartbeatTimeoutSeconds = 30; // default value in seconds
        private int m_HeartbeatIntervalSeconds = 20; // default value in seconds
        private int m_HeartbeatPanelTimeoutSeconds = 60; // default value in seconds
        /// <summary>
        /// The PPP-prefixed values are a second, independent set of timeouts. They are passed to
        /// and from the Advanced dialog and saved one to one with their Settings.Default namesakes,
        /// like the plain set.
        /// </summary>
        private int m_PPPHeartbeatIntervalSeconds = 20; // default value in seconds
        private int m_PPPHeartbeatPanelTimeoutSeconds = 150; // default value in seconds
        private int m_PPPConnectionTimeoutSeconds = 120; // default value in seconds
        private int m_PPPDatabaseTimeoutSeconds = 120; // default value in seconds
        private int m_PPPConfigUpdateTimeoutSeconds = 300; // default value in seconds
        private int m_PPPFirmwareUpdateTimeoutSeconds = 300; // default value in seconds
        private int m_PPPHeartbeatTimeoutSeconds = 120; // default value in seconds
        private ActionButtonType m_SelectedActionButton = ActionButtonType.None;
        /// <summary>
        /// Declared dynamic, so the event subscriptions on it in SubscribeDeploymentEvents are
        /// bound at run time rather than compile time.
        /// </summary>
        private dynamic m_ApplicationDeployment = ApplicationDetails.CurrentDeployment;
        /// <summary>
        /// Remembered only for the life of this form. It is handed to DebugOptionsForm when that
        /// dialog opens and read back only when the dialog returns OK, so the next support-file run
        /// starts from the last accepted choice.
        /// </summary>
        private bool m_IncludePanelAccount;
        private Connection m_Connection;
        /// <summary>
        /// Target folder for support zips, taken from DebugOptionsForm. The success handler creates
        /// it if it is missing.
        /// </summary>
        private string m_DebugFileFolder = string.Empty;
        /// <summary>
        /// Non-null only while the debug options dialog is open inside
        /// OnGenerateSupportFileButtonClick. This lets the ConnectionClosed handler close that
        /// dialog from outside.
        /// </summary>
        private DebugOptionsForm m_DebugOptionsForm;

        /// <summary>
        /// Owns the components created with it, which include the watchdog timer. Dispose releases
        /// them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private Syncfusion.Windows.Forms.Tools.TreeViewAdv m_OptionsTreeViewAdv;
        private Syncfusion.Windows.Forms.Tools.GradientPanel m_ResourcesGradientPanel;
        private System.Windows.Forms.Label m_AboutInfoLabel;
        private System.Windows.Forms.Label m_AboutProductLabel;
        private Syncfusion.Windows.Forms.ButtonAdv m_AboutButtonAdv;
        private Line m_Line1;
        private Syncfusion.Windows.Forms.Tools.GradientPanel m_DatabaseGradientPanel;
        private System.Windows.Forms.Label m_ConnectionStringLabel;
        private Syncfusion.Windows.Forms.Tools.TextBoxExt m_ConnectionStringTextBoxExt;
        private Syncfusion.Windows.Forms.Tools.GradientPanel m_ActionGradientPanel;
        private Syncfusion.Windows.Forms.ButtonAdv m_CancelButtonAdv;
        private Syncfusion.Windows.Forms.ButtonAdv m_OkButtonAdv;
        private Syncfusion.Windows.Forms.Tools.GradientPanel m_ConfigurationFilesPanel;
        private System.Windows.Forms.Label m_StaticFilePathLabel;
        private Syncfusion.Windows.Forms.ButtonAdv m_StaticFileBrowseButton;
        private Syncfusion.Windows.Forms.Tools.TextBoxExt m_StaticConfigFilePathTextBox;
        private System.Windows.Forms.OpenFileDialog m_OpenFileDialog;
        private Syncfusion.Windows.Forms.Tools.GradientPanel m_ConnectionGradientPanel;
        private System.Windows.Forms.CheckBox m_SmartConnectCheckBox;
        private Syncfusion.Windows.Forms.Tools.GradientPanel m_LoggingGradientPanel;
        private Syncfusion.Windows.Forms.ButtonAdv m_LogFileFolderBrowseButton;
        private Syncfusion.Windows.Forms.Tools.TextBoxExt m_LogFileFolderTextBox;
        private System.Windows.Forms.Label m_LogFileFolderLabel;
        private System.Windows.Forms.Label m_EnableDebugModeDescriptionLabel;
        private System.Windows.Forms.CheckBox m_EnableDebugOnApplicationCheckBox;
        private System.Windows.Forms.FolderBrowserDialog m_FolderBrowserDialog;
        private System.Windows.Forms.CheckBox m_EnableDebugOnDatabaseCheckBox;
        private System.Windows.Forms.Label m_EnableDebugLabel;
        private System.Windows.Forms.NumericUpDown m_InactivityTimeoutNumericUpDown;
        private System.Windows.Forms.Label m_InactivityTimeoutLabel;
        private System.Windows.Forms.CheckBox m_OverrideStaticLocationCheckBox;
        private Syncfusion.Windows.Forms.ButtonAdv m_AdvancedCommunicationButtonAdv;
        private System.Windows.Forms.Label m_BytesLabel;
        private System.Windows.Forms.Label m_StateLabel;
        private System.Windows.Forms.Label m_UpdateStatusLabel;
        private System.Windows.Forms.Button m_ActionButton;
        private System.Windows.Forms.ProgressBar m_ClickOnceProgressBar;
        private System.Windows.Forms.LinkLabel m_UpdateLocationLinkLabel;
        private Syncfusion.Windows.Forms.ButtonAdv m_GenerateSupportFileButtonAdv;
        /// <summary>
        /// Watchdog for the support-file download. Each status event from the protocol restarts it.
        /// If a full interval passes with no status, the tick handler abandons the run.
        /// </summary>
        private System.Windows.Forms.Timer m_DownloadDebugDataWatchdogTimer;
        private System.Windows.Forms.Label m_lblAuthentication;
        private System.Windows.Forms.Label m_lblDatabaseName;
        private System.Windows.Forms.Label m_lblServerName;
        private System.Windows.Forms.Label m_lblPassword;
        private System.Windows.Forms.Label m_lblUserName;
        private Syncfusion.Windows.Forms.Tools.TextBoxExt m_txtServer;
        private Syncfusion.Windows.Forms.Tools.TextBoxExt m_txtPassword;
        private Syncfusion.Windows.Forms.Tools.TextBoxExt m_txtUser;
        private Syncfusion.Windows.Forms.Tools.TextBoxExt m_txtDatabase;
        private System.Windows.Forms.ComboBox m_cmbAuthentication;
        #endregion

        #region Public Properties

        /// <summary>
        /// The setter stores the connection and, for a non-null value, attaches a ConnectionClosed
        /// handler. Every assignment of a connection adds one more handler to that object. Clearing
        /// the field through ReleaseMemory does not remove them.
        /// </summary>
        public Ixdalin.MAP.Communication.Protocol.Connection Connection
        {
            get
            {
                return m_Connection;
            }
            set
            {
                m_Connection = value;
                if (m_Connection != null)
                {
                    // On close while the form is visible, the handler ends any support-file run by
                    // clearing the flag, so the blocking form's callback closes it. It then closes
                    // the debug options dialog and restores the cursor.
                    m_Connection.ConnectionClosed += new Connection.ConnectionClosedHandler(delegate(object sender, EventArgs e)
                    {
                        if (Visible)
                        {
                            if (m_GeneratingSupportFileInProgress)
                            {
                                m_GeneratingSupportFileInProgress = false;
                                Thread.Sleep(150); // In case file copy operation finished after this event
                            }

                            // Invoke runs the control work on the form's UI thread and waits until
                            // it has finished.
                            this.Invoke(new MethodInvoker(delegate()
                            {
                                if (m_DebugOptionsForm != null)
                                {
                                    m_DebugOptionsForm.Close();
                                    m_DebugOptionsForm = null;
                                }
                                this.Cursor = Cursors.Default;
                            }
                            ));
                        }
                    }
                );
                }
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Used only by FillDatabase, to split the stored connection string into key/value pairs.
        /// </summary>
        private System.Data.Common.DbConnectionStringBuilder m_Builder;

        /// <summary>
        /// The call order matters here. InitializeComponent creates the tree nodes that Localize
        /// indexes. FillDatabase fills the database boxes before their TextChanged handlers are
        /// attached further down.
        /// </summary>
        public OptionsForm()
        {
            InitializeComponent();

            Localize();
            // FillDatabase also replaces m_ConnectionString with the string built from the loaded
            // fields. The hidden connection string box below therefore shows that built form.
            FillDatabase();

            // Only an initial state: the tree setup further down hides every panel and shows the
            // Configuration Files panel instead.
            m_DatabaseGradientPanel.Visible = true;
            m_ConnectionStringTextBoxExt.Text = m_ConnectionString;

            // ToLower applies to the resource format string before the product name is inserted,
            // so the product name keeps its own casing.
            m_AboutProductLabel.Text = string.Format(Program.ResourceManager.GetString("About APP_NAME").ToLower(), ApplicationDetails.ProductName);
            string resourcesInfo = string.Empty;

            // Set the default button
            SetActionButton(ActionButtonType.CheckForUpdate);

            m_BytesLabel.Visible = false;
            m_StateLabel.Visible = false;
            m_ClickOnceProgressBar.Visible = false;

            m_UpdateStatusLabel.Text = string.Empty;

            // For an internal release the update button is disabled, the link text is emptied and
            // no deployment events are subscribed. The about line shows a fixed marker instead of
            // a version.
            if (ApplicationDetails.InternalRelease)
            {
                resourcesInfo = "[not deployed via ClickOnce]";
                m_ActionButton.Enabled = false;
                m_UpdateLocationLinkLabel.Text = string.Empty;                
            }
            else
            {
                resourcesInfo = ApplicationDetails.ProductVersion.ToString();
                m_ActionButton.Enabled = true;

                string updateLocationLeader = Program.ResourceManager.GetString("OptionsForm.UpdateFromLocation.Label");
                m_UpdateLocationLinkLabel.Text = updateLocationLeader + ApplicationDetails.UpdateLocation;
                // The link covers only the location after the leader text. For a leader of 13
                // characters and a location of 40, Text is 53 long and the LinkArea is start 13,
                // length 40.
                m_UpdateLocationLinkLabel.LinkArea = new LinkArea(updateLocationLeader.Length, m_UpdateLocationLinkLabel.Text.Length - updateLocationLeader.Length);

                // An update finished earlier in this session, so the button goes straight to
                // Restart and the status line names the installed version.
                if (ApplicationDetails.UpdateCompleted)
                {
                    SetActionButton(ActionButtonType.Restart);
                    m_UpdateStatusLabel.Text = string.Format(Program.ResourceManager.GetString("OptionsForm.UpgradeCompleteMessage VERSION_NUMBER"), ApplicationDetails.AvailableVersion);
                }

                // These handlers are never detached, so the deployment object holds a reference to
                // this form after it closes.
                // A method of its own: on Mono (no ClickOnce types) this form must load without it.
                SubscribeDeploymentEvents();
                // A C# local function, so it can be called above its declaration. It runs only on
                // this non-internal branch.
                void SubscribeDeploymentEvents()
                {
                m_ApplicationDeployment.UpdateCompleted += new AsyncCompletedEventHandler(OnUpdateCompleted);
                m_ApplicationDeployment.CheckForUpdateCompleted += new System.Deployment.Application.CheckForUpdateCompletedEventHandler(OnCheckForUpdateCompleted);
                m_ApplicationDeployment.UpdateProgressChanged += new System.Deployment.Application.DeploymentProgressChangedEventHandler(OnUpdateProgressChanged);
                m_ApplicationDeployment.CheckForUpdateProgressChanged += new System.Deployment.Application.DeploymentProgressChangedEventHandler(OnCheckForUpdateProgressChanged);
                }
            }

            // Shows the product name followed by either the version or the internal-release marker
            // chosen above.
            m_AboutInfoLabel.Text = string.Format("{0} {1}", ApplicationDetails.ProductName, resourcesInfo);

            // The Tags are fixed English keys for the panel switch in OnOptionsTreeViewAdvClick,
            // so they do not depend on the localized Text that Localize put on the nodes. Indexes
            // 0 to 4 rely on the five nodes added in InitializeComponent.
            if (m_OptionsTreeViewAdv.Nodes.Count > 0)
            {
                m_OptionsTreeViewAdv.Nodes[0].Tag = "Configuration Files";
                m_OptionsTreeViewAdv.Nodes[1].Tag = "Database";
                m_OptionsTreeViewAdv.Nodes[2].Tag = "Resources";
                m_OptionsTreeViewAdv.Nodes[3].Tag = "Connection";
                m_OptionsTreeViewAdv.Nodes[4].Tag = "Logging";

                m_OptionsTreeViewAdv.SelectedNode = m_OptionsTreeViewAdv.Nodes[0];
                // The Configuration Files panel is still hidden at this point, so the handler
                // skips its missing-files check and simply shows that panel.
                OnOptionsTreeViewAdvClick(m_OptionsTreeViewAdv, new System.EventArgs());
            }

            m_StaticConfigFilePathTextBox.Text = global::Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.StaticConfigFilePath;
            // The path box and the browse button are usable only while the override is stored as
            // on. The CheckedChanged handler keeps them tied to the checkbox afterwards.
            m_StaticConfigFilePathTextBox.Enabled = global::Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.OverrideStaticConfigFilePath;
            m_StaticFileBrowseButton.Enabled = global::Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.OverrideStaticConfigFilePath;
            m_OverrideStaticLocationCheckBox.Checked = global::Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.OverrideStaticConfigFilePath;

            m_SmartConnectCheckBox.Checked = Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.SmartConnect;
            // NumericUpDown throws if the stored value lies outside the designer's range of 1 to
            // 1440 minutes.
            m_InactivityTimeoutNumericUpDown.Value = Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.InactivityTimeoutMinutes;

            m_LogFileFolderTextBox.Text = Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.LoggingFolderPath;
            // These checkboxes show the stored flags. OK compares them with Settings.Default to
            // decide whether logging must be reconfigured.
            m_EnableDebugOnApplicationCheckBox.Checked = Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.LogLevelDebug;
            m_EnableDebugOnDatabaseCheckBox.Checked = Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.DatabaseLogLevelDebug;

            // The connection timeouts are not directly controlled in this dialog; instead the settings
            // are read, held for the lifetime of the form, and changed if the user brings up
            // the Advanced dialog on the connection page.
            m_ConnectionTimeoutSeconds = Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.ConnectionTimeoutSeconds;
            m_DatabaseTimeoutSeconds = Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.DatabaseTimeoutSeconds;
            m_ConfigUpdateTimeoutSeconds = Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.ConfigUpdateTimeoutSeconds;
            m_FirmwareUpdateTimeoutSeconds = Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.FirmwareUpdateTimeoutSeconds;
            m_HeartbeatTimeoutSeconds = Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.HeartbeatTimeoutSeconds;
            m_PPPConnectionTimeoutSeconds = Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.PPPConnectionTimeoutSeconds;
            m_PPPDatabaseTimeoutSeconds = Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.PPPDatabaseTimeoutSeconds;
            m_PPPConfigUpdateTimeoutSeconds = Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.PPPConfigUpdateTimeoutSeconds;
            m_PPPFirmwareUpdateTimeoutSeconds = Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.PPPFirmwareUpdateTimeoutSeconds;
            m_PPPHeartbeatTimeoutSeconds = Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.PPPHeartbeatTimeoutSeconds;
            m_HeartbeatIntervalSeconds = Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.HeartbeatIntervalSeconds;
            m_HeartbeatPanelTimeoutSeconds = Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.HeartbeatPanelTimeoutSeconds;
            m_PPPHeartbeatIntervalSeconds = Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.PPPHeartbeatIntervalSeconds;
            m_PPPHeartbeatPanelTimeoutSeconds = Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.PPPHeartbeatPanelTimeoutSeconds;

            // These are attached only after FillDatabase has run, so loading the saved fields does
            // not trigger validation; FillDatabase checks them once they are all filled.
            m_txtServer.TextChanged += new EventHandler(DatabaseSettings_TextChanged);
            m_txtPassword.TextChanged += new EventHandler(DatabaseSettings_TextChanged);
            m_txtUser.TextChanged += new EventHandler(DatabaseSettings_TextChanged);
            m_txtDatabase.TextChanged += new EventHandler(DatabaseSettings_TextChanged);

            // All update controls are hidden last, after the setup above. That setup only affects
            // their state and text, and the deployment handlers still write to them.
            m_UpdateLocationLinkLabel.Visible = false;                        
            m_ActionButton.Visible = false;            
            m_UpdateStatusLabel.Visible = false;            
            m_StateLabel.Visible = false;            
            m_BytesLabel.Visible = false;            
            m_ClickOnceProgressBar.Visible = false;            
        }

        /// <summary>
        /// Enables OK, then disables it at the first required field that is empty after trimming.
        /// Server and database are always required. User and password are required only when
        /// authentication index 1 (SQL) is chosen. Example: server "srv", database "  " gives a
        /// disabled OK at the database test.
        /// </summary>
        private void SetOkButtonStatus()
        {
            m_OkButtonAdv.Enabled = true;

            if (this.m_txtServer.Text.Trim().Length == 0)
            {
                m_OkButtonAdv.Enabled = false;
                return;
            }

            if (this.m_txtDatabase.Text.Trim().Length == 0)
            {
                m_OkButtonAdv.Enabled = false;
                return;
            }

            // Index 0 is the first item added in FillDatabase, the Windows authentication entry,
            // which needs no credentials.
            if (m_cmbAuthentication.SelectedIndex != 0)
            {
                if (this.m_txtUser.Text.Trim().Length == 0)
                {
                    m_OkButtonAdv.Enabled = false;
                    return;
                }

                if (this.m_txtPassword.Text.Trim().Length == 0)
                {
                    m_OkButtonAdv.Enabled = false;
                    return;
                }
            }
        }

        /// <summary>
        /// Shared by the server, database, user and password boxes, so any edit re-evaluates the OK
        /// button.
        /// </summary>
        private void DatabaseSettings_TextChanged(object sender, EventArgs e)
        {
            SetOkButtonStatus();
        }

        /// <summary>
        /// The finalizer only drops the connection reference; it touches no controls.
        /// </summary>
        ~OptionsForm()
        {
            ReleaseMemory();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo treeNodeAdvStyleInfo1 = new Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo();
            Syncfusion.Windows.Forms.Tools.TreeNodeAdv treeNodeAdv1 = new Syncfusion.Windows.Forms.Tools.TreeNodeAdv();
            Syncfusion.Windows.Forms.Tools.TreeNodeAdv treeNodeAdv2 = new Syncfusion.Windows.Forms.Tools.TreeNodeAdv();
            Syncfusion.Windows.Forms.Tools.TreeNodeAdv treeNodeAdv3 = new Syncfusion.Windows.Forms.Tools.TreeNodeAdv();
            Syncfusion.Windows.Forms.Tools.TreeNodeAdv treeNodeAdv4 = new Syncfusion.Windows.Forms.Tools.TreeNodeAdv();
            Syncfusion.Windows.Forms.Tools.TreeNodeAdv treeNodeAdv5 = new Syncfusion.Windows.Forms.Tools.TreeNodeAdv();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.m_OptionsTreeViewAdv = new Syncfusion.Windows.Forms.Tools.TreeViewAdv();
            this.m_LoggingGradientPanel = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.m_GenerateSupportFileButtonAdv = new Syncfusion.Windows.Forms.ButtonAdv();
            this.m_EnableDebugOnDatabaseCheckBox = new System.Windows.Forms.CheckBox();
            this.m_EnableDebugLabel = new System.Windows.Forms.Label();
            this.m_EnableDebugModeDescriptionLabel = new System.Windows.Forms.Label();
            this.m_EnableDebugOnApplicationCheckBox = new System.Windows.Forms.CheckBox();
            this.m_LogFileFolderBrowseButton = new Syncfusion.Windows.Forms.ButtonAdv();
            this.m_LogFileFolderTextBox = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.m_LogFileFolderLabel = new System.Windows.Forms.Label();
            this.m_ConnectionGradientPanel = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.m_AdvancedCommunicationButtonAdv = new Syncfusion.Windows.Forms.ButtonAdv();
            this.m_InactivityTimeoutNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_InactivityTimeoutLabel = new System.Windows.Forms.Label();
            this.m_SmartConnectCheckBox = new System.Windows.Forms.CheckBox();
            this.m_ConfigurationFilesPanel = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.m_OverrideStaticLocationCheckBox = new System.Windows.Forms.CheckBox();
            this.m_StaticFilePathLabel = new System.Windows.Forms.Label();
            this.m_StaticFileBrowseButton = new Syncfusion.Windows.Forms.ButtonAdv();
            this.m_StaticConfigFilePathTextBox = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.m_ResourcesGradientPanel = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.m_UpdateLocationLinkLabel = new System.Windows.Forms.LinkLabel();
            this.m_ClickOnceProgressBar = new System.Windows.Forms.ProgressBar();
            this.m_BytesLabel = new System.Windows.Forms.Label();
            this.m_StateLabel = new System.Windows.Forms.Label();
            this.m_UpdateStatusLabel = new System.Windows.Forms.Label();
            this.m_ActionButton = new System.Windows.Forms.Button();
            this.m_AboutInfoLabel = new System.Windows.Forms.Label();
            this.m_AboutProductLabel = new System.Windows.Forms.Label();
            this.m_AboutButtonAdv = new Syncfusion.Windows.Forms.ButtonAdv();
            this.m_Line1 = new Ixdalin.VALMEMEX.Win.UI.Line();
            this.m_DatabaseGradientPanel = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.m_cmbAuthentication = new System.Windows.Forms.ComboBox();
            this.m_txtPassword = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.m_txtUser = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.m_txtDatabase = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.m_txtServer = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.m_lblPassword = new System.Windows.Forms.Label();
            this.m_lblUserName = new System.Windows.Forms.Label();
            this.m_lblAuthentication = new System.Windows.Forms.Label();
            this.m_lblDatabaseName = new System.Windows.Forms.Label();
            this.m_lblServerName = new System.Windows.Forms.Label();
            this.m_ConnectionStringLabel = new System.Windows.Forms.Label();
            this.m_ConnectionStringTextBoxExt = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.m_ActionGradientPanel = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.m_CancelButtonAdv = new Syncfusion.Windows.Forms.ButtonAdv();
            this.m_OkButtonAdv = new Syncfusion.Windows.Forms.ButtonAdv();
            this.m_OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.m_FolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.m_DownloadDebugDataWatchdogTimer = new System.Windows.Forms.Timer(this.components);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_OptionsTreeViewAdv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_LoggingGradientPanel)).BeginInit();
            this.m_LoggingGradientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ConnectionGradientPanel)).BeginInit();
            this.m_ConnectionGradientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_InactivityTimeoutNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ConfigurationFilesPanel)).BeginInit();
            this.m_ConfigurationFilesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ResourcesGradientPanel)).BeginInit();
            this.m_ResourcesGradientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_DatabaseGradientPanel)).BeginInit();
            this.m_DatabaseGradientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ActionGradientPanel)).BeginInit();
            this.m_ActionGradientPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(7, 10);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.m_ActionGradientPanel);
            this.splitContainer1.Size = new System.Drawing.Size(998, 650);
            this.splitContainer1.SplitterDistance = 613;
            this.splitContainer1.TabIndex = 8;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.m_OptionsTreeViewAdv);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.m_LoggingGradientPanel);
            this.splitContainer2.Panel2.Controls.Add(this.m_ConnectionGradientPanel);
            this.splitContainer2.Panel2.Controls.Add(this.m_ConfigurationFilesPanel);
            this.splitContainer2.Panel2.Controls.Add(this.m_ResourcesGradientPanel);
            this.splitContainer2.Panel2.Controls.Add(this.m_DatabaseGradientPanel);
            this.splitContainer2.Size = new System.Drawing.Size(998, 613);
            this.splitContainer2.SplitterDistance = 154;
            this.splitContainer2.SplitterWidth = 7;
            this.splitContainer2.TabIndex = 0;
            // 
            // m_OptionsTreeViewAdv
            // 
            this.m_OptionsTreeViewAdv.BackColor = System.Drawing.Color.White;
            treeNodeAdvStyleInfo1.EnsureDefaultOptionedChild = true;
            this.m_OptionsTreeViewAdv.BaseStylePairs.AddRange(new Syncfusion.Windows.Forms.Tools.StyleNamePair[] {
            new Syncfusion.Windows.Forms.Tools.StyleNamePair("Standard", treeNodeAdvStyleInfo1)});
            this.m_OptionsTreeViewAdv.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.m_OptionsTreeViewAdv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_OptionsTreeViewAdv.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_OptionsTreeViewAdv.ForeColor = System.Drawing.Color.Black;
            this.m_OptionsTreeViewAdv.FullRowSelect = true;
            this.m_OptionsTreeViewAdv.HelpTextControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_OptionsTreeViewAdv.HelpTextControl.Location = new System.Drawing.Point(0, 0);
            this.m_OptionsTreeViewAdv.HelpTextControl.Name = "helpText";
            this.m_OptionsTreeViewAdv.HelpTextControl.Size = new System.Drawing.Size(49, 15);
            this.m_OptionsTreeViewAdv.HelpTextControl.TabIndex = 0;
            this.m_OptionsTreeViewAdv.HelpTextControl.Text = "help text";
            this.m_OptionsTreeViewAdv.HotTracking = true;
            this.m_OptionsTreeViewAdv.ItemHeight = 56;
            this.m_OptionsTreeViewAdv.Location = new System.Drawing.Point(0, 0);
            this.m_OptionsTreeViewAdv.Name = "m_OptionsTreeViewAdv";
            treeNodeAdv1.ChildStyle.EnsureDefaultOptionedChild = true;
            treeNodeAdv1.EnsureDefaultOptionedChild = true;
            treeNodeAdv1.Height = 30;
            treeNodeAdv1.Text = "Configuration Files";
            treeNodeAdv2.BaseStyle = "Standard";
            treeNodeAdv2.ChildStyle.EnsureDefaultOptionedChild = true;
            treeNodeAdv2.EnsureDefaultOptionedChild = true;
            treeNodeAdv2.Expanded = true;
            treeNodeAdv2.Height = 30;
            treeNodeAdv2.Text = "Database";
            treeNodeAdv3.BaseStyle = "Standard";
            treeNodeAdv3.ChildStyle.EnsureDefaultOptionedChild = true;
            treeNodeAdv3.EnsureDefaultOptionedChild = true;
            treeNodeAdv3.Expanded = true;
            treeNodeAdv3.Height = 30;
            treeNodeAdv3.Text = "Resources";
            treeNodeAdv4.BaseStyle = "Standard";
            treeNodeAdv4.ChildStyle.EnsureDefaultOptionedChild = true;
            treeNodeAdv4.EnsureDefaultOptionedChild = true;
            treeNodeAdv4.Expanded = true;
            treeNodeAdv4.Height = 30;
            treeNodeAdv4.Text = "Connection";
            treeNodeAdv5.ChildStyle.EnsureDefaultOptionedChild = true;
            treeNodeAdv5.EnsureDefaultOptionedChild = true;
            treeNodeAdv5.Height = 30;
            treeNodeAdv5.Text = "Logging";
            this.m_OptionsTreeViewAdv.Nodes.AddRange(new Syncfusion.Windows.Forms.Tools.TreeNodeAdv[] {
            treeNodeAdv1,
            treeNodeAdv2,
            treeNodeAdv3,
            treeNodeAdv4,
            treeNodeAdv5});
            this.m_OptionsTreeViewAdv.SelectedNodeBackground = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, new System.Drawing.Color[] {
            System.Drawing.Color.FromArgb(246, 207, 132),
            System.Drawing.Color.FromArgb(238, 242, 253),
            System.Drawing.Color.FromArgb(246, 207, 132)});
            this.m_OptionsTreeViewAdv.SelectedNodeForeColor = System.Drawing.Color.Black;
            this.m_OptionsTreeViewAdv.ShowLines = false;
            this.m_OptionsTreeViewAdv.ShowPlusMinus = false;
            this.m_OptionsTreeViewAdv.Size = new System.Drawing.Size(154, 613);
            this.m_OptionsTreeViewAdv.TabIndex = 5;
            this.m_OptionsTreeViewAdv.ThemesEnabled = false;
            this.m_OptionsTreeViewAdv.ToolTipControl.BackColor = System.Drawing.SystemColors.Info;
            this.m_OptionsTreeViewAdv.ToolTipControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_OptionsTreeViewAdv.ToolTipControl.Location = new System.Drawing.Point(0, 0);
            this.m_OptionsTreeViewAdv.ToolTipControl.Name = "toolTip";
            this.m_OptionsTreeViewAdv.ToolTipControl.Size = new System.Drawing.Size(41, 15);
            this.m_OptionsTreeViewAdv.ToolTipControl.TabIndex = 1;
            this.m_OptionsTreeViewAdv.ToolTipControl.Text = "toolTip";
            this.m_OptionsTreeViewAdv.Click += new System.EventHandler(this.OnOptionsTreeViewAdvClick);
            // 
            // m_LoggingGradientPanel
            // 
            this.m_LoggingGradientPanel.BackColor = System.Drawing.Color.White;
            this.m_LoggingGradientPanel.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.m_LoggingGradientPanel.BorderColor = System.Drawing.Color.Black;
            this.m_LoggingGradientPanel.Controls.Add(this.m_GenerateSupportFileButtonAdv);
            this.m_LoggingGradientPanel.Controls.Add(this.m_EnableDebugOnDatabaseCheckBox);
            this.m_LoggingGradientPanel.Controls.Add(this.m_EnableDebugLabel);
            this.m_LoggingGradientPanel.Controls.Add(this.m_EnableDebugModeDescriptionLabel);
            this.m_LoggingGradientPanel.Controls.Add(this.m_EnableDebugOnApplicationCheckBox);
            this.m_LoggingGradientPanel.Controls.Add(this.m_LogFileFolderBrowseButton);
            this.m_LoggingGradientPanel.Controls.Add(this.m_LogFileFolderTextBox);
            this.m_LoggingGradientPanel.Controls.Add(this.m_LogFileFolderLabel);
            this.m_LoggingGradientPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_LoggingGradientPanel.Location = new System.Drawing.Point(0, 707);
            this.m_LoggingGradientPanel.Name = "m_LoggingGradientPanel";
            this.m_LoggingGradientPanel.Size = new System.Drawing.Size(837, 123);
            this.m_LoggingGradientPanel.TabIndex = 12;
            this.m_LoggingGradientPanel.Visible = false;
            //
            // m_GenerateSupportFileButtonAdv
            // 
            this.m_GenerateSupportFileButtonAdv.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.m_GenerateSupportFileButtonAdv.BackColor = System.Drawing.SystemColors.Control;
            this.m_GenerateSupportFileButtonAdv.Location = new System.Drawing.Point(52, 112);
            this.m_GenerateSupportFileButtonAdv.Name = "m_GenerateSupportFileButtonAdv";
            this.m_GenerateSupportFileButtonAdv.Size = new System.Drawing.Size(158, 23);
            this.m_GenerateSupportFileButtonAdv.TabIndex = 9;
            this.m_GenerateSupportFileButtonAdv.Text = "&Generate Support File...";
            this.m_GenerateSupportFileButtonAdv.Click += new System.EventHandler(this.OnGenerateSupportFileButtonClick);
            // 
            // m_EnableDebugOnDatabaseCheckBox
            // 
            this.m_EnableDebugOnDatabaseCheckBox.Location = new System.Drawing.Point(172, 78);
            this.m_EnableDebugOnDatabaseCheckBox.Name = "m_EnableDebugOnDatabaseCheckBox";
            this.m_EnableDebugOnDatabaseCheckBox.Size = new System.Drawing.Size(155, 17);
            this.m_EnableDebugOnDatabaseCheckBox.TabIndex = 8;
            this.m_EnableDebugOnDatabaseCheckBox.Text = "On Database";
            this.m_EnableDebugOnDatabaseCheckBox.UseVisualStyleBackColor = true;
            // 
            // m_EnableDebugLabel
            // 
            this.m_EnableDebugLabel.AutoSize = true;
            this.m_EnableDebugLabel.Location = new System.Drawing.Point(53, 56);
            this.m_EnableDebugLabel.Name = "m_EnableDebugLabel";
            this.m_EnableDebugLabel.Size = new System.Drawing.Size(113, 13);
            this.m_EnableDebugLabel.TabIndex = 7;
            this.m_EnableDebugLabel.Text = "Enable Debug Logging";
            this.m_EnableDebugLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_EnableDebugModeDescriptionLabel
            // 
            this.m_EnableDebugModeDescriptionLabel.AutoSize = true;
            this.m_EnableDebugModeDescriptionLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_EnableDebugModeDescriptionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_EnableDebugModeDescriptionLabel.Location = new System.Drawing.Point(52, 36);
            this.m_EnableDebugModeDescriptionLabel.Name = "m_EnableDebugModeDescriptionLabel";
            this.m_EnableDebugModeDescriptionLabel.Size = new System.Drawing.Size(425, 13);
            this.m_EnableDebugModeDescriptionLabel.TabIndex = 6;
            this.m_EnableDebugModeDescriptionLabel.Text = "(Do not enable unless instructed to by Tech Support. Enabling will affect performa" +
                "nce.)";
            // 
            // m_EnableDebugOnApplicationCheckBox
            // 
            this.m_EnableDebugOnApplicationCheckBox.Location = new System.Drawing.Point(172, 55);
            this.m_EnableDebugOnApplicationCheckBox.Name = "m_EnableDebugOnApplicationCheckBox";
            this.m_EnableDebugOnApplicationCheckBox.Size = new System.Drawing.Size(155, 17);
            this.m_EnableDebugOnApplicationCheckBox.TabIndex = 5;
            this.m_EnableDebugOnApplicationCheckBox.Text = "On Application";
            this.m_EnableDebugOnApplicationCheckBox.UseVisualStyleBackColor = true;
            // 
            // m_LogFileFolderBrowseButton
            // 
            this.m_LogFileFolderBrowseButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.m_LogFileFolderBrowseButton.BackColor = System.Drawing.SystemColors.Control;
            this.m_LogFileFolderBrowseButton.ButtonType = Syncfusion.Windows.Forms.Tools.ButtonTypes.Command;
            this.m_LogFileFolderBrowseButton.Location = new System.Drawing.Point(745, 8);
            this.m_LogFileFolderBrowseButton.Name = "m_LogFileFolderBrowseButton";
            this.m_LogFileFolderBrowseButton.Size = new System.Drawing.Size(75, 23);
            this.m_LogFileFolderBrowseButton.TabIndex = 4;
            this.m_LogFileFolderBrowseButton.Text = "&Browse...";
            this.m_LogFileFolderBrowseButton.UseVisualStyle = false;
            this.m_LogFileFolderBrowseButton.Click += new System.EventHandler(this.OnLogFileFolderBrowseButtonClick);
            // 
            // m_LogFileFolderTextBox
            // 
            this.m_LogFileFolderTextBox.Enabled = false;
            this.m_LogFileFolderTextBox.Location = new System.Drawing.Point(172, 10);
            this.m_LogFileFolderTextBox.Name = "m_LogFileFolderTextBox";
            this.m_LogFileFolderTextBox.OverflowIndicatorToolTipText = null;
            this.m_LogFileFolderTextBox.Size = new System.Drawing.Size(565, 21);
            this.m_LogFileFolderTextBox.TabIndex = 3;
            // 
            // m_LogFileFolderLabel
            // 
            this.m_LogFileFolderLabel.AutoSize = true;
            this.m_LogFileFolderLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_LogFileFolderLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LogFileFolderLabel.Location = new System.Drawing.Point(88, 15);
            this.m_LogFileFolderLabel.Name = "m_LogFileFolderLabel";
            this.m_LogFileFolderLabel.Size = new System.Drawing.Size(80, 13);
            this.m_LogFileFolderLabel.TabIndex = 2;
            this.m_LogFileFolderLabel.Text = "Log File Folder:";
            this.m_LogFileFolderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_ConnectionGradientPanel
            // 
            this.m_ConnectionGradientPanel.BackColor = System.Drawing.Color.White;
            this.m_ConnectionGradientPanel.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.m_ConnectionGradientPanel.BorderColor = System.Drawing.Color.Black;
            this.m_ConnectionGradientPanel.Controls.Add(this.m_AdvancedCommunicationButtonAdv);
            this.m_ConnectionGradientPanel.Controls.Add(this.m_InactivityTimeoutNumericUpDown);
            this.m_ConnectionGradientPanel.Controls.Add(this.m_InactivityTimeoutLabel);
            this.m_ConnectionGradientPanel.Controls.Add(this.m_SmartConnectCheckBox);
            this.m_ConnectionGradientPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_ConnectionGradientPanel.Location = new System.Drawing.Point(0, 616);
            this.m_ConnectionGradientPanel.Name = "m_ConnectionGradientPanel";
            this.m_ConnectionGradientPanel.Size = new System.Drawing.Size(837, 91);
            this.m_ConnectionGradientPanel.TabIndex = 11;
            this.m_ConnectionGradientPanel.Visible = false;
            // 
            // m_AdvancedCommunicationButtonAdv
            // 
            this.m_AdvancedCommunicationButtonAdv.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.m_AdvancedCommunicationButtonAdv.BackColor = System.Drawing.SystemColors.Control;
            this.m_AdvancedCommunicationButtonAdv.Location = new System.Drawing.Point(678, 48);
            this.m_AdvancedCommunicationButtonAdv.Name = "m_AdvancedCommunicationButtonAdv";
            this.m_AdvancedCommunicationButtonAdv.Size = new System.Drawing.Size(101, 23);
            this.m_AdvancedCommunicationButtonAdv.TabIndex = 5;
            this.m_AdvancedCommunicationButtonAdv.Text = "&Advanced...";
            this.m_AdvancedCommunicationButtonAdv.Click += new System.EventHandler(this.OnAdvancedCommunicationButtonClick);
            // 
            // m_InactivityTimeoutNumericUpDown
            // 
            this.m_InactivityTimeoutNumericUpDown.Location = new System.Drawing.Point(170, 50);
            this.m_InactivityTimeoutNumericUpDown.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.m_InactivityTimeoutNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_InactivityTimeoutNumericUpDown.Name = "m_InactivityTimeoutNumericUpDown";
            this.m_InactivityTimeoutNumericUpDown.Size = new System.Drawing.Size(69, 21);
            this.m_InactivityTimeoutNumericUpDown.TabIndex = 3;
            this.m_InactivityTimeoutNumericUpDown.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            // 
            // m_InactivityTimeoutLabel
            // 
            this.m_InactivityTimeoutLabel.AutoSize = true;
            this.m_InactivityTimeoutLabel.Location = new System.Drawing.Point(24, 53);
            this.m_InactivityTimeoutLabel.Name = "m_InactivityTimeoutLabel";
            this.m_InactivityTimeoutLabel.Size = new System.Drawing.Size(120, 13);
            this.m_InactivityTimeoutLabel.TabIndex = 1;
            this.m_InactivityTimeoutLabel.Text = "Inactivity Timeout (min)";
            // 
            // m_SmartConnectCheckBox
            // 
            this.m_SmartConnectCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_SmartConnectCheckBox.Location = new System.Drawing.Point(28, 24);
            this.m_SmartConnectCheckBox.Name = "m_SmartConnectCheckBox";
            this.m_SmartConnectCheckBox.Size = new System.Drawing.Size(155, 17);
            this.m_SmartConnectCheckBox.TabIndex = 0;
            this.m_SmartConnectCheckBox.Text = "Enable Smart Connect";
            this.m_SmartConnectCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_SmartConnectCheckBox.UseVisualStyleBackColor = true;
            this.m_SmartConnectCheckBox.Visible = false;
            // 
            // m_ConfigurationFilesPanel
            // 
            this.m_ConfigurationFilesPanel.BackColor = System.Drawing.Color.White;
            this.m_ConfigurationFilesPanel.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.m_ConfigurationFilesPanel.BorderColor = System.Drawing.Color.Black;
            this.m_ConfigurationFilesPanel.Controls.Add(this.m_OverrideStaticLocationCheckBox);
            this.m_ConfigurationFilesPanel.Controls.Add(this.m_StaticFilePathLabel);
            this.m_ConfigurationFilesPanel.Controls.Add(this.m_StaticFileBrowseButton);
            this.m_ConfigurationFilesPanel.Controls.Add(this.m_StaticConfigFilePathTextBox);
            this.m_ConfigurationFilesPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_ConfigurationFilesPanel.Location = new System.Drawing.Point(0, 524);
            this.m_ConfigurationFilesPanel.Name = "m_ConfigurationFilesPanel";
            this.m_ConfigurationFilesPanel.Size = new System.Drawing.Size(837, 92);
            this.m_ConfigurationFilesPanel.TabIndex = 10;
            this.m_ConfigurationFilesPanel.Visible = false;
            // 
            // m_OverrideStaticLocationCheckBox
            // 
            this.m_OverrideStaticLocationCheckBox.AutoSize = true;
            this.m_OverrideStaticLocationCheckBox.Location = new System.Drawing.Point(27, 22);
            this.m_OverrideStaticLocationCheckBox.Name = "m_OverrideStaticLocationCheckBox";
            this.m_OverrideStaticLocationCheckBox.Size = new System.Drawing.Size(284, 17);
            this.m_OverrideStaticLocationCheckBox.TabIndex = 6;
            this.m_OverrideStaticLocationCheckBox.Text = "Override default location for Static Configuration Files";
            this.m_OverrideStaticLocationCheckBox.UseVisualStyleBackColor = true;
            this.m_OverrideStaticLocationCheckBox.CheckedChanged += new System.EventHandler(this.OnOverrideStaticLocationCheckBoxCheckedChanged);
            // 
            // m_StaticFilePathLabel
            // 
            this.m_StaticFilePathLabel.AutoSize = true;
            this.m_StaticFilePathLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_StaticFilePathLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_StaticFilePathLabel.Location = new System.Drawing.Point(24, 52);
            this.m_StaticFilePathLabel.Name = "m_StaticFilePathLabel";
            this.m_StaticFilePathLabel.Size = new System.Drawing.Size(101, 13);
            this.m_StaticFilePathLabel.TabIndex = 5;
            this.m_StaticFilePathLabel.Text = "Static file directory:";
            // 
            // m_StaticFileBrowseButton
            // 
            this.m_StaticFileBrowseButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.m_StaticFileBrowseButton.BackColor = System.Drawing.SystemColors.Control;
            this.m_StaticFileBrowseButton.ButtonType = Syncfusion.Windows.Forms.Tools.ButtonTypes.Command;
            this.m_StaticFileBrowseButton.Location = new System.Drawing.Point(745, 47);
            this.m_StaticFileBrowseButton.Name = "m_StaticFileBrowseButton";
            this.m_StaticFileBrowseButton.Size = new System.Drawing.Size(75, 23);
            this.m_StaticFileBrowseButton.TabIndex = 4;
            this.m_StaticFileBrowseButton.Text = "&Browse...";
            this.m_StaticFileBrowseButton.Click += new System.EventHandler(this.OnStaticFileDirectoryBrowseButtonClick);
            // 
            // m_StaticConfigFilePathTextBox
            // 
            this.m_StaticConfigFilePathTextBox.Enabled = false;
            this.m_StaticConfigFilePathTextBox.Location = new System.Drawing.Point(222, 49);
            this.m_StaticConfigFilePathTextBox.Name = "m_StaticConfigFilePathTextBox";
            this.m_StaticConfigFilePathTextBox.OverflowIndicatorToolTipText = null;
            this.m_StaticConfigFilePathTextBox.Size = new System.Drawing.Size(517, 21);
            this.m_StaticConfigFilePathTextBox.TabIndex = 3;
            // 
            // m_ResourcesGradientPanel
            // 
            this.m_ResourcesGradientPanel.BackColor = System.Drawing.Color.White;
            this.m_ResourcesGradientPanel.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.m_ResourcesGradientPanel.BorderColor = System.Drawing.Color.Black;
            this.m_ResourcesGradientPanel.Controls.Add(this.m_UpdateLocationLinkLabel);
            this.m_ResourcesGradientPanel.Controls.Add(this.m_ClickOnceProgressBar);
            this.m_ResourcesGradientPanel.Controls.Add(this.m_BytesLabel);
            this.m_ResourcesGradientPanel.Controls.Add(this.m_StateLabel);
            this.m_ResourcesGradientPanel.Controls.Add(this.m_UpdateStatusLabel);
            this.m_ResourcesGradientPanel.Controls.Add(this.m_ActionButton);
            this.m_ResourcesGradientPanel.Controls.Add(this.m_AboutInfoLabel);
            this.m_ResourcesGradientPanel.Controls.Add(this.m_AboutProductLabel);
            this.m_ResourcesGradientPanel.Controls.Add(this.m_AboutButtonAdv);
            this.m_ResourcesGradientPanel.Controls.Add(this.m_Line1);
            this.m_ResourcesGradientPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_ResourcesGradientPanel.Location = new System.Drawing.Point(0, 302);
            this.m_ResourcesGradientPanel.Name = "m_ResourcesGradientPanel";
            this.m_ResourcesGradientPanel.Size = new System.Drawing.Size(837, 222);
            this.m_ResourcesGradientPanel.TabIndex = 9;
            this.m_ResourcesGradientPanel.Visible = false;
            // 
            // m_UpdateLocationLinkLabel
            // 
            this.m_UpdateLocationLinkLabel.AutoSize = true;
            this.m_UpdateLocationLinkLabel.Location = new System.Drawing.Point(28, 81);
            this.m_UpdateLocationLinkLabel.Name = "m_UpdateLocationLinkLabel";
            this.m_UpdateLocationLinkLabel.Size = new System.Drawing.Size(53, 13);
            this.m_UpdateLocationLinkLabel.TabIndex = 11;
            this.m_UpdateLocationLinkLabel.TabStop = true;
            this.m_UpdateLocationLinkLabel.Text = "linkLabel1";
            this.m_UpdateLocationLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnUpdateLocationLinkLabelLinkClicked);
            // 
            // m_ClickOnceProgressBar
            // 
            this.m_ClickOnceProgressBar.Location = new System.Drawing.Point(34, 182);
            this.m_ClickOnceProgressBar.Name = "m_ClickOnceProgressBar";
            this.m_ClickOnceProgressBar.Size = new System.Drawing.Size(745, 23);
            this.m_ClickOnceProgressBar.TabIndex = 10;
            this.m_ClickOnceProgressBar.Visible = false;
            // 
            // m_BytesLabel
            // 
            this.m_BytesLabel.AutoSize = true;
            this.m_BytesLabel.Location = new System.Drawing.Point(31, 165);
            this.m_BytesLabel.Name = "m_BytesLabel";
            this.m_BytesLabel.Size = new System.Drawing.Size(112, 13);
            this.m_BytesLabel.TabIndex = 9;
            this.m_BytesLabel.Text = "Received x of y bytes";
            // 
            // m_StateLabel
            // 
            this.m_StateLabel.AutoSize = true;
            this.m_StateLabel.Location = new System.Drawing.Point(31, 150);
            this.m_StateLabel.Name = "m_StateLabel";
            this.m_StateLabel.Size = new System.Drawing.Size(70, 13);
            this.m_StateLabel.TabIndex = 8;
            this.m_StateLabel.Text = "Update state";
            this.m_StateLabel.Visible = false;
            // 
            // m_UpdateStatusLabel
            // 
            this.m_UpdateStatusLabel.AutoSize = true;
            this.m_UpdateStatusLabel.Location = new System.Drawing.Point(31, 135);
            this.m_UpdateStatusLabel.Name = "m_UpdateStatusLabel";
            this.m_UpdateStatusLabel.Size = new System.Drawing.Size(86, 13);
            this.m_UpdateStatusLabel.TabIndex = 7;
            this.m_UpdateStatusLabel.Text = "Doing something";
            // 
            // m_ActionButton
            // 
            this.m_ActionButton.Location = new System.Drawing.Point(31, 106);
            this.m_ActionButton.Name = "m_ActionButton";
            this.m_ActionButton.Size = new System.Drawing.Size(115, 23);
            this.m_ActionButton.TabIndex = 6;
            this.m_ActionButton.Text = "Action Button";
            this.m_ActionButton.UseVisualStyleBackColor = true;
            this.m_ActionButton.Click += new System.EventHandler(this.OnActionButtonClick);
            // 
            // m_AboutInfoLabel
            // 
            this.m_AboutInfoLabel.AutoSize = true;
            this.m_AboutInfoLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_AboutInfoLabel.Location = new System.Drawing.Point(28, 57);
            this.m_AboutInfoLabel.Name = "m_AboutInfoLabel";
            this.m_AboutInfoLabel.Size = new System.Drawing.Size(65, 13);
            this.m_AboutInfoLabel.TabIndex = 5;
            this.m_AboutInfoLabel.Text = "VALMEMEX 1.0.0.0";
            // 
            // m_AboutProductLabel
            // 
            this.m_AboutProductLabel.AutoSize = true;
            this.m_AboutProductLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_AboutProductLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_AboutProductLabel.Location = new System.Drawing.Point(25, 34);
            this.m_AboutProductLabel.Name = "m_AboutProductLabel";
            this.m_AboutProductLabel.Size = new System.Drawing.Size(75, 16);
            this.m_AboutProductLabel.TabIndex = 3;
            this.m_AboutProductLabel.Text = "about VALMEMEX";
            // 
            // m_AboutButtonAdv
            // 
            this.m_AboutButtonAdv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_AboutButtonAdv.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.m_AboutButtonAdv.BackColor = System.Drawing.SystemColors.Control;
            this.m_AboutButtonAdv.Location = new System.Drawing.Point(708, 24);
            this.m_AboutButtonAdv.Name = "m_AboutButtonAdv";
            this.m_AboutButtonAdv.Size = new System.Drawing.Size(75, 23);
            this.m_AboutButtonAdv.TabIndex = 2;
            this.m_AboutButtonAdv.Text = "Abou&t...";
            this.m_AboutButtonAdv.Click += new System.EventHandler(this.OnAboutButtonAdvClick);
            // 
            // m_Line1
            // 
            this.m_Line1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.m_Line1.Location = new System.Drawing.Point(24, 52);
            this.m_Line1.Name = "m_Line1";
            this.m_Line1.Size = new System.Drawing.Size(763, 1);
            this.m_Line1.TabIndex = 4;
            // 
            // m_DatabaseGradientPanel
            // 
            this.m_DatabaseGradientPanel.BackColor = System.Drawing.Color.White;
            this.m_DatabaseGradientPanel.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.m_DatabaseGradientPanel.BorderColor = System.Drawing.Color.Black;
            this.m_DatabaseGradientPanel.Controls.Add(this.m_cmbAuthentication);
            this.m_DatabaseGradientPanel.Controls.Add(this.m_txtPassword);
            this.m_DatabaseGradientPanel.Controls.Add(this.m_txtUser);
            this.m_DatabaseGradientPanel.Controls.Add(this.m_txtDatabase);
            this.m_DatabaseGradientPanel.Controls.Add(this.m_txtServer);
            this.m_DatabaseGradientPanel.Controls.Add(this.m_lblPassword);
            this.m_DatabaseGradientPanel.Controls.Add(this.m_lblUserName);
            this.m_DatabaseGradientPanel.Controls.Add(this.m_lblAuthentication);
            this.m_DatabaseGradientPanel.Controls.Add(this.m_lblDatabaseName);
            this.m_DatabaseGradientPanel.Controls.Add(this.m_lblServerName);
            this.m_DatabaseGradientPanel.Controls.Add(this.m_ConnectionStringLabel);
            this.m_DatabaseGradientPanel.Controls.Add(this.m_ConnectionStringTextBoxExt);
            this.m_DatabaseGradientPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_DatabaseGradientPanel.Location = new System.Drawing.Point(0, 0);
            this.m_DatabaseGradientPanel.Name = "m_DatabaseGradientPanel";
            this.m_DatabaseGradientPanel.Size = new System.Drawing.Size(837, 302);
            this.m_DatabaseGradientPanel.TabIndex = 8;
            this.m_DatabaseGradientPanel.Visible = false;
            // 
            // m_cmbAuthentication
            // 
            this.m_cmbAuthentication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbAuthentication.FormattingEnabled = true;
            this.m_cmbAuthentication.Location = new System.Drawing.Point(191, 103);
            this.m_cmbAuthentication.Name = "cmbAuthentication";
            this.m_cmbAuthentication.Size = new System.Drawing.Size(259, 21);
            this.m_cmbAuthentication.TabIndex = 3;
            this.m_cmbAuthentication.SelectedIndexChanged += new System.EventHandler(this.cmbAuthentication_SelectedIndexChanged);
            // 
            // m_txtPassword
            // 
            this.m_txtPassword.Enabled = false;
            this.m_txtPassword.Location = new System.Drawing.Point(191, 189);
            this.m_txtPassword.Name = "txtPassword";
            this.m_txtPassword.OverflowIndicatorToolTipText = null;
            this.m_txtPassword.PasswordChar = '*';
            this.m_txtPassword.Size = new System.Drawing.Size(259, 21);
            this.m_txtPassword.TabIndex = 5;
            // 
            // m_txtUser
            // 
            this.m_txtUser.Enabled = false;
            this.m_txtUser.Location = new System.Drawing.Point(191, 146);
            this.m_txtUser.Name = "txtUser";
            this.m_txtUser.OverflowIndicatorToolTipText = null;
            this.m_txtUser.Size = new System.Drawing.Size(259, 21);
            this.m_txtUser.TabIndex = 4;
            // 
            // m_txtDatabase
            // 
            this.m_txtDatabase.Location = new System.Drawing.Point(191, 60);
            this.m_txtDatabase.MaxLength = 32;
            this.m_txtDatabase.Name = "txtDatabase";
            this.m_txtDatabase.OverflowIndicatorToolTipText = null;
            this.m_txtDatabase.Size = new System.Drawing.Size(259, 21);
            this.m_txtDatabase.TabIndex = 2;
            this.m_txtDatabase.KeyPress += new KeyPressEventHandler(this.txtDatabase_KeyPress);
            // 
            // m_txtServer
            // 
            this.m_txtServer.Location = new System.Drawing.Point(191, 17);
            this.m_txtServer.Name = "txtServer";
            this.m_txtServer.OverflowIndicatorToolTipText = null;
            this.m_txtServer.Size = new System.Drawing.Size(259, 21);
            this.m_txtServer.TabIndex = 1;
            // 
            // m_lblPassword
            // 
            this.m_lblPassword.AutoSize = true;
            this.m_lblPassword.BackColor = System.Drawing.Color.Transparent;
            this.m_lblPassword.Enabled = false;
            this.m_lblPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblPassword.Location = new System.Drawing.Point(26, 189);
            this.m_lblPassword.Name = "lblPassword";
            this.m_lblPassword.Size = new System.Drawing.Size(64, 13);
            this.m_lblPassword.TabIndex = 11;
            this.m_lblPassword.Text = "Password:";
            // 
            // m_lblUserName
            // 
            this.m_lblUserName.AutoSize = true;
            this.m_lblUserName.BackColor = System.Drawing.Color.Transparent;
            this.m_lblUserName.Enabled = false;
            this.m_lblUserName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblUserName.Location = new System.Drawing.Point(26, 146);
            this.m_lblUserName.Name = "lblUserName";
            this.m_lblUserName.Size = new System.Drawing.Size(71, 13);
            this.m_lblUserName.TabIndex = 10;
            this.m_lblUserName.Text = "User Name:";
            // 
            // m_lblAuthentication
            // 
            this.m_lblAuthentication.AutoSize = true;
            this.m_lblAuthentication.BackColor = System.Drawing.Color.Transparent;
            this.m_lblAuthentication.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAuthentication.Location = new System.Drawing.Point(26, 103);
            this.m_lblAuthentication.Name = "lblAuthentication";
            this.m_lblAuthentication.Size = new System.Drawing.Size(94, 13);
            this.m_lblAuthentication.TabIndex = 9;
            this.m_lblAuthentication.Text = "Authentication:";
            // 
            // m_lblDatabaseName
            // 
            this.m_lblDatabaseName.AutoSize = true;
            this.m_lblDatabaseName.BackColor = System.Drawing.Color.Transparent;
            this.m_lblDatabaseName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblDatabaseName.Location = new System.Drawing.Point(26, 60);
            this.m_lblDatabaseName.Name = "lblDatabaseName";
            this.m_lblDatabaseName.Size = new System.Drawing.Size(99, 13);
            this.m_lblDatabaseName.TabIndex = 8;
            this.m_lblDatabaseName.Text = "Database Name:";
            // 
            // m_lblServerName
            // 
            this.m_lblServerName.AutoSize = true;
            this.m_lblServerName.BackColor = System.Drawing.Color.Transparent;
            this.m_lblServerName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblServerName.Location = new System.Drawing.Point(26, 17);
            this.m_lblServerName.Name = "lblServerName";
            this.m_lblServerName.Size = new System.Drawing.Size(83, 13);
            this.m_lblServerName.TabIndex = 7;
            this.m_lblServerName.Text = "Server Name:";
            // 
            // m_ConnectionStringLabel
            // 
            this.m_ConnectionStringLabel.AutoSize = true;
            this.m_ConnectionStringLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_ConnectionStringLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ConnectionStringLabel.Location = new System.Drawing.Point(24, 231);
            this.m_ConnectionStringLabel.Name = "m_ConnectionStringLabel";
            this.m_ConnectionStringLabel.Size = new System.Drawing.Size(110, 13);
            this.m_ConnectionStringLabel.TabIndex = 6;
            this.m_ConnectionStringLabel.Text = "Connection String:";
            this.m_ConnectionStringLabel.Visible = false;
            // 
            // m_ConnectionStringTextBoxExt
            // 
            this.m_ConnectionStringTextBoxExt.Location = new System.Drawing.Point(189, 228);
            this.m_ConnectionStringTextBoxExt.Name = "m_ConnectionStringTextBoxExt";
            this.m_ConnectionStringTextBoxExt.OverflowIndicatorToolTipText = null;
            this.m_ConnectionStringTextBoxExt.Size = new System.Drawing.Size(661, 21);
            this.m_ConnectionStringTextBoxExt.TabIndex = 0;
            this.m_ConnectionStringTextBoxExt.Visible = false;
            // 
            // m_ActionGradientPanel
            // 
            this.m_ActionGradientPanel.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.m_ActionGradientPanel.BorderColor = System.Drawing.Color.Black;
            this.m_ActionGradientPanel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_ActionGradientPanel.Controls.Add(this.m_CancelButtonAdv);
            this.m_ActionGradientPanel.Controls.Add(this.m_OkButtonAdv);
            this.m_ActionGradientPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ActionGradientPanel.Location = new System.Drawing.Point(0, 0);
            this.m_ActionGradientPanel.Name = "m_ActionGradientPanel";
            this.m_ActionGradientPanel.Size = new System.Drawing.Size(998, 33);
            this.m_ActionGradientPanel.TabIndex = 6;
            // 
            // m_CancelButtonAdv
            // 
            this.m_CancelButtonAdv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_CancelButtonAdv.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Standard;
            this.m_CancelButtonAdv.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButtonAdv.Location = new System.Drawing.Point(920, 5);
            this.m_CancelButtonAdv.Name = "m_CancelButtonAdv";
            this.m_CancelButtonAdv.Size = new System.Drawing.Size(75, 23);
            this.m_CancelButtonAdv.TabIndex = 2;
            this.m_CancelButtonAdv.Text = "&Cancel";
            // 
            // m_OkButtonAdv
            // 
            this.m_OkButtonAdv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_OkButtonAdv.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Standard;
            this.m_OkButtonAdv.Location = new System.Drawing.Point(839, 5);
            this.m_OkButtonAdv.Name = "m_OkButtonAdv";
            this.m_OkButtonAdv.Size = new System.Drawing.Size(75, 23);
            this.m_OkButtonAdv.TabIndex = 1;
            this.m_OkButtonAdv.Text = "&OK";
            this.m_OkButtonAdv.Click += new System.EventHandler(this.OnOkButtonAdvClick);
            // 
            // m_OpenFileDialog
            // 
            this.m_OpenFileDialog.FileName = "openFileDialog1";
            // 
            // m_DownloadDebugDataWatchdogTimer
            // 
            this.m_DownloadDebugDataWatchdogTimer.Tick += new System.EventHandler(this.OnDownloadDebugDataWatchdogTimerTick);
            // 
            // OptionsForm
            // 
            this.AcceptButton = this.m_OkButtonAdv;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.CancelButton = this.m_CancelButtonAdv;
            this.ClientSize = new System.Drawing.Size(1012, 667);
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.Padding = new System.Windows.Forms.Padding(7, 10, 7, 7);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VALMEMEX Options";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_OptionsTreeViewAdv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_LoggingGradientPanel)).EndInit();
            this.m_LoggingGradientPanel.ResumeLayout(false);
            this.m_LoggingGradientPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ConnectionGradientPanel)).EndInit();
            this.m_ConnectionGradientPanel.ResumeLayout(false);
            this.m_ConnectionGradientPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_InactivityTimeoutNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ConfigurationFilesPanel)).EndInit();
            this.m_ConfigurationFilesPanel.ResumeLayout(false);
            this.m_ConfigurationFilesPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ResourcesGradientPanel)).EndInit();
            this.m_ResourcesGradientPanel.ResumeLayout(false);
            this.m_ResourcesGradientPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_DatabaseGradientPanel)).EndInit();
            this.m_DatabaseGradientPanel.ResumeLayout(false);
            this.m_DatabaseGradientPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ActionGradientPanel)).EndInit();
            this.m_ActionGradientPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

         
        
        protected override void OnClosed(EventArgs e)
        {
            // Dropping the reference makes later support-file callbacks see a null connection, so
            // they show no messages.
            ReleaseMemory();
            base.OnClosed(e);
        }

        /// <summary>
        /// Public, so owners can release the connection reference without closing the form. It only
        /// clears the field.
        /// </summary>
        public void ReleaseMemory()
        {           
            m_Connection = null;
        }

        
        /// <summary>
        /// Translate strings in the UI form
        /// </summary>
        private void Localize()
        {
            // Sets localized Text on the five tree nodes by index. It must run after
            // InitializeComponent has added them and before anything removes nodes.
            Text = Program.ResourceManager.GetString("OptionsFormTitle");
            m_OptionsTreeViewAdv.Nodes[0].Text = Program.ResourceManager.GetString("Configuration Files");
            m_OptionsTreeViewAdv.Nodes[1].Text = Program.ResourceManager.GetString("Database");
            m_OptionsTreeViewAdv.Nodes[2].Text = Program.ResourceManager.GetString("Resources");
            m_OptionsTreeViewAdv.Nodes[3].Text = Program.ResourceManager.GetString("Connection");
            m_OptionsTreeViewAdv.Nodes[4].Text = Program.ResourceManager.GetString("OptionsForm.LoggingLabel");
            m_StaticFilePathLabel.Text = Program.ResourceManager.GetString("Static Config File Directory");
            m_OverrideStaticLocationCheckBox.Text = Program.ResourceManager.GetString("OverrideStaticConfigFileDirectoryCheckBoxLabel");
            m_StaticFileBrowseButton.Text = Program.ResourceManager.GetString("Browse");
            m_AboutButtonAdv.Text = Program.ResourceManager.GetString("About");
            m_ConnectionStringLabel.Text = Program.ResourceManager.GetString("Connection String");
            m_SmartConnectCheckBox.Text = Program.ResourceManager.GetString("Enable Smart Connect");
            m_InactivityTimeoutLabel.Text = Program.ResourceManager.GetString("InactivityTimeoutLabelText");
            m_AdvancedCommunicationButtonAdv.Text = Program.ResourceManager.GetString("Advanced");
            m_CancelButtonAdv.Text = Program.ResourceManager.GetString("Cancel");
            m_OkButtonAdv.Text = Program.ResourceManager.GetString("OK");
            m_LogFileFolderBrowseButton.Text = Program.ResourceManager.GetString("Browse");
            m_LogFileFolderLabel.Text = Program.ResourceManager.GetString("LoggingOptionsPanel.LogFileFolderLabel");
            m_EnableDebugLabel.Text = Program.ResourceManager.GetString("LoggingOptionsPanel.EnableDebugLabel");
            m_EnableDebugOnApplicationCheckBox.Text = Program.ResourceManager.GetString("LoggingOptionsPanel.EnableApplicationDebugModeLabel");
            m_EnableDebugOnDatabaseCheckBox.Text = Program.ResourceManager.GetString("LoggingOptionsPanel.EnableDatabaseDebugModeLabel");
            m_EnableDebugModeDescriptionLabel.Text = Program.ResourceManager.GetString("LoggingOptionsPanel.EnableDebugModeDescription");
            m_GenerateSupportFileButtonAdv.Text = Program.ResourceManager.GetString("GenerateSupportFileButtonText");

            m_lblServerName.Text = Program.ResourceManager.GetString("VALMEMEXServerName");
            m_lblDatabaseName.Text = Program.ResourceManager.GetString("VALMEMEXDatabaseName");
            m_lblAuthentication.Text = Program.ResourceManager.GetString("VALMEMEXAuthentication");
            m_lblUserName.Text = Program.ResourceManager.GetString("VALMEMEXUserName");
            m_lblPassword.Text = Program.ResourceManager.GetString("VALMEMEXPassword");
        }

        private string CreateConnectionString()
        {
            // Values are concatenated without quoting, so a server, user or password containing
            // ';' or '=' corrupts the string. Example: server "srv", database "VALMEMEX", index 0 gives
            // "Data Source=srv;Initial Catalog=VALMEMEX;Integrated Security=True;".
            string conStringText = "Data Source=" + m_txtServer.Text.ToString().Trim() + ";";
            // The database name is limited to letters and digits by txtDatabase_KeyPress and to 32
            // characters by MaxLength.
            conStringText = conStringText + "Initial Catalog=" + m_txtDatabase.Text.ToString().Trim() + ";";

            // For SQL authentication the string gains user and password parts: user "u" and
            // password "p" add "Uid=u;Pwd=p;" after the catalog.
            if (m_cmbAuthentication.SelectedIndex == 0)
            {
                conStringText = conStringText + "Integrated Security=True;";
            }
            else
            {
                conStringText = conStringText + "Uid=" + m_txtUser.Text.ToString().Trim() + ";";
                conStringText = conStringText + "Pwd=" + m_txtPassword.Text.ToString().Trim() + ";";
            }

            return conStringText;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Event is called when user click on ok button of
        /// VALMEMEX Options form, the changed options are stored
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOkButtonAdvClick(object sender, EventArgs e)
        {
            // First validate any settings that could cause failures later
            if (m_OverrideStaticLocationCheckBox.Checked && !StaticConfigFileHelper.DirectoryContainsRequiredFiles(m_StaticConfigFilePathTextBox.Text))
            {
                // When the override is on and the chosen folder lacks the required files, OK
                // returns before anything is written to Settings.Default. It selects the first
                // node, but panels switch only in the tree's Click handler, so the visible panel
                // stays as it was.
                m_OptionsTreeViewAdv.SelectedNode = m_OptionsTreeViewAdv.Nodes[0];
                ShowMessageBox(Program.ResourceManager.GetString("OptionsForm.StaticFileDirectoryPanelMissingFilesError"), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The hidden connection string box was filled from m_ConnectionString in the
            // constructor, so this branch runs only if its text has been changed.
            if (m_ConnectionStringTextBoxExt.Text != m_ConnectionString)
            {
                //Store the connection String in the Settings file!
                DatabaseManager.SetConnectionString(m_ConnectionStringTextBoxExt.Text, m_txtDatabase.Text.ToString().Trim());
            }
            // The folder is checked again whether or not the override is on. A folder without the
            // required files clears both the stored path and the override flag. Example: override
            // off with a path lacking files stores an empty path and false.
            if (StaticConfigFileHelper.DirectoryContainsRequiredFiles(m_StaticConfigFilePathTextBox.Text))
            {
                global::Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.StaticConfigFilePath = m_StaticConfigFilePathTextBox.Text;
                global::Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.OverrideStaticConfigFilePath = m_OverrideStaticLocationCheckBox.Checked;
            }
            else
            {
                global::Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.StaticConfigFilePath = string.Empty;
                global::Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.OverrideStaticConfigFilePath = false;
            }

            // The timeout values come from the form fields. They change only through the Advanced
            // dialog, so they are saved unchanged when that dialog was never accepted.
            Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.SmartConnect = m_SmartConnectCheckBox.Checked;
            Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.InactivityTimeoutMinutes = (int)m_InactivityTimeoutNumericUpDown.Value;
            Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.ConnectionTimeoutSeconds = m_ConnectionTimeoutSeconds;
            Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.DatabaseTimeoutSeconds = m_DatabaseTimeoutSeconds;
            Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.ConfigUpdateTimeoutSeconds = m_ConfigUpdateTimeoutSeconds;
            Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.FirmwareUpdateTimeoutSeconds = m_FirmwareUpdateTimeoutSeconds;
            Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.HeartbeatTimeoutSeconds = m_HeartbeatTimeoutSeconds;
            Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.PPPConnectionTimeoutSeconds = m_PPPConnectionTimeoutSeconds;
            Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.PPPDatabaseTimeoutSeconds = m_PPPDatabaseTimeoutSeconds;
            Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.PPPConfigUpdateTimeoutSeconds = m_PPPConfigUpdateTimeoutSeconds;
            Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.PPPFirmwareUpdateTimeoutSeconds = m_PPPFirmwareUpdateTimeoutSeconds;
            Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.PPPHeartbeatTimeoutSeconds = m_PPPHeartbeatTimeoutSeconds;
            Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.HeartbeatIntervalSeconds = m_HeartbeatIntervalSeconds;
            Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.HeartbeatPanelTimeoutSeconds = m_HeartbeatPanelTimeoutSeconds;
            Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.PPPHeartbeatIntervalSeconds = m_PPPHeartbeatIntervalSeconds;
            Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.PPPHeartbeatPanelTimeoutSeconds = m_PPPHeartbeatPanelTimeoutSeconds;

            // A new log folder reinitializes logging with the folder and both debug flags. If only
            // a debug flag changed, just EnableDebugging is called. If neither changed, logging is
            // left alone.
            if (Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.LoggingFolderPath != m_LogFileFolderTextBox.Text)
            {
                Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.LoggingFolderPath = m_LogFileFolderTextBox.Text;
                Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.LogLevelDebug = m_EnableDebugOnApplicationCheckBox.Checked;
                Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.DatabaseLogLevelDebug = m_EnableDebugOnDatabaseCheckBox.Checked;

                LoggerConfiguration.Initialize(Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.LoggingFolderPath, Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.LogLevelDebug, Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.DatabaseLogLevelDebug);
            }
            else if ((Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.LogLevelDebug != m_EnableDebugOnApplicationCheckBox.Checked) || (Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.DatabaseLogLevelDebug != m_EnableDebugOnDatabaseCheckBox.Checked))
            {
                Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.LogLevelDebug = m_EnableDebugOnApplicationCheckBox.Checked;
                Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.DatabaseLogLevelDebug = m_EnableDebugOnDatabaseCheckBox.Checked;

                LoggerConfiguration.EnableDebugging(Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.LogLevelDebug, Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.DatabaseLogLevelDebug);
            }
            // Built from the same fields and in the same form as m_ConnectionString at load, so
            // equal strings mean no database edits. In that case the test, save and restart below
            // are skipped.
            string sConnectionString = CreateConnectionString();

            if (sConnectionString != m_ConnectionString)
            {
                //Check whether VALMEMEX DB is created in the Server
                //The new database connection going to overwrite the existing connection.
                System.Data.Common.DbConnection conLocal = null;
                bool bValidConnection = false;
                Cursor = Cursors.WaitCursor;

                //Open a new connection and check whether VALMEMEX DB exists
                //Close the connection
                bool bDBExist = true;

                // Any exception from the existence check is swallowed. bDBExist then stays true,
                // so the open test below runs and reports the connection error.
                try
                {
                    DatabaseManager dbManager = new DatabaseManager(sConnectionString);
                    bDBExist = dbManager.DatabaseExists();
                }
                catch
                {
                    // This should not throw. If failed to connect Database do not crash application.
                    // Do the continue.
                }
                // When the server reports that the database does not exist, the string counts as
                // valid without being opened, and it is saved before the restart below.
                if (!bDBExist)
                {
                    bValidConnection = true;
                }
                else
                {
                    conLocal = DatabaseManager.CreateConnection(sConnectionString);

                    // Open is the real test: a failure jumps to the catch blocks with
                    // bValidConnection still false. A success closes at once and then requires
                    // Program.IsValidMAPDatabase to accept the string.
                    try
                    {
                        //Do not remove the open connection line. If it is not properly opened it will go to catch block
                        conLocal.Open();
                        bValidConnection = true;
                        conLocal.Close();

                        if (!Program.IsValidMAPDatabase(sConnectionString))
                        {
                            ShowMessageBox(Program.ResourceManager.GetString("OptionsForm.IncompDB"), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // Returning inside try still runs the finally block below.
                            // Settings.Default has already been assigned in memory above, but Save
                            // at the end is not reached and the dialog stays open.
                            return;
                        }

                    }
                    catch (SqlException sqlEx)
                    {
                        //Not valid connection
                        if (sqlEx.Server.Length == 0)//not connecting to SQL server
                        {
                            // The server name typed by the user is appended to the message text.
                            ShowMessageBox(Program.ResourceManager.GetString("OptionsForm.NotAbleToConnectSQLServer") + m_txtServer.Text.Trim().ToString(), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            if (sqlEx.Class.Equals(11) && bDBExist == true)//Wrong instance
                            {
                                ShowMessageBox(Program.ResourceManager.GetString("OptionsForm.NotAbleToConnectSQLServer").Replace(":", ""), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else if (sqlEx.Class.Equals(11))//Wrong database
                            {
                                ShowMessageBox(Program.ResourceManager.GetString("OptionsForm.DBNotExists"), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else if ((sqlEx.Class.Equals(14)) && (m_cmbAuthentication.SelectedIndex != 0))
                            {
                                ShowMessageBox(Program.ResourceManager.GetString("OptionsForm.WrongUserName"), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                ShowMessageBox(Program.ResourceManager.GetString("OptionsForm.GenralDatabaseError"), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        ShowMessageBox(Program.ResourceManager.GetString("OptionsForm.GenralDatabaseError"), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    finally
                    {
                        // Restores the cursor whichever path was taken. The state is checked
                        // because Open may have failed or been followed by Close.
                        Cursor = Cursors.Default;

                        if (conLocal.State.Equals(ConnectionState.Open))
                        {
                            conLocal.Close();
                        }
                    }
                }
                // Saves the new string through DatabaseManager and warns before
                // Application.Restart. When no valid connection was found, the method returns with
                // the dialog still open.
                if (bValidConnection == true)
                {
                    DatabaseManager.SetConnectionString(sConnectionString, m_txtDatabase.Text.ToString().Trim());
                    ShowMessageBox(Program.ResourceManager.GetString("OptionsForm.RestartAfterDatabase"), Program.ResourceManager.GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    System.Windows.Forms.Application.Restart();
                }
                else
                {
                    //Should not proceed further
                    return;

                }
            }
            // Persists every Settings.Default value assigned above. Only reached when neither
            // validation nor the connection test returned early.
            Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.Save();

            DialogResult = DialogResult.OK;
            Close();

        }

        private void OnAboutButtonAdvClick(object sender, EventArgs e)
        {
            AboutBox aboutForm = new AboutBox();
            // Modal, with this form as owner.
            aboutForm.ShowDialog(this);
        }

        private void OnOptionsTreeViewAdvClick(object sender, EventArgs e)
        {
            // Leaving the Configuration Files panel with an override folder that lacks the
            // required files shows an error and selects node 0. The switch below then reads that
            // node's Tag, so the same panel is shown again.
            if (m_ConfigurationFilesPanel.Visible && m_OverrideStaticLocationCheckBox.Checked && !StaticConfigFileHelper.DirectoryContainsRequiredFiles(m_StaticConfigFilePathTextBox.Text))
            {
                m_OptionsTreeViewAdv.SelectedNode = m_OptionsTreeViewAdv.Nodes[0];
                ShowMessageBox(Program.ResourceManager.GetString("OptionsForm.StaticFileDirectoryPanelMissingFilesError"), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // All five panels are hidden first, so exactly one is visible afterwards. A Tag
            // matching no case leaves none visible.
            m_DatabaseGradientPanel.Visible = false;
            m_ResourcesGradientPanel.Visible = false;
            m_ConfigurationFilesPanel.Visible = false;
            m_ConnectionGradientPanel.Visible = false;
            m_LoggingGradientPanel.Visible = false;

            // Keys on the Tag set in the constructor, not on the localized Text. A node without a
            // Tag would make ToString throw.
            switch (m_OptionsTreeViewAdv.SelectedNode.Tag.ToString())
            {
                case "Configuration Files":
                    m_ConfigurationFilesPanel.Visible = true;
                    m_ConfigurationFilesPanel.Dock = DockStyle.Fill;

                    break;
                case "Database":
                    m_DatabaseGradientPanel.Visible = true;
                    m_DatabaseGradientPanel.Dock = DockStyle.Fill;
                    break;
                case "Resources":
                    m_ResourcesGradientPanel.Visible = true;
                    m_ResourcesGradientPanel.Dock = DockStyle.Fill;
                    break;
                case "Connection":
                    m_ConnectionGradientPanel.Visible = true;
                    m_ConnectionGradientPanel.Dock = DockStyle.Fill;
                    break;
                case "Logging":
                    m_LoggingGradientPanel.Visible = true;
                    m_LoggingGradientPanel.Dock = DockStyle.Fill;

                    // Each visit to the Logging panel reinitializes logging from the saved
                    // settings, not from the unsaved checkbox states.
                    LoggerConfiguration.Initialize(Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.LoggingFolderPath, Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.LogLevelDebug, Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.DatabaseLogLevelDebug);

                    // When logging was configured from an external file, the debug checkboxes and
                    // folder browse are disabled, and the information box appears on every visit
                    // to this panel.
                    if (LoggerConfiguration.ConfigReadFromFile)
                    {
                        m_EnableDebugOnApplicationCheckBox.Enabled = false;
                        m_EnableDebugOnDatabaseCheckBox.Enabled = false;
                        m_LogFileFolderBrowseButton.Enabled = false;
                        // The path shown is the log folder and the configuration file name joined
                        // with a backslash.
                        ShowMessageBox(string.Format(Program.ResourceManager.GetString("UsingExternalLog4NetConfigFileMessage"), string.Format("{0}\\{1}", Ixdalin.VALMEMEX.Win.UI.Properties.Settings.Default.LoggingFolderPath, LoggerConfiguration.LoggingConfigurationFileName)), Program.ResourceManager.GetString("GeneralInfoCaption"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        m_EnableDebugOnApplicationCheckBox.Enabled = true;
                        m_EnableDebugOnDatabaseCheckBox.Enabled = true;
                        m_LogFileFolderBrowseButton.Enabled = true;
                    }

                    break;
            }
        }

        /// <summary>
        /// Repeats the folder browser until the user picks a folder holding the required files or
        /// cancels. Cancel after a failed pick clears the path box. Cancel on the first try leaves
        /// filesFound true, so the box gets SelectedPath, which was preset to its own text.
        /// </summary>
        private void OnStaticFileDirectoryBrowseButtonClick(object sender, EventArgs e)
        {
            m_FolderBrowserDialog.SelectedPath = m_StaticConfigFilePathTextBox.Text;
            m_FolderBrowserDialog.Description = Program.ResourceManager.GetString("OptionsForm.StaticFileDirectoryDescription");

            //The folder browser dialog does not have an option to disallow/limit folder selection
            //This forces the user to try again until a folder with the correct files has been selected or the dialog is canceled
            bool filesFound = true;
            DialogResult result = DialogResult.Cancel;
            do
            {
                if (!filesFound)
                {
                    m_FolderBrowserDialog.Description = Program.ResourceManager.GetString("OptionsForm.StaticFileDirectoryMissingFiles");
                }

                result = m_FolderBrowserDialog.ShowDialog();

                if (result == DialogResult.OK)
                {
                    filesFound = StaticConfigFileHelper.DirectoryContainsRequiredFiles(m_FolderBrowserDialog.SelectedPath);
                }
            }
            while ( result == DialogResult.OK && !filesFound);

            m_StaticConfigFilePathTextBox.Text = filesFound ? m_FolderBrowserDialog.SelectedPath : string.Empty;
        }

        private void OnLogFileFolderBrowseButtonClick(object sender, EventArgs e)
        {
            m_FolderBrowserDialog.SelectedPath = m_LogFileFolderTextBox.Text;
            // The dialog is shared with the static-file browse, so its description is cleared
            // here. Any folder accepted with OK is taken without a file check.
            m_FolderBrowserDialog.Description = string.Empty;

            if (m_FolderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                m_LogFileFolderTextBox.Text = m_FolderBrowserDialog.SelectedPath;
            }
        }

        private void OnOverrideStaticLocationCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            // Only enables or disables; the path text is kept, and OK still decides whether it is
            // saved.
            m_StaticFileBrowseButton.Enabled = m_OverrideStaticLocationCheckBox.Checked;
            m_StaticConfigFilePathTextBox.Enabled = m_OverrideStaticLocationCheckBox.Checked;
        }

        private void OnAdvancedCommunicationButtonClick(object sender, EventArgs e)
        {
            // The current field values are copied in and copied back only on OK. Nothing reaches
            // Settings.Default until OK on this form, and the using block disposes the dialog
            // either way.
            using (AdvancedCommunicationOptionsForm form = new AdvancedCommunicationOptionsForm())
            {
                form.ConnectionTimeoutSeconds = m_ConnectionTimeoutSeconds;
                form.DatabaseTimeoutSeconds = m_DatabaseTimeoutSeconds;
                form.ConfigUpdateTimeoutSeconds = m_ConfigUpdateTimeoutSeconds;
                form.FirmwareUpdateTimeoutSeconds = m_FirmwareUpdateTimeoutSeconds;
                form.HeartbeatTimeoutSeconds = m_HeartbeatTimeoutSeconds;
                form.HeartbeatIntervalSeconds = m_HeartbeatIntervalSeconds;
                form.HeartbeatPanelTimeoutSeconds = m_HeartbeatPanelTimeoutSeconds;
                form.PPPHeartbeatIntervalSeconds = m_PPPHeartbeatIntervalSeconds;
                form.PPPHeartbeatPanelTimeoutSeconds = m_PPPHeartbeatPanelTimeoutSeconds;
                form.PPPConnectionTimeoutSeconds = m_PPPConnectionTimeoutSeconds;
                form.PPPDatabaseTimeoutSeconds = m_PPPDatabaseTimeoutSeconds;
                form.PPPConfigUpdateTimeoutSeconds = m_PPPConfigUpdateTimeoutSeconds;
                form.PPPFirmwareUpdateTimeoutSeconds = m_PPPFirmwareUpdateTimeoutSeconds;
                form.PPPHeartbeatTimeoutSeconds = m_PPPHeartbeatTimeoutSeconds;

                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    m_ConnectionTimeoutSeconds = form.ConnectionTimeoutSeconds;
                    m_DatabaseTimeoutSeconds = form.DatabaseTimeoutSeconds;
                    m_ConfigUpdateTimeoutSeconds = form.ConfigUpdateTimeoutSeconds;
                    m_FirmwareUpdateTimeoutSeconds = form.FirmwareUpdateTimeoutSeconds;
                    m_HeartbeatTimeoutSeconds = form.HeartbeatTimeoutSeconds;
                    m_PPPConnectionTimeoutSeconds = form.PPPConnectionTimeoutSeconds;
                    m_PPPDatabaseTimeoutSeconds = form.PPPDatabaseTimeoutSeconds;
                    m_PPPConfigUpdateTimeoutSeconds = form.PPPConfigUpdateTimeoutSeconds;
                    m_PPPFirmwareUpdateTimeoutSeconds = form.PPPFirmwareUpdateTimeoutSeconds;
                    m_PPPHeartbeatTimeoutSeconds = form.PPPHeartbeatTimeoutSeconds;
                    m_HeartbeatIntervalSeconds = form.HeartbeatIntervalSeconds;
                    m_HeartbeatPanelTimeoutSeconds = form.HeartbeatPanelTimeoutSeconds;
                    m_PPPHeartbeatIntervalSeconds = form.PPPHeartbeatIntervalSeconds;
                    m_PPPHeartbeatPanelTimeoutSeconds = form.PPPHeartbeatPanelTimeoutSeconds;
                }
            }
        }

        private void OnActionButtonClick(object sender, EventArgs e)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Action Button Clicked. Action: {0}", m_SelectedActionButton);
            }

            // Disabled before dispatch so repeated clicks do not start the same work twice.
            // Completion handlers or SetActionButton enable it again. With None nothing runs and
            // it stays disabled.
            m_ActionButton.Enabled = false;

            switch (m_SelectedActionButton)
            {
                case ActionButtonType.CheckForUpdate:
                    DoCheckForUpdate();
                    break;

                case ActionButtonType.InstallUpdate:
                    DoUpdate();
                    break;

                case ActionButtonType.Restart:
                    DoRestartApplication();
                    break;
            }
        }

        /// <summary>
        /// Starts an update check through ApplicationDetails. The answer arrives in
        /// OnCheckForUpdateCompleted, which re-enables the button and restores the cursor.
        /// </summary>
        private void DoCheckForUpdate()
        {
            Cursor = Cursors.WaitCursor;

            m_BytesLabel.Visible = false;
            m_StateLabel.Visible = false;
            m_ClickOnceProgressBar.Visible = false;

            // A warning and early return when the application was not deployed over the network.
            if (ApplicationDeployment.IsNetworkDeployed == false)
            {
                ShowMessageBox(Program.ResourceManager.GetString("OptionsForm.CheckForUpdate.NotClickOnceMessage"), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            m_BytesLabel.Visible = false;
            m_StateLabel.Visible = false;
            m_ClickOnceProgressBar.Visible = false;

            try
            {
                // Exceptions thrown while starting the check are logged and shown with their
                // message. Errors reported later come through the completion event's Error.
                ApplicationDetails.CheckForUpdates();
            }
            catch (Exception ex)
            {
                if (m_Logger.IsErrorEnabled)
                {
                    m_Logger.Error("Error checking for updates.", ex);
                }

                ShowMessageBox(string.Format(Program.ResourceManager.GetString("OptionsForm.CheckForUpdate.ErrorCheckingForUpdates MESSAGE"), ex.Message), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Restarts by closing the owner form, so this dialog must have been shown with an owner.
        /// The two handlers either undo a cancelled close or restart once the close completes.
        /// </summary>
        private void DoRestartApplication()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("Attempting to close owner form");
            }

            this.Owner.FormClosing += new FormClosingEventHandler(OnOwnerFormClosing);
            this.Owner.FormClosed += new FormClosedEventHandler(OnOwnerFormClosed);

            this.Owner.Close();
        }

        private void OnOwnerFormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.Cancel)
            {
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.Info("Owner form close was cancelled");
                }

                // A cancelled close returns the button to use and detaches both handlers. Removal
                // matches because each new delegate has the same method and target.
                m_ActionButton.Enabled = true;
                (sender as Form).FormClosing -= new FormClosingEventHandler(OnOwnerFormClosing);
                (sender as Form).FormClosed -= new FormClosedEventHandler(OnOwnerFormClosed);
            }
        }

        private void OnOwnerFormClosed(object sender, FormClosedEventArgs e)
        {
            // we only want to restart once
            if (ApplicationRestarted == false)
            {
                // Set before Restart, so a second FormClosed delivery in this process only logs.
                ApplicationRestarted = true;
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.Info("Owner form closed; restarting application");
                }
                System.Windows.Forms.Application.Restart();
            }
            else
            {
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.Info("Application restart already in progress");
                }
            }
        }

        private void DoUpdate()
        {
            // Progress labels and the bar are reset and shown before UpdateApplication starts.
            // OnUpdateProgressChanged and OnUpdateCompleted then drive them.
            Cursor = Cursors.WaitCursor;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Starting DoUpdate");
            }

            m_ActionButton.Enabled = false;
            // When no update is available, no work starts and no completion event will follow.
            if (ApplicationDetails.UpdateIsAvailable)
            {
                try
                {
                    m_UpdateStatusLabel.Text = string.Format(Program.ResourceManager.GetString("OptionsForm.DoUpdate.UpdatingMessage CURRENT_VERSION_NUMBER NEW_VERSION_NUMBER"), ApplicationDetails.ProductVersion, ApplicationDetails.AvailableVersion);

                    m_BytesLabel.Text = Program.ResourceManager.GetString("Waiting");
                    m_BytesLabel.Visible = true;

                    m_StateLabel.Visible = true;

                    m_ClickOnceProgressBar.Value = 0;
                    m_ClickOnceProgressBar.Visible = true;

                    // Only DeploymentDownloadException is caught here; it is shown with its
                    // message.
                    ApplicationDetails.UpdateApplication();
                }
                catch (System.Deployment.Application.DeploymentDownloadException ddEx)
                {
                    ShowMessageBox(string.Format(Program.ResourceManager.GetString("OptionsForm.DoUpdate.DeploymentDownloadExceptionMessage ERROR_MESSAGE"), ddEx.Message), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("End of DoUpdate");
            }
        }

        private void OnUpdateCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("OnUpdateCompleted fired");
            }

            // Hides the progress controls, names the new version, restores the cursor and turns
            // the button into Restart, enabled.
            m_BytesLabel.Visible = false;
            m_StateLabel.Visible = false;
            m_ClickOnceProgressBar.Visible = false;

            m_UpdateStatusLabel.Text = string.Format(Program.ResourceManager.GetString("OptionsForm.UpgradeCompleteMessage VERSION_NUMBER"), ApplicationDetails.AvailableVersion);

            Cursor = Cursors.Default;

            SetActionButton(ActionButtonType.Restart);
            m_ActionButton.Enabled = true;
        }

        private void OnUpdateProgressChanged(object sender, System.Deployment.Application.DeploymentProgressChangedEventArgs e)
        {
            if (m_Logger.IsDebugEnabled)
            {
                m_Logger.DebugFormat("OnUpdateProgressChanged - State: {0}; Percent: {1}; Bytes: {2}; Total Bytes: {3}", e.State, e.ProgressPercentage, e.BytesCompleted, e.BytesTotal);
            }

            string state = string.Empty;

            // Only three download states get a localized text. Any other state leaves the state
            // label empty.
            switch (e.State)
            {
                case System.Deployment.Application.DeploymentProgressState.DownloadingApplicationFiles:
                    state = Program.ResourceManager.GetString("DeploymentProgressState.DownloadingApplicationFiles");
                    break;
                case System.Deployment.Application.DeploymentProgressState.DownloadingApplicationInformation:
                    state = Program.ResourceManager.GetString("DeploymentProgressState.DownloadingApplicationInformation");
                    break;
                case System.Deployment.Application.DeploymentProgressState.DownloadingDeploymentInformation:
                    state = Program.ResourceManager.GetString("DeploymentProgressState.DownloadingDeploymentInformation");
                    break;
            }

            m_StateLabel.Text = state;

            // 1048576 bytes per megabyte, rounded to one decimal with decimal's default to-even
            // rounding. Example: 5,242,880 bytes gives 5.0, and 262,144 bytes (0.25) gives 0.2.
            decimal megaBytesReceived = System.Math.Round((decimal)e.BytesCompleted / 1048576, 1);
            decimal totalMegaBytes = System.Math.Round((decimal)e.BytesTotal / 1048576, 1);

            m_BytesLabel.Text = string.Format(Program.ResourceManager.GetString("OptionsForm.BytesReceived MEGABYTES_RECEIVED TOTAL_MEGABYTES"), megaBytesReceived, totalMegaBytes);
            // ProgressPercentage runs from 0 to 100, which matches the bar's default range.
            m_ClickOnceProgressBar.Value = e.ProgressPercentage;
        }

        private void OnCheckForUpdateCompleted(object sender, System.Deployment.Application.CheckForUpdateCompletedEventArgs e)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("CheckForUpdateCompleted fired");
            }

            // Enabled first so every outcome below leaves the button usable.
            m_ActionButton.Enabled = true;
            if (e.Error != null)
            {
                if (m_Logger.IsErrorEnabled)
                {
                    m_Logger.Error("Error during CheckForUpdate", e.Error);
                }

                // Only three error types get a message box. Any other error is logged and nothing
                // is shown.
                if (e.Error is System.Deployment.Application.DeploymentDownloadException)
                {
                    System.Deployment.Application.DeploymentDownloadException ex = e.Error as System.Deployment.Application.DeploymentDownloadException;

                    ShowMessageBox(string.Format(Program.ResourceManager.GetString("OptionsForm.CheckForUpdate.DeploymentDownloadExceptionMessage ERROR_MESSAGE"), ex.Message), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (e.Error is System.Deployment.Application.InvalidDeploymentException)
                {
                    System.Deployment.Application.InvalidDeploymentException ex = e.Error as System.Deployment.Application.InvalidDeploymentException;

                    ShowMessageBox(string.Format(Program.ResourceManager.GetString("OptionsForm.CheckForUpdate.InvalidDeploymentExceptionMessage ERROR_MESSAGE"), ex.Message), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (e.Error is System.InvalidOperationException)
                {
                    System.InvalidOperationException ex = e.Error as System.InvalidOperationException;

                    ShowMessageBox(string.Format(Program.ResourceManager.GetString("OptionsForm.CheckForUpdate.InvalidOperationExceptionMessage ERROR_MESSAGE"), ex.Message), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (e.UpdateAvailable)
            {
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.InfoFormat("Update Is Available");
                }

                // A required update starts installing straight away through DoUpdate instead of
                // offering the Install button.
                if (e.IsUpdateRequired)
                {
                    if (m_Logger.IsInfoEnabled)
                    {
                        m_Logger.InfoFormat("Update Is Required");
                    }

                    m_UpdateStatusLabel.Text = Program.ResourceManager.GetString("OptionsForm.CheckForUpdate.InstallingRequiredVersionMessage");

                    DoUpdate();
                }
                else
                {
                    m_UpdateStatusLabel.Text = string.Format(Program.ResourceManager.GetString("OptionsForm.CheckForUpdate.NewVersionMessage VERSION_NUMBER"), ApplicationDetails.AvailableVersion);

                    SetActionButton(ActionButtonType.InstallUpdate);
                }
            }
            else
            {
                m_UpdateStatusLabel.Text = Program.ResourceManager.GetString("OptionsForm.CheckForUpdate.NoUpdateAvailableMessage");
            }

            // Runs after DoUpdate too, so the wait cursor DoUpdate set for a required update is
            // reset here.
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Formats the same labels and bar as OnUpdateProgressChanged, but logs at Info level for
        /// every event.
        /// </summary>
        private void OnCheckForUpdateProgressChanged(object sender, System.Deployment.Application.DeploymentProgressChangedEventArgs e)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("CheckForUpdateProgressChanged fired: {0}", e.State);
            }

            string state = string.Empty;

            switch (e.State)
            {
                case System.Deployment.Application.DeploymentProgressState.DownloadingApplicationFiles:
                    state = Program.ResourceManager.GetString("DeploymentProgressState.DownloadingApplicationFiles");
                    break;
                case System.Deployment.Application.DeploymentProgressState.DownloadingApplicationInformation:
                    state = Program.ResourceManager.GetString("DeploymentProgressState.DownloadingApplicationInformation");
                    break;
                case System.Deployment.Application.DeploymentProgressState.DownloadingDeploymentInformation:
                    state = Program.ResourceManager.GetString("DeploymentProgressState.DownloadingDeploymentInformation");
                    break;
            }

            m_StateLabel.Text = state;

            decimal megaBytesReceived = System.Math.Round((decimal)e.BytesCompleted / 1048576, 1);
            decimal totalMegaBytes = System.Math.Round((decimal)e.BytesTotal / 1048576, 1);

            m_BytesLabel.Text = string.Format(Program.ResourceManager.GetString("OptionsForm.BytesReceived MEGABYTES_RECEIVED TOTAL_MEGABYTES"), megaBytesReceived, totalMegaBytes);
            m_ClickOnceProgressBar.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Always enables the button. The label changes only when the state changes, and None has
        /// no label case.
        /// </summary>
        private void SetActionButton(ActionButtonType actionButton)
        {
            m_ActionButton.Enabled = true;
            if (m_SelectedActionButton != actionButton)
            {
                m_SelectedActionButton = actionButton;

                switch (actionButton)
                {
                    case ActionButtonType.CheckForUpdate:
                        m_ActionButton.Text = Program.ResourceManager.GetString("OptionsForm.CheckForUpdatesButton.Label");
                        break;
                    case ActionButtonType.InstallUpdate:
                        m_ActionButton.Text = Program.ResourceManager.GetString("OptionsForm.InstallUpdatesButton.Label");
                        break;
                    case ActionButtonType.Restart:
                        m_ActionButton.Text = Program.ResourceManager.GetString("OptionsForm.RestartApplicationButton.Label");
                        break;
                }
            }
        }

        private void OnUpdateLocationLinkLabelLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string fileLocation = ApplicationDetails.UpdateLocation.ToString();

            // Drops everything from the last '/' on, giving the containing location:
            // "a/b/setup.application" becomes "a/b".
            fileLocation = fileLocation.Remove(fileLocation.LastIndexOf('/'));

            if (m_Logger.IsDebugEnabled)
            {
                m_Logger.DebugFormat("Launching UpdateLocation, {0}", fileLocation);
            }

            try
            {
                // Process.Start hands the location to the shell's default handler. Any failure is
                // logged and reported with the location.
                System.Diagnostics.Process.Start(fileLocation);
            }
            catch (System.Exception ex)
            {
                if (m_Logger.IsErrorEnabled)
                {
                    m_Logger.Error("Error Launching UpdateLocation", ex);
                }

                ShowMessageBox(string.Format(Program.ResourceManager.GetString("OptionsForm.CannotOpenUpdateLocationError FILE_LOCATION"), fileLocation), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shared between the UI thread and the protocol's callbacks. True while a download is
        /// wanted. Clearing it makes late success, error and status callbacks skip their work and
        /// lets the blocking form's callback close it.
        /// </summary>
        private bool m_GeneratingSupportFileInProgress = false;
        
        private void OnGenerateSupportFileButtonClick(object sender, EventArgs e)
        {
            // Support files need an authenticated connection; otherwise only a warning is shown.
            if (m_Connection == null || !m_Connection.IsAuthenticated)
            {
                ShowMessageBox(Program.ResourceManager.GetString("MustBeConnectedWarningText"), Program.ResourceManager.GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // The field lets the ConnectionClosed handler close this dialog. The using block
                // disposes it, and the field is cleared afterwards.
                using (m_DebugOptionsForm = new DebugOptionsForm())
                {
                    m_DebugOptionsForm.IncludePanelAccount = m_IncludePanelAccount;
                    m_DebugOptionsForm.DebugFileFolder = m_DebugFileFolder;

                    if (m_DebugOptionsForm.ShowDialog(this) == DialogResult.OK)
                    {
                        m_IncludePanelAccount = m_DebugOptionsForm.IncludePanelAccount;
                        m_DebugFileFolder = m_DebugOptionsForm.DebugFileFolder;

                        // Checked again because the connection may have closed or lost
                        // authentication while the options dialog was open.
                        if (m_Connection != null && m_Connection.IsAuthenticated)
                        {
                            Cursor = Cursors.WaitCursor;

                            FileReconciliationProtocol proto = new FileReconciliationProtocol(m_Connection);

                            // Receives the panel's debug data. The success handler reads it from
                            // the start.
                            MemoryStream stream = new MemoryStream();

                            
                            // Stops the watchdog, then reports only if a run is still in progress
                            // and the connection is still set. Clearing the flag also closes the
                            // blocking form.
                            proto.OnError += new FileReconciliationProtocol.OnErrorHandler(delegate(object sender2, System.Exception ex2)
                            {
                                m_DownloadDebugDataWatchdogTimer.Enabled = false;

                                if (m_Connection != null && m_GeneratingSupportFileInProgress) // Do not show popups if connection is closed and operation been cancelled
                                {
                                    if (m_Logger.IsErrorEnabled)
                                    {
                                        m_Logger.Error("Generate Support File Failed", ex2);
                                    }

                                    m_GeneratingSupportFileInProgress = false;
                                    Thread.Sleep(150); // In case file copy operation finished after this event    

                                    this.Invoke(new MethodInvoker(delegate()
                                    {
                                        this.Cursor = Cursors.Default;
                                        ShowMessageBox(string.Format(Program.ResourceManager.GetString("StatusGenerateSupportFileFailed"), ex2.Message), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    })); 
                                }
                            });

                            // Each status event restarts the watchdog's countdown; the disable and
                            // enable pair resets a Windows Forms timer. Invoke runs this on the UI
                            // thread that owns the timer.
                            proto.OnStatus += new FileReconciliationProtocol.OnStatusHandler(delegate(object sender2, StatusEventArgs e2)
                            {
                                if (m_Connection != null && m_GeneratingSupportFileInProgress)
                                {
                                    this.Invoke(new MethodInvoker(delegate()
                                    {
                                        m_DownloadDebugDataWatchdogTimer.Enabled = false; // reset watchdog
                                        m_DownloadDebugDataWatchdogTimer.Enabled = true;
                                    }));
                                }
                            });

                            proto.OnSuccessfulDebugDiagnosticsDownload += new FileReconciliationProtocol.OnSuccessfulDebugDiagnosticsDownloadHandler(delegate(object sender2, string remoteFileName)
                            {
                                // Stops the watchdog first. A run already ended by timeout, error
                                // or closed connection is ignored.
                                m_DownloadDebugDataWatchdogTimer.Enabled = false;
                                if (!m_GeneratingSupportFileInProgress)
                                    return;

                                // Copy VALMEMEX Log files into our own zip
                                byte[] valmemexZipBytes = new byte[0];

                                // Builds an inner zip of the application's own log files in memory
                                // at maximum compression.
                                MemoryStream ms = new MemoryStream();
                                using (ZipOutputStream valmemexStream = new ZipOutputStream(ms))
                                {
                                    valmemexStream.SetLevel(9);

                                    List<string> valmemexLogs = new List<string>();
                                    // Collects the file path of every file appender in the default
                                    // log4net repository.
                                    log4net.Repository.ILoggerRepository loggerRepo = log4net.LogManager.GetRepository();
                                    foreach (log4net.Appender.IAppender appender in loggerRepo.GetAppenders())
                                    {
                                        log4net.Appender.FileAppender fileAppender = appender as log4net.Appender.FileAppender;
                                        if (fileAppender != null)
                                            valmemexLogs.Add(fileAppender.File);
                                    }

                                    // With no log files found, logging is left running and an
                                    // empty valmemex_logs.zip is still written into the support file.
                                    if (valmemexLogs.Count > 0) // any logs found
                                    {
                                        // Logging is shut down so the log files can be read, and
                                        // is reconfigured from the application configuration in
                                        // finally, even if reading fails. No other log files are
                                        // read.
                                        loggerRepo.Shutdown(); // Shutdown logger system since we are about to copy log files
                                        try
                                        {
                                            foreach (string file in valmemexLogs)
                                            {
                                                byte[] fileBytes = System.IO.File.ReadAllBytes(file);
                                                // Each log is stored under its bare file name,
                                                // without folders.
                                                valmemexStream.PutNextEntry(new ZipEntry(Path.GetFileName(file)));
                                                valmemexStream.Write(fileBytes, 0, fileBytes.Length);
                                            }
                                        }
                                        finally
                                        {
                                            log4net.Config.XmlConfigurator.Configure(loggerRepo);
                                        }
                                    }

                                    valmemexStream.Flush();
                                    valmemexStream.Finish();

                                    // Copied out inside the using block because disposing the zip
                                    // stream also closes ms; SharpZipLib streams own their base
                                    // stream by default.
                                    valmemexZipBytes = new byte[ms.Length];
                                    ms.Position = 0;
                                    ms.Read(valmemexZipBytes, 0, valmemexZipBytes.Length);
                                }
                             
                                // Copy panel zip download + the valmemex logs into the real support file download
                                if (!Directory.Exists(m_DebugFileFolder))
                                {
                                    // CreateDirectory also creates any missing parent folders.
                                    Directory.CreateDirectory(m_DebugFileFolder);
                                }

                                // Named from local time with dashes, so a run at 14:05:09 ends in
                                // "_14-05-09.zip". Two runs in the same second get the same name.
                                using (ZipOutputStream zos = new ZipOutputStream(File.Create(Path.Combine(m_DebugFileFolder, string.Format("support_file_{0:yyyy-MM-dd_HH-mm-ss}.zip", System.DateTime.Now)))))
                                {
                                    zos.SetLevel(9);

                                    // handle the panel debug logs zip
                                    byte[] panelZipBytes = new byte[stream.Length];
                                    stream.Position = 0;
                                    stream.Read(panelZipBytes, 0, panelZipBytes.Length);

                                    // The outer zip holds the panel data under its remote file
                                    // name, the application logs as valmemex_logs.zip and, if
                                    // chosen, panel_account.zip.
                                    zos.PutNextEntry(new ZipEntry(remoteFileName));
                                    zos.Write(panelZipBytes, 0, panelZipBytes.Length);

                                    zos.PutNextEntry(new ZipEntry("valmemex_logs.zip"));
                                    zos.Write(valmemexZipBytes, 0, valmemexZipBytes.Length);

                                    // The current panel is exported into a new temporary
                                    // repository, copied into the zip, and the folder is then
                                    // deleted. A failed delete is only logged.
                                    if (m_IncludePanelAccount)
                                    {
                                        // Export panel
                                        string tempLocation = Ixdalin.Utilities.IO.IOUtility.CreateNewRepository("Support");
                                        string panelFile = Path.Combine(tempLocation, "panel_account.zip");
                                        PanelExporter panelExporter = new PanelExporter(panelFile, ApplicationDetails.ProductVersion, StaticConfigFileHelper.BehaviorProfileFilePath());

                                        panelExporter.AddPanel(ValmemexSession.CurrentPanel);
                                        panelExporter.Flush();

                                        byte[] panelBytes = System.IO.File.ReadAllBytes(panelFile);
                                        zos.PutNextEntry(new ZipEntry("panel_account.zip"));
                                        zos.Write(panelBytes, 0, panelBytes.Length);

                                        try
                                        {
                                            System.IO.Directory.Delete(tempLocation, true);
                                        }
                                        catch (System.Exception ex)
                                        {
                                            if (m_Logger.IsErrorEnabled)
                                            {
                                                m_Logger.Error("", ex);
                                            }
                                        }

                                    }

                                    zos.Flush();
                                    zos.Finish();
                                    zos.Close();
                                }

                                // Clearing the flag lets the blocking form's callback close it.
                                // The success message is then shown on the UI thread.
                                m_GeneratingSupportFileInProgress = false;
                                Thread.Sleep(150); // In case file copy operation finished after this event                               
                                
                                this.Invoke(new MethodInvoker(delegate()
                                {
                                    this.Cursor = Cursors.Default;
                                    ShowMessageBox(Program.ResourceManager.GetString("StatusGenerateSupportFileSucceeded"), Program.ResourceManager.GetString("GenerateSupportFileCompleteCaption"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }));
                            });

                            // The interval is in milliseconds, taken from the current panel: the
                            // PPP configuration-update timeout when SshPort is 8022, otherwise the
                            // plain one. Example: 300 seconds gives 300000.
                            m_DownloadDebugDataWatchdogTimer.Interval = 1000 * ((m_Connection.SshPort == 8022) ? ValmemexSession.CurrentPanel.PPPConfigUpdateTimeoutSeconds : ValmemexSession.CurrentPanel.ConfigUpdateTimeoutSeconds);
                            m_DownloadDebugDataWatchdogTimer.Enabled = true;

                            // The download is started here and runs on the protocol's own thread,
                            // which reports through the handlers above once the flag below is set.
                            proto.DownloadDebugData(stream);

                            m_GeneratingSupportFileInProgress = true;
                            using (BlockingForm form = new BlockingForm())
                            {
                                form.Prompt = Program.ResourceManager.GetString("StatusGenerateSupportFileInProgress");
                                form.TimerInterval = 100;
                                // The callback closes the blocking form once the run has ended or
                                // the connection is gone or no longer authenticated.
                                form.Callback += new BlockingForm.CallbackHandler(delegate(object sender2, EventArgs e2)
                                {
                                    if (!m_GeneratingSupportFileInProgress || m_Connection == null || !m_Connection.IsAuthenticated)
                                    {
                                        (sender2 as BlockingForm).Close();
                                    }
                                });

                                // Blocks here until the blocking form closes. Its message loop
                                // still runs, so the handlers' Invoke calls and the watchdog tick
                                // are processed meanwhile.
                                form.ShowDialog(this);
                            }
                        }
                    }
                }//using (m_DebugOptionsForm = new DebugOptionsForm())
                // Cleared after disposal so the ConnectionClosed handler will not touch the
                // disposed dialog.
                m_DebugOptionsForm = null;
            }
        }

        private void OnDownloadDebugDataWatchdogTimerTick(object sender, EventArgs e)
        {
            // Ends the run: later callbacks see a cleared flag and skip. The timeout message is
            // shown on a new thread after 150 ms, so this tick returns at once.
            m_DownloadDebugDataWatchdogTimer.Enabled = false;
            m_GeneratingSupportFileInProgress = false; // This will force blocking form to close too
            this.Cursor = Cursors.Default;

            new Thread(new ThreadStart(delegate()
            {
                Thread.Sleep(150); // Wait for blocking form to close
                ShowMessageBox(Program.ResourceManager.GetString("OperationTimedOutText"), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            })).Start();
        }

        #endregion

        #region AS Creation
        /// <summary>
        /// Index 0 is Windows authentication and disables the credential boxes; any other index
        /// enables them. Either way EnableSQLControls re-evaluates OK.
        /// </summary>
        private void cmbAuthentication_SelectedIndexChanged(object sender, EventArgs e)
        {
            // If the user selects Windows authentication, the user name and password are not
            // required. These controls are deactivated.
            if (this.m_cmbAuthentication.SelectedIndex == 0)
                EnableSQLControls(false);
            else
                // If the user selects SQL Server authentication, the user name and password are
                // required. These controls are activated.
                EnableSQLControls(true);
        }

        private void txtDatabase_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only letters, digits and control keys such as Backspace are typed into the database
            // name. Example: "_" and "-" are dropped, so "my_db" cannot be typed.
            if (!(char.IsLetter(e.KeyChar) || char.IsDigit(e.KeyChar) || (char.IsControl(e.KeyChar))))
           {
                e.Handled = true;
           }
        }

        private void EnableSQLControls(bool bEnable)
        {
            m_txtUser.Enabled = bEnable;
            m_txtPassword.Enabled = bEnable;
            // Both labels end up enabled whichever mode is chosen; only the boxes follow the flag.
            m_lblUserName.Enabled = true;
            m_lblPassword.Enabled = true;
            SetOkButtonStatus();
        }

        private void FillDatabase()
        {

            // The item order defines the indexes used elsewhere: 0 is Windows authentication, 1 is
            // SQL authentication.
            m_cmbAuthentication.Items.Clear();
            m_cmbAuthentication.Items.Add(Program.ResourceManager.GetString("VALMEMEXWindowsAuthentication"));
            m_cmbAuthentication.Items.Add(Program.ResourceManager.GetString("RPSSQLAuthentication"));

            m_ConnectionString = DatabaseManager.GetConnectionString();

            // DbConnectionStringBuilder parses the stored string into pairs and looks keys up
            // without regard to case.
            m_Builder = new System.Data.Common.DbConnectionStringBuilder();
            m_Builder.ConnectionString = m_ConnectionString;

            object objvalue = "";
            // The stored string is the database stand-in's (Host, Database, Username, Password).
            // TryGetValue sets objvalue to null when the key is missing, so a stored string
            // without Host or Database makes ToString throw.
            m_Builder.TryGetValue("Host", out objvalue);
            m_txtServer.Text = objvalue.ToString();

            m_Builder.TryGetValue("Database", out objvalue);
            m_txtDatabase.Text = objvalue.ToString();

            // Presence of the key alone selects Windows authentication, whatever its value:
            // "Integrated Security=False" still gives index 0.
            bool IntegratedSecurityColumns = m_Builder.ContainsKey("Integrated Security");
            if (IntegratedSecurityColumns == true)
            {
                // Setting SelectedIndex also raises SelectedIndexChanged, so EnableSQLControls
                // runs twice with the same flag.
                m_cmbAuthentication.SelectedIndex = 0; // Windows authentication
                EnableSQLControls(false);
            }
            else
            {
                m_cmbAuthentication.SelectedIndex = 1; // SQL Authentication

                // Only the literal keys Username and Password are read. A stored string that uses
                // other names leaves these fields empty and keeps OK disabled.
                if (m_Builder.ContainsKey("Username"))
                {
                    m_Builder.TryGetValue("Username", out objvalue);
                    m_txtUser.Text = objvalue.ToString();
                }
                if (m_Builder.ContainsKey("Password"))
                {
                    m_Builder.TryGetValue("Password", out objvalue);
                    m_txtPassword.Text = objvalue.ToString();
                }
                EnableSQLControls(true);
            }
            // OK compares the string it composes from the fields with this one: both in that form.
            m_ConnectionString = CreateConnectionString();

        }
        /// <summary>
        /// Reduces the tree to the Database node, which keeps its "Database" Tag, and shows its
        /// panel. It then detaches the Click handler so the user cannot switch panels. It relies on
        /// the constructor's five nodes, since Nodes[1] is read before the tree is cleared.
        /// </summary>
        public void ShowDatabaseTabByForce()
        {
            Syncfusion.Windows.Forms.Tools.TreeNodeAdv tab = m_OptionsTreeViewAdv.Nodes[1];

            //To avoid to press Cancel Buttons
            //Remove all Nodes from Tree
            m_OptionsTreeViewAdv.Nodes.Clear();
            //Add Tabs we require
            m_OptionsTreeViewAdv.Nodes.Add(tab);

            m_OptionsTreeViewAdv.SelectedNode = tab;
            //Raise the onclick event        
            OnOptionsTreeViewAdvClick(m_OptionsTreeViewAdv, new EventArgs());

            // Once detached, clicking the single node no longer runs the panel switch.
            m_OptionsTreeViewAdv.Click -= new System.EventHandler(this.OnOptionsTreeViewAdvClick);
            //To remove and read option from current database
            m_OkButtonAdv.Enabled = true;
            // OK is enabled here even with empty fields; the next edit to a database box
            // re-evaluates it.
            m_CancelButtonAdv.Enabled = true;
        }
        #endregion
        #endregion
    }
}
