/*
 * Two rest positions, with Off as zero and On as one.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum RestPositionTypes
    {
        Off,
        On
    }
}
