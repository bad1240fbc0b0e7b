/*
 * Four remote sensitivity settings, numbered from Minimum at 0 through Reduced50percent at 3.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum GM5x0RemoteSensitivityTypes
    {
        Minimum,
        Reduced12percent,
        Reduced25percent,
        Reduced50percent
    }
}
