/*
 * Two holiday rules: ExceptOn is 0, so it is the default, and OnlyOn is 1.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum HolidayUsageTypes
    {
        ExceptOn,
        OnlyOn
    }
}
