/*
 * Four sensitivity settings, implicitly numbered in the declared order shown.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum UP370SensitivityTypes
    {
        High10Meter,
        Low10Meter,
        Medium10Meter,
        Reduced6Meter
    }
}
