namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// A magnetic contact on the CALDELIO loop.
    /// </summary>
    public interface ICaldelioMagneticContact
    {
    }
}
