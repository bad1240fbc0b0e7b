/*
 * Shows holidays in a WinForms control that pairs a month calendar with a Syncfusion schedule,
 * drawing each holiday date as an all-day appointment and, when a single holiday is loaded, its
 * set access-time intervals as timed appointments. Callers fill it through LoadHoliday or
 * LoadHolidays; both rebuild the schedule's data provider, bold the holiday dates on the calendar
 * and end in RefreshSchedule, which picks the shown days from the calendar selection. Calendar
 * changes and month-view item clicks also lead into RefreshSchedule. A double-click on the
 * schedule grid opens a HolidayWizard to create or edit a holiday and then raises HolidayAdded or
 * HolidayChanged. m_ClickDate carries the date of the last click on an empty spot into the create
 * path, and m_SingleHoliday decides both which appointments are built and which loader runs again
 * after an edit.
 */
namespace Ixdalin.VALMEMEX.Win.UI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Ixdalin.VALMEMEX.Domain;

    using Syncfusion.Schedule;
    using Syncfusion.Windows.Forms;
    using Syncfusion.Windows.Forms.Grid;
    using Syncfusion.Windows.Forms.Schedule;

    public class HolidayView : UserControl
    {
        /// <summary>
        /// Passes straight through to the schedule's visual style, which the constructor sets to
        /// Office2007Black.
        /// </summary>
        public Syncfusion.Windows.Forms.GridVisualStyles Office2007Theme
        {
            get { return this.m_Schedule.Appearance.VisualStyle; }
            set { this.m_Schedule.Appearance.VisualStyle = value; }
        }

        /// <summary>
        /// Raised with the Holiday built after the wizard is confirmed on an empty cell.
        /// </summary>
        public delegate void HolidayAddedHandler(object sender, Holiday e);

        /// <summary>
        /// Raised with the existing Holiday after the wizard has written the edits back into it.
        /// </summary>
        public delegate void HolidayChangedHandler(object sender, Holiday e);

        public HolidayView()
        {
            // Must run first, because every statement below uses controls that it creates.
            this.InitializeComponent();
            this.m_Calendar.DateChanged += new DateRangeEventHandler(this.OnCalendarDateChanged);
            this.m_Calendar.DateSelected += new DateRangeEventHandler(this.OnCalendarDateSelected);
            this.m_Schedule.ScheduleAppointmentClick += new ScheduleAppointmentClickEventHandler(this.OnScheduleAppointmentClick);
            this.m_Schedule.SetupContextMenu += new CancelEventHandler(this.OnScheduleSetupContextMenu);
            // The calendar, month view and week view all start on Sunday, so the day ranges
            // RefreshSchedule builds line up with the schedule's rows.
            this.m_Calendar.FirstDayOfWeek = Day.Sunday;
            m_Schedule.CaptionPanel.Visible = false;
            m_Schedule.NavigationPanel.Visible = false;
            m_Schedule.Appearance.AllDayItemFormat = "[subject]";
            m_Schedule.Appearance.DayItemFormat = "[subject] [starttime]-[endtime]";
            m_Schedule.Appearance.WeekMonthItemFormat = "[subject] [starttime]-[endtime]";
            m_Schedule.Appearance.MonthCalendarStartDayOfWeek = DayOfWeek.Sunday;
            m_Schedule.Appearance.WeekCalendarStartDayOfWeek = DayOfWeek.Sunday;
            m_Schedule.Appearance.MonthShowFullWeek = true;
            m_Schedule.Appearance.Hours24 = true;
            this.m_Schedule.Appearance.VisualStyle = GridVisualStyles.Office2007Black;

            this.m_Schedule.ScheduleType = ScheduleViewType.Month;
            // An empty provider gives the schedule a data source before any holiday is loaded;
            // LoadHoliday and LoadHolidays later swap in a new one.
            this.m_Schedule.DataSource = new ArrayListDataProvider();
            this.m_Schedule.DataSource.SaveOnCloseBehaviorAction = SaveOnCloseBehavior.Ask;
            // Shows the month of the calendar's current selection and attaches the grid
            // double-click handler.
            this.RefreshSchedule();
        }

        private void OnCalendarDateChanged(object sender, DateRangeEventArgs e)
        {
            this.RefreshSchedule();
        }

        private void OnCalendarDateSelected(object sender, DateRangeEventArgs e)
        {
            this.RefreshSchedule();
        }

        private void OnScheduleAppointmentClick(object sender, ScheduleAppointmentClickEventArgs e)
        {
            // A month-view click on an item sets a three-day selection around the clicked day; for
            // example, a click on the 10th selects the 9th to the 11th. That is a 2-day span, so
            // RefreshSchedule takes its short-range branch and shows those three days.
            if (e.Type == ScheduleViewType.Month && e.Item != null)
            {
                // They double-clicked on an item on the calendar, so change the selected dates
                // to reflect the holiday's actual dates, +1 day on either side
                this.m_Calendar.SelectionStart = e.ClickDateTime.Date.AddDays(-1);
                this.m_Calendar.SelectionEnd = e.ClickDateTime.Date.AddDays(1);
                this.RefreshSchedule();
            }
            else
            {
                // Any other click stores its time, which the double-click handler uses as the date
                // of a new holiday.
                this.m_ClickDate = e.ClickDateTime;
            }
            // Cancelling stops the schedule's own handling of the click in both branches.
            e.Cancel = true;
        }

        private void OnScheduleSetupContextMenu(object sender, CancelEventArgs e)
        {
            // An empty menu strip, together with the cancel, means a right-click on the schedule
            // shows no menu.
            this.m_Schedule.ContextMenuStrip = new ContextMenuStrip();
            e.Cancel = true;
        }

        private void OnScheduleCellDoubleClick(object sender, GridCellClickEventArgs e)
        {
            // Nothing happens for other mouse buttons or when the current panel is not editable.
            if (e.MouseEventArgs.Button == MouseButtons.Left && ValmemexSession.CurrentPanel.IsEditable)
            {
                ItemHitType hitType = ItemHitType.Cell;
                ScheduleAppointment item = this.m_Schedule.GetItemAtPoint(e.MouseEventArgs.Location, out hitType) as ScheduleAppointment;

                // No appointment under the pointer means an empty spot, so a new holiday is
                // created; otherwise the clicked holiday is edited.
                if (item == null)
                {
                    // The default name comes from the panel, based on the localized "Holiday"
                    // string.
                    string newName = ValmemexSession.CurrentPanel.GenerateNewHolidayName(Program.ResourceManager.GetString("Holiday"));
                    SpecialDay specialDay = new SpecialDay(newName, this.m_ClickDate);

                    using (HolidayWizard w = new HolidayWizard(specialDay))
                    {
                        if (w.ShowDialog(this) == DialogResult.OK)
                        {
                            // The Holiday is only built when the wizard returns OK; this path does
                            // not add it to the schedule, it only hands it to HolidayAdded
                            // subscribers.
                            Holiday holiday = new Holiday(ValmemexSession.CurrentPanel);
                            specialDay.UpdateHoliday(holiday);
                            if (this.HolidayAdded != null)
                            {
                                this.HolidayAdded(this, holiday);
                            }
                        }
                    }
                }
                else
                {
                    // Every appointment, interval ones included, has its Holiday in Tag (set in
                    // AddHolidayDates), so clicking an interval edits the whole holiday.
                    Holiday holiday = item.Tag as Holiday;
                    SpecialDay specialDay = new SpecialDay(holiday);

                    using (HolidayWizard w = new HolidayWizard(specialDay))
                    {
                        if (w.ShowDialog(this) == DialogResult.OK)
                        {
                            specialDay.UpdateHoliday(holiday);
                            // The view is rebuilt with the loader that matches the current mode,
                            // so the edited dates and intervals are shown again.
                            if (this.m_SingleHoliday)
                            {
                                this.LoadHoliday(holiday);
                            }
                            else
                            {
                                // In list mode the reload reads the panel's HolidayListPP, not the
                                // list last passed to LoadHolidays.
                                this.LoadHolidays(ValmemexSession.CurrentPanel.HolidayListPP);
                            }

                            if (this.HolidayChanged != null)
                            {
                                this.HolidayChanged(this, holiday);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns the calendar selection into the schedule's selected dates and updates the month
        /// label. The grid double-click handler is removed and then added again, so repeated calls
        /// keep exactly one subscription.
        /// </summary>
        private void RefreshSchedule()
        {
            var s = this.m_Calendar.SelectionStart;
            DateTime startSelection = s.Date;
            DateTime endSelection = this.m_Calendar.SelectionEnd.Date;
            List<DateTime> selectedDates = new List<DateTime>();

            // A span of 1 to 6 days shows every day from start to end inclusive. A single-day
            // selection (span 0) or a longer one falls through to the whole month.
            if (endSelection - startSelection >= new System.TimeSpan(1, 0, 0, 0) && endSelection - startSelection <= new System.TimeSpan(6, 0, 0, 0))
            {
                // Must be a week range, since they aren't allowed to select more than a week at a time
                for (DateTime iterateDate = startSelection; iterateDate <= endSelection; iterateDate = iterateDate.AddDays(1))
                {
                    selectedDates.Add(iterateDate);
                }
            }
            else
            {
                // Show the entire month in the schedule
                int month = startSelection.Month;

                // Walks from the first of the start date's month until the month changes; a start
                // in a 30-day month gives 30 dates.
                for (DateTime day = new DateTime(startSelection.Year, startSelection.Month, 1); day.Month == month; day = day.AddDays(1))
                {
                    selectedDates.Add(day);
                }
            }

            // Update the month label
            this.m_MonthLabel.Text = startSelection.ToString("MMMM, yyyy");

            ((ScrollControl)this.m_Schedule.GetScheduleHost()).BeginUpdate();
            // The clear and add run inside begin/end update calls on both the host grid and the
            // collection, so the schedule redraws once and not for each date.
            this.m_Schedule.Calendar.SelectedDates.BeginUpdate();
            this.m_Schedule.Calendar.SelectedDates.Clear();
            this.m_Schedule.Calendar.SelectedDates.AddRange(selectedDates);
            this.m_Schedule.Calendar.SelectedDates.EndUpdate();
            ((ScrollControl)this.m_Schedule.GetScheduleHost()).EndUpdate();

            // Attach a mouse event for "double-click"... a normal double-click is interpreted by the schedule to open the selected date
            ((GridControlBase)this.m_Schedule.GetScheduleHost()).CellDoubleClick -= new GridCellClickEventHandler(this.OnScheduleCellDoubleClick);
            ((GridControlBase)this.m_Schedule.GetScheduleHost()).CellDoubleClick += new GridCellClickEventHandler(this.OnScheduleCellDoubleClick);
        }

        /// <summary>
        /// For each date it adds one all-day appointment. In single-holiday mode it also adds up to
        /// three timed appointments, one for each access interval that is set. Each interval
        /// appointment gets its own label value so the kinds stay apart.
        /// </summary>
        private void AddHolidayDates(Holiday holiday, List<DateTime> holidayDates)
        {
            foreach (DateTime date in holidayDates)
            {
                // Add the basic holiday (also holds the ScheduleItem tag)
                ArrayListAppointment holidayAppointment = new ArrayListAppointment();
                holidayAppointment.StartTime = date;
                holidayAppointment.EndTime = date;
                // The subject is the holiday followed by its access times in parentheses, both as
                // their string forms.
                holidayAppointment.Subject = string.Format("{0} ({1})", holiday, holiday.AccessTimes);
                holidayAppointment.LabelValue = 6;
                holidayAppointment.AllDay = true;
                holidayAppointment.Tag = holiday;

                this.m_Schedule.DataSource.AddItem(holidayAppointment);

                if (this.m_SingleHoliday)
                {
                    // They selected a single holiday... Show the intervals on the calendar too...
                    // Add the first interval if it's set
                    if (holiday.AccessTimes.FirstInterval.IsSet)
                    {
                        holidayAppointment = new ArrayListAppointment();
                        // The date's short form and the interval's time text are joined with a
                        // space and parsed, so parsing depends on the current culture reading both
                        // parts back.
                        holidayAppointment.StartTime = DateTime.Parse(string.Format("{0} {1}", date.ToShortDateString(), holiday.AccessTimes.FirstInterval.StartTime));
                        holidayAppointment.EndTime = DateTime.Parse(string.Format("{0} {1}", date.ToShortDateString(), holiday.AccessTimes.FirstInterval.StopTime));
                        holidayAppointment.Subject = string.Format("{0} ({1})", holiday, GlobalizedResourceManager.GetString("FirstInterval"));
                        holidayAppointment.LabelValue = 1;
                        // The Tag lets a double-click on this interval find its holiday.
                        holidayAppointment.Tag = holiday;

                        this.m_Schedule.DataSource.AddItem(holidayAppointment);
                    }
                    if (holiday.AccessTimes.SecondInterval.IsSet)
                    {
                        holidayAppointment = new ArrayListAppointment();
                        holidayAppointment.StartTime = DateTime.Parse(string.Format("{0} {1}", date.ToShortDateString(), holiday.AccessTimes.SecondInterval.StartTime));
                        holidayAppointment.EndTime = DateTime.Parse(string.Format("{0} {1}", date.ToShortDateString(), holiday.AccessTimes.SecondInterval.StopTime));
                        holidayAppointment.Subject = string.Format("{0} ({1})", holiday, GlobalizedResourceManager.GetString("SecondInterval"));
                        holidayAppointment.LabelValue = 3;
                        holidayAppointment.Tag = holiday;

                        this.m_Schedule.DataSource.AddItem(holidayAppointment);
                    }
                    if (holiday.AccessTimes.ThirdInterval.IsSet)
                    {
                        holidayAppointment = new ArrayListAppointment();
                        holidayAppointment.StartTime = DateTime.Parse(string.Format("{0} {1}", date.ToShortDateString(), holiday.AccessTimes.ThirdInterval.StartTime));
                        holidayAppointment.EndTime = DateTime.Parse(string.Format("{0} {1}", date.ToShortDateString(), holiday.AccessTimes.ThirdInterval.StopTime));
                        holidayAppointment.Subject = string.Format("{0} ({1})", holiday, GlobalizedResourceManager.GetString("ThirdInterval"));
                        holidayAppointment.LabelValue = 2;
                        holidayAppointment.Tag = holiday;

                        this.m_Schedule.DataSource.AddItem(holidayAppointment);
                    }
                }
            }
        }

        public void LoadHoliday(Holiday holiday)
        {
            this.Cursor = Cursors.WaitCursor;
            // A null holiday changes nothing except the cursor.
            if (holiday != null)
            {
                this.m_SingleHoliday = true;

                // Each date here gets appointments and is bolded on the calendar.
                List<DateTime> holidayDates = holiday.AllDates;

                // Create the schedule
                this.m_Schedule.DataSource = new ArrayListDataProvider();
                // A new provider drops every appointment from earlier loads before this holiday's
                // appointments are added.
                this.m_Schedule.DataSource.SaveOnCloseBehaviorAction = SaveOnCloseBehavior.Ask;
                this.AddHolidayDates(holiday, holidayDates);

                // Bolding marks the holiday's dates in the calendar.
                this.m_Calendar.BoldedDates = holidayDates.ToArray();

                this.RefreshSchedule();
            }

            this.Cursor = Cursors.Default;
        }

        public void LoadHolidays(List<Holiday> holidays)
        {
            this.Cursor = Cursors.WaitCursor;
            // The flag is cleared before building, so AddHolidayDates adds only the all-day
            // appointments for each holiday.
            this.m_SingleHoliday = false;

            // Add each to the schedule
            // Create the schedule
            List<DateTime> allDates = new List<DateTime>();
            this.m_Schedule.DataSource = new ArrayListDataProvider();
            this.m_Schedule.DataSource.SaveOnCloseBehaviorAction = SaveOnCloseBehavior.Ask;

            // Dates from all holidays are collected, duplicates included, for bolding. An empty
            // list leaves an empty schedule and no bolded dates.
            foreach (Holiday holiday in holidays)
            {
                List<DateTime> holidayDates = holiday.AllDates;
                allDates.AddRange(holidayDates);
                this.AddHolidayDates(holiday, holidayDates);
            }

            this.m_Calendar.BoldedDates = allDates.ToArray();

            this.RefreshSchedule();
            this.Cursor = Cursors.Default;
        }

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose and only if it exists.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        #region Intialize components

        /// <summary> 
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>

        private void InitializeComponent()
        {
            this.m_ScrollingPanel = new System.Windows.Forms.Panel();
            this.m_MonthLabel = new System.Windows.Forms.Label();
            this.m_Calendar = new System.Windows.Forms.MonthCalendar();
            this.m_Schedule = new Syncfusion.Windows.Forms.Schedule.ScheduleControl();
            this.m_ScrollingPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_ScrollingPanel
            // 
            this.m_ScrollingPanel.AutoScroll = true;
            this.m_ScrollingPanel.AutoScrollMinSize = new System.Drawing.Size(775, 463);
            this.m_ScrollingPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_ScrollingPanel.Controls.Add(this.m_MonthLabel);
            this.m_ScrollingPanel.Controls.Add(this.m_Calendar);
            this.m_ScrollingPanel.Controls.Add(this.m_Schedule);
            this.m_ScrollingPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ScrollingPanel.Location = new System.Drawing.Point(0, 0);
            this.m_ScrollingPanel.MaximumSize = new System.Drawing.Size(777, 465);
            this.m_ScrollingPanel.Name = "m_ScrollingPanel";
            this.m_ScrollingPanel.Size = new System.Drawing.Size(777, 465);
            this.m_ScrollingPanel.TabIndex = 2;
            // 
            // m_MonthLabel
            // 
            this.m_MonthLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_MonthLabel.Location = new System.Drawing.Point(227, 0);
            this.m_MonthLabel.Name = "m_MonthLabel";
            this.m_MonthLabel.Size = new System.Drawing.Size(545, 27);
            this.m_MonthLabel.TabIndex = 5;
            this.m_MonthLabel.Text = "December, 2008";
            this.m_MonthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_Calendar
            // 
            this.m_Calendar.CalendarDimensions = new System.Drawing.Size(1, 3);
            this.m_Calendar.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_Calendar.Location = new System.Drawing.Point(0, 0);
            this.m_Calendar.Name = "m_Calendar";
            this.m_Calendar.TabIndex = 4;
            // 
            // m_Schedule
            // 
            this.m_Schedule.AllowAdjustAppointmentsWithMouse = false;
            this.m_Schedule.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(201)))), ((int)(((byte)(219)))));
            this.m_Schedule.Culture = new System.Globalization.CultureInfo("");
            this.m_Schedule.DataSource = null;
            this.m_Schedule.Location = new System.Drawing.Point(227, 30);
            this.m_Schedule.Name = "m_Schedule";
            this.m_Schedule.NavigationPanelFillWithCalendar = true;
            this.m_Schedule.NavigationPanelPosition = Syncfusion.Schedule.CalendarNavigationPanelPosition.Left;
            this.m_Schedule.ShowRoundedCorners = true;
            this.m_Schedule.Size = new System.Drawing.Size(545, 427);
            this.m_Schedule.TabIndex = 3;
            // 
            // HolidayView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.m_ScrollingPanel);
            this.Name = "HolidayView";
            this.Size = new System.Drawing.Size(777, 465);
            this.m_ScrollingPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Written by OnScheduleAppointmentClick for clicks that are not on a month-view item; read
        /// when a double-click creates a holiday.
        /// </summary>
        private DateTime m_ClickDate;
        /// <summary>
        /// True after LoadHoliday, false after LoadHolidays. It controls whether intervals are
        /// drawn and which loader runs after an edit.
        /// </summary>
        private bool m_SingleHoliday;

        public event HolidayAddedHandler HolidayAdded;

        public event HolidayChangedHandler HolidayChanged;

        private System.ComponentModel.IContainer components;
        private Panel m_ScrollingPanel;
        private Label m_MonthLabel;
        private MonthCalendar m_Calendar;
        private Syncfusion.Windows.Forms.Schedule.ScheduleControl m_Schedule;

        #endregion
    }
}
