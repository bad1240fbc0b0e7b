/*
 * Runs a panel firmware update as an asynchronous state machine. ProcessState handles the current
 * State, usually by awaiting a connection or a panel status. It then calls ChangeState and calls
 * itself again for the next state. A timer started in the constructor polls panel status about
 * every 10 seconds into m_panelState, which the waiting loops read. GetConnection opens a panel
 * connection and sets m_connectedToPanel, which WaitForConnection polls; firmware and
 * default-configuration uploads run on a dedicated thread through FileReconciliationProtocol,
 * whose events lead to FWUpdateComplete or RebootDevice. A one-second timer reports elapsed time
 * and progress, forcing Timeout after 30 minutes, and terminal states release the connection and
 * stop the timers.
 */
using Ixdalin.MAP.Communication.Common;
using Ixdalin.MAP.Communication.Protocol;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.Utilities.IO;
using log4net;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// This class performs the firmware update by using the state machine
    /// implementation.
    /// </summary>
    public class FWUpdateStateMachine
    {
        #region enum declarations
        /// <summary>
        /// Defines the firmware update states
        /// </summary>
        public enum State
        {
            /// <summary>
            /// This is the select firmware file state.
            /// </summary>
            SelectFWFile, // 0

            /// <summary>
            /// This state waits for the reboot process to be completed.
            /// </summary>
            RebootDevice,

            /// <summary>
            /// This state initiates the transfer update process.
            /// </summary>
            TransferUpdate,

            /// <summary>
            /// This state waits for the firmware and OS update to complete.
            /// It also reboots and installs the new FW version.
            /// </summary>
            Loading,

            /// <summary>
            /// This state waits for the firmware installation to complete.
            /// </summary>
            Installing,

            /// <summary>
            /// This state waits for the panel to startup.
            /// </summary>
            Running, // 5

            /// <summary>
            /// This state indicates that the version of the panel is different from
            /// the expected version and that the update should be tried again a specified
            /// number of times.  If the retries are exhausted without the FW being correct
            /// the error state will be invoked.
            /// </summary>
            VersionCheck,

            /// <summary>
            /// This is the firmware update error state.
            /// </summary>
            Error,

            /// <summary>
            /// This is the firmware update done state.
            /// </summary>
            Done,

            /// <summary>
            /// This is the firmware update timeout error state.
            /// </summary>
            Timeout,

            /// <summary>
            /// This is the connection error state.
            /// </summary>
            ConnectionError, //10

            /// <summary>
            /// ErrorReason state displays various cause of failure
            /// </summary>
            ErrorReason,

            /// <summary>
            /// Processing this state uploads every file of the "default" folder beside the
            /// executable with a purge instruction; the upload callbacks, not ProcessState, then
            /// move the machine to RebootDevice.
            /// </summary>
            SendDefaultConfig, //12

        }
        #endregion enum declarations

        #region delegate declarations

        /// <summary>
        /// this delegate returns the current state
        /// </summary>
        public delegate void FWUpdateStatusHandler(State state);

        /// <summary>
        /// This delegate returns the time updated in the timeStatus on the fwupdate UI
        /// </summary>
        public delegate void TimeStatusHandler(string time);

        /// <summary>
        /// This delegate returns the FW path
        /// </summary>
        public delegate void UpdatingFWPathHandler(string updatedFW);

        /// <summary>
        /// THis delegate update the fw progress bar on the firmware update  UI
        /// </summary>
        public delegate void PercentageProgressHandler(int percentage);

        /// <summary>
        /// THis delegate returns the FW path
        /// </summary>
        public delegate void UpdatedFWhHandler(string updatingFW);

        /// <summary>
        /// this delegate update PreUpdate control on the firmware update  UI
        /// </summary>
        public delegate void PreupdateValuehHandler(bool preupdate);

        /// <summary>
        /// this delegate returns the current version of the fw
        /// </summary>
        public delegate void CurrentFWHandler(string currentFW);

        /// <summary>
        ///  When pre update is present this delegate returns the new version of the fw
        /// </summary>
        public delegate void NewFWVersionHandler(string newFW);

        /// <summary>
        ///  When pre update is present this delegate returns the previous version of the fw
        /// </summary>
        public delegate void OldFWVersionHandler(string oldFW);

        /// <summary>
        /// Returns the reason fot the failure of any err 
        /// </summary>
        public delegate void ErrorReasonHandler(string errorReason);

        private delegate void RestartTimerHandler(System.Timers.Timer timer);
        #endregion delegate declarations

        #region private members
        // event handler for firmware update status
        public event FWUpdateStatusHandler FWUpdateStatus;

        // updates time on firmware update UI
        public event TimeStatusHandler TimeStatus;

        // path of the fw file
        public event UpdatingFWPathHandler UpdatingFWPath;

        // updates percentage progress bar on firmware update UI
        public event PercentageProgressHandler PercentageProgress;

        // path of the updating fw
        public event UpdatedFWhHandler UpdatedFW;

        // updates 'preupdate' control on firmware update UI
        public event PreupdateValuehHandler PreUpdateFW;

        // current fw version 
        public event CurrentFWHandler CurrentFW;

        // new fw version 
        public event NewFWVersionHandler NewFW;

        // old fw version 
        public event OldFWVersionHandler OldFW;

        // error reason (if any)
        public event ErrorReasonHandler ErrorReason;

        /// <summary>
        /// Current state
        /// </summary>
        private State currentState;

        /// <summary>
        /// current status on firmware update UI
        /// </summary>
        private string m_FWUpdateStateString = string.Empty;

        /// <summary>
        /// time for pre update
        /// </summary>
        private TimeSpan tsPreUpdateTime = TimeSpan.Zero;

        /// <summary>
        /// Timeout in minutes.
        /// </summary>
        private int timeoutDurationMinutes;

        /// <summary>
        /// Total estimated time to complete this task.
        /// </summary>
        private int m_TotalTimeFWUpdate = 30;

        /// <summary>
        /// Get status from Panel
        /// </summary>
        private bool bgetPanelState = true;

        // Connection
        private Connection m_Connection;
        private ManualResetEvent manualEvent = new ManualResetEvent(false);

        // firmware file
        private string m_FirmwareFile;
        /// <summary>
        /// Checked only in RebootDevice, after the wait for the run status; when set, ProcessState
        /// returns there without choosing a next state.
        /// </summary>
        private bool m_CancelRequested;

        // firmware update thread
        private System.Threading.Thread m_FirmwareUpdateThread;

        // retry count in out loop
        private int iretryCount;

        /// <summary>
        /// current fw version on the panel
        /// </summary>
        private string m_CurrentFirmwareNumber = string.Empty;

        /// <summary>
        /// previous fw version
        /// </summary>
        private string m_OldFirmwareNumber = string.Empty;

        /// <summary>
        /// fw version after this update process completes
        /// </summary>
        private string m_NewFirmwareNumber = string.Empty;

        /// <summary>
        /// string of Panel firmware version type
        /// </summary>
        private string m_PanelFirmwareVersion = string.Empty;

        /// <summary>
        /// Current firmware version read from the panel at the end of the process
        /// </summary>
        private string m_CurrentFirmwareNumberAfterVersionCheck = string.Empty;

        /// <summary>
        /// is the VALMEMEX connected to panel through MAP socket
        /// </summary>
        private bool m_connectedToPanel;

        /// <summary>
        /// Latest status reply from the polling thread started in the constructor. It stays null
        /// until the first poll returns, and Loading sets it back to null to wait for a fresh
        /// reply. Every waiting loop therefore tests it for null before reading PanelStatus or
        /// PanelVersion.
        /// </summary>
        private PanelState m_panelState;

        private System.Timers.Timer m_Timer;

        /// <summary>
        /// Interval comes from the panel's FirmwareUpdateTimeoutSeconds and is restarted on each
        /// upload status event; its tick only disables it, so a stalled upload is ended by the
        /// per-state timer rather than by this one.
        /// </summary>
        private System.Timers.Timer m_FirmwareUpdateWatchdogTimer;
        /// <summary>
        /// One-second tick that drives RaiseEventFWProgress; it is created in StartStateMachine, so
        /// it is null until the machine has been started.
        /// </summary>
        private System.Timers.Timer m_TimerRaiseEvent;
        /// <summary>
        /// Status polling timer; it runs from construction onward, so m_panelState can already hold
        /// a reading before StartStateMachine is called.
        /// </summary>
        private System.Timers.Timer m_timerGetpanelState;
        /// <summary>
        /// Per-state timeout whose interval ChangeState sets in minutes; when it elapses,
        /// OnStateTimeout moves the machine to Timeout.
        /// </summary>
        private System.Timers.Timer m_timerStateTimer;
        /// <summary>
        /// Same pattern as the firmware watchdog but for the default-configuration upload, with its
        /// interval taken from ConfigUpdateTimeoutSeconds.
        /// </summary>
        private System.Timers.Timer m_ConfigUpdateWatchdogTimer;

        /// <summary>
        /// state machine start time
        /// </summary>
        private DateTime startTime;
        /// <summary>
        /// Set by the successful-upload handler so that a later error or failure event does not
        /// also call FWUpdateComplete(false); FWUpdate resets it before each transfer.
        /// </summary>
        private bool bfwUpdateComplete;
        /// <summary>
        /// Counts re-transfers started by VersionCheck on a plain version mismatch. Starting at 0,
        /// mismatches raise it to 1, 2 and 3, each followed by a new transfer; the next mismatch,
        /// with 3 &gt; 2, goes to Error, so at most three retries happen. The pre or failsafe path
        /// does not count here.
        /// </summary>
        private int retryCount = 0;
        /// <summary>
        /// Firmware upload protocol built on the current connection inside the upload thread; its
        /// success and error handlers set it to null, and ReleaseMemoryFW disposes it if still set.
        /// </summary>
        private FileReconciliationProtocol m_FileProtocol;
        /// <summary>
        /// Separate protocol instance for the default-configuration upload, so the firmware and
        /// configuration uploads keep their own handlers; ReleaseMemoryFW disposes both.
        /// </summary>
        private FileReconciliationProtocol m_FileProtocolSendcfg;
        /// <summary>
        /// Becomes true when VersionCheck sees a pre or failsafe version, and is passed as-is to
        /// PreUpdateFW subscribers on each later VersionCheck outcome.
        /// </summary>
        private bool PreUpdateFWDone;
        /// <summary>
        /// Set when RebootDevice sees the run status twice. FWUpdate reads it to connect with the
        /// stored panel passcode instead of the fixed one, and clears it so a later retry uses the
        /// fixed passcode.
        /// </summary>
        private bool brebootDone;
        /// <summary>
        /// When true, GetConnection first makes a throwaway Open to read the panel fingerprint from
        /// the exception data. Once VersionCheck sets it, every later connection in this run takes
        /// that path too.
        /// </summary>
        private bool bgetFingerprint;
        /// <summary>
        /// Counts failed Open calls across all GetConnection calls of this instance; at 10 the
        /// machine goes to ConnectionError.
        /// </summary>
        private int retryConnection;
        /// <summary>
        /// Gates the elapsed-time, progress and 30-minute timeout logic in RaiseEventFWProgress, so
        /// none of it runs before StartStateMachine.
        /// </summary>
        private bool bstateMachineStarted;

        private static readonly ILog m_Logger =
       LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Set when the configuration upload reports that a reboot is required, or when the
        /// no-changes handler has requested a reboot itself; RebootDevice then skips connecting and
        /// sending its own reboot request.
        /// </summary>
        private bool rebootdAfterConfig;

        #endregion private members

        #region public properties

        /// <summary>
        /// Firmware update file
        /// </summary>
        public string FirmwareFile
        {
            get { return m_FirmwareFile; }
            set { m_FirmwareFile = value; }
        }

        /// <summary>
        /// Specifies whether cancel has been requested
        /// </summary>
        public bool CancelRequested
        {
            get { return m_CancelRequested; }
            set { m_CancelRequested = value; }
        }

        /// <summary>
        /// current fw version
        /// </summary>
        public string CurrentFirmwareNumber
        {
            get { return m_CurrentFirmwareNumber; }
            set { m_CurrentFirmwareNumber = value; }
        }

        /// <summary>
        /// current fw version after fw update completes
        /// </summary>
        public string CurrentFirmwareNumberAfterVersionCheck
        {
            get { return m_CurrentFirmwareNumberAfterVersionCheck; }
            set { m_CurrentFirmwareNumberAfterVersionCheck = value; }
        }

        /// <summary>
        /// old fw version
        /// </summary>
        public string OldFirmwareNumber
        {
            get { return m_OldFirmwareNumber; }
            set { m_OldFirmwareNumber = value; }
        }

        /// <summary>
        /// new fw version
        /// </summary>
        public string NewFirmwareNumber
        {
            get { return m_NewFirmwareNumber; }
            set { m_NewFirmwareNumber = value; }
        }

        /// <summary>
        /// This property converts the panel's firmware version type to and from a string value
        /// </summary>
        public virtual PanelFirmwareVersionTypes PanelFirmwareVersionType
        {
            // The type is kept only as its string form, so reading it converts
            // m_PanelFirmwareVersion back each time; VersionCheck sets it to Unknown and the
            // firmware-number handler sets it from the panel reply.
            get { return PanelFirmwareVersionOptions.ConvertFromString(m_PanelFirmwareVersion); }
            set { m_PanelFirmwareVersion = PanelFirmwareVersionOptions.ConvertToString(value); }
        }
        #endregion public properties

        #region constructors
        /// <summary>
        /// Sets up the timers, starts status polling at once and derives the expected new version
        /// from the firmware file name; StartStateMachine must be called afterwards to begin the
        /// update.
        /// </summary>
        public FWUpdateStateMachine(string firmwareFile)
        {
            retryCount = 0;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("FWUpdateStateMachine-Constructor");
                LogCaimInfo.WriteLog("FWUpdateStateMachine-Constructor");
            }

           
            // The state timer is not started here, so the first RebootDevice pass has no per-state
            // timeout; only a later ChangeState call starts it, and the 30-minute progress limit
            // still applies.
            currentState = FWUpdateStateMachine.State.RebootDevice;
            timeoutDurationMinutes = 4;

            // create an instance to the panel state timer.
            m_timerStateTimer = new System.Timers.Timer();
            // The state timer, both watchdogs and the polling timer are created and wired once
            // here and live for the whole run; each state only changes intervals or starts and
            // stops them.
            m_timerStateTimer.Elapsed += new ElapsedEventHandler(OnStateTimeout);

            m_FirmwareUpdateWatchdogTimer = new System.Timers.Timer();
            m_FirmwareUpdateWatchdogTimer.Elapsed +=
                new ElapsedEventHandler(OnFirmwareUpdateWatchdogTick);

            m_FirmwareFile = firmwareFile;

            m_ConfigUpdateWatchdogTimer = new System.Timers.Timer();
            m_ConfigUpdateWatchdogTimer.Elapsed +=
             new ElapsedEventHandler(OnConfigUpdateWatchdogTick);


            // Polling interval of 10 seconds; each tick disables the timer and restarts it after
            // the poll, so the gap is 10 seconds plus the poll's own duration.
            m_timerGetpanelState = new System.Timers.Timer();
            m_timerGetpanelState.Interval = 10000;
            m_timerGetpanelState.Elapsed += new ElapsedEventHandler(timer_GetpanelState);
            m_timerGetpanelState.Start();

            if (this.UpdatingFWPath != null)
            {
                UpdatingFWPath(m_FirmwareFile);
            }


            // new fw version
            string firmwareVersion = string.Empty;
            foreach (System.Text.RegularExpressions.Match match in
           System.Text.RegularExpressions.Regex.Matches(
           m_FirmwareFile,
           @"(?<!\d)\.\d+\.\d+\.\d+"))
            {
                firmwareVersion += match.Value + " ";
            }
            // new fw version and trimmed
            if (!string.IsNullOrEmpty(firmwareVersion))
            {
                // Substring(1) drops only the leading dot of the first match. ".2.10.7 " becomes
                // "2.10.7", while two matches ".1.2.3 .4.5.6 " become "1.2.3 .4.5.6" and the
                // second keeps its dot.
                this.m_NewFirmwareNumber = firmwareVersion.Substring(1).Trim();
            }


        }
        #endregion constructors

        #region public methods

        /// <summary>Starts the statemachine.
        /// </summary>
        public void StartStateMachine(string oldVersion)
        {

            // OldFirmwareNumber is only a starting value; RebootDevice replaces it with the
            // version the panel reports after its reboot.
            OldFirmwareNumber = oldVersion;
            // Base for both the on-screen elapsed time and the percentage; VersionCheck moves it
            // forward when a new transfer begins.
            startTime = DateTime.Now;

            // raise event timer
            m_TimerRaiseEvent = new System.Timers.Timer();
            m_TimerRaiseEvent.Elapsed += new ElapsedEventHandler(OnTimeTimeoutRaiseEvent);
            m_TimerRaiseEvent.Interval = 1000;
            m_TimerRaiseEvent.Start();

            bstateMachineStarted = true;
            LogCaimInfo.WriteLog("FW-Update StartStateMachine started");
            // ProcessState is async void, so this returns at its first await and the machine
            // continues on timer and task threads.
            this.ProcessState();

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("FW-Update StartStateMachine started.");
            }
        }

        /// <summary>
        /// Change the state
        /// </summary>
        /// <param name="newState">state value</param>
        /// <param name="newTimeoutMinutes">time</param>
        public void ChangeState(State newState, int newTimeoutMinutes)
        {
            // Every transition goes through here; the running loops of the previous state see
            // currentState change and leave on their next check.
            currentState = newState;
            timeoutDurationMinutes = newTimeoutMinutes;

            // A zero timeout is used for the terminal states and stops the state timer; otherwise
            // the minutes are turned into milliseconds, for example 5 minutes becomes 5 * 60 *
            // 1000 = 300000 ms.
            if (timeoutDurationMinutes != 0)
            {
                m_timerStateTimer.Interval = timeoutDurationMinutes * 60 * 1000;
                if (m_timerStateTimer != null)
                {
                    m_timerStateTimer.Start();
                }
            }
            else
            {
                m_timerStateTimer.Stop();
            }
        }


        /// <summary>
        /// process the states
        /// </summary>
        private async void ProcessState()
        {

            int runcount;
            bool loopRun = true;

            switch (currentState)
            {

                //this will be set when FW version is not proper
                case State.SendDefaultConfig:

                    // Subscribers are told RebootDevice here, not SendDefaultConfig, so the UI
                    // shows a reboot while the configuration is sent.
                    if (this.FWUpdateStatus != null)
                    {
                        this.FWUpdateStatus?.Invoke(State.RebootDevice);
                    }
                               
                    //call wait connection
                    await Task.Delay(TimeSpan.FromSeconds(30));

                    LogCaimInfo.WriteLog("##########  New Session  ##########");
                    LogCaimInfo.WriteLog("Old version : " + this.m_OldFirmwareNumber);
                    LogCaimInfo.WriteLog("New version : " + this.m_NewFirmwareNumber);
                    LogCaimInfo.WriteLog("Panel-ID : " + ValmemexSession.CurrentPanel.SerialNumber);

                    LogCaimInfo.WriteLog("State:SendDefaultConfig");

                    // The old connection is closed before SendDefaultConfig opens its own;
                    // GetConnection would also close it, but only after a five-second pause.
                    if (m_Connection != null)
                    {
                        m_Connection.Close();
                    }

                    // SendDefaultConfig is async void, so this case ends at once; the machine
                    // advances only when an upload callback calls ChangeState.
                    SendDefaultConfig();
                    break;


                //this will be set when firmware update is completed 
                case State.RebootDevice:
                    LogCaimInfo.WriteLog("State:RebootDevice");

                    if (this.FWUpdateStatus != null)
                    {
                        this.FWUpdateStatus?.Invoke(State.RebootDevice);
                    }

                    // Pauses five seconds after reporting the state before any old connection is
                    // closed and the reboot request is sent.
                    await Task.Delay(TimeSpan.FromSeconds(5));

                    if (m_Connection !=null)
                    m_Connection.Close();

                    // After a configuration upload that already caused or requested a reboot, no
                    // new connection or reboot request is made; the case goes straight to waiting
                    // for the panel.
                    if(!rebootdAfterConfig)
                    {
                        //new connection
                        GetConnection(false);

                        //wait for connection
                        await WaitForConnection();

                        if (m_connectedToPanel)
                        {
                            //request reboot
                            m_Connection.RealTimeSocket.Reboot();
                            System.Threading.Thread.Sleep(300);

                            LogCaimInfo.WriteLog("m_Connection.RealTimeSocket.Reboot();");

                            if (m_Connection != null)
                                m_Connection.Close();
                        }
                        else
                        {
                            LogCaimInfo.WriteLog("Connection failed in Reboot");
                        }
                    }

                    LogCaimInfo.WriteLog("Reboot Started. Waiting for a minute...");
                    // Gives the panel 90 seconds to go down and start again before the status is
                    // watched.
                    await Task.Delay(TimeSpan.FromSeconds(90));
                    LogCaimInfo.WriteLog("Waiting for a minute...done");

                    // The loop needs "run" in two readings; since "running" also contains "run",
                    // either status counts. For example, run seen gives runcount 1 and a 10-second
                    // pause, a second sighting gives 2, and the loop ends with brebootDone set. A
                    // state change, such as Timeout, ends the loop early without setting it.
                    runcount = 0;
                    loopRun = true;
                    await Task.Run(async () =>
                     {
                         LogCaimInfo.WriteLog("Waiting for run");

                         while (loopRun)
                         {

                             if (m_panelState != null && m_panelState.PanelStatus.Status.Contains("run"))
                             {
                                 runcount++;
                                 LogCaimInfo.WriteLog("run found!!");
                                 LogCaimInfo.WriteLog("runcount: " + runcount.ToString());
                                 await Task.Delay(10000);
                             }

                             if (runcount > 1)
                             {
                                 brebootDone = true;
                                 loopRun = false;//exit while loop 
                             }
                             else if (currentState != State.RebootDevice)
                             {
                                 loopRun = false;
                             }
                             else
                             {
                                 await Task.Delay(TimeSpan.FromSeconds(1));
                             }

                         }
                     });

                    //cancellation requested?  If yes, return no pending status and exit.
                    if (CancelRequested)
                    {
                        return;
                    }

                    //go to transfer update state
                    if (brebootDone)
                    {
                        // The version read after the reboot replaces the value passed to
                        // StartStateMachine, so logs and OldFW show what the panel actually ran
                        // before the transfer.
                        this.OldFirmwareNumber = m_panelState.PanelVersion.Version;//store for later use

                        // The transfer gets a five-minute state timeout; FWUpdate must reach
                        // Loading through FWUpdateComplete before it elapses.
                        ChangeState(State.TransferUpdate, 5);
                        this.ProcessState();
                    }

                    break;

                case State.TransferUpdate:
                    // Waits 10 seconds before reporting the state and starting the transfer.
                    await Task.Delay(TimeSpan.FromSeconds(10));
                    if (this.FWUpdateStatus != null)
                    {
                        this.FWUpdateStatus?.Invoke(State.TransferUpdate);
                    }

                    LogCaimInfo.WriteLog("State:TransferUpdate-Start");

                    // FWUpdate is async void; it starts the upload thread, whose success or
                    // failure events choose Loading or Error.
                    FWUpdate(this.m_FirmwareFile);
                    break;


                //this will be set when firmware update is in progress
                case State.Loading:
                    if (this.FWUpdateStatus != null)
                    {
                        this.FWUpdateStatus?.Invoke(State.Loading);
                    }

                    LogCaimInfo.WriteLog("State:Loading");

                    if (m_Logger.IsInfoEnabled)
                    {
                        m_Logger.Info("State:Loading");
                    }

                    // in special cases when panel startup is hung
                    this.iretryCount = 0;
                    loopRun = true;
                    while (loopRun)
                    {
                        // An "install" status moves to Installing with a 15-minute timeout.
                        if (m_panelState != null && m_panelState.PanelStatus.Status.Contains("install"))
                        {
                            LogCaimInfo.WriteLog("if...m_panelState != null && m_panelState.PanelStatus.Status.Contains(\"install\")");
                            loopRun = false;

                            ChangeState(State.Installing, 15);
                            this.ProcessState();
                        }
                        else if (m_panelState != null && m_panelState.PanelStatus.Status.Contains("running"))
                        {
                            iretryCount = iretryCount + 1;
                            // Clearing the reading makes the next count wait for a fresh poll.
                            // Readings one to three only count, and the fourth gives 4 > 3 and
                            // moves to Running, which takes roughly four polls, about 40 seconds,
                            // of running status.
                            m_panelState = null;//ignore and get new value
                            LogCaimInfo.WriteLog("iretryCount : " + iretryCount.ToString());
                            LogCaimInfo.WriteLog("else if m_panelState != null && m_panelState.PanelVersion.Version.Contains(\"Pre\") &&  m_panelState.PanelStatus.Status.Contains(\"run\")");
                            if (iretryCount > 3)
                            {
                                LogCaimInfo.WriteLog("if (iretryCount > 3)");

                                loopRun = false;//exit while when retry count reaches 4

                                ChangeState(State.Running, 4);
                                this.ProcessState();
                            }
                        }
                        // Ends the loop both after this case's own transition and when a timeout
                        // or callback has moved the machine elsewhere; otherwise it checks again
                        // each second.
                        if (currentState != State.Loading)
                        {
                            loopRun = false;
                        }
                        else if (loopRun)
                        {
                            await Task.Delay(TimeSpan.FromSeconds(1));
                        }
                    }

                    break;


                //this will be set when firmware update is in progress
                case State.Installing:
                    if (this.FWUpdateStatus != null)
                    {
                        this.FWUpdateStatus?.Invoke(State.Installing);
                    }

                    LogCaimInfo.WriteLog("State:Installing");

                    if (m_Logger.IsInfoEnabled)
                    {
                        m_Logger.Info("State:Installing");
                    }

                    loopRun = true;
                    while (loopRun)
                    {
                        if (m_panelState != null)
                        {
                            // Either "loading" or "running" ends installation, and both lead to
                            // Running with a four-minute timeout.
                            if (m_panelState.PanelStatus.Status.Contains("loading")
                              || m_panelState.PanelStatus.Status.Contains("running"))
                            {
                                loopRun = false;//exit while

                                ChangeState(State.Running, 4);
                                this.ProcessState();
                            }
                        }
                        if (currentState != State.Installing)
                        {
                            loopRun = false;
                        }
                        else if (loopRun)
                        {
                            await Task.Delay(TimeSpan.FromSeconds(1));
                        }
                    }
                    break;


                //this will be set when firmware update is completed 
                case State.Running:
                    if (this.FWUpdateStatus != null)
                    {
                        this.FWUpdateStatus?.Invoke(State.Running);
                    }

                    LogCaimInfo.WriteLog("State:Running");

                    if (m_Logger.IsInfoEnabled)
                    {
                        m_Logger.Info("State:Running");
                    }

                    loopRun = true; // in special cases when panel startup is hung
                    while (loopRun)
                    {
                        // A "running" reading leads to VersionCheck after five more seconds; until
                        // then the loop checks each second and ends if the state changes
                        // elsewhere.
                        if (m_panelState != null &&
                          m_panelState.PanelStatus.Status.Contains("running"))
                        {
                            await Task.Delay(TimeSpan.FromSeconds(5));
                            loopRun = false;//exit while when running

                            ChangeState(State.VersionCheck, 4);
                            this.ProcessState();

                        }
                        else if (currentState != State.Running)
                        {
                            loopRun = false;
                        }
                        else
                        {
                            await Task.Delay(TimeSpan.FromSeconds(1));
                        }
                    }

                    break;

                // verify the version
                case State.VersionCheck:
                    if (this.FWUpdateStatus != null)
                    {
                        this.FWUpdateStatus?.Invoke(State.VersionCheck);
                    }

                    LogCaimInfo.WriteLog("State:VersionCheck");

                    LogCaimInfo.WriteLog("VersionCheck-Before getting RequestPanelFirmwareNumber");
                    LogCaimInfo.WriteLog("CurrentFirmwareNumber: " + CurrentFirmwareNumber);
                    LogCaimInfo.WriteLog("NewFirmwareNumber: " + NewFirmwareNumber);
                    LogCaimInfo.WriteLog("OldFirmwareNumber: " + OldFirmwareNumber);

                    // From now on GetConnection first collects the panel fingerprint, so the
                    // VersionCheck connection and any later transfer use the fingerprint the panel
                    // reports.
                    bgetFingerprint = true;

                    //new connection
                    GetConnection(true);

                    //wait for connection
                    await WaitForConnection();

                    //read current version
                    this.PanelFirmwareVersionType = PanelFirmwareVersionTypes.Unknown;
                    // Both values are cleared before the request so the loop below waits for a
                    // fresh reply from the FirmwareNumberReceived handler rather than an older
                    // one.
                    CurrentFirmwareNumberAfterVersionCheck = string.Empty;
                    m_Connection.RealTimeSocket.RequestPanelFirmwareNumber();

                    LogCaimInfo.WriteLog("RequestPanelFirmwareNumber sent");

                    loopRun = true;
                    while (loopRun)
                    {
                        // Polls once a second for the reply; if a timeout or other path changes
                        // the state first, the case returns without closing the connection or
                        // choosing a next state.
                        if (!string.IsNullOrEmpty(CurrentFirmwareNumberAfterVersionCheck))
                        {
                            LogCaimInfo.WriteLog("PanelFirmwareVersionType received");

                            loopRun = false;
                            LogCaimInfo.WriteLog("CurrentFirmwareNumber: " + CurrentFirmwareNumberAfterVersionCheck);
                            LogCaimInfo.WriteLog("NewFirmwareNumber: " + NewFirmwareNumber);
                        }
                        else if (currentState != State.VersionCheck)
                        {
                            return;
                        }
                        else
                        {
                            await Task.Delay(TimeSpan.FromSeconds(1));
                        }
                    }

                    if (m_Connection != null)
                        m_Connection.Close();

                    // An exact string match with the number taken from the file name ends the
                    // update in Done.
                    if (CurrentFirmwareNumberAfterVersionCheck == NewFirmwareNumber)
                    {
                        if (m_Logger.IsInfoEnabled)
                        {
                            m_Logger.Info("Version Check Done.");
                            m_Logger.Info("Changing to Done state.");

                            LogCaimInfo.WriteLog("Version Check Done.");
                            LogCaimInfo.WriteLog("Changing to Done state.");
                        }

                        if (this.PreUpdateFW != null)
                        {
                            this.PreUpdateFW?.Invoke(PreUpdateFWDone);
                        }

                        ChangeState(State.Done, 0);
                        this.ProcessState();
                    }

                    else if (CurrentFirmwareNumberAfterVersionCheck != NewFirmwareNumber)
                    {
                        // Any version string containing "pre", "Pre", "fail" or "Fail" counts as
                        // an intermediate install, and the same file is transferred again without
                        // counting a retry.
                        if (CurrentFirmwareNumberAfterVersionCheck.Contains("pre") || CurrentFirmwareNumberAfterVersionCheck.Contains("Pre")
                         || CurrentFirmwareNumberAfterVersionCheck.Contains("fail") || CurrentFirmwareNumberAfterVersionCheck.Contains("Fail"))
                        {
                            LogCaimInfo.WriteLog("VersionCheck-Contains pre or failsafe");
                            LogCaimInfo.WriteLog("pre update / failsafe update");
                            if (m_Logger.IsInfoEnabled)
                            {
                                m_Logger.Info("VersionCheck-Contains pre or failsafe");
                                m_Logger.Info("pre update / failsafe update");
                            }

                            loopRun = false;
                            PreUpdateFWDone = true;

                            if (this.PercentageProgress != null)
                            {
                                this.PercentageProgress?.Invoke(10);
                            }

                            // reset the pre update time 
                            TimeSpan tsPreUpdate = DateTime.Now - startTime;
                            tsPreUpdateTime = tsPreUpdate;
                            startTime = DateTime.Now;

                            // set interval time after 'preupdate'
                            m_TimerRaiseEvent.Interval = 1000;
                            m_TimerRaiseEvent.Start();

                            LogCaimInfo.WriteLog("VersionCheck-PreUpdateStarted");

                            if (m_Logger.IsInfoEnabled)
                            {
                                m_Logger.Info("VersionCheck-PreUpdateStarted");
                            }

                            if (this.PreUpdateFW != null)
                            {
                                this.PreUpdateFW?.Invoke(PreUpdateFWDone);
                            }

                            ChangeState(State.TransferUpdate, 5);
                            this.ProcessState();

                        }
                        else if (CurrentFirmwareNumberAfterVersionCheck.Contains("develop"))
                        {
                            LogCaimInfo.WriteLog("develop branch build-found");

                            if (m_Logger.IsInfoEnabled)
                            {
                                m_Logger.Info("develop branch build-found");
                            }

                            if (this.PreUpdateFW != null)
                            {
                                this.PreUpdateFW?.Invoke(PreUpdateFWDone);
                            }

                            ChangeState(State.Done, 0);
                            this.ProcessState();
                        }
                        //first 8 chars only version check
                        else if(CurrentFirmwareNumberAfterVersionCheck.Length >= 8 && NewFirmwareNumber == CurrentFirmwareNumberAfterVersionCheck.Substring(0, 8))
                        {
                            LogCaimInfo.WriteLog("CurrentFirmwareNumberAfterVersionCheck contains additional chars after version number. Version match found.");

                            ChangeState(State.Done, 0);
                            this.ProcessState();
                        }
                        else if (retryCount <= 2)
                        {
                            LogCaimInfo.WriteLog("PanretryCount <= 2 & sending FW");
                            LogCaimInfo.WriteLog("FW version differs");

                            if (m_Logger.IsInfoEnabled)
                            {
                                m_Logger.Info("PanretryCount <= 2 & sending FW");
                                m_Logger.Info("FW version differs");
                            }

                            retryCount++;
                            if (this.PercentageProgress != null)
                            {
                                this.PercentageProgress?.Invoke(10);
                            }
                            // reset the pre update time 
                            TimeSpan tsPreUpdate = DateTime.Now - startTime;
                            tsPreUpdateTime = tsPreUpdate;
                            startTime = DateTime.Now;

                            // set interval time after 'preupdate'
                            m_TimerRaiseEvent.Interval = 1000;
                            m_TimerRaiseEvent.Start();

                            if (this.PreUpdateFW != null)
                            {
                                this.PreUpdateFW?.Invoke(PreUpdateFWDone);
                            }

                            ChangeState(State.TransferUpdate, 5);
                            this.ProcessState();

                        }
                        else if (retryCount > 2)
                        {
                            ChangeState(State.Error, 0);
                            this.ProcessState();
                        }
                    }

                    else
                    {
                        // version check failed
                        LogCaimInfo.WriteLog("VersionCheck-Error");

                        if (m_Logger.IsInfoEnabled)
                        {
                            m_Logger.Info("VersionCheck-Error");
                        }

                        ChangeState(State.Error, 0);
                        this.ProcessState();
                    }

                    break;

                //this will be set when firmware update is failed
                case State.Error:
                    if (this.FWUpdateStatus != null)
                    {
                        this.FWUpdateStatus?.Invoke(State.Error);
                    }

                    LogCaimInfo.WriteLog("State:Error");

                    if (m_Logger.IsInfoEnabled)
                    {
                        m_Logger.Info("State:Error");
                    }

                    // Error, Done, Timeout and ConnectionError all end the run this way. The
                    // connection and upload protocols are released, and every timer, status
                    // polling included, is stopped; none of these cases calls ChangeState again.
                    ReleaseMemory();
                    this.StopTimersLocal();
                    break;

                //this will be set when firmware update is completed 
                case State.Done:
                    LogCaimInfo.WriteLog("State:Done");

                    if (m_Logger.IsInfoEnabled)
                    {
                        m_Logger.Info("Fw Update Done");
                    }

                    if (this.FWUpdateStatus != null)
                    {
                        // Done is reported before the connection is released and the timers are
                        // stopped; VersionCheck has already set a zero timeout, so the state timer
                        // is idle.
                        this.FWUpdateStatus?.Invoke(State.Done);
                    }

                    ReleaseMemory();
                    this.StopTimersLocal();
                    break;

                //when timeout occurs this will set 
                case State.Timeout:
                    if (this.FWUpdateStatus != null)
                    {
                        this.FWUpdateStatus?.Invoke(State.Timeout);
                    }

                    LogCaimInfo.WriteLog("State:Timeout");

                    if (m_Logger.IsInfoEnabled)
                    {
                        m_Logger.Info("State:Timeout");
                    }

                    ReleaseMemory();
                    this.StopTimersLocal();
                    break;

                // when any MAP connection error occurs, this will be set
                case State.ConnectionError:
                    if (this.FWUpdateStatus != null)
                    {
                        this.FWUpdateStatus?.Invoke(State.ConnectionError);
                    }

                    LogCaimInfo.WriteLog("State:ConnectionError");

                    if (m_Logger.IsInfoEnabled)
                    {
                        m_Logger.Info("State:ConnectionError");
                    }

                    ReleaseMemory();
                    this.StopTimersLocal();
                    break;

                default:
                    // Reached for ErrorReason, which has no case here, and for any value outside
                    // the enum.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Event raised when the timeout has occured
        /// </summary>
        private void OnStateTimeout(object source, ElapsedEventArgs e)
        {
            // Runs on a timer thread when a state has exceeded the minutes given to ChangeState;
            // any loop still waiting in that state ends on its next check.
            LogCaimInfo.WriteLog("OnStateTimeout");

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("OnStateTimeout");
            }

            //execute timeout scenario here
            ChangeState(State.Timeout, 0);
            this.ProcessState();

            m_timerStateTimer.Stop();
        }

        /// <summary>
        /// Raise event timer.
        /// </summary>
        private void OnTimeTimeoutRaiseEvent(object source, ElapsedEventArgs e)
        {
            // Called once per second by m_TimerRaiseEvent to refresh the time, progress and
            // current version shown to subscribers.
            this.RaiseEventFWProgress();
        }

        /// <summary>
        /// Opens a new connection to the panel.
        /// </summary>
        private async void GetConnection(bool resetPasscode)
        {
            // Cleared first so WaitForConnection waits for this new connection, not a flag left
            // from the previous one.
            m_connectedToPanel = false;

            if (m_Connection != null)
            {
                m_Connection.Close();
                m_Connection = null;

                // Waits five seconds after closing an old connection before a new one is built.
                await Task.Delay(TimeSpan.FromSeconds(5));
            }
            LogCaimInfo.WriteLog("GetConnection");

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("GetConnection");
            }

            //map connection port numbers
            const int udpPort = 6792;
            const int mapPathPort = 6793;
            const int filePort = 6794;
            const int firmwarePort = 6795;
            const int authenticationPort = 6796;
            const int loggingPort = 6797;

            m_Connection = null;
            try
            {
                m_Connection = new Connection();
            }
            catch(Exception ex)
            {
                LogCaimInfo.WriteLog("m_Connection = new Connection(); exception :" + ex.Message);
            }

            m_Connection.Hostname = ValmemexSession.CurrentPanel.PanelIpAddress;
            m_Connection.SshPort = ValmemexSession.CurrentPanel.PanelPortNumber;

            //setting to maximum time
            m_Connection.InactivityTimeoutMilliseconds = 1800000;

            m_Connection.SetPort(SocketTypes.Udp, udpPort);
            m_Connection.SetPort(SocketTypes.MapPath, mapPathPort);
            m_Connection.SetPort(SocketTypes.File, filePort);
            m_Connection.SetPort(SocketTypes.Firmware, firmwarePort);
            m_Connection.SetPort(SocketTypes.Authentication, authenticationPort);
            m_Connection.SetPort(SocketTypes.Logging, loggingPort);

            //if needed to get fingerprint
            string fingerPrint = string.Empty;
            // In the fingerprint path, an Open is made only so that its exception can carry the
            // panel fingerprint in Data["PanelFingerPrint"]. The connection is then closed and
            // five seconds pass, and only a non-empty fingerprint is set on the connection.
            // Otherwise the stored fingerprint of the current panel is used.
            if (bgetFingerprint)
            {
                try
                {
                    if (resetPasscode)
                    {
                        //always 002, always 9999999 while fw update
                        m_Connection.Open("002", "9999999");
                    }
                    else
                    {
                        m_Connection.Open("002", ValmemexSession.CurrentPanel.VALMEMEXPasscode);
                    }
                }
                catch (Exception ex)
                {
                    LogCaimInfo.WriteLog("FingerPrint exception : " + ex.Message);
                    if (ex.Data != null && ex.Data["PanelFingerPrint"] != null)
                    {
                        fingerPrint = ex.Data["PanelFingerPrint"].ToString();
                    }
                }
                finally
                {
                    if (m_Connection != null)
                    {
                        m_Connection.Close();
                    }
                    await Task.Delay(TimeSpan.FromSeconds(5));
                }

                if (m_Connection != null && !string.IsNullOrEmpty(fingerPrint))
                {
                    m_Connection.FingerPrint = fingerPrint;
                    LogCaimInfo.WriteLog("m_Connection.FingerPrint " + fingerPrint);
                }
            }
            else if (m_Connection != null)
            {
                m_Connection.FingerPrint = ValmemexSession.CurrentPanel.FingerPrint;
            }


            // Disconnected has two handlers; this one closes the connection and the later one only
            // logs.
            m_Connection.Disconnected += delegate (object sender2, EventArgs e2)
            {
                if (m_Connection != null)
                {
                    m_Connection.Close();
                }

                return;
            };

            // Maps the failure code to a localized message; any code not listed leaves it empty.
            // The message goes to ErrorReason and the machine ends in ConnectionError, which
            // releases the connection and stops all timers.
            m_Connection.AuthenticationFailed += delegate (object sender2, AuthenticationResponseReceivedEventArgs e2)
                {
                    if (m_Logger.IsInfoEnabled)
                    {
                        m_Logger.Info("AuthenticationFailed");
                        LogCaimInfo.WriteLog("AuthenticationFailed");
                    }

                    m_Connection.Close();
                    string failedAuthMessage = string.Empty;
                    switch (e2.AuthenticationErrorCodeType)
                    {



                        case AuthenticationErrorCodeTypes.AreaArmed:
                            failedAuthMessage = Program.ResourceManager.GetString("Anareaisarmedinpanel");
                            break;
                        case AuthenticationErrorCodeTypes.KeypadAuthorizationFailed:
                            failedAuthMessage = string.Format(Program.ResourceManager.GetString("KeypadAuthorizationError"), GlobalizedResourceManager.GetString("MapSecurityPanel.AuthConnection.DisplayName")); ;
                            break;
                        case AuthenticationErrorCodeTypes.InvalidLogin:
                            failedAuthMessage = Program.ResourceManager.GetString("InvalidLogin");
                            break;
                        case AuthenticationErrorCodeTypes.InvalidTimeModelID:                        
                            failedAuthMessage = Program.ResourceManager.GetString("InvalidTimeModelID");
                            break;
                        case AuthenticationErrorCodeTypes.InvalidUserType:
                            failedAuthMessage = Program.ResourceManager.GetString("InvalidUserType");
                            break;
                        case AuthenticationErrorCodeTypes.LoginFailed:                  
                            failedAuthMessage = Program.ResourceManager.GetString("LogInFailedReasonUnknown");
                            break;
                        case AuthenticationErrorCodeTypes.NoTimeModelAssigned:                       
                            failedAuthMessage = Program.ResourceManager.GetString("NoModelAssignedForDay");
                            break;
                        case AuthenticationErrorCodeTypes.NotAuthorized:                       
                            failedAuthMessage = Program.ResourceManager.GetString("NotAuthorized");
                            break;
                        case AuthenticationErrorCodeTypes.OperationFailed:                      
                            failedAuthMessage = Program.ResourceManager.GetString("OperationFailedVALMEMEXProgrammingUserInfo");
                            break;
                        case AuthenticationErrorCodeTypes.PanelBusy:                        
                            failedAuthMessage = Program.ResourceManager.GetString("PanelStartupIncompleteTryLater");
                            break;
                        case AuthenticationErrorCodeTypes.PasscodeLengthExceeded:                 
                            failedAuthMessage = Program.ResourceManager.GetString("PasscodeLengthExceeded");
                            break;
                        case AuthenticationErrorCodeTypes.PasscodeLengthZero:
                            failedAuthMessage = Program.ResourceManager.GetString("PasscodeLengthZero");
                            break;
                        case AuthenticationErrorCodeTypes.PasscodeNotFound:
                            failedAuthMessage = Program.ResourceManager.GetString("PasscodeNotFound");
                            break;
                        case AuthenticationErrorCodeTypes.PasscodeNotNumeric:                            
                            failedAuthMessage = Program.ResourceManager.GetString("PasscodeNotNumeric");
                            break;
                        case AuthenticationErrorCodeTypes.PasscodeNotUnique:                           
                            failedAuthMessage = Program.ResourceManager.GetString("PasscodeNotUnique");
                            break;
                        case AuthenticationErrorCodeTypes.TooManyInvalidLoginAttempts:                            
                            failedAuthMessage = Program.ResourceManager.GetString("TooManyInvalidLoginAttempts");
                            break;
                        case AuthenticationErrorCodeTypes.UserAlreadyLoggedIn:                           
                            failedAuthMessage = Program.ResourceManager.GetString("UserAlreadyLoggedIn");
                            break;
                        case AuthenticationErrorCodeTypes.UserDatabaseAlreadyLocked:                        
                            failedAuthMessage = Program.ResourceManager.GetString("UserDatabaseAlreadyLocked");
                            break;
                        case AuthenticationErrorCodeTypes.UserDatabaseEmpty:                      
                            failedAuthMessage = Program.ResourceManager.GetString("UserDatabaseEmpty");
                            break;
                        case AuthenticationErrorCodeTypes.UserDatabaseOperationFailed:                   
                            failedAuthMessage = Program.ResourceManager.GetString("UserDatabaseOperationFailed");
                            break;
                        case AuthenticationErrorCodeTypes.UserExpired:                            
                            failedAuthMessage = Program.ResourceManager.GetString("UserExpiredorNotActivated");
                            break;
                        case AuthenticationErrorCodeTypes.UserIDLengthExceeded:                     
                            failedAuthMessage = Program.ResourceManager.GetString("UserIDLengthExceeded");
                            break;
                        case AuthenticationErrorCodeTypes.UserIDLengthZero:                           
                            failedAuthMessage = Program.ResourceManager.GetString("UserIDLengthZero");
                            break;
                        case AuthenticationErrorCodeTypes.UserLoginnotallowedatthistime:                      
                            failedAuthMessage = Program.ResourceManager.GetString("UserLoginnotallowedatthistimeTrylater");
                            break;
                        case AuthenticationErrorCodeTypes.UserNotFound:                           
                            failedAuthMessage = Program.ResourceManager.GetString("UserNoLongerExists");
                            break;
                        case AuthenticationErrorCodeTypes.VisibleNumbersExceeded:                          
                            failedAuthMessage = Program.ResourceManager.GetString("VisibleDigitsExceeded");
                            break;
                        case AuthenticationErrorCodeTypes.VisibleNumber:                     
                            failedAuthMessage = Program.ResourceManager.GetString("VisibleNumberofDigitsofUserIDcannotbeZero");
                            break;

                    }

                    if (this.ErrorReason != null)
                    {
                        this.ErrorReason?.Invoke(failedAuthMessage);
                    }
                    ChangeState(State.ConnectionError, 0);
                    this.ProcessState();
                };

            // Sets heartbeats to a 20-second interval with a 60-second timeout and tells the panel
            // its heartbeat period. It waits 10 more seconds before marking the connection ready,
            // so WaitForConnection sees it only on a later 30-second poll.
            m_Connection.AuthenticationSuccessful += async delegate (object sender, EventArgs e)
            {
                LogCaimInfo.WriteLog("AuthenticationSuccessful");

                m_Connection.HeartbeatIntervalMilliseconds = 20000;
                m_Connection.HeartbeatTimeoutMilliseconds = 60000;
                m_Connection.RealTimeSocket.SetHeartbeatPeriod(600);

                await Task.Delay(TimeSpan.FromSeconds(10));

                m_connectedToPanel = true;
                return;

            };

            //The Connection can receive a "bad packet".
            //For now, do nothing and continue
            m_Connection.RealTimeSocket.BadDataReceived += delegate (object sender, Packet packet)
            {
                return;
            };

            m_Connection.HeartbeatTimeout += delegate (object sender, EventArgs e)
            {
                LogCaimInfo.WriteLog("m_Connection.HeartbeatTimeout");
                if (m_Connection != null)
                {
                    m_Connection.Close();
                }
                return;
            };

            // Inactivity resets the watchdog instead of closing, so the connection survives the
            // long waits between states.
            m_Connection.InactivityTimeout += delegate (object sender, EventArgs e)
            {
                LogCaimInfo.WriteLog("m_Connection.InactivityTimeout");
                if (m_Connection != null)
                {
                    m_Connection.ResetInactivityWatchdog();
                }
                return;
            };

            m_Connection.ConnectionLost += delegate (object sender, EventArgs e)
            {
                LogCaimInfo.WriteLog(" m_Connection.ConnectionLost");
                if (m_Connection != null)
                {
                    m_Connection.Close();
                }
                return;
            };

            m_Connection.Disconnected += delegate (object sender, EventArgs e)
            {
                LogCaimInfo.WriteLog(" m_Connection.Disconnected");    
                return;
            };

            // The panel reply is turned into the version type and back into a string. That string
            // fills CurrentFirmwareNumberAfterVersionCheck, which the VersionCheck loop waits for,
            // and it is assigned even when m_Connection is null.
            m_Connection.RealTimeSocket.FirmwareNumberReceived += delegate (object sender, FirmwareNumberReceivedEventArgs e)
            {
                LogCaimInfo.WriteLog("PanelFirmwareVersionType Handler");

                if (m_Connection != null)
                {
                    this.PanelFirmwareVersionType = PanelFirmwareVersionOptions.ConvertFromString(e.FirmwareNumber.ToString());
                }

                CurrentFirmwareNumberAfterVersionCheck =
                PanelFirmwareVersionOptions.ConvertToString(PanelFirmwareVersionType);

                LogCaimInfo.WriteLog("CurrentFirmwareNumberAfterVersionCheck : " + CurrentFirmwareNumberAfterVersionCheck);
            };

            // The real Open runs on a background task. After success the task waits 30 more
            // seconds, which the caller does not wait for. After a failure retryConnection grows:
            // below 10 a new GetConnection follows after 60 seconds, and at 10 the machine goes to
            // ConnectionError. The counter is never reset, so the limit covers the whole run.
            await Task.Run(async () =>
            {
                try
                {
                    if (resetPasscode)
                    {
                        //always 002, always 9999999 while fw update
                        m_Connection.Open("002", "9999999");
                        LogCaimInfo.WriteLog("m_Connection.Open IF success");
                        await Task.Delay(TimeSpan.FromSeconds(30));
                    }
                    else
                    {
                        m_Connection.Open("002", ValmemexSession.CurrentPanel.VALMEMEXPasscode);
                        LogCaimInfo.WriteLog("m_Connection.Open ELSE success");
                        await Task.Delay(TimeSpan.FromSeconds(30));
                    }
                }
                catch (Exception ex)
                {
                    LogCaimInfo.WriteLog("m_Connection.Open Exception :" + ex.Message);

                    retryConnection++;
                    if (retryConnection < 10)
                    {
                        LogCaimInfo.WriteLog("Retry connection again : " + retryConnection.ToString());
                        await Task.Delay(TimeSpan.FromSeconds(60));
                        GetConnection(resetPasscode);
                    }
                    if (retryConnection >= 10)
                    {
                        if (this.ErrorReason != null)
                        {
                            this.ErrorReason(ex.Message);
                        }
                        ChangeState(State.ConnectionError, 0);
                        this.ProcessState();
                    }
                }
            });
        }
        
        /// <summary>
        /// Performs a firmware update for the specified file.
        /// </summary>
        public async void FWUpdate(string firmwareFile)
        {
            if (m_Connection != null)
                m_Connection.Close();

            LogCaimInfo.WriteLog("FWUpdate Enter");

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("FWUpdate");
            }

            bfwUpdateComplete = false;

            // Right after RebootDevice the stored panel passcode is used and brebootDone is
            // cleared; any later transfer, such as a retry from VersionCheck, uses the fixed
            // passcode.
            if (brebootDone)
            {
                brebootDone = false;

                //new connection
                GetConnection(false);

                //wait for connection
                await WaitForConnection();
            }
            else
            {
                //new connection
                GetConnection(true);

                //wait for connection
                await WaitForConnection();
            }

            // With no connection or an empty file name, no upload starts and no state change is
            // made here; the five-minute TransferUpdate timeout then moves the machine to Timeout.
            if (m_connectedToPanel && !string.IsNullOrEmpty(firmwareFile))
            {
                m_FirmwareUpdateThread = new System.Threading.Thread(new System.Threading.ThreadStart(delegate
               {
                   try
                   {
                       m_FileProtocol = new FileReconciliationProtocol(m_Connection);

                       // Each status event restarts the watchdog countdown from its full interval.
                       m_FileProtocol.OnStatus += delegate (object sender2, StatusEventArgs e2)
                       {
                           RestartTimer(m_FirmwareUpdateWatchdogTimer);
                           return;
                       };

                       LogCaimInfo.WriteLog(" FW-1");

                       m_FileProtocol.OnError += delegate (object sender2, Exception ex)
                       {
                           LogCaimInfo.WriteLog(" m_FileProtocol.OnError ex:" + ex.Message);

                           m_FirmwareUpdateWatchdogTimer.Enabled = false;
                           m_FileProtocol = null;

                           // A failure after success has already been reported is not turned into
                           // Error. Note that ErrorReason is raised only after FWUpdateComplete
                           // has already moved the machine to Error.
                           if (!bfwUpdateComplete)
                           {
                               FWUpdateComplete(false);
                           }

                           if (this.ErrorReason != null)
                           {
                               this.ErrorReason(ex.Message);
                           }
                           return;
                       };

                       m_FileProtocol.OnFailedSoftwareUpload += delegate (object sender2, FailedSoftwareUploadEventArgs e2)
                       {
                           LogCaimInfo.WriteLog("m_FileProtocol.OnFailedSoftwareUpload");

                           if (this.ErrorReason != null)
                           {
                               this.ErrorReason(e2.FailReason);
                           }

                           if (!bfwUpdateComplete)
                           {
                               FWUpdateComplete(false);
                           }
                           return;
                       };

                       m_FileProtocol.OnSuccessfulSoftwareUpload += delegate (object sender2, EventArgs e2)
                       {
                           LogCaimInfo.WriteLog("m_FileProtocol.OnSuccessfulSoftwareUpload");

                           // The flag is set before the watchdog is disabled and
                           // FWUpdateComplete(true) moves the machine to Loading, so later error
                           // events do not override the success.
                           bfwUpdateComplete = true;

                           m_FirmwareUpdateWatchdogTimer.Enabled = false;
                           m_FileProtocol = null;
                           FWUpdateComplete(true);
                           return;
                       };

                       // Seconds from the panel settings become milliseconds; for example 600
                       // seconds gives an interval of 600000 ms.
                       m_FirmwareUpdateWatchdogTimer.Interval = (ValmemexSession.CurrentPanel.FirmwareUpdateTimeoutSeconds * 1000);
                       // Start the watchdog timer.
                       RestartTimer(m_FirmwareUpdateWatchdogTimer);

                       // This call uploads the .bfw file and also handles the configuration
                       // reconciliation with the panel.
                       try
                       {
                           LogCaimInfo.WriteLog("firmwareFile :" + firmwareFile);

                           m_FileProtocol.UploadSoftwareFile(firmwareFile, string.Empty);
                       }
                       catch(Exception ex)
                       {
                           LogCaimInfo.WriteLog("m_FileProtocol Exception :" + ex.Message);

                           if (this.ErrorReason != null)
                           {
                               this.ErrorReason(ex.Message);
                           }

                           m_FirmwareUpdateWatchdogTimer.Enabled = false;
                           FWUpdateComplete(false);
                       }
                   }
                   catch
                   {
                   }

                   // The reference is cleared when the thread's delegate returns; FWUpdateComplete
                   // clears it too.
                   m_FirmwareUpdateThread = null;
               }));

                m_FirmwareUpdateThread.Start();
            }
        }

        /// <summary>
        /// This will transfer default configuration
        /// </summary>
        public async void SendDefaultConfig()
        {

            LogCaimInfo.WriteLog("SendDefaultConfig");

            //new connection
            GetConnection(false);

            //wait for connection
            await WaitForConnection();

            // Without a connection nothing is uploaded and no state change is made here.
            if (m_connectedToPanel)//afte probable disconnect
            {
                LogCaimInfo.WriteLog("SendDefaultConfig-Connection success");

                //create folder and copy default config
                string m_ConfigFolder = IOUtility.CreateNewRepository("Upload");

                string defaultPath =
                Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "default");

                // Passed unchanged to UploadAllConfigurationFiles as its instruction argument.
                string purgeInstructions = "Purge PersistentData.bdb 255";

                // Only files directly inside the "default" folder are copied; File.Copy without
                // the overwrite flag throws if a file of the same name already exists in the
                // upload folder.
                foreach (string file in Directory.GetFiles(defaultPath))
                {
                    string targetFile = Path.GetFileName(file);
                    string destinationFile = Path.Combine(m_ConfigFolder, targetFile);

                    File.Copy(file, destinationFile);
                }


                m_FirmwareUpdateThread = new System.Threading.Thread(new System.Threading.ThreadStart(delegate
                {
                    try
                    {
                        m_FileProtocolSendcfg = new FileReconciliationProtocol(m_Connection);

                        m_FileProtocolSendcfg.OnStatus += delegate (object sender2, StatusEventArgs e2)
                        {
                            RestartTimer(m_ConfigUpdateWatchdogTimer);
                            return;
                        };

                        LogCaimInfo.WriteLog(" SendDefaultConfig-1");

                        // An upload error is only reported; the state is left unchanged, so only
                        // the state timer, if running, moves the machine on.
                        m_FileProtocolSendcfg.OnError += delegate (object sender2, Exception ex)
                        {
                            LogCaimInfo.WriteLog(" m_FileProtocolSendcfg.OnError ex:" + ex.Message);

                            if (this.ErrorReason != null)
                            {
                                this.ErrorReason(ex.Message);
                            }
                            return;
                        };

                        m_FileProtocolSendcfg.OnSuccessNoRebootRequired += delegate (object sender, EventArgs e)
                        {
                            m_ConfigUpdateWatchdogTimer.Enabled = false;

                            LogCaimInfo.WriteLog("OnSuccessNoRebootRequired");
                            return;
                        };

                        // A required reboot is only recorded here; RebootDevice then skips its own
                        // reboot request once OnConfigurationUploadComplete moves the machine
                        // there.
                        m_FileProtocolSendcfg.OnSuccessRebootRequired += delegate (object sender, RebootEventArgs e)
                        {
                            m_ConfigUpdateWatchdogTimer.Enabled = false;

                            rebootdAfterConfig = true;
                            LogCaimInfo.WriteLog("OnSuccessRebootRequired :rebootdAfterConfig:" + rebootdAfterConfig.ToString());
                            return;
                        };

                        // Completion of the configuration upload moves to RebootDevice with a
                        // four-minute timeout.
                        m_FileProtocolSendcfg.OnConfigurationUploadComplete += delegate (object sender, EventArgs e)
                        {
                            m_ConfigUpdateWatchdogTimer.Enabled = false;

                            LogCaimInfo.WriteLog("OnConfigurationUploadComplete");

                            //state machine
                            ChangeState(State.RebootDevice, 4);
                            this.ProcessState();

                            return;
                        };

                        //when already have same config
                        m_FileProtocolSendcfg.OnSuccessNoChanges += delegate (object sender, EventArgs e)
                        {
                            m_ConfigUpdateWatchdogTimer.Enabled = false;

                            LogCaimInfo.WriteLog("OnSuccessNoChanges");

                            if (m_Connection != null)
                            {

                                LogCaimInfo.WriteLog("OnSuccessNoChanges-m_Connection.RealTimeSocket.Reboot();");
                                //request reboot
                                m_Connection.RealTimeSocket.Reboot();
                                System.Threading.Thread.Sleep(300);


                                rebootdAfterConfig = true;

                                ChangeState(State.RebootDevice, 4);
                                this.ProcessState();


                                return;
                            }

                            LogCaimInfo.WriteLog("OnSuccessNoChanges-Connection error");

                            //state machine
                            ChangeState(State.RebootDevice, 4);
                            this.ProcessState();

                            return;
                        };



                        m_ConfigUpdateWatchdogTimer.Interval = (ValmemexSession.CurrentPanel.ConfigUpdateTimeoutSeconds * 1000);

                        //start the watchdog timer.
                        RestartTimer(m_ConfigUpdateWatchdogTimer);

                        try
                        {
                            LogCaimInfo.WriteLog("m_FileProtocol.UploadAllConfigurationFiles");

                            m_FileProtocolSendcfg.UploadAllConfigurationFiles(m_ConfigFolder, purgeInstructions);
                        }
                        catch (Exception ex)
                        {
                            LogCaimInfo.WriteLog("m_FileProtocol Exception :" + ex.Message);

                            if (this.ErrorReason != null)
                            {
                                this.ErrorReason(ex.Message);
                            }

                            m_ConfigUpdateWatchdogTimer.Enabled = false;                          
                            FWUpdateComplete(false);
                        }
                        
                    }
                    catch
                    {
                    }

                    m_FirmwareUpdateThread = null;
                }));

                m_FirmwareUpdateThread.Start();
            }
        }

        /// <summary>
        /// Firmware update watchdog tick.
        /// </summary>
        private void OnFirmwareUpdateWatchdogTick(object sender, EventArgs e)
        {
            // The watchdog tick only logs and stops itself; it does not change the state.
            LogCaimInfo.WriteLog("OnFirmwareUpdateWatchdogTick");

            m_FirmwareUpdateWatchdogTimer.Enabled = false;
        }

        private void OnConfigUpdateWatchdogTick(object sender, EventArgs e)
        {
            // Like the firmware watchdog, this only logs and disables the timer.
            LogCaimInfo.WriteLog("OnConfigUpdateWatchdogTick");

            m_ConfigUpdateWatchdogTimer.Enabled = false;
        }



        /// <summary>
        /// firmware update complete
        /// </summary>
        /// <param name="fwUpdateComplete">true when the upload succeeded</param>
        private void FWUpdateComplete(Boolean fwUpdateComplete)
        {
            // The connection and upload protocols are released before the next state, so Loading
            // relies only on polled status and VersionCheck opens a new connection. Success leads
            // to Loading with a 10-minute timeout; failure leads to Error.
            m_FirmwareUpdateThread = null;
            ReleaseMemory();

            if (fwUpdateComplete == true)
            {
                ChangeState(State.Loading, 10);
                this.ProcessState();
            }
            else
            {
                ChangeState(State.Error, 0);
                this.ProcessState();
            }
        }

        /// <summary>
        /// Update the progress bar and current time elapsed
        /// </summary>
        private void RaiseEventFWProgress()
        {
            // Before StartStateMachine only the current-version update below runs.
            if (bstateMachineStarted)
            {
                //elapsed time
                TimeSpan ts = DateTime.Now - startTime;

                // hh:mm:ss time display
                if (this.TimeStatus != null)
                {
                    // The shown time adds the elapsed time of the phase before the last
                    // VersionCheck restart to the current phase.
                    this.TimeStatus(((ts + tsPreUpdateTime).ToString(@"hh\:mm\:ss")));
                }

                //calculate percentage progress
                int progressPercentage = (Int32)(ts.TotalMinutes / m_TotalTimeFWUpdate * 100);

                // progress bar UI - time refresh 
                if (this.PercentageProgress != null)
                {
                    this.PercentageProgress(progressPercentage);
                }

                // reached 30 minutes
                if (ts.TotalMinutes >= m_TotalTimeFWUpdate)
                {
                    ChangeState(State.Timeout, 0);
                    this.ProcessState();
                    m_timerStateTimer.Stop();
                    m_TimerRaiseEvent.Enabled = false;
                }
            }

            //if panel state is available, update the current version
            if (m_panelState != null && this.CurrentFW != null)
            {
                // Whenever a status reading exists, subscribers get the version it reports, even
                // before StartStateMachine.
                this.CurrentFW(m_panelState.PanelVersion.Version);
            }
        }

        /// <summary>
        /// Disposes both upload protocols and closes the connection, setting each reference to
        /// null, so the next GetConnection builds everything anew.
        /// </summary>
        private void ReleaseMemoryFW()
        {
            if (m_FileProtocol != null)
            {
                m_FileProtocol.Dispose();
                m_FileProtocol = null;
            }
            if (m_FileProtocolSendcfg != null)
            {
                m_FileProtocolSendcfg.Dispose();
                m_FileProtocolSendcfg = null;
            }

            if (this.m_Connection != null)
            {
                m_Connection.Close();
                m_Connection = null;
            }
        }

        /// <summary>
        /// Stops the operation of the timers
        /// </summary>
        private void StopTimersLocal()
        {
            if (m_Timer != null)
            {
                m_Timer.Stop();
            }

            if (m_FirmwareUpdateWatchdogTimer != null)
            {
                m_FirmwareUpdateWatchdogTimer.Stop();
            }

            if (m_TimerRaiseEvent != null)
            {
                m_TimerRaiseEvent.Stop();
            }

            if (m_timerGetpanelState != null)
            {
                m_timerGetpanelState.Stop();
            }

            if (m_timerStateTimer != null)
            {
                m_timerStateTimer.Stop();
            }

            // Clearing the flag keeps the polling thread from restarting its timer and from
            // logging further readings.
            bgetPanelState = false;
        }

        /// <summary>
        /// Release all the used memory
        /// </summary>
        public void ReleaseMemory()
        {
            // Public entry used by the terminal states and FWUpdateComplete; it releases the
            // protocols and the connection.
            ReleaseMemoryFW();
        }

        /// <summary>
        /// Stops the operation of the timers
        /// </summary>
        public void StopTimers()
        {
            // Public entry to stop all timers, the same as the terminal states do.
            StopTimersLocal();
        }

        /// <summary>
        /// Restart the timer.
        /// </summary>
        private void RestartTimer(System.Timers.Timer timer)
        {
            // Disabling and then enabling again makes the timer count its full interval anew from
            // now.
            timer.Enabled = false;
            timer.Interval = timer.Interval;
            timer.Enabled = true;
        }

        /// <summary>
        /// read panel current state
        /// </summary>
        private void timer_GetpanelState(object source, ElapsedEventArgs e)
        {
            // Disabled first so no second poll starts while this one runs on its own thread; the
            // timer is restarted only after the query returns and only while bgetPanelState is
            // true.
            this.m_timerGetpanelState.Enabled = false;
            System.Threading.Thread thread = new System.Threading.Thread(delegate ()
            {
                // get the panel version  
                try
                {
                    // three sec timeout 
                    // must use connection class
                    m_panelState =
                    Connection.GetPanelState(ValmemexSession.CurrentPanel.PanelIpAddress,
                    ValmemexSession.CurrentPanel.PanelPortNumber, 3000);

                    // A failed query leaves the previous reading in place, since the exception is
                    // ignored before m_panelState is replaced.
                    if (m_panelState != null && bgetPanelState)
                    {
                        LogCaimInfo.WriteLog("m_panelState :" + m_panelState.PanelStatus.Status + "; Version : " + m_panelState.PanelVersion.Version);
                    }
                }
                catch (Exception) { }

                if (bgetPanelState)
                {
                    RestartTimer(m_timerGetpanelState);
                }

            });
            thread.Start();
        }

        /// <summary>
        /// wait process for connection
        /// </summary>
        private async Task WaitForConnection()
        {
            //loop run
            bool loopRun = true;
            // Counts the 30-second waits only for the log line.
            int runcount = 0;

            await Task.Run(async () =>
            {
                LogCaimInfo.WriteLog("Waiting for connection");

                while (loopRun)
                {

                    if (m_connectedToPanel)
                    {
                        LogCaimInfo.WriteLog("Connected!!");
                        LogCaimInfo.WriteLog("runcount: " + runcount.ToString());
                        loopRun = false;
                    }
                    else
                    {
                        ++runcount;
                        await Task.Delay(30000);
                    }

                }
            });
        }


        #endregion private methods
    }
}
