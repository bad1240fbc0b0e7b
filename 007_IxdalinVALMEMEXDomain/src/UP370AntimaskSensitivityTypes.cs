/*
 * Two antimask sensitivities, with High as zero and Standard as one.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum UP370AntimaskSensitivityTypes
    {
        High,
        Standard
    }
}
