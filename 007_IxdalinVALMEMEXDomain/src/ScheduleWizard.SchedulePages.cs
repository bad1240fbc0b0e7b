/*
 * Runs the schedule wizard. Event handlers route navigation between wizard pages, show or hide
 * controls to match the chosen frequency and action command, and block Next when a page's input is
 * missing or invalid. Actions are edited locally as ActionLocal rows in a BindingList bound to the
 * actions grid; each row's Tag carries its command-specific data (a dictionary for area and output
 * commands, a list of internal programs for IP commands). The field m_Action marks which row is
 * being edited, and is null while a new action is being added. On Finish, the page controls and
 * grid rows are copied into m_Schedule, replacing its previous actions, and the form closes with
 * DialogResult.OK.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    public partial class ScheduleWizard : IxdalinForm
    {
        #region Event handlers

        /// <summary>
        /// Called when the Schedule Wizard form has been loaded.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void OnScheduleWizardLoad(object sender, EventArgs e)
        {
            // Adjusts the Syncfusion GridBagLayout insets of the Back, Cancel and Finish buttons
            // so the wizard's button row gets its spacing.
            m_WizardControl.GridBagLayout.GetConstraintsRef(m_WizardControl.BackButton).Insets = new Syncfusion.Windows.Forms.Tools.Insets(0, 0, 5, 0);
            m_WizardControl.GridBagLayout.GetConstraintsRef(m_WizardControl.CancelButton).Insets = new Syncfusion.Windows.Forms.Tools.Insets(5, 0, 5, 0);
            m_WizardControl.GridBagLayout.GetConstraintsRef(m_WizardControl.FinishButton).Insets = new Syncfusion.Windows.Forms.Tools.Insets(0, 0, 5, 0);
            // Tab index 0 puts the Next button first in the tab order among its sibling controls.
            m_WizardControl.NextButton.TabIndex = 0;
        }

        /// <summary>
        /// Calls when from is closing after Cancel button is clicked.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Asks for confirmation only when the dialog is closing as cancelled; a close after
            // Finish has DialogResult.OK and goes straight through.
            if (DialogResult == DialogResult.Cancel)
            {
                // Answering No sets e.Cancel, which keeps the wizard open; answering Yes lets the
                // close continue.
                e.Cancel = ShowMessageBox(GlobalizedResourceManager.GetString("WizardCancelText"), GlobalizedResourceManager.GetString("WizardCancelCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No;
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// Called when the Finish button is clicked.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void OnFinishButtonClick(object sender, EventArgs e)
        {
            // A new ScheduledAction is made only when none was supplied; otherwise the existing
            // schedule is edited in place.
            if (m_Schedule == null)
            {
                m_Schedule = new ScheduledAction(m_SkedNameTextBox.Text, ValmemexSession.CurrentPanel);
            }

            // The name is assigned here as well, so an edited schedule also picks up a renamed
            // text box.
            m_Schedule.Name = m_SkedNameTextBox.Text;
            m_Schedule.MayBeEditedAtKeypad = m_MayBeEditedAtKeypadCheckBox.Checked;
            m_Schedule.IsEnabled = m_EnabledCheckBox.Checked;
            m_Schedule.ProcessIfMissed = m_ProcessIfMissedCheckBox.Checked;
            // Holiday usage and frequency are both read back from the display strings in their
            // combo boxes, so each combo box needs a selected item when Finish is clicked.
            m_Schedule.HolidayUsage = HolidayUsageOptions.ConvertFromString(m_HolidayUsageComboBox.SelectedItem.ToString());

            ScheduleFrequencyTypes frequencyType = ScheduleFrequencyOptions.ConvertFromString(m_FrequencyComboBox.SelectedItem.ToString());

            // The time constraint is rebuilt only when there is none or the frequency type has
            // changed; with the same frequency, the existing constraint object is kept and its
            // fields are overwritten below.
            if (m_Schedule.TimeConstraint == null ||
                m_Schedule.TimeConstraint.FrequencyType != frequencyType)
            {
                m_Schedule.TimeConstraint = new ScheduledActionTimeConstraint(frequencyType);
            }

            // Each Enable* check on the frequency type takes the value from its picker when that
            // field applies, or writes a fixed default when it doesn't, so no stale value is left
            // from an earlier frequency.
            if (ScheduledActionTimeConstraint.EnableTimeOfDay(frequencyType))
            {
                m_Schedule.TimeConstraint.TimeOfDay = m_TimeOfDayDateTimePicker.Value;
            }
            else
            {
                // An unused time of day is stored as midnight of today.
                m_Schedule.TimeConstraint.TimeOfDay = DateTime.Now.Date;
            }

            // Frequencies with a run-on date take the date and time pickers; all others take the
            // run-immediately flag and reference date and time, and RunOnDateTime is reset to
            // today's midnight.
            if (ScheduledActionTimeConstraint.EnableRunOnDateTime(frequencyType))
            {
                m_Schedule.TimeConstraint.RunOnDate = m_RunOnDatePicker.Value;
                m_Schedule.TimeConstraint.RunAtTime = m_RunAtTimePicker.Value;
            }
            else
            {
                m_Schedule.TimeConstraint.Immediate = m_RunImmediate.Checked;
                m_Schedule.TimeConstraint.RunOnRefDate = m_RunOnRefDatePicker.Value;
                m_Schedule.TimeConstraint.RunAtRefTime = m_RunOnRefTimePicker.Value;

                m_Schedule.TimeConstraint.RunOnDateTime = DateTime.Now.Date;
            }

            // An unused day of month becomes 1 and an unused run-on minute becomes 0.
            if (ScheduledActionTimeConstraint.EnableDayOfMonth(frequencyType))
            {
                m_Schedule.TimeConstraint.DayOfMonth = (int)m_DayOfMonthNumericUpDown.Value;
            }
            else
            {
                m_Schedule.TimeConstraint.DayOfMonth = 1;
            }

            if (ScheduledActionTimeConstraint.EnableRunOnMinute(frequencyType))
            {
                m_Schedule.TimeConstraint.RunOnMinute = (int)m_RunOnMinuteNumericUpDown.Value;
            }
            else
            {
                m_Schedule.TimeConstraint.RunOnMinute = 0;
            }

            // Starts with no weekday flags, so a frequency without weekday selection stores None.
            ScheduledActionsWeekdayTypes m_SelectedWeekdays = ScheduledActionsWeekdayTypes.None;

            // Checked weekday names are converted back to flags and OR-ed together; for example,
            // checking two days sets both of their bits in the one value.
            if (ScheduledActionTimeConstraint.EnableRunOnWeekdays(frequencyType))
            {
                foreach (object weekday in m_WeekdaysCheckedListBox.CheckedItems)
                {
                    m_SelectedWeekdays |= ScheduledActionsWeekdayOptions.ConvertFromString(weekday.ToString());
                }
            }

            // The weekday value is assigned whether or not the frequency uses weekdays.
            m_Schedule.TimeConstraint.RunOnWeekdays = m_SelectedWeekdays;

            // Syncs the schedule's holidays with the check boxes: each checked Holiday item is
            // added and each unchecked one is removed, so the list items must be Holiday objects.
            for (int i = 0; i < m_HolidaysCheckedListBox.Items.Count; i++)
            {
                if (m_HolidaysCheckedListBox.GetItemChecked(i))
                {
                    m_Schedule.AddHoliday(m_HolidaysCheckedListBox.Items[i] as Holiday);
                }
                else
                {
                    m_Schedule.RemoveHoliday(m_HolidaysCheckedListBox.Items[i] as Holiday);
                }
            }

            // Removes all existing actions first so the grid rows fully replace them. The loop
            // runs backwards because each removal shortens ActionListPP, so a forward index would
            // skip entries.
            for (int i = m_Schedule.ActionListPP.Count - 1; i >= 0; i--)
            {
                m_Schedule.RemoveAction(m_Schedule.ActionListPP[i]);
            }

            // The grid's DataSource is the BindingList of local actions filled by the action
            // pages; it is the source for rebuilding the schedule's actions.
            BindingList<ActionLocal> boundActionList = m_ActionsDataGridView.DataSource as BindingList<ActionLocal>;

            // Each row's command string picks the concrete action type, and its Tag carries the
            // command-specific settings.
            foreach (ActionLocal localAction in boundActionList)
            {
                ActionCommandTypes command = ActionCommandOptions.ConvertFromString(localAction.Command);

                // Area and output commands are exclusive branches. The IP check below is a
                // separate if, so it is evaluated for every command, including those already
                // handled here.
                if (Action.EnableAreaSelection(command))
                {
                    ArmAreaAction areaAction = new ArmAreaAction(localAction.Name);
                    areaAction.ScheduledAction = m_Schedule;
                    areaAction.Command = command;

                    // A row without a dictionary Tag still gets an ArmAreaAction with name and
                    // command, but no areas or arm-only flag.
                    Dictionary<string, object> areaActionInfo = localAction.Tag as Dictionary<string, object>;

                    if (areaActionInfo != null)
                    {
                        // The dictionary keys "ArmOnlyIfAreaIsArm" and "AreaList" must hold a
                        // bool-parsable value and a List<Area>.
                        areaAction.ArmOnlyIfAreaIsArm = bool.Parse(areaActionInfo["ArmOnlyIfAreaIsArm"].ToString());

                        foreach (Area area in areaActionInfo["AreaList"] as List<Area>)
                        {
                            areaAction.AddArea(area);
                        }
                    }
                }
                else if (Action.EnableOutputSelection(command))
                {
                    OutputAction outputAction = new OutputAction(localAction.Name);
                    outputAction.ScheduledAction = m_Schedule;
                    outputAction.Command = command;

                    Dictionary<string, object> outputActionInfo = localAction.Tag as Dictionary<string, object>;

                    if (outputActionInfo != null)
                    {
                        // OnPeriod may be stored either as a whole number of seconds or as a time
                        // string, so both forms are parsed.
                        DateTime OnPeriod = new DateTime(0); ;
                        int onPeriodSeconds;
                        // Integer form: seconds are added to today's midnight, so "90" becomes
                        // today at 00:01:30.
                        if (int.TryParse(outputActionInfo["OnPeriod"].ToString(), out onPeriodSeconds))
                        {
                            OnPeriod = DateTime.Today.Date + new TimeSpan(0, 0, onPeriodSeconds);
                        }
                        else
                        {
                            // Text form: parsed as a date/time; if that also fails, TryParse
                            // leaves OnPeriod as DateTime.MinValue.
                            DateTime.TryParse(outputActionInfo["OnPeriod"].ToString(), out OnPeriod); ;
                        }
                        // Besides OnPeriod, the output Tag dictionary needs "OutputPattern" as a
                        // pattern display string and "OutputList" as a List<OutputDevice>.
                        outputAction.OnPeriodDisplay = OnPeriod;
                        outputAction.OutputPattern = OutputPatternOptions.ConvertFromString(outputActionInfo["OutputPattern"].ToString());

                        foreach (OutputDevice output in outputActionInfo["OutputList"] as List<OutputDevice>)
                        {
                            outputAction.AddOutput(output);
                        }
                    }
                }

                // Each new action is tied to m_Schedule in this method only by assigning its
                // ScheduledAction property.
                if (Action.EnableIPSelection(command))
                {
                    OnIPAction ipAction = new OnIPAction(localAction.Name);

                    ipAction.ScheduledAction = m_Schedule;

                    ipAction.Command = command;

                    // IP actions keep their selected internal programs directly as the Tag list,
                    // not in a dictionary.
                    if (localAction.Tag is List<InternalProgramTypes>)
                    {
                        foreach (InternalProgramTypes ip in localAction.Tag as List<InternalProgramTypes>)
                        {
                            ipAction.AddIP(ip);
                        }
                    }
                }
            }

            // Starts from a constraint with no area; it is replaced by one built on the selected
            // area when the combo box has an Area item.
            ScheduledActionAreaArmConstraint areaArmConstraint = new ScheduledActionAreaArmConstraint();

            Area area1 = m_AreaComboBox.SelectedItem as Area;

            // The state check boxes below are applied to whichever constraint object was chosen.
            if (area1 != null)
            {
                areaArmConstraint = new ScheduledActionAreaArmConstraint(area1);
            }

            areaArmConstraint.ArmedAllOnInstant = m_ArmedAllOnInstantCheckBox.Checked;
            areaArmConstraint.ArmedAllOnDelay = m_ArmedAllOnDelayCheckBox.Checked;
            areaArmConstraint.Disarmed = m_DisarmedCheckBox.Checked;
            // The "use" radio button decides whether the area-arm constraint is enabled at all.
            areaArmConstraint.Enabled = m_AreaArmConstraintUseRadioButton.Checked;
            m_Schedule.AreaArmConstraint = areaArmConstraint;

            // Setting OK before Close makes OnClosing skip the cancel confirmation.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Called before navigating to the next wizard page.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void OnWizardControlBeforeNext(object sender, CancelEventArgs e)
        {
            // Validates only the page being left; each failing check sets e.Cancel to stay on the
            // page and shows a localized error.
            if (m_WizardControl.SelectedPage == m_ControlPageSkedCommonInfo)
            {
                if (string.IsNullOrEmpty(m_SkedNameTextBox.Text))
                {
                    e.Cancel = true;
                    ShowMessageBox(GlobalizedResourceManager.GetString("MissingSkedNameText"), GlobalizedResourceManager.GetString("MissingSkedNameCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (m_WizardControl.SelectedPage == m_ControlPageAreaSelection)
            {
                // The area page needs at least one checked node in the area tree, counted by
                // GetCheckedNodesCount.
                if (GetCheckedNodesCount(trvAreas.Nodes) == 0)
                {
                    e.Cancel = true;
                    // On the area, IP, point and output pages a failure also turns off that page's
                    // Next button.
                    m_ControlPageAreaSelection.NextEnabled = false;
                    ShowMessageBox(GlobalizedResourceManager.GetString("MissingAreaSelectionText"), GlobalizedResourceManager.GetString("MissingAreaSelectionCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            else if (m_WizardControl.SelectedPage == m_ControlPageIP)
            {
                if (m_IPCheckedListBox.CheckedItems.Count == 0)
                {
                    e.Cancel = true;
                    m_ControlPageIP.NextEnabled = false;
                    ShowMessageBox(GlobalizedResourceManager.GetString("MissingIPText"), GlobalizedResourceManager.GetString("MissingIPCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            else if (m_WizardControl.SelectedPage == m_ControlPagePointSelection)
            {
                if (m_PointsCheckedListBox.CheckedItems.Count == 0)
                {
                    e.Cancel = true;
                    m_ControlPagePointSelection.NextEnabled = false;
                    ShowMessageBox(GlobalizedResourceManager.GetString("MissingPointSelectionText"), GlobalizedResourceManager.GetString("MissingPointSelectionCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (m_WizardControl.SelectedPage == m_ControlPageOutputSelection)
            {
                if (m_OutputsCheckedListBox.CheckedItems.Count == 0)
                {
                    e.Cancel = true;
                    m_ControlPageOutputSelection.NextEnabled = false;
                    ShowMessageBox(GlobalizedResourceManager.GetString("MissingOutputSelectionText"), GlobalizedResourceManager.GetString("MissingOutputSelectionCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (m_WizardControl.SelectedPage == m_ControlPageActionCommonInfo)
            {
                // A name made only of spaces counts as empty. The checks that follow still run
                // after a failure, so one click can show several messages.
                if (string.IsNullOrEmpty(m_ActionNameTextBox.Text.Trim()))
                {
                    e.Cancel = true;
                    ShowMessageBox(GlobalizedResourceManager.GetString("MissingActionNameText"), GlobalizedResourceManager.GetString("MissingActionNameCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                
                // Rejects a name already used by another row. The row being edited (m_Action) is
                // skipped, so re-saving an action under its own name passes; a new action has
                // m_Action null and matches no row.
                BindingList<ActionLocal> boundActionList = m_ActionsDataGridView.DataSource as BindingList<ActionLocal>;

                foreach (ActionLocal localAction in boundActionList)
                {
                    if (m_ActionNameTextBox.Text == localAction.Name)
                    {
                        // The comparison uses the untrimmed text and is case-sensitive.
                        if (m_Action != localAction)
                        {
                            e.Cancel = true;
                            ShowMessageBox(string.Format(GlobalizedResourceManager.GetString("DuplicateNameErrorText"), m_ActionNameTextBox.Text), GlobalizedResourceManager.GetString("DuplicateNameErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                            break;
                        }
                    }
                }

                // If the text doesn't parse, TryParse sets timerPeriod to DateTime.MinValue,
                // giving 0 seconds.
                DateTime timerPeriod = new DateTime(0);
                DateTime.TryParse(m_OffTimerTextBoxHms.Text, out timerPeriod);
                // Converts the h:m:s text to seconds; for example "01:30:00" gives 1*3600 + 30*60
                // + 0 = 5400.
                int seconds = timerPeriod.Hour * 60 * 60 + timerPeriod.Minute * 60 + timerPeriod.Second;

                // The duration is checked only when the off-timer box is shown for the chosen
                // command.
                if (m_OffTimerTextBoxHms.Visible)
                {
                    // The seconds are passed as text to Number.IsValid with the bounds 0 and 7199.
                    if (!Ixdalin.Utilities.Number.IsValid(seconds.ToString(), 0, 7199))
                    {
                        e.Cancel = true;
                        ShowMessageBox(GlobalizedResourceManager.GetString("InvalidActivationDurationText"), GlobalizedResourceManager.GetString("InvalidOffTimerPeriodCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else if (m_WizardControl.SelectedPage == m_ControlPageWeekdaysSelection)
            {
                // Frequencies that lead to the weekdays page require at least one weekday.
                if (m_WeekdaysCheckedListBox.CheckedItems.Count == 0)
                {
                    e.Cancel = true;
                    ShowMessageBox(GlobalizedResourceManager.GetString("ValidationErrorCodeTypes.ScheduledActionWeekdayMustBeSelectedText"),  GlobalizedResourceManager.GetString("ScheduledActionWeekdayMustBeSelectedCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
            }
        }

        /// <summary>
        /// Called after validation has happens during event control validation, 
        /// and the CausesValidation property of a control is true.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void OnSkedNameValidating(object sender, CancelEventArgs e)
        {
            //Inject a PropertyValidatorInvalidCharacter. To validate against '"' and '@' charecters in schedule name.
            PropertyValidatorInvalidCharacter validator = new PropertyValidatorInvalidCharacter(new char[] { '"', '@' });

            // The validator is built with the characters '"' and '@'; a false result shows the
            // validator's shared Message and sets e.Cancel, which keeps focus in the text box.
            if (!validator.Check(null, m_SkedNameTextBox.Text, false))
            {
                ShowMessageBox(PropertyValidatorBase.Message, GlobalizedResourceManager.GetString("InvalidNameErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Called after validation has happens during event control validation, 
        /// and the CausesValidation property of a control is true.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void m_ActionNameTextBox_Validating(object sender, CancelEventArgs e)
        {
            //Inject a PropertyValidatorInvalidCharacter. To validate against '"' and '@' charecters in action name.
            PropertyValidatorInvalidCharacter validator = new PropertyValidatorInvalidCharacter(new char[] { '"', '@' });

            // The same character check as for the schedule name, applied to the action name.
            if (!validator.Check(null, m_ActionNameTextBox.Text, false))
            {
                ShowMessageBox(PropertyValidatorBase.Message, GlobalizedResourceManager.GetString("InvalidNameErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Called when the frequency type is changed.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void OnFrequencyComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // Each Enable* result drives the visibility of its label and input, so only fields
            // that apply to the chosen frequency are shown.
            if (m_FrequencyComboBox.SelectedItem != null)
            {
                ScheduleFrequencyTypes frequencyType = ScheduleFrequencyOptions.ConvertFromString(m_FrequencyComboBox.SelectedItem.ToString());

                bool enableTimeSelect = ScheduledActionTimeConstraint.EnableTimeOfDay(frequencyType);
                m_TimeOfDayLabel.Visible = enableTimeSelect;
                m_TimeOfDayDateTimePicker.Visible = enableTimeSelect;

                // The run-on date/time controls and the reference date/time group are mutually
                // exclusive: one set is visible exactly when the other is hidden.
                bool enablePeriodicSelect = ScheduledActionTimeConstraint.EnableRunOnDateTime(frequencyType);
                m_RunOnDateTimeLabel.Visible = enablePeriodicSelect;
                m_RunOnDatePicker.Visible = enablePeriodicSelect;
                m_RunAtTimePicker.Visible = enablePeriodicSelect;

                bool enableDayOfMonthSelect = ScheduledActionTimeConstraint.EnableDayOfMonth(frequencyType);
                m_DayOfMonthLabel.Visible = enableDayOfMonthSelect;
                m_DayOfMonthNumericUpDown.Visible = enableDayOfMonthSelect;

                bool enableMinuteSelect = ScheduledActionTimeConstraint.EnableRunOnMinute(frequencyType);
                m_RunOnMinuteLabel.Visible = enableMinuteSelect;
                m_RunOnMinuteNumericUpDown.Visible = enableMinuteSelect;

                if (!enablePeriodicSelect)
                {
                    m_grpReferenceDateTime.Visible = true;
                    m_RunImmediate.Visible = true;
                    m_ReferenceDateTime.Visible = true;
                    m_RefDate.Visible = true;
                    m_RefTime.Visible = true;
                    m_RunOnRefDatePicker.Visible = true;
                    m_RunOnRefTimePicker.Visible = true;
                }
                else
                {
                    m_grpReferenceDateTime.Visible = false;
                    m_RunImmediate.Visible = false;
                    m_ReferenceDateTime.Visible = false;
                    m_RefDate.Visible = false;
                    m_RefTime.Visible = false;
                    m_RunOnRefDatePicker.Visible = false;
                    m_RunOnRefTimePicker.Visible = false;
                }


                // Routes Next from the time-constraint page: to weekdays when the frequency uses
                // them, else straight to actions when it has a run-on date/time, else to holidays.
                // OnHolidaysPageLoad and OnActionsPageLoad set the matching Back targets.
                if (ScheduledActionTimeConstraint.EnableRunOnWeekdays(frequencyType))
                {
                    m_ControlPageTimeConstraint.NextPage = m_ControlPageWeekdaysSelection;
                }
                else if (ScheduledActionTimeConstraint.EnableRunOnDateTime(frequencyType))
                {
                    m_ControlPageTimeConstraint.NextPage = m_ControlPageActions;
                }
                else
                {
                    m_ControlPageTimeConstraint.NextPage = m_ControlPageHolidays;
                }

                m_ControlPageTimeConstraint.NextEnabled = true;
            }
            else
            {
                // With no frequency selected, every frequency-dependent control is hidden and Next
                // is disabled.
                m_TimeOfDayLabel.Visible = false;
                m_TimeOfDayDateTimePicker.Visible = false;
                m_RunOnDateTimeLabel.Visible = false;
                m_RunOnDatePicker.Visible = false;
                m_RunAtTimePicker.Visible = false;
                m_DayOfMonthLabel.Visible = false;
                m_DayOfMonthNumericUpDown.Visible = false;
                m_RunOnMinuteLabel.Visible = false;
                m_RunOnMinuteNumericUpDown.Visible = false;
                m_ControlPageTimeConstraint.NextPage = m_ControlPageHolidays;
                m_ControlPageTimeConstraint.NextEnabled = false;
                m_grpReferenceDateTime.Visible = false;
                m_RunImmediate.Visible = false;
                m_ReferenceDateTime.Visible = false;
                m_RefDate.Visible = false;
                m_RefTime.Visible = false;
                m_RunOnRefDatePicker.Visible = false;
                m_RunOnRefTimePicker.Visible = false;
            }
        }

        /// <summary>
        /// Called when the selected items in the collection has been changed.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void OnWeekdaysCheckedListBoxSelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Called before the page is loaded.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void OnControlPageWeekdaysSelectionPageLoad(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Called when the holidays page is loaded.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void OnHolidaysPageLoad(object sender, EventArgs e)
        {
            // Back from the holidays page goes to the weekdays page only for weekday frequencies,
            // matching the forward route chosen on the time-constraint page.
            if (ScheduledActionTimeConstraint.EnableRunOnWeekdays(ScheduleFrequencyOptions.ConvertFromString(m_FrequencyComboBox.SelectedItem.ToString())))
            {
                m_ControlPageHolidays.PreviousPage = m_ControlPageWeekdaysSelection;
            }
            else
            {
                m_ControlPageHolidays.PreviousPage = m_ControlPageTimeConstraint;
            }
        }

        /// <summary>
        /// Called when the Actions page is loaded.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void OnActionsPageLoad(object sender, EventArgs e)
        {
            // Re-links the actions page to the area-arm constraint page each time it loads, both
            // forward and back.
            m_ControlPageAreaArmConstraint.PreviousPage = m_ControlPageActions;
            m_ControlPageActions.NextPage = m_ControlPageAreaArmConstraint;

            // Next is allowed only when at least one action exists, and edit and delete buttons
            // follow the same row count.
            m_ControlPageActions.NextEnabled = (m_ActionsDataGridView.Rows.Count > 0);

            if (m_ActionsDataGridView.Rows.Count > 0)
            {
                m_EditActionButton.Enabled = true;
                m_DeleteActionButton.Enabled = true;
            }

            else
            {
                m_EditActionButton.Enabled = false;
                m_DeleteActionButton.Enabled = false;
            }



            // Back goes to the time-constraint page for run-on date/time frequencies, since they
            // skip the holidays page going forward.
            if (ScheduledActionTimeConstraint.EnableRunOnDateTime(ScheduleFrequencyOptions.ConvertFromString(m_FrequencyComboBox.SelectedItem.ToString())))
            {
                m_ControlPageActions.PreviousPage = m_ControlPageTimeConstraint;
            }
            else
            {
                m_ControlPageActions.PreviousPage = m_ControlPageHolidays;
            }
        }

        /// <summary>
        /// Called when the add action button is clicked.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void OnAddActionButtonClick(object sender, EventArgs e)
        {
            // Clearing m_Action puts the action pages in add mode; the duplicate-name check then
            // treats every existing row as a conflict.
            m_Action = null;

            m_ActionNameTextBox.Text = string.Empty;
            // Resets the off-timer to zero, which passes the duration check.
            m_OffTimerTextBoxHms.Text = "00:00:00";

            m_ActionCommandsListBox.Items.Clear();

            // Both lists are rebuilt from every enum value, as display strings, so they start with
            // nothing selected or checked.
            foreach (ActionCommandTypes actionCommand in Enum.GetValues(typeof(ActionCommandTypes)))
            {
                m_ActionCommandsListBox.Items.Add(ActionCommandOptions.ConvertToString(actionCommand));
            }

            m_IPCheckedListBox.Items.Clear();

            foreach (InternalProgramTypes ip in Enum.GetValues(typeof(InternalProgramTypes)))
            {
                m_IPCheckedListBox.Items.Add(InternalProgramOptions.ConvertToString(ip));
            }

            // The area tree is rebuilt with nothing checked; with edit false the area list
            // argument isn't read, so null is accepted.
            trvAreas.Nodes.Clear();

            AddEditAreas(null, false);

            LoadPointList();

            LoadOutputList();


            // Resets both point and output filters to off with no area selected, so the lists
            // start unfiltered.
            m_PointAreaFilterCheckBox.Checked = false;
            m_PointAreaFilterListBox.Enabled = false;
            m_FilterByPointNameCheckBox.Checked = false;
            m_PointNameFilterTextBox.Enabled = false;
            m_PointAreaFilterListBox.ClearSelected();

            m_OutputAreaFilterCheckBox.Checked = false;
            m_OutputAreaFilterListBox.Enabled = false;
            m_FilterByOutputNameCheckBox.Checked = false;
            m_OutputNameFilterTextBox.Enabled = false;
            m_OutputAreaFilterListBox.ClearSelected();
            chkArmOnlyIfAreaIsReadyToArm.Checked = false;

            // Jumps directly to the command page, which starts the action sub-flow.
            m_WizardControl.SelectedPage = m_ControlPageActionCommand;
        }

        /// <summary>
        /// Fills the area tree from all areas of the current panel. When edit is true, nodes whose
        /// area is in the areas list are checked, so areas must not be null then.
        /// </summary>
        private void AddEditAreas(List<Area> areas, bool edit)
        {
            foreach (Area area in ValmemexSession.CurrentPanel.GetAllAreaList())
            {
                TreeNode treeNode = new TreeNode(area.ToString());
                treeNode.Name = area.ToString();

                // Control-panel areas are added as root nodes.
                if (area is ControlPanelArea)
                {
                    if (edit)
                    {
                        treeNode.Checked = areas.Contains(area);
                    }
                    trvAreas.Nodes.Add(treeNode);
                }
                else
                {
                    // Any other area is treated as a Level2Area; only those without a parent
                    // become roots, and their children are attached by AddAreaContained.
                    if (((Level2Area)area).ParentArea == null)
                    {
                        if (edit)
                        {
                            treeNode.Checked = areas.Contains(area);
                        }
                        trvAreas.Nodes.Add(treeNode);

                        // Node names are set to the area's text so AddAreaContained can find the
                        // parent node by name.
                        if (((Level2Area)area).ContainedAreaListPP.Count > 0)
                        {
                            AddAreaContained(((Level2Area)area), areas, edit);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called when the edit action is clicked.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void OnEditActionButtonClick(object sender, EventArgs e)
        {
            // Editing needs exactly one selected row.
            if (m_ActionsDataGridView.SelectedRows.Count == 1)
            {
                // Runs the add-action reset first so all pages start from defaults before the
                // row's values are loaded.
                OnAddActionButtonClick(sender, e);

                // m_Action is set after the reset, because the reset clears it.
                m_Action = m_ActionsDataGridView.SelectedRows[0].DataBoundItem as ActionLocal;

                m_ActionNameTextBox.Text = m_Action.Name;
                m_ActionCommandsListBox.SelectedItem = m_Action.Command;

                ActionCommandTypes actionCommand = ActionCommandOptions.ConvertFromString(m_Action.Command);

                // Jumps to the first command-specific page for the row's command and points its
                // Back button to the actions page, skipping the command page.
                if (Action.EnableAreaSelection(actionCommand))
                {
                    List<Area> areaList = new List<Area>();

                    if (m_Action != null)
                    {
                        // Reads the area list and arm-only flag from the row's Tag dictionary and
                        // rebuilds the tree with those areas checked.
                        areaList = (m_Action.Tag as Dictionary<string, object>)["AreaList"] as List<Area>;
                        chkArmOnlyIfAreaIsReadyToArm.Checked = bool.Parse((m_Action.Tag as Dictionary<string, object>)["ArmOnlyIfAreaIsArm"].ToString());

                    }

                    trvAreas.Nodes.Clear();

                    AddEditAreas(areaList, true);

                    m_WizardControl.SelectedPage = m_ControlPageAreaSelection;
                    m_ControlPageAreaSelection.PreviousPage = m_ControlPageActions;
                }
                else if (Action.EnableOutputSelection(actionCommand))
                {
                    // The OnPeriod value may be a seconds count or a time string; a failed int
                    // parse leaves period at 0.
                    Dictionary<string, object> areaActionInfo = m_Action.Tag as Dictionary<string, object>;
                    int period = 0;
                    int.TryParse(areaActionInfo["OnPeriod"].ToString(), out period);
                    DateTime range = new DateTime();
                    range = DateTime.Today.Date + new TimeSpan(0, 0, period);

                    // Period 0 from text other than "0" means the value was not an integer, so the
                    // stored text is shown unchanged.
                    if ((period == 0) && (areaActionInfo["OnPeriod"].ToString() != "0"))
                    {
                        m_OffTimerTextBoxHms.Text = areaActionInfo["OnPeriod"].ToString();
                    }
                    else
                    {
                        // Otherwise the seconds are added to today's midnight and shown with
                        // DateTime.ToString; for example "5400" shows today's date at 01:30:00 in
                        // the current culture's format.
                        m_OffTimerTextBoxHms.Text = range.ToString();
                    }

                    LoadOutputList();

                    m_WizardControl.SelectedPage = m_ControlPageOutputSelection;
                    m_ControlPageOutputSelection.PreviousPage = m_ControlPageActions;
                }
                else if (Action.EnableIPSelection(actionCommand))
                {
                    // Rebuilds the IP list with each program checked when it appears in the row's
                    // Tag list.
                    List<InternalProgramTypes> oipInfo = m_Action.Tag as List<InternalProgramTypes>;

                    m_IPCheckedListBox.Items.Clear();

                    foreach (InternalProgramTypes ip in Enum.GetValues(typeof(InternalProgramTypes)))
                    {
                        // The Tag must hold a List<InternalProgramTypes> here, since Contains is
                        // called on it for every value.
                        m_IPCheckedListBox.Items.Add(InternalProgramOptions.ConvertToString(ip), oipInfo.Contains(ip));
                    }

                    m_WizardControl.SelectedPage = m_ControlPageIP;
                    m_ControlPageIP.PreviousPage = m_ControlPageActions;
                }
                else
                {
                    m_WizardControl.SelectedPage = m_ControlPageActionCommonInfo;
                    m_ControlPageActionCommonInfo.PreviousPage = m_ControlPageActions;
                }
            }
        }

        /// <summary>
        /// Recursively adds the contained areas of a Level2Area as child nodes under that area's
        /// node. Nodes are matched by their text name, so areas with the same name attach to the
        /// first matching node.
        /// </summary>
        private void AddAreaContained(Level2Area l2area, List<Area> areas, bool edit)
        {

            for (int i = 0; i < l2area.ContainedAreaListPP.Count; i++)
            {
                TreeNode treeNodeSub = new TreeNode(l2area.ContainedAreaListPP[i].ToString());
                treeNodeSub.Name = l2area.ContainedAreaListPP[i].ToString();

                string name = l2area.ToString();

                // The search covers the whole tree, including child nodes, so nested parents are
                // found at any depth.
                TreeNode[] foundControls = trvAreas.Nodes.Find(name, true);

                if (foundControls.Length > 0)
                {
                    if (edit)
                    {
                        // Child nodes get the same edit-mode check state as root nodes.
                        treeNodeSub.Checked = areas.Contains(l2area.ContainedAreaListPP[i]);
                    }
                    foundControls[0].Nodes.Add(treeNodeSub);
                }

                // Recursion runs even when the parent node wasn't found; the grandchildren then
                // also find no parent node and are skipped.
                if (l2area.ContainedAreaListPP[i].ContainedAreaListPP.Count > 0)
                {
                    AddAreaContained(l2area.ContainedAreaListPP[i], areas, edit);
                }
            }
        }

        /// <summary>
        /// Called when the delete action button is clicked.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void OnDeleteActionButtonClick(object sender, EventArgs e)
        {
            // Asks once for all selected rows, then removes each row's bound item from the
            // BindingList, which also drops the row from the grid.
            if (m_ActionsDataGridView.SelectedRows.Count > 0)
            {
                if (ShowMessageBox(GlobalizedResourceManager.GetString("DeleteScheduleActionsConfirmText"), GlobalizedResourceManager.GetString("DeleteConfirmCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // The DataSource list is fetched on each pass and must be the BindingList of
                    // local actions.
                    foreach (DataGridViewRow selectedRow in m_ActionsDataGridView.SelectedRows)
                    {
                        BindingList<ActionLocal> boundActionList = m_ActionsDataGridView.DataSource as BindingList<ActionLocal>;
                        boundActionList.Remove(selectedRow.DataBoundItem as ActionLocal);
                    }

                    // Afterwards Next, edit and delete are enabled only while at least one action
                    // remains.
                    m_ControlPageActions.NextEnabled = (m_ActionsDataGridView.Rows.Count > 0);

                    if (m_ActionsDataGridView.Rows.Count > 0)
                    {
                        m_EditActionButton.Enabled = true;
                        m_DeleteActionButton.Enabled = true;
                    }
                    else
                    {
                        m_EditActionButton.Enabled = false;
                        m_DeleteActionButton.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Called when a cell is double clicked on the grid view.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void m_ActionsDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click goes through the edit path, which does nothing unless exactly one row
            // is selected.
            OnEditActionButtonClick(sender, e);
        }

        /// <summary>
        /// Called when the Action Commands page is loaded.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void OnActionCommandPageLoad(object sender, EventArgs e)
        {
            // Back from the command page always returns to the actions list.
            m_ControlPageActionCommand.PreviousPage = m_ControlPageActions;
        }

        /// <summary>
        /// Called when the selected action command is changed.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void OnActionCommandsListBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // Routes Next by command, checked in this order: area selection, output selection,
            // internal programs, else the common action info page.
            if (m_ActionCommandsListBox.SelectedItem != null)
            {
                ActionCommandTypes actionCommand = ActionCommandOptions.ConvertFromString(m_ActionCommandsListBox.SelectedItem.ToString());

                if (Action.EnableAreaSelection(actionCommand))
                {
                    m_ControlPageActionCommand.NextPage = m_ControlPageAreaSelection;
                }
                else if (Action.EnableOutputSelection(actionCommand))
                {
                    m_ControlPageActionCommand.NextPage = m_ControlPageOutputSelection;
                }
                else if (Action.EnableIPSelection(actionCommand))
                {
                    m_ControlPageActionCommand.NextPage = m_ControlPageIP;
                }
                else
                {
                    m_ControlPageActionCommand.NextPage = m_ControlPageActionCommonInfo;
                }

                m_ControlPageActionCommand.NextEnabled = true;
            }
            else
            {
                // With no command selected, Next stays disabled.
                m_ControlPageActionCommand.NextEnabled = false;
            }
        }

        #endregion
    }
}
