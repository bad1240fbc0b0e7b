namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// A motion detector on the CALDELIO loop.
    /// </summary>
    public interface ICaldelioMotion
    {
    }
}
