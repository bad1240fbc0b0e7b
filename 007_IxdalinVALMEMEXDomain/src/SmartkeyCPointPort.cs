using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// CALDELIO output port for the SmartKey C-point, used by SE3x0 in the same time-coding filtering.
    /// </summary>
    public class SmartkeyCPointPort : CALDELIOOutputPort
    {
        protected SmartkeyCPointPort() : base() { }

        public SmartkeyCPointPort(string portName, string siType, string staticIdentifier, int staticPosition)
            : base(portName, siType, staticIdentifier, staticPosition) { }
    }
}
