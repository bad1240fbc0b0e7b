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

        // Names that lines written for other versions compare against; no value of this version has them.
        Control = -1
    }
}
