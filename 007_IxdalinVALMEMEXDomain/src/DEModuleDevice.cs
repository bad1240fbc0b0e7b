/*
 * Models a module with a fixed set of ports, each found again by its static position rather than
 * by its place in the port list. The public constructor builds two open-collector outputs, three
 * NAC outputs, a communicator port, seven more outputs through AddNewOutputports and a printer
 * port, in that order, and then hooks the printer port's events. A printer attached to that port
 * becomes the default printer of any connected keypad that has none. It is cleared again when the
 * printer is removed or the module disconnects. Validate adds serial-number checks and checks that
 * depend on the settings set, and it does so only while the module is connected to a panel.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Xml.Serialization;
using Ixdalin.Utilities.Reflection;
using log4net;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    public class DEModuleDevice : PortedDevice
    {

        #region Constants

        /// <summary>
        /// Device IDs and static positions go in pairs: each port built by the constructor or by
        /// AddNewOutputports takes one ID and one position. For example, NAC1DeviceID goes with
        /// FirstNACStaticPosition 4.
        /// </summary>
        public const string OpenCollector1DeviceID = "0x020001";
        public const string OpenCollector2DeviceID = "0x020002";
        public const string NAC1DeviceID = "0x020003";
        public const string NAC2DeviceID = "0x020004";
        public const string NAC3DeviceID = "0x020005";
        public const string CommunicatorDeviceID = "0x01000D";
        public const string PrinterDeviceID = "0x150099";
        /// <summary>
        /// Positions 2 to 14 run without a gap across the open collectors, NACs, extra outputs and
        /// communicator, while the printer sits apart at 999.
        /// </summary>
        public const int FirstOpenCollectorStaticPosition = 2;
        public const int SecondOpenCollectorStaticPosition = 3;
        public const int FirstNACStaticPosition = 4;
        public const int SecondNACStaticPosition = 5;
        public const int ThirdNACStaticPosition = 6;
        public const int CommunicatorStaticPosition = 14;
        public const int PrinterStaticPosition = 999;
        /// <summary>
        /// The seven extra outputs take positions 7 to 13, between the last NAC at 6 and the
        /// communicator at 14. Their IDs continue in sequence from NAC3DeviceID.
        /// </summary>
        public const string Output1DeviceID = "0x020006";
        public const string Output2DeviceID = "0x020007";
        public const string Output3DeviceID = "0x020008";
        public const string Output4DeviceID = "0x020009";
        public const string Output5DeviceID = "0x02000A";
        public const string Output6DeviceID = "0x02000B";
        public const string Output7DeviceID = "0x02000C";
        public const int Output1StaticPosition = 7;
        public const int Output2StaticPosition = 8;
        public const int Output3StaticPosition = 9;
        public const int Output4StaticPosition = 10;
        public const int Output5StaticPosition = 11;
        public const int Output6StaticPosition = 12;
        public const int Output7StaticPosition = 13;

        #endregion

        #region Properties

        #region Ports

        #region Output 1

        /// <summary>
        /// Each port accessor searches PortListPP on every read for the port whose StaticPosition
        /// matches. Find returns null when none matches, and the as cast also gives null when the
        /// port at that position is not an OutputPort. The attributes keep these lookups out of the
        /// property grid, reflection handling and XML serialization.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual OutputPort FirstOpenCollectorPort { get { return PortListPP.Find(p => p.StaticPosition == FirstOpenCollectorStaticPosition) as OutputPort; } }

        #endregion

        #region Output 2

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual OutputPort SecondOpenCollectorPort { get { return PortListPP.Find(p => p.StaticPosition == SecondOpenCollectorStaticPosition) as OutputPort; } }

        #endregion

        #region NAC 1

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual OutputPort FirstNACPort { get { return PortListPP.Find(p => p.StaticPosition == FirstNACStaticPosition) as OutputPort; } }

        #endregion

        #region NAC 2

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual OutputPort SecondNACPort { get { return PortListPP.Find(p => p.StaticPosition == SecondNACStaticPosition) as OutputPort; } }

        #endregion

        #region NAC 3

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual OutputPort ThirdNACPort { get { return PortListPP.Find(p => p.StaticPosition == ThirdNACStaticPosition) as OutputPort; } }

        #endregion

        #region Communicator

        /// <summary>
        /// This is the same position lookup cast to CommunicationsPort, so it is null if the port
        /// at position 14 is of another type.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual CommunicationsPort CommunicatorPort { get { return PortListPP.Find(p => p.StaticPosition == CommunicatorStaticPosition) as CommunicationsPort; } }

        #endregion

        #region Printer

        /// <summary>
        /// This is cast to PrinterPort. InitializeEventHandlersOnPorts, ConnectTo and Disconnect
        /// all read it.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual PrinterPort PrinterPort { get { return PortListPP.Find(p => p.StaticPosition == PrinterStaticPosition) as PrinterPort; } }

        #endregion

        #region Output 3

        /// <summary>
        /// Output1Port through Output7Port are the lookups AddNewOutputports tests for null to
        /// decide which outputs still need creating.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual OutputPort Output1Port { get { return PortListPP.Find(p => p.StaticPosition == Output1StaticPosition) as OutputPort; } }

        #endregion

        #region Output 4

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual OutputPort Output2Port { get { return PortListPP.Find(p => p.StaticPosition == Output2StaticPosition) as OutputPort; } }

        #endregion

        #region Output 5

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual OutputPort Output3Port { get { return PortListPP.Find(p => p.StaticPosition == Output3StaticPosition) as OutputPort; } }

        #endregion

        #region Output 6

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual OutputPort Output4Port { get { return PortListPP.Find(p => p.StaticPosition == Output4StaticPosition) as OutputPort; } }

        #endregion

        #region Output 7

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual OutputPort Output5Port { get { return PortListPP.Find(p => p.StaticPosition == Output5StaticPosition) as OutputPort; } }

        #endregion

        #region Output 8

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual OutputPort Output6Port { get { return PortListPP.Find(p => p.StaticPosition == Output6StaticPosition) as OutputPort; } }

        #endregion

        #region Output 9

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual OutputPort Output7Port { get { return PortListPP.Find(p => p.StaticPosition == Output7StaticPosition) as OutputPort; } }

        #endregion

        #endregion

        #endregion

        #region Constructor

        ///<summary>
        /// Class constructor for NHibernate
        ///</summary>
        protected DEModuleDevice()
        {
        }

        ///<summary>
        /// Class constructor
        ///</summary>
        public DEModuleDevice(string name, MapSecurityPanel panel)
            : base(name, DeviceTypes.DEModule, panel)
        {
            // This variable is reused for the communicator and printer ports, which are not
            // OutputPorts.
            Port port = null;
            // Add open collectors
            OutputPort outputPort = null;
            // Every output port gets a localized display name, the string "Output", its device ID
            // and its static position. It then gets the same four allowed device types: LED, bell,
            // control and strobe.
            outputPort = new OutputPort(GlobalizedResourceManager.GetString("DEModuleOpenCollector1PortName"), "Output", OpenCollector1DeviceID, FirstOpenCollectorStaticPosition);
            outputPort.AddAllowedDeviceType(typeof(LEDOutputDevice));
            outputPort.AddAllowedDeviceType(typeof(BellOutputDevice));
            outputPort.AddAllowedDeviceType(typeof(ControlOutputDevice));
            outputPort.AddAllowedDeviceType(typeof(StrobeOutputDevice));
            AddPort(outputPort);

            outputPort = new OutputPort(GlobalizedResourceManager.GetString("DEModuleOpenCollector2PortName"), "Output", OpenCollector2DeviceID, SecondOpenCollectorStaticPosition);
            outputPort.AddAllowedDeviceType(typeof(LEDOutputDevice));
            outputPort.AddAllowedDeviceType(typeof(BellOutputDevice));
            outputPort.AddAllowedDeviceType(typeof(ControlOutputDevice));
            outputPort.AddAllowedDeviceType(typeof(StrobeOutputDevice));
            AddPort(outputPort);

            // Add NACs
            outputPort = new OutputPort(GlobalizedResourceManager.GetString("DEModuleNAC1PortName"), "Output", NAC1DeviceID, FirstNACStaticPosition);
            outputPort.AddAllowedDeviceType(typeof(LEDOutputDevice));
            outputPort.AddAllowedDeviceType(typeof(BellOutputDevice));
            outputPort.AddAllowedDeviceType(typeof(ControlOutputDevice));
            outputPort.AddAllowedDeviceType(typeof(StrobeOutputDevice));
            AddPort(outputPort);

            outputPort = new OutputPort(GlobalizedResourceManager.GetString("DEModuleNAC2PortName"), "Output", NAC2DeviceID, SecondNACStaticPosition);
            outputPort.AddAllowedDeviceType(typeof(LEDOutputDevice));
            outputPort.AddAllowedDeviceType(typeof(BellOutputDevice));
            outputPort.AddAllowedDeviceType(typeof(ControlOutputDevice));
            outputPort.AddAllowedDeviceType(typeof(StrobeOutputDevice));
            AddPort(outputPort);

            outputPort = new OutputPort(GlobalizedResourceManager.GetString("DEModuleNAC3PortName"), "Output", NAC3DeviceID, ThirdNACStaticPosition);
            outputPort.AddAllowedDeviceType(typeof(LEDOutputDevice));
            outputPort.AddAllowedDeviceType(typeof(BellOutputDevice));
            outputPort.AddAllowedDeviceType(typeof(ControlOutputDevice));
            outputPort.AddAllowedDeviceType(typeof(StrobeOutputDevice));
            AddPort(outputPort);

            // Add communicator

            port = new CommunicationsPort(GlobalizedResourceManager.GetString("DEModuleCommunicatorPortName"), "Communicator", CommunicatorDeviceID, CommunicatorStaticPosition);
            // Only the communicator port sets EnforceParentAreaAssignment; no other port built
            // here touches it.
            port.EnforceParentAreaAssignment = true;
            AddPort(port);

            // This is called between the communicator and the printer, so ports enter the list in
            // the order 2–6, 14, 7–13, 999. The accessors search by StaticPosition, so this order
            // does not change which port each one returns.
            AddNewOutputports();

            // Add printer
            port = new PrinterPort(GlobalizedResourceManager.GetString("DEModulePrinterPortName"), "Printer", PrinterDeviceID, PrinterStaticPosition);
            // The printer port must be added before InitializeEventHandlersOnPorts runs, because
            // that method does nothing while PrinterPort is null.
            AddPort(port);

            // Initialize event handlers for the ports
            InitializeEventHandlersOnPorts();
        }

        /// <summary>
        /// Creates each extra output only when its accessor returns null, so repeated calls add no
        /// duplicates and only the missing outputs are built. Each new port gets the same four
        /// allowed device types as the open-collector and NAC ports.
        /// </summary>
        public void AddNewOutputports()
        {
            OutputPort outputPort = null;
            // For example, with Output1Port to Output3Port present and the rest absent, only ports
            // at positions 10 to 13 are added.
            if (Output1Port == null)
            {
                outputPort = new OutputPort(GlobalizedResourceManager.GetString("DEModuleOutput1PortName"), "Output", Output1DeviceID, Output1StaticPosition);
                // New outputs also support these four types
                outputPort.AddAllowedDeviceType(typeof(LEDOutputDevice));
                outputPort.AddAllowedDeviceType(typeof(BellOutputDevice));
                outputPort.AddAllowedDeviceType(typeof(ControlOutputDevice));
                outputPort.AddAllowedDeviceType(typeof(StrobeOutputDevice));
                AddPort(outputPort);
            }

            if (Output2Port == null)
            {
                outputPort = new OutputPort(GlobalizedResourceManager.GetString("DEModuleOutput2PortName"), "Output", Output2DeviceID, Output2StaticPosition);
                outputPort.AddAllowedDeviceType(typeof(LEDOutputDevice));
                outputPort.AddAllowedDeviceType(typeof(BellOutputDevice));
                outputPort.AddAllowedDeviceType(typeof(ControlOutputDevice));
                outputPort.AddAllowedDeviceType(typeof(StrobeOutputDevice));
                AddPort(outputPort);
            }

            if (Output3Port == null)
            {
                outputPort = new OutputPort(GlobalizedResourceManager.GetString("DEModuleOutput3PortName"), "Output", Output3DeviceID, Output3StaticPosition);
                outputPort.AddAllowedDeviceType(typeof(LEDOutputDevice));
                outputPort.AddAllowedDeviceType(typeof(BellOutputDevice));
                outputPort.AddAllowedDeviceType(typeof(ControlOutputDevice));
                outputPort.AddAllowedDeviceType(typeof(StrobeOutputDevice));
                AddPort(outputPort);
            }

            if (Output4Port == null)
            {
                outputPort = new OutputPort(GlobalizedResourceManager.GetString("DEModuleOutput4PortName"), "Output", Output4DeviceID, Output4StaticPosition);
                outputPort.AddAllowedDeviceType(typeof(LEDOutputDevice));
                outputPort.AddAllowedDeviceType(typeof(BellOutputDevice));
                outputPort.AddAllowedDeviceType(typeof(ControlOutputDevice));
                outputPort.AddAllowedDeviceType(typeof(StrobeOutputDevice));
                AddPort(outputPort);
            }

            if (Output5Port == null)
            {
                outputPort = new OutputPort(GlobalizedResourceManager.GetString("DEModuleOutput5PortName"), "Output", Output5DeviceID, Output5StaticPosition);
                outputPort.AddAllowedDeviceType(typeof(LEDOutputDevice));
                outputPort.AddAllowedDeviceType(typeof(BellOutputDevice));
                outputPort.AddAllowedDeviceType(typeof(ControlOutputDevice));
                outputPort.AddAllowedDeviceType(typeof(StrobeOutputDevice));
                AddPort(outputPort);
            }
            if (Output6Port == null)
            {
                outputPort = new OutputPort(GlobalizedResourceManager.GetString("DEModuleOutput6PortName"), "Output", Output6DeviceID, Output6StaticPosition);
                outputPort.AddAllowedDeviceType(typeof(LEDOutputDevice));
                outputPort.AddAllowedDeviceType(typeof(BellOutputDevice));
                outputPort.AddAllowedDeviceType(typeof(ControlOutputDevice));
                outputPort.AddAllowedDeviceType(typeof(StrobeOutputDevice));
                AddPort(outputPort);
            }
            if (Output7Port == null)
            {
                outputPort = new OutputPort(GlobalizedResourceManager.GetString("DEModuleOutput7PortName"), "Output", Output7DeviceID, Output7StaticPosition);
                outputPort.AddAllowedDeviceType(typeof(LEDOutputDevice));
                outputPort.AddAllowedDeviceType(typeof(BellOutputDevice));
                outputPort.AddAllowedDeviceType(typeof(ControlOutputDevice));
                outputPort.AddAllowedDeviceType(typeof(StrobeOutputDevice));
                AddPort(outputPort);
            }
        }



        /// <summary>
        /// Subscribes to the printer port so that an added printer is offered as default to keypads
        /// and a removed one is cleared from them. The handlers are anonymous, so they cannot be
        /// detached, and each call adds another pair.
        /// </summary>
        protected override void InitializeEventHandlersOnPorts()
        {
            if (PrinterPort != null)
            {
                PrinterPort.DeviceAdded += delegate(object sender, Device device)
                {
                    // A device that is not a PrinterDevice becomes null through the as cast, and
                    // ConnectPrinter ignores null.
                    ConnectPrinter(device as PrinterDevice);
                };

                PrinterPort.DeviceRemoved += delegate(object sender, Device device)
                {
                    DisconnectPrinter(device as PrinterDevice);
                };
            }
        }
        #endregion

        #region Implementation Methods

        /// <summary>
        /// Lists seven device types: the four output kinds, communications, printer and tamper.
        /// This is separate from the per-port allowed lists set in the constructor.
        /// </summary>
        protected override void SetSupportedDeviceTypes()
        {
            SupportedDeviceTypes.Add(typeof(BellOutputDevice));
            SupportedDeviceTypes.Add(typeof(ControlOutputDevice));
            SupportedDeviceTypes.Add(typeof(LEDOutputDevice));
            SupportedDeviceTypes.Add(typeof(StrobeOutputDevice));
            SupportedDeviceTypes.Add(typeof(CommunicationsDevice));
            SupportedDeviceTypes.Add(typeof(PrinterDevice));
            SupportedDeviceTypes.Add(typeof(TamperDevice));
        }
        #endregion

        #region Device Properties

        [Browsable(false)]
        public override byte DeviceTypeIdentifier
        {
            get { return 0x0F; }
        }
        #endregion

        /// <summary>
        /// The value is visible only at the engineering browsable level.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override string SIType
        {
            get { return "Gateway"; }
        }

      
        /// <summary>
        /// The override exists only to make the base serial number visible in the property grid;
        /// get and set pass straight through.
        /// </summary>
        [Browsable(true)]
        public override string SerialNumber
        {
            get { return base.SerialNumber; }
            set { base.SerialNumber = value; }
        }

        /// <summary>
        /// Like SerialNumber, this override only changes grid visibility and forwards to the base
        /// value.
        /// </summary>
        [Browsable(true)]
        public override string DeviceMissingAsAlarmString
        {
            get
            {
                return base.DeviceMissingAsAlarmString;
            }
            set
            {
                base.DeviceMissingAsAlarmString = value;
            }
        }

        /// <summary>
        /// The module is identified by its serial number in panel format.
        /// </summary>
        public override string DeviceIdentifier
        {
            get { return SerialNumberPanelFormat; }
        }


        #region IDevice Members

        /// <summary>
        /// Peripheral-bus ports take the direct ConnectToPort path, and other ports fall back to
        /// the base logic. Afterwards, any printer already on the printer port fills empty keypad
        /// defaults, so a module connected with its printer attached behaves as if the printer had
        /// just been added.
        /// </summary>
        public override void ConnectTo(Port port)
        {
            if (port is PeripheralBusPort)
                ConnectToPort(port);
            else
                base.ConnectTo(port);

            ConnectPrinter(this.PrinterPort.ConnectedDevice as PrinterDevice);
        }

        /// <summary>
        /// Keypad defaults that point at this module's printer are cleared before the base
        /// disconnection runs. With no printer attached, the as cast gives null and nothing is
        /// cleared.
        /// </summary>
        public override void Disconnect()
        {
            DisconnectPrinter(this.PrinterPort.ConnectedDevice as PrinterDevice);
            base.Disconnect();
        }

        #endregion

        #region Device Methods

        #region IValidatable Members

        ///<summary>
        /// Validates the device to make sure all configuration assumptions are true
        ///</summary>
        public override List<ValidationError> Validate()
        {
            // For a device not connected to the panel, the list stays empty and is returned as it
            // is.
            List<ValidationError> errorList = new List<ValidationError>();
            // Only validate if the device is connected.  Ignore unconnected devices
            if (IsConnectedToPanel)
            {
                // Validate Serial Number
                if (!IsValid("SerialNumber"))
                    errorList.Add(new ValidationError(this, "SerialNumber", ValidationErrorCodeTypes.InvalidSerialNumber,
                                                      ValidationErrorLevelTypes.Error,
                                                      ValidationCategoryTypes.Panel));

                // The VdS rule applies only when the current panel has VdS validation on and also
                // uses the VdS default settings set. A failure is reported at Info level under the
                // VdS category. The message is built from the error code's text template, the
                // property's display name and the localized word for Yes.
                if (ValmemexSession.CurrentPanel.VdSPanelValidate &&
                    ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.VdS)
                {
                    string deviceMissingAlarmError = string.Empty;
                    if (!IsValidVDS("DeviceMissingAsAlarmString"))
                    {
                        deviceMissingAlarmError = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSDeviceMissingAsAlarm), GlobalizedResourceManager.GetString("Device.DeviceMissingAsAlarmString.DisplayName"), GlobalizedResourceManager.GetString("YesNoTypes.Yes"));
                        errorList.Add(new ValidationError(this, "DeviceMissingAsAlarmString", deviceMissingAlarmError, ValidationErrorCodeTypes.VdSDeviceMissingAsAlarm, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                    }
                }

                // EN 50131 Grade 3 uses the same validation flag, error code and message as VdS,
                // but its own checker, level and category. A settings set cannot equal both
                // values, so at most one of the two branches adds an entry.
                if (ValmemexSession.CurrentPanel.VdSPanelValidate &&
                    ValmemexSession.CurrentPanel.DefaultSettingsSet ==
                    DefaultSettingsSetTypes.En50131Grade3)
                {
                    string deviceMissingAlarmError = string.Empty;
                    if (!IsValidENGrade3("DeviceMissingAsAlarmString"))
                    {
                        deviceMissingAlarmError = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSDeviceMissingAsAlarm), GlobalizedResourceManager.GetString("Device.DeviceMissingAsAlarmString.DisplayName"), GlobalizedResourceManager.GetString("YesNoTypes.Yes"));
                        errorList.Add(new ValidationError(this, "DeviceMissingAsAlarmString", deviceMissingAlarmError, ValidationErrorCodeTypes.VdSDeviceMissingAsAlarm, ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
                    }
                }

                // Get the rest of the errors
                errorList.AddRange(Validate(errorList));
                // The overload called just above receives the list gathered so far, and the
                // entries it returns are appended to it. The debug count covers both.
                if (m_Logger.IsDebugEnabled)
                    m_Logger.DebugFormat("Found {0} Total Errors for {1}", errorList.Count, this);
            }
            return errorList;
        }

        /// <summary>
        /// Creates a communicator only when the communicator port is empty, so a second call leaves
        /// an attached device in place. The new device starts with an empty name, which is replaced
        /// by a panel-generated name when a panel is set, and then connects itself to the port.
        /// </summary>
        public override void PopulateDefaultPorts()
        {
            if (CommunicatorPort.ConnectedDevice == null)
            {
                CommunicationsDevice communicatorDevice = new CommunicationsDevice(string.Empty,Panel);
                if(Panel!=null)
                    communicatorDevice.Name = Panel.GenerateNewDeviceName(communicatorDevice);
                communicatorDevice.ConnectTo(CommunicatorPort);
            }
        }
        #endregion

        /// <summary>
        /// One logger is shared by all instances and is named after this class by reflecting on the
        /// declaring type.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Sets the printer as default only on control-center devices whose DefaultPrinter is still
        /// null, so an existing choice is never overwritten. With no panel or a null printer,
        /// nothing happens. For example, with three keypads where one already has a default, the
        /// other two get this printer.
        /// </summary>
        private void ConnectPrinter(PrinterDevice printer)
        {
            if (Panel != null && printer != null)
            {
                foreach (Device device in Panel.GetConnectedControlCenterList())
                {
                    if ((device as SystemKeypadDevice).DefaultPrinter == null)
                    {
                        (device as SystemKeypadDevice).DefaultPrinter = printer;
                    }
                }
            }
        }

        /// <summary>
        /// Undoes ConnectPrinter selectively: only keypads whose default equals this printer are
        /// reset to null. Keypads set to another printer keep it.
        /// </summary>
        private void DisconnectPrinter(PrinterDevice printer)
        {
            if (Panel != null && printer != null)
            {
                foreach (Device device in Panel.GetConnectedControlCenterList())
                {
                    if (printer.Equals((device as SystemKeypadDevice).DefaultPrinter))
                    {
                        (device as SystemKeypadDevice).DefaultPrinter = null;
                    }
                }
            }
        }
        #endregion
    }
}
