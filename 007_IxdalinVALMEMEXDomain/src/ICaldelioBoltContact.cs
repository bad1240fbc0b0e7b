namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// A bolt contact on the CALDELIO loop.
    /// </summary>
    public interface ICaldelioBoltContact
    {
    }
}
