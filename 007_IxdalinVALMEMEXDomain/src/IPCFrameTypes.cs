/*
 * Two frame kinds: Protocol is 0, so it is the default, and Authentication is 1.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum IPCFrameTypes
    {
        Protocol,
        Authentication,
    }
}
