namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Unclassified is 0 and is the default for an unset field.
    /// </summary>
    public enum CALDELIODeviceCategoryTypes
    {
        Unclassified,
        Panic,
        Dual,
        PIR,
        Contact,
        Fire,
        GlassBreak,
        Seismic,
        Coupler,
        Smartkey,
        Universal,
    }
}
