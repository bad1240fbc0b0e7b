/*
 * Holds the state of the main ribbon window. It declares the ribbon, docking, status-bar and
 * tool-strip controls, and the views they host. It also keeps connection state: the connection
 * object and its type, the worker threads, the connect and PPP flags, the SSH port, and the
 * diagnostics bookkeeping per device. Lazily used dialogs, passcode and operator login data, and
 * the working state for certificate retrieval complete it. No methods appear here, so all call
 * order and data flow lives in the code that reads these fields.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;

using Syncfusion.Windows.Forms.Tools;

using VisualHint.SmartPropertyGrid;

using Ixdalin.Utilities.Reflection;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.MAP.Communication.Protocol;
using MCC = Ixdalin.MAP.Communication.Common;
using Ixdalin.VALMEMEX.Win.UI.Views;

namespace Ixdalin.VALMEMEX.Win.UI
{
	/// <summary>
	/// The main form class.
	/// </summary>
	public partial class MainWinForm : RibbonForm
	{
		#region AppBuilder Generated Section
		#region Constants & Enums
		/// <summary>
		/// Two fixed image indices declared together. They are plain numbers rather than image
		/// keys, so they only stay correct while the image list they index keeps the same order.
		/// </summary>
		private const int m_CreateConnectIconIndex = 28, m_DisconnectIconIndex = 90;
		/// <summary>
		/// RegularSshPort is the standard SSH port 22, and PppSshPort is 8022. Both are public
		/// consts, so any other assembly that uses them compiles the values into itself and must be
		/// rebuilt if they change.
		/// </summary>
		public const int RegularSshPort = 22, PppSshPort = 8022;

		#endregion Constants & Enums

		#region Protected Fields
        /// <summary>
        /// None of the control and view fields from here down has an initializer, so each one is
        /// null until code assigns it. Anything that can run before that must not dereference them.
        /// </summary>
        private DockingManager m_DockingManager;
        private RibbonControlAdv m_MainRibbon;
        private PropertiesView m_PropertyPageView;
        private SolutionExplorerView m_PanelExplorerView;
        private ToolStripTabItem m_CommStripTab;
        private ToolStripTabItem m_ReportsStripTab;
        private ToolStripTabItem m_AdminStripTab;
        private ToolStripTabItem m_ReviewStripTab;
        private ToolBoxView m_ToolBoxView;
        private System.Windows.Forms.ImageList m_SmallImageList;
        private DockingClientPanel m_DockingClientPanel;
        private IxdalinListView m_WorkArea;
        private System.Windows.Forms.ToolStripButton m_NewToolStripButton;
        private System.Windows.Forms.ToolStripButton m_OpenToolStripButton;
        private System.Windows.Forms.ToolStripButton m_SaveToolStripButton;
        private System.Windows.Forms.ToolStripButton m_CloseToolStripButton;
        private System.Windows.Forms.ToolStripButton m_ExitToolStripButton;
        private System.Windows.Forms.ToolStripButton m_OptionsToolStripButton;
        private System.Windows.Forms.ImageList m_LargeImageList;
        private ToolStripEx m_ConnectionActionsToolStrip;
        private System.Windows.Forms.ToolStripButton m_SendToolStripButton;
        private System.Windows.Forms.ToolStripButton m_ReceiveToolStripButton;
        private ToolStripEx m_PanelHistoryToolStrip;
        private ToolStripEx m_PanelDiagnosticsToolStrip;
        private ToolStripPanelItem m_DisconnectToolStripPanelItem;
        private ToolStripPanelItem m_DiagnosticsToolStripPanelItem;
        private StatusBarAdv m_StatusBar;
        private StatusBarAdvPanel m_ConnectedStatusBarPanel;
        private System.Windows.Forms.ToolStripDropDownButton m_DisconnectToolStripDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem m_NoRebootToolStripMenuItem;
        private ToolStripEx m_PanelUsersToolStrip;
        private System.Windows.Forms.ToolStripButton m_GetCurrentHistoryToolStripButton;
        private StatusBarAdvPanel m_GeneralStatusBarPanel;
        private ActivityListView m_ActivityListView;
        private PanelHistoryView m_PanelHistoryView;
        private StatusBarAdvPanel m_ProgressStatusBarPanel;
        private ProgressBarAdv m_ProgressBar;
        private ToolStripEx m_DisplaySettingsToolStrip;
        private System.Windows.Forms.ToolStripDropDownButton m_QuickStylesToolStripDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem m_BlueToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_SilverToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_BlackToolStripMenuItem;
        private ErrorListView m_ErrorListView;
        private ToolStripTabItem m_ViewStripTab;
        private ToolStripEx m_StatisticsToolStrip;
        private System.Windows.Forms.ToolStripButton m_CommunicationStatisticsToolStripButton;
        private ToolStripEx m_ValidationToolStrip;
        private System.Windows.Forms.ToolStripButton m_PanelValidateToolStripButton;
        private FindResultsView m_FindResultsView;
        /// <summary>
        /// This is a Windows Forms timer, so its Tick fires on the UI thread and its handlers may
        /// touch controls directly, unlike certificateTimer.
        /// </summary>
        private System.Windows.Forms.Timer m_HistoryDownloadTimer;
        private PropertiesView m_DiagnosticsView;
        private ActionButtonView m_ActionButtonView;
        private System.Windows.Forms.ToolStripButton m_RefreshDiagToolStripButton;
        private System.Windows.Forms.ToolStripDropDownButton m_LanguagesToolStripDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem m_EnglishToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_GermanToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_FrenchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_DutchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_HungarianToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_PolishToolStripMenuItem;
        private ToolStripEx m_ShowHideWindowsToolStrip;
        private ToolStripPanelItem m_ShowHideToolStripPanelItem;
        private ToolStripCheckBox m_PanelExplorerToolStripCheckBox;
        private ToolStripCheckBox m_PropertiesToolStripCheckBox;
        private ToolStripCheckBox m_ToolboxToolStripCheckBox;
        private System.Windows.Forms.ToolStripDropDownButton m_DiagnosticsToolStripDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem m_DiagDetailsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_DiagActionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton m_ListViewsToolStripDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem m_HistoryListToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_ActivityListToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_ErrorListToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_FindResultsToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton m_LayoutsToolStripDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem m_DefaultLayoutToolStripMenuItem;
        private System.Windows.Forms.Timer m_ConnectionWatchdogTimer;
        private System.Windows.Forms.Timer m_FirmwareUpdateWatchdogTimer;
        private System.Windows.Forms.Button m_CancelButton;
        private System.Windows.Forms.ToolStripButton m_PingToolStripButton;
        private OutputWindowView m_OutputView;
        private System.Windows.Forms.ToolStripMenuItem m_OutputToolStripMenuItem;
        /// <summary>
        /// The explicit null is the same as the default for a reference field.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion Protected Fields
        #endregion AppBuilder Generated Section
        #region Private Properties
        /// <summary>
        /// Each form instance creates its own System.Timers.Timer. It starts disabled with the
        /// default 100 ms interval. Its Elapsed event runs on a thread-pool thread unless
        /// SynchronizingObject is set, so handlers that touch controls must marshal to the UI
        /// thread.
        /// </summary>
        private System.Timers.Timer certificateTimer = new System.Timers.Timer();
        /// <summary>
        /// Null until a process is assigned. A Process object holds operating-system handles until
        /// it is disposed.
        /// </summary>
        private Process getCertificateProcess;
        #endregion Private Properties
        #region Fields
        /// <summary>
        /// Zero while no threshold is set: it is smaller than any real duration, so any difference
        /// from the panel's clock counts. (TimeSpan.MinValue overflowed DateTime.Now - threshold.)
        /// </summary>
        private System.TimeSpan m_TimestampThreshold = TimeSpan.Zero;
        /// <summary>
        /// Form state flags. m_FormStateLoaded and m_OkToSelectObject start false, m_InitialLogin is true
        /// until the first login after the start, and m_StopOfficeMenuFromClosing takes the bool default of false.
        /// </summary>
        private bool m_FormStateLoaded = false, m_OkToSelectObject = false, m_InitialLogin = true, m_StopOfficeMenuFromClosing;
        private bool m_ShowHolidaysInCalendar = false;
        private SolutionExplorerView.GroupBarTypes m_LastSelectedGroup;
        /// <summary>
        /// A list of pairs rather than a dictionary, so insertion order is kept and the same int
        /// key may appear more than once.
        /// </summary>
        private List<KeyValuePair<int, string>> m_RecentPanels = new List<KeyValuePair<int, string>>();
        private Ixdalin.VALMEMEX.Domain.ValidationError m_ValidationError = null;
        private FindResult m_FindResult = null;
        private PropertyEnumerator m_PropertyToSelect = null, m_PropertyToExpand = null, m_SmartkeyTagProperty = null;
        /// <summary>
        /// One list of widths per view type. Reading a type not yet added through the indexer
        /// throws KeyNotFoundException, while TryGetValue returns false instead.
        /// </summary>
        private Dictionary<Type, List<int>> m_ColumnWidth = new Dictionary<Type, List<int>>();
        private List<Ixdalin.VALMEMEX.Domain.MessageBox> m_MessageBoxList = new List<Ixdalin.VALMEMEX.Domain.MessageBox>();

        private ConnectTypes m_ConnectionType = ConnectTypes.NOT_DEFINED;
        private Connection m_Connection = null;
        private MCC.ConnectionInfo m_ConnectionInfo = null;
        /// <summary>
        /// Five thread references in one declaration, all null at start; m_CallbackThread has no
        /// initializer but is null by default. A finished thread stays referenced, so a non-null
        /// field does not mean the thread is still running; only IsAlive tells that.
        /// </summary>
        private Thread m_ConnectionThread = null, m_HistoryDownloadThread = null, m_PanelSyncThread = null, m_FirmwareUpdateThread = null, m_CallbackThread;
        /// <summary>
        /// Zero until a download interval is stored.
        /// </summary>
        private int m_SecondsBetweenHistoryDownload = 0;
        /// <summary>
        /// Values are stored as object, so readers must cast them, and value types such as bool or
        /// int are boxed on the way in.
        /// </summary>
        private Dictionary<string, object> m_Status = new Dictionary<string, object>();
        /// <summary>
        /// Diagnostic functions available for each CALDELIO device, keyed by its string identifier.
        /// </summary>
        private Dictionary<string, List<MCC.CaldelioDiagnosticFunctionID>> m_AvailableCaldelioFunctions = new Dictionary<string, List<MCC.CaldelioDiagnosticFunctionID>>();
        /// <summary>
        /// Unlike m_AvailableCaldelioFunctions, this list of pairs can queue the same device string
        /// with several functions, in request order.
        /// </summary>
        private List<KeyValuePair<string, MCC.CaldelioDiagnosticFunctionID>> m_CaldelioDiagFunctionsToRequest = new List<KeyValuePair<string, MCC.CaldelioDiagnosticFunctionID>>();
        /// <summary>
        /// One declaration that creates two separate empty lists; they share no instance.
        /// </summary>
        private List<string> m_DiagSIIDsToRefresh = new List<string>(), m_AutoDetectionSIIDs = new List<string>();
        /// <summary>
        /// Each value is a byte, limited to 0–255. Add throws ArgumentException on a key already
        /// present, while assigning through the indexer overwrites it.
        /// </summary>
        private Dictionary<string, byte> m_LastBlockIds = new Dictionary<string, byte>();
        private Dictionary<string, byte> m_LastBypassIds = new Dictionary<string, byte>();
        private bool m_AllowDiagnosticsView = false, m_AllowActionButtonView = false, m_AllowAreaArmingView = false;
        /// <summary>
        /// All six flags start false, so the form begins disconnected, with sending, receiving and
        /// sync checking all off.
        /// </summary>
        private bool m_CancelConnection = false, m_Connected = false, m_PppConnected = false, m_AllowReceiveFromPanel = false, m_AllowSendToPanel = false, m_CheckSyncInProgress = false;
        /// <summary>
        /// Starts at the literal 22, the same value as RegularSshPort, rather than referring to
        /// that constant.
        /// </summary>
        private int m_SshPort = 22;
        private string m_NicToChangeToDhcpOnDisconnect = null;
        /// <summary>
        /// IntPtr.Zero until a handle value is stored, so comparing with IntPtr.Zero tells whether
        /// one has been set.
        /// </summary>
        private IntPtr m_PppConnection = IntPtr.Zero;
        private string m_PppConnectionName = null;
        private string m_CallbackChallengePhrase = null;
        private string m_Checksum = null;
        /// <summary>
        /// DateTime.MinValue stands for "not yet set". DateTime.Now minus this value is roughly two
        /// thousand years, which fits in a TimeSpan, so the subtraction does not overflow.
        /// </summary>
        private DateTime m_ConnectStartTimestamp = DateTime.MinValue;
        /// <summary>
        /// The form starts in the NotConnected panel state.
        /// </summary>
        private MCC.PanelState m_LastPanelState = MCC.PanelState.NotConnected;
        /// <summary>
        /// Created unsignaled. Once Set, it releases every waiter and stays signaled until Reset is
        /// called, so it must be reset before the next calculation is awaited.
        /// </summary>
        private ManualResetEvent m_ChecksumCalcDoneEvent = new ManualResetEvent(false);
        /// <summary>
        /// Looked up once while the form is being constructed, before the constructor body runs, so
        /// Program.ResourceManager must already be usable then. A later change of UI culture does
        /// not refresh this string. GetString returns null when the resource name is not found.
        /// </summary>
        private string m_NotReceived = Program.ResourceManager.GetString("NotReceived");
        /// <summary>
        /// Each dialog reference below is null until a dialog is created and stored.
        /// </summary>
        private SendToPanelForm m_SendToPanelDlg = null;
        private ReceiveFromPanelForm m_ReceiveFromPanelDlg = null;
        private DeviceFirmwareSelectionForm m_FirmwareSelectionDlg = null;
        private ChangePasscodeForm m_ChangePasscodeDlg = null;
        private ChangePasscodeRulesForm m_ChangePasscodeRulesDlg = null;
        private ChangePasscodeFormBIS m_ChangePasscodeFormBIS = null;
        private PanelNetworkConfigurationForm m_PanelNetworkConfigurationDlg = null;
        private InactivityTimeoutDisconnectForm m_InactivityTimeoutDisconnectDlg = null;

        /// <summary>
        /// Starts empty and lives as long as the form, so text appended to it builds up until it is
        /// cleared.
        /// </summary>
        private StringBuilder sbCertificateData = new StringBuilder();
        /// <summary>
        /// The path is computed once per form instance from the desktop folder and a non-negative
        /// random int. For example, Next() returning 48213 gives &lt;Desktop&gt;\KP_Cert48213.txt.
        /// Two instances can draw the same number and share a path.
        /// </summary>
        private string tempFilePath = (System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop)
                + @"\KP_Cert" + new Random().Next().ToString() + ".txt");
        #endregion Fields
        /// <summary>
        /// These three fields have no initializer, so they start false, the enum's zero value, and
        /// false.
        /// </summary>
        private bool m_bShowMultipleGWDLLWarning;
        private LSNGWFirmwareVersionTypes m_LSNGWFirmwareVersionType;
        private bool m_LastClickedDuplicateValidate;
        #region Passcode Change
        /// <summary>
        /// Both strings are null until a user name and password are stored; operatorLoggedIn starts
        /// false.
        /// </summary>
        private string currUserName;
        private string currPwd;
        private bool operatorLoggedIn = false;

        #endregion
        #region Backup and Restore Methods

        #region Restore
        /// <summary>
        /// Null until a restore passcode dialog is created.
        /// </summary>
        private ChangePasscodeFormImport m_ChangePasscodeForm_Restore;
        #endregion Restore
        #region Backup
        /// <summary>
        /// Null until a backup passcode dialog is created.
        /// </summary>
        private ChangePasscodeFormExport m_ChangePasscodeForm_Backup;
        #endregion Backup

        #endregion Backup and Restore Methods

        private Syncfusion.Windows.Forms.Tools.OfficeSplitButton m_NewPredefinedSplitButton;

        private System.Windows.Forms.ToolStripButton m_PopulatedToolStripButton;
        private System.Windows.Forms.ToolStripButton m_SoftSourcePanelToolStripButton;
        private System.Windows.Forms.ToolStripButton m_IgorPanelToolStripButton;
        private System.Windows.Forms.ToolStripButton m_SimonPanelToolStripButton;
        private System.Windows.Forms.Timer m_LockTimer;
        private AreaArmingView m_AreaArmingView;
        private ToolStripCheckBox m_AreaArmingToolStripCheckBox;
        private ToolStripEx m_OperatorsToolStrip;
        private System.Windows.Forms.ToolStripButton m_OperatorsToolStripButton;
        private System.Windows.Forms.ToolStripButton m_RolesToolStripButton;
        private System.Windows.Forms.ToolStripButton m_LogoutToolStripButton;
        private System.Windows.Forms.Label m_OperatorNameLabel;
        private System.Windows.Forms.ToolStripButton m_BerthaPanelToolStripButton;
        private System.Windows.Forms.ToolStripButton m_OtPanelToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem m_RebootToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_RebootPersistToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_RebootNoPersistToolStripMenuItem;
        #region Manufacture access Indication Values
        /// <summary>
        /// No initializer, so it holds the nested enum's zero value until assigned.
        /// </summary>
        private MainWinForm.ManufactureUserStatusType m_ManufactureUserStatusType;
        #endregion Manufacture access Indication Values
        private System.Windows.Forms.PictureBox m_BackgroundPictureBox;
        private System.Windows.Forms.ToolStripButton m_SaveAsToolStripButton;
        private System.Windows.Forms.ToolStripButton m_ViewStatusToolStripButton;
        private System.Windows.Forms.ToolStripButton m_CheckSyncToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem m_PPPConnectToolStripMenuItem;

        /// <summary>
        /// Null until a language list is assigned; any reader must check for null first.
        /// </summary>
        private List<LanguageTypes> OrignalLanguages;
        private Syncfusion.Windows.Forms.Tools.ToolStripEx m_TasksToolStrip;
        private System.Windows.Forms.ToolStripButton m_NetworkConfigurationToolStripButton;
        private System.Windows.Forms.ToolStripButton m_MapCleanupToolStripButton;
        private Syncfusion.Windows.Forms.Tools.OfficeSplitButton m_ToolsSplitButton;
        private System.Windows.Forms.ToolStripButton m_PublishToolStripButton;
        private Syncfusion.Windows.Forms.Tools.OfficeButton m_ExportToolStripButton;
        private Syncfusion.Windows.Forms.Tools.OfficeButton m_ImportToolStripButton;
        private Syncfusion.Windows.Forms.Tools.OfficeButton m_BackupToolStripButton;
        private Syncfusion.Windows.Forms.Tools.OfficeButton m_RestoreToolStripButton;
        private System.Windows.Forms.ToolStripSeparator m_ToolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator m_ToolStripSeparator2;
        private Syncfusion.Windows.Forms.Tools.SuperAccelerator m_SuperAccelerator;
        private System.Windows.Forms.Label m_LogoutLabel;
        private Syncfusion.Windows.Forms.Tools.SplashPanel m_SplashPanel;
        private System.Windows.Forms.Label m_ToasterInfoMessage;
        private System.Windows.Forms.Label m_ToasterApplicationLabel;
        private System.Windows.Forms.ToolStripDropDownButton m_UpdateSoftwareToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem m_PanelFirmwareUpdateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_DeviceFirmwareUpdateToolStripMenuItem;
        private Syncfusion.Windows.Forms.Tools.SuperToolTip m_SuperToolTip;
        private System.Windows.Forms.ToolStripButton m_ChangePasscodeToolStripButton;
        private System.Windows.Forms.ToolStripDropDownButton m_ConnectToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem m_IpConnectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_LocalConnectToolStripMenuItem;
        
        private System.Windows.Forms.ToolStripButton m_ActivityReportToolStripButton;
        private Syncfusion.Windows.Forms.Tools.ToolStripEx m_ReportsToolStrip;
        private System.Windows.Forms.ToolStripButton m_PanelHistoryReportToolStripButton;
        private System.Windows.Forms.ToolStripButton m_IPCHistoryReportToolStripButton;
        private System.Windows.Forms.ToolStripButton m_AllPanelHistoryReportToolStripButton;
        private System.Windows.Forms.ToolStripButton m_WalkTestReportToolStripButton;
        private System.Windows.Forms.ToolStripButton m_CustomReportToolStripButton;
        private System.Windows.Forms.ToolStripButton m_PanelOnlyToolStripButton;
        private System.Windows.Forms.ToolStripButton m_SmartkeyUsersReportToolStripButton;
        private System.Windows.Forms.ToolStripButton m_DuplicateNamesValidateToolStripButton;
        /// <summary>
        /// Both completion flags start false by default and are spelled as declared.
        /// </summary>
        private bool sendOperationComeplete;
        private bool sendFWUpdateComeplete;
        /// <summary>
        /// Like the other control fields, this is null until assigned.
        /// </summary>
        private System.Windows.Forms.ToolStripButton m_GetCertificateToolStripButton;

        private System.Windows.Forms.ToolStripMenuItem m_ChangeKPLogoMenuItem;
        private System.Windows.Forms.ToolStripButton m_SyncDateTimeToolStripButton;
        private System.Windows.Forms.ToolStripButton m_SearchToolStripButton;
        private Syncfusion.Windows.Forms.Tools.ToolStripEx m_SearchToolStrip;
    }
}
