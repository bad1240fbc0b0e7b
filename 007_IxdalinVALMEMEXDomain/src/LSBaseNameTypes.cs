namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// The values are implicit, so new base names go at the end; the later members were appended
    /// out of grouping order, which keeps the earlier numbers stable.
    /// </summary>
    public enum LSBaseNameTypes
    {
        BoltContactBypassable,
        BoltContactNonBypassable,
        Duress,
        Holdup,
        IntrusionBypassable,
        IntrusionNonBypassable,
        TechnicalBypassableNonLatching,
        TechnicalNonBypassable,
        TroubleBypassableNonLatching,
        TroubleNonBypassable,
        Intrusion24HourBypassable,
        Intrusion24HourNonBypassable,
        ArmingDevice,
        TechnicalBypassableRetriggerable,
        TroubleBypassableLatching,
        TechnicalBypassableLatching,
        FireBypassable,
        FireNonBypassable,
        FireFeedback,
        HoldupNonSilent,
        AmokSilent,
        AmokNonSilent
    }
}
