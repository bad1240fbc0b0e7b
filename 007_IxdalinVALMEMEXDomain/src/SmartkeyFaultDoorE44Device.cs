namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Represents the Smartkey AFM-E44 (Smartkey Error Door Indicator 
    /// for second door).
    /// </summary>
    public class SmartkeyFaultDoorE44Device : Device
    {
        /// <summary>
        /// The parameterless constructor is kept for the persistence layer and subclasses.
        /// </summary>
        protected SmartkeyFaultDoorE44Device()
            : base () { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SmartkeyFaultDoorE44Device"/> class.
        /// </summary>
        /// <param name="name">The name to give this device.</param>
        /// <param name="panel">The <see cref="MapSecurityPanel"/>
        /// in which this device resides.</param>
        public SmartkeyFaultDoorE44Device(string name, MapSecurityPanel panel)
            : this(name, panel, ContainedDeviceTypes.NotContainedDevice)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SmartkeyFaultDoorE44Device"/> class.
        /// </summary>
        /// <param name="name">The name to give this device.</param>
        /// <param name="panel">The <see cref="MapSecurityPanel"/>
        /// in which this device resides.</param>
        /// <param name="containedDeviceType"><see cref="ContainedDeviceTypes">Contained device types</see></param>
        public SmartkeyFaultDoorE44Device(string name, MapSecurityPanel panel, ContainedDeviceTypes containedDeviceType)
            : base(name, Device.DeviceTypes.Output, panel, containedDeviceType)
        { }

        #region Device overrides

        /// <summary>
        /// Gets the Name.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public override string Name
        {
            // The name is fixed to the device type name, and assignments are ignored.
            get { return DeviceTypeName; }
            set { } 
        }

        /// <summary>
        /// Gets or sets the area.
        /// </summary>
        /// <value></value>
        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public override Area Area
        {
            // The override only hides the area from the grid and from XML serialization. Storage
            // stays in the base class.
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
