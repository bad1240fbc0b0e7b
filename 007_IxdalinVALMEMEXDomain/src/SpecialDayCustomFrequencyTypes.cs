/*
 * Two custom frequencies, with Monthly as zero and Annually as one.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum SpecialDayCustomFrequencyTypes
    {
        Monthly,
        Annually
    }
}
