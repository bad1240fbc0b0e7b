/*
 * Builds the twelve-page schedule wizard: creates every control, sets layout and defaults, chains
 * pages through NextPage/PreviousPage, and wires control events to the form's handlers.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Tools;
using Ixdalin.MAP.Core;
using Ixdalin.Utilities;
using log4net;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// This form provides a wizard interface for creating and updating schedules.
    /// </summary>
    public partial class ScheduleWizard : IxdalinForm
    {
        #region Control Initialization

        /// <summary>
        /// Layout is suspended and BeginInit called before any property is set, then ended
        /// afterwards, so the controls apply all settings together.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduleWizard));
            this.m_WizardControl = new Syncfusion.Windows.Forms.Tools.WizardControl();
            this.m_PageTitleGradientPanel = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.m_ControlPageTitleLabel = new System.Windows.Forms.Label();
            this.m_WizardContainer = new Syncfusion.Windows.Forms.Tools.WizardContainer();
            this.m_ControlPageSkedCommonInfo = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.m_ProcessIfMissedCheckBox = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.m_EnabledCheckBox = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.m_MayBeEditedAtKeypadCheckBox = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.m_SkedNameLabel = new System.Windows.Forms.Label();
            this.m_SkedNameTextBox = new System.Windows.Forms.TextBox();
            this.m_ControlPageTimeConstraint = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.m_grpReferenceDateTime = new System.Windows.Forms.GroupBox();
            this.m_RefDate = new System.Windows.Forms.Label();
            this.m_RunImmediate = new System.Windows.Forms.CheckBox();
            this.m_RefTime = new System.Windows.Forms.Label();
            this.m_ReferenceDateTime = new System.Windows.Forms.Label();
            this.m_RunOnRefTimePicker = new System.Windows.Forms.DateTimePicker();
            this.m_RunOnRefDatePicker = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.m_RunAtTimePicker = new System.Windows.Forms.DateTimePicker();
            this.m_RunOnMinuteLabel = new System.Windows.Forms.Label();
            this.m_RunOnMinuteNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_DayOfMonthLabel = new System.Windows.Forms.Label();
            this.m_DayOfMonthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_TimeOfDayDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.m_TimeOfDayLabel = new System.Windows.Forms.Label();
            this.m_RunOnDatePicker = new System.Windows.Forms.DateTimePicker();
            this.m_RunOnDateTimeLabel = new System.Windows.Forms.Label();
            this.m_FrequencyComboBox = new System.Windows.Forms.ComboBox();
            this.m_FrequencyLabel = new System.Windows.Forms.Label();
            this.m_ControlPageWeekdaysSelection = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.m_WeekdaysCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.m_SelectWeekdaysLabel = new System.Windows.Forms.Label();
            this.m_ControlPageHolidays = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.m_HolidayUsageComboBox = new System.Windows.Forms.ComboBox();
            this.m_HolidayUsageLabel = new System.Windows.Forms.Label();
            this.m_HolidaysCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.m_HolidaysLabel = new System.Windows.Forms.Label();
            this.m_ControlPageActions = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.m_EditActionButton = new System.Windows.Forms.Button();
            this.m_DeleteActionButton = new System.Windows.Forms.Button();
            this.m_AddActionButton = new System.Windows.Forms.Button();
            this.m_ActionsDataGridView = new System.Windows.Forms.DataGridView();
            this.m_ActionNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_CommandColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_ControlPageActionCommand = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.m_ActionCommandLabel = new System.Windows.Forms.Label();
            this.m_ActionCommandsListBox = new System.Windows.Forms.ListBox();
            this.m_ControlPageAreaSelection = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.chkArmOnlyIfAreaIsReadyToArm = new System.Windows.Forms.CheckBox();
            this.trvAreas = new System.Windows.Forms.TreeView();
            this.m_SelectAreasLabel = new System.Windows.Forms.Label();
            this.m_ControlPageIP = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.m_SelectIPLabel = new System.Windows.Forms.Label();
            this.m_IPCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.m_ControlPagePointSelection = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.m_PointFiltersGroupBox = new System.Windows.Forms.GroupBox();
            this.m_PointNameFilterTextBox = new System.Windows.Forms.TextBox();
            this.m_FilterByPointNameCheckBox = new System.Windows.Forms.CheckBox();
            this.m_PointAreaFilterCheckBox = new System.Windows.Forms.CheckBox();
            this.m_PointAreaFilterListBox = new System.Windows.Forms.ListBox();
            this.m_PointsCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.m_SelectPointsLabel = new System.Windows.Forms.Label();
            this.m_ControlPageOutputSelection = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.m_OutputFiltersGroupBox = new System.Windows.Forms.GroupBox();
            this.m_OutputNameFilterTextBox = new System.Windows.Forms.TextBox();
            this.m_FilterByOutputNameCheckBox = new System.Windows.Forms.CheckBox();
            this.m_OutputAreaFilterCheckBox = new System.Windows.Forms.CheckBox();
            this.m_OutputAreaFilterListBox = new System.Windows.Forms.ListBox();
            this.m_OutputsCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.m_SelectOutputsLabel = new System.Windows.Forms.Label();
            this.m_ControlPageActionCommonInfo = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.m_OffTimerLabel = new System.Windows.Forms.Label();
            this.m_OffTimerTextBox = new System.Windows.Forms.TextBox();
            this.m_OffTimerTextBoxHms = new System.Windows.Forms.DateTimePicker();
            this.m_OutputPatternLabel = new System.Windows.Forms.Label();
            this.m_OutputPatternComboBox = new System.Windows.Forms.ComboBox();
            this.m_ActionNameLabel = new System.Windows.Forms.Label();
            this.m_ActionNameTextBox = new System.Windows.Forms.TextBox();
            this.m_ControlPageAreaArmConstraint = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.m_AreaArmConstraintUseRadioButton = new System.Windows.Forms.RadioButton();
            this.m_AreaArmConstraintNoneRadioButton = new System.Windows.Forms.RadioButton();
            this.m_AreaArmConstraintGroupBox = new System.Windows.Forms.GroupBox();
            this.m_DisarmedCheckBox = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.m_AreaLabel = new System.Windows.Forms.Label();
            this.m_ArmedAllOnDelayCheckBox = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.m_AreaComboBox = new System.Windows.Forms.ComboBox();
            this.m_ArmedAllOnInstantCheckBox = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            ((System.ComponentModel.ISupportInitialize)(this.m_WizardControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WizardControl.GridBagLayout)).BeginInit();
            this.m_WizardControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PageTitleGradientPanel)).BeginInit();
            this.m_PageTitleGradientPanel.SuspendLayout();
            this.m_WizardContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageSkedCommonInfo)).BeginInit();
            this.m_ControlPageSkedCommonInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ProcessIfMissedCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_EnabledCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_MayBeEditedAtKeypadCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageTimeConstraint)).BeginInit();
            this.m_ControlPageTimeConstraint.SuspendLayout();
            this.m_grpReferenceDateTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_RunOnMinuteNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_DayOfMonthNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageWeekdaysSelection)).BeginInit();
            this.m_ControlPageWeekdaysSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageHolidays)).BeginInit();
            this.m_ControlPageHolidays.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageActions)).BeginInit();
            this.m_ControlPageActions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ActionsDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageActionCommand)).BeginInit();
            this.m_ControlPageActionCommand.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageAreaSelection)).BeginInit();
            this.m_ControlPageAreaSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageIP)).BeginInit();
            this.m_ControlPageIP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPagePointSelection)).BeginInit();
            this.m_ControlPagePointSelection.SuspendLayout();
            this.m_PointFiltersGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageOutputSelection)).BeginInit();
            this.m_ControlPageOutputSelection.SuspendLayout();
            this.m_OutputFiltersGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageActionCommonInfo)).BeginInit();
            this.m_ControlPageActionCommonInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageAreaArmConstraint)).BeginInit();
            this.m_ControlPageAreaArmConstraint.SuspendLayout();
            this.m_AreaArmConstraintGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_DisarmedCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ArmedAllOnDelayCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ArmedAllOnInstantCheckBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_WizardControl
            // 
            this.m_WizardControl.BackButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.m_WizardControl.BackButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.m_WizardControl.BackButton.Location = new System.Drawing.Point(317, 362);
            this.m_WizardControl.BackButton.Name = "backButton";
            this.m_WizardControl.BackButton.Text = "<< Back";
            this.m_WizardControl.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_WizardControl.Banner = null;
            this.m_WizardControl.BannerPanel = this.m_PageTitleGradientPanel;
            this.m_WizardControl.CancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.m_WizardControl.CancelButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.m_WizardControl.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_WizardControl.CancelButton.Location = new System.Drawing.Point(237, 362);
            this.m_WizardControl.CancelButton.Name = "cancelButton";
            this.m_WizardControl.CancelButton.Text = "Cancel";
            this.m_WizardControl.Controls.Add(this.m_WizardContainer);
            this.m_WizardControl.Controls.Add(this.m_PageTitleGradientPanel);
            this.m_WizardControl.Description = null;
            this.m_WizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_WizardControl.FinishButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.m_WizardControl.FinishButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.m_WizardControl.FinishButton.Enabled = false;
            this.m_WizardControl.FinishButton.Location = new System.Drawing.Point(472, 362);
            this.m_WizardControl.FinishButton.Name = "finishButton";
            this.m_WizardControl.FinishButton.Text = "Finish";
            this.m_WizardControl.FinishButton.Click += new System.EventHandler(this.OnFinishButtonClick);
            this.m_WizardControl.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_WizardControl.ForeColor = System.Drawing.Color.White;
            this.m_WizardControl.GridBagLayout.ContainerControl = this.m_WizardControl;
            this.m_WizardControl.HelpButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.m_WizardControl.HelpButton.Location = new System.Drawing.Point(472, 362);
            this.m_WizardControl.HelpButton.Name = "helpButton";
            this.m_WizardControl.HelpButton.Text = "Help";
            this.m_WizardControl.HelpButton.Visible = false;
            this.m_WizardControl.Location = new System.Drawing.Point(0, 0);
            this.m_WizardControl.Name = "m_WizardControl";
            this.m_WizardControl.NextButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.m_WizardControl.NextButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.m_WizardControl.NextButton.Enabled = false;
            this.m_WizardControl.NextButton.Location = new System.Drawing.Point(392, 362);
            this.m_WizardControl.NextButton.Name = "nextButton";
            this.m_WizardControl.NextButton.Text = "Next >>";
            this.m_WizardControl.SelectedWizardPage = this.m_ControlPageAreaSelection;
            this.m_WizardControl.Size = new System.Drawing.Size(552, 390);
            this.m_WizardControl.TabIndex = 0;
            this.m_WizardControl.Title = this.m_ControlPageTitleLabel;
            this.m_WizardControl.WizardPageContainer = this.m_WizardContainer;
            this.m_WizardControl.WizardPages = new Syncfusion.Windows.Forms.Tools.WizardControlPage[] {
        this.m_ControlPageSkedCommonInfo,
        this.m_ControlPageTimeConstraint,
        this.m_ControlPageWeekdaysSelection,
        this.m_ControlPageHolidays,
        this.m_ControlPageActions,
        this.m_ControlPageActionCommand,
        this.m_ControlPageAreaSelection,
        this.m_ControlPageIP,
        this.m_ControlPagePointSelection,
        this.m_ControlPageOutputSelection,
        this.m_ControlPageActionCommonInfo,
        this.m_ControlPageAreaArmConstraint};
            this.m_WizardControl.BeforeNext += new System.ComponentModel.CancelEventHandler(this.OnWizardControlBeforeNext);
            // 
            // m_PageTitleGradientPanel
            // 
            this.m_PageTitleGradientPanel.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(253, 254, 253), System.Drawing.Color.FromArgb(231, 240, 220));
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
            this.m_ControlPageTitleLabel.ForeColor = System.Drawing.Color.FromArgb(51, 66, 125);
            this.m_ControlPageTitleLabel.Location = new System.Drawing.Point(10, 10);
            this.m_ControlPageTitleLabel.Name = "m_ControlPageTitleLabel";
            this.m_ControlPageTitleLabel.Size = new System.Drawing.Size(87, 13);
            this.m_ControlPageTitleLabel.TabIndex = 1;
            this.m_ControlPageTitleLabel.Text = "Area Details";
            // 
            // m_WizardContainer
            // 
            this.m_WizardContainer.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.m_WizardContainer.Controls.Add(this.m_ControlPageSkedCommonInfo);
            this.m_WizardContainer.Controls.Add(this.m_ControlPageTimeConstraint);
            this.m_WizardContainer.Controls.Add(this.m_ControlPageWeekdaysSelection);
            this.m_WizardContainer.Controls.Add(this.m_ControlPageHolidays);
            this.m_WizardContainer.Controls.Add(this.m_ControlPageActions);
            this.m_WizardContainer.Controls.Add(this.m_ControlPageActionCommand);
            this.m_WizardContainer.Controls.Add(this.m_ControlPageAreaSelection);
            this.m_WizardContainer.Controls.Add(this.m_ControlPageIP);
            this.m_WizardContainer.Controls.Add(this.m_ControlPagePointSelection);
            this.m_WizardContainer.Controls.Add(this.m_ControlPageOutputSelection);
            this.m_WizardContainer.Controls.Add(this.m_ControlPageActionCommonInfo);
            this.m_WizardContainer.Controls.Add(this.m_ControlPageAreaArmConstraint);
            this.m_WizardContainer.Location = new System.Drawing.Point(0, 70);
            this.m_WizardContainer.Name = "m_WizardContainer";
            this.m_WizardContainer.Size = new System.Drawing.Size(552, 279);
            this.m_WizardContainer.TabIndex = 1;
            // 
            // m_ControlPageSkedCommonInfo
            // 
            this.m_ControlPageSkedCommonInfo.BackEnabled = false;
            this.m_ControlPageSkedCommonInfo.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(61, 101, 171));
            this.m_ControlPageSkedCommonInfo.BorderColor = System.Drawing.Color.Black;
            this.m_ControlPageSkedCommonInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_ControlPageSkedCommonInfo.CancelOverFinish = false;
            this.m_ControlPageSkedCommonInfo.Controls.Add(this.m_ProcessIfMissedCheckBox);
            this.m_ControlPageSkedCommonInfo.Controls.Add(this.m_EnabledCheckBox);
            this.m_ControlPageSkedCommonInfo.Controls.Add(this.m_MayBeEditedAtKeypadCheckBox);
            this.m_ControlPageSkedCommonInfo.Controls.Add(this.m_SkedNameLabel);
            this.m_ControlPageSkedCommonInfo.Controls.Add(this.m_SkedNameTextBox);
            this.m_ControlPageSkedCommonInfo.Description = "Name and Common Information";
            this.m_ControlPageSkedCommonInfo.FinishEnabled = false;
            this.m_ControlPageSkedCommonInfo.FullPage = false;
            this.m_ControlPageSkedCommonInfo.HelpVisible = false;
            this.m_ControlPageSkedCommonInfo.LayoutName = "Card1";
            this.m_ControlPageSkedCommonInfo.Location = new System.Drawing.Point(0, 0);
            this.m_ControlPageSkedCommonInfo.Name = "m_ControlPageSkedCommonInfo";
            this.m_ControlPageSkedCommonInfo.NextPage = this.m_ControlPageTimeConstraint;
            this.m_ControlPageSkedCommonInfo.PreviousPage = null;
            this.m_ControlPageSkedCommonInfo.Size = new System.Drawing.Size(552, 279);
            this.m_ControlPageSkedCommonInfo.TabIndex = 6;
            this.m_ControlPageSkedCommonInfo.Title = "Name and Common Information";
            // 
            // m_ProcessIfMissedCheckBox
            // 
            this.m_ProcessIfMissedCheckBox.AutoHeight = true;
            this.m_ProcessIfMissedCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.m_ProcessIfMissedCheckBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.m_ProcessIfMissedCheckBox.Checked = true;
            this.m_ProcessIfMissedCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_ProcessIfMissedCheckBox.GradientEnd = System.Drawing.SystemColors.ControlDark;
            this.m_ProcessIfMissedCheckBox.GradientStart = System.Drawing.SystemColors.Control;
            this.m_ProcessIfMissedCheckBox.HotBorderColor = System.Drawing.SystemColors.WindowFrame;
            this.m_ProcessIfMissedCheckBox.ImageCheckBoxSize = new System.Drawing.Size(13, 13);
            this.m_ProcessIfMissedCheckBox.Location = new System.Drawing.Point(205, 179);
            this.m_ProcessIfMissedCheckBox.Name = "m_ProcessIfMissedCheckBox";
            this.m_ProcessIfMissedCheckBox.ShadowColor = System.Drawing.Color.Black;
            this.m_ProcessIfMissedCheckBox.ShadowOffset = new System.Drawing.Point(2, 2);
            this.m_ProcessIfMissedCheckBox.Size = new System.Drawing.Size(335, 18);
            this.m_ProcessIfMissedCheckBox.TabIndex = 10;
            this.m_ProcessIfMissedCheckBox.Text = "PROCESS SCHEDULE IF MISSED";
            this.m_ProcessIfMissedCheckBox.ThemesEnabled = false;
            // 
            // m_EnabledCheckBox
            // 
            this.m_EnabledCheckBox.AutoHeight = true;
            this.m_EnabledCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.m_EnabledCheckBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.m_EnabledCheckBox.Checked = true;
            this.m_EnabledCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_EnabledCheckBox.GradientEnd = System.Drawing.SystemColors.ControlDark;
            this.m_EnabledCheckBox.GradientStart = System.Drawing.SystemColors.Control;
            this.m_EnabledCheckBox.HotBorderColor = System.Drawing.SystemColors.WindowFrame;
            this.m_EnabledCheckBox.ImageCheckBoxSize = new System.Drawing.Size(13, 13);
            this.m_EnabledCheckBox.Location = new System.Drawing.Point(205, 145);
            this.m_EnabledCheckBox.Name = "m_EnabledCheckBox";
            this.m_EnabledCheckBox.ShadowColor = System.Drawing.Color.Black;
            this.m_EnabledCheckBox.ShadowOffset = new System.Drawing.Point(2, 2);
            this.m_EnabledCheckBox.Size = new System.Drawing.Size(335, 18);
            this.m_EnabledCheckBox.TabIndex = 9;
            this.m_EnabledCheckBox.Text = "Enabled";
            this.m_EnabledCheckBox.ThemesEnabled = false;
            // 
            // m_MayBeEditedAtKeypadCheckBox
            // 
            this.m_MayBeEditedAtKeypadCheckBox.AutoHeight = true;
            this.m_MayBeEditedAtKeypadCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.m_MayBeEditedAtKeypadCheckBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.m_MayBeEditedAtKeypadCheckBox.Checked = true;
            this.m_MayBeEditedAtKeypadCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_MayBeEditedAtKeypadCheckBox.GradientEnd = System.Drawing.SystemColors.ControlDark;
            this.m_MayBeEditedAtKeypadCheckBox.GradientStart = System.Drawing.SystemColors.Control;
            this.m_MayBeEditedAtKeypadCheckBox.HotBorderColor = System.Drawing.SystemColors.WindowFrame;
            this.m_MayBeEditedAtKeypadCheckBox.ImageCheckBoxSize = new System.Drawing.Size(13, 13);
            this.m_MayBeEditedAtKeypadCheckBox.Location = new System.Drawing.Point(205, 111);
            this.m_MayBeEditedAtKeypadCheckBox.Name = "m_MayBeEditedAtKeypadCheckBox";
            this.m_MayBeEditedAtKeypadCheckBox.ShadowColor = System.Drawing.Color.Black;
            this.m_MayBeEditedAtKeypadCheckBox.ShadowOffset = new System.Drawing.Point(2, 2);
            this.m_MayBeEditedAtKeypadCheckBox.Size = new System.Drawing.Size(335, 18);
            this.m_MayBeEditedAtKeypadCheckBox.TabIndex = 8;
            this.m_MayBeEditedAtKeypadCheckBox.Text = "May Be Edited At Keypad";
            this.m_MayBeEditedAtKeypadCheckBox.ThemesEnabled = false;
            // 
            // m_SkedNameLabel
            // 
            this.m_SkedNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_SkedNameLabel.Location = new System.Drawing.Point(23, 64);
            this.m_SkedNameLabel.Name = "m_SkedNameLabel";
            this.m_SkedNameLabel.Size = new System.Drawing.Size(176, 15);
            this.m_SkedNameLabel.TabIndex = 4;
            this.m_SkedNameLabel.Text = "Schedule Name";
            this.m_SkedNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_SkedNameTextBox
            // 
            this.m_SkedNameTextBox.Location = new System.Drawing.Point(205, 61);
            this.m_SkedNameTextBox.MaxLength = 50;
            this.m_SkedNameTextBox.Name = "m_SkedNameTextBox";
            this.m_SkedNameTextBox.Size = new System.Drawing.Size(217, 21);
            this.m_SkedNameTextBox.TabIndex = 0;
            this.m_SkedNameTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnSkedNameValidating);
            // 
            // m_ControlPageTimeConstraint
            // 
            this.m_ControlPageTimeConstraint.BackColor = System.Drawing.Color.Transparent;
            this.m_ControlPageTimeConstraint.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(61, 101, 171));
            this.m_ControlPageTimeConstraint.BorderColor = System.Drawing.Color.Black;
            this.m_ControlPageTimeConstraint.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_ControlPageTimeConstraint.CancelOverFinish = false;
            this.m_ControlPageTimeConstraint.Controls.Add(this.m_grpReferenceDateTime);
            this.m_ControlPageTimeConstraint.Controls.Add(this.m_RunAtTimePicker);
            this.m_ControlPageTimeConstraint.Controls.Add(this.m_RunOnMinuteLabel);
            this.m_ControlPageTimeConstraint.Controls.Add(this.m_RunOnMinuteNumericUpDown);
            this.m_ControlPageTimeConstraint.Controls.Add(this.m_DayOfMonthLabel);
            this.m_ControlPageTimeConstraint.Controls.Add(this.m_DayOfMonthNumericUpDown);
            this.m_ControlPageTimeConstraint.Controls.Add(this.m_TimeOfDayDateTimePicker);
            this.m_ControlPageTimeConstraint.Controls.Add(this.m_TimeOfDayLabel);
            this.m_ControlPageTimeConstraint.Controls.Add(this.m_RunOnDatePicker);
            this.m_ControlPageTimeConstraint.Controls.Add(this.m_RunOnDateTimeLabel);
            this.m_ControlPageTimeConstraint.Controls.Add(this.m_FrequencyComboBox);
            this.m_ControlPageTimeConstraint.Controls.Add(this.m_FrequencyLabel);
            this.m_ControlPageTimeConstraint.Description = "Time Constraint";
            this.m_ControlPageTimeConstraint.FinishEnabled = false;
            this.m_ControlPageTimeConstraint.FullPage = false;
            this.m_ControlPageTimeConstraint.HelpVisible = false;
            this.m_ControlPageTimeConstraint.LayoutName = "Card2";
            this.m_ControlPageTimeConstraint.Location = new System.Drawing.Point(0, 0);
            this.m_ControlPageTimeConstraint.Name = "m_ControlPageTimeConstraint";
            this.m_ControlPageTimeConstraint.NextEnabled = false;
            this.m_ControlPageTimeConstraint.NextPage = this.m_ControlPageWeekdaysSelection;
            this.m_ControlPageTimeConstraint.PreviousPage = this.m_ControlPageSkedCommonInfo;
            this.m_ControlPageTimeConstraint.Size = new System.Drawing.Size(552, 279);
            this.m_ControlPageTimeConstraint.TabIndex = 1;
            this.m_ControlPageTimeConstraint.Title = "Time Constraint";
            // 
            // m_grpReferenceDateTime
            // 
            this.m_grpReferenceDateTime.Controls.Add(this.m_RefDate);
            this.m_grpReferenceDateTime.Controls.Add(this.m_RunImmediate);
            this.m_grpReferenceDateTime.Controls.Add(this.m_RefTime);
            this.m_grpReferenceDateTime.Controls.Add(this.m_ReferenceDateTime);
            this.m_grpReferenceDateTime.Controls.Add(this.m_RunOnRefTimePicker);
            this.m_grpReferenceDateTime.Controls.Add(this.m_RunOnRefDatePicker);
            this.m_grpReferenceDateTime.Controls.Add(this.label1);
            this.m_grpReferenceDateTime.ForeColor = System.Drawing.Color.White;
            this.m_grpReferenceDateTime.Location = new System.Drawing.Point(340, 113);
            this.m_grpReferenceDateTime.Name = "m_grpReferenceDateTime";
            this.m_grpReferenceDateTime.Size = new System.Drawing.Size(209, 134);
            this.m_grpReferenceDateTime.TabIndex = 28;
            this.m_grpReferenceDateTime.TabStop = false;
            this.m_grpReferenceDateTime.Text = "Reference Date and Time";
            this.m_grpReferenceDateTime.Visible = false;
            // 
            // m_RefDate
            // 
            this.m_RefDate.AutoSize = true;
            this.m_RefDate.Location = new System.Drawing.Point(6, 86);
            this.m_RefDate.Name = "m_RefDate";
            this.m_RefDate.Size = new System.Drawing.Size(33, 15);
            this.m_RefDate.TabIndex = 31;
            this.m_RefDate.Text = "Date";
            this.m_RefDate.Visible = false;
            // 
            // m_RunImmediate
            // 
            this.m_RunImmediate.AutoSize = true;
            this.m_RunImmediate.Location = new System.Drawing.Point(9, 21);
            this.m_RunImmediate.Name = "m_RunImmediate";
            this.m_RunImmediate.Size = new System.Drawing.Size(86, 19);
            this.m_RunImmediate.TabIndex = 30;
            this.m_RunImmediate.Text = "Immediate";
            this.m_RunImmediate.UseVisualStyleBackColor = true;
            this.m_RunImmediate.Visible = false;
            this.m_RunImmediate.CheckedChanged += new System.EventHandler(this.OnRefDateTimeImmediateCheckedChanged);
            // 
            // m_RefTime
            // 
            this.m_RefTime.AutoSize = true;
            this.m_RefTime.Location = new System.Drawing.Point(109, 86);
            this.m_RefTime.Name = "m_RefTime";
            this.m_RefTime.Size = new System.Drawing.Size(35, 15);
            this.m_RefTime.TabIndex = 29;
            this.m_RefTime.Text = "Time";
            this.m_RefTime.Visible = false;
            // 
            // m_ReferenceDateTime
            // 
            this.m_ReferenceDateTime.AutoSize = true;
            this.m_ReferenceDateTime.Location = new System.Drawing.Point(6, 66);
            this.m_ReferenceDateTime.Name = "m_ReferenceDateTime";
            this.m_ReferenceDateTime.Size = new System.Drawing.Size(69, 15);
            this.m_ReferenceDateTime.TabIndex = 25;
            this.m_ReferenceDateTime.Text = "Reference:";
            this.m_ReferenceDateTime.Visible = false;
            // 
            // m_RunOnRefTimePicker
            // 
            this.m_RunOnRefTimePicker.CustomFormat = "HH:mm";
            this.m_RunOnRefTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.m_RunOnRefTimePicker.Location = new System.Drawing.Point(112, 107);
            this.m_RunOnRefTimePicker.Name = "m_RunOnRefTimePicker";
            this.m_RunOnRefTimePicker.ShowUpDown = true;
            this.m_RunOnRefTimePicker.Size = new System.Drawing.Size(82, 21);
            this.m_RunOnRefTimePicker.TabIndex = 27;
            this.m_RunOnRefTimePicker.Visible = false;
            // 
            // m_RunOnRefDatePicker
            // 
            this.m_RunOnRefDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.m_RunOnRefDatePicker.Location = new System.Drawing.Point(6, 107);
            this.m_RunOnRefDatePicker.MaxDate = new System.DateTime(2036, 12, 31, 0, 0, 0, 0);
            this.m_RunOnRefDatePicker.MinDate = new System.DateTime(1969, 1, 1, 0, 0, 0, 0);
            this.m_RunOnRefDatePicker.Name = "m_RunOnRefDatePicker";
            this.m_RunOnRefDatePicker.Size = new System.Drawing.Size(100, 21);
            this.m_RunOnRefDatePicker.TabIndex = 26;
            this.m_RunOnRefDatePicker.Visible = false;
            this.m_RunOnRefDatePicker.DropDown += new System.EventHandler(this.OnRefDatePickerDropDown);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(-312, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(184, 23);
            this.label1.TabIndex = 18;
            this.label1.Text = "Run At This Time Of Day";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label1.Visible = false;
            // 
            // m_RunAtTimePicker
            // 
            this.m_RunAtTimePicker.CustomFormat = "HH:mm";
            this.m_RunAtTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.m_RunAtTimePicker.Location = new System.Drawing.Point(349, 82);
            this.m_RunAtTimePicker.Name = "m_RunAtTimePicker";
            this.m_RunAtTimePicker.ShowUpDown = true;
            this.m_RunAtTimePicker.Size = new System.Drawing.Size(97, 21);
            this.m_RunAtTimePicker.TabIndex = 24;
            this.m_RunAtTimePicker.Visible = false;
            // 
            // m_RunOnMinuteLabel
            // 
            this.m_RunOnMinuteLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_RunOnMinuteLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_RunOnMinuteLabel.ForeColor = System.Drawing.Color.White;
            this.m_RunOnMinuteLabel.Location = new System.Drawing.Point(28, 120);
            this.m_RunOnMinuteLabel.Name = "m_RunOnMinuteLabel";
            this.m_RunOnMinuteLabel.Size = new System.Drawing.Size(184, 23);
            this.m_RunOnMinuteLabel.TabIndex = 23;
            this.m_RunOnMinuteLabel.Text = "Run On This Minute Every Hour";
            this.m_RunOnMinuteLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_RunOnMinuteLabel.Visible = false;
            // 
            // m_RunOnMinuteNumericUpDown
            // 
            this.m_RunOnMinuteNumericUpDown.Location = new System.Drawing.Point(232, 120);
            this.m_RunOnMinuteNumericUpDown.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.m_RunOnMinuteNumericUpDown.Name = "m_RunOnMinuteNumericUpDown";
            this.m_RunOnMinuteNumericUpDown.Size = new System.Drawing.Size(100, 21);
            this.m_RunOnMinuteNumericUpDown.TabIndex = 22;
            this.m_RunOnMinuteNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_RunOnMinuteNumericUpDown.Visible = false;
            // 
            // m_DayOfMonthLabel
            // 
            this.m_DayOfMonthLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_DayOfMonthLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_DayOfMonthLabel.ForeColor = System.Drawing.Color.White;
            this.m_DayOfMonthLabel.Location = new System.Drawing.Point(28, 160);
            this.m_DayOfMonthLabel.Name = "m_DayOfMonthLabel";
            this.m_DayOfMonthLabel.Size = new System.Drawing.Size(184, 23);
            this.m_DayOfMonthLabel.TabIndex = 21;
            this.m_DayOfMonthLabel.Text = "Run On This Day Of Month";
            this.m_DayOfMonthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_DayOfMonthLabel.Visible = false;
            // 
            // m_DayOfMonthNumericUpDown
            // 
            this.m_DayOfMonthNumericUpDown.Location = new System.Drawing.Point(232, 160);
            this.m_DayOfMonthNumericUpDown.Maximum = new decimal(new int[] {
            28,
            0,
            0,
            0});
            this.m_DayOfMonthNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_DayOfMonthNumericUpDown.Name = "m_DayOfMonthNumericUpDown";
            this.m_DayOfMonthNumericUpDown.Size = new System.Drawing.Size(100, 21);
            this.m_DayOfMonthNumericUpDown.TabIndex = 20;
            this.m_DayOfMonthNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_DayOfMonthNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_DayOfMonthNumericUpDown.Visible = false;
            // 
            // m_TimeOfDayDateTimePicker
            // 
            this.m_TimeOfDayDateTimePicker.CustomFormat = "HH:mm";
            this.m_TimeOfDayDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.m_TimeOfDayDateTimePicker.Location = new System.Drawing.Point(232, 120);
            this.m_TimeOfDayDateTimePicker.Name = "m_TimeOfDayDateTimePicker";
            this.m_TimeOfDayDateTimePicker.ShowUpDown = true;
            this.m_TimeOfDayDateTimePicker.Size = new System.Drawing.Size(100, 21);
            this.m_TimeOfDayDateTimePicker.TabIndex = 19;
            this.m_TimeOfDayDateTimePicker.Visible = false;
            // 
            // m_TimeOfDayLabel
            // 
            this.m_TimeOfDayLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_TimeOfDayLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_TimeOfDayLabel.ForeColor = System.Drawing.Color.White;
            this.m_TimeOfDayLabel.Location = new System.Drawing.Point(28, 118);
            this.m_TimeOfDayLabel.Name = "m_TimeOfDayLabel";
            this.m_TimeOfDayLabel.Size = new System.Drawing.Size(184, 23);
            this.m_TimeOfDayLabel.TabIndex = 18;
            this.m_TimeOfDayLabel.Text = "Run At This Time Of Day";
            this.m_TimeOfDayLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_TimeOfDayLabel.Visible = false;
            // 
            // m_RunOnDatePicker
            // 
            this.m_RunOnDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.m_RunOnDatePicker.Location = new System.Drawing.Point(232, 82);
            this.m_RunOnDatePicker.MaxDate = new System.DateTime(2036, 12, 31, 0, 0, 0, 0);
            this.m_RunOnDatePicker.MinDate = new System.DateTime(1969, 1, 1, 0, 0, 0, 0);
            this.m_RunOnDatePicker.Name = "m_RunOnDatePicker";
            this.m_RunOnDatePicker.Size = new System.Drawing.Size(100, 21);
            this.m_RunOnDatePicker.TabIndex = 17;
            this.m_RunOnDatePicker.Visible = false;
            // 
            // m_RunOnDateTimeLabel
            // 
            this.m_RunOnDateTimeLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_RunOnDateTimeLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_RunOnDateTimeLabel.ForeColor = System.Drawing.Color.White;
            this.m_RunOnDateTimeLabel.Location = new System.Drawing.Point(28, 80);
            this.m_RunOnDateTimeLabel.Name = "m_RunOnDateTimeLabel";
            this.m_RunOnDateTimeLabel.Size = new System.Drawing.Size(184, 23);
            this.m_RunOnDateTimeLabel.TabIndex = 16;
            this.m_RunOnDateTimeLabel.Text = "Run On This Date/Time";
            this.m_RunOnDateTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_RunOnDateTimeLabel.Visible = false;
            // 
            // m_FrequencyComboBox
            // 
            this.m_FrequencyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_FrequencyComboBox.FormattingEnabled = true;
            this.m_FrequencyComboBox.Location = new System.Drawing.Point(232, 43);
            this.m_FrequencyComboBox.Name = "m_FrequencyComboBox";
            this.m_FrequencyComboBox.Size = new System.Drawing.Size(203, 23);
            this.m_FrequencyComboBox.TabIndex = 14;
            this.m_FrequencyComboBox.SelectedIndexChanged += new System.EventHandler(this.OnFrequencyComboBoxSelectedIndexChanged);
            // 
            // m_FrequencyLabel
            // 
            this.m_FrequencyLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_FrequencyLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_FrequencyLabel.ForeColor = System.Drawing.Color.White;
            this.m_FrequencyLabel.Location = new System.Drawing.Point(28, 43);
            this.m_FrequencyLabel.Name = "m_FrequencyLabel";
            this.m_FrequencyLabel.Size = new System.Drawing.Size(184, 23);
            this.m_FrequencyLabel.TabIndex = 13;
            this.m_FrequencyLabel.Text = "Frequency";
            this.m_FrequencyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_ControlPageWeekdaysSelection
            // 
            this.m_ControlPageWeekdaysSelection.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(61, 101, 171));
            this.m_ControlPageWeekdaysSelection.BorderColor = System.Drawing.Color.Black;
            this.m_ControlPageWeekdaysSelection.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_ControlPageWeekdaysSelection.CancelOverFinish = false;
            this.m_ControlPageWeekdaysSelection.Controls.Add(this.m_WeekdaysCheckedListBox);
            this.m_ControlPageWeekdaysSelection.Controls.Add(this.m_SelectWeekdaysLabel);
            this.m_ControlPageWeekdaysSelection.Description = "Weekdays";
            this.m_ControlPageWeekdaysSelection.FinishEnabled = false;
            this.m_ControlPageWeekdaysSelection.FullPage = false;
            this.m_ControlPageWeekdaysSelection.HelpVisible = false;
            this.m_ControlPageWeekdaysSelection.LayoutName = "Card3";
            this.m_ControlPageWeekdaysSelection.Location = new System.Drawing.Point(0, 0);
            this.m_ControlPageWeekdaysSelection.Name = "m_ControlPageWeekdaysSelection";
            this.m_ControlPageWeekdaysSelection.NextPage = this.m_ControlPageHolidays;
            this.m_ControlPageWeekdaysSelection.PreviousPage = this.m_ControlPageTimeConstraint;
            this.m_ControlPageWeekdaysSelection.Size = new System.Drawing.Size(552, 279);
            this.m_ControlPageWeekdaysSelection.TabIndex = 2;
            this.m_ControlPageWeekdaysSelection.Title = "Weekdays";
            this.m_ControlPageWeekdaysSelection.PageLoad += new System.EventHandler(this.OnControlPageWeekdaysSelectionPageLoad);
            // 
            // m_WeekdaysCheckedListBox
            // 
            this.m_WeekdaysCheckedListBox.CheckOnClick = true;
            this.m_WeekdaysCheckedListBox.FormattingEnabled = true;
            this.m_WeekdaysCheckedListBox.HorizontalScrollbar = true;
            this.m_WeekdaysCheckedListBox.Location = new System.Drawing.Point(133, 40);
            this.m_WeekdaysCheckedListBox.Name = "m_WeekdaysCheckedListBox";
            this.m_WeekdaysCheckedListBox.Size = new System.Drawing.Size(382, 212);
            this.m_WeekdaysCheckedListBox.TabIndex = 4;
            this.m_WeekdaysCheckedListBox.SelectedIndexChanged += new System.EventHandler(this.OnWeekdaysCheckedListBoxSelectedIndexChanged);
            // 
            // m_SelectWeekdaysLabel
            // 
            this.m_SelectWeekdaysLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_SelectWeekdaysLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_SelectWeekdaysLabel.ForeColor = System.Drawing.Color.White;
            this.m_SelectWeekdaysLabel.Location = new System.Drawing.Point(24, 16);
            this.m_SelectWeekdaysLabel.Name = "m_SelectWeekdaysLabel";
            this.m_SelectWeekdaysLabel.Size = new System.Drawing.Size(184, 23);
            this.m_SelectWeekdaysLabel.TabIndex = 3;
            this.m_SelectWeekdaysLabel.Text = "Please select weekdays:";
            // 
            // m_ControlPageHolidays
            // 
            this.m_ControlPageHolidays.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(61, 101, 171));
            this.m_ControlPageHolidays.BorderColor = System.Drawing.Color.Black;
            this.m_ControlPageHolidays.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_ControlPageHolidays.CancelOverFinish = false;
            this.m_ControlPageHolidays.Controls.Add(this.m_HolidayUsageComboBox);
            this.m_ControlPageHolidays.Controls.Add(this.m_HolidayUsageLabel);
            this.m_ControlPageHolidays.Controls.Add(this.m_HolidaysCheckedListBox);
            this.m_ControlPageHolidays.Controls.Add(this.m_HolidaysLabel);
            this.m_ControlPageHolidays.Description = "Holidays";
            this.m_ControlPageHolidays.FinishEnabled = false;
            this.m_ControlPageHolidays.FullPage = false;
            this.m_ControlPageHolidays.HelpVisible = false;
            this.m_ControlPageHolidays.LayoutName = "Card4";
            this.m_ControlPageHolidays.Location = new System.Drawing.Point(0, 0);
            this.m_ControlPageHolidays.Name = "m_ControlPageHolidays";
            this.m_ControlPageHolidays.NextPage = this.m_ControlPageActions;
            this.m_ControlPageHolidays.PreviousPage = this.m_ControlPageWeekdaysSelection;
            this.m_ControlPageHolidays.Size = new System.Drawing.Size(552, 279);
            this.m_ControlPageHolidays.TabIndex = 14;
            this.m_ControlPageHolidays.Title = "Holidays";
            this.m_ControlPageHolidays.PageLoad += new System.EventHandler(this.OnHolidaysPageLoad);
            // 
            // m_HolidayUsageComboBox
            // 
            this.m_HolidayUsageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_HolidayUsageComboBox.FormattingEnabled = true;
            this.m_HolidayUsageComboBox.Location = new System.Drawing.Point(176, 16);
            this.m_HolidayUsageComboBox.Name = "m_HolidayUsageComboBox";
            this.m_HolidayUsageComboBox.Size = new System.Drawing.Size(196, 23);
            this.m_HolidayUsageComboBox.TabIndex = 16;
            // 
            // m_HolidayUsageLabel
            // 
            this.m_HolidayUsageLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_HolidayUsageLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_HolidayUsageLabel.ForeColor = System.Drawing.Color.White;
            this.m_HolidayUsageLabel.Location = new System.Drawing.Point(27, 16);
            this.m_HolidayUsageLabel.Name = "m_HolidayUsageLabel";
            this.m_HolidayUsageLabel.Size = new System.Drawing.Size(143, 23);
            this.m_HolidayUsageLabel.TabIndex = 15;
            this.m_HolidayUsageLabel.Text = "Holiday Usage";
            this.m_HolidayUsageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_HolidaysCheckedListBox
            // 
            this.m_HolidaysCheckedListBox.CheckOnClick = true;
            this.m_HolidaysCheckedListBox.FormattingEnabled = true;
            this.m_HolidaysCheckedListBox.HorizontalScrollbar = true;
            this.m_HolidaysCheckedListBox.Location = new System.Drawing.Point(176, 59);
            this.m_HolidaysCheckedListBox.Name = "m_HolidaysCheckedListBox";
            this.m_HolidaysCheckedListBox.Size = new System.Drawing.Size(339, 196);
            this.m_HolidaysCheckedListBox.TabIndex = 6;
            // 
            // m_HolidaysLabel
            // 
            this.m_HolidaysLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_HolidaysLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_HolidaysLabel.ForeColor = System.Drawing.Color.White;
            this.m_HolidaysLabel.Location = new System.Drawing.Point(27, 59);
            this.m_HolidaysLabel.Name = "m_HolidaysLabel";
            this.m_HolidaysLabel.Size = new System.Drawing.Size(143, 23);
            this.m_HolidaysLabel.TabIndex = 5;
            this.m_HolidaysLabel.Text = "Holidays";
            this.m_HolidaysLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_ControlPageActions
            // 
            this.m_ControlPageActions.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(61, 101, 171));
            this.m_ControlPageActions.BorderColor = System.Drawing.Color.Black;
            this.m_ControlPageActions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_ControlPageActions.CancelOverFinish = false;
            this.m_ControlPageActions.Controls.Add(this.m_EditActionButton);
            this.m_ControlPageActions.Controls.Add(this.m_DeleteActionButton);
            this.m_ControlPageActions.Controls.Add(this.m_AddActionButton);
            this.m_ControlPageActions.Controls.Add(this.m_ActionsDataGridView);
            this.m_ControlPageActions.Description = "Actions";
            this.m_ControlPageActions.FinishEnabled = false;
            this.m_ControlPageActions.FullPage = false;
            this.m_ControlPageActions.HelpVisible = false;
            this.m_ControlPageActions.LayoutName = "Card5";
            this.m_ControlPageActions.Location = new System.Drawing.Point(0, 0);
            this.m_ControlPageActions.Name = "m_ControlPageActions";
            this.m_ControlPageActions.NextEnabled = false;
            this.m_ControlPageActions.NextPage = this.m_ControlPageActionCommand;
            this.m_ControlPageActions.PreviousPage = this.m_ControlPageHolidays;
            this.m_ControlPageActions.Size = new System.Drawing.Size(552, 279);
            this.m_ControlPageActions.TabIndex = 7;
            this.m_ControlPageActions.Title = "Actions";
            this.m_ControlPageActions.PageLoad += new System.EventHandler(this.OnActionsPageLoad);
            this.m_ControlPageActions.FinishClick += new System.EventHandler(this.OnFinishButtonClick);
            // 
            // m_EditActionButton
            // 
            this.m_EditActionButton.ForeColor = System.Drawing.Color.Black;
            this.m_EditActionButton.Location = new System.Drawing.Point(465, 82);
            this.m_EditActionButton.Name = "m_EditActionButton";
            this.m_EditActionButton.Size = new System.Drawing.Size(75, 23);
            this.m_EditActionButton.TabIndex = 3;
            this.m_EditActionButton.Text = "Edit";
            this.m_EditActionButton.UseVisualStyleBackColor = true;
            this.m_EditActionButton.Click += new System.EventHandler(this.OnEditActionButtonClick);
            // 
            // m_DeleteActionButton
            // 
            this.m_DeleteActionButton.ForeColor = System.Drawing.Color.Black;
            this.m_DeleteActionButton.Location = new System.Drawing.Point(465, 111);
            this.m_DeleteActionButton.Name = "m_DeleteActionButton";
            this.m_DeleteActionButton.Size = new System.Drawing.Size(75, 23);
            this.m_DeleteActionButton.TabIndex = 2;
            this.m_DeleteActionButton.Text = "Delete";
            this.m_DeleteActionButton.UseVisualStyleBackColor = true;
            this.m_DeleteActionButton.Click += new System.EventHandler(this.OnDeleteActionButtonClick);
            // 
            // m_AddActionButton
            // 
            this.m_AddActionButton.ForeColor = System.Drawing.Color.Black;
            this.m_AddActionButton.Location = new System.Drawing.Point(465, 53);
            this.m_AddActionButton.Name = "m_AddActionButton";
            this.m_AddActionButton.Size = new System.Drawing.Size(75, 23);
            this.m_AddActionButton.TabIndex = 1;
            this.m_AddActionButton.Text = "Add";
            this.m_AddActionButton.UseVisualStyleBackColor = true;
            this.m_AddActionButton.Click += new System.EventHandler(this.OnAddActionButtonClick);
            // 
            // m_ActionsDataGridView
            // 
            this.m_ActionsDataGridView.AllowUserToAddRows = false;
            this.m_ActionsDataGridView.AllowUserToDeleteRows = false;
            this.m_ActionsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_ActionsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_ActionNameColumn,
            this.m_CommandColumn});
            this.m_ActionsDataGridView.Location = new System.Drawing.Point(13, 16);
            this.m_ActionsDataGridView.Name = "m_ActionsDataGridView";
            this.m_ActionsDataGridView.ReadOnly = true;
            this.m_ActionsDataGridView.RowHeadersVisible = false;
            this.m_ActionsDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_ActionsDataGridView.Size = new System.Drawing.Size(433, 250);
            this.m_ActionsDataGridView.TabIndex = 0;
            this.m_ActionsDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_ActionsDataGridView_CellDoubleClick);
            // 
            // m_ActionNameColumn
            // 
            this.m_ActionNameColumn.DataPropertyName = "Name";
            this.m_ActionNameColumn.HeaderText = "Name";
            this.m_ActionNameColumn.Name = "m_ActionNameColumn";
            this.m_ActionNameColumn.ReadOnly = true;
            this.m_ActionNameColumn.Width = 200;
            // 
            // m_CommandColumn
            // 
            this.m_CommandColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.m_CommandColumn.DataPropertyName = "Command";
            this.m_CommandColumn.HeaderText = "Command";
            this.m_CommandColumn.Name = "m_CommandColumn";
            this.m_CommandColumn.ReadOnly = true;
            // 
            // m_ControlPageActionCommand
            // 
            this.m_ControlPageActionCommand.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(61, 101, 171));
            this.m_ControlPageActionCommand.BorderColor = System.Drawing.Color.Black;
            this.m_ControlPageActionCommand.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_ControlPageActionCommand.CancelOverFinish = false;
            this.m_ControlPageActionCommand.Controls.Add(this.m_ActionCommandLabel);
            this.m_ControlPageActionCommand.Controls.Add(this.m_ActionCommandsListBox);
            this.m_ControlPageActionCommand.Description = "New Action";
            this.m_ControlPageActionCommand.FinishEnabled = false;
            this.m_ControlPageActionCommand.FullPage = false;
            this.m_ControlPageActionCommand.HelpVisible = false;
            this.m_ControlPageActionCommand.LayoutName = "Card6";
            this.m_ControlPageActionCommand.Location = new System.Drawing.Point(0, 0);
            this.m_ControlPageActionCommand.Name = "m_ControlPageActionCommand";
            this.m_ControlPageActionCommand.NextEnabled = false;
            this.m_ControlPageActionCommand.NextPage = null;
            this.m_ControlPageActionCommand.PreviousPage = this.m_ControlPageActions;
            this.m_ControlPageActionCommand.Size = new System.Drawing.Size(552, 279);
            this.m_ControlPageActionCommand.TabIndex = 8;
            this.m_ControlPageActionCommand.Title = "New Action";
            this.m_ControlPageActionCommand.PageLoad += new System.EventHandler(this.OnActionCommandPageLoad);
            // 
            // m_ActionCommandLabel
            // 
            this.m_ActionCommandLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_ActionCommandLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ActionCommandLabel.ForeColor = System.Drawing.Color.White;
            this.m_ActionCommandLabel.Location = new System.Drawing.Point(31, 21);
            this.m_ActionCommandLabel.Name = "m_ActionCommandLabel";
            this.m_ActionCommandLabel.Size = new System.Drawing.Size(184, 23);
            this.m_ActionCommandLabel.TabIndex = 14;
            this.m_ActionCommandLabel.Text = "Action Command";
            this.m_ActionCommandLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_ActionCommandsListBox
            // 
            this.m_ActionCommandsListBox.FormattingEnabled = true;
            this.m_ActionCommandsListBox.HorizontalScrollbar = true;
            this.m_ActionCommandsListBox.ItemHeight = 15;
            this.m_ActionCommandsListBox.Location = new System.Drawing.Point(140, 45);
            this.m_ActionCommandsListBox.Name = "m_ActionCommandsListBox";
            this.m_ActionCommandsListBox.Size = new System.Drawing.Size(382, 199);
            this.m_ActionCommandsListBox.TabIndex = 13;
            this.m_ActionCommandsListBox.SelectedIndexChanged += new System.EventHandler(this.OnActionCommandsListBoxSelectedIndexChanged);
            // 
            // m_ControlPageAreaSelection
            // 
            this.m_ControlPageAreaSelection.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(61, 101, 171));
            this.m_ControlPageAreaSelection.BorderColor = System.Drawing.Color.Black;
            this.m_ControlPageAreaSelection.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_ControlPageAreaSelection.CancelOverFinish = false;
            this.m_ControlPageAreaSelection.Controls.Add(this.chkArmOnlyIfAreaIsReadyToArm);
            this.m_ControlPageAreaSelection.Controls.Add(this.trvAreas);
            this.m_ControlPageAreaSelection.Controls.Add(this.m_SelectAreasLabel);
            this.m_ControlPageAreaSelection.Description = "Area Details";
            this.m_ControlPageAreaSelection.FinishEnabled = false;
            this.m_ControlPageAreaSelection.FullPage = false;
            this.m_ControlPageAreaSelection.HelpVisible = false;
            this.m_ControlPageAreaSelection.LayoutName = "Card7";
            this.m_ControlPageAreaSelection.Location = new System.Drawing.Point(0, 0);
            this.m_ControlPageAreaSelection.Name = "m_ControlPageAreaSelection";
            this.m_ControlPageAreaSelection.NextEnabled = false;
            this.m_ControlPageAreaSelection.NextPage = null;
            this.m_ControlPageAreaSelection.PreviousPage = null;
            this.m_ControlPageAreaSelection.Size = new System.Drawing.Size(552, 279);
            this.m_ControlPageAreaSelection.TabIndex = 9;
            this.m_ControlPageAreaSelection.Title = "Area Details";
            this.m_ControlPageAreaSelection.PageLoad += new System.EventHandler(this.OnAreaDetailsPageLoad);
            this.m_ControlPageAreaSelection.BackClick += new System.EventHandler(this.OnAreaDetailsBackClick);
            // 
            // chkArmOnlyIfAreaIsReadyToArm
            // 
            this.chkArmOnlyIfAreaIsReadyToArm.AutoSize = true;
            this.chkArmOnlyIfAreaIsReadyToArm.BackColor = System.Drawing.Color.FromArgb(61, 101, 171);
            this.chkArmOnlyIfAreaIsReadyToArm.Location = new System.Drawing.Point(141, 240);
            this.chkArmOnlyIfAreaIsReadyToArm.Name = "chkArmOnlyIfAreaIsReadyToArm";
            this.chkArmOnlyIfAreaIsReadyToArm.Size = new System.Drawing.Size(213, 19);
            this.chkArmOnlyIfAreaIsReadyToArm.TabIndex = 8;
            this.chkArmOnlyIfAreaIsReadyToArm.Text = "Arm Only If Area Is Ready To Arm";
            this.chkArmOnlyIfAreaIsReadyToArm.UseVisualStyleBackColor = false;
            // 
            // trvAreas
            // 
            this.trvAreas.CheckBoxes = true;
            this.trvAreas.Location = new System.Drawing.Point(140, 45);
            this.trvAreas.Name = "trvAreas";
            this.trvAreas.Size = new System.Drawing.Size(382, 177);
            this.trvAreas.TabIndex = 6;
            this.trvAreas.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.trvAreas_AfterCheck);
            this.trvAreas.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.trvAreas_BeforeCheck);
            // 
            // m_SelectAreasLabel
            // 
            this.m_SelectAreasLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_SelectAreasLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_SelectAreasLabel.ForeColor = System.Drawing.Color.White;
            this.m_SelectAreasLabel.Location = new System.Drawing.Point(31, 21);
            this.m_SelectAreasLabel.Name = "m_SelectAreasLabel";
            this.m_SelectAreasLabel.Size = new System.Drawing.Size(184, 23);
            this.m_SelectAreasLabel.TabIndex = 5;
            this.m_SelectAreasLabel.Text = "Please select areas:";
            // 
            // m_ControlPageIP
            // 
            this.m_ControlPageIP.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(61, 101, 171));
            this.m_ControlPageIP.BorderColor = System.Drawing.Color.Black;
            this.m_ControlPageIP.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_ControlPageIP.CancelOverFinish = false;
            this.m_ControlPageIP.Controls.Add(this.m_SelectIPLabel);
            this.m_ControlPageIP.Controls.Add(this.m_IPCheckedListBox);
            this.m_ControlPageIP.Description = "This is the description of the Wizard Page";
            this.m_ControlPageIP.FinishEnabled = false;
            this.m_ControlPageIP.FullPage = false;
            this.m_ControlPageIP.HelpVisible = false;
            this.m_ControlPageIP.LayoutName = "Card8";
            this.m_ControlPageIP.Location = new System.Drawing.Point(0, 0);
            this.m_ControlPageIP.Name = "m_ControlPageIP";
            this.m_ControlPageIP.NextPage = null;
            this.m_ControlPageIP.PreviousPage = null;
            this.m_ControlPageIP.Size = new System.Drawing.Size(552, 279);
            this.m_ControlPageIP.TabIndex = 15;
            this.m_ControlPageIP.Title = "Internal Program";
            this.m_ControlPageIP.PageLoad += new System.EventHandler(this.OnIPPageLoad);
            // 
            // m_SelectIPLabel
            // 
            this.m_SelectIPLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_SelectIPLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_SelectIPLabel.ForeColor = System.Drawing.Color.White;
            this.m_SelectIPLabel.Location = new System.Drawing.Point(19, 18);
            this.m_SelectIPLabel.Name = "m_SelectIPLabel";
            this.m_SelectIPLabel.Size = new System.Drawing.Size(184, 23);
            this.m_SelectIPLabel.TabIndex = 15;
            this.m_SelectIPLabel.Text = "IP Command";
            this.m_SelectIPLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_IPCheckedListBox
            // 
            this.m_IPCheckedListBox.CheckOnClick = true;
            this.m_IPCheckedListBox.FormattingEnabled = true;
            this.m_IPCheckedListBox.HorizontalScrollbar = true;
            this.m_IPCheckedListBox.Location = new System.Drawing.Point(199, 44);
            this.m_IPCheckedListBox.Name = "m_IPCheckedListBox";
            this.m_IPCheckedListBox.Size = new System.Drawing.Size(330, 212);
            this.m_IPCheckedListBox.TabIndex = 12;
            this.m_IPCheckedListBox.SelectedIndexChanged += new System.EventHandler(this.OnIPCheckedListBoxSelectedIndexChanged);
            // 
            // m_ControlPagePointSelection
            // 
            this.m_ControlPagePointSelection.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(61, 101, 171));
            this.m_ControlPagePointSelection.BorderColor = System.Drawing.Color.Black;
            this.m_ControlPagePointSelection.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_ControlPagePointSelection.CancelOverFinish = false;
            this.m_ControlPagePointSelection.Controls.Add(this.m_PointFiltersGroupBox);
            this.m_ControlPagePointSelection.Controls.Add(this.m_PointsCheckedListBox);
            this.m_ControlPagePointSelection.Controls.Add(this.m_SelectPointsLabel);
            this.m_ControlPagePointSelection.Description = "Point Details";
            this.m_ControlPagePointSelection.FinishEnabled = false;
            this.m_ControlPagePointSelection.FullPage = false;
            this.m_ControlPagePointSelection.HelpVisible = false;
            this.m_ControlPagePointSelection.LayoutName = "Card9";
            this.m_ControlPagePointSelection.Location = new System.Drawing.Point(0, 0);
            this.m_ControlPagePointSelection.Name = "m_ControlPagePointSelection";
            this.m_ControlPagePointSelection.NextEnabled = false;
            this.m_ControlPagePointSelection.NextPage = null;
            this.m_ControlPagePointSelection.PreviousPage = null;
            this.m_ControlPagePointSelection.Size = new System.Drawing.Size(552, 279);
            this.m_ControlPagePointSelection.TabIndex = 10;
            this.m_ControlPagePointSelection.Title = "Point Details";
            this.m_ControlPagePointSelection.PageLoad += new System.EventHandler(this.OnPointDetailsPageLoad);
            // 
            // m_PointFiltersGroupBox
            // 
            this.m_PointFiltersGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.m_PointFiltersGroupBox.Controls.Add(this.m_PointNameFilterTextBox);
            this.m_PointFiltersGroupBox.Controls.Add(this.m_FilterByPointNameCheckBox);
            this.m_PointFiltersGroupBox.Controls.Add(this.m_PointAreaFilterCheckBox);
            this.m_PointFiltersGroupBox.Controls.Add(this.m_PointAreaFilterListBox);
            this.m_PointFiltersGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_PointFiltersGroupBox.ForeColor = System.Drawing.Color.White;
            this.m_PointFiltersGroupBox.Location = new System.Drawing.Point(323, 18);
            this.m_PointFiltersGroupBox.Name = "m_PointFiltersGroupBox";
            this.m_PointFiltersGroupBox.Size = new System.Drawing.Size(217, 239);
            this.m_PointFiltersGroupBox.TabIndex = 11;
            this.m_PointFiltersGroupBox.TabStop = false;
            this.m_PointFiltersGroupBox.Text = "Filters";
            // 
            // m_PointNameFilterTextBox
            // 
            this.m_PointNameFilterTextBox.Location = new System.Drawing.Point(24, 172);
            this.m_PointNameFilterTextBox.Name = "m_PointNameFilterTextBox";
            this.m_PointNameFilterTextBox.Size = new System.Drawing.Size(177, 21);
            this.m_PointNameFilterTextBox.TabIndex = 11;
            this.m_PointNameFilterTextBox.TextChanged += new System.EventHandler(this.OnPointNameFilterTextBoxTextChanged);
            // 
            // m_FilterByPointNameCheckBox
            // 
            this.m_FilterByPointNameCheckBox.AutoSize = true;
            this.m_FilterByPointNameCheckBox.Location = new System.Drawing.Point(7, 146);
            this.m_FilterByPointNameCheckBox.Name = "m_FilterByPointNameCheckBox";
            this.m_FilterByPointNameCheckBox.Size = new System.Drawing.Size(138, 19);
            this.m_FilterByPointNameCheckBox.TabIndex = 10;
            this.m_FilterByPointNameCheckBox.Text = "Filter by Point Name";
            this.m_FilterByPointNameCheckBox.UseVisualStyleBackColor = true;
            this.m_FilterByPointNameCheckBox.CheckedChanged += new System.EventHandler(this.OnFilterByPointNameCheckBoxCheckedChanged);
            // 
            // m_PointAreaFilterCheckBox
            // 
            this.m_PointAreaFilterCheckBox.AutoSize = true;
            this.m_PointAreaFilterCheckBox.Location = new System.Drawing.Point(6, 20);
            this.m_PointAreaFilterCheckBox.Name = "m_PointAreaFilterCheckBox";
            this.m_PointAreaFilterCheckBox.Size = new System.Drawing.Size(100, 19);
            this.m_PointAreaFilterCheckBox.TabIndex = 9;
            this.m_PointAreaFilterCheckBox.Text = "Filter by Area";
            this.m_PointAreaFilterCheckBox.UseVisualStyleBackColor = true;
            this.m_PointAreaFilterCheckBox.CheckedChanged += new System.EventHandler(this.OnPointAreaFilterCheckBoxCheckedChanged);
            // 
            // m_PointAreaFilterListBox
            // 
            this.m_PointAreaFilterListBox.FormattingEnabled = true;
            this.m_PointAreaFilterListBox.HorizontalScrollbar = true;
            this.m_PointAreaFilterListBox.ItemHeight = 15;
            this.m_PointAreaFilterListBox.Location = new System.Drawing.Point(24, 45);
            this.m_PointAreaFilterListBox.Name = "m_PointAreaFilterListBox";
            this.m_PointAreaFilterListBox.Size = new System.Drawing.Size(177, 94);
            this.m_PointAreaFilterListBox.TabIndex = 8;
            this.m_PointAreaFilterListBox.SelectedValueChanged += new System.EventHandler(this.OnPointAreaFilterListBoxSelectedValueChanged);
            // 
            // m_PointsCheckedListBox
            // 
            this.m_PointsCheckedListBox.CheckOnClick = true;
            this.m_PointsCheckedListBox.FormattingEnabled = true;
            this.m_PointsCheckedListBox.HorizontalScrollbar = true;
            this.m_PointsCheckedListBox.Location = new System.Drawing.Point(31, 45);
            this.m_PointsCheckedListBox.Name = "m_PointsCheckedListBox";
            this.m_PointsCheckedListBox.Size = new System.Drawing.Size(272, 212);
            this.m_PointsCheckedListBox.TabIndex = 8;
            this.m_PointsCheckedListBox.SelectedIndexChanged += new System.EventHandler(this.OnPointsCheckedListBoxSelectedIndexChanged);
            // 
            // m_SelectPointsLabel
            // 
            this.m_SelectPointsLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_SelectPointsLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_SelectPointsLabel.ForeColor = System.Drawing.Color.White;
            this.m_SelectPointsLabel.Location = new System.Drawing.Point(31, 21);
            this.m_SelectPointsLabel.Name = "m_SelectPointsLabel";
            this.m_SelectPointsLabel.Size = new System.Drawing.Size(184, 23);
            this.m_SelectPointsLabel.TabIndex = 7;
            this.m_SelectPointsLabel.Text = "Please select points:";
            // 
            // m_ControlPageOutputSelection
            // 
            this.m_ControlPageOutputSelection.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(61, 101, 171));
            this.m_ControlPageOutputSelection.BorderColor = System.Drawing.Color.Black;
            this.m_ControlPageOutputSelection.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_ControlPageOutputSelection.CancelOverFinish = false;
            this.m_ControlPageOutputSelection.Controls.Add(this.m_OutputFiltersGroupBox);
            this.m_ControlPageOutputSelection.Controls.Add(this.m_OutputsCheckedListBox);
            this.m_ControlPageOutputSelection.Controls.Add(this.m_SelectOutputsLabel);
            this.m_ControlPageOutputSelection.Description = "Output Details";
            this.m_ControlPageOutputSelection.FinishEnabled = false;
            this.m_ControlPageOutputSelection.FullPage = false;
            this.m_ControlPageOutputSelection.HelpVisible = false;
            this.m_ControlPageOutputSelection.LayoutName = "Card10";
            this.m_ControlPageOutputSelection.Location = new System.Drawing.Point(0, 0);
            this.m_ControlPageOutputSelection.Name = "m_ControlPageOutputSelection";
            this.m_ControlPageOutputSelection.NextEnabled = false;
            this.m_ControlPageOutputSelection.NextPage = null;
            this.m_ControlPageOutputSelection.PreviousPage = null;
            this.m_ControlPageOutputSelection.Size = new System.Drawing.Size(552, 279);
            this.m_ControlPageOutputSelection.TabIndex = 11;
            this.m_ControlPageOutputSelection.Title = "Output Details";
            this.m_ControlPageOutputSelection.PageLoad += new System.EventHandler(this.OnOutputDetailsPageLoad);
            // 
            // m_OutputFiltersGroupBox
            // 
            this.m_OutputFiltersGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.m_OutputFiltersGroupBox.Controls.Add(this.m_OutputNameFilterTextBox);
            this.m_OutputFiltersGroupBox.Controls.Add(this.m_FilterByOutputNameCheckBox);
            this.m_OutputFiltersGroupBox.Controls.Add(this.m_OutputAreaFilterCheckBox);
            this.m_OutputFiltersGroupBox.Controls.Add(this.m_OutputAreaFilterListBox);
            this.m_OutputFiltersGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_OutputFiltersGroupBox.ForeColor = System.Drawing.Color.White;
            this.m_OutputFiltersGroupBox.Location = new System.Drawing.Point(323, 18);
            this.m_OutputFiltersGroupBox.Name = "m_OutputFiltersGroupBox";
            this.m_OutputFiltersGroupBox.Size = new System.Drawing.Size(217, 239);
            this.m_OutputFiltersGroupBox.TabIndex = 12;
            this.m_OutputFiltersGroupBox.TabStop = false;
            this.m_OutputFiltersGroupBox.Text = "Filters";
            // 
            // m_OutputNameFilterTextBox
            // 
            this.m_OutputNameFilterTextBox.Location = new System.Drawing.Point(24, 172);
            this.m_OutputNameFilterTextBox.Name = "m_OutputNameFilterTextBox";
            this.m_OutputNameFilterTextBox.Size = new System.Drawing.Size(177, 21);
            this.m_OutputNameFilterTextBox.TabIndex = 11;
            this.m_OutputNameFilterTextBox.TextChanged += new System.EventHandler(this.OnOutputNameFilterTextBoxTextChanged);
            // 
            // m_FilterByOutputNameCheckBox
            // 
            this.m_FilterByOutputNameCheckBox.AutoSize = true;
            this.m_FilterByOutputNameCheckBox.Location = new System.Drawing.Point(7, 146);
            this.m_FilterByOutputNameCheckBox.Name = "m_FilterByOutputNameCheckBox";
            this.m_FilterByOutputNameCheckBox.Size = new System.Drawing.Size(147, 19);
            this.m_FilterByOutputNameCheckBox.TabIndex = 10;
            this.m_FilterByOutputNameCheckBox.Text = "Filter by Output Name";
            this.m_FilterByOutputNameCheckBox.UseVisualStyleBackColor = true;
            this.m_FilterByOutputNameCheckBox.CheckedChanged += new System.EventHandler(this.OnFilterByOutputNameCheckBoxCheckedChanged);
            // 
            // m_OutputAreaFilterCheckBox
            // 
            this.m_OutputAreaFilterCheckBox.AutoSize = true;
            this.m_OutputAreaFilterCheckBox.Location = new System.Drawing.Point(6, 20);
            this.m_OutputAreaFilterCheckBox.Name = "m_OutputAreaFilterCheckBox";
            this.m_OutputAreaFilterCheckBox.Size = new System.Drawing.Size(100, 19);
            this.m_OutputAreaFilterCheckBox.TabIndex = 9;
            this.m_OutputAreaFilterCheckBox.Text = "Filter by Area";
            this.m_OutputAreaFilterCheckBox.UseVisualStyleBackColor = true;
            this.m_OutputAreaFilterCheckBox.CheckedChanged += new System.EventHandler(this.OnOutputAreaFilterCheckBoxCheckedChanged);
            // 
            // m_OutputAreaFilterListBox
            // 
            this.m_OutputAreaFilterListBox.FormattingEnabled = true;
            this.m_OutputAreaFilterListBox.HorizontalScrollbar = true;
            this.m_OutputAreaFilterListBox.ItemHeight = 15;
            this.m_OutputAreaFilterListBox.Location = new System.Drawing.Point(24, 45);
            this.m_OutputAreaFilterListBox.Name = "m_OutputAreaFilterListBox";
            this.m_OutputAreaFilterListBox.Size = new System.Drawing.Size(177, 94);
            this.m_OutputAreaFilterListBox.TabIndex = 8;
            this.m_OutputAreaFilterListBox.SelectedValueChanged += new System.EventHandler(this.OnOutputAreaFilterListBoxSelectedValueChanged);
            // 
            // m_OutputsCheckedListBox
            // 
            this.m_OutputsCheckedListBox.CheckOnClick = true;
            this.m_OutputsCheckedListBox.FormattingEnabled = true;
            this.m_OutputsCheckedListBox.HorizontalScrollbar = true;
            this.m_OutputsCheckedListBox.Location = new System.Drawing.Point(31, 45);
            this.m_OutputsCheckedListBox.Name = "m_OutputsCheckedListBox";
            this.m_OutputsCheckedListBox.Size = new System.Drawing.Size(272, 212);
            this.m_OutputsCheckedListBox.TabIndex = 10;
            this.m_OutputsCheckedListBox.SelectedIndexChanged += new System.EventHandler(this.OnOutputsCheckedListBoxSelectedIndexChanged);
            // 
            // m_SelectOutputsLabel
            // 
            this.m_SelectOutputsLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_SelectOutputsLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_SelectOutputsLabel.ForeColor = System.Drawing.Color.White;
            this.m_SelectOutputsLabel.Location = new System.Drawing.Point(31, 21);
            this.m_SelectOutputsLabel.Name = "m_SelectOutputsLabel";
            this.m_SelectOutputsLabel.Size = new System.Drawing.Size(184, 23);
            this.m_SelectOutputsLabel.TabIndex = 9;
            this.m_SelectOutputsLabel.Text = "Please select outputs:";
            // 
            // m_ControlPageActionCommonInfo
            // 
            this.m_ControlPageActionCommonInfo.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(61, 101, 171));
            this.m_ControlPageActionCommonInfo.BorderColor = System.Drawing.Color.Black;
            this.m_ControlPageActionCommonInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_ControlPageActionCommonInfo.CancelOverFinish = false;
            this.m_ControlPageActionCommonInfo.Controls.Add(this.m_OffTimerLabel);
            this.m_ControlPageActionCommonInfo.Controls.Add(this.m_OffTimerTextBox);
            this.m_ControlPageActionCommonInfo.Controls.Add(this.m_OffTimerTextBoxHms);
            this.m_ControlPageActionCommonInfo.Controls.Add(this.m_OutputPatternLabel);
            this.m_ControlPageActionCommonInfo.Controls.Add(this.m_OutputPatternComboBox);
            this.m_ControlPageActionCommonInfo.Controls.Add(this.m_ActionNameLabel);
            this.m_ControlPageActionCommonInfo.Controls.Add(this.m_ActionNameTextBox);
            this.m_ControlPageActionCommonInfo.Description = "Name and Common Information";
            this.m_ControlPageActionCommonInfo.FinishEnabled = false;
            this.m_ControlPageActionCommonInfo.FullPage = false;
            this.m_ControlPageActionCommonInfo.HelpVisible = false;
            this.m_ControlPageActionCommonInfo.LayoutName = "Card11";
            this.m_ControlPageActionCommonInfo.Location = new System.Drawing.Point(0, 0);
            this.m_ControlPageActionCommonInfo.Name = "m_ControlPageActionCommonInfo";
            this.m_ControlPageActionCommonInfo.NextEnabled = false;
            this.m_ControlPageActionCommonInfo.NextPage = null;
            this.m_ControlPageActionCommonInfo.PreviousPage = null;
            this.m_ControlPageActionCommonInfo.Size = new System.Drawing.Size(552, 279);
            this.m_ControlPageActionCommonInfo.TabIndex = 12;
            this.m_ControlPageActionCommonInfo.Title = "Name and Common Information";
            this.m_ControlPageActionCommonInfo.PageLoad += new System.EventHandler(this.OnActionCommonInfoPageLoad);
            this.m_ControlPageActionCommonInfo.NextClick += new System.EventHandler(this.OnActionCommonInfoNextClick);
            // 
            // m_OffTimerLabel
            // 
            this.m_OffTimerLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_OffTimerLabel.Location = new System.Drawing.Point(28, 122);
            this.m_OffTimerLabel.Name = "m_OffTimerLabel";
            this.m_OffTimerLabel.Size = new System.Drawing.Size(250, 15);
            this.m_OffTimerLabel.TabIndex = 22;
            this.m_OffTimerLabel.Text = "Max Time Before Deactivation";
            this.m_OffTimerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_OffTimerLabel.Visible = false;
            // 
            // m_OffTimerTextBox
            // 
            this.m_OffTimerTextBox.Location = new System.Drawing.Point(284, 119);
            this.m_OffTimerTextBox.Name = "m_OffTimerTextBox";
            this.m_OffTimerTextBox.Size = new System.Drawing.Size(140, 21);
            this.m_OffTimerTextBox.TabIndex = 21;
            this.m_OffTimerTextBox.Text = "0";
            this.m_OffTimerTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_OffTimerTextBox.Visible = false;
            // 
            // m_OffTimerTextBoxHms
            // 
            this.m_OffTimerTextBoxHms.CustomFormat = "HH:mm:ss";
            this.m_OffTimerTextBoxHms.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.m_OffTimerTextBoxHms.Location = new System.Drawing.Point(284, 122);
            this.m_OffTimerTextBoxHms.MaxDate = new System.DateTime(2050, 8, 1, 0, 0, 0, 0);
            this.m_OffTimerTextBoxHms.MinDate = new System.DateTime(2017, 8, 1, 0, 0, 0, 0);
            this.m_OffTimerTextBoxHms.Name = "m_OffTimerTextBox";
            this.m_OffTimerTextBoxHms.ShowUpDown = true;
            this.m_OffTimerTextBoxHms.Size = new System.Drawing.Size(97, 21);
            this.m_OffTimerTextBoxHms.TabIndex = 25;
            this.m_OffTimerTextBoxHms.Value = new System.DateTime(2017, 8, 1, 0, 0, 0, 0);
            // 
            // m_OutputPatternLabel
            // 
            this.m_OutputPatternLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_OutputPatternLabel.Location = new System.Drawing.Point(108, 82);
            this.m_OutputPatternLabel.Name = "m_OutputPatternLabel";
            this.m_OutputPatternLabel.Size = new System.Drawing.Size(170, 15);
            this.m_OutputPatternLabel.TabIndex = 20;
            this.m_OutputPatternLabel.Text = "Output Pattern";
            this.m_OutputPatternLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_OutputPatternLabel.Visible = false;
            // 
            // m_OutputPatternComboBox
            // 
            this.m_OutputPatternComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_OutputPatternComboBox.FormattingEnabled = true;
            this.m_OutputPatternComboBox.Location = new System.Drawing.Point(284, 79);
            this.m_OutputPatternComboBox.Name = "m_OutputPatternComboBox";
            this.m_OutputPatternComboBox.Size = new System.Drawing.Size(140, 23);
            this.m_OutputPatternComboBox.TabIndex = 19;
            this.m_OutputPatternComboBox.Visible = false;
            this.m_OutputPatternComboBox.SelectedIndexChanged += new System.EventHandler(this.OnOutputPatternComboBoxSelectedIndexChanged);
            // 
            // m_ActionNameLabel
            // 
            this.m_ActionNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_ActionNameLabel.Location = new System.Drawing.Point(105, 45);
            this.m_ActionNameLabel.Name = "m_ActionNameLabel";
            this.m_ActionNameLabel.Size = new System.Drawing.Size(173, 15);
            this.m_ActionNameLabel.TabIndex = 18;
            this.m_ActionNameLabel.Text = "Action Name";
            this.m_ActionNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_ActionNameTextBox
            // 
            this.m_ActionNameTextBox.Location = new System.Drawing.Point(284, 42);
            this.m_ActionNameTextBox.MaxLength = 50;
            this.m_ActionNameTextBox.Name = "m_ActionNameTextBox";
            this.m_ActionNameTextBox.Size = new System.Drawing.Size(217, 21);
            this.m_ActionNameTextBox.TabIndex = 17;
            this.m_ActionNameTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.m_ActionNameTextBox_Validating);
            // 
            // m_ControlPageAreaArmConstraint
            // 
            this.m_ControlPageAreaArmConstraint.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(61, 101, 171));
            this.m_ControlPageAreaArmConstraint.BorderColor = System.Drawing.Color.Black;
            this.m_ControlPageAreaArmConstraint.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_ControlPageAreaArmConstraint.CancelOverFinish = false;
            this.m_ControlPageAreaArmConstraint.Controls.Add(this.m_AreaArmConstraintUseRadioButton);
            this.m_ControlPageAreaArmConstraint.Controls.Add(this.m_AreaArmConstraintNoneRadioButton);
            this.m_ControlPageAreaArmConstraint.Controls.Add(this.m_AreaArmConstraintGroupBox);
            this.m_ControlPageAreaArmConstraint.Description = "Area Arm Constraint";
            this.m_ControlPageAreaArmConstraint.FullPage = false;
            this.m_ControlPageAreaArmConstraint.HelpVisible = false;
            this.m_ControlPageAreaArmConstraint.LayoutName = "Card12";
            this.m_ControlPageAreaArmConstraint.Location = new System.Drawing.Point(0, 0);
            this.m_ControlPageAreaArmConstraint.Name = "m_ControlPageAreaArmConstraint";
            this.m_ControlPageAreaArmConstraint.NextEnabled = false;
            this.m_ControlPageAreaArmConstraint.NextPage = null;
            this.m_ControlPageAreaArmConstraint.PreviousPage = null;
            this.m_ControlPageAreaArmConstraint.Size = new System.Drawing.Size(552, 279);
            this.m_ControlPageAreaArmConstraint.TabIndex = 13;
            this.m_ControlPageAreaArmConstraint.Title = "Area Arm Constraint";
            this.m_ControlPageAreaArmConstraint.PageLoad += new System.EventHandler(this.OnControlPageAreaArmConstraintPageLoad);
            this.m_ControlPageAreaArmConstraint.ValidatePage += new System.ComponentModel.CancelEventHandler(this.ControlPageAreaArmConstraintValidatePage);
            // 
            // m_AreaArmConstraintUseRadioButton
            // 
            this.m_AreaArmConstraintUseRadioButton.AutoSize = true;
            this.m_AreaArmConstraintUseRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.m_AreaArmConstraintUseRadioButton.Location = new System.Drawing.Point(81, 62);
            this.m_AreaArmConstraintUseRadioButton.Name = "m_AreaArmConstraintUseRadioButton";
            this.m_AreaArmConstraintUseRadioButton.Size = new System.Drawing.Size(47, 19);
            this.m_AreaArmConstraintUseRadioButton.TabIndex = 22;
            this.m_AreaArmConstraintUseRadioButton.TabStop = true;
            this.m_AreaArmConstraintUseRadioButton.Text = "Use";
            this.m_AreaArmConstraintUseRadioButton.UseVisualStyleBackColor = false;
            this.m_AreaArmConstraintUseRadioButton.CheckedChanged += new System.EventHandler(this.OnAreaArmConstraintUseRadioButtonCheckedChanged);
            // 
            // m_AreaArmConstraintNoneRadioButton
            // 
            this.m_AreaArmConstraintNoneRadioButton.AutoSize = true;
            this.m_AreaArmConstraintNoneRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.m_AreaArmConstraintNoneRadioButton.Location = new System.Drawing.Point(81, 37);
            this.m_AreaArmConstraintNoneRadioButton.Name = "m_AreaArmConstraintNoneRadioButton";
            this.m_AreaArmConstraintNoneRadioButton.Size = new System.Drawing.Size(54, 19);
            this.m_AreaArmConstraintNoneRadioButton.TabIndex = 21;
            this.m_AreaArmConstraintNoneRadioButton.TabStop = true;
            this.m_AreaArmConstraintNoneRadioButton.Text = "None";
            this.m_AreaArmConstraintNoneRadioButton.UseVisualStyleBackColor = false;
            // 
            // m_AreaArmConstraintGroupBox
            // 
            this.m_AreaArmConstraintGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.m_AreaArmConstraintGroupBox.Controls.Add(this.m_DisarmedCheckBox);
            this.m_AreaArmConstraintGroupBox.Controls.Add(this.m_AreaLabel);
            this.m_AreaArmConstraintGroupBox.Controls.Add(this.m_ArmedAllOnDelayCheckBox);
            this.m_AreaArmConstraintGroupBox.Controls.Add(this.m_AreaComboBox);
            this.m_AreaArmConstraintGroupBox.Controls.Add(this.m_ArmedAllOnInstantCheckBox);
            this.m_AreaArmConstraintGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_AreaArmConstraintGroupBox.Location = new System.Drawing.Point(81, 87);
            this.m_AreaArmConstraintGroupBox.Name = "m_AreaArmConstraintGroupBox";
            this.m_AreaArmConstraintGroupBox.Size = new System.Drawing.Size(452, 145);
            this.m_AreaArmConstraintGroupBox.TabIndex = 20;
            this.m_AreaArmConstraintGroupBox.TabStop = false;
            // 
            // m_DisarmedCheckBox
            // 
            this.m_DisarmedCheckBox.AutoHeight = true;
            this.m_DisarmedCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.m_DisarmedCheckBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.m_DisarmedCheckBox.Checked = true;
            this.m_DisarmedCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_DisarmedCheckBox.GradientEnd = System.Drawing.SystemColors.ControlDark;
            this.m_DisarmedCheckBox.GradientStart = System.Drawing.SystemColors.Control;
            this.m_DisarmedCheckBox.HotBorderColor = System.Drawing.SystemColors.WindowFrame;
            this.m_DisarmedCheckBox.ImageCheckBoxSize = new System.Drawing.Size(13, 13);
            this.m_DisarmedCheckBox.Location = new System.Drawing.Point(130, 103);
            this.m_DisarmedCheckBox.Name = "m_DisarmedCheckBox";
            this.m_DisarmedCheckBox.ShadowColor = System.Drawing.Color.Black;
            this.m_DisarmedCheckBox.ShadowOffset = new System.Drawing.Point(2, 2);
            this.m_DisarmedCheckBox.Size = new System.Drawing.Size(316, 18);
            this.m_DisarmedCheckBox.TabIndex = 19;
            this.m_DisarmedCheckBox.Text = "Disarmed";
            this.m_DisarmedCheckBox.ThemesEnabled = false;
            // 
            // m_AreaLabel
            // 
            this.m_AreaLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_AreaLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_AreaLabel.ForeColor = System.Drawing.Color.White;
            this.m_AreaLabel.Location = new System.Drawing.Point(6, 26);
            this.m_AreaLabel.Name = "m_AreaLabel";
            this.m_AreaLabel.Size = new System.Drawing.Size(118, 23);
            this.m_AreaLabel.TabIndex = 15;
            this.m_AreaLabel.Text = "Constraining Area";
            this.m_AreaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_ArmedAllOnDelayCheckBox
            // 
            this.m_ArmedAllOnDelayCheckBox.AutoHeight = true;
            this.m_ArmedAllOnDelayCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.m_ArmedAllOnDelayCheckBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.m_ArmedAllOnDelayCheckBox.Checked = true;
            this.m_ArmedAllOnDelayCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_ArmedAllOnDelayCheckBox.GradientEnd = System.Drawing.SystemColors.ControlDark;
            this.m_ArmedAllOnDelayCheckBox.GradientStart = System.Drawing.SystemColors.Control;
            this.m_ArmedAllOnDelayCheckBox.HotBorderColor = System.Drawing.SystemColors.WindowFrame;
            this.m_ArmedAllOnDelayCheckBox.ImageCheckBoxSize = new System.Drawing.Size(13, 13);
            this.m_ArmedAllOnDelayCheckBox.Location = new System.Drawing.Point(130, 79);
            this.m_ArmedAllOnDelayCheckBox.Name = "m_ArmedAllOnDelayCheckBox";
            this.m_ArmedAllOnDelayCheckBox.ShadowColor = System.Drawing.Color.Black;
            this.m_ArmedAllOnDelayCheckBox.ShadowOffset = new System.Drawing.Point(2, 2);
            this.m_ArmedAllOnDelayCheckBox.Size = new System.Drawing.Size(316, 18);
            this.m_ArmedAllOnDelayCheckBox.TabIndex = 18;
            this.m_ArmedAllOnDelayCheckBox.Text = "Armed All On Delay";
            this.m_ArmedAllOnDelayCheckBox.ThemesEnabled = false;
            // 
            // m_AreaComboBox
            // 
            this.m_AreaComboBox.FormattingEnabled = true;
            this.m_AreaComboBox.Location = new System.Drawing.Point(130, 26);
            this.m_AreaComboBox.Name = "m_AreaComboBox";
            this.m_AreaComboBox.Size = new System.Drawing.Size(203, 23);
            this.m_AreaComboBox.TabIndex = 16;
            // 
            // m_ArmedAllOnInstantCheckBox
            // 
            this.m_ArmedAllOnInstantCheckBox.AutoHeight = true;
            this.m_ArmedAllOnInstantCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.m_ArmedAllOnInstantCheckBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.m_ArmedAllOnInstantCheckBox.Checked = true;
            this.m_ArmedAllOnInstantCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_ArmedAllOnInstantCheckBox.GradientEnd = System.Drawing.SystemColors.ControlDark;
            this.m_ArmedAllOnInstantCheckBox.GradientStart = System.Drawing.SystemColors.Control;
            this.m_ArmedAllOnInstantCheckBox.HotBorderColor = System.Drawing.SystemColors.WindowFrame;
            this.m_ArmedAllOnInstantCheckBox.ImageCheckBoxSize = new System.Drawing.Size(13, 13);
            this.m_ArmedAllOnInstantCheckBox.Location = new System.Drawing.Point(130, 55);
            this.m_ArmedAllOnInstantCheckBox.Name = "m_ArmedAllOnInstantCheckBox";
            this.m_ArmedAllOnInstantCheckBox.ShadowColor = System.Drawing.Color.Black;
            this.m_ArmedAllOnInstantCheckBox.ShadowOffset = new System.Drawing.Point(2, 2);
            this.m_ArmedAllOnInstantCheckBox.Size = new System.Drawing.Size(316, 18);
            this.m_ArmedAllOnInstantCheckBox.TabIndex = 17;
            this.m_ArmedAllOnInstantCheckBox.Text = "Armed All On Instant";
            this.m_ArmedAllOnInstantCheckBox.ThemesEnabled = false;
            // 
            // ScheduleWizard
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.m_WizardControl.CancelButton;
            this.ClientSize = new System.Drawing.Size(552, 390);
            this.Controls.Add(this.m_WizardControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScheduleWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Schedule Wizard";
            this.Load += new System.EventHandler(this.OnScheduleWizardLoad);
            ((System.ComponentModel.ISupportInitialize)(this.m_WizardControl.GridBagLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WizardControl)).EndInit();
            this.m_WizardControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_PageTitleGradientPanel)).EndInit();
            this.m_PageTitleGradientPanel.ResumeLayout(false);
            this.m_PageTitleGradientPanel.PerformLayout();
            this.m_WizardContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageSkedCommonInfo)).EndInit();
            this.m_ControlPageSkedCommonInfo.ResumeLayout(false);
            this.m_ControlPageSkedCommonInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ProcessIfMissedCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_EnabledCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_MayBeEditedAtKeypadCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageTimeConstraint)).EndInit();
            this.m_ControlPageTimeConstraint.ResumeLayout(false);
            this.m_grpReferenceDateTime.ResumeLayout(false);
            this.m_grpReferenceDateTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_RunOnMinuteNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_DayOfMonthNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageWeekdaysSelection)).EndInit();
            this.m_ControlPageWeekdaysSelection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageHolidays)).EndInit();
            this.m_ControlPageHolidays.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageActions)).EndInit();
            this.m_ControlPageActions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_ActionsDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageActionCommand)).EndInit();
            this.m_ControlPageActionCommand.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageAreaSelection)).EndInit();
            this.m_ControlPageAreaSelection.ResumeLayout(false);
            this.m_ControlPageAreaSelection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageIP)).EndInit();
            this.m_ControlPageIP.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPagePointSelection)).EndInit();
            this.m_ControlPagePointSelection.ResumeLayout(false);
            this.m_PointFiltersGroupBox.ResumeLayout(false);
            this.m_PointFiltersGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageOutputSelection)).EndInit();
            this.m_ControlPageOutputSelection.ResumeLayout(false);
            this.m_OutputFiltersGroupBox.ResumeLayout(false);
            this.m_OutputFiltersGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageActionCommonInfo)).EndInit();
            this.m_ControlPageActionCommonInfo.ResumeLayout(false);
            this.m_ControlPageActionCommonInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ControlPageAreaArmConstraint)).EndInit();
            this.m_ControlPageAreaArmConstraint.ResumeLayout(false);
            this.m_ControlPageAreaArmConstraint.PerformLayout();
            this.m_AreaArmConstraintGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_DisarmedCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ArmedAllOnDelayCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ArmedAllOnInstantCheckBox)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
