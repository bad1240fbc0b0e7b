namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Numbering starts at 1 with TwelveHundred, so 0 names no rate and ElevenFiftyTwo is 8.
    /// </summary>
    public enum WirelessModemBaudRateTypes
    {
        TwelveHundred = 1,
        TwentyFourHundred,
        FortyEightHundred,
        NinetySixHundred,
        NineteenTwo,
        ThirtyEightFour,
        FiftySevenSix,
        ElevenFiftyTwo,

        // Names that lines written for other versions compare against; no value of this version has them.
        Default = -1
    }    
}
