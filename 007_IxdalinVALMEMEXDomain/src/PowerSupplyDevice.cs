/*
 * Models a power supply as a ported device with a fixed set of nine ports, and validates it
 * against general, VdS and EN 50131 Grade 3 rules. The public constructor builds the ports and
 * tags each with a StaticPosition from 2 to 10, and every port getter later finds its port again
 * by that position. The ConnectedDeviceList counts drawn from those ports feed the battery checks
 * in Validate, and PopulateDefaultPorts fills empty required ports with newly created devices. The
 * ground fault port starts hidden and is shown or relocked only through the ConnectGroundFault and
 * DisconnectGroundFault methods. ACFailureMonitored holds the AC failure settings that the VdS and
 * Grade 3 checks read.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;
using Ixdalin.Utilities.Reflection;
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Port positions are the shared key in this class: the constructor assigns them, and the
    /// getters, PortShouldBeLocked and PopulateDefaultPorts all look ports up by them, so changing
    /// a position in one place requires matching changes in the others.
    /// </summary>
    public class PowerSupplyDevice : PortedDevice
    {
        /// <summary>
        /// Used only in Validate, to log the total error count when debug logging is enabled.
        /// </summary>
        private static readonly log4net.ILog m_Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region Constructors
        /// <summary>
        /// Set it to protected to avoid NHibernate & Reflection instantiation
        /// of this object without specifying the required parameters
        /// object facade will have to invoke the other constructor to gurantee
        /// this parameter meets the parameterized constructor 
        /// i.e SmartPropertyButtonNhibernateModel
        /// </summary>
        protected PowerSupplyDevice() : base() { }

        /// <summary>
        /// Adds exactly nine ports in a fixed order, and every one of them has
        /// EnforceParentAreaAssignment set. The second argument "PowerSupply" matches the value
        /// returned by SIType. Each port is paired with one of the DeviceID constants below and
        /// with a StaticPosition, and the position is what the getter properties search for.
        /// </summary>
        public PowerSupplyDevice(string name, MapSecurityPanel panel)
            : base(name, DeviceTypes.PowerSupply, panel)
        {
            // The single variable is reused for each non-output port, and AddPort is called before
            // the variable is reassigned, so each port object is registered exactly once.
            Port port = null;

            // The two battery ports are BatteryPort instances at positions 2 and 3, which
            // FirstBatteryPort and SecondBatteryPort retrieve again.
            port = new BatteryPort(GlobalizedResourceManager.GetString("PowerSupplyBattery1PortName"), "PowerSupply", Battery1DeviceID, 2);
            port.EnforceParentAreaAssignment = true;
            AddPort(port);

            port = new BatteryPort(GlobalizedResourceManager.GetString("PowerSupplyBattery2PortName"), "PowerSupply", Battery2DeviceID, 3);
            port.EnforceParentAreaAssignment = true;
            AddPort(port);

            port = new GenericLogicalPort(GlobalizedResourceManager.GetString("PowerSupplyACInputPortName"), "PowerSupply", ACInputDeviceID, 4);
            port.EnforceParentAreaAssignment = true;
            AddPort(port);

            port = new GenericLogicalPort(GlobalizedResourceManager.GetString("PowerSupplyBatteryChargerPortName"), "PowerSupply", BatteryChargerDeviceID, 5);
            port.EnforceParentAreaAssignment = true;
            AddPort(port);

            // Output ports accept only the device types added through AddAllowedDeviceType.
            // Outputs A and B take only ControlOutputDevice, while Aux also takes LED, bell and
            // strobe outputs.
            OutputPort oport = null;
            oport = new OutputPort(GlobalizedResourceManager.GetString("PowerSupplyOutputAPortName"), "PowerSupply", OutputADeviceID, 6);
            oport.AddAllowedDeviceType(typeof(ControlOutputDevice));
            oport.EnforceParentAreaAssignment = true;
            AddPort(oport);

            oport = new OutputPort(GlobalizedResourceManager.GetString("PowerSupplyOutputBPortName"), "PowerSupply", OutputBDeviceID, 7);
            oport.AddAllowedDeviceType(typeof(ControlOutputDevice));
            oport.EnforceParentAreaAssignment = true;
            AddPort(oport);

            oport = new OutputPort(GlobalizedResourceManager.GetString("PowerSupplyOutputAuxPortName"), "PowerSupply", OutputAuxDeviceID, 8);
            oport.AddAllowedDeviceType(typeof(ControlOutputDevice));
            oport.AddAllowedDeviceType(typeof(LEDOutputDevice));
            oport.AddAllowedDeviceType(typeof(BellOutputDevice));
            oport.AddAllowedDeviceType(typeof(StrobeOutputDevice));
            oport.EnforceParentAreaAssignment = true;
            AddPort(oport);

            port = new GenericLogicalPort(GlobalizedResourceManager.GetString("PowerSupplyTamperPortName"), "PowerSupply", TamperDeviceID, 9);
            port.EnforceParentAreaAssignment = true;
            AddPort(port);

            // The ground fault port at position 10 starts hidden. ConnectGroundFault sets it
            // visible when a device is attached, and nothing in this class sets it hidden again.
            port = new GenericLogicalPort(GlobalizedResourceManager.GetString("PowerSupplyGroundFaultPortName"), "PowerSupply", GroundFaultDeviceID, 10);
            port.EnforceParentAreaAssignment = true;
            port.Visible = false;
            AddPort(port);
        }
        #endregion

        /// <summary>
        /// Returned by DeviceTypeIdentifier, which narrows this int constant to byte. The value
        /// fits in a byte, so nothing is lost.
        /// </summary>
        public const int PowerSupplyDeviceTypeIdentifier = 13;
        //Since Power Supply has many Ports and because we treat the backplane port 
        //as Device ID this will be used for targeting the signals to the 
        //port level in case of power supply this will correspond to 
        //each of the power supply ports
        public const string Battery1DeviceID = "0x0D0001";
        public const string Battery2DeviceID = "0x0D0002";
        public const string ACInputDeviceID = "0x0D0003";
        public const string BatteryChargerDeviceID = "0x0D0004";
        public const string OutputADeviceID = "0x0D0005";
        public const string OutputBDeviceID = "0x0D0006";
        public const string OutputAuxDeviceID = "0x0D0007";
        public const string TamperDeviceID = "0x0D0008";
        public const string GroundFaultDeviceID = "0x0D0009";

        /// <summary>
        /// Initialized eagerly, so ACFailTimeMonitored is non-null unless a caller assigns null
        /// through the setter. In that case IsValidVDS and IsValidENGrade3 would throw when they
        /// read it.
        /// </summary>
        private ACFailureMonitored m_ACFailureMonitored = new ACFailureMonitored();
        /// <summary>
        /// Required by NHibernate, Make it virtual
        /// </summary>
        public virtual ACFailureMonitored ACFailTimeMonitored
        {
            get { return m_ACFailureMonitored; }
            set { m_ACFailureMonitored = value; }
        }

        #region Ports and Devices
        /// <summary>
        /// Each of these five flags counts the connected devices on the port returned by the
        /// matching getter. The flag is true when at least one device is connected. It throws
        /// NullReferenceException if no port with that position exists, because the getter then
        /// returns null.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual bool Battery1Connected
        {
            get
            {
                return FirstBatteryPort.ConnectedDeviceList.Count > 0;
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public virtual bool Battery2Connected
        {
            get
            {
                return SecondBatteryPort.ConnectedDeviceList.Count > 0;
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public virtual bool AuxOutputConnected
        {
            get
            {
                return OutputAuxPort.ConnectedDeviceList.Count > 0;
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public virtual bool TamperConnected
        {
            get
            {
                return TamperPort.ConnectedDeviceList.Count > 0;
            }
        }
        [Browsable(false)]
        [XmlIgnore]
        public virtual bool GroundFaultConnected
        {
            get
            {
                return GroundFaultPort.ConnectedDeviceList.Count > 0;
            }
        }

        /// <summary>
        /// Each getter searches PortListPP for the port with a fixed StaticPosition, which costs a
        /// linear scan on every access. List.Find returns null when no port matches, and the as
        /// cast also gives null when the port found is of a different class.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [System.Xml.Serialization.XmlIgnore]
        public virtual BatteryPort FirstBatteryPort
        {
            get
            {
                return PortListPP.Find(delegate(Port p) { return p.StaticPosition == 2; }) as BatteryPort;
            }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [System.Xml.Serialization.XmlIgnore]
        public virtual BatteryPort SecondBatteryPort
        {
            get
            {
                return PortListPP.Find(delegate(Port p) { return p.StaticPosition == 3; }) as BatteryPort;
            }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [System.Xml.Serialization.XmlIgnore]
        public virtual GenericLogicalPort ACInputPort
        {
            get
            {
                return PortListPP.Find(delegate(Port p) { return p.StaticPosition == 4; }) as GenericLogicalPort;
            }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [System.Xml.Serialization.XmlIgnore]
        public virtual GenericLogicalPort BatteryChargerPort
        {
            get
            {
                return PortListPP.Find(delegate(Port p) { return p.StaticPosition == 5; }) as GenericLogicalPort;
            }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [System.Xml.Serialization.XmlIgnore]
        public virtual OutputPort OutputAPort
        {
            get
            {
                return PortListPP.Find(delegate(Port p) { return p.StaticPosition == 6; }) as OutputPort;
            }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [System.Xml.Serialization.XmlIgnore]
        public virtual OutputPort OutputBPort
        {
            get
            {
                return PortListPP.Find(delegate(Port p) { return p.StaticPosition == 7; }) as OutputPort;
            }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [System.Xml.Serialization.XmlIgnore]
        public virtual OutputPort OutputAuxPort
        {
            get
            {
                return PortListPP.Find(delegate(Port p) { return p.StaticPosition == 8; }) as OutputPort;
            }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [System.Xml.Serialization.XmlIgnore]
        public virtual GenericLogicalPort TamperPort
        {
            get
            {
                return PortListPP.Find(delegate(Port p) { return p.StaticPosition == 9; }) as GenericLogicalPort;
            }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [System.Xml.Serialization.XmlIgnore]
        public virtual GenericLogicalPort GroundFaultPort
        {
            get
            {
                return PortListPP.Find(delegate(Port p) { return p.StaticPosition == 10; }) as GenericLogicalPort;
            }
        }
        #endregion

        /// <summary>
        /// Registers the six device classes this device supports. GenericLogicalDevice is not among
        /// them, even though PopulateDefaultPorts and ConnectGroundFault connect
        /// GenericLogicalDevice instances to its ports.
        /// </summary>
        protected override void SetSupportedDeviceTypes()
        {
            SupportedDeviceTypes.Add(typeof(LEDOutputDevice));
            SupportedDeviceTypes.Add(typeof(BellOutputDevice));
            SupportedDeviceTypes.Add(typeof(StrobeOutputDevice));
            SupportedDeviceTypes.Add(typeof(ControlOutputDevice));
            SupportedDeviceTypes.Add(typeof(BatteryDevice));
            SupportedDeviceTypes.Add(typeof(TamperDevice));
        }

        #region NonConfigurable Properties
        /// <summary>
        /// Hidden from the property grid. It returns the class constant 13 for every instance.
        /// </summary>
        [Browsable(false)]
        public override byte DeviceTypeIdentifier
        {
            get { return PowerSupplyDeviceTypeIdentifier; }
        }

        /// <summary>
        /// Overridden only to attach Browsable(true), so the value shows in the property grid.
        /// Reading and writing pass straight to the base.
        /// </summary>
        [Browsable(true)]
        public override string SerialNumber
        {
            get
            {
                return base.SerialNumber;
            }
            set
            {
                base.SerialNumber = value;
            }
        }

        /// <summary>
        /// Same pass-through as SerialNumber. Validate checks this property under VdS and Grade 3
        /// rules through the base versions of IsValidVDS and IsValidENGrade3.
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
        /// Shown read-only, and has no setter. It reads the identifier from
        /// SerialNumberPanelFormat, so it changes whenever the serial number does.
        /// </summary>
        [ReadOnly(true)]
        public override string DeviceIdentifier
        {
            get
            {
                return SerialNumberPanelFormat;
            }

        }

        /// <summary>
        /// A constant type string, shown only at the Engineering browsable level.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override string SIType
        {
            get
            {
                return "PowerSupply";
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// A PeripheralBusPort is connected with ConnectToPort directly. Every other port kind goes
        /// through the base ConnectTo logic.
        /// </summary>
        public override void ConnectTo(Port port)
        {
            if (port is PeripheralBusPort)
            {
                ConnectToPort(port);
            }
            else
                base.ConnectTo(port);

        }

        /// <summary>
        /// Returns an empty list when the device is not connected to a panel, so none of the checks
        /// below run for a device that is not connected to a panel. Otherwise it collects this
        /// class's errors first and then appends whatever base.Validate returns for the list built
        /// so far.
        /// </summary>
        public override List<ValidationError> Validate()
        {
            List<ValidationError> errors = new List<ValidationError>();
            if (IsConnectedToPanel)
            {
                String resultMessage = String.Empty;
                // A serial number failure is recorded against the "SerialNumber" property as an
                // Error in the Panel category.
                if (!IsValid("SerialNumber"))
                {
                    errors.Add(new ValidationError(this, "SerialNumber", Domain.ValidationErrorCodeTypes.InvalidSerialNumber, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                }

                // The two battery checks cover disjoint cases. With no batteries connected the
                // result is a Warning. With only battery 2 connected the result is an Error. When
                // battery 1 is connected, alone or with battery 2, neither check fires.
                if (!Battery1Connected && !Battery2Connected)
                {
                    resultMessage =
                        String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.BatteryMissinginPowerSupply),
                                        GlobalizedResourceManager.GetString("DeviceTypeName.PowerSupplyDevice"),
                                        GlobalizedResourceManager.GetString("DeviceTypeName.BatteryDevice"));
                    errors.Add(new ValidationError(this, "Name", resultMessage, Domain.ValidationErrorCodeTypes.BatteryMissinginPowerSupply, ValidationErrorLevelTypes.Warning, ValidationCategoryTypes.Panel));
                }

                if (!Battery1Connected && Battery2Connected)
                {
                    resultMessage =
                        String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.Battery2ConnectedBattery1MissinginPowerSupply),
                                        GlobalizedResourceManager.GetString("DeviceTypeName.PowerSupplyDevice"),
                                        GlobalizedResourceManager.GetString("PowerSupplyBattery1PortName"));
                    errors.Add(new ValidationError(this, "Name", resultMessage, Domain.ValidationErrorCodeTypes.Battery2ConnectedBattery1MissinginPowerSupply, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                }

                //VdS Validation
                if (ValmemexSession.CurrentPanel.VdSPanelValidate && ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.VdS)
                {
                    // This block runs only when the current panel has VdSPanelValidate set and its
                    // DefaultSettingsSet is VdS, and it adds Info-level entries in the VdS
                    // category. If both batteries are missing under VdS, the list holds two
                    // battery entries: the Panel warning above and this VdS Info entry.
                    if (!IsValidVDS(@"ACFailTime"))
                    {
                        resultMessage = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSPowerSupplyACFailTime),
                                                      GlobalizedResourceManager.GetString("ACFailureMonitored.ACFailTime.DisplayName"),
                                                      GlobalizedResourceManager.GetString("YesNoTypes.Yes"));

                        errors.Add(new ValidationError(this, "ACFailTime", resultMessage, ValidationErrorCodeTypes.VdSPowerSupplyACFailTime, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                    }
                    if (!IsValidVDS(@"Monitored"))
                    {
                        resultMessage = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSPowerSupplyMonitored),
                                                      GlobalizedResourceManager.GetString("ACFailureMonitored.Monitored.DisplayName"),
                                                      GlobalizedResourceManager.GetString("YesNoTypes.Yes"));

                        errors.Add(new ValidationError(this, "Monitored", resultMessage, ValidationErrorCodeTypes.VdSPowerSupplyMonitored, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                    }
                    // Calls the base version directly. The override below changes the result only
                    // for "ACFailTime" and "Monitored", so for this property it returns the same
                    // value either way.
                    if (!base.IsValidVDS(@"DeviceMissingAsAlarmString"))
                    {
                        resultMessage = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSDeviceMissingAsAlarm),
                                                      GlobalizedResourceManager.GetString("Device.DeviceMissingAsAlarmString.DisplayName"),
                                                      GlobalizedResourceManager.GetString("YesNoTypes.Yes"));

                        errors.Add(new ValidationError(this, "DeviceMissingAsAlarmString", resultMessage, ValidationErrorCodeTypes.VdSDeviceMissingAsAlarm, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                    }
                    if (!Battery1Connected && !Battery2Connected)
                    {
                        resultMessage =
                            String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSBatteryMissinginPowerSupply),
                                            GlobalizedResourceManager.GetString("DeviceTypeName.PowerSupplyDevice"),
                                            GlobalizedResourceManager.GetString("DeviceTypeName.BatteryDevice"));
                        errors.Add(new ValidationError(this, "Name", resultMessage, ValidationErrorCodeTypes.VdSBatteryMissinginPowerSupply, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                    }
                }

                //EN Grade 3 Validation
                if (ValmemexSession.CurrentPanel.VdSPanelValidate && ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.En50131Grade3)
                {
                    // This block uses the same VdSPanelValidate flag, but requires
                    // DefaultSettingsSet to be En50131Grade3, so at most one of the two blocks
                    // runs. It reuses the VdS error codes and message templates, but marks the
                    // entries with the En50131Grade3 level and category. Unlike the VdS block, it
                    // does not repeat the missing-battery check.
                    if (!IsValidENGrade3(@"ACFailTime"))
                    {
                        resultMessage = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSPowerSupplyACFailTime),
                                                      GlobalizedResourceManager.GetString("ACFailureMonitored.ACFailTime.DisplayName"),
                                                      GlobalizedResourceManager.GetString("YesNoTypes.Yes"));

                        errors.Add(new ValidationError(this, "ACFailTime", resultMessage, ValidationErrorCodeTypes.VdSPowerSupplyACFailTime, ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
                    }
                    if (!IsValidENGrade3(@"Monitored"))
                    {
                        resultMessage = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSPowerSupplyMonitored),
                                                      GlobalizedResourceManager.GetString("ACFailureMonitored.Monitored.DisplayName"),
                                                      GlobalizedResourceManager.GetString("YesNoTypes.Yes"));

                        errors.Add(new ValidationError(this, "Monitored", resultMessage, ValidationErrorCodeTypes.VdSPowerSupplyMonitored, ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
                    }
                    if (!base.IsValidENGrade3(@"DeviceMissingAsAlarmString"))
                    {
                        resultMessage = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSDeviceMissingAsAlarm),
                                                      GlobalizedResourceManager.GetString("Device.DeviceMissingAsAlarmString.DisplayName"),
                                                      GlobalizedResourceManager.GetString("YesNoTypes.Yes"));

                        errors.Add(new ValidationError(this, "DeviceMissingAsAlarmString", resultMessage, ValidationErrorCodeTypes.VdSDeviceMissingAsAlarm, ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
                    }
                }

                // The list built so far is passed to base.Validate, and the result is appended
                // onto that same list.
                errors.AddRange(base.Validate(errors));

                // The count logged here includes the base errors just appended.
                if (m_Logger.IsDebugEnabled)
                {
                    m_Logger.DebugFormat("Found {0} Total Errors for {1}", errors.Count, this.ToString());
                }
            }
            return errors;
        }

        /// <summary>
        /// Starts from the base result and then adjusts it for two property names, so propertyName
        /// must not be null. For "ACFailTime" the base result is replaced outright: ACFailTime 0 or
        /// 1 is valid, and the default of 5 is invalid. For "Monitored" the result can only be
        /// forced to false, when monitoring is off, so a false result from the base still stands.
        /// Every other name returns the base result unchanged.
        /// </summary>
        public override bool IsValidENGrade3(String propertyName)
        {
            Boolean propertyIsValid = true;
            propertyIsValid = base.IsValidENGrade3(propertyName);
            if (propertyName.Equals(@"ACFailTime"))
            {
                propertyIsValid = this.ACFailTimeMonitored.ACFailTime <= 1;
            }
            if (propertyName.Equals(@"Monitored"))
            {
                if (!this.ACFailTimeMonitored.Monitored)
                {
                    propertyIsValid = false;
                }
            }
            return propertyIsValid;
        }

        /// <summary>
        /// Applies the same rules as IsValidENGrade3, but starts from base.IsValidVDS. For example,
        /// ACFailTime 2 with Monitored true fails "ACFailTime" and passes "Monitored" if the base
        /// allows it.
        /// </summary>
        public override bool IsValidVDS(String propertyName)
        {
            Boolean propertyIsValid = true;
            propertyIsValid = base.IsValidVDS(propertyName);
            if (propertyName.Equals(@"ACFailTime"))
            {
                propertyIsValid = this.ACFailTimeMonitored.ACFailTime <= 1;
            }
            if (propertyName.Equals(@"Monitored"))
            {
                if (!this.ACFailTimeMonitored.Monitored)
                {
                    propertyIsValid = false;
                }
            }
            return propertyIsValid;
        }


        #endregion

        //ONLY Absolutely necessary this class of devices.
        public override void PopulateDefaultPorts()
        {
            //Battery - IN
            if (FirstBatteryPort.ConnectedDevice == null)
            {
                // Only six ports are filled: battery 1, AC input, charger, and outputs A, B and
                // Aux. Battery 2, tamper and ground fault stay empty. A port is filled only when
                // its ConnectedDevice is null, so calling this again leaves existing devices in
                // place. Panel must be set: the battery branch names its device and the final Area
                // line reads Panel without a null check.
                BatteryDevice device1 = new BatteryDevice(string.Empty, this.Panel);
                device1.Name = Panel.GenerateNewDeviceName(device1);
                device1.ConnectTo(FirstBatteryPort);
            }

            //AC Input - 
            if (ACInputPort.ConnectedDevice == null)
            {
                // The resource name is passed to the constructor, and when a panel exists it is
                // replaced by a name the panel generates.
                GenericLogicalDevice device2 = new GenericLogicalDevice(GlobalizedResourceManager.GetString("PowerSupplyACInputDeviceName"), Panel);
                if(Panel != null)
                {
                    device2.Name = Panel.GenerateNewDeviceName(device2);
                }
                device2.ConnectTo(ACInputPort);
            }

            //Charger
            if (BatteryChargerPort.ConnectedDevice == null)
            {
                GenericLogicalDevice device3 = new GenericLogicalDevice(GlobalizedResourceManager.GetString("PowerSupplyBatteryChargerDeviceName"), Panel);
                if(Panel != null)
                {
                    device3.Name = Panel.GenerateNewDeviceName(device3);
                }
                device3.ConnectTo(BatteryChargerPort);
            }

            //OutputA
            if (OutputAPort.ConnectedDevice == null)
            {
                // Each default output is set to steady activation, to ignore silent alarms and to
                // an OffTimerPeriod of 0 before it is connected. Outputs A, B and Aux get the same
                // three settings.
                OutputDevice device4 = new ControlOutputDevice(GlobalizedResourceManager.GetString("PowerSupplyOutputADeviceName"), Panel);
                if (Panel != null)
                {
                    device4.Name = Panel.GenerateNewDeviceName(device4);
                }
                device4.DefaultActivation = OutputPatternTypes.Steady;
                device4.SilentAlarmRule = OutputSilentRuleTypes.Ignore;
                device4.OffTimerPeriod = 0;
                device4.ConnectTo(OutputAPort);
            }

            //OutputB
            if (OutputBPort.ConnectedDevice == null)
            {
                OutputDevice device5 = new ControlOutputDevice(GlobalizedResourceManager.GetString("PowerSupplyOutputBDeviceName"), Panel);
                if(Panel != null)
                {
                    device5.Name = Panel.GenerateNewDeviceName(device5);
                }
                device5.DefaultActivation = OutputPatternTypes.Steady;
                device5.SilentAlarmRule = OutputSilentRuleTypes.Ignore;
                device5.OffTimerPeriod = 0;
                device5.ConnectTo(OutputBPort);
            }

            //OutputAux
            if (OutputAuxPort.ConnectedDevice == null)
            {
                OutputDevice device6 = new ControlOutputDevice(GlobalizedResourceManager.GetString("PowerSupplyOutputAuxDeviceName"), Panel);
                if (Panel != null)
                {
                    device6.Name = Panel.GenerateNewDeviceName(device6);
                }
                device6.DefaultActivation = OutputPatternTypes.Steady;
                device6.SilentAlarmRule = OutputSilentRuleTypes.Ignore;
                device6.OffTimerPeriod = 0;
                device6.ConnectTo(OutputAuxPort);
            }

            // After the ports are filled, the device's own Area is set to the panel's control
            // panel area.
            Area = Panel.ControlPanelArea;
        }

        /// <summary>
        /// Returns true for exactly five ports: AC input, battery charger, outputs A and B, and
        /// ground fault. The two battery ports, Aux output and tamper return false. The port
        /// argument must not be null, because Equals is called on it.
        /// </summary>
        public override bool PortShouldBeLocked(Port port)
        {
            bool shouldBeLocked = false;

            if (port.Equals(ACInputPort) ||
                  port.Equals(BatteryChargerPort) ||
                  port.Equals(OutputAPort) ||
                  port.Equals(OutputBPort) ||
                  port.Equals(GroundFaultPort))
            {
                shouldBeLocked = true;
            }
            return shouldBeLocked;
        }


        /// <summary>
        /// Expects a GenericLogicalDevice on the ground fault port; any other case leaves device
        /// null, and the next call on it throws. The device is returned even when
        /// destroyAfterDisconnect is true and it has been destroyed.
        /// </summary>
        public virtual GenericLogicalDevice DisconnectGroundFault(bool destroyAfterDisconnect)
        {
            GenericLogicalDevice device = GroundFaultPort.ConnectedDevice as GenericLogicalDevice;

            // The port is unlocked only while the device is removed and is always relocked
            // afterward, whatever its locked state was before. Its Visible flag is left as it was.
            GroundFaultPort.Locked = false;
            if (destroyAfterDisconnect)
                device.Destroy();
            else
                device.Disconnect();

            GroundFaultPort.Locked = true;

            return device;
        }

        /// <summary>
        /// Creates a device named from resources, or from the panel's name generator when Panel is
        /// set. It attaches the device through the overload below and returns it to the caller.
        /// </summary>
        public virtual GenericLogicalDevice ConnectGroundFault()
        {
            GenericLogicalDevice groundFaultDevice = new GenericLogicalDevice(GlobalizedResourceManager.GetString("PowerSupplyGroundFaultDeviceName"), Panel);
            if(Panel != null)
            {
                groundFaultDevice.Name = Panel.GenerateNewDeviceName(groundFaultDevice);
            }
            ConnectGroundFault(groundFaultDevice);
            return groundFaultDevice;
        }

        /// <summary>
        /// Unlocks the port and makes it visible before connecting, and does not relock it. The
        /// port stays unlocked until DisconnectGroundFault relocks it, and PortShouldBeLocked still
        /// reports it as a port to lock.
        /// </summary>
        public virtual void ConnectGroundFault(GenericLogicalDevice groundFaultDevice)
        {
            GroundFaultPort.Locked = false;
            GroundFaultPort.Visible = true;
            groundFaultDevice.ConnectTo(GroundFaultPort);
        }

        /// <summary>
        /// Ground fault devices are destroyed, not just detached, before the base disconnect runs.
        /// The order matters: GroundFaultConnected reads this device's port list, so the check has
        /// to run before the base disconnect.
        /// </summary>
        public override void Disconnect()
        {
            if (GroundFaultConnected)
                DisconnectGroundFault(true);

            base.Disconnect();
        }
    }

    /// <summary>
    /// Converted for the property grid by GlobalizedObjectConverter, and stored on
    /// PowerSupplyDevice through ACFailTimeMonitored.
    /// </summary>
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public class ACFailureMonitored
    {
        /// <summary>
        /// The field initializers bypass the Monitored setter, so a new instance has Monitored
        /// false while both report flags are true. The setter's clearing rule applies only after
        /// Monitored is assigned false.
        /// </summary>
        private int m_ACFailTime = 5;
        private bool m_Monitored;
        private bool m_ReportWhenArmed = true;
        private bool m_ReportWhenDisArmed = true;

        /// <summary>
        /// The 0 to 255 range is declared through the grid validator attribute. The setter itself
        /// stores any int. The VdS and Grade 3 checks accept only values of 1 or less.
        /// </summary>
        [PropertyFeel("trackbaredit")]
        [PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), 0, 255)]
        public virtual int ACFailTime
        {
            get
            {
                return m_ACFailTime;
            }

            set
            {
                m_ACFailTime = value;
            }
        }

        [PropertyFeel(@"checkbox")]
        [PropertyValueDisplayedAs(@"", @"")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool Monitored
        {
            get
            {
                return m_Monitored;
            }

            // Turning monitoring off clears both report flags. Turning it on leaves them
            // unchanged, so flags cleared earlier must be set again separately.
            set
            {
                m_Monitored = value;

                if (!m_Monitored)
                {
                    ReportWhenArmed = false;
                    ReportWhenDisArmed = false;
                }
            }
        }

        [PropertyFeel(@"checkbox")]
        [PropertyValueDisplayedAs(@"", @"")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool ReportWhenArmed
        {
            get
            {
                return m_ReportWhenArmed;
            }

            set
            {
                m_ReportWhenArmed = value;
            }
        }

        [PropertyFeel(@"checkbox")]
        [PropertyValueDisplayedAs(@"", @"")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool ReportWhenDisArmed
        {
            get
            {
                return m_ReportWhenDisArmed;
            }

            set
            {
                m_ReportWhenDisArmed = value;
            }
        }

        /// <summary>
        /// The resource string supplies the layout; ACFailTime is passed as argument 0 and
        /// Monitored as argument 1.
        /// </summary>
        public override string ToString()
        {
            return string.Format(GlobalizedResourceManager.GetString("ACFailureMonitoredSummary"), ACFailTime, Monitored);
        }

        /// <summary>
        /// Reads up to two semicolon-separated fields: an int for ACFailTime and a bool for
        /// Monitored. Any later fields are ignored. An empty or whitespace field keeps the default
        /// for that field. For example, "3;True" gives ACFailTime 3 with Monitored true, and "7"
        /// gives ACFailTime 7 with the defaults for the rest. value must not be null, because Split
        /// is called on it.
        /// </summary>
        public static ACFailureMonitored Parse(string value)
        {
            ACFailureMonitored newInstance = new ACFailureMonitored();

            // Split always returns at least one element, so the first length check holds even for
            // an empty string, and that empty field then leaves the default in place.
            string[] split = value.Split(';');
            if (split.Length >= 1 && !string.IsNullOrEmpty(split[0].Trim()))
            {
                int val1 = 5;
                // A non-empty field that fails to parse still overwrites the default, because
                // TryParse sets the out value to 0 on failure. For example, "abc;True" gives
                // ACFailTime 0, not 5.
                int.TryParse(split[0].Trim(), out val1);
                newInstance.ACFailTime = val1;
            }
            if (split.Length >= 2 && !string.IsNullOrEmpty(split[1].Trim()))
            {
                bool val1 = false;
                bool.TryParse(split[1].Trim(), out val1);
                // Assigned through the setter, so a parsed "False" also clears both report flags.
                // bool.TryParse accepts "true" or "false" in any letter case; any other text, such
                // as "1", parses as false.
                newInstance.Monitored = val1;
            }
            return newInstance;
        }
    }
}
