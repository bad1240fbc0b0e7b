/*
 * Three levels, High 0, Low 1 and Medium 2, so the numbers do not track strength.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum IR200SensitivityTypes
    {
        High,
        Low,
        Medium
    }

}
