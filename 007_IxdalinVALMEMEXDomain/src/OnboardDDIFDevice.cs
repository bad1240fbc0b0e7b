/*
 * Describes the main panel's onboard device by creating a fixed set of ports and, on request, the
 * default devices on some of them. The public constructor adds each port with a hardware
 * identifier constant and a StaticPosition: tamper at 8, BIS at 42, eight sensor inputs from 9 to
 * 30, and outputs from 37 to 41. The port accessor properties find those ports again by position
 * in PortListPP, so they depend on the constructor having run. PopulateDefaultPorts then fills the
 * tamper, BIS and fifth output ports if they are empty. PortShouldBeLocked keeps the tamper and
 * BIS ports from being deleted. Eight point settings are stored as enums and exposed to the
 * property grid as strings.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using log4net;
using VisualHint.SmartPropertyGrid;
using System.ComponentModel;
using Ixdalin.Utilities.Reflection;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// An OnboardDDIFDevice is basically a DDIF Device for the main control panel processor.
	/// Defined pursuant to LCN document 083.22
	/// </summary>
	public class OnboardDDIFDevice : DDIFDevice
    {
        /// <summary>
        /// Port speed passed to the public constructor; this class only stores and returns it, and
        /// the serializer constructor leaves it at 0 unless it is set afterwards.
        /// </summary>
        private int m_PortSpeed;

        #region Hardware Identifiers
        // OnboardTamperSwitchDeviceID encodes the type of the tamper switch device
        public const string OnboardTamperSwitchDeviceID = "0x010002";
        // OnboardBISDeviceID encodes the type of the BIS device
        public const string OnboardBISDeviceID = "0x010003";
        // OnboardChannel1ADeviceID encodes the type of the Systems sensor
        public const string OnboardChannel1ADeviceID = "0x010005";
        // OnboardChannel2ADeviceID encodes the type of the Systems sensor
        public const string OnboardChannel2ADeviceID = "0x010008";
        // OnboardChannel3ADeviceID encodes the type of the Systems sensor
        public const string OnboardChannel3ADeviceID = "0x01000B";
        // OnboardChannel4ADeviceID encodes the type of the Systems sensor
        public const string OnboardChannel4ADeviceID = "0x01000E";
        // OnboardChannel5ADeviceID encodes the type of the Systems sensor
        public const string OnboardChannel5ADeviceID = "0x010011";
        // OnboardChannel6ADeviceID encodes the type of the Systems sensor
        public const string OnboardChannel6ADeviceID = "0x010014";
        // OnboardChannel7ADeviceID encodes the type of the Systems sensor
        public const string OnboardChannel7ADeviceID = "0x010017";
        // OnboardChannel8ADeviceID encodes the type of the Systems sensor
        public const string OnboardChannel8ADeviceID = "0x01001A";
        // OnboardOutput1DeviceID encodes the Hardware Identifier for the first onboard output
        public const string OnboardOutput1DeviceID = "0x020021";
        // OnboardOutput2DeviceID encodes the Hardware Identifier for the second onboard output
        public const string OnboardOutput2DeviceID = "0x020022";
        // OnboardOutput3DeviceID encodes the Hardware Identifier for the third onboard output
        public const string OnboardOutput3DeviceID = "0x020023";
        // OnboardOutput4DeviceID encodes the Hardware Identifier for the fourth onboard output
        public const string OnboardOutput4DeviceID = "0x020024";
        // OnboardOutput5DeviceID encodes the Hardware Identifier for the fifth onboard output
        public const string OnboardOutput5DeviceID = "0x020025";
        #endregion

		#region public properties

        /// <summary>
        /// Browsable(false) hides the raw speed from the property grid. Unlike the string wrappers
        /// below, it carries no XmlIgnore, so XML serialization still sees it.
        /// </summary>
        [Browsable(false)]
        public virtual int PortSpeed
        {
            get
            {
                return m_PortSpeed;
            }
            set
            {
                m_PortSpeed = value;
            }
        }

        /// <summary>
        /// Every onboard point starts as ThreeState12K through a field initializer. Field
        /// initializers run before any constructor body, so the public constructor and the
        /// serializer constructor both get this default.
        /// </summary>
        private OnboardPointTypes m_OnboardPoint1 = OnboardPointTypes.ThreeState12K;

        /// <summary>
        /// The enum form is hidden from the grid but has no XmlIgnore, so it is the form XML
        /// serialization writes and reads. OnboardPoint1String is an editable view of the same
        /// field.
        /// </summary>
        [Browsable(false)]
        public virtual OnboardPointTypes OnboardPoint1
        {
            get
            {
                return m_OnboardPoint1;
            }
            set
            {
                m_OnboardPoint1 = value;
            }
        }

        /// <summary>
        /// Grid view of m_OnboardPoint1. The type converter and PropertyFeel("list") present it as
        /// a drop-down, and XmlIgnore keeps it out of XML so the value is stored only once, through
        /// the enum property. Reading maps the enum through ConvertToString and writing maps back
        /// through ConvertFromString, so both properties reflect one field.
        /// </summary>
        [TypeConverter(typeof(OnboardPointTypeConverter))]
        [PropertyFeel("list")]
        [System.Xml.Serialization.XmlIgnore]
        public virtual string OnboardPoint1String
        {
            get
            {
                return OnboardPointTypeOptions.ConvertToString(m_OnboardPoint1);
            }
            set
            {
                m_OnboardPoint1 = OnboardPointTypeOptions.ConvertFromString(value);
            }
        }

        /// <summary>
        /// Points 2 to 8 repeat the pattern of point 1. Each has a ThreeState12K field, a hidden
        /// enum property and an XmlIgnore string property, and each pair shares one backing field.
        /// </summary>
        private OnboardPointTypes m_OnboardPoint2 = OnboardPointTypes.ThreeState12K;

        [Browsable(false)]
        public virtual OnboardPointTypes OnboardPoint2
        {
            get
            {
                return m_OnboardPoint2;
            }
            set
            {
                m_OnboardPoint2 = value;
            }
        }

        /// <summary>
        /// Setting this string also changes OnboardPoint2, because both properties read and write
        /// m_OnboardPoint2.
        /// </summary>
        [TypeConverter(typeof(OnboardPointTypeConverter))]
        [PropertyFeel("list")]
        [System.Xml.Serialization.XmlIgnore]
        public virtual string OnboardPoint2String
        {
            get
            {
                return OnboardPointTypeOptions.ConvertToString(m_OnboardPoint2);
            }
            set
            {
                m_OnboardPoint2 = OnboardPointTypeOptions.ConvertFromString(value);
            }
        }

        private OnboardPointTypes m_OnboardPoint3 = OnboardPointTypes.ThreeState12K;

        [Browsable(false)]
        public virtual OnboardPointTypes OnboardPoint3
        {
            get
            {
                return m_OnboardPoint3;
            }
            set
            {
                m_OnboardPoint3 = value;
            }
        }

        [TypeConverter(typeof(OnboardPointTypeConverter))]
        [PropertyFeel("list")]
        [System.Xml.Serialization.XmlIgnore]
        public virtual string OnboardPoint3String
        {
            get
            {
                return OnboardPointTypeOptions.ConvertToString(m_OnboardPoint3);
            }
            set
            {
                m_OnboardPoint3 = OnboardPointTypeOptions.ConvertFromString(value);
            }
        }

        private OnboardPointTypes m_OnboardPoint4 = OnboardPointTypes.ThreeState12K;

        [Browsable(false)]
        public virtual OnboardPointTypes OnboardPoint4
        {
            get
            {
                return m_OnboardPoint4;
            }
            set
            {
                m_OnboardPoint4 = value;
            }
        }

        [TypeConverter(typeof(OnboardPointTypeConverter))]
        [PropertyFeel("list")]
        [System.Xml.Serialization.XmlIgnore]
        public virtual string OnboardPoint4String
        {
            get
            {
                return OnboardPointTypeOptions.ConvertToString(m_OnboardPoint4);
            }
            set
            {
                m_OnboardPoint4 = OnboardPointTypeOptions.ConvertFromString(value);
            }
        }

        private OnboardPointTypes m_OnboardPoint5 = OnboardPointTypes.ThreeState12K;

        [Browsable(false)]
        public virtual OnboardPointTypes OnboardPoint5
        {
            get
            {
                return m_OnboardPoint5;
            }
            set
            {
                m_OnboardPoint5 = value;
            }
        }

        [TypeConverter(typeof(OnboardPointTypeConverter))]
        [PropertyFeel("list")]
        [System.Xml.Serialization.XmlIgnore]
        public virtual string OnboardPoint5String
        {
            get
            {
                return OnboardPointTypeOptions.ConvertToString(m_OnboardPoint5);
            }
            set
            {
                m_OnboardPoint5 = OnboardPointTypeOptions.ConvertFromString(value);
            }
        }

        private OnboardPointTypes m_OnboardPoint6 = OnboardPointTypes.ThreeState12K;

        [Browsable(false)]
        public virtual OnboardPointTypes OnboardPoint6
        {
            get
            {
                return m_OnboardPoint6;
            }
            set
            {
                m_OnboardPoint6 = value;
            }
        }

        /// <summary>
        /// XmlIgnore here is the same attribute as the fully qualified
        /// System.Xml.Serialization.XmlIgnore used above; the using directive lets the short name
        /// resolve to it.
        /// </summary>
        [TypeConverter(typeof(OnboardPointTypeConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string OnboardPoint6String
        {
            get
            {
                return OnboardPointTypeOptions.ConvertToString(m_OnboardPoint6);
            }
            set
            {
                m_OnboardPoint6 = OnboardPointTypeOptions.ConvertFromString(value);
            }
        }

        private OnboardPointTypes m_OnboardPoint7 = OnboardPointTypes.ThreeState12K;

        [Browsable(false)]
        public virtual OnboardPointTypes OnboardPoint7
        {
            get
            {
                return m_OnboardPoint7;
            }
            set
            {
                m_OnboardPoint7 = value;
            }
        }

        [TypeConverter(typeof(OnboardPointTypeConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string OnboardPoint7String
        {
            get
            {
                return OnboardPointTypeOptions.ConvertToString(m_OnboardPoint7);
            }
            set
            {
                m_OnboardPoint7 = OnboardPointTypeOptions.ConvertFromString(value);
            }
        }

        private OnboardPointTypes m_OnboardPoint8 = OnboardPointTypes.ThreeState12K;

        [Browsable(false)]
        public virtual OnboardPointTypes OnboardPoint8
        {
            get
            {
                return m_OnboardPoint8;
            }
            set
            {
                m_OnboardPoint8 = value;
            }
        }

        [TypeConverter(typeof(OnboardPointTypeConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string OnboardPoint8String
        {
            get
            {
                return OnboardPointTypeOptions.ConvertToString(m_OnboardPoint8);
            }
            set
            {
                m_OnboardPoint8 = OnboardPointTypeOptions.ConvertFromString(value);
            }
        }


        #endregion

		#region port properties

        /******** Get Onboard Points *********/

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual GenericLogicalPort TamperPort
        {
            // Each port accessor is hidden from the grid, skipped by ReflectionIgnore and left out
            // of XML. It is a computed lookup rather than stored state, and the ports themselves
            // live in PortListPP.
            get
            {
                // Finds the first port at StaticPosition 8 and casts it with as. The result is
                // null if no port holds that position or if the port found is not a
                // GenericLogicalPort. The serializer constructor adds no ports, so this returns
                // null until PortListPP holds a port at 8.
                return PortListPP.Find(p => (p.StaticPosition == 8)) as GenericLogicalPort;
            }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual PointPort BISPort
        {
            get
            {
                // Position 42 is the BIS port added by AddBISPort. Its number lies out of
                // sequence, above the outputs at 37 to 41.
                return PortListPP.Find(p => (p.StaticPosition == 42)) as PointPort;
            }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual PointPort PointPort1A
        {
            get
            {
                // The sensor inputs sit at positions 9, 12, 15, 18, 21, 24, 27 and 30, three
                // apart. PointPort1A through PointPort8A map to them in that order, matching the
                // constructor.
                return PortListPP.Find(p => (p.StaticPosition == 9)) as PointPort;
            }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual PointPort PointPort2A
        {
            get
            {
                return PortListPP.Find(p => (p.StaticPosition == 12)) as PointPort;
            }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual PointPort PointPort3A
        {
            get
            {
                return PortListPP.Find(p => (p.StaticPosition == 15)) as PointPort;
            }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual PointPort PointPort4A
        {
            get
            {
                return PortListPP.Find(p => (p.StaticPosition == 18)) as PointPort;
            }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual PointPort PointPort5A
        {
            get
            {
                return PortListPP.Find(p => (p.StaticPosition == 21)) as PointPort;
            }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual PointPort PointPort6A
        {
            get
            {
                return PortListPP.Find(p => (p.StaticPosition == 24)) as PointPort;
            }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual PointPort PointPort7A
        {
            get
            {
                return PortListPP.Find(p => (p.StaticPosition == 27)) as PointPort;
            }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual PointPort PointPort8A
        {
            get
            {
                return PortListPP.Find(p => (p.StaticPosition == 30)) as PointPort;
            }
        }

        /******** Get Onboard Outputs ********/
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual OutputPort FirstOutputPort
        {
            get
            {
                // The outputs occupy consecutive positions 37 to 41. FirstOutputPort is 37 and
                // FifthOutputPort is 41, the port PopulateDefaultPorts fills with an LED output
                // device.
                return PortListPP.Find(p => (p.StaticPosition == 37)) as OutputPort;
            }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual OutputPort SecondOutputPort
        {
            get
            {
                return PortListPP.Find(p => (p.StaticPosition == 38)) as OutputPort;
            }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual OutputPort ThirdOutputPort
        {
            get
            {
                return PortListPP.Find(p => (p.StaticPosition == 39)) as OutputPort;
            }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual OutputPort FourthOutputPort
        {
            get
            {
                return PortListPP.Find(p => (p.StaticPosition == 40)) as OutputPort;
            }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual OutputPort FifthOutputPort
        {
            get
            {
                return PortListPP.Find(p => (p.StaticPosition == 41)) as OutputPort;
            }
        }
        #endregion

		#region constructors

        /// <summary>
        /// Protected constructor to satisfy serializer
        /// </summary>
        protected OnboardDDIFDevice()
        {

        }
        /// <summary>
        /// Adds the BIS PointPort at position 42; the public constructor calls it once. The
        /// position lookups return the first match that Find meets, so a second port added at 42
        /// would not be reachable through BISPort.
        /// </summary>
        public void AddBISPort()
        {
            Port port = null;

            // 42 - Onboard BIS Input
            port = new PointPort(GlobalizedResourceManager.GetString("OnboardBISPortName"),
                "Point", OnboardDDIFDevice.OnboardBISDeviceID, 42);
            AddPort(port);

        }
        /// <summary>
        /// Builds the onboard port set in a fixed order: tamper 8, BIS 42, the sensor inputs 9 to
        /// 30, then the outputs 37 to 41. This call order differs from the StaticPosition order,
        /// which is why the accessor properties search by position rather than by index.
        /// </summary>
        public OnboardDDIFDevice(string name, MapSecurityPanel panel,
			string deviceFile, int portSpeed, string portInterface)
            : base(name, Device.DeviceTypes.OnboardDDIF, panel, deviceFile, portInterface)
		{
			// Assign the parameters
            m_PortSpeed = portSpeed;

			//////////////////// Create and Attach Ports ////////////////////
			Port port = null;

            ///////////////////// Onboard Input Points ////////////////////

            // 8 - Onboard Tamper Input
            port = new GenericLogicalPort(GlobalizedResourceManager.GetString("OnboardTamperSwitchPortName"),
                "Point", OnboardTamperSwitchDeviceID, 8);
            // The tamper port is a GenericLogicalPort, not a PointPort, and TamperPort casts to
            // that type. Building a different type here would make TamperPort return null and
            // PopulateDefaultPorts fail on it.
            AddPort(port);

            // Calling this here adds the BIS port before the sensor inputs, even though its
            // position number is the highest.
            AddBISPort();
            // 9 - Input Sensor Channel 1
			port = new PointPort(GlobalizedResourceManager.GetString("OnboardSensorLoop1PortName"),
				"Point", OnboardChannel1ADeviceID, 9);
			AddPort(port);

            // 12 - Input Sensor Channel 2
			port = new PointPort(GlobalizedResourceManager.GetString("OnboardSensorLoop2PortName"),
				"Point", OnboardChannel2ADeviceID, 12);
			AddPort(port);

            // 15 - Input Sensor Channel 3
			port = new PointPort(GlobalizedResourceManager.GetString("OnboardSensorLoop3PortName"),
				"Point", OnboardChannel3ADeviceID, 15);
			AddPort(port);

            // 18 - Input Sensor Channel 4
			port = new PointPort(GlobalizedResourceManager.GetString("OnboardSensorLoop4PortName"),
				"Point", OnboardChannel4ADeviceID, 18);
			AddPort(port);

            // 21 - Input Sensor Channel 5
			port = new PointPort(GlobalizedResourceManager.GetString("OnboardSensorLoop5PortName"),
				"Point", OnboardChannel5ADeviceID, 21);
			AddPort(port);

            // 24 - Input Sensor Channel 6
			port = new PointPort(GlobalizedResourceManager.GetString("OnboardSensorLoop6PortName"),
				"Point", OnboardChannel6ADeviceID, 24);
			AddPort(port);

            // 27 - Input Sensor Channel 7
			port = new PointPort(GlobalizedResourceManager.GetString("OnboardSensorLoop7PortName"),
				"Point", OnboardChannel7ADeviceID, 27);
			AddPort(port);

            // 30 - Input Sensor Channel 8
			port = new PointPort(GlobalizedResourceManager.GetString("OnboardSensorLoop8PortName"),
						"Point", OnboardChannel8ADeviceID, 30);
			AddPort(port);

			///////////// Onboard Outputs - NAC1 //NAC2 //relays ////////////////
			OutputPort outPort;
			// 37 - Output 1
			outPort =
				new OutputPort(GlobalizedResourceManager.GetString("OnboardOutput1PortName"),
				"Output", OnboardOutput1DeviceID, 37);
			// Each of the five output ports gets the same four allowed types: LED, bell, control
			// and strobe output devices. SetSupportedDeviceTypes lists the device's types as a
			// whole and is a separate list from these per-port ones.
			outPort.AddAllowedDeviceType(typeof(LEDOutputDevice));
			outPort.AddAllowedDeviceType(typeof(BellOutputDevice));
			outPort.AddAllowedDeviceType(typeof(ControlOutputDevice));
			outPort.AddAllowedDeviceType(typeof(StrobeOutputDevice));
			AddPort(outPort);

			// 38 - Output 2
			outPort =
				new OutputPort(GlobalizedResourceManager.GetString("OnboardOutput2PortName"),
					"Output", OnboardOutput2DeviceID, 38);
			outPort.AddAllowedDeviceType(typeof(LEDOutputDevice));
			outPort.AddAllowedDeviceType(typeof(BellOutputDevice));
			outPort.AddAllowedDeviceType(typeof(ControlOutputDevice));
			outPort.AddAllowedDeviceType(typeof(StrobeOutputDevice));
			AddPort(outPort);

			// 39 - Output 3
			outPort =
				new OutputPort(GlobalizedResourceManager.GetString("OnboardRelay1PortName"),
					"Output", OnboardOutput3DeviceID, 39);
			outPort.AddAllowedDeviceType(typeof(LEDOutputDevice));
			outPort.AddAllowedDeviceType(typeof(BellOutputDevice));
			outPort.AddAllowedDeviceType(typeof(ControlOutputDevice));
			outPort.AddAllowedDeviceType(typeof(StrobeOutputDevice));
			AddPort(outPort);

			// 40 - Output 4
			outPort =
				new OutputPort(GlobalizedResourceManager.GetString("OnboardRelay2PortName"),
					"Output", OnboardOutput4DeviceID, 40);
			outPort.AddAllowedDeviceType(typeof(LEDOutputDevice));
			outPort.AddAllowedDeviceType(typeof(BellOutputDevice));
			outPort.AddAllowedDeviceType(typeof(ControlOutputDevice));
			outPort.AddAllowedDeviceType(typeof(StrobeOutputDevice));
			AddPort(outPort);

			// 41 - Output 5
			outPort =
				new OutputPort(GlobalizedResourceManager.GetString("OnboardAuxPortName"),
					"Output", OnboardOutput5DeviceID, 41);
			outPort.AddAllowedDeviceType(typeof(LEDOutputDevice));
			outPort.AddAllowedDeviceType(typeof(BellOutputDevice));
			outPort.AddAllowedDeviceType(typeof(ControlOutputDevice));
			outPort.AddAllowedDeviceType(typeof(StrobeOutputDevice));
			// Output 5 is the port PopulateDefaultPorts fills with the default aux LED device.
			// FifthOutputPort finds it only while it stays at position 41 and remains an
			// OutputPort.
			AddPort(outPort);
		}

        #endregion

		#region Device-Required Methods

        /// <summary>
        /// Specifies the list of Types that define the supported devices on this panel.
        /// Called by Device class constructor.
        /// </summary>
        protected override void SetSupportedDeviceTypes()
        {
            // If the base constructor calls this method, as the summary says, it runs before this
            // class's constructor body. At that point m_PortSpeed is still 0 and no onboard ports
            // exist yet, so nothing here may depend on them.
            SupportedDeviceTypes.Add(typeof(PointDevice));
            SupportedDeviceTypes.Add(typeof(LEDOutputDevice));
            SupportedDeviceTypes.Add(typeof(BellOutputDevice));
            SupportedDeviceTypes.Add(typeof(ControlOutputDevice));
            SupportedDeviceTypes.Add(typeof(StrobeOutputDevice));
            SupportedDeviceTypes.Add(typeof(SpeakerOutputDevice));
            SupportedDeviceTypes.Add(typeof(TamperDevice));
            SupportedDeviceTypes.Add(typeof(BISDevice));
            SupportedDeviceTypes.Add(typeof(KeySwitchDevice)); 
        }

        /// <summary>
        /// Connects the onboard device to the onboard port and adds it to the port list.
        /// </summary>
        /// <param name="port">Must be an OnboardDDIFPort</param>
        public override void ConnectTo(Port port)
        {
            // Onboard ports go straight to ConnectToPort, and every other port type falls back to
            // the inherited ConnectTo.
            if (port is OnboardDDIFPort)
            {
                ConnectToPort(port);
            }
            else
            {
                base.ConnectTo(port);
            }
        }
        /// <summary>
        /// Creates the default BIS device only when BISPort has no connected device, so repeated
        /// calls leave an existing device in place. BISPort is read without a null check, so a port
        /// must exist at position 42.
        /// </summary>
        public void AddBISDevice()
        {
            if(BISPort.ConnectedDevice == null)
            {
                BISDevice bisDevice;
                // Unlike the tamper and aux devices, this device keeps its resource-string name
                // and is never passed through GenerateNewDeviceName.
                bisDevice = new BISDevice(GlobalizedResourceManager.GetString("OnboardBISPortName"), Panel);
                bisDevice.ConnectTo(BISPort);
                // The area is taken from Panel.ControlPanelArea after the device is connected, so
                // this line needs a panel to be present.
                bisDevice.Area = Panel.ControlPanelArea;
                // The SIID is a fixed literal assigned as the last step, after the connection and
                // the area, rather than a value derived from the port.
                bisDevice.SIID = "1.1.System.7.1";

            }

        }
        /// <summary>
        /// Populates the default ports on this device. Should be done immediately after the default device is created.
        /// </summary>
        public override void PopulateDefaultPorts()
        {
            // Each default device is guarded by a ConnectedDevice == null check, so running this
            // again after the ports are filled adds nothing. TamperPort and FifthOutputPort are
            // dereferenced directly, so both ports must resolve.
            if (TamperPort.ConnectedDevice == null)
            {
                TamperDevice tamperDevice;
                tamperDevice = new TamperDevice(GlobalizedResourceManager.GetString("OnboardTamperSwitchDeviceName"), Panel);
                if (Panel != null)
                {
                    // With a panel, the resource-string name is replaced by one the panel
                    // generates from the device; without a panel, the resource name stays.
                    tamperDevice.Name = Panel.GenerateNewDeviceName(tamperDevice);
                }
                tamperDevice.ConnectTo(TamperPort);
                // The area is assigned after ConnectTo and, unlike the naming above, reads Panel
                // without a guard.
                tamperDevice.Area = Panel.ControlPanelArea;
            }
            // The BIS default is created second, through the same helper that can also be called
            // on its own.
            AddBISDevice();
            if (FifthOutputPort.ConnectedDevice == null)
            {
                OutputDevice device;
                device = new LEDOutputDevice(GlobalizedResourceManager.GetString("OnboardAuxDeviceName"), Panel);
                if (Panel != null)
                {

                    device.Name = Panel.GenerateNewDeviceName(device);
                }
                // The aux LED output starts with a steady activation pattern and ignores the
                // silent alarm rule. No area is assigned to it here, unlike the tamper and BIS
                // devices.
                device.DefaultActivation = OutputPatternTypes.Steady;
                device.SilentAlarmRule = OutputSilentRuleTypes.Ignore;
                device.ConnectTo(FifthOutputPort); 
            }

        }

        /// <summary>
        /// Determines the lock-status of the port. If true is returned, the port may not be deleted.
        /// </summary>
        /// <param name="port">Port whose lock-status is being queried</param>
        /// <returns>True if the port cannot be deleted, false if the port may be deleted</returns>
        public override bool PortShouldBeLocked(Port port)
        {
            // Only the tamper and BIS ports are reported as locked; sensor and output ports may be
            // deleted. Comparison uses the port's Equals against each lookup result.
            return (port.Equals(TamperPort) || port.Equals(BISPort));
        }

        #endregion
    }
}
