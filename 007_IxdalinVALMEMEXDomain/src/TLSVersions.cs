/*
 * Explicit values 0 and 1 identify protocol versions, not version numbers.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum TLSVersions
    {
        TLS_1_0 = 0,
        TLS_1_2 = 1
    }
}
