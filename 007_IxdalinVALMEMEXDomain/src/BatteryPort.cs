using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// A BatteryPort is a SingleDevicePort that allows a BatteryDevice to be connected to it.
	/// </summary>
	public class BatteryPort : SingleDevicePort
	{
        /// <summary>
        /// Protected constructor to satisfy serializer
        /// </summary>
        protected BatteryPort()
        {
            // During serialization, the allowable devices won't be restored so we do it here.
            m_AllowedDevicesList.Add(typeof(BatteryDevice));
        }

        /// <summary>
        /// Public constructor with required parameters.
        /// </summary>
        /// <param name="portName">The port name</param>
        /// <param name="siType">The SI type of the port</param>
        /// <param name="staticIdentifier">The static identifier (hardware identifier) of the port</param>
        /// <param name="staticPosition">The static position number of the port</param>
        public BatteryPort(string portName, string siType, string staticIdentifier, int staticPosition)
            : base(portName, siType, staticIdentifier, staticPosition)
        {
            // Battery devices are the only type this port accepts.
            m_AllowedDevicesList.Add(typeof(BatteryDevice));
        }
	}
}
