/*
 * Two key sizes numbered from zero, not by their bit count.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum SshKeySize
    {
        OneZeroTwoFour,
        TwoZeroFourEight
    }
}
