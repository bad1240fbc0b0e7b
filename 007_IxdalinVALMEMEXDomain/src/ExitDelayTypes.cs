/*
 * Exit delay choices with explicit values 0 to 2; NoDelay is 0, so it is the default.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum ExitDelayTypes
    {
        NoDelay = 0,
        ExitDelay1 = 1,
        ExitDelay2 = 2
    }
}
