/*
 * Three sensitivity levels numbered High, Low, Medium, which is not ascending sensitivity.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// MAGO400SensitivityTypes
    /// </summary>
    public enum MAGO400SensitivityTypes
    {
        High = 0,
        Low = 1,
        Medium = 2,
    }
}
