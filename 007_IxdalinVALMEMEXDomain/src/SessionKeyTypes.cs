/*
 * Two session key lengths numbered from 1, so zero matches neither member.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum SessionKeyTypes
    {
        Onetwentyeightbit = 1,
        Twofiftysixbit = 2
    }
}
