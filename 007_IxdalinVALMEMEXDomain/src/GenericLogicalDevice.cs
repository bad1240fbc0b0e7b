namespace Ixdalin.VALMEMEX.Domain {
    /// <summary>
    /// A device without fully defined logic; it can connect directly to generic logical ports and
    /// point ports.
    /// </summary>
    public class GenericLogicalDevice : Device {
        /// <summary>
        /// Parameterless and protected, so only subclasses can create an instance without a name or
        /// panel.
        /// </summary>
        protected GenericLogicalDevice() {
        }

        /// <summary>
        /// Creates a generic device without a full defined logic
        /// </summary>
        /// <param name="name">Name of the device</param>
        /// <param name="panel">The panel to which the decvice belongs</param>
        public GenericLogicalDevice(string name, MapSecurityPanel panel) : this(name, DeviceTypes.Generic, panel) {
        }

        /// <summary>
        /// All public constructors chain here or to the four-argument one, and default to
        /// DeviceTypes.Generic and NotContainedDevice.
        /// </summary>
        public GenericLogicalDevice(string name, DeviceTypes deviceType, MapSecurityPanel panel)
            : this(name, deviceType, panel, ContainedDeviceTypes.NotContainedDevice) {
        }

        /// <summary>
        /// Creates a generic device without a full defined logic
        /// </summary>
        /// <param name="name">Name of the device</param>
        /// <param name="panel">The panel to which the decvice belongs</param>
        /// <param name="containedDeviceType">Contained device type</param>
        public GenericLogicalDevice(string name, MapSecurityPanel panel, ContainedDeviceTypes containedDeviceType)
            : this(name, DeviceTypes.Generic, panel, containedDeviceType) {
        }

        public GenericLogicalDevice(string name, DeviceTypes deviceType, MapSecurityPanel panel,
            ContainedDeviceTypes containedDeviceType)
            : base(name, deviceType, panel, containedDeviceType) {
        }

        public override void ConnectTo(Port port) {
            // Generic logical ports and point ports are attached through ConnectToPort; every
            // other port is handed to the base implementation.
            if (port is GenericLogicalPort || port is PointPort) {
                ConnectToPort(port);
                return;
            }
            base.ConnectTo(port);
        }
    }
}
