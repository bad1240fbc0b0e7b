using System;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Represents the Smartkey local device.
    /// </summary>
    public class SmartkeyLocalDevice : Device
    {
        /// <summary>
        /// <see cref="Device(string, MapSecurityPanel)"/>
        /// </summary>
        protected SmartkeyLocalDevice()
            : base () { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SmartkeyLocalDevice"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="panel">The <see cref="MapSecurityPanel"/>
        /// in which this device resides.</param>
        public SmartkeyLocalDevice(string name, MapSecurityPanel panel)
            : this(name, panel, ContainedDeviceTypes.NotContainedDevice) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SmartkeyLocalDevice"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="panel">The <see cref="MapSecurityPanel"/>
        /// in which this device resides.</param>
        /// <param name="containedDeviceType"><see cref="ContainedDeviceTypes">Contained device types</see></param>
        public SmartkeyLocalDevice(string name, MapSecurityPanel panel, ContainedDeviceTypes containedDeviceType)
            : base(name, Device.DeviceTypes.Output, panel, containedDeviceType)
        { }

        #region Device overrides

        /// <summary>
        /// Gets the name.
        /// </summary>
        [ReadOnly(true)]
        public override string Name { get { return     
            DeviceTypeName; } set { } }

        /// <summary>
        /// Gets or sets the area.
        /// </summary>
        [Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public override Area Area
        {
            // The override only hides the area from the grid and from XML. Storage stays in the
            // base class.
            get { return base.Area; }
            set { base.Area = value; }
        }
        #endregion

        #region Fields
        /// <summary>
        /// Activation time defaults to DurationOnOff on new devices.
        /// </summary>
        private CaldelioOutputTimeCodingTypes m_ActivationTime = CaldelioOutputTimeCodingTypes.DurationOnOff;
        #endregion Fields

        /// <summary>
        /// Gets or sets the time coding.
        /// </summary>
        [Browsable(false)]
        public virtual CaldelioOutputTimeCodingTypes ActivationTime
        {
            get { return this.m_ActivationTime; }
            set { this.m_ActivationTime = value; }
        }

        /// <summary>
        /// Gets or sets the time coding. (Converter)
        /// </summary>
        [TypeConverter(typeof(CaldelioOutputTimeCodingConverter))]
        [PropertyFeelAttribute("list")]
        [System.Xml.Serialization.XmlIgnore]
        public virtual string ActivationTimeString
        {
            // This is the grid-facing text form of ActivationTime. It is XmlIgnore, so only the
            // enum persists.
            get { return CaldelioOutputTimeCodingOptions.ConvertToString(this.ActivationTime); }
            set { this.ActivationTime = CaldelioOutputTimeCodingOptions.ConvertFromString(value); }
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
    }
}
