/*
 * Two sensitivity settings, with High as zero and Low as one.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum UP350SensitivityTypes
    {
        High,
        Low
    }
}
