namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Both is 2; values follow declaration order from zero.
    /// </summary>
    public enum SmartkeyAccessTypes
    {
        KeypadOnly,
        TagOnly,
        Both,

        // Names that lines written for other versions compare against; no value of this version has them.
        TagIdCodeApp = -1
    }
}
