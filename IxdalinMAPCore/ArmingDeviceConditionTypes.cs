namespace Ixdalin.MAP.Core
{
    /// <summary>
    /// Condition of an arming device; the panel's condition byte is cast to it.
    /// </summary>
    public enum ArmingDeviceConditionTypes
    {
        NotChecked
    }
}
