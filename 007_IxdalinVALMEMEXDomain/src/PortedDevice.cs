/*
 * Abstract base for devices that own ports: it holds the port list, keeps each added port's
 * ParentDevice pointing back at the device, and offers typed, filtered views of the ports. Each
 * query works on a fresh copy from PortListPP, filtered by port type and often by whether devices
 * are connected. XML serialization goes through PortListXML, whose setter replaces the whole list
 * and runs the port event hook; AfterDeserialize then hands each port its parent. Subclasses
 * supply SetSupportedDeviceTypes, called from both constructors, and may override
 * PopulateDefaultPorts, which PopulateAllSingleDevicePorts runs before filling empty single-device
 * ports with new devices.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Xml.Serialization;
using Ixdalin.Utilities.Reflection;
using log4net;

namespace Ixdalin.VALMEMEX.Domain
{
    public abstract class PortedDevice : Device
    {
        #region Fields

        /// <summary>
        /// Backing list for PortList; AddPort appends here directly, while the PortList setter
        /// swaps in a whole new list.
        /// </summary>
        private IList<Port> m_PortList = new List<Port>();
        private List<Type> m_SupportedDeviceTypes = new List<Type>();
        #endregion

        #region Constructor

        /// <summary>
        /// SetSupportedDeviceTypes runs from the base constructor, before any derived constructor
        /// body, so overrides see derived field initializers but not values set from constructor
        /// arguments.
        /// </summary>
        protected PortedDevice()
        {
            SetSupportedDeviceTypes();
        }

        public PortedDevice(string name, DeviceTypes deviceType, MapSecurityPanel panel)
            : base(name, deviceType, panel)
        {
            SetSupportedDeviceTypes();
        }

        #endregion

        #region Properties

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual IList<Port> PortList
        {
            get { return m_PortList; }
            // Replacing the list re-runs InitializeEventHandlersOnPorts so a subclass can attach
            // handlers to the new ports; AddPort does not call this hook.
            protected set
            {
                m_PortList = value;
                InitializeEventHandlersOnPorts();
            }
        }


        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual List<Type> SupportedDeviceTypes
        {
            get { return m_SupportedDeviceTypes; }
            protected set { m_SupportedDeviceTypes = value; }
        }

        /// <summary>
        /// The XmlArrayItem entries map element names to the concrete port types XmlSerializer may
        /// meet in the Ports array; a port type not listed here cannot be written or read as part
        /// of it.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlArrayItem("BatteryPort", typeof (BatteryPort))]
        [XmlArrayItem("CanDDIFPort", typeof (CanDDIFPort))]
        [XmlArrayItem("CodedArmingPort", typeof (CodedArmingPort))]
        [XmlArrayItem("CommunicationsPort", typeof (CommunicationsPort))]
        [XmlArrayItem("GenericLogicalPort", typeof (GenericLogicalPort))]
        [XmlArrayItem("GlassBreakPort", typeof (GlassBreakPort))]
        [XmlArrayItem("CALDELIOExtendedOutputPort", typeof (CALDELIOExtendedOutputPort))]
        [XmlArrayItem("ZalnoNexPowerPort", typeof (ZalnoNexPowerPort))]
        [XmlArrayItem("CALDELIOOutputPort", typeof (CALDELIOOutputPort))]
        [XmlArrayItem("CALDELIOPointPort", typeof (CALDELIOPointPort))]
        [XmlArrayItem("CALDELIOPort", typeof (CALDELIOPort))]
        [XmlArrayItem("OnboardDDIFPort", typeof (OnboardDDIFPort))]
        [XmlArrayItem("OutputPort", typeof (OutputPort))]
        [XmlArrayItem("PeripheralBusPort", typeof (PeripheralBusPort))]
        [XmlArrayItem("PointPort", typeof (PointPort))]
        [XmlArrayItem("PrinterPort", typeof (PrinterPort))]
        [XmlArrayItem("SmartkeyCPointPort", typeof (SmartkeyCPointPort))]
        [XmlArrayItem("SmartkeyRelayPort", typeof (SmartkeyRelayPort))]
        [XmlArray("Ports")]
        public virtual Port[] PortListXML
        {
            // Serializes a snapshot array; on read the array is wrapped in a new List and assigned
            // through PortList so the event hook runs.
            get { return PortListPP.ToArray(); }
            set { PortList = new List<Port>(value); }
        }

        [DisplayName("Ports")]
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [XmlIgnore]
        public virtual List<Port> PortListPP
        {
            // Returns a copy, so callers can filter or change the result without touching the
            // device's ports; adding a port must go through AddPort.
            get { return new List<Port>(PortList); }
        }

        public virtual List<Port> GetOnboardDDIFPortList()
        {
            // The is tests in these filters also match subclasses of each port type.
            return PortListPP.FindAll(p => p is OnboardDDIFPort);
        }

        public virtual List<Port> GetCanDDIFPortList()
        {
            return PortListPP.FindAll(p => p is CanDDIFPort);
        }

        public virtual List<Port> GetPeripheralBusPortList()
        {
            return PortListPP.FindAll(p => p is PeripheralBusPort);
        }

        public virtual List<Port> GetPointPortList()
        {
            return PortListPP.FindAll(p => p is PointPort);
        }

        public virtual List<Port> GetOutputPortList()
        {
            return PortListPP.FindAll(p => p is OutputPort);
        }

        public virtual List<Port> GetGenericLogicalPortList()
        {
            return PortListPP.FindAll(p => p is GenericLogicalPort);
        }

        public virtual List<Port> GetPrinterPortList()
        {
            return PortListPP.FindAll(p => p is PrinterPort);
        }

        public virtual List<Port> GetBatteryPortList()
        {
            return PortListPP.FindAll(p => p is BatteryPort);
        }

        public virtual List<Port> GetCommunicationsPortList()
        {
            return PortListPP.FindAll(p => p is CommunicationsPort);
        }

        public virtual List<Port> GetCALDELIOOutputPortList()
        {
            return PortListPP.FindAll(p => p is CALDELIOOutputPort);
        }

        public virtual List<Port> GetCALDELIOPointPortList()
        {
            return PortListPP.FindAll(p => p is CALDELIOPointPort);
        }

        public virtual List<Port> GetCALDELIOPortList()
        {
            return PortListPP.FindAll(p => p is CALDELIOPort);
        }

        public virtual List<Port> GetZalnoNexPowerPortList()
        {
            return PortListPP.FindAll(p => p is ZalnoNexPowerPort);
        }

        public virtual List<Port> GetOutputAndPrinterPortList()
        {
            // Union of output and printer ports, kept in port-list order.
            return PortListPP.FindAll(p => p is OutputPort || p is PrinterPort);
        }

        public virtual List<Port> GetPointAndGenericLogicalPortList()
        {
            return PortListPP.FindAll(p => p is GenericLogicalPort || p is PointPort);
        }

        public virtual List<Port> GetVisiblePortsWithConnectedDevices()
        {
            // Keeps only visible ports that have at least one entry in ConnectedDeviceList.
            return PortListPP.FindAll(p => (p.Visible && p.ConnectedDeviceList.Count > 0));
        }

        public virtual List<Port> GetPortsWithConnectedDevices()
        {
            return PortListPP.FindAll(p => p.ConnectedDeviceList.Count > 0);
        }

        public virtual List<Port> GetPortsWithConnectedPoints()
        {
            // These "with connected" variants reuse the typed lists and keep ports whose
            // ConnectedDeviceList is non-empty.
            return GetPointPortList().FindAll(p => p.ConnectedDeviceList.Count > 0);
        }

        public virtual List<Port> GetPortsWithConnectedOutputs()
        {
            return GetOutputPortList().FindAll(p => p.ConnectedDeviceList.Count > 0);
        }

        public virtual List<Port> GetPortsWithConnectedPrinters()
        {
            return GetPrinterPortList().FindAll(p => p.ConnectedDeviceList.Count > 0);
        }

        public virtual List<Port> GetPortsWithConnectedBattery()
        {
            return GetBatteryPortList().FindAll(p => p.ConnectedDeviceList.Count > 0);
        }

        public virtual List<Port> GetPortsWithConnectedCommunicators()
        {
            return GetCommunicationsPortList().FindAll(p => p.ConnectedDeviceList.Count > 0);
        }

        public virtual List<Port> GetPortsWithConnectedOutputsOrPrinters()
        {
            return GetOutputAndPrinterPortList().FindAll(p => p.ConnectedDeviceList.Count > 0);
        }

        public virtual List<Port> GetPortsWithConnectedPointOrGenericLogicalDevice()
        {
            return GetPointAndGenericLogicalPortList().FindAll(p => p.ConnectedDeviceList.Count > 0);
        }

        public virtual List<Port> GetCaldelioPortsWithConnectedDevices()
        {
            return GetCALDELIOPortList().FindAll(p => p.ConnectedDeviceList.Count > 0);
        }

        public virtual List<Port> GetPeripheralBusPortsWithConnectedDevices()
        {
            return GetPeripheralBusPortList().FindAll(p => p.ConnectedDeviceList.Count > 0);
        }

        public virtual List<Port> GetCanDDIFPortsWithConnectedDevices()
        {
            return GetCanDDIFPortList().FindAll(p => p.ConnectedDeviceList.Count > 0);
        }

        public virtual List<Port> GetOnboardDDIFPortsWithConnectedDevices()
        {
            return GetOnboardDDIFPortList().FindAll(p => p.ConnectedDeviceList.Count > 0);
        }

        public virtual List<Port> GetZalnoNexPowerPortsWithConnectedDevices()
        {
            return GetZalnoNexPowerPortList().FindAll(p => p.ConnectedDeviceList.Count > 0);
        }

        /// <summary>
        /// Keeps the ports with connected devices that are SingleDevicePort instances, dropping
        /// other port kinds.
        /// </summary>
        public virtual List<SingleDevicePort> GetSingleDevicePortsWithConnectedDevices()
        {
            var result = new List<SingleDevicePort>();
            foreach (var port in GetPortsWithConnectedDevices())
            {
                var singleDevicePort = port as SingleDevicePort;
                if (singleDevicePort != null)
                {
                    result.Add(singleDevicePort);
                }
            }

            return result;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called from both constructors to fill SupportedDeviceTypes.
        /// </summary>
        protected abstract void SetSupportedDeviceTypes();

        /// <summary>
        /// Sets ParentDevice before adding, so every port added here points back at this device;
        /// the port is appended even if already present.
        /// </summary>
        public virtual void AddPort(Port port)
        {
            port.ParentDevice = this;
            m_PortList.Add(port);
        }

        protected virtual void InitializeEventHandlersOnPorts()
        {
        }


        /// <summary>
        /// Returns false for every port unless overridden.
        /// </summary>
        public virtual bool PortShouldBeLocked(Port port)
        {
            return false;
        }

        public virtual void PopulateDefaultPorts()
        {
        }

        /// <summary>
        /// Runs PopulateDefaultPorts first so ports it adds are also considered. Then, for each
        /// SingleDevicePort that is unlocked, empty and has at least one available type, it creates
        /// an instance of the first listed type and connects it. That type needs a constructor
        /// taking the display name and the panel, or Activator.CreateInstance throws; an instance
        /// that is not a Device is dropped without connecting.
        /// </summary>
        public virtual void PopulateAllSingleDevicePorts()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Populating {0} ports for device {1}", PortList.Count, this);
            }

            PopulateDefaultPorts();

            foreach (var port in PortList)
            {
                if (port is SingleDevicePort devicePort)
                {
                    if (devicePort.Locked == false && devicePort.ConnectedDevice == null && devicePort.GetAvailableDeviceTypeList().Count > 0)
                    {
                        if (m_Logger.IsDebugEnabled)
                        {
                            m_Logger.DebugFormat("Creating Device of Type {0}", devicePort.GetAvailableDeviceTypeList()[0]);
                        }

                        if (Activator.CreateInstance(devicePort.GetAvailableDeviceTypeList()[0], new object[] { DisplayInfo.GetDisplayName(devicePort.GetAvailableDeviceTypeList()[0]), Panel }) is Device onbSingle)
                        {
                            // The display name given to the constructor is replaced by a name the
                            // panel generates, before the device is connected.
                            onbSingle.Name = Panel.GenerateNewDeviceName(onbSingle);

                            if (m_Logger.IsDebugEnabled)
                            {
                                m_Logger.DebugFormat("Connecting Device {0} to Port {1}", onbSingle, devicePort);
                            }

                            onbSingle.ConnectTo(devicePort);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Runs the base step first, then passes this device to each port, iterating a copy of the
        /// port list.
        /// </summary>
        internal override void AfterDeserialize(MapSecurityPanel panel)
        {
            base.AfterDeserialize(panel);

            foreach (var port in PortListPP)
            {
                port.AfterDeserialize(this);
            }
        }
        #endregion

        /// <summary>
        /// Static logger shared by all instances, named after PortedDevice, the declaring type,
        /// rather than the runtime subclass.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
