namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// OutputFunctionCategoryTypes
    /// </summary>
    public enum OutputFunctionCategoryTypes
    {
        /// <summary>
        /// The default value of this type is Alarm.
        /// </summary>
        Alarm = 0,
        Trouble = 1,
        Arming = 2,
        Monitor = 3,
        Other = 4,
        ReportingFailure = 5,
        Tamper = 6,

        // Names that lines written for other versions compare against; no value of this version has them.
        AlarmNonAlarm = -1,
        Area = -2,
        Behaviors = -3,
        ControlPanel = -4,
        ResetSilence = -5
    }
}
