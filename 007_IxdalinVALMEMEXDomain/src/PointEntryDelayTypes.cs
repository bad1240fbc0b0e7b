namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// PointEntryDelayTypes
    /// </summary>
    public enum PointEntryDelayTypes
    {
        /// <summary>
        /// The default value of this type is None.
        /// </summary>
        None = 0,
        Delay1 = 1,
        Delay2 = 2,
        Follower = 3,

        // Names that lines written for other versions compare against; no value of this version has them.
        Confirmed = -1
    }
}
