using System;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// OneTime is 0 and EveryMinute is 5; order sets the numeric value of each frequency.
    /// </summary>
    public enum ScheduleFrequencyTypes
    {
        OneTime,
        Monthly,
        Weekly,
        Daily,
        Hourly,
        EveryMinute,

        // Names that lines written for other versions compare against; no value of this version has them.
        RunContinuous = -1
    }
}

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Each day is its own bit, so days combine with bitwise OR; All is 127, the sum of the seven
    /// day bits from 1 to 64.
    /// </summary>
    [Flags]
    public enum ScheduledActionsWeekdayTypes
    {
        None = 0,
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64,
        All = 127
    }
}
