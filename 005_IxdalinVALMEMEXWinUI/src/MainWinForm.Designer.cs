namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class MainWinForm : Syncfusion.Windows.Forms.Tools.RibbonForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWinForm));
            Syncfusion.Windows.Forms.Tools.CaptionButtonsCollection CaptionButtonsCollection1 = new Syncfusion.Windows.Forms.Tools.CaptionButtonsCollection();
            Syncfusion.Windows.Forms.Tools.CaptionButtonsCollection CaptionButtonsCollection2 = new Syncfusion.Windows.Forms.Tools.CaptionButtonsCollection();
            Syncfusion.Windows.Forms.Tools.CaptionButtonsCollection CaptionButtonsCollection3 = new Syncfusion.Windows.Forms.Tools.CaptionButtonsCollection();
            Syncfusion.Windows.Forms.Tools.CaptionButtonsCollection CaptionButtonsCollection4 = new Syncfusion.Windows.Forms.Tools.CaptionButtonsCollection();
            Syncfusion.Windows.Forms.Tools.CaptionButtonsCollection CaptionButtonsCollection5 = new Syncfusion.Windows.Forms.Tools.CaptionButtonsCollection();
            Syncfusion.Windows.Forms.Tools.CaptionButtonsCollection CaptionButtonsCollection6 = new Syncfusion.Windows.Forms.Tools.CaptionButtonsCollection();
            Syncfusion.Windows.Forms.Tools.CaptionButtonsCollection CaptionButtonsCollection7 = new Syncfusion.Windows.Forms.Tools.CaptionButtonsCollection();
            Syncfusion.Windows.Forms.Tools.CaptionButtonsCollection CaptionButtonsCollection8 = new Syncfusion.Windows.Forms.Tools.CaptionButtonsCollection();
            Syncfusion.Windows.Forms.Tools.CaptionButtonsCollection CaptionButtonsCollection9 = new Syncfusion.Windows.Forms.Tools.CaptionButtonsCollection();
            Syncfusion.Windows.Forms.Tools.CaptionButtonsCollection CaptionButtonsCollection10 = new Syncfusion.Windows.Forms.Tools.CaptionButtonsCollection();
            Syncfusion.Windows.Forms.Tools.CaptionButtonsCollection CaptionButtonsCollection11 = new Syncfusion.Windows.Forms.Tools.CaptionButtonsCollection();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo1 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.Office2013ColorTable Office2013ColorTable1 = new Syncfusion.Windows.Forms.Tools.Office2013ColorTable();
            this.m_DockingManager = new Syncfusion.Windows.Forms.Tools.DockingManager(this.components);
            this.m_SmallImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_PropertyPageView = new Ixdalin.VALMEMEX.Win.UI.PropertiesView();
            this.m_PanelExplorerView = new Ixdalin.VALMEMEX.Win.UI.SolutionExplorerView();
            this.m_ToolBoxView = new Ixdalin.VALMEMEX.Win.UI.ToolBoxView();
            this.m_ErrorListView = new Ixdalin.VALMEMEX.Win.UI.ErrorListView();
            this.m_ActivityListView = new Ixdalin.VALMEMEX.Win.UI.ActivityListView();
            this.m_PanelHistoryView = new Ixdalin.VALMEMEX.Win.UI.PanelHistoryView();
            this.m_FindResultsView = new Ixdalin.VALMEMEX.Win.UI.FindResultsView();
            this.m_DiagnosticsView = new Ixdalin.VALMEMEX.Win.UI.PropertiesView();
            this.m_ActionButtonView = new Ixdalin.VALMEMEX.Win.UI.ActionButtonView();
            this.m_OutputView = new Ixdalin.VALMEMEX.Win.UI.OutputWindowView();
            this.m_AreaArmingView = new Ixdalin.VALMEMEX.Win.UI.Views.AreaArmingView();
            this.m_MainRibbon = new Syncfusion.Windows.Forms.Tools.RibbonControlAdv();
            this.m_CommStripTab = new Syncfusion.Windows.Forms.Tools.ToolStripTabItem();
            this.m_ConnectionActionsToolStrip = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.m_PingToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_ConnectToolStripButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.m_IpConnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_LocalConnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_PPPConnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_SendToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_ReceiveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_DisconnectToolStripPanelItem = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.m_DisconnectToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.m_NoRebootToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_RebootToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_RebootPersistToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_RebootNoPersistToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_UpdateSoftwareToolStripButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.m_PanelFirmwareUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_DeviceFirmwareUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ChangeKPLogoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_CheckSyncToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_PanelHistoryToolStrip = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.m_GetCurrentHistoryToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_PanelUsersToolStrip = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.m_ChangePasscodeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_PanelDiagnosticsToolStrip = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.m_DiagnosticsToolStripPanelItem = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.m_RefreshDiagToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_ViewStatusToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_GetCertificateToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_ReportsStripTab = new Syncfusion.Windows.Forms.Tools.ToolStripTabItem();
            this.m_ReportsToolStrip = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.m_CustomReportToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_PanelHistoryReportToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_IPCHistoryReportToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_AllPanelHistoryReportToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_WalkTestReportToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_ActivityReportToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_SmartkeyUsersReportToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_AdminStripTab = new Syncfusion.Windows.Forms.Tools.ToolStripTabItem();
            this.m_OperatorsToolStrip = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.m_OperatorsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_RolesToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_ReviewStripTab = new Syncfusion.Windows.Forms.Tools.ToolStripTabItem();
            this.m_ValidationToolStrip = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.m_PanelValidateToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_DuplicateNamesValidateToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_StatisticsToolStrip = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.m_CommunicationStatisticsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_TasksToolStrip = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.m_NetworkConfigurationToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_MapCleanupToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_SyncDateTimeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_SearchToolStrip = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.m_SearchToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_ViewStripTab = new Syncfusion.Windows.Forms.Tools.ToolStripTabItem();
            this.m_ShowHideWindowsToolStrip = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.m_ShowHideToolStripPanelItem = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
            this.m_PanelExplorerToolStripCheckBox = new Syncfusion.Windows.Forms.Tools.ToolStripCheckBox();
            this.m_PropertiesToolStripCheckBox = new Syncfusion.Windows.Forms.Tools.ToolStripCheckBox();
            this.m_ToolboxToolStripCheckBox = new Syncfusion.Windows.Forms.Tools.ToolStripCheckBox();
            this.m_AreaArmingToolStripCheckBox = new Syncfusion.Windows.Forms.Tools.ToolStripCheckBox();
            this.m_DiagnosticsToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.m_DiagDetailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_DiagActionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ListViewsToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.m_HistoryListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ActivityListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ErrorListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_FindResultsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_OutputToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_DisplaySettingsToolStrip = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.m_LanguagesToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.m_EnglishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_GermanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_FrenchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_DutchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_HungarianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_PolishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_QuickStylesToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.m_BlueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_SilverToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_BlackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_LayoutsToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.m_DefaultLayoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_NewToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_NewPredefinedSplitButton = new Syncfusion.Windows.Forms.Tools.OfficeSplitButton();
            this.m_PopulatedToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_SoftSourcePanelToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_IgorPanelToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_SimonPanelToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_BerthaPanelToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_OtPanelToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_PanelOnlyToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_OpenToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_SaveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_SaveAsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_PublishToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_ToolsSplitButton = new Syncfusion.Windows.Forms.Tools.OfficeSplitButton();
            this.m_ExportToolStripButton = new Syncfusion.Windows.Forms.Tools.OfficeButton();
            this.m_ImportToolStripButton = new Syncfusion.Windows.Forms.Tools.OfficeButton();
            this.m_BackupToolStripButton = new Syncfusion.Windows.Forms.Tools.OfficeButton();
            this.m_RestoreToolStripButton = new Syncfusion.Windows.Forms.Tools.OfficeButton();
            this.m_ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_CloseToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_ExitToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_LogoutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_OptionsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_SplashPanel = new Syncfusion.Windows.Forms.Tools.SplashPanel();
            this.m_ToasterApplicationLabel = new System.Windows.Forms.Label();
            this.m_ToasterInfoMessage = new System.Windows.Forms.Label();
            this.m_DockingClientPanel = new Syncfusion.Windows.Forms.Tools.DockingClientPanel();
            this.m_WorkArea = new Ixdalin.VALMEMEX.Win.UI.IxdalinListView();
            this.m_LargeImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_StatusBar = new Syncfusion.Windows.Forms.Tools.StatusBarAdv();
            this.m_GeneralStatusBarPanel = new Syncfusion.Windows.Forms.Tools.StatusBarAdvPanel();
            this.m_ProgressStatusBarPanel = new Syncfusion.Windows.Forms.Tools.StatusBarAdvPanel();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_ProgressBar = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv();
            this.m_ConnectedStatusBarPanel = new Syncfusion.Windows.Forms.Tools.StatusBarAdvPanel();
            this.m_HistoryDownloadTimer = new System.Windows.Forms.Timer(this.components);
            this.m_ConnectionWatchdogTimer = new System.Windows.Forms.Timer(this.components);
            this.m_FirmwareUpdateWatchdogTimer = new System.Windows.Forms.Timer(this.components);
            this.m_LockTimer = new System.Windows.Forms.Timer(this.components);
            this.m_BackgroundPictureBox = new System.Windows.Forms.PictureBox();
            this.m_SuperAccelerator = new Syncfusion.Windows.Forms.Tools.SuperAccelerator(this);
            this.m_OperatorNameLabel = new System.Windows.Forms.Label();
            this.m_LogoutLabel = new System.Windows.Forms.Label();
            this.m_SuperToolTip = new Syncfusion.Windows.Forms.Tools.SuperToolTip(this);
            ((System.ComponentModel.ISupportInitialize)(this.m_DockingManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_MainRibbon)).BeginInit();
            this.m_MainRibbon.SuspendLayout();
            this.m_CommStripTab.Panel.SuspendLayout();
            this.m_ConnectionActionsToolStrip.SuspendLayout();
            this.m_PanelHistoryToolStrip.SuspendLayout();
            this.m_PanelUsersToolStrip.SuspendLayout();
            this.m_PanelDiagnosticsToolStrip.SuspendLayout();
            this.m_ReportsStripTab.Panel.SuspendLayout();
            this.m_ReportsToolStrip.SuspendLayout();
            this.m_AdminStripTab.Panel.SuspendLayout();
            this.m_OperatorsToolStrip.SuspendLayout();
            this.m_ReviewStripTab.Panel.SuspendLayout();
            this.m_ValidationToolStrip.SuspendLayout();
            this.m_StatisticsToolStrip.SuspendLayout();
            this.m_TasksToolStrip.SuspendLayout();
            this.m_SearchToolStrip.SuspendLayout();
            this.m_ViewStripTab.Panel.SuspendLayout();
            this.m_ShowHideWindowsToolStrip.SuspendLayout();
            this.m_DisplaySettingsToolStrip.SuspendLayout();
            this.m_SplashPanel.SuspendLayout();
            this.m_DockingClientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusBar)).BeginInit();
            this.m_StatusBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_GeneralStatusBarPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ProgressStatusBarPanel)).BeginInit();
            this.m_ProgressStatusBarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ProgressBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ConnectedStatusBarPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BackgroundPictureBox)).BeginInit();
            this.SuspendLayout();
            // m_DockingManager
            this.m_DockingManager.ActiveCaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.m_DockingManager.AutoHideTabFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.m_DockingManager.DockLayoutStream = ((System.IO.MemoryStream)(resources.GetObject("m_DockingManager.DockLayoutStream")));
            this.m_DockingManager.DockTabFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.m_DockingManager.DragProviderStyle = Syncfusion.Windows.Forms.Tools.DragProviderStyle.VS2010;
            this.m_DockingManager.FullCaptionsInAutoHideMode = true;
            this.m_DockingManager.HostControl = this;
            this.m_DockingManager.ImageList = this.m_SmallImageList;
            this.m_DockingManager.InActiveCaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.m_DockingManager.MetroButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_DockingManager.MetroCaptionColor = System.Drawing.Color.White;
            this.m_DockingManager.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            this.m_DockingManager.MetroSplitterBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(159)))), ((int)(((byte)(183)))));
            this.m_DockingManager.Office2007Theme = Syncfusion.Windows.Forms.Office2007Theme.Silver;
            this.m_DockingManager.ReduceFlickeringInRtl = false;
            this.m_DockingManager.ThemesEnabled = true;
            this.m_DockingManager.VisualStyle = Syncfusion.Windows.Forms.VisualStyle.Office2010Silver;
            this.m_DockingManager.NewDockStateEndLoad += new System.EventHandler(this.OnDockingManagerNewDockStateEndLoad);
            this.m_DockingManager.CaptionButtons.Add(new Syncfusion.Windows.Forms.Tools.CaptionButton(Syncfusion.Windows.Forms.Tools.CaptionButtonType.Close, "CloseButton"));
            this.m_DockingManager.CaptionButtons.Add(new Syncfusion.Windows.Forms.Tools.CaptionButton(Syncfusion.Windows.Forms.Tools.CaptionButtonType.Pin, "PinButton"));
            this.m_DockingManager.CaptionButtons.Add(new Syncfusion.Windows.Forms.Tools.CaptionButton(Syncfusion.Windows.Forms.Tools.CaptionButtonType.Menu, "MenuButton"));
            this.m_DockingManager.CaptionButtons.Add(new Syncfusion.Windows.Forms.Tools.CaptionButton(Syncfusion.Windows.Forms.Tools.CaptionButtonType.Maximize, "MaximizeButton"));
            this.m_DockingManager.CaptionButtons.Add(new Syncfusion.Windows.Forms.Tools.CaptionButton(Syncfusion.Windows.Forms.Tools.CaptionButtonType.Restore, "RestoreButton"));
            this.m_DockingManager.SetDockLabel(this.m_PanelExplorerView, "Panel Explorer");
            this.m_DockingManager.SetEnableDocking(this.m_PanelExplorerView, true);
            CaptionButtonsCollection1.MergeWith(this.m_DockingManager.CaptionButtons,false);
            this.m_DockingManager.SetCustomCaptionButtons(this.m_PanelExplorerView, CaptionButtonsCollection1);
            this.m_DockingManager.SetDockLabel(this.m_PropertyPageView, "Properties");
            this.m_DockingManager.SetEnableDocking(this.m_PropertyPageView, true);
            CaptionButtonsCollection2.MergeWith(this.m_DockingManager.CaptionButtons,false);
            this.m_DockingManager.SetCustomCaptionButtons(this.m_PropertyPageView, CaptionButtonsCollection2);
            this.m_DockingManager.SetDockLabel(this.m_ToolBoxView, "Toolbox");
            this.m_DockingManager.SetEnableDocking(this.m_ToolBoxView, true);
            CaptionButtonsCollection3.MergeWith(this.m_DockingManager.CaptionButtons,false);
            this.m_DockingManager.SetCustomCaptionButtons(this.m_ToolBoxView, CaptionButtonsCollection3);
            this.m_DockingManager.SetDockLabel(this.m_PanelHistoryView, "History");
            this.m_DockingManager.SetDockIcon(this.m_PanelHistoryView, 105);
            this.m_DockingManager.SetEnableDocking(this.m_PanelHistoryView, true);
            CaptionButtonsCollection4.MergeWith(this.m_DockingManager.CaptionButtons,false);
            this.m_DockingManager.SetCustomCaptionButtons(this.m_PanelHistoryView, CaptionButtonsCollection4);
            this.m_DockingManager.SetDockLabel(this.m_ActivityListView, "Activity");
            this.m_DockingManager.SetDockIcon(this.m_ActivityListView, 32);
            this.m_DockingManager.SetEnableDocking(this.m_ActivityListView, true);
            CaptionButtonsCollection5.MergeWith(this.m_DockingManager.CaptionButtons,false);
            this.m_DockingManager.SetCustomCaptionButtons(this.m_ActivityListView, CaptionButtonsCollection5);
            this.m_DockingManager.SetDockLabel(this.m_ErrorListView, "Error List");
            this.m_DockingManager.SetDockIcon(this.m_ErrorListView, 106);
            this.m_DockingManager.SetEnableDocking(this.m_ErrorListView, true);
            CaptionButtonsCollection6.MergeWith(this.m_DockingManager.CaptionButtons,false);
            this.m_DockingManager.SetCustomCaptionButtons(this.m_ErrorListView, CaptionButtonsCollection6);
            this.m_DockingManager.SetDockLabel(this.m_FindResultsView, "Find Results");
            this.m_DockingManager.SetDockIcon(this.m_FindResultsView, 33);
            this.m_DockingManager.SetEnableDocking(this.m_FindResultsView, true);
            CaptionButtonsCollection7.MergeWith(this.m_DockingManager.CaptionButtons,false);
            this.m_DockingManager.SetCustomCaptionButtons(this.m_FindResultsView, CaptionButtonsCollection7);
            this.m_DockingManager.SetDockLabel(this.m_DiagnosticsView, "Diagnostics");
            this.m_DockingManager.SetEnableDocking(this.m_DiagnosticsView, true);
            this.m_DockingManager.SetHiddenOnLoad(this.m_DiagnosticsView, true);
            CaptionButtonsCollection8.MergeWith(this.m_DockingManager.CaptionButtons,false);
            this.m_DockingManager.SetCustomCaptionButtons(this.m_DiagnosticsView, CaptionButtonsCollection8);
            this.m_DockingManager.SetDockLabel(this.m_ActionButtonView, "Available Actions");
            this.m_DockingManager.SetEnableDocking(this.m_ActionButtonView, true);
            this.m_DockingManager.SetHiddenOnLoad(this.m_ActionButtonView, true);
            CaptionButtonsCollection9.MergeWith(this.m_DockingManager.CaptionButtons,false);
            this.m_DockingManager.SetCustomCaptionButtons(this.m_ActionButtonView, CaptionButtonsCollection9);
            this.m_DockingManager.SetDockLabel(this.m_OutputView, "Output");
            this.m_DockingManager.SetDockIcon(this.m_OutputView, 66);
            this.m_DockingManager.SetEnableDocking(this.m_OutputView, true);
            CaptionButtonsCollection10.MergeWith(this.m_DockingManager.CaptionButtons,false);
            this.m_DockingManager.SetCustomCaptionButtons(this.m_OutputView, CaptionButtonsCollection10);
            this.m_DockingManager.SetDockLabel(this.m_AreaArmingView, "Area Arming");
            this.m_DockingManager.SetEnableDocking(this.m_AreaArmingView, true);
            this.m_DockingManager.SetHiddenOnLoad(this.m_AreaArmingView, true);
            CaptionButtonsCollection11.MergeWith(this.m_DockingManager.CaptionButtons,false);
            this.m_DockingManager.SetCustomCaptionButtons(this.m_AreaArmingView, CaptionButtonsCollection11);
            // m_SmallImageList
            this.m_SmallImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_SmallImageList.ImageStream")));
            BlankImages.Fill(this.m_SmallImageList, 144);
            this.m_SmallImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_SmallImageList.Images.SetKeyName(0, "");
            this.m_SmallImageList.Images.SetKeyName(1, "");
            this.m_SmallImageList.Images.SetKeyName(2, "");
            this.m_SmallImageList.Images.SetKeyName(3, "");
            this.m_SmallImageList.Images.SetKeyName(4, "");
            this.m_SmallImageList.Images.SetKeyName(5, "");
            this.m_SmallImageList.Images.SetKeyName(6, "");
            this.m_SmallImageList.Images.SetKeyName(7, "");
            this.m_SmallImageList.Images.SetKeyName(8, "");
            this.m_SmallImageList.Images.SetKeyName(9, "");
            this.m_SmallImageList.Images.SetKeyName(10, "");
            this.m_SmallImageList.Images.SetKeyName(11, "");
            this.m_SmallImageList.Images.SetKeyName(12, "");
            this.m_SmallImageList.Images.SetKeyName(13, "");
            this.m_SmallImageList.Images.SetKeyName(14, "");
            this.m_SmallImageList.Images.SetKeyName(15, "");
            this.m_SmallImageList.Images.SetKeyName(16, "");
            this.m_SmallImageList.Images.SetKeyName(17, "");
            this.m_SmallImageList.Images.SetKeyName(18, "");
            this.m_SmallImageList.Images.SetKeyName(19, "");
            this.m_SmallImageList.Images.SetKeyName(20, "");
            this.m_SmallImageList.Images.SetKeyName(21, "");
            this.m_SmallImageList.Images.SetKeyName(22, "");
            this.m_SmallImageList.Images.SetKeyName(23, "");
            this.m_SmallImageList.Images.SetKeyName(24, "");
            this.m_SmallImageList.Images.SetKeyName(25, "");
            this.m_SmallImageList.Images.SetKeyName(26, "");
            this.m_SmallImageList.Images.SetKeyName(27, "");
            this.m_SmallImageList.Images.SetKeyName(28, "");
            this.m_SmallImageList.Images.SetKeyName(29, "");
            this.m_SmallImageList.Images.SetKeyName(30, "");
            this.m_SmallImageList.Images.SetKeyName(31, "");
            this.m_SmallImageList.Images.SetKeyName(32, "");
            this.m_SmallImageList.Images.SetKeyName(33, "");
            this.m_SmallImageList.Images.SetKeyName(34, "");
            this.m_SmallImageList.Images.SetKeyName(35, "");
            this.m_SmallImageList.Images.SetKeyName(36, "");
            this.m_SmallImageList.Images.SetKeyName(37, "");
            this.m_SmallImageList.Images.SetKeyName(38, "");
            this.m_SmallImageList.Images.SetKeyName(39, "");
            this.m_SmallImageList.Images.SetKeyName(40, "");
            this.m_SmallImageList.Images.SetKeyName(41, "");
            this.m_SmallImageList.Images.SetKeyName(42, "");
            this.m_SmallImageList.Images.SetKeyName(43, "");
            this.m_SmallImageList.Images.SetKeyName(44, "");
            this.m_SmallImageList.Images.SetKeyName(45, "");
            this.m_SmallImageList.Images.SetKeyName(46, "");
            this.m_SmallImageList.Images.SetKeyName(47, "");
            this.m_SmallImageList.Images.SetKeyName(48, "");
            this.m_SmallImageList.Images.SetKeyName(49, "");
            this.m_SmallImageList.Images.SetKeyName(50, "");
            this.m_SmallImageList.Images.SetKeyName(51, "");
            this.m_SmallImageList.Images.SetKeyName(52, "");
            this.m_SmallImageList.Images.SetKeyName(53, "");
            this.m_SmallImageList.Images.SetKeyName(54, "");
            this.m_SmallImageList.Images.SetKeyName(55, "");
            this.m_SmallImageList.Images.SetKeyName(56, "");
            this.m_SmallImageList.Images.SetKeyName(57, "");
            this.m_SmallImageList.Images.SetKeyName(58, "");
            this.m_SmallImageList.Images.SetKeyName(59, "");
            this.m_SmallImageList.Images.SetKeyName(60, "");
            this.m_SmallImageList.Images.SetKeyName(61, "");
            this.m_SmallImageList.Images.SetKeyName(62, "");
            this.m_SmallImageList.Images.SetKeyName(63, "");
            this.m_SmallImageList.Images.SetKeyName(64, "");
            this.m_SmallImageList.Images.SetKeyName(65, "");
            this.m_SmallImageList.Images.SetKeyName(66, "");
            this.m_SmallImageList.Images.SetKeyName(67, "");
            this.m_SmallImageList.Images.SetKeyName(68, "");
            this.m_SmallImageList.Images.SetKeyName(69, "");
            this.m_SmallImageList.Images.SetKeyName(70, "");
            this.m_SmallImageList.Images.SetKeyName(71, "");
            this.m_SmallImageList.Images.SetKeyName(72, "");
            this.m_SmallImageList.Images.SetKeyName(73, "");
            this.m_SmallImageList.Images.SetKeyName(74, "");
            this.m_SmallImageList.Images.SetKeyName(75, "");
            this.m_SmallImageList.Images.SetKeyName(76, "");
            this.m_SmallImageList.Images.SetKeyName(77, "");
            this.m_SmallImageList.Images.SetKeyName(78, "");
            this.m_SmallImageList.Images.SetKeyName(79, "");
            this.m_SmallImageList.Images.SetKeyName(80, "Tool small inactive.png");
            this.m_SmallImageList.Images.SetKeyName(81, "Tool small.png");
            this.m_SmallImageList.Images.SetKeyName(82, "16 Blue Button.png");
            this.m_SmallImageList.Images.SetKeyName(83, "16 Blue Border.png");
            this.m_SmallImageList.Images.SetKeyName(84, "16 Yellow Button.png");
            this.m_SmallImageList.Images.SetKeyName(85, "16 Yellow Border.png");
            this.m_SmallImageList.Images.SetKeyName(86, "16 Green Button.png");
            this.m_SmallImageList.Images.SetKeyName(87, "16 Green Border.png");
            this.m_SmallImageList.Images.SetKeyName(88, "16 Red Button.png");
            this.m_SmallImageList.Images.SetKeyName(89, "16 Red Border.png");
            this.m_SmallImageList.Images.SetKeyName(90, "disconnect.png");
            this.m_SmallImageList.Images.SetKeyName(91, "create.png");
            this.m_SmallImageList.Images.SetKeyName(92, "Power Supply.ico");
            this.m_SmallImageList.Images.SetKeyName(93, "Printer.ico");
            this.m_SmallImageList.Images.SetKeyName(94, "DE Module.ico");
            this.m_SmallImageList.Images.SetKeyName(95, "Keypad.ico");
            this.m_SmallImageList.Images.SetKeyName(96, "area.ico");
            this.m_SmallImageList.Images.SetKeyName(97, "Config-Tools.ico");
            this.m_SmallImageList.Images.SetKeyName(98, "CALDELIO Gateway.png");
            this.m_SmallImageList.Images.SetKeyName(99, "bricks.png");
            this.m_SmallImageList.Images.SetKeyName(100, "Arrow-Down.png");
            this.m_SmallImageList.Images.SetKeyName(101, "Arrow-Left.png");
            this.m_SmallImageList.Images.SetKeyName(102, "Arrow-Right.png");
            this.m_SmallImageList.Images.SetKeyName(103, "Arrow-Up.png");
            this.m_SmallImageList.Images.SetKeyName(104, "user.png");
            this.m_SmallImageList.Images.SetKeyName(105, "history.ico");
            this.m_SmallImageList.Images.SetKeyName(106, "prepare_restrict_icon.png");
            this.m_SmallImageList.Images.SetKeyName(107, "world_32_hot.png");
            this.m_SmallImageList.Images.SetKeyName(108, "world_32_dis.png");
            this.m_SmallImageList.Images.SetKeyName(109, "group.png");
            this.m_SmallImageList.Images.SetKeyName(110, "Smartkey Group.ico");
            this.m_SmallImageList.Images.SetKeyName(111, "Operation Set.ico");
            this.m_SmallImageList.Images.SetKeyName(112, "Day Model.jpg");
            this.m_SmallImageList.Images.SetKeyName(113, "Time Model.ico");
            this.m_SmallImageList.Images.SetKeyName(114, "Area And Time Model.ico");
            this.m_SmallImageList.Images.SetKeyName(115, "Holiday.png");
            this.m_SmallImageList.Images.SetKeyName(116, "Speaker_32.png");
            this.m_SmallImageList.Images.SetKeyName(117, "redled.png");
            this.m_SmallImageList.Images.SetKeyName(118, "SA350M LARGE.jpg");
            this.m_SmallImageList.Images.SetKeyName(119, "strobe.png");
            this.m_SmallImageList.Images.SetKeyName(120, "leopard-green-bubble-light-switch_128x128.png");
            this.m_SmallImageList.Images.SetKeyName(121, "Event.PNG");
            this.m_SmallImageList.Images.SetKeyName(122, "EventGroup.jpg");
            this.m_SmallImageList.Images.SetKeyName(123, "PT1.PNG");
            this.m_SmallImageList.Images.SetKeyName(124, "PT2.PNG");
            this.m_SmallImageList.Images.SetKeyName(125, "PT3.PNG");
            this.m_SmallImageList.Images.SetKeyName(126, "PT4.PNG");
            this.m_SmallImageList.Images.SetKeyName(127, "PT5.PNG");
            this.m_SmallImageList.Images.SetKeyName(128, "PT6.PNG");
            this.m_SmallImageList.Images.SetKeyName(129, "PT7.PNG");
            this.m_SmallImageList.Images.SetKeyName(130, "PT8.PNG");
            this.m_SmallImageList.Images.SetKeyName(131, "PT9.PNG");
            this.m_SmallImageList.Images.SetKeyName(132, "PT10.PNG");
            this.m_SmallImageList.Images.SetKeyName(133, "PT11.PNG");
            this.m_SmallImageList.Images.SetKeyName(134, "PT12.PNG");
            this.m_SmallImageList.Images.SetKeyName(135, "PT13.PNG");
            this.m_SmallImageList.Images.SetKeyName(136, "PT16.PNG");
            this.m_SmallImageList.Images.SetKeyName(137, "KeySwitch.png");
            this.m_SmallImageList.Images.SetKeyName(138, "KeySwitchInactive.png");
            this.m_SmallImageList.Images.SetKeyName(139, "VirtualPoint.PNG");
            this.m_SmallImageList.Images.SetKeyName(140, "VirtualOutput.PNG");
            this.m_SmallImageList.Images.SetKeyName(141, "VirtualKeySwitch_16.png");
            this.m_SmallImageList.Images.SetKeyName(142, "IP_16.jpg");
            this.m_SmallImageList.Images.SetKeyName(143, "LEDTable_16.png");
            // m_PropertyPageView
            this.m_PropertyPageView.Location = new System.Drawing.Point(3, 26);
            this.m_PropertyPageView.Name = "m_PropertyPageView";
            this.m_PropertyPageView.Office2007Theme = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            this.m_PropertyPageView.Size = new System.Drawing.Size(594, 237);
            this.m_PropertyPageView.TabIndex = 1;
            // m_PanelExplorerView
            this.m_PanelExplorerView.ImageList = this.m_SmallImageList;
            this.m_PanelExplorerView.Location = new System.Drawing.Point(3, 23);
            this.m_PanelExplorerView.Name = "m_PanelExplorerView";
            this.m_PanelExplorerView.Office2007Theme = Syncfusion.Windows.Forms.Office2007Theme.Silver;
            this.m_PanelExplorerView.Size = new System.Drawing.Size(196, 293);
            this.m_PanelExplorerView.TabIndex = 3;
            // m_ToolBoxView
            this.m_ToolBoxView.AllowDeviceDeletion = false;
            this.m_ToolBoxView.BackColor = System.Drawing.SystemColors.Control;
            this.m_ToolBoxView.ImageList = this.m_SmallImageList;
            this.m_ToolBoxView.Location = new System.Drawing.Point(3, 23);
            this.m_ToolBoxView.Name = "m_ToolBoxView";
            this.m_ToolBoxView.Office2007Theme = Syncfusion.Windows.Forms.Office2007Theme.Silver;
            this.m_ToolBoxView.SelectedGroupIndex = 0;
            this.m_ToolBoxView.Size = new System.Drawing.Size(196, 100);
            this.m_ToolBoxView.TabIndex = 22;
            // m_ErrorListView
            this.m_ErrorListView.Location = new System.Drawing.Point(3, 26);
            this.m_ErrorListView.Name = "m_ErrorListView";
            this.m_ErrorListView.Office2007Theme = Syncfusion.Windows.Forms.Office2007Theme.Silver;
            this.m_ErrorListView.Size = new System.Drawing.Size(1006, 136);
            this.m_ErrorListView.TabIndex = 60;
            // m_ActivityListView
            this.m_ActivityListView.Location = new System.Drawing.Point(3, 26);
            this.m_ActivityListView.Name = "m_ActivityListView";
            this.m_ActivityListView.Office2007Theme = Syncfusion.Windows.Forms.Office2007Theme.Silver;
            this.m_ActivityListView.Size = new System.Drawing.Size(1006, 136);
            this.m_ActivityListView.TabIndex = 58;
            // m_PanelHistoryView
            this.m_PanelHistoryView.Location = new System.Drawing.Point(3, 23);
            this.m_PanelHistoryView.Name = "m_PanelHistoryView";
            this.m_PanelHistoryView.Office2007Theme = Syncfusion.Windows.Forms.Office2007Theme.Silver;
            this.m_PanelHistoryView.Size = new System.Drawing.Size(1006, 136);
            this.m_PanelHistoryView.TabIndex = 58;
            // m_FindResultsView
            this.m_FindResultsView.Location = new System.Drawing.Point(3, 26);
            this.m_FindResultsView.Name = "m_FindResultsView";
            this.m_FindResultsView.Size = new System.Drawing.Size(1006, 136);
            this.m_FindResultsView.TabIndex = 62;
            // m_DiagnosticsView
            this.m_DiagnosticsView.Location = new System.Drawing.Point(3, 26);
            this.m_DiagnosticsView.Name = "m_DiagnosticsView";
            this.m_DiagnosticsView.Office2007Theme = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            this.m_DiagnosticsView.Size = new System.Drawing.Size(594, 262);
            this.m_DiagnosticsView.TabIndex = 64;
            // m_ActionButtonView
            this.m_ActionButtonView.AutoScroll = true;
            this.m_ActionButtonView.Location = new System.Drawing.Point(3, 23);
            this.m_ActionButtonView.Name = "m_ActionButtonView";
            this.m_ActionButtonView.Size = new System.Drawing.Size(196, 62);
            this.m_ActionButtonView.TabIndex = 67;
            // m_OutputView
            this.m_OutputView.Location = new System.Drawing.Point(3, 26);
            this.m_OutputView.MaxOutputLines = 100;
            this.m_OutputView.Name = "m_OutputView";
            this.m_OutputView.Size = new System.Drawing.Size(1006, 161);
            this.m_OutputView.TabIndex = 70;
            // m_AreaArmingView
            this.m_AreaArmingView.ImageList = this.m_SmallImageList;
            this.m_AreaArmingView.Location = new System.Drawing.Point(3, 23);
            this.m_AreaArmingView.Name = "m_AreaArmingView";
            this.m_AreaArmingView.Size = new System.Drawing.Size(196, 71);
            this.m_AreaArmingView.TabIndex = 96;
            // m_MainRibbon
            this.m_MainRibbon.Dock = Syncfusion.Windows.Forms.Tools.DockStyleEx.Top;
            this.m_MainRibbon.Header.AddMainItem(this.m_CommStripTab);
            this.m_MainRibbon.Header.AddMainItem(this.m_ReportsStripTab);
            this.m_MainRibbon.Header.AddMainItem(this.m_AdminStripTab);
            this.m_MainRibbon.Header.AddMainItem(this.m_ReviewStripTab);
            this.m_MainRibbon.Header.AddMainItem(this.m_ViewStripTab);
            this.m_MainRibbon.HideMenuButtonToolTip = false;
            this.m_MainRibbon.Location = new System.Drawing.Point(6, 1);
            this.m_MainRibbon.MaximizeToolTip = "Maximize Ribbon";
            this.m_MainRibbon.MenuButtonEnabled = true;
            this.m_MainRibbon.MenuButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_MainRibbon.MenuButtonText = "";
            // m_SuperToolTip
            toolTipInfo1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(218)))), ((int)(((byte)(239)))));
            toolTipInfo1.Body.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.valmemex_menu;
            toolTipInfo1.Body.ImageScalingSize = new System.Drawing.Size(135, 135);
            toolTipInfo1.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo1.Body.Text = "Click here to open, save or publish\r\nand to see everything  you can do\r\nwith you" +
    "r panel account.";
            toolTipInfo1.Body.TextMargin = new System.Windows.Forms.Padding(5);
            toolTipInfo1.Footer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            toolTipInfo1.Footer.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.Symbol_Help;
            toolTipInfo1.Footer.ImageScalingSize = new System.Drawing.Size(16, 16);
            toolTipInfo1.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo1.Footer.Text = "Press F1 for more help";
            toolTipInfo1.Footer.TextMargin = new System.Windows.Forms.Padding(10);
            toolTipInfo1.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo1.Header.Text = "VALMEMEX Menu Button";
            toolTipInfo1.Header.TextMargin = new System.Windows.Forms.Padding(10);
            this.m_SuperToolTip.SetMenuButtonToolTip(this.m_MainRibbon, toolTipInfo1);
            this.m_MainRibbon.MenuColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(198)))));
            this.m_MainRibbon.MinimizeToolTip = "Minimize Ribbon";
            this.m_MainRibbon.Name = "m_MainRibbon";
            this.m_MainRibbon.Office2013ColorScheme = Syncfusion.Windows.Forms.Tools.Office2013ColorScheme.White;
            Office2013ColorTable1.ButtonBackgroundPressed = System.Drawing.Color.Empty;
            Office2013ColorTable1.ButtonBackgroundSelected = System.Drawing.Color.Empty;
            Office2013ColorTable1.CaptionBackColor = System.Drawing.Color.White;
            Office2013ColorTable1.CaptionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            Office2013ColorTable1.CheckedTabColor = System.Drawing.Color.White;
            Office2013ColorTable1.CheckedTabForeColor = System.Drawing.Color.Empty;
            Office2013ColorTable1.CloseButtonColor = System.Drawing.Color.Empty;
            Office2013ColorTable1.ContextMenuBackColor = System.Drawing.Color.Empty;
            Office2013ColorTable1.ContextMenuItemSelected = System.Drawing.Color.Empty;
            Office2013ColorTable1.HeaderColor = System.Drawing.Color.White;
            Office2013ColorTable1.HoverTabForeColor = System.Drawing.Color.Empty;
            Office2013ColorTable1.LauncherBackColorSelected = System.Drawing.Color.Empty;
            Office2013ColorTable1.LauncherColorNormal = System.Drawing.Color.Empty;
            Office2013ColorTable1.LauncherColorSelected = System.Drawing.Color.Empty;
            Office2013ColorTable1.MaximizeButtonColor = System.Drawing.Color.Empty;
            Office2013ColorTable1.MinimizeButtonColor = System.Drawing.Color.Empty;
            Office2013ColorTable1.PanelBackColor = System.Drawing.Color.White;
            Office2013ColorTable1.RestoreButtonColor = System.Drawing.Color.Empty;
            Office2013ColorTable1.RibbonPanelBorderColor = System.Drawing.Color.Empty;
            Office2013ColorTable1.SelectedTabBorderColor = System.Drawing.Color.White;
            Office2013ColorTable1.SelectedTabColor = System.Drawing.Color.White;
            Office2013ColorTable1.SplitButtonBackgroundPressed = System.Drawing.Color.Empty;
            Office2013ColorTable1.SplitButtonBackgroundSelected = System.Drawing.Color.Empty;
            Office2013ColorTable1.SystemButtonBackground = System.Drawing.Color.Empty;
            Office2013ColorTable1.TabBackColor = System.Drawing.Color.White;
            Office2013ColorTable1.TabForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(2)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            Office2013ColorTable1.TitleColor = System.Drawing.Color.Empty;
            Office2013ColorTable1.ToolStripBackColor = System.Drawing.Color.White;
            Office2013ColorTable1.ToolStripBorderColor = System.Drawing.Color.White;
            Office2013ColorTable1.ToolStripItemForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            Office2013ColorTable1.ToolStripSpliterColor = System.Drawing.Color.LightGray;
            Office2013ColorTable1.UpDownButtonBackColor = System.Drawing.Color.Empty;
            this.m_MainRibbon.Office2013ColorTable = Office2013ColorTable1;
            this.m_MainRibbon.OfficeColorScheme = Syncfusion.Windows.Forms.Tools.ToolStripEx.ColorScheme.Black;
            this.m_MainRibbon.OfficeMenu.AllowDrop = true;
            this.m_MainRibbon.OfficeMenu.AutoSize = false;
            this.m_MainRibbon.OfficeMenu.AuxPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.m_MainRibbon.OfficeMenu.AuxPanel.Text = "Recent MAP Panels";
            this.m_MainRibbon.OfficeMenu.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_MainRibbon.OfficeMenu.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_MainRibbon.OfficeMenu.MainPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_MainRibbon.OfficeMenu.MainPanel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_NewToolStripButton,
            this.m_NewPredefinedSplitButton,
            this.m_OpenToolStripButton,
            this.m_SaveToolStripButton,
            this.m_SaveAsToolStripButton,
            this.m_ToolStripSeparator1,
            this.m_PublishToolStripButton,
            this.m_ToolsSplitButton,
            this.m_ToolStripSeparator2,
            this.m_CloseToolStripButton});
            this.m_MainRibbon.OfficeMenu.Name = "OfficeMenu";
            this.m_MainRibbon.OfficeMenu.Size = new System.Drawing.Size(500, 466);
            this.m_MainRibbon.OfficeMenu.SystemPanel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_ExitToolStripButton,
            this.m_LogoutToolStripButton,
            this.m_OptionsToolStripButton});
            this.m_MainRibbon.OverFlowButtonToolTip = "Show DropDown";
            this.m_MainRibbon.QuickPanelImageLayout = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_MainRibbon.RibbonHeaderImage = Syncfusion.Windows.Forms.Tools.RibbonHeaderImage.None;
            this.m_MainRibbon.SelectedTab = this.m_ReviewStripTab;
            this.m_MainRibbon.Show2010CustomizeQuickItemDialog = false;
            this.m_MainRibbon.ShowRibbonDisplayOptionButton = true;
            this.m_MainRibbon.Size = new System.Drawing.Size(1012, 151);
            this.m_MainRibbon.SystemText.QuickAccessDialogDropDownName = "Start menu";
            this.m_MainRibbon.TabIndex = 0;
            this.m_MainRibbon.Text = "VALMEMEX for MAP";
            this.m_MainRibbon.TitleAlignment = Syncfusion.Windows.Forms.Tools.TextAlignment.Near;
            this.m_MainRibbon.TitleColor = System.Drawing.Color.Black;
            this.m_MainRibbon.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.RibbonControlAdvHelpRequested);
            // m_CommStripTab.Panel
            this.m_CommStripTab.Name = "m_CommStripTab";
            this.m_CommStripTab.Panel.Controls.Add(this.m_ConnectionActionsToolStrip);
            this.m_CommStripTab.Panel.Controls.Add(this.m_PanelHistoryToolStrip);
            this.m_CommStripTab.Panel.Controls.Add(this.m_PanelUsersToolStrip);
            this.m_CommStripTab.Panel.Controls.Add(this.m_PanelDiagnosticsToolStrip);
            this.m_CommStripTab.Panel.Name = "ribbonPanel1";
            this.m_CommStripTab.Panel.ScrollPosition = 0;
            this.m_CommStripTab.Panel.TabIndex = 3;
            this.m_CommStripTab.Panel.Text = "Home";
            this.m_CommStripTab.Position = 0;
            this.m_CommStripTab.Size = new System.Drawing.Size(41, 19);
            this.m_CommStripTab.Text = "Home";
            // m_ConnectionActionsToolStrip
            this.m_SuperAccelerator.SetCollapsedDropDownAccelerator(this.m_ConnectionActionsToolStrip, null);
            this.m_ConnectionActionsToolStrip.CollapsedDropDownButtonText = "Actions";
            this.m_ConnectionActionsToolStrip.DefaultDropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.BelowRight;
            this.m_ConnectionActionsToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.m_ConnectionActionsToolStrip.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ConnectionActionsToolStrip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.m_ConnectionActionsToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_ConnectionActionsToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_ConnectionActionsToolStrip.Image")));
            this.m_ConnectionActionsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_PingToolStripButton,
            this.m_ConnectToolStripButton,
            this.m_SendToolStripButton,
            this.m_ReceiveToolStripButton,
            this.m_DisconnectToolStripPanelItem});
            this.m_ConnectionActionsToolStrip.Location = new System.Drawing.Point(0, 1);
            this.m_ConnectionActionsToolStrip.Name = "m_ConnectionActionsToolStrip";
            this.m_ConnectionActionsToolStrip.ShowLauncher = false;
            this.m_ConnectionActionsToolStrip.Size = new System.Drawing.Size(421, 89);
            this.m_ConnectionActionsToolStrip.TabIndex = 13;
            this.m_ConnectionActionsToolStrip.Text = "Actions";
            // m_PingToolStripButton
            this.m_PingToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.Traffic;
            this.m_PingToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_PingToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_PingToolStripButton.Name = "m_PingToolStripButton";
            this.m_PingToolStripButton.Size = new System.Drawing.Size(89, 69);
            this.m_PingToolStripButton.Text = "Test Connection";
            this.m_PingToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.m_PingToolStripButton.Click += new System.EventHandler(this.OnPingToolStripButtonClick);
            // m_ConnectToolStripButton
            this.m_ConnectToolStripButton.AutoSize = false;
            this.m_ConnectToolStripButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_IpConnectToolStripMenuItem,
            this.m_LocalConnectToolStripMenuItem,
            this.m_PPPConnectToolStripMenuItem});
            this.m_ConnectToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.Connect_network;
            this.m_ConnectToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_ConnectToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_ConnectToolStripButton.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.m_ConnectToolStripButton.Name = "m_ConnectToolStripButton";
            this.m_ConnectToolStripButton.Size = new System.Drawing.Size(69, 69);
            this.m_ConnectToolStripButton.Text = "Connect";
            this.m_ConnectToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // m_IpConnectToolStripMenuItem
            this.m_IpConnectToolStripMenuItem.Name = "m_IpConnectToolStripMenuItem";
            this.m_IpConnectToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.m_IpConnectToolStripMenuItem.Text = "via IP";
            this.m_IpConnectToolStripMenuItem.Click += new System.EventHandler(this.OnIpConnectToolStripButtonClick);
            // m_LocalConnectToolStripMenuItem
            this.m_LocalConnectToolStripMenuItem.Name = "m_LocalConnectToolStripMenuItem";
            this.m_LocalConnectToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.m_LocalConnectToolStripMenuItem.Text = "via Direct Connect";
            this.m_LocalConnectToolStripMenuItem.Click += new System.EventHandler(this.OnLocalConnectToolStripButtonClick);
            // m_PPPConnectToolStripMenuItem
            this.m_PPPConnectToolStripMenuItem.Name = "m_PPPConnectToolStripMenuItem";
            this.m_PPPConnectToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.m_PPPConnectToolStripMenuItem.Text = "via Dial-up (PPP)";
            this.m_PPPConnectToolStripMenuItem.Click += new System.EventHandler(this.OnPPPConnectToolStripButtonClick);
            // m_SendToolStripButton
            this.m_SendToolStripButton.AutoSize = false;
            this.m_SendToolStripButton.Enabled = false;
            this.m_SendToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.Load_data;
            this.m_SendToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_SendToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_SendToolStripButton.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.m_SendToolStripButton.Name = "m_SendToolStripButton";
            this.m_SendToolStripButton.Size = new System.Drawing.Size(69, 69);
            this.m_SendToolStripButton.Text = "Send";
            this.m_SendToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.m_SendToolStripButton.Click += new System.EventHandler(this.OnSendToolStripButtonClick);
            // m_ReceiveToolStripButton
            this.m_ReceiveToolStripButton.AutoSize = false;
            this.m_ReceiveToolStripButton.Enabled = false;
            this.m_ReceiveToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.Save_data;
            this.m_ReceiveToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_ReceiveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_ReceiveToolStripButton.Name = "m_ReceiveToolStripButton";
            this.m_ReceiveToolStripButton.Size = new System.Drawing.Size(69, 69);
            this.m_ReceiveToolStripButton.Text = "Receive";
            this.m_ReceiveToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.m_ReceiveToolStripButton.Click += new System.EventHandler(this.OnReceiveToolStripButtonClick);
            // m_DisconnectToolStripPanelItem
            this.m_DisconnectToolStripPanelItem.CausesValidation = false;
            this.m_DisconnectToolStripPanelItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_DisconnectToolStripPanelItem.ForeColor = System.Drawing.Color.MidnightBlue;
            this.m_DisconnectToolStripPanelItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_DisconnectToolStripDropDownButton,
            this.m_UpdateSoftwareToolStripButton,
            this.m_CheckSyncToolStripButton});
            this.m_DisconnectToolStripPanelItem.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Table;
            this.m_DisconnectToolStripPanelItem.Name = "m_DisconnectToolStripPanelItem";
            this.m_DisconnectToolStripPanelItem.Size = new System.Drawing.Size(96, 72);
            this.m_DisconnectToolStripPanelItem.Transparent = true;
            // m_DisconnectToolStripDropDownButton
            this.m_DisconnectToolStripDropDownButton.AutoSize = false;
            this.m_DisconnectToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_NoRebootToolStripMenuItem,
            this.m_RebootToolStripMenuItem});
            this.m_DisconnectToolStripDropDownButton.Enabled = false;
            this.m_DisconnectToolStripDropDownButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.Disconnect_network;
            this.m_DisconnectToolStripDropDownButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_DisconnectToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_DisconnectToolStripDropDownButton.Name = "m_DisconnectToolStripDropDownButton";
            this.m_DisconnectToolStripDropDownButton.Size = new System.Drawing.Size(92, 20);
            this.m_DisconnectToolStripDropDownButton.Text = "Disconnect";
            this.m_DisconnectToolStripDropDownButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // m_NoRebootToolStripMenuItem
            this.m_NoRebootToolStripMenuItem.Name = "m_NoRebootToolStripMenuItem";
            this.m_NoRebootToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.m_NoRebootToolStripMenuItem.Text = "No Reboot";
            this.m_NoRebootToolStripMenuItem.Click += new System.EventHandler(this.OnDisconnectNoRebootClick);
            // m_RebootToolStripMenuItem
            this.m_RebootToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_RebootPersistToolStripMenuItem,
            this.m_RebootNoPersistToolStripMenuItem});
            this.m_RebootToolStripMenuItem.Name = "m_RebootToolStripMenuItem";
            this.m_RebootToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.m_RebootToolStripMenuItem.Text = "Reboot";
            // m_RebootPersistToolStripMenuItem
            this.m_RebootPersistToolStripMenuItem.Name = "m_RebootPersistToolStripMenuItem";
            this.m_RebootPersistToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.m_RebootPersistToolStripMenuItem.Text = "Persist";
            this.m_RebootPersistToolStripMenuItem.Click += new System.EventHandler(this.OnDisconnectWithRebootClick);
            // m_RebootNoPersistToolStripMenuItem
            this.m_RebootNoPersistToolStripMenuItem.Name = "m_RebootNoPersistToolStripMenuItem";
            this.m_RebootNoPersistToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.m_RebootNoPersistToolStripMenuItem.Text = "No Persist";
            this.m_RebootNoPersistToolStripMenuItem.Click += new System.EventHandler(this.OnDisconnectWithRebootNoPersistClick);
            // m_UpdateSoftwareToolStripButton
            this.m_UpdateSoftwareToolStripButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_PanelFirmwareUpdateToolStripMenuItem,
            this.m_DeviceFirmwareUpdateToolStripMenuItem,
            this.m_ChangeKPLogoMenuItem});
            this.m_UpdateSoftwareToolStripButton.Enabled = false;
            this.m_UpdateSoftwareToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.install_48_grey;
            this.m_UpdateSoftwareToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_UpdateSoftwareToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_UpdateSoftwareToolStripButton.Name = "m_UpdateSoftwareToolStripButton";
            this.m_UpdateSoftwareToolStripButton.Size = new System.Drawing.Size(92, 20);
            this.m_UpdateSoftwareToolStripButton.Text = "SW Update";
            this.m_UpdateSoftwareToolStripButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // m_PanelFirmwareUpdateToolStripMenuItem
            this.m_PanelFirmwareUpdateToolStripMenuItem.Name = "m_PanelFirmwareUpdateToolStripMenuItem";
            this.m_PanelFirmwareUpdateToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.m_PanelFirmwareUpdateToolStripMenuItem.Text = "Panel Firmware";
            this.m_PanelFirmwareUpdateToolStripMenuItem.Click += new System.EventHandler(this.OnPanelFirmwareUpdateToolStripMenuItemClick);
            // m_DeviceFirmwareUpdateToolStripMenuItem
            this.m_DeviceFirmwareUpdateToolStripMenuItem.Name = "m_DeviceFirmwareUpdateToolStripMenuItem";
            this.m_DeviceFirmwareUpdateToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.m_DeviceFirmwareUpdateToolStripMenuItem.Text = "Device Firmware";
            this.m_DeviceFirmwareUpdateToolStripMenuItem.Click += new System.EventHandler(this.OnDeviceFirmwareUpdateToolStripMenuItemClick);
            // m_ChangeKPLogoMenuItem
            this.m_ChangeKPLogoMenuItem.Name = "m_ChangeKPLogoMenuItem";
            this.m_ChangeKPLogoMenuItem.Size = new System.Drawing.Size(177, 22);
            this.m_ChangeKPLogoMenuItem.Text = "Change Keypad Logo";
            this.m_ChangeKPLogoMenuItem.Click += new System.EventHandler(this.OnChangeKPLogoButtonButtonClick);
            // m_CheckSyncToolStripButton
            this.m_CheckSyncToolStripButton.AutoSize = false;
            this.m_CheckSyncToolStripButton.Enabled = false;
            this.m_CheckSyncToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.sync;
            this.m_CheckSyncToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_CheckSyncToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_CheckSyncToolStripButton.Name = "m_CheckSyncToolStripButton";
            this.m_CheckSyncToolStripButton.Size = new System.Drawing.Size(92, 20);
            this.m_CheckSyncToolStripButton.Text = "Check Sync";
            this.m_CheckSyncToolStripButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_CheckSyncToolStripButton.Click += new System.EventHandler(this.OnCheckSyncToolStripButtonClick);
            // m_PanelHistoryToolStrip
            this.m_SuperAccelerator.SetCollapsedDropDownAccelerator(this.m_PanelHistoryToolStrip, null);
            this.m_PanelHistoryToolStrip.CollapsedDropDownButtonText = "Panel History";
            this.m_PanelHistoryToolStrip.DefaultDropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.Right;
            this.m_PanelHistoryToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.m_PanelHistoryToolStrip.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_PanelHistoryToolStrip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.m_PanelHistoryToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_PanelHistoryToolStrip.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.List;
            this.m_PanelHistoryToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_GetCurrentHistoryToolStripButton});
            this.m_PanelHistoryToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.m_PanelHistoryToolStrip.Location = new System.Drawing.Point(423, 1);
            this.m_PanelHistoryToolStrip.Name = "m_PanelHistoryToolStrip";
            this.m_PanelHistoryToolStrip.ShowLauncher = false;
            this.m_PanelHistoryToolStrip.Size = new System.Drawing.Size(105, 89);
            this.m_PanelHistoryToolStrip.TabIndex = 11;
            this.m_PanelHistoryToolStrip.Text = "Panel History";
            // m_GetCurrentHistoryToolStripButton
            this.m_GetCurrentHistoryToolStripButton.AutoSize = false;
            this.m_GetCurrentHistoryToolStripButton.Enabled = false;
            this.m_GetCurrentHistoryToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.history;
            this.m_GetCurrentHistoryToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_GetCurrentHistoryToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_GetCurrentHistoryToolStripButton.Name = "m_GetCurrentHistoryToolStripButton";
            this.m_GetCurrentHistoryToolStripButton.Size = new System.Drawing.Size(98, 69);
            this.m_GetCurrentHistoryToolStripButton.Text = "Get Current";
            this.m_GetCurrentHistoryToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.m_GetCurrentHistoryToolStripButton.Click += new System.EventHandler(this.OnGetCurrentHistoryToolStripButtonClick);
            // m_PanelUsersToolStrip
            this.m_SuperAccelerator.SetCollapsedDropDownAccelerator(this.m_PanelUsersToolStrip, null);
            this.m_PanelUsersToolStrip.CollapsedDropDownButtonText = "Panel Users";
            this.m_PanelUsersToolStrip.DefaultDropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.Right;
            this.m_PanelUsersToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.m_PanelUsersToolStrip.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_PanelUsersToolStrip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.m_PanelUsersToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_PanelUsersToolStrip.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.group;
            this.m_PanelUsersToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_ChangePasscodeToolStripButton});
            this.m_PanelUsersToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.m_PanelUsersToolStrip.Location = new System.Drawing.Point(530, 1);
            this.m_PanelUsersToolStrip.Name = "m_PanelUsersToolStrip";
            this.m_PanelUsersToolStrip.ShowLauncher = false;
            this.m_PanelUsersToolStrip.Size = new System.Drawing.Size(105, 89);
            this.m_PanelUsersToolStrip.TabIndex = 15;
            this.m_PanelUsersToolStrip.Text = "Panel Users";
            // m_ChangePasscodeToolStripButton
            this.m_ChangePasscodeToolStripButton.Enabled = false;
            this.m_ChangePasscodeToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.key;
            this.m_ChangePasscodeToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_ChangePasscodeToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_ChangePasscodeToolStripButton.Name = "m_ChangePasscodeToolStripButton";
            this.m_ChangePasscodeToolStripButton.Size = new System.Drawing.Size(98, 69);
            this.m_ChangePasscodeToolStripButton.Text = "Change Passcode";
            this.m_ChangePasscodeToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.m_ChangePasscodeToolStripButton.Click += new System.EventHandler(this.OnChangePasscodeToolStripButtonClick);
            // m_PanelDiagnosticsToolStrip
            this.m_SuperAccelerator.SetCollapsedDropDownAccelerator(this.m_PanelDiagnosticsToolStrip, null);
            this.m_PanelDiagnosticsToolStrip.CollapsedDropDownButtonText = "Diagnostics";
            this.m_PanelDiagnosticsToolStrip.DefaultDropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.BelowRight;
            this.m_PanelDiagnosticsToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.m_PanelDiagnosticsToolStrip.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_PanelDiagnosticsToolStrip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.m_PanelDiagnosticsToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_PanelDiagnosticsToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_PanelDiagnosticsToolStrip.Image")));
            this.m_PanelDiagnosticsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_DiagnosticsToolStripPanelItem});
            this.m_PanelDiagnosticsToolStrip.Location = new System.Drawing.Point(637, 1);
            this.m_PanelDiagnosticsToolStrip.Name = "m_PanelDiagnosticsToolStrip";
            this.m_PanelDiagnosticsToolStrip.ShowLauncher = false;
            this.m_PanelDiagnosticsToolStrip.Size = new System.Drawing.Size(107, 89);
            this.m_PanelDiagnosticsToolStrip.TabIndex = 12;
            this.m_PanelDiagnosticsToolStrip.Text = "Diagnostics";
            // m_DiagnosticsToolStripPanelItem
            this.m_DiagnosticsToolStripPanelItem.CausesValidation = false;
            this.m_DiagnosticsToolStripPanelItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_DiagnosticsToolStripPanelItem.ForeColor = System.Drawing.Color.MidnightBlue;
            this.m_DiagnosticsToolStripPanelItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_RefreshDiagToolStripButton,
            this.m_ViewStatusToolStripButton,
            this.m_GetCertificateToolStripButton});
            this.m_DiagnosticsToolStripPanelItem.Name = "m_DiagnosticsToolStripPanelItem";
            this.m_DiagnosticsToolStripPanelItem.Size = new System.Drawing.Size(98, 72);
            this.m_DiagnosticsToolStripPanelItem.Transparent = true;
            // m_RefreshDiagToolStripButton
            this.m_RefreshDiagToolStripButton.AutoSize = false;
            this.m_RefreshDiagToolStripButton.Enabled = false;
            this.m_RefreshDiagToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.Refresh1;
            this.m_RefreshDiagToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_RefreshDiagToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_RefreshDiagToolStripButton.Name = "m_RefreshDiagToolStripButton";
            this.m_RefreshDiagToolStripButton.Size = new System.Drawing.Size(83, 20);
            this.m_RefreshDiagToolStripButton.Text = "Refresh";
            this.m_RefreshDiagToolStripButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_RefreshDiagToolStripButton.Click += new System.EventHandler(this.OnRefreshDiagToolStripButtonClick);
            // m_ViewStatusToolStripButton
            this.m_ViewStatusToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.status;
            this.m_ViewStatusToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_ViewStatusToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_ViewStatusToolStripButton.Name = "m_ViewStatusToolStripButton";
            this.m_ViewStatusToolStripButton.Size = new System.Drawing.Size(83, 20);
            this.m_ViewStatusToolStripButton.Text = "View Status";
            this.m_ViewStatusToolStripButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_ViewStatusToolStripButton.Click += new System.EventHandler(this.OnViewPanelStateToolStripButtonClick);
            // m_GetCertificateToolStripButton
            this.m_GetCertificateToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.import_user_data_32;
            this.m_GetCertificateToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_GetCertificateToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_GetCertificateToolStripButton.Name = "m_GetCertificateToolStripButton";
            this.m_GetCertificateToolStripButton.Size = new System.Drawing.Size(94, 20);
            this.m_GetCertificateToolStripButton.Text = "Get Certificate";
            this.m_GetCertificateToolStripButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_GetCertificateToolStripButton.Click += new System.EventHandler(this.OnGetCertificateToolStripButtonClick);
            // m_ReportsStripTab.Panel
            this.m_ReportsStripTab.Name = "m_ReportsStripTab";
            this.m_ReportsStripTab.Panel.Controls.Add(this.m_ReportsToolStrip);
            this.m_ReportsStripTab.Panel.Name = "ribbonPanel2";
            this.m_ReportsStripTab.Panel.ScrollPosition = 0;
            this.m_ReportsStripTab.Panel.TabIndex = 4;
            this.m_ReportsStripTab.Panel.Text = "Reports";
            this.m_ReportsStripTab.Position = 1;
            this.m_ReportsStripTab.Size = new System.Drawing.Size(50, 19);
            this.m_ReportsStripTab.Text = "Reports";
            // m_ReportsToolStrip
            this.m_SuperAccelerator.SetCollapsedDropDownAccelerator(this.m_ReportsToolStrip, null);
            this.m_ReportsToolStrip.CollapsedDropDownButtonText = "Reports";
            this.m_ReportsToolStrip.DefaultDropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.Right;
            this.m_ReportsToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.m_ReportsToolStrip.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ReportsToolStrip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.m_ReportsToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_ReportsToolStrip.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.Reports;
            this.m_ReportsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_CustomReportToolStripButton,
            this.m_PanelHistoryReportToolStripButton,
            this.m_IPCHistoryReportToolStripButton,
            this.m_AllPanelHistoryReportToolStripButton,
            this.m_WalkTestReportToolStripButton,
            this.m_ActivityReportToolStripButton,
            this.m_SmartkeyUsersReportToolStripButton});
            this.m_ReportsToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.m_ReportsToolStrip.Location = new System.Drawing.Point(0, 1);
            this.m_ReportsToolStrip.Name = "m_ReportsToolStrip";
            this.m_ReportsToolStrip.ShowLauncher = false;
            this.m_ReportsToolStrip.Size = new System.Drawing.Size(548, 89);
            this.m_ReportsToolStrip.TabIndex = 13;
            this.m_ReportsToolStrip.Text = "Reports";
            // m_CustomReportToolStripButton
            this.m_CustomReportToolStripButton.AutoSize = false;
            this.m_CustomReportToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.Report;
            this.m_CustomReportToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_CustomReportToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_CustomReportToolStripButton.Name = "m_CustomReportToolStripButton";
            this.m_CustomReportToolStripButton.Size = new System.Drawing.Size(73, 69);
            this.m_CustomReportToolStripButton.Text = "Custom";
            this.m_CustomReportToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.m_CustomReportToolStripButton.Click += new System.EventHandler(this.OnCustomReportToolStripButtonClick);
            // m_PanelHistoryReportToolStripButton
            this.m_PanelHistoryReportToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.Event_manager;
            this.m_PanelHistoryReportToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_PanelHistoryReportToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_PanelHistoryReportToolStripButton.Name = "m_PanelHistoryReportToolStripButton";
            this.m_PanelHistoryReportToolStripButton.Size = new System.Drawing.Size(73, 69);
            this.m_PanelHistoryReportToolStripButton.Text = "Panel History";
            this.m_PanelHistoryReportToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.m_PanelHistoryReportToolStripButton.Click += new System.EventHandler(this.OnPanelHistoryReportToolStripButtonClick);
            // m_IPCHistoryReportToolStripButton
            this.m_IPCHistoryReportToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.Event_manager;
            this.m_IPCHistoryReportToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_IPCHistoryReportToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_IPCHistoryReportToolStripButton.Name = "m_IPCHistoryReportToolStripButton";
            this.m_IPCHistoryReportToolStripButton.Size = new System.Drawing.Size(93, 69);
            this.m_IPCHistoryReportToolStripButton.Text = "IPC Panel History";
            this.m_IPCHistoryReportToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.m_IPCHistoryReportToolStripButton.Click += new System.EventHandler(this.OnIPCPanelHistoryReportToolStripButtonClick);
            // m_AllPanelHistoryReportToolStripButton
            this.m_AllPanelHistoryReportToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.Event_manager;
            this.m_AllPanelHistoryReportToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_AllPanelHistoryReportToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_AllPanelHistoryReportToolStripButton.Name = "m_AllPanelHistoryReportToolStripButton";
            this.m_AllPanelHistoryReportToolStripButton.Size = new System.Drawing.Size(87, 69);
            this.m_AllPanelHistoryReportToolStripButton.Text = "All Panel History";
            this.m_AllPanelHistoryReportToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.m_AllPanelHistoryReportToolStripButton.Click += new System.EventHandler(this.OnAllPanelHistoryReportToolStripButtonClick);
            // m_WalkTestReportToolStripButton
            this.m_WalkTestReportToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.Event_manager;
            this.m_WalkTestReportToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_WalkTestReportToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_WalkTestReportToolStripButton.Name = "m_WalkTestReportToolStripButton";
            this.m_WalkTestReportToolStripButton.Size = new System.Drawing.Size(57, 69);
            this.m_WalkTestReportToolStripButton.Text = "WalkTest";
            this.m_WalkTestReportToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.m_WalkTestReportToolStripButton.Click += new System.EventHandler(this.OnWalkTestReportToolStripButton_Click);
            // m_ActivityReportToolStripButton
            this.m_ActivityReportToolStripButton.AutoSize = false;
            this.m_ActivityReportToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.List;
            this.m_ActivityReportToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_ActivityReportToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_ActivityReportToolStripButton.Name = "m_ActivityReportToolStripButton";
            this.m_ActivityReportToolStripButton.Size = new System.Drawing.Size(73, 69);
            this.m_ActivityReportToolStripButton.Text = "Activity";
            this.m_ActivityReportToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.m_ActivityReportToolStripButton.Click += new System.EventHandler(this.OnActivityReportToolStripButtonClick);
            // m_SmartkeyUsersReportToolStripButton
            this.m_SmartkeyUsersReportToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.groups_32;
            this.m_SmartkeyUsersReportToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_SmartkeyUsersReportToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_SmartkeyUsersReportToolStripButton.Name = "m_SmartkeyUsersReportToolStripButton";
            this.m_SmartkeyUsersReportToolStripButton.Size = new System.Drawing.Size(85, 69);
            this.m_SmartkeyUsersReportToolStripButton.Text = "Smartkey Users";
            this.m_SmartkeyUsersReportToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.m_SmartkeyUsersReportToolStripButton.Click += new System.EventHandler(this.OnSmartkeyUsersReportToolStripButtonClick);
            // m_AdminStripTab.Panel
            this.m_AdminStripTab.Name = "m_AdminStripTab";
            this.m_AdminStripTab.Panel.Controls.Add(this.m_OperatorsToolStrip);
            this.m_AdminStripTab.Panel.Name = "ribbonPanel3";
            this.m_AdminStripTab.Panel.ScrollPosition = 0;
            this.m_AdminStripTab.Panel.TabIndex = 5;
            this.m_AdminStripTab.Panel.Text = "Administration";
            this.m_AdminStripTab.Position = 2;
            this.m_AdminStripTab.Size = new System.Drawing.Size(78, 19);
            this.m_AdminStripTab.Text = "Administration";
            // m_OperatorsToolStrip
            this.m_SuperAccelerator.SetCollapsedDropDownAccelerator(this.m_OperatorsToolStrip, null);
            this.m_OperatorsToolStrip.CollapsedDropDownButtonText = "Operator Management";
            this.m_OperatorsToolStrip.DefaultDropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.BelowRight;
            this.m_OperatorsToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.m_OperatorsToolStrip.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_OperatorsToolStrip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.m_OperatorsToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_OperatorsToolStrip.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.groups_32;
            this.m_OperatorsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_OperatorsToolStripButton,
            this.m_RolesToolStripButton});
            this.m_OperatorsToolStrip.Location = new System.Drawing.Point(0, 1);
            this.m_OperatorsToolStrip.Name = "m_OperatorsToolStrip";
            this.m_OperatorsToolStrip.ShowLauncher = false;
            this.m_OperatorsToolStrip.Size = new System.Drawing.Size(153, 89);
            this.m_OperatorsToolStrip.TabIndex = 9;
            this.m_OperatorsToolStrip.Text = "Operator Management";
            // m_OperatorsToolStripButton
            this.m_OperatorsToolStripButton.AutoSize = false;
            this.m_OperatorsToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.operators32x32;
            this.m_OperatorsToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_OperatorsToolStripButton.ImageTransparentColor = System.Drawing.Color.Black;
            this.m_OperatorsToolStripButton.Name = "m_OperatorsToolStripButton";
            this.m_OperatorsToolStripButton.Size = new System.Drawing.Size(73, 69);
            this.m_OperatorsToolStripButton.Text = "Operators";
            this.m_OperatorsToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.m_OperatorsToolStripButton.Click += new System.EventHandler(this.OnManageOperatorsToolStripButtonClick);
            // m_RolesToolStripButton
            this.m_RolesToolStripButton.AutoSize = false;
            this.m_RolesToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.prepare_encrypt_icon;
            this.m_RolesToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_RolesToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_RolesToolStripButton.Name = "m_RolesToolStripButton";
            this.m_RolesToolStripButton.Size = new System.Drawing.Size(73, 69);
            this.m_RolesToolStripButton.Text = "Roles";
            this.m_RolesToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.m_RolesToolStripButton.Click += new System.EventHandler(this.OnManageRolesToolStripButtonClick);
            // m_ReviewStripTab.Panel
            this.m_ReviewStripTab.Name = "m_ReviewStripTab";
            this.m_ReviewStripTab.Panel.Controls.Add(this.m_ValidationToolStrip);
            this.m_ReviewStripTab.Panel.Controls.Add(this.m_StatisticsToolStrip);
            this.m_ReviewStripTab.Panel.Controls.Add(this.m_TasksToolStrip);
            this.m_ReviewStripTab.Panel.Controls.Add(this.m_SearchToolStrip);
            this.m_ReviewStripTab.Panel.Name = "ribbonPanel4";
            this.m_ReviewStripTab.Panel.ScrollPosition = 0;
            this.m_ReviewStripTab.Panel.TabIndex = 6;
            this.m_ReviewStripTab.Panel.Text = "Review";
            this.m_ReviewStripTab.Position = 3;
            this.m_ReviewStripTab.Size = new System.Drawing.Size(49, 19);
            this.m_ReviewStripTab.Text = "Review";
            // m_ValidationToolStrip
            this.m_SuperAccelerator.SetCollapsedDropDownAccelerator(this.m_ValidationToolStrip, null);
            this.m_ValidationToolStrip.CollapsedDropDownButtonText = "Validation";
            this.m_ValidationToolStrip.DefaultDropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.BelowRight;
            this.m_ValidationToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.m_ValidationToolStrip.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ValidationToolStrip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.m_ValidationToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_ValidationToolStrip.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.prepare_run_icon;
            this.m_ValidationToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_PanelValidateToolStripButton,
            this.m_DuplicateNamesValidateToolStripButton});
            this.m_ValidationToolStrip.Location = new System.Drawing.Point(0, 1);
            this.m_ValidationToolStrip.Name = "m_ValidationToolStrip";
            this.m_ValidationToolStrip.ShowLauncher = false;
            this.m_ValidationToolStrip.Size = new System.Drawing.Size(209, 89);
            this.m_ValidationToolStrip.TabIndex = 8;
            this.m_ValidationToolStrip.Text = "Validation";
            // m_PanelValidateToolStripButton
            this.m_PanelValidateToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.prepare_run_icon;
            this.m_PanelValidateToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_PanelValidateToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_PanelValidateToolStripButton.Name = "m_PanelValidateToolStripButton";
            this.m_PanelValidateToolStripButton.Size = new System.Drawing.Size(79, 69);
            this.m_PanelValidateToolStripButton.Text = "Panel Validate";
            this.m_PanelValidateToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.m_PanelValidateToolStripButton.Click += new System.EventHandler(this.OnPanelValidateToolStripButtonClick);
            // m_DuplicateNamesValidateToolStripButton
            this.m_DuplicateNamesValidateToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.prepare_run_icon;
            this.m_DuplicateNamesValidateToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_DuplicateNamesValidateToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_DuplicateNamesValidateToolStripButton.Name = "m_DuplicateNamesValidateToolStripButton";
            this.m_DuplicateNamesValidateToolStripButton.Size = new System.Drawing.Size(92, 69);
            this.m_DuplicateNamesValidateToolStripButton.Text = "Duplicate Names";
            this.m_DuplicateNamesValidateToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.m_DuplicateNamesValidateToolStripButton.Click += new System.EventHandler(this.OnPanelValidateDuplicateNamesToolStripButtonClick);
            // m_StatisticsToolStrip
            this.m_SuperAccelerator.SetCollapsedDropDownAccelerator(this.m_StatisticsToolStrip, null);
            this.m_StatisticsToolStrip.CollapsedDropDownButtonText = "Statistics";
            this.m_StatisticsToolStrip.DefaultDropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.BelowRight;
            this.m_StatisticsToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.m_StatisticsToolStrip.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_StatisticsToolStrip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.m_StatisticsToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_StatisticsToolStrip.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.prepare_inspect_icon;
            this.m_StatisticsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_CommunicationStatisticsToolStripButton});
            this.m_StatisticsToolStrip.Location = new System.Drawing.Point(211, 1);
            this.m_StatisticsToolStrip.Name = "m_StatisticsToolStrip";
            this.m_StatisticsToolStrip.ShowLauncher = false;
            this.m_StatisticsToolStrip.Size = new System.Drawing.Size(90, 89);
            this.m_StatisticsToolStrip.TabIndex = 7;
            this.m_StatisticsToolStrip.Text = "Statistics";
            // m_CommunicationStatisticsToolStripButton
            this.m_CommunicationStatisticsToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.prepare_inspect_icon;
            this.m_CommunicationStatisticsToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_CommunicationStatisticsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_CommunicationStatisticsToolStripButton.Name = "m_CommunicationStatisticsToolStripButton";
            this.m_CommunicationStatisticsToolStripButton.Size = new System.Drawing.Size(83, 69);
            this.m_CommunicationStatisticsToolStripButton.Text = "Communication";
            this.m_CommunicationStatisticsToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.m_CommunicationStatisticsToolStripButton.Click += new System.EventHandler(this.OnCommunicationStatisticsToolStripButtonClick);
            // m_TasksToolStrip
            this.m_SuperAccelerator.SetCollapsedDropDownAccelerator(this.m_TasksToolStrip, null);
            this.m_TasksToolStrip.CollapsedDropDownButtonText = "Tasks";
            this.m_TasksToolStrip.DefaultDropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.Right;
            this.m_TasksToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.m_TasksToolStrip.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_TasksToolStrip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.m_TasksToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_TasksToolStrip.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.tasks;
            this.m_TasksToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_NetworkConfigurationToolStripButton,
            this.m_MapCleanupToolStripButton,
            this.m_SyncDateTimeToolStripButton});
            this.m_TasksToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.m_TasksToolStrip.Location = new System.Drawing.Point(303, 1);
            this.m_TasksToolStrip.Name = "m_TasksToolStrip";
            this.m_TasksToolStrip.ShowLauncher = false;
            this.m_TasksToolStrip.Size = new System.Drawing.Size(103, 89);
            this.m_TasksToolStrip.TabIndex = 16;
            this.m_TasksToolStrip.Text = "Tasks";
            // m_NetworkConfigurationToolStripButton
            this.m_NetworkConfigurationToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.new_icon;
            this.m_NetworkConfigurationToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_NetworkConfigurationToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_NetworkConfigurationToolStripButton.Name = "m_NetworkConfigurationToolStripButton";
            this.m_NetworkConfigurationToolStripButton.Size = new System.Drawing.Size(97, 20);
            this.m_NetworkConfigurationToolStripButton.Text = "Network Setup";
            this.m_NetworkConfigurationToolStripButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_NetworkConfigurationToolStripButton.Click += new System.EventHandler(this.OnNetworkConfigurationToolStripButtonClick);
            // m_MapCleanupToolStripButton
            this.m_MapCleanupToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.Eraser;
            this.m_MapCleanupToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_MapCleanupToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.m_MapCleanupToolStripButton.Name = "m_MapCleanupToolStripButton";
            this.m_MapCleanupToolStripButton.Size = new System.Drawing.Size(92, 20);
            this.m_MapCleanupToolStripButton.Text = "MAP Cleanup";
            this.m_MapCleanupToolStripButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_MapCleanupToolStripButton.Visible = false;
            this.m_MapCleanupToolStripButton.Click += new System.EventHandler(this.OnMapCleanupToolStripButtonClick);
            // m_SyncDateTimeToolStripButton
            this.m_SyncDateTimeToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.Eraser;
            this.m_SyncDateTimeToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_SyncDateTimeToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.m_SyncDateTimeToolStripButton.Name = "m_SyncDateTimeToolStripButton";
            this.m_SyncDateTimeToolStripButton.Size = new System.Drawing.Size(97, 20);
            this.m_SyncDateTimeToolStripButton.Text = "DateTime";
            this.m_SyncDateTimeToolStripButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_SyncDateTimeToolStripButton.Click += new System.EventHandler(this.m_SyncDateTimeToolStripButton_Click);
            // m_SearchToolStrip
            this.m_SuperAccelerator.SetCollapsedDropDownAccelerator(this.m_SearchToolStrip, null);
            this.m_SearchToolStrip.CollapsedDropDownButtonText = "Search";
            this.m_SearchToolStrip.DefaultDropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.Right;
            this.m_SearchToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.m_SearchToolStrip.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_SearchToolStrip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.m_SearchToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_SearchToolStrip.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.tasks;
            this.m_SearchToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_SearchToolStripButton});
            this.m_SearchToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.m_SearchToolStrip.Location = new System.Drawing.Point(408, 1);
            this.m_SearchToolStrip.Name = "m_SearchToolStrip";
            this.m_SearchToolStrip.ShowLauncher = false;
            this.m_SearchToolStrip.Size = new System.Drawing.Size(50, 89);
            this.m_SearchToolStrip.TabIndex = 16;
            this.m_SearchToolStrip.Text = "Search";
            // m_SearchToolStripButton
            this.m_SearchToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.View_stakes;
            this.m_SearchToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_SearchToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.m_SearchToolStripButton.Name = "m_SearchToolStripButton";
            this.m_SearchToolStripButton.Size = new System.Drawing.Size(44, 49);
            this.m_SearchToolStripButton.Text = "Search";
            this.m_SearchToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.m_SearchToolStripButton.Click += new System.EventHandler(this.OnSearchToolStripButtonClick);
            // m_ViewStripTab.Panel
            this.m_ViewStripTab.Name = "m_ViewStripTab";
            this.m_ViewStripTab.Panel.Controls.Add(this.m_ShowHideWindowsToolStrip);
            this.m_ViewStripTab.Panel.Controls.Add(this.m_DisplaySettingsToolStrip);
            this.m_ViewStripTab.Panel.Name = "ribbonPanel5";
            this.m_ViewStripTab.Panel.ScrollPosition = 0;
            this.m_ViewStripTab.Panel.TabIndex = 7;
            this.m_ViewStripTab.Panel.Text = "View";
            this.m_ViewStripTab.Position = 4;
            this.m_ViewStripTab.Size = new System.Drawing.Size(36, 19);
            this.m_ViewStripTab.Text = "View";
            // m_ShowHideWindowsToolStrip
            this.m_SuperAccelerator.SetCollapsedDropDownAccelerator(this.m_ShowHideWindowsToolStrip, null);
            this.m_ShowHideWindowsToolStrip.CollapsedDropDownButtonText = "Show/Hide Windows";
            this.m_ShowHideWindowsToolStrip.DefaultDropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.BelowRight;
            this.m_ShowHideWindowsToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.m_ShowHideWindowsToolStrip.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ShowHideWindowsToolStrip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.m_ShowHideWindowsToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_ShowHideWindowsToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_ShowHideWindowsToolStrip.Image")));
            this.m_ShowHideWindowsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_ShowHideToolStripPanelItem});
            this.m_ShowHideWindowsToolStrip.Location = new System.Drawing.Point(0, 1);
            this.m_ShowHideWindowsToolStrip.Name = "m_ShowHideWindowsToolStrip";
            this.m_ShowHideWindowsToolStrip.Padding = new System.Windows.Forms.Padding(5, 0, 1, 0);
            this.m_ShowHideWindowsToolStrip.ShowLauncher = false;
            this.m_ShowHideWindowsToolStrip.Size = new System.Drawing.Size(186, 0);
            this.m_ShowHideWindowsToolStrip.TabIndex = 13;
            this.m_ShowHideWindowsToolStrip.Text = "Show/Hide Windows";
            // m_ShowHideToolStripPanelItem
            this.m_ShowHideToolStripPanelItem.CausesValidation = false;
            this.m_ShowHideToolStripPanelItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ShowHideToolStripPanelItem.ForeColor = System.Drawing.Color.MidnightBlue;
            this.m_ShowHideToolStripPanelItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_PanelExplorerToolStripCheckBox,
            this.m_PropertiesToolStripCheckBox,
            this.m_ToolboxToolStripCheckBox,
            this.m_AreaArmingToolStripCheckBox,
            this.m_DiagnosticsToolStripDropDownButton,
            this.m_ListViewsToolStripDropDownButton});
            this.m_ShowHideToolStripPanelItem.Name = "m_ShowHideToolStripPanelItem";
            this.m_ShowHideToolStripPanelItem.Size = new System.Drawing.Size(172, 0);
            this.m_ShowHideToolStripPanelItem.Transparent = true;
            // m_PanelExplorerToolStripCheckBox
            this.m_PanelExplorerToolStripCheckBox.Checked = true;
            this.m_PanelExplorerToolStripCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_PanelExplorerToolStripCheckBox.Name = "m_PanelExplorerToolStripCheckBox";
            this.m_PanelExplorerToolStripCheckBox.Size = new System.Drawing.Size(77, 17);
            this.m_PanelExplorerToolStripCheckBox.Text = "Navigation";
            this.m_PanelExplorerToolStripCheckBox.CheckedChanged += new System.EventHandler(this.OnViewWindowButtonClick);
            // m_PropertiesToolStripCheckBox
            this.m_PropertiesToolStripCheckBox.Checked = true;
            this.m_PropertiesToolStripCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_PropertiesToolStripCheckBox.Name = "m_PropertiesToolStripCheckBox";
            this.m_PropertiesToolStripCheckBox.Size = new System.Drawing.Size(73, 17);
            this.m_PropertiesToolStripCheckBox.Text = "Properties";
            this.m_PropertiesToolStripCheckBox.CheckedChanged += new System.EventHandler(this.OnViewWindowButtonClick);
            // m_ToolboxToolStripCheckBox
            this.m_ToolboxToolStripCheckBox.Checked = true;
            this.m_ToolboxToolStripCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_ToolboxToolStripCheckBox.Name = "m_ToolboxToolStripCheckBox";
            this.m_ToolboxToolStripCheckBox.Size = new System.Drawing.Size(64, 17);
            this.m_ToolboxToolStripCheckBox.Text = "Toolbox";
            this.m_ToolboxToolStripCheckBox.CheckedChanged += new System.EventHandler(this.OnViewWindowButtonClick);
            // m_AreaArmingToolStripCheckBox
            this.m_AreaArmingToolStripCheckBox.Checked = true;
            this.m_AreaArmingToolStripCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_AreaArmingToolStripCheckBox.Name = "m_AreaArmingToolStripCheckBox";
            this.m_AreaArmingToolStripCheckBox.Size = new System.Drawing.Size(83, 17);
            this.m_AreaArmingToolStripCheckBox.Text = "Area Arming";
            this.m_AreaArmingToolStripCheckBox.CheckedChanged += new System.EventHandler(this.OnViewWindowButtonClick);
            // m_DiagnosticsToolStripDropDownButton
            this.m_DiagnosticsToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_DiagDetailsToolStripMenuItem,
            this.m_DiagActionsToolStripMenuItem});
            this.m_DiagnosticsToolStripDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("m_DiagnosticsToolStripDropDownButton.Image")));
            this.m_DiagnosticsToolStripDropDownButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_DiagnosticsToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_DiagnosticsToolStripDropDownButton.Name = "m_DiagnosticsToolStripDropDownButton";
            this.m_DiagnosticsToolStripDropDownButton.Size = new System.Drawing.Size(91, 20);
            this.m_DiagnosticsToolStripDropDownButton.Text = "Diagnostics";
            this.m_DiagnosticsToolStripDropDownButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // m_DiagDetailsToolStripMenuItem
            this.m_DiagDetailsToolStripMenuItem.Checked = true;
            this.m_DiagDetailsToolStripMenuItem.CheckOnClick = true;
            this.m_DiagDetailsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_DiagDetailsToolStripMenuItem.Name = "m_DiagDetailsToolStripMenuItem";
            this.m_DiagDetailsToolStripMenuItem.Size = new System.Drawing.Size(109, 22);
            this.m_DiagDetailsToolStripMenuItem.Text = "Details";
            this.m_DiagDetailsToolStripMenuItem.CheckedChanged += new System.EventHandler(this.OnViewWindowButtonClick);
            // m_DiagActionsToolStripMenuItem
            this.m_DiagActionsToolStripMenuItem.Checked = true;
            this.m_DiagActionsToolStripMenuItem.CheckOnClick = true;
            this.m_DiagActionsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_DiagActionsToolStripMenuItem.Name = "m_DiagActionsToolStripMenuItem";
            this.m_DiagActionsToolStripMenuItem.Size = new System.Drawing.Size(109, 22);
            this.m_DiagActionsToolStripMenuItem.Text = "Actions";
            this.m_DiagActionsToolStripMenuItem.CheckedChanged += new System.EventHandler(this.OnViewWindowButtonClick);
            // m_ListViewsToolStripDropDownButton
            this.m_ListViewsToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_HistoryListToolStripMenuItem,
            this.m_ActivityListToolStripMenuItem,
            this.m_ErrorListToolStripMenuItem,
            this.m_FindResultsToolStripMenuItem,
            this.m_OutputToolStripMenuItem});
            this.m_ListViewsToolStripDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("m_ListViewsToolStripDropDownButton.Image")));
            this.m_ListViewsToolStripDropDownButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_ListViewsToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_ListViewsToolStripDropDownButton.Name = "m_ListViewsToolStripDropDownButton";
            this.m_ListViewsToolStripDropDownButton.Size = new System.Drawing.Size(83, 20);
            this.m_ListViewsToolStripDropDownButton.Text = "List Views";
            this.m_ListViewsToolStripDropDownButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // m_HistoryListToolStripMenuItem
            this.m_HistoryListToolStripMenuItem.Checked = true;
            this.m_HistoryListToolStripMenuItem.CheckOnClick = true;
            this.m_HistoryListToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_HistoryListToolStripMenuItem.Name = "m_HistoryListToolStripMenuItem";
            this.m_HistoryListToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.m_HistoryListToolStripMenuItem.Text = "History List";
            this.m_HistoryListToolStripMenuItem.CheckedChanged += new System.EventHandler(this.OnViewWindowButtonClick);
            // m_ActivityListToolStripMenuItem
            this.m_ActivityListToolStripMenuItem.Checked = true;
            this.m_ActivityListToolStripMenuItem.CheckOnClick = true;
            this.m_ActivityListToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_ActivityListToolStripMenuItem.Name = "m_ActivityListToolStripMenuItem";
            this.m_ActivityListToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.m_ActivityListToolStripMenuItem.Text = "Activity List";
            this.m_ActivityListToolStripMenuItem.CheckedChanged += new System.EventHandler(this.OnViewWindowButtonClick);
            // m_ErrorListToolStripMenuItem
            this.m_ErrorListToolStripMenuItem.Checked = true;
            this.m_ErrorListToolStripMenuItem.CheckOnClick = true;
            this.m_ErrorListToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_ErrorListToolStripMenuItem.Name = "m_ErrorListToolStripMenuItem";
            this.m_ErrorListToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.m_ErrorListToolStripMenuItem.Text = "Error List";
            this.m_ErrorListToolStripMenuItem.CheckedChanged += new System.EventHandler(this.OnViewWindowButtonClick);
            // m_FindResultsToolStripMenuItem
            this.m_FindResultsToolStripMenuItem.Checked = true;
            this.m_FindResultsToolStripMenuItem.CheckOnClick = true;
            this.m_FindResultsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_FindResultsToolStripMenuItem.Name = "m_FindResultsToolStripMenuItem";
            this.m_FindResultsToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.m_FindResultsToolStripMenuItem.Text = "Find Results";
            this.m_FindResultsToolStripMenuItem.CheckedChanged += new System.EventHandler(this.OnViewWindowButtonClick);
            // m_OutputToolStripMenuItem
            this.m_OutputToolStripMenuItem.Checked = true;
            this.m_OutputToolStripMenuItem.CheckOnClick = true;
            this.m_OutputToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_OutputToolStripMenuItem.Name = "m_OutputToolStripMenuItem";
            this.m_OutputToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.m_OutputToolStripMenuItem.Text = "Output";
            this.m_OutputToolStripMenuItem.CheckedChanged += new System.EventHandler(this.OnViewWindowButtonClick);
            // m_DisplaySettingsToolStrip
            this.m_SuperAccelerator.SetCollapsedDropDownAccelerator(this.m_DisplaySettingsToolStrip, null);
            this.m_DisplaySettingsToolStrip.CollapsedDropDownButtonText = "Display Settings";
            this.m_DisplaySettingsToolStrip.DefaultDropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.BelowRight;
            this.m_DisplaySettingsToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.m_DisplaySettingsToolStrip.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_DisplaySettingsToolStrip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.m_DisplaySettingsToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_DisplaySettingsToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("m_DisplaySettingsToolStrip.Image")));
            this.m_DisplaySettingsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_LanguagesToolStripDropDownButton,
            this.m_QuickStylesToolStripDropDownButton,
            this.m_LayoutsToolStripDropDownButton});
            this.m_DisplaySettingsToolStrip.Location = new System.Drawing.Point(188, 1);
            this.m_DisplaySettingsToolStrip.Name = "m_DisplaySettingsToolStrip";
            this.m_DisplaySettingsToolStrip.Padding = new System.Windows.Forms.Padding(5, 0, 1, 0);
            this.m_DisplaySettingsToolStrip.ShowLauncher = false;
            this.m_DisplaySettingsToolStrip.Size = new System.Drawing.Size(231, 0);
            this.m_DisplaySettingsToolStrip.TabIndex = 6;
            this.m_DisplaySettingsToolStrip.Text = "Display Settings";
            // m_LanguagesToolStripDropDownButton
            this.m_LanguagesToolStripDropDownButton.AutoSize = false;
            this.m_LanguagesToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_EnglishToolStripMenuItem,
            this.m_GermanToolStripMenuItem,
            this.m_FrenchToolStripMenuItem,
            this.m_DutchToolStripMenuItem,
            this.m_HungarianToolStripMenuItem,
            this.m_PolishToolStripMenuItem});
            this.m_LanguagesToolStripDropDownButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.wi0064_32;
            this.m_LanguagesToolStripDropDownButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_LanguagesToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_LanguagesToolStripDropDownButton.Name = "m_LanguagesToolStripDropDownButton";
            this.m_LanguagesToolStripDropDownButton.Size = new System.Drawing.Size(73, 69);
            this.m_LanguagesToolStripDropDownButton.Text = "Languages";
            this.m_LanguagesToolStripDropDownButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // m_EnglishToolStripMenuItem
            this.m_EnglishToolStripMenuItem.Checked = true;
            this.m_EnglishToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_EnglishToolStripMenuItem.Name = "m_EnglishToolStripMenuItem";
            this.m_EnglishToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.m_EnglishToolStripMenuItem.Text = "English";
            this.m_EnglishToolStripMenuItem.Click += new System.EventHandler(this.OnLanguageToolStripMenuItemClick);
            // m_GermanToolStripMenuItem
            this.m_GermanToolStripMenuItem.Name = "m_GermanToolStripMenuItem";
            this.m_GermanToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.m_GermanToolStripMenuItem.Text = "German";
            this.m_GermanToolStripMenuItem.Click += new System.EventHandler(this.OnLanguageToolStripMenuItemClick);
            // m_FrenchToolStripMenuItem
            this.m_FrenchToolStripMenuItem.Name = "m_FrenchToolStripMenuItem";
            this.m_FrenchToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.m_FrenchToolStripMenuItem.Text = "French";
            this.m_FrenchToolStripMenuItem.Click += new System.EventHandler(this.OnLanguageToolStripMenuItemClick);
            // m_DutchToolStripMenuItem
            this.m_DutchToolStripMenuItem.Name = "m_DutchToolStripMenuItem";
            this.m_DutchToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.m_DutchToolStripMenuItem.Text = "Dutch";
            this.m_DutchToolStripMenuItem.Click += new System.EventHandler(this.OnLanguageToolStripMenuItemClick);
            // m_HungarianToolStripMenuItem
            this.m_HungarianToolStripMenuItem.Name = "m_HungarianToolStripMenuItem";
            this.m_HungarianToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.m_HungarianToolStripMenuItem.Text = "Hungarian";
            this.m_HungarianToolStripMenuItem.Click += new System.EventHandler(this.OnLanguageToolStripMenuItemClick);
            // m_PolishToolStripMenuItem
            this.m_PolishToolStripMenuItem.Name = "m_PolishToolStripMenuItem";
            this.m_PolishToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.m_PolishToolStripMenuItem.Text = "Polish";
            this.m_PolishToolStripMenuItem.Click += new System.EventHandler(this.OnLanguageToolStripMenuItemClick);
            // m_QuickStylesToolStripDropDownButton
            this.m_QuickStylesToolStripDropDownButton.AutoSize = false;
            this.m_QuickStylesToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_BlueToolStripMenuItem,
            this.m_SilverToolStripMenuItem,
            this.m_BlackToolStripMenuItem});
            this.m_QuickStylesToolStripDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("m_QuickStylesToolStripDropDownButton.Image")));
            this.m_QuickStylesToolStripDropDownButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_QuickStylesToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_QuickStylesToolStripDropDownButton.Name = "m_QuickStylesToolStripDropDownButton";
            this.m_QuickStylesToolStripDropDownButton.Size = new System.Drawing.Size(73, 69);
            this.m_QuickStylesToolStripDropDownButton.Text = "Style";
            this.m_QuickStylesToolStripDropDownButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // m_BlueToolStripMenuItem
            this.m_BlueToolStripMenuItem.Name = "m_BlueToolStripMenuItem";
            this.m_BlueToolStripMenuItem.Size = new System.Drawing.Size(101, 22);
            this.m_BlueToolStripMenuItem.Text = "Blue";
            this.m_BlueToolStripMenuItem.Click += new System.EventHandler(this.OnBlueToolStripMenuItemClick);
            // m_SilverToolStripMenuItem
            this.m_SilverToolStripMenuItem.Checked = true;
            this.m_SilverToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_SilverToolStripMenuItem.Name = "m_SilverToolStripMenuItem";
            this.m_SilverToolStripMenuItem.Size = new System.Drawing.Size(101, 22);
            this.m_SilverToolStripMenuItem.Text = "Silver";
            this.m_SilverToolStripMenuItem.Click += new System.EventHandler(this.OnSilverToolStripMenuItemClick);
            // m_BlackToolStripMenuItem
            this.m_BlackToolStripMenuItem.Name = "m_BlackToolStripMenuItem";
            this.m_BlackToolStripMenuItem.Size = new System.Drawing.Size(101, 22);
            this.m_BlackToolStripMenuItem.Text = "Black";
            this.m_BlackToolStripMenuItem.Click += new System.EventHandler(this.OnBlackToolStripMenuItemClick);
            // m_LayoutsToolStripDropDownButton
            this.m_LayoutsToolStripDropDownButton.AutoSize = false;
            this.m_LayoutsToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_DefaultLayoutToolStripMenuItem});
            this.m_LayoutsToolStripDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("m_LayoutsToolStripDropDownButton.Image")));
            this.m_LayoutsToolStripDropDownButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_LayoutsToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_LayoutsToolStripDropDownButton.Name = "m_LayoutsToolStripDropDownButton";
            this.m_LayoutsToolStripDropDownButton.Size = new System.Drawing.Size(73, 69);
            this.m_LayoutsToolStripDropDownButton.Text = "Layouts";
            this.m_LayoutsToolStripDropDownButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // m_DefaultLayoutToolStripMenuItem
            this.m_DefaultLayoutToolStripMenuItem.Name = "m_DefaultLayoutToolStripMenuItem";
            this.m_DefaultLayoutToolStripMenuItem.Size = new System.Drawing.Size(108, 22);
            this.m_DefaultLayoutToolStripMenuItem.Text = "Default";
            this.m_DefaultLayoutToolStripMenuItem.Click += new System.EventHandler(this.OnDefaultLayoutToolStripMenuItemClick);
            // m_NewToolStripButton
            this.m_NewToolStripButton.AutoSize = false;
            this.m_NewToolStripButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.m_NewToolStripButton.ForeColor = System.Drawing.Color.MidnightBlue;
            this.m_NewToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.new_icon;
            this.m_NewToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_NewToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_NewToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_NewToolStripButton.Name = "m_NewToolStripButton";
            this.m_NewToolStripButton.Padding = new System.Windows.Forms.Padding(4);
            this.m_NewToolStripButton.Size = new System.Drawing.Size(216, 44);
            this.m_NewToolStripButton.Text = "&New";
            this.m_NewToolStripButton.Click += new System.EventHandler(this.OnNewButtonClick);
            // m_NewPredefinedSplitButton
            this.m_NewPredefinedSplitButton.AutoSize = false;
            this.m_NewPredefinedSplitButton.DropDownButtonWidth = 18;
            this.m_NewPredefinedSplitButton.DropDownFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.m_NewPredefinedSplitButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_PopulatedToolStripButton,
            this.m_SoftSourcePanelToolStripButton,
            this.m_IgorPanelToolStripButton,
            this.m_SimonPanelToolStripButton,
            this.m_BerthaPanelToolStripButton,
            this.m_OtPanelToolStripButton,
            this.m_PanelOnlyToolStripButton});
            this.m_NewPredefinedSplitButton.DropDownText = "New Predefined";
            this.m_NewPredefinedSplitButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.m_NewPredefinedSplitButton.ForeColor = System.Drawing.Color.MidnightBlue;
            this.m_NewPredefinedSplitButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.new_icon;
            this.m_NewPredefinedSplitButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_NewPredefinedSplitButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_NewPredefinedSplitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_NewPredefinedSplitButton.Name = "m_NewPredefinedSplitButton";
            this.m_NewPredefinedSplitButton.Padding = new System.Windows.Forms.Padding(4);
            this.m_NewPredefinedSplitButton.Size = new System.Drawing.Size(216, 36);
            this.m_NewPredefinedSplitButton.Text = "New Pre&defined";
            // m_PopulatedToolStripButton
            this.m_PopulatedToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.panel;
            this.m_PopulatedToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_PopulatedToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_PopulatedToolStripButton.ImageTransparentColor = System.Drawing.Color.White;
            this.m_PopulatedToolStripButton.Name = "m_PopulatedToolStripButton";
            this.m_PopulatedToolStripButton.Size = new System.Drawing.Size(141, 36);
            this.m_PopulatedToolStripButton.Text = "Populated";
            this.m_PopulatedToolStripButton.Click += new System.EventHandler(this.OnNewPopulatedPanelButtonClick);
            // m_SoftSourcePanelToolStripButton
            this.m_SoftSourcePanelToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.panel;
            this.m_SoftSourcePanelToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_SoftSourcePanelToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_SoftSourcePanelToolStripButton.ImageTransparentColor = System.Drawing.Color.White;
            this.m_SoftSourcePanelToolStripButton.Name = "m_SoftSourcePanelToolStripButton";
            this.m_SoftSourcePanelToolStripButton.Size = new System.Drawing.Size(141, 36);
            this.m_SoftSourcePanelToolStripButton.Text = "Soft Source Panel";
            this.m_SoftSourcePanelToolStripButton.Click += new System.EventHandler(this.OnNewSsiPanelButtonClick);
            // m_IgorPanelToolStripButton
            this.m_IgorPanelToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.panel;
            this.m_IgorPanelToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_IgorPanelToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_IgorPanelToolStripButton.ImageTransparentColor = System.Drawing.Color.White;
            this.m_IgorPanelToolStripButton.Name = "m_IgorPanelToolStripButton";
            this.m_IgorPanelToolStripButton.Size = new System.Drawing.Size(141, 36);
            this.m_IgorPanelToolStripButton.Text = "Igor";
            this.m_IgorPanelToolStripButton.Click += new System.EventHandler(this.OnNewIgorPanelButtonClick);
            // m_SimonPanelToolStripButton
            this.m_SimonPanelToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.panel;
            this.m_SimonPanelToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_SimonPanelToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_SimonPanelToolStripButton.ImageTransparentColor = System.Drawing.Color.White;
            this.m_SimonPanelToolStripButton.Name = "m_SimonPanelToolStripButton";
            this.m_SimonPanelToolStripButton.Size = new System.Drawing.Size(141, 36);
            this.m_SimonPanelToolStripButton.Text = "Simon";
            this.m_SimonPanelToolStripButton.Click += new System.EventHandler(this.OnNewSimonPanelButtonClick);
            // m_BerthaPanelToolStripButton
            this.m_BerthaPanelToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.panel;
            this.m_BerthaPanelToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_BerthaPanelToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_BerthaPanelToolStripButton.ImageTransparentColor = System.Drawing.Color.White;
            this.m_BerthaPanelToolStripButton.Name = "m_BerthaPanelToolStripButton";
            this.m_BerthaPanelToolStripButton.Size = new System.Drawing.Size(141, 36);
            this.m_BerthaPanelToolStripButton.Text = "Bertha";
            this.m_BerthaPanelToolStripButton.Click += new System.EventHandler(this.OnNewBerthaPanelButtonClick);
            // m_OtPanelToolStripButton
            this.m_OtPanelToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.panel;
            this.m_OtPanelToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_OtPanelToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_OtPanelToolStripButton.ImageTransparentColor = System.Drawing.Color.White;
            this.m_OtPanelToolStripButton.Name = "m_OtPanelToolStripButton";
            this.m_OtPanelToolStripButton.Size = new System.Drawing.Size(141, 36);
            this.m_OtPanelToolStripButton.Text = "OT Panel";
            this.m_OtPanelToolStripButton.Click += new System.EventHandler(this.OnNewOtPanelButtonClick);
            // m_PanelOnlyToolStripButton
            this.m_PanelOnlyToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.panel;
            this.m_PanelOnlyToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_PanelOnlyToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_PanelOnlyToolStripButton.ImageTransparentColor = System.Drawing.Color.White;
            this.m_PanelOnlyToolStripButton.Name = "m_PanelOnlyToolStripButton";
            this.m_PanelOnlyToolStripButton.Size = new System.Drawing.Size(141, 36);
            this.m_PanelOnlyToolStripButton.Text = "Panel Only";
            this.m_PanelOnlyToolStripButton.Click += new System.EventHandler(this.OnNewPanelOnlyButtonClick);
            // m_OpenToolStripButton
            this.m_OpenToolStripButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.m_OpenToolStripButton.ForeColor = System.Drawing.Color.MidnightBlue;
            this.m_OpenToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.open_icon;
            this.m_OpenToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_OpenToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_OpenToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_OpenToolStripButton.Name = "m_OpenToolStripButton";
            this.m_OpenToolStripButton.Padding = new System.Windows.Forms.Padding(4);
            this.m_OpenToolStripButton.Size = new System.Drawing.Size(216, 44);
            this.m_OpenToolStripButton.Text = "&Open";
            this.m_OpenToolStripButton.Click += new System.EventHandler(this.OnOpenButtonClick);
            // m_SaveToolStripButton
            this.m_SaveToolStripButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.m_SaveToolStripButton.ForeColor = System.Drawing.Color.MidnightBlue;
            this.m_SaveToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.save_icon;
            this.m_SaveToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_SaveToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_SaveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_SaveToolStripButton.Name = "m_SaveToolStripButton";
            this.m_SaveToolStripButton.Padding = new System.Windows.Forms.Padding(4);
            this.m_SaveToolStripButton.Size = new System.Drawing.Size(216, 44);
            this.m_SaveToolStripButton.Text = "&Save";
            this.m_SaveToolStripButton.Click += new System.EventHandler(this.OnSaveButtonClick);
            // m_SaveAsToolStripButton
            this.m_SaveAsToolStripButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.m_SaveAsToolStripButton.ForeColor = System.Drawing.Color.MidnightBlue;
            this.m_SaveAsToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.save_icon;
            this.m_SaveAsToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_SaveAsToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_SaveAsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_SaveAsToolStripButton.Name = "m_SaveAsToolStripButton";
            this.m_SaveAsToolStripButton.Padding = new System.Windows.Forms.Padding(4);
            this.m_SaveAsToolStripButton.Size = new System.Drawing.Size(216, 44);
            this.m_SaveAsToolStripButton.Text = "Save &As";
            this.m_SaveAsToolStripButton.Click += new System.EventHandler(this.OnSaveAsButtonClick);
            // m_ToolStripSeparator1
            this.m_ToolStripSeparator1.Name = "m_ToolStripSeparator1";
            this.m_ToolStripSeparator1.Size = new System.Drawing.Size(200, 2);
            // m_PublishToolStripButton
            this.m_PublishToolStripButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.m_PublishToolStripButton.ForeColor = System.Drawing.Color.MidnightBlue;
            this.m_PublishToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.publish_blog_icon;
            this.m_PublishToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_PublishToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_PublishToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_PublishToolStripButton.Name = "m_PublishToolStripButton";
            this.m_PublishToolStripButton.Padding = new System.Windows.Forms.Padding(4);
            this.m_PublishToolStripButton.Size = new System.Drawing.Size(216, 44);
            this.m_PublishToolStripButton.Text = "&Publish";
            this.m_PublishToolStripButton.Click += new System.EventHandler(this.OnPublishButtonClick);
            // m_ToolsSplitButton
            this.m_ToolsSplitButton.AutoSize = false;
            this.m_ToolsSplitButton.DropDownButtonWidth = 18;
            this.m_ToolsSplitButton.DropDownFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.m_ToolsSplitButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_ExportToolStripButton,
            this.m_ImportToolStripButton,
            this.m_BackupToolStripButton,
            this.m_RestoreToolStripButton});
            this.m_ToolsSplitButton.DropDownText = "Tools";
            this.m_ToolsSplitButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.m_ToolsSplitButton.ForeColor = System.Drawing.Color.MidnightBlue;
            this.m_ToolsSplitButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.tools32x32;
            this.m_ToolsSplitButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_ToolsSplitButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_ToolsSplitButton.ImageTransparentColor = System.Drawing.Color.White;
            this.m_ToolsSplitButton.Name = "m_ToolsSplitButton";
            this.m_ToolsSplitButton.Padding = new System.Windows.Forms.Padding(4);
            this.m_ToolsSplitButton.Size = new System.Drawing.Size(216, 36);
            this.m_ToolsSplitButton.Text = "&Tools";
            // m_ExportToolStripButton
            this.m_ExportToolStripButton.AutoSize = false;
            this.m_ExportToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.m_ExportToolStripButton.ForeColor = System.Drawing.Color.MidnightBlue;
            this.m_ExportToolStripButton.HelpText = "Exports panel accounts into a file.";
            this.m_ExportToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.export_user_data_32;
            this.m_ExportToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_ExportToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_ExportToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_ExportToolStripButton.Name = "m_ExportToolStripButton";
            this.m_ExportToolStripButton.Size = new System.Drawing.Size(268, 36);
            this.m_ExportToolStripButton.Text = "&Export";
            this.m_ExportToolStripButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_ExportToolStripButton.Click += new System.EventHandler(this.OnExportToolStripButtonClick);
            // m_ImportToolStripButton
            this.m_ImportToolStripButton.AutoSize = false;
            this.m_ImportToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.m_ImportToolStripButton.ForeColor = System.Drawing.Color.MidnightBlue;
            this.m_ImportToolStripButton.HelpText = "Imports panel accounts from a file.";
            this.m_ImportToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.import_user_data_32;
            this.m_ImportToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_ImportToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_ImportToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_ImportToolStripButton.Name = "m_ImportToolStripButton";
            this.m_ImportToolStripButton.Size = new System.Drawing.Size(268, 36);
            this.m_ImportToolStripButton.Text = "&Import";
            this.m_ImportToolStripButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_ImportToolStripButton.Click += new System.EventHandler(this.OnImportToolStripButtonClick);
            // m_BackupToolStripButton
            this.m_BackupToolStripButton.AutoSize = false;
            this.m_BackupToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.m_BackupToolStripButton.ForeColor = System.Drawing.Color.MidnightBlue;
            this.m_BackupToolStripButton.HelpText = "Backs up database to a file.";
            this.m_BackupToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.backup_database_32;
            this.m_BackupToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_BackupToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_BackupToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_BackupToolStripButton.Name = "m_BackupToolStripButton";
            this.m_BackupToolStripButton.Size = new System.Drawing.Size(268, 36);
            this.m_BackupToolStripButton.Text = "&Backup Database";
            this.m_BackupToolStripButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_BackupToolStripButton.Click += new System.EventHandler(this.OnBackupDatabaseToolStripButtonClick);
            // m_RestoreToolStripButton
            this.m_RestoreToolStripButton.AutoSize = false;
            this.m_RestoreToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.m_RestoreToolStripButton.ForeColor = System.Drawing.Color.MidnightBlue;
            this.m_RestoreToolStripButton.HelpText = "Restores database from a file.";
            this.m_RestoreToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.restore_database_32;
            this.m_RestoreToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_RestoreToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_RestoreToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_RestoreToolStripButton.Name = "m_RestoreToolStripButton";
            this.m_RestoreToolStripButton.Size = new System.Drawing.Size(268, 36);
            this.m_RestoreToolStripButton.Text = "&Restore Database";
            this.m_RestoreToolStripButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_RestoreToolStripButton.Click += new System.EventHandler(this.OnRestoreDatabaseToolStripButtonClick);
            // m_ToolStripSeparator2
            this.m_ToolStripSeparator2.Name = "m_ToolStripSeparator2";
            this.m_ToolStripSeparator2.Size = new System.Drawing.Size(200, 2);
            // m_CloseToolStripButton
            this.m_CloseToolStripButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.m_CloseToolStripButton.ForeColor = System.Drawing.Color.MidnightBlue;
            this.m_CloseToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.close_icon;
            this.m_CloseToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_CloseToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_CloseToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_CloseToolStripButton.Name = "m_CloseToolStripButton";
            this.m_CloseToolStripButton.Padding = new System.Windows.Forms.Padding(4);
            this.m_CloseToolStripButton.Size = new System.Drawing.Size(216, 44);
            this.m_CloseToolStripButton.Text = "&Close";
            this.m_CloseToolStripButton.Click += new System.EventHandler(this.OnCloseButtonClick);
            // m_ExitToolStripButton
            this.m_ExitToolStripButton.ForeColor = System.Drawing.Color.MidnightBlue;
            this.m_ExitToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.exitword_icon_16;
            this.m_ExitToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_ExitToolStripButton.Name = "m_ExitToolStripButton";
            this.m_ExitToolStripButton.Size = new System.Drawing.Size(68, 20);
            this.m_ExitToolStripButton.Text = "E&xit VALMEMEX";
            this.m_ExitToolStripButton.Click += new System.EventHandler(this.OnExitButtonClick);
            // m_LogoutToolStripButton
            this.m_LogoutToolStripButton.ForeColor = System.Drawing.Color.MidnightBlue;
            this.m_LogoutToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.door_out;
            this.m_LogoutToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_LogoutToolStripButton.Name = "m_LogoutToolStripButton";
            this.m_LogoutToolStripButton.Size = new System.Drawing.Size(65, 20);
            this.m_LogoutToolStripButton.Text = "&Logout";
            this.m_LogoutToolStripButton.Click += new System.EventHandler(this.OnLogoutButtonClick);
            // m_OptionsToolStripButton
            this.m_OptionsToolStripButton.ForeColor = System.Drawing.Color.MidnightBlue;
            this.m_OptionsToolStripButton.Image = global::Ixdalin.VALMEMEX.Win.UI.Properties.Resources.wordoptions_icon_16;
            this.m_OptionsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_OptionsToolStripButton.Name = "m_OptionsToolStripButton";
            this.m_OptionsToolStripButton.Size = new System.Drawing.Size(92, 20);
            this.m_OptionsToolStripButton.Text = "VALMEMEX Opt&ions";
            this.m_OptionsToolStripButton.Click += new System.EventHandler(this.OnOptionsButtonClick);
            // m_SplashPanel
            this.m_SplashPanel.AnimationDirection = Syncfusion.Windows.Forms.Tools.AnimationDirection.In;
            this.m_SplashPanel.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, new System.Drawing.Color[] {
                        System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(228)))), ((int)(((byte)(152))))),
                        System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(223)))), ((int)(((byte)(134))))),
                        System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(115))))),
                        System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(178))))),
                        System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(189))))),
                        System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(250)))), ((int)(((byte)(217)))))});
            this.m_SplashPanel.BeforeTouchSize = new System.Drawing.Size(200, 100);
            this.m_SplashPanel.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.m_SplashPanel.CloseOnClick = true;
            this.m_SplashPanel.Controls.Add(this.m_ToasterApplicationLabel);
            this.m_SplashPanel.Controls.Add(this.m_ToasterInfoMessage);
            this.m_SplashPanel.DesktopAlignment = Syncfusion.Windows.Forms.Tools.SplashAlignment.Center;
            this.m_SplashPanel.DiscreetLocation = new System.Drawing.Point(0, 0);
            this.m_SplashPanel.Location = new System.Drawing.Point(203, 125);
            this.m_SplashPanel.MarqueeDirection = Syncfusion.Windows.Forms.Tools.SplashPanelMarqueeDirection.Left;
            this.m_SplashPanel.MarqueePosition = Syncfusion.Windows.Forms.Tools.MarqueePosition.BottomLeft;
            this.m_SplashPanel.Name = "m_SplashPanel";
            this.m_SplashPanel.Size = new System.Drawing.Size(200, 100);
            this.m_SplashPanel.SlideStyle = Syncfusion.Windows.Forms.Tools.SlideStyle.SlideInAndOut;
            this.m_SplashPanel.TabIndex = 0;
            this.m_SplashPanel.TimerInterval = 10000;
            // m_ToasterApplicationLabel
            this.m_ToasterApplicationLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_ToasterApplicationLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_ToasterApplicationLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.m_ToasterApplicationLabel.Location = new System.Drawing.Point(0, 9);
            this.m_ToasterApplicationLabel.Name = "m_ToasterApplicationLabel";
            this.m_ToasterApplicationLabel.Size = new System.Drawing.Size(200, 23);
            this.m_ToasterApplicationLabel.TabIndex = 1;
            this.m_ToasterApplicationLabel.Text = "VALMEMEX For Map";
            this.m_ToasterApplicationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // m_ToasterInfoMessage
            this.m_ToasterInfoMessage.BackColor = System.Drawing.Color.Transparent;
            this.m_ToasterInfoMessage.ForeColor = System.Drawing.Color.Black;
            this.m_ToasterInfoMessage.Location = new System.Drawing.Point(3, 40);
            this.m_ToasterInfoMessage.Name = "m_ToasterInfoMessage";
            this.m_ToasterInfoMessage.Size = new System.Drawing.Size(194, 54);
            this.m_ToasterInfoMessage.TabIndex = 0;
            this.m_ToasterInfoMessage.Text = "Database Upgrade Successful\r\n  Previous Version: 1\r\n  Current Version: 3";
            this.m_ToasterInfoMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // m_DockingClientPanel
            this.m_DockingClientPanel.BackColor = System.Drawing.Color.White;
            this.m_DockingClientPanel.Controls.Add(this.m_WorkArea);
            this.m_DockingClientPanel.Location = new System.Drawing.Point(243, 382);
            this.m_DockingClientPanel.Name = "m_DockingClientPanel";
            this.m_DockingClientPanel.Size = new System.Drawing.Size(434, 200);
            this.m_DockingClientPanel.TabIndex = 34;
            // m_WorkArea
            this.m_WorkArea.AllowDrop = true;
            this.m_WorkArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_WorkArea.LargeImageList = this.m_LargeImageList;
            this.m_WorkArea.Location = new System.Drawing.Point(0, 0);
            this.m_WorkArea.MultiSelect = false;
            this.m_WorkArea.Name = "m_WorkArea";
            this.m_WorkArea.Size = new System.Drawing.Size(434, 200);
            this.m_WorkArea.SmallImageList = this.m_SmallImageList;
            this.m_WorkArea.TabIndex = 18;
            this.m_WorkArea.TileSize = new System.Drawing.Size(200, 60);
            this.m_WorkArea.UseCompatibleStateImageBehavior = false;
            this.m_WorkArea.View = System.Windows.Forms.View.Details;
            // m_LargeImageList
            this.m_LargeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_LargeImageList.ImageStream")));
            BlankImages.Fill(this.m_LargeImageList, 144);
            this.m_LargeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_LargeImageList.Images.SetKeyName(0, "");
            this.m_LargeImageList.Images.SetKeyName(1, "");
            this.m_LargeImageList.Images.SetKeyName(2, "");
            this.m_LargeImageList.Images.SetKeyName(3, "");
            this.m_LargeImageList.Images.SetKeyName(4, "");
            this.m_LargeImageList.Images.SetKeyName(5, "");
            this.m_LargeImageList.Images.SetKeyName(6, "");
            this.m_LargeImageList.Images.SetKeyName(7, "");
            this.m_LargeImageList.Images.SetKeyName(8, "");
            this.m_LargeImageList.Images.SetKeyName(9, "");
            this.m_LargeImageList.Images.SetKeyName(10, "");
            this.m_LargeImageList.Images.SetKeyName(11, "");
            this.m_LargeImageList.Images.SetKeyName(12, "");
            this.m_LargeImageList.Images.SetKeyName(13, "");
            this.m_LargeImageList.Images.SetKeyName(14, "");
            this.m_LargeImageList.Images.SetKeyName(15, "");
            this.m_LargeImageList.Images.SetKeyName(16, "");
            this.m_LargeImageList.Images.SetKeyName(17, "");
            this.m_LargeImageList.Images.SetKeyName(18, "");
            this.m_LargeImageList.Images.SetKeyName(19, "");
            this.m_LargeImageList.Images.SetKeyName(20, "");
            this.m_LargeImageList.Images.SetKeyName(21, "");
            this.m_LargeImageList.Images.SetKeyName(22, "");
            this.m_LargeImageList.Images.SetKeyName(23, "");
            this.m_LargeImageList.Images.SetKeyName(24, "");
            this.m_LargeImageList.Images.SetKeyName(25, "");
            this.m_LargeImageList.Images.SetKeyName(26, "");
            this.m_LargeImageList.Images.SetKeyName(27, "");
            this.m_LargeImageList.Images.SetKeyName(28, "");
            this.m_LargeImageList.Images.SetKeyName(29, "");
            this.m_LargeImageList.Images.SetKeyName(30, "");
            this.m_LargeImageList.Images.SetKeyName(31, "");
            this.m_LargeImageList.Images.SetKeyName(32, "");
            this.m_LargeImageList.Images.SetKeyName(33, "");
            this.m_LargeImageList.Images.SetKeyName(34, "");
            this.m_LargeImageList.Images.SetKeyName(35, "");
            this.m_LargeImageList.Images.SetKeyName(36, "");
            this.m_LargeImageList.Images.SetKeyName(37, "");
            this.m_LargeImageList.Images.SetKeyName(38, "");
            this.m_LargeImageList.Images.SetKeyName(39, "");
            this.m_LargeImageList.Images.SetKeyName(40, "");
            this.m_LargeImageList.Images.SetKeyName(41, "");
            this.m_LargeImageList.Images.SetKeyName(42, "");
            this.m_LargeImageList.Images.SetKeyName(43, "");
            this.m_LargeImageList.Images.SetKeyName(44, "");
            this.m_LargeImageList.Images.SetKeyName(45, "");
            this.m_LargeImageList.Images.SetKeyName(46, "");
            this.m_LargeImageList.Images.SetKeyName(47, "");
            this.m_LargeImageList.Images.SetKeyName(48, "");
            this.m_LargeImageList.Images.SetKeyName(49, "");
            this.m_LargeImageList.Images.SetKeyName(50, "");
            this.m_LargeImageList.Images.SetKeyName(51, "");
            this.m_LargeImageList.Images.SetKeyName(52, "");
            this.m_LargeImageList.Images.SetKeyName(53, "");
            this.m_LargeImageList.Images.SetKeyName(54, "");
            this.m_LargeImageList.Images.SetKeyName(55, "");
            this.m_LargeImageList.Images.SetKeyName(56, "");
            this.m_LargeImageList.Images.SetKeyName(57, "");
            this.m_LargeImageList.Images.SetKeyName(58, "");
            this.m_LargeImageList.Images.SetKeyName(59, "");
            this.m_LargeImageList.Images.SetKeyName(60, "");
            this.m_LargeImageList.Images.SetKeyName(61, "");
            this.m_LargeImageList.Images.SetKeyName(62, "");
            this.m_LargeImageList.Images.SetKeyName(63, "");
            this.m_LargeImageList.Images.SetKeyName(64, "");
            this.m_LargeImageList.Images.SetKeyName(65, "");
            this.m_LargeImageList.Images.SetKeyName(66, "");
            this.m_LargeImageList.Images.SetKeyName(67, "");
            this.m_LargeImageList.Images.SetKeyName(68, "");
            this.m_LargeImageList.Images.SetKeyName(69, "");
            this.m_LargeImageList.Images.SetKeyName(70, "");
            this.m_LargeImageList.Images.SetKeyName(71, "");
            this.m_LargeImageList.Images.SetKeyName(72, "");
            this.m_LargeImageList.Images.SetKeyName(73, "");
            this.m_LargeImageList.Images.SetKeyName(74, "");
            this.m_LargeImageList.Images.SetKeyName(75, "");
            this.m_LargeImageList.Images.SetKeyName(76, "");
            this.m_LargeImageList.Images.SetKeyName(77, "");
            this.m_LargeImageList.Images.SetKeyName(78, "");
            this.m_LargeImageList.Images.SetKeyName(79, "");
            this.m_LargeImageList.Images.SetKeyName(80, "Tool large inactive.png");
            this.m_LargeImageList.Images.SetKeyName(81, "Tool.png");
            this.m_LargeImageList.Images.SetKeyName(82, "32 Blue Button.png");
            this.m_LargeImageList.Images.SetKeyName(83, "32 Blue Border.png");
            this.m_LargeImageList.Images.SetKeyName(84, "32 Yellow Button.png");
            this.m_LargeImageList.Images.SetKeyName(85, "32 Yellow Border.png");
            this.m_LargeImageList.Images.SetKeyName(86, "32 Green Button.png");
            this.m_LargeImageList.Images.SetKeyName(87, "32 Green Border.png");
            this.m_LargeImageList.Images.SetKeyName(88, "32 Red Button.png");
            this.m_LargeImageList.Images.SetKeyName(89, "32 Red Border.png");
            this.m_LargeImageList.Images.SetKeyName(90, "link_break.png");
            this.m_LargeImageList.Images.SetKeyName(91, "create.png");
            this.m_LargeImageList.Images.SetKeyName(92, "Power Supply.ico");
            this.m_LargeImageList.Images.SetKeyName(93, "Printer.ico");
            this.m_LargeImageList.Images.SetKeyName(94, "DE Module.ico");
            this.m_LargeImageList.Images.SetKeyName(95, "Keypad.ico");
            this.m_LargeImageList.Images.SetKeyName(96, "area.ico");
            this.m_LargeImageList.Images.SetKeyName(97, "Config-Tools.ico");
            this.m_LargeImageList.Images.SetKeyName(98, "CALDELIO Gateway.png");
            this.m_LargeImageList.Images.SetKeyName(99, "bricks.png");
            this.m_LargeImageList.Images.SetKeyName(100, "Arrow-Down.png");
            this.m_LargeImageList.Images.SetKeyName(101, "Arrow-Left.png");
            this.m_LargeImageList.Images.SetKeyName(102, "Arrow-Right.png");
            this.m_LargeImageList.Images.SetKeyName(103, "Arrow-Up.png");
            this.m_LargeImageList.Images.SetKeyName(104, "user.png");
            this.m_LargeImageList.Images.SetKeyName(105, "history.ico");
            this.m_LargeImageList.Images.SetKeyName(106, "prepare_restrict_icon.png");
            this.m_LargeImageList.Images.SetKeyName(107, "world_32_hot.png");
            this.m_LargeImageList.Images.SetKeyName(108, "world_32_dis.png");
            this.m_LargeImageList.Images.SetKeyName(109, "group.png");
            this.m_LargeImageList.Images.SetKeyName(110, "Smartkey Group.ico");
            this.m_LargeImageList.Images.SetKeyName(111, "Operation Set.ico");
            this.m_LargeImageList.Images.SetKeyName(112, "Day Model.jpg");
            this.m_LargeImageList.Images.SetKeyName(113, "Time Model.ico");
            this.m_LargeImageList.Images.SetKeyName(114, "Area And Time Model.ico");
            this.m_LargeImageList.Images.SetKeyName(115, "Holiday.png");
            this.m_LargeImageList.Images.SetKeyName(116, "Speaker_32.png");
            this.m_LargeImageList.Images.SetKeyName(117, "redled.png");
            this.m_LargeImageList.Images.SetKeyName(118, "SA350M LARGE.jpg");
            this.m_LargeImageList.Images.SetKeyName(119, "strobe.png");
            this.m_LargeImageList.Images.SetKeyName(120, "leopard-green-bubble-light-switch_128x128.png");
            this.m_LargeImageList.Images.SetKeyName(121, "Event.PNG");
            this.m_LargeImageList.Images.SetKeyName(122, "EventGroup.jpg");
            this.m_LargeImageList.Images.SetKeyName(123, "PT1.PNG");
            this.m_LargeImageList.Images.SetKeyName(124, "PT2.PNG");
            this.m_LargeImageList.Images.SetKeyName(125, "PT3.PNG");
            this.m_LargeImageList.Images.SetKeyName(126, "PT4.PNG");
            this.m_LargeImageList.Images.SetKeyName(127, "PT5.PNG");
            this.m_LargeImageList.Images.SetKeyName(128, "PT6.PNG");
            this.m_LargeImageList.Images.SetKeyName(129, "PT7.PNG");
            this.m_LargeImageList.Images.SetKeyName(130, "PT8.PNG");
            this.m_LargeImageList.Images.SetKeyName(131, "PT9.PNG");
            this.m_LargeImageList.Images.SetKeyName(132, "PT10.PNG");
            this.m_LargeImageList.Images.SetKeyName(133, "PT11.PNG");
            this.m_LargeImageList.Images.SetKeyName(134, "PT12.PNG");
            this.m_LargeImageList.Images.SetKeyName(135, "PT13.PNG");
            this.m_LargeImageList.Images.SetKeyName(136, "PT16.PNG");
            this.m_LargeImageList.Images.SetKeyName(137, "KeySwitch.png");
            this.m_LargeImageList.Images.SetKeyName(138, "KeySwitchInactive.png");
            this.m_LargeImageList.Images.SetKeyName(139, "VirtualPoint32.PNG");
            this.m_LargeImageList.Images.SetKeyName(140, "VirtualOutput32.PNG");
            this.m_LargeImageList.Images.SetKeyName(141, "VirtualKeySwitch_32.png");
            this.m_LargeImageList.Images.SetKeyName(142, "IP_32.jpg");
            this.m_LargeImageList.Images.SetKeyName(143, "LEDTable_32.png");
            // m_StatusBar
            this.m_StatusBar.BeforeTouchSize = new System.Drawing.Size(1012, 29);
            this.m_StatusBar.Controls.Add(this.m_GeneralStatusBarPanel);
            this.m_StatusBar.Controls.Add(this.m_ProgressStatusBarPanel);
            this.m_StatusBar.Controls.Add(this.m_ConnectedStatusBarPanel);
            this.m_StatusBar.CustomLayoutBounds = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.m_StatusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_StatusBar.Location = new System.Drawing.Point(6, 665);
            this.m_StatusBar.Name = "m_StatusBar";
            this.m_StatusBar.Padding = new System.Windows.Forms.Padding(3);
            this.m_StatusBar.Size = new System.Drawing.Size(1012, 29);
            this.m_StatusBar.Spacing = new System.Drawing.Size(2, 2);
            this.m_StatusBar.TabIndex = 46;
            this.m_StatusBar.ThemesEnabled = true;
            // m_GeneralStatusBarPanel
            this.m_GeneralStatusBarPanel.BackColor = System.Drawing.SystemColors.Control;
            this.m_GeneralStatusBarPanel.BeforeTouchSize = new System.Drawing.Size(590, 21);
            this.m_GeneralStatusBarPanel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_GeneralStatusBarPanel.Location = new System.Drawing.Point(0, 2);
            this.m_GeneralStatusBarPanel.Margin = new System.Windows.Forms.Padding(0);
            this.m_GeneralStatusBarPanel.Name = "m_GeneralStatusBarPanel";
            this.m_GeneralStatusBarPanel.Size = new System.Drawing.Size(590, 21);
            this.m_GeneralStatusBarPanel.TabIndex = 0;
            this.m_GeneralStatusBarPanel.Text = null;
            this.m_GeneralStatusBarPanel.ThemesEnabled = true;
            // m_ProgressStatusBarPanel
            this.m_ProgressStatusBarPanel.BackColor = System.Drawing.SystemColors.Control;
            this.m_ProgressStatusBarPanel.BeforeTouchSize = new System.Drawing.Size(223, 21);
            this.m_ProgressStatusBarPanel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_ProgressStatusBarPanel.Controls.Add(this.m_CancelButton);
            this.m_ProgressStatusBarPanel.Controls.Add(this.m_ProgressBar);
            this.m_ProgressStatusBarPanel.HAlign = Syncfusion.Windows.Forms.Tools.HorzFlowAlign.Right;
            this.m_ProgressStatusBarPanel.Location = new System.Drawing.Point(596, 2);
            this.m_ProgressStatusBarPanel.Margin = new System.Windows.Forms.Padding(0);
            this.m_ProgressStatusBarPanel.Name = "m_ProgressStatusBarPanel";
            this.m_ProgressStatusBarPanel.PreferredSize = new System.Drawing.Size(99, 14);
            this.m_ProgressStatusBarPanel.Size = new System.Drawing.Size(223, 21);
            this.m_ProgressStatusBarPanel.TabIndex = 1;
            this.m_ProgressStatusBarPanel.Text = null;
            this.m_ProgressStatusBarPanel.ThemesEnabled = true;
            // m_CancelButton
            this.m_CancelButton.Location = new System.Drawing.Point(149, 0);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(75, 22);
            this.m_CancelButton.TabIndex = 3;
            this.m_CancelButton.Text = "Cancel";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            this.m_CancelButton.Visible = false;
            this.m_CancelButton.Click += new System.EventHandler(this.OnCancelButtonClick);
            // m_ProgressBar
            this.m_ProgressBar.BackGradientEndColor = System.Drawing.Color.White;
            this.m_ProgressBar.BackGradientStartColor = System.Drawing.Color.LightGray;
            this.m_ProgressBar.BackgroundStyle = Syncfusion.Windows.Forms.Tools.ProgressBarBackgroundStyles.Segments;
            this.m_ProgressBar.BackMultipleColors = new System.Drawing.Color[0];
            this.m_ProgressBar.BackSegments = false;
            this.m_ProgressBar.BackTubeEndColor = System.Drawing.Color.White;
            this.m_ProgressBar.BackTubeStartColor = System.Drawing.Color.White;
            this.m_ProgressBar.CustomText = null;
            this.m_ProgressBar.CustomWaitingRender = true;
            this.m_ProgressBar.FontColor = System.Drawing.Color.White;
            this.m_ProgressBar.ForeColor = System.Drawing.Color.Green;
            this.m_ProgressBar.ForegroundImage = null;
            this.m_ProgressBar.GradientEndColor = System.Drawing.Color.Green;
            this.m_ProgressBar.GradientStartColor = System.Drawing.Color.Green;
            this.m_ProgressBar.Location = new System.Drawing.Point(-3, 0);
            this.m_ProgressBar.MultipleColors = new System.Drawing.Color[0];
            this.m_ProgressBar.Name = "m_ProgressBar";
            this.m_ProgressBar.ProgressFallbackStyle = Syncfusion.Windows.Forms.Tools.ProgressBarStyles.Segments;
            this.m_ProgressBar.ProgressStyle = Syncfusion.Windows.Forms.Tools.ProgressBarStyles.Segments;
            this.m_ProgressBar.SegmentWidth = 12;
            this.m_ProgressBar.Size = new System.Drawing.Size(149, 22);
            this.m_ProgressBar.TabIndex = 0;
            this.m_ProgressBar.TextVisible = false;
            this.m_ProgressBar.ThemesEnabled = true;
            this.m_ProgressBar.TubeEndColor = System.Drawing.Color.Black;
            this.m_ProgressBar.TubeStartColor = System.Drawing.Color.Red;
            this.m_ProgressBar.Value = 0;
            this.m_ProgressBar.Visible = false;
            this.m_ProgressBar.WaitingGradientInterval = 50;
            this.m_ProgressBar.WaitingGradientWidth = 30;
            // m_ConnectedStatusBarPanel
            this.m_ConnectedStatusBarPanel.BackColor = System.Drawing.SystemColors.Control;
            this.m_ConnectedStatusBarPanel.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Red);
            this.m_ConnectedStatusBarPanel.BeforeTouchSize = new System.Drawing.Size(173, 21);
            this.m_ConnectedStatusBarPanel.ForeColor = System.Drawing.Color.White;
            this.m_ConnectedStatusBarPanel.HAlign = Syncfusion.Windows.Forms.Tools.HorzFlowAlign.Right;
            this.m_ConnectedStatusBarPanel.Location = new System.Drawing.Point(821, 2);
            this.m_ConnectedStatusBarPanel.Margin = new System.Windows.Forms.Padding(0);
            this.m_ConnectedStatusBarPanel.Name = "m_ConnectedStatusBarPanel";
            this.m_ConnectedStatusBarPanel.Size = new System.Drawing.Size(173, 21);
            this.m_ConnectedStatusBarPanel.TabIndex = 0;
            this.m_ConnectedStatusBarPanel.Text = "Disconnected";
            this.m_ConnectedStatusBarPanel.ThemesEnabled = true;
            // m_HistoryDownloadTimer
            this.m_HistoryDownloadTimer.Tick += new System.EventHandler(this.OnHistoryDownloadTimerTick);
            // m_ConnectionWatchdogTimer
            this.m_ConnectionWatchdogTimer.Tick += new System.EventHandler(this.OnConnectionWatchdogTick);
            // m_FirmwareUpdateWatchdogTimer
            this.m_FirmwareUpdateWatchdogTimer.Tick += new System.EventHandler(this.OnFirmwareUpdateWatchdogTick);
            // m_LockTimer
            this.m_LockTimer.Tick += new System.EventHandler(this.OnLockTimerTick);
            // m_BackgroundPictureBox
            this.m_BackgroundPictureBox.BackColor = System.Drawing.SystemColors.Window;
            this.m_BackgroundPictureBox.Location = new System.Drawing.Point(669, 435);
            this.m_BackgroundPictureBox.Name = "m_BackgroundPictureBox";
            this.m_BackgroundPictureBox.Size = new System.Drawing.Size(144, 33);
            this.m_BackgroundPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.m_BackgroundPictureBox.TabIndex = 71;
            this.m_BackgroundPictureBox.TabStop = false;
            this.m_BackgroundPictureBox.Visible = false;
            // m_OperatorNameLabel
            this.m_OperatorNameLabel.AutoSize = true;
            this.m_OperatorNameLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(212)))), ((int)(((byte)(221)))));
            this.m_OperatorNameLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(78)))), ((int)(((byte)(84)))));
            this.m_OperatorNameLabel.Location = new System.Drawing.Point(780, 35);
            this.m_OperatorNameLabel.Name = "m_OperatorNameLabel";
            this.m_OperatorNameLabel.Size = new System.Drawing.Size(102, 13);
            this.m_OperatorNameLabel.TabIndex = 1;
            this.m_OperatorNameLabel.Text = "Welcome [Operator]";
            // m_LogoutLabel
            this.m_LogoutLabel.AutoSize = true;
            this.m_LogoutLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(212)))), ((int)(((byte)(221)))));
            this.m_LogoutLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_LogoutLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LogoutLabel.ForeColor = System.Drawing.Color.Blue;
            this.m_LogoutLabel.Location = new System.Drawing.Point(908, 35);
            this.m_LogoutLabel.Name = "m_LogoutLabel";
            this.m_LogoutLabel.Size = new System.Drawing.Size(40, 13);
            this.m_LogoutLabel.TabIndex = 1;
            this.m_LogoutLabel.Text = "Logout";
            this.m_LogoutLabel.Click += new System.EventHandler(this.OnLogoutButtonClick);
            // m_SuperToolTip
            this.m_SuperToolTip.InitialDelay = 1000;
            // MainWinForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 700);
            this.ColorScheme = Syncfusion.Windows.Forms.Tools.RibbonForm.ColorSchemeType.OfficeBlue;
            this.Controls.Add(this.m_LogoutLabel);
            this.Controls.Add(this.m_OperatorNameLabel);
            this.Controls.Add(this.m_BackgroundPictureBox);
            this.Controls.Add(this.m_StatusBar);
            this.Controls.Add(this.m_DockingClientPanel);
            this.Controls.Add(this.m_MainRibbon);
            this.HelpButton = true;
            this.Name = "MainWinForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VALMEMEX for MAP";
            this.Load += new System.EventHandler(this.OnMainWinFormLoad);
            ((System.ComponentModel.ISupportInitialize)(this.m_DockingManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_MainRibbon)).EndInit();
            this.m_MainRibbon.ResumeLayout(false);
            this.m_MainRibbon.PerformLayout();
            this.m_CommStripTab.Panel.ResumeLayout(false);
            this.m_CommStripTab.Panel.PerformLayout();
            this.m_ConnectionActionsToolStrip.ResumeLayout(false);
            this.m_ConnectionActionsToolStrip.PerformLayout();
            this.m_PanelHistoryToolStrip.ResumeLayout(false);
            this.m_PanelHistoryToolStrip.PerformLayout();
            this.m_PanelUsersToolStrip.ResumeLayout(false);
            this.m_PanelUsersToolStrip.PerformLayout();
            this.m_PanelDiagnosticsToolStrip.ResumeLayout(false);
            this.m_PanelDiagnosticsToolStrip.PerformLayout();
            this.m_ReportsStripTab.Panel.ResumeLayout(false);
            this.m_ReportsStripTab.Panel.PerformLayout();
            this.m_ReportsToolStrip.ResumeLayout(false);
            this.m_ReportsToolStrip.PerformLayout();
            this.m_AdminStripTab.Panel.ResumeLayout(false);
            this.m_AdminStripTab.Panel.PerformLayout();
            this.m_OperatorsToolStrip.ResumeLayout(false);
            this.m_OperatorsToolStrip.PerformLayout();
            this.m_ReviewStripTab.Panel.ResumeLayout(false);
            this.m_ReviewStripTab.Panel.PerformLayout();
            this.m_ValidationToolStrip.ResumeLayout(false);
            this.m_ValidationToolStrip.PerformLayout();
            this.m_StatisticsToolStrip.ResumeLayout(false);
            this.m_StatisticsToolStrip.PerformLayout();
            this.m_TasksToolStrip.ResumeLayout(false);
            this.m_TasksToolStrip.PerformLayout();
            this.m_SearchToolStrip.ResumeLayout(false);
            this.m_SearchToolStrip.PerformLayout();
            this.m_ViewStripTab.Panel.ResumeLayout(false);
            this.m_ViewStripTab.Panel.PerformLayout();
            this.m_ShowHideWindowsToolStrip.ResumeLayout(false);
            this.m_ShowHideWindowsToolStrip.PerformLayout();
            this.m_DisplaySettingsToolStrip.ResumeLayout(false);
            this.m_DisplaySettingsToolStrip.PerformLayout();
            this.m_SplashPanel.ResumeLayout(false);
            this.m_DockingClientPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusBar)).EndInit();
            this.m_StatusBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_GeneralStatusBarPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ProgressStatusBarPanel)).EndInit();
            this.m_ProgressStatusBarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_ProgressBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ConnectedStatusBarPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BackgroundPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
