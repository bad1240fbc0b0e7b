/*
 * Standard is 0, so it is the default; VeryLow to VeryHigh then run from 1 to 5.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum GM5x0SensitivityTypes
    {
        Standard,
        VeryLow,
        Low,
        Medium,
        High,
        VeryHigh
    }
}
