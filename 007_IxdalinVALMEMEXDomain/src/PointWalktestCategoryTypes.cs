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
        Invalid,

        // Names that lines written for other versions compare against; no value of this version has them.
        Bypass = -1,
        None = -2,
        Alarm = -3,
        OneMinuteTest = -4,
        NonWalkTest = -5
    }
}
