using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using System.Drawing.Design;
using System.Text;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Reflection;
using VisualHint.SmartPropertyGrid;
using System.Security.Principal;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Represents a bundle 'AreaTimeModel' to assignment to an area and access profile.
    /// In order to run its turn, the AreaTimeModel must be assigned to an 'Area' and 'AccessProfile'. 
    /// Both may not be null.
    /// </summary>
	[TypeConverter(typeof(GlobalizedObjectConverter))]
	public class AreaTimeModel : DomainObject
	{
		#region Instance Variables

        private static readonly log4net.ILog m_Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// Id Number because we use in the UI a List of Values selector - so we need a unique Id.
		/// </summary>
		private int m_Id = 0;

		/// <summary>
		/// Name of this AreaTimeModel.
		/// </summary>
		private string m_Name = null;

        /// <summary>
        /// Panel where this AreaTimeModel belongs to.
        /// </summary>
		private IStoresUsers m_BelongsTo = null;

		/// <summary>
		/// Reference of the AreaTimeModels always allowed CategoryOperationSet.
		/// </summary>
		private OperationSet m_AlwaysAllowedOperationSet;

		/// <summary>
		/// Reference of the AreaTimeModels restriced by area CategoryOperationSet.
		/// </summary>
		private OperationSet m_RestrictedByAreaOperationSet;
		
		/// <summary>
		/// Reference of the AreaTimeModels restricted by time CategoryOperationSet.
		/// </summary>
		private OperationSet m_RestrictedByTimeOperationSet;
		
		/// <summary>
		/// Reference of the AreaTimeModels restricted by area and time CategoryOperationset.
		/// </summary>
		private OperationSet m_RestrictedByAreaAndTimeOperationSet;
		
		/// <summary>
		/// IList of Area's to which this AreaTimeModel will be assigned to.
		/// </summary>
        private IList<Area> m_AreaList = new List<Area>();

        /// <summary>
        /// IList of Access profil to which this AreaTimeModel will be assigned to.
        /// </summary>
        private IList<AccessProfile> m_AccessProfileList = new List<AccessProfile>();

        /// <summary>
		/// Name of the AreaTimeModels always allowed CategoryOperationSet.
        /// </summary>
        private string m_AlwaysAllowedOperationSetName = string.Empty;

        /// <summary>
		/// Name of the AreaTimeModels restricted by area CategoryOperationSet.
		/// </summary>
		private string m_RestrictedByAreaOperationSetName = string.Empty;

		/// <summary>
		/// Name of the AreaTimeModels restricted by time CategoryOperationSet.
		/// </summary>
		private string m_RestrictedByTimeOperationSetName = string.Empty;

		/// <summary>
		/// Name of the AreaTimeModels restricted by area and time CategoryOperationSet.
		/// </summary>
		private string m_RestrictedByAreaAndTimeOperationSetName = string.Empty;

		/// <summary>
		/// Name of the time model.
		/// </summary>
		private string m_TimeModelName = string.Empty;

		/// <summary>
		/// SIIDs of the assigned areas.
		/// </summary>
		private List<string> m_AreaSiids = new List<string>();
		
		/// <summary>
		/// Names of the assigned access profiles.
		/// </summary>
		private List<string> m_AccessProfileNames = new List<string>();

		/// <summary>
		/// The time model.
		/// </summary>
		private TimeModel m_TimeModel;

		#endregion

		#region Constructors
		/// <summary>
		/// Default Constructor used for NHibernate.
		/// </summary>
		protected AreaTimeModel()
		{
		}

        /// <summary>
        /// Constructor for new instance.
        /// </summary>
        /// <param name="name">Name of the AreaTimeModel.</param>
        /// <param name="userStore">IStoresUsers of this AreaTimeModel instance.</param>
        /// <param name="alwaysAllowedOperationSet">Always allowed OperationSet-object.</param>
        /// <param name="restrictedByAreaOperationSet">Restricted by area OperationSet-object.</param>
        /// <param name="restrictedByTimeOperationSet">Restricted by time OperationSet-object.</param>
        /// <param name="restrictedByAreaAndTimeOperationSet">Restricted by area and time OperationSet-object.</param>
		public AreaTimeModel(string name, 
            IStoresUsers userStore,
            OperationSet alwaysAllowedOperationSet,
            OperationSet restrictedByAreaOperationSet,
            OperationSet restrictedByTimeOperationSet,
            OperationSet restrictedByAreaAndTimeOperationSet,
            TimeModel timeModel)
			: base(userStore.DefaultSettingsSet)
		{
			// Fields are assigned directly, so the dirty flag is not raised until BelongsTo is set
			// below.
			m_Name = name;
			m_AlwaysAllowedOperationSet = alwaysAllowedOperationSet;
			m_RestrictedByAreaOperationSet = restrictedByAreaOperationSet;
			m_RestrictedByTimeOperationSet = restrictedByTimeOperationSet;
			m_RestrictedByAreaAndTimeOperationSet = restrictedByAreaAndTimeOperationSet;
			m_TimeModel = timeModel;

			// This should automatically set the ID.
			BelongsTo = userStore;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the Id of this AreaTimeModel.
		/// </summary>
		[Browsable(false)]
		[System.Xml.Serialization.XmlIgnore]
		public virtual int Id
		{
			get { return m_Id; }
		}

		/// <summary>
		/// Gets or sets the account 'Name'.
		/// This is also on the database.
		/// </summary>
		[SortedProperty(1)]
		[PropertyValidatorAttribute(typeof(PropertyValidatorStringMinMaxByteLength), 1, 64, new char[] { '\"', '@' })]
		public virtual string Name
		{
			get { return m_Name; }
			set
			{
				if (m_Name != value)
				{
					if (m_BelongsTo != null)
					{
						// Names must be unique within the owning store. The store's list is
						// checked before the rename, and this instance is excluded from the check.
						if (m_BelongsTo.AreaTimeModelListPP.Exists(delegate(AreaTimeModel atm) { return atm != this && atm.Name == value; }))
						{
							throw new ApplicationException(string.Format(GlobalizedResourceManager.GetString("DuplicateNameErrorText"), value));
						}
						// When there is no owner, the rename is neither checked for duplicates nor
						// marked dirty.
						this.SetUserDatabaseObjectsDirty();
					}
					// The field changes only after the duplicate check passes, so a thrown
					// exception leaves the old name in place.
					m_Name = value;
				}
			}
		}


		/// <summary>
		/// Gets or sets the account 'BelongsTo'.
		/// This is also on the database.
		/// </summary>
		[Browsable(false)]
		[ReflectionIgnore(true)]
		[System.Xml.Serialization.XmlIgnore]
		public virtual IStoresUsers BelongsTo
		{
			get { return m_BelongsTo; }
			set
			{
				if (m_BelongsTo != value)
				{
					// Uniqueness is checked against the new store before any list is changed, so a
					// clash leaves both stores untouched.
					if (value != null && value.AreaTimeModelListPP.Exists(delegate(AreaTimeModel atm) { return atm != this && atm.Name == this.Name; }))
					{
						throw new ApplicationException(string.Format(GlobalizedResourceManager.GetString("DuplicateNameErrorText"), this.Name));
					}
					if (m_BelongsTo != null)
					{
						// The old store is marked dirty while m_BelongsTo still points to it. The
						// new store is marked explicitly a few lines below.
						this.SetUserDatabaseObjectsDirty();
						m_BelongsTo.RemoveAreaTimeModel(this);
					}
					if (value != null)
					{
						value.AddAreaTimeModel(this);
						value.UserDatabaseObjectsDirty = true;
					}
					// The field is assigned last, so the Add/Remove callbacks on the stores still
					// see the previous owner.
					m_BelongsTo = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the account 'AlwaysAllowedOperationSet'.
		/// This is also on the database.
		/// </summary>
		[TypeConverter(typeof(OperationSetConverter))]
		[SortedProperty(3)]
		[PropertyFeel("list")]
		[System.Xml.Serialization.XmlIgnore]
		public virtual OperationSet AlwaysAllowedOperationSet
		{
			get { return m_AlwaysAllowedOperationSet; }
			set
			{
				if (m_AlwaysAllowedOperationSet != value)
				{
					m_AlwaysAllowedOperationSet = value;
					this.SetUserDatabaseObjectsDirty();
				}
			}
		}

		/// <summary>
		/// Gets or sets the name of the always allowed OperationSet.
		/// <para>Called by NHibernate only.</para>
		/// <para>NOTE: This 'AlwaysAllowedOperationSetName' is not the same as the 'AlwaysAllowedOperationSet.Name' of this class!</para>
		/// </summary>
		[Browsable(false)]
		[System.Xml.Serialization.XmlElement(ElementName = "AlwaysAllowedOperationSet")]
		public virtual string AlwaysAllowedOperationSetName
		{
			get
			{
				// The getter reports the linked set's current name for saving. The setter only
				// records a name, which AfterDeserialize resolves later, so reading straight after
				// a set does not return what was written.
				if (this.AlwaysAllowedOperationSet == null)
				{
					return null;
				}
				else
				{
					return this.AlwaysAllowedOperationSet.Name;
				}
			}
			set
			{
                m_AlwaysAllowedOperationSetName = value;
			}
		}

        /// <summary>
        /// Gets the string of the AlwaysAllowedOperationSetName
        /// </summary>
        /// <returns>
        /// Returns a string that represents the name of the AlwaysAllowedOperationSet.
        /// </returns>
        public string GetAlwaysAllowedOperationSetName ()
        {
            // Returns the name stored at load time, not the linked set's current name.
            return m_AlwaysAllowedOperationSetName;
        }

		/// <summary>
		/// Gets or sets the account 'RestrictedByAreaOperationSet'.
		/// This is also on the database.
		/// </summary>
		[TypeConverter(typeof(OperationSetConverter))]
		[SortedProperty(4)]
		[PropertyFeel("list")]
		[System.Xml.Serialization.XmlIgnore]
		public virtual OperationSet RestrictedByAreaOperationSet
		{
			get { return m_RestrictedByAreaOperationSet; }
			set
			{
				if (m_RestrictedByAreaOperationSet != value)
				{
					m_RestrictedByAreaOperationSet = value;
					this.SetUserDatabaseObjectsDirty();
				}
			}
		}

		/// <summary>
		/// Gets or sets the name of the OperationSet that is restricted by area.
		/// <para>Called by NHibernate only.</para>
		/// <para>NOTE: This 'RestrictedByAreaOperationSetName' is not the same as the 'RestrictedByAreaOperationSet.Name' of this class!</para>
		/// </summary>
		[Browsable(false)]
		[System.Xml.Serialization.XmlElement(ElementName = "RestrictedByAreaOperationSet")]
		public virtual string RestrictedByAreaOperationSetName
		{
			get
			{
				if (this.RestrictedByAreaOperationSet == null)
				{
					return null;
				}
				else
				{
					return this.RestrictedByAreaOperationSet.Name;
				}
			}
			set
			{
                m_RestrictedByAreaOperationSetName = value;
			}
		}

        /// <summary>
        /// Gets the string of the RestrictedByAreaOperationSetName.
        /// </summary>
        /// <returns>
        /// Returns a string that represents the name of the RestrictedByAreaOperationSet.
        /// </returns>
        public string GetRestrictedByAreaOperationSetName()
        {
            return m_RestrictedByAreaOperationSetName;
        }

		/// <summary>
		/// Gets or sets the account 'RestrictedByTimeOperationSet'.
		/// This is also on the database.
		/// </summary>
		[TypeConverter(typeof(OperationSetConverter))]
		[SortedProperty(5)]
		[PropertyFeel("list")]
		[System.Xml.Serialization.XmlIgnore]
		public virtual OperationSet RestrictedByTimeOperationSet
		{
			get { return m_RestrictedByTimeOperationSet; }
			set
			{
				if (m_RestrictedByTimeOperationSet != value)
				{
					m_RestrictedByTimeOperationSet = value;
					this.SetUserDatabaseObjectsDirty();
				}
			}
		}

		/// <summary>
		/// Gets or sets the name of the OperationSet that is restricted by time.
		/// <para>Called by NHibernate only.</para>
		/// <para>NOTE: This 'RestrictedByTimeOperationSetName' is not the same as the 'RestrictedByTimeOperationSet.Name' of this class!</para>
		/// </summary>
		[Browsable(false)]
		[System.Xml.Serialization.XmlElement(ElementName = "RestrictedByTimeOperationSet")]
		public virtual string RestrictedByTimeOperationSetName
		{
			get
			{
				if (this.RestrictedByTimeOperationSet == null)
				{
					return null;
				}
				else
				{
					return this.RestrictedByTimeOperationSet.Name;
				}
			}
			set
			{
                m_RestrictedByTimeOperationSetName = value;
			}
		}

        /// <summary>
        /// Gets the string of the RestrictedByTimeOperationSetName.
        /// </summary>
        /// <returns>
        /// Returns a string that represents the name of the RestrictedByTimeOperationSet.
        /// </returns>
        public string GetRestrictedByTimeOperationSetName()
        {
            return m_RestrictedByTimeOperationSetName;
        }

		/// <summary>
		/// Gets or sets the account 'RestrictedByAreaAndTimeOperationSet'.
		/// This is also on the database.
		/// </summary>
		[TypeConverter(typeof(OperationSetConverter))]
		[SortedProperty(6)]
		[PropertyFeel("list")]
		[System.Xml.Serialization.XmlIgnore]
		public virtual OperationSet RestrictedByAreaAndTimeOperationSet
		{
			get { return m_RestrictedByAreaAndTimeOperationSet; }
			set
			{
				if (m_RestrictedByAreaAndTimeOperationSet != value)
				{
					m_RestrictedByAreaAndTimeOperationSet = value;
					this.SetUserDatabaseObjectsDirty();
				}
			}
		}

		/// <summary>
		/// Gets or sets the name of the OperationSet that is restricted by area and time.
		/// <para>Called by NHibernate only.</para>
		/// <para>NOTE: This 'RestrictedByAreaAndTimeOperationSetName' is not the same as the 'RestrictedByAreaAndTimeOperationSet.Name' of this class!</para>
		/// </summary>
		[Browsable(false)]
		[System.Xml.Serialization.XmlElement(ElementName = "RestrictedByAreaAndTimeOperationSet")]
		public virtual string RestrictedByAreaAndTimeOperationSetName
		{
			get
			{
				if (this.RestrictedByAreaAndTimeOperationSet == null)
				{
					return null;
				}
				else
				{
					return this.RestrictedByAreaAndTimeOperationSet.Name;
				}
			}
			set
			{
                m_RestrictedByAreaAndTimeOperationSetName = value;
			}
		}

        /// <summary>
        /// Gets the string of the RestrictedByAreaAndTimeOperationSetName.
        /// </summary>
        /// <returns>
        /// Returns a string that represents the name of the RestrictedByAreaAndTimeOperationSet.
        /// </returns>
        public string GetRestrictedByAreaAndTimeOperationSetName ()
        {
            return m_RestrictedByAreaAndTimeOperationSetName;
        }

        /// <summary>
        /// Access to the TimeModel object bound to this AreaTimeModel.
        /// </summary>
        /// <value>The time model.</value>
		[TypeConverter(typeof(TimeModelConverter))]
		[SortedProperty(8)]
		[PropertyFeelAttribute("list")]
		[System.Xml.Serialization.XmlIgnore]
		public virtual TimeModel TimeModel
		{
			get { return m_TimeModel; }
			set
			{
				if (m_TimeModel != value)
				{
					m_TimeModel = value;
					this.SetUserDatabaseObjectsDirty();
				}
			}
		}

        /// <summary>
        /// Gets or sets the name of the time model.
        /// <para>Called by NHibernate only.</para>
        /// </summary>
        /// <value>The name of the time model.</value>
		[Browsable(false)]
		[System.Xml.Serialization.XmlElement(ElementName = "TimeModel")]
		public virtual string TimeModelName
		{
			get
			{
				if (this.TimeModel == null)
				{
					return null;
				}
				else
				{
					return this.TimeModel.Name;
				}
			}
			set { m_TimeModelName = value; }
		}

        /// <summary>
        /// Gets the name of the time model.
        /// </summary>
        /// <returns>the name of the time model</returns>
		public string GetTimeModelName()
		{
			return m_TimeModelName;
		}

		/// <summary>
		/// Gets the account 'BelongsToArea'.
		/// <para>Use the 'AreaListPP' for the connection to the PropertyGrid, 
		/// to view these items as a List of Areas.</para>
		/// This is NOT on the database.
		/// </summary>
		[Browsable(false)]
		[ReflectionIgnore(true)]
		[System.Xml.Serialization.XmlIgnore]
		public virtual IList<Area> AreaList
		{
			get { return m_AreaList; }
		}

		/// <summary>
		/// Gets the account 'BelongsToArea'.
		/// <para>Use this property to view belonging Areainformations
		/// in the PropertyGrid.</para>
		/// This is NOT on the database.
		/// </summary>
		[SortedProperty(7)]
		[TypeConverter(typeof(AreaCollectionConverter))]
		[System.Xml.Serialization.XmlIgnore]
		[Editor(typeof(NonEmptyListManagementEditor), typeof(UITypeEditor))]
		public virtual List<Area> AreaListPP
		{
			get
			{
				// A sorted copy is returned, so changes to the returned list do not affect the
				// assignment. Assign the property to apply an edit.
				List<Area> areaList = new List<Area>(this.AreaList);
				areaList.Sort(new GenericComparer<Area>("Name", GenericComparer<Area>.SortOrder.Ascending));
				return areaList;
			}
			set
			{
				// Removal runs backwards because RemoveArea removes from m_AreaList during the
				// loop.
				for (int index = m_AreaList.Count - 1; index >= 0; index--)
				{
					if (!value.Contains(m_AreaList[index]))
					{
						RemoveArea(m_AreaList[index]);
					}
				}
				// AddArea skips areas that are already present, so passing a list that overlaps
				// the current one adds no duplicates.
				foreach (Area area in value)
				{
					AddArea(area);
				}
			}
		}

		/// <summary>
		/// Gets or sets the SIIDs of the assigned areas.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItem("Area")]
		[System.Xml.Serialization.XmlArray("Areas")]
		[Browsable(false)]
		public virtual string[] AreaSiids
		{
			get
			{
				List<string> result = new List<string>();
				foreach (Area area in this.AreaListPP)
				{
					// SIIDs are written in name order, not in the order the areas were added.
					result.Add(area.SIID);
				}
				return result.ToArray();
			}
			// Only stores the SIIDs. Areas are resolved in AfterDeserialize.
			set { m_AreaSiids = new List<string>(value); }
		}

        /// <summary>
        /// Gets the area ids.
        /// </summary>
        /// <returns>the area ids</returns>
		public virtual List<string> GetAreaSiids()
		{
			return m_AreaSiids;
		}

        /// <summary>
        /// Adds an Area.
        /// </summary>
        /// <param name="area">The area which will be added.</param>
        /// <returns>the added area</returns>
		public virtual Area AddArea(Area area)
		{
			if (!m_AreaList.Contains(area))
			{
				m_AreaList.Add(area);
				// Keeps both ends of the relation in step. Area is expected to record the link
				// without calling back into AddArea.
				area.AddAreaTimeModel(this);
				this.SetUserDatabaseObjectsDirty();
			}
			return area;
		}

        /// <summary>
        /// Removes an area.
        /// </summary>
        /// <param name="area">The area which will be removed.</param>
		public virtual void RemoveArea(Area area)
		{
			if (m_AreaList.Contains(area))
			{
				m_AreaList.Remove(area);
				// Removes the back-link from the area too, so both sides stay consistent.
				area.RemoveAreaTimeModel(this);
				this.SetUserDatabaseObjectsDirty();
			}
		}

        /// <summary>
        /// Gets the account names.
        /// <para>Called by NHibernate only.</para>
        /// </summary>
		[System.Xml.Serialization.XmlArrayItem("AccessProfile")]
		[System.Xml.Serialization.XmlArray("AccessProfiles")]
		[Browsable(false)]
		public virtual string[] AccessProfileNames
		{
			get
			{
				List<string> result = new List<string>();
				foreach (var accessProfile in this.AccessProfileListPP)
				{
					result.Add(accessProfile.Name);
				}
				return result.ToArray();
			}
			// Only stores the names. Access profiles are resolved in AfterDeserialize.
			set { m_AccessProfileNames = new List<string>(value); }
		}

        /// <summary>
        /// Gets the name the IList of AccessProfiles.
        /// </summary>
        /// <returns>
        /// Returns the name of an access profile.
        /// </returns>
		public List<string> GetAccessProfileNames()
		{
			return m_AccessProfileNames;
		}

		/// <summary>
		/// Property to get AccessProfiles as IList.
		/// This is not a property which is persisted by NHibernate but 
		/// by the mapper classes.
		/// </summary>
		[Browsable(false)]
		[ReflectionIgnore(true)]
		[System.Xml.Serialization.XmlIgnore]
		public virtual IList<AccessProfile> AccessProfileList
		{
			get { return m_AccessProfileList; }
		}

		/// <summary>
		/// Property to get AccessProfiles as List.
		/// Used for the PropertyGrid.
		/// </summary>
		[BrowsableLevel(BrowsableLevelTypes.Engineering)]
		[System.Xml.Serialization.XmlIgnore]
		public virtual List<AccessProfile> AccessProfileListPP
		{
			get { return new List<AccessProfile>(this.AccessProfileList); }
		}

        /// <summary>
        /// Adds an access profile.
        /// </summary>
        /// <param name="accessProfile">The access profile which will be added.</param>
        /// <returns>Returns the added access profile.</returns>
		public virtual AccessProfile AddAccessProfile(AccessProfile accessProfile)
		{
			if (!m_AccessProfileList.Contains(accessProfile))
			{
				m_AccessProfileList.Add(accessProfile);
				accessProfile.AddAreaTimeModel(this);
				this.SetUserDatabaseObjectsDirty();
			}
			return accessProfile;
		}

        /// <summary>
        /// Removes an access profile.
        /// </summary>
        /// <param name="accessProfile">The access profile which will be removed.</param>
		public virtual void RemoveAccessProfile(AccessProfile accessProfile)
		{
			if (m_AccessProfileList.Contains(accessProfile))
			{
				m_AccessProfileList.Remove(accessProfile);
				accessProfile.RemoveAreaTimeModel(this);
				this.SetUserDatabaseObjectsDirty();
			}
		}


        /// <summary>
        /// Access to this AreaTimeModel provided for the wizards.
        /// </summary>
        /// <value>This AreaTimeModel instance.</value>
		[SortedProperty(2)]
		[ReflectionIgnore(true)]
		[TypeConverter(typeof(WizardButtonConverter))]
		[PropertyFeel("editbutton")]
		[System.Xml.Serialization.XmlIgnore]
		public virtual AreaTimeModel Instance
		{
			get { return this; }
			// The setter does nothing. The property only exists so the wizard button can appear in
			// the grid.
			set { }
		}

		#endregion

		#region Private methods

        /// <summary>
        /// Sets the current Panel when adding, removing and changing data.
        /// </summary>
		private void SetUserDatabaseObjectsDirty()
		{
			// Objects without an owner never raise the dirty flag.
			if (m_BelongsTo != null)
			{
				m_BelongsTo.UserDatabaseObjectsDirty = true;
			}
		}

		#endregion

		#region Internal methods

        /// <summary>
        /// After deserialize method of the AreaTimeModel.
        /// </summary>
        /// <param name="belongsTo">IStoresUsers value of 'Belongs To' from the 'AreaTimeModel'.</param>
		internal virtual void AfterDeserialize(IStoresUsers belongsTo)
		{
			// The field is set directly, avoiding the BelongsTo setter's duplicate check,
			// AddAreaTimeModel call and dirty flag during loading.
			m_BelongsTo = belongsTo;

			// An empty or null name leaves the reference as it was. A name that is not found sets
			// the reference to null and logs an error, and loading goes on.
			if (!String.IsNullOrEmpty(m_AlwaysAllowedOperationSetName))
			{
				m_AlwaysAllowedOperationSet = belongsTo.OperationSetListPP.Find(delegate(OperationSet os) { return os.Name == m_AlwaysAllowedOperationSetName; });
				if (m_AlwaysAllowedOperationSet == null)
				{
					if (m_Logger.IsErrorEnabled) m_Logger.ErrorFormat("OperationSet '{0}' was not found", m_AlwaysAllowedOperationSetName);
				}
			}
			if (!String.IsNullOrEmpty(m_RestrictedByAreaOperationSetName))
			{
				m_RestrictedByAreaOperationSet = belongsTo.OperationSetListPP.Find(delegate(OperationSet os) { return os.Name == m_RestrictedByAreaOperationSetName; });
				if (m_RestrictedByAreaOperationSet == null)
				{
					if (m_Logger.IsErrorEnabled) m_Logger.ErrorFormat("OperationSet '{0}' was not found", m_RestrictedByAreaOperationSetName);
				}
			}
			if (!String.IsNullOrEmpty(m_RestrictedByTimeOperationSetName))
			{
				m_RestrictedByTimeOperationSet = belongsTo.OperationSetListPP.Find(delegate(OperationSet os) { return os.Name == m_RestrictedByTimeOperationSetName; });
				if (m_RestrictedByTimeOperationSet == null)
				{
					if (m_Logger.IsErrorEnabled) m_Logger.ErrorFormat("OperationSet '{0}' was not found", m_RestrictedByTimeOperationSetName);
				}
			}
			if (!String.IsNullOrEmpty(m_RestrictedByAreaAndTimeOperationSetName))
			{
				m_RestrictedByAreaAndTimeOperationSet = belongsTo.OperationSetListPP.Find(delegate(OperationSet os) { return os.Name == m_RestrictedByAreaAndTimeOperationSetName; });
				if (m_RestrictedByAreaAndTimeOperationSet == null)
				{
					if (m_Logger.IsErrorEnabled) m_Logger.ErrorFormat("OperationSet '{0}' was not found", m_RestrictedByAreaAndTimeOperationSetName);
				}
			}
			if (!String.IsNullOrEmpty(m_TimeModelName))
			{
				m_TimeModel = belongsTo.TimeModelListPP.Find(delegate(TimeModel tm) { return tm.Name == m_TimeModelName; });
				if (m_TimeModel == null)
				{
					if (m_Logger.IsErrorEnabled) m_Logger.ErrorFormat("TimeModel '{0}' was not found", m_TimeModelName);
				}
			}
			// Areas are resolved only for a MapSecurityPanel owner. For other owners the area list
			// stays empty.
			if (belongsTo is MapSecurityPanel)
			{
				foreach (string areaSiid in m_AreaSiids)
				{
					Area area = (belongsTo as MapSecurityPanel).FindAreaBySiid(areaSiid);
					if (area != null)
					{
						// Lists are filled directly with no back-link, so Area and AccessProfile
						// are expected to rebuild their own side. Calling this twice would add
						// duplicates.
						m_AreaList.Add(area);
					}
					else
					{
						if (m_Logger.IsErrorEnabled) m_Logger.ErrorFormat("Area '{0}' was not found", areaSiid);
					}
				}
			}
			foreach (string accessProfileName in m_AccessProfileNames)
			{
				AccessProfile accessProfile = belongsTo.AccessProfileListPP.Find(delegate(AccessProfile ap) { return ap.Name == accessProfileName; });
				if (accessProfile != null)
				{
					m_AccessProfileList.Add(accessProfile);
				}
				else
				{
					if (m_Logger.IsErrorEnabled) m_Logger.ErrorFormat("AccessProfile '{0}' was not found", accessProfileName);
				}
			}
		}

		#endregion

		#region Public methods

        /// <summary>
        /// Destroys an AreaTimeModel; called when an AreaTimeModel is being deleted in the UI.
        /// </summary>
		public virtual void Destroy()
		{
			// Both loops run backwards because each Remove call shrinks the list being iterated.
			for (int index = this.AccessProfileList.Count - 1; index >= 0; index--)
			{
				RemoveAccessProfile(this.AccessProfileList[index]);
			}
			for (int index = this.AreaList.Count - 1; index >= 0; index--)
			{
				RemoveArea(this.AreaList[index]);
			}
			// Detaching from the owner comes last, so the removals above still raise the owner's
			// dirty flag.
			this.BelongsTo = null;
		}

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			return Name;
		}

		#endregion
	}
}
