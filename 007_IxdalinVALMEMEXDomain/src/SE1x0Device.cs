namespace Ixdalin.VALMEMEX.Domain
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Reflection;
    using System.Xml.Serialization;
    using Ixdalin.Utilities.Reflection;
    using log4net;

    /// <summary>
    ///The SE1x0Device class is a type of SE0x0Device intended to operate
    ///with a SE x10 coupler.  It has one more port (the user unit port) than its base class.
    ///</summary>
    ///<stereotype>import</stereotype>
    ///
    public class SE1x0Device : SE0x0Device
    {
        // static logger
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region Fields

        private SmartkeyRegistrationPointTypes m_KeyRegistrationPoint;
        private bool m_EvaluatePL1ToArm;
        private bool m_EvaluatePL2ToArm;
        private bool m_AlarmDisplayOnReader = true;

        #endregion

        #region Properties

        /// <summary>
        /// AlarmDisplayOnReader property
        /// </summary>
        /// <value>The alarm display on reader.</value>
        [VisualHint.SmartPropertyGrid.PropertyFeel("checkbox")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAs(new string[] { "", "" })]
        [VisualHint.SmartPropertyGrid.PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        public virtual bool AlarmDisplayOnReader
        {
            get { return m_AlarmDisplayOnReader; }
            set { m_AlarmDisplayOnReader = value; }
        }

        /// <summary>
        /// KeyRegistrationPoint property
        /// </summary>
        /// <value>The key registration point.</value>
        [Browsable(false)]
        public virtual SmartkeyRegistrationPointTypes KeyRegistrationPoint
        {
            get { return m_KeyRegistrationPoint; }
            set
            {
                if (m_KeyRegistrationPoint != value)
                {
                    m_KeyRegistrationPoint = value;

                    // Device should be an CALDELIO arming unit
                    if (ConnectedDeviceContainer is CaldelioArmingUnit)
                    {
                        // Make sure to assign blocklock user just based on the value
                        if (m_KeyRegistrationPoint == SmartkeyRegistrationPointTypes.Reader)
                        {
                            (ConnectedDeviceContainer as CaldelioArmingUnit).AssignBlocklockUser();
                        }
                        else  // Not reader then unassign blocklock user
                        {
                            (ConnectedDeviceContainer as CaldelioArmingUnit).UnassignBlocklockUser();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Represents a string version of the KeyRegistrationPoint property
        /// </summary>
        /// <value>A string version of the KeyRegistrationPoint property.</value>
        [TypeConverter(typeof(SmartkeyRegistrationPointConverter))]
        [VisualHint.SmartPropertyGrid.PropertyFeel("list")]
        [XmlIgnore]
        public virtual string KeyRegistrationPointString
        {
            get
            {
                return SmartkeyRegistrationPointOptions.ConvertToString(KeyRegistrationPoint);
            }
            set
            {
                KeyRegistrationPoint = SmartkeyRegistrationPointOptions.ConvertFromString(value);
            }
        }

        /// <summary>
        /// Returns the user unit port of this coupler
        /// </summary>
        [Browsable(false)]
        public virtual CALDELIOPointPort UserUnitPort
        {
            get
            {
                return PortListPP.Find(p => p.StaticPosition == 8) as CALDELIOPointPort;
            }
        }


        /// <summary>
        /// Gets or sets a flag indicating whether or not point link 1
        /// is evaluated for arming.
        /// </summary>
        /// <value>True if coupler evaluates point link 1 into arming/disarming</value>
        [VisualHint.SmartPropertyGrid.PropertyFeel("checkbox")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAs(new string[] { "", "" })]
        [VisualHint.SmartPropertyGrid.PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [VisualHint.SmartPropertyGrid.SortedProperty(30)]
        public virtual bool EvaluatePL1ToArm
        {
            get
            {
                return m_EvaluatePL1ToArm;
            }
            set
            {
                m_EvaluatePL1ToArm = value;
            }
        }


        /// <summary>
        /// Gets or sets a flag indicating whether or not point link 2
        /// is evaluated for arming.
        /// </summary>
        /// <value>True if coupler evaluates point link 2 into arming/disarming</value>
        [VisualHint.SmartPropertyGrid.PropertyFeel("checkbox")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAs(new string[] { "", "" })]
        [VisualHint.SmartPropertyGrid.PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [VisualHint.SmartPropertyGrid.SortedProperty(40)]
        public virtual bool EvaluatePL2ToArm
        {
            get
            {
                return m_EvaluatePL2ToArm;
            }
            set
            {
                m_EvaluatePL2ToArm = value;

            }
        }

        #endregion Properties

        /// <summary>
        ///The empty constructor is used by .NET serialization and is protected because
        /// our SerializationFactory calls it.
        ///</summary>
        protected SE1x0Device()
        {
        }

        /// <summary>
        ///This constructor creates a SE1x0Device with the specified name and Panel.
        ///</summary>
        public SE1x0Device(string name, MapSecurityPanel panel)
            : base(name, panel)
        {

            // Add a hidden port to the PortListPP. Set the static position.
            Port port;

            // Add a smartkey user unit port port
            port = new CALDELIOPointPort(GlobalizedResourceManager.GetString("SmartkeyCouplerUserUnitPortName"), "Point", "01", 8);
            port.Visible = false;

			AddPort(port);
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
            if (device is SE1x0Smartkey && ConnectedDeviceContainer == null)
            {
                retVal = ArePortsAvailableForDeviceContainer(device as SE1x0Smartkey) && CanAddDeviceContainer(device as SE1x0Smartkey);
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
            if (type == typeof(SE1x0Smartkey) && ConnectedDeviceContainer == null)
            {
                SE1x0Smartkey tempSE1x0Smartkey = System.Activator.CreateInstance(type, true) as SE1x0Smartkey;
				if ( tempSE1x0Smartkey != null && ArePortsAvailableForDeviceContainerType(Reflection.GetType(tempSE1x0Smartkey)) )
				{
					retVal = CanAddDeviceContainer(tempSE1x0Smartkey);
				}
                if (tempSE1x0Smartkey != null) tempSE1x0Smartkey.Destroy();


            }

            return retVal;
        }


        /// <summary>
        /// This sets the device container for the coupler.
        /// </summary>
        /// <param name="deviceContainer"> The container that needs to be added to the coupler</param>
        ///
        public override void ConnectDeviceContainer(IDeviceContainer deviceContainer)
        {
            if (m_Logger.IsInfoEnabled)
            {
                // A SE1x0Device accepts only SE1x0Smartkey, whose CanAddDevice is checked here
                // first.
                m_Logger.InfoFormat("Connecting Smartkey {0} to SE1x0Device", Reflection.GetType(deviceContainer).Name);
            }
            if (CanAddDevice(deviceContainer))
            {
                SE1x0Smartkey tempSE1x0Smartkey = deviceContainer as SE1x0Smartkey;
                if (tempSE1x0Smartkey != null)
                {
                    if (m_Logger.IsInfoEnabled)
                    {
                        m_Logger.InfoFormat("Connecting se1x0Smartkey devices to SE1x0Device", Reflection.GetType(deviceContainer).Name);
                    }

                    //Call the base class to connect the coupler to the arming device, blocking element and bolt contact
                    base.ConnectDeviceContainer(deviceContainer);


                    //Now make the internal connections for SE1x0Device

                    //Connect the USER UNIT Device to the Smartkey's User Unit Port
                    if (tempSE1x0Smartkey.UserUnit != null)
                    {
                        // The user unit goes to the hidden port at static position 8.
                        tempSE1x0Smartkey.UserUnit.ConnectTo(UserUnitPort);

                        //Lock onto the User Unit for assigned area
                        UserUnitPort.EnforceParentAreaAssignment = true;
                    }

                    //Set up the COUPLER to SMARTKEY Connection
                    if (m_Logger.IsDebugEnabled)
                    {
                        m_Logger.Debug("Setting se1x0Smartkey.ConnectedTo");
                    }

                    tempSE1x0Smartkey.ConnectedTo = this;

                    if (m_Logger.IsDebugEnabled)
                    {
                        m_Logger.Debug("Setting m_ConnectedDeviceContainer");
                    }

                    // Already set by the base call; set again here with the same value.
                    ConnectedDeviceContainer = deviceContainer;
                    if (m_Logger.IsInfoEnabled)
                    {
                        m_Logger.InfoFormat("se1x0Smartkey {0} to {1}; ConnectedDeviceContainer is: {2}",
                            tempSE1x0Smartkey.Name, Reflection.GetType(tempSE1x0Smartkey.ConnectedTo), ConnectedDeviceContainer.Name);
                    }

                    // Assign blocklock user if necessary
                    if (KeyRegistrationPoint == SmartkeyRegistrationPointTypes.Reader)
                    {
                        // Assigned after ConnectedDeviceContainer is set, so the blocklock user is
                        // assigned with the connection in place.
                        tempSE1x0Smartkey.AssignBlocklockUser();
                    }

                    // Mark user objects dirty to force a reload when Point Programmer root is acquired
                    if (Area != null && Panel != null)
                    {
                        // Only when the coupler has both an area and a panel; a coupler without an
                        // area does not mark user data dirty.
                        Panel.UserDatabaseObjectsDirty = true;
                    }
                }
            }
        }


        /// <summary>
        /// This disconnects the Smartkey from the coupler.  User objects are marked dirty
        /// when a SE1x0Smartkey is connected and the coupler has an area and a panel.
        /// </summary>
        public override void DisconnectDeviceContainer()
        {
            // Checked before the base call, because ConnectedDeviceContainer must still hold the
            // smartkey for the type test to succeed.
            if (ConnectedDeviceContainer is SE1x0Smartkey && Area != null && Panel != null)
            {
                // Mark user objects dirty to force a reload when Point Programmer root is acquired
                Panel.UserDatabaseObjectsDirty = true;
            }

            base.DisconnectDeviceContainer();
        }


        /// <summary>
        /// Returns a list of ports to use for the deviceContainer
        /// </summary>
        /// <param name="deviceContainer">The Smartkey whose ports are requested</param>
        /// <returns> A list of ports to use for the deviceContainer</returns>
        ///
        public override List<Port> GetPortsForDeviceContainer(IDeviceContainer deviceContainer)
        {
            List<Port> retList = new List<Port>();
            // The base ports come first, and the user unit port is added after them only if the
            // smartkey lists a user unit and actually has one.
            retList.AddRange(base.GetPortsForDeviceContainer(deviceContainer));

            if (deviceContainer is SE1x0Smartkey)
            {
                SE1x0Smartkey tempSE1x0Smartkey = deviceContainer as SE1x0Smartkey;

                if (tempSE1x0Smartkey.ContainedDeviceTypesList.Contains(ContainedDeviceTypes.UserUnit))
                {
                    if (tempSE1x0Smartkey.UserUnit != null)
                    {
                        retList.Add(UserUnitPort);
                    }
                }
            }
            else
            {
                // Any container that is not a SE1x0Smartkey throws, but only after the base ports
                // have been gathered.
                throw new ArgumentException("Wrong type (not Smartkey)");
            }
            return retList;
        }

        /// <summary>
        /// Returns a list of ports to use for the device container type
        /// </summary>
        /// <param name="type">The Smartkey type whose ports are requested</param>
        /// <returns> A list of ports to use for the device container type</returns>
        ///
        public override List<Port> GetPortsForDeviceContainerType(Type type)
        {
            List<Port> retList = new List<Port>();
            retList.AddRange(base.GetPortsForDeviceContainerType(type));

            // Builds a temporary instance to read its contained device types; it is destroyed
            // before returning.
            SE1x0Smartkey tempSE1x0Smartkey = System.Activator.CreateInstance(type, true) as SE1x0Smartkey;
            if (tempSE1x0Smartkey != null)
            {
                if (tempSE1x0Smartkey.ContainedDeviceTypesList.Contains(ContainedDeviceTypes.UserUnit))
                {
                    // Unlike the instance version, the type version adds the port whenever the
                    // type lists a user unit, because a fresh instance has no user unit to test.
                    retList.Add(UserUnitPort);
                }

                if (tempSE1x0Smartkey != null) tempSE1x0Smartkey.Destroy();
            }
            else
            {
                // Throws when the type does not yield a SE1x0Smartkey.
                throw new ArgumentException("Wrong type (not Smartkey)");
            }
            return retList;
        }

        /// <summary>
        /// Adds the list of allowed device types
        /// </summary>
        protected override void SetAllowedDeviceList()
        {
            m_AllowedDeviceTypeList.Add(typeof(SE1x0Smartkey));
        }

        /// <summary>
        /// On an area change the blocklock user is unassigned under the old area, the area is
        /// changed, then assigned under the new one. Changing that order would leave the user bound
        /// to the old area.
        /// </summary>
        [XmlIgnore]
        public override Area Area
        {
            get
            {
                return base.Area;
            }
            set
            {
                // Setting the same area again does nothing, so the blocklock user and point link
                // flags are not touched.
                if (base.Area != value)
                {
                    // Device should be an CALDELIO arming unit
                    // Unassign the blocklock user because of old area if reader is read
                    if (ConnectedDeviceContainer is CaldelioArmingUnit && KeyRegistrationPoint == SmartkeyRegistrationPointTypes.Reader)
                    {
                        (ConnectedDeviceContainer as CaldelioArmingUnit).UnassignBlocklockUser();
                    }

                    // Assign to the new area
                    base.Area = value;

                    // Device should be an CALDELIO arming unit
                    // Assign blocklock user if necessary because new area
                    if (ConnectedDeviceContainer is CaldelioArmingUnit && KeyRegistrationPoint == SmartkeyRegistrationPointTypes.Reader)
                    {
                        (ConnectedDeviceContainer as CaldelioArmingUnit).AssignBlocklockUser();
                    }

                    // Mark user objects dirty to force a reload when Point Programmer root is acquired
                    if (ConnectedDeviceContainer is SE1x0Smartkey && Area != null && Panel != null)
                    {
                        // Tests the new area, so moving the coupler to no area does not mark user
                        // data dirty.
                        Panel.UserDatabaseObjectsDirty = true;
                    }


                    if (ConnectedDeviceContainer is SE1x0Smartkey)
                    {
                        // With no area, neither point link is counted for arming.
                        if (Area == null)
                        {
                            EvaluatePL1ToArm = false;
                            EvaluatePL2ToArm = false;
                        }
                        else
                        {
                            // A point link is counted only when its device is in the coupler's
                            // area (same SIID). A port with no device, or a device with no area,
                            // keeps its current flag.
                            if (FirstPointPort != null && FirstPointPort.ConnectedDevice != null && FirstPointPort.ConnectedDevice.Area != null)
                            {
                                if (Area.SIID == FirstPointPort.ConnectedDevice.Area.SIID)
                                    this.EvaluatePL1ToArm = true;
                                else
                                    this.EvaluatePL1ToArm = false;
                            }

                            if (SecondPointPort != null && SecondPointPort.ConnectedDevice != null && SecondPointPort.ConnectedDevice.Area != null)
                            {
                                if (Area.SIID == SecondPointPort.ConnectedDevice.Area.SIID)
                                    this.EvaluatePL2ToArm = true;
                                else
                                    this.EvaluatePL2ToArm = false;
                            }
                        }

                    }
                }
            }
        }


        /// <summary>
        /// Connects the given port to this device
        /// </summary>
        /// <param name="port">The port to connect to this device</param>
        public override void ConnectTo(Port port)
        {
            // Base class call
            base.ConnectTo(port);

            // Assign blocklock user if necessary because of new port
            // Device should be an CALDELIO arming unit
            if (ConnectedDeviceContainer is CaldelioArmingUnit && KeyRegistrationPoint == SmartkeyRegistrationPointTypes.Reader)
            {
                (ConnectedDeviceContainer as CaldelioArmingUnit).AssignBlocklockUser();
            }

            // Mark user objects dirty to force a reload when Point Programmer root is acquired
            if (ConnectedDeviceContainer is SE1x0Smartkey && Area != null && Panel != null)
            {
                // Assigns after the base connection and unassigns before the base disconnection,
                // so the blocklock user is only handled while the coupler is connected.
                Panel.UserDatabaseObjectsDirty = true;
            }
        }

        /// <summary>
        /// Disconnects the port
        /// </summary>
        public override void Disconnect()
        {
            // Unassign blocklock user if necessary because of port is going to get disconnected
            // Device should be an CALDELIO arming unit
            if (ConnectedDeviceContainer is CaldelioArmingUnit && KeyRegistrationPoint == SmartkeyRegistrationPointTypes.Reader)
            {
                (ConnectedDeviceContainer as CaldelioArmingUnit).UnassignBlocklockUser();
            }

            // Mark user objects dirty to force a reload when Point Programmer root is acquired
            if (ConnectedDeviceContainer is SE1x0Smartkey && Area != null && Panel != null)
            {
                // Marked dirty before the base disconnect, while Area and Panel are still as they
                // were when connected.
                Panel.UserDatabaseObjectsDirty = true;
            }

            // Base class call
            base.Disconnect();
        }
    }
}
