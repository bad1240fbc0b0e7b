using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;
using NHibernate;
using NHibernate.Cfg;
using log4net;
using Ixdalin.MAP.Core;
using Ixdalin.Utilities.Reflection;
using VisualHint.SmartPropertyGrid;


namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// VALMEMEX Holiday class.
	/// </summary>
	[TypeConverter(typeof(GlobalizedObjectConverter))]
	public class Holiday : DomainObject, IValidatable
	{
		#region Class data

		/// <summary>
		/// Amount of years of future dates returned if no end date exists
		/// </summary>
		public static readonly int AllDateNoEndDateYears = 20;

		/// <summary>
		/// log4net logger
		/// </summary>
		private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		#endregion


		#region Class attributes

		/// <summary>
		/// Holiday database identifier
		/// </summary>
		private int m_Id;

		/// <summary>
		/// Holiday Name
		/// </summary>
		private string m_Name;

		/// <summary>
		/// Access Times of Holiday
		/// </summary>
		private DayModel m_AccessTimes;

		/// <summary>
		/// Frequency of the occurance of the Holiday.
		/// </summary>
		private HolidayFrequencyTypes m_Frequency = HolidayFrequencyTypes.Yearly;

		private int m_Priority;

		/// <summary>
		/// Earliest date of the Holiday.
		/// </summary>
		private DateTime m_EarliestDate;

		/// <summary>
		/// Day of the week the Holiday falls on if any.
		/// </summary>
		private WeekdayTypes m_OccursOnWeekday = WeekdayTypes.Any;

		/// <summary>
		/// Date that Holiday is valid from.
		/// </summary>
		private DateTime m_ValidFrom;

		/// <summary>
		/// Date that Holiday is valid through.
		/// </summary>
		private DateTime m_ValidThru;

		/// <summary>
		/// List of Schedules that this Holiday belongs to.
		/// </summary>
		private IList<ScheduledAction> m_ScheduledActionList = new List<ScheduledAction>();

		/// <summary>
		/// List of timemodels that this Holiday belongs to.
		/// </summary>
		private IList<TimeModel> m_TimeModelList = new List<TimeModel>();

		/// <summary>
		/// Holiday description
		/// </summary>
		private string m_Description = string.Empty;

		/// <summary>
		/// date of next occurrence of this Holiday
		/// </summary>
		private string m_NextOccurrence = string.Empty;

		/// <summary>
		/// list of all dates for this Holiday
		/// </summary>
		private List<DateTime> m_AllDates = new List<DateTime>();

		/// <summary>
		/// generic BelongsTo type object
		/// </summary>
		private IStoresUsers m_BelongsTo;

		/// <summary>
		/// If Easter based Holiday use this factor to calculate Easter based date
		/// </summary>
		private EasterBasedSpecialDaysTypes m_OffsetFromEaster;


		/// <summary>
		/// Name of AccessTimes DayModel - Used for persistence only
		/// </summary>
		private string m_AccessTimesName = string.Empty;

		/// <summary>
		/// Names of ScheduledActions - Used for persistence only
		/// </summary>
		private List<string> m_ScheduledActionNames = new List<string>();
		
		/// <summary>
		/// Names of TimeModels - Used for persistence only
		/// </summary>
		private List<string> m_TimeModelNames = new List<string>();

		#endregion


		#region Constructors and Destructor

		protected Holiday()
		{} //end of class constructor

		/// <summary>
		/// Creates an instance of the <see cref="Holiday"/> type.
		/// </summary>
		/// <param name="userStore">user store</param>
		public Holiday(IStoresUsers userStore) : this()
		{
			BelongsTo = userStore;
		} //end of class constructor

		/// <summary>
		/// This constructor sets fields directly, so no recalculation or dirty marking happens for
		/// them. Only BelongsTo and AccessTimes go through their setters, which keeps the two-way
		/// links and the duplicate check. userStore must not be null, since the base call
		/// dereferences it.
		/// </summary>
		public Holiday(
			string name,
			IStoresUsers userStore,
			DayModel accessTimes,
			HolidayFrequencyTypes frequency,
			int priority,
			DateTime earliestDate,
			WeekdayTypes occursOnWeekday,
			DateTime validFrom,
			DateTime validThru)
            : base(userStore.DefaultValuesResourceManager)
		{
			m_Name = name;
			m_Frequency = frequency;
			m_Priority = priority;
			m_EarliestDate = earliestDate;
			m_OccursOnWeekday = occursOnWeekday;
			m_ValidFrom = validFrom;
			m_ValidThru = validThru;

			BelongsTo = userStore;
			AccessTimes = accessTimes;
		}  //end of class constructor
		#endregion


		#region Public Properties

		/// <summary>
		/// Use to set the database identity of the object (Use this Get-Only accessor)
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public virtual int Id
		{
			get 	{ return m_Id; }
		} //end of property Id


        /// <summary>
        /// reflection for the holiday name (PropertyGrid)
        /// </summary>
        [SortedProperty(1)]
		[PropertyValidator(typeof(PropertyValidatorStringMinMaxByteLength), new object[] { 1, 64, new char[] { '"', '@' } })]
		public virtual string Name
		{
			get { return m_Name; }
			set
			{
				if (m_Name != value && m_BelongsTo != null)
				{
					// The new name must not match any other holiday in the same store; a match
					// throws before the name changes. Without a store, any name is accepted and no
					// dirty flag is set.
					if (m_BelongsTo.HolidayListPP.Exists(delegate(Holiday holiday)
					{
						return (holiday != this && holiday.Name == value);
					}))
					{
						throw new ApplicationException(string.Format(GlobalizedResourceManager.GetString("DuplicateNameErrorText"), value));
					}
					SetUserDatabaseObjectsDirty();
				}
				m_Name = value;
			}
		} //end of property Name


		/// <summary>
		/// Sets the 'EasterBasedHoliday mode' Offset From Easter (Not shown in PropertyGrid)
		/// </summary>
		[Browsable(false)]
		public virtual EasterBasedSpecialDaysTypes OffsetFromEaster
		{
			get { return m_OffsetFromEaster; }
			set
			{
				if (m_OffsetFromEaster != value)
				{
					m_OffsetFromEaster = value;
					RecalculateDerivedProperties();
					SetUserDatabaseObjectsDirty();
				}
			}
		} //end of property OffsetFromEaster


		/// <summary>
		/// Gets and sets the user store the user is saved to
		/// </summary>
		[Browsable(false)]
		[ReflectionIgnore(true)]
		[XmlIgnore]
		public virtual IStoresUsers BelongsTo
		{
			get { return m_BelongsTo; }
			set
			{
				if (!ReferenceEquals(m_BelongsTo, value))
				{
					// The duplicate-name check runs before the holiday is detached from its old
					// store, so a failed move leaves both stores unchanged.
					if (value != null && value.HolidayListPP.Exists(delegate(Holiday holiday)
					{
						return (holiday != this && holiday.Name == Name);
					}))
					{
						throw new ApplicationException(string.Format(GlobalizedResourceManager.GetString("DuplicateNameErrorText"), Name));
					}

					// The old store is marked dirty before the holiday is removed from it, because
					// SetUserDatabaseObjectsDirty uses m_BelongsTo, which still points at the old
					// store here.
					if (m_BelongsTo != null)
					{
						SetUserDatabaseObjectsDirty();
						m_BelongsTo.RemoveHoliday(this);
					}

					if (value != null)
					{
						value.AddHoliday(this);
						value.UserDatabaseObjectsDirty = true;
					}
					// Assigned last, after AddHoliday. Code called from AddHoliday that reads
					// BelongsTo still sees the old store or null.
					m_BelongsTo = value;
				}
			} //end of set block
		} //end of property BelongsTo


		/// <summary>
		/// Gets and sets the access times. 
		/// </summary>
		[SortedProperty(3)]
		[TypeConverter(typeof(DayModelConverter))]
		[PropertyLook(typeof(PropertyTimeGliderLook))]
		[PropertyFeel("list")]
		[XmlIgnore]
		public virtual DayModel AccessTimes
		{
			get 	{ return m_AccessTimes; }
			set
			{
				// Keeps the DayModel's holiday list in step with this reference. The holiday is
				// detached from the old model before being attached to the new one.
				if (!ReferenceEquals(m_AccessTimes, value))
				{
					if (m_AccessTimes != null)
					{
						m_AccessTimes.RemoveHoliday(this);
					}
					m_AccessTimes = value;
					if (value != null)
					{
						value.AddHoliday(this);
					}
					SetUserDatabaseObjectsDirty();
				}	
			} //end of set block
		} //end of property AccessTimes

		/// <summary>
		/// Gets and sets the name of the DayModel access time. This should be used only for serialization ONLY.
		/// </summary>
		[Browsable(false)]
		[XmlElement(ElementName="AccessTimes")]
		public virtual string AccessTimesName
		{ 
			// The XML value comes from the live AccessTimes link. The setter only stores the name,
			// which AfterDeserialize resolves later.
			get
			{
				if (AccessTimes == null)
				{
					return null;
				}
				return AccessTimes.Name;
			}
			set { m_AccessTimesName = value; }
		} //end of property AccessTimesName


		/// <summary>
		/// Gets the name of the DayModel access time. Added for NHibernate migration script.
		/// </summary>
		public string GetAccessTimesName()
		{
			return m_AccessTimesName;
		} //end of method GetAccessTimesName


		/// <summary>
		/// Gets and sets the Frequency. 
		/// </summary>
		[Browsable(false)]
		public virtual HolidayFrequencyTypes Frequency
		{
			get { return m_Frequency; }
			set
			{
				if (m_Frequency != value)
				{
					m_Frequency = value;
					RecalculateDerivedProperties();
					SetUserDatabaseObjectsDirty();
				}
			} //end of set block
		} //end of property Frequency


		/// <summary>
		/// Priority
		/// </summary>
		[SortedProperty(5)]
		[PropertyFeel("trackbaredit")]
		[PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), new object[] { 1, 100 })]
		public virtual int Priority
		{
			get 	{ return m_Priority; }
			set 
			{
				if (m_Priority != value)
				{
					m_Priority = value;
					SetUserDatabaseObjectsDirty();
				}
			} //end of set block
		} //end of property Priority


		/// <summary>
		/// Gets and sets the earliest date. 
		/// </summary>
		[SortedProperty(6)]
		[Browsable(false)]
		public virtual DateTime EarliestDate
		{
			get { return m_EarliestDate; }
			set
			{
				if (m_EarliestDate != value)
				{
					m_EarliestDate = value;
					RecalculateDerivedProperties();
					SetUserDatabaseObjectsDirty();
				}
			} //end of set block
		} //end of property EarliestDate
		
		/// <summary>
		/// Gets and sets the one time holiday date. One time Holiday is defined as a Holiday with a EarliestDate == ValidFrom == ValidThru
		/// </summary>
		[SortedProperty(6)]
		[Browsable(false)]
		[XmlIgnore]
		public virtual DateTime OneTimeDate 
		{
			get { return EarliestDate; }
			set { EarliestDate = value; }
		} //end of property OneTimeDate


		/// <summary>
		/// Gets and sets the OccursOnWeekday. 
		/// </summary>
		[Browsable(false)]
		public virtual WeekdayTypes OccursOnWeekday
		{
			get { return m_OccursOnWeekday; }
			set
			{
				if (m_OccursOnWeekday != value)
				{
					m_OccursOnWeekday = value;
					RecalculateDerivedProperties();
					SetUserDatabaseObjectsDirty();
				}
			} //end of set block
		} //end of property OccursOnWeekday


		/// <summary>
		/// Gets and sets the valid from date. 
		/// </summary>
		[SortedProperty(8)]
		[Browsable(false)]
		public virtual DateTime ValidFrom
		{
			get { return m_ValidFrom; }
			set
			{
				if (m_ValidFrom != value)
				{
					m_ValidFrom = value;
					RecalculateDerivedProperties();
					SetUserDatabaseObjectsDirty();
				}
			} //end of set block
		} //end of property ValidFrom


		/// <summary>
		/// Gets and sets the valid thru date. 
		/// </summary>
		[SortedProperty(9)]
		[Browsable(false)]
		public virtual DateTime ValidThru
		{
			get { return m_ValidThru; }
			set
			{
				if (m_ValidThru != value)
				{
					m_ValidThru = value;
					RecalculateDerivedProperties();
					SetUserDatabaseObjectsDirty();
				}
			} //end of set block
		} //end of property ValidThru


		/// <summary>
		/// Gets and sets the scheduled action list. 
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public virtual IList<ScheduledAction> ScheduledActionList
		{
			get 	{ return m_ScheduledActionList; }
			set		{ m_ScheduledActionList = value; }
		} //end of property ScheduledActionList


		/// <summary>
		/// List of all scheduled action names. This should be used for serialization only.
		/// </summary>
		[Browsable(false)]
		[XmlArray("Skeds")]
		[XmlArrayItem("Sked")]
		public virtual string[] ScheduledActionNames
		{
			get
			{
				List<string> armModeNames = new List<string>();

				foreach (ScheduledAction armMode in ScheduledActionList)
				{
					armModeNames.Add(armMode.Name);
				}
				return armModeNames.ToArray();
			}
			set
			{
				m_ScheduledActionNames = new List<string>(value);
			}
		} //end of property ScheduledActionNames


		/// <summary>
		/// Function to return the ScheduledAction names. Added for NHibernate migration script.
		/// </summary>
		public List<string> GetScheduledActionNames()
		{
			return m_ScheduledActionNames;
		} //end of method GetScheduledActionNames


		/// <summary>
		/// Add a ScheduledActions to this object.
		/// </summary>
		public virtual ScheduledAction AddScheduledAction(ScheduledAction scheduledAction)
		{
			// Contains guards the mutual add: the other side calling back into this method finds
			// the item already present and stops, so the two objects do not recurse into each
			// other.
			if (!m_ScheduledActionList.Contains(scheduledAction))
			{
				m_ScheduledActionList.Add(scheduledAction);
				scheduledAction.AddHoliday(this);
			}
			return scheduledAction;
		} //end of method AddScheduledAction


		/// <summary>
		/// Remove a Scheduled Action from this object.
		/// </summary>
		public virtual void RemoveScheduledAction(ScheduledAction scheduledAction)
		{
			if (m_ScheduledActionList.Contains(scheduledAction))
			{
				m_ScheduledActionList.Remove(scheduledAction);
				scheduledAction.RemoveHoliday(this);
			}
		} //end of method RemoveScheduledAction


		/// <summary>
		/// Gets and sets the time model list. 
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public virtual IList<TimeModel> TimeModelList
		{
			get 	{ return m_TimeModelList; }
		} //end of property TimeModelList


		/// <summary>
		/// List of all time model names. This should be used for serialization only.
		/// </summary>
		[Browsable(false)]
		[XmlArray("TimeModels")]
		[XmlArrayItem("TimeModel")]
		public virtual string[] TimeModelNames
		{
			get
			{
				List<string> timeModelNames = new List<string>();

				foreach (TimeModel timeModel in TimeModelList)
				{
					timeModelNames.Add(timeModel.Name);
				}
				return timeModelNames.ToArray();
			}
			set
			{
				m_TimeModelNames = new List<string>(value);
			}
		} //end of property TimeModelNames


		/// <summary>
		/// Function to return the TimeModel names. Added for NHibernate migration script.
		/// </summary>
		public List<string> GetTimeModelNames()
		{
			return m_TimeModelNames;
		} //end of method GetTimeModelNames


		/// <summary>
		/// Add a TimeModel to this object.
		/// </summary>
		public virtual TimeModel AddTimeModel(TimeModel timeModel)
		{
			if (!m_TimeModelList.Contains(timeModel))
			{
				m_TimeModelList.Add(timeModel);
				timeModel.AddHoliday(this);
			}
			return timeModel;
		} //end of method AddTimeModel


		/// <summary>
		/// Remove a TimeModel from this object.
		/// </summary>
		public virtual void RemoveTimeModel(TimeModel timeModel)
		{
			if (m_TimeModelList.Contains(timeModel))
			{
				m_TimeModelList.Remove(timeModel);
				timeModel.RemoveHoliday(this);
			}
		} //end of method RemoveTimeModel

		/// <summary>
		/// used by the converter to create the wizard button
		/// </summary>
		[SortedProperty(2)]
		[ReflectionIgnore(true)]
		[XmlIgnore]
		[TypeConverter(typeof(WizardButtonConverter))]
		[PropertyFeel("editbutton")]
		public virtual Holiday Instance
		{
			get { return this; }
			set {}
		} //end of property Instance


		/// <summary>
		/// used by the property grid to create the history window
		/// </summary>
		[Browsable(false)]
		[ReflectionIgnore(true)]
		[XmlIgnore]
		public virtual Holiday ReadOnlyInstance
		{
			get { return this;}
		} //end of property ReadOnlyInstance


		/// <summary>
		/// All future dates of this holiday
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		[ReflectionIgnore(true)]
		[XmlIgnore]
		public virtual List<DateTime> AllDates
		{
			get
			{
				// An empty list is treated as not yet computed, so a holiday whose range yields no
				// dates is recomputed on every access. RecalculateDerivedProperties clears the
				// cache when a date-affecting setter changes.
				if (m_AllDates.Count == 0)
				{
					m_AllDates = GetAllDates();
				}
				return m_AllDates;
			}
		} //end of property AllDates
	

		/// <summary>
		/// Use to get the Holiday's Next Occurrence (Use this Get-Only accessor)
		/// This does not refer to a Holiday's Valid From or Thru but Next Occurs On.
		/// </summary>
		[SortedProperty(10)]
		[XmlIgnore]
		public virtual string NextOccurrence
		{
			get
			{
				try
				{
					SpecialDay day = new SpecialDay(this);
					DateTime dt = day.GetNextOccurrence();
					m_NextOccurrence = dt.ToShortDateString();
				}
				catch (NoFutureDateException)
				{
					m_NextOccurrence = GlobalizedResourceManager.GetString("Never");
				}
				catch
				{
					throw;
				}
				return m_NextOccurrence;
			}
		} //end of property NextOccurrence

		/// <summary>
		/// Gets and sets the Holiday Description. 
		/// </summary>
		public virtual string HolidayDescription
		{
			get
			{
				if(string.IsNullOrEmpty(m_Description))
				{
					m_Description = new SpecialDay(this).GetDescription();
				}
				return m_Description;
			}
		} //end of property HolidayDescription
		#endregion


		#region Public methods

		/// <summary>
		/// Sets BelongsTo.UserDatabaseObjectsDirty property to true.
		/// </summary>
		private void SetUserDatabaseObjectsDirty()
		{
			if (m_BelongsTo != null)
			{
				m_BelongsTo.UserDatabaseObjectsDirty = true;
			}
		} //end of method SetUserDatabaseObjectsDirty


		/// <summary>
		/// Clears the dates for NextOccurrence and AllDates to be recalculated
		/// </summary>
		private void RecalculateDerivedProperties()
		{
			// Clears the cached description, next occurrence and date list so the getters rebuild
			// them.
			m_Description = string.Empty;
			m_NextOccurrence = string.Empty;
			m_AllDates.Clear();
		} //end of method RecalculateDerivedProperties


		/// <summary>
		/// Used by VALMEMEXNode deserialize to associate the user to
		/// the holiday and to load the other object associations.
		/// </summary>
		/// <param name="belongsTo">user interface implementation</param>
		internal virtual void AfterDeserialize(IStoresUsers belongsTo)
		{
			// The field is set directly, bypassing the setter, so the store is not marked dirty
			// and nothing is added to its holiday list here. Names that do not resolve are logged
			// and skipped.
			m_BelongsTo = belongsTo;

			//set AccessTimes
			if (!string.IsNullOrEmpty(m_AccessTimesName))
			{
				m_AccessTimes = belongsTo.DayModelListPP.Find(delegate (DayModel dm)
				{
					return dm.Name == m_AccessTimesName;
				});
                if (null != m_AccessTimes) m_AccessTimes.AddHoliday(this);
                
                
                if ((m_AccessTimes == null) && m_Logger.IsErrorEnabled)
				{
                    m_Logger.ErrorFormat("DayModel '{0}' was not found", m_AccessTimesName);
				}
			}

            //set ScheduledActionList (only applicable to Map)
			if (belongsTo is MapSecurityPanel)
			{
				// Scheduled actions are resolved only for MapSecurityPanel stores. The links are
				// added on this side only; ScheduledAction.AddHoliday is not called.
				foreach (var scheduledActionName in m_ScheduledActionNames)
				{
					// Get the fixed schedule action from MapSecurityPanel
					var schedule = ((MapSecurityPanel)belongsTo).ScheduledActionListPP.Find(delegate(ScheduledAction sa)
						{
							return sa.Name == scheduledActionName;
						});

					if (schedule != null)
					{
						m_ScheduledActionList.Add(schedule);
					}
					else if (m_Logger.IsErrorEnabled)
					{
						m_Logger.ErrorFormat("ScheduledAction '{0}' was not found", scheduledActionName);
					}
				}
			}

			//set TimeModelList
			foreach (var timeModelName in m_TimeModelNames)
			{
				var timeModel = belongsTo.TimeModelListPP.Find(delegate(TimeModel tm)
					{
						return tm.Name == timeModelName;
					});
				if (timeModel != null)
				{
					m_TimeModelList.Add(timeModel);
				}
				else if (m_Logger.IsErrorEnabled)
				{
					m_Logger.ErrorFormat("TimeModel '{0}' was not found", timeModelName);
				}
			}
		} //end of method AfterDeserialize


		/// <summary>
		/// Calculates the specific date based on the frequency and earliest date
		/// </summary>
		public static DateTime GetDateInYear(int year, DateTime earliestDate, WeekdayTypes occursOnWeekday)
		{
			// init to earliest date in the year
			DateTime returnValue = new DateTime(year, earliestDate.Month, earliestDate.Day);
			
			// check if the weekday needs to be calculated
			if (occursOnWeekday != WeekdayTypes.Any)
			{
				// Walks forward from the anchor date to the first matching weekday, so the result
				// lands 0 to 6 days after earliestDate's month and day. WeekdayTypes is one higher
				// than System.DayOfWeek, so Any must never reach this loop. With Any excluded, a
				// value of 1 maps to DayOfWeek 0 (Sunday).
				while ((int) returnValue.DayOfWeek != (int) occursOnWeekday - 1)
				{
					returnValue = returnValue.AddDays(1);
				}
			}			
			return returnValue;
		} //end of method GetDateInYear

		/// <summary>
		/// Used to calculate Easter sunday, Easter Saturday and Good Friday in a given year. Based in puzzlers.org formula.
		/// puzzlers.org formula. F should equal 0 for Sunday as does 7.
		/// s = first part of g due to year being an int (5735/19) -> (5735/19)*19
		/// </summary>
		/// <param name="year"></param>
		/// <param name="offset">Allow a user defined offset for various Easter-based Holidays</param>
		/// <returns></returns>
		public static DateTime GetNextEasterDate(int year, int offset)
		{
			int yearDay;
			int yearMonth;
			// yearTimesTwentyOne is the golden number, from 1 to 19, taken from the year's
			// position in the 19-year lunar cycle.
			int yearTimesTwentyOne = year % 19 + 1;
            int f, c, d, g, i;

			// Years up to and including 1752 use the Julian rule with no century corrections.
			// Later years use the Gregorian rule with solar correction c and lunar correction d.
			if (year <= 1752)
			{
				f = (year + (year / 4) + 5) % 7;
				if (f < 0) f = f + 7;
				g = (3 - (11 * yearTimesTwentyOne) - 7) % 30;
				if (g < 0) g = g + 30;
			}
			else
			{
				f = (year + (year / 4) - (year / 100) + (year / 400)) % 7;
				if (f < 0) f = f + 7;
				c = (year - 1600) / 100 - (year - 1600) / 400;
				d = ((year - 1400) / 100) * 8 / 25;
				g = (3 - (11 * yearTimesTwentyOne) + c - d) % 30;
				if (g < 0) g = g + 30;
			}

			// Epact adjustment. It moves g from 29 to 28, and from 28 to 27 when the golden number
			// is above 11, so the paschal full moon never falls past the limit the formula allows.
			if (g == 29 || (g ==28 && 11 < yearTimesTwentyOne)) --g;

			i = (4 - g - f) % 7;

			if (i < 0) i = i + 7;

			// yearDay counts days from 21 March, with 1 meaning 22 March. The offset is added
			// here, before the month conversion, so negative offsets (Good Friday, for example)
			// and positive ones both resolve through the loops below.
			yearDay = g + i + 1;
			yearDay = yearDay + offset;

			// When yearDay is below 11 the date falls in March: yearDay + 21 gives the March day.
			// Otherwise, subtracting 10 gives the April day, so 11 becomes 1 April. The loops that
			// follow carry large offsets into later or earlier months.
			if (yearDay < 11)
			{
				yearDay = yearDay + 21;
				yearMonth = 3;
				while (yearDay > 31)
				{
					// An even month number is taken as 30 days and an odd one as 31. This matches
					// March through July, which are the months reachable from typical Easter
					// offsets.
					if (yearMonth%2 == 0)						
						yearDay = yearDay - 30;
					else						
						yearDay = yearDay - 31;

					yearMonth = yearMonth + 1;
				}

				// A result of exactly 0 is not rolled back to the previous month. In that case new
				// DateTime throws ArgumentOutOfRangeException, and callers in GetAllDates catch
				// that exception and skip the year.
				while (yearDay < 0)
				{
					if (yearMonth%2 == 0)						
						yearDay = yearDay + 30;
					else						
						yearDay = yearDay + 31;

					yearMonth = yearMonth - 1;
				}

			}
			else
			{
				yearDay = yearDay - 10;
				yearMonth = 4;
				while (yearDay > 31)
				{
					if (yearMonth%2 == 0)						
						yearDay = yearDay - 30;
					else						
						yearDay = yearDay - 31;

					yearMonth = yearMonth + 1;
				}

				while (yearDay < 0)
				{
					if (yearMonth%2 == 0)						
						yearDay = yearDay + 30;
					else						
						yearDay = yearDay + 31;

					yearMonth = yearMonth - 1;
				}
			}

			return new DateTime(year, yearMonth, yearDay);

		} //end of method GetNextEasterDate
 
		/// <summary>
		/// Calculates the specific date based on the frequency and earliest date
		/// between earliest date and ValidThru
		/// </summary>
		public virtual DateTime GetDateInThisYear()
		{
			return GetDateInYear(DateTime.Today.Year, EarliestDate, OccursOnWeekday);
		} //end of method GetDateInThisYear


		private List<DateTime> GetAllDates(HolidayFrequencyTypes frequency, DateTime earliestDate, WeekdayTypes occursOnWeekday, DateTime validFrom, DateTime validThru)
		{	
			List<DateTime> returnList = new List<DateTime>();
			
			DateTime dteTemp;

			DateTime valThru;
			// A ValidThru earlier than ValidFrom means the holiday has no end date. HasEndDate
			// uses the same comparison. In that case the list runs AllDateNoEndDateYears (20)
			// years past ValidFrom. For example, ValidFrom 2010-03-01 gives an end of 2030-03-01.
			if (validThru >= validFrom)
			{
				valThru = validThru;
			}
			else
			{
				// if no end day has been set we will generate up to 20 years after
				// validfrom date
				valThru = validFrom.AddYears(AllDateNoEndDateYears);
			}

			switch (frequency)
			{
				case HolidayFrequencyTypes.Yearly:
				{
					for (int i = validFrom.Year; i <= valThru.Year; i++)
					{
						try
						{
							dteTemp = GetDateInYear(i, earliestDate, occursOnWeekday);
							// The upper bound compares against valThru including its time of day,
							// not valThru.Date. A computed date (midnight) on the final day is
							// still included.
							if (dteTemp.Date >= validFrom.Date &&
								dteTemp.Date <= valThru)
							{
								returnList.Add(dteTemp);
							}
						}
						catch (ArgumentOutOfRangeException) {}
						catch
						{
							throw;
						}
					}
					break;
				}
				case HolidayFrequencyTypes.Monthly:
				{
					// Monthly iteration starts at earliestDate's month and year, not at validFrom,
					// and no validFrom filter is applied. Dates before ValidFrom can therefore
					// appear in the list.
					int currentMonth = earliestDate.Month;
					int currentYear = earliestDate.Year;

					bool notDone = true;
					while (notDone)
					{
						try
						{
							dteTemp = GetDateInYear(currentYear, 
								new DateTime(currentYear, currentMonth, earliestDate.Day), 
								occursOnWeekday);

							if (dteTemp.Date <= valThru.Date)
							{
								// When the weekday search pushes the date into the following
								// month, that occurrence is dropped. For example, day 30 plus
								// "next Monday" may land on the 2nd of the next month, and it is
								// not added.
								if (dteTemp.Month == currentMonth)
								{
									returnList.Add(dteTemp);
								}

								if (currentMonth == 12)
								{
									currentMonth = 1;
									currentYear++;
								}
								else
								{
									currentMonth++;
								}
							}
							else
							{
								notDone = false;
							}
						}
						catch (ArgumentOutOfRangeException)
						{
							if (currentMonth == 12)
							{
								currentMonth = 1;
								currentYear++;
							}
							else
							{
								currentMonth++;
							}
							
						}
						catch
						{
							throw;
						}
					}
					break;
				}
				case HolidayFrequencyTypes.EasterBased:
				{
					for (int i = validFrom.Year; i <= valThru.Year; i++)
					{
						try
						{
							// The OffsetFromEaster enum value is used directly as a day offset
							// from Easter Sunday. Its numeric values must stay day counts.
							dteTemp = Holiday.GetNextEasterDate(i, (int)OffsetFromEaster);
							if (dteTemp.Date >= validFrom.Date &&
								dteTemp.Date <= valThru)
							{
								returnList.Add(dteTemp);
							}
						}
						catch (ArgumentOutOfRangeException) {}
						catch
						{
							throw;
						}
					}
					break;
				}
			}

			return returnList;
		} //end of method GetAllDates

		
		/// <summary>
		/// Function to get the next Holidaydate date time value
		/// </summary>
		/// <returns></returns>
		public virtual DateTime GetNextOccurence()
		{
			DateTime dt = new DateTime();
			//this is a special holiday so create a special day and use
			//the next occurance date that it calculates
			SpecialDay day = new SpecialDay(this);
			dt = day.GetNextOccurrence();
			m_NextOccurrence = dt.ToShortDateString();
			return dt;
		} //end of method GetNextOccurence


		private List<DateTime> GetAllDates()
		{
			return GetAllDates(
				Frequency, 
				EarliestDate,
				OccursOnWeekday,
				ValidFrom,
				ValidThru);
		} //end of method GetAllDates


		/// <summary>
		/// Sets the start and end date of the holiday. Should only be used for Jobs.
		/// </summary>
		/// <param name="validFrom">date the holiday goes into effect</param>
		/// <param name="validThru">date the holiday expires</param>
		public virtual void SetValidDates(DateTime validFrom, DateTime validThru)
		{
			m_ValidFrom = validFrom;
			m_ValidThru = validThru;
			RecalculateDerivedProperties();
		} //end of method SetValidDates

		
		/// <summary>
		/// Method is used to prep the object for deletion - nulls lists/references
		/// </summary>
		public virtual void Destroy()
		{
			// Detaching from the store and the day model goes through the setters, so both sides
			// are unlinked and the store is marked dirty.
			BelongsTo = null;
			AccessTimes = null;

			// Iterates backwards because RemoveHoliday on the other side may remove entries from
			// this list during the loop.
			for (int index = ScheduledActionList.Count - 1; index >= 0; index--)
			{
				if (m_Logger.IsDebugEnabled)
				{
					m_Logger.DebugFormat("Holiday.Destroy: RemoveHoliday from ScheduledAction: {0}", ScheduledActionList[index]);
				}
				ScheduledActionList[index].RemoveHoliday(this);
			}

			//remove the holiday from all time models that use it
			for (int index = TimeModelList.Count - 1; index >= 0; index--)
			{
				if (m_Logger.IsDebugEnabled)
				{
					m_Logger.DebugFormat("Holiday.Destroy: RemoveHoliday from TimeModel: {0}", TimeModelList[index]);
				}
				TimeModelList[index].RemoveHoliday(this);
			}
		} //end of method Destroy


        /// <summary>
        /// this is a helper method that indicates that this is the way a one-date 
        /// holiday is defined.
        /// </summary>
        /// <returns></returns>
        public virtual bool IsOneTimeHoliday()
        {
            // True only when both dates, including their time parts, are exactly equal.
            return m_ValidFrom.Equals(m_ValidThru);
        } //end of IsOneTimeHoliday


        /// <summary>
        /// This just tells whether the holiday has an end date specified
        /// </summary>
        /// <returns></returns>
        public virtual bool HasEndDate()
        {
            return (m_ValidThru >= m_ValidFrom);
        } //end of HasEndDate


        public virtual bool RepeatsOnDayOfWeek()
        {
            return !(m_OccursOnWeekday == WeekdayTypes.Any);
        } //end of RepeatsOnDayOfWeek


        /// <summary>
        /// Used to return the name of this holiday.  This is what is shown in debug lists
        /// in the watch window.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return this.Name;
        } //end of ToString

		#endregion //end of public methods

		#region IValidatable Members

		/// <summary>
		/// Test all validations and return an array CollValidationErrors
		/// containing all ValidationErrors.
		/// </summary>
		public virtual List<ValidationError> Validate()
		{
			return Validate(new List<ValidationError>());
		} //end of method Validate


		/// <summary>
		/// Test all validations and return an array CollValidationErrors
		/// containing all ValidationErrors.
		/// </summary>
		public virtual List<ValidationError> Validate(List<ValidationError> existingErrors)
		{
			List<ValidationError> collErrors = new List<ValidationError>();

            // Easter-based holidays are flagged only while connected to a panel whose firmware is
            // below 2.00. IsValid repeats this same rule for the Name property. existingErrors is
            // not merged in, so a new list is returned.
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.Firmware2_00 && ValmemexSession.Connected && this.Frequency == HolidayFrequencyTypes.EasterBased)
            {
                collErrors.Add(new ValidationError(this, "Name", ValidationErrorCodeTypes.EasterNotSupportedInMapOldFirmware, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
            }

			return collErrors;
		} //end of method Validate


		/// <summary>
		/// Test validation for particular property and return true or false if valid or not.
		/// </summary>
		public bool IsValid(string sPropertyName)
		{
			var isValid = true;

			switch (sPropertyName)
			{
                case "Name":
                    if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.Firmware2_00 && ValmemexSession.Connected && this.Frequency == HolidayFrequencyTypes.EasterBased)
				    {
					    isValid = false;
				    }
				    break;
			}
			return isValid;
		} //end of method IsValid


		/// <summary>
		/// Checks if the given property for the current object is valid for VdS.
		/// The Certification settings affect this method. If the current certification is VdS,
		/// returns false if the given property is not supported by VdS; otherwise, returns true.
		/// </summary>
		/// <param name="propertyName">The property name.</param>
		/// <returns>True if the property is valid in VdS; otherwise false.</returns>
		public virtual bool IsValidVDS(string propertyName)
		{
			return true;
		}


		/// <summary>
		/// Checks if the given property for the current object is valid for EN Grade 3.
		/// The Certification settings affect this method. If the current certification is ENGrade3,
		/// returns false if the given property is not supported by EN Grade 3; otherwise, returns true.
		/// </summary>
		/// <param name="propertyName">The property name.</param>
		/// <returns>True if the property is valid in EN Grade 3; otherwise false.</returns>
		public virtual bool IsValidENGrade3(string propertyName)
		{
			return true;
		}
		#endregion


		#region IValidatable Members

		/// <summary>
		/// Test uniqueness validation and return an array CollValidationErrors
		/// containing all ValidationErrors.
		/// </summary>
		public virtual List<ValidationError> ValidateUniqueName()
		{
			return ValidateUniqueName(new List<ValidationError>());
		} //end of method ValidateUniqueName

		/// <summary>
		/// Test validation and return an array CollValidationErrors
		/// containing all ValidationErrors.
		/// </summary>
		public virtual List<ValidationError> ValidateUniqueName(List<ValidationError> existingErrors)
		{
			// Returns null rather than an empty list, so callers must check for null.
			return null; // Uniqueness checking does not apply
		} //end of method ValidateUniqueName

		/// <summary>
		/// Test unique Name validation for particular property and return true or false if valid or not.
		/// </summary>
		public virtual bool IsValidUniqueName(string name)
		{
			return true; // Uniqueness checking does not apply
		} //end of method IsValidUniqueName

		#endregion //end of IValidatable Implementation
	} //end of class Holiday
} //end of namespace Ixdalin.VALMEMEX.Domain
