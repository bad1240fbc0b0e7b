namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// None is 0 and is the default for an unset field; new event kinds belong at the end to keep
    /// the existing numbers.
    /// </summary>
    public enum EventTypes
    {
        None,
        ExternalPanelAlarm,
        DuressAlarm,
        HoldUpAlarm,
        ExternalPnlIntrandTmprAlarm,
        SummaryPanelTrouble,
        SummaryPanelAllArm,
        ExternalFireAlarm,
        AmokAlarm
    }
}
