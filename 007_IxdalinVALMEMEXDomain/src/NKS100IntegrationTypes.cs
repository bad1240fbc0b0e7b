/*
 * Two integration speeds: Fast, 0 and the enum default, and Slow, 1.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// NKS100IntegrationTypes
    /// </summary>
    public enum NKS100IntegrationTypes
    {
        Fast = 0,
        Slow = 1,
    }
}
