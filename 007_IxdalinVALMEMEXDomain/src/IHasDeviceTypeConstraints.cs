/*
 * Lets a holder check a device object or a device type before adding it, and list the available
 * and allowed device types.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    using System;
    using System.Collections.Generic;

    public interface IHasDeviceTypeConstraints
    {
        bool CanAddDevice(Object device);
        bool CanAddDeviceType(Type type);
        List<Type> GetAvailableDeviceTypeList();
        List<Type> GetAllowedDeviceTypeList();
    }
}
