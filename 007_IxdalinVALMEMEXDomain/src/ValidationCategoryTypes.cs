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
        DuplicateNames
    }
}
