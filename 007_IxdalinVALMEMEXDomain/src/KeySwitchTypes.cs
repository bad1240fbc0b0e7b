namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Static is 0 and is the default for an unset field.
    /// </summary>
    public enum KeySwitchTypes
    {
        Static,
        Dynamic,

        // Names that lines written for other versions compare against; no value of this version has them.
        ArmDisarm = -1,
        TwoPositionSwitch = -2
    }
}
