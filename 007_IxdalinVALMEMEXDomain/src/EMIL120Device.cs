/*
 * Models a loop coupler module with six input points at positions 1 to 6, four outputs at
 * positions 7 to 10 and a hidden buzzer output at position 11, and decides which devices or device
 * containers may occupy them. A blocklock unit, an extended point or an LED table is wired by
 * routing its member devices onto fixed ports, then locking those ports and setting
 * EnforceParentAreaAssignment on them. The four outputs double as lock-status, area-status,
 * C-point and BS-magnet ports, so these three kinds compete for the same slots. The LED table is
 * held in a one-element list and is persisted only as GUIDs, which AfterDeserialize turns back
 * into objects taken from the panel. Validation merges area checks, base checks, optional VdS
 * checks and a firmware check into one list.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;
using log4net;
using Ixdalin.Utilities.Reflection;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;
namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Builds on CALDELIOExtendedCoupler and implements several coupler and expander interfaces;
    /// most members override base hooks for port choice, connection, validation and persistence,
    /// while the port layout itself is fixed by the public constructor.
    /// </summary>
    public class EMIL120Device : CALDELIOExtendedCoupler, ILSNDevice, IValidatable, ICaldelioExpander, IBlocklockCoupler, IExtendedPointCoupler
    {
        #region general
        /// <summary>
        /// One logger shared by all instances. Every use in this class is guarded by an
        /// IsXxxEnabled check, so disabled levels cost no message formatting.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Starts true for every new instance. Connecting an NEV3000ExtendedPoint whose tamper
        /// lands on an EMIL120 turns it off on that module, and the grid checkbox can change it
        /// either way.
        /// </summary>
        private bool m_UseTamperSwitch = true;
        private bool m_BuzzerActivity;
        private bool m_BuzzerActivityOnAlarm;
        /// <summary>
        /// Six per-point mode values, one for each input position PL1 to PL6, reached through the
        /// PLnMode properties. They hold the enum's default value until set, and PL4 is forced to
        /// ContactLine when an NEV3000ExtendedPoint is connected.
        /// </summary>
        private EMIL120PointModeTypes m_PL1Mode;
        private EMIL120PointModeTypes m_PL2Mode;
        private EMIL120PointModeTypes m_PL3Mode;
        private EMIL120PointModeTypes m_PL4Mode;
        private EMIL120PointModeTypes m_PL5Mode;
        private EMIL120PointModeTypes m_PL6Mode;
        /// <summary>
        /// Four flags that pair input n with output n for n = 1 to 4. They are exposed as grid
        /// checkboxes with sort keys 30 to 33.
        /// </summary>
        private bool m_ActivateFirstOutputOnFirstInputAlarm;
        private bool m_ActivateSecondOutputOnSecondInputAlarm;
        private bool m_ActivateThirdOutputOnThirdInputAlarm;
        private bool m_ActivateFourthOutputOnFourthInputAlarm;

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort PL1Port
        {
            // Each port getter searches PortListPP by StaticPosition on every call and casts with
            // 'as'. It returns null if no port sits at that position or if the port there has a
            // different type. Positions 1 and 2 hold CALDELIOPointPort instances created by the
            // public constructor.
            get { return PortListPP.Find(op => op.StaticPosition == 1) as CALDELIOPointPort; }
        }
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort PL2Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 2) as CALDELIOPointPort; }
        }
        /// <summary>
        /// Gets the port used for the arming device.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort ArmingDevicePort
        {
            // The arming device always sits on PL3. Because PL3Port is a CodedArmingPort, this
            // property returns it typed as its CALDELIOPointPort base.
            get { return PL3Port; }
        }
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CodedArmingPort PL3Port
        {
            // Positions 3 and 4 are CodedArmingPort instances. CodedArmingDeviceList collects the
            // coded arming devices found on ports of this type, and ArmingDevicePort exposes PL3.
            get { return PortListPP.Find(op => op.StaticPosition == 3) as CodedArmingPort; }
        }
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CodedArmingPort PL4Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 4) as CodedArmingPort; }
        }
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual GlassBreakPort PL5Port
        {
            // Positions 5 and 6 are GlassBreakPort instances. CanAddDevice and CanAddDeviceType
            // accept a glass-break device while at least one of the two is empty.
            get { return PortListPP.Find(op => op.StaticPosition == 5) as GlassBreakPort; }
        }
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual GlassBreakPort PL6Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 6) as GlassBreakPort; }
        }
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort S1Port
        {
            // Outputs S1 to S4 sit at positions 7 to 10 and are also reached under other names: S1
            // is LockStatusPort, S2 is AreaStatusPort, S3 is CPointPort and S4 is BSMagnetPort.
            // Blocklock units, extended points and the LED table therefore compete for the same
            // four outputs.
            get { return PortListPP.Find(op => op.StaticPosition == 7) as CALDELIOOutputPort; }
        }
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort S2Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 8) as CALDELIOOutputPort; }
        }
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort S3Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 9) as CALDELIOOutputPort; }
        }
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort S4Port
        {
            get { return PortListPP.Find(op => op.StaticPosition == 10) as CALDELIOOutputPort; }
        }
        #region PropertyGrid items

        /// <summary>
        /// Hidden from the grid, but not marked XmlIgnore like the string view below, so the enum
        /// is the form that XML serialization keeps for the point mode.
        /// </summary>
        [Browsable(false)]
        public EMIL120PointModeTypes PL1Mode
        {
            get { return m_PL1Mode; }
            set { m_PL1Mode = value; }
        }

        /// <summary>
        /// Get or Set the String value for EMIL120 point1 mode
        /// </summary>
        [TypeConverter(typeof(EMIL120PointModeTypeConverter))]
        [PropertyFeel("list")]
        [VisualHint.SmartPropertyGrid.SortedProperty(10)]
        [XmlIgnore]
        public string PL1ModeString
        {
            // Round-trips through EMIL120PointModeOptions. Reading converts the stored enum to its
            // display string, and writing parses the chosen list entry back into the enum, so the
            // grid edits the same field that is persisted.
            get { return EMIL120PointModeOptions.ConvertToString(PL1Mode); }
            set { PL1Mode = EMIL120PointModeOptions.ConvertFromString(value); }
        }

        [Browsable(false)]
        public EMIL120PointModeTypes PL2Mode
        {
            get { return m_PL2Mode; }
            set { m_PL2Mode = value; }
        }

        /// <summary>
        /// Get or Set the String value for EMIL120 point2 mode
        /// </summary>
        [TypeConverter(typeof(EMIL120PointModeTypeConverter))]
        [PropertyFeel("list")]
        [VisualHint.SmartPropertyGrid.SortedProperty(11)]
        [XmlIgnore]
        public string PL2ModeString
        {
            // Same conversion as PL1ModeString. The SortedProperty keys 10 to 15 on these six
            // string properties keep the points in PL1 to PL6 order in the grid, ahead of the
            // checkboxes with keys 30 to 34.
            get { return EMIL120PointModeOptions.ConvertToString(PL2Mode); }
            set { PL2Mode = EMIL120PointModeOptions.ConvertFromString(value); }
        }

        [Browsable(false)]
        public EMIL120PointModeTypes PL3Mode
        {
            get { return m_PL3Mode; }
            set { m_PL3Mode = value; }
        }

        /// <summary>
        /// Get or Set the String value for EMIL120 point3 mode
        /// </summary>
        [TypeConverter(typeof(EMIL120PointModeTypeConverter))]
        [PropertyFeel("list")]
        [VisualHint.SmartPropertyGrid.SortedProperty(12)]
        [XmlIgnore]
        public string PL3ModeString
        {
            get { return EMIL120PointModeOptions.ConvertToString(PL3Mode); }
            set { PL3Mode = EMIL120PointModeOptions.ConvertFromString(value); }
        }

        [Browsable(false)]
        public EMIL120PointModeTypes PL4Mode
        {
            get { return m_PL4Mode; }
            set { m_PL4Mode = value; }
        }

        /// <summary>
        /// Get or Set the String value for EMIL120 point4 mode
        /// </summary>
        [TypeConverter(typeof(EMIL120PointModeTypeConverter))]
        [PropertyFeel("list")]
        [VisualHint.SmartPropertyGrid.SortedProperty(13)]
        [XmlIgnore]
        public string PL4ModeString
        {
            get { return EMIL120PointModeOptions.ConvertToString(PL4Mode); }
            set { PL4Mode = EMIL120PointModeOptions.ConvertFromString(value); }
        }

        [Browsable(false)]
        public EMIL120PointModeTypes PL5Mode
        {
            get { return m_PL5Mode; }
            set { m_PL5Mode = value; }
        }

        /// <summary>
        /// Get or Set the String value for EMIL120 point5 mode
        /// </summary>
        [TypeConverter(typeof(EMIL120PointModeTypeConverter))]
        [PropertyFeel("list")]
        [VisualHint.SmartPropertyGrid.SortedProperty(14)]
        [XmlIgnore]
        public string PL5ModeString
        {
            get { return EMIL120PointModeOptions.ConvertToString(PL5Mode); }
            set { PL5Mode = EMIL120PointModeOptions.ConvertFromString(value); }
        }

        [Browsable(false)]
        public EMIL120PointModeTypes PL6Mode
        {
            get { return m_PL6Mode; }
            set { m_PL6Mode = value; }
        }

        /// <summary>
        /// Get or Set the String value for EMIL120 point6 mode
        /// </summary>
        [TypeConverter(typeof(EMIL120PointModeTypeConverter))]
        [PropertyFeel("list")]
        [VisualHint.SmartPropertyGrid.SortedProperty(15)]
        [XmlIgnore]
        public string PL6ModeString
        {
            get { return EMIL120PointModeOptions.ConvertToString(PL6Mode); }
            set { PL6Mode = EMIL120PointModeOptions.ConvertFromString(value); }
        }

        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [VisualHint.SmartPropertyGrid.SortedProperty(30)]
        public bool ActivateFirstOutputOnFirstInputAlarm
        {
            get { return m_ActivateFirstOutputOnFirstInputAlarm; }
            set { m_ActivateFirstOutputOnFirstInputAlarm = value; }
        }
        [VisualHint.SmartPropertyGrid.SortedProperty(31)]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public bool ActivateSecondOutputOnSecondInputAlarm
        {
            get { return m_ActivateSecondOutputOnSecondInputAlarm; }
            set { m_ActivateSecondOutputOnSecondInputAlarm = value; }
        }
        [VisualHint.SmartPropertyGrid.SortedProperty(32)]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public bool ActivateThirdOutputOnThirdInputAlarm
        {
            get { return m_ActivateThirdOutputOnThirdInputAlarm; }
            set { m_ActivateThirdOutputOnThirdInputAlarm = value; }
        }

        [VisualHint.SmartPropertyGrid.SortedProperty(33)]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public bool ActivateFourthOutputOnFourthInputAlarm
        {
            get { return m_ActivateFourthOutputOnFourthInputAlarm; }
            set { m_ActivateFourthOutputOnFourthInputAlarm = value; }
        }

        [VisualHint.SmartPropertyGrid.SortedProperty(34)]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public bool UseTamperSwitch
        {
            // Reads the field that defaults to true. ConnectDeviceContainer writes false here on
            // the module that holds an NEV3000ExtendedPoint's tamper.
            get { return m_UseTamperSwitch; }
            set { m_UseTamperSwitch = value; }
        }
        #endregion PropertyGrid items
        #endregion general

        #region LED Table
        /// <summary>
        /// Live LED table objects. The ConnectedLEDTableList property exposes only element 0, so at
        /// most one table is treated as connected. XML serialization does not touch this list
        /// directly; it goes through ConnectedLEDTableListGuids.
        /// </summary>
        private IList<LEDTableDevice> m_ConnectedLEDTableList = new List<LEDTableDevice>();
        /// <summary>
        /// GUIDs read back from XML. They stay here after load and are resolved into
        /// m_ConnectedLEDTableList by AfterDeserialize, which looks them up in the panel's LED
        /// table list.
        /// </summary>
        private List<Guid> m_ConnectedLEDTableListGuids = new List<Guid>();

        #endregion LED Table

        #region construction -----------------------
        /// <summary>
        /// Constructor required for deserialization!
        /// </summary>
        protected EMIL120Device()
        {
            //watch out not to use m_Name in your class (not initialized properly)  
            m_AllowedDeviceTypeList.AddRange(Reflection.GetSubClassList(typeof(BlocklockUnit)));
            // The parameterless constructor registers the same allowed types as the public one but
            // creates no ports. Every port getter therefore returns null until ports are added to
            // PortListPP.
            m_AllowedDeviceTypeList.AddRange(Reflection.GetSubClassList(typeof(ExtendedPoint)));
            m_AllowedDeviceTypeList.Add(typeof(GlassBreakDevice));
            m_AllowedDeviceTypeList.Add(typeof(LEDTableDevice));
        }

        /// <summary>
        /// create a new EMIL120 with default settings
        /// </summary>
        /// <param name="name"></param>
        /// <param name="panel"></param>
        public EMIL120Device(string name, MapSecurityPanel panel)
            : base(name, DeviceTypes.Coupler, panel)
        {
            //add the items you want your class to contain and be able to connect
            m_AllowedDeviceTypeList.AddRange(Reflection.GetSubClassList(typeof(BlocklockUnit)));
            // Allowed types are every subclass of BlocklockUnit and ExtendedPoint found by
            // reflection, plus GlassBreakDevice and LEDTableDevice themselves. CanAddDevice and
            // CanAddDeviceType narrow this further by port occupancy.
            m_AllowedDeviceTypeList.AddRange(Reflection.GetSubClassList(typeof(ExtendedPoint)));
            m_AllowedDeviceTypeList.Add(typeof(GlassBreakDevice));
            m_AllowedDeviceTypeList.Add(typeof(LEDTableDevice));

            //add the ports
            //create InputPorts
            Port port = null;
            // Each input port takes a localized name built by formatting the resource string with
            // the point number 1 to 6, and its StaticPosition equals that number. The port getters
            // rely on these positions, so changing a position here changes which port every getter
            // and alias returns.
            port = new CALDELIOPointPort(string.Format(GlobalizedResourceManager.GetString("EMIL120Device.InputPortName"), 1), "Point", "01", 1);
            AddPort(port);
            port = new CALDELIOPointPort(string.Format(GlobalizedResourceManager.GetString("EMIL120Device.InputPortName"), 2), "Point", "01", 2);
            AddPort(port);
            port = new CodedArmingPort(string.Format(GlobalizedResourceManager.GetString("EMIL120Device.InputPortName"), 3), "Point", "01", 3);
            AddPort(port);
            port = new CodedArmingPort(string.Format(GlobalizedResourceManager.GetString("EMIL120Device.InputPortName"), 4), "Point", "01", 4);
            AddPort(port);
            port = new GlassBreakPort(string.Format(GlobalizedResourceManager.GetString("EMIL120Device.InputPortName"), 5), "Point", "01", 5);
            AddPort(port);
            port = new GlassBreakPort(string.Format(GlobalizedResourceManager.GetString("EMIL120Device.InputPortName"), 6), "Point", "01", 6);
            AddPort(port);
            //create OutputPorts
            CALDELIOOutputPort caldelioPort = null;
            // The four outputs are CALDELIOExtendedOutputPort instances at positions 7–10.
            caldelioPort = new CALDELIOExtendedOutputPort(string.Format(GlobalizedResourceManager.GetString("EMIL120Device.OutputPortName"), 1), "Output", "02", 7);
            // Each AddPort call follows right after its port is created, so ports enter the list
            // in position order 7 to 10 after the six inputs.
            AddPort(caldelioPort);
            caldelioPort = new CALDELIOExtendedOutputPort(string.Format(GlobalizedResourceManager.GetString("EMIL120Device.OutputPortName"), 2), "Output", "02", 8);
            AddPort(caldelioPort);
            caldelioPort = new CALDELIOExtendedOutputPort(string.Format(GlobalizedResourceManager.GetString("EMIL120Device.OutputPortName"), 3), "Output", "02", 9);
            AddPort(caldelioPort);
            caldelioPort = new CALDELIOExtendedOutputPort(string.Format(GlobalizedResourceManager.GetString("EMIL120Device.OutputPortName"), 4), "Output", "02", 10);
            AddPort(caldelioPort);
            //build the BuzzerPort manually, since we don't want users to be able to change its name
            caldelioPort = new CALDELIOOutputPort(GlobalizedResourceManager.GetString("EMIL120Device.BuzzerPortName"), "Output", "02", 11);
            // The buzzer port takes its name straight from the resource with no number formatted
            // in. It sits at position 11, where BuzzerPort looks it up. Only a BuzzerOutputDevice
            // may be attached, the port is hidden, PortShouldBeLocked reports it as locked, and
            // PopulateDefaultPorts fills it.
            caldelioPort.AddAllowedDeviceType(typeof(BuzzerOutputDevice));
            caldelioPort.EnforceParentAreaAssignment = true;
            caldelioPort.Visible = false;
            AddPort(caldelioPort);
        }
        #endregion

        #region Supported Devices
        /// <summary>
        /// Populate the collection of devicetypes that this device
        /// supports after load.  Do NOT include the 
        /// AllowedDeviceTypeList here as those are dynamic
        /// </summary>
        protected override void SetSupportedDeviceTypes()
        {
            //add the items you want your class to be able to use
            SupportedDeviceTypes.Add(typeof(PointDevice));
            // SupportedDeviceTypes lists the single devices that may sit on this module's ports,
            // kept apart from the container types in m_AllowedDeviceTypeList. GlassBreakDevice
            // appears in both lists.
            SupportedDeviceTypes.Add(typeof(CodedArmingDevice));
            SupportedDeviceTypes.Add(typeof(LEDOutputDevice));
            SupportedDeviceTypes.Add(typeof(BellOutputDevice));
            SupportedDeviceTypes.Add(typeof(ControlOutputDevice));
            SupportedDeviceTypes.Add(typeof(StrobeOutputDevice));
            SupportedDeviceTypes.Add(typeof(BuzzerOutputDevice));
            SupportedDeviceTypes.Add(typeof(CaldelioOutputDevice));
            SupportedDeviceTypes.Add(typeof(TamperDevice));
            SupportedDeviceTypes.Add(typeof(GlassBreakDevice));
            SupportedDeviceTypes.Add(typeof(KeySwitchDevice));

        }
        #endregion

        #region Object Hooks

        /// <summary>
        /// Get or set the Area property.
        /// </summary>
        /// <value></value>
        [XmlIgnore]
        public override Area Area
        {
            get { return base.Area; }

            set
            {
                // Does nothing when the area is unchanged, so reassigning the same area neither
                // touches the blocklock user nor renews the group GUID.
                if (Area != value)
                {
                    // The blocklock user is unassigned while the old area is still in place and
                    // assigned again once the new area is set, so the assignment follows the
                    // current area.
                    if (ConnectedDeviceContainer is CaldelioArmingUnit) ((ConnectedDeviceContainer as CaldelioArmingUnit)).UnassignBlocklockUser();
                    base.Area = value;
                    if (ConnectedDeviceContainer is CaldelioArmingUnit) ((ConnectedDeviceContainer as CaldelioArmingUnit)).AssignBlocklockUser();
                    // A connected BlocklockUnit gets a fresh group GUID whenever the module
                    // receives a non-null area, and Guid.Empty when the area is cleared. For
                    // example, switching from area A to area B yields a new GUID even though both
                    // values are non-null.
                    if (ConnectedDeviceContainer is BlocklockUnit) ((ConnectedDeviceContainer as BlocklockUnit)).GroupGuid = (value != null) ? Guid.NewGuid() : Guid.Empty;
                }
            }
        }

        #region LED Table
        [Browsable(false)]
        [XmlIgnore]
        public virtual LEDTableDevice ConnectedLEDTableList
        {
            get
            {
                // Returns only the first entry; an empty list gives null.
                if (m_ConnectedLEDTableList.Count > 0)
                {
                    return m_ConnectedLEDTableList[0];
                }
                return null;
            }
            set
            {
                // Setting replaces the whole list with a one-element list, even for null. After
                // ConnectedLEDTableList = null the list holds one null entry: the getter still
                // returns null, and the GUID getter skips that entry, so no table is persisted.
                m_ConnectedLEDTableList = new List<LEDTableDevice>();
                m_ConnectedLEDTableList.Add(value);
            }
        }

        [Browsable(false)]
        [XmlArray("ConnectedLEDTableDeviceContainers")]
        [XmlArrayItem("LEDTableDeviceContainer")]
        public virtual Guid[] ConnectedLEDTableListGuids
        {
            get
            {
                // Built from the live list rather than from m_ConnectedLEDTableListGuids, so what
                // is saved reflects the tables currently connected. Null entries are dropped.
                List<Guid> guidList = new List<Guid>();
                foreach (LEDTableDevice ledTable in m_ConnectedLEDTableList)
                {
                    if (ledTable != null)
                    {
                        guidList.Add(ledTable.Guid);
                    }
                }
                return guidList.ToArray();
            }
            // Copies the deserialized array into the GUID list without touching the live table
            // list. A null array would make the List constructor throw ArgumentNullException.
            set { m_ConnectedLEDTableListGuids = new List<Guid>(value); }
        }
        #endregion LED Table
        #endregion

        #region Device Specific

        [Browsable(false)]
        public override byte DeviceTypeIdentifier
        {
            get
            {
                // A fixed identifier for this device kind, independent of any configuration or
                // attached container.
                return 3;
            }
        }

        #region CALDELIO Capability Information

        /// <summary>
        /// Gets the SI type of the device.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override string SIType
        {
            get { return "Module"; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override BinaryStateMaskBits BinaryStateMask
        {
            get
            {
                // Adds the external-armed, internal-armed and bypassed bits on top of whatever the
                // base reports. For example, if the base mask holds only bit X, the result is X
                // plus those three bits, and WalkTest joins only when BuzzerActivityOnAlarm reads
                // true.
                BinaryStateMaskBits mask = BinaryStateMaskBits.ExternalArmed |
                                           BinaryStateMaskBits.InternalArmed |
                                           BinaryStateMaskBits.Bypassed |
                                           base.BinaryStateMask;
                if (BuzzerActivityOnAlarm)
                {
                    mask = mask | BinaryStateMaskBits.WalkTest;
                }
                return mask;
            }
        }

        #endregion CALDELIO Capability Information

        /// <summary>
        /// Special ConnectTo method to ensure devices attached to EMIL120 are assigned the EMIL120's area
        /// </summary>
        /// <param name="port"></param>
        public override void ConnectTo(Port port)
        {
            // CALDELIO ports go through ConnectToPort and every other port type through the base logic.
            // In both cases the blocklock user is assigned afterwards.
            if (port is CALDELIOPort)
            {
                ConnectToPort(port);
            }
            else
            {
                base.ConnectTo(port);
            }

            // Runs after either connection path, so the arming unit's blocklock user is assigned
            // once the module actually sits on the port. With no CaldelioArmingUnit attached,
            // nothing happens.
            if (ConnectedDeviceContainer is CaldelioArmingUnit) ((ConnectedDeviceContainer as CaldelioArmingUnit)).AssignBlocklockUser();
        }

        /// <summary>
        /// Special Disconnect method to ensure devices are removed from parent's area when disconnected from EMIL
        /// </summary>
        public override void Disconnect()
        {
            // The blocklock user is unassigned before the base disconnect, while the module is
            // still attached, the reverse of the order used in ConnectTo.
            if (ConnectedDeviceContainer is CaldelioArmingUnit) ((ConnectedDeviceContainer as CaldelioArmingUnit)).UnassignBlocklockUser();
            base.Disconnect();
        }

        /// <summary>
        /// Add default devices that the device should come with
        /// </summary>
        public override void PopulateDefaultPorts()
        {
            #region Buzzer

            // Because of the empty-port check, repeated calls add no second buzzer. If the buzzer
            // port already holds a device after loading, nothing is created.
            if (BuzzerPort.ConnectedDevice == null)
            {
                BuzzerOutputDevice buzzer = new BuzzerOutputDevice(GlobalizedResourceManager.GetString("NVK100BuzzerDeviceName"), Panel);
                // Without a panel the buzzer keeps the plain resource name. With a panel, the
                // panel generates a distinct name before the buzzer is connected.
                if (Panel != null) buzzer.Name = Panel.GenerateNewDeviceName(buzzer);
                buzzer.ConnectTo(BuzzerPort);
            }

            #endregion
        }

        /// <summary>
        /// Only the buzzer port is locked.
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        public override bool PortShouldBeLocked(Port port)
        {
            // Compares by Equals against the port at position 11. Every other port, including the
            // LED table and blocklock ports, is reported as unlocked by this method even when its
            // Locked flag has been set.
            return port.Equals(BuzzerPort);
        }

        /// <summary>
        /// After deserializing the LED Table devices need to be created
        /// </summary>
        /// <param name="panel"></param>
        internal override void AfterDeserialize(MapSecurityPanel panel)
        {
            // Base post-load work runs first. Then each stored GUID is resolved against the
            // panel's LED table list; unmatched GUIDs are logged at error level and skipped, so
            // the live list can end up shorter than the GUID list.
            base.AfterDeserialize(panel);
            foreach (Guid ledGuid in m_ConnectedLEDTableListGuids)
            {
                LEDTableDevice ledTable = panel.LEDTableDeviceListPP.Find(delegate(LEDTableDevice l) { return l.Guid == ledGuid; });
                if (ledTable != null)
                {
                    m_ConnectedLEDTableList.Add(ledTable);
                }
                else
                {
                    if (m_Logger.IsErrorEnabled) m_Logger.ErrorFormat("LED Table '{0}' was not found", ledGuid);
                }
            }
        }
        #endregion

        #region CALDELIO Device specific

        #region CALDELIODevice Members

        /// <summary>
        /// Get or set the LoopCurrent property.
        /// </summary>
        /// <remarks>LoopCurrent is specific to CALDELIO and applies to all CALDELIO devices</remarks>
        /// <value>Decimal</value>
        [ReadOnlyAttribute(true)]
        public decimal LoopCurrent
        {
            // Always reports the module's own constant consumption. The setter ignores its
            // argument, so grid edits have no effect.
            get { return LoopCurrentConsumption; }
            set { ; }
        }

        /// <summary>
        /// Get or set the CALDELIODeviceCategory property.
        /// </summary>
        /// <remarks>CALDELIODeviceCategory is specific to CALDELIO and applies to all CALDELIO devices</remarks>
        /// <value>CALDELIODeviceCategoryTypes</value>
        [ReadOnlyAttribute(true)]
        public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
        {
            get { return CALDELIODeviceCategoryTypes.Coupler; }
        }
        #endregion
        #endregion

        #region CALDELIO Container Device specific
        /// <summary>
        /// The amount of current the EMIL120 uses on the loop.
        /// </summary>
        /// <remarks>(Does not take in to account the device's attached to the EMIL120.</remarks>
        private static readonly decimal LoopCurrentConsumption = 0.520M;

        /// <summary>
        /// Override MapDevice's Add Device method
        /// </summary>
        /// <param name="device">Reference to the device to connect.</param>
        /// <returns>Returns true if the device can be connected.</returns>
        // can add a device if it is a child of blocklockunit/extended point, and both ports are currently available
        public override bool CanAddDevice(object device)
        {
            // Each branch starts from false and can only set true. Any device that is not a
            // BlocklockUnit, ExtendedPoint or GlassBreakDevice, including an LEDTableDevice
            // instance, returns false.
            bool canAddDevice = false;

            if (device is BlocklockUnit)
            {
                // A blocklock unit is refused when a blocklock unit is already connected. It is
                // accepted when the container slot is empty or holds another container kind,
                // provided ArePortsAvailableForDeviceContainer and CanAddDeviceContainer both
                // return true.
                if (((ConnectedDeviceContainer == null) || !(ConnectedDeviceContainer is BlocklockUnit)) && ArePortsAvailableForDeviceContainer((BlocklockUnit)(device)) && CanAddDeviceContainer((BlocklockUnit)device))
                    canAddDevice = true;
            }
            else if (device is ExtendedPoint)
            {
                // Same rule for extended points, without the additional CanAddDeviceContainer
                // test.
                if (((ConnectedDeviceContainer == null) || !(ConnectedDeviceContainer is ExtendedPoint)) && ArePortsAvailableForDeviceContainer((ExtendedPoint)device))
                    canAddDevice = true;
            }
            else if (device is GlassBreakDevice)
            {
                // One free glass-break port is enough. For example, PL5 occupied and PL6 empty
                // gives true.
                if (PL5Port.ConnectedDevice == null || PL6Port.ConnectedDevice == null)
                    canAddDevice = true;
            }
            return canAddDevice;
        }

        /// <summary>
        /// Override MapDevice's AddDeviceType method
        /// </summary>
        /// <param name="type">The type of Device.</param>
        /// <returns>Wether the device can be added or not</returns>
        public override bool CanAddDeviceType(Type type)
        {
            // Works from a type instead of an instance, so it builds temporary objects with
            // Activator.CreateInstance; passing true allows non-public constructors such as the
            // protected parameterless ones. Container instances are destroyed once their ports
            // have been checked.
            bool canAdd = false;

            if (type.IsSubclassOf(typeof(BlocklockUnit)))
            {
                if (ConnectedDeviceContainer == null || !(ConnectedDeviceContainer is BlocklockUnit))
                {
                    BlocklockUnit deviceAsContainer = (Activator.CreateInstance(type, true) as BlocklockUnit);
                    // The type-based port check looks only at what the type declares, not at which
                    // member devices are set on the freshly constructed instance.
                    if ((deviceAsContainer != null) && ArePortsAvailableForDeviceContainerType(Reflection.GetType(deviceAsContainer))
                        && CanAddDeviceContainer(deviceAsContainer)) canAdd = true;
                    deviceAsContainer.Destroy();
                }
            }
            else if (type.IsSubclassOf(typeof(ExtendedPoint)))
            {
                if (ConnectedDeviceContainer == null || !(ConnectedDeviceContainer is ExtendedPoint))
                {
                    ExtendedPoint deviceAsContainer = (Activator.CreateInstance(type, true) as ExtendedPoint);

                    if ((deviceAsContainer != null) && ArePortsAvailableForDeviceContainerType(Reflection.GetType(deviceAsContainer)))
                        canAdd = true;
                    deviceAsContainer.Destroy();
                }
            }
            // This test and the LED table test below run for every class type, after the container
            // branches. They can only turn canAdd to true and never turn an earlier true back to
            // false.
            if (type.IsClass && ((Activator.CreateInstance(type, true) as GlassBreakDevice) != null))
            {
                if (PL5Port.ConnectedDevice == null || PL6Port.ConnectedDevice == null)
                    canAdd = true;
            }
            // An LED table needs all seven of its ports to be empty: PL1, PL2, PL4 and the four
            // outputs under their status, magnet and C-point names. For example, a single device
            // on S2 (AreaStatusPort) leaves this test false.
            if (type.IsClass && ((Activator.CreateInstance(type, true) as LEDTableDevice) != null)
                && PL1Port.ConnectedDevice == null && PL2Port.ConnectedDevice == null && PL4Port.ConnectedDevice == null
                && BSMagnetPort.ConnectedDevice == null && AreaStatusPort.ConnectedDevice == null
                && LockStatusPort.ConnectedDevice == null && CPointPort.ConnectedDevice == null)
            {
                canAdd = true;
            }
            return canAdd;
        }

        /// <summary>
        /// override IDeviceContainer's GetPortsForDeviceContainer method
        /// </summary>
        /// <param name="deviceContainer"></param>
        /// <returns>Returns a List of Ports this EMIL can use be used for deviceContainer.</returns>
        public override List<Port> GetPortsForDeviceContainer(IDeviceContainer deviceContainer)
        {
            // Instance version: a port is listed only when the container declares the member and
            // the member object is actually present. A blocklock unit that declares BoltContact
            // but has it set to null does not claim PL1.
            List<Port> ports = new List<Port>();

            if (deviceContainer is BlocklockUnit)
            {
                BlocklockUnit blockLock = (BlocklockUnit)deviceContainer;
                // Blocklock members map to PL1 (bolt contact), PL3 (arming device) and the four
                // output aliases. The list order follows the order of these checks.
                if (blockLock.ContainedDeviceTypesList.Contains(ContainedDeviceTypes.BoltContact) && blockLock.BoltContact != null) ports.Add(PL1Port);
                if (blockLock.ContainedDeviceTypesList.Contains(ContainedDeviceTypes.BlocklockPoint) && blockLock.ArmingDevice != null) ports.Add(PL3Port);
                if (blockLock.ContainedDeviceTypesList.Contains(ContainedDeviceTypes.BSMagnet) && blockLock.BSMagnet != null) ports.Add(BSMagnetPort);
                if (blockLock.ContainedDeviceTypesList.Contains(ContainedDeviceTypes.LockStatus) && blockLock.LockStatus != null) ports.Add(LockStatusPort);
                if (blockLock.ContainedDeviceTypesList.Contains(ContainedDeviceTypes.AreaStatus) && blockLock.AreaStatus != null) ports.Add(AreaStatusPort);
                if (blockLock.ContainedDeviceTypesList.Contains(ContainedDeviceTypes.CPOINT) && blockLock.CPOINT != null) ports.Add(CPointPort);
            }
            else if (deviceContainer is ExtendedPoint)
            {
                ExtendedPoint point = (ExtendedPoint)deviceContainer;
                // Intrusion and main power failure both map to PL1, so a point carrying both adds
                // PL1 twice. Tamper goes to PL4, outputs one to three go to S1 to S3, and battery
                // power failure goes to PL2.
                if (point.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.Intrusion) && point.IntrusionPoint != null) ports.Add(PL1Port);
                if (point.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.Tamper) && point.Tamper != null) ports.Add(PL4Port);
                if (point.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.FirstOutput) && point.FirstOutput != null) ports.Add(S1Port);
                if (point.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.SecondOutput) && point.SecondOutput != null) ports.Add(S2Port);
                if (point.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.ThirdOutput) && point.ThirdOutput != null) ports.Add(S3Port);
                if (point.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.MainPowerFailure) && point.MainPowerFailurePoint != null) ports.Add(PL1Port);
                if (point.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.BatteryPowerFailure) && point.BatteryPowerFailurePoint != null) ports.Add(PL2Port);
            }

            return ports;
        }

        /// <summary>
        /// Overide IDeviceContainer's GetPortsForDevice container.
        /// </summary>
        /// <param name="type"></param>
        /// <remarks>EMIL must ALWAYS have Blocklock points connected to it</remarks>
        /// <returns>List of ports EMIL will use for deviceContainer of type t.</returns>
        public override List<Port> GetPortsForDeviceContainerType(Type type)
        {
            // Tries the type as BlocklockUnit, then as ExtendedPoint, then as LEDTableDevice, each
            // by constructing a throwaway instance; the first two are destroyed after inspection.
            // Any other type raises ArgumentException.
            List<Port> ports = new List<Port>();

            //create device from type to check its ports
            BlocklockUnit blockLock = (Activator.CreateInstance(type, true) as BlocklockUnit);
            if (blockLock != null)
            {
                // Unlike the instance version, membership in the contained-type list alone claims
                // the port, because a fresh instance has no configured member objects to test.
                if (blockLock.ContainedDeviceTypesList.Contains(ContainedDeviceTypes.BoltContact)) ports.Add(PL1Port);
                if (blockLock.ContainedDeviceTypesList.Contains(ContainedDeviceTypes.BlocklockPoint)) ports.Add(PL3Port);
                if (blockLock.ContainedDeviceTypesList.Contains(ContainedDeviceTypes.BSMagnet)) ports.Add(BSMagnetPort);
                if (blockLock.ContainedDeviceTypesList.Contains(ContainedDeviceTypes.LockStatus)) ports.Add(LockStatusPort);
                if (blockLock.ContainedDeviceTypesList.Contains(ContainedDeviceTypes.AreaStatus)) ports.Add(AreaStatusPort);
                if (blockLock.ContainedDeviceTypesList.Contains(ContainedDeviceTypes.CPOINT)) ports.Add(CPointPort);
                blockLock.Destroy();
            }
            else
            {
                ExtendedPoint point = (Activator.CreateInstance(type, true) as ExtendedPoint);
                if (point != null)
                {
                    if (point.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.Intrusion)) ports.Add(PL1Port);
                    if (point.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.Tamper)) ports.Add(PL4Port);
                    if (point.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.FirstOutput)) ports.Add(S1Port);
                    if (point.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.SecondOutput)) ports.Add(S2Port);
                    if (point.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.ThirdOutput)) ports.Add(S3Port);
                    if (point.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.MainPowerFailure)) ports.Add(PL1Port);
                    if (point.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.BatteryPowerFailure)) ports.Add(PL2Port);
                    point.Destroy();
                }
                else
                {
                    if ((Activator.CreateInstance(type, true) as LEDTableDevice) != null)
                    {
                        // An LED table claims the same seven ports that CreateLEDTableDevices
                        // fills, LockLEDTablePorts locks and DisconnectLEDTable clears.
                        ports.Add(PL1Port);
                        ports.Add(PL2Port);
                        ports.Add(PL4Port);
                        ports.Add(BSMagnetPort);
                        ports.Add(LockStatusPort);
                        ports.Add(AreaStatusPort);
                        ports.Add(CPointPort);
                    }
                    else throw (new ArgumentException(string.Format("Can't connect type '{0}' to EMIL120. Only BlocklockUnit and ExtendedPoint DeviceContainers allowed", type)));
                }
            }
            return ports;
        }


        /// <summary>
        /// Connect the LED Table
        /// </summary>
        /// <param name="ledTable">device to attach</param>
        /// <param name="selectedUser">Used for the Created KeySwitches</param>
        /// <param name="selectedArea">Used for the created KeySwitches and Devices</param>
        public void ConnectLEDTable(LEDTableDevice ledTable, PanelUser selectedUser, Area selectedArea)
        {
            // A null table is ignored. Otherwise the seven companion devices are built and wired
            // before the table is recorded through the single-item property.
            if (ledTable != null)
            {
                CreateLEDTableDevices(selectedUser, selectedArea);
                ConnectedLEDTableList = ledTable;
            }
        }

        /// <summary>
        /// Create the devices that needs to come with an LED Table
        /// </summary>
        /// <param name="selectedArea"> </param>
        /// <param name="selectedUser"> </param>
        private void CreateLEDTableDevices(PanelUser selectedUser, Area selectedArea)
        {
            // Collects the devices that need identifiers. Each device is added as it is built, and
            // the list is walked at the end once the area is set.
            List<Device> devices = new List<Device>();

            #region Device Creation
            // Names and devices are created against ValmemexSession.CurrentPanel, not this module's
            // Panel.
            KeySwitchDevice ledTableResetKeyswitch = new KeySwitchDevice(GlobalizedResourceManager.GetString("LEDTableResetKS"), ValmemexSession.CurrentPanel);
            if (ValmemexSession.CurrentPanel != null) ledTableResetKeyswitch.Name = ValmemexSession.CurrentPanel.GenerateNewDeviceName(ledTableResetKeyswitch);
            // The reset keyswitch carries one reset action scoped to selectedArea and belongs to
            // selectedUser. It is dynamic and excluded from walk tests.
            KeySwitchResetCommandAction ledTableResetKeyswitchResetAction = new KeySwitchResetCommandAction();
            ledTableResetKeyswitchResetAction.KeySwitchOperationType = KeySwitchOperationTypes.ResetCommand;
            ledTableResetKeyswitchResetAction.ParentKeySwitchDevice = ledTableResetKeyswitch;
            ledTableResetKeyswitchResetAction.AddArea(selectedArea);
            ledTableResetKeyswitch.KeySwitchUser = selectedUser;
            ledTableResetKeyswitch.KeySwitchType = KeySwitchTypes.Dynamic;
            ledTableResetKeyswitch.AddKeySwitchAction(ledTableResetKeyswitchResetAction);
            ledTableResetKeyswitch.Area = selectedArea;
            ledTableResetKeyswitch.WalkTestCategory = PointWalktestCategoryTypes.DoNotTest;
            // Connecting and then locking PL1 keeps the user and other containers off this port
            // while the table is attached. Each companion device follows the same
            // connect-then-lock pattern on its own port.
            ledTableResetKeyswitch.ConnectTo(PL1Port);
            PL1Port.Locked = true;
            devices.Add(ledTableResetKeyswitch);

            KeySwitchDevice motionDetectorTestKeyswitch = new KeySwitchDevice(GlobalizedResourceManager.GetString("LEDTableMotionDetectorKS"), ValmemexSession.CurrentPanel);
            if (ValmemexSession.CurrentPanel != null) motionDetectorTestKeyswitch.Name = ValmemexSession.CurrentPanel.GenerateNewDeviceName(motionDetectorTestKeyswitch);
            KeySwitchMotionDetectorTestAction motionDetectorTestKeyswitchTestAction = new KeySwitchMotionDetectorTestAction();
            motionDetectorTestKeyswitchTestAction.KeySwitchOperationType = KeySwitchOperationTypes.MotionDetectorTest;
            motionDetectorTestKeyswitchTestAction.ParentKeySwitchDevice = motionDetectorTestKeyswitch;
            motionDetectorTestKeyswitchTestAction.AddArea(selectedArea);
            motionDetectorTestKeyswitch.KeySwitchUser = selectedUser;
            motionDetectorTestKeyswitch.KeySwitchType = KeySwitchTypes.Dynamic;
            motionDetectorTestKeyswitch.AddKeySwitchAction(motionDetectorTestKeyswitchTestAction);
            motionDetectorTestKeyswitch.Area = selectedArea;
            motionDetectorTestKeyswitch.WalkTestCategory = PointWalktestCategoryTypes.DoNotTest;
            // PL2 receives the motion-detector test keyswitch, built the same way as the reset
            // keyswitch but with a motion-detector test action.
            motionDetectorTestKeyswitch.ConnectTo(PL2Port);
            PL2Port.Locked = true;
            devices.Add(motionDetectorTestKeyswitch);

            TamperDevice tamper = new TamperDevice(GlobalizedResourceManager.GetString("LEDTableTamper"), ValmemexSession.CurrentPanel);
            if (ValmemexSession.CurrentPanel != null) tamper.Name = ValmemexSession.CurrentPanel.GenerateNewDeviceName(tamper);
            tamper.SupportsDelayedTransmission = YesNoTypes.No;
            // The tamper is connected to PL4 before its area is set, unlike the keyswitches, and
            // delayed transmission is turned off for it.
            tamper.ConnectTo(PL4Port);
            tamper.Area = selectedArea;
            PL4Port.Locked = true;
            devices.Add(tamper);

            LEDOutputDevice trouble = new LEDOutputDevice(GlobalizedResourceManager.GetString("LEDTableTrouble"), ValmemexSession.CurrentPanel);
            if (ValmemexSession.CurrentPanel != null) trouble.Name = ValmemexSession.CurrentPanel.GenerateNewDeviceName(trouble);
            trouble.Area = selectedArea;
            devices.Add(trouble);

            //OutputFunctions
            List<Area> areaList = new List<Area>();
            // One shared single-area list is assigned as SourceAreaListPP to every area-wide
            // output function below, so all of them take selectedArea as their only source area.
            areaList.Add(selectedArea);

            // The trouble LED gets two panel-wide trouble functions and two area-wide intrusion
            // trouble functions. All four use a steady pattern, active-high logic, a maximum time
            // before deactivation of 0 and silent rule Off.
            OutputFunction panelWideOutputFunction = OutputFunctionFactory.Make(OutputFunctionType.SystemTroubleFunctionType, OutputFunctionScopeTypes.PanelWide);
            panelWideOutputFunction.Name = GlobalizedResourceManager.GetString("OutputFunctionType.FunctionName.SystemTrouble");
            panelWideOutputFunction.SilentRule = OutputSilentRuleTypes.Off;
            panelWideOutputFunction.MaximumTimeBeforeDeactivation = 0;
            panelWideOutputFunction.OutputPattern = OutputPatternTypes.Steady;
            panelWideOutputFunction.LogicLevelDefinition = LogicLevelDefinitionTypes.ActiveHigh;
            trouble.OutputFunctions.AddOutputFunction(panelWideOutputFunction);

            panelWideOutputFunction = OutputFunctionFactory.Make(OutputFunctionType.InternalSystemTroubleFunctionType, OutputFunctionScopeTypes.PanelWide);
            panelWideOutputFunction.Name = GlobalizedResourceManager.GetString("OutputFunctionType.FunctionName.InternalSystemTrouble");
            panelWideOutputFunction.SilentRule = OutputSilentRuleTypes.Off;
            panelWideOutputFunction.MaximumTimeBeforeDeactivation = 0;
            panelWideOutputFunction.OutputPattern = OutputPatternTypes.Steady;
            panelWideOutputFunction.LogicLevelDefinition = LogicLevelDefinitionTypes.ActiveHigh;
            trouble.OutputFunctions.AddOutputFunction(panelWideOutputFunction);

            AreaWideOutputFunction areaWideOutputFunction = (AreaWideOutputFunction)OutputFunctionFactory.Make(OutputFunctionType.ExternalIntrusionTroubleFunctionType, OutputFunctionScopeTypes.AreaWide);
            areaWideOutputFunction.Name = GlobalizedResourceManager.GetString("OutputFunctionType.FunctionName.ExternalIntrusionTrouble");
            areaWideOutputFunction.SourceAreaListPP = areaList;
            areaWideOutputFunction.SilentRule = OutputSilentRuleTypes.Off;
            areaWideOutputFunction.MaximumTimeBeforeDeactivation = 0;
            areaWideOutputFunction.OutputPattern = OutputPatternTypes.Steady;
            areaWideOutputFunction.LogicLevelDefinition = LogicLevelDefinitionTypes.ActiveHigh;
            trouble.OutputFunctions.AddOutputFunction(areaWideOutputFunction);

            areaWideOutputFunction = (AreaWideOutputFunction)OutputFunctionFactory.Make(OutputFunctionType.InternalIntrusionTroubleFunctionType, OutputFunctionScopeTypes.AreaWide);
            areaWideOutputFunction.Name = GlobalizedResourceManager.GetString("OutputFunctionType.FunctionName.InternalIntrusionTrouble");
            areaWideOutputFunction.SourceAreaListPP = areaList;
            areaWideOutputFunction.SilentRule = OutputSilentRuleTypes.Off;
            areaWideOutputFunction.MaximumTimeBeforeDeactivation = 0;
            areaWideOutputFunction.OutputPattern = OutputPatternTypes.Steady;
            areaWideOutputFunction.LogicLevelDefinition = LogicLevelDefinitionTypes.ActiveHigh;
            trouble.OutputFunctions.AddOutputFunction(areaWideOutputFunction);
            // The trouble LED goes on LockStatusPort, which is S1, and the port is locked after
            // connecting.
            trouble.ConnectTo(LockStatusPort);
            LockStatusPort.Locked = true;

            LEDOutputDevice alarm = new LEDOutputDevice(GlobalizedResourceManager.GetString("LEDTableAlarm"), ValmemexSession.CurrentPanel);
            if (ValmemexSession.CurrentPanel != null) alarm.Name = ValmemexSession.CurrentPanel.GenerateNewDeviceName(alarm);
            alarm.Area = selectedArea;

            // The alarm LED combines external and internal tamper functions with external and
            // internal intrusion alarm functions for the area. It goes on AreaStatusPort (S2).
            areaWideOutputFunction = (AreaWideOutputFunction)OutputFunctionFactory.Make(OutputFunctionType.ExternalSystemTamperFunctionType, OutputFunctionScopeTypes.AreaWide);
            areaWideOutputFunction.Name = GlobalizedResourceManager.GetString("OutputFunctionType.FunctionName.ExternalSystemTamper");
            areaWideOutputFunction.SourceAreaListPP = areaList;
            areaWideOutputFunction.SilentRule = OutputSilentRuleTypes.Off;
            areaWideOutputFunction.MaximumTimeBeforeDeactivation = 0;
            areaWideOutputFunction.OutputPattern = OutputPatternTypes.Steady;
            areaWideOutputFunction.LogicLevelDefinition = LogicLevelDefinitionTypes.ActiveHigh;
            alarm.OutputFunctions.AddOutputFunction(areaWideOutputFunction);


            areaWideOutputFunction = (AreaWideOutputFunction)OutputFunctionFactory.Make(OutputFunctionType.InternalSystemTamperFunctionType, OutputFunctionScopeTypes.AreaWide);
            areaWideOutputFunction.Name = GlobalizedResourceManager.GetString("OutputFunctionType.FunctionName.InternalSystemTamper");
            areaWideOutputFunction.SourceAreaListPP = areaList;
            areaWideOutputFunction.SilentRule = OutputSilentRuleTypes.Off;
            areaWideOutputFunction.MaximumTimeBeforeDeactivation = 0;
            areaWideOutputFunction.OutputPattern = OutputPatternTypes.Steady;
            areaWideOutputFunction.LogicLevelDefinition = LogicLevelDefinitionTypes.ActiveHigh;
            alarm.OutputFunctions.AddOutputFunction(areaWideOutputFunction);

            areaWideOutputFunction = (AreaWideOutputFunction)OutputFunctionFactory.Make(OutputFunctionType.ExternalIntrusionAlarmFunctionType, OutputFunctionScopeTypes.AreaWide);
            areaWideOutputFunction.Name = GlobalizedResourceManager.GetString("OutputFunctionType.FunctionName.ExternalIntrusionAlarm");
            areaWideOutputFunction.SourceAreaListPP = areaList;
            areaWideOutputFunction.SilentRule = OutputSilentRuleTypes.Off;
            areaWideOutputFunction.MaximumTimeBeforeDeactivation = 0;
            areaWideOutputFunction.OutputPattern = OutputPatternTypes.Steady;
            areaWideOutputFunction.LogicLevelDefinition = LogicLevelDefinitionTypes.ActiveHigh;
            alarm.OutputFunctions.AddOutputFunction(areaWideOutputFunction);

            areaWideOutputFunction = (AreaWideOutputFunction)OutputFunctionFactory.Make(OutputFunctionType.InternalIntrusionAlarmFunctionType, OutputFunctionScopeTypes.AreaWide);
            areaWideOutputFunction.Name = GlobalizedResourceManager.GetString("OutputFunctionType.FunctionName.InternalIntrusionAlarm");
            areaWideOutputFunction.SourceAreaListPP = areaList;
            areaWideOutputFunction.SilentRule = OutputSilentRuleTypes.Off;
            areaWideOutputFunction.MaximumTimeBeforeDeactivation = 0;
            areaWideOutputFunction.OutputPattern = OutputPatternTypes.Steady;
            areaWideOutputFunction.LogicLevelDefinition = LogicLevelDefinitionTypes.ActiveHigh;
            alarm.OutputFunctions.AddOutputFunction(areaWideOutputFunction);
            alarm.ConnectTo(AreaStatusPort);
            AreaStatusPort.Locked = true;
            devices.Add(alarm);

            LEDOutputDevice rev = new LEDOutputDevice(GlobalizedResourceManager.GetString("LEDTableREV"), ValmemexSession.CurrentPanel);
            if (ValmemexSession.CurrentPanel != null) rev.Name = ValmemexSession.CurrentPanel.GenerateNewDeviceName(rev);
            rev.Area = selectedArea;

            // The REV LED carries walk test and motion-detector test functions and is placed on
            // CPointPort (S3).
            areaWideOutputFunction = (AreaWideOutputFunction)OutputFunctionFactory.Make(OutputFunctionType.WalkTestFunctionType, OutputFunctionScopeTypes.AreaWide);
            areaWideOutputFunction.Name = GlobalizedResourceManager.GetString("OutputFunctionType.FunctionName.WalkTest");
            areaWideOutputFunction.SourceAreaListPP = areaList;
            areaWideOutputFunction.SilentRule = OutputSilentRuleTypes.Off;
            areaWideOutputFunction.MaximumTimeBeforeDeactivation = 0;
            areaWideOutputFunction.OutputPattern = OutputPatternTypes.Steady;
            areaWideOutputFunction.LogicLevelDefinition = LogicLevelDefinitionTypes.ActiveHigh;
            rev.OutputFunctions.AddOutputFunction(areaWideOutputFunction);

            areaWideOutputFunction = (AreaWideOutputFunction)OutputFunctionFactory.Make(OutputFunctionType.MotionDetectorTestFunctionType, OutputFunctionScopeTypes.AreaWide);
            areaWideOutputFunction.Name = GlobalizedResourceManager.GetString("OutputFunctionType.FunctionName.MotionDetectorTest");
            areaWideOutputFunction.SourceAreaListPP = areaList;
            areaWideOutputFunction.SilentRule = OutputSilentRuleTypes.Off;
            areaWideOutputFunction.MaximumTimeBeforeDeactivation = 0;
            areaWideOutputFunction.OutputPattern = OutputPatternTypes.Steady;
            areaWideOutputFunction.LogicLevelDefinition = LogicLevelDefinitionTypes.ActiveHigh;
            rev.OutputFunctions.AddOutputFunction(areaWideOutputFunction);
            rev.ConnectTo(CPointPort);
            CPointPort.Locked = true;
            devices.Add(rev);

            ControlOutputDevice noArming = new ControlOutputDevice(GlobalizedResourceManager.GetString("LEDTableDisarmed"), ValmemexSession.CurrentPanel);
            if (ValmemexSession.CurrentPanel != null) noArming.Name = ValmemexSession.CurrentPanel.GenerateNewDeviceName(noArming);
            noArming.Area = selectedArea;

            // The disarmed output uses AreaDisarm with silent rule Ignore, the only function in
            // this method not set to Off. It occupies BSMagnetPort (S4).
            areaWideOutputFunction = (AreaWideOutputFunction)OutputFunctionFactory.Make(OutputFunctionType.AreaDisarmFunctionType, OutputFunctionScopeTypes.AreaWide);
            areaWideOutputFunction.Name = GlobalizedResourceManager.GetString("OutputFunctionType.FunctionName.AreaDisarm");
            areaWideOutputFunction.SourceAreaListPP = areaList;
            areaWideOutputFunction.SilentRule = OutputSilentRuleTypes.Ignore;
            areaWideOutputFunction.MaximumTimeBeforeDeactivation = 0;
            areaWideOutputFunction.OutputPattern = OutputPatternTypes.Steady;
            areaWideOutputFunction.LogicLevelDefinition = LogicLevelDefinitionTypes.ActiveHigh;
            noArming.OutputFunctions.AddOutputFunction(areaWideOutputFunction);
            noArming.ConnectTo(BSMagnetPort);
            BSMagnetPort.Locked = true;
            devices.Add(noArming);
            #endregion Device Creation

            // Setting the area goes through the overridden Area setter. With a container attached,
            // its blocklock user and group GUID are refreshed as well.
            this.Area = selectedArea;
            // Identifiers come from the gateway. If a device's port belongs directly to a
            // ZalnoNexDevice, that device generates them. If the port belongs to an ILSNDevice
            // such as this module, the lookup climbs one more level to the device that module is
            // connected to. Devices that are not connected anywhere are skipped.
            foreach (Device device in devices)
            {
                if (device.ConnectedTo != null && device.ConnectedTo.ParentDevice != null && device.ConnectedTo.ParentDevice is ZalnoNexDevice)
                {
                    ((device.ConnectedTo.ParentDevice as ZalnoNexDevice)).GenerateDeviceIdentifiers(device);
                }
                else if (device.ConnectedTo != null && device.ConnectedTo.ParentDevice != null && device.ConnectedTo.ParentDevice is ILSNDevice)
                {
                    ((device.ConnectedTo.ParentDevice.ConnectedTo.ParentDevice as ZalnoNexDevice)).GenerateDeviceIdentifiers(device);
                }
            }
        }

        /// <summary>
        /// Disconnects the LED Table devices from the EMIL120
        /// </summary>
        /// <param name="ledTable">LED Table to disconnect</param>
        public void DisconnectLEDTable(LEDTableDevice ledTable)
        {
            if (ledTable != null)
            {
                // Destroys the device on each of the seven LED table ports, unlocks the port and
                // clears EnforceParentAreaAssignment. Each ConnectedDevice is dereferenced
                // directly, so all seven ports are expected to hold the devices that
                // CreateLEDTableDevices placed there.
                PL1Port.ConnectedDevice.Destroy();
                PL1Port.Locked = false;
                PL1Port.EnforceParentAreaAssignment = false;
                PL2Port.ConnectedDevice.Destroy();
                PL2Port.Locked = false;
                PL2Port.EnforceParentAreaAssignment = false;
                PL4Port.ConnectedDevice.Destroy();
                PL4Port.Locked = false;
                PL4Port.EnforceParentAreaAssignment = false;
                //the CALDELIOArmingUnit BSMagnet
                BSMagnetPort.ConnectedDevice.Destroy();
                BSMagnetPort.Locked = false;
                BSMagnetPort.EnforceParentAreaAssignment = false;
                //the CALDELIOArmingUnit AreaStatus
                AreaStatusPort.ConnectedDevice.Destroy();
                AreaStatusPort.Locked = false;
                AreaStatusPort.EnforceParentAreaAssignment = false;
                //the CALDELIOArmingUnit LockStatus
                LockStatusPort.ConnectedDevice.Destroy();
                LockStatusPort.Locked = false;
                LockStatusPort.EnforceParentAreaAssignment = false;
                CPointPort.ConnectedDevice.Destroy();
                CPointPort.Locked = false;
                CPointPort.EnforceParentAreaAssignment = false;
                // The table itself is destroyed last, and setting the property to null leaves a
                // one-element list holding null, which the getter reports as no table.
                ledTable.Destroy();
                ledTable = null;
                ConnectedLEDTableList = null;
            }
        }
        /// <summary>
        /// 1. Lock PL ports so that they cannot be used by the user or device containers
        /// 2. The only way, an LED table resides on EMIL is, when it is created or destroyed from the LED TABLE PROPERTY PAGE
        /// </summary>
        public void LockLEDTablePorts()
        {
            // The null checks let this run even when the port layout is absent. It locks the same
            // seven ports the LED table uses without attaching any device.
            if (PL1Port != null) PL1Port.Locked = true;
            if (PL2Port != null) PL2Port.Locked = true;
            if (PL4Port != null) PL4Port.Locked = true;
            if (AreaStatusPort != null) AreaStatusPort.Locked = true;
            if (CPointPort != null) CPointPort.Locked = true;
            if (BSMagnetPort != null) BSMagnetPort.Locked = true;
            if (LockStatusPort != null) LockStatusPort.Locked = true;
        }
        #endregion

        #region IDeviceContainer members

        /// <summary>
        /// Connects a DeviceContainer to EMIL120.
        /// </summary>
        /// <param name="deviceContainer"> </param>
        // connect child of blocklockunit/extendedpoint to appropriate ports
        public override void ConnectDeviceContainer(IDeviceContainer deviceContainer)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.InfoFormat("Connecting DeviceContainer {0} to EMIL120", Reflection.GetType(deviceContainer).Name);
            // Nothing happens unless CanAddDevice accepts the container. A second blocklock unit,
            // or a container whose checks fail, is ignored without an exception.
            if (CanAddDevice(deviceContainer))
            {
                if (deviceContainer is BlocklockUnit)
                {
                    BlocklockUnit deviceContainerAsContainer = (BlocklockUnit)deviceContainer;
                    if (m_Logger.IsInfoEnabled) m_Logger.InfoFormat("Connecting blocklock devices to EMIL120", Reflection.GetType(deviceContainer).Name);
                    //blocklock specific attaching
                    if (deviceContainerAsContainer.ArmingDevice != null)
                    {
                        // PL3 is locked and made to enforce the parent area even when the unit has
                        // no arming device, which reserves it for the blocklock.
                        deviceContainerAsContainer.ArmingDevice.ConnectTo(PL3Port);
                    }
                    PL3Port.Locked = true;
                    PL3Port.EnforceParentAreaAssignment = true;
                    if (deviceContainerAsContainer.BoltContact != null)
                    {
                        // The bolt contact is connected to PL1, but PL1 is not locked, unlike the
                        // ports of the other blocklock members. UseBlocklockBoltContact later adds
                        // or removes a device on this port.
                        deviceContainerAsContainer.BoltContact.ConnectTo(PL1Port);
                        PL1Port.EnforceParentAreaAssignment = true;
                    }
                    if (deviceContainerAsContainer.LockStatus != null)
                    {
                        deviceContainerAsContainer.LockStatus.ConnectTo(LockStatusPort);
                        LockStatusPort.Locked = true;
                        LockStatusPort.EnforceParentAreaAssignment = true;
                    }
                    if (deviceContainerAsContainer.AreaStatus != null)
                    {
                        deviceContainerAsContainer.AreaStatus.ConnectTo(AreaStatusPort);
                        AreaStatusPort.Locked = true;
                        AreaStatusPort.EnforceParentAreaAssignment = true;
                    }
                    if (deviceContainerAsContainer.BSMagnet != null)
                    {
                        deviceContainerAsContainer.BSMagnet.ConnectTo(BSMagnetPort);
                        BSMagnetPort.Locked = true;
                        BSMagnetPort.EnforceParentAreaAssignment = true;
                    }
                    if (deviceContainerAsContainer.CPOINT != null)
                    {
                        deviceContainerAsContainer.CPOINT.ConnectTo(CPointPort);
                        CPointPort.Locked = true;
                        CPointPort.EnforceParentAreaAssignment = true;
                    }
                    // PL1 is hidden for any connected blocklock unit, with or without a bolt
                    // contact. DisconnectDeviceContainer makes it visible again.
                    PL1Port.Visible = false;
                }
                else
                {
                    ExtendedPoint deviceContainerAsContainer = deviceContainer as ExtendedPoint;
                    if (deviceContainerAsContainer != null)
                    {
                        //Check to see if adding the ExtendedPoint would exceed the managed item count
                        ZalnoNexDevice gatewayDevice = ConnectedTo.ParentDevice as ZalnoNexDevice;
                        // An extended point counts as two managed items. With 100 allowed and 99
                        // in use, 2 + 99 = 101 exceeds the limit and the exception aborts the
                        // connection before any port changes; with 98 in use the total is exactly
                        // 100 and is allowed. When this module's parent is not a ZalnoNexDevice,
                        // no limit is checked.
                        if (gatewayDevice != null && 2 + gatewayDevice.TotalManagedItemCount() > gatewayDevice.TotalAllowedManagedItemCount)
                        {
                            throw new ManagedItemsExceededException(string.Format("Adding device would exceed Gateway's maximum number of managed items ({0})", gatewayDevice.TotalAllowedManagedItemCount));
                        }

                        #region Device specific Modes
                        if (deviceContainerAsContainer.IntrusionPoint != null)
                        {
                            // Intrusion and main power failure points both target PL1, and each
                            // connection locks the port and enforces the parent area.
                            deviceContainerAsContainer.IntrusionPoint.ConnectTo(PL1Port);
                            PL1Port.Locked = true;
                            PL1Port.EnforceParentAreaAssignment = true;
                        }
                        if (deviceContainerAsContainer.MainPowerFailurePoint != null)
                        {
                            deviceContainerAsContainer.MainPowerFailurePoint.ConnectTo(PL1Port);
                            PL1Port.Locked = true;
                            PL1Port.EnforceParentAreaAssignment = true;
                        }
                        if (deviceContainerAsContainer.BatteryPowerFailurePoint != null)
                        {
                            deviceContainerAsContainer.BatteryPowerFailurePoint.ConnectTo(PL2Port);
                            PL2Port.Locked = true;
                            PL2Port.EnforceParentAreaAssignment = true;
                        }
                        if (deviceContainerAsContainer.Tamper != null)
                        {
                            deviceContainerAsContainer.Tamper.ConnectTo(PL4Port);
                            PL4Port.Locked = true;
                            PL4Port.EnforceParentAreaAssignment = true;
                        }
                        // For an NEV3000 point whose tamper ended up on an EMIL120, that module's
                        // PL4 is switched to contact-line mode and its tamper switch use is turned
                        // off.
                        if (deviceContainerAsContainer is NEV3000ExtendedPoint && deviceContainerAsContainer.Tamper.ConnectedTo != null && deviceContainerAsContainer.Tamper.ConnectedTo.ParentDevice is EMIL120Device)
                        {
                            (deviceContainerAsContainer.Tamper.ConnectedTo.ParentDevice as EMIL120Device).PL4Mode = EMIL120PointModeTypes.ContactLine;
                            (deviceContainerAsContainer.Tamper.ConnectedTo.ParentDevice as EMIL120Device).UseTamperSwitch = false;
                        }
                        if (deviceContainerAsContainer.FirstOutput != null)
                        {
                            deviceContainerAsContainer.FirstOutput.ConnectTo(S1Port);
                            // Outputs are connected whenever they are present, but their port is
                            // locked only if the point's contained-type list declares that output.
                            // Undeclared outputs stay unlocked, while EnforceParentAreaAssignment
                            // is set either way.
                            if (deviceContainerAsContainer.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.FirstOutput))
                                S1Port.Locked = true;
                            S1Port.EnforceParentAreaAssignment = true;
                        }
                        if (deviceContainerAsContainer.SecondOutput != null)
                        {
                            deviceContainerAsContainer.SecondOutput.ConnectTo(S2Port);
                            if (deviceContainerAsContainer.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.SecondOutput))
                                S2Port.Locked = true;
                            S2Port.EnforceParentAreaAssignment = true;
                        }
                        if (deviceContainerAsContainer.ThirdOutput != null)
                        {
                            deviceContainerAsContainer.ThirdOutput.ConnectTo(S3Port);
                            if (deviceContainerAsContainer.ContainedDeviceTypeList.Contains(ContainedDeviceTypes.ThirdOutput))
                                S3Port.Locked = true;
                            S3Port.EnforceParentAreaAssignment = true;
                        }
                        #endregion Device specific Modes
                    }
                }
                if (m_Logger.IsDebugEnabled) m_Logger.Debug("Setting deviceContainer.ConnectedTo");
                deviceContainer.ConnectedTo = this; //need to set LoopAddress & AOLoopAddress
                if (m_Logger.IsDebugEnabled) m_Logger.Debug("Setting m_ConnectedDeviceContainer");
                // The container is recorded only after all member devices are wired. The
                // CanAddDevice call above therefore compared against the container slot as it was
                // before this connection.
                ConnectedDeviceContainer = deviceContainer;
                if (m_Logger.IsInfoEnabled) m_Logger.InfoFormat("deviceContainer {0} to {1}; ConnectedDeviceContainer is: {2}", deviceContainer.Name, Reflection.GetType(ConnectedDeviceContainer.ConnectedTo), ConnectedDeviceContainer.Name);
            }
        }

        //disconnect devices
        /// <summary>
        /// Override IDeviceContainer's DisconnectDeviceContainer methode.
        /// </summary>
        public override void DisconnectDeviceContainer()
        {
            // The base routine runs first. Afterwards PL1 is shown again, undoing the hiding done
            // when a blocklock unit connected.
            base.DisconnectDeviceContainer();
            PL1Port.Visible = true;
        }

        /// <summary>
        /// Validate method to ensure this EMIL120's ArmingUnit has no validation errors, if found display on the map
        /// </summary>
        /// <returns>List of ValidationErrors</returns>
        public override List<ValidationError> Validate()
        {
            List<ValidationError> validationErrors = new List<ValidationError>();

            // A module that is not connected to a panel returns an empty list.
            if (IsConnectedToPanel)
            {
                #region General Validations
                // Populate global device validations
                if (Area == null)
                {
                    // A module with a container but no area gets two entries: a warning from this
                    // test and an error from the next. Without a container, only the warning
                    // appears.
                    validationErrors.Add(new ValidationError(this, "Area", ValidationErrorCodeTypes.MissingAreaAssignment, ValidationErrorLevelTypes.Warning, ValidationCategoryTypes.Panel));
                }
                if (ConnectedDeviceContainer != null && Area == null)
                {
                    validationErrors.Add(new ValidationError(this, "Area", ValidationErrorCodeTypes.MissingAreaAssignment, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                }

                #endregion General Validations

                #region EMIL Specific Validations

                // Add validations for EMIL120 device containers; this is where custom/device specific validations go.
                validationErrors.AddRange(base.Validate(validationErrors));
                if (m_Logger.IsDebugEnabled) m_Logger.DebugFormat("Found {0} Total Errors for {1}", validationErrors.Count, this);

                #region VdS Compliance Check
                // VdS checks run only when the current panel both requests VdS validation and uses
                // the VdS default settings. Each failed check adds an Info-level entry whose text
                // is a localized template filled with property display names.
                if (ValmemexSession.CurrentPanel.VdSPanelValidate &&
                    ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.VdS)
                {
                    string message = string.Empty;
                    // IsValidVDS below decides each of the three checks from the attached arming
                    // unit.
                    if (!IsValidVDS("CodedArmingDeviceList"))
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSCaldelioNVKEMILDeviceCodedArmingDeviceListPP),
                            GlobalizedResourceManager.GetString("CaldelioArmingUnit.CodedArmingDeviceListPP.DisplayName"));
                        validationErrors.Add(new ValidationError(this, "CodedArmingDeviceListPP", message,
                            ValidationErrorCodeTypes.VdSCaldelioNVKEMILDeviceCodedArmingDeviceListPP,
                            ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                    }
                    if (!IsValidVDS("ExitDelay"))
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSCaldelioNVKEMILExitDelay),
                            GlobalizedResourceManager.GetString("CaldelioArmingUnit.ExitDelayString.DisplayName"),
                            GlobalizedResourceManager.GetString("EntryExitDelayStateTypes.NoDelay"));
                        validationErrors.Add(new ValidationError(this, "ExitDelayString", message,
                            ValidationErrorCodeTypes.VdSCaldelioNVKEMILExitDelay, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                    }
                    if (!IsValidVDS("AlarmOverride"))
                    {
                        message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSCaldelioAlarmOverride),
                            GlobalizedResourceManager.GetString("CaldelioArmingUnit.AlarmOverride.DisplayName"));
                        validationErrors.Add(new ValidationError(this, "AlarmOverride", message,
                            ValidationErrorCodeTypes.VdSCaldelioAlarmOverride, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                    }
                }
                #endregion VdS Check

                // Add validation for VALMEMEX 3.90 to support Emil Compatibility Mode with NEV3000 .OKF files
                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.MAP1_4_1_7
                    && ValmemexSession.Connected)
                {
                    // With panel firmware older than MAP1_4_1_7 and a connected session, an
                    // attached NEV3000ExtendedPoint is reported as an error.
                    ValidationError validationError = null;
                    if (ConnectedDeviceContainer is NEV3000ExtendedPoint)
                    {
                        validationError = new ValidationError(this, "Name", ValidationErrorCodeTypes.NEV3000DeviceNotSupported, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                        validationErrors.Add(validationError);
                    }
                }
                #endregion
            }

            return validationErrors;
        }

        /// <summary>
        /// Override MapDevice's IsValid method, to determine wether Panel property should have an error.
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public override bool IsValid(string propertyName)
        {
            bool isValid = false;
            // Only Area is decided here. It is valid with no container and otherwise needs an
            // area, which matches Validate, where the error-level area entry appears only when a
            // container is attached.
            if (propertyName == "Area")
            {
                if (ConnectedDeviceContainer == null)
                {
                    //Warning for DC: Areas,their applicable properties(Area property) should be highlihted with a warning for areas being unassigned
                    isValid = true;
                }
                else isValid = (Area != null);
            }
            else isValid = base.IsValid(propertyName);
            return isValid;
        }

        /// <summary>
        /// Determines if the device has ENGrade3 validation errors.
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public override bool IsValidENGrade3(string propertyName)
        {
            // Every property passes the ENGrade3 check for this module.
            return true;
        }

        /// <summary>
        /// Determines if the device has VdS validation errors.
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public override bool IsValidVDS(string propertyName)
        {
            bool isValid = true;
            // Starts from the base result. Only the three properties below can change it, and only
            // when an CaldelioArmingUnit is attached.
            isValid = base.IsValidVDS(propertyName);

            // An arming unit that supports arming but has zero coded arming devices makes this
            // false. A unit that does not support arming leaves the base result unchanged. The
            // count comes from the unit's own list, not from this class's CodedArmingDeviceList.
            if (propertyName.Equals("CodedArmingDeviceList") || propertyName.Equals("CodedArmingDeviceListPP"))
            {
                // Checks if an ArmingDevice is connected or not
                if (ConnectedDeviceContainer is CaldelioArmingUnit &&
                    (ConnectedDeviceContainer as CaldelioArmingUnit).SupportsArming &&
                    (ConnectedDeviceContainer as CaldelioArmingUnit).CodedArmingDeviceList.Count < 1)
                {
                    isValid = false;
                }
            }
            else if (propertyName.Equals("ExitDelay") || propertyName.Equals("ExitDelayString"))
            {
                if (ConnectedDeviceContainer is CaldelioArmingUnit)
                {
                    // Exit delay passes only when it is NoDelay. Whenever an arming unit is
                    // attached, this replaces the base result outright.
                    isValid = (ConnectedDeviceContainer as CaldelioArmingUnit).ExitDelay == ExitDelayTypes.NoDelay;
                }
            }
            else if (propertyName.Equals("AlarmOverride"))
            {
                if ((ConnectedDeviceContainer is CaldelioArmingUnit) && (ConnectedDeviceContainer as CaldelioArmingUnit).SupportsArming)
                {
                    // Valid exactly when the arming unit's AlarmOverride flag is set; units that
                    // do not support arming keep the base result.
                    isValid = (ConnectedDeviceContainer as CaldelioArmingUnit).AlarmOverride;
                }
            }
            return isValid;
        }

        /// <summary>
        /// Getter/Setter for Buzzer Activity on Alarm checkbox
        /// </summary>
        [Browsable(false)]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool BuzzerActivityOnAlarm
        {
            get { return false; }
            set
            {
                m_BuzzerActivityOnAlarm = value;
                m_BuzzerActivityOnAlarm = false;
            }
        }

        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool BuzzerActivity
        {
            get { return m_BuzzerActivity; }
            set { m_BuzzerActivity = value; }
        }

        /// <summary>
        /// Gets or sets the use blocklock bolt contact property.
        /// </summary>
        /// <value></value>
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [XmlIgnore]
        public virtual bool UseBlocklockBoltContact
        {
            // True when a container is attached and PL1 holds any device. The device on PL1 is not
            // checked to be a bolt contact, so an intrusion point or an LED table keyswitch on PL1
            // also counts.
            get { return ConnectedDeviceContainer != null && PL1Port != null && PL1Port.ConnectedDevice != null; }

            set
            {
                // Without a container, writes are ignored. With one, only a change from the
                // current state has an effect: with PL1 occupied, writing false destroys that
                // device; with PL1 empty, writing true creates a BoltContact PointDevice,
                // registers it with the container and connects it to PL1.
                if (ConnectedDeviceContainer != null)
                {
                    if (m_Logger.IsDebugEnabled) m_Logger.DebugFormat("UseBlocklockBoltContact: {0}", UseBlocklockBoltContact);
                    bool boltContactPointConnected = UseBlocklockBoltContact;
                    if (boltContactPointConnected != value && PL1Port != null)
                    {
                        if (boltContactPointConnected)
                        {
                            if (m_Logger.IsDebugEnabled) m_Logger.DebugFormat("Destroy the BoltContactPoint: {0}", PL1Port.ConnectedDevice);
                            PL1Port.ConnectedDevice.Destroy();
                        }
                        else
                        {
                            if (m_Logger.IsDebugEnabled) m_Logger.Debug("Create and connect a BoltContactPoint");
                            // The new point is added to the container before it is connected, so
                            // it becomes a container member as well as occupying PL1.
                            PointDevice boltContactPoint = new PointDevice(GlobalizedResourceManager.GetString("BoltContactDeviceName"), Panel, ContainedDeviceTypes.BoltContact);
                            boltContactPoint.PointType = PointTypes.BoltContact;
                            ConnectedDeviceContainer.AddDevice(boltContactPoint);
                            boltContactPoint.ConnectTo(PL1Port);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the blocklock bolt contact port.
        /// </summary>
        /// <value></value>
        /// <remarks>this is a convenience property to get access to a reserved/named port</remarks>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort BoltContactPort
        {
            // BoltContactPort and IntrusionPort are both PL1, the slot shared by blocklock bolt
            // contacts, extended point intrusion and main power failure points, and the LED table
            // reset keyswitch.
            get { return PL1Port; }
        }

        /// <summary>
        /// Gets the buzzer port.
        /// </summary>
        /// <value></value>
        /// <remarks>this is a convenience property to get access to a reserved/named port</remarks>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort BuzzerPort
        {
            // Looked up at position 11, the hidden port created last in the public constructor.
            get { return PortListPP.Find(op => op.StaticPosition == 11) as CALDELIOOutputPort; }
        }

        /// <summary>
        /// Gets the lock status port.
        /// </summary>
        /// <value></value>
        /// <remarks>this is a convenience property to get access to a reserved/named port</remarks>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort LockStatusPort
        {
            // Alias of S1. Blocklock lock status, the extended point first output and the LED
            // table trouble LED all resolve to this port.
            get { return S1Port; }
        }

        /// <summary>
        /// Gets the area status port.
        /// </summary>
        /// <value></value>
        /// <remarks>this is a convenience property to get access to a reserved/named port</remarks>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort AreaStatusPort
        {
            // Alias of S2, shared by blocklock area status, the extended point second output and
            // the LED table alarm LED.
            get { return S2Port; }
        }

        /// <summary>
        /// Gets the c-point port.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort CPointPort
        {
            // Alias of S3, shared by the blocklock C-point, the extended point third output and
            // the LED table REV LED.
            get { return S3Port; }
        }

        /// <summary>
        /// Gets the BS magnet output port.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort BSMagnetPort
        {
            // Alias of S4, shared by the blocklock BS magnet and the LED table disarmed output;
            // extended points are not mapped to it.
            get { return S4Port; }
        }

        /// <summary>
        /// Gets the coded arming device list.
        /// </summary>
        /// <value></value>
        /// <remarks>this is a convenience property to get access to the devices on the coded arming ports</remarks>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public List<CodedArmingDevice> CodedArmingDeviceList
        {
            get
            {
                // Get list of all CodedArmingPorts
                List<CodedArmingDevice> cadList = new List<CodedArmingDevice>();
                // Scans every CodedArmingPort in PortListPP (positions 3 and 4 with the public
                // constructor) and keeps only devices that are CodedArmingDevice. For example, a
                // coded arming device on PL3 and nothing on PL4 yields a one-element list. The
                // list is rebuilt on each read, not stored.
                foreach (Port port in PortListPP.FindAll(p => p is CodedArmingPort))
                {
                    SingleDevicePort blPort = port as SingleDevicePort;
                    if (blPort.ConnectedDevice is CodedArmingDevice) cadList.Add(blPort.ConnectedDevice as CodedArmingDevice);
                }
                return cadList;
            }
        }

        /// <summary>
        /// Gets the connected blocklock unit.
        /// </summary>
        /// <value></value>
        /// <remarks>this is a convenience property to get access to a BlocklockUnit if connected</remarks>
        [Browsable(false)]
        public virtual BlocklockUnit ConnectedBlocklockUnit
        {
            // Null when no container is attached or when the attached container is not a
            // BlocklockUnit.
            get { return ConnectedDeviceContainer as BlocklockUnit; }
        }

        /// <summary>
        /// Gets the intrusion port.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort IntrusionPort
        {
            get { return PL1Port; }
        }

        /// <summary>
        /// Gets the connected ExtendedPoint unit.
        /// </summary>
        [Browsable(false)]
        public virtual ExtendedPoint ConnectedExtendedPoint
        {
            // Null when no container is attached or when the attached container is not an
            // ExtendedPoint.
            get { return ConnectedDeviceContainer as ExtendedPoint; }
        }

        /// <summary>
        /// Property files a request to destroy this EMIL120Device
        /// </summary>
        public override void Destroy()
        {
            // LED table devices are torn down first, while the ports still exist, and the base
            // destroy runs afterwards.
            if (ConnectedLEDTableList != null) DisconnectLEDTable(ConnectedLEDTableList);
            base.Destroy();
        }
        #endregion
    }
}
