namespace Ixdalin.MAP.Core
{
    /// <summary>
    /// Operating state of a device.
    /// </summary>
    public enum OperatingStateTypes
    {
        OperatingOK
    }
}
