using log4net;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;
using System.Reflection;
using System.Drawing.Design;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// This class represents the property items and behaviors of ATG 420 
    /// </summary>
    public class ATG420Device : PortedDevice, ILSNDevice, ICaldelioExpander, IContainsManagedItems
    {

        #region Private Members

        /// <summary>
        /// Used to store the list of all connected red led device
        /// </summary>
        private List<LEDOutputDeviceforATG420> m_RedLEDListPP = new List<LEDOutputDeviceforATG420>();

        /// <summary>
        /// Used to store the list of all connected green led device
        /// </summary>
        private List<LEDOutputDeviceforATG420> m_GreenLEDListPP = new List<LEDOutputDeviceforATG420>();

        /// <summary>
        /// Used to store the list of all connected yellow led device
        /// </summary>
        private List<LEDOutputDeviceforATG420> m_YellowLEDListPP = new List<LEDOutputDeviceforATG420>();

        /// <summary>
        /// Used to enable or disable the acoustic alarm
        /// </summary>
        private bool m_BuzzerActivity;

        #endregion

        #region Constructors

        /// <summary>
        /// Initialized a new instance of the <c>ATG420Device</c> for deserializing.
        /// </summary>
        protected ATG420Device() { }  //protected because not to be used by the client

        /// <summary>
        /// Initialized a new instance of the <c>ATG420Device</c> class.
        /// </summary>
        public ATG420Device(string name, MapSecurityPanel panel)
            : base(name, DeviceTypes.Coupler, panel)
        {
            // The same local is reused for each of the 32 ports; once AddPort has run, each port
            // belongs to the device's port list.
            CALDELIOOutputPort op = null;

            // Creates outputs 1 to 32, one LED per output. The loop index becomes the port's
            // position, which the LED01Port to LED32Port properties look up, so the range here and
            // those properties must stay in step.
            for (int i = 1; i <= 32; i++)
            {
                // The display name takes the port number from the localized format string. For
                // example, i = 7 gives that format filled with 7. "Output" and "02" are passed the
                // same way for every port.
                op = new CALDELIOOutputPort(
                        string.Format(GlobalizedResourceManager.GetString("ATx100OutputLEDPortName"), i),
                        "Output",
                        "02",
                        i
                    );

                // Only the ATG 420 LED output type may be attached to these ports, so the colour
                // lists below only need to check for that type.
                op.AddAllowedDeviceType(typeof(LEDOutputDeviceforATG420));

                // Registers the port with the base device, so it appears in PortListPP and in
                // GetOutputPortList.
                AddPort(op);
            }

        }

        #endregion

        #region Property Items

        /// <summary>
        /// Get or set the red led list
        /// </summary>
        [Editor(typeof(ListManagementEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(ATGDeviceLEDConverter))]
        [XmlIgnoreAttribute()]
        public virtual List<LEDOutputDeviceforATG420> RedLEDListPP
        {
            // The red list is rebuilt from the ports on every read rather than kept as separate
            // state. The LED's colour on its port is what decides which list it belongs to.
            get
            {
                // Clears the list before filling it, so repeated reads do not add the same LED
                // twice. The same list instance is returned each time, so a caller holding an
                // earlier result sees it change.
                m_RedLEDListPP.Clear();
                // Only the first connected device of each port is looked at. A port with no device
                // is skipped because of the Count check.
                foreach (Port port in this.PortListPP)
                {
                    // The type test and the Count check come before the index, so an empty port
                    // never throws.
                    if (port.ConnectedDeviceList.Count > 0 && port.ConnectedDeviceList[0] is LEDOutputDeviceforATG420)
                    {
                        LEDOutputDeviceforATG420 led = port.ConnectedDeviceList[0] as LEDOutputDeviceforATG420;
                        // An LED whose colour is green or yellow is left out here and shows up in
                        // that colour's list instead.
                        if (led != null && led.LEDColor == ATG420LEDTypes.red)
                        {
                            m_RedLEDListPP.Add(led);
                        }
                    }
                }

                // The list follows port order, so LEDs come out in output order 1 to 32.
                return m_RedLEDListPP;
            }
            // Setting the list recolours every LED in it to red. This is how the list editor moves
            // an LED between colours. The next read rebuilds the list from the ports, so it
            // ignores any list passed in here.
            set
            {
                m_RedLEDListPP = value;
                // A null value makes this foreach throw. An empty list changes nothing.
                foreach (LEDOutputDeviceforATG420 device in m_RedLEDListPP)
                {
                    device.LEDColor = ATG420LEDTypes.red;
                }
            }
        }

        /// <summary>
        /// Get or set the Green Led list
        /// </summary>
        [Editor(typeof(ListManagementEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(ATGDeviceLEDConverter))]
        [XmlIgnoreAttribute()]
        public virtual List<LEDOutputDeviceforATG420> GreenLEDListPP
        {
            // Works the same way as RedLEDListPP but for green: it is rebuilt from the first
            // device on each port each time it is read.
            get
            {
                // Cleared first so the shared instance does not collect duplicates over repeated
                // reads.
                m_GreenLEDListPP.Clear();
                foreach (Port port in this.PortListPP)
                {
                    if (port.ConnectedDeviceList.Count > 0 && port.ConnectedDeviceList[0] is LEDOutputDeviceforATG420)
                    {
                        LEDOutputDeviceforATG420 led = port.ConnectedDeviceList[0] as LEDOutputDeviceforATG420;
                        // Only LEDs whose colour is green are included.
                        if (led != null && led.LEDColor == ATG420LEDTypes.green)
                        {
                            m_GreenLEDListPP.Add(led);
                        }
                    }

                }

                return m_GreenLEDListPP;
            }
            set
            {
                // Assigning a list makes every LED in it green, and it leaves the red and yellow
                // lists. The next get rebuilds from the ports.
                m_GreenLEDListPP = value;
                foreach (LEDOutputDeviceforATG420 device in m_GreenLEDListPP)
                {
                    device.LEDColor = ATG420LEDTypes.green;
                }
            }
        }

        /// <summary>
        /// get or set the yellow led list
        /// </summary>
        [Editor(typeof(ListManagementEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(ATGDeviceLEDConverter))]
        [XmlIgnoreAttribute()]
        public virtual List<LEDOutputDeviceforATG420> YellowLEDListPP
        {
            // Works the same way as the red and green lists but for yellow. Each read rebuilds the
            // list from the ports.
            get
            {
                // Cleared first so the shared instance does not collect duplicates over repeated
                // reads.
                m_YellowLEDListPP.Clear();
                foreach (Port port in this.PortListPP)
                {
                    if (port.ConnectedDeviceList.Count > 0 && port.ConnectedDeviceList[0] is LEDOutputDeviceforATG420)
                    {
                        LEDOutputDeviceforATG420 led = port.ConnectedDeviceList[0] as LEDOutputDeviceforATG420;
                        // Only LEDs whose colour is yellow are included.
                        if (led != null && led.LEDColor == ATG420LEDTypes.yellow)
                        {
                            m_YellowLEDListPP.Add(led);
                        }
                    }
                }
                return m_YellowLEDListPP;
            }
            set
            {
                // Assigning a list makes each LED in it yellow, so setting a colour list is how
                // colours are changed.
                m_YellowLEDListPP = value;
                foreach (LEDOutputDeviceforATG420 device in m_YellowLEDListPP)
                {
                    device.LEDColor = ATG420LEDTypes.yellow;
                }
            }
        }

        /// <summary>
        /// Get or set the audible alarm flag
        /// </summary>
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs("", "")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool BuzzerActivity
        {
            // This is a plain flag with no side effects. The property grid shows it as a checkbox.
            get { return m_BuzzerActivity; }
            set { m_BuzzerActivity = value; }
        }

        /// <summary>
        /// return true if this device requires to be reset after editing
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override bool NeedsResetCommand
        {
            // This is always true, so every edit to this device is marked as needing a reset.
            get { return true; }
        }

        /// <summary>
        /// Returns Port 1 as CALDELIOOutputPort
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort LED01Port { get { return PortListPP.Find(op => op.StaticPosition == (int)1) as CALDELIOOutputPort; } }

        /// <summary>
        /// Returns Port 2 as CALDELIOOutputPort
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort LED02Port { get { return PortListPP.Find(op => op.StaticPosition == (int)2) as CALDELIOOutputPort; } }

        /// <summary>
        /// Returns Port 3 as CALDELIOOutputPort
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort LED03Port { get { return PortListPP.Find(op => op.StaticPosition == (int)3) as CALDELIOOutputPort; } }

        /// <summary>
        /// Returns Port 4 as CALDELIOOutputPort
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort LED04Port { get { return PortListPP.Find(op => op.StaticPosition == (int)4) as CALDELIOOutputPort; } }

        /// <summary>
        /// Returns Port 5 as CALDELIOOutputPort
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort LED05Port { get { return PortListPP.Find(op => op.StaticPosition == (int)5) as CALDELIOOutputPort; } }

        /// <summary>
        /// Returns Port 6 as CALDELIOOutputPort
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort LED06Port { get { return PortListPP.Find(op => op.StaticPosition == (int)6) as CALDELIOOutputPort; } }

        /// <summary>
        /// Returns Port 7 as CALDELIOOutputPort
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort LED07Port { get { return PortListPP.Find(op => op.StaticPosition == (int)7) as CALDELIOOutputPort; } }

        /// <summary>
        /// Returns Port 8 as CALDELIOOutputPort
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort LED08Port { get { return PortListPP.Find(op => op.StaticPosition == (int)8) as CALDELIOOutputPort; } }

        /// <summary>
        /// Returns Port 9 as CALDELIOOutputPort
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort LED09Port { get { return PortListPP.Find(op => op.StaticPosition == (int)9) as CALDELIOOutputPort; } }

        /// <summary>
        /// Returns Port 10 as CALDELIOOutputPort
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort LED10Port { get { return PortListPP.Find(op => op.StaticPosition == (int)10) as CALDELIOOutputPort; } }

        /// <summary>
        /// Returns Port 11 as CALDELIOOutputPort
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort LED11Port { get { return PortListPP.Find(op => op.StaticPosition == (int)11) as CALDELIOOutputPort; } }

        /// <summary>
        /// Returns Port 12 as CALDELIOOutputPort
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort LED12Port { get { return PortListPP.Find(op => op.StaticPosition == (int)12) as CALDELIOOutputPort; } }

        /// <summary>
        /// Returns Port 13 as CALDELIOOutputPort
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort LED13Port { get { return PortListPP.Find(op => op.StaticPosition == (int)13) as CALDELIOOutputPort; } }

        /// <summary>
        /// Returns Port 14 as CALDELIOOutputPort
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort LED14Port { get { return PortListPP.Find(op => op.StaticPosition == (int)14) as CALDELIOOutputPort; } }

        /// <summary>
        /// Returns Port 15 as CALDELIOOutputPort
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort LED15Port { get { return PortListPP.Find(op => op.StaticPosition == (int)15) as CALDELIOOutputPort; } }

        /// <summary>
        /// Returns Port 16 as CALDELIOOutputPort
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort LED16Port { get { return PortListPP.Find(op => op.StaticPosition == (int)16) as CALDELIOOutputPort; } }

        /// <summary>
        /// Returns Port 17 as CALDELIOOutputPort
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort LED17Port { get { return PortListPP.Find(op => op.StaticPosition == (int)17) as CALDELIOOutputPort; } }

        /// <summary>
        /// Returns Port 18 as CALDELIOOutputPort
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort LED18Port { get { return PortListPP.Find(op => op.StaticPosition == (int)18) as CALDELIOOutputPort; } }

        /// <summary>
        /// Returns Port 19 as CALDELIOOutputPort
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort LED19Port { get { return PortListPP.Find(op => op.StaticPosition == (int)19) as CALDELIOOutputPort; } }

        /// <summary>
        /// Returns Port 20 as CALDELIOOutputPort
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort LED20Port { get { return PortListPP.Find(op => op.StaticPosition == (int)20) as CALDELIOOutputPort; } }

        /// <summary>
        /// Returns Port 21 as CALDELIOOutputPort
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort LED21Port { get { return PortListPP.Find(op => op.StaticPosition == (int)21) as CALDELIOOutputPort; } }

        /// <summary>
        /// Returns Port 22 as CALDELIOOutputPort
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort LED22Port { get { return PortListPP.Find(op => op.StaticPosition == (int)22) as CALDELIOOutputPort; } }

        /// <summary>
        /// Returns Port 23 as CALDELIOOutputPort
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort LED23Port { get { return PortListPP.Find(op => op.StaticPosition == (int)23) as CALDELIOOutputPort; } }

        /// <summary>
        /// Returns Port 24 as CALDELIOOutputPort
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort LED24Port { get { return PortListPP.Find(op => op.StaticPosition == (int)24) as CALDELIOOutputPort; } }

        /// <summary>
        /// Returns Port 25 as CALDELIOOutputPort
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort LED25Port { get { return PortListPP.Find(op => op.StaticPosition == (int)25) as CALDELIOOutputPort; } }

        /// <summary>
        /// Returns Port 26 as CALDELIOOutputPort
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort LED26Port { get { return PortListPP.Find(op => op.StaticPosition == (int)26) as CALDELIOOutputPort; } }

        /// <summary>
        /// Returns Port 27 as CALDELIOOutputPort
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort LED27Port { get { return PortListPP.Find(op => op.StaticPosition == (int)27) as CALDELIOOutputPort; } }

        /// <summary>
        /// Returns Port 28 as CALDELIOOutputPort
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort LED28Port { get { return PortListPP.Find(op => op.StaticPosition == (int)28) as CALDELIOOutputPort; } }

        /// <summary>
        /// Returns Port 29 as CALDELIOOutputPort
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort LED29Port { get { return PortListPP.Find(op => op.StaticPosition == (int)29) as CALDELIOOutputPort; } }

        /// <summary>
        /// Returns Port 30 as CALDELIOOutputPort
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort LED30Port { get { return PortListPP.Find(op => op.StaticPosition == (int)30) as CALDELIOOutputPort; } }

        /// <summary>
        /// Returns Port 31 as CALDELIOOutputPort
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort LED31Port { get { return PortListPP.Find(op => op.StaticPosition == (int)31) as CALDELIOOutputPort; } }

        /// <summary>
        /// Returns Port 32 as CALDELIOOutputPort
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual CALDELIOOutputPort LED32Port { get { return PortListPP.Find(op => op.StaticPosition == (int)32) as CALDELIOOutputPort; } }

        #endregion

        #region Properties

        /// <summary>
        /// Get or set the Loop Current
        /// </summary>
        [ReadOnly(true)]
        public decimal LoopCurrent
        {
            // Returns the fixed consumption of 3.85 declared at the end of the class.
            get { return LoopCurrentConsumption; }
            // The setter exists so the property can be bound, but it discards the value. The
            // current is fixed for this device type.
            set { /* No Action */ }
        }

        /// <summary>
        /// Get value of because of fixed device is caldelio category unclassified.
        /// </summary>
        [ReadOnly(true)]
        public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
        {
            // This is a constant. The device always reports the Unclassified category.
            get { return CALDELIODeviceCategoryTypes.Unclassified; }
        }

        /// <summary>
        /// Gets the number of managed items of this device.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual int ManagedItemCount
        {
            get
            {
                // The count is delegated to the shared helper each time it is read, so it is not
                // cached.
                return ManagedItemHelper.GetManagedItemCount(this);
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Populates the list of device types that can be connected to this device
        /// </summary>
        protected override void SetSupportedDeviceTypes()
        {
             // This must list the same LED type that each port allows in the constructor;
             // otherwise population or connection would not line up.
             SupportedDeviceTypes.Add(typeof(LEDOutputDeviceforATG420));
        }

        /// <summary>
        /// Gets the Type Identifier for this Device Type on the VALMEMEX Serial Interface (Type = 0x03)
        /// </summary>
        [Browsable(false)]
        public override byte DeviceTypeIdentifier
        {
            // This is the fixed byte for this device type on the serial interface. It is always
            // 0x03.
            get { return (byte)0x03; }
        }

        /// <summary>
        /// Gets the Device Type (SI Type) on the Serial Interface
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override string SIType
        {
            // The device identifies itself as a module, not a point, on the serial interface.
            get { return "Module"; }
        }

        /// <summary>
        /// Connects this device to the specified Port of another Device.
        /// </summary>
        /// <param name="port">The Port of the Device (e.g. Panel) on which this Device is connected.</param>
        public override void ConnectTo(Port port)
        {
            // An CALDELIO port is a logical connection and goes through ConnectToPort. Any other port
            // goes to the base physical connection.
            if (port is CALDELIOPort)
            {
                // Connecting logical PUs
                ConnectToPort(port);
            }
            else
            {
                // Connecting physical devices
                base.ConnectTo(port);
            }
        }

        /// <summary>
        /// Checks all ports and populates them with the default device
        /// </summary>
        public override void PopulateDefaultPorts()
        {
            // Fills only the output ports that are empty. Ports that already have a device keep
            // it, so running this twice adds nothing.
            foreach (Port port in this.GetOutputPortList())
            {
                OutputPort op = port as OutputPort;
                // A port that is not an OutputPort, or that already has a connected device, is
                // skipped.
                if (op != null && op.ConnectedDevice == null)
                {
                    // Each empty port gets a new LED created with the default display name for the
                    // type.
                    LEDOutputDeviceforATG420 device = new LEDOutputDeviceforATG420(
                        DisplayInfo.GetDisplayName(typeof(LEDOutputDeviceforATG420)), Panel);

                    // Without a panel the default display name is kept; unique names only come
                    // from the panel.
                    if (this.Panel != null)
                    {
                        device.Name = this.Panel.GenerateNewDeviceName(device);
                    }

                    // The device is connected after naming, so it joins the port under its final
                    // name.
                    device.ConnectTo(op);
                }
            }
        }

        #endregion




        /// <summary>
        /// Indicates the loop current consumption of ATG420 device.
        /// </summary>
        private static readonly decimal LoopCurrentConsumption = 3.85M;
    }
}
