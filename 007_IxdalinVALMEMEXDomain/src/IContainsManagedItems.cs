/*
 * Exposes a read-only count of the managed items that the implementer holds.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public interface IContainsManagedItems
    {
        int ManagedItemCount { get; }
    }
}
