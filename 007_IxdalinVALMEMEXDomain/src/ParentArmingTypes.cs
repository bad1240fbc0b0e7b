namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// ParentArmingTypes
    /// </summary>
    public enum ParentArmingTypes
    {
        /// <summary>
        /// The default value of this type is None.
        /// </summary>
        None = 0,
        Manual = 1,
        HardForce = 2
    }
}
