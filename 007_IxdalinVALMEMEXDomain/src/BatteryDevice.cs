using System;
using VisualHint.SmartPropertyGrid;
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Defines the BatteryDevice class.
    /// </summary>
    public class BatteryDevice : Device
    {
        /// <summary>
        /// Defines the BatteryDevice constructor.
        /// </summary>
        protected BatteryDevice() { }
        public BatteryDevice(String name, MapSecurityPanel panel) : base(name, Device.DeviceTypes.Battery, panel)
        {
        }

        /// <summary>
        /// Defines the ConnectTo method.
        /// </summary>

        public override void ConnectTo(Port port)
        {  
            // We have to override this so we know what type of device is trying to connect
            // to us.
            if (port is BatteryPort )
            {
                // Return here so the base ConnectTo does not run as well.
                ConnectToPort( port );
                return;
            }

            base.ConnectTo(port);
        }
    }
}
