/*
 * Models a coupler module with eleven fixed ports and lets one BlocklockUnit container attach to
 * them. The public constructor builds five point inputs (positions 1–5), a coded-arming input (6),
 * a hidden buzzer output (7) and four general outputs (8–11); every port property later finds its
 * port again by that static position. ConnectDeviceContainer checks CanAddDevice, wires each
 * non-null member device of the unit to its matching port, locks most of those ports and records
 * the unit in ConnectedDeviceContainer. That shared container reference then drives the rest:
 * Area, ConnectTo and Disconnect call the arming unit's blocklock-user hooks,
 * UseBlocklockBoltContact creates or destroys a bolt contact point, and Validate and IsValidVDS
 * read the arming unit's settings. GetPortsForDeviceContainer and GetPortsForDeviceContainerType
 * report which ports a unit instance or unit type would occupy.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using System.Xml.Serialization;
    using VisualHint.SmartPropertyGrid;
    using Reflection = Ixdalin.Utilities.Reflection.Reflection;

    /// <summary>
    /// NVK 100 for BlocklockUnit.
    /// </summary>
    /// <seealso cref="Ixdalin.VALMEMEX.Domain.CALDELIOExtendedCoupler" />
    public class NVK100Device : CALDELIOExtendedCoupler, ILSNDevice, IValidatable, ICaldelioExpander, IBlocklockCoupler
    {
        /// <summary>
        /// One logger for the declaring type; every log call below is wrapped in an IsDebugEnabled
        /// or IsInfoEnabled check, so the format arguments are only evaluated when that level is
        /// on.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Fixed value reported by LoopCurrent; the property's setter discards writes, so this
        /// constant is the only value it can return.
        /// </summary>
        private const decimal LoopCurrentConsumption = 3.50m;
        /// <summary>
        /// Backing field for BuzzerActivity; nothing else in this class reads or changes it.
        /// </summary>
        private bool m_BuzzerActivity;

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort SecondPointPort
        {
            get
            {
                // Position 2 is one of the five generic point inputs from the constructor's loop.
                // The `as` cast returns null when no port has this position or the port found is
                // not a CALDELIOPointPort.
                return PortListPP.Find(delegate (Port op) { return op.StaticPosition == 2; }) as CALDELIOPointPort;
            }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort ThirdPointPort
        {
            get
            {
                // Position 3, the third generic point input; null under the same conditions as the
                // other position lookups.
                return PortListPP.Find(delegate (Port op) { return op.StaticPosition == 3; }) as CALDELIOPointPort;
            }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort FourthPointPort
        {
            get
            {
                // Position 4, the fourth generic point input; no other member of this class refers
                // to it.
                return PortListPP.Find(delegate (Port op) { return op.StaticPosition == 4; }) as CALDELIOPointPort;
            }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CodedArmingPort CodedArmingPointPort
        {
            get
            {
                // Position 6 is the single CodedArmingPort made in the public constructor;
                // CodedArmingDeviceList scans for ports of this same type.
                return PortListPP.Find(delegate (Port op) { return op.StaticPosition == 6; }) as CodedArmingPort;
            }
        }

        /// <summary>
        /// Unlike the public constructor, this one adds no ports itself; it only registers the
        /// BlocklockUnit subclasses as allowed types. CanAddDeviceType and
        /// GetPortsForDeviceContainerType build throwaway units through nonpublic constructors in
        /// the same way.
        /// </summary>
        protected NVK100Device() : base()
        {
            // Appends the subclass list the helper returns for BlocklockUnit, so any of those unit
            // types may be attached as the container.
            m_AllowedDeviceTypeList.AddRange(Reflection.GetSubClassList(typeof(BlocklockUnit)));
        }

        public NVK100Device(string name, MapSecurityPanel panel) : base(name, Device.DeviceTypes.Coupler, panel)
        {
            m_AllowedDeviceTypeList.AddRange(Reflection.GetSubClassList(typeof(BlocklockUnit)));

            #region Ports
            // The port variable is reused for each input port; position starts at 1 so the loop
            // hands out static positions 1 to 5.
            Port port = null;
            int position = 1;

            // The loop index and position move in step: i = 1 gives position 1, and so on up to i
            // = 5 with position 5. The index fills the display name and position++ sets the static
            // position that the lookups search for.
            for (int i = 1; i <= 5; i++)
            {
                port = new CALDELIOPointPort(string.Format(GlobalizedResourceManager.GetString("NVK100InputPortName"), i), "Point", "01", position++);
                AddPort(port);
            }

            // Continues the numbering with an explicit 6. The name is formatted from the same
            // resource as the five point inputs, so it reads as the sixth input.
            port = new CodedArmingPort(string.Format(GlobalizedResourceManager.GetString("NVK100InputPortName"), 6), "Point", "01", 6);
            AddPort(port);

            CALDELIOOutputPort lpp = null;
            // The buzzer port sits at position 7 and accepts only BuzzerOutputDevice. It is
            // hidden, forced to follow the parent's area, locked through PortShouldBeLocked, and
            // filled by PopulateDefaultPorts.
            lpp = new CALDELIOOutputPort(GlobalizedResourceManager.GetString("NVK100BuzzerPortName"), "Output", "02", 7);
            lpp.EnforceParentAreaAssignment = true;
            lpp.Visible = false;
            lpp.AddAllowedDeviceType(typeof(BuzzerOutputDevice));
            AddPort(lpp);

            // Positions 8 to 11 each accept the same four output types. ConnectDeviceContainer
            // later connects the blocklock unit's lock status, area status, CPOINT and BS magnet
            // devices to these ports.
            lpp = new CALDELIOOutputPort(string.Format(GlobalizedResourceManager.GetString("NVK100LockStatusPortName"), 1), "Output", "02", 8);
            lpp.AddAllowedDeviceType(typeof(LEDOutputDevice));
            lpp.AddAllowedDeviceType(typeof(BellOutputDevice));
            lpp.AddAllowedDeviceType(typeof(ControlOutputDevice));
            lpp.AddAllowedDeviceType(typeof(StrobeOutputDevice));
            AddPort(lpp);

            lpp = new CALDELIOOutputPort(string.Format(GlobalizedResourceManager.GetString("NVK100AreaStatusPortName"), 1), "Output", "02", 9);
            lpp.AddAllowedDeviceType(typeof(LEDOutputDevice));
            lpp.AddAllowedDeviceType(typeof(BellOutputDevice));
            lpp.AddAllowedDeviceType(typeof(ControlOutputDevice));
            lpp.AddAllowedDeviceType(typeof(StrobeOutputDevice));
            AddPort(lpp);

            lpp = new CALDELIOOutputPort(string.Format(GlobalizedResourceManager.GetString("NVK100CPOINTPortName"), 1), "Output", "02", 10);
            lpp.AddAllowedDeviceType(typeof(LEDOutputDevice));
            lpp.AddAllowedDeviceType(typeof(BellOutputDevice));
            lpp.AddAllowedDeviceType(typeof(ControlOutputDevice));
            lpp.AddAllowedDeviceType(typeof(StrobeOutputDevice));
            AddPort(lpp);

            lpp = new CALDELIOOutputPort(string.Format(GlobalizedResourceManager.GetString("NVK100BSMagnetPortName"), 1), "Output", "02", 11);
            lpp.AddAllowedDeviceType(typeof(LEDOutputDevice));
            lpp.AddAllowedDeviceType(typeof(BellOutputDevice));
            lpp.AddAllowedDeviceType(typeof(ControlOutputDevice));
            lpp.AddAllowedDeviceType(typeof(StrobeOutputDevice));
            AddPort(lpp);
            #endregion
        }

        /// <summary>
        /// Sets the supported device types.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Point and BlocklockUnit types")]
        protected override void SetSupportedDeviceTypes()
        {
            // Adds ten device types to SupportedDeviceTypes. This list is separate from the
            // per-port allowed types and from the allowed container types collected in the
            // constructors.
            SupportedDeviceTypes.Add(typeof(PointDevice));
            SupportedDeviceTypes.Add(typeof(CodedArmingDevice));
            SupportedDeviceTypes.Add(typeof(LEDOutputDevice));
            SupportedDeviceTypes.Add(typeof(BellOutputDevice));
            SupportedDeviceTypes.Add(typeof(ControlOutputDevice));
            SupportedDeviceTypes.Add(typeof(StrobeOutputDevice));
            SupportedDeviceTypes.Add(typeof(BuzzerOutputDevice));
            SupportedDeviceTypes.Add(typeof(CaldelioOutputDevice));
            SupportedDeviceTypes.Add(typeof(TamperDevice));
            SupportedDeviceTypes.Add(typeof(KeySwitchDevice));
        }

        #region Public Properties
        #region Base Class Implementation

        [XmlIgnore]
        public override Area Area
        {
            get
            {
                return base.Area;
            }
            set
            {
                // Acts only on a real change. The arming unit's blocklock user is unassigned while
                // the old area is still set and assigned again once base.Area holds the new value.
                if (Area != value)
                {
                    if (ConnectedDeviceContainer is CaldelioArmingUnit)
                    {
                        (ConnectedDeviceContainer as CaldelioArmingUnit).UnassignBlocklockUser();
                    }
                    base.Area = value;

                    if (ConnectedDeviceContainer is CaldelioArmingUnit)
                    {
                        (ConnectedDeviceContainer as CaldelioArmingUnit).AssignBlocklockUser();
                    }
                    if (ConnectedDeviceContainer is BlocklockUnit)
                    {
                        (ConnectedDeviceContainer as BlocklockUnit).GroupGuid = (value != null) ? Guid.NewGuid() : Guid.Empty;
                    }
                }
            }
        }

        [Browsable(false)]
        public override byte DeviceTypeIdentifier
        {
            get
            {
                return (0x03);
            }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override string SIType
        {
            get
            {
                return "Module";
            }
        }

        /// <summary>
        /// Override bitmasks for this device
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override BinaryStateMaskBits BinaryStateMask
        {
            get
            {
                // ORs the armed and bypassed flags onto whatever mask the base class reports, so
                // the result keeps every base bit.
                return (BinaryStateMaskBits.ExternalArmed | BinaryStateMaskBits.InternalArmed | BinaryStateMaskBits.Bypassed | base.BinaryStateMask);
            }
        }

        #endregion
        #region Interface ICaldelioDevice / ICaldelioDeviceComplex implementation

        public override void ConnectTo(Port port)
        {
            // CALDELIO ports are joined through ConnectToPort and any other port through the base
            // ConnectTo. Either way, an attached arming unit then has its blocklock user assigned.
            if (port is CALDELIOPort)
            {
                ConnectToPort(port);
            }
            else
            {
                base.ConnectTo(port);
            }

            if (ConnectedDeviceContainer is CaldelioArmingUnit)
            {
                (ConnectedDeviceContainer as CaldelioArmingUnit).AssignBlocklockUser();
            }
        }

        public override void Disconnect()
        {
            // Unassigning runs first, so the current container is read before base.Disconnect
            // runs.
            if (ConnectedDeviceContainer is CaldelioArmingUnit)
            {
                (ConnectedDeviceContainer as CaldelioArmingUnit).UnassignBlocklockUser();
            }
            base.Disconnect();
        }

        /// <summary>
        /// Connects a buzzer device to the buzzer port if none is connected yet.
        /// </summary>
        public override void PopulateDefaultPorts()
        {
            // Does nothing when the buzzer port already has a device, so calling it again adds no
            // second buzzer.
            if (BuzzerPort.ConnectedDevice == null)
            {
                OutputDevice buzzer = new BuzzerOutputDevice(GlobalizedResourceManager.GetString("NVK100BuzzerDeviceName"), Panel);
                if (Panel != null)
                {
                    // The resource-based name is kept when there is no panel; with a panel, the
                    // panel's generated name replaces it.
                    buzzer.Name = Panel.GenerateNewDeviceName(buzzer);
                }
                buzzer.ConnectTo(BuzzerPort);
            }
        }

        /// <summary>
        /// Determines whether the specified port should be locked.
        /// </summary>
        /// <param name="port">The port.</param>
        /// <returns><c>true</c> for the buzzer port; otherwise, <c>false</c>.</returns>
        public override bool PortShouldBeLocked(Port port)
        {
            // Only the port at position 7 matches. The argument must not be null, because Equals
            // is called on it.
            return port.Equals(BuzzerPort);
        }

        #endregion

        #region ICaldelioExpander Implementation

        [VisualHint.SmartPropertyGrid.PropertyFeel("checkbox"),
         VisualHint.SmartPropertyGrid.PropertyValueDisplayedAsAttribute("", ""),
         VisualHint.SmartPropertyGrid.PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool BuzzerActivity
        {
            get
            {
                // Plain stored flag; setting it raises no notification and affects no port or
                // device here.
                return m_BuzzerActivity;
            }
            set
            {
                m_BuzzerActivity = value;
            }
        }

        [VisualHint.SmartPropertyGrid.PropertyFeel("checkbox"),
         VisualHint.SmartPropertyGrid.PropertyValueDisplayedAsAttribute("", ""),
         VisualHint.SmartPropertyGrid.PropertyLook(typeof(PropertyCheckboxLook))]
        [XmlIgnore]
        public virtual bool UseBlocklockBoltContact
        {
            get
            {
                // Computed each time and never stored, which is why the property is XmlIgnore. It
                // is true only when a container is attached and the bolt contact port at position
                // 1 exists and holds a device.
                return ConnectedDeviceContainer != null && BoltContactPort != null && BoltContactPort.ConnectedDevice != null;
            }
            set
            {
                // Without an attached container the setter ignores the value.
                if (ConnectedDeviceContainer != null)
                {
                    if (m_Logger.IsDebugEnabled)
                    {
                        m_Logger.DebugFormat("UseBlocklockBoltContact: {0}", UseBlocklockBoltContact);
                    }
                    // The current state is read once and compared. For example, if it is false and
                    // true is assigned, a bolt contact point is created; assigning the same value
                    // again changes nothing.
                    bool currentVal = UseBlocklockBoltContact;
                    if ((currentVal != value) && (BoltContactPort != null))
                    {
                        if (currentVal == true)
                        {
                            if (m_Logger.IsDebugEnabled)
                            {
                                m_Logger.DebugFormat("Destroy the BoltContactPoint: {0}", BoltContactPort.ConnectedDevice);
                            }
                            // remove the boltContactPoint from the NVK and the ConnectedContainer
                            BoltContactPort.ConnectedDevice.Destroy();
                        }
                        else
                        {
                            if (m_Logger.IsDebugEnabled)
                            {
                                m_Logger.DebugFormat("Create and connect a BoltContactPoint");
                            }
                            // add the boltContactPoint to the NVK and the ConnectedContainer
                            PointDevice boltContactPoint = new PointDevice(GlobalizedResourceManager.GetString("BoltContactDeviceName"), Panel, ContainedDeviceTypes.BoltContact);
                            boltContactPoint.PointType = PointTypes.BoltContact;
                            // The point joins the container's devices before it is connected to
                            // port 1, so the container already holds it when the port connection
                            // is made.
                            ConnectedDeviceContainer.AddDevice(boltContactPoint);
                            boltContactPoint.ConnectTo(BoltContactPort);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Returns the CALDELIOPointPort connected to the Bolt Contact port of the NVK-100-B
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort BoltContactPort
        {
            get
            {
                // Position 1 is also the first generic point input. ConnectDeviceContainer hides
                // it while a unit is attached, and DisconnectDeviceContainer shows it again.
                return PortListPP.Find(delegate (Port op) { return op.StaticPosition == 1; }) as CALDELIOPointPort;
            }
        }

        /// <summary>
        /// Returns the CALDELIOPointPort connected to the Arming Device port of the NVK-100
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOPointPort ArmingDevicePort
        {
            get
            {
                // Position 5 receives the unit's arming device and is locked as soon as a unit
                // connects, even if that unit has no arming device.
                return PortListPP.Find(delegate (Port op) { return op.StaticPosition == 5; }) as CALDELIOPointPort;
            }
        }

        /// <summary>
        /// Returns the CALDELIOOutputPort connected to the Buzzer port of the NVK-100
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort BuzzerPort
        {
            get
            {
                // Position 7; PopulateDefaultPorts and PortShouldBeLocked both depend on this
                // lookup.
                return PortListPP.Find(delegate (Port op) { return op.StaticPosition == 7; }) as CALDELIOOutputPort;
            }
        }

        /// <summary>
        /// Returns the CALDELIOOutputPort connected to the Lock Status port of the NVK-100
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort LockStatusPort
        {
            get
            {
                // Position 8, used for the unit's lock status device.
                return PortListPP.Find(delegate (Port op) { return op.StaticPosition == 8; }) as CALDELIOOutputPort;
            }
        }

        /// <summary>
        /// Returns the CALDELIOOutputPort connected to the Area Status port of the NVK-100
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort AreaStatusPort
        {
            get
            {
                // Position 9, used for the unit's area status device.
                return PortListPP.Find(delegate (Port op) { return op.StaticPosition == 9; }) as CALDELIOOutputPort;
            }
        }

        /// <summary>
        /// Returns the CALDELIOOutputPort connected to the CPOINT port of the NVK-100
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort CPointPort
        {
            get
            {
                // Position 10, used for the unit's CPOINT device.
                return PortListPP.Find(delegate (Port op) { return op.StaticPosition == 10; }) as CALDELIOOutputPort;
            }
        }

        /// <summary>
        /// Returns the CALDELIOOutputPort connected to the BSMagnet port of the NVK-100
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort BSMagnetPort
        {
            get
            {
                // Position 11, used for the unit's BS magnet device.
                return PortListPP.Find(delegate (Port op) { return op.StaticPosition == 11; }) as CALDELIOOutputPort;
            }
        }


        /// <summary>
        /// Returns List of connected CodedArmingDevice
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering), Ixdalin.Utilities.Reflection.ReflectionIgnore(true)]
        [XmlIgnore]
        public List<CodedArmingDevice> CodedArmingDeviceList
        {
            get
            {
                // A new list is built on every read, so changing it does not affect the ports.
                // Ports that are empty or hold another device type are skipped. Only position 6 is
                // a CodedArmingPort among the constructor's ports, so that gives at most one
                // entry.
                List<CodedArmingDevice> codedArmingList = new List<CodedArmingDevice>();
                foreach (Port port in PortListPP.FindAll(delegate(Port p) { return p is CodedArmingPort; }))
                {
                    SingleDevicePort port2b = port as SingleDevicePort;
                    if (port2b.ConnectedDevice is CodedArmingDevice)
                    {
                        codedArmingList.Add(port2b.ConnectedDevice as CodedArmingDevice);
                    }
                }
                return codedArmingList;
            }
        }

        /// <summary>
        /// Gets the connected BlocklockUnit.
        /// </summary>
        /// <value>The connected BlocklockUnit.</value>
        [Browsable(false)]
        public virtual BlocklockUnit ConnectedBlocklockUnit
        {
            get
            {
                // Null when nothing is attached or when the container is not a BlocklockUnit.
                return ConnectedDeviceContainer as BlocklockUnit;
            }
        }

        #endregion

        #region IDeviceContainer Attributes
        [ReadOnly(true)]
        public decimal LoopCurrent
        {
            get
            {
                // Always the fixed constant; the empty setter means an assigned value is dropped.
                return LoopCurrentConsumption;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets the device category.
        /// </summary>
        /// <value>The device category.</value>
        [ReadOnly(true)]
        public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
        {
            get
            {
                // Constant category, independent of any attached container.
                return CALDELIODeviceCategoryTypes.Coupler;
            }
        }
        /// <summary>
        /// Determines whether this instance can contain the specified device.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns><c>true</c> if this instance can contain the specified device; otherwise, <c>false</c>.</returns>
        public override bool CanAddDevice(object device)
        {
            bool canContain = false;
            // Only one container is allowed. Once ConnectedDeviceContainer is set, this returns
            // false, and it also returns false for anything that is not a BlocklockUnit.
            if (device is BlocklockUnit && ConnectedDeviceContainer == null)
            {
                // Both checks must pass: the ports this unit needs must be available, and the
                // container must be addable.
                canContain = ArePortsAvailableForDeviceContainer(device as BlocklockUnit) && CanAddDeviceContainer(device as BlocklockUnit);
            }
            return canContain;
        }
        /// <summary>
        /// Check to see if the DeviceType can be added.
        /// </summary>
        /// <param name="type">Type to be added</param>
        /// <returns>true if it can be added.</returns>
        public override bool CanAddDeviceType(Type type)
        {
            bool canContain = false;
            // IsSubclassOf excludes BlocklockUnit itself, so only derived types pass. A throwaway
            // instance is created, the nonPublic flag allowing nonpublic constructors, so its
            // needs can be inspected. It is then destroyed.
            if (type.IsSubclassOf(typeof(BlocklockUnit)) && ConnectedDeviceContainer == null)
            {
                BlocklockUnit bu = Activator.CreateInstance(type, true) as BlocklockUnit;
                // Port availability is checked by the instance's type, and only then is the
                // instance itself passed to CanAddDeviceContainer.
                if (bu != null && ArePortsAvailableForDeviceContainerType(Reflection.GetType(bu)))
                {
                    canContain = CanAddDeviceContainer(bu);
                }
                bu.Destroy();
            }
            return canContain;
        }

        /// <summary>
        /// Gets the ports that a given deviceContainer would need.
        /// This method should never return null, if no ports are found then returns empty IList
        /// </summary>
        /// <param name="deviceContainer">The deviceContainer.</param>
        /// <returns>list of ports</returns>
        public override List<Port> GetPortsForDeviceContainer(IDeviceContainer deviceContainer)
        {
            // Returns an empty list, never null, for anything that is not a BlocklockUnit.
            List<Port> ppList = new List<Port>();
            if (deviceContainer is BlocklockUnit)
            {
                BlocklockUnit bu = deviceContainer as BlocklockUnit;
                // Each port is listed only if the unit declares that contained type and actually
                // has that member. For example, a unit that declares BoltContact but has no
                // BoltContact device does not claim port 1, although the type-based version below
                // would list it.
                if (bu.ContainedDeviceTypesList.Contains(ContainedDeviceTypes.BoltContact) && bu.BoltContact != null)
                {
                    ppList.Add(BoltContactPort);
                }
                if (bu.ContainedDeviceTypesList.Contains(ContainedDeviceTypes.BlocklockPoint) && bu.ArmingDevice != null)
                {
                    ppList.Add(ArmingDevicePort);
                }
                if (bu.ContainedDeviceTypesList.Contains(ContainedDeviceTypes.BSMagnet) && bu.BSMagnet != null)
                {
                    ppList.Add(BSMagnetPort);
                }
                if (bu.ContainedDeviceTypesList.Contains(ContainedDeviceTypes.LockStatus) && bu.LockStatus != null)
                {
                    ppList.Add(LockStatusPort);
                }
                if (bu.ContainedDeviceTypesList.Contains(ContainedDeviceTypes.AreaStatus) && bu.AreaStatus != null)
                {
                    ppList.Add(AreaStatusPort);
                }
                if (bu.ContainedDeviceTypesList.Contains(ContainedDeviceTypes.CPOINT) && bu.CPOINT != null)
                {
                    ppList.Add(CPointPort);
                }
            }
            return ppList;
        }

        /// <summary>
        /// Called to get a list of ports that a DevType would need to connect to this device.
        /// This method will never return null, if no ports are found then returns empty IList
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>
        /// This method will never return null, if no ports are found then returns empty IList
        /// </returns>
        public override List<Port> GetPortsForDeviceContainerType(Type type)
        {
            List<Port> ppList = new List<Port>();
            // Unlike the instance version, this looks only at declared contained types, because
            // the new instance's members are not checked. Activator.CreateInstance itself throws
            // if the type has no parameterless constructor.
            BlocklockUnit bu = Activator.CreateInstance(type, true) as BlocklockUnit;
            if (bu != null)
            {
                if (bu.ContainedDeviceTypesList.Contains(ContainedDeviceTypes.BoltContact))
                {
                    ppList.Add(BoltContactPort);
                }
                if (bu.ContainedDeviceTypesList.Contains(ContainedDeviceTypes.BlocklockPoint))
                {
                    ppList.Add(ArmingDevicePort);
                }
                if (bu.ContainedDeviceTypesList.Contains(ContainedDeviceTypes.BSMagnet))
                {
                    ppList.Add(BSMagnetPort);
                }
                if (bu.ContainedDeviceTypesList.Contains(ContainedDeviceTypes.LockStatus))
                {
                    ppList.Add(LockStatusPort);
                }
                if (bu.ContainedDeviceTypesList.Contains(ContainedDeviceTypes.AreaStatus))
                {
                    ppList.Add(AreaStatusPort);
                }
                if (bu.ContainedDeviceTypesList.Contains(ContainedDeviceTypes.CPOINT))
                {
                    ppList.Add(CPointPort);
                }
                // The temporary unit is destroyed once its declared types have been read, so no
                // extra unit remains.
                bu.Destroy();
            }
            else
            {
                // Non-BlocklockUnit types are rejected with an exception here, while
                // GetPortsForDeviceContainer returns an empty list for them.
                throw new ArgumentException("Wrong type (not BlocklockUnit)");
            }
            return ppList;
        }

        /// <summary>
        /// Connects the device container.
        /// </summary>
        /// <param name="deviceContainer">The deviceContainer.</param>
        public override void ConnectDeviceContainer(IDeviceContainer deviceContainer)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Connecting blocklock {0} to NVK100", Reflection.GetType(deviceContainer).Name);
            }
            // When CanAddDevice fails, for example because a unit is already attached, the call
            // returns without error and without changes.
            if (CanAddDevice(deviceContainer) == true)
            {
                if (deviceContainer is BlocklockUnit)
                {
                    BlocklockUnit blu = deviceContainer as BlocklockUnit;
                    if (blu != null)
                    {
                        if (m_Logger.IsInfoEnabled)
                        {
                            m_Logger.InfoFormat("Connecting blocklock devices to NVK100", Reflection.GetType(deviceContainer).Name);
                        }
                        // connect the BL devices to the corresponding ports
                        if (blu.ArmingDevice != null)
                        {
                            // The arming port is locked and tied to the parent area even when the
                            // unit has no arming device.
                            blu.ArmingDevice.ConnectTo(ArmingDevicePort);
                        }
                        ArmingDevicePort.Locked = true;
                        ArmingDevicePort.EnforceParentAreaAssignment = true;

                        if (blu.BoltContact != null)
                        {
                            // The bolt contact port is tied to the parent area but, unlike
                            // positions 5 and 8 to 11, it is not locked.
                            blu.BoltContact.ConnectTo(BoltContactPort);
                            BoltContactPort.EnforceParentAreaAssignment = true;
                        }

                        if (blu.LockStatus != null)
                        {
                            // For each present device, the port is connected first and then locked
                            // and tied to the parent area. Ports for missing devices stay
                            // unlocked.
                            blu.LockStatus.ConnectTo(LockStatusPort);
                            LockStatusPort.Locked = true;
                            LockStatusPort.EnforceParentAreaAssignment = true;
                        }

                        if (blu.AreaStatus != null)
                        {
                            blu.AreaStatus.ConnectTo(AreaStatusPort);
                            AreaStatusPort.Locked = true;
                            AreaStatusPort.EnforceParentAreaAssignment = true;
                        }

                        if (blu.BSMagnet != null)
                        {
                            blu.BSMagnet.ConnectTo(BSMagnetPort);
                            BSMagnetPort.Locked = true;
                            BSMagnetPort.EnforceParentAreaAssignment = true;
                        }

                        if (blu.CPOINT != null)
                        {
                            blu.CPOINT.ConnectTo(CPointPort);
                            CPointPort.Locked = true;
                            CPointPort.EnforceParentAreaAssignment = true;
                        }

                        if (m_Logger.IsDebugEnabled)
                        {
                            m_Logger.Debug("Setting blocklock.ConnectedTo");
                        }
                        // Sets the unit's back-reference to this coupler before the coupler
                        // records the unit, so both directions are set when the method ends.
                        blu.ConnectedTo = this;   // set the ConnetedTo in blocklockunit

                        if (m_Logger.IsDebugEnabled)
                        {
                            m_Logger.Debug("Setting m_ConnectedDeviceContainer");
                        }
                        // From here on, CanAddDevice refuses further containers, and the Area,
                        // ConnectTo, Disconnect and UseBlocklockBoltContact logic sees this unit.
                        ConnectedDeviceContainer = deviceContainer;

                        // Hides position 1 while a unit is attached; DisconnectDeviceContainer
                        // makes it visible again.
                        BoltContactPort.Visible = false;

                        if (m_Logger.IsInfoEnabled)
                        {
                            m_Logger.InfoFormat("blocklock {0} to {1}; ConnectedDeviceContainer is: {2}", blu.Name, Reflection.GetType(blu.ConnectedTo), ConnectedDeviceContainer.Name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Destroys the DevTypes and disconnects the ports.
        /// </summary>
        public override void DisconnectDeviceContainer()
        {
            // The base class performs the disconnect; visibility of port 1 is restored only
            // afterwards.
            base.DisconnectDeviceContainer();
            BoltContactPort.Visible = true;
        }

        #endregion

        #region Validation
        /// <summary>
        /// Validate this instance.
        /// </summary>
        /// <returns>list of ValidationError</returns>
        public override List<ValidationError> Validate()
        {
            List<ValidationError> returnValue = new List<ValidationError>();
            // A device that is not connected to a panel yields an empty list and runs none of the
            // checks below.
            if (IsConnectedToPanel == true)
            {
                // The area is required only while a container is attached, which is the same rule
                // IsValid applies to "Area".
                if (ConnectedDeviceContainer != null && this.Area == null)
                {
                    returnValue.Add(new ValidationError(this, "Area", ValidationErrorCodeTypes.MissingAreaAssignment, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                }
                returnValue.AddRange(base.Validate(returnValue));
                if (m_Logger.IsDebugEnabled)
                {
                    m_Logger.DebugFormat("Found {0} Total Errors for {1}", returnValue.Count, this);
                }
                // The VdS checks run only when the session's current panel asks for VdS validation
                // and uses the VdS default settings. Every finding they add is Info level.
                if (ValmemexSession.CurrentPanel.VdSPanelValidate)
                {
                    if (ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.VdS)
                    {
                        string message = string.Empty;

                        // The property names passed here match the branches in IsValidVDS, while
                        // the error itself is reported against the "CodedArmingDeviceListPP"
                        // property.
                        if (!IsValidVDS("CodedArmingDeviceList"))
                        {
                            message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSCaldelioNVKEMILDeviceCodedArmingDeviceListPP),
                                            GlobalizedResourceManager.GetString(
                                            "CaldelioArmingUnit.CodedArmingDeviceListPP.DisplayName"));
                            returnValue.Add(
                                new ValidationError(
                                    this,
                                    "CodedArmingDeviceListPP",
                                    message,
                                    ValidationErrorCodeTypes.VdSCaldelioNVKEMILDeviceCodedArmingDeviceListPP,
                                    ValidationErrorLevelTypes.Info,
                                    ValidationCategoryTypes.VdS));
                        }

                        // This fails when the arming unit's exit delay is not zero; the message
                        // names the no-delay option.
                        if (!IsValidVDS("ExitDelay"))
                        {
                            message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSCaldelioNVKEMILExitDelay),
                                        GlobalizedResourceManager.GetString(
                                        "CaldelioArmingUnit.ExitDelayString.DisplayName"),
                                        GlobalizedResourceManager.GetString(
                                        "EntryExitDelayStateTypes.NoDelay"));
                            returnValue.Add(
                                new ValidationError(
                                    this,
                                    "ExitDelayString",
                                    message,
                                    ValidationErrorCodeTypes.VdSCaldelioNVKEMILExitDelay,
                                    ValidationErrorLevelTypes.Info,
                                    ValidationCategoryTypes.VdS));
                        }

                        // This fails when an arming-capable unit has AlarmOverride switched off.
                        if (!IsValidVDS("AlarmOverride"))
                        {
                            message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSCaldelioAlarmOverride),
                                            GlobalizedResourceManager.GetString(
                                            "CaldelioArmingUnit.AlarmOverride.DisplayName"));
                            returnValue.Add(
                                new ValidationError(
                                    this,
                                    "AlarmOverride",
                                    message,
                                    ValidationErrorCodeTypes.VdSCaldelioAlarmOverride,
                                    ValidationErrorLevelTypes.Info,
                                    ValidationCategoryTypes.VdS));
                        }
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Determines whether the specified property name is valid.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns><c>true</c> if the specified property name is valid; otherwise, <c>false</c>.</returns>
        public override bool IsValid(string propertyName)
        {
            bool isValid = false;
            // Without a container the area may be empty. With one, the property is valid only when
            // an area is set.
            if (propertyName == "Area")
            {
                if (ConnectedDeviceContainer == null)
                {
                    isValid = true;
                }
                else
                {
                    isValid = Area != null;
                }
            }
            else
            {
                isValid = base.IsValid(propertyName);
            }
            return isValid;
        }

        /// <summary>
        /// Determines whether [is valid EN grade3] [the specified property name].
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns><c>true</c> if [is valid EN grade3] [the specified property name]; otherwise, <c>false</c>.</returns>
        public override bool IsValidENGrade3(string propertyName)
        {
            // Every property counts as valid under this grade for this device.
            return true;
        }
        /// <summary>
        /// Determines whether [is valid VDS] [the specified property name].
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns><c>true</c> if [is valid VDS] [the specified property name]; otherwise, <c>false</c>.</returns>
        public override bool IsValidVDS(string propertyName)
        {
            bool returnValue = true;
            // The base result is the default, and each matching branch below may replace it. Names
            // that match no branch simply return the base result.
            returnValue = base.IsValidVDS(propertyName);
            if (propertyName.Equals("CodedArmingDeviceList")
                || propertyName.Equals("CodedArmingDeviceListPP"))
            {
                // False only when the container is an arming unit that supports arming and has
                // zero coded arming devices; any other container keeps the base result.
                if (ConnectedDeviceContainer is CaldelioArmingUnit
                                        && (ConnectedDeviceContainer as CaldelioArmingUnit).SupportsArming
                                        && (ConnectedDeviceContainer as CaldelioArmingUnit).CodedArmingDeviceList.Count < 1)
                {
                    returnValue = false;
                }
            }
            else if (propertyName.Equals("ExitDelay")
                    || propertyName.Equals("ExitDelayString"))
            {
                if (ConnectedDeviceContainer is CaldelioArmingUnit)
                {
                    // The base result is replaced outright: a delay that converts to 0 gives true,
                    // and any other value gives false. This applies only when an arming unit is
                    // attached.
                    returnValue = (int)(ConnectedDeviceContainer as CaldelioArmingUnit).ExitDelay == 0
                                                            ? true
                                                            : false;
                }
            }
            else if (propertyName.Equals("AlarmOverride"))
            {
                // overwrite this function for the AlarmOverride property because it is always displayed, but the associated
                // ArmingUnit may not support ARMING
                if (ConnectedDeviceContainer is CaldelioArmingUnit
                    && (ConnectedDeviceContainer as CaldelioArmingUnit).SupportsArming)
                {
                    // For an arming-capable unit, the AlarmOverride value itself becomes the
                    // result; otherwise the base result stands.
                    returnValue = (ConnectedDeviceContainer as CaldelioArmingUnit).AlarmOverride;
                }
            }
            return returnValue;
        }
        #endregion
        #endregion
    }
}
