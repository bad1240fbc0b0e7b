/*
 * Two sensitivity levels: High is 0, so a default value reads as High, and Standard is 1.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum DS935SensitivityTypes
    {
        High,
        Standard
    }
}
