/*
 * Two custom repeat modes: by day number or by weekday occurrence.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum SpecialDayCustomRepeatTypes
    {
        ByDay,
        ByDayOfWeek
    }
}
