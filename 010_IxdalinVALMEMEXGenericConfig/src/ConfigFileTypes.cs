/*
 * Enumerates the configuration file kinds, each pinned to an explicit integer.
 */
namespace Ixdalin.VALMEMEX.GenericConfig
{
    public enum ConfigFileTypes
    {
        Panel = 0,
        Core = 1,
        RMH = 2,
        DeviceLoader = 3,
        LogicalDevice = 4,
        Area = 5
    }
}
