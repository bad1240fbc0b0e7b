using System.Xml.Serialization;
using System.Drawing.Design;
using Ixdalin.Utilities;
using log4net;
using VisualHint.SmartPropertyGrid;
using System.Management.Instrumentation;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Logical device that takes its binary state from the device it is wired to. It connects
    /// directly to point ports and hands other ports to the base class.
    /// </summary>
    public class TamperDevice : GenericLogicalDevice
    {
        /// <summary>
        /// The SIID under which the panel reports the user code tamper of the operator interface
        /// (OII), shaped like the SIIDs of the panel's system supervision devices.
        /// </summary>
        public const string OIISiid = "1.1.OII.1.1";

        // Since the point devices no longer contain the tamper, return the mask of the connected point
        public override BinaryStateMaskBits BinaryStateMask
        {
            get 
            {
                BinaryStateMaskBits returnValue = BinaryStateMaskBits.None;
                // Only a parent that is an ILSNDevice supplies a mask. An unconnected tamper, or
                // one on any other parent, reports None.
                if (ConnectedTo != null && ConnectedTo.ParentDevice != null && ConnectedTo.ParentDevice is ILSNDevice)
                {
                    returnValue = ConnectedTo.ParentDevice.BinaryStateMask;
                }
                return returnValue;
            }
        }

        /// <summary>
        /// Serialization constructor - for internal VALMEMEX use only.
        /// </summary>
        protected TamperDevice()
        {
        }

        public TamperDevice(string name, MapSecurityPanel panel)
            : this(name, panel, ContainedDeviceTypes.NotContainedDevice)
        {
        }

        public TamperDevice(string name, MapSecurityPanel panel, ContainedDeviceTypes containedDeviceType)
            : base(name, Device.DeviceTypes.Generic, panel, containedDeviceType)
        {
        }

        /// <summary>
        /// A point port is taken through ConnectToPort rather than the base ConnectTo.
        /// </summary>
        public override void ConnectTo(Port port)
        {
            if (port is PointPort)
            {
                ConnectToPort(port);
            }
            else
            {
                base.ConnectTo(port);
            }
        }
    }
}
