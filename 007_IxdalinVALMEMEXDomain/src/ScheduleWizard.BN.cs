/*
 * Builds the form for a multi-page wizard that creates or edits a scheduled action, and fills its
 * controls from an existing schedule when one is given. The parameterless constructor does all
 * setup: it creates the controls, applies localized text, fills option lists from enums and from
 * the current panel's holidays and areas, and sets default values. The other two constructors call
 * it first, so every list exists before one copies a schedule's values into the controls and the
 * other presets only the name. Actions are shown as ActionLocal rows in a BindingList bound to the
 * grid, and each row's Tag carries the details that depend on its command.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
namespace Ixdalin.VALMEMEX.Domain
{
    partial class ScheduleWizard : IxdalinForm
    {
        /// <summary>
        /// Schedule being edited. Only the editing constructor sets it, and it stays null there
        /// when null is passed; the other constructors never set it.
        /// </summary>
        private ScheduledAction m_Schedule;
        private ActionLocal m_Action;
        private DateTime m_PreviousDate;
        private DateTime m_PreviousTime;
        /// <summary>
        /// Hosts the wizard pages. Localize sets the text of its navigation buttons, and the
        /// constructor chooses its first page.
        /// </summary>
        private WizardControl m_WizardControl;
        private GradientPanel m_PageTitleGradientPanel;
        private WizardContainer m_WizardContainer;
        private WizardControlPage m_ControlPageTimeConstraint;
        private WizardControlPage m_ControlPageWeekdaysSelection;
        private CheckedListBox m_WeekdaysCheckedListBox;
        private Label m_SelectWeekdaysLabel;
        private WizardControlPage m_ControlPageSkedCommonInfo;
        private Label m_SkedNameLabel;
        private TextBox m_SkedNameTextBox;
        private WizardControlPage m_ControlPageActions;
        private CheckBoxAdv m_MayBeEditedAtKeypadCheckBox;
        private CheckBoxAdv m_EnabledCheckBox;
        private Label m_FrequencyLabel;
        private ComboBox m_FrequencyComboBox;
        private Label m_RunOnDateTimeLabel;
        private DateTimePicker m_RunOnDatePicker;
        private DateTimePicker m_TimeOfDayDateTimePicker;
        private Label m_TimeOfDayLabel;
        private Label m_DayOfMonthLabel;
        private NumericUpDown m_DayOfMonthNumericUpDown;
        private Label m_RunOnMinuteLabel;
        private NumericUpDown m_RunOnMinuteNumericUpDown;
        private DataGridView m_ActionsDataGridView;
        private Button m_AddActionButton;
        private Button m_DeleteActionButton;
        private WizardControlPage m_ControlPageActionCommand;
        private ListBox m_ActionCommandsListBox;
        private Label m_ActionCommandLabel;
        private WizardControlPage m_ControlPageAreaSelection;
        private Label m_SelectAreasLabel;
        private DataGridViewTextBoxColumn m_ActionNameColumn;
        private DataGridViewTextBoxColumn m_CommandColumn;
        private WizardControlPage m_ControlPagePointSelection;
        private CheckedListBox m_PointsCheckedListBox;
        private Label m_SelectPointsLabel;
        private WizardControlPage m_ControlPageOutputSelection;
        private CheckedListBox m_OutputsCheckedListBox;
        private Label m_SelectOutputsLabel;
        private WizardControlPage m_ControlPageActionCommonInfo;
        private Label m_ActionNameLabel;
        private TextBox m_ActionNameTextBox;
        private Label m_OutputPatternLabel;
        private ComboBox m_OutputPatternComboBox;
        private Label m_OffTimerLabel;
        private TextBox m_OffTimerTextBox;
        private DateTimePicker m_OffTimerTextBoxHms;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DateTimePicker m_RunAtTimePicker;
        private Button m_EditActionButton;
        private WizardControlPage m_ControlPageAreaArmConstraint;
        private ComboBox m_AreaComboBox;
        private Label m_AreaLabel;
        private CheckBoxAdv m_DisarmedCheckBox;
        private CheckBoxAdv m_ArmedAllOnDelayCheckBox;
        private CheckBoxAdv m_ArmedAllOnInstantCheckBox;
        private GroupBox m_PointFiltersGroupBox;
        private TextBox m_PointNameFilterTextBox;
        private CheckBox m_FilterByPointNameCheckBox;
        private CheckBox m_PointAreaFilterCheckBox;
        private ListBox m_PointAreaFilterListBox;
        private GroupBox m_OutputFiltersGroupBox;
        private TextBox m_OutputNameFilterTextBox;
        private CheckBox m_FilterByOutputNameCheckBox;
        private CheckBox m_OutputAreaFilterCheckBox;
        private ListBox m_OutputAreaFilterListBox;
        private GroupBox m_AreaArmConstraintGroupBox;
        private RadioButton m_AreaArmConstraintUseRadioButton;
        private RadioButton m_AreaArmConstraintNoneRadioButton;
        private WizardControlPage m_ControlPageHolidays;
        private CheckedListBox m_HolidaysCheckedListBox;
        private Label m_HolidaysLabel;
        private ComboBox m_HolidayUsageComboBox;
        private Label m_HolidayUsageLabel;
        private CheckBoxAdv m_ProcessIfMissedCheckBox;
        private Label m_ReferenceDateTime;
        private DateTimePicker m_RunOnRefDatePicker;
        private DateTimePicker m_RunOnRefTimePicker;
        private GroupBox m_grpReferenceDateTime;
        private CheckBox m_RunImmediate;
        private Label m_RefTime;
        private Label m_RefDate;
        private Label label1;
        private WizardControlPage m_ControlPageIP;
        private CheckedListBox m_IPCheckedListBox;
        private Label m_ControlPageTitleLabel;
        private Label m_SelectIPLabel;
        private TreeView trvAreas;
        private CheckBox chkArmOnlyIfAreaIsReadyToArm;
        /// <summary>
        /// Designer-created component container; Dispose releases it only on an explicit dispose.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Returns the ScheduledAction given to the editing constructor, or null for a wizard
        /// opened for a new schedule.
        /// </summary>
        public virtual ScheduledAction Schedule
        { get { return m_Schedule; } }

        /// <summary>
        /// Sets up a blank wizard with defaults. InitializeComponent must run before anything else,
        /// because every later step reads or writes controls that it creates.
        /// </summary>
        public ScheduleWizard()
        {
            InitializeComponent();

            // Runs after the controls exist, because Localize assigns text to many of them and to
            // the wizard's buttons.
            Localize();

            //header styles will reset the row cell styles and make the text
            //hard to read, so restore the cell styles after initialization.
            m_ActionsDataGridView.DefaultCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;

            // The wizard opens on the page with the schedule name and general flags.
            m_WizardControl.SelectedPage = m_ControlPageSkedCommonInfo;

            // Adds one display string per frequency enum value, in the order Enum.GetValues
            // returns them, which is ascending by underlying value. Items are plain strings, so
            // selecting one later only works with the same ConvertToString output, as the editing
            // constructor does.
            foreach (ScheduleFrequencyTypes frequencyOption in Enum.GetValues(typeof(ScheduleFrequencyTypes)))
                m_FrequencyComboBox.Items.Add(ScheduleFrequencyOptions.ConvertToString(frequencyOption));

            // Lists every weekday option except None and All, so each item stands for one option.
            // The editing constructor's bitwise test then checks each item against the stored
            // weekday mask on its own.
            foreach (ScheduledActionsWeekdayTypes weekday in Enum.GetValues(typeof(ScheduledActionsWeekdayTypes)))
            {
                switch (weekday)
                {
                    case ScheduledActionsWeekdayTypes.None:
                    case ScheduledActionsWeekdayTypes.All:
                        break;
                    default:
                        m_WeekdaysCheckedListBox.Items.Add(ScheduledActionsWeekdayOptions.ConvertToString(weekday));
                        break;
                }
            }

            // Same pattern as the frequency list. Index 0 here is the first enum value, which
            // becomes the default below.
            foreach (HolidayUsageTypes holidayUsageOption in Enum.GetValues(typeof(HolidayUsageTypes)))
                m_HolidayUsageComboBox.Items.Add(HolidayUsageOptions.ConvertToString(holidayUsageOption));

            // Items are the Holiday objects themselves, not strings. The editing constructor casts
            // each item back with as Holiday and looks it up in the schedule's own holiday list.
            m_HolidaysCheckedListBox.Items.AddRange(ValmemexSession.CurrentPanel.HolidayListPP.ToArray());
            // An empty list keeps the grid bound to a BindingList even for a new schedule. The
            // editing constructor replaces it with a filled list.
            m_ActionsDataGridView.DataSource = new BindingList<ActionLocal>();
            // The area combo box and both area filter lists each bind the result of a separate
            // call. In WinForms, controls on one form that are bound to one and the same list
            // object share its current position, so their selections would move together.
            m_AreaComboBox.DataSource = ValmemexSession.CurrentPanel.GetAllAreaSortedList();
            m_PointAreaFilterListBox.DataSource = ValmemexSession.CurrentPanel.GetAllAreaSortedList();
            m_OutputAreaFilterListBox.DataSource = ValmemexSession.CurrentPanel.GetAllAreaSortedList();

            //initial values
            m_RunOnDatePicker.Value = DateTime.Now.AddDays(1).Date;
            // Both time pickers start at today 00:00, so they show midnight. The run-on date above
            // starts a day later at 00:00: opened at 15:30 on any day, it reads the next day at
            // midnight.
            m_RunAtTimePicker.Value = DateTime.Now.Date;
            m_TimeOfDayDateTimePicker.Value = DateTime.Now.Date;
            // Picks the first holiday usage option.
            m_HolidayUsageComboBox.SelectedIndex = 0;
            // Binding a data source selects the first area, so this clears it afterwards and a new
            // schedule starts with no constraining area.
            m_AreaComboBox.SelectedItem = null;
            // The area arm constraint starts off, and its group box is disabled to match. The
            // editing constructor sets both from the same Enabled flag.
            m_AreaArmConstraintNoneRadioButton.Checked = true;
            m_AreaArmConstraintGroupBox.Enabled = false;
            m_ProcessIfMissedCheckBox.Checked = false;
        }

        /// <summary>
        /// Chains to the parameterless constructor so all lists and defaults exist, then overwrites
        /// them from sked. If sked is null, the wizard keeps the defaults and Schedule stays null.
        /// </summary>
        public ScheduleWizard(ScheduledAction sked)
            : this()
        {
            m_Schedule = sked;

            if (m_Schedule != null)
            {
                m_SkedNameTextBox.Text = m_Schedule.Name;
                m_MayBeEditedAtKeypadCheckBox.Checked = m_Schedule.MayBeEditedAtKeypad;
                m_EnabledCheckBox.Checked = m_Schedule.IsEnabled;
                m_ProcessIfMissedCheckBox.Checked = m_Schedule.ProcessIfMissed;

                // Works because the combo box items are the same ConvertToString strings that were
                // added at construction.
                m_FrequencyComboBox.SelectedItem = ScheduleFrequencyOptions.ConvertToString(m_Schedule.TimeConstraint.FrequencyType);
                // DateTimePicker.Value throws ArgumentOutOfRangeException when a value lies
                // outside the picker's MinDate and MaxDate. Each stored date and time must
                // therefore fall inside the designer's range.
                m_TimeOfDayDateTimePicker.Value = m_Schedule.TimeConstraint.TimeOfDay;
                m_RunOnDatePicker.Value = m_Schedule.TimeConstraint.RunOnDate;
                m_RunAtTimePicker.Value = m_Schedule.TimeConstraint.RunAtTime;

                m_RunImmediate.Checked = m_Schedule.TimeConstraint.Immediate;
                m_RunOnRefDatePicker.Value = m_Schedule.TimeConstraint.RunOnRefDate;
                m_RunOnRefTimePicker.Value = m_Schedule.TimeConstraint.RunAtRefTime;
                // NumericUpDown.Value throws ArgumentOutOfRangeException when a value lies outside
                // the control's Minimum and Maximum. Day of month and minute must fit the ranges
                // set in the designer.
                m_DayOfMonthNumericUpDown.Value = m_Schedule.TimeConstraint.DayOfMonth;
                m_RunOnMinuteNumericUpDown.Value = m_Schedule.TimeConstraint.RunOnMinute;

                // Uses the same string matching as the frequency list.
                m_HolidayUsageComboBox.SelectedItem = HolidayUsageOptions.ConvertToString(m_Schedule.HolidayUsage);
                // The stored area is matched against the bound area items by equality. It becomes
                // selected only if it equals one of them.
                m_AreaComboBox.SelectedItem = m_Schedule.AreaArmConstraint.ConstrainingArea;
                m_ArmedAllOnInstantCheckBox.Checked = m_Schedule.AreaArmConstraint.ArmedAllOnInstant;
                m_ArmedAllOnDelayCheckBox.Checked = m_Schedule.AreaArmConstraint.ArmedAllOnDelay;
                m_DisarmedCheckBox.Checked = m_Schedule.AreaArmConstraint.Disarmed;
                // The Use radio button and the group's Enabled state follow one flag, so the arm
                // options can only be edited while the constraint is in use.
                m_AreaArmConstraintUseRadioButton.Checked = m_Schedule.AreaArmConstraint.Enabled;
                m_AreaArmConstraintGroupBox.Enabled = m_Schedule.AreaArmConstraint.Enabled;

                // Each item's text is converted back to its weekday enum value. The item is
                // checked only when all of that value's bits are set in RunOnWeekdays. Example:
                // for a mask made of two weekday options, those two items are checked and every
                // other item is cleared.
                for (int weekdayItr = 0; weekdayItr < m_WeekdaysCheckedListBox.Items.Count; weekdayItr++)
                {
                    ScheduledActionsWeekdayTypes weekdayOption = ScheduledActionsWeekdayOptions.ConvertFromString(m_WeekdaysCheckedListBox.Items[weekdayItr].ToString());

                    //checked via weekdayOption intersection
                    m_WeekdaysCheckedListBox.SetItemChecked(weekdayItr, (m_Schedule.TimeConstraint.RunOnWeekdays & weekdayOption) == weekdayOption);
                }

                // Each holiday item is checked when the schedule's own holiday list contains it.
                // Contains compares by the Holiday type's equality, so the panel's objects must
                // compare equal to the schedule's.
                for (int holidayItr = 0; holidayItr < m_HolidaysCheckedListBox.Items.Count; holidayItr++)
                    m_HolidaysCheckedListBox.SetItemChecked(holidayItr, m_Schedule.HolidayListPP.Contains(m_HolidaysCheckedListBox.Items[holidayItr] as Holiday));

                // Turns each stored Action into an editable ActionLocal row for the grid. The Guid
                // carries over each action's identity, and Command is kept as its display string.
                BindingList<ActionLocal> actions = new BindingList<ActionLocal>();

                foreach (Action action in m_Schedule.ActionListPP)
                {
                    ActionLocal actionItem = new ActionLocal();

                    actionItem.Guid = action.Guid;
                    actionItem.Name = action.Name;
                    actionItem.Command = ActionCommandOptions.ConvertToString(action.Command);
                    // The shape of Tag depends on the action type. ArmAreaAction gets a dictionary
                    // with "AreaList" and "ArmOnlyIfAreaIsArm". OutputAction gets a dictionary
                    // with "OnPeriod", "OutputPattern" and "OutputList". OnIPAction gets the IP
                    // list itself, not a dictionary, and any other action leaves Tag unset. Code
                    // that reads Tag must test its type and use these exact keys. The first type
                    // test that matches wins, so a subtype must be tested before its base type.
                    if (action is ArmAreaAction)
                    {
                        Dictionary<string, object> param = new Dictionary<string, object>();
                        param.Add("AreaList", (action as ArmAreaAction).AreaListPP);
                        param.Add("ArmOnlyIfAreaIsArm", (action as ArmAreaAction).ArmOnlyIfAreaIsArm);
                        actionItem.Tag = param;
                    }
                    else if (action is OutputAction)
                    {
                        OutputAction openCloseAction = action as OutputAction;
                        Dictionary<string, object> param = new Dictionary<string, object>();
                        // OnPeriod is stored as its ToString text, while the other values are
                        // stored as the objects themselves.
                        param.Add("OnPeriod", openCloseAction.OnPeriod.ToString());
                        param.Add("OutputPattern", openCloseAction.OutputPatternString);
                        param.Add("OutputList", openCloseAction.OutputListPP);
                        actionItem.Tag = param;
                    }
                    else if (action is OnIPAction)
                        actionItem.Tag = (action as OnIPAction).IPListPP;

                    actions.Add(actionItem);
                }

                // Replaces the empty list bound in the parameterless constructor, so the grid now
                // shows the schedule's actions.
                m_ActionsDataGridView.DataSource = actions;
            }
        }

        /// <summary>
        /// Opens a blank wizard with all defaults, with only the schedule name filled in.
        /// </summary>
        public ScheduleWizard(string skedName)
            : this()
        {
            m_SkedNameTextBox.Text = skedName;
        }

        /// <summary>
        /// Looks up each display string by resource key. Each page's Title and Description get the
        /// same string, except the IP page, which only gets a Title.
        /// </summary>
        void Localize()
        {
            // Sets the form's caption.
            Text = GlobalizedResourceManager.GetString("ScheduleWizardTitle");

            m_WizardControl.BackButton.Text = GlobalizedResourceManager.GetString("BackButtonText");
            m_WizardControl.CancelButton.Text = GlobalizedResourceManager.GetString("CancelButtonText");
            m_WizardControl.FinishButton.Text = GlobalizedResourceManager.GetString("FinishButtonText");
            m_WizardControl.HelpButton.Text = GlobalizedResourceManager.GetString("HelpButtonText");
            m_WizardControl.NextButton.Text = GlobalizedResourceManager.GetString("NextButtonText");

            m_ControlPageSkedCommonInfo.Description = GlobalizedResourceManager.GetString("ControlPageSkedCommonInfoTitle");
            m_ControlPageSkedCommonInfo.Title = GlobalizedResourceManager.GetString("ControlPageSkedCommonInfoTitle");

            m_ControlPageTimeConstraint.Description = GlobalizedResourceManager.GetString("ControlPageTimeConstraintTitle");
            m_ControlPageTimeConstraint.Title = GlobalizedResourceManager.GetString("ControlPageTimeConstraintTitle");

            m_ControlPageWeekdaysSelection.Description = GlobalizedResourceManager.GetString("ControlPageWeekdaysSelectionTitle");
            m_ControlPageWeekdaysSelection.Title = GlobalizedResourceManager.GetString("ControlPageWeekdaysSelectionTitle");

            m_ControlPageHolidays.Description = GlobalizedResourceManager.GetString("ControlPageHolidaysTitle");
            m_ControlPageHolidays.Title = GlobalizedResourceManager.GetString("ControlPageHolidaysTitle");

            m_ControlPageActions.Description = GlobalizedResourceManager.GetString("ControlPageActionsTitle");
            m_ControlPageActions.Title = GlobalizedResourceManager.GetString("ControlPageActionsTitle");

            m_ControlPageActionCommand.Description = GlobalizedResourceManager.GetString("ControlPageActionCommandTitle");
            m_ControlPageActionCommand.Title = GlobalizedResourceManager.GetString("ControlPageActionCommandTitle");

            m_ControlPageAreaSelection.Description = GlobalizedResourceManager.GetString("ControlPageAreaSelectionTitle");
            m_ControlPageAreaSelection.Title = GlobalizedResourceManager.GetString("ControlPageAreaSelectionTitle");

            m_ControlPagePointSelection.Description = GlobalizedResourceManager.GetString("ControlPagePointSelectionTitle");
            m_ControlPagePointSelection.Title = GlobalizedResourceManager.GetString("ControlPagePointSelectionTitle");

            m_ControlPageOutputSelection.Description = GlobalizedResourceManager.GetString("ControlPageOutputSelectionTitle");
            m_ControlPageOutputSelection.Title = GlobalizedResourceManager.GetString("ControlPageOutputSelectionTitle");

            m_ControlPageActionCommonInfo.Description = GlobalizedResourceManager.GetString("ControlPageActionCommonInfoTitle");
            m_ControlPageActionCommonInfo.Title = GlobalizedResourceManager.GetString("ControlPageActionCommonInfoTitle");

            m_ControlPageAreaArmConstraint.Description = GlobalizedResourceManager.GetString("ControlPageAreaArmConstraintTitle");
            m_ControlPageAreaArmConstraint.Title = GlobalizedResourceManager.GetString("ControlPageAreaArmConstraintTitle");

            m_SkedNameLabel.Text = GlobalizedResourceManager.GetString("SkedNameLabelText");
            m_MayBeEditedAtKeypadCheckBox.Text = GlobalizedResourceManager.GetString("ScheduledAction.MayBeEditedAtKeypad.DisplayName");
            m_EnabledCheckBox.Text = GlobalizedResourceManager.GetString("ScheduledAction.IsEnabled.DisplayName");
            m_ProcessIfMissedCheckBox.Text = GlobalizedResourceManager.GetString("ScheduledAction.ProcessIfMissed.DisplayName");
            m_FrequencyLabel.Text = GlobalizedResourceManager.GetString("FrequencyLabelText");
            m_RunOnMinuteLabel.Text = GlobalizedResourceManager.GetString("ScheduledActionTimeConstraint.RunOnMinute.DisplayName");
            m_DayOfMonthLabel.Text = GlobalizedResourceManager.GetString("ScheduledActionTimeConstraint.DayOfMonth.DisplayName");
            m_TimeOfDayLabel.Text = GlobalizedResourceManager.GetString("ScheduledActionTimeConstraint.TimeOfDay.DisplayName");
            m_RunOnDateTimeLabel.Text = GlobalizedResourceManager.GetString("RunOnDateTimeLabelText");
            m_SelectWeekdaysLabel.Text = GlobalizedResourceManager.GetString("SelectWeekdaysLabelText");
            m_HolidayUsageLabel.Text = GlobalizedResourceManager.GetString("ScheduledAction.HolidayUsageString.DisplayName");
            m_HolidaysLabel.Text = GlobalizedResourceManager.GetString("ScheduledAction.HolidayListPP.DisplayName");
            m_AddActionButton.Text = GlobalizedResourceManager.GetString("AddButtonText");
            m_EditActionButton.Text = GlobalizedResourceManager.GetString("EditButtonText");
            m_DeleteActionButton.Text = GlobalizedResourceManager.GetString("DeleteButtonText");
            m_ActionNameColumn.HeaderText = GlobalizedResourceManager.GetString("ActionNameColumnHeaderText");
            m_CommandColumn.HeaderText = GlobalizedResourceManager.GetString("CommandColumnHeaderText");
            m_ActionCommandLabel.Text = GlobalizedResourceManager.GetString("ActionCommandLabelText");
            m_SelectAreasLabel.Text = GlobalizedResourceManager.GetString("SelectAreasLabelText");
            m_SelectPointsLabel.Text = GlobalizedResourceManager.GetString("SelectPointsLabelText");
            m_PointFiltersGroupBox.Text = GlobalizedResourceManager.GetString("FilterGroupBoxText");
            m_FilterByPointNameCheckBox.Text = GlobalizedResourceManager.GetString("FilterByDeviceCheckBoxText");
            m_PointAreaFilterCheckBox.Text = GlobalizedResourceManager.GetString("FilterByAreaCheckBoxText");
            m_SelectOutputsLabel.Text = GlobalizedResourceManager.GetString("SelectOutputsLabelText");
            m_OutputFiltersGroupBox.Text = GlobalizedResourceManager.GetString("FilterGroupBoxText");
            m_FilterByOutputNameCheckBox.Text = GlobalizedResourceManager.GetString("FilterByDeviceCheckBoxText");
            m_OutputAreaFilterCheckBox.Text = GlobalizedResourceManager.GetString("FilterByAreaCheckBoxText");
            m_ActionNameLabel.Text = GlobalizedResourceManager.GetString("ActionNameLabelText");
            m_OutputPatternLabel.Text = GlobalizedResourceManager.GetString("OutputPatternLabelText");
            m_OffTimerLabel.Text = GlobalizedResourceManager.GetString("MaxTimeBeforeDeactivationLabelText");
            m_AreaLabel.Text = GlobalizedResourceManager.GetString("ScheduledActionAreaArmConstraint.ConstrainingArea.DisplayName");
            m_ArmedAllOnInstantCheckBox.Text = GlobalizedResourceManager.GetString("ScheduledActionAreaArmConstraint.ArmedAllOnInstant.DisplayName");
            m_ArmedAllOnDelayCheckBox.Text = GlobalizedResourceManager.GetString("ScheduledActionAreaArmConstraint.ArmedAllOnDelay.DisplayName");
            m_DisarmedCheckBox.Text = GlobalizedResourceManager.GetString("ScheduledActionAreaArmConstraint.Disarmed.DisplayName");
            m_AreaArmConstraintUseRadioButton.Text = GlobalizedResourceManager.GetString("ScheduleWizard.UseRadioButton.DisplayName");
            m_AreaArmConstraintNoneRadioButton.Text = GlobalizedResourceManager.GetString("ScheduleWizard.NoneRadioButton.DisplayName");
            m_ControlPageIP.Title = GlobalizedResourceManager.GetString("ControlPageIPTitle");
            m_SelectIPLabel.Text = GlobalizedResourceManager.GetString("SelectIPLabelText");

            m_grpReferenceDateTime.Text = GlobalizedResourceManager.GetString("ReferenceDateAndTime");
            m_RunImmediate.Text = GlobalizedResourceManager.GetString("Immediate");
            m_ReferenceDateTime.Text = GlobalizedResourceManager.GetString("Reference:");
            m_RefDate.Text = GlobalizedResourceManager.GetString("Date");
            m_RefTime.Text = GlobalizedResourceManager.GetString("Time");

            // Turning off CausesValidation on Cancel stops the focused control's validation from
            // running when Cancel is pressed. This lets the user leave the wizard even while the
            // current input fails validation.
            m_WizardControl.CancelButton.CausesValidation = false;
            this.chkArmOnlyIfAreaIsReadyToArm.Text = GlobalizedResourceManager.GetString("ArmOnlyIfAreaIsReadyToArm");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components only on an explicit Dispose (disposing true), not
            // during finalization. Base disposal runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
