namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Low is 0, so an unset value reads as Low.
    /// </summary>
    public enum DefaultStateTypes
    {
        Low,
        High
    }
}
