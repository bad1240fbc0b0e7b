/*
 * Weekdays numbered Sun as 1 through Sat as 7, with Any as 8.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum WeekdayTypes
    {
        Sun = 1,
        Mon,
        Tue,
        Wed,
        Thu,
        Fri,
        Sat,
        Any
    }
}
