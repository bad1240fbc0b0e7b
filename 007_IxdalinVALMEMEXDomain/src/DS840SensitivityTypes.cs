/*
 * Two sensitivity levels with implicit values: High is 0 and Low is 1.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum DS840SensitivityTypes
    {
        High,
        Low
    }
}
