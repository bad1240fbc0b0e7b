namespace Ixdalin.VALMEMEX.Domain
{
    using System;
    using System.Reflection;
    using Ixdalin.Utilities.Reflection;
    using log4net;

    ///<summary>
    ///The SE0x0Device class forms a SE x00 coupler.  It is a subclass of SmartkeyDevice
    ///and follows a similar behavior model.  This model also serves as the model
    ///for its subclasses.
    ///</summary>
    ///<stereotype>import</stereotype>
    public class SE0x0Device : SmartkeyDevice
    {
        // static logger
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        ///The empty constructor is used by .NET serialization and is protected because
        /// our SerializationFactory calls it.
        ///</summary>
        protected SE0x0Device()
        {
        }

        /// <summary>
        ///This constructor creates a SE0x0Device with the specified name and Panel.
        ///</summary>
        public SE0x0Device(string name, MapSecurityPanel panel)
            : base(name, panel)
        {
        }

        #region Public Methods
        /// <summary>
        /// Determines if the specified device can be added to this coupler.
        /// It verifies that the device is a SE0x0Smartkey, that
        /// a connected device container does not exist, that the required
        /// ports are available and that the container can be added.
        /// </summary>
        /// <param name="device">The new device that is to be added to the coupler.</param>
        /// <returns>True if the device can be added</returns>
        public override bool CanAddDevice(object device)
        {
            bool retVal = false;
            if (device is SE0x0Smartkey && ConnectedDeviceContainer == null)
            {
                retVal = ArePortsAvailableForDeviceContainer(device as SE0x0Smartkey) && CanAddDeviceContainer(device as SE0x0Smartkey);
            }
            return retVal;
        }

        /// <summary>
        /// Determines if the specified device type can be added to this coupler.
        /// </summary>
        /// <param name="type">The new device that is to be added to the coupler.</param>
        /// <returns>True if the device can be added</returns>
        public override bool CanAddDeviceType(Type type)
        {
            bool retVal = false;

            // Unlike the derived couplers, any Smartkey subclass passes here. A type that is not
            // an SE0x0Smartkey ends up null after the cast and returns false.
            if (type.IsSubclassOf(typeof(Smartkey)) && ConnectedDeviceContainer == null)
            {
                // Temporary instance made through its non-public constructor, because the port
                // checks need an object; destroyed below.
                SE0x0Smartkey tempSE0x0Smartkey = System.Activator.CreateInstance(type, true) as SE0x0Smartkey;
                if (tempSE0x0Smartkey != null && ArePortsAvailableForDeviceContainerType(Reflection.GetType(tempSE0x0Smartkey)))
                {
                    retVal = CanAddDeviceContainer(tempSE0x0Smartkey);
                }
                if (tempSE0x0Smartkey != null) tempSE0x0Smartkey.Destroy();
            }

            return retVal;
        }

        /// <summary>
        /// This adds a device container to the Smartkey coupler.  All the PortExpanders that the Smartkey has must be connected to the ports on the coupler in order
        /// to make this functional
        /// </summary>
        /// <param name="deviceContainer"> - The device container (Smartkey) to be added</param>
        ///
        public override void ConnectDeviceContainer(IDeviceContainer deviceContainer)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Connecting Smartkey {0} to SE0x0Device", Reflection.GetType(deviceContainer).Name);
            }
            // Does nothing when CanAddDevice fails, including when a container is already
            // connected; no error is raised.
            if (CanAddDevice(deviceContainer))
            {
                //Connect all the internal ports for the PortContainers
                SE0x0Smartkey tempSE0x0Smartkey = deviceContainer as SE0x0Smartkey;
                if (tempSE0x0Smartkey != null)
                {
                    if (m_Logger.IsInfoEnabled)
                    {
                        m_Logger.InfoFormat("Connecting Smartkey devices to Coupler: {0}", Reflection.GetType(deviceContainer).Name);
                    }
                    //Connect the ARMING device to the Arming Device Port First
                    if (tempSE0x0Smartkey.ArmingDevice != null)
                    {
                        // The arming device is connected before the port is locked, so the lock
                        // cannot stop this connection.
                        tempSE0x0Smartkey.ArmingDevice.ConnectTo(ArmingDevicePort);
                    }

                    //Lock onto smartkey Arming Device
                    ArmingDevicePort.Locked = true;
                    // The arming port is always locked, made visible and tied to the parent area,
                    // even when the smartkey has no arming device.
                    ArmingDevicePort.EnforceParentAreaAssignment = true;
                    ArmingDevicePort.Visible = true;

                    //Connect the BLOCKING ELEMENT Device to the Smartkey's Blocking Element Port
                    if (tempSE0x0Smartkey.BlockingElement != null)
                    {
                        // The blocking element port is locked and area-bound only if a blocking
                        // element was connected.
                        tempSE0x0Smartkey.BlockingElement.ConnectTo(BlockingElementPort);

                        //Lock onto smartkey blocking Element
                        BlockingElementPort.Locked = true;
                        BlockingElementPort.EnforceParentAreaAssignment = true;
                    }

                    //Connect the BOLT CONTACT POINT Device to the Smartkey's Bolt Contact Port
                    if (tempSE0x0Smartkey.BoltContactPoint != null)
                    {
                        // The bolt contact port is bound to the parent area but not locked, unlike
                        // the arming and blocking element ports.
                        tempSE0x0Smartkey.BoltContactPoint.ConnectTo(BoltContactPort);

                        //Lock onto smartkey BoltConstactPoint
                        BoltContactPort.EnforceParentAreaAssignment = true;
                    }

                    //Set up the COUPLER to SMARTKEY Connection
                    tempSE0x0Smartkey.ConnectedTo = this;

                    // Set last, after the ports are wired, so CanAddDevice keeps succeeding until
                    // the wiring is done.
                    ConnectedDeviceContainer = deviceContainer;

                    if (m_Logger.IsInfoEnabled)
                    {
                        m_Logger.InfoFormat("Smartkey {0} to {1}; ConnectedDeviceContainer is: {2}",
                            tempSE0x0Smartkey.Name, Reflection.GetType(tempSE0x0Smartkey.ConnectedTo), ConnectedDeviceContainer.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the list of allowed device types
        /// </summary>
        protected override void SetAllowedDeviceList()
        {
            m_AllowedDeviceTypeList.Add(typeof(SE0x0Smartkey));
        }
        #endregion Public Methods
    }
}
