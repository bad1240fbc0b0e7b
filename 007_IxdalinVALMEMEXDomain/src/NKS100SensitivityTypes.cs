/*
 * Four sensitivity levels whose numbers rise, 0 to 3, from VeryLow to High.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// NKS100SensitivityTypes
    /// </summary>
    public enum NKS100SensitivityTypes
    {
        VeryLow = 0,
        Low = 1,
        Medium = 2,
        High = 3
    }
}
