/*
 * Four layouts; Default is 0, so an unset field reads as Default.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum LayoutTypes
    {
        Default,
        Basic,
        Standard,
        Expert,
    }
}
