namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Represents the Smartkey AFM-E43 (Smartkey Error Door Indicator 
    /// for second door).
    /// </summary>
    public class SmartkeyFaultDoorE43Device : Device
    {
        /// <summary>
        /// The parameterless constructor is kept for the persistence layer and subclasses.
        /// </summary>
        protected SmartkeyFaultDoorE43Device()
            : base () { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SmartkeyFaultDoorE43Device"/> class.
        /// </summary>
        /// <param name="name">The name to give this device.</param>
        /// <param name="panel">The <see cref="MapSecurityPanel"/>
        /// in which this device resides.</param>
        public SmartkeyFaultDoorE43Device(string name, MapSecurityPanel panel)
            : this(name, panel, ContainedDeviceTypes.NotContainedDevice)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SmartkeyFaultDoorE43Device"/> class.
        /// </summary>
        /// <param name="name">The name to give this device.</param>
        /// <param name="panel">The <see cref="MapSecurityPanel"/>
        /// in which this device resides.</param>
        /// <param name="containedDeviceType"><see cref="ContainedDeviceTypes">Contained device types</see></param>
        public SmartkeyFaultDoorE43Device(string name, MapSecurityPanel panel, ContainedDeviceTypes containedDeviceType)
            : base(name, Device.DeviceTypes.Output, panel, containedDeviceType)
        {}

        #region Device overrides

        /// <summary>
        /// Gets the Name.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public override string Name
        {
            // The name always follows the device type name. The setter ignores input, so the name
            // cannot be renamed in the grid or changed by deserialization.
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
            // The override only adds attributes: it hides the area from the grid and from XML
            // while keeping the base storage.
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
            // An output port uses the port-level connection. Any other port type falls back to the
            // base ConnectTo.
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
