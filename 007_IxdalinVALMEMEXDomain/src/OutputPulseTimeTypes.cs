/*
 * Two output pulse lengths: ShortPulse, 0 and the default, and LongPulse, 1.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// OutputPulseTimeTypes
    /// </summary>
    public enum OutputPulseTimeTypes
    {
        ShortPulse = 0,
        LongPulse = 1
    }
}
