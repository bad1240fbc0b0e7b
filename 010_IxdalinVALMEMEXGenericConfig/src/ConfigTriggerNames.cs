namespace Ixdalin.VALMEMEX.GenericConfig
{
    // Names the panel's behaviour descriptions use for triggers, alarm types, restore modes and
    // actions (the same texts the Domain's TriggerOptions reads back), and the port positions the
    // config writers test.

    public static class EVENT_TRIGGER
    {
        public const string EventDesc = "EventDesc";
        public const string T_ALARM = "T_ALARM";
        public const string T_ALARM_AMOK = "T_ALARM_AMOK";
        public const string T_ALARM_AMOK_NON_SILENT = "T_ALARM_AMOK_NON_SILENT";
        public const string T_ALARM_DURESS = "T_ALARM_DURESS";
        public const string T_ALARM_HOLD_UP = "T_ALARM_HOLD_UP";
        public const string T_ALARM_NON_SILENT = "T_ALARM_NON_SILENT";
        public const string T_SUMMARY_ALARM = "T_SUMMARY_ALARM";
        public const string T_SUMMARY_AMOK = "T_SUMMARY_AMOK";
        public const string T_SUMMARY_DURESS = "T_SUMMARY_DURESS";
        public const string T_SUMMARY_HOLDUP = "T_SUMMARY_HOLDUP";
    }

    public static class ALARM_TYPE_RESTORE_TYPE
    {
        public const string TYPE_FIRE = "TYPE_FIRE";
        public const string TYPE_FIRE_INTERNAL = "TYPE_FIRE_INTERNAL";
        public const string TYPE_INTRUSION = "TYPE_INTRUSION";
        public const string TYPE_INTRUSION_INTERNAL = "TYPE_INTRUSION_INTERNAL";
        public const string TYPE_SYSTEM = "TYPE_SYSTEM";
        public const string TYPE_SYSTEM_INTERNAL = "TYPE_SYSTEM_INTERNAL";
        public const string TYPE_TECHNICAL_INTERNAL = "TYPE_TECHNICAL_INTERNAL";
    }

    public static class MODE_RESTORE_TRIGGER
    {
        public const string TM_STANDARD = "TM_STANDARD";
        public const string TM_TAMPER = "TM_TAMPER";
    }

    public static class ACTION_TYPE
    {
        public const string TA_ACKNOWLEDGE = "TA_ACKNOWLEDGE";
        public const string TA_OCCUR = "TA_OCCUR";
        public const string TA_RESTORAL = "TA_RESTORAL";
        public const string TA_SILENCE = "TA_SILENCE";
    }

    /// <summary>
    /// Port positions: the onboard DDIF outputs and the DE module's NAC outputs.
    /// </summary>
    public enum OUTPORT_MAP
    {
        DEM_DEVICE_OUTPORT_4 = Domain.DEModuleDevice.FirstNACStaticPosition,
        DEM_DEVICE_OUTPORT_5 = Domain.DEModuleDevice.SecondNACStaticPosition,
        DEM_DEVICE_OUTPORT_6 = Domain.DEModuleDevice.ThirdNACStaticPosition,
        ONBOARD_DDIF_SPEAKER_1 = 37,
        ONBOARD_DDIF_SPEAKER_2 = 38,
        ONBOARD_DDIF_SPEAKER_3 = 39,
    }

    /// <summary>
    /// Positions of the FLM-420-RHV outputs whose feedback comes from PL01 and PL02.
    /// </summary>
    public enum FLM420RHVChildFields
    {
        PL01 = 1,
        PL02 = 2,
    }

    public static class CanBusZone
    {
        /// <summary>
        /// Peripheral bus positions of the CAN DDIF.
        /// </summary>
        public static class PRPID
        {
            public const int INTERNAL_DDIF = Domain.CanDDIFDevice.InternalPeripheralBusStaticPosition;
            public const int EXTERNAL_DDIF = Domain.CanDDIFDevice.ExternalPeripheralBusStaticPosition;
        }
    }
}
