/*
 * Fifteen language and region codes, implicitly numbered from DeDE at zero upward.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum UserLanguageTypes
    {
        DeDE,
        EnUS,
        FrFR,
        NlNL,
        HuHU,
        PlPL,
        ItIT,
        RuRU,
        EsES,
        CsCZ,
        PtPT,
        LvLV,
        RoRO,
        LtLT,
        UkUK
    }
}
