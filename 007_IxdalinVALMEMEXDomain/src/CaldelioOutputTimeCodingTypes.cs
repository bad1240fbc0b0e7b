/*
 * Lists output time codings: None (0), DurationOnOff (1), then fixed durations in values 2 through
 * 16.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// CaldelioOutputTimeCodingTypes
    /// </summary>
    public enum CaldelioOutputTimeCodingTypes
    {
        None = 0,
        DurationOnOff = 1,
        /// <summary>
        /// From here each member names a longer duration than the one before, from three seconds up
        /// to thirty minutes.
        /// </summary>
        ThreeSeconds = 2,
        TenSeconds = 3,
        TwentySeconds = 4,
        ThirtySeconds = 5,
        FortyFiveSeconds = 6,
        SixtySeconds = 7,
        NinetySeconds = 8,
        TwoMinutes = 9,
        ThreeMinutes = 10,
        FiveMinutes = 11,
        SevenMinutes = 12,
        TenMinutes = 13,
        FifteenMinutes = 14,
        TwentyMinutes = 15,
        ThirtyMinutes = 16,
    }
}
