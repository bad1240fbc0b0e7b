using System.Xml.Serialization;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Reflection;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    public class BellOutputDevice : OutputDevice
    {
        /// <summary>
        /// Default constructor used by reflection when deserializing an object
        /// </summary>
        protected BellOutputDevice()
            : base()
        {
        }

        /// <summary>
        /// Creates a bell output device containing the indicated panel object
        /// </summary>
        /// <param name="panel">Panel that contains this device</param>
        public BellOutputDevice(string name, MapSecurityPanel panel)
            : this(name, panel, ContainedDeviceTypes.NotContainedDevice)
        {
        }

        /// <summary>
        /// Creates a bell output device containing the indicated panel object
        /// </summary>
        /// <param name="panel">Panel that contains this device</param>
        /// <param name="containedDeviceType">device is on board if type is not ContainedDeviceTypes.NotContainedDevice</param>
        public BellOutputDevice(string name, MapSecurityPanel panel, ContainedDeviceTypes containedDeviceType)
            : base(name, panel, containedDeviceType)
        {
            // Bells turn output trigger detection on; control outputs turn it off. The
            // two-argument constructor chains here, so it sets the flag as well.
            m_DetectOutputTrigger = true;
        }
    }
}
