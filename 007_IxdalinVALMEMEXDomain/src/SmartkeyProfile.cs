/*
 * Models a named Smartkey profile owned by an IStoresUsers store. The profile holds arm and disarm
 * authority settings, a scope of areas, and an optional time model restriction. Area membership is
 * kept two-sided: each add or remove also updates the area's own profile list. Assigning a time
 * model hands out a free time group id, and releasing one returns the id to 0 when no other
 * profile uses that model. Every real change sets the owner's UserDatabaseObjectsDirty flag. On
 * load, area ids and the time model name are only cached by the XML setters, and AfterDeserialize
 * must be called afterwards to resolve them against the owner.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using log4net;
using Ixdalin.MAP.Core;
using Ixdalin.Utilities.Reflection;
using VisualHint.SmartPropertyGrid;
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public class SmartkeyProfile : DomainObject
    {
        #region Fields



        /// <summary>
        /// A single logger shared by all instances, named after this type.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private int m_Id;
        private string m_Name;
        private IStoresUsers m_BelongsTo;

        private TimeModel m_LimitedByTimeModel;

        private SmartkeyArmAuthorityTypes m_ArmAuthority = SmartkeyArmAuthorityTypes.SendArmAreaAsDefaults;
        private SmartkeyDisarmAuthorityTypes m_DisarmAuthority = SmartkeyDisarmAuthorityTypes.IssueSilentPanicAlarm;

        // list of areas that users can access
        //
        private IList<Area> m_AreaScopeList = new List<Area>();

        // temporary cache of area object ids for deserializing that can not be set until the entire VALMEMEX object is loaded 
        //
        private List<string> m_AreaSiids = new List<string>();
        /// <summary>
        /// Caches the time model name read from XML until AfterDeserialize can look it up in the
        /// owner's list.
        /// </summary>
        private string m_LimitedByTimeModelName = string.Empty;

        #endregion Fields

        #region Constructors



        protected SmartkeyProfile() { }

        public SmartkeyProfile(string name, IStoresUsers belongsTo)
            : this(name, belongsTo, SmartkeyArmAuthorityTypes.SendArmAreaAsDefaults, SmartkeyDisarmAuthorityTypes.IssueSilentPanicAlarm) {}

        /// <summary>
        /// BelongsTo is assigned through its setter, so the name is checked for duplicates and the
        /// profile is registered with the owner during construction.
        /// </summary>
        public SmartkeyProfile(string name, IStoresUsers belongsTo, SmartkeyArmAuthorityTypes armAuthority, SmartkeyDisarmAuthorityTypes disarmAuthority)
        {
            m_Name = name;
            m_ArmAuthority = armAuthority;
            m_DisarmAuthority = disarmAuthority;
            BelongsTo = belongsTo;
        }

        #endregion Constructors



        #region Properties


        [Browsable(false)]
        [XmlIgnore]
        public virtual int Id 
        {
            get { return m_Id; }
        }

        [PropertyValidator(typeof(PropertyValidatorStringMinMaxByteLength), 1, 64, new char[] { '"', '@' })]
        public virtual string Name
        {
            get 
            {
                return m_Name; 
            }
            set
            {
                if (m_Name != value)
                {
                    // Without an owner no uniqueness check is possible. The BelongsTo setter
                    // repeats the check when the profile is later attached.
                    if (m_BelongsTo != null)
                    {
                        if (m_BelongsTo.SmartkeyProfileListPP.Exists(delegate(SmartkeyProfile sp)
                                                                            { return sp != this && sp.Name == value; }))
                        {
                            throw new ApplicationException(string.Format(GlobalizedResourceManager.GetString("DuplicateNameErrorText"), value));
                        }

                        SetUserDatabaseObjectsDirty();
                    }
                    m_Name = value;
                }
            }
        }

        [Browsable(false)]
        public virtual SmartkeyArmAuthorityTypes ArmAuthority
        {
            get { return m_ArmAuthority; }
            set
            {
                // Out-of-range values are replaced by the default before comparison, so an invalid
                // value never reaches the field.
                SmartkeyArmAuthorityTypes armAuthority = value;
                if (!SmartkeyArmAuthorityOptions.IsValidEnumValue(armAuthority))
                {
                    armAuthority = SmartkeyArmAuthorityOptions.DefaultValue;
                }
                if (m_ArmAuthority != armAuthority)
                {
                    m_ArmAuthority = armAuthority;
                    SetUserDatabaseObjectsDirty();
                }
            }
        }

        [TypeConverter(typeof(SmartkeyArmAuthorityConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string ArmAuthorityString
        {
            get { return SmartkeyArmAuthorityOptions.ConvertToString(ArmAuthority); }
            set { ArmAuthority = SmartkeyArmAuthorityOptions.ConvertFromString(value); }
        }

        [Browsable(false)]
        public virtual SmartkeyDisarmAuthorityTypes DisarmAuthority
        {
            get { return m_DisarmAuthority; }
            set
            {
                SmartkeyDisarmAuthorityTypes disarmAuthority = value;
                if (!SmartkeyDisarmAuthorityOptions.IsValidEnumValue(disarmAuthority))
                {
                    disarmAuthority = SmartkeyDisarmAuthorityOptions.DefaultValue;
                }
                if (m_DisarmAuthority != disarmAuthority)
                {
                    m_DisarmAuthority = disarmAuthority;
                    SetUserDatabaseObjectsDirty();
                }
            }
        }

        [TypeConverter(typeof(SmartkeyDisarmAuthorityConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string DisarmAuthorityString
        {
            get { return SmartkeyDisarmAuthorityOptions.ConvertToString(DisarmAuthority); }
            set { DisarmAuthority = SmartkeyDisarmAuthorityOptions.ConvertFromString(value); }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual IList<Area> AreaScopeList
        {
            get { return m_AreaScopeList; }
        }

        [TypeConverter(typeof(AreaCollectionConverter))]
        [Editor(typeof(NonEmptyListManagementEditor), typeof(UITypeEditor))]
        [XmlIgnore]
        public virtual List<Area> AreaScopeListPP
        {
            // Returns a copy, so changing the returned list does not change the scope; the setter
            // must be used for that.
            get { return new List<Area>(AreaScopeList); }
            set
            {
                // Walks backwards so that removing an entry does not shift the entries still to be
                // visited. For a current scope {A, B} and a new value {B, C}, A is removed, B is
                // left alone and C is added.
                for (int i = m_AreaScopeList.Count - 1; i >= 0; --i)
                {
                    if (!value.Contains(m_AreaScopeList[i]))
                    {
                        RemoveAreaFromScope(m_AreaScopeList[i]);
                    }
                }
                // AddAreaToScope ignores areas already in scope, so areas present in both lists
                // are not duplicated.
                foreach (Area area in value)
                {
                    AddAreaToScope(area);
                }
            }
        }

        [Browsable(false)]
        [XmlArrayItem("Area")]
        [XmlArray("Areas")]
        public virtual string[] AreaSiids
        {
            get 
            {
                // Saved in an VALMEMEX file with an element for each area object id named <Area>: <Area>9999</Area>
                //
                List<string> siidCache = new List<string>();
                // The getter builds ids from the live scope, but the setter below only fills the
                // load cache, so setting and then getting does not round-trip until
                // AfterDeserialize runs.
                foreach (Area area in AreaScopeListPP)
                {
                    siidCache.Add(area.SIID);
                }
                return siidCache.ToArray(); 
            }
            set 
            {
                m_AreaSiids = new List<string>(value);
            }
        }

        public virtual List<string> GetAreaSiids()
        {
            return m_AreaSiids;
        }

        /// <summary>
        /// Adds the area to this scope and registers this profile with the area, keeping both sides
        /// in step. The area passed in is returned whether or not it was newly added.
        /// </summary>
        public virtual Area AddAreaToScope(Area area)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Attempting to add area {1} to Smartkey profile {0}", Name, area.Name);
            }
            if (!m_AreaScopeList.Contains(area))
            {
                m_AreaScopeList.Add(area);
                area.AddToSmartkeyProfileList(this);
                SetUserDatabaseObjectsDirty();
                if (m_Logger.IsDebugEnabled)
                {
                    m_Logger.DebugFormat("Area {0} added to SmartkeyProfile {1}'s scope", area, this);
                }
            }
            return area;
        }

        /// <summary>
        /// Does nothing for an area not in scope; otherwise it removes both directions of the link
        /// and marks the owner dirty.
        /// </summary>
        public virtual void RemoveAreaFromScope(Area area)
        {
            if (m_AreaScopeList.Contains(area))
            {
                m_AreaScopeList.Remove(area);
                area.RemoveFromSmartkeyProfileList(this);
                SetUserDatabaseObjectsDirty();
                if (m_Logger.IsDebugEnabled)
                {
                    m_Logger.DebugFormat("Area {0} removed from SmartkeyProfile {1}'s scope", area, this);
                }
            }
        }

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
                    // The duplicate-name check runs first, so a clash throws before the profile
                    // leaves its old owner.
                    if (value != null)
                    {
                        if (value.SmartkeyProfileListPP.Exists(delegate(SmartkeyProfile sp)
                                                                { return sp != this && sp.Name == Name; }))
                        {
                            throw new ApplicationException(string.Format(GlobalizedResourceManager.GetString("DuplicateNameErrorText"), Name));
                        }
                    }
                    // The old owner is marked dirty while m_BelongsTo still points to it, and only
                    // then is the profile removed from it.
                    if (m_BelongsTo != null)
                    {
                        SetUserDatabaseObjectsDirty();
                        m_BelongsTo.RemoveSmartkeyProfile(this);
                    }
                    if (value != null)
                    {
                        value.AddSmartkeyProfile(this);
                        // The new owner is flagged directly because the helper would still reach
                        // the old owner, since the field is assigned last.
                        value.UserDatabaseObjectsDirty = true;
                    }
                    m_BelongsTo = value;
                }
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public virtual TimeModel LimitedByTimeModel
        {
            get { return m_LimitedByTimeModel; }
            set 
            {
                if (m_LimitedByTimeModel != value)
                {
                    // The old model's TimeGroupId is reset to 0 only when some other profile of
                    // the same owner does not also use that model. The delegate reads the field
                    // while it still holds the old model.
                    if (m_LimitedByTimeModel != null &&
                        m_LimitedByTimeModel.TimeGroupId != 0 &&
                        m_BelongsTo != null &&
                        !m_BelongsTo.SmartkeyProfileListPP.Exists(delegate(SmartkeyProfile sp)
                                                                    { return !sp.Equals(this) && m_LimitedByTimeModel.Equals(sp.LimitedByTimeModel); }))
                    {
                        // remove references to old TimeModel when it is no longer in use
                        //
                        m_LimitedByTimeModel.TimeGroupId = 0;
                    }
                    m_LimitedByTimeModel = value;
                    SetUserDatabaseObjectsDirty();
                    if (m_LimitedByTimeModel != null &&
                        m_LimitedByTimeModel.TimeGroupId == 0 &&
                        m_BelongsTo != null)
                    {
                        // Takes the lowest positive id that no model in the owner's list uses.
                        // With ids 1, 2 and 4 taken, the model gets 3. This happens only when the
                        // model has no id yet and an owner exists.
                        int timeGroupId = 1;

                        // don't let two time models with the same timegroup id exist, so find an id that doesn't exist
                        //
                        while (m_BelongsTo.TimeModelListPP.Exists(delegate(TimeModel tm)
                                                                    { return tm.TimeGroupId == timeGroupId; }))
                        {
                            timeGroupId++;
                        }
                        m_LimitedByTimeModel.TimeGroupId = timeGroupId;
                    }
                }
            }
        }

        [TypeConverter(typeof(TimeModelConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string LimitedByTimeModelString
        {
            // A null model is shown as the localised "not restricted" text.
            get { return (LimitedByTimeModel == null ? GlobalizedResourceManager.GetString("NotRestrictedByTime") : LimitedByTimeModel.ToString()); }
            // Matches by display string in the owner's list, so an owner must be set. A text with
            // no match, such as the "not restricted" entry, sets the model to null.
            set { LimitedByTimeModel = m_BelongsTo.TimeModelListPP.Find(delegate(TimeModel tm)
                                                                     { return tm.ToString() == value; }); }
        }

        [Browsable(false)]
        [XmlElement(ElementName = "LimitedByTimeModel")]
        public virtual string LimitedByTimeModelName
        {
            // The value written to XML is the display text from LimitedByTimeModelString, while
            // the setter only caches the value for AfterDeserialize.
            get { return LimitedByTimeModelString; }
            set { m_LimitedByTimeModelName = value; }
        }

        public string GetLimitedByTimeModelName()
        {
            return m_LimitedByTimeModelName;
        }

        #endregion Properties

        #region Methods



        // Helper method
        //
        private void SetUserDatabaseObjectsDirty()
        {
            if (m_BelongsTo != null)
            {
                m_BelongsTo.UserDatabaseObjectsDirty = true;
            }
        }

        /// <summary>
        /// Restores the owner link without registering the profile or marking anything dirty. It
        /// then rebuilds the area scope from the cached ids and resolves the cached time model
        /// name. Areas are added to this list only, without calling the area's registration method.
        /// </summary>
        internal virtual void AfterDeserialize(IStoresUsers belongsTo)
        {
            m_BelongsTo = belongsTo;
            // because of m_BelongsTo's implicit cast to MapSecurityPanel internal to this assembly, we have to test specifically for MapSecurityPanel not IStoresUsers
            //
            if (this.m_BelongsTo is MapSecurityPanel)
            {
                // Ids that do not resolve to an area are logged and skipped, so the scope may end
                // up smaller than the saved list.
                foreach (string siid in this.m_AreaSiids)
                {
                    Area area = (this.m_BelongsTo as MapSecurityPanel).FindAreaBySiid(siid);
                    if (area != null)
                    {
                        m_AreaScopeList.Add(area);
                    }
                    else
                    {
                        if (m_Logger.IsErrorEnabled)
                        { m_Logger.ErrorFormat("Area '{0}' was not found", siid); }
                    }
                }
            }

            if (!string.IsNullOrEmpty(this.m_LimitedByTimeModelName))
            {
                // must be executed for all IStoresUsers types since time models are managed at the parent level
                //
                m_LimitedByTimeModel = belongsTo.TimeModelListPP.Find(delegate(TimeModel tm)
                                                                        { return tm.Name == this.m_LimitedByTimeModelName; });
                if ((m_LimitedByTimeModel == null) && m_Logger.IsErrorEnabled)
                {
                    m_Logger.ErrorFormat("TimeModel '{0}' was not found", this.m_LimitedByTimeModelName);
                }
            }
        }

        /// <summary>
        /// Unregisters from each area, walking backwards, and does not change this profile's own
        /// area list. The time model is cleared before the owner is detached, because releasing the
        /// group id needs m_BelongsTo to look for other profiles using the same model.
        /// </summary>
        public virtual void Destroy()
        {
            for (int i = AreaScopeList.Count - 1; i >= 0; --i)
            {
                AreaScopeList[i].RemoveFromSmartkeyProfileList(this);
            }
            LimitedByTimeModel = null;
            BelongsTo = null;
        }

        public override string ToString()
        {
            return Name;
        }

        #endregion Methods
    }
}
