/*
 * Two time units, with Minutes as zero and Seconds as one.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum TimeUnitTypes
    {
        Minutes,
        Seconds
    }
}
