namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// A CALDELIO expander that takes devices on its own ports.
    /// </summary>
    public interface ICaldelioExpander
    {
    }
}
