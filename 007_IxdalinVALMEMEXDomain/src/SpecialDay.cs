/*
 * Holds the editable schedule of a special day, built either from a name and base date or from an
 * existing Holiday, and writes it back to a Holiday through UpdateHoliday. Repeat picks the rule:
 * a single date, a plain annual or monthly date taken from BaseDate, a Custom rule read from the
 * monthly or annual custom fields, or an offset from Easter. GetFirstOccurrenceRegardlessOfEndDate
 * turns the rule into a date on or after a given day through the private search helpers, and
 * GetFirstOccurrence adds the end-date check. The GetNext methods start that search from today or
 * from BaseDate, whichever is later, and GetDescription formats the rule as localized text.
 * BaseDate is shared, mutable state: UpdateHoliday and GetDescription can both rewrite it, so
 * later calls see the moved date.
 */
using System;
using System.ComponentModel;
using Ixdalin.MAP.Core;

namespace Ixdalin.VALMEMEX.Domain
{
    [TypeConverter(typeof(GlobalizedObjectConverter))]
	public class SpecialDay
	{
        private Holiday m_Holiday; // legacy holiday object

        private string m_Name;
		private DayModel m_AccessTimes;
		private int m_Priority;
		/// <summary>
		/// Anchors every rule. It is the single date for DoesNotRepeat, the month and day for
		/// Annually, the day for Monthly, and the lower bound that GetNextOccurrence searches from.
		/// </summary>
		private DateTime m_BaseDate;
        /// <summary>
        /// Selects the rule. m_SpecialDayCustomFrequency is read only when this is Custom.
        /// </summary>
        private SpecialDayRepeatTypes m_SpecialDayRepeat;
        private SpecialDayCustomFrequencyTypes m_SpecialDayCustomFrequency;
        
        /// <summary>
        /// Monthly custom rule. m_CustomRepeatMonthlyType chooses between a fixed day of month
        /// (m_CustomRepeatMonthlyDay) and the nth occurrence of a weekday.
        /// </summary>
        private SpecialDayCustomRepeatTypes m_CustomRepeatMonthlyType;
        private SpecialDayWeekdayTypes m_CustomRepeatMonthlyDayOfWeek;
        private SpecialDayWeekdayInstanceTypes m_CustomRepeatMonthlyDayOfWeekInstance;
        private int m_CustomRepeatMonthlyDay;

        /// <summary>
        /// Annual custom rule. m_CustomRepeatAnnuallyType chooses between the month and day of
        /// m_CustomRepeatAnnuallyDate and the nth weekday of
        /// m_CustomRepeatAnnuallyOnDayOfWeekMonth.
        /// </summary>
        private SpecialDayCustomRepeatTypes m_CustomRepeatAnnuallyType;
        private DateTime m_CustomRepeatAnnuallyDate;
        private SpecialDayWeekdayTypes m_CustomRepeatAnnuallyDayOfWeek;
        private SpecialDayWeekdayInstanceTypes m_CustomRepeatAnnuallyDayOfWeekInstance;
        private MonthTypes m_CustomRepeatAnnuallyOnDayOfWeekMonth;

        /// <summary>
        /// With RepeatUntil, GetFirstOccurrence refuses any occurrence after
        /// m_RangeOfOccurenceEndDate. With NoEndDate the end date is kept but never checked.
        /// </summary>
        private SpecialDayRangeOfOccurenceTypes m_RangeOfOccurence;
        private DateTime m_RangeOfOccurenceEndDate;
        /// <summary>
        /// Cast to int and handed to Holiday.GetNextEasterDate as the offset for Easter-based days.
        /// </summary>
        private EasterBasedSpecialDaysTypes m_OffsetFromEaster;

        /// <summary>
        /// Starts as a one-time day with priority 1 and no end date. Both custom rules are seeded
        /// from baseDate, so a later switch to Custom starts from the same day.
        /// </summary>
        public SpecialDay(string name, DateTime baseDate)
        {
            m_Name = name;
            this.BaseDate = baseDate;

            m_RangeOfOccurence = SpecialDayRangeOfOccurenceTypes.NoEndDate;
            m_RangeOfOccurenceEndDate = m_BaseDate;
            m_SpecialDayRepeat = SpecialDayRepeatTypes.DoesNotRepeat;
            m_Priority = 1;
           
            m_CustomRepeatAnnuallyType = SpecialDayCustomRepeatTypes.ByDay;
            m_CustomRepeatMonthlyType = SpecialDayCustomRepeatTypes.ByDayOfWeek;

            // For 15 March 2024, a Friday, the annual rule gets Friday, March and instance index 2
            // (days 15 to 21).
            m_CustomRepeatAnnuallyDayOfWeek = SpecialDayWeekdayOptions.ConvertFromDayOfWeek(this.BaseDate.DayOfWeek);
            m_CustomRepeatAnnuallyOnDayOfWeekMonth = MonthOptions.ConvertFromInt(this.BaseDate.Month);
            m_CustomRepeatAnnuallyDayOfWeekInstance = this.GetWeekdayInstanceFromDate(this.BaseDate);
            m_CustomRepeatAnnuallyDate = this.BaseDate;
            
            // The monthly rule gets the same weekday and instance, plus the plain day number, here
            // 15.
            m_CustomRepeatMonthlyDayOfWeek = SpecialDayWeekdayOptions.ConvertFromDayOfWeek(this.BaseDate.DayOfWeek);
            m_CustomRepeatMonthlyDayOfWeekInstance = this.GetWeekdayInstanceFromDate(this.BaseDate);
            m_CustomRepeatMonthlyDay = this.BaseDate.Day;

            m_SpecialDayRepeat = SpecialDayRepeatTypes.DoesNotRepeat;
            // Custom frequency defaults to Monthly here, while the Holiday constructor picks
            // Annually for one-time holidays.
            this.m_SpecialDayCustomFrequency = SpecialDayCustomFrequencyTypes.Monthly;
		}

        /// <summary>
        /// Maps a stored Holiday onto these settings and keeps it for the Holiday property. Fields
        /// that the holiday's frequency doesn't use are still derived from EarliestDate, so every
        /// rule has a starting point.
        /// </summary>
        public SpecialDay(Holiday holiday)
        {
            this.m_Holiday = holiday;
            m_Name = holiday.Name;
            m_AccessTimes = holiday.AccessTimes;
            m_Priority = holiday.Priority;

            BaseDate = holiday.EarliestDate;
            this.OffsetFromEaster = holiday.OffsetFromEaster;
            // A holiday tied to a weekday takes its weekday from OccursOnWeekday. Otherwise both
            // custom rules use the weekday of EarliestDate.
            if (holiday.RepeatsOnDayOfWeek())
            {
                this.m_CustomRepeatAnnuallyDayOfWeek = SpecialDayWeekdayOptions.ConvertFromWeekday(holiday.OccursOnWeekday);
                this.m_CustomRepeatMonthlyDayOfWeek = SpecialDayWeekdayOptions.ConvertFromWeekday(holiday.OccursOnWeekday);
            }
            else
            {
                this.m_CustomRepeatAnnuallyDayOfWeek = SpecialDayWeekdayOptions.ConvertFromDayOfWeek(holiday.EarliestDate.DayOfWeek);
                this.m_CustomRepeatMonthlyDayOfWeek = SpecialDayWeekdayOptions.ConvertFromDayOfWeek(holiday.EarliestDate.DayOfWeek);
            }
            this.m_CustomRepeatAnnuallyOnDayOfWeekMonth = MonthOptions.ConvertFromInt(holiday.EarliestDate.Month);
            // The instance index comes from the day of EarliestDate; for example, day 22 gives
            // index 3.
            this.m_CustomRepeatAnnuallyDayOfWeekInstance = this.GetWeekdayInstanceFromDate(holiday.EarliestDate);
            this.m_CustomRepeatAnnuallyDate = holiday.EarliestDate;

            this.m_CustomRepeatMonthlyDayOfWeekInstance = this.GetWeekdayInstanceFromDate(holiday.EarliestDate);
            this.m_CustomRepeatMonthlyDay = holiday.EarliestDate.Day;

            // One-time holidays become DoesNotRepeat. The Annually frequency set here is read only
            // if the rule is later switched to Custom.
            if (holiday.IsOneTimeHoliday())
            {
                m_SpecialDayRepeat = SpecialDayRepeatTypes.DoesNotRepeat;
                m_SpecialDayCustomFrequency = SpecialDayCustomFrequencyTypes.Annually;
            }
            else
            {
                // Each frequency maps to the matching simple rule. Yearly and Monthly also set the
                // custom frequency and pick ByDayOfWeek when the holiday repeats on a weekday. A
                // frequency with no case leaves the repeat field at its default.
                switch (holiday.Frequency)
                {
                    case HolidayFrequencyTypes.Yearly:
                        m_SpecialDayRepeat = SpecialDayRepeatTypes.Annually;
                        this.m_SpecialDayCustomFrequency = SpecialDayCustomFrequencyTypes.Annually;
                        if (holiday.RepeatsOnDayOfWeek())
                        {
                            this.m_CustomRepeatAnnuallyType = SpecialDayCustomRepeatTypes.ByDayOfWeek;
                        }
                        else
                        {
                            this.m_CustomRepeatAnnuallyType = SpecialDayCustomRepeatTypes.ByDay;
                        }
                        break;
                    case HolidayFrequencyTypes.Monthly:
                        m_SpecialDayRepeat = SpecialDayRepeatTypes.Monthly;
                        this.m_SpecialDayCustomFrequency = SpecialDayCustomFrequencyTypes.Monthly;
                        if (holiday.RepeatsOnDayOfWeek())
                        {
                            m_CustomRepeatMonthlyType = SpecialDayCustomRepeatTypes.ByDayOfWeek;
                        }
                        else
                        {
                            m_CustomRepeatMonthlyType = SpecialDayCustomRepeatTypes.ByDay;
                        }
                        break;
                    case HolidayFrequencyTypes.Easter:
                        m_SpecialDayRepeat = SpecialDayRepeatTypes.Easter;
                        break;
                }

                // Non-Easter holidays with an end date or a weekday rule are promoted to Custom.
                // UpdateHoliday writes OccursOnWeekday only for Custom, so a weekday rule would
                // otherwise be dropped, and GetDescription shows the end date only for Custom and
                // Easter.
                if (holiday.HasEndDate() || holiday.RepeatsOnDayOfWeek())
                {
                    if (holiday.Frequency != HolidayFrequencyTypes.Easter)
                    {
                        m_SpecialDayRepeat = SpecialDayRepeatTypes.Custom;
                    }
                }
            }
            // An end date becomes RepeatUntil with ValidThru as the limit. Otherwise the end date
            // defaults to EarliestDate and is not checked.
            if (holiday.HasEndDate())
            {
                m_RangeOfOccurence = SpecialDayRangeOfOccurenceTypes.RepeatUntil;
                this.m_RangeOfOccurenceEndDate = holiday.ValidThru;
            }
            else
            {
                this.m_RangeOfOccurence = SpecialDayRangeOfOccurenceTypes.NoEndDate;
                this.m_RangeOfOccurenceEndDate = holiday.EarliestDate;
            }
        }

        public Holiday Holiday
        {
            // Returns the Holiday passed to the second constructor; the name-and-date constructor
            // attaches none.
            get { return m_Holiday; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public DateTime BaseDate
        {
            // Stored as given, including the time of day. UpdateHoliday and GetDescription can
            // overwrite it.
            get { return m_BaseDate; }
            set { this.m_BaseDate = value; }
        }

        public DayModel AccessTimes
        {
            get { return m_AccessTimes; }
            set { m_AccessTimes = value; }
        }

        public int Priority
        {
            get { return m_Priority; }
            set { m_Priority = value; }
        }

        /// <summary>
        /// Choosing DoesNotRepeat, Annually or Monthly resets the range to NoEndDate, while Custom
        /// and Easter keep it. Set Repeat before RangeOfOccurence, or the reset undoes the range
        /// just chosen.
        /// </summary>
        public SpecialDayRepeatTypes Repeat
        {
            get { return m_SpecialDayRepeat; }
            set 
            {
                m_SpecialDayRepeat = value;
                switch (m_SpecialDayRepeat)
                {
                    case SpecialDayRepeatTypes.DoesNotRepeat:
                    case SpecialDayRepeatTypes.Annually:
                    case SpecialDayRepeatTypes.Monthly:
                        m_RangeOfOccurence = SpecialDayRangeOfOccurenceTypes.NoEndDate;
                        break;
                }
            }
        }

        public SpecialDayCustomFrequencyTypes CustomFrequency
        {
            get { return this.m_SpecialDayCustomFrequency; }
            set { this.m_SpecialDayCustomFrequency = value; }
        }

        public EasterBasedSpecialDaysTypes OffsetFromEaster
        {
            get { return this.m_OffsetFromEaster; }
            set { this.m_OffsetFromEaster = value; }
        }

        public SpecialDayRangeOfOccurenceTypes RangeOfOccurence
        {
            get { return this.m_RangeOfOccurence; }
            set { this.m_RangeOfOccurence = value; }
        }

        public DateTime RangeOfOccurenceEndDate
        {
            get { return this.m_RangeOfOccurenceEndDate; }
            set { this.m_RangeOfOccurenceEndDate = value; }
        }

        public SpecialDayCustomRepeatTypes CustomRepeatMonthlyType
        {
            get { return this.m_CustomRepeatMonthlyType; }
            set { this.m_CustomRepeatMonthlyType = value; }
        }

        public SpecialDayWeekdayTypes CustomRepeatMonthlyDayOfWeek
        {
            get { return this.m_CustomRepeatMonthlyDayOfWeek; }
            set { this.m_CustomRepeatMonthlyDayOfWeek = value; }
        }

        public SpecialDayWeekdayInstanceTypes CustomRepeatMonthlyDayOfWeekInstance
        {
            get { return this.m_CustomRepeatMonthlyDayOfWeekInstance; }
            set { this.m_CustomRepeatMonthlyDayOfWeekInstance = value; }
        }

        /// <summary>
        /// Not range-checked. GetNextMonthlyDate skips months where this day doesn't exist, so day
        /// 31 lands only in 31-day months.
        /// </summary>
        public int CustomRepeatMonthlyDay
        {
            get { return this.m_CustomRepeatMonthlyDay; }
            set { this.m_CustomRepeatMonthlyDay = value; }
        }

        public SpecialDayCustomRepeatTypes CustomRepeatAnnuallyType
        {
            get { return this.m_CustomRepeatAnnuallyType; }
            set { this.m_CustomRepeatAnnuallyType = value; }
        }

        public SpecialDayWeekdayTypes CustomRepeatAnnuallyDayOfWeek
        {
            get { return this.m_CustomRepeatAnnuallyDayOfWeek; }
            set { this.m_CustomRepeatAnnuallyDayOfWeek = value; }
        }

        public SpecialDayWeekdayInstanceTypes CustomRepeatAnnuallyDayOfWeekInstance
        {
            get { return this.m_CustomRepeatAnnuallyDayOfWeekInstance; }
            set { this.m_CustomRepeatAnnuallyDayOfWeekInstance = value; }
        }

        public MonthTypes CustomRepeatAnnuallyOnDayOfWeekMonth
        {
            get { return this.m_CustomRepeatAnnuallyOnDayOfWeekMonth; }
            set { this.m_CustomRepeatAnnuallyOnDayOfWeekMonth = value; }
        }

        /// <summary>
        /// Only the date part is kept, both on the way in and on the way out. The annual ByDay rule
        /// reads just its month and day.
        /// </summary>
        public DateTime CustomRepeatAnnuallyDate
        {
            get { return this.m_CustomRepeatAnnuallyDate.Date; }
            set { this.m_CustomRepeatAnnuallyDate = value.Date; }
        }

        /// <summary>
        /// Writes these settings into the given holiday in a fixed order: the common fields, then
        /// Frequency and EarliestDate per rule, then OccursOnWeekday, then the ValidFrom/ValidThru
        /// window. Custom rules by weekday also move BaseDate to the new EarliestDate.
        /// </summary>
        public void UpdateHoliday(Holiday holiday)
        {
            // Set the 3 parameters that an Easter-based holiday cannot change
            holiday.Name = this.m_Name;
            holiday.Priority = this.m_Priority;
            holiday.AccessTimes = m_AccessTimes;
            
            // Set the parameter that only an Easter-based holiday can change
            holiday.OffsetFromEaster = this.m_OffsetFromEaster;

            // EarliestDate starts as BaseDate; only the Custom weekday branches below replace it.
            holiday.EarliestDate = m_BaseDate;
            switch (m_SpecialDayRepeat)
            {
                // DoesNotRepeat is stored as Yearly. The one-day ValidFrom/ValidThru window set
                // below is what limits it to a single date.
                case SpecialDayRepeatTypes.DoesNotRepeat:
                case SpecialDayRepeatTypes.Annually:
                    holiday.Frequency = HolidayFrequencyTypes.Yearly;
                    break;
                case SpecialDayRepeatTypes.Monthly:
                    holiday.Frequency = HolidayFrequencyTypes.Monthly;
                    break;
                case SpecialDayRepeatTypes.Custom:
                    switch (this.m_SpecialDayCustomFrequency)
                    {
                        case SpecialDayCustomFrequencyTypes.Monthly:
                            holiday.Frequency = HolidayFrequencyTypes.Monthly;
                            if (this.CustomRepeatMonthlyType == SpecialDayCustomRepeatTypes.ByDayOfWeek)
                            {
                                // The date is the first day of the instance's window in BaseDate's
                                // month, not the weekday itself. For index 2 in March 2024 it is
                                // 15 March. The weekday travels separately in OccursOnWeekday.
                                holiday.EarliestDate = new DateTime(BaseDate.Year, BaseDate.Month, this.GetDayFromWeekdayInstance(this.CustomRepeatMonthlyDayOfWeekInstance));
                                BaseDate = holiday.EarliestDate;
                            }
                            break;
                        case SpecialDayCustomFrequencyTypes.Annually:
                            holiday.Frequency = HolidayFrequencyTypes.Yearly;
                            if (this.CustomRepeatAnnuallyType == SpecialDayCustomRepeatTypes.ByDayOfWeek)
                            {
                                // The instance's start day may not exist in the chosen month; for
                                // example, day 29 is missing from February 2023. In that case the
                                // date comes from GetNextOccurrence, which throws
                                // NoFutureDateException when a RepeatUntil end date has passed.
                                if (this.IsDateValid(BaseDate.Year, MonthOptions.ConvertToInt(this.CustomRepeatAnnuallyOnDayOfWeekMonth), this.GetDayFromWeekdayInstance(this.CustomRepeatAnnuallyDayOfWeekInstance)))
                                {
                                    holiday.EarliestDate = new DateTime(BaseDate.Year, MonthOptions.ConvertToInt(this.CustomRepeatAnnuallyOnDayOfWeekMonth), this.GetDayFromWeekdayInstance(this.CustomRepeatAnnuallyDayOfWeekInstance));
                                }
                                else
                                {
                                    holiday.EarliestDate = GetNextOccurrence();
                                }
                                // Writing EarliestDate back to BaseDate matters for the ValidThru
                                // step below, which reads m_BaseDate.
                                BaseDate = holiday.EarliestDate;
                            }
                            break;
                    }
                    break;
                case SpecialDayRepeatTypes.Easter:
                    holiday.Frequency = HolidayFrequencyTypes.Easter;
                    break;
            }


            // Make sure the day of the week to repeat on is set
            holiday.OccursOnWeekday = WeekdayTypes.Any;
            // Only Custom rules by weekday set a specific weekday. This condition is the same one
            // GetDayOfWeekToRepeatOn tests, so its Sunday fallback is never reached from here.
            if( this.m_SpecialDayRepeat == SpecialDayRepeatTypes.Custom )
            {
                if( (this.m_SpecialDayCustomFrequency == SpecialDayCustomFrequencyTypes.Annually &&
                    this.m_CustomRepeatAnnuallyType == SpecialDayCustomRepeatTypes.ByDayOfWeek) 
                    ||
                    (this.m_SpecialDayCustomFrequency == SpecialDayCustomFrequencyTypes.Monthly &&
                    this.m_CustomRepeatMonthlyType == SpecialDayCustomRepeatTypes.ByDayOfWeek) )
                {
                    holiday.OccursOnWeekday = this.GetDayOfWeekToRepeatOn();
                }
            }
            
            // At this point EarliestDate always equals m_BaseDate. The no-end-date branch
            // therefore sets ValidThru to the day before ValidFrom. Rebuilding from ticks keeps
            // the instant but gives DateTimeKind Unspecified.
            holiday.ValidFrom = holiday.EarliestDate;
            if (this.Repeat == SpecialDayRepeatTypes.DoesNotRepeat)
            {
                holiday.ValidThru = holiday.EarliestDate;
            }
            else if (this.m_RangeOfOccurence == SpecialDayRangeOfOccurenceTypes.NoEndDate)
            {
                // no end date is specified so assign a date of BaseDate.AddDays(-1) to the ValidThru field
                holiday.ValidThru = (new DateTime(new TimeSpan(m_BaseDate.Ticks).Ticks)).AddDays(-1);
            }
            else
            {
                holiday.ValidThru = m_RangeOfOccurenceEndDate;
            }
        }

        /// <summary>
        /// Tests whether year, month and day form a real date by building one, and treats any
        /// exception as invalid. For example, (2023, 2, 29) gives false and (2024, 2, 29) gives
        /// true.
        /// </summary>
        private bool IsDateValid(int year, int month, int day)
        {
            try
            {
                DateTime convertedDateTime = new DateTime(year, month, day);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Searches from BaseDate while it lies after today, otherwise from today's date, and
        /// applies the end date through GetFirstOccurrence. With BaseDate 1 June and today 10 March
        /// the search starts on 1 June; once that day has passed, it starts today.
        /// </summary>
        public DateTime GetNextOccurrence()
        {
            DateTime nextOccurrence;
            if (this.BaseDate > DateTime.Today.Date)
            {
                nextOccurrence = this.GetFirstOccurrence(this.BaseDate);
            }
            else
            {
                nextOccurrence = this.GetFirstOccurrence(DateTime.Today.Date);
            }

            return nextOccurrence;
        }

        /// <summary>
        /// Throws NoFutureDateException when RepeatUntil is set and the first occurrence falls
        /// after the end date. Exceptions from the search itself pass through unchanged.
        /// </summary>
        public DateTime GetFirstOccurrence(DateTime earliestDate)
		{
            DateTime firstOccurrence = this.GetFirstOccurrenceRegardlessOfEndDate(earliestDate);
            if (this.m_RangeOfOccurence == SpecialDayRangeOfOccurenceTypes.RepeatUntil &&
                firstOccurrence > this.m_RangeOfOccurenceEndDate)
            {
                throw new NoFutureDateException("Next Occurrence of Custom SpecialDay is in the Past");
            }

            return firstOccurrence;
		}

        /// <summary>
        /// Chooses its start the same way as GetNextOccurrence, but skips the end-date check.
        /// </summary>
        public DateTime GetNextOccurrenceRegardlessOfEndDate()
        {
            DateTime nextOccurrence;
            if (this.BaseDate > DateTime.Today.Date)
            {
                nextOccurrence = this.GetFirstOccurrenceRegardlessOfEndDate(this.BaseDate);
            }
            else
            {
                nextOccurrence = this.GetFirstOccurrenceRegardlessOfEndDate(DateTime.Today.Date);
            }

            return nextOccurrence;
        }

        /// <summary>
        /// Dispatches on Repeat to the search helpers, which return a date on or after
        /// earliestDate. A Repeat value or Custom sub-setting that no case matches returns BaseDate
        /// unchanged.
        /// </summary>
        public DateTime GetFirstOccurrenceRegardlessOfEndDate(DateTime earliestDate)
		{
            DateTime firstOccurrence = this.BaseDate;
			switch (this.Repeat)
			{
			    case SpecialDayRepeatTypes.DoesNotRepeat:
				    // A one-time day returns BaseDate itself, or throws NoFutureDateException when
				    // BaseDate lies before earliestDate.
				    if (this.BaseDate < earliestDate)
				    {
					    throw new NoFutureDateException("The SpecialDay DoesNotRepeat and its Date is in the Past");
				    }
				    break;
			    case SpecialDayRepeatTypes.Annually:
				    // Plain Annually and Monthly read month and day from BaseDate, not from the
				    // custom fields. Monthly starts in earliestDate's month: BaseDate day 5 with
				    // earliestDate 10 April gives 5 May.
				    firstOccurrence = this.GetNextAnnualDate(earliestDate.Year, this.BaseDate.Month, this.BaseDate.Day, earliestDate);
                    break;
				case SpecialDayRepeatTypes.Monthly:
					firstOccurrence = this.GetNextMonthlyDate(earliestDate.Year, earliestDate.Month, this.BaseDate.Day, earliestDate);
					break;
				case SpecialDayRepeatTypes.Custom:
                    switch (this.m_SpecialDayCustomFrequency)
                    {
                        case SpecialDayCustomFrequencyTypes.Monthly:
                            switch (this.m_CustomRepeatMonthlyType)
                            {
                                case SpecialDayCustomRepeatTypes.ByDay:
                                    // Custom monthly by day uses CustomRepeatMonthlyDay in place
                                    // of BaseDate's day.
                                    firstOccurrence = this.GetNextMonthlyDate(earliestDate.Year, earliestDate.Month, this.CustomRepeatMonthlyDay, earliestDate);
                                    break;
                                case SpecialDayCustomRepeatTypes.ByDayOfWeek:
                                    firstOccurrence = this.GetNextMonthlyDayOfWeekInstance(earliestDate.Year, earliestDate.Month, this.CustomRepeatMonthlyDayOfWeekInstance, this.CustomRepeatMonthlyDayOfWeek, earliestDate);
                                    break;
                            }
                            break;
                        case SpecialDayCustomFrequencyTypes.Annually:
                            switch (this.m_CustomRepeatAnnuallyType)
                            {
                                case SpecialDayCustomRepeatTypes.ByDay:
                                    firstOccurrence = this.GetNextAnnualDate(earliestDate.Year, this.CustomRepeatAnnuallyDate.Month, this.CustomRepeatAnnuallyDate.Day, earliestDate);
                                    break;
                                case SpecialDayCustomRepeatTypes.ByDayOfWeek:
                                    // Custom annual by weekday converts the stored month to a
                                    // number and searches year by year from earliestDate's year.
                                    firstOccurrence = this.GetNextAnnualDayOfWeekInstance(earliestDate.Year, MonthOptions.ConvertToInt(this.CustomRepeatAnnuallyOnDayOfWeekMonth), this.CustomRepeatAnnuallyDayOfWeekInstance, this.CustomRepeatAnnuallyDayOfWeek, earliestDate);
                                    break;
                            }
                            break;
                    }
                    break;
                case SpecialDayRepeatTypes.Easter:
                    firstOccurrence = Holiday.GetNextEasterDate(earliestDate.Year, (int)OffsetFromEaster);
                    // An Easter-based date in earliestDate's year that falls before earliestDate
                    // or BaseDate is replaced with the one in the following year.
                    if (firstOccurrence < earliestDate || firstOccurrence < this.BaseDate)
                    {
                        firstOccurrence = Holiday.GetNextEasterDate(earliestDate.Year + 1, (int)OffsetFromEaster);
                    }
                    break;
			}

            return firstOccurrence;
		}

        /// <summary>
        /// Builds a localized summary from format strings whose keys name their placeholders in
        /// order. The Custom annual-by-weekday case can reassign BaseDate. The Easter case calls
        /// GetNextOccurrence without catching its exceptions, so it can throw
        /// NoFutureDateException.
        /// </summary>
        public string GetDescription()
        {
            string description = string.Empty;
			
            switch (this.Repeat)
            {
                case SpecialDayRepeatTypes.DoesNotRepeat:
                    description = string.Format(GlobalizedResourceManager.GetString("HolidayDescription DATE"), this.BaseDate.ToShortDateString());
                    break;
                case SpecialDayRepeatTypes.Annually:
                    // The plain annual and monthly texts use BaseDate both for the repeated day
                    // and as the effective date.
                    description = string.Format(GlobalizedResourceManager.GetString("HolidayDescription MONTH DAY EFFECTIVEDATE"),
                        MonthOptions.ConvertFromInt(BaseDate.Month), BaseDate.Day, this.BaseDate.ToShortDateString());
                    break;
                case SpecialDayRepeatTypes.Monthly:
                    description = string.Format(GlobalizedResourceManager.GetString("HolidayDescription DAY EFFECTIVEDATE"), this.BaseDate.Day, this.BaseDate.ToShortDateString());
                    break;
                case SpecialDayRepeatTypes.Custom:
                    string nextOccurrence = string.Empty;
                    try
                    {
                        this.GetNextOccurrence().ToShortDateString();
                    }
                    catch (NoFutureDateException)
                    {
                        GlobalizedResourceManager.GetString("Never");
                    }
                    catch
                    {
                        throw;
                    }

                    // A Custom rule with any frequency other than Annually is described by its
                    // monthly settings.
                    if (this.CustomFrequency == SpecialDayCustomFrequencyTypes.Annually)
                    {
                        if (this.CustomRepeatAnnuallyType == SpecialDayCustomRepeatTypes.ByDay)
                        {
                            // The annual ByDay text reads month and day from BaseDate, not from
                            // CustomRepeatAnnuallyDate.
                            description = string.Format(GlobalizedResourceManager.GetString("HolidayDescription MONTH DAY EFFECTIVEDATE"),
                                MonthOptions.ConvertFromInt(BaseDate.Month), BaseDate.Day, this.BaseDate.ToShortDateString());
                        }
                        else
                        {
                            // Same validity test as in UpdateHoliday. When the instance's start
                            // day is missing from the chosen month in BaseDate's year, BaseDate
                            // moves to the next occurrence before its year is printed.
                            if (!this.IsDateValid(BaseDate.Year, MonthOptions.ConvertToInt(CustomRepeatAnnuallyOnDayOfWeekMonth), this.GetDayFromWeekdayInstance(CustomRepeatAnnuallyDayOfWeekInstance)))
                            {
                                BaseDate = this.GetNextOccurrence();
                            }
                            // The chosen month fills both the MONTH and the EFFECTIVEMONTH
                            // placeholders.
                            description = string.Format(GlobalizedResourceManager.GetString("HolidayDescription INSTANCE DAYOFWEEK MONTH EFFECTIVEMONTH EFFECTIVEYEAR"), GlobalizedResourceManager.GetEnumString(this.m_CustomRepeatAnnuallyDayOfWeekInstance), GlobalizedResourceManager.GetEnumString(this.m_CustomRepeatAnnuallyDayOfWeek), GlobalizedResourceManager.GetEnumString(this.m_CustomRepeatAnnuallyOnDayOfWeekMonth), GlobalizedResourceManager.GetEnumString(this.m_CustomRepeatAnnuallyOnDayOfWeekMonth), BaseDate.Year);
                        }
                    }
                    else if (this.CustomRepeatMonthlyType == SpecialDayCustomRepeatTypes.ByDay)
                    {
                        description = string.Format(GlobalizedResourceManager.GetString("HolidayDescription DAY EFFECTIVEDATE"), this.m_CustomRepeatMonthlyDay, this.BaseDate.ToShortDateString());
                    }
                    else
                    {
                        // The effective month and year come from BaseDate, not from the next
                        // occurrence.
                        description = string.Format(GlobalizedResourceManager.GetString("HolidayDescription INSTANCE DAYOFWEEK EFFECTIVEMONTH EFFECTIVEYEAR"), GlobalizedResourceManager.GetEnumString(this.m_CustomRepeatMonthlyDayOfWeekInstance), GlobalizedResourceManager.GetEnumString(this.m_CustomRepeatMonthlyDayOfWeek), MonthOptions.ConvertToString(MonthOptions.ConvertFromInt(BaseDate.Month)), BaseDate.Year);
                    }

                    // Only the Custom and Easter descriptions carry the end-date suffix. This
                    // matches the Repeat setter, which clears the range for the other rules.
                    if (this.m_RangeOfOccurence == SpecialDayRangeOfOccurenceTypes.RepeatUntil)
                    {
                        description = string.Format(GlobalizedResourceManager.GetString("HolidayDescriptionSuffix HOLIDAY_DESCRIPTION ENDDATE"), description, this.m_RangeOfOccurenceEndDate.ToShortDateString());
                    }
                    break;
                case SpecialDayRepeatTypes.Easter:
                    string easterString = string.Empty;
                    // An offset with no case here leaves easterString empty.
                    switch (this.OffsetFromEaster)
                    {
                        case EasterBasedSpecialDaysTypes.GoodFriday:
                            easterString = GlobalizedResourceManager.GetString("EasterBased.GoodFriday.Description");
                            break;
                        case EasterBasedSpecialDaysTypes.EasterSunday:
                            easterString = GlobalizedResourceManager.GetString("EasterBased.EasterSunday.Description");
                            break;
                        case EasterBasedSpecialDaysTypes.EasterMonday:
                            easterString = GlobalizedResourceManager.GetString("EasterBased.EasterMonday.Description");
                            break;
                        case EasterBasedSpecialDaysTypes.AscensionDay:
                            easterString = GlobalizedResourceManager.GetString("EasterBased.AscensionDay.Description");
                            break;
                        case EasterBasedSpecialDaysTypes.Whitsunday:
                            easterString = GlobalizedResourceManager.GetString("EasterBased.Whitsunday.Description");
                            break;
                        case EasterBasedSpecialDaysTypes.Whitmonday:
                            easterString = GlobalizedResourceManager.GetString("EasterBased.Whitmonday.Description");
                            break;
                        case EasterBasedSpecialDaysTypes.CorpusChristi:
                            easterString = GlobalizedResourceManager.GetString("EasterBased.CorpusChristi.Description");
                            break;
                    }
                    // The date shown is the next occurrence, not BaseDate.
                    description = string.Format(GlobalizedResourceManager.GetString("HolidayDescription EASTERBASEDDAY INSTANCE"), easterString, this.GetNextOccurrence().ToShortDateString());
                    if (this.m_RangeOfOccurence == SpecialDayRangeOfOccurenceTypes.RepeatUntil)
                    {
                        description = string.Format(GlobalizedResourceManager.GetString("HolidayDescriptionSuffix HOLIDAY_DESCRIPTION ENDDATE"), description, this.m_RangeOfOccurenceEndDate.ToShortDateString());
                    }
                    break;
            }

            return description;
        }

        /// <summary>
        /// Retries with the next year whenever the month/day does not exist in that year. For
        /// example, 29 February in 2023 throws, so the search moves on until the date can be built.
        /// A date earlier than earliestDate moves on to the next year in the same way.
        /// </summary>
        private DateTime GetNextAnnualDate(int year, int month, int day, DateTime earliestDate)
		{
			DateTime annualDate = DateTime.Today;
			bool calculationSucceeded = false;
			while (!calculationSucceeded)
			{
				try
				{
					// Example: month 2, day 29, from earliestDate 1 March 2024. The 2024 date is
					// too early, 2025 to 2027 throw, and 29 February 2028 is returned.
					annualDate = new DateTime(year, month, day);
					if (annualDate < earliestDate)
					{
						throw new ArgumentOutOfRangeException();
					}
					calculationSucceeded = true;
				}
                catch (ArgumentOutOfRangeException)
				{
					year++;
				}
			}
			return annualDate;
		}

        /// <summary>
        /// Keeps the day fixed and advances month by month, wrapping December into January of the
        /// next year, until the date exists and is not before earliestDate. Day 31 from 10 April
        /// 2024 skips April, which has 30 days, and returns 31 May 2024.
        /// </summary>
        private DateTime GetNextMonthlyDate(int year, int month, int day, DateTime earliestDate)
		{
			DateTime nextMonthlyDate = DateTime.Today;
			bool calculationSucceeded = false;
			while (!calculationSucceeded)
			{
				try
				{
                    nextMonthlyDate = new DateTime(year, month, day);
                    if (nextMonthlyDate < earliestDate)
					{
						throw new ArgumentOutOfRangeException();
					}
					calculationSucceeded = true;
				}
                catch (ArgumentOutOfRangeException)
				{
					if (month == 12)
					{
						month = 1;
						year++;
					}
					else
					{
						month++;
					}
				}
			}
			return nextMonthlyDate;
		}
		
        /// <summary>
        /// Finds the requested weekday in the seven-day window that begins at the instance's start
        /// day. A window starting on day 22 or earlier ends by day 28, so it always fits in the
        /// month and gets a single retry a year later. Only Fifth loops year by year, until a match
        /// exists on or after earliestDate.
        /// </summary>
        private DateTime GetNextAnnualDayOfWeekInstance(int year, int month, SpecialDayWeekdayInstanceTypes weekdayInstance, SpecialDayWeekdayTypes dayOfWeek, DateTime earliestDate)
		{
            int day = this.GetDayFromWeekdayInstance(weekdayInstance);
			DateTime nextDayOfWeekInstance = DateTime.Today.Date;
            if (weekdayInstance != SpecialDayWeekdayInstanceTypes.Fifth)
			{
                nextDayOfWeekInstance = this.GetDateForDayOfWeekInstance(year, month, day, dayOfWeek);
                if (nextDayOfWeekInstance < earliestDate.Date)
				{
                    nextDayOfWeekInstance = this.GetDateForDayOfWeekInstance(year + 1, month, day, dayOfWeek);
				}
			}
			else
			{
				bool calculationSucceeded = false;
				while (!calculationSucceeded)
				{
					try
					{
                        nextDayOfWeekInstance = this.GetDateForDayOfWeekInstance(year, month, day, dayOfWeek);
						if (nextDayOfWeekInstance < earliestDate.Date)
						{
							throw new ArgumentOutOfRangeException();
						}
						calculationSucceeded = true;
					}
				    catch (ArgumentOutOfRangeException)
					{
						year++;
					}
				}
			}
			return nextDayOfWeekInstance;
		}

        /// <summary>
        /// Monthly counterpart of the annual search. A miss before earliestDate retries once in the
        /// next month, wrapping December into January. Fifth loops month by month, skipping months
        /// whose window lacks the weekday or whose start day doesn't exist.
        /// </summary>
        private DateTime GetNextMonthlyDayOfWeekInstance(int year, int month, SpecialDayWeekdayInstanceTypes weekdayInstance, SpecialDayWeekdayTypes dayOfWeek, DateTime earliestDate)
		{
            int day = this.GetDayFromWeekdayInstance(weekdayInstance);
			DateTime date = DateTime.Today.Date;
            if (weekdayInstance != SpecialDayWeekdayInstanceTypes.Fifth)
			{
                date = this.GetDateForDayOfWeekInstance(year, month, day, dayOfWeek);
                if (date < earliestDate.Date)
				{
					if (month == 12)
					{
						month = 1;
						year++;
					}
					else
					{
						month++;
					}
                    date = this.GetDateForDayOfWeekInstance(year, month, day, dayOfWeek);
				}
			}
			else
			{
				bool calculationSucceeded = false;
				while (!calculationSucceeded)
				{
					try
					{
                        date = this.GetDateForDayOfWeekInstance(year, month, day, dayOfWeek);
						if (date < earliestDate.Date)
						{
							throw new ArgumentOutOfRangeException();
						}
						calculationSucceeded = true;
					}
					catch (ArgumentOutOfRangeException)
					{
						if (month == 12)
						{
							month = 1;
							year++;
						}
						else
						{
							month++;
						}
					}
				}
			}
            return date;
		}

        /// <summary>
        /// Walks forward one day at a time until the weekday matches, and throws
        /// ArgumentOutOfRangeException before stepping into the next month. The DateTime
        /// constructor raises the same exception for a missing day, so callers handle both in one
        /// catch. Example: starting on 29 April 2024 it checks Mon 29 and Tue 30, so asking for
        /// Wednesday throws.
        /// </summary>
        private DateTime GetDateForDayOfWeekInstance(int year, int month, int day, SpecialDayWeekdayTypes dayOfWeek)
		{
			DateTime dayOfWeekDate = new DateTime(year, month, day);
            while (SpecialDayWeekdayOptions.ConvertFromDayOfWeek(dayOfWeekDate.DayOfWeek) != dayOfWeek)
			{
				if (dayOfWeekDate.Month != dayOfWeekDate.AddDays(1).Month)
				{
					throw new ArgumentOutOfRangeException();
				}
				dayOfWeekDate = dayOfWeekDate.AddDays(1);
			}
			return dayOfWeekDate;
		}

        // For relative day of week sets
        private WeekdayTypes GetDayOfWeekToRepeatOn()
        {
            // Returns Any unless Repeat is Custom. A Custom rule that isn't by weekday falls back
            // to Sunday and so yields Sun.
            WeekdayTypes day = WeekdayTypes.Any;
            SpecialDayWeekdayTypes weekday = SpecialDayWeekdayTypes.Sunday;

            switch (this.Repeat)
            {
                case SpecialDayRepeatTypes.Custom:
                    if (this.m_SpecialDayCustomFrequency == SpecialDayCustomFrequencyTypes.Annually
                        && this.m_CustomRepeatAnnuallyType == SpecialDayCustomRepeatTypes.ByDayOfWeek)
                    {
                        weekday = this.m_CustomRepeatAnnuallyDayOfWeek;
                    }
                    else if (this.m_SpecialDayCustomFrequency == SpecialDayCustomFrequencyTypes.Monthly
                             && this.m_CustomRepeatMonthlyType == SpecialDayCustomRepeatTypes.ByDayOfWeek)
                    {
                        weekday = this.m_CustomRepeatMonthlyDayOfWeek;
                    }

                    day = this.ConvertToPanelWeekday(weekday);
                    break;
            }

            return day;
        }

        /// <summary>
        /// Maps the settings' weekday enum to the holiday's WeekdayTypes; a value with no case maps
        /// to Any.
        /// </summary>
        private WeekdayTypes ConvertToPanelWeekday(SpecialDayWeekdayTypes uiWeekday)
        {
            WeekdayTypes day = WeekdayTypes.Any;

            switch (uiWeekday)
            {
                case SpecialDayWeekdayTypes.Sunday:
                    day = WeekdayTypes.Sun;
                    break;
                case SpecialDayWeekdayTypes.Monday:
                    day = WeekdayTypes.Mon;
                    break;
                case SpecialDayWeekdayTypes.Tuesday:
                    day = WeekdayTypes.Tue;
                    break;
                case SpecialDayWeekdayTypes.Wednesday:
                    day = WeekdayTypes.Wed;
                    break;
                case SpecialDayWeekdayTypes.Thursday:
                    day = WeekdayTypes.Thu;
                    break;
                case SpecialDayWeekdayTypes.Friday:
                    day = WeekdayTypes.Fri;
                    break;
                case SpecialDayWeekdayTypes.Saturday:
                    day = WeekdayTypes.Sat;
                    break;
            }

            return day;
        }

        private SpecialDayWeekdayInstanceTypes GetWeekdayInstanceFromDate(DateTime date)
        {
            // The index is ceil(day / 7) - 1, so days 1-7 give 0, 8-14 give 1, 15-21 give 2, 22-28
            // give 3 and 29-31 give 4. For day 15: ceil(2.14) - 1 = 2.
            int weekInt = (int)Math.Ceiling((double)((double)date.Day / 7d)) - 1;
            return SpecialDayWeekdayInstanceOptions.ConvertFromInt(weekInt);
        }

        private int GetDayFromWeekdayInstance(SpecialDayWeekdayInstanceTypes instance)
        {
            // Goes the other way, giving the first day of the index's window as index * 7 + 1.
            // Index 1 gives 8, and a Monday search in March 2024 then walks Fri 8, Sat 9 and Sun
            // 10 to Mon 11.
            return (SpecialDayWeekdayInstanceOptions.ConvertToInt(instance) * 7) + 1;
        }
	}
}
