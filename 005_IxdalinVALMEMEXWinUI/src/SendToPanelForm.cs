/*
 * Runs the send-to-panel flow inside a small status dialog. OnLoad sets the timer intervals, then
 * posts the start of a helper thread whose only job is to marshal AutoStartSend back onto the UI
 * thread. AutoStartSend offers to save a dirty panel, validates it, raises the matching events,
 * and either closes the form or calls SendToPanel. SendToPanel prepares device identifiers on the
 * UI thread and hands off to a worker thread that sends the database first and then the
 * configuration files. The owner must assign Connection before the form loads; ReleaseMemory later
 * disposes the file protocol and drops that connection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using log4net;
using System.Reflection;
using System.Threading;

using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Reporting;
using Ixdalin.MAP.Communication.Protocol;
using Ixdalin.MAP.Communication;
using Ixdalin.MAP.Communication.Common;
using Migrator;
using System.CodeDom.Compiler;
using Ixdalin.Utilities.Reflection;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class SendToPanelForm : IxdalinForm
    {
        #region Events
        public event StatusChangedHandler StatusChanged;

        /// <summary>
        /// Raised with the full, unfiltered error list before this form decides whether to stop,
        /// ask, or send.
        /// </summary>
        public event ValidationCompleteHandler ValidationComplete;

        // Event is fired only if validation fails.
        public event ValidationFailedHandler ValidationFailed;

        public event PowerSupplyTurnOffHandler PowerSupplyTurnOff;

        // Event indicates that the form is able to be closed.
        public event OperationCompleteHandler OperationComplete;

        // Event indicates that a reconnect is necessary.
        public event ReconnectHandler Reconnect;

        // Event indicates that a reboot is requested.
        public event RebootHandler Reboot;

        public event PppReconnectHandler PppReconnect;

        /// <summary>
        /// Raised when the panel stays unsaved, either because the user declined to save or because
        /// the save threw one of the caught exceptions.
        /// </summary>
        public event UserCancelHandler UserCancel;

        /// <summary>
        /// The handler receives a flag that starts as false and must set it to true for the send to
        /// go ahead; with no handler attached, the form closes.
        /// </summary>
        public event ValidationVdSFailedHandler ValidationVdSFailed;

        public event ConfigFilesSendSuccessfullHandler ConfigFilesSendSuccessfull;
        #endregion

        #region Properties
        /// <summary>
        /// OnLoad dereferences this value to read SshPort, so it must be non-null before the form
        /// is shown. It reads null again after ReleaseMemory.
        /// </summary>
        public Connection Connection
        {
            get { return m_Connection; }
            set { m_Connection = value; }
        }

        #endregion

        #region Overrides
        #region Constructor-Destructor
        /// <summary>
        /// Localize runs after InitializeComponent because it writes the text of buttons that
        /// InitializeComponent creates.
        /// </summary>
        public SendToPanelForm()
        {
            InitializeComponent();
            Localize();
        }

        ~SendToPanelForm()
        {
            ReleaseMemory();
        }

        #endregion

        #region Form Overrides
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // A connection on SSH port 8022 uses the panel's PPP timeout and any other port uses
            // the normal timeout. Seconds become milliseconds, so a 120-second setting gives an
            // interval of 120000.
            m_ConfigSendWatchdogTimer.Interval = ((m_Connection.SshPort == 8022) ?
                ValmemexSession.CurrentPanel.PPPConfigUpdateTimeoutSeconds : ValmemexSession.CurrentPanel.ConfigUpdateTimeoutSeconds) * 1000;

            // 60 * 1000 / 2 = 30000 ms, so this watchdog ticks twice within one PPP reconnect
            // wait.
            m_ReconnectWatchdogTimer.Interval = SendToPanelForm.m_PppReconnectWaitSeconds * 1000 / 2;
            m_ReconnectTimer.Interval = 5 * 1000;
            // The send starts on a separate thread so OnLoad returns and the form can show;
            // AutoStartSend marshals itself back onto the UI thread. The start is posted: Mono raises
            // Load while it creates the handle, before InvokeRequired can answer true on another thread.
            ThreadStart autoStartAction = new ThreadStart( () => { AutoStartSend(); });
            Thread autoStart = new Thread(autoStartAction);
            BeginInvoke(new MethodInvoker(autoStart.Start));
        }

        protected override void OnClosed(EventArgs e)
        {
            // Release happens before base.OnClosed raises Closed, so Closed handlers already see
            // Connection as null.
            ReleaseMemory();
            base.OnClosed(e);
        }
		#endregion
		#endregion

        #region Private
		#region Members

        private string m_ConfigFolder = string.Empty;
        private string m_DeModuleFileName = string.Empty;
        private string m_KeypadFileName = string.Empty;
        private string m_PowerSupplyFileName = string.Empty;
        private string m_ZalnoNexFileName = string.Empty;

        /// <summary>
        /// Shared by every instance; OnLoad halves it to get the reconnect watchdog interval.
        /// </summary>
        private const int m_PppReconnectWaitSeconds = 60;

        private Connection m_Connection;

        // The file protocol is used to send the configuration files
        private FileReconciliationProtocol m_FileProtocol;

        private bool m_DbFailureOccured = false;
        private bool m_PanelRebootInProgress = false;

        // The last panel state.
        private string m_LastPanelState = string.Empty;

        // Counter of how many times the panel reports the same state repeatedly.
        private int m_SamePanelStateCount = 0;

        private bool m_PanelRebootRequired = false;

        /// <summary>
        /// One logger per class, named after the declaring type.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		#endregion

        #region Controls

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListBox m_StatusListBox;
        private Syncfusion.Windows.Forms.Tools.ProgressBarAdv m_ProgressBarAdv;
        private System.Windows.Forms.Timer m_ConfigSendWatchdogTimer;
        private System.Windows.Forms.Timer m_ReconnectTimer;
        private System.Windows.Forms.Button m_CancelButton;
        private System.Windows.Forms.Timer m_ReconnectWatchdogTimer;
        private System.Windows.Forms.Button m_PauseButton;
        private System.Windows.Forms.Timer m_PppWaitTimer;

        #endregion

        /// <summary>
        /// Builds the controls and wires the timer Tick and button Click handlers. No timer is
        /// enabled or given an interval here; OnLoad sets the intervals. The timers belong to the
        /// components container, and the progress bar starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_StatusListBox = new System.Windows.Forms.ListBox();
            this.m_ProgressBarAdv = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv();
            this.m_ConfigSendWatchdogTimer = new System.Windows.Forms.Timer(this.components);
            this.m_ReconnectTimer = new System.Windows.Forms.Timer(this.components);
            this.m_ReconnectWatchdogTimer = new System.Windows.Forms.Timer(this.components);
            this.m_PppWaitTimer = new System.Windows.Forms.Timer(this.components);
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_PauseButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.m_StatusListBox.Location = new System.Drawing.Point(12, 12);
            this.m_StatusListBox.Size = new System.Drawing.Size(460, 199);
            this.m_StatusListBox.Name = "m_StatusListBox";
            this.m_ProgressBarAdv.Location = new System.Drawing.Point(12, 220);
            this.m_ProgressBarAdv.Size = new System.Drawing.Size(460, 20);
            this.m_ProgressBarAdv.Name = "m_ProgressBarAdv";
            this.m_ProgressBarAdv.Visible = false;
            this.m_ConfigSendWatchdogTimer.Tick += new System.EventHandler(this.OnConfigSendWatchdogTimerTick);
            this.m_ReconnectTimer.Tick += new System.EventHandler(this.OnReconnectTimerTick);
            this.m_ReconnectWatchdogTimer.Tick += new System.EventHandler(this.OnReconnectWatchdogTimerTick);
            this.m_PppWaitTimer.Tick += new System.EventHandler(this.OnPppWaitTimerTick);
            this.m_PauseButton.Location = new System.Drawing.Point(316, 250);
            this.m_PauseButton.Size = new System.Drawing.Size(75, 23);
            this.m_PauseButton.Name = "m_PauseButton";
            this.m_PauseButton.Click += new System.EventHandler(this.OnPauseButtonClick);
            this.m_CancelButton.Location = new System.Drawing.Point(397, 250);
            this.m_CancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Click += new System.EventHandler(this.OnCancelButtonClick);
            this.ClientSize = new System.Drawing.Size(484, 285);
            this.Controls.Add(this.m_StatusListBox);
            this.Controls.Add(this.m_ProgressBarAdv);
            this.Controls.Add(this.m_PauseButton);
            this.Controls.Add(this.m_CancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SendToPanelForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        #region Utilities

        /// <summary>
        /// Every caption comes from the program's resource manager, so a missing key yields that
        /// API's null result rather than literal text.
        /// </summary>
        private void Localize()
        {
            Text = Program.ResourceManager.GetString("SendToPanelFormTitle");
            m_PauseButton.Text = Program.ResourceManager.GetString("Pause");
            m_CancelButton.Text = Program.ResourceManager.GetString("Cancel");
        }

        /// <summary>
        /// Safe to call more than once: the null check skips disposal after the first call, and the
        /// field is cleared so a second pass does nothing.
        /// </summary>
        public void ReleaseMemory()
        {
            if (m_FileProtocol != null)
            {
                m_FileProtocol.Dispose();
                m_FileProtocol = null;
            }
            m_Connection = null;
        }

        private void AutoStartSend()
        {
            // When called from the helper thread started in OnLoad, it re-enters itself
            // synchronously through Invoke, so that thread waits until the whole flow, message
            // boxes included, has finished on the UI thread.
            if (InvokeRequired)
            {
				Invoke(new MethodInvoker(AutoStartSend));
                return;
            }

            Cursor = Cursors.WaitCursor;
            m_StatusListBox.Items.Clear();

            // Perform a database account check.
            AddStatus(Program.ResourceManager.GetString("StatusPanelAccountCheckInProgress"), false);
			// Pumps pending messages so the status line paints before the dirty check and a
			// possible database save.
			System.Windows.Forms.Application.DoEvents();
            // A clean panel goes straight to validation. A dirty one needs a successful save
            // first; otherwise the flag stays false and the flow ends in the UserCancel branch.
            bool panelCanBeSaved = !DomainObject.IsDirty(ValmemexSession.CurrentPanel);
			
            if (!panelCanBeSaved)
            {
                DialogResult saveResult = ShowMessageBox(Program.ResourceManager.GetString("SavePanelBeforeSendPrompt"), Program.ResourceManager.GetString("SaveQuestionCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (saveResult == DialogResult.Yes)
                {
                    try
                    {
                        AddStatus(string.Format(Program.ResourceManager.GetString("StatusSavingToDatabase"), ValmemexSession.CurrentPanel.PanelConfigurationName), false);
                        PanelHelper.SavePanel();
                        // The flag is set only after SavePanel returns. Each caught exception
                        // below hides the form, shows a message, and leaves the flag false.
                        panelCanBeSaved = true;
                        AddStatus(Program.ResourceManager.GetString("StatusPanelSaved"), false);
                    }
                    catch (PanelLockedException ple)
                    {
                        Hide();
                        ShowMessageBox(string.Format(Program.ResourceManager.GetString("SaveErrorText"), ple.LockInfo.LockedBy, ple.LockInfo.LockedByOperator.Name), Program.ResourceManager.GetString("ChangesNotSavedCaption"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                    catch (InvalidOperationException ioe)
                    {
                        Hide();
                        ShowMessageBox(Program.ResourceManager.GetString("NoRightsToSavePanel"), Program.ResourceManager.GetString("ChangesNotSavedCaption"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                    catch (ApplicationException dbe)
                    {
                        Hide();
                        ShowMessageBox(Program.ResourceManager.GetString("DatabaseSaveErrorText"), Program.ResourceManager.GetString("DatabaseErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                    catch
                    {
                        // Exceptions other than the three handled types are rethrown unchanged.
                        throw;
                    }
                }
            }

            if (panelCanBeSaved)
            {

				AddStatus(Program.ResourceManager.GetString("StatusPanelValidationInProgress"), false);
				System.Windows.Forms.Application.DoEvents();

                // Perform panel validation
                List<ValidationError> validationErrors = ValmemexSession.CurrentPanel.ValidateAll();

                // If attached, let the interested party know a validation complete has occurred and which
                // validation errors were produced..
                if (ValidationComplete != null)
                {
                    ValidationComplete(this, validationErrors);
                }

                // Each Find returns the first match or null. An Error-severity entry wins over the
                // VdS and DIN category checks because it is tested first.
                ValidationError error = validationErrors.Find(delegate(ValidationError error3) { return error3.Severity == ValidationErrorLevelTypes.Error; });
                ValidationError VdSValidationError = validationErrors.Find(delegate(ValidationError error3) { return error3.Category == ValidationCategoryTypes.VDS_CATEGORY; });
                ValidationError DIDD00ValidationError = validationErrors.Find(delegate(ValidationError error3) { return error3.Category == ValidationCategoryTypes.DIDD00_CATEGORY; });

                if (error != null)
                {
                    // Hidden before ValidationFailed is raised so that handlers can show their own
                    // UI in its place; the send never starts on this path.
                    Hide();
                    if (ValidationFailed != null)
                    {
                        // Notify interested parties that the validation failed.
                        ValidationFailed(this, EventArgs.Empty);
                    }
                    Close();
                    return;
                }
                else if ((VdSValidationError != null && ValmemexSession.CurrentPanel != null && ValmemexSession.CurrentPanel.VdSPanelValidate && ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.VdS) ||
                         (DIDD00ValidationError != null && ValmemexSession.CurrentPanel != null && ValmemexSession.CurrentPanel.VdSPanelValidate && ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.DIN14675_ROM_00))
                {
                    // Category errors block the send only when the panel asks for VdS validation
                    // and its default settings set matches that category: VdS for VDS_CATEGORY,
                    // DIN14675_ROM_00 for DIDD00_CATEGORY.
                    Hide();
                    bool sendConfig = false;
                    if (ValidationVdSFailed != null)
                    {
                        // Notify interested parties that the validation failed.
                        ValidationVdSFailed(this, ref sendConfig);
                    }
                    if (sendConfig)
                    {
                        // Shown again so the status list is visible while the send runs.
                        Visible = true;
                        SendToPanel();
                        return;
                    }
                    else
                    {
                        Close();
                        return;
                    }
                }

                //Start To Send To Panel
                SendToPanel();
            }
            else
            {
                // Close is called inside this check, so it runs only when a UserCancel handler is
                // attached.
                if (UserCancel != null)
                {
                    UserCancel(this, EventArgs.Empty);
                    Close();
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread, where it updates the status list and prepares the devices, before
        /// the worker thread is started.
        /// </summary>
        private void SendToPanel()
        {            
            AddStatus(Program.ResourceManager.GetString("StatusSuccessfulPanelValidation"), false);

            // CALDELIO gateway identifiers are generated on the UI thread before the send thread
            // starts.
            foreach (var device in ValmemexSession.CurrentPanel.GetConnectedDeviceList())
            {
                // Only ZalnoNexDevice entries get identifiers generated; other device types are
                // skipped.
                if (device is ZalnoNexDevice)
                {
                    (device as ZalnoNexDevice).GenerateAllDeviceIdentifiers();
                }
            }

            //Thread Create
            Thread threadToPanel = new Thread(new ThreadStart(ThreadSendConfigFiles));
            // The thread is not marked as background, so it keeps running even after the form
            // closes.
            threadToPanel.Start();
        }

        /// <summary>
        /// The send thread: the user database first, then the configuration files.
        /// </summary>
        private void ThreadSendConfigFiles()
        {
            // Order matters here: the database goes first, then the configuration files, both on
            // this worker thread.
            SendDatabase();
            SendConfigurationFiles(string.Empty, false);
        }

        /// <summary>
        /// Works in two passes over the current panel's user list. The first removes Blocklock
        /// users for which Reflection.ReferenceExists finds no reference. The second gives a new
        /// login id to Blocklock users whose id is shared. Any exception is swallowed, so changes
        /// made before the failure remain.
        /// </summary>
        private void DeleteTemproryBlocklockUsers()
        {
            try
            {
                List<FindResult> results = new List<FindResult>();
                results.Add(new FindResult(ValmemexSession.CurrentPanel, "PanelUserList"));
                List<PanelUser> usersToRemove = new List<PanelUser>();

                foreach (PanelUser user in ValmemexSession.CurrentPanel.PanelUserListPP)
                {
                    if (user.AccountType == UserAccountTypes.Blocklock)
                    {
                        if (!Reflection.ReferenceExists(ValmemexSession.CurrentPanel, user, true, results))
                        {
                            // Removal is collected here and applied in the next loop, so the list
                            // being enumerated is not changed mid-loop.
                            usersToRemove.Add(user);
                        }
                    }
                }

                foreach (PanelUser userDelete in usersToRemove)
                {
                    ValmemexSession.CurrentPanel.RemoveUser(userDelete);
                }

                foreach (PanelUser panelUser in ValmemexSession.CurrentPanel.PanelUserListPP)
                {
                    if (panelUser.AccountType == UserAccountTypes.Blocklock)
                    {
                        // The count includes the user itself, so a count above 1 means another
                        // user has the same id. Users with a null UserLoginId never match. If two
                        // users share id 7, the first Blocklock user reached gets a new id and is
                        // renamed to match it.
                        if (ValmemexSession.CurrentPanel.PanelUserListPP.FindAll(p => p.UserLoginId != null && panelUser.UserLoginId != null && p.UserLoginId.UserLoginId == panelUser.UserLoginId.UserLoginId).Count > 1)
                        {
                            panelUser.UserLoginIdString = ValmemexSession.CurrentPanel.GenerateNewUserLoginId();
                            panelUser.LastName = panelUser.UserLoginIdString;
                        }
                    }
                }
            }
            catch
            {

            }            
        }

		#endregion

        #endregion
    }
}
