namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Values follow declaration order from zero, with DuplicateNames as 7.
    /// </summary>
    public enum ValidationCategoryTypes
    {
        Panel,
        VdS,
        UL,
        Afnor,
        CE,
        UK,
        EN50131Grade3,
        DuplicateNames,

        // Names that lines written for other versions compare against; no value of this version has them.
        DIDD00_CATEGORY = -1,
        VDS_CATEGORY = VdS
    }
}
