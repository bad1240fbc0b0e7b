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
        HardForce = 2,

        // Names that lines written for other versions compare against; no value of this version has them.
        SntFollowMasterArmingResponse = -1,
        SntMasterArmingIfChildArmed = -2,
        SntParentIndependent = -3
    }
}
