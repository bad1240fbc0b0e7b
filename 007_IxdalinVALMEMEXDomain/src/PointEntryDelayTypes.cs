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
        Follower = 3
    }
}
