/*
 * Four integration speeds numbered alphabetically: Fast 0, Slow 1, Standard 2 and VerySlow 3.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum GM5x0IntegrationTypes
    {
        Fast,
        Slow,
        Standard,
        VerySlow
    }
}
