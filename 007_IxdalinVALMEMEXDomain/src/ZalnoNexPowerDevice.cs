using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// CALDELIO gateway power device
    /// </summary>
    public class ZalnoNexPowerDevice : Device
    {
        #region Constructors

        /// <summary>
        /// Constructor that used by hibnerate
        /// </summary>
        protected ZalnoNexPowerDevice()
        {
        }

        /// <summary>
        /// Constructor of ZalnoNexPowerDevice object
        /// </summary>
        public ZalnoNexPowerDevice(string name, MapSecurityPanel panel)
            : base(name, DeviceTypes.CALDELIOAuxPower, panel)
        {
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Get or set the name of the device
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(PropertyValidatorStringMinMaxLength),
            1, 32, new char[] { '"', '@' })]
        public override string Name
        {
            // Overridden only to attach the validator: length 1 to 32, with the two listed
            // characters rejected. Storage stays in the base class.
            get { return base.Name; }
            set { base.Name = value; }
        }
        #endregion

        #region Virtual Device IF impl
        /// <summary>
        /// Method to connect device to a port
        /// </summary>
        /// <param name="port">The port to connect to</param>
        public override void ConnectTo(Port port)
        {
            // Only a gateway power port takes the direct connection; any other port falls back to
            // the base class.
            if (port is ZalnoNexPowerPort)
            {
                ConnectToPort(port);
            }
            else
            {
                base.ConnectTo(port);
            }
        }
        #endregion
    }
}
