namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Summary description for StrobeOutputDevice.
    /// </summary>
    public class StrobeOutputDevice : OutputDevice
    {
        /// <summary>
        /// The parameterless constructor is kept for the persistence layer and subclasses.
        /// </summary>
        protected StrobeOutputDevice()
            : base()
        { }

        /// <summary>
        /// This convenience constructor makes a device that is not contained in another device.
        /// </summary>
        public StrobeOutputDevice(string name, MapSecurityPanel panel) : this(name, panel, ContainedDeviceTypes.NotContainedDevice)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="StrobeOutputDevice"/> class.
        /// </summary>
        /// <param name="name">The name to give this device.</param>
        /// <param name="panel">The <see cref="MapSecurityPanel"/>
        /// in which this device resides.</param>
        /// <param name="containedDeviceType"><see cref="ContainedDeviceTypes">Contained device types</see></param>
        public StrobeOutputDevice(string name, MapSecurityPanel panel, ContainedDeviceTypes containedDeviceType)
            : base(name, panel, containedDeviceType)
        {
            // Strobes are the only output type shown here that detects output triggers. The value
            // is set after the base constructor runs.
            this.m_DetectOutputTrigger = true;
        }
    }
}
