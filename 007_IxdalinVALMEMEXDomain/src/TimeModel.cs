/*
 * A named time model inside a user store. It holds a list of days, a set of holidays, a reference
 * date and a time group number, and its changes mark the owning store dirty. Days and holidays
 * keep two-way links, so Add and Remove update the other side too. The PP list properties replace
 * a whole list by removing missing entries and adding new ones. After XML loading, holidays exist
 * only as names until the store calls AfterDeserialize, which looks them up in the store's holiday
 * list and hands each day this model. Destroy unlinks days, then holidays, then the store.
 */
namespace Ixdalin.VALMEMEX.Domain
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Reflection;
	using System.Xml.Serialization;

	using Ixdalin.Utilities;
	using Ixdalin.Utilities.Reflection;
	using VisualHint.SmartPropertyGrid;

	using shc = System.Collections.Generic;

	[TypeConverter(typeof(GlobalizedObjectConverter))]
	public class TimeModel : DomainObject
	{
		private int m_Id;
		private string m_Name;
		private IStoresUsers m_BelongsTo;
		/// <summary>
		/// Only the protected parameterless constructor leaves this at today; the public
		/// constructors replace it with their reference date.
		/// </summary>
		private System.DateTime m_ReferenceDate = System.DateTime.Today;
		private bool m_IgnoreSpecialDays;
		private shc.IList<TimeModelDay> m_TimeModelDayList = new System.Collections.Generic.List<TimeModelDay>();
		private int m_TimeGroupId;

		// list of local holidays
		private System.Collections.Generic.IList<Holiday> m_HolidayList = new System.Collections.Generic.List<Holiday>();

		// helper member for holiday between name list and holiday list
		private System.Collections.Generic.List<string> m_HolidayNames = new System.Collections.Generic.List<string>();
		private static readonly log4net.ILog m_Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		protected TimeModel()
		{
		}

		public TimeModel(string name, IStoresUsers userStore) : this(name, userStore, System.DateTime.Today, false)
		{
		}

		/// <summary>
		/// userStore is dereferenced for the base call, so it must not be null. ReferenceDate is
		/// set while m_BelongsTo is still null, so that step marks nothing dirty. BelongsTo is
		/// assigned last, which runs the duplicate-name check and registers the model with the
		/// store.
		/// </summary>
		public TimeModel(string name, IStoresUsers userStore, System.DateTime referenceDate, bool ignoreSpecialDays) : base(userStore.DefaultValuesResourceManager)
		{
			this.m_Name = name;
			this.ReferenceDate = referenceDate;
			this.m_IgnoreSpecialDays = ignoreSpecialDays;
			this.BelongsTo = userStore;
		}

		#region Basic settings

		[Browsable(false), System.Xml.Serialization.XmlIgnore]
		public virtual int Id
		{
			get { return m_Id; }
		}

		[SortedProperty(1)]
		[PropertyValidator(typeof(PropertyValidatorStringMinMaxByteLength), 1, 64, new[] { '\"', '@' })]
		public virtual string Name
		{
			get { return m_Name; }
			set
			{
				// Names are compared case-sensitively. Uniqueness is checked only when the model
				// belongs to a store, and a clash throws before m_Name changes, so the old name
				// stays.
				if (m_Name != value)
				{
					if (this.m_BelongsTo != null)
					{
						if (this.m_BelongsTo.TimeModelListPP.Exists(delegate(TimeModel tm) { return (tm != this) && (tm.Name == value); }))
						{
							throw new System.ApplicationException(
								string.Format(GlobalizedResourceManager.GetString("DuplicateNameErrorText"), value));
						}
						this.SetUserDatabaseObjectsDirty();
					}
					m_Name = value;
				}
			}
		}

		[Browsable(false)]
		[Ixdalin.Utilities.Reflection.ReflectionIgnore(true)]
		[System.Xml.Serialization.XmlIgnore]
		public virtual IStoresUsers BelongsTo
		{
			get { return m_BelongsTo; }
			set
			{
				if (m_BelongsTo != value)
				{
					// Checks the model's current Name against the new store. Moving into a store
					// that already holds that name throws, leaving the model in its old store.
					if (value != null && (value.TimeModelListPP.Exists(delegate(TimeModel tm) { return (tm != this) && (tm.Name == Name); })))
					{
						throw new System.ApplicationException(
							string.Format(GlobalizedResourceManager.GetString("DuplicateNameErrorText"), Name));
					}
					// SetUserDatabaseObjectsDirty still reads the old m_BelongsTo here, so it is
					// the store being left that gets marked dirty. m_BelongsTo is reassigned only
					// after both stores are updated.
					if (m_BelongsTo != null)
					{
						SetUserDatabaseObjectsDirty();
						m_BelongsTo.RemoveTimeModel(this);
					}
					if (value != null)
					{
						value.AddTimeModel(this);
						value.UserDatabaseObjectsDirty = true;
					}
					m_BelongsTo = value;
				}
			}
		}

		[SortedProperty(2)]
		[PropertyValidator(typeof(PropertyValidatorDateTime))]
		public virtual System.DateTime ReferenceDate
		{
			get { return m_ReferenceDate; }
			set
			{
				// Only the date part is stored and compared, so 15:30 on the stored day changes
				// nothing and marks nothing dirty.
				if (m_ReferenceDate != value.Date)
				{
					m_ReferenceDate = value.Date;
					this.SetUserDatabaseObjectsDirty();
				}
			}
		}

		[SortedProperty(4)]
		[PropertyFeel("checkbox")]
		[PropertyValueDisplayedAs(new[] { "", "" })]
		[PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
		public virtual bool IgnoreSpecialDays
		{
			get { return m_IgnoreSpecialDays; }
			set
			{
				if (m_IgnoreSpecialDays != value)
				{
					m_IgnoreSpecialDays = value;
					this.SetUserDatabaseObjectsDirty();
				}
			}
		}

		[SortedProperty(3)]
		[TypeConverter(typeof(ReadOnlyTypeConverter))]
		[System.ComponentModel.Editor(typeof(Ixdalin.VALMEMEX.Domain.TimeModelEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.Xml.Serialization.XmlIgnore]
		public virtual int Period
		{
			// The period is the number of days in the list. Writes are ignored, so it changes only
			// through the day list.
			get{ return m_TimeModelDayList.Count; }
			set{} // only for visualization in period and no real save
		}

		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		[ReadOnly(true)]
		public virtual int TimeGroupId
		{
			get { return m_TimeGroupId; }
			set
			{
				if (m_TimeGroupId != value)
				{
					m_TimeGroupId = value;
					this.SetUserDatabaseObjectsDirty();
				}
			}
		}

		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		[System.Xml.Serialization.XmlIgnore]
		public virtual string TimeGroupDRUID
		{
			get
			{
				// A zero or negative group id gives an empty string.
				if (TimeGroupId <= 0)
				{
					return string.Empty;
				}

				// The id is appended as at least four uppercase hex digits. For example, 26 gives
				// MAPINITIALDB22000001Aw, while 70000 needs five digits (11170).
				return string.Format("MAPINITIALDB22000{0:X4}w", TimeGroupId);
			}
		}

		#endregion Basic settings

		#region TimeModelDay related methods

		[Browsable(false)]
		[Ixdalin.Utilities.Reflection.ReflectionIgnore(true)]
		[System.Xml.Serialization.XmlIgnore]
		public virtual shc.IList<TimeModelDay> TimeModelDayList
		{
			get { return m_TimeModelDayList; }
		}

		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		[System.Xml.Serialization.XmlIgnore]
		public virtual shc.List<TimeModelDay> TimeModelDayListPP
		{
			// Returns a copy, so editing the returned list leaves the model untouched; changes go
			// through the setter.
			get { return new shc.List<TimeModelDay>(TimeModelDayList); }
			set
			{
				// Walks backwards because RemoveTimeModelDay shrinks the list. Then each entry of
				// value is added, and AddTimeModelDay skips days already present. Kept days stay
				// in their old order and new ones are appended in value's order.
				for (int idx = m_TimeModelDayList.Count - 1; idx >= 0; idx--)
				{
					if (!value.Contains(m_TimeModelDayList[idx]))
					{
						RemoveTimeModelDay(m_TimeModelDayList[idx]);
					}
				}
				foreach (TimeModelDay timeModelDay in value)
				{
					AddTimeModelDay(timeModelDay);
				}
			}
		}

		[Browsable(false)]
		[Ixdalin.Utilities.Reflection.ReflectionIgnore(true)]
		[XmlArrayItem("TimeModelDay")]
		public virtual TimeModelDay[] TimeModelDays
		{
			// XML serialization reads and writes the days through this array. The setter goes
			// through TimeModelDayListPP, so loading replaces the list and sets each day's owner.
			get { return TimeModelDayListPP.ToArray(); }
			set { TimeModelDayListPP = new shc.List<TimeModelDay>(value); }
		}

		public virtual TimeModelDay AddTimeModelDay(TimeModelDay timeModelDay)
		{
			// Null and already-present days are ignored and returned as given. A new day gets this
			// model as its owner.
			if (timeModelDay != null)
			{
				if (this.m_TimeModelDayList.Contains(timeModelDay) == false)
				{
					this.m_TimeModelDayList.Add(timeModelDay);
					timeModelDay.TimeModel = this;
					this.SetUserDatabaseObjectsDirty();
				}
			}
			return timeModelDay;
		}

		public virtual void RemoveTimeModelDay(TimeModelDay timeModelDay)
		{
			if (m_Logger.IsInfoEnabled)
			{
				m_Logger.InfoFormat("{0}.RemoveTimeModelDay({1})", this, timeModelDay);
			}

			// A day's owner is cleared only if the day was in this list; otherwise nothing changes
			// and nothing is marked dirty.
			if (timeModelDay != null)
			{
				if (this.m_TimeModelDayList.Contains(timeModelDay))
				{
					this.m_TimeModelDayList.Remove(timeModelDay);
					timeModelDay.TimeModel = null;
					this.SetUserDatabaseObjectsDirty();
				}
			}
		}

		#endregion TimeModelDay related methods

		#region Holiday related methods

		[Browsable(false)]
		[Ixdalin.Utilities.Reflection.ReflectionIgnore(true)]
		[System.Xml.Serialization.XmlIgnore]
		public virtual shc.IList<Holiday> HolidayList
		{
			get { return m_HolidayList; }
		}

		[SortedProperty(5)]
		[TypeConverter(typeof(HolidayCollectionConverter))]
		[System.ComponentModel.Editor(typeof(Ixdalin.VALMEMEX.Domain.ListManagementEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.Xml.Serialization.XmlIgnore]
		public virtual shc.List<Holiday> HolidayListPP
		{
			get { return new shc.List<Holiday>(HolidayList); }
			set
			{
				// Same two-pass replacement as the day list: backwards removal of missing
				// holidays, then adding, which skips holidays already present.
				for (int idx = m_HolidayList.Count - 1; idx >= 0; idx--)
				{
					if (!value.Contains(m_HolidayList[idx]))
					{
						RemoveHoliday(m_HolidayList[idx]);
					}
				}
				foreach (Holiday holiday in value)
				{
					AddHoliday(holiday);
				}
			}
		}

		/// <summary>
		/// The UDM keeps tracks of the used holidays only by their names. The UI uses the RelatedList to show the actual objects in the Holiday-Tab.
		/// This dependency is resolved after deserializing from / to xml (AfterDeserialize).
		///
		/// Because of this behavior HolidayNames must not use / ask for the m_HolidayNames during serializing (SERIALIZING), because it is okay to save empty fields i.e. have an empty list here.
		/// </summary>
		[Browsable(false)]
		[XmlArrayItem("Holiday")]
		[XmlArray("Holidays")]
		public virtual string[] HolidayNames
		{
			get
			{
				System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
				foreach (Holiday holiday in HolidayListPP)
				{
					names.Add(holiday.Name);
				}
				return names.ToArray();
			}
			set
			{
				// The setter only stores the names for AfterDeserialize to resolve; it does not
				// touch HolidayList.
				this.m_HolidayNames = new System.Collections.Generic.List<string>(value);
			}
		}

		public virtual List<string> GetHolidayNames()
		{
			// Returns the pending name list itself, not a copy.
			return this.m_HolidayNames;
		}

		public virtual Holiday AddHoliday(Holiday holiday)
		{
			// Duplicates are skipped. A new holiday also records this model on its own side, and
			// the store is marked dirty.
			if (!m_HolidayList.Contains(holiday))
			{
				m_HolidayList.Add(holiday);
				holiday.AddTimeModel(this);
				SetUserDatabaseObjectsDirty();
			}
			return holiday;
		}

		public virtual void RemoveHoliday(Holiday holiday)
		{
			if (m_HolidayList.Contains(holiday))
			{
				m_HolidayList.Remove(holiday);
				holiday.RemoveTimeModel(this);
				SetUserDatabaseObjectsDirty();
			}
		}

		/// <summary>
		/// Helper method to set the UserDatabaseObjectsDirty flag in related IStoresUsers instance in case of change.
		/// </summary>
		private void SetUserDatabaseObjectsDirty()
		{
			if (this.m_BelongsTo != null)
			{
				this.m_BelongsTo.UserDatabaseObjectsDirty = true;
			}
		}

		/// <summary>
		/// Method must be called internally by IStoresUsers implementing container classes, to resolve the comment above on HolidayNames.
		/// </summary>
		internal virtual void AfterDeserialize(IStoresUsers belongsTo)
		{
			// Sets the owner directly rather than through BelongsTo, so no duplicate check, store
			// registration or dirty flag happens.
			this.m_BelongsTo = belongsTo;

			// resolve the comment above on HolidayNames
			foreach (string name in this.m_HolidayNames)
			{
				// Matches by exact name, and the first match wins. Found holidays go straight into
				// m_HolidayList, bypassing AddHoliday's call to the holiday and its dirty flag.
				// Names with no match are logged and dropped.
				Holiday holiday = belongsTo.HolidayListPP.Find(delegate(Holiday h) { return h.Name == name; });
				if (holiday != null)
				{
					this.m_HolidayList.Add(holiday);
				}
				else
				{
					if (m_Logger.IsErrorEnabled)
					{
						m_Logger.ErrorFormat("Holiday '{0}' was not found", name);
					}
				}
			}

			foreach (TimeModelDay timeModelDay in TimeModelDayListPP)
			{
				timeModelDay.AfterDeserialize(this);
			}
		}

		/// <summary>
		/// Implement the deconstructor pattern. Call from areas that hold references, which definitely will be removed.
		/// All homing relationships NEED to be abandon in order to not have referenced objects.
		/// </summary>
		public virtual void Destroy()
		{
			if (m_Logger.IsInfoEnabled)
			{
				m_Logger.InfoFormat("TimeModel.Destroy: {0}", this);
			}

			// Both loops run backwards so removals during the loop don't shift entries still to
			// visit; RemoveHoliday, for one, removes from HolidayList.
			for (int idx = TimeModelDayList.Count - 1; idx >= 0; idx--)
			{
				if (m_Logger.IsDebugEnabled)
				{
					m_Logger.DebugFormat("TimeModel.Destroy: RemoveTimeModelDay({0})", TimeModelDayList[idx]);
				}
				TimeModelDayList[idx].Destroy();
			}

			for (int idx = HolidayList.Count - 1; idx >= 0; idx--)
			{
				if (m_Logger.IsDebugEnabled)
				{
					m_Logger.DebugFormat("Remove mapping to Holiday ({0})", HolidayList[idx]);
				}
				RemoveHoliday(HolidayList[idx]);
			}

			// Leaving the store happens last, through the BelongsTo setter, which marks the store
			// dirty and removes the model from it.
			this.BelongsTo = null;
		}
		#endregion Holiday related methods

		public override string ToString()
		{
			return this.Name;
		}
	}
}
