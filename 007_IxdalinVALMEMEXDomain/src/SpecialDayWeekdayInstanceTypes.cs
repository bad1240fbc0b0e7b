/*
 * Weekday occurrences within a month, numbered zero-based from First to Fifth.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum SpecialDayWeekdayInstanceTypes
    {
        First,
        Second,
        Third,
        Fourth,
        Fifth
    }
}
