namespace Ixdalin.MAP.Core
{
    /// <summary>
    /// Alarm held by an area; none is the name the options fall back to for NoAlarm.
    /// </summary>
    public enum AlarmTypes
    {
        NoAlarm,
        General,
        none = NoAlarm
    }
}
