/*
 * Exposes an item's SIID string and whether the item is currently connected.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public interface ILevel1AreaContainedItem
    {
        string SIID { get; }
        bool IsConnected();
    }
}
