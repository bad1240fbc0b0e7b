using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Xml.Serialization;
using Ixdalin.Utilities.Reflection;
using log4net;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Represents a schedule of activation times for an IDevice.
    /// A day has a name, a first activation interval, an optional second
    /// interval, and an optional third interval. The each of the optional
    /// intervals are considered to be not set unless their stop times are greater
    /// than their start times.
    /// </summary>
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public class DayModel : DomainObject
    {
        /// <summary>
        /// One logger is shared by all instances; every log call below checks the level first so
        /// that message arguments are not formatted when the level is off.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private int m_Id;
        private string m_Name;
        private IStoresUsers m_BelongsTo;
        private TimeInterval m_FirstInterval = new TimeInterval();
        private TimeInterval m_SecondInterval = new TimeInterval();
        private TimeInterval m_ThirdInterval = new TimeInterval();
        private IList<TimeModelDay> m_TimeModelDayList = new List<TimeModelDay>();
        private IList<Holiday> m_HolidayList = new List<Holiday>();
        private List<Guid> m_TimeModelDayListGuids = new List<Guid>();
        private List<String> m_HolidayNames = new List<String>();

        #region Constructors
        /// <summary>
        /// Add DefaultConstructor to build class for deserializer;
        /// </summary>
        protected DayModel()
        {
        }

        /// <summary>
        /// Initializes all the properties.
        /// </summary>
        /// <param name="name">The name of the day.</param>
        /// <param name="userStore">The user store.</param>
        public DayModel(string name, IStoresUsers userStore) : this(name, userStore, new TimeInterval(), new TimeInterval(), new TimeInterval()) {}

        /// <summary>
        /// Initializes all the properties.
        /// </summary>
        /// <param name="name">The name of the day.</param>
        /// <param name="userStore">The user store.</param>
        /// <param name="firstTimeInterval">The first day interval.</param>
        public DayModel(string name, IStoresUsers userStore, TimeInterval firstTimeInterval) :
            this(name, userStore, firstTimeInterval, new TimeInterval(), new TimeInterval()) {}

        /// <summary>
        /// Initializes all the properties.
        /// </summary>
        /// <param name="name">The name of the day.</param>
        /// <param name="userStore">The user store.</param>
        /// <param name="firstTimeInterval">The first day interval.</param>
        /// <param name="secondTimeInterval">The second day interval.</param>
        public DayModel(string name, IStoresUsers userStore, TimeInterval firstTimeInterval, TimeInterval secondTimeInterval) :
            this(name, userStore, firstTimeInterval, secondTimeInterval, new TimeInterval()) {}

        /// <summary>
        /// Initializes all the properties.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="userStore">The userStore.</param>
        /// <param name="firstInterval">The first day interval.</param>
        /// <param name="secondInterval">The second day interval.</param>
        /// <param name="thirdInterval">The third day interval.</param>
        public DayModel(string name, IStoresUsers userStore, TimeInterval firstInterval, TimeInterval secondInterval, TimeInterval thirdInterval)
            : base(userStore.DefaultValuesResourceManager)
        {
            // Intervals are validated before the name is set and before the day joins the store,
            // so an overlap exception leaves no half-built day in the store.
            SetIntervals(firstInterval, secondInterval, thirdInterval);
            // The name goes straight into the field. The duplicate-name check then happens once,
            // in the BelongsTo setter on the next line.
            this.m_Name = name;
            // If the store already has another day with this name, this throws, and the new day is
            // not added.
            this.BelongsTo = userStore; // Call the setter so the day is added to user store.
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the ID. This is an auto-generated value by NHibernate.
        /// </summary>
        /// <value>The m_Id.</value>
        [Browsable(false)]
        [XmlIgnore]
        public virtual int Id
        {
            get { return m_Id; }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The m_Name.</value>
        [PropertyValidator(typeof(PropertyValidatorStringMinMaxByteLength), 1, 64, new Char[]{'"', '@'})]
        public virtual string Name
        {
            get { return m_Name; }
            set
            {
                // Assigning the current name again is a no-op. It neither checks for duplicates
                // nor marks the store dirty.
                if (m_Name != value)
                {
                    if (m_BelongsTo != null)
                    {
                        // Names must be unique within the owning store. A day with no store can
                        // take any name.
                        if (m_BelongsTo.DayModelListPP.Exists(delegate(DayModel dm) { return dm != this && dm.Name == value;}))
                        {
                            // The exception is thrown before the field changes, so a rejected name
                            // leaves the old one in place.
                            throw new ApplicationException(String.Format(GlobalizedResourceManager.GetString("DuplicateNameErrorText"), value));
                        }
                        SetUserDatabaseObjectsDirty();
                    }
                    m_Name = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the BelongsTo.
        /// </summary>
        /// <value>The m_BelongsTo.</value>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual IStoresUsers BelongsTo
        {
            get { return m_BelongsTo; }
            set
            {
                if (m_BelongsTo != value)
                {
                    // The duplicate check runs before the day leaves its old store, so a rejected
                    // move leaves the day where it was.
                    if( value != null && value.DayModelListPP.Exists(delegate(DayModel dm) { return dm != this && dm.Name == Name; }))
                    {
                        throw new ApplicationException(String.Format(GlobalizedResourceManager.GetString("DuplicateNameErrorText"), Name));
                    }
                    if (m_BelongsTo != null)
                    {
                        // The old store is marked dirty while the field still points to it,
                        // because SetUserDatabaseObjectsDirty writes through m_BelongsTo.
                        SetUserDatabaseObjectsDirty();
                        m_BelongsTo.RemoveDayModel(this);
                    }
                    if (value != null)
                    {
                        value.AddDayModel(this);
                        // The new store is flagged directly, since m_BelongsTo is assigned only on
                        // the next line.
                        value.UserDatabaseObjectsDirty = true;
                    }
                    m_BelongsTo = value;
                }
            }
        }

        /// <summary>
        /// Gets the FirstInterval.
        /// </summary>
        /// <value>The m_FirstInterval.</value>
        [Browsable(false)]
        [XmlIgnore]
        public virtual TimeInterval FirstInterval
        {
            get { return m_FirstInterval; }
        }

        /// <summary>
        /// Gets the SecondInterval.
        /// </summary>
        /// <value>The m_SecondInterval.</value>
        [Browsable(false)]
        [XmlIgnore]
        public virtual TimeInterval SecondInterval
        {
            get { return m_SecondInterval; }
        }

        /// <summary>
        /// Gets the ThirdInterval.
        /// </summary>
        /// <value>The m_ThirdInterval.</value>
        [Browsable(false)]
        [XmlIgnore]
        public virtual TimeInterval ThirdInterval
        {
            get { return m_ThirdInterval; }
        }

        /// <summary>
        /// Gets the last, i.e., greatest, interval.
        /// </summary>
        /// <value>The last interval.</value>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual TimeInterval LastInterval
        {
            get
            {
                // An unset interval in the middle is skipped. If neither later interval is set,
                // the first interval is returned even when it is unset itself.
                if (ThirdInterval.IsSet)
                {
                    return m_ThirdInterval;
                }
                if (SecondInterval.IsSet)
                {
                    return m_SecondInterval;
                }
                return m_FirstInterval;
            }
        }

        /// <summary>
        /// Convenience property for the <see cref="FirstInterval"/>, <see cref="SecondInterval"/> and <see cref="ThirdInterval"/>.
        /// </summary>
        /// <value>The intervals.</value>
        [ReflectionIgnore(true)]
        [TypeConverter(typeof(EditButtonConverter))]
        [Editor(typeof(DayModelEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [XmlIgnore]
        public virtual List<TimeInterval> Intervals
        {
            // Returns a new list each time, so adding to or removing from it does not change the
            // day.
            get { return new List<TimeInterval>(new TimeInterval[] { FirstInterval, SecondInterval, ThirdInterval }); }
            set
            {
                // The value must hold at least three items; only indexes 0 to 2 are read. Nothing
                // is marked dirty unless an interval really changed.
                if (!FirstInterval.Equals(value[0]) || !SecondInterval.Equals(value[1]) || !ThirdInterval.Equals(value[2]))
                {
                    // Validation runs inside SetIntervals before any field is assigned, so an
                    // overlap exception leaves all three intervals unchanged.
                    SetIntervals(value[0], value[1], value[2]);
                    SetUserDatabaseObjectsDirty();
                }
            }
        }

		[Browsable(false)]
        [ReflectionIgnore(true)]
        public virtual TimeInterval[] TimeIntervals
        {
            get { return Intervals.ToArray(); }
            // Goes through the Intervals setter, so the same validation and dirty marking apply.
            set { Intervals = new List<TimeInterval>(value); }
        }

        /// <summary>
        /// Gets the TimeModelDay list.
        /// </summary>
        /// <value>The TimeModelDay list.</value>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual IList<TimeModelDay> TimeModelDayList
        {
            get { return m_TimeModelDayList; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [XmlIgnore]
        public virtual List<TimeModelDay> TimeModelDayListPP
        {
            get { return new List<TimeModelDay>(TimeModelDayList); }
        }

        /// <summary>
        /// Gets or sets the TimeModelDayList array.
        /// This is necessary to prevent a circular serialization
        /// recursion between DayModels <- -> TimeModelDays.
        /// </summary>
        /// <value>The m_TimeModelDayList.</value>
        [Browsable(false)]
        [XmlArrayItem("TimeModelDay")]
        [XmlArray("TimeModelDays")]
        public virtual Guid[] TimeModelDayListGuids
        {
            get
            {
                List<Guid> timeModelDayListGuids = new List<Guid>();
                foreach (TimeModelDay tmd in TimeModelDayList)
                {
                    timeModelDayListGuids.Add(tmd.Guid);
                }
                return timeModelDayListGuids.ToArray();
            }
            set
            {
                // Only stores the GUIDs. AfterDeserialize turns them into TimeModelDay objects.
                m_TimeModelDayListGuids = new List<Guid>(value);
            }
        }

        public List<Guid> GetTimeModelDayListGuids()
        {
            return m_TimeModelDayListGuids;
        }

        /// <summary>
        /// Add a TimeModelDay to the day model.
        /// </summary>
        /// <param name="timeModelDay">The time model day to add.</param>
        public virtual TimeModelDay AddTimeModelDay(TimeModelDay timeModelDay)
        {
            // The Contains guard makes a repeated add a no-op and keeps the list free of
            // duplicates.
            if (!m_TimeModelDayList.Contains(timeModelDay))
            {
                m_TimeModelDayList.Add(timeModelDay);
                // Sets the back-reference so both sides of the link agree.
                timeModelDay.DayModel = this;
                SetUserDatabaseObjectsDirty();
            }
            return timeModelDay;
        }

        /// <summary>
        /// Removes the specified TimeModelDay from the day model.
        /// </summary>
        /// <param name="timeModelDay">The TimeModelDay to remove.</param>
        public virtual void RemoveTimeModelDay(TimeModelDay timeModelDay)
        {
            if (m_TimeModelDayList.Contains(timeModelDay))
            {
                m_TimeModelDayList.Remove(timeModelDay);
                // Clears the back-reference only when the day was actually in the list.
                timeModelDay.DayModel = null;
                SetUserDatabaseObjectsDirty();
            }
        }

        /// <summary>
        /// Gets the HolidayList.
        /// </summary>
        /// <value>Holiday List.</value>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual IList<Holiday> HolidayList
        {
            get { return m_HolidayList; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [XmlIgnore]
        public virtual List<Holiday> HolidayListPP
        {
            get { return new List<Holiday>(HolidayList); }
        }

        /// <summary>
        /// Gets or sets the HolidayList array.
        /// This is necessary to prevent one circular serialization
        /// recursion between DayModels <- -> Holidays.
        /// </summary>
        /// <value>The m_HolidayList.</value>
        [Browsable(false)]
        [XmlArrayItem("Holiday")]
        [XmlArray("Holidays")]
        public virtual String[] HolidayNames
        {
            get
            {
                List<String> holidayNames = new List<String>();
                foreach (Holiday h in HolidayListPP)
                {
                    holidayNames.Add(h.Name);
                }
                return holidayNames.ToArray();
            }
            set
            {
                // Only stores the names. AfterDeserialize turns them into Holiday objects.
                m_HolidayNames = new List<String>(value);
            }
        }

        public List<String> GetHolidayNames()
        {
            return m_HolidayNames;
        }

        /// <summary>
        /// Add an Holiday to the day model.
        /// </summary>
        /// <param name="holiday">The Holiday to add.</param>
        public virtual Holiday AddHoliday(Holiday holiday)
        {
            // The Contains guard makes a repeated add a no-op. The holiday's AccessTimes then
            // points back at this day.
            if (!m_HolidayList.Contains(holiday))
            {
                m_HolidayList.Add(holiday);
                holiday.AccessTimes = this;
                SetUserDatabaseObjectsDirty();
            }
            return holiday;
        }

        /// <summary>
        /// Removes the specified Holiday from the day model.
        /// </summary>
        /// <param name="holiday">The Holiday to remove.</param>
        public virtual void RemoveHoliday(Holiday holiday)
        {
            if (m_HolidayList.Contains(holiday))
            {
                m_HolidayList.Remove(holiday);
                holiday.AccessTimes = null;
                SetUserDatabaseObjectsDirty();
            }
        }
        public void SetUserDatabaseObjectsDirty()
        {
            if (m_BelongsTo != null)
            {
                m_BelongsTo.UserDatabaseObjectsDirty = true;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Called by serializer.
        /// </summary>
        /// <param name="belongsTo">The BelongsTo instance.</param>
        internal virtual void AfterDeserialize(IStoresUsers belongsTo)
        {
            // Assigns the field directly, not the BelongsTo setter, so the day is not added to the
            // store again and nothing is marked dirty.
            m_BelongsTo = belongsTo;
            foreach (Guid dayGuid in m_TimeModelDayListGuids)
            {
                bool found = false;
                // Searches every time model in the store. The first TimeModelDay with a matching
                // GUID wins.
                foreach (TimeModel tm in belongsTo.TimeModelListPP)
                {
                    TimeModelDay timeModDay = tm.TimeModelDayListPP.Find(delegate(TimeModelDay tmd) { return tmd.Guid == dayGuid; });
                    if (timeModDay != null)
                    {
                        found = true;
                        m_TimeModelDayList.Add(timeModDay);
                        break;
                    }
                }
                // A GUID with no match is logged and skipped, so the list can come out shorter
                // than the serialized data.
                if (!found && m_Logger.IsErrorEnabled)
                {
                    m_Logger.ErrorFormat("TimeModelDay '{0}' was not found", dayGuid);
                }
            }
            foreach (String name in m_HolidayNames)
            {
                // Holidays are matched by name; the first holiday with that name wins. An
                // unmatched name is logged and dropped.
                Holiday h = belongsTo.HolidayListPP.Find(delegate(Holiday holiday) { return holiday.Name == name; });
                if (h != null)
                {
                    m_HolidayList.Add(h);
                }
                else if (m_Logger.IsErrorEnabled)
                {
                    m_Logger.ErrorFormat("Holiday '{0}' was not found", name);
                }
            }
        }

        public virtual void Destroy()
        {
            // Detaching from the store removes the day from the store's list and marks the store
            // dirty.
            BelongsTo = null;
        }

        /// <summary>
        /// Gets the total time activated according to this DayModel.
        /// </summary>
        /// <returns></returns>
        public virtual TimeSpan GetDuration()
        {
            // Only set intervals count. An unset interval in the middle is left out, and its
            // neighbours become adjacent.
            List<TimeInterval> intervals = new List<TimeInterval>();
            if (FirstInterval.IsSet)
            {
                intervals.Add(FirstInterval);
            }
            if (SecondInterval.IsSet)
            {
                intervals.Add(SecondInterval);
            }
            if (ThirdInterval.IsSet)
            {
                intervals.Add(ThirdInterval);
            }
            return GetDuration(intervals);
        }

        private TimeSpan GetDuration(List<TimeInterval> intervals)
        {
            TimeSpan duration = new TimeSpan();

            // An empty list gives a zero TimeSpan.
            if (intervals.Count > 0)
            {
                // Generate filler/missing intervals
                List<TimeInterval> allTimeIntervals = new List<TimeInterval>();
                // The gap between each interval and the next is inserted as a filler, so the gaps
                // count toward the total. For example, 08:00–10:00 and 12:00–14:00 give 2 h + 2 h
                // filler + 2 h = 6 h, assuming Duration is stop minus start.
                for (int i = 0; i < intervals.Count - 1; i++)
                {
                    allTimeIntervals.Add(intervals[i]);
                    TimeInterval filler = new TimeInterval(intervals[i].StopTime, intervals[(i + 1)].StartTime);
                    allTimeIntervals.Add(filler);
                    if (m_Logger.IsDebugEnabled)
                    {
                        m_Logger.DebugFormat("Added Interval - Start: {0}; End: {1}; Duration: {2}", filler.StartTime, filler.StopTime, filler.Duration);
                    }
                }
                allTimeIntervals.Add(intervals[intervals.Count - 1]);

                // Add all to duration
                foreach (TimeInterval ti in allTimeIntervals)
                {
                    duration = duration.Add(ti.Duration);
                    if(m_Logger.IsDebugEnabled)
                    {
                        m_Logger.DebugFormat("Add Filler Duration[{2} to {3}] {1} for Current Total: {0}",
                                      duration, ti.Duration, ti.StartTime, ti.StopTime); 
                    }
                }
                if (m_Logger.IsDebugEnabled)
                {
                    m_Logger.DebugFormat("Total Duration: {0} hours", duration.TotalHours);
                }
            }

            return duration;
        }

        /// <summary>
        /// Sets all three TimeIntervals at once to make sure the Intervals
        /// don't overlap.
        /// </summary>
        /// <param name="firstInterval"></param>
        /// <param name="secondInterval"></param>
        /// <param name="thirdInterval"></param>
        public virtual void SetIntervals(TimeInterval firstInterval, TimeInterval secondInterval, TimeInterval thirdInterval)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Set Intervals for DayModel {0}", this);
            }
            List<TimeInterval> timeIntervals = new List<TimeInterval>();
            timeIntervals.Add(firstInterval);
            timeIntervals.Add(secondInterval);
            timeIntervals.Add(thirdInterval);
            ValidateIntervals(timeIntervals);
            m_FirstInterval = firstInterval;
            m_SecondInterval = secondInterval;
            m_ThirdInterval = thirdInterval;
        }

        public static void ValidateIntervals(List<TimeInterval> timeIntervals)
        {
            // Trailing unset intervals are removed from the caller's list. This changes the list
            // passed in, so callers must not rely on its count afterwards.
            for (int i = timeIntervals.Count - 1; i >= 0; i--)
            {
                if (timeIntervals[i].IsSet)
                {
                    break;
                }
                timeIntervals.Remove(timeIntervals[i]);
            }
            if (timeIntervals.Count > 0)
            {
                for (int i = 0; i < timeIntervals.Count - 1; i++)
                {
                    // A following interval that starts at 00:00:00 is exempt from the overlap
                    // check. Unset intervals left in the middle are still compared with their
                    // neighbours.
                    if (timeIntervals[i + 1].StartTime.ToString() != "00:00:00" && timeIntervals[i + 1].StartTime < timeIntervals[i].StopTime)
                    {
                        TimeIntervalsOverlapException ex = new TimeIntervalsOverlapException();
                        ex.PreviousTimeIntervalEndTime = timeIntervals[i].StopTime;
                        ex.CurrentTimeIntervalStartTime = timeIntervals[i + 1].StartTime;
                        // The exception carries both clashing times so the caller can report them.
                        throw ex;
                    }
                }
            }
        }

        public override string ToString()
        {
            return Name;
        }

        #endregion
    }
}
