/*
 * A port type for a single device that adds nothing of its own: both constructors hand their
 * arguments straight to SingleDevicePort.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public class CanDDIFPort : SingleDevicePort
    {
        #region Constructors

        protected CanDDIFPort()
            : base()
        {
        }

        public CanDDIFPort(string portName, string siType, string staticIdentifier, int staticPosition)
            : base(portName, siType, staticIdentifier, staticPosition)
        {
        }

        #endregion
    }
}
