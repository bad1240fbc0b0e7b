namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// A seismic detector on the CALDELIO loop.
    /// </summary>
    public interface ICaldelioSeismic
    {
    }
}
