using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Xml.Serialization;
using Ixdalin.Utilities.Reflection;
using log4net;

namespace Ixdalin.VALMEMEX.Domain
{
    //*******************************************************************************
    //
    /// <summary>
    /// Class for an ExtendedPoint
    /// </summary>
    //
    //*******************************************************************************
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public abstract class ExtendedPoint : DomainObject, IDeviceContainer
    {
        #region Class Members

        /// <summary>
        /// Identifies the extended point.
        /// </summary>
        public enum ExtendedPointTypes
        {
            Undefined = 0,

            A360 = 1,

            AGB600 = 2,

            BM41 = 3,

            BM45 = 4,

            DR569 = 5,

            DS935 = 6,

            DU162 = 7,

            DU192 = 8,

            EmcV = 9,

            EV569E = 10,

            EV666 = 11,

            EV669 = 12,

            GB96 = 13,

            GBRS6 = 14,

            GM550 = 15,

            GM565 = 16,

            GM570 = 17,

            IR10 = 18,

            IR200 = 19,

            IR250T = 20,

            IR270T = 21,

            IRS509Profile = 22,

            IRS509Single = 23,

            MagS = 24,

            NGB30 = 25,

            NMC20 = 26,

            UP350 = 27,

            UP370T = 28,

            VF41 = 29,

            NEV3000 = 30,

            // Names that lines written for other versions compare against; no value of this version has them.
            GenericExtendedPoint = -1
        }

        /// <summary>
        /// logger
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Internal variable for the Point ID.
        /// </summary>
        private int m_Id;

        /// <summary>
        /// Internal variable for the Point NAME.
        /// </summary>
        private string m_Name;

        /// <summary>
        /// Internal variable for the Point CONNECTED_TO.
        /// </summary>
        private CALDELIOExtendedCoupler m_ConnectedTo;

        /// <summary>
        /// Internal variable for the Point PANEL.
        /// </summary>
        private MapSecurityPanel m_Panel;

        /// <summary>
        /// Internal variable for the device list.
        /// </summary>
        private IList<Device> m_DeviceList = new List<Device>();

        /// <summary>
        /// Internal variable for the contained device type list.
        /// </summary>
        protected IList<ContainedDeviceTypes> m_ContainedDeviceTypeList = new List<ContainedDeviceTypes>();

        /// <summary>
        /// Internal variable for the Point CONNECTED_TO.
        /// Only used durring deserialisation.
        /// </summary>
        private Guid m_ConnectedToGuid = Guid.Empty;

        /// <summary>
        /// Guids for the devices contained in this extended point.
        /// Only used durring deserialisation.
        /// </summary>
        private List<Guid> m_DeviceListGuids = new List<Guid>();

        #endregion Class Members

        #region Class Construction

        //*******************************************************************************
        //
        /// <summary>
        /// Class constructor
        /// </summary>
        //
        //*******************************************************************************
        protected ExtendedPoint() : base()
        {
            // The parameterless constructor gives a placeholder name and fills the contained type
            // list, but creates no sub-devices. They are added later by AfterDeserialize from the
            // stored GUIDs.
            m_Name = "Unnamed Extended Point";

            // Subclasses decide which sub-devices exist. This call runs from the base constructor,
            // so an override must not depend on fields the subclass constructor sets.
            SetContainedDeviceTypes();
        }

        //*******************************************************************************
        //
        /// <summary>
        /// Class constructor
        /// </summary>
        //
        //*******************************************************************************
        public ExtendedPoint(string name, MapSecurityPanel panel) : base(panel.DefaultValuesResourceManager)
        {
            // This constructor builds one sub-device for each contained type, in the order of
            // ContainedDeviceTypeList. SetContainedDeviceTypes must therefore run before the loop.
            m_Name = name;

            SetContainedDeviceTypes();

            // Each recognised type creates exactly one device. A type that appears twice in the
            // list creates a second device, because each pass constructs a new instance, which
            // AddDevice accepts as a different object.
            foreach (ContainedDeviceTypes containedDevice in ContainedDeviceTypeList)
            {
                if (containedDevice == ContainedDeviceTypes.Intrusion)
                {
                    // Intrusion and the two power-failure inputs are all PointDevice instances.
                    // Only their ContainedDeviceType tells them apart, and the typed properties
                    // below look them up by that value.
                    AddDevice(
                        new PointDevice(
                            GlobalizedResourceManager.GetString("ExtendedPointIntrusionDeviceName"),
                            panel,
                            ContainedDeviceTypes.Intrusion));
                }

                if (containedDevice == ContainedDeviceTypes.Tamper)
                {
                    AddDevice(
                        new TamperDevice(
                            GlobalizedResourceManager.GetString("ExtendedPointTamperDeviceName"),
                            panel,
                            ContainedDeviceTypes.Tamper));
                }

                if (containedDevice == ContainedDeviceTypes.FirstOutput)
                {
                    // The output index (1, 2, 3) is inserted into the localized name template.
                    // With a template such as "Output {0}", the result is "Output 1".
                    AddDevice(
                        new CaldelioOutputDevice(
                            string.Format(GlobalizedResourceManager.GetString("ExtendedPointOutputDeviceName"), 1),
                            panel,
                            ContainedDeviceTypes.FirstOutput));
                }

                if (containedDevice == ContainedDeviceTypes.SecondOutput)
                {
                    AddDevice(
                        new CaldelioOutputDevice(
                            string.Format(GlobalizedResourceManager.GetString("ExtendedPointOutputDeviceName"), 2),
                            panel,
                            ContainedDeviceTypes.SecondOutput));
                }

                if (containedDevice == ContainedDeviceTypes.ThirdOutput)
                {
                    AddDevice(
                        new CaldelioOutputDevice(
                            string.Format(GlobalizedResourceManager.GetString("ExtendedPointOutputDeviceName"), 3),
                            panel,
                            ContainedDeviceTypes.ThirdOutput));
                }

                if (containedDevice == ContainedDeviceTypes.MainPowerFailure)
                {
                    AddDevice(
                        new PointDevice(
                            GlobalizedResourceManager.GetString("ExtendedPointMainPowerFailureDeviceName"),
                            panel,
                            ContainedDeviceTypes.MainPowerFailure));
                }

                if (containedDevice == ContainedDeviceTypes.BatteryPowerFailure)
                {
                    AddDevice(
                        new PointDevice(
                            GlobalizedResourceManager.GetString("ExtendedPointBatteryPowerFailureDeviceName"),
                            panel,
                            ContainedDeviceTypes.BatteryPowerFailure));
                }

                // The panel is registered and stored on each pass of the loop. An empty contained
                // type list leaves the point unregistered and m_Panel null.
                panel.AddDeviceContainer(this);
                m_Panel = panel;
            }
        }

        #endregion Class Construction

        #region Class Properties

        /// <summary>
        /// Safe access to DeviceList.
        /// </summary>
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual List<Device> DeviceListPP
        {
            // A copy of DeviceList, so callers can search or enumerate it while the real list is
            // changed.
            get { return new List<Device>(DeviceList); }
        }

        /// <summary>
        /// The list of contained device types.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual IList<ContainedDeviceTypes> ContainedDeviceTypeList
        {
            // Returns the live list, which subclasses fill in SetContainedDeviceTypes.
            get { return m_ContainedDeviceTypeList; }
        }

        /// <summary>
        /// The extended point type.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual ExtendedPointTypes ExtendedPointType
        {
            // The base returns Undefined (0). Concrete extended points override this to report
            // their own type.
            get { return ExtendedPointTypes.Undefined; }
        }

        /// <summary>
        /// True, if the intrusion device of the extended point needs a reset command.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [XmlIgnore]
        public virtual bool IntrusionPointNeedsResetCommand
        {
            get { return false; }
        }

        /// <summary>
        /// The intrusion device of the extended point.
        /// </summary>
        public virtual PointDevice IntrusionPoint
        {
            // Null when no Intrusion device is in the list, or when the device found is not a
            // PointDevice. The sibling accessors below behave the same way.
            get { return FindDevice(ContainedDeviceTypes.Intrusion) as PointDevice; }
        }

        /// <summary>
        /// The main power failure device of the extended point.
        /// </summary>
        public virtual PointDevice MainPowerFailurePoint
        {
            get { return FindDevice(ContainedDeviceTypes.MainPowerFailure) as PointDevice; }
        }

        /// <summary>
        /// The battery power failure device of the extended point.
        /// </summary>
        public virtual PointDevice BatteryPowerFailurePoint
        {
            get { return FindDevice(ContainedDeviceTypes.BatteryPowerFailure) as PointDevice; }
        }

        /// <summary>
        /// The tamper device of the extended point.
        /// </summary>
        public virtual TamperDevice Tamper
        {
            get { return FindDevice(ContainedDeviceTypes.Tamper) as TamperDevice; }
        }

        /// <summary>
        /// The first output of the extended point.
        /// </summary>
        public virtual CaldelioOutputDevice FirstOutput
        {
            get { return FindDevice(ContainedDeviceTypes.FirstOutput) as CaldelioOutputDevice; }
        }

        /// <summary>
        /// The second output device of the extended point.
        /// </summary>
        public virtual CaldelioOutputDevice SecondOutput
        {
            get { return FindDevice(ContainedDeviceTypes.SecondOutput) as CaldelioOutputDevice; }
        }

        /// <summary>
        /// The third output device of the extended point.
        /// </summary>
        public virtual CaldelioOutputDevice ThirdOutput
        {
            get { return FindDevice(ContainedDeviceTypes.ThirdOutput) as CaldelioOutputDevice; }
        }

        //*******************************************************************************
        //
        /// <summary>
        /// POINT.ID
        /// </summary>
        //
        //*******************************************************************************
        [Browsable(false)]
        [XmlIgnore]
        public virtual int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        //*******************************************************************************
        //
        /// <summary>
        /// POINT.CONNECTED_TO
        /// </summary>
        //
        //*******************************************************************************
        [Browsable(false)]
        [XmlElement(ElementName = "ConnectedTo")]
        public virtual Guid ConnectedToGuid
        {
            get
            {
                // For XML the coupler is written as its GUID. Empty is written when no coupler is
                // connected.
                return (null != m_ConnectedTo) ? m_ConnectedTo.Guid : Guid.Empty;
            }
            set
            {
                // The setter only records the GUID read from XML. The live coupler is resolved
                // later in AfterDeserialize, so the getter keeps returning the current coupler's
                // GUID until then.
                m_ConnectedToGuid = value;
            }
        }

        /// <summary>
        /// Guids for the devices contained in this extended point.
        /// </summary>
        [Browsable(false)]
        [XmlArrayItem("Device")]
        [XmlArray("Devices")]
        public virtual Guid[] DeviceListGuids
        {
            get
            {
                // Serialized from the live device list, in list order.
                List<Guid> guids = new List<Guid>();
                foreach (Device device in DeviceList)
                {
                    guids.Add(device.Guid);
                }
                return guids.ToArray();
            }
            // Kept separately until AfterDeserialize can resolve each GUID against the panel's
            // devices. A null value throws, because the List constructor rejects null.
            set { m_DeviceListGuids = new List<Guid>(value); }
        }

        //*******************************************************************************
        //
        /// <summary>
        /// POINT.NAME
        /// </summary>
        //
        //*******************************************************************************
        public virtual string Name
        {
            get { return m_Name; }
            set
            {
                m_Name = value;
            }
        }

        //*******************************************************************************
        //
        /// <summary>
        /// POINT.PANEL
        /// </summary>
        //
        //*******************************************************************************
        [Browsable(false)]
        [XmlIgnore]
        public virtual MapSecurityPanel Panel
        {
            get { return m_Panel; }
            set { m_Panel = value; }
        }
        
        //*******************************************************************************
        //
        /// <summary>
        /// The CALDELIO COUPLER or EXTENDED COUPLER device that is connected to.
        /// </summary>
        //
        //*******************************************************************************
        [ReadOnly(true)]
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [XmlIgnore]
        public CALDELIOExtendedCoupler ConnectedTo
        {
            get { return m_ConnectedTo; }
            set
            {
                m_ConnectedTo = value;
            }
        }

        /// <summary>
        /// The list of devices.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public IList<Device> DeviceList
        {
            get { return m_DeviceList; }
        }

        #endregion Class Properties

        #region Class Methods

        //*******************************************************************************
        //
        /// <summary>
        /// Fills the list of contained device types of the extended point.
        /// </summary>
        //
        //*******************************************************************************
        protected abstract void SetContainedDeviceTypes();

        //*******************************************************************************
        //
        /// <summary>
        /// This function connects a CALDELIO Coupler or Extended Coupler device to this point.
        /// </summary>
        /// <param name="coupler"></param>
        //
        //*******************************************************************************
        public void ConnectTo(CALDELIOExtendedCoupler coupler)
        {
            // The coupler performs the wiring. This method only passes itself to it and does not
            // set ConnectedTo directly.
            coupler.ConnectDeviceContainer(this);
        }

        //*******************************************************************************
        //
        /// <summary>
        /// explicitly detaches all references to call the destructor
        /// </summary>
        //
        //*******************************************************************************
        public virtual void Destroy()
        {
            // Iterates over a snapshot, because each device's Destroy may remove that device from
            // m_DeviceList while the loop runs.
            Device[] devices = new Device[m_DeviceList.Count];
            m_DeviceList.CopyTo(devices, 0);
            foreach (Device device in devices)
            {
                device.Destroy();
            }

            // This block runs before ConnectedTo is cleared further down, while the coupler's
            // output ports can still be reached.
            if (null != ConnectedTo)
            {
                // if the point is connected to a CALDELIO Coupler or Extended Coupler, the CALDELIO Output Devices are belong to the point
                // not to the CALDELIO Coupler or Extended Coupler.
                // so we should destroy the CALDELIO Output Devices
                foreach (Port port in ConnectedTo.GetCALDELIOOutputPortList())
                {
                    // Assumes every port from GetCALDELIOOutputPortList is a SingleDevicePort. Any
                    // other port type gives a null reference here.
                    CaldelioOutputDevice outputDevice = (port as SingleDevicePort).ConnectedDevice as CaldelioOutputDevice;
                    if (null != outputDevice)
                    {
                        outputDevice.Destroy();
                    }
                }
            }

            // The point is removed from the panel before it is detached from the coupler. Both
            // references are nulled so that a second call does nothing.
            if (null != m_Panel)
            {
                m_Panel.RemoveDeviceContainer(this);
                m_Panel = null;
            }

            if (ConnectedTo != null)
            {
                ConnectedTo.DisconnectDeviceContainer();
                ConnectedTo = null;
            }
        }

        //*******************************************************************************
        //
        /// <summary>
        /// Adds a device to the device list.
        /// </summary>
        /// <param name="device">The device.</param>
        //
        //*******************************************************************************
        public void AddDevice(Device device)
        {
            // Null and already-present devices are ignored, so adding the same instance twice is
            // harmless. The back-reference is set only when the device is actually added.
            if (device != null && !m_DeviceList.Contains(device))
            {
                m_DeviceList.Add(device);
                device.DeviceContainer = this;
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.InfoFormat("Added Device {0} to Extended Point {1}", device.Name, Name);
                }
            }
        }

        //*******************************************************************************
        //
        /// <summary>
        /// Removes a device from the device list.
        /// </summary>
        /// <param name="device">The device.</param>
        //
        //*******************************************************************************
        public void RemoveDevice(Device device)
        {
            // The back-reference is cleared only when the device was actually in the list.
            if (device != null && m_DeviceList.Contains(device))
            {
                m_DeviceList.Remove(device);
                device.DeviceContainer = null;
            }
        }

        //*******************************************************************************
        //
        /// <summary>
        /// Creates a CALDELIO Output Device for the given port number and the given 
        /// CALDELIO Coupler.
        /// </summary>
        /// <param name="PortNumber">The port number.</param>
        /// <param name="caldelioCoupler">The CALDELIO Coupler.</param>
        /// <returns>The created CaldelioOutputDevice is succeeded. Otherwise null is returned.</returns>
        //
        //*******************************************************************************
        public CaldelioOutputDevice CreateCaldelioOutputDevice(uint PortNumber, CALDELIOExtendedCoupler caldelioCoupler)
        {
            CaldelioOutputDevice result = null;
            // FirstOutput is the fallback for unknown coupler types and for unmapped port numbers.
            ContainedDeviceTypes outputType = ContainedDeviceTypes.FirstOutput;

            // Maps coupler ports to output slots. Ports 7, 8 and 9 become outputs 1, 2 and 3.
            if (caldelioCoupler is EMIL120Device)
            {
                switch (PortNumber)
                {
                    case 7:
                        outputType = ContainedDeviceTypes.FirstOutput;
                        break;

                    case 8:
                        outputType = ContainedDeviceTypes.SecondOutput;
                        break;

                    case 9:
                        outputType = ContainedDeviceTypes.ThirdOutput;
                        break;

                    default:
                        outputType = ContainedDeviceTypes.FirstOutput;
                        break;
                }
            }

            // Ports 1 and 3 become outputs 1 and 2. Every other port becomes output 1.
            if (caldelioCoupler is IC400Device)
            {
                switch (PortNumber)
                {
                    case 1:
                        outputType = ContainedDeviceTypes.FirstOutput;
                        break;

                    case 3:
                        outputType = ContainedDeviceTypes.SecondOutput;
                        break;

                    default:
                        outputType = ContainedDeviceTypes.FirstOutput;
                        break;
                }
            }

            // Ports 6, 7 and 8 become outputs 1, 2 and 3.
            if (caldelioCoupler is NNK100Device)
            {
                switch (PortNumber)
                {
                    case 6:
                        outputType = ContainedDeviceTypes.FirstOutput;
                        break;

                    case 7:
                        outputType = ContainedDeviceTypes.SecondOutput;
                        break;

                    case 8:
                        outputType = ContainedDeviceTypes.ThirdOutput;
                        break;

                    default:
                        outputType = ContainedDeviceTypes.FirstOutput;
                        break;
                }
            }

            // A new device is created only when this point has no CaldelioOutputDevice in that slot
            // yet. Otherwise the result stays null, and the caller must handle null.
            switch (outputType)
            {
                case ContainedDeviceTypes.FirstOutput:
                    // The new device is returned but not added to DeviceList. It is also built on
                    // ValmemexSession.CurrentPanel rather than m_Panel.
                    if (!(DeviceListPP.Find(delegate(Device d) { return d.ContainedDeviceType == ContainedDeviceTypes.FirstOutput; }) is CaldelioOutputDevice))
                    {
                        result = new CaldelioOutputDevice(
                            string.Format(
                                "[{0} {1}]",
                                GlobalizedResourceManager.GetString("DeviceTypeName.CaldelioOutputDevice"),
                                "1"),
                            ValmemexSession.CurrentPanel,
                            ContainedDeviceTypes.FirstOutput);
                    }
                    break;

                case ContainedDeviceTypes.SecondOutput:
                    if (!(DeviceListPP.Find(delegate(Device d) { return d.ContainedDeviceType == ContainedDeviceTypes.SecondOutput; }) is CaldelioOutputDevice))
                    {
                        result = new CaldelioOutputDevice(
                            string.Format(
                                "[{0} {1}]",
                                GlobalizedResourceManager.GetString("DeviceTypeName.CaldelioOutputDevice"),
                                "2"),
                            ValmemexSession.CurrentPanel,
                            ContainedDeviceTypes.SecondOutput);
                    }
                    break;

                case ContainedDeviceTypes.ThirdOutput:
                    if (!(DeviceListPP.Find(delegate(Device d) { return d.ContainedDeviceType == ContainedDeviceTypes.ThirdOutput; }) is CaldelioOutputDevice))
                    {
                        result = new CaldelioOutputDevice(
                            string.Format(
                                "[{0} {1}]",
                                GlobalizedResourceManager.GetString("DeviceTypeName.CaldelioOutputDevice"),
                                "3"),
                            ValmemexSession.CurrentPanel,
                            ContainedDeviceTypes.ThirdOutput);
                    }
                    break;

                default:
                    // This branch is reached only if outputType holds a value other than the three
                    // outputs. The mapping above never produces one.
                    if (!(DeviceListPP.Find(delegate(Device d) { return d.ContainedDeviceType == ContainedDeviceTypes.FirstOutput; }) is CaldelioOutputDevice))
                    {
                        result = new CaldelioOutputDevice(
                            string.Format(
                                "[{0} {1}]",
                                GlobalizedResourceManager.GetString("DeviceTypeName.CaldelioOutputDevice"),
                                "1"),
                            ValmemexSession.CurrentPanel,
                            ContainedDeviceTypes.FirstOutput);
                    }
                    break;
            }

            return result;
        }

        //*******************************************************************************
        //
        /// <summary>
        /// This function is used to re-wire the corresponding objects for the CALDELIO Entities.
        /// </summary>
        /// <param name="panel">The panel to which the extended point belongs.</param>
        //
        //*******************************************************************************
        public virtual void AfterDeserialize(MapSecurityPanel panel)
        {
            // Must run after the panel's own device list has been loaded, because both the coupler
            // and the sub-devices are looked up there by GUID.
            m_Panel = panel;

            // Handle ConnectedTo
            if (m_ConnectedToGuid != Guid.Empty)
            {
                // The coupler is assigned directly. ConnectTo and the coupler's
                // ConnectDeviceContainer are not called, so only this side of the link is
                // restored.
                CALDELIOExtendedCoupler coupler = panel.DeviceListPP.Find(delegate(Device d) { return d.Guid == m_ConnectedToGuid; }) as CALDELIOExtendedCoupler;
                if (null != coupler)
                {
                    // An unresolved GUID leaves ConnectedTo null and is only logged.
                    // Deserialization continues.
                    m_ConnectedTo = coupler;
                }
                else if (m_Logger.IsErrorEnabled)
                {
                    m_Logger.ErrorFormat("CALDELIOExtendedCoupler '{0}' was not found", m_ConnectedToGuid);
                }
            }

            // Handle DeviceList
            foreach (Guid deviceGuid in m_DeviceListGuids)
            {
                // Devices are appended in the stored GUID order. Their DeviceContainer
                // back-reference is not set here, unlike in AddDevice.
                Device device = panel.DeviceListPP.Find(delegate (Device d) { return d.Guid == deviceGuid; });
                if (null != device)
                {
                    // Missing devices are skipped. Calling this method twice would add the same
                    // devices again, because no duplicate check is made.
                    m_DeviceList.Add(device);
                }
                else if (m_Logger.IsErrorEnabled)
                {
                    m_Logger.ErrorFormat("Device '{0}' was not found", deviceGuid);
                }
            }
        }

        //*******************************************************************************
        //
        /// <summary>
        /// This function finds the device with the given contained device type within
        /// all internal detectors.
        /// </summary>
        /// <param name="deviceType">The contained device type for detector.</param>
        /// <returns>The found detector. Null is returned if there is no detector found.</returns>
        //
        //*******************************************************************************
        private Device FindDevice(ContainedDeviceTypes deviceType)
        {
            // Returns the first match only. If two devices share a contained type, the later one
            // cannot be reached through the typed properties.
            return DeviceListPP.Find(delegate(Device d) { return d.ContainedDeviceType == deviceType; });
        }

        public override string ToString()
        {
            // Used where the point is shown as text, for example in lists and grids.
            return Name;
        }

        #endregion Class Methods
    }
}
