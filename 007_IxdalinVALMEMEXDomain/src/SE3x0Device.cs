namespace Ixdalin.VALMEMEX.Domain
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
    using System.Xml.Serialization;
    using Ixdalin.Utilities.Reflection;
    using log4net;

	///<summary>
	///The SE3x0Device class is a type of SE2x0Device intended to operate
	///with a SE x20 coupler.  It has two more output ports (relay and CPoint) than its base class.
	///</summary>
	///<stereotype>import</stereotype>
    public class SE3x0Device : SE2x0Device
    {
        #region Fields

        /// <summary>
        /// Shown on the property grid as a checkbox; nothing in this class reads the value beyond
        /// its getter, so any effect on the coupler lies with whoever consumes it.
        /// </summary>
        private bool m_KeypadUsedOnlyForDooropener;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Hardware Configuration property
        /// </summary>
        /// <value>The hardware configuration.</value>
        [Browsable(false)]
        public virtual SmartkeyHardwareConfigurationTypes HardwareConfiguration
        {
            get
            {
                return m_HardwareConfiguration;
            }
            set
            {
                m_HardwareConfiguration = value;
            }
        }

        /// <summary>
        ///  A string representation of the Hardware Configuration property
        /// </summary>
        /// <value>A string representation of the Hardware Configuration property</value>
        [TypeConverter(typeof(SmartkeyHardwareConfigurationConverter))]
        [VisualHint.SmartPropertyGrid.PropertyFeel("list")]
        [XmlIgnore]
        public virtual string HardwareConfigurationString
        {
            get
            {
                return SmartkeyHardwareConfigurationOptions.ConvertToString(HardwareConfiguration);
            }
            set
            {
                HardwareConfiguration = SmartkeyHardwareConfigurationOptions.ConvertFromString(value);
            }
        }


        /// <summary>
        /// KeypadUsedOnlyForDooropener property
        /// </summary>
        /// <value>The keypad used only for dooropener.</value>
        [VisualHint.SmartPropertyGrid.PropertyFeel("checkbox")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAs(new string[] { "", ""})]
        [VisualHint.SmartPropertyGrid.PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        public virtual bool KeypadUsedOnlyForDooropener
        {
            get
            {
                return m_KeypadUsedOnlyForDooropener;
            }
            set
            {
                m_KeypadUsedOnlyForDooropener = value;
            }
        }


        /// <summary>
        /// Returns the relay port of this coupler
        /// </summary>
        [Browsable(false)]
        public virtual SmartkeyRelayPort RelayPort
        {
            get
            {
                // The relay port is found by its fixed static position 5, the number given when
                // the constructor creates it. Returns null if the port is missing or the port at 5
                // is not a SmartkeyRelayPort.
                return PortListPP.Find(p => p.StaticPosition == 5) as SmartkeyRelayPort;
            }
        }


        /// <summary>
        /// Returns the CPoint port of this coupler
        /// </summary>
        [Browsable(false)]
        public virtual SmartkeyCPointPort CPointPort
        {
            get
            {
                // The CPoint port is found by its fixed static position 6, matching the
                // constructor. Null if missing or of another port type.
                return PortListPP.Find(p => p.StaticPosition == 6) as SmartkeyCPointPort;
            }
        }

        #endregion Properties

        /// <summary>
        /// Defaults to ReaderAndKeypad, the only value IsValidVDS accepts for
        /// HardwareConfigurationString, so a new coupler starts VdS compliant on this setting.
        /// </summary>
        private SmartkeyHardwareConfigurationTypes m_HardwareConfiguration = SmartkeyHardwareConfigurationTypes.ReaderAndKeypad;

        /// <summary>
        ///The empty constructor is used by .NET serialization and is protected because
        /// our SerializationFactory calls it.
        ///</summary>
        protected SE3x0Device()
        {
        }

        /// <summary>
        ///This constructor creates a SE3x0Device with the specified name and Panel.
        ///</summary>
        public SE3x0Device(string name, MapSecurityPanel panel)
            : base(name, panel)
        {
            // require a pin for Smartkeys
            RequirePasscodeForDisarming = true;

            // Add the relay and CPoint output ports to the PortListPP.  Set the static position.
           OutputPort port = null;

            // Set up the fixed output port to connect devices that are critical to the Smartkey.
            port = new SmartkeyRelayPort(GlobalizedResourceManager.GetString("SmartkeyCouplerRelayPortName"), "Output", "02", 5);
            // The relay port accepts the door opener and both fault door types besides the generic
            // outputs. The E43 and E44 here are the devices that switch off UseSmartkeyBoltContact
            // and EvaluateVUToArm below.
            port.AddAllowedDeviceType(typeof(SmartkeyLocalDevice));
            port.AddAllowedDeviceType(typeof(SmartkeyDoorOpenerDevice));
            port.AddAllowedDeviceType(typeof(SmartkeyFaultDoorE43Device));
            port.AddAllowedDeviceType(typeof(SmartkeyFaultDoorE44Device));
            port.AddAllowedDeviceType(typeof(LEDOutputDevice));
            port.AddAllowedDeviceType(typeof(BellOutputDevice));
            port.AddAllowedDeviceType(typeof(ControlOutputDevice));
            port.AddAllowedDeviceType(typeof(StrobeOutputDevice));

            // Added after the SE1x0 base constructor has added the user unit port at position 8,
            // so positions 5, 6 and 8 each hold exactly one port.
            AddPort(port);

            // Set up the fixed CPoint output port to connect devices that are critical to the Smartkey.
            port = new SmartkeyCPointPort(GlobalizedResourceManager.GetString("SmartkeyCouplerCPOINTPortName"), "Output", "02", 6);
            // The CPoint port differs from the relay port: it takes the error indicator instead of
            // the door opener and fault door devices.
            port.AddAllowedDeviceType(typeof(SmartkeyLocalDevice));
            port.AddAllowedDeviceType(typeof(SmartkeyErrorIndicatorDevice));
            port.AddAllowedDeviceType(typeof(LEDOutputDevice));
            port.AddAllowedDeviceType(typeof(BellOutputDevice));
            port.AddAllowedDeviceType(typeof(ControlOutputDevice));
            port.AddAllowedDeviceType(typeof(StrobeOutputDevice));

            AddPort(port);
        }

        /// <summary>
        ///Adds the list of supported point types
        ///to SupportedDeviceTypes
        ///</summary>
        protected override void SetSupportedDeviceTypes()
        {
            SupportedDeviceTypes.Add(typeof(PointDevice));

            // Add the output types
            SupportedDeviceTypes.Add(typeof(LEDOutputDevice));
            SupportedDeviceTypes.Add(typeof(BellOutputDevice));
            SupportedDeviceTypes.Add(typeof(ControlOutputDevice));
            SupportedDeviceTypes.Add(typeof(StrobeOutputDevice));

            SupportedDeviceTypes.Add(typeof(TamperDevice));

            // Add SmartKey device types
            SupportedDeviceTypes.Add(typeof(SmartkeyDoorOpenerDevice));
            SupportedDeviceTypes.Add(typeof(SmartkeyErrorIndicatorDevice));
            SupportedDeviceTypes.Add(typeof(SmartkeyLocalDevice));
            SupportedDeviceTypes.Add(typeof(SmartkeyFaultDoorE43Device));
            SupportedDeviceTypes.Add(typeof(SmartkeyFaultDoorE44Device));
            SupportedDeviceTypes.Add(typeof(KeySwitchDevice));
        }

        /// <summary>
        /// Determines if the specified device can be added to the coupler
        /// at its current state.
        /// </summary>
        /// <returns>True if the device can be added
        ///</returns>
        /// <param name="device">The device instance that is to be added to the coupler.</param>
        public override bool CanAddDevice(object device)
        {
            bool retVal = false;
            // Only a SE3x0Smartkey is accepted, and only while no container is connected, so a
            // coupler never holds two smartkeys.
            if ( device is SE3x0Smartkey && ConnectedDeviceContainer==null)
            {
                // Both checks must pass: the needed ports are free and the container check
                // succeeds. With && the second check is skipped when ports are missing.
                retVal=ArePortsAvailableForDeviceContainer(device as SE3x0Smartkey) && CanAddDeviceContainer(device as SE3x0Smartkey);
            }
            return retVal;

        }

        /// <summary>
        /// Determines if the specified device type can be added to the coupler
        /// at its current state.
        /// </summary>
        /// <returns>True if the device can be added
        ///</returns>
        /// <param name="type">The device type of the device that is to be added to the coupler.</param>
        public override bool CanAddDeviceType(System.Type type)
        {
            bool retVal = false;
            // An exact type match, so a subclass of SE3x0Smartkey is refused here, unlike
            // SE0x0Device, which accepts any Smartkey subclass.
            if ( type == typeof(SE3x0Smartkey) && ConnectedDeviceContainer==null)
            {
                // Builds a temporary instance through its non-public constructor only to ask the
                // port and container checks, because they need an object and not a type.
                SE3x0Smartkey tempSE3x0Smartkey = System.Activator.CreateInstance( type, true ) as SE3x0Smartkey;
				if ( tempSE3x0Smartkey != null && ArePortsAvailableForDeviceContainerType(Reflection.GetType(tempSE3x0Smartkey)) )
				{
					retVal = CanAddDeviceContainer( tempSE3x0Smartkey );
				}
                // The temporary smartkey is destroyed whether the checks passed or not, so it does
                // not stay attached anywhere.
                if (tempSE3x0Smartkey != null) tempSE3x0Smartkey.Destroy();


            }
            return retVal;
        }

        /// <summary>
        /// Adds the list of allowed device types
        /// </summary>
        protected override void SetAllowedDeviceList()
        {
            // Only SE3x0Smartkey is listed; the base class entries are not added here.
            m_AllowedDeviceTypeList.Add(typeof(SE3x0Smartkey));
        }

        /// <summary>
        /// Gets or sets a flag indicating whether or not UseSmartkeyBoltContact should be
        /// true.  If the SmartkeyFaultDoorE43Device will not accept a true value, so we
        /// turn the flag off.  Also the base class returns true if an E31 is attached which
        /// is not the case for a SE3x0Device that is why we have this overridden.
        /// </summary>
        /// <value>true if UseSmartkeyBoltContact should be true.</value>
        public override bool UseSmartkeyBoltContact
        {
            get
            {
                // True only if the base flag is set and the relay port does not hold an E43 or E44
                // fault door device. A missing relay port or an empty relay port leaves the base
                // value unchanged.
                return (base.UseSmartkeyBoltContact &&
                    (RelayPort == null ||
                     RelayPort.ConnectedDevice == null ||
                     !(RelayPort.ConnectedDevice is SmartkeyFaultDoorE43Device)) &&
                    (RelayPort == null ||
                     RelayPort.ConnectedDevice == null ||
                     !(RelayPort.ConnectedDevice is SmartkeyFaultDoorE44Device)));
            }
            set
            {
                // The setter stores the value as given; the relay port check applies only when
                // reading, so the stored flag can differ from what the getter returns.
                base.UseSmartkeyBoltContact = value;
            }
        }


        /// <summary>
        /// Gets or sets a flag indicating whether or not we want to evaluate the settings of
        /// the bolt and tamper input in this coupler when we are trying to determine if
        /// we are in qualification and verification.  If so we want to prevent arming
        /// if the bolt or tamper inputs are in an alarm condition.  This is always false when
        /// there is an E43 or E44 attached because in these configurations we triggers a
        /// qualification alarm if thse inputs are in an alarm condition when the Smartkey
        /// attempts to arm.  Also the base class returns true if an E31 is attached which
        /// is not the case for a SE3x0Device that is why we have this overridden.
        /// </summary>
        /// <value>true if we want to evaluate the bolt and tamper input condition to arm the unit.</value>
        public override bool EvaluateVUToArm
        {
            get
            {
                // Same rule as UseSmartkeyBoltContact: an E43 or E44 on the relay port forces
                // false, otherwise the base value stands.
                return (base.EvaluateVUToArm &&
                    (RelayPort == null ||
                     RelayPort.ConnectedDevice == null ||
                     !(RelayPort.ConnectedDevice is SmartkeyFaultDoorE43Device)) &&
                    (RelayPort == null ||
                     RelayPort.ConnectedDevice == null ||
                     !(RelayPort.ConnectedDevice is SmartkeyFaultDoorE44Device)));
            }
            set
            {
                base.EvaluateVUToArm = value;
            }
        }

        /// <summary>
        /// Validates whether or not the data in this coupler is valid.
        /// </summary>
        /// <returns>List containing error messages</returns>
        public override System.Collections.Generic.List<ValidationError> Validate()
        {
            List<ValidationError> retVal = base.Validate();

            // Verify that the Hardware Configuration setting is correct.
            if (ValmemexSession.CurrentPanel.VdSPanelValidate && (ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.VdS))
            {
                string exceptionMessage = string.Empty;
                if (!IsValidVDS("HardwareConfigurationString"))
                {
                    // The message is filled with the property's display name and the expected
                    // ReaderAndKeypad value.
                    exceptionMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSCaldelioHardwareConfiguration),
                        GlobalizedResourceManager.GetString("SE3x0Device.HardwareConfigurationString.DisplayName"),
                        GlobalizedResourceManager.GetString("SmartkeyHardwareConfigurationTypes.ReaderAndKeypad"));
                    // Reported at Info level, so it does not block anything that only looks for
                    // errors.
                    retVal.Add(new ValidationError(this, "HardwareConfigurationString", exceptionMessage, ValidationErrorCodeTypes.VdSCaldelioHardwareConfiguration,
                        ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                }
            }
            return retVal;
        }

        /// <summary>
        /// Inspects the property being validated and returns whether the value of this property is correct.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>
        /// 	<c>true</c> if the value of the property is VDS compliant; otherwise, <c>false</c>.
        /// </returns>
        public override bool IsValidVDS(string propertyName)
        {
            // Base class call first
            bool isValid = true;
            // The base result is overwritten below for HardwareConfigurationString, so a base
            // failure on that name is not kept.
            isValid = base.IsValidVDS(propertyName);

            if (propertyName.Equals("HardwareConfigurationString"))
            {
                // Reads the field directly; any value other than ReaderAndKeypad is non-compliant.
                isValid = (m_HardwareConfiguration == SmartkeyHardwareConfigurationTypes.ReaderAndKeypad);
            }
            return isValid;
        }

        /// <summary>
        /// Every property counts as EN Grade 3 compliant for this coupler.
        /// </summary>
        public override bool IsValidENGrade3(string propertyName)
        {
            return true;
        }
    }
}
