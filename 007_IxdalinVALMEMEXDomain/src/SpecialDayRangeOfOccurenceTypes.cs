/*
 * Two range choices: open-ended, or repeating until an end point.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum SpecialDayRangeOfOccurenceTypes
    {
        NoEndDate,
        RepeatUntil
    }
}
