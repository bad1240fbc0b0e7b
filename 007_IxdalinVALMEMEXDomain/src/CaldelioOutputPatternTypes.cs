/*
 * Names three output patterns; None is 0, the enum's default value.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// CaldelioOutputPatternTypes
    /// </summary>
    public enum CaldelioOutputPatternTypes
    {
        None = 0,
        ShortTime = 1,
        Steady = 2,
    }
}
