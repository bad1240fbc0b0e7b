/*
 * Eight sensitivity levels stored zero-based, so Level1Lowest is 0 and Level8 is 7.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum StdIntrSensitivityTypes
    {
        Level1Lowest = 0,
        Level2 = 1,
        Level3 = 2,
        Level4 = 3,
        Level5 = 4,
        Level6 = 5,
        Level7 = 6,
        Level8 = 7
    }
}
