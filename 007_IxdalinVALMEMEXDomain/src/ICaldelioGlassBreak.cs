namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// A glass-break detector on the CALDELIO loop.
    /// </summary>
    public interface ICaldelioGlassBreak
    {
    }
}
