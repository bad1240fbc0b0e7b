/*
 * Two cipher modes: CBC is 0, so it is the default, and CFB is 1.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum IPCEncryptionModeTypes
    {
        CBC,
        CFB,
    }
}
