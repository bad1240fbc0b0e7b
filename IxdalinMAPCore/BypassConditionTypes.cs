namespace Ixdalin.MAP.Core
{
    /// <summary>
    /// Bypass condition of a device; the panel's condition byte is cast to it, 0 is not bypassed, 1 bypassed.
    /// </summary>
    public enum BypassConditionTypes
    {
        BypassFalse,
        BypassTrue,
        Inactive = BypassFalse
    }
}
