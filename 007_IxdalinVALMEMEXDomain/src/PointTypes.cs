namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Members take implicit values from zero in declaration order, so inserting or reordering
    /// changes the stored number of every later point type.
    /// </summary>
    public enum PointTypes
    {
        Standard,
        BoltContact,
        Holdup,
        TwentyFourHour,
        ArmingDevice,
        Technical,
        Duress,
        Trouble,
        Fire,
        AmokSilent,
        AmokNonSilent,

        // Names that lines written for other versions compare against; no value of this version has them.
        Unused = -1,
        Amok = -2,
        Arming = -3,
        Automatic = -4,
        Event = -5,
        KeySwitch = -6,
        KeysSwitch = -7,
        Manual = -8,
        Supervisory = -9,
        ConventionalSmokePoint = -10,
        Input = -11,
        PhotoelectricHeatPoint = -12,
        Presence = -13,
        PresenceWireless = -14,
        SmokeDetector = -15,
        ThermalDetector = -16
    }
}
