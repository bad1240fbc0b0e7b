namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Summary description for LEDOutputDevice.
    /// </summary>
    public class LEDOutputDevice : OutputDevice
    {
        /// <summary>
        /// The parameterless constructor is kept for the persistence layer and subclasses.
        /// </summary>
        protected LEDOutputDevice()
            : base()
        { }

        /// <summary>
        /// This convenience constructor makes a device that is not contained in another device.
        /// </summary>
        public LEDOutputDevice(string name, MapSecurityPanel panel) : this(name, panel, ContainedDeviceTypes.NotContainedDevice)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="LEDOutputDevice"/> class.
        /// </summary>
        /// <param name="name">The name to give this device.</param>
        /// <param name="panel">The <see cref="MapSecurityPanel"/>
        /// in which this device resides.</param>
        /// <param name="containedDeviceType"><see cref="ContainedDeviceTypes">Contained device types</see></param>
        public LEDOutputDevice(string name, MapSecurityPanel panel, ContainedDeviceTypes containedDeviceType) : base(name, panel, containedDeviceType)
        {
            // LEDs do not detect output triggers. The value is set after the base constructor.
            this.m_DetectOutputTrigger = false;
        }

    }
}
