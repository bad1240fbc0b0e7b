/*
 * Four settings numbered alphabetically; High is 0, so a default value reads as High.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum IR270SensitivityTypes
    {
        High,
        IncreasedStability,
        RawEnvironment,
        Standard
    }
}
