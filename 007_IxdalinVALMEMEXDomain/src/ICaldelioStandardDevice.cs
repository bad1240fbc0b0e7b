/*
 * Exposes a readable and writable chip current setting for a device.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public interface ICaldelioStandardDevice
    {
        CaldelioChipCurrentTypes CaldelioChipCurrent { get; set; }
    }
}
