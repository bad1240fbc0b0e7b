namespace Ixdalin.MAP.Core
{
    /// <summary>
    /// State of an arm request on an area.
    /// </summary>
    public enum ArmRequestStateTypes
    {
        None
    }
}
