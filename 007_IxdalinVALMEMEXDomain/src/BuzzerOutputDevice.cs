using System.Xml.Serialization;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Reflection;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Unlike BellOutputDevice, neither public constructor sets m_DetectOutputTrigger, so it keeps
    /// whatever value the base class gives it. Connected buzzers are left out by
    /// IncludeDeviceInMHF.
    /// </summary>
    public class BuzzerOutputDevice : OutputDevice
    {
        /// <summary>
        /// Default constructor used by reflection when deserializing an object
        /// </summary>
        protected BuzzerOutputDevice()
            : base()
        {
        }

        /// <summary>
        /// Creates a buzzer output device containing the indicated panel object
        /// </summary>
        /// <param name="panel">Panel that contains this device</param>
        public BuzzerOutputDevice(string name, MapSecurityPanel panel)
            : base(name, panel, ContainedDeviceTypes.NotContainedDevice)
        {
        }

        /// <summary>
        /// Creates a buzzer output device containing the indicated panel object
        /// </summary>
        /// <param name="panel">Panel that contains this device</param>
        /// <param name="containedDeviceType">device is on board if type is not ContainedDeviceTypes.NotContainedDevice</param>
        public BuzzerOutputDevice(string name, MapSecurityPanel panel, ContainedDeviceTypes containedDeviceType)
            : base(name, panel, containedDeviceType)
        {
        }
    }
}
