namespace Ixdalin.MAP.Core
{
    /// <summary>
    /// Bypass condition of a device; the panel's condition byte is cast to it, 0 is not bypassed.
    /// </summary>
    public enum BypassConditionTypes
    {
        BypassFalse,
        Inactive = BypassFalse
    }
}
