/*
 * Lists base point names numbered 0 to 21 by position, followed by thirty negative members that
 * the comment below says match no value of this version. The positive list is not alphabetical:
 * Intrusion24HourBypassable, for example, sits at 10 after the trouble names, so inserting a name
 * in the middle renumbers everything after it.
 */
namespace Ixdalin.VALMEMEX.Domain
{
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
        AmokNonSilent,

        // Names that lines written for other versions compare against; no value of this version has them.
        None = -1,
        /// <summary>
        /// Amok_Non_Silent_alarm is distinct from AmokNonSilent, which is 21; it equals -2, so a
        /// comparison against it never matches a value of this version.
        /// </summary>
        Amok_Non_Silent_alarm = -2,
        CODetectionElement = -3,
        FireFDCIO480Output = -4,
        Hold_Up_Non_Silent = -5,
        KeypadInput = -6,
        Keyswitch = -7,
        Smartkeypad = -8,
        SmartkeypadInput = -9,
        SystemMonitor = -10,
        UniversalUserInputHoldupSilent = -11,
        UserAmokSilentInput = -12,
        Bolt = -13,
        BusDevice = -14,
        CALDELIO_AuxPower = -15,
        CALDELIO_Loop = -16,
        Communicator = -17,
        Dual = -18,
        MonPowerACFail = -19,
        MonitoredPower = -20,
        NB_24Hour = -21,
        NB_Bolt = -22,
        NotBypassable = -23,
        Output = -24,
        Power = -25,
        PowerACFail = -26,
        Printer = -27,
        /// <summary>
        /// Standard is -28, not 0, so parsing the name "Standard" yields this negative member.
        /// </summary>
        Standard = -28,
        Tamper = -29,
        Trouble = -30
    }
}
