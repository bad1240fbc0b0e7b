namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Summary description for CaldelioNev300PowerDevice.
    /// The CaldelioNev300PowerDevice is a Box coupler type device that
    /// connects a Box to any number of NX300 Supplies.
    /// </summary>
    public class CaldelioNev300PowerDevice : GenericLogicalDevice
    {
        #region Constructors (2) 

        /// <summary>
        /// For Ridl Use Only.  No Ported Ports attached
        /// </summary>
        protected CaldelioNev300PowerDevice()
            : base()
        {
        }

        /// <summary>
        /// Instantiate Overload #1
        /// </summary>
        /// <param name="name"></param>
        /// <param name="panel"></param>
        public CaldelioNev300PowerDevice(string name, MapSecurityPanel panel)
            : this(name, panel, ContainedDeviceTypes.NotContainedDevice)
        {
        }

        /// <summary>
        /// Instantiate Overload #2
        /// </summary>
        /// <param name="name"></param>
        /// <param name="panel"></param>
        /// <param name="containedDeviceType"></param>
        public CaldelioNev300PowerDevice(string name, MapSecurityPanel panel, ContainedDeviceTypes containedDeviceType)
            : base(name, DeviceTypes.Generic, panel, containedDeviceType)
        {
        }

        #endregion Constructors

        #region Methods (1)

        /// <summary>
        /// Connect a port to another port
        /// </summary>
        /// <param name="port"></param>
        public override void ConnectTo(Port port)
        {
            // Generic logical ports are joined directly through ConnectToPort. Every other port
            // type goes through the base class connection logic.
            if (port is GenericLogicalPort)
            {
                ConnectToPort(port);
            }
            else
            {
                base.ConnectTo(port);
            }
        }
        #endregion Methods
    }
}
