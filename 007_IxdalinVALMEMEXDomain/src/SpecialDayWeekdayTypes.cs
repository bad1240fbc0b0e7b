/*
 * Seven weekdays numbered zero-based, with Sunday as zero and Saturday six.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum SpecialDayWeekdayTypes
    {
        Sunday,
        Monday,
        Tuesday,
        Wednesday,
        Thursday,
        Friday,
        Saturday
    }
}
