/*
 * A single-device port that accepts a point, tamper or key switch device, with the same three
 * types added in both constructors so either construction path gives the same allowed list.
 */
using System.Xml.Serialization;
using Ixdalin.Utilities.Reflection;

namespace Ixdalin.VALMEMEX.Domain
{
    public class PointPort : SingleDevicePort
    {
        protected PointPort()
        {
            m_AllowedDevicesList.Add(typeof(PointDevice));
            m_AllowedDevicesList.Add(typeof(TamperDevice));
			m_AllowedDevicesList.Add(typeof(KeySwitchDevice));
        }

        public PointPort(string portName, string siType, string staticIdentifier, int staticPosition)
            : base(portName, siType, staticIdentifier, staticPosition)
        {
            m_AllowedDevicesList.Add(typeof(PointDevice));
            m_AllowedDevicesList.Add(typeof(TamperDevice));
			m_AllowedDevicesList.Add(typeof(KeySwitchDevice));
        }
    }
}
