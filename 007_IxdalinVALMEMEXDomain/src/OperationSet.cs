/*
 * OperationSet groups seven category objects: user, arm, event, status, operations, maintenance
 * and remote service. Each category object holds bool operation flags and an integer Value. Every
 * change to a name, a value or a flag marks the parent IStoresUsers's UserDatabaseObjectsDirty
 * flag. The BelongsTo setter moves the set between parents: it rejects a name already used by
 * another set in the new parent, removes the set from the old parent and adds it to the new one,
 * and Name applies the same uniqueness rule. Operation ids are mapped onto the flags by reflection
 * over OperationIdAttribute, both to write a whole id list and to read back the ids that are on.
 * Validate and the IsValid methods check which flags must be on or off: either a permitted action
 * needs a matching view permission, or the VdS and EN Grade 3 rule sets apply.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.ComponentModel;
using Ixdalin.Utilities.Reflection;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Object to hold all category's operation values.
    /// </summary>
    [TypeConverterAttribute(typeof(GlobalizedObjectConverter))]
    public class OperationSet : DomainObject, IValidatable
    {
        #region Constructor
        
        /// <summary>
        /// Constructor to initialize NHibernate. NHibernate is reflective and cannot use constructors with parameters, so we
        /// must have a default constructor that initializes all data members to default, changeable values.
        /// </summary>
        protected OperationSet()
        {
            // Creates the seven category objects so their properties are never null; BelongsTo
            // stays null, so no parent is marked dirty here.
            InitializeOperationSets();
        }

        /// <summary>
        /// OperationSet class constructor.
        /// </summary>
        /// <param name="userStore">IStoresUsers parent to add the OperationSet to.</param>
        public OperationSet(string name, IStoresUsers userStore)
            : base(userStore.DefaultValuesResourceManager)
        {
            InitializeOperationSets();
            // The name goes straight into the field and skips the Name setter's check. The check
            // still happens on the next line, because the BelongsTo setter compares this Name
            // against the parent's other sets, so the name must be assigned first.
            m_Name = name;
            // Adds this set to userStore's list and marks userStore dirty; a duplicate name throws
            // ApplicationException here. A null userStore fails earlier, at the base call that
            // reads its DefaultValuesResourceManager.
            BelongsTo = userStore;
        }

        #endregion
        #region Data Members

        private int m_Id;

        #endregion
        #region Public Properties

        /// <summary>
        /// Overridden 'Id' property.
        /// This override disables the ability to browse this property.
        /// </summary>
        [Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public virtual new int Id
        {
            get { return m_Id; }
        }

        /// <summary>
        /// Kept unique among the sets of the same parent by both the Name and BelongsTo setters; it
        /// stays null for a set built through the protected constructor until assigned.
        /// </summary>
        private string m_Name;

        /// <summary>
        /// Set/Get OperationSet object's name property.
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyValidatorAttribute(typeof(PropertyValidatorStringMinMaxByteLength),
            new object[] { 1, 64, new char[] { '"', '@' } })]
        public virtual string Name
        {
            get { return m_Name; }
            set
            {
                // Assigning the current value again does nothing: there is no uniqueness check and
                // no dirty flag.
                if (m_Name != value)
                {
                    // A set with no parent can take any name; the check only runs against the
                    // parent's OperationSetListPP.
                    if (BelongsTo != null)
                    {
                        if (BelongsTo.OperationSetListPP.Exists(delegate(OperationSet os)
                        {
                            bool match = false;
                            // Skips this instance, so keeping its own name is not a clash; string
                            // == compares case-sensitively, so "Guard" and "guard" count as
                            // different names.
                            if ((os != this) && (os.Name == value))
                            {
                                // name is already taken
                                match = true;
                            }

                            return match;
                        }
                        ))
                        {
                            // Throws before anything changes, so the old name and the dirty state
                            // stay as they were; the message is the DuplicateNameErrorText
                            // resource with the rejected name filled in.
                            throw new ApplicationException(string.Format(GlobalizedResourceManager.GetString("DuplicateNameErrorText"), value));
                        }
                    }

                    // Marks the parent dirty before the field changes; with no parent this does
                    // nothing.
                    SetUserDatabaseObjectsDirty();
                    m_Name = value;
                }
            }
        }

        /// <summary>
        /// Parent that owns this set. It is changed through the BelongsTo setter so that the
        /// parent's list stays in step, except in AfterDeserialize, which assigns the field
        /// directly.
        /// </summary>
        private IStoresUsers m_BelongsTo;

        /// <summary>
        /// Set/Get OperationSet object's parent IStoresUsers property. When this property is set, the OperationSet object is
        /// added to that IStoresUsers's OperationSetList. When this property is set to null, the the OperationSet object is
        /// removed from the old IStoresUsers's OperationSetList. This method must be called inside a try-catch because it throws
        /// an ApplicationException for invalid input.
        /// </summary>
        [Browsable(false)]
        [Ixdalin.Utilities.Reflection.ReflectionIgnore(true)]
        [System.Xml.Serialization.XmlIgnore]
        public virtual IStoresUsers BelongsTo
        {
            get { return m_BelongsTo; }
            set
            {
                // Reassigning the same parent is a no-op, so this setter never adds the set twice
                // to one parent's list.
                if (m_BelongsTo != value)
                {
                    // Checks the new parent for another set with this Name before touching either
                    // parent, so a clash throws with the old parent and its list unchanged.
                    if ((value != null) && (value.OperationSetListPP.Exists(delegate(OperationSet os)
                    {
                        bool match = false;
                        if ((os != this) && (os.Name == Name))
                        {
                            match = true;
                        }

                        return match;
                    }
                    )))
                    {
                        throw new ApplicationException(string.Format(GlobalizedResourceManager.GetString("DuplicateNameErrorText"), Name));
                    }

                    // The old parent is marked dirty and then loses this set; on first attachment
                    // m_BelongsTo is null, so this step is skipped.
                    if (m_BelongsTo != null)
                    {
                        SetUserDatabaseObjectsDirty();
                        m_BelongsTo.RemoveOperationSet(this);
                    }

                    // Null means detach only, as Destroy uses it. Otherwise the new parent gains
                    // the set and is marked dirty directly, because SetUserDatabaseObjectsDirty
                    // would still see the old parent at this point.
                    if (value != null)
                    {
                        value.AddOperationSet(this);
                        value.UserDatabaseObjectsDirty = true;
                    }

                    //This line must come after AddOperationSet is called
                    m_BelongsTo = value;
                }
            }
        }

        private UserCategoryOperationSet m_UserCategoryOperations;

        /// <summary>
        /// All seven category properties follow one pattern: the setter stores the object and, when
        /// it is not null, subscribes a handler to its OperationChanged event that marks the parent
        /// dirty.
        /// </summary>
        [ReadOnly(true)]
        [System.Xml.Serialization.XmlIgnore]
        public virtual UserCategoryOperationSet UserCategoryOperations
        {
            get { return m_UserCategoryOperations; }
            set
            {
                m_UserCategoryOperations = value;
                if (m_UserCategoryOperations != null)
                {
                    // The handler reads m_BelongsTo when the event fires, not now. A flag changed
                    // while the set has no parent marks nothing, and a parent attached later is
                    // still reached.
                    m_UserCategoryOperations.OperationChanged += delegate(object sender, EventArgs e)
                    {
                        this.SetUserDatabaseObjectsDirty();
                    };
                }
            }
        }

        private ArmCategoryOperationSet m_ArmCategoryOperations;

        [ReadOnly(true)]
        [System.Xml.Serialization.XmlIgnore]
        public virtual ArmCategoryOperationSet ArmCategoryOperations
        {
            get { return m_ArmCategoryOperations; }
            set
            {
                m_ArmCategoryOperations = value;
                if (m_ArmCategoryOperations != null)
                {
                    m_ArmCategoryOperations.OperationChanged += delegate(object sender, EventArgs e)
                    {
                        this.SetUserDatabaseObjectsDirty();
                    };
                }
            }
        }

        private EventCategoryOperationSet m_EventCategoryOperations;

        [ReadOnly(true)]
        [System.Xml.Serialization.XmlIgnore]
        public virtual EventCategoryOperationSet EventCategoryOperations
        {
            get { return m_EventCategoryOperations; }
            set
            {
                m_EventCategoryOperations = value;
                if (m_EventCategoryOperations != null)
                {
                    m_EventCategoryOperations.OperationChanged += delegate(object sender, EventArgs e)
                    {
                        this.SetUserDatabaseObjectsDirty();
                    };
                }
            }
        }

        private StatusCategoryOperationSet m_StatusCategoryOperations;

        [ReadOnly(true)]
        [System.Xml.Serialization.XmlIgnore]
        public virtual StatusCategoryOperationSet StatusCategoryOperations
        {
            get { return m_StatusCategoryOperations; }
            set
            {
                m_StatusCategoryOperations = value;
                if (m_StatusCategoryOperations != null)
                {
                    m_StatusCategoryOperations.OperationChanged += delegate(object sender, EventArgs e)
                    {
                        this.SetUserDatabaseObjectsDirty();
                    };
                }
            }
        }

        private OperationsCategoryOperationSet m_OperationsCategoryOperations;

        [ReadOnly(true)]
        [System.Xml.Serialization.XmlIgnore]
        public virtual OperationsCategoryOperationSet OperationsCategoryOperations
        {
            get { return m_OperationsCategoryOperations; }
            set
            {
                m_OperationsCategoryOperations = value;
                if (m_OperationsCategoryOperations != null)
                {
                    m_OperationsCategoryOperations.OperationChanged += delegate(object sender, EventArgs e)
                    {
                        this.SetUserDatabaseObjectsDirty();
                    };
                }
            }
        }

        private MaintenanceCategoryOperationSet m_MaintenanceCategoryOperations;

        [ReadOnly(true)]
        [System.Xml.Serialization.XmlIgnore]
        public virtual MaintenanceCategoryOperationSet MaintenanceCategoryOperations
        {
            get { return m_MaintenanceCategoryOperations; }
            set
            {
                m_MaintenanceCategoryOperations = value;
                if (m_MaintenanceCategoryOperations != null)
                {
                    m_MaintenanceCategoryOperations.OperationChanged += delegate(object sender, EventArgs e)
                    {
                        this.SetUserDatabaseObjectsDirty();
                    };
                }
            }
        }

        private RemoteServiceCategoryOperationSet m_RemoteServiceCategoryOperations;

        [ReadOnly(true)]
        [System.Xml.Serialization.XmlIgnore]
        public virtual RemoteServiceCategoryOperationSet RemoteServiceCategoryOperations
        {
            get { return m_RemoteServiceCategoryOperations; }
            set
            {
                m_RemoteServiceCategoryOperations = value;
                if (m_RemoteServiceCategoryOperations != null)
                {
                    m_RemoteServiceCategoryOperations.OperationChanged += delegate(object sender, EventArgs e)
                    {
                        this.SetUserDatabaseObjectsDirty();
                    };
                }
            }
        }

        /// <summary>
        /// Each CategoryValue property exposes its category object's integer Value under its own
        /// XML element name. The category objects themselves are XmlIgnore, so the XML stores one
        /// number per category rather than the individual flags.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [System.Xml.Serialization.XmlElement(ElementName = "UserCategory")]
        public virtual int UserCategoryValue
        {
            get { return UserCategoryOperations.Value; }
            set
            {
                // Writes and marks dirty only when the value differs. The category object is read
                // without a null check, so this relies on InitializeOperationSets having filled
                // it.
                if (UserCategoryOperations.Value != value)
                {
                    UserCategoryOperations.Value = value;
                    SetUserDatabaseObjectsDirty();
                }
            }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [System.Xml.Serialization.XmlElement(ElementName = "ArmCategory")]
        public virtual int ArmCategoryValue
        {
            get { return ArmCategoryOperations.Value; }
            set
            {
                if (ArmCategoryOperations.Value != value)
                {
                    ArmCategoryOperations.Value = value;
                    SetUserDatabaseObjectsDirty();
                }
            }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [System.Xml.Serialization.XmlElement(ElementName = "EventCategory")]
        public virtual int EventCategoryValue
        {
            get { return EventCategoryOperations.Value; }
            set
            {
                if (EventCategoryOperations.Value != value)
                {
                    EventCategoryOperations.Value = value;
                    SetUserDatabaseObjectsDirty();
                }
            }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [System.Xml.Serialization.XmlElement(ElementName = "StatusCategory")]
        public virtual int StatusCategoryValue
        {
            get { return StatusCategoryOperations.Value; }
            set
            {
                if (StatusCategoryOperations.Value != value)
                {
                    StatusCategoryOperations.Value = value;
                    SetUserDatabaseObjectsDirty();
                }
            }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [System.Xml.Serialization.XmlElement(ElementName = "OperationsCategory")]
        public virtual int OperationsCategoryValue
        {
            get { return OperationsCategoryOperations.Value; }
            set
            {
                if (OperationsCategoryOperations.Value != value)
                {
                    OperationsCategoryOperations.Value = value;
                    SetUserDatabaseObjectsDirty();
                }
            }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [System.Xml.Serialization.XmlElement(ElementName = "MaintenanceCategory")]
        public virtual int MaintenanceCategoryValue
        {
            get { return MaintenanceCategoryOperations.Value; }
            set
            {
                if (MaintenanceCategoryOperations.Value != value)
                {
                    MaintenanceCategoryOperations.Value = value;
                    SetUserDatabaseObjectsDirty();
                }
            }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [System.Xml.Serialization.XmlElement(ElementName = "RemoteServiceCategory")]
        public virtual int RemoteServiceCategoryValue
        {
            get { return RemoteServiceCategoryOperations.Value; }
            set
            {
                if (RemoteServiceCategoryOperations.Value != value)
                {
                    RemoteServiceCategoryOperations.Value = value;
                    SetUserDatabaseObjectsDirty();
                }
            }

        }

        /// <summary>
        /// Serialized as its own element and hidden from the property grid; unlike the other
        /// setters, changing it does not mark the parent dirty.
        /// </summary>
        private bool m_IsInstallerPermissionSet;

        [Browsable(false)]
        [System.Xml.Serialization.XmlElement(ElementName = "IsInstallerPermissionSet")]
        public virtual bool IsInstallerPermissionSet
        {
            get { return m_IsInstallerPermissionSet; }
            set { m_IsInstallerPermissionSet = value; }
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Initial all operatoin sets
        /// </summary>
        private void InitializeOperationSets()
        {
            // Called by both constructors. Assigning through the properties rather than the fields
            // is what hooks each new object's OperationChanged event.
            UserCategoryOperations = new UserCategoryOperationSet();
            ArmCategoryOperations = new ArmCategoryOperationSet();
            EventCategoryOperations = new EventCategoryOperationSet();
            StatusCategoryOperations = new StatusCategoryOperationSet();
            OperationsCategoryOperations = new OperationsCategoryOperationSet();
            MaintenanceCategoryOperations = new MaintenanceCategoryOperationSet();
            RemoteServiceCategoryOperations = new RemoteServiceCategoryOperationSet();
        }

        /// <summary>
        /// Setsthe operations in the object's properties.
        /// </summary>
        /// <param name="ids">The list of operations</param>
        /// <param name="obj">The object to apply them to.</param>
        private static void SetOperationsByIds(List<int> ids, object obj)
        {
            // Visits each public property of the category object and acts only on those that carry
            // an OperationIdAttribute.
            foreach (PropertyInfo propertyInfo in Reflection.GetType(obj).GetProperties())
            {
                object[] attrs = propertyInfo.GetCustomAttributes(typeof(OperationIdAttribute), false);

                if (attrs.Length > 0)
                {
                    // Writes true when the attribute's Id is in ids and false otherwise, so flags
                    // whose ids are absent are cleared rather than left alone. Only the first
                    // OperationIdAttribute is used, and the property must accept a bool. Example:
                    // ids {5} on an object whose properties carry ids 5 and 7 sets the first true
                    // and the second false.
                    propertyInfo.SetValue(obj, ids.Contains((attrs.GetValue(0) as OperationIdAttribute).Id), null);
                }
            }
        }

        /// <summary>
        /// Gets the operation ids that are true.
        /// </summary>
        /// <param name="obj">The object to check.</param>
        /// <returns>A list of Int32 with all the true OperationIds.</returns>
        private static List<int> GetOperationIds(object obj)
        {
            List<int> list = new List<int>();

            foreach (PropertyInfo propertyInfo in Reflection.GetType(obj).GetProperties())
            {
                object[] attrs = propertyInfo.GetCustomAttributes(typeof(OperationIdAttribute), false);

                if (attrs.Length > 0)
                {
                    // Each attributed property is unboxed as bool, so an attributed property of
                    // another type would throw InvalidCastException here.
                    if ((bool)propertyInfo.GetValue(obj, null))
                    {
                        // Only flags that are on contribute their id, so passing this list back to
                        // SetOperationsByIds for the same object reproduces the same flags.
                        list.Add((attrs.GetValue(0) as OperationIdAttribute).Id);
                    }
                }
            }

            return list;
        }

        private void SetUserDatabaseObjectsDirty()
        {
            // With no parent there is nothing to mark, so edits to a detached set leave no trace
            // in any dirty flag.
            if (m_BelongsTo != null)
            {
                m_BelongsTo.UserDatabaseObjectsDirty = true;
            }
        }
        #endregion
        #region Public Methods

        /// <summary>
        /// Configures this object after being read in from Xml deserialization.
        /// Do not use this method in the construction phase of this object's life cycle.
        /// </summary>
        /// <param name="belongsTo">Parent object the deserialized OperationSet belong to.</param>
        internal virtual void AfterDeserialize(IStoresUsers belongsTo)
        {
            // Restores the parent link without the BelongsTo setter, so there is no duplicate-name
            // check, no AddOperationSet call and no dirty flag.
            m_BelongsTo = belongsTo;
        }

        /// <summary>
        /// Destroys OperationSet object. Method disassociates OperationSet object with its parent (IStoresUsers) and
        /// removes the object from its parent's OperationSetList. The object must be removed from memory manually.
        /// </summary>
        public virtual void Destroy()
        {
            // Goes through the BelongsTo setter, so the old parent is marked dirty and removes
            // this set; on a set with no parent it does nothing.
            BelongsTo = null;
        }

        /// <summary>
        /// Set operation indicator by operation id. This id can be obtained from PRT (Panel Resource Tool) 
        /// </summary>
        /// <param name="id">operation id</param>
        public virtual void SetOperationById(int id)
        {
            // The list passed down holds one id, so every attributed flag in all seven categories
            // with a different id is switched off. To add one operation and keep the rest, combine
            // GetOperationIds with the new id and call SetOperationsByIds.
            SetOperationsByIds(new List<int>(new int[] { id }));
        }

        /// <summary>
        /// Set operation indicator by operation ids. This ids can be obtained from PRT (Panel Resource Tool) 
        /// </summary>
        /// <param name="ids">List<OperationId></param>
        public virtual void SetOperationsByIds(List<int> ids)
        {
            // The same list is applied to each category in turn; ids that belong to other
            // categories find no match there and leave those flags false.
            SetOperationsByIds(ids, UserCategoryOperations);
            SetOperationsByIds(ids, ArmCategoryOperations);
            SetOperationsByIds(ids, EventCategoryOperations);
            SetOperationsByIds(ids, StatusCategoryOperations);
            SetOperationsByIds(ids, OperationsCategoryOperations);
            SetOperationsByIds(ids, MaintenanceCategoryOperations);
            SetOperationsByIds(ids, RemoteServiceCategoryOperations);
        }

        /// <summary>
        /// Gets the operation ids that are true.
        /// </summary>
        /// <returns>A list of Int32 with all the true OperationIds.</returns>
        public virtual List<int> GetOperationIds()
        {
            // Concatenates the ids category by category in the fixed order user, arm, event,
            // status, operations, maintenance, remote service. An id carried by two flags appears
            // twice, and the list is empty when no flag is on.
            List<int> operations = new List<int>();

            operations.AddRange(GetOperationIds(UserCategoryOperations));
            operations.AddRange(GetOperationIds(ArmCategoryOperations));
            operations.AddRange(GetOperationIds(EventCategoryOperations));
            operations.AddRange(GetOperationIds(StatusCategoryOperations));
            operations.AddRange(GetOperationIds(OperationsCategoryOperations));
            operations.AddRange(GetOperationIds(MaintenanceCategoryOperations));
            operations.AddRange(GetOperationIds(RemoteServiceCategoryOperations));

            return operations;
        }

        /// <summary>
        /// Method to convert BitSet to Decimal value.
        /// </summary>
        /// <param name="bitSet">Bit Set values array</param>
        /// <returns>Decimal value of Bit Set</returns>
        public static int BitSetToDecimal(params bool[] bitSet)
        {
            // Entry i of bitSet becomes bit i of the result, so the first entry is the least
            // significant bit. Example: (true, false, true) gives 1 | 0<<1 | 1<<2 = 5, and an
            // empty call returns 0.
            int result = 0;
            for (int i = 0; i < bitSet.Length; i++)
            {
                result |= (bitSet[i] ? 1 : 0) << i;
            }
            return result;
        }
        #endregion
        #region Overridden Methods

        /// <summary>
        /// Override object's ToString() method.
        /// </summary>
        public override string ToString()
        {
            // Returns the name as it is, which is null for a set whose name was never assigned.
            return Name;
        }

        #endregion
        #region Element Validation

        public List<ValidationError> Validate()
        {
            // Starts from an empty list, so the result holds only this set's warnings.
            return Validate(new List<ValidationError>());
        }

        /// <summary>
        /// Appends to existingErrors and returns that same list, so callers can gather errors from
        /// many objects in one list. A null list throws only when a warning is added; with no
        /// warning, null comes back.
        /// </summary>
        public List<ValidationError> Validate(List<ValidationError> existingErrors)
        {
            #region OperationSetView DeviceStatus Validation

            // Each failed check adds one Warning in the Panel category, reported against
            // StatusCategoryOperations because that is where the missing view permission lives;
            // this method adds at most three warnings.
            if (!IsValid("MayViewDeviceStatus"))
                existingErrors.Add(new ValidationError(this, "StatusCategoryOperations", ValidationErrorCodeTypes.MayViewDeviceStatusRequired, ValidationErrorLevelTypes.Warning, ValidationCategoryTypes.Panel));

            #endregion

            #region OperationSetView AreaStatus Validation

            if (!IsValid("MayViewAreaStatus"))
                existingErrors.Add(new ValidationError(this, "StatusCategoryOperations", ValidationErrorCodeTypes.MayViewAreaStatusRequired, ValidationErrorLevelTypes.Warning, ValidationCategoryTypes.Panel));

            #endregion

            #region OperationSetView AlarmMemory Validation

            if (!IsValid("MayViewAlarmMemory"))
                existingErrors.Add(new ValidationError(this, "StatusCategoryOperations", ValidationErrorCodeTypes.MayViewAlarmMemoryRequired, ValidationErrorLevelTypes.Warning, ValidationCategoryTypes.Panel));

            #endregion

            return existingErrors;
        }

        /// <summary>
        /// Checks if a given property is valid. It will not add duplicate notifications.
        /// </summary>
        /// <param name="propertyName">The property name to validate.<para/>A warning will be returned for every required operation not present.</param>
        /// <returns>A boolean indicating if the validation passed</returns>
        public bool IsValid(string propertyName)
        {
            // Holds true when the named check fails, and the method returns its negation, so an
            // unknown property name passes.
            bool isValid = false;

            if (propertyName == "MayViewDeviceStatus")
            {
                // Fails when MayViewDeviceStatus is off while any walk test, arm, disarm, bypass,
                // unbypass, block or unblock permission is on. Example: MayViewDeviceStatus false
                // and MayBypassDetector true give true here, so IsValid returns false and Validate
                // adds MayViewDeviceStatusRequired.
                isValid = !StatusCategoryOperations.MayViewDeviceStatus
                        && (MaintenanceCategoryOperations.MayWalkTestAutomaticPoints
                        || MaintenanceCategoryOperations.MayWalkTestControlledPoints
                        || ArmCategoryOperations.MayArmAllDelay
                        || ArmCategoryOperations.MayArmWithActiveTamper
                        || ArmCategoryOperations.MayDisarmArea
                        || ArmCategoryOperations.MayDisarmOnlyFromAlarm
                        || ArmCategoryOperations.MayBypassDetector
                        || ArmCategoryOperations.MayBypassDetectorsInArea
                        || ArmCategoryOperations.MayUnbypassDetector
                        || ArmCategoryOperations.MayUnbypassDetectorsInArea
                        || OperationsCategoryOperations.MayBlockDevice
                        || OperationsCategoryOperations.MayUnblockDevice);
            }
            else if (propertyName == "MayViewAreaStatus")
            {
                // The same rule for area status, over walk tests of automatic points, motion
                // detector tests, arming and disarming.
                isValid = !StatusCategoryOperations.MayViewAreaStatus
                        && (MaintenanceCategoryOperations.MayWalkTestAutomaticPoints
                        || MaintenanceCategoryOperations.MayTestMotionDetectors
                        || ArmCategoryOperations.MayArmAllDelay
                        || ArmCategoryOperations.MayArmWithActiveTamper
                        || ArmCategoryOperations.MayDisarmArea
                        || ArmCategoryOperations.MayDisarmOnlyFromAlarm);
            }
            else if (propertyName == "MayViewAlarmMemory")
            {
                // Viewing alarm memory is required as soon as any acknowledge or silence
                // permission in the event category is on.
                isValid = !StatusCategoryOperations.MayViewAlarmMemory
                        && (EventCategoryOperations.MayAckInternalAlarm
                        || EventCategoryOperations.MayAckNonInternalNonFireAlarm
                        || EventCategoryOperations.MayAckNonFireTamper
                        || EventCategoryOperations.MayAckNonFireTrouble
                        || EventCategoryOperations.MaySilenceNonFire);
            }

            return !isValid;
        }

        /// <summary>
        /// Checks if a given property is valid for VdS. It will not add duplicate notifications.
        /// </summary>
        /// <param name="propertyName">The property name to validate.<para/>.</param>
        /// <returns>A boolean indicating if the validation passed</returns>
        public virtual bool IsValidVDS(string propertyName)
        {
            // Each name maps to one flag: some flags must be off to pass and others must be on,
            // and a name not listed passes. Equals is called on propertyName, so a null name
            // throws NullReferenceException.
            bool isvalid = true;

            if (propertyName.Equals("MayAckNonFireTamper"))
            {
                // Passes only when acknowledging non-fire tampers is not allowed.
                isvalid = !EventCategoryOperations.MayAckNonFireTamper;
            }

            if (propertyName.Equals("MaySetDateTime"))
            {
                isvalid = !MaintenanceCategoryOperations.MaySetDateTime;
            }

            if (propertyName.Equals("MayTestMotionDetectors"))
            {
                // Opposite sense: here the permission must be allowed to pass.
                isvalid = MaintenanceCategoryOperations.MayTestMotionDetectors;
            }

            if (propertyName.Equals("MayBlockDevice"))
            {
                isvalid = !OperationsCategoryOperations.MayBlockDevice;
            }

            if (propertyName.Equals("MayViewAlarmCount"))
            {
                isvalid = StatusCategoryOperations.MayViewAlarmCount;
            }

            if (propertyName.Equals("MayViewPanelHistory"))
            {
                isvalid = StatusCategoryOperations.MayViewPanelHistory;
            }

            if (propertyName.Equals("MayClearBatteryTrouble"))
            {
                isvalid = !EventCategoryOperations.MayClearBatteryTrouble;
            }

            if (propertyName.Equals("MayBypassDetectorsInArea"))
            {
                isvalid = !ArmCategoryOperations.MayBypassDetectorsInArea;
            }

            if (propertyName.Equals("MayAckNonFireTrouble"))
            {
                // Under VdS the trouble acknowledge permission and the main power failure, ATS and
                // CPU restart clearing permissions must be on; IsValidENGrade3 requires the same
                // four to be off.
                isvalid = EventCategoryOperations.MayAckNonFireTrouble;
            }

            if (propertyName.Equals("MayBypassDetector"))
            {
                isvalid = !ArmCategoryOperations.MayBypassDetector;
            }

            if (propertyName.Equals("MayClearMainPowerFailure"))
            {
                isvalid = EventCategoryOperations.MayClearMainPowerFailure;
            }

            if (propertyName.Equals("MayClearATS"))
            {
                isvalid = EventCategoryOperations.MayClearATS;
            }

            if (propertyName.Equals("MayClearCPURestart"))
            {
                isvalid = EventCategoryOperations.MayClearCPURestart;
            }

            return isvalid;
        }

        /// <summary>
        /// This method is used for EN Grade 3 validation notification. It caters for the operations checked for Grade 3 in the EventCategoryOperations, MaintenanceCategoryOperations, StatusCategoryOperations, ArmCategoryOperations and OperationsCategoryOperations Tabs.
        /// Required operations can be any positive combination of operations, but negative operations are immutably set to false.
        /// It will not add duplicate notifications.   
        /// </summary>
        /// <param name="propertyName">The property name to validate.<para />.</param>
        /// <returns>A boolean indicating if the validation passed</returns>
        public virtual bool IsValidENGrade3(string propertyName)
        {
            // Same shape as IsValidVDS, with unknown names passing and a null name throwing. It
            // has no checks for MayViewPanelHistory or MayBypassDetectorsInArea.
            bool isvalid = true;

            if (propertyName.Equals("MayAckNonFireTamper"))
            {
                isvalid = !EventCategoryOperations.MayAckNonFireTamper;
            }

            if (propertyName.Equals("MaySetDateTime"))
            {
                isvalid = !MaintenanceCategoryOperations.MaySetDateTime;
            }

            if (propertyName.Equals("MayTestMotionDetectors"))
            {
                // Motion detector testing and alarm count viewing are the only two flags that must
                // be on for this grade; every other listed flag must be off.
                isvalid = MaintenanceCategoryOperations.MayTestMotionDetectors;
            }

            if (propertyName.Equals("MayBlockDevice"))
            {
                isvalid = !OperationsCategoryOperations.MayBlockDevice;
            }

            if (propertyName.Equals("MayViewAlarmCount"))
            {
                isvalid = StatusCategoryOperations.MayViewAlarmCount;
            }

            if (propertyName.Equals("MayClearBatteryTrouble"))
            {
                isvalid = !EventCategoryOperations.MayClearBatteryTrouble;
            }

            if (propertyName.Equals("MayClearMainPowerFailure"))
            {
                isvalid = !EventCategoryOperations.MayClearMainPowerFailure;
            }

            if (propertyName.Equals("MayClearATS"))
            {
                isvalid = !EventCategoryOperations.MayClearATS;
            }

            if (propertyName.Equals("MayClearCPURestart"))
            {
                isvalid = !EventCategoryOperations.MayClearCPURestart;
            }

            if (propertyName.Equals("MayAckNonFireTrouble"))
            {
                isvalid = !EventCategoryOperations.MayAckNonFireTrouble;
            }

            if (propertyName.Equals("MayBypassDetector"))
            {
                isvalid = !ArmCategoryOperations.MayBypassDetector;
            }
            return isvalid;
        }

        public virtual List<ValidationError> ValidateUniqueName()
        {
            return ValidateUniqueName(new List<ValidationError>());
        }


        public virtual List<ValidationError> ValidateUniqueName(List<ValidationError> existingErrors)
        {
            #region ValidateOperationSetUniqueName

            return null;
            #endregion
        }

        /// <summary>
        /// Checks uniqueness of an OperationSet name.
        /// </summary>
        /// <param name="name">The property name to validate.<para />.</param>
        /// <returns>A boolean indicating if the validation passed</returns>
        public virtual bool IsValidUniqueName(string name)
        {
            bool isvalid = true;

            return isvalid;
        }
        #endregion
    }
}
