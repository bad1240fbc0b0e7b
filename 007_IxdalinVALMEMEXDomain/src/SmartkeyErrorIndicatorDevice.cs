namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Represents the Smartkey AMF-S30 (Smartkey Error door indicator).
    /// </summary>
    public class SmartkeyErrorIndicatorDevice : Device
    {
        /// <summary>
        /// <see cref="Device(string, MapSecurityPanel)"/>
        /// </summary>
        protected SmartkeyErrorIndicatorDevice()
            : base () { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SmartkeyErrorIndicatorDevice"/> class.
        /// </summary>
        /// <param name="name">The name to give this device.</param>
        /// <param name="panel">The <see cref="MapSecurityPanel"/>
        /// in which this device resides.</param>
        public SmartkeyErrorIndicatorDevice(string name, MapSecurityPanel panel)
            : this(name, panel, ContainedDeviceTypes.NotContainedDevice)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SmartkeyErrorIndicatorDevice"/> class.
        /// </summary>
        /// <param name="name">The name to give this device.</param>
        /// <param name="panel">The <see cref="MapSecurityPanel"/>
        /// in which this device resides.</param>
        /// <param name="containedDeviceType"><see cref="ContainedDeviceTypes">Contained device types</see></param>
        public SmartkeyErrorIndicatorDevice(string name, MapSecurityPanel panel, ContainedDeviceTypes containedDeviceType)
            : base(name, Device.DeviceTypes.Output, panel, containedDeviceType)
        { }

        #region Device overrides

        /// <summary>
        /// Gets the Name.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public override string Name
        {
            // The name is always the device type name, and the setter ignores input.
            get { return DeviceTypeName; }
            set { } 
        }

        /// <summary>
        /// Gets or sets the area.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public override Area Area
        {
            // The override only hides the area from the grid and from XML. Storage stays in the
            // base class.
            get { return base.Area; }
            set { base.Area = value; }
        }

        /// <summary>
        ///  Gets the SIType (Engineering level only)
        /// </summary>
        /// <value>Returns the type as a string</value>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override string SIType
        {
            // This is the fixed SI type name for this module.
            get { return "Module"; }
        }

        /// <summary>
        /// Sets the connected port and device connections.
        /// </summary>
        /// <param name="port">The Input/Output to connect this device with.</param>
        public override void ConnectTo(Port port)
        {
            // Output ports connect through ConnectToPort, and every other port goes to the base
            // ConnectTo.
            if (port is OutputPort)
            {
                base.ConnectToPort(port);
            }
            else
            {
                base.ConnectTo(port);
            }
        }
        #endregion
    }
}
