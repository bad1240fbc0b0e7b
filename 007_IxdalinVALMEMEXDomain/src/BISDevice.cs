using System;
using System.Xml.Serialization;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Reflection;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// A generic device. Its plain constructors use DeviceTypes.Generic and NotContainedDevice as
    /// defaults.
    /// </summary>
    public class BISDevice : Device
    {
        /// <summary>
        /// Default constructor used by reflection when deserializing an object
        /// </summary>
        protected BISDevice()
            : base()
        {
        }

        /// <summary>
        /// Constructor to be used to instantiate a Generic BIS Device
        /// </summary>
        /// <param name="name">Name of the device</param>
        /// <param name="panel">Panel containing the device</param>
        public BISDevice(string name, MapSecurityPanel panel)
            : this(name, Device.DeviceTypes.Generic, panel)
        {
        }

        /// <summary>
        /// Constructor to be used to instantiate a specific BIS Device
        /// </summary>
        /// <param name="name">Name of the device</param>
        /// <param name="deviceType">Device type (i.e. External/Internal Device)</param>
        /// <param name="panel">Panel containing the device</param>
        public BISDevice(string name, Device.DeviceTypes deviceType, MapSecurityPanel panel)
            : this(name, deviceType, panel, ContainedDeviceTypes.NotContainedDevice)
        {
        }

        /// <summary>
        /// Constructor to be used to instantiate an OnboardDevice
        /// </summary>
        /// <param name="name">Name of the device</param>
        /// <param name="panel">Panel contained by</param>
        /// <param name="containedDeviceType">current device Type</param>
        public BISDevice(string name, MapSecurityPanel panel, ContainedDeviceTypes containedDeviceType)
            : this(name, Device.DeviceTypes.Generic, panel, containedDeviceType)
        {
        }

        /// <summary>
        /// Constructor to be used to instantiate an OnboardDevice
        /// </summary>
        /// <param name="name">Name of the device</param>
        /// <param name="deviceType">Device type (i.e. External/Internal Device)</param>
        /// <param name="panel">Panel contained by</param>
        /// <param name="containedDeviceType">current device Type</param>
        public BISDevice(string name, Device.DeviceTypes deviceType, MapSecurityPanel panel, ContainedDeviceTypes containedDeviceType)
            : base(name, deviceType, panel, containedDeviceType)
        {
        }

        /// <summary>
        /// Connect a port to a device via a templated port.
        /// </summary>
        /// <param name="port">Port to be connected to a device</param>
        public override void ConnectTo(Port port)
        {
            // Point ports are connected directly through ConnectToPort and skip the base class
            // templated-port handling. All other ports use the base behaviour.
            if (port is PointPort)
            {
                ConnectToPort(port);
            }
            else
            {
                base.ConnectTo(port);
            }
        }
    }
}
