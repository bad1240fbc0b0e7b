namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Low is 0, so an unset value reads as Low.
    /// </summary>
    public enum DefaultStateTypes
    {
        Low,
        High,

        // Names that lines written for other versions compare against; no value of this version has them.
        DEFSTATE_OPEN = -1
    }
}
