/*
 * CALDELIOBusModeTypes defines a single bus mode, Classic, with value 0.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum CALDELIOBusModeTypes
    {
        Classic,
    }
}
