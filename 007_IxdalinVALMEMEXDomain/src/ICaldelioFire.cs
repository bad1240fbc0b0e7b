namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// A fire detector on the CALDELIO loop.
    /// </summary>
    public interface ICaldelioFire
    {
    }
}
