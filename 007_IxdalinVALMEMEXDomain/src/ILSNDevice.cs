/*
 * Exposes a device's loop current and its device category, and connects the device to a port.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public interface ILSNDevice
    {
        decimal LoopCurrent { get; }
        CALDELIODeviceCategoryTypes CALDELIODeviceCategory { get; }
        void ConnectTo(Port port);
    }
}
