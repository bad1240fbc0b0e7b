namespace Ixdalin.MAP.Core
{
    /// <summary>
    /// Disarming authority of a smartkey profile; the first five are the ones the options accept as valid.
    /// </summary>
    public enum SmartkeyDisarmAuthorityTypes
    {
        ArmingAndDelimitedDisarming,
        KeyPressAndArmingWithCode,
        UnlockAndArming,
        SetDisarmingModeOffOrArmingMode,
        DenyDelimitedDisarming,
        None,
        IssueSilentPanicAlarm,
        ArmingAuthorityAreas,
        ControlAuthorityAreas,
        ControlAuthorityAreasAndArmingAuthorityAreas,
        DisarmingAuthorityAreas
    }
}
