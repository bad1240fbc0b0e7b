namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Arm is 0 and is the default for an unset field.
    /// </summary>
    public enum KeySwitchOperationTypes
    {
        Arm,
        EnableKeypad,
        LoginOnKeypad,
        ResetCommand,
        MotionDetectorTest,
        InternalProgramOnOff,
        InternalProgramOnlyOff,
        Silence,

        // Names that lines written for other versions compare against; no value of this version has them.
        ArmDisarmWithArea = -1,
        ArmArea = -2,
        ArmDisarmArea = -3,
        Disarm = -4,
        DisarmArea = -5,
        InternalProgramOff = -6,
        InternalProgramOn = -7,
        SilenceAlarms = -8,
        SilentKey = -9
    }
}
