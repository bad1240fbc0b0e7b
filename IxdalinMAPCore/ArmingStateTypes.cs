namespace Ixdalin.MAP.Core
{
    /// <summary>
    /// Arming state of an area.
    /// </summary>
    public enum ArmingStateTypes
    {
        NotApplicable,
        disarmed
    }
}
