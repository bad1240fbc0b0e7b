namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Item3k9_Short is 0 and is the default for an unset field.
    /// </summary>
    public enum InputModeLessTypes
    {
        Item3k9_Short,
        Open_Short,
        Short_3k9,
        Short_Open,

        // Names that lines written for other versions compare against; no value of this version has them.
        Item3k9_Open = -1
    }
}
