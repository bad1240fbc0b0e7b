/*
 * Trigger conditions combining an internal or external source with an intrusion, system, technical
 * or fire category; members are implicitly numbered from None at zero upward, so their stored
 * values depend on declaration order.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum TriggerTypes
    {
        /// <summary>
        /// Value zero, the default for an unset field.
        /// </summary>
        None,
        ExternalIntrusionWatch,
        ExternalInSystemTrouble,
        InitializationExternalSystemTrouble,
        ExternalTechnicalTrouble,
        ExternalIntrusionTrouble,
        AntimaskInternalIntrusionTrouble,
        ExternalSystemTrouble,
        ExternalIntrusionAlarm,
        InternalIntrusionAlarm,
        ExternalIntrusionHoldupAlarm,
        ExternalIntrusionDuressAlarm,
        InternalSystemTamperAlarm,
        ExternalSystemTamperAlarm,
        InternalTechnicalAlarm,
        BoltExternalIntrusionAlarm,
        LatchUntilResetInternalSystemTamperAlarm,
        LatchSystemTrouble,
        InternalFireTrouble,
        InternalFireTroubleOptical,
        InternalFireTroubleThermal,
        InternalFireTroubleChemical,
        InternalFireSupervisoryTrouble,
        InternalFireAlarm,
        ExternalFireTrouble,
        ExternalFireTroubleOptical,
        ExternalFireTroubleThermal,
        ExternalFireTroubleChemical,
        ExternalFireSupervisoryTrouble,
        ExternalFireAlarm,
        InternalSystemTrouble,
        /// <summary>
        /// Declared last, so its value follows InternalSystemTrouble; inserting a member before it
        /// would renumber every member after the insertion point.
        /// </summary>
        ExternalIntrusionAmokAlarm,

        // Names that lines written for other versions compare against; no value of this version has them.
        Latch = -1
    }
}
