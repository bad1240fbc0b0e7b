using System.Xml.Serialization;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Reflection;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    public class ControlOutputDevice : OutputDevice
    {
        /// <summary>
        /// Default constructor used by reflection when deserializing an object
        /// </summary>
        protected ControlOutputDevice()
            : base()
        {
        }

        /// <summary>
        /// Creates a control output device containing the indicated panel object
        /// </summary>
        /// <param name="panel">Panel that contains this device</param>
        public ControlOutputDevice(string name, MapSecurityPanel panel)
            : this(name, panel, ContainedDeviceTypes.NotContainedDevice)
        {
        }

        /// <summary>
        /// Creates a control output device containing the indicated panel object
        /// </summary>
        /// <param name="panel">Panel that contains this device</param>
        /// <param name="containedDeviceType">device is on board if type is not ContainedDeviceTypes.NotContainedDevice</param>
        public ControlOutputDevice(string name, MapSecurityPanel panel, ContainedDeviceTypes containedDeviceType)
            : base(name, panel, containedDeviceType)
        {
            // Chained from the two-argument constructor as well, so every public construction path
            // turns trigger detection off.
            m_DetectOutputTrigger = false;
        }
    }
}
