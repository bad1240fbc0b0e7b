/*
 * AES is the only member and, at 0, it is also the default value.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum IPCEncryptionNameTypes
    {
        AES,
    }
}
