/*
 * Two levels: High is 0, so it is the default, and Low is 1.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum IR250SensitivityTypes
    {
        High,
        Low
    }
}
