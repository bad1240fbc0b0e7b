namespace Ixdalin.MAP.Core
{
    /// <summary>
    /// How often a holiday recurs; Easter and EasterBased name the same Easter-relative holiday.
    /// </summary>
    public enum HolidayFrequencyTypes
    {
        Single,
        Yearly,
        Monthly,
        EasterBased,
        Easter = EasterBased
    }
}
