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
    }
}
