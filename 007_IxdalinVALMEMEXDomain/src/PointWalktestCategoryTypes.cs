namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Values count from zero, so Invalid is 3; adding a member before it shifts that number.
    /// </summary>
    public enum PointWalktestCategoryTypes
    {
        DoNotTest,
        Standard,
        Automatic,
        Invalid
    }
}
