/*
 * Key sizes are numbered from 1, so 0 matches no member and a default value has no name.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum EncryptionKeyTypes
    {
        Onetwentyeightbit = 1,
        OneNinetyTwobit = 2,
        Twofitysixbit = 3
    }
}
