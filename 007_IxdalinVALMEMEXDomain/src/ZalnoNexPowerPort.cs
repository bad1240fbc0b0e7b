/*
 * A single-device port whose two constructors both add BatteryDevice to the m_AllowedDevicesList
 * inherited from SingleDevicePort, after the base constructor has run.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public class ZalnoNexPowerPort: SingleDevicePort
    {  
        #region Constructors

        protected ZalnoNexPowerPort() : base()
		{
            m_AllowedDevicesList.Add(typeof(BatteryDevice));
        }

        public ZalnoNexPowerPort(string portName, string siType, string staticIdentifier, int staticPosition)
            : base(portName, siType, staticIdentifier, staticPosition)
		{
            m_AllowedDevicesList.Add(typeof(BatteryDevice));
		}

        #endregion
    }
}
