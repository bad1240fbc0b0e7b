namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Implicit values from 0 follow declaration order, so new groups belong at the end.
    /// </summary>
    public enum EventGroupNameTypes
    {
        Alarm,
        Trouble,
        System,
        ArmDisarm,
        Operation,
        Maintenance,

        // Names that lines written for other versions compare against; no value of this version has them.
        HoldupEvents = -1,
        LowPriorityEvents = -2,
        MonitoredSupervisoryEvents = -3,
        AlarmCountEvents = -4,
        AlarmEventGroup = -5,
        Alarms = -6,
        General = -7,
        NonGroupEvent = -8
    }
}
