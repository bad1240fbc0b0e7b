namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// A panic button on the CALDELIO loop.
    /// </summary>
    public interface ICaldelioPanic
    {
    }
}
