/*
 * Two network speed settings: TEN_MBPS, 0 and the default, and AUTO_NEGOTIATE, 1.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// PanelNetworkSpeed
    /// </summary>
    public enum PanelNetworkSpeed
    {
        TEN_MBPS = 0,
        AUTO_NEGOTIATE = 1
    }
}
