/*
 * Names the twelve months as numbers 1 to 12. No member has 0, so default(MonthTypes) has no name.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// MonthTypes
    /// </summary>
    public enum MonthTypes
    {
        January = 1,
        February = 2,
        March = 3,
        April = 4,
        May = 5,
        June = 6,
        July = 7,
        August = 8,
        September = 9,
        October = 10,
        November = 11,
        December = 12
    }
}
