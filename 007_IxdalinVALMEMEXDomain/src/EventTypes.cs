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
        AmokAlarm,

        // Names that lines written for other versions compare against; no value of this version has them.
        First = -1,
        Second = -2,
        Third = -3
    }
}
