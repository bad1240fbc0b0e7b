/*
 * Models the panel itself as a ported device and builds its default hardware tree.
 * InitializeDevice drives the setup: it ensures the onboard DDIF port and device, then the
 * internal and external CAN DDIF ports with their peripheral buses. It hangs the power supply and
 * onboard expander on the internal bus and the system keypad on the external bus, and finally
 * ensures the unconnected Ethernet, modem and five user supervision devices. Ports are found by
 * fixed StaticPosition values and panel-level devices by type or SIID, through copies of the port
 * and device lists, so the Initialize helper methods reuse what is already present.
 * CanAddDeviceType checks licensed per-type limits against the panel's connected devices.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Ixdalin.Utilities.Reflection;

namespace Ixdalin.VALMEMEX.Domain
{
    public class PanelDevice : PortedDevice
    {
        /// <summary>
        /// Positions 1, 3 and 5 are both the keys the three DDIF port properties search for and the
        /// values new ports are built with; ports already stored with an old value are no longer
        /// found if one of these changes.
        /// </summary>
        public const int OnboardDDIFPortStaticPosition = 1;

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual OnboardDDIFPort OnboardDDIFPort
        {
            // Searches a copy of this device's port list and returns null when no port has
            // position 1 or when the port there is not an OnboardDDIFPort.
            get { return PortListPP.Find(op => op.StaticPosition == OnboardDDIFPortStaticPosition) as OnboardDDIFPort; }
        }

        public const int InternalCanDDIFPortStaticPosition = 3;

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual CanDDIFPort InternalCanDDIFPort
        {
            // Same lookup pattern keyed on position 3; null if absent or of another port type.
            get { return PortListPP.Find(op => op.StaticPosition == InternalCanDDIFPortStaticPosition) as CanDDIFPort; }
        }

        public const int ExternalCanDDIFPortStaticPosition = 5;

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual CanDDIFPort ExternalCanDDIFPort
        {
            // Same lookup keyed on position 5, which is the port InitializeExternalCanDDIF
            // creates.
            get { return PortListPP.Find(op => op.StaticPosition == ExternalCanDDIFPortStaticPosition) as CanDDIFPort; }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual EthernetDevice EthernetDevice
        {
            // Searches the whole panel's device list, not this device's ports, and returns the
            // first EthernetDevice found or null.
            get { return Panel.DeviceListPP.Find(d => d is EthernetDevice) as EthernetDevice; }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual WirelessModemDevice ModemDevice
        {
            get { return Panel.DeviceListPP.Find(d => d is WirelessModemDevice) as WirelessModemDevice; }
        }

        /// <summary>
        /// LD area 1
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual UserSupervisionDevice UserSupervisionDevice1
        {
            get
            {
                // Matches on both type and SIID; this string must stay identical to the SIID
                // InitializeUserSupervisionDevices gives the device it creates, since that method
                // decides whether to create one from this lookup.
                return Panel.DeviceListPP.Find(d => d is UserSupervisionDevice && d.SIID == "1.1.System.10.1") as
                    UserSupervisionDevice;
            }
        }

        /// <summary>
        /// LD area 2
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual UserSupervisionDevice UserSupervisionDevice2
        {
            get
            {
                return Panel.DeviceListPP.Find(d => d is UserSupervisionDevice && d.SIID == "1.1.System.11.1") as
                    UserSupervisionDevice;
            }
        }

        /// <summary>
        /// LD area 3
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual UserSupervisionDevice UserSupervisionDevice3
        {
            get
            {
                return Panel.DeviceListPP.Find(d => d is UserSupervisionDevice && d.SIID == "1.1.System.12.1") as
                    UserSupervisionDevice;
            }
        }

        /// <summary>
        /// LD area 4
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual UserSupervisionDevice UserSupervisionDevice4
        {
            get
            {
                return Panel.DeviceListPP.Find(d => d is UserSupervisionDevice && d.SIID == "1.1.System.13.1") as
                    UserSupervisionDevice;
            }
        }

        /// <summary>
        /// LD area 5
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual UserSupervisionDevice UserSupervisionDevice5
        {
            get
            {
                return Panel.DeviceListPP.Find(d => d is UserSupervisionDevice && d.SIID == "1.1.System.14.1") as
                    UserSupervisionDevice;
            }
        }

        private List<PortDeviceConstraint> m_DeviceTypeConstraintList = new List<PortDeviceConstraint>();


        #region Constructor

        protected PanelDevice()
        {
        }

        /// <summary>
        /// Fixes the device type to DeviceTypes.Panel; no ports are created here, InitializeDevice
        /// builds them.
        /// </summary>
        public PanelDevice(string name, MapSecurityPanel panel)
            : base(name, DeviceTypes.Panel, panel)
        {
        }

        #endregion

        #region Methods

        protected override void SetSupportedDeviceTypes()
        {
        }

        /// <summary>
        /// The order matters: the internal CAN DDIF must exist before the power supply and onboard
        /// expander, because both connect to the first port of its device, and the external one
        /// must exist before the keypad for the same reason. Unlike the helper steps, the power
        /// supply, expander and keypad are created on every call without looking for existing ones,
        /// so a second call adds a second set.
        /// </summary>
        public virtual void InitializeDevice(MapSecurityPanel panel)
        {
            FeatureSet panelFeatureSet = panel.LicensedFeatures;
            m_DeviceTypeConstraintList = panelFeatureSet.PanelDeviceConstraints;
            InitializeOnboardDDIF(panel, true);
            // portBusA is the CAN DDIF device; PortList[0] is the peripheral bus port
            // InitializeInternalCanDDIF adds when it creates the device, so a reused device must
            // already have a port at index 0.
            var portBusA = InitializeInternalCanDDIF(panel);
            // create the system power supply and connect to the InternalCanDDIFDevice
            var systemPowerSupplyDevice =
                new PowerSupplyDevice(
                    DisplayInfo.GetDisplayName(typeof(PowerSupplyDevice)), panel);
            // Replaces the display name passed to the constructor with a name generated by the
            // panel for this device.
            systemPowerSupplyDevice.Name = panel.GenerateNewDeviceName(systemPowerSupplyDevice);
            systemPowerSupplyDevice.ConnectTo(portBusA.PortList[0]);
            systemPowerSupplyDevice.PopulateDefaultPorts();
            // The same power supply object is also recorded on the panel as its ground-faulted
            // power supply.
            panel.GroundFaultedPowerSupply = systemPowerSupplyDevice;
            // create onboard expander
            var onbExp =
                new DEModuleDevice(
                    DisplayInfo.GetDisplayName(typeof(DEModuleDevice)), panel);
            onbExp.Name = panel.GenerateNewDeviceName(onbExp);
            onbExp.ConnectTo(portBusA.PortList[0]);
            onbExp.PopulateDefaultPorts();
            panel.ControlPanelArea.AddDevice(onbExp);
            // portBusB is the external CAN DDIF device, whose PortList[0] the keypad connects to
            // below.
            var portBusB = InitializeExternalCanDDIF(panel);
            // create control panel
            var controlPanelDevice =
                new SystemKeypadDevice(
                    DisplayInfo.GetDisplayName(typeof(SystemKeypadDevice)), panel);
            controlPanelDevice.Name = panel.GenerateNewDeviceName(controlPanelDevice);
            controlPanelDevice.ConnectTo(portBusB.PortList[0]);
            controlPanelDevice.PopulateDefaultPorts();
            panel.ControlPanelArea.AddDevice(controlPanelDevice);
            // The keypad is both added to the control panel area and registered as the panel's
            // installer control center.
            panel.InstallerControlCenter = controlPanelDevice;
            // Read after onbExp.PopulateDefaultPorts so any device that call connected to the
            // expander's printer port is seen; the as-cast leaves DefaultPrinter null when nothing
            // is connected or the device is not a PrinterDevice.
            controlPanelDevice.DefaultPrinter = onbExp.PrinterPort.ConnectedDevice as PrinterDevice;
            // create EthernetDevice Device - add to panel's DeviceList but don't connect to ports
            InitializeEthernetDevice(panel);
            // create Wireless Modem Device - add to panel's DeviceList but don't connect to ports
            InitializeModemDevice(panel);
            // create UserSupervisionDevice - add to panel's DeviceList but don't connect to ports
            InitializeUserSupervisionDevices(panel);
        }

        /// <summary>
        /// Ensures position 1 holds an OnboardDDIFPort with an OnboardDDIFDevice attached, and
        /// returns that device. An existing port and device are reused, and populateDefaultPorts
        /// only applies to a newly created device. A new port is connected first and added to this
        /// device's list last, and only when it was created here, because a port found by the
        /// lookup is already in the list.
        /// </summary>
        public virtual OnboardDDIFDevice InitializeOnboardDDIF(MapSecurityPanel panel, bool populateDefaultPorts)
        {
            var addPortInternal = false;

            var onboardDDIFPort = OnboardDDIFPort;
            if (onboardDDIFPort == null)
            {
                onboardDDIFPort =
                    new OnboardDDIFPort(
                        GlobalizedResourceManager.GetString("OnboardDDIFPortName"), "Module", "0", OnboardDDIFPortStaticPosition);

                addPortInternal = true;
            }

            var onboardDDIFDevice = onboardDDIFPort.ConnectedDevice as OnboardDDIFDevice;
            if (onboardDDIFDevice == null)
            {
                onboardDDIFDevice =
                    new OnboardDDIFDevice(
                        GlobalizedResourceManager.GetString("OnboardDDIFDeviceName"), panel, "/dev/adc,/dev/gpio", 4000, "onboard");
                onboardDDIFDevice.ConnectTo(onboardDDIFPort);
                if (populateDefaultPorts)
                {
                    onboardDDIFDevice.PopulateDefaultPorts();
                }
            }

            if (addPortInternal)
            {
                AddPort(onboardDDIFPort);
            }
            return onboardDDIFDevice;
        }

        /// <summary>
        /// Same reuse pattern as InitializeOnboardDDIF, for position 3. A newly created CAN DDIF
        /// device gets one PeripheralBusPort whose allowed devices come from the licensed
        /// BusADeviceConstraints; a reused device keeps whatever ports it already has.
        /// </summary>
        public virtual CanDDIFDevice InitializeInternalCanDDIF(MapSecurityPanel panel)
        {
            var panelFeatureSet = panel.LicensedFeatures;
            var addPortInternal = false;

            var canDDIFPort = InternalCanDDIFPort;
            if (canDDIFPort == null)
            {
                canDDIFPort =
                    new CanDDIFPort(
                        GlobalizedResourceManager.GetString("InternalCANDDIFPortName"), "Module", "0", InternalCanDDIFPortStaticPosition);
                addPortInternal = true;
            }

            var canDDIFDevice = canDDIFPort.ConnectedDevice as CanDDIFDevice;
            if (canDDIFDevice == null)
            {
                canDDIFDevice =
                    new CanDDIFDevice(
                        GlobalizedResourceManager.GetString("InternalCANDDIFDeviceName"), panel, "/dev/can0/0,/dev/can0/4",
                        CanDDIFPortSpeedTypes.OneHundredTwentyFiveK, "lincan");
                // This bus becomes the new device's PortList[0], the port InitializeDevice
                // connects the power supply and expander to.
                canDDIFDevice.AddPort(
                    new PeripheralBusPort(
                        GlobalizedResourceManager.GetString("InternalPeripheralBusName"), "PeripheralBus", "0", 4,
                        panelFeatureSet.BusADeviceConstraints));

                canDDIFDevice.ConnectTo(canDDIFPort);
            }

            if (addPortInternal)
            {
                AddPort(canDDIFPort);
            }
            return canDDIFDevice;
        }

        /// <summary>
        /// Mirror of InitializeInternalCanDDIF for position 5, with its own device file string,
        /// FiftyK speed and a bus restricted by BusBDeviceConstraints; InitializeDevice connects
        /// the keypad to this bus.
        /// </summary>
        public virtual CanDDIFDevice InitializeExternalCanDDIF(MapSecurityPanel panel)
        {
            var panelFeatureSet = panel.LicensedFeatures;

            var addPortInternal = false;

            var canDDIFPort = ExternalCanDDIFPort;
            if (canDDIFPort == null)
            {
                canDDIFPort =
                    new CanDDIFPort(
                        GlobalizedResourceManager.GetString("ExternalCANDDIFPortName"), "Module", "0", ExternalCanDDIFPortStaticPosition);
                addPortInternal = true;
            }

            var canDDIFDevice = canDDIFPort.ConnectedDevice as CanDDIFDevice;
            if (canDDIFDevice == null)
            {
                canDDIFDevice =
                    new CanDDIFDevice(
                        GlobalizedResourceManager.GetString("ExternalCANDDIFDeviceName"), panel, "/dev/can1/0,/dev/can1/4",
                        CanDDIFPortSpeedTypes.FiftyK, "lincan");
                canDDIFDevice.AddPort(
                    new PeripheralBusPort(
                        GlobalizedResourceManager.GetString("ExternalPeripheralBusName"), "PeripheralBus", "0", 6,
                        panelFeatureSet.BusBDeviceConstraints));
                canDDIFDevice.ConnectTo(canDDIFPort);
            }

            if (addPortInternal)
            {
                AddPort(canDDIFPort);
            }
            return canDDIFDevice;
        }

        /// <summary>
        /// Constructs an EthernetDevice only when the panel's device list has none; this method
        /// neither stores, connects nor returns the new instance.
        /// </summary>
        public virtual void InitializeEthernetDevice(MapSecurityPanel panel)
        {
            var ethernetDevice = EthernetDevice;
            if (ethernetDevice == null)
            {
                ethernetDevice =
                    new EthernetDevice(GlobalizedResourceManager.GetString("EthernetDeviceName"), panel);
            }
        }

        /// <summary>
        /// Same check-then-create step for the WirelessModemDevice, also left unconnected and not
        /// returned.
        /// </summary>
        public virtual void InitializeModemDevice(MapSecurityPanel panel)
        {
            var modemDevice = ModemDevice;
            if (modemDevice == null)
            {
                modemDevice =
                    new WirelessModemDevice(GlobalizedResourceManager.GetString("ModemDeviceName"), panel);
            }
        }

        /// <summary>
        /// Checks each of the five supervision slots in turn through its SIID lookup and creates a
        /// device with the matching SIID and localized name only for a slot that is missing. Slots
        /// are handled independently: if only UserSupervisionDevice3 is found, the other four are
        /// created.
        /// </summary>
        public virtual void InitializeUserSupervisionDevices(MapSecurityPanel panel)
        {
            var userSupervisionDevice = UserSupervisionDevice1;
            if (userSupervisionDevice == null)
            {
                userSupervisionDevice =
                    new UserSupervisionDevice(GlobalizedResourceManager.GetString("UserSupervisionLD1"), panel)
                    { SIID = "1.1.System.10.1" };
            }

            userSupervisionDevice = UserSupervisionDevice2;
            if (userSupervisionDevice == null)
            {
                userSupervisionDevice =
                    new UserSupervisionDevice(GlobalizedResourceManager.GetString("UserSupervisionLD2"), panel)
                    { SIID = "1.1.System.11.1" };
            }

            userSupervisionDevice = UserSupervisionDevice3;
            if (userSupervisionDevice == null)
            {
                userSupervisionDevice =
                    new UserSupervisionDevice(GlobalizedResourceManager.GetString("UserSupervisionLD3"), panel)
                    { SIID = "1.1.System.12.1" };
            }

            userSupervisionDevice = UserSupervisionDevice4;
            if (userSupervisionDevice == null)
            {
                userSupervisionDevice =
                    new UserSupervisionDevice(GlobalizedResourceManager.GetString("UserSupervisionLD4"), panel)
                    { SIID = "1.1.System.13.1" };
            }

            userSupervisionDevice = UserSupervisionDevice5;
            if (userSupervisionDevice == null)
            {
                userSupervisionDevice =
                    new UserSupervisionDevice(GlobalizedResourceManager.GetString("UserSupervisionLD5"), panel)
                    { SIID = "1.1.System.14.1" };
            }
        }

        /// <summary>
        /// Resolves the object's type with the Reflection helper and defers to CanAddDeviceType.
        /// </summary>
        public bool CanAddDevice(object device)
        {
            return CanAddDeviceType(Ixdalin.Utilities.Reflection.Reflection.GetType(device));
        }

        /// <summary>
        /// True only when the licensed panel constraints contain an entry for exactly this type
        /// whose MaxCount exceeds the current count; a type with no entry is refused. For example,
        /// MaxCount 2 with 1 connected gives true, with 2 connected gives false. If several entries
        /// match the type, any one with room is enough.
        /// </summary>
        public virtual bool CanAddDeviceType(Type deviceType)
        {
            var found =
                Panel.LicensedFeatures.PanelDeviceConstraints.Find(
                    p => p.ObjectType == deviceType && (GetConnectedDeviceTypeCount(deviceType) < p.MaxCount));
            return found != null;
        }

        /// <summary>
        /// Determines the number of a specific type in the device list for this panel.
        /// </summary>
        /// <param name="deviceType">The device type to look for.</param>
        /// <returns>Returns the number of devices of the specified type.</returns>
        public virtual int GetConnectedDeviceTypeCount(Type deviceType)
        {
            // Compares types with ==, so a device whose type is a subclass of deviceType is not
            // counted.
            return Panel.GetConnectedDeviceList().FindAll(d => Ixdalin.Utilities.Reflection.Reflection.GetType(d) == deviceType).Count;
        }

        #endregion
    }
}
