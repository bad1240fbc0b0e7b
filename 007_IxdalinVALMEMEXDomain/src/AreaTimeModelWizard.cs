/*
 * A four-page wizard dialog that creates a new AreaTimeModel or edits an existing one. The first
 * page takes a name and four operation sets, the second takes areas from a checkbox tree, the
 * third takes a time model, and the last shows a summary. The constructors fill every combo box
 * from the current panel's lists, with a leading "None" string, and build the area tree. Before
 * each Next, OnWizardControlBeforeNext checks the page being left and relinks NextPage according
 * to which restricted sets are chosen. It also fills the summary when the summary page comes next.
 * The Finish handler writes the selections into the model, and the combo handlers keep Always
 * Allowed apart from the three restricted sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Drawing;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Dialog that collects the settings of an area and time model; callers read the result through
	/// the AreaTimeModel property.
	/// </summary>
	public class AreaTimeModelWizard : IxdalinForm
	{
		/// <summary>
		/// Model being edited; set by the editing constructor, otherwise null until
		/// OnFinishButtonClick creates a new one.
		/// </summary>
		private AreaTimeModel m_AreaTimeModel;

		#region UI Controls

		/// <summary>
		/// Container passed to each WizardControlPage when it is constructed.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Checkbox tree of areas; each node's Name is set to area.ToString() and is the key that
		/// the lookup helpers match against.
		/// </summary>
		private TreeView m_AreasCheckedTreeView;
		/// <summary>
		/// The designer leaves this on the summary page with Next disabled; the constructor moves
		/// it to the info page, and EnableNext switches Next on once a name is typed.
		/// </summary>
		private WizardControl m_WizardControl;
		private GradientPanel m_PageTitleGradientPanel;
		private WizardContainer m_WizardContainer;
		private Label m_ControlPageTitleLabel;
		private WizardControlPage m_ControlPageAreasSelection;
        private WizardControlPage m_ControlPageAreaTimeModelInfo;
        private Label m_AreaTimeModelNameLabel;
        private TextBox m_AreaTimeModelNameTextBox;
        private Label m_AlwaysAllowedLabel;
        private Label m_RestrictedByAreaLabel;
        private Label m_RestrictedByTimeLabel;
        private ComboBox m_AlwaysAllowedComboBox;
        private ComboBox m_RestrictedByAreaComboBox;
        private ComboBox m_RestrictedByTimeComboBox;
        private ComboBox m_RestrictedByAreaAndTimeComboBox;
        private Label m_RestrictedByAreaAndTimeLabel;
		private WizardControlPage m_ControlPageTimeModelSelection;
		private ComboBox m_TimeModelComboBox;
		private Label m_TimeModelLabel;
		private WizardControlPage m_ControlPageSummary;
        private Label m_AreaTimeModelSummayLabel;
        private Label m_RestrictedByAreaSummaryLabel;
        private Label m_AlwaysAllowedSummaryLabel;
        private Label m_RestrictedByTimeSummaryLabel;
        private Label m_AreasSummaryLabel;
        private Label m_RestrictedByAreaAndTimeSummaryLabel;
        private Label m_RestrictedByAreaAndTimeValueLabel;
        private Label m_RestrictedByTimeValueLabel;
        private Label m_RestrictedByAreaValueLabel;
        private Label m_AlwaysAllowedValueLabel;
        private Label m_AreaTimeModelValueLabel;
		private Label m_TimeModelValueLabel;
		private Label m_TimeModelSummaryLabel;
		/// <summary>
		/// Sits at the same position as m_AreasValueLabel; the summary code shows exactly one of
		/// the two.
		/// </summary>
		private ListBox m_AreasSummaryListBox;
        private Label m_AreasValueLabel;

		#endregion

		/// <summary>
		/// Forwards disposal to the base form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AreaTimeModelWizard));
            this.m_AreasCheckedTreeView = new System.Windows.Forms.TreeView();
            this.m_WizardControl = new Syncfusion.Windows.Forms.Tools.WizardControl();
            this.m_PageTitleGradientPanel = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.m_ControlPageTitleLabel = new System.Windows.Forms.Label();
            this.m_WizardContainer = new Syncfusion.Windows.Forms.Tools.WizardContainer();
            this.m_ControlPageAreaTimeModelInfo = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.m_RestrictedByAreaAndTimeComboBox = new System.Windows.Forms.ComboBox();
            this.m_RestrictedByAreaAndTimeLabel = new System.Windows.Forms.Label();
            this.m_RestrictedByTimeComboBox = new System.Windows.Forms.ComboBox();
            this.m_RestrictedByAreaComboBox = new System.Windows.Forms.ComboBox();
            this.m_AlwaysAllowedComboBox = new System.Windows.Forms.ComboBox();
            this.m_RestrictedByTimeLabel = new System.Windows.Forms.Label();
            this.m_RestrictedByAreaLabel = new System.Windows.Forms.Label();
            this.m_AlwaysAllowedLabel = new System.Windows.Forms.Label();
            this.m_AreaTimeModelNameLabel = new System.Windows.Forms.Label();
            this.m_AreaTimeModelNameTextBox = new System.Windows.Forms.TextBox();
            this.m_ControlPageAreasSelection = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.m_ControlPageTimeModelSelection = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.m_TimeModelComboBox = new System.Windows.Forms.ComboBox();
            this.m_TimeModelLabel = new System.Windows.Forms.Label();
            this.m_ControlPageSummary = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.m_AreasValueLabel = new System.Windows.Forms.Label();
            this.m_TimeModelValueLabel = new System.Windows.Forms.Label();
            this.m_TimeModelSummaryLabel = new System.Windows.Forms.Label();
            this.m_AreasSummaryListBox = new System.Windows.Forms.ListBox();
            this.m_RestrictedByAreaAndTimeValueLabel = new System.Windows.Forms.Label();
            this.m_RestrictedByTimeValueLabel = new System.Windows.Forms.Label();
            this.m_RestrictedByAreaValueLabel = new System.Windows.Forms.Label();
            this.m_AlwaysAllowedValueLabel = new System.Windows.Forms.Label();
            this.m_AreaTimeModelValueLabel = new System.Windows.Forms.Label();
            this.m_AreasSummaryLabel = new System.Windows.Forms.Label();
            this.m_RestrictedByAreaAndTimeSummaryLabel = new System.Windows.Forms.Label();
            this.m_RestrictedByTimeSummaryLabel = new System.Windows.Forms.Label();
            this.m_RestrictedByAreaSummaryLabel = new System.Windows.Forms.Label();
            this.m_AlwaysAllowedSummaryLabel = new System.Windows.Forms.Label();
            this.m_AreaTimeModelSummayLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_WizardControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WizardControl.GridBagLayout)).BeginInit();
            this.m_WizardControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PageTitleGradientPanel)).BeginInit();
            this.m_PageTitleGradientPanel.SuspendLayout();
            this.m_WizardContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageAreaTimeModelInfo)).BeginInit();
            this.m_ControlPageAreaTimeModelInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageAreasSelection)).BeginInit();
            this.m_ControlPageAreasSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageTimeModelSelection)).BeginInit();
            this.m_ControlPageTimeModelSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageSummary)).BeginInit();
            this.m_ControlPageSummary.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_AreasCheckedTreeView
            // 
            this.m_AreasCheckedTreeView.CheckBoxes = true;
            this.m_AreasCheckedTreeView.Location = new System.Drawing.Point(13, 18);
            this.m_AreasCheckedTreeView.Name = "m_AreasCheckedTreeView";
            this.m_AreasCheckedTreeView.Size = new System.Drawing.Size(527, 244);
            this.m_AreasCheckedTreeView.TabIndex = 0;
            // 
            // m_WizardControl
            // 
            this.m_WizardControl.BackButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.m_WizardControl.BackButton.Location = new System.Drawing.Point(317, 362);
            this.m_WizardControl.BackButton.Name = "backButton";
            this.m_WizardControl.BackButton.Text = "<< Back";
            this.m_WizardControl.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_WizardControl.Banner = null;
            this.m_WizardControl.BannerPanel = this.m_PageTitleGradientPanel;
            this.m_WizardControl.CancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.m_WizardControl.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_WizardControl.CancelButton.Location = new System.Drawing.Point(237, 362);
            this.m_WizardControl.CancelButton.Name = "cancelButton";
            this.m_WizardControl.CancelButton.Text = "Cancel";
            this.m_WizardControl.Controls.Add(this.m_WizardContainer);
            this.m_WizardControl.Controls.Add(this.m_PageTitleGradientPanel);
            this.m_WizardControl.Description = null;
            this.m_WizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_WizardControl.FinishButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.m_WizardControl.FinishButton.Location = new System.Drawing.Point(472, 362);
            this.m_WizardControl.FinishButton.Name = "finishButton";
            this.m_WizardControl.FinishButton.Text = "Finish";
            this.m_WizardControl.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_WizardControl.ForeColor = System.Drawing.Color.White;
            // 
            // m_WizardControl.GridBagLayout
            // 
            this.m_WizardControl.GridBagLayout.ContainerControl = this.m_WizardControl;
            this.m_WizardControl.HelpButton.Enabled = false;
            this.m_WizardControl.HelpButton.Location = new System.Drawing.Point(472, 362);
            this.m_WizardControl.HelpButton.Name = "helpButton";
            this.m_WizardControl.HelpButton.Text = "Help";
            this.m_WizardControl.HelpButton.Visible = false;
            this.m_WizardControl.Location = new System.Drawing.Point(0, 0);
            this.m_WizardControl.Name = "m_WizardControl";
            this.m_WizardControl.NextButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.m_WizardControl.NextButton.Enabled = false;
            this.m_WizardControl.NextButton.Location = new System.Drawing.Point(392, 362);
            this.m_WizardControl.NextButton.Name = "nextButton";
            this.m_WizardControl.NextButton.Text = "Next >>";
            this.m_WizardControl.SelectedWizardPage = this.m_ControlPageSummary;
            this.m_WizardControl.Size = new System.Drawing.Size(552, 390);
            this.m_WizardControl.TabIndex = 0;
            this.m_WizardControl.Title = this.m_ControlPageTitleLabel;
            this.m_WizardControl.WizardPageContainer = this.m_WizardContainer;
            this.m_WizardControl.WizardPages = new Syncfusion.Windows.Forms.Tools.WizardControlPage[] {
        this.m_ControlPageAreaTimeModelInfo,
        this.m_ControlPageAreasSelection,
        this.m_ControlPageTimeModelSelection,
        this.m_ControlPageSummary};
            this.m_WizardControl.BeforeNext += new System.ComponentModel.CancelEventHandler(this.OnWizardControlBeforeNext);
            // 
            // m_PageTitleGradientPanel
            // 
            this.m_PageTitleGradientPanel.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(253))))), System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(240)))), ((int)(((byte)(220))))));
            this.m_PageTitleGradientPanel.Border3DStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.m_PageTitleGradientPanel.BorderColor = System.Drawing.Color.Black;
            this.m_PageTitleGradientPanel.BorderSides = System.Windows.Forms.Border3DSide.Bottom;
            this.m_PageTitleGradientPanel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_PageTitleGradientPanel.Controls.Add(this.m_ControlPageTitleLabel);
            this.m_PageTitleGradientPanel.Location = new System.Drawing.Point(0, 0);
            this.m_PageTitleGradientPanel.Name = "m_PageTitleGradientPanel";
            this.m_PageTitleGradientPanel.Size = new System.Drawing.Size(552, 70);
            this.m_PageTitleGradientPanel.TabIndex = 11;
            // 
            // m_ControlPageTitleLabel
            // 
            this.m_ControlPageTitleLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_ControlPageTitleLabel.AutoSize = true;
            this.m_ControlPageTitleLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_ControlPageTitleLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.m_ControlPageTitleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(66)))), ((int)(((byte)(125)))));
            this.m_ControlPageTitleLabel.Location = new System.Drawing.Point(10, 10);
            this.m_ControlPageTitleLabel.Name = "m_ControlPageTitleLabel";
            this.m_ControlPageTitleLabel.Size = new System.Drawing.Size(69, 13);
            this.m_ControlPageTitleLabel.TabIndex = 1;
            this.m_ControlPageTitleLabel.Text = "Summary";
            // 
            // m_WizardContainer
            // 
            this.m_WizardContainer.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.m_WizardContainer.Controls.Add(this.m_ControlPageAreaTimeModelInfo);
            this.m_WizardContainer.Controls.Add(this.m_ControlPageAreasSelection);
            this.m_WizardContainer.Controls.Add(this.m_ControlPageTimeModelSelection);
            this.m_WizardContainer.Controls.Add(this.m_ControlPageSummary);
            this.m_WizardContainer.Location = new System.Drawing.Point(0, 70);
            this.m_WizardContainer.Name = "m_WizardContainer";
            this.m_WizardContainer.Size = new System.Drawing.Size(552, 279);
            this.m_WizardContainer.TabIndex = 1;
            // 
            // m_ControlPageAreaTimeModelInfo
            // 
            this.m_ControlPageAreaTimeModelInfo.BackEnabled = false;
            this.m_ControlPageAreaTimeModelInfo.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(101)))), ((int)(((byte)(171))))));
            this.m_ControlPageAreaTimeModelInfo.BorderColor = System.Drawing.Color.Black;
            this.m_ControlPageAreaTimeModelInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_ControlPageAreaTimeModelInfo.CancelOverFinish = false;
            this.m_ControlPageAreaTimeModelInfo.Controls.Add(this.m_RestrictedByAreaAndTimeComboBox);
            this.m_ControlPageAreaTimeModelInfo.Controls.Add(this.m_RestrictedByAreaAndTimeLabel);
            this.m_ControlPageAreaTimeModelInfo.Controls.Add(this.m_RestrictedByTimeComboBox);
            this.m_ControlPageAreaTimeModelInfo.Controls.Add(this.m_RestrictedByAreaComboBox);
            this.m_ControlPageAreaTimeModelInfo.Controls.Add(this.m_AlwaysAllowedComboBox);
            this.m_ControlPageAreaTimeModelInfo.Controls.Add(this.m_RestrictedByTimeLabel);
            this.m_ControlPageAreaTimeModelInfo.Controls.Add(this.m_RestrictedByAreaLabel);
            this.m_ControlPageAreaTimeModelInfo.Controls.Add(this.m_AlwaysAllowedLabel);
            this.m_ControlPageAreaTimeModelInfo.Controls.Add(this.m_AreaTimeModelNameLabel);
            this.m_ControlPageAreaTimeModelInfo.Controls.Add(this.m_AreaTimeModelNameTextBox);
            this.m_ControlPageAreaTimeModelInfo.Description = "Area and Time Model Information";
            this.m_ControlPageAreaTimeModelInfo.FinishEnabled = false;
            this.m_ControlPageAreaTimeModelInfo.FullPage = false;
            this.m_ControlPageAreaTimeModelInfo.HelpEnabled = false;
            this.m_ControlPageAreaTimeModelInfo.HelpVisible = false;
            this.m_ControlPageAreaTimeModelInfo.LayoutName = "Card1";
            this.m_ControlPageAreaTimeModelInfo.Location = new System.Drawing.Point(0, 0);
            this.m_ControlPageAreaTimeModelInfo.Name = "m_ControlPageAreaTimeModelInfo";
            this.m_ControlPageAreaTimeModelInfo.NextPage = this.m_ControlPageAreasSelection;
            this.m_ControlPageAreaTimeModelInfo.PreviousPage = null;
            this.m_ControlPageAreaTimeModelInfo.Size = new System.Drawing.Size(552, 279);
            this.m_ControlPageAreaTimeModelInfo.TabIndex = 6;
            this.m_ControlPageAreaTimeModelInfo.Title = "Area and Time Model Information";
            // 
            // m_RestrictedByAreaAndTimeComboBox
            // 
            this.m_RestrictedByAreaAndTimeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_RestrictedByAreaAndTimeComboBox.FormattingEnabled = true;
            this.m_RestrictedByAreaAndTimeComboBox.Location = new System.Drawing.Point(287, 190);
            this.m_RestrictedByAreaAndTimeComboBox.Name = "m_RestrictedByAreaAndTimeComboBox";
            this.m_RestrictedByAreaAndTimeComboBox.Size = new System.Drawing.Size(217, 23);
            this.m_RestrictedByAreaAndTimeComboBox.TabIndex = 9;
            this.m_RestrictedByAreaAndTimeComboBox.SelectedValueChanged += new System.EventHandler(this.OnRestrictedByAreaAndTimeSelectedValueChanged);
            // 
            // m_RestrictedByAreaAndTimeLabel
            // 
            this.m_RestrictedByAreaAndTimeLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_RestrictedByAreaAndTimeLabel.Location = new System.Drawing.Point(30, 193);
            this.m_RestrictedByAreaAndTimeLabel.Name = "m_RestrictedByAreaAndTimeLabel";
            this.m_RestrictedByAreaAndTimeLabel.Size = new System.Drawing.Size(251, 15);
            this.m_RestrictedByAreaAndTimeLabel.TabIndex = 8;
            this.m_RestrictedByAreaAndTimeLabel.Text = "Restricted By Area and Time";
            this.m_RestrictedByAreaAndTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_RestrictedByTimeComboBox
            // 
            this.m_RestrictedByTimeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_RestrictedByTimeComboBox.FormattingEnabled = true;
            this.m_RestrictedByTimeComboBox.Location = new System.Drawing.Point(287, 158);
            this.m_RestrictedByTimeComboBox.Name = "m_RestrictedByTimeComboBox";
            this.m_RestrictedByTimeComboBox.Size = new System.Drawing.Size(217, 23);
            this.m_RestrictedByTimeComboBox.TabIndex = 7;
            this.m_RestrictedByTimeComboBox.SelectedValueChanged += new System.EventHandler(this.OnRestrictedByTimeSelectedValueChanged);
            // 
            // m_RestrictedByAreaComboBox
            // 
            this.m_RestrictedByAreaComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_RestrictedByAreaComboBox.FormattingEnabled = true;
            this.m_RestrictedByAreaComboBox.Location = new System.Drawing.Point(287, 124);
            this.m_RestrictedByAreaComboBox.Name = "m_RestrictedByAreaComboBox";
            this.m_RestrictedByAreaComboBox.Size = new System.Drawing.Size(217, 23);
            this.m_RestrictedByAreaComboBox.TabIndex = 5;
            this.m_RestrictedByAreaComboBox.SelectedValueChanged += new System.EventHandler(this.OnRestrictedByAreaSelectedValueChanged);
            // 
            // m_AlwaysAllowedComboBox
            // 
            this.m_AlwaysAllowedComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_AlwaysAllowedComboBox.FormattingEnabled = true;
            this.m_AlwaysAllowedComboBox.Location = new System.Drawing.Point(287, 91);
            this.m_AlwaysAllowedComboBox.Name = "m_AlwaysAllowedComboBox";
            this.m_AlwaysAllowedComboBox.Size = new System.Drawing.Size(217, 23);
            this.m_AlwaysAllowedComboBox.TabIndex = 3;
            this.m_AlwaysAllowedComboBox.SelectedValueChanged += new System.EventHandler(this.OnAlwaysAllowedSelectedValueChanged);
            // 
            // m_RestrictedByTimeLabel
            // 
            this.m_RestrictedByTimeLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_RestrictedByTimeLabel.Location = new System.Drawing.Point(30, 161);
            this.m_RestrictedByTimeLabel.Name = "m_RestrictedByTimeLabel";
            this.m_RestrictedByTimeLabel.Size = new System.Drawing.Size(251, 15);
            this.m_RestrictedByTimeLabel.TabIndex = 6;
            this.m_RestrictedByTimeLabel.Text = "Restricted By Time";
            this.m_RestrictedByTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_RestrictedByAreaLabel
            // 
            this.m_RestrictedByAreaLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_RestrictedByAreaLabel.Location = new System.Drawing.Point(30, 127);
            this.m_RestrictedByAreaLabel.Name = "m_RestrictedByAreaLabel";
            this.m_RestrictedByAreaLabel.Size = new System.Drawing.Size(251, 15);
            this.m_RestrictedByAreaLabel.TabIndex = 4;
            this.m_RestrictedByAreaLabel.Text = "Restricted By Area";
            this.m_RestrictedByAreaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_AlwaysAllowedLabel
            // 
            this.m_AlwaysAllowedLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_AlwaysAllowedLabel.Location = new System.Drawing.Point(30, 94);
            this.m_AlwaysAllowedLabel.Name = "m_AlwaysAllowedLabel";
            this.m_AlwaysAllowedLabel.Size = new System.Drawing.Size(251, 15);
            this.m_AlwaysAllowedLabel.TabIndex = 2;
            this.m_AlwaysAllowedLabel.Text = "Always Allowed";
            this.m_AlwaysAllowedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_AreaTimeModelNameLabel
            // 
            this.m_AreaTimeModelNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_AreaTimeModelNameLabel.Location = new System.Drawing.Point(30, 64);
            this.m_AreaTimeModelNameLabel.Name = "m_AreaTimeModelNameLabel";
            this.m_AreaTimeModelNameLabel.Size = new System.Drawing.Size(251, 15);
            this.m_AreaTimeModelNameLabel.TabIndex = 0;
            this.m_AreaTimeModelNameLabel.Text = "Area and Time Model Name";
            this.m_AreaTimeModelNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_AreaTimeModelNameTextBox
            // 
            this.m_AreaTimeModelNameTextBox.Location = new System.Drawing.Point(287, 61);
            this.m_AreaTimeModelNameTextBox.MaxLength = 64;
            this.m_AreaTimeModelNameTextBox.Name = "m_AreaTimeModelNameTextBox";
            this.m_AreaTimeModelNameTextBox.Size = new System.Drawing.Size(217, 21);
            this.m_AreaTimeModelNameTextBox.TabIndex = 1;
            this.m_AreaTimeModelNameTextBox.TextChanged += new System.EventHandler(this.OnAreaTimeModelNameChanged);
            this.m_AreaTimeModelNameTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnAreaTimeModelNameValidating);
            // 
            // m_ControlPageAreasSelection
            // 
            this.m_ControlPageAreasSelection.BackColor = System.Drawing.Color.Transparent;
            this.m_ControlPageAreasSelection.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(101)))), ((int)(((byte)(171))))));
            this.m_ControlPageAreasSelection.BorderColor = System.Drawing.Color.Black;
            this.m_ControlPageAreasSelection.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_ControlPageAreasSelection.CancelOverFinish = false;
            this.m_ControlPageAreasSelection.Controls.Add(this.m_AreasCheckedTreeView);
            this.m_ControlPageAreasSelection.Description = "Areas";
            this.m_ControlPageAreasSelection.FinishEnabled = false;
            this.m_ControlPageAreasSelection.FullPage = false;
            this.m_ControlPageAreasSelection.HelpEnabled = false;
            this.m_ControlPageAreasSelection.HelpVisible = false;
            this.m_ControlPageAreasSelection.LayoutName = "Card2";
            this.m_ControlPageAreasSelection.Location = new System.Drawing.Point(0, 0);
            this.m_ControlPageAreasSelection.Name = "m_ControlPageAreasSelection";
            this.m_ControlPageAreasSelection.NextPage = null;
            this.m_ControlPageAreasSelection.PreviousPage = this.m_ControlPageAreaTimeModelInfo;
            this.m_ControlPageAreasSelection.Size = new System.Drawing.Size(552, 279);
            this.m_ControlPageAreasSelection.TabIndex = 1;
            this.m_ControlPageAreasSelection.Title = "Areas";
            this.m_ControlPageAreasSelection.FinishClick += new System.EventHandler(this.OnFinishButtonClick);
            // 
            // m_ControlPageTimeModelSelection
            // 
            this.m_ControlPageTimeModelSelection.BackColor = System.Drawing.Color.Transparent;
            this.m_ControlPageTimeModelSelection.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(101)))), ((int)(((byte)(171))))));
            this.m_ControlPageTimeModelSelection.BorderColor = System.Drawing.Color.Black;
            this.m_ControlPageTimeModelSelection.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_ControlPageTimeModelSelection.CancelOverFinish = false;
            this.m_ControlPageTimeModelSelection.Controls.Add(this.m_TimeModelComboBox);
            this.m_ControlPageTimeModelSelection.Controls.Add(this.m_TimeModelLabel);
            this.m_ControlPageTimeModelSelection.Description = "Time Model";
            this.m_ControlPageTimeModelSelection.FinishEnabled = false;
            this.m_ControlPageTimeModelSelection.FullPage = false;
            this.m_ControlPageTimeModelSelection.HelpEnabled = false;
            this.m_ControlPageTimeModelSelection.HelpVisible = false;
            this.m_ControlPageTimeModelSelection.LayoutName = "Card3";
            this.m_ControlPageTimeModelSelection.Location = new System.Drawing.Point(0, 0);
            this.m_ControlPageTimeModelSelection.Name = "m_ControlPageTimeModelSelection";
            this.m_ControlPageTimeModelSelection.NextPage = null;
            this.m_ControlPageTimeModelSelection.PreviousPage = null;
            this.m_ControlPageTimeModelSelection.Size = new System.Drawing.Size(552, 279);
            this.m_ControlPageTimeModelSelection.TabIndex = 7;
            this.m_ControlPageTimeModelSelection.Title = "Time Model";
            // 
            // m_TimeModelComboBox
            // 
            this.m_TimeModelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_TimeModelComboBox.FormattingEnabled = true;
            this.m_TimeModelComboBox.Location = new System.Drawing.Point(205, 91);
            this.m_TimeModelComboBox.Name = "m_TimeModelComboBox";
            this.m_TimeModelComboBox.Size = new System.Drawing.Size(217, 23);
            this.m_TimeModelComboBox.TabIndex = 1;
            // 
            // m_TimeModelLabel
            // 
            this.m_TimeModelLabel.Location = new System.Drawing.Point(29, 94);
            this.m_TimeModelLabel.Name = "m_TimeModelLabel";
            this.m_TimeModelLabel.Size = new System.Drawing.Size(170, 15);
            this.m_TimeModelLabel.TabIndex = 0;
            this.m_TimeModelLabel.Text = "Time Model";
            this.m_TimeModelLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_ControlPageSummary
            // 
            this.m_ControlPageSummary.BackColor = System.Drawing.Color.Transparent;
            this.m_ControlPageSummary.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(101)))), ((int)(((byte)(171))))));
            this.m_ControlPageSummary.BorderColor = System.Drawing.Color.Black;
            this.m_ControlPageSummary.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_ControlPageSummary.CancelOverFinish = false;
            this.m_ControlPageSummary.Controls.Add(this.m_AreasValueLabel);
            this.m_ControlPageSummary.Controls.Add(this.m_TimeModelValueLabel);
            this.m_ControlPageSummary.Controls.Add(this.m_TimeModelSummaryLabel);
            this.m_ControlPageSummary.Controls.Add(this.m_AreasSummaryListBox);
            this.m_ControlPageSummary.Controls.Add(this.m_RestrictedByAreaAndTimeValueLabel);
            this.m_ControlPageSummary.Controls.Add(this.m_RestrictedByTimeValueLabel);
            this.m_ControlPageSummary.Controls.Add(this.m_RestrictedByAreaValueLabel);
            this.m_ControlPageSummary.Controls.Add(this.m_AlwaysAllowedValueLabel);
            this.m_ControlPageSummary.Controls.Add(this.m_AreaTimeModelValueLabel);
            this.m_ControlPageSummary.Controls.Add(this.m_AreasSummaryLabel);
            this.m_ControlPageSummary.Controls.Add(this.m_RestrictedByAreaAndTimeSummaryLabel);
            this.m_ControlPageSummary.Controls.Add(this.m_RestrictedByTimeSummaryLabel);
            this.m_ControlPageSummary.Controls.Add(this.m_RestrictedByAreaSummaryLabel);
            this.m_ControlPageSummary.Controls.Add(this.m_AlwaysAllowedSummaryLabel);
            this.m_ControlPageSummary.Controls.Add(this.m_AreaTimeModelSummayLabel);
            this.m_ControlPageSummary.Description = "Summary";
            this.m_ControlPageSummary.FullPage = false;
            this.m_ControlPageSummary.HelpEnabled = false;
            this.m_ControlPageSummary.HelpVisible = false;
            this.m_ControlPageSummary.LayoutName = "Card4";
            this.m_ControlPageSummary.Location = new System.Drawing.Point(0, 0);
            this.m_ControlPageSummary.Name = "m_ControlPageSummary";
            this.m_ControlPageSummary.NextEnabled = false;
            this.m_ControlPageSummary.NextPage = null;
            this.m_ControlPageSummary.PreviousPage = null;
            this.m_ControlPageSummary.Size = new System.Drawing.Size(552, 279);
            this.m_ControlPageSummary.TabIndex = 8;
            this.m_ControlPageSummary.Title = "Summary";
            this.m_ControlPageSummary.FinishClick += new System.EventHandler(this.OnFinishButtonClick);
            // 
            // m_AreasValueLabel
            // 
            this.m_AreasValueLabel.Location = new System.Drawing.Point(240, 157);
            this.m_AreasValueLabel.Name = "m_AreasValueLabel";
            this.m_AreasValueLabel.Size = new System.Drawing.Size(300, 15);
            this.m_AreasValueLabel.TabIndex = 14;
            this.m_AreasValueLabel.Text = "N/A";
            // 
            // m_TimeModelValueLabel
            // 
            this.m_TimeModelValueLabel.Location = new System.Drawing.Point(240, 134);
            this.m_TimeModelValueLabel.Name = "m_TimeModelValueLabel";
            this.m_TimeModelValueLabel.Size = new System.Drawing.Size(300, 15);
            this.m_TimeModelValueLabel.TabIndex = 13;
            this.m_TimeModelValueLabel.Text = "[Time Model]";
            // 
            // m_TimeModelSummaryLabel
            // 
            this.m_TimeModelSummaryLabel.Location = new System.Drawing.Point(12, 134);
            this.m_TimeModelSummaryLabel.Name = "m_TimeModelSummaryLabel";
            this.m_TimeModelSummaryLabel.Size = new System.Drawing.Size(224, 15);
            this.m_TimeModelSummaryLabel.TabIndex = 12;
            this.m_TimeModelSummaryLabel.Text = "Time Model";
            this.m_TimeModelSummaryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_AreasSummaryListBox
            // 
            this.m_AreasSummaryListBox.FormattingEnabled = true;
            this.m_AreasSummaryListBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_AreasSummaryListBox.ItemHeight = 15;
            this.m_AreasSummaryListBox.Location = new System.Drawing.Point(240, 157);
            this.m_AreasSummaryListBox.Name = "m_AreasSummaryListBox";
            this.m_AreasSummaryListBox.ScrollAlwaysVisible = true;
            this.m_AreasSummaryListBox.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.m_AreasSummaryListBox.Size = new System.Drawing.Size(300, 109);
            this.m_AreasSummaryListBox.TabIndex = 11;
            this.m_AreasSummaryListBox.Visible = false;
            // 
            // m_RestrictedByAreaAndTimeValueLabel
            // 
            this.m_RestrictedByAreaAndTimeValueLabel.Location = new System.Drawing.Point(240, 110);
            this.m_RestrictedByAreaAndTimeValueLabel.Name = "m_RestrictedByAreaAndTimeValueLabel";
            this.m_RestrictedByAreaAndTimeValueLabel.Size = new System.Drawing.Size(300, 15);
            this.m_RestrictedByAreaAndTimeValueLabel.TabIndex = 10;
            this.m_RestrictedByAreaAndTimeValueLabel.Text = "[Restricted By Area and Time Permissions Set]";
            // 
            // m_RestrictedByTimeValueLabel
            // 
            this.m_RestrictedByTimeValueLabel.Location = new System.Drawing.Point(240, 86);
            this.m_RestrictedByTimeValueLabel.Name = "m_RestrictedByTimeValueLabel";
            this.m_RestrictedByTimeValueLabel.Size = new System.Drawing.Size(300, 15);
            this.m_RestrictedByTimeValueLabel.TabIndex = 9;
            this.m_RestrictedByTimeValueLabel.Text = "[Restricted By Time Permissions Set]";
            // 
            // m_RestrictedByAreaValueLabel
            // 
            this.m_RestrictedByAreaValueLabel.Location = new System.Drawing.Point(240, 62);
            this.m_RestrictedByAreaValueLabel.Name = "m_RestrictedByAreaValueLabel";
            this.m_RestrictedByAreaValueLabel.Size = new System.Drawing.Size(300, 15);
            this.m_RestrictedByAreaValueLabel.TabIndex = 8;
            this.m_RestrictedByAreaValueLabel.Text = "[Restricted By Area Permissions Set]";
            // 
            // m_AlwaysAllowedValueLabel
            // 
            this.m_AlwaysAllowedValueLabel.Location = new System.Drawing.Point(240, 37);
            this.m_AlwaysAllowedValueLabel.Name = "m_AlwaysAllowedValueLabel";
            this.m_AlwaysAllowedValueLabel.Size = new System.Drawing.Size(300, 15);
            this.m_AlwaysAllowedValueLabel.TabIndex = 7;
            this.m_AlwaysAllowedValueLabel.Text = "[Always Allowed Permissions Set]";
            // 
            // m_AreaTimeModelValueLabel
            // 
            this.m_AreaTimeModelValueLabel.Location = new System.Drawing.Point(240, 15);
            this.m_AreaTimeModelValueLabel.Name = "m_AreaTimeModelValueLabel";
            this.m_AreaTimeModelValueLabel.Size = new System.Drawing.Size(300, 15);
            this.m_AreaTimeModelValueLabel.TabIndex = 6;
            this.m_AreaTimeModelValueLabel.Text = "[Name]";
            // 
            // m_AreasSummaryLabel
            // 
            this.m_AreasSummaryLabel.Location = new System.Drawing.Point(10, 157);
            this.m_AreasSummaryLabel.Name = "m_AreasSummaryLabel";
            this.m_AreasSummaryLabel.Size = new System.Drawing.Size(224, 15);
            this.m_AreasSummaryLabel.TabIndex = 5;
            this.m_AreasSummaryLabel.Text = "Areas";
            this.m_AreasSummaryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_RestrictedByAreaAndTimeSummaryLabel
            // 
            this.m_RestrictedByAreaAndTimeSummaryLabel.Location = new System.Drawing.Point(10, 110);
            this.m_RestrictedByAreaAndTimeSummaryLabel.Name = "m_RestrictedByAreaAndTimeSummaryLabel";
            this.m_RestrictedByAreaAndTimeSummaryLabel.Size = new System.Drawing.Size(224, 15);
            this.m_RestrictedByAreaAndTimeSummaryLabel.TabIndex = 4;
            this.m_RestrictedByAreaAndTimeSummaryLabel.Text = "Restricted By Area and Time";
            this.m_RestrictedByAreaAndTimeSummaryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_RestrictedByTimeSummaryLabel
            // 
            this.m_RestrictedByTimeSummaryLabel.Location = new System.Drawing.Point(12, 86);
            this.m_RestrictedByTimeSummaryLabel.Name = "m_RestrictedByTimeSummaryLabel";
            this.m_RestrictedByTimeSummaryLabel.Size = new System.Drawing.Size(224, 15);
            this.m_RestrictedByTimeSummaryLabel.TabIndex = 3;
            this.m_RestrictedByTimeSummaryLabel.Text = "Restricted By Time";
            this.m_RestrictedByTimeSummaryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_RestrictedByAreaSummaryLabel
            // 
            this.m_RestrictedByAreaSummaryLabel.Location = new System.Drawing.Point(12, 62);
            this.m_RestrictedByAreaSummaryLabel.Name = "m_RestrictedByAreaSummaryLabel";
            this.m_RestrictedByAreaSummaryLabel.Size = new System.Drawing.Size(224, 15);
            this.m_RestrictedByAreaSummaryLabel.TabIndex = 2;
            this.m_RestrictedByAreaSummaryLabel.Text = "Restricted By Area";
            this.m_RestrictedByAreaSummaryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_AlwaysAllowedSummaryLabel
            // 
            this.m_AlwaysAllowedSummaryLabel.Location = new System.Drawing.Point(12, 38);
            this.m_AlwaysAllowedSummaryLabel.Name = "m_AlwaysAllowedSummaryLabel";
            this.m_AlwaysAllowedSummaryLabel.Size = new System.Drawing.Size(224, 15);
            this.m_AlwaysAllowedSummaryLabel.TabIndex = 1;
            this.m_AlwaysAllowedSummaryLabel.Text = "Always Allowed";
            this.m_AlwaysAllowedSummaryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_AreaTimeModelSummayLabel
            // 
            this.m_AreaTimeModelSummayLabel.Location = new System.Drawing.Point(12, 15);
            this.m_AreaTimeModelSummayLabel.Name = "m_AreaTimeModelSummayLabel";
            this.m_AreaTimeModelSummayLabel.Size = new System.Drawing.Size(224, 15);
            this.m_AreaTimeModelSummayLabel.TabIndex = 0;
            this.m_AreaTimeModelSummayLabel.Text = "Area and Time Model Name";
            this.m_AreaTimeModelSummayLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AreaTimeModelWizard
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.m_WizardControl.CancelButton;
            this.ClientSize = new System.Drawing.Size(552, 390);
            this.Controls.Add(this.m_WizardControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AreaTimeModelWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Area and Time Model Wizard";
            this.Load += new System.EventHandler(this.OnTimeModelWizardLoad);
            ((System.ComponentModel.ISupportInitialize)(this.m_WizardControl.GridBagLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WizardControl)).EndInit();
            this.m_WizardControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_PageTitleGradientPanel)).EndInit();
            this.m_PageTitleGradientPanel.ResumeLayout(false);
            this.m_PageTitleGradientPanel.PerformLayout();
            this.m_WizardContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageAreaTimeModelInfo)).EndInit();
            this.m_ControlPageAreaTimeModelInfo.ResumeLayout(false);
            this.m_ControlPageAreaTimeModelInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageAreasSelection)).EndInit();
            this.m_ControlPageAreasSelection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageTimeModelSelection)).EndInit();
            this.m_ControlPageTimeModelSelection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageSummary)).EndInit();
            this.m_ControlPageSummary.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Returns null when the wizard was opened without a model and Finish was never clicked;
        /// after Finish it returns the created or updated instance.
        /// </summary>
        public virtual AreaTimeModel AreaTimeModel
        {
            get
            {
                return m_AreaTimeModel;
            }
        }

        /// <summary>
        /// Localize must run after InitializeComponent because it overwrites the designer texts;
        /// the page is then reset because the designer selected the summary page.
        /// </summary>
        public AreaTimeModelWizard()
        {
            InitializeComponent();

            Localize();

            m_WizardControl.SelectedPage = m_ControlPageAreaTimeModelInfo;

            // Index 0 of each list is the "None" string, not an OperationSet, so "as OperationSet"
            // turns that choice into null and the selection handlers use SelectedIndex = 0 to mean
            // "None".
            List<object> operationSets = new List<object>();
            operationSets.Add(GlobalizedResourceManager.GetString("None") );
            foreach (OperationSet operationSet in ValmemexSession.CurrentPanel.OperationSetListPP)
            {
                operationSets.Add(operationSet);
            }
            
            // Built like the operation-set list: "None" first, then every time model of the
            // current panel.
            List<object> timeModels = new List<object>();
			timeModels.Add(GlobalizedResourceManager.GetString("None"));
			foreach (TimeModel timeModel in ValmemexSession.CurrentPanel.TimeModelListPP)
			{
				timeModels.Add(timeModel);
			}

            // Each combo box gets its own list copy, so they don't share one binding
            // CurrencyManager through the form's BindingContext, which would make their selections
            // move together.
            m_AlwaysAllowedComboBox.DataSource = new List<object>(operationSets);
            m_RestrictedByAreaComboBox.DataSource = new List<object>(operationSets);
            m_RestrictedByTimeComboBox.DataSource = new List<object>(operationSets);
            m_RestrictedByAreaAndTimeComboBox.DataSource = new List<object>(operationSets);
            m_TimeModelComboBox.DataSource = new List<object>(timeModels);

            // treeCheck boxes
            m_AreasCheckedTreeView.Nodes.Clear();

            // Control panel areas become root nodes; every other area is cast to Level2Area, and
            // only those without a parent become roots, with their contained areas added beneath
            // them by AddAreaContained.
            foreach (Area area in ValmemexSession.CurrentPanel.GetAllAreaList())
            {
                TreeNode areaNode = new TreeNode(area.ToString());
                areaNode.Name = area.ToString();
                if (area is ControlPanelArea)
                {
                    m_AreasCheckedTreeView.Nodes.Add(areaNode);
                }
                else
                {
                    if (((Level2Area)area).ParentArea == null)
                    {
                        m_AreasCheckedTreeView.Nodes.Add(areaNode);

                        if (((Level2Area)area).ContainedAreaListPP.Count > 0)
                        {
                            AddAreaContained((Level2Area)area);
                        }
                    }
                }
            }
            // Expands every node so nested areas are visible for checking.
            m_AreasCheckedTreeView.ExpandAll();
        }
        /// <summary>
        /// Adds each contained area under its parent's node, then recurses into areas that contain
        /// more. The parent is found by name anywhere in the tree, and the first match is used. A
        /// child whose parent node is not found is not added, but its own children are still
        /// visited.
        /// </summary>
        private void AddAreaContained(Level2Area l2area)
        {
            for (int i = 0; i < l2area.ContainedAreaListPP.Count; i++)
            {
                TreeNode areaNode = new TreeNode(l2area.ContainedAreaListPP[i].ToString());
                areaNode.Name = l2area.ContainedAreaListPP[i].ToString();
                String parentName = l2area.ToString();
                // Works because the parent node was always added before this call, either as a
                // root by the constructor or by the previous recursion level.
                TreeNode[] n = m_AreasCheckedTreeView.Nodes.Find(parentName, true);
                if (n.Length > 0)
                {
                    n[0].Nodes.Add(areaNode);
                }

                if (l2area.ContainedAreaListPP[i].ContainedAreaListPP.Count > 0)
                {
                    AddAreaContained(l2area.ContainedAreaListPP[i]);
                }
            }
        }
		/// <summary>
		/// Editing constructor: runs the default constructor first, then loads the model's values
		/// into the controls.
		/// </summary>
		public AreaTimeModelWizard(AreaTimeModel areaTimeModel) : this()
		{
			m_AreaTimeModel = areaTimeModel;
			if (m_AreaTimeModel != null)
			{
                m_AreaTimeModelNameTextBox.Text = m_AreaTimeModel.Name;
                // Each assignment can raise the SelectedValueChanged handlers below, so order
                // matters. Always Allowed is set first; a restricted set assigned afterwards that
                // is an OperationSet resets Always Allowed back to index 0.
                m_AlwaysAllowedComboBox.SelectedItem = m_AreaTimeModel.AlwaysAllowedOperationSet;
                m_RestrictedByAreaComboBox.SelectedItem = m_AreaTimeModel.RestrictedByAreaOperationSet;
                m_RestrictedByTimeComboBox.SelectedItem = m_AreaTimeModel.RestrictedByTimeOperationSet;
                m_RestrictedByAreaAndTimeComboBox.SelectedItem = m_AreaTimeModel.RestrictedByAreaAndTimeOperationSet;
                m_TimeModelComboBox.SelectedItem = m_AreaTimeModel.TimeModel;
                // Checks the tree node matching each area already in the model.
                foreach (Area area in m_AreaTimeModel.AreaListPP)
                {
                    SetNodesChecked(m_AreasCheckedTreeView.Nodes, area);
                }
            }
            // Expands the tree again after the stored areas are checked.
            m_AreasCheckedTreeView.ExpandAll();
		}

        /// <summary>
        /// Prefills the name; the resulting TextChanged runs EnableNext, which enables Next on the
        /// info page when the name is not empty.
        /// </summary>
        public AreaTimeModelWizard(string areaTimeModelName) : this()
        {
            m_AreaTimeModelNameTextBox.Text = areaTimeModelName;
        }

		/// <summary>
		/// Replaces designer texts with resource strings; the page Title and Description both use
		/// the same resource key.
		/// </summary>
		private void Localize()
		{
			Text = GlobalizedResourceManager.GetString("AreaTimeModelWizardTitle");
			m_WizardControl.BackButton.Text = GlobalizedResourceManager.GetString("BackButtonText");
			m_WizardControl.CancelButton.Text = GlobalizedResourceManager.GetString("CancelButtonText");
			m_WizardControl.FinishButton.Text = GlobalizedResourceManager.GetString("FinishButtonText");
			m_WizardControl.HelpButton.Text = GlobalizedResourceManager.GetString("HelpButtonText");
			m_WizardControl.NextButton.Text = GlobalizedResourceManager.GetString("NextButtonText");
			// Area and Time Model Information
			m_ControlPageAreaTimeModelInfo.Description = GlobalizedResourceManager.GetString("ControlPageAreaTimeModelInfoTitle");
			m_ControlPageAreaTimeModelInfo.Title = GlobalizedResourceManager.GetString("ControlPageAreaTimeModelInfoTitle");
            m_RestrictedByAreaAndTimeLabel.Text = GlobalizedResourceManager.GetString("RestrictedByAreaAndTimeLabelText");
            m_RestrictedByTimeLabel.Text = GlobalizedResourceManager.GetString("RestrictedByTimeLabelText");
            m_RestrictedByAreaLabel.Text = GlobalizedResourceManager.GetString("RestrictedByAreaLabelText");
            m_AlwaysAllowedLabel.Text = GlobalizedResourceManager.GetString("AlwaysAllowedLabelText");
			m_AreaTimeModelNameLabel.Text = GlobalizedResourceManager.GetString("AreaTimeModelNameLabelText");
			// Areas
			m_ControlPageAreasSelection.Description = GlobalizedResourceManager.GetString("ControlPageAreasSelectionTitle");
			m_ControlPageAreasSelection.Title = GlobalizedResourceManager.GetString("ControlPageAreasSelectionTitle");
			// Time Model
			m_ControlPageTimeModelSelection.Description = GlobalizedResourceManager.GetString("ControlPageTimeModelSelectionTitle");
			m_ControlPageTimeModelSelection.Title = GlobalizedResourceManager.GetString("ControlPageTimeModelSelectionTitle");
			m_TimeModelLabel.Text = GlobalizedResourceManager.GetString("TimeModelLabelText");
			// Summary
			m_ControlPageSummary.Description = GlobalizedResourceManager.GetString("ControlPageSummaryTitle");
			m_ControlPageSummary.Title = GlobalizedResourceManager.GetString("ControlPageSummaryTitle");
            m_TimeModelSummaryLabel.Text = GlobalizedResourceManager.GetString("TimeModelLabelText");
            m_AreasSummaryLabel.Text = GlobalizedResourceManager.GetString("AreasSummaryLabelText");
            m_AreasValueLabel.Text = GlobalizedResourceManager.GetString("NotApplicable");
            m_RestrictedByAreaAndTimeSummaryLabel.Text = GlobalizedResourceManager.GetString("RestrictedByAreaAndTimeLabelText");
            m_RestrictedByTimeSummaryLabel.Text = GlobalizedResourceManager.GetString("RestrictedByTimeLabelText");
            m_RestrictedByAreaSummaryLabel.Text = GlobalizedResourceManager.GetString("RestrictedByAreaLabelText");
            m_AlwaysAllowedSummaryLabel.Text = GlobalizedResourceManager.GetString("AlwaysAllowedLabelText");
            m_AreaTimeModelSummayLabel.Text = GlobalizedResourceManager.GetString("AreaTimeModelNameLabelText");
			// Lets Cancel be clicked while the name box fails validation, so
			// OnAreaTimeModelNameValidating cannot trap the user.
			m_WizardControl.CancelButton.CausesValidation = false;
		}

		/// <summary>
		/// Adjusts the layout spacing of the Back, Cancel, Next and Finish buttons on load and
		/// makes Next first in tab order.
		/// </summary>
		private void OnTimeModelWizardLoad(object sender, EventArgs e)
		{
			m_WizardControl.GridBagLayout.GetConstraintsRef(m_WizardControl.BackButton).Insets = new Insets(0, 0, 5, 0);
			m_WizardControl.GridBagLayout.GetConstraintsRef(m_WizardControl.CancelButton).Insets = new Insets(5, 0, 5, 0);
			m_WizardControl.GridBagLayout.GetConstraintsRef(m_WizardControl.NextButton).Insets = new Insets(0, 0, 5, 0);
			m_WizardControl.GridBagLayout.GetConstraintsRef(m_WizardControl.FinishButton).Insets = new Insets(0, 0, 5, 0);
			m_WizardControl.NextButton.TabIndex = 0;
		}

		/// <summary>
		/// When the form closes with a Cancel result, for example through the Cancel button whose
		/// DialogResult is Cancel, asks for confirmation, and answering No keeps the form open.
		/// Finish sets OK before closing, so it closes without a prompt.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			if (DialogResult == DialogResult.Cancel)
			{
				e.Cancel = ShowMessageBox(GlobalizedResourceManager.GetString("WizardCancelText"), GlobalizedResourceManager.GetString("WizardCancelCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No;
			}
			base.OnClosing(e);
		}

		/// <summary>
		/// Handles FinishClick from both the areas page and the summary page. It reads the four
		/// sets, creates the model if none was given or overwrites the fields of the given one,
		/// then rebuilds its area list from the tree.
		/// </summary>
		private void OnFinishButtonClick(object sender, EventArgs e)
		{
            OperationSet alwaysAllowedSet = m_AlwaysAllowedComboBox.SelectedItem as OperationSet;
            OperationSet restrictedByAreaSet = m_RestrictedByAreaComboBox.SelectedItem as OperationSet;
            OperationSet restrictedByTimeSet = m_RestrictedByTimeComboBox.SelectedItem as OperationSet;
            OperationSet restrictedByAreaAndTimeSet = m_RestrictedByAreaAndTimeComboBox.SelectedItem as OperationSet;
			TimeModel timeModel = null;
            // A time model is kept only when a time-based set is chosen. For example, if
            // Restricted By Time and Restricted By Area and Time are both "None", timeModel stays
            // null even if the time combo shows a model.
            if ((restrictedByTimeSet != null || restrictedByAreaAndTimeSet != null) && (m_TimeModelComboBox.SelectedItem is TimeModel))
            {
				timeModel = m_TimeModelComboBox.SelectedItem as TimeModel;
			}

			if (m_AreaTimeModel == null)
			{
				// If the area and time model is null create a new one.
                m_AreaTimeModel = (AreaTimeModel)(new AreaTimeModel(m_AreaTimeModelNameTextBox.Text, (IStoresUsers)ValmemexSession.CurrentPanel, alwaysAllowedSet, restrictedByAreaSet, restrictedByTimeSet, restrictedByAreaAndTimeSet, timeModel));
			}
			else
			{
				m_AreaTimeModel.Name = m_AreaTimeModelNameTextBox.Text;
				m_AreaTimeModel.AlwaysAllowedOperationSet = alwaysAllowedSet;
                m_AreaTimeModel.RestrictedByAreaOperationSet = restrictedByAreaSet;
                m_AreaTimeModel.RestrictedByTimeOperationSet = restrictedByTimeSet;
                m_AreaTimeModel.RestrictedByAreaAndTimeOperationSet = restrictedByAreaAndTimeSet;
				m_AreaTimeModel.TimeModel = timeModel;
			}

			// Clears the current areas first, so afterwards the model holds only areas from the
			// current tree selection.
			foreach (Area area in m_AreaTimeModel.AreaListPP)
			{
				m_AreaTimeModel.RemoveArea(area);
			}

			// Areas are attached only when an area-based set is chosen; otherwise the model ends
			// with no areas.
			if (restrictedByAreaSet != null || restrictedByAreaAndTimeSet != null)
			{
                foreach (Area area in GetSelectedAreas(m_AreasCheckedTreeView.Nodes))
                {
                    m_AreaTimeModel.AddArea(area);
                }
			}

			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Runs before each Next. It validates the page being left and cancels the step on failure.
		/// On the info page it also chooses the route through the remaining pages. When the summary
		/// is next, it copies the current selections into the summary controls.
		/// </summary>
		private void OnWizardControlBeforeNext(object sender, CancelEventArgs e)
		{
            OperationSet alwaysAllowedSet = m_AlwaysAllowedComboBox.SelectedItem as OperationSet;
            OperationSet restrictedByAreaSet = m_RestrictedByAreaComboBox.SelectedItem as OperationSet;
            OperationSet restrictedByTimeSet = m_RestrictedByTimeComboBox.SelectedItem as OperationSet;
            OperationSet restrictedByAreaAndTimeSet = m_RestrictedByAreaAndTimeComboBox.SelectedItem as OperationSet;
			TimeModel timeModel = m_TimeModelComboBox.SelectedItem as TimeModel;

			if (m_WizardControl.SelectedPage == m_ControlPageAreaTimeModelInfo)
			{

				if (m_AreaTimeModelNameTextBox.Text == null || m_AreaTimeModelNameTextBox.Text.Length == 0)
				{
					e.Cancel = true;
					m_ControlPageAreaTimeModelInfo.NextEnabled = false;
					ShowMessageBox(GlobalizedResourceManager.GetString("AreaTimeModelNameRequiredText"), GlobalizedResourceManager.GetString("AreaTimeModelNameRequiredCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				else
				{
                    // MaxLength 64 limits characters, but this limit is in UTF-8 bytes. For
                    // example, "Büro" is 4 characters but 5 bytes, so a 64-character name with any
                    // non-ASCII letter fails here.
                    if (System.Text.Encoding.UTF8.GetByteCount(m_AreaTimeModelNameTextBox.Text) > 64)
                    {
                        e.Cancel = true;
                        m_ControlPageAreaTimeModelInfo.NextEnabled = false;
                        ShowMessageBox(String.Format(GlobalizedResourceManager.GetString("TextMinMaxByteLengthException"), "1", "64", "32"), GlobalizedResourceManager.GetString("InvalidNameErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else if (ValmemexSession.CurrentPanel.AreaTimeModelListPP.Exists(delegate(AreaTimeModel atm)
					{
						return atm != this.m_AreaTimeModel && atm.Name == m_AreaTimeModelNameTextBox.Text;
					}))
					{
						e.Cancel = true;
						m_ControlPageAreaTimeModelInfo.NextEnabled = false;
						ShowMessageBox(String.Format(GlobalizedResourceManager.GetString("DuplicateNameErrorText"), m_AreaTimeModelNameTextBox.Text), GlobalizedResourceManager.GetString("DuplicateNameErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
                    else if (alwaysAllowedSet == null && restrictedByAreaSet == null &&
                        restrictedByTimeSet == null && restrictedByAreaAndTimeSet == null)
					{
						e.Cancel = true;
						ShowMessageBox(GlobalizedResourceManager.GetString("AreaTimeModelOperationSetRequiredText"), GlobalizedResourceManager.GetString("AreaTimeModelOperationSetRequiredCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
                    }
                    else
                    {
                        // Routing: Area-and-Time, or both Area and Time, goes areas, then time
                        // model, then summary. Area alone goes areas, then summary. Time alone
                        // goes time model, then summary. Only Always Allowed goes straight to the
                        // summary.
                        if (restrictedByAreaAndTimeSet != null || 
                            (restrictedByAreaSet != null && restrictedByTimeSet != null))
                        {
                            m_ControlPageAreaTimeModelInfo.NextPage = m_ControlPageAreasSelection;
                            m_ControlPageAreasSelection.NextPage = m_ControlPageTimeModelSelection;
                            m_ControlPageTimeModelSelection.NextPage = m_ControlPageSummary;
                        }
                        else if (restrictedByAreaSet != null)
                        {
                            m_ControlPageAreaTimeModelInfo.NextPage = m_ControlPageAreasSelection;
                            m_ControlPageAreasSelection.NextPage = m_ControlPageSummary;
                        }
                        else if (restrictedByTimeSet != null)
                        {
                            m_ControlPageAreaTimeModelInfo.NextPage = m_ControlPageTimeModelSelection;
                            m_ControlPageTimeModelSelection.NextPage = m_ControlPageSummary;
                        }
                        else
                        {
                            m_ControlPageAreaTimeModelInfo.NextPage = m_ControlPageSummary;
                        }
                    }
				}
			}
            else if (m_WizardControl.SelectedPage == m_ControlPageAreasSelection)
			{
                // Counts checked nodes at every depth, so a single checked nested area is enough.
                if (GetCheckedNodesCount(m_AreasCheckedTreeView.Nodes) == 0)
				{
					e.Cancel = true;
					ShowMessageBox(GlobalizedResourceManager.GetString("AreaTimeModelAreaRequiredText"), GlobalizedResourceManager.GetString("AreaTimeModelAreaRequiredCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}
			else if (m_WizardControl.SelectedPage == m_ControlPageTimeModelSelection)
			{
				// A "None" choice in the time combo is the string entry, so timeModel is null and
				// the step is blocked.
				if (timeModel == null)
				{
					e.Cancel = true;
					ShowMessageBox(GlobalizedResourceManager.GetString("AreaTimeModelTimeModelRequiredText"), GlobalizedResourceManager.GetString("AreaTimeModelTimeModelRequiredCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}

			// The summary is filled only at the step into it, so it reflects the selections made
			// at that moment.
			if (m_WizardControl.SelectedPage.NextPage == m_ControlPageSummary)
			{
				m_AreaTimeModelValueLabel.Text = m_AreaTimeModelNameTextBox.Text;
                m_AlwaysAllowedValueLabel.Text = (alwaysAllowedSet != null) ? alwaysAllowedSet.Name : String.Empty;
                m_RestrictedByAreaValueLabel.Text = (restrictedByAreaSet != null) ? restrictedByAreaSet.Name : String.Empty;
                m_RestrictedByTimeValueLabel.Text = (restrictedByTimeSet != null) ? restrictedByTimeSet.Name : String.Empty;
                m_RestrictedByAreaAndTimeValueLabel.Text =
                    (restrictedByAreaAndTimeSet != null) ? restrictedByAreaAndTimeSet.Name : String.Empty;

                // The area list appears only when an area-based set is chosen; otherwise the "not
                // applicable" label takes its place.
                if (restrictedByAreaSet != null || restrictedByAreaAndTimeSet != null)
                {
					m_AreasSummaryListBox.Items.Clear();
                    foreach (Area area in GetSelectedAreas(m_AreasCheckedTreeView.Nodes))
                    {
                        m_AreasSummaryListBox.Items.Add(area);
                    }
                    m_AreasSummaryListBox.Visible = true;
					m_AreasValueLabel.Visible = false;
				}
				else
				{
					m_AreasSummaryListBox.Visible = false;
					m_AreasValueLabel.Visible = true;
				}

                // The time model is reported only when a time-based set is chosen; otherwise the
                // row shows the "not applicable" text.
                if (restrictedByTimeSet != null || restrictedByAreaAndTimeSet != null)
                {
					m_TimeModelValueLabel.Text = (timeModel != null) ? timeModel.Name : String.Empty;
				}
				else
				{
					m_TimeModelValueLabel.Text = GlobalizedResourceManager.GetString("NotApplicable");
				}
			}
		}

		/// <summary>
		/// Builds a validator with the double-quote and at-sign characters. When its Check fails,
		/// shows its message and cancels validation, which keeps focus in the name box.
		/// </summary>
		private void OnAreaTimeModelNameValidating(object sender, CancelEventArgs e)
		{
            PropertyValidatorInvalidCharacter validator = new PropertyValidatorInvalidCharacter(new char[] { '"', '@' });
            if (!validator.Check(null, m_AreaTimeModelNameTextBox.Text, false))
            {
                ShowMessageBox(PropertyValidatorInvalidCharacter.Message, GlobalizedResourceManager.GetString("InvalidNameErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
		}

		/// <summary>
		/// Re-evaluates whether Next is allowed whenever the name changes.
		/// </summary>
		private void OnAreaTimeModelNameChanged(object sender, EventArgs e)
		{
			EnableNext();
		}

		/// <summary>
		/// Choosing a real set for Always Allowed resets the three restricted combos to "None".
		/// That reset raises their handlers, but "None" is a string, so nothing further changes.
		/// </summary>
		private void OnAlwaysAllowedSelectedValueChanged(object sender, EventArgs e)
		{
            if (m_AlwaysAllowedComboBox.SelectedItem is OperationSet)
            {
                m_RestrictedByAreaComboBox.SelectedIndex = 0;
                m_RestrictedByTimeComboBox.SelectedIndex = 0;
                m_RestrictedByAreaAndTimeComboBox.SelectedIndex = 0;
            }
		}

        /// <summary>
        /// Choosing a real Restricted By Area set resets Always Allowed to "None", so the two never
        /// hold sets at once.
        /// </summary>
        private void OnRestrictedByAreaSelectedValueChanged(object sender, EventArgs e)
		{
            if (m_RestrictedByAreaComboBox.SelectedItem is OperationSet)
            {
                m_AlwaysAllowedComboBox.SelectedIndex = 0;
            }
		}

        /// <summary>
        /// Same rule for Restricted By Time: a real set clears Always Allowed.
        /// </summary>
        private void OnRestrictedByTimeSelectedValueChanged(object sender, EventArgs e)
		{
            if (m_RestrictedByTimeComboBox.SelectedItem is OperationSet)
            {
                m_AlwaysAllowedComboBox.SelectedIndex = 0;
            }
		}

        /// <summary>
        /// Same rule for Restricted By Area and Time: a real set clears Always Allowed.
        /// </summary>
        private void OnRestrictedByAreaAndTimeSelectedValueChanged(object sender, EventArgs e)
		{
            if (m_RestrictedByAreaAndTimeComboBox.SelectedItem is OperationSet)
            {
                m_AlwaysAllowedComboBox.SelectedIndex = 0;
            }
		}
        
        /// <summary>
        /// Counts checked nodes recursively over the whole subtree. For example, a root with two
        /// checked children and itself unchecked gives 2.
        /// </summary>
        private int GetCheckedNodesCount(TreeNodeCollection nodes)
        {
            int checkedNodesCount = 0;
            for (int i = 0; i < nodes.Count; i++)
            {
                TreeNode node = nodes[i];

                if (node.Checked)
                {
                    checkedNodesCount++;
                }
                if (node.Nodes.Count > 0)
                {
                    checkedNodesCount += GetCheckedNodesCount(node.Nodes);
                }
            }
            return checkedNodesCount;
        }

        /// <summary>
        /// Walks the tree in pre-order and turns each checked node back into an Area. The node Name
        /// is compared with Area.Name in the panel's full area list, taking the first area that
        /// matches. A checked node with no matching area adds nothing.
        /// </summary>
        private List<Area> GetSelectedAreas(TreeNodeCollection nod)
        {
            List<Area> SelectedAreas = new List<Area>();
            List<Area> allAreas = new List<Area>();
            // Fetched again at every recursion level, since each nested call starts its own list.
            allAreas = ValmemexSession.CurrentPanel.GetAllAreaList();

            for (int i = 0; i < nod.Count; i++)
            {
                TreeNode node = nod[i];
                if (node.Checked)
                {
                    string name = node.Name;
                    foreach (Area t in allAreas)
                    {
                        if (t.Name.Equals(name))
                        {
                            SelectedAreas.Add(t);
                            break;
                        }
                    }
                }
                if (node.Nodes.Count > 0)
                {
                    SelectedAreas.AddRange(GetSelectedAreas(node.Nodes));
                }
            }
            return SelectedAreas;
        }
        /// <summary>
        /// Checks the node whose Name equals the area's name, searching depth-first. The return
        /// leaves only the current level, so a calling level keeps scanning its remaining siblings
        /// and a second node with the same name in another branch can also be checked.
        /// </summary>
        private void SetNodesChecked(TreeNodeCollection nodes, Area area)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                TreeNode node = nodes[i];
                string name = node.Name;
                if (area.Name.Equals(name))
                {
                    node.Checked = true;
                    return;
                }
                if (node.Nodes.Count > 0)
                {
                    SetNodesChecked(node.Nodes, area);
                }
            }
        }
        /// <summary>
        /// Acts only while the info page is shown: Next is enabled exactly when the name text is
        /// not empty, and other pages are left as they are.
        /// </summary>
        private void EnableNext()
		{
			if (m_WizardControl.SelectedPage == m_ControlPageAreaTimeModelInfo)
			{
                m_ControlPageAreaTimeModelInfo.NextEnabled = (m_AreaTimeModelNameTextBox.Text != null && m_AreaTimeModelNameTextBox.Text.Length > 0);
			}
		}
	}
}
