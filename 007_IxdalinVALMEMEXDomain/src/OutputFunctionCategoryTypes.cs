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
        Tamper = 6
    }
}
