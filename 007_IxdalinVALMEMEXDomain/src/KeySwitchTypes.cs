namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Static is 0 and is the default for an unset field.
    /// </summary>
    public enum KeySwitchTypes
    {
        Static,
        Dynamic,
    }
}
