namespace Ixdalin.MAP.Core
{
    /// <summary>
    /// Arming authority of a smartkey profile; the first two are the ones the options accept as valid.
    /// </summary>
    public enum SmartkeyArmAuthorityTypes
    {
        ArmingAndDelimitedDisarming,
        KeyPressAndArmingWithCode,
        Partial,
        SendArmAreaAsDefaults
    }
}
