using System;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Represents the Smartkey Door Opener device.
    /// </summary>
    public class SmartkeyDoorOpenerDevice : Device
    {
        #region Fields
        /// <summary>
        /// Activation time defaults to DurationOnOff. The two delay fields that follow default to
        /// the enum's zero value.
        /// </summary>
        private CaldelioOutputTimeCodingTypes m_ActivationTime = CaldelioOutputTimeCodingTypes.DurationOnOff;
        private CaldelioOutputTimeCodingTypes m_ActivationDelay;
        private CaldelioOutputTimeCodingTypes m_ActivationDelayOnAlarm;
        private Boolean m_DoorOpenerWithPL2;
        private Boolean m_DoorOpeningOnlyWithKeypad;
        private Boolean m_UseReducedDoorOpenerPasscodeLength;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SmartkeyDoorOpenerDevice"/> class.
        /// </summary>
        protected SmartkeyDoorOpenerDevice()
            : base () { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SmartkeyDoorOpenerDevice"/> class.
        /// </summary>
        /// <param name="name">The name to give this device.</param>
        /// <param name="panel">The <see cref="MapSecurityPanel"/>
        /// in which this device resides.</param>
        public SmartkeyDoorOpenerDevice(String name, MapSecurityPanel panel)
            : this(name, panel, ContainedDeviceTypes.NotContainedDevice) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SmartkeyDoorOpenerDevice"/> class.
        /// </summary>
        /// <param name="name">The name to give this device.</param>
        /// <param name="panel">The <see cref="MapSecurityPanel"/>
        /// in which this device resides.</param>
        /// <param name="containedDeviceType"><see cref="ContainedDeviceTypes">Contained device types</see></param>
        public SmartkeyDoorOpenerDevice(String name, MapSecurityPanel panel, ContainedDeviceTypes containedDeviceType)
            : base(name, Device.DeviceTypes.Output, panel, containedDeviceType)
        {}

        #endregion

        #region Properties

        #region Device overrides

        /// <summary>
        /// Gets the Name.
        /// </summary>
        [ReadOnly(true)]
        public override string Name { get { return 
            DeviceTypeName; } set { } }

        /// <summary>
        /// Gets or sets the area.
        /// </summary>
        /// <value></value>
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

        /// <summary>
        /// Gets or sets the activation delay for normal access event.
        /// </summary>
        [Browsable(false)]
        public virtual CaldelioOutputTimeCodingTypes ActivationDelay
        {
            get { return this.m_ActivationDelay; }
            set { this.m_ActivationDelay = value; }
        }

        /// <summary>
        /// Gets or sets the activation delay for normal access event. (Converter)
        /// </summary>
        [TypeConverter(typeof(CaldelioOutputTimeCodingConverter))]
        [PropertyFeelAttribute("list")]
        [System.Xml.Serialization.XmlIgnore]
        public virtual string ActivationDelayString
        {
            // This is the grid-facing text form of ActivationDelay. Only the enum property is
            // serialized.
            get { return CaldelioOutputTimeCodingOptions.ConvertToString(this.ActivationDelay); }
            set { this.ActivationDelay = CaldelioOutputTimeCodingOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Gets or sets the activation delay for an alarm (burglary, fire, panic) access event.
        /// </summary>
        [Browsable(false)]
        public virtual CaldelioOutputTimeCodingTypes ActivationDelayOnAlarm
        {
            get { return this.m_ActivationDelayOnAlarm; }
            set { this.m_ActivationDelayOnAlarm = value; }
        }

        /// <summary>
        /// Gets or sets the activation delay for an alarm (burglary, fire, panic) access event. (Converter)
        /// </summary>
        [TypeConverter(typeof(CaldelioOutputTimeCodingConverter))]
        [PropertyFeelAttribute("list")]
        [System.Xml.Serialization.XmlIgnore]
        public virtual string ActivationDelayOnAlarmString
        {
            // This is the grid-facing text form of ActivationDelayOnAlarm, and only the enum is
            // serialized.
            get { return CaldelioOutputTimeCodingOptions.ConvertToString(this.ActivationDelayOnAlarm); }
            set { this.ActivationDelayOnAlarm = CaldelioOutputTimeCodingOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Gets or sets the time coding.
        /// </summary>
        [Browsable(false)]
        public CaldelioOutputTimeCodingTypes ActivationTime
        {
            get { return m_ActivationTime; }
            set { m_ActivationTime = value; }
        }

        /// <summary>
        /// Gets or sets the time coding. (Converter)
        /// </summary>
        [TypeConverter(typeof(CaldelioOutputTimeCodingConverter))]
        [PropertyFeelAttribute("list")]
        [System.Xml.Serialization.XmlIgnore]
        public virtual string ActivationTimeString
        {
            // This is the grid-facing text form of ActivationTime, and only the enum is
            // serialized.
            get { return CaldelioOutputTimeCodingOptions.ConvertToString(this.ActivationTime); }
            set { this.ActivationTime = CaldelioOutputTimeCodingOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Gets or sets a bool specifying if the output is to be triggered over PL2 
        /// instead of normal circuitry for its parent SE module.
        /// </summary>
        [PropertyFeelAttribute("checkbox"), PropertyValueDisplayedAsAttribute("", ""),
        PropertyLookAttribute(typeof(PropertyCheckboxLook))]
        public virtual Boolean DoorOpenerWithPL2
        {
            get
            {
                return this.m_DoorOpenerWithPL2;
            }
            set
            {
                // Setting the current value again does nothing, so Destroy and Disconnect can call
                // the setter without side effects.
                if (value != this.m_DoorOpenerWithPL2)
                {
                    // When the device is not connected, only the flag is stored and no PL2 helper
                    // device is created or removed.
                    if (ConnectedTo == null)
                    {
                        //The device is removed from panel.
                        this.m_DoorOpenerWithPL2 = value;
                    }
                    else
                    {
                        // PL2 needs an SE3x0 parent. With any other parent the setter throws and
                        // the flag stays unchanged.
                        SE3x0Device parentDevice = ConnectedTo.ParentDevice as SE3x0Device;
                        if (parentDevice != null)
                        {
                            // There is no other PL2 output
                            if (value)
                            {
                                // Switching on takes over the parent's second point port. If
                                // something else already occupies it, the setter throws before the
                                // flag changes.
                                if (parentDevice.SecondPointPort.ConnectedDevice == null)
                                {
                                    // switch PL2 on

                                    // create device
                                    GenericLogicalDevice newDevice = new GenericLogicalDevice(
                                        GlobalizedResourceManager.GetString("DeviceTypeName.GenericLogicalDevice"),
                                        Panel);
                                    // A unique name is generated before connecting, so the helper
                                    // device does not clash with existing names.
                                    newDevice.Name = Panel.GenerateNewDeviceName(newDevice);
                                    // connect device
                                    newDevice.ConnectTo(parentDevice.SecondPointPort);
                                    // hide second port for user
                                    parentDevice.SecondPointPort.Visible = false;

                                    // generate device ID for the new device
                                    if (newDevice.ConnectedTo.ParentDevice.ConnectedTo != null)
                                    {
                                        // Identifiers are generated only when the SE module is
                                        // itself connected. The cast assumes that the grandparent
                                        // is an CALDELIO gateway.
                                        ZalnoNexDevice caldelio = newDevice.ConnectedTo.ParentDevice.ConnectedTo.ParentDevice as ZalnoNexDevice;
                                        caldelio.GenerateDeviceIdentifiers(newDevice);
                                    }
                                }
                                else
                                {
                                    throw new ApplicationException("Couldn't connect a GenericLogicalDevice to SE3x0's second point port because a device was already connected");
                                }
                            }
                            else
                            {
                                //switch PL2 off
                                if (parentDevice.SecondPointPort.ConnectedDevice != null)
                                {
                                    // Switching off destroys whatever device sits on the second
                                    // point port, then shows the port again.
                                    parentDevice.SecondPointPort.ConnectedDevice.Destroy();
                                }
                                parentDevice.SecondPointPort.Visible = true;
                            }

                            // The flag is updated only after the port changes succeed, so an
                            // exception leaves the old value in place.
                            this.m_DoorOpenerWithPL2 = value;
                        }
                        else
                        {
                            throw new ApplicationException("Can't set a DoorOpenerWithPL2 on a disconnected SmartkeyDoorOpener");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a bool specifying if the door opening is only possible with a keypad.
        /// </summary>
        [PropertyFeelAttribute("checkbox"), PropertyValueDisplayedAsAttribute("", ""),
        PropertyLookAttribute(typeof(PropertyCheckboxLook))]
        public virtual Boolean DoorOpenerOnlyWithKeypad
        {
            get { return this.m_DoorOpeningOnlyWithKeypad; }
            set { this.m_DoorOpeningOnlyWithKeypad = value; }
        }

        /// <summary>
        /// Gets or sets a bool specifying the door opener passcode length (4 or 6 digits).
        /// </summary>
        [PropertyFeelAttribute("checkbox"), PropertyValueDisplayedAsAttribute("", ""),
        PropertyLookAttribute(typeof(PropertyCheckboxLook))]
        public virtual Boolean UseReducedDoorOpenerPasscodeLength
        {
            get { return this.m_UseReducedDoorOpenerPasscodeLength; }
            set { this.m_UseReducedDoorOpenerPasscodeLength = value; }
        }

        #endregion

        #region Device Overrides

        /// <summary>
        ///  Gets the SIType (Engineering level only)
        /// </summary>
        /// <value>Returns the type as a string</value>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override string SIType
        {
            get { return "Module"; }
        }

        /// <summary>
        /// Sets the connected port and device connections.
        /// </summary>
        /// <param name="port">The Input/Output to connect this device with.</param>
        public override void ConnectTo(Port port)
        {
            if (port is OutputPort)
            {
                base.ConnectToPort(port);
            }
            else
            {
                base.ConnectTo(port);
            }
        }

        public override void Destroy()
        {
            // PL2 is switched off first so that the helper device on the parent's second port is
            // removed while this device is still connected.
            if (this.DoorOpenerWithPL2)
            {
                this.DoorOpenerWithPL2 = false;
            }
            base.Destroy();
        }

        /// <summary>
        ///  Remove the device from the map
        /// </summary>
        public override void Disconnect()
        {
            // The same cleanup happens before disconnecting. After base.Disconnect, ConnectedTo
            // would be null and the setter would skip the port cleanup.
            if (this.DoorOpenerWithPL2)
            {
                this.DoorOpenerWithPL2 = false;
            }
            base.Disconnect();
        }

        #endregion
    }
}
