/*
 * Exposes a coupler's intrusion port and the extended point connected to it.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public interface IExtendedPointCoupler
    {
        CALDELIOPointPort IntrusionPort { get; }
        ExtendedPoint ConnectedExtendedPoint { get; }
    }
}
