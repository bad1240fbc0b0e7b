/*
 * Special days given as day offsets from Easter Sunday; for example, Whitmonday is Easter plus 50
 * days and Good Friday is minus 2.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum EasterBasedSpecialDaysTypes
    {
        GoodFriday = -2,
        EasterSunday = 0,
        EasterMonday = 1,
        AscensionDay = 39,
        Whitsunday = 49,
        Whitmonday = 50,
        CorpusChristi = 60
    }
}
