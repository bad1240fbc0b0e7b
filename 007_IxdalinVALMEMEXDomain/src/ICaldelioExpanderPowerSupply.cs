namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// A power supply that expands the CALDELIO loop.
    /// </summary>
    public interface ICaldelioExpanderPowerSupply
    {
    }
}
