namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Summary description for SpeakerOutputDevice.
    /// </summary>
    public class SpeakerOutputDevice : OutputDevice
    {
        /// <summary>
        /// The parameterless constructor is kept for the persistence layer and subclasses.
        /// </summary>
        protected SpeakerOutputDevice()
            : base()
        { }

        /// <summary>
        /// This convenience constructor makes a device that is not contained in another device.
        /// </summary>
        public SpeakerOutputDevice(string name, MapSecurityPanel panel) : this(name, panel, ContainedDeviceTypes.NotContainedDevice)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpeakerOutputDevice"/> class.
        /// </summary>
        /// <param name="name">The name to give this device.</param>
        /// <param name="panel">The <see cref="MapSecurityPanel"/>
        /// in which this device resides.</param>
        /// <param name="containedDeviceType"><see cref="ContainedDeviceTypes">Contained device types</see></param>
        public SpeakerOutputDevice(string name, MapSecurityPanel panel, ContainedDeviceTypes containedDeviceType) 
            : base(name, panel, containedDeviceType) 
        {
            // Speakers do not detect output triggers. This is set after the base constructor, so
            // it overrides whatever the base set.
            this.m_DetectOutputTrigger = false;
        }
    }
}
