/*
 * Gives every domain object an identity, change tracking and reflection-based default loading.
 * Identity is a Guid set at construction, and Equals and GetHashCode compare only that Guid.
 * Change tracking turns the object's public properties into a text, hashes it with CRC32 and
 * compares the result with a stored hash. A static cache shared by all instances, opened by
 * BeginTransaction and closed by Commit or Rollback, holds each object's hash once it is computed;
 * Commit copies those hashes into the stored values, which clears the dirty state. Defaults come,
 * in order, from the override table, the resource manager, then a DefaultValueAttribute, and are
 * written back through reflection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Reflection;
using Ixdalin.Utilities.Cryptography;
using log4net;
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// <para><c>DomainObject</c> is the base class for all Domain classes.
    /// All classes that are considered Domain classes inherit from this class.</para>
    /// </summary>
    public abstract class DomainObject
    {
        #region Constructors

        /// <summary>
        /// Subclasses that deserialize or build objects themselves use this constructor; it assigns
        /// identity and loads no defaults.
        /// </summary>
        protected DomainObject()
        {
            // Each instance gets its own Guid. Two objects with equal property values are not
            // Equal unless one Guid is copied onto the other.
            m_Guid = Guid.NewGuid();
        }


        /// <summary>
        /// Chaining to this() assigns the Guid before defaults load. The single-object overload
        /// used here does not recurse into child objects.
        /// </summary>
        public DomainObject(Ixdalin.Utilities.GlobalizedResourceManager defaultValuesResourceManager)
            : this()
        {
            LoadDefaultValues(this, defaultValuesResourceManager);
        }


        /// <summary>
        /// The resource set name is built from the enum name; for example, the VdS set gives
        /// "DefaultSettings.VdS".
        /// </summary>
        public DomainObject(DefaultSettingsSetTypes defaultSettingsSet)
            : this(new Ixdalin.Utilities.GlobalizedResourceManager(String.Format("DefaultSettings.{0}", defaultSettingsSet)))
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The setter replaces the identity. An object already stored in a Guid-hashed collection,
        /// including the transaction hash cache, can no longer be found after the change.
        /// </summary>
        [ReadOnly(true)]
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual Guid Guid
        {
            get { return m_Guid; }
            set { m_Guid = value; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [XmlIgnore]
        public virtual string DRUID
        {
            // Derived from Guid on every read, so it is not serialized separately.
            get { return Base64Encoder.ConvertGuidToBase64(this.Guid); }
        }

        [ReadOnly(true)]
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [DisplayName("Hash (Current)")]
        [XmlIgnore]
        public virtual int Hash
        {
            // The getter returns the current computed hash. The setter writes the stored hash that
            // PreviousHash reads, so a value assigned here is not what a later get returns.
            get
            {
                int hash = 0;

                // While a transaction is open, each object is hashed at most once and later reads
                // return the cached value, even if properties change in between. The cache is
                // keyed through the Guid-based Equals and GetHashCode.
                if (m_HashList != null)
                {
                    if (m_HashList.ContainsKey(this))
                    {
                        hash = m_HashList[this];
                    }
                    else
                    {
                        hash = CalculateHash(this);
                        // This cached value is what Commit later stores as the object's
                        // PreviousHash.
                        m_HashList.Add(this, hash);
                    }
                }
                else
                {
                    // With no transaction open, every read walks the properties again.
                    hash = CalculateHash(this);
                }

                return hash;
            }
            set { m_Hash = value; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [DisplayName("Hash (Old)")]
        [XmlIgnore]
        public virtual int PreviousHash
        {
            // Starts at 0 and changes only when Commit assigns through the Hash setter.
            get { return m_Hash; }
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// A new object whose stored hash is still 0 reports dirty unless its computed hash happens
        /// to be 0.
        /// </summary>
        protected virtual bool IsDirty()
        {
            // Hash is read once so the logged value and the compared value are the same. Inside a
            // transaction this read also enters the object into the cache.
            int newHash = Hash;

            if (m_Logger.IsDebugEnabled)
            {
                m_Logger.DebugFormat("IsDirty={0} [object={1}] [old hash={2}; new hash={3}]", (m_Hash != newHash), this, m_Hash, newHash);
            }
            
            return (m_Hash != newHash);
        }

        #endregion

        #region DomainObject Overrides

        public override bool Equals(object obj)
        {
            bool retValue = false;
			DomainObject domainObject = obj as DomainObject;

            if (domainObject != null)
            {
                // Null and objects that are not DomainObjects compare unequal. Property values
                // play no part in equality.
                retValue = Guid.Equals(domainObject.Guid);
            }
            
            return retValue;
        }


        public override int GetHashCode()
        {
            // Matches Equals, so hashed collections treat objects that share a Guid as one key.
            return Guid.GetHashCode();
        }
        #endregion

        #region Static Methods

        public static void LoadDefaultValues(object obj, Ixdalin.Utilities.GlobalizedResourceManager defaultValuesResourceManager)
        {
            // Loads only the object's own properties; list items and child objects are left alone.
            LoadDefaultValues(obj, defaultValuesResourceManager, false);
        }

        public static void LoadDefaultValues(object obj, Ixdalin.Utilities.GlobalizedResourceManager defaultValuesResourceManager, bool recursive)
        {
            // Each top-level call starts a new visited list, so a graph is walked once per call
            // and cycles end.
            LoadDefaultValues(obj, defaultValuesResourceManager, recursive, new List<object>());
        }
        
        public static void LoadDefaultValues( object obj,
                                                     String propertyName,
                                                     String parentPropertyName,
                                                     Ixdalin.Utilities.GlobalizedResourceManager defaultValuesResourceManager )
        {
            // Sets the default for one property and does not recurse. A propertyName of "XString"
            // is resolved to property X when one exists.
            LoadDefaultValues(obj, propertyName, parentPropertyName,defaultValuesResourceManager, false, new List<object>());
        }
        
        #endregion

        #region Private Static Methods

        /// <summary>
        /// Load's default values on a particular property of a particular object.  This method
        /// correctly handles default value overrides.
        /// </summary>
        private static void LoadDefaultValues(
                object obj,
                String propertyName,
                String parentPropertyName,
                Ixdalin.Utilities.GlobalizedResourceManager defaultValuesResourceManager,
                Boolean recursive,
                List<object> excludeObjects )
        {
            // Null objects and empty names are ignored without error.
            if ( obj != null )
            {
                if ( !String.IsNullOrEmpty( propertyName ) )
                {
                    PropertyInfo property = null;
                    Type objectType = Ixdalin.Utilities.Reflection.Reflection.GetType( obj );

                    // "String" is 6 characters long, so "SensitivityString" looks up "Sensitivity"
                    // first. The name is used as written only if no shorter property exists.
                    if ( propertyName.EndsWith( "String" ) )
                    {
                        property = objectType.GetProperty( propertyName.Substring( 0, propertyName.Length - 6 ) );
                    }

                    if ( property == null )
                    {
                        property = objectType.GetProperty( propertyName );
                    }

                    if ( property != null )
                    {
                        // The original name goes to GetDefaultValue, which resolves it the same
                        // way, so the returned value already has the type of the resolved
                        // property.
                        Object propertyValue = GetDefaultValue( obj, propertyName, parentPropertyName, defaultValuesResourceManager );

                        if ( propertyValue != null )
                        {
                            // When the device's action list is not empty, a key-switch default is
                            // applied to the selected action's field and not to the property.
                            // ExitDelay is parsed as ExitDelayTypes and the keypad timeout as a
                            // DateTime. If the selected action is neither of the two types,
                            // nothing is set.
                            if ( propertyName.Equals( "SelectedKeySwitchAction" ) && ( ( KeySwitchDevice )obj ).KeySwitchActionListPP.Count > 0 )
                            {
                                if ( ( obj as KeySwitchDevice ).SelectedKeySwitchAction is KeySwitchArmAreaAction )
                                {
                                    ( ( KeySwitchArmAreaAction ) ( obj as KeySwitchDevice ).SelectedKeySwitchAction ).ExitDelay = ( ExitDelayTypes ) Enum.Parse( typeof( ExitDelayTypes ), propertyValue.ToString() );
                                }
                                else if ( ( obj as KeySwitchDevice ).SelectedKeySwitchAction is KeySwitchEnableAnKeypadAction )
                                {
                                    ( ( KeySwitchEnableAnKeypadAction ) ( obj as KeySwitchDevice ).SelectedKeySwitchAction ).TimeoutForAutomicDisableDisplay = DateTime.Parse( propertyValue.ToString() );
                                }
                            }
                            else
                            {
                                // Outside the key-switch branch, GetDefaultValue returns non-null
                                // only for properties with a public setter, so this write is
                                // reached only for settable properties.
                                property.SetValue( obj, propertyValue, null);
                            }
                        }

                        // Recursion reads the property after its default has been applied. It
                        // visits list items, LPRMiscOptions and IPCommunicator values only; other
                        // nested objects are not defaulted.
                        if (property.GetGetMethod() != null )
                        {
                            if ( recursive )
                            {
                                object propertyObject = property.GetValue( obj, null );

                                if ( propertyObject is System.Collections.IList )
                                {
                                    foreach ( object item in ( propertyObject as System.Collections.IList ) )
                                    {
                                        try
                                        {
                                            // A failure in one item is swallowed so the rest of
                                            // the list is still defaulted. The shared
                                            // excludeObjects list keeps an object from being
                                            // visited twice.
                                            LoadDefaultValues( item, defaultValuesResourceManager, recursive, excludeObjects );
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                                // This is checked independently of the IList test above, so a
                                // value that is both is walked twice; the visited list makes the
                                // second walk a no-op.
                                if (propertyObject is LPRMiscOptions)
                                {
                                    try
                                    {
                                        LoadDefaultValues(propertyObject, defaultValuesResourceManager, recursive, excludeObjects);
                                    }
                                    catch
                                    {
                                    }
                                }

                                if (propertyObject is IPCommunicator)
                                {
                                    try
                                    {
                                        LoadDefaultValues(propertyObject, defaultValuesResourceManager, recursive, excludeObjects);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Gets the default value for a property of an object based on the object's type and the
        /// the default values resource manager.  This method correctly handles default value
        /// overrides.
        /// </summary>
        public static Object GetDefaultValue(   Object obj,
                                                String propertyName,
                                                string parentPropertyName,
                                                Ixdalin.Utilities.GlobalizedResourceManager defaultValuesResourceManager    )
        {
            // Lookup order: the key-switch case, then the override table under the computed key,
            // then the override table under a parent-prefixed key, then the resource string parsed
            // to the property type, then DefaultValueAttribute. Null means no default was found.
            if ( obj != null )
            {
                if ( !String.IsNullOrEmpty( propertyName ) )
                {
                    PropertyInfo property = null;
                    Type objectType = Ixdalin.Utilities.Reflection.Reflection.GetType(obj);

                    if ( propertyName.EndsWith( "String" ) )
                    {
                        property = objectType.GetProperty( propertyName.Substring( 0, propertyName.Length - 6 ) );
                    }

                    if ( property == null )
                    {
                        property = objectType.GetProperty( propertyName );
                    }

                    if ( property != null )
                    {
                        if (property.GetGetMethod() != null)
                        {
                            // This compares the resolved property name, while LoadDefaultValues
                            // compares the name it was given.
                            if ( property.Name.Equals( "SelectedKeySwitchAction" ) && ( ( KeySwitchDevice )obj ).KeySwitchActionListPP.Count > 0 )
                            {
                                Object keySwitchActionObject = null;

                                string resourceKeyEnd = string.Empty, resourceKey = string.Empty, resourceValue = null;

                                if ( ( obj as KeySwitchDevice ).SelectedKeySwitchAction is KeySwitchArmAreaAction )
                                {
                                    // The key is fixed to
                                    // "KeySwitchArmAreaAction.ExitDelay.DefaultValue" and is read
                                    // from the resource manager only, never from the override
                                    // table.
                                    resourceKey = String.Format( "{0}.{1}.DefaultValue", "KeySwitchArmAreaAction", "ExitDelay" );
                                    resourceValue = defaultValuesResourceManager == null ? null : defaultValuesResourceManager.GetString( resourceKey, false );
                                    
                                    if ( resourceValue != null )
                                    {
                                        keySwitchActionObject = ( ExitDelayTypes ) Enum.Parse( typeof( ExitDelayTypes ), resourceValue );
                                    }
                                    // Returns even when no value is found, so the general lookup
                                    // below is skipped for this property.
                                    return keySwitchActionObject;
                                }
                                else if ( ( obj as KeySwitchDevice ).SelectedKeySwitchAction is KeySwitchEnableAnKeypadAction )
                                {
                                    resourceKey = String.Format( "{0}.{1}.DefaultValue", "KeySwitchEnableAnKeypadAction", "TimeoutForAutomicDisableDisplay" );
                                    resourceValue = defaultValuesResourceManager == null ? null : defaultValuesResourceManager.GetString( resourceKey, false );

                                    if ( resourceValue != null )
                                    {
                                        // Returned as the raw string; LoadDefaultValues does the
                                        // DateTime parsing.
                                        keySwitchActionObject = resourceValue;
                                    }
                                    return keySwitchActionObject;
                                }
                            }
                        }

                        // Only settable properties get a general default; read-only ones fall
                        // through to null.
                        if (property.GetSetMethod() != null)
                        {
                            String resourceKey = string.Empty;
                            if (property.Name.Equals("SupportsDelayedTransmission") || property.Name.Equals("PanelWideLD"))
                            {
                                // Both properties share one key across device types, for example
                                // "Device.SupportsDelayedTransmission.DefaultValue". PanelWideLD
                                // on a BISDevice uses its own type name instead.
                                resourceKey = String.Format("{0}.{1}.DefaultValue", "Device", property.Name);

                                if (property.Name.Equals("PanelWideLD") && obj is BISDevice)
                                {
                                    resourceKey = String.Format("{0}.{1}.DefaultValue", objectType.Name, property.Name);
                                }
                            }
                            else 
                            {
                                // OutputDevice and its subclasses share "OutputDevice." keys for
                                // these four properties.
                                if (obj is OutputDevice && (property.Name.Equals("OutputTurnOnLogic") || property.Name.Equals("ActivationDelayTimeDisplay")  || property.Name.Equals("TurnOffOnlyWhenMaxTimerExpires") || property.Name.Equals("ModifyBehaviorItems")))
                                {
                                    resourceKey = String.Format("{0}.{1}.DefaultValue", "OutputDevice", property.Name);
                                }
                                else if (objectType == typeof(VirtualPointDevice))
                                {
                                    // The type check is exact, so subclasses of VirtualPointDevice
                                    // use their own type name.
                                    resourceKey = String.Format("{0}.{1}.DefaultValue", "PointDevice", property.Name);
                                }
                                else
                                {
                                    // For example, IR270Device with Sensitivity gives
                                    // "IR270Device.Sensitivity.DefaultValue". The key uses the
                                    // resolved name, never the "String" twin.
                                    resourceKey = String.Format("{0}.{1}.DefaultValue", objectType.Name, property.Name);
                                }
                            }

                            // CALDELIO point devices share PointDevice keys for these four properties.
                            // The exception is WalkTestCategory on seismic devices, which keeps
                            // its per-type key.
                            if (obj is ILSNDevice && obj is PointDevice)
                            {
                                if (property.Name.Equals("Entry") || property.Name.Equals("Exit") || property.Name.Equals("WalkTestCategory") || property.Name.Equals("DelayForAlarmDetection"))
                                {
                                    //for Seismic Device the WalkTestCategory default value is taken from the resource file
                                    if (!(obj is ICaldelioSeismic) || !property.Name.Equals("WalkTestCategory"))
                                    {
                                        // This replaces any key chosen above, including the
                                        // "Device." and "OutputDevice." forms.
                                        resourceKey = String.Format("{0}.{1}.DefaultValue", "PointDevice", property.Name);
                                    }
                                }
                            }

                            // An override wins over the resource file and is returned as stored,
                            // with no parsing to the property type.
                            Object propertyValue = ValmemexSession.DefaultValueOverrides.GetDefaultValue( resourceKey );

                            if ( propertyValue != null )
                            {
                                return propertyValue;
                            }

                            // for higher and lower level device properties, but have the same name
                            if (!String.IsNullOrEmpty(parentPropertyName))
                            {
                                // Only these two types try the parent-prefixed key. A miss still
                                // falls back to the resource file under the earlier key, not the
                                // prefixed one.
                                if (obj is ReportingOutputSet || obj is ReportingEvents)
                                {
                                    resourceKey = String.Format("{0}.{1}.DefaultValue", parentPropertyName, property.Name);
                                    propertyValue = ValmemexSession.DefaultValueOverrides.GetDefaultValue(resourceKey);

                                    if (propertyValue != null)
                                    {
                                        return propertyValue;
                                    } 
                                }
                            }
                            

                            // Without a resource manager this counts as a missing string and
                            // control moves to the attribute fallback.
                            String propertyValueString = defaultValuesResourceManager == null ? null : defaultValuesResourceManager.GetString( resourceKey, false );

                            if ( propertyValueString != null )
                            {
                                try
                                {
                                    propertyValue = propertyValueString;

                                    // String properties take the text as it is. Other types need a
                                    // parameterless constructor for Activator. An int property
                                    // with "30" goes through Int32.Parse("30"), and an enum
                                    // property with "Standard" goes through Enum.Parse.
                                    if ( property.PropertyType != typeof( String ) )
                                    {
                                        Object constructorObj = Activator.CreateInstance( property.PropertyType );

                                        if ( property.PropertyType.IsEnum )
                                        {
                                            propertyValue = Enum.Parse( property.PropertyType, propertyValueString );
                                        }
                                        else
                                        {
                                            propertyValue = property.PropertyType.InvokeMember( "Parse", BindingFlags.InvokeMethod, null, constructorObj, new object[] { propertyValueString } );
                                        }
                                    }
                                }
                                catch ( Exception e )
                                {
                                    // If parsing fails, the method returns null and does not fall
                                    // back to DefaultValueAttribute, so the property keeps its
                                    // current value.
                                    if ( m_Logger.IsErrorEnabled )
                                    {
                                        m_Logger.ErrorFormat( "GetDefaultValue Failed key={0} value={1} [{2}]", resourceKey, propertyValueString, e );
                                    }

                                    propertyValue = null;
                                }

                                return propertyValue;
                            }
                            else
                            {
                                // The attribute is consulted only when the resource file has no
                                // string for the key.
                                object[] attributes = property.GetCustomAttributes( typeof ( DefaultValueAttribute ), true );

                                if ( attributes.Length > 0 )
                                {
                                    return ( ( DefaultValueAttribute )attributes.GetValue( 0 ) ).Value;
                                }                                
                            }
                        }
                    }
                }
            }

            // Reached for a null object, an empty name, an unknown property, no setter, or no
            // default anywhere.
            return null;
        }


        /// <summary>
        /// The cache is static and shared by every instance. A second call before Commit or
        /// Rollback replaces the dictionary and discards the hashes cached so far.
        /// </summary>
        public static void BeginTransaction()
        {
            if (m_Logger.IsDebugEnabled)
            {
                m_Logger.Debug("BeginTransaction");
            }

            m_HashList = new Dictionary<DomainObject, int>();
        }

        /// <summary>
        /// Only objects whose Hash was read during the transaction get a new stored hash and become
        /// clean. Without an open transaction this does nothing.
        /// </summary>
        public static void Commit()
        {
            if (m_HashList != null)
            {
                if (m_Logger.IsDebugEnabled)
                {
                    m_Logger.Debug("Commit");
                }
                
                foreach (KeyValuePair<DomainObject, int> keyValuePair in m_HashList)
                {
                    // Goes through the Hash setter, which writes m_Hash, the value PreviousHash
                    // and IsDirty compare against.
                    keyValuePair.Key.Hash = keyValuePair.Value;
                }

                m_HashList.Clear();
                // Once set to null, later Hash reads recompute on every access.
                m_HashList = null;
            }
        }

        /// <summary>
        /// Stored hashes are left untouched, so objects changed in the transaction stay dirty.
        /// </summary>
        public static void Rollback()
        {
            if (m_Logger.IsDebugEnabled)
            {
                m_Logger.Debug("Rollback");
            }

            if (m_HashList != null)
            {
                m_HashList.Clear();
            }
            m_HashList = null;
        }


        public static bool IsDirty(object obj)
        {
            if (m_Logger.IsDebugEnabled)
            {
                m_Logger.DebugFormat("IsDirty [{0}]", obj);
            }
            // Walks the whole object graph with a new visited list and stops at the first dirty
            // object.
            return IsDirty(obj, new List<object>());
        }
        #endregion

        #region Private Static Methods

        private static void LoadDefaultValues( object obj, Ixdalin.Utilities.GlobalizedResourceManager defaultValuesResourceManager, bool recursive, List<Object> excludeObjects )
        {
            // Nothing happens without a resource manager. An object already in the list is
            // skipped, which ends reference cycles.
            if ( obj != null && defaultValuesResourceManager != null && !excludeObjects.Contains( obj ) )
            {
                excludeObjects.Add( obj );

                Type type = Reflection.GetType( obj );

                foreach ( PropertyInfo property in type.GetProperties() )
                {
                    // An output device wired to a power supply output whose name matches either
                    // localized output name gets Steady activation. The continue skips the normal
                    // default lookup for DefaultActivationString only.
                    if (obj is OutputDevice && (obj as OutputDevice).ConnectedTo != null && (obj as OutputDevice).ConnectedTo.ParentDevice is PowerSupplyDevice)
                    {
                        if ((obj as OutputDevice).ConnectedTo.Name == (System.String)GlobalizedResourceManager.GetString("PowerSupplyOutputADeviceName")
                        || (obj as OutputDevice).ConnectedTo.Name == (System.String)GlobalizedResourceManager.GetString("PowerSupplyOutputBDeviceName"))
                        {
                            if (property.Name == "DefaultActivationString")
                            {
                                (obj as OutputDevice).DefaultActivation = OutputPatternTypes.Steady;
                                continue;
                            }
                        }
                    }

                    // The parent name is empty, so the parent-prefixed override in GetDefaultValue
                    // never applies on this path.
                    LoadDefaultValues( obj, property.Name, "", defaultValuesResourceManager, recursive, excludeObjects );
                }
            }
        }

        private static int CalculateHash(object obj)
        {
            // Each hash starts with a new visited list, so the result does not depend on earlier
            // calls.
            string hashInput = GetHashInput(obj, new List<object>());

            CRC32 crc32 = new CRC32();
            byte[] checkSumInByte = crc32.ComputeHash(System.Text.Encoding.UTF8.GetBytes(hashInput));

            // The first four checksum bytes are combined big-endian: 0x12, 0x34, 0x56, 0x78 gives
            // 0x12345678. A first byte of 0x80 or more gives a negative int.
            int hash = (checkSumInByte[0] << 24) + (checkSumInByte[1] << 16) + (checkSumInByte[2] << 8) + checkSumInByte[3];

            if (m_Logger.IsDebugEnabled)
            {
                m_Logger.DebugFormat("CalculateHash [obect={0}] [object_type={1}] [hash={2}] ", obj, Reflection.GetType(obj).Name, hash);
            }

            return hash;
        }

        /// <summary>
        /// Returns an empty string for null or for an object already visited in this walk.
        /// </summary>
        private static string GetHashInput(object obj, List<Object> excludeObjects)
        {
            System.Text.StringBuilder hashInput = new System.Text.StringBuilder();

            if (obj != null && !excludeObjects.Contains(obj))
            {
                Type type = Reflection.GetType(obj);

                // Value types, enums and System classes such as string are appended by ToString:
                // an int 5 gives "5" and an enum gives its name.
                if (!type.IsClass || type.Namespace == "System")
                {
                    hashInput.Append(obj);
                }
                else
                {
                    excludeObjects.Add(obj);

                    // Sorting by name gives a fixed property order, so the same values always
                    // produce the same text whatever order reflection returns.
                    SortedList<String, PropertyInfo> properties = new SortedList<string, PropertyInfo>();

                    foreach (PropertyInfo property in type.GetProperties())
                    {
                        // Array properties and every property named here never enter the hash, so
                        // changing them does not make the object dirty.
                        if (!property.PropertyType.IsArray && property.Name != "Id" && property.Name != "KeySwitchDeviceId"
                                                        && property.Name != "Hash"
                                                        && property.Name != "PreviousHash"
                                                        && property.Name != "PanelPersisted"
                                                        && property.Name != "CreationInfo"
                                                        && property.Name != "LockInfo"
                                                        && property.Name != "CreatedDate"
                                                        && property.Name != "CreatedDateLocal"
                                                        && property.Name != "UpdatedDate"
                                                        && property.Name != "UpdatedDateLocal"
                                                        && property.Name != "VALMEMEXPasscode"
                                                        && property.Name != "LastModifiedUsersTime"
                                                        && property.Name != "LastGetUsersTime"
                                                        && property.Name != "LastGetHistoryTime"
                                                        && property.Name != "LastDisconnectedTime"
                                                        && property.Name != "LastConnectedTime"
                                                        && property.Name != "LastManifestChecksum"
                                                        && property.Name != "ReceivedSkedsPanelChecksum"
                                                        && property.Name != "ReceivedSkedsValmemexChecksum"
                                                        && property.Name != "AvailableDiagnosticActions"
                                                        && property.Name != "ConfigurationVersion"
                                                        && property.Name != "CurrentConsumed"
                                                        && property.Name != "ShortCircuitThreshold"
                                                        && property.Name != "AllDates"
                                                        && property.Name != "PanelConfigurationName"
                                                        && property.Name != "NeedsResetCommand"
                                                        && property.Name != "LicensedFeatures"
                                                        && property.Name != "NextOccurrence"
                                                        && property.Name != "HolidayDescription"
                                                        && property.Name != "ControlCenterDisplayName"
                                                        && property.Name != "NameSentToPanel"
                                                        && property.Name != "PanelFirmwareVersion"
                                                        && property.Name != "CaldelioLoopFailureIndication"
                                                        && property.Name != "NameSentToPanelWithAddr"
                                                        && property.Name != "LogCapacity"
                                                        && property.Name != "LogforThersholdEvent"
                                                        && property.Name != "EventGroupName"
                                                        && property.Name != "SubType")
                        {
                            // When both X and XString exist, only X is hashed, so one setting is
                            // not counted twice; for example, SensitivityString is skipped and
                            // Sensitivity is kept.
                            if ( !property.Name.EndsWith( "String" ) || (  property.Name.EndsWith( "String" ) && type.GetProperty(property.Name.Substring( 0, property.Name.Length - 6 )) == null ) )
                            {
                                properties.Add(property.Name, property);
                            }
                        }
                    }

                    foreach (KeyValuePair<string, PropertyInfo> propertyPair in properties)
                    {
                        object propertyObject = propertyPair.Value.GetValue(obj, null);

                        hashInput.Append(propertyPair.Value.Name);
                        // Control character 5 separates each name from its value in the hash text.
                        hashInput.Append((char)5);

                        if (propertyObject is System.Collections.ICollection)
                        {
                            // Collections add only their element count, so editing an element
                            // without changing the count leaves this hash unchanged; elements are
                            // checked by the static IsDirty walk instead.
                            hashInput.Append((propertyObject as System.Collections.ICollection).Count);
                        }
                        else if (propertyObject is DomainObject)
                        {
                            // A child DomainObject adds only its Guid, so its own edits do not
                            // change the parent's hash.
                            hashInput.Append((propertyObject as DomainObject).Guid);
                        }
                        else
                        {
                            hashInput.Append(GetHashInput(propertyObject, excludeObjects));
                        }
                    }
                }
            }

            return hashInput.ToString();
        }


        private static bool IsDirty(object obj, List<object> excludeObjects)
        {
            bool retValue = false;

            if (obj != null)
            {
                Type type = Reflection.GetType(obj);

                // Only non-System classes are inspected, and each only once per walk.
                if (type.IsClass && type.Namespace != "System" && !excludeObjects.Contains(obj))
                {
                    excludeObjects.Add(obj);

                    if (obj is DomainObject)
                    {
                        // The object's own check runs first; its properties are walked only if it
                        // is clean.
                        retValue = (obj as DomainObject).IsDirty();
                    }

                    if (!retValue)
                    {
                        foreach (PropertyInfo property in type.GetProperties())
                        {
                            // Every public getter is read, including Hash, so inside a transaction
                            // this walk also fills the cache.
                            object propertyObject = property.GetValue(obj, null);

                            if (propertyObject is System.Collections.ICollection)
                            {
                                foreach (object item in (propertyObject as System.Collections.ICollection))
                                {
                                    // Each element is checked in turn, and the loop stops at the
                                    // first dirty one.
                                    retValue = IsDirty(item, excludeObjects);

                                    if (retValue)
                                    {
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                retValue = IsDirty(propertyObject, excludeObjects);
                            }

                            if (retValue)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            return retValue;
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// The identity used by Equals, GetHashCode, DRUID and the transaction cache.
        /// </summary>
        private Guid m_Guid;
        /// <summary>
        /// The stored hash from the last Commit, or from a direct set of Hash; 0 until then.
        /// </summary>
        private int m_Hash;

        private static readonly ILog m_Logger = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
        #endregion

        /// <summary>
        /// Non-null only between BeginTransaction and Commit or Rollback.
        /// </summary>
        private static Dictionary<DomainObject, int> m_HashList = null;
    }
}
