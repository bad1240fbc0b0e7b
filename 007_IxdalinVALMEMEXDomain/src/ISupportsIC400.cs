namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// An extended point that an IC400 coupler may take.
    /// </summary>
    public interface ISupportsIC400
    {
    }
}
