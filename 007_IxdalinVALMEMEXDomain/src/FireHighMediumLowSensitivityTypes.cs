/*
 * Three levels declared as High 0, Low 1 and Medium 2, so numeric order does not follow the order
 * of strength.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum FireHighMediumLowSensitivityTypes
    {
        High,
        Low,
        Medium
    }
}
