/*
 * Runs a firmware update through an FWUpdateStateMachine and shows its progress. The constructor
 * builds the machine from the firmware path, subscribes one handler per machine event, and fills
 * the version labels. Either the Start button (after confirmation and a panel disconnect) or
 * StartFWUpdateStateMachine then moves the machine to a first state and starts it. Handlers may be
 * raised off the UI thread, so each marshals to it before touching controls. Cancel and
 * FormClosing share bUnloadForm, stateMachineStarted, bFWUpdateDone and the machine's
 * CancelRequested flag to decide whether to ask the user, release the machine's memory and let the
 * form close.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Resources;
using Ixdalin.MAP.Communication.Common;
using Ixdalin.MAP.Communication.Protocol;

using Ixdalin.VALMEMEX.Domain;
using System.Threading;
using Ixdalin.MAP.Communication;
using MessageBox = System.Windows.Forms.MessageBox;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class FWUpdateForm : IxdalinForm
    {
        #region Fields
        private delegate void UpdateUpdatingFWHandler(String updatingFW);
        /// <summary>
        /// Used by OnPreUpdateReceived to re-invoke itself on the UI thread.
        /// </summary>
        private delegate void UpdatePreUpdateHandler(bool percentage);

        /// <summary>
        /// Created once in the constructor with the firmware path; every handler, button and the
        /// closing logic work on this same instance.
        /// </summary>
        private FWUpdateStateMachine fWUpdateStateMachine;
        private string m_CurrentPasscode = string.Empty;
        /// <summary>
        /// Firmware path from the constructor or the file dialog; Start refuses to run while it is
        /// empty.
        /// </summary>
        private string m_fwFile = String.Empty;
        /// <summary>
        /// While true, FormClosing lets the form close; only declining the cancel prompt of a
        /// running update sets it false.
        /// </summary>
        private bool bUnloadForm = true;
        MainWinForm m_mainWinForm;
        int progressValue;
        /// <summary>
        /// Set when the machine reports Done; Cancel then just releases memory and closes without
        /// asking.
        /// </summary>
        bool bFWUpdateDone;
        /// <summary>
        /// Version passed in by the caller, handed to StartStateMachine on either start path.
        /// </summary>
        string oldVersion = string.Empty;
        /// <summary>
        /// Set by both start paths; from then on Cancel and closing ask before stopping the update.
        /// </summary>
        bool stateMachineStarted;
        #endregion

        #region Constructor
        /// <summary>
        /// The handlers are attached before InitializeComponent, and the machine is not started
        /// here, so no event reaches a control before it exists.
        /// </summary>
        public FWUpdateForm(string fwfile, string fwversion, MainWinForm mainWinForm)
        {
            m_mainWinForm = mainWinForm;
            oldVersion = fwversion;
            m_fwFile = fwfile;
            fWUpdateStateMachine = new FWUpdateStateMachine(m_fwFile);
            this.fWUpdateStateMachine.FWUpdateStatus += this.UpdateStatusLabel;
            this.fWUpdateStateMachine.TimeStatus += this.OnStateElapsedTime;
            this.fWUpdateStateMachine.CurrentFW += this.OnCuFWReceived;
            this.fWUpdateStateMachine.UpdatingFWPath += this.OnUpdatingFWPathReceived;
            this.fWUpdateStateMachine.PercentageProgress += this.OnPercentageUpdate;
            this.fWUpdateStateMachine.UpdatedFW += this.OnUpdatedFWReceived;
            this.fWUpdateStateMachine.PreUpdateFW += this.OnPreUpdateReceived;
            this.fWUpdateStateMachine.NewFW += this.OnNewFWReceived;
            this.fWUpdateStateMachine.OldFW += this.OnOldFWReceived;
            this.fWUpdateStateMachine.ErrorReason += this.OnErrorReasonReceived;
            InitializeComponent();
            Localize();
            // Asks the panel for its state with the session's address and port; a null result
            // makes the labels fall back to the fwversion argument.
            PanelState currentPanelState = Connection.GetPanelState(ValmemexSession.CurrentPanel.PanelIpAddress, ValmemexSession.CurrentPanel.PanelPortNumber, 3000);
            if (currentPanelState != null)
            {
                LogCaimInfo.WriteLog("m_panelState :" + currentPanelState.PanelStatus.Status + "; Version : " + currentPanelState.PanelVersion.Version);
                // The same panel-reported version fills both the old and the current version
                // labels until the machine reports otherwise.
                lblOldFWVersionValue.Text = currentPanelState.PanelVersion.Version;
                lblCurrentFWVersionValue.Text = currentPanelState.PanelVersion.Version;
            }
            else
            {
                lblOldFWVersionValue.Text = fwversion;
                lblCurrentFWVersionValue.Text = fwversion;
            }
            // Finds a dot not preceded by a digit and followed by three dot-separated digit
            // groups; for "fw.2.3.4.tar.bz2" the match is ".2.3.4".
            MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(fwfile, @"(?<!\d)\.\d+\.\d+\.\d+");
            string versionsArray = string.Empty;
            foreach (Match ver in matches)
            {
                // All matches are joined with a trailing space each, so "pkg.1.2.3_x.4.5.6" gives
                // ".1.2.3 .4.5.6 ".
                versionsArray = versionsArray + ver.Value + " ";
            }
            if (!String.IsNullOrEmpty(versionsArray))
            {
                // Drops only the first leading dot and trims, so ".2.3.4 " becomes "2.3.4"; with
                // no match the designer's "---" stays.
                lblNewVersionValue.Text =  versionsArray.Substring(1).Trim();
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Replaces the designer's fixed captions with resource strings; it must run after
        /// InitializeComponent, since it writes to the controls.
        /// </summary>
        private void Localize()
        {
            //This form
            this.Text = Program.ResourceManager.GetString("FirmwareUpdateStatusCaption");
            //Cancel button
            m_CancelButton.Text = Program.ResourceManager.GetString("Cancel");
            //labels
            lblCurrentStateCaption.Text = Program.ResourceManager.GetString("FWUCurrentStatusCaption");
            lbltimeEplpsedCaption.Text = Program.ResourceManager.GetString("FWUtimeEplpsedCaption");
            lblCurrentVersionCaption.Text = Program.ResourceManager.GetString("FWUCurrentVersionCaption");
            lblNewVersionCaption.Text = Program.ResourceManager.GetString("FWUUpdatingVersionCaption");
            lblPreUpdateCaption.Text = Program.ResourceManager.GetString("FWUPreUpdateCaption");
            lblFWSummaryCaption.Text = Program.ResourceManager.GetString("FWUFWSummaryCaption");
            lblFWUpdateProgressCaption.Text = Program.ResourceManager.GetString("FWUFWUpdateProgressCaption");
            lblOldFWVersionCaption.Text = Program.ResourceManager.GetString("OldFirmwareVersionCaption");
            lblFWUpdateStatusCaption.Text = Program.ResourceManager.GetString("FirmwareUpdateStatusCaption");
        }

        /// <summary>
        /// Public start path that enters the machine at RebootDevice with 4, unlike the Start
        /// button, which enters at SendDefaultConfig with 10.
        /// </summary>
        public void StartFWUpdateStateMachine()
        {
            stateMachineStarted = true;
            fWUpdateStateMachine.ChangeState(FWUpdateStateMachine.State.RebootDevice, 4);
            fWUpdateStateMachine.StartStateMachine(oldVersion);
        }

        private void m_ConfirmNewPasscodeTextBox_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void m_OkButton_Click(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// Setting bUnloadForm first lets the Close calls below, and the closing that the button's
        /// Cancel DialogResult causes on a modal form, go through FormClosing.
        /// </summary>
        private void m_CancelButton_Click(object sender, System.EventArgs e)
        {
            bUnloadForm = true;
            // After Done there is nothing to stop, so the machine's memory is released and the
            // form closes with no prompt.
            if (bFWUpdateDone)
            {
                if (fWUpdateStateMachine != null)
                {
                    fWUpdateStateMachine.ReleaseMemory();
                }
                Close();
                return;
            }
            // If the update never started, nothing is done here; a modal form still closes through
            // the button's DialogResult and FormClosing.
            if (stateMachineStarted)
            {
                if (this.ShowMessageBox(
                          Program.ResourceManager.GetString("FWUpdateCancellingMessage"),
                          Program.ResourceManager.GetString("FWUpdateCanceCaption"),
                          MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                          MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // Display warning message before closing form as update is still running
                    this.ShowMessageBox(
                        Program.ResourceManager.GetString("FWUpdateWarningInfoMessage"),
                        Program.ResourceManager.GetString("FWUpdateCaption"),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);

                    // Setting CancelRequested before Close keeps FormClosing from calling this
                    // method again and asking a second time.
                    fWUpdateStateMachine.CancelRequested = true;
                    fWUpdateStateMachine.ReleaseMemory();
                    fWUpdateStateMachine.StopTimers();

                    Close();
                }
                else
                {
                    // FormClosing sees false and sets e.Cancel, so the form stays open even though
                    // the button carries a Cancel DialogResult.
                    bUnloadForm = false;
                }
            }
        }
        private void FWUpdateForm_Load(object sender, EventArgs e)
        {

        }

        private void StatusUpdater_StatusUpdated(Object sender, String e)
        {
        }

        private delegate void AddStatusHandler(FWUpdateStateMachine.State state);

        /// <summary>
        /// Maps each state the machine reports to the status label text, and for end states also
        /// sets the summary, the progress bar and the colors.
        /// </summary>
        private void UpdateStatusLabel(FWUpdateStateMachine.State state)
        {
            
            if (this.InvokeRequired)
            {
                // After this marshaled call returns, the rest runs on the UI thread, so the
                // InvokeRequired branches below take their direct path there.
                this.Invoke(new AddStatusHandler(this.UpdateStatusLabel), new object[] { state });
                return;
            }
            // States with no case keep "NA" as the shown status.
            string onscreenStatus = "NA";
            // Error, Timeout, ConnectionError and ErrorReason re-show this text, so the label
            // keeps naming the step that was running when the update stopped.
            string currentStatus = lblCurrentStatusValue.Text;
            switch (state)
            {
                case FWUpdateStateMachine.State.Done:
                    
                    // Marks success for Cancel and FormClosing; the Cancel button is relabeled
                    // Close because pressing it now only closes.
                    bFWUpdateDone = true;
                  m_CancelButton.Text = Program.ResourceManager.GetString("Close");
                    onscreenStatus = Program.ResourceManager.GetString("FWUpdateStateMachine.State.Done");
                    if (pbFWUpdate.InvokeRequired)
                    {
                        pbFWUpdate.Invoke(new MethodInvoker(delegate { pbFWUpdate.Value = 100; }));
                    }
                    else { 
                    pbFWUpdate.Value = 100;
                    }
                    if (lblFWUpdateSummaryValue.InvokeRequired)
                    {
                        lblFWUpdateSummaryValue.Invoke(new MethodInvoker(delegate { lblFWUpdateSummaryValue.Text = ""; }));
                        lblFWUpdateSummaryValue.Invoke(new MethodInvoker(delegate { lblFWUpdateSummaryValue.Text = Program.ResourceManager.GetString("SoftwareUpdateSuccessText"); }));
                        lblFWUpdateSummaryValue.Invoke(new MethodInvoker(delegate { lblFWUpdateSummaryValue.ForeColor = Color.Black; }));
                    }
                    else
                    {
                        lblFWUpdateSummaryValue.Text = "";
                        lblFWUpdateSummaryValue.Text = Program.ResourceManager.GetString("SoftwareUpdateSuccessText");
                        lblFWUpdateSummaryValue.ForeColor = Color.Black;
                    }
                    break;
                case FWUpdateStateMachine.State.Error:
                    // On Error the bar goes back to 0 and the summary gets three resource lines in
                    // red: the error text, the upload failure text and the warning; then the
                    // machine's memory is released.
                    onscreenStatus = currentStatus;
                    if (lblFWUpdateSummaryValue.InvokeRequired)
                    {
                        lblFWUpdateSummaryValue.Invoke(new MethodInvoker(delegate { pbFWUpdate.Value = 0; })); 
                        lblFWUpdateSummaryValue.Invoke(new MethodInvoker(delegate { lblFWUpdateSummaryValue.Text = Program.ResourceManager.GetString("FWUpdateStateMachine.State.Error") + "\n" + Program.ResourceManager.GetString("SoftwareUploadFailedText") + "\n" + Program.ResourceManager.GetString("FWUpdateWarningInfoMessage"); }));
                        lblFWUpdateSummaryValue.Invoke(new MethodInvoker(delegate { lblFWUpdateSummaryValue.ForeColor = Color.Red; }));
                    }
                    else
                    {
                        pbFWUpdate.Value = 0;
                        lblFWUpdateSummaryValue.Text = Program.ResourceManager.GetString("FWUpdateStateMachine.State.Error") + "\n" + Program.ResourceManager.GetString("SoftwareUploadFailedText") + "\n" + Program.ResourceManager.GetString("FWUpdateWarningInfoMessage");
                        lblFWUpdateSummaryValue.ForeColor = Color.Red;
                    }
                    if (fWUpdateStateMachine != null)
                    {
                        fWUpdateStateMachine.ReleaseMemory();
                    }
                    break;
                case FWUpdateStateMachine.State.Installing:
                    onscreenStatus = Program.ResourceManager.GetString("FWUpdateStateMachine.State.Installing");
                    break;
                case FWUpdateStateMachine.State.Loading:
                    onscreenStatus = Program.ResourceManager.GetString("FWUpdateStateMachine.State.Loading");
                    break;
                case FWUpdateStateMachine.State.RebootDevice:
                    onscreenStatus = Program.ResourceManager.GetString("FWUpdateStateMachine.State.RebootDevice");
                    break;
                case FWUpdateStateMachine.State.Running:
                    onscreenStatus = Program.ResourceManager.GetString("FWUpdateStateMachine.State.Running");
                    break;
                case FWUpdateStateMachine.State.SelectFWFile:
                    onscreenStatus = Program.ResourceManager.GetString("FWUpdateStateMachine.State.SelectFWFile");
                    break;
                case FWUpdateStateMachine.State.Timeout:
                    // Timeout is handled like Error, with the timeout text as the first summary
                    // line.
                    onscreenStatus = currentStatus;
                    if (lblFWUpdateSummaryValue.InvokeRequired)
                    {
                        lblFWUpdateSummaryValue.Invoke(new MethodInvoker(delegate { pbFWUpdate.Value = 0; }));
                        lblFWUpdateSummaryValue.Invoke(new MethodInvoker(delegate { lblFWUpdateSummaryValue.Text = Program.ResourceManager.GetString("FWUpdateStateMachine.State.Timeout") + "\n"  + Program.ResourceManager.GetString("SoftwareUploadFailedText") + "\n" + Program.ResourceManager.GetString("FWUpdateWarningInfoMessage"); }));
                        lblFWUpdateSummaryValue.Invoke(new MethodInvoker(delegate { lblFWUpdateSummaryValue.ForeColor = Color.Red; }));
                    }
                    else
                    {
                        pbFWUpdate.Value = 0;
                        lblFWUpdateSummaryValue.Text = Program.ResourceManager.GetString("FWUpdateStateMachine.State.Timeout") + "\n" + Program.ResourceManager.GetString("SoftwareUploadFailedText") + "\n" + Program.ResourceManager.GetString("FWUpdateWarningInfoMessage");
                        lblFWUpdateSummaryValue.ForeColor = Color.Red;
                    }
                    if (fWUpdateStateMachine != null)
                    {
                        fWUpdateStateMachine.ReleaseMemory();
                    }
                    break;
                case FWUpdateStateMachine.State.TransferUpdate:
                    onscreenStatus = Program.ResourceManager.GetString("FWUpdateStateMachine.State.TransferUpdate");
                    break;
                case FWUpdateStateMachine.State.VersionCheck:
                    onscreenStatus = Program.ResourceManager.GetString("FWUpdateStateMachine.State.VersionCheck");
                    break;
                // ConnectionError and ErrorReason leave the progress bar and summary as they are
                // and only release the machine's memory.
                case FWUpdateStateMachine.State.ConnectionError:
                    onscreenStatus = currentStatus;
                    if (fWUpdateStateMachine != null)
                    {
                        fWUpdateStateMachine.ReleaseMemory();
                    }
                    break;
                case FWUpdateStateMachine.State.ErrorReason:
                    onscreenStatus = currentStatus;
                    if (fWUpdateStateMachine != null)
                    {
                        fWUpdateStateMachine.ReleaseMemory();
                    }
                    break;
                default:
                    break;
            }
            lblCurrentStatusValue.Text = onscreenStatus;
            // Done turns the status green; Error, Timeout and ConnectionError turn it red; every
            // other state keeps the color it already had.
            if (state == FWUpdateStateMachine.State.Done)
            {
                lblCurrentStatusValue.ForeColor = Color.DarkGreen;
            }
            if(state ==  FWUpdateStateMachine.State.Error || state == FWUpdateStateMachine.State.Timeout || state == FWUpdateStateMachine.State.ConnectionError)
            {
                lblCurrentStatusValue.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// The confirmation is asked first, so an empty firmware path is reported only after the
        /// user has answered.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            bool startFWUpdate = false;
            if (this.ShowMessageBox(Program.ResourceManager.GetString("SendToPanelConfirmText"),
                Program.ResourceManager.GetString("ContinueQuestionCaption"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                startFWUpdate = true;
            }
            // A missing path shows a message and returns, whatever the answer was.
            if (string.IsNullOrEmpty(m_fwFile))
            {
                MessageBox.Show(Program.ResourceManager.GetString("SelectFirmwareFileTitle"));
                return;
            }
            if (startFWUpdate)
            {
                if (m_mainWinForm != null)
                {
                    // Drops the main window's panel connection before the update begins.
                    m_mainWinForm.DisconnectFromPanel();
                }
                // Blocks the UI thread for 500 ms between the disconnect and the state machine
                // start.
                System.Threading.Thread.Sleep(500);
                stateMachineStarted = true;
                // Both buttons are disabled so the update cannot be started a second time or get a
                // new file while it runs.
                btnStart.Enabled = false;
                btnSelectFWFile.Enabled = false;
                fWUpdateStateMachine.ChangeState(FWUpdateStateMachine.State.SendDefaultConfig, 10);
                fWUpdateStateMachine.StartStateMachine(oldVersion);
            }
        }

        /// <summary>
        /// The designer hides this button, so the path normally comes from the constructor.
        /// </summary>
        private void btnSelectFWFile_Click(object sender, EventArgs e)
        {
            // Let the user select the firmware files
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = Program.ResourceManager.GetString("SelectFirmwareFileTitle");
                // The filter only offers tar.bz2 files, but a typed name can bypass it, so the
                // extension is checked again below.
                dialog.Filter = ("(*." + "tar.bz2" + ")|*." + "tar.bz2");
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    m_fwFile = dialog.FileName;
                    // Case-insensitive check; "FW.TAR.BZ2" is accepted, while "fw.zip" gives a
                    // warning and clears the path.
                    if (!m_fwFile.EndsWith(".tar.bz2", StringComparison.InvariantCultureIgnoreCase))
                    {
                        this.ShowMessageBox(
                            string.Format(Program.ResourceManager.GetString("InvalidFirmwareFileText"), m_fwFile),
                            Program.ResourceManager.GetString("InvalidFirmwareFileCaption"),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button1);
                        m_fwFile = string.Empty;
                    }
                }
            }
            // Cancelling the dialog keeps the previous path, which is handed to the machine again.
            // A rejected file leaves the machine's FirmwareFile unchanged but m_fwFile empty, so
            // Start refuses.
            if (m_fwFile != string.Empty)
            {
                this.fWUpdateStateMachine.FirmwareFile = m_fwFile;
            }
        }
        #endregion

        /// <summary>
        /// Shows the elapsed-time string exactly as the machine formats it.
        /// </summary>
        private void OnStateElapsedTime(string time)
        {
            if (lblTimeElapsedValue.InvokeRequired)
            {
                lblTimeElapsedValue.Invoke(new MethodInvoker(delegate { lblTimeElapsedValue.Text = time; }));
            }
            else
            {
            lblTimeElapsedValue.Text = time;
            }
        }
        /// <summary>
        /// Values above the bar's Maximum are ignored: with the default Maximum of 100, a report of
        /// 120 leaves the bar where it was.
        /// </summary>
        private void OnPercentageUpdate(int percentage)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdatePercentageHandler(this.OnPercentageUpdate), new object[] { percentage });
            }
            if (pbFWUpdate.InvokeRequired)
            {
                pbFWUpdate.Invoke(new MethodInvoker(delegate { if (percentage <= pbFWUpdate.Maximum) { pbFWUpdate.Value = percentage; } }));
            }
            else
            {
            if (percentage <= pbFWUpdate.Maximum)
            {
                pbFWUpdate.Value = percentage;
            }
        }
        }
        private delegate void UpdatePercentageHandler(int percentage);
        /// <summary>
        /// Replaces the current-version label with what the machine reports, overriding the value
        /// set in the constructor.
        /// </summary>
        private void OnCuFWReceived(string currFW)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateCurrFWHandler(this.OnCuFWReceived), new object[] { currFW });
                return;
            }
            lblCurrentFWVersionValue.Text = currFW;
        }
        private delegate void UpdateCurrFWHandler(string currFW);

        private void OnUpdatingFWPathReceived(string fwpath)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateFWPathHandler(this.OnUpdatingFWPathReceived), new object[] { fwpath });
            }
        }
        private delegate void UpdateFWPathHandler(string percentage);

        private void OnUpdatedFWReceived(string updatedFW)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateTimeHandler(this.OnUpdatedFWReceived), new object[] { updatedFW });
            }
            
        }

        /// <summary>
        /// The answer is shown as the fixed words Yes or No, not as resource strings.
        /// </summary>
        private void OnPreUpdateReceived(bool preupdate)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdatePreUpdateHandler(this.OnPreUpdateReceived), new object[] { preupdate });
                return;
            }
            if (preupdate)
            {
                lblPreUpdateValue.Text = "Yes";
            }
            else
            {
                lblPreUpdateValue.Text = "No";
            }
        }
        /// <summary>
        /// Takes one string, so OnUpdatedFWReceived and OnNewFWReceived also use it to re-invoke
        /// themselves.
        /// </summary>
        private delegate void UpdateTimeHandler(string time);
        /// <summary>
        /// Overwrites the version derived from the file name in the constructor.
        /// </summary>
        private void OnNewFWReceived(string newFW)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateTimeHandler(this.OnNewFWReceived), new object[] { newFW });
                return;
            }
            lblNewVersionValue.Text = newFW;

        }

        private delegate void OldFWPathHandler(string oldFW);
        /// <summary>
        /// Overwrites the old-version label, which until then holds the panel's version or the
        /// constructor argument.
        /// </summary>
        private void OnOldFWReceived(string oldFW)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new OldFWPathHandler(this.OnOldFWReceived), new object[] { oldFW });
                return;
            }
            lblOldFWVersionValue.Text = oldFW;
        }

        private delegate void ErrorReasonHandler(string errorReason);
        /// <summary>
        /// Each of the three steps is marshaled separately through the summary label; the text is
        /// cleared, set to the reason and shown in red.
        /// </summary>
        private void OnErrorReasonReceived(string errorReason)
        {
            
            if (lblFWUpdateSummaryValue.InvokeRequired)
            {
                lblFWUpdateSummaryValue.Invoke(new MethodInvoker(delegate { lblFWUpdateSummaryValue.Text = ""; }));
                lblFWUpdateSummaryValue.Invoke(new MethodInvoker(delegate { lblFWUpdateSummaryValue.Text = errorReason; }));
                lblFWUpdateSummaryValue.Invoke(new MethodInvoker(delegate { lblFWUpdateSummaryValue.ForeColor = Color.Red; }));
            }
            else
            {
                lblFWUpdateSummaryValue.Text = "";
                lblFWUpdateSummaryValue.Text = errorReason;
                lblFWUpdateSummaryValue.ForeColor = Color.Red;
            }
            
        }

        /// <summary>
        /// A close of a running update that did not come through an answered Cancel (the title-bar
        /// close box) first asks as Cancel does. Blocks the close while bUnloadForm is false, which
        /// happens only when the user declines to cancel a running update. Otherwise the state
        /// machine's memory is released before the form goes.
        /// </summary>
        private void FWUpdateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // CancelRequested is checked so a close that comes after an answered Cancel does not
            // ask again. The Cancel handler can set bUnloadForm to false, and the check below
            // reads that.
            if (bUnloadForm && stateMachineStarted && !bFWUpdateDone && !fWUpdateStateMachine.CancelRequested)
            {
                m_CancelButton_Click(sender, e);
            }
            if (bUnloadForm)
            {
                if (fWUpdateStateMachine != null)
                {
                    fWUpdateStateMachine.ReleaseMemory();
                }
                Close();
                return;
            }
             // Keeps the form open after the user declined to cancel the running update.
             e.Cancel = true;
        }
    }
}
