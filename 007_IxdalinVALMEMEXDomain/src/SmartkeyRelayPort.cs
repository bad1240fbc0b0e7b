using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// CALDELIO output port for the SmartKey relay. SE3x0 compares against this port to limit
    /// time-coding choices.
    /// </summary>
    public class SmartkeyRelayPort : CALDELIOOutputPort
    {
        protected SmartkeyRelayPort() : base() { }

        public SmartkeyRelayPort(string portName, string siType, string staticIdentifier, int staticPosition)
            : base(portName, siType, staticIdentifier, staticPosition) { }
    }
}
