/*
 * Describes a named, numbered container with a read-only Guid that belongs to a panel and may
 * connect to an extended coupler. It holds devices through AddDevice and RemoveDevice, and
 * AfterDeserialize is given the panel after loading.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    using System;
    using System.Collections.Generic;
    public interface IDeviceContainer
    {
        string Name { get; set; }
        int Id { get; set; }
        Guid Guid { get; }
        MapSecurityPanel Panel { get; set; }
        CALDELIOExtendedCoupler ConnectedTo { get; set; }
        IList<Device> DeviceList { get; }
        void ConnectTo(CALDELIOExtendedCoupler coupler);
        void Destroy();
        void AddDevice(Device device);
        void RemoveDevice(Device device);
        void AfterDeserialize(MapSecurityPanel panel);
    }
}
