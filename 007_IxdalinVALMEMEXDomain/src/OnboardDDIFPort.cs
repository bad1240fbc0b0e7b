/*
 * A single-device port that accepts only OnboardDDIFDevice, which is registered in both
 * constructors so a port built either way has the same allowed list.
 */
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
    public class OnboardDDIFPort : SingleDevicePort
    {
        protected OnboardDDIFPort()
        {
            m_AllowedDevicesList.Add(typeof(OnboardDDIFDevice));
        }

        public OnboardDDIFPort(string portName, string siType, string staticIdentifier, int staticPosition)
            : base(portName, siType, staticIdentifier, staticPosition)
        {
            m_AllowedDevicesList.Add(typeof(OnboardDDIFDevice));
        }
    }
}
