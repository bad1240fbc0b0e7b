namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Both is 2; values follow declaration order from zero.
    /// </summary>
    public enum SmartkeyAccessTypes
    {
        KeypadOnly,
        TagOnly,
        Both
    }
}
