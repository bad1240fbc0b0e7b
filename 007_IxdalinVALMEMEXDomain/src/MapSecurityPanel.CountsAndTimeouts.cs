using System.Xml.Serialization;
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    public partial class MapSecurityPanel : UserStorage, IValidatable, ITimeStampable
    {
        /// <summary>Count of touch keypads currently connected to the panel.</summary>
        [System.ComponentModel.Browsable(false), XmlIgnore]
        public virtual int ConnectedTouchKeypadCount
        {
            get
            {
                // Only keypads whose type is TouchKeypad5000 are counted. Other keypad types are
                // excluded.
                return GetConnectedDeviceList().FindAll(delegate(Device d)
                { return d is SystemKeypadDevice && ((SystemKeypadDevice)d).KeypadType == KeypadTypes.TouchKeypad5000; }).Count;
            }
        }

        /// <summary>Count of keyswitches currently connected to the panel.</summary>
        [XmlIgnore]
        public virtual int ConnectedKeySwitchCount
        {
            get
            {
                // Virtual keyswitches derive from KeySwitchDevice, so they are excluded here
                // explicitly. VirtualKeySwitchCount counts them separately.
                return GetConnectedDeviceList().FindAll(delegate(Device d)
                { return (d is KeySwitchDevice) && !(d is VirtualKeySwitchDevice); }).Count;
            }
        }

        /// <summary>Count of virtual keyswitches of the panel.</summary>
        [XmlIgnore]
        public virtual int VirtualKeySwitchCount
        {
            get
            {
                // Counts over the whole device list, not just the connected devices, unlike the
                // physical keyswitch count.
                return DeviceListPP.FindAll(delegate(Device d)
                { return d is VirtualKeySwitchDevice; }).Count;
            }
        }

        /// <summary>Count of Device Emulator modules currently connected to the panel.</summary>
        [XmlIgnore]
        public virtual int ConnectedDEModuleCount
        {
            get
            {
                return GetConnectedDeviceList().FindAll(delegate(Device d)
                { return d is DEModuleDevice; }).Count;
            }
        }

        /// <summary>Count of devices currently unconnected to the panel.</summary>
        [XmlIgnore]
        public virtual int UnconnectedDeviceCount
        {
            get { return GetUnconnectedDeviceList().Count; }
        }

        /// <summary>Count of users currently creatable by at least one operator.</summary>
        [XmlIgnore, BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual int CreatableUserCount
        {
            get
            {
                // A user counts when its type appears in CreatableUserTypes. An empty user list
                // yields 0.
                return PanelUserListPP.FindAll(delegate(PanelUser u)
                { return PanelUserOptions.CreatableUserTypes.Contains(u.UserType); }).Count;
            }
        }

        /// <summary>Count of configured Areas (including the Master Area).</summary>
        [XmlIgnore]
        public virtual int ConfiguredAreasCount
        {
            // The +1 accounts for the Master Area, which AreaListPP does not hold. A panel with no
            // listed areas reports 1.
            get { return AreaListPP.Count + 1; }
        }

        [XmlIgnore, System.ComponentModel.Browsable(false)]
        public virtual bool PanelPersisted
        {
            // Ids of 0 or less are treated as not yet saved.
            get { return Id > 0; }
        }

        /// <summary>
        /// Property used only by the UI layer to display panel defaults
        /// based on which limited feature set is licensed for the panel.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override DefaultSettingsSetTypes DefaultSettingsSet
        {
            get
            {
                return m_DefaultSettingsSet;
            }
            set
            {
                // We always must update the defaults resource manager because it may be the 1st time.
                m_DefaultSettingsSet = value;
                // The resource name is built from the enum value. For example, a set value X loads
                // the "DefaultSettings.X" resources. The manager is replaced on every assignment,
                // even when the value is unchanged.
                m_DefaultValuesResourceManager = new Utilities.GlobalizedResourceManager(string.Format("DefaultSettings.{0}", m_DefaultSettingsSet));
            }
        }

        /// <summary>
        /// Property used only by the UI to display panel defaults
        /// based on which limited feature set is licensed for the panel.
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyFeel("list"), System.ComponentModel.TypeConverter(typeof(DefaultSettingsSetConverter))]
        [System.Xml.Serialization.XmlIgnore]
        public virtual string DefaultSettingsSetString
        {
            get
            {
                return DefaultSettingsSetOptions.ConvertToString(m_DefaultSettingsSet);
            }
            set
            {
                m_DefaultSettingsSet = DefaultSettingsSetOptions.ConvertFromString(value);

                // The handler receives the newly converted set, so listeners see the new value
                // rather than the old one.
                if (VdSPanelValidateChanged != null)
                {
                    VdSPanelValidateChanged(this, VdSPanelValidate, m_DefaultSettingsSet);
                }

                // For a null or empty string, the converted set is still stored, but the resource
                // manager is left as it was. The manager may then not match m_DefaultSettingsSet
                // until the DefaultSettingsSet setter runs.
                if (!String.IsNullOrEmpty(value))
                {
                    m_DefaultValuesResourceManager = new Utilities.GlobalizedResourceManager(string.Format("DefaultSettings.{0}", m_DefaultSettingsSet));
                }
            }
        }

        /// <summary>
        /// Property used only by the UI layer to display panel defaults
        /// based on which limited feature set is licensed for the panel.
        /// </summary>
        [XmlIgnore, System.ComponentModel.Browsable(false)]
        public override Utilities.GlobalizedResourceManager DefaultValuesResourceManager
        {
            get
            {
                // Check it in case it wasn't instantiated yet
                if (m_DefaultValuesResourceManager == null)
                {
                    // Built lazily from the current set when no setter has created it yet.
                    m_DefaultValuesResourceManager = new Utilities.GlobalizedResourceManager(string.Format("DefaultSettings.{0}", DefaultSettingsSet));
                }

                return m_DefaultValuesResourceManager;
            }
        }

        /// <summary>
        /// Panel creation info.
        /// This is to remember which limited feature set was licensed for the Panel when created
        /// because it may be changed later if upgraded.
        /// The purpose of this is to continue to display Panel Creation Defaults acordinly!
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual PanelCreationInfo CreationInfo
        {
            get
            {
                return m_CreationInfo;
            }
            set
            {
                m_CreationInfo = value;
            }
        }

        /// <summary>Get the PanelLockInfo object.</summary>
        [XmlIgnore, System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual PanelLockInfo LockInfo
        {
            get
            {
                return m_LockInfo;
            }
            set
            {
                m_LockInfo = value;
            }
        }

        /// <summary>True if locked by another account.</summary>
        [XmlIgnore, System.ComponentModel.Browsable(false)]
        public virtual bool IsLocked
        {
            get
            {
                if (LockInfo == null)
                {
                    return false;
                }

                return LockInfo.IsPanelLockedByOther;
            }
        }

        /// <summary>True if lock was voluntarily released.</summary>
        [XmlIgnore, System.ComponentModel.Browsable(false)]
        public virtual bool WasUnlocked
        {
            get
            {
                if (LockInfo == null)
                {
                    return false;
                }

                return LockInfo.WasPanelUnlocked;
            }
        }

        /// <summary>Capacity of the configured history log.</summary>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(Domain.GlobalizedPropertyValidatorMinMax), new object[] { 500, 5000 })]
        [System.ComponentModel.Browsable(false)]
        public virtual int HistoryLogCapacity
        {
            get
            {
                return m_HistoryLogCapacity;
            }
            set
            {
                m_HistoryLogCapacity = value;
            }
        }

        /// <summary>Percentage of capacity at which the History Log should generate an alert.</summary>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(Domain.GlobalizedPropertyValidatorMinMax), new object[] { 1, 100 })]
        [VisualHint.SmartPropertyGrid.PropertyFeel("trackbaredit"), System.ComponentModel.Browsable(false)]
        public virtual int HistoryThresholdPercentage
        {
            get
            {
                return m_HistoryThresholdPercentage;
            }
            set
            {
                m_HistoryThresholdPercentage = value;
            }
        }

        /// <summary>List of child LED Table devices.</summary>
        [XmlIgnore, System.ComponentModel.Browsable(false)]
        public virtual System.Collections.Generic.IList<LEDTableDevice> LEDTableDeviceList
        {
            get { return m_LEDTableDeviceList; }
        }

        /// <summary>List of child LED Table devices (pretty print).</summary>
        [XmlIgnore]
        [Utilities.Reflection.ReflectionIgnore(true)]
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual System.Collections.Generic.List<LEDTableDevice> LEDTableDeviceListPP
        {
            get
            {
                // Returns a copy, so adding to or removing from the result leaves the panel
                // unchanged. Use the Add and Remove methods instead.
                return new System.Collections.Generic.List<LEDTableDevice>(LEDTableDeviceList);
            }
        }

        /// <summary>List of child LED Table devices (XML serialization).</summary>
        [XmlArrayItem("LEDTable", typeof(LEDTableDevice))]
        [XmlArray("LEDTables")]
        [Utilities.Reflection.ReflectionIgnore(true)]
        [System.ComponentModel.Browsable(false)]
        public virtual LEDTableDevice[] LEDTableDeviceListXML
        {
            get
            {
                System.Collections.Generic.List<LEDTableDevice> ledTableDeviceList = new System.Collections.Generic.List<LEDTableDevice>();

                foreach (LEDTableDevice ledTableDevice in LEDTableDeviceListPP)
                {
                    ledTableDeviceList.Add(ledTableDevice);
                }

                return ledTableDeviceList.ToArray();
            }
            set
            {
                System.Collections.Generic.List<LEDTableDevice> ledTableDeviceList = new System.Collections.Generic.List<LEDTableDevice>();

                // Replaces the whole list with a new instance. Children are not given a Panel
                // reference here, and a null value throws.
                foreach (LEDTableDevice ledTableDevice in value)
                {
                    ledTableDeviceList.Add(ledTableDevice);
                }
                m_LEDTableDeviceList = ledTableDeviceList;
            }
        }

        /// <summary>List of child Device Containers.</summary>
        [XmlIgnore, System.ComponentModel.Browsable(false)]
        public virtual System.Collections.Generic.IList<IDeviceContainer> DeviceContainerList
        {
            get { return m_DeviceContainerList; }
        }

        /// <summary>List of child Device Containers (XML serialization).</summary>
        [Utilities.Reflection.ReflectionIgnore(true)]
        [XmlArrayItem("BlockingUnit",                 typeof(BlockingUnit)          )]
        [XmlArrayItem("Blocklock",                    typeof(Blocklock)             )]
        [XmlArrayItem("SE100Blocklock",               typeof(SE100Blocklock)        )]
        [XmlArrayItem("SE50Blocklock",                typeof(SE50Blocklock)         )]
        [XmlArrayItem("SE0x0Smartkey",                typeof(SE0x0Smartkey)         )]
        [XmlArrayItem("SE1x0Smartkey",                typeof(SE1x0Smartkey)         )]
        [XmlArrayItem("SE2x0Smartkey",                typeof(SE2x0Smartkey)         )]
        [XmlArrayItem("SE3x0Smartkey",                typeof(SE3x0Smartkey)         )]
        [XmlArrayItem("A360",                         typeof(A360ExtendedPoint)     )]
        [XmlArrayItem("AGB600",                       typeof(AGB600ExtendedPoint)   )]
        [XmlArrayItem("BM41",                         typeof(BM41ExtendedPoint)     )]
        [XmlArrayItem("BM45",                         typeof(BM45ExtendedPoint)     )]
        [XmlArrayItem("DR569",                        typeof(DR569ExtendedPoint)    )]
        [XmlArrayItem("DS935",                        typeof(DS935ExtendedPoint)    )]
        [XmlArrayItem("DU162",                        typeof(DU162ExtendedPoint)    )]
        [XmlArrayItem("DU192",                        typeof(DU192ExtendedPoint)    )]
        [XmlArrayItem("EmcV",                         typeof(EmcVExtendedPoint)     )]
        [XmlArrayItem("EV569E",                       typeof(EV569EExtendedPoint)   )]
        [XmlArrayItem("EV666",                        typeof(EV666ExtendedPoint)    )]
        [XmlArrayItem("EV669",                        typeof(EV669ExtendedPoint)    )]
        [XmlArrayItem("GB96",                         typeof(GB96ExtendedPoint)     )]
        [XmlArrayItem("GBRS6",                        typeof(GBRS6ExtendedPoint)    )]
        [XmlArrayItem("GenericExtendedPoint",         typeof(GenericExtendedPoint)  )]
        [XmlArrayItem("GM550",                        typeof(GM550ExtendedPoint)    )]
        [XmlArrayItem("GM565",                        typeof(GM565ExtendedPoint)    )]
        [XmlArrayItem("GM570",                        typeof(GM570ExtendedPoint)    )]
        [XmlArrayItem("IR10",                         typeof(IR10ExtendedPoint)     )]
        [XmlArrayItem("IR200",                        typeof(IR200ExtendedPoint)    )]
        [XmlArrayItem("IR250T",                       typeof(IR250TExtendedPoint)   )]
        [XmlArrayItem("IR270T",                       typeof(IR270TExtendedPoint)   )]
        [XmlArrayItem("IRS509Profile",                typeof(IRS509ProfileExtendedPoint))]
        [XmlArrayItem("IRS509Single",                 typeof(IRS509SingleExtendedPoint))]
        [XmlArrayItem("MagS",                         typeof(MagSExtendedPoint)     )]
        [XmlArrayItem("NGB30",                        typeof(NGB30ExtendedPoint)    )]
        [XmlArrayItem("NMC20",                        typeof(NMC20ExtendedPoint)    )]
        [XmlArrayItem("UP350",                        typeof(UP350ExtendedPoint)    )]
        [XmlArrayItem("UP370T",                       typeof(UP370TExtendedPoint)   )]
        [XmlArrayItem("VF41",                         typeof(VF41ExtendedPoint)     )]
        [XmlArrayItem("NEV3000",                      typeof(NEV3000ExtendedPoint)  )]
        [XmlArray("DeviceContainers")]
        [System.ComponentModel.Browsable(false)]
        public virtual DomainObject[] DeviceContainerListXML
        {
            get
            {
                System.Collections.Generic.List<DomainObject> deviceContainerList = new System.Collections.Generic.List<DomainObject>();

                foreach (IDeviceContainer deviceContainer in DeviceContainerListPP)
                {
                    // Containers that are not DomainObject instances become null entries in the
                    // array.
                    deviceContainerList.Add(deviceContainer as DomainObject);
                }

                return deviceContainerList.ToArray();
            }
            set
            {
                System.Collections.Generic.List<IDeviceContainer> deviceContainerList = new System.Collections.Generic.List<IDeviceContainer>();

                // Replaces the whole list with a new instance. Items that are not IDeviceContainer
                // are stored as null, and the children's Panel is not set.
                foreach (DomainObject deviceContainer in value)
                {
                    deviceContainerList.Add(deviceContainer as IDeviceContainer);
                }
                m_DeviceContainerList = deviceContainerList;
            }
        }

        /// <summary>List of child Device Containers (pretty print).</summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [Utilities.Reflection.ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual System.Collections.Generic.List<IDeviceContainer> DeviceContainerListPP
        {
            get
            {
                // Returns a copy, so changes to the result do not reach the panel.
                return new System.Collections.Generic.List<IDeviceContainer>(DeviceContainerList);
            }
        }

        /// <summary>Add the given IDeviceContainer to the panel if not already added.</summary>
        public virtual IDeviceContainer AddDeviceContainer(IDeviceContainer deviceContainer)
        {
            if (!m_DeviceContainerList.Contains(deviceContainer))
            {
                m_DeviceContainerList.Add(deviceContainer);
                // Ownership is set only on first add. A duplicate add leaves both the list and the
                // child unchanged.
                deviceContainer.Panel = this;
            }

            return deviceContainer;
        }

        /// <summary>Add the given LEDTableDevice to the panel if not already added.</summary>
        public virtual LEDTableDevice AddLEDTableDevice(LEDTableDevice ledTable)
        {
            if (!m_LEDTableDeviceList.Contains(ledTable))
            {
                m_LEDTableDeviceList.Add(ledTable);
                // Ownership is set only on first add. A duplicate add leaves both the list and the
                // child unchanged.
                ledTable.Panel = this;
            }

            return ledTable;
        }

        /// <summary>Remove the given LEDTableDevice from the panel.</summary>
        public virtual void RemoveLEDTableDevice(LEDTableDevice ledTable)
        {
            if (m_LEDTableDeviceList.Contains(ledTable))
            {
                m_LEDTableDeviceList.Remove(ledTable);
            }
        }

        /// <summary>Remove the given IDeviceContainer from the panel.</summary>
        public virtual void RemoveDeviceContainer(IDeviceContainer deviceContainer)
        {
            if (m_DeviceContainerList.Contains(deviceContainer))
            {
                m_DeviceContainerList.Remove(deviceContainer);
            }
        }

        /// <summary>List of child ScheduledActions.</summary>
        [XmlIgnore, System.ComponentModel.Browsable(false)]
        public virtual System.Collections.Generic.IList<ScheduledAction> ScheduledActionList
        {
            get { return m_ScheduledActionList; }
        }

        /// <summary>List of child ScheduledActions (pretty print).</summary>
        [XmlIgnore]
        [Utilities.Reflection.ReflectionIgnore(true)]
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual System.Collections.Generic.List<ScheduledAction> ScheduledActionListPP
        {
            get
            {
                // Returns a copy, so changes to the result do not reach the panel.
                return new System.Collections.Generic.List<ScheduledAction>(ScheduledActionList);
            }
        }

        /// <summary>List of child ScheduledActions (XML serialization).</summary>
        [System.ComponentModel.Browsable(false)]
        [Utilities.Reflection.ReflectionIgnore(true)]
        [XmlArray("ScheduledActions")]
        public virtual ScheduledAction[] ScheduledActionListXML
        {
            get { return ScheduledActionListPP.ToArray(); }
            // Replaces the list without checking the license limit and without setting each
            // action's Panel.
            set { m_ScheduledActionList = new System.Collections.Generic.List<ScheduledAction>(value); }
        }

        /// <summary>Add the given ScheduledAction to the panel if not already added.</summary>
        public virtual ScheduledAction AddScheduledAction(ScheduledAction scheduledAction)
        {
            if (!m_ScheduledActionList.Contains(scheduledAction))
            {
                // If this panel can't add the scheduled action because it exceeds
                // the max number allowed by the license then report it!
                if (!CanAddAnotherScheduledAction())
                {
                    throw new ApplicationException(GlobalizedResourceManager.GetString("CannotAddSkedsInfoText")); 
                }

                m_ScheduledActionList.Add(scheduledAction);
                // The back-reference is set only after the add succeeds. A rejected action keeps
                // its previous Panel value.
                scheduledAction.Panel = this;
            }

            return scheduledAction;
        }

        /// <summary>Remove the given ScheduledAction from the panel.</summary>
        public virtual void RemoveScheduledAction(ScheduledAction scheduledAction)
        {
            if (m_ScheduledActionList.Contains(scheduledAction))
            {
                m_ScheduledActionList.Remove(scheduledAction);
                // Clears the back-reference, unlike RemoveLEDTableDevice and
                // RemoveDeviceContainer, which leave Panel set on the removed child.
                scheduledAction.Panel = null;
            }
        }

        /// <summary>True if number of existing scheduled actions in this Panel is lower than the
        /// max allowed by the license.</summary>
        public virtual bool CanAddAnotherScheduledAction()
        {
            // With Count equal to MaxNumberOfSkeds, this returns false. A limit of 0 therefore
            // blocks every add. Reading LicensedFeatures may first install the default feature
            // set.
            return ScheduledActionList.Count < LicensedFeatures.MaxNumberOfSkeds;
        }

        /// <summary>Timeout for initial connection to the panel, in seconds.</summary>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), new object[] { 1, 300 })]
        [VisualHint.SmartPropertyGrid.PropertyFeel("trackbaredit")]
        public virtual int ConnectionTimeoutSeconds
        {
            get
            {
                return m_ConnectionTimeoutSeconds;
            }
            set
            {
                m_ConnectionTimeoutSeconds = value;
            }
        }

        /// <summary>Timeout for database requests sent to the panel, in seconds.</summary>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), new object[] { 1, 300 })]
        [VisualHint.SmartPropertyGrid.PropertyFeel("trackbaredit")]
        public virtual int DatabaseTimeoutSeconds
        {
            get
            {
                return m_DatabaseTimeoutSeconds;
            }
            set
            {
                m_DatabaseTimeoutSeconds = value;
            }
        }

        /// <summary>Timeout for Configuration Updloads, in seconds.</summary>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), new object[] { 1, 300 })]
        [VisualHint.SmartPropertyGrid.PropertyFeel("trackbaredit")]
        public virtual int ConfigUpdateTimeoutSeconds
        {
            get
            {
                return m_ConfigUpdateTimeoutSeconds;
            }
            set
            {
                m_ConfigUpdateTimeoutSeconds = value;
            }
        }

        /// <summary>Timeout for Firmware Updates, in seconds.</summary>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), new object[] { 1, 300 })]
        [VisualHint.SmartPropertyGrid.PropertyFeel("trackbaredit")]
        public virtual int FirmwareUpdateTimeoutSeconds
        {
            get
            {
                return m_FirmwareUpdateTimeoutSeconds;
            }
            set
            {
                m_FirmwareUpdateTimeoutSeconds = value;
            }
        }

        /// <summary>How long VALMEMEX will wait for incoming panel heartbeats before considering
        /// the panel disconnected.</summary>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), new object[] { 2, 1500 })]
        [VisualHint.SmartPropertyGrid.PropertyFeel("trackbaredit")]
        public virtual int HeartbeatTimeoutSeconds
        {
            get
            {
                return m_HeartbeatTimeoutSeconds;
            }
            set
            {
                // The guard skips equal values, so assigning the current value never triggers the
                // neighbour adjustments.
                if (m_HeartbeatTimeoutSeconds != value)
                {
                    m_HeartbeatTimeoutSeconds = value;

                    // Keeps the invariant interval < VALMEMEX timeout < panel timeout, each at least
                    // one second apart. Lowering the VALMEMEX timeout pulls the interval down to
                    // timeout - 1. Example: interval 30, timeout set to 20, so the interval
                    // becomes 19.
                    if (m_HeartbeatTimeoutSeconds < m_HeartbeatIntervalSeconds + 1)
                    {
                        m_HeartbeatIntervalSeconds = m_HeartbeatTimeoutSeconds - 1;
                    }

                    // Raising the VALMEMEX timeout pushes the panel timeout up to timeout + 1. Example:
                    // timeout set to 1500 with panel timeout 1000 gives a panel timeout of 1501.
                    // The setter bounds each value only through the grid validators, so an
                    // adjusted value can fall outside its own range, such as an interval above 60.
                    if (m_HeartbeatPanelTimeoutSeconds < m_HeartbeatTimeoutSeconds + 1)
                    {
                        m_HeartbeatPanelTimeoutSeconds = m_HeartbeatTimeoutSeconds + 1;
                    }
                }
            }
        }

        /// <summary>How long the panel will wait for incoming panel heartbeats from VALMEMEX before considering
        /// the panel disconnected, in seconds.</summary>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), new object[] { 3, 1530 })]
        [VisualHint.SmartPropertyGrid.PropertyFeel("trackbaredit")]
        public virtual int HeartbeatPanelTimeoutSeconds
        {
            get
            {
                return m_HeartbeatPanelTimeoutSeconds;
            }
            set
            {
                if (m_HeartbeatPanelTimeoutSeconds != value)
                {
                    m_HeartbeatPanelTimeoutSeconds = value;

                    // When the panel timeout is the value being changed, the adjustment runs
                    // downward: the VALMEMEX timeout drops to panel timeout - 1 first. The interval is
                    // then checked against that new VALMEMEX timeout. Reversing the two steps would
                    // compare the interval against the stale VALMEMEX timeout.
                    if (m_HeartbeatPanelTimeoutSeconds < m_HeartbeatTimeoutSeconds + 1)
                    {
                        m_HeartbeatTimeoutSeconds = m_HeartbeatPanelTimeoutSeconds - 1;
                    }

                    // Example: panel timeout 3, VALMEMEX timeout 10, interval 9. The VALMEMEX timeout
                    // becomes 2, then the interval becomes 1.
                    if (m_HeartbeatTimeoutSeconds < m_HeartbeatIntervalSeconds + 1)
                    {
                        m_HeartbeatIntervalSeconds = m_HeartbeatTimeoutSeconds - 1;
                    }
                }
            }
        }

        /// <summary>How often VALMEMEX will request an incoming panel heartbeat, in seconds.</summary>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), new object[] { 1, 60 })]
        [VisualHint.SmartPropertyGrid.PropertyFeel("trackbaredit")]
        public virtual int HeartbeatIntervalSeconds
        {
            get
            {
                return m_HeartbeatIntervalSeconds;
            }
            set
            {
                if (m_HeartbeatIntervalSeconds != value)
                {
                    m_HeartbeatIntervalSeconds = value;

                    // When the interval is the value being changed, the adjustment runs upward:
                    // the VALMEMEX timeout first, then the panel timeout against that new VALMEMEX timeout.
                    // Example: interval 60 with timeouts 30/31 gives 61/62.
                    if (m_HeartbeatTimeoutSeconds < m_HeartbeatIntervalSeconds + 1)
                    {
                        m_HeartbeatTimeoutSeconds = m_HeartbeatIntervalSeconds + 1;
                    }

                    if (m_HeartbeatPanelTimeoutSeconds < m_HeartbeatTimeoutSeconds + 1)
                    {
                        m_HeartbeatPanelTimeoutSeconds = m_HeartbeatTimeoutSeconds + 1;
                    }
                }
            }
        }

        /// <summary>Timeout for initial connection to the panel, in seconds.</summary>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), new object[] { 1, 300 })]
        [VisualHint.SmartPropertyGrid.PropertyFeel("trackbaredit")]
        public virtual int PPPConnectionTimeoutSeconds
        {
            get
            {
                return m_PPPConnectionTimeoutSeconds;
            }
            set
            {
                m_PPPConnectionTimeoutSeconds = value;
            }
        }

        /// <summary>Timeout for database requests sent to the panel, in seconds.</summary>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), new object[] { 1, 300 })]
        [VisualHint.SmartPropertyGrid.PropertyFeel("trackbaredit")]
        public virtual int PPPDatabaseTimeoutSeconds
        {
            get
            {
                return m_PPPDatabaseTimeoutSeconds;
            }
            set
            {
                m_PPPDatabaseTimeoutSeconds = value;
            }
        }

        /// <summary>Timeout for Configuration Updloads, in seconds.</summary>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), new object[] { 1, 300 })]
        [VisualHint.SmartPropertyGrid.PropertyFeel("trackbaredit")]
        public virtual int PPPConfigUpdateTimeoutSeconds
        {
            get
            {
                return m_PPPConfigUpdateTimeoutSeconds;
            }
            set
            {
                m_PPPConfigUpdateTimeoutSeconds = value;
            }
        }

        /// <summary>Timeout for Firmware Updates, in seconds.</summary>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), new object[] { 1, 300 })]
        [VisualHint.SmartPropertyGrid.PropertyFeel("trackbaredit")]
        public virtual int PPPFirmwareUpdateTimeoutSeconds
        {
            get
            {
                return m_PPPFirmwareUpdateTimeoutSeconds;
            }
            set
            {
                m_PPPFirmwareUpdateTimeoutSeconds = value;
            }
        }

        /// <summary>How long VALMEMEX will wait for incoming panel heartbeats before considering
        /// the panel disconnected.</summary>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), new object[] { 2, 1500 })]
        [VisualHint.SmartPropertyGrid.PropertyFeel("trackbaredit")]
        public virtual int PPPHeartbeatTimeoutSeconds
        {
            get
            {
                return m_PPPHeartbeatTimeoutSeconds;
            }
            set
            {
                if (m_PPPHeartbeatTimeoutSeconds != value)
                {
                    m_PPPHeartbeatTimeoutSeconds = value;

                    // Follows the same ordering and invariant as HeartbeatTimeoutSeconds, applied
                    // to the PPP fields: interval < timeout < panel timeout.
                    if (m_PPPHeartbeatTimeoutSeconds < m_PPPHeartbeatIntervalSeconds + 1)
                    {
                        m_PPPHeartbeatIntervalSeconds = m_PPPHeartbeatTimeoutSeconds - 1;
                    }

                    if (m_PPPHeartbeatPanelTimeoutSeconds < m_PPPHeartbeatTimeoutSeconds + 1)
                    {
                        m_PPPHeartbeatPanelTimeoutSeconds = m_PPPHeartbeatTimeoutSeconds + 1;
                    }
                }
            }
        }

        /// <summary>How long the panel will wait for incoming panel heartbeats from VALMEMEX before considering
        /// the panel disconnected, in seconds.</summary>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), new object[] { 3, 1530 })]
        [VisualHint.SmartPropertyGrid.PropertyFeel("trackbaredit")]
        public virtual int PPPHeartbeatPanelTimeoutSeconds
        {
            get
            {
                return m_PPPHeartbeatPanelTimeoutSeconds;
            }
            set
            {
                if (m_PPPHeartbeatPanelTimeoutSeconds != value)
                {
                    m_PPPHeartbeatPanelTimeoutSeconds = value;

                    // Works downward in the same order as HeartbeatPanelTimeoutSeconds, applied to
                    // the PPP fields.
                    if (m_PPPHeartbeatPanelTimeoutSeconds < m_PPPHeartbeatTimeoutSeconds + 1)
                    {
                        m_PPPHeartbeatTimeoutSeconds = m_PPPHeartbeatPanelTimeoutSeconds - 1;
                    }

                    if (m_PPPHeartbeatTimeoutSeconds < m_PPPHeartbeatIntervalSeconds + 1)
                    {
                        m_PPPHeartbeatIntervalSeconds = m_PPPHeartbeatTimeoutSeconds - 1;
                    }
                }
            }
        }

        /// <summary>How often VALMEMEX will request an incoming panel heartbeat, in seconds.</summary>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), new object[] { 1, 60 })]
        [VisualHint.SmartPropertyGrid.PropertyFeel("trackbaredit")]
        public virtual int PPPHeartbeatIntervalSeconds
        {
            get
            {
                return m_PPPHeartbeatIntervalSeconds;
            }
            set
            {
                if (m_PPPHeartbeatIntervalSeconds != value)
                {
                    m_PPPHeartbeatIntervalSeconds = value;

                    // Works upward in the same order as HeartbeatIntervalSeconds, applied to the
                    // PPP fields.
                    if (m_PPPHeartbeatTimeoutSeconds < m_PPPHeartbeatIntervalSeconds + 1)
                    {
                        m_PPPHeartbeatTimeoutSeconds = m_PPPHeartbeatIntervalSeconds + 1;
                    }

                    if (m_PPPHeartbeatPanelTimeoutSeconds < m_PPPHeartbeatTimeoutSeconds + 1)
                    {
                        m_PPPHeartbeatPanelTimeoutSeconds = m_PPPHeartbeatTimeoutSeconds + 1;
                    }
                }
            }
        }

        /// <summary>True if the panel is not locked and the current operator may update it.</summary>
        [System.ComponentModel.Browsable(false)]
        public virtual bool IsEditable
        {
            get
            {
                // All four conditions must hold. With no logged-in operator the panel is never
                // editable, and a voluntarily released lock also blocks edits.
                return !IsLocked && !WasUnlocked && ValmemexSession.Operator != null && ValmemexSession.Operator.CanUpdateAccount();
            }
        }

        /// <summary>True if we must delete DeviceObjectConfig properties and PanelUserSettings properties because Panel User list was changed</summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override bool UserDatabaseObjectsDirty
        {
            get
            {
                return m_UserDatabaseObjectsDirty;
            }
            set
            {
                m_UserDatabaseObjectsDirty = value;
            }
        }

        /// <summary>CreatedDateLocal.</summary>
        public virtual System.DateTime CreatedDateLocal
        {
            // Assumes the stored date is UTC, since the conversion shifts it by the local offset.
            get { return m_CreatedDate.ToLocalTime(); }
        }

        /// <summary>UpdatedDateLocal.</summary>
        public virtual System.DateTime UpdatedDateLocal
        {
            // Assumes the stored date is UTC, since the conversion shifts it by the local offset.
            get { return m_UpdatedDate.ToLocalTime(); }
        }

        /// <summary>Flag that if set to true will cancel changes and refresh object (used after reset or send fail).</summary>
        [XmlIgnore, System.ComponentModel.Browsable(false)]
        public virtual bool CancelChanges
        {
            get { return m_CancelChanges; }
            set { m_CancelChanges = value; }
        }

        /// <summary>Object defining the limited features licensed for this panel,
        /// encapsulating upper limits of diff features.</summary>
        [XmlIgnore, System.ComponentModel.Browsable(false)]
        [Utilities.Reflection.ReflectionIgnore(true)]
        public virtual FeatureSet LicensedFeatures
        {
            get
            {
                if (m_LicensedFeatures == null)
                {
                    // Default value for backwards compatibility
                    LicensedFeatures = FeatureSetCollection.DefaultFeatureSet;
                }
                return m_LicensedFeatures;
            }
            set
            {
                m_LicensedFeatures = value;

                // A null value clears the feature set but leaves each bus port's current
                // constraints in place. The next read then substitutes the default set.
                if (value != null)
                {
                    // Bus A constraints go to the internal port and bus B constraints to the
                    // external port. Either port may be absent, and then it is skipped.
                    if (InternalPeripheralBusPort != null)
                    {
                        InternalPeripheralBusPort.SetDeviceTypeConstraintList(value.BusADeviceConstraints);
                    }

                    if (ExternalPeripheralBusPort != null)
                    {
                        ExternalPeripheralBusPort.SetDeviceTypeConstraintList(value.BusBDeviceConstraints);
                    }
                }
            }
        }

        /// <summary>Highest area number used by Areas child collection.</summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [System.ComponentModel.ReadOnly(true)]
        public virtual int LastAreaNumber 
        {
            get
            {
                return m_LastAreaNumber;
            }
            set
            {
                m_LastAreaNumber = value;
            }
        }

        /// <summary>Last manifest checksum updated.</summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [System.ComponentModel.ReadOnly(true)]
        public virtual string LastManifestChecksum
        {
            get
            {
                return m_LastManifestChecksum;
            }
            set
            {
                m_LastManifestChecksum = value;
            }
        }

        ///<summary>Last received skeds from Panel by VALMEMEX.</summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [System.ComponentModel.ReadOnly(true)]
        public virtual string ReceivedSkedsPanelChecksum
        {
            get
            {
                return m_ReceivedSkedsPanelChecksum;
            }
            set
            {
                m_ReceivedSkedsPanelChecksum = value;
            }
        }

        ///<summary>Last received skeds from VALMEMEX by Panel.</summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [System.ComponentModel.ReadOnly(true)]
        public virtual string ReceivedSkedsValmemexChecksum
        {
            get
            {
                return m_ReceivedSkedsValmemexChecksum;
            }
            set
            {
                m_ReceivedSkedsValmemexChecksum = value;
            }
        }

        /// <summary>List of all PanelEvent.</summary>
        [XmlIgnore, System.ComponentModel.Browsable(false)]
        public virtual System.Collections.Generic.IList<PanelEvent> PanelEventList
        {
            get { return m_PanelEventList; }
            set { m_PanelEventList = value; }
        }

        /// <summary>List of all PanelEvent (pretty print).</summary>
        [XmlIgnore]
        [Utilities.Reflection.ReflectionIgnore(true)]
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual System.Collections.Generic.List<PanelEvent> PanelEventListPP
        {
            get
            {
                return new System.Collections.Generic.List<PanelEvent>(PanelEventList);
            }
        }

        /// <summary>List of all PanelEvent.</summary>
        [XmlArray("PanelEvents")]
        [XmlArrayItem("PanelEvent", typeof(PanelEvent))]
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual PanelEvent[] PanelEventListXML
        {
            get { return PanelEventListPP.ToArray(); }
            // Copies the array into a new list. A null value throws.
            set { PanelEventList = new System.Collections.Generic.List<PanelEvent>(value); }
        }

        /// <summary>Internal program 01 of the panel.</summary>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(PropertyValidatorStringMinMaxLength), new object[] { 1, 32, new[] { '"', '@' }})]
        [System.ComponentModel.Browsable(false)]
        public virtual string InternalProgram01
        {
            get
            {
                return m_InternalProgram01;
            }
            set
            {
                m_InternalProgram01 = value;
            }
        }

        /// <summary>Internal program 02 of the panel.</summary>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(PropertyValidatorStringMinMaxLength), new object[] { 1, 32, new[] { '"', '@' }})]
        [System.ComponentModel.Browsable(false)]
        public virtual string InternalProgram02
        {
            get
            {
                return m_InternalProgram02;
            }
            set
            {
                m_InternalProgram02 = value;
            }
        }
        
    }
}
