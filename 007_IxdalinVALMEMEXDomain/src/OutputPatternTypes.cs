namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// OutputPatternTypes
    /// </summary>
    public enum OutputPatternTypes
    {
        /// <summary>
        /// Numbers run from 0 to 51 with no gaps. Off is 0, so a pattern that was never set reads
        /// as Off.
        /// </summary>
        Off = 0,
        Steady = 1,
        LedSlow = 2,
        LedMedium = 3,
        LedFast = 4,
        Pulsed1 = 5,
        Pulsed2 = 6,
        Pulsed3 = 7,
        Pulsed4 = 8,
        QuarterSecPulse = 9,
        EntryDelay = 10,
        ExitDelayFinal = 11,
        ExitDelayStart = 12,
        ChimeOnce = 13,
        ChimeRepeat = 14,
        IntrusionAlarm = 15,
        IntrusionTrouble = 16,
        SystemTrouble = 17,
        IntrusionSupervisory = 18,
        AlarmTroubleTonedDown = 19,
        DIN33404 = 20,
        SWEEP_50HZ = 21,
        SWEEP_7HZ = 22,
        FASTSWEEP = 23,
        BACKUP_ALARM = 24,
        INT_BS5839 = 25,
        ALT_BS5839 = 26,
        CONT_BS5839 = 27,
        ALT_BS5839_2HZ = 28,
        INT_970HZ = 29,
        INT_2900HZ = 30,
        INT_1000HZ = 31,
        MED_SWEEP = 32,
        ALT_UK_MRKT = 33,
        INT_UK_MRKT = 34,
        INT_BACKUP = 35,
        ALT_2HZ = 36,
        SWP_1HZ = 37,
        SWP_10HZ = 38,
        SLOW_WHOOP = 39,
        CNT_2900 = 40,
        FASTSWEEP_50HZ = 41,
        FRENCH_FIRE = 42,
        HOLLAND = 43,
        PELICAN = 44,
        CNT_SWEDISH = 45,
        INT_SWEDISH = 46,
        INT_SWEDISH_031711 = 47,
        US_3TONE = 48,
        US_LFPATTERN = 49,
        US_3HILO = 50,
        THYSSEN_KRUPP = 51,

        // Names that lines written for other versions compare against; no value of this version has them.
        Continuous = -1,
        KeypadSounderLocalDA = -2,
        LightAcousticPattern = -3,
        VoicetoneChimeContinuousV110 = -4
    }
}
