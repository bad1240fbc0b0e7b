/*
 * Describes a coupler that exposes fixed point and output ports as read-only properties. It also
 * has two settable flags, a list of coded arming devices and the attached blocklock unit, and
 * ConnectTo wires the coupler to a Port.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    using System.Collections.Generic;

    public interface IBlocklockCoupler
    {
        bool BuzzerActivity { get; set; }

        bool UseBlocklockBoltContact { get; set; }

        CALDELIOPointPort BoltContactPort { get; }

        CALDELIOPointPort ArmingDevicePort { get; }

        CALDELIOOutputPort BuzzerPort { get; }

        CALDELIOOutputPort LockStatusPort { get; }

        CALDELIOOutputPort AreaStatusPort { get; }

        CALDELIOOutputPort CPointPort { get; }

        CALDELIOOutputPort BSMagnetPort { get; }

        List<CodedArmingDevice> CodedArmingDeviceList { get; }

        BlocklockUnit ConnectedBlocklockUnit { get; }

        void ConnectTo(Port port);
    }
}
