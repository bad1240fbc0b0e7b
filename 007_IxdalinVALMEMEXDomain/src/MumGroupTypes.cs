namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// MumGroupTypes
    /// </summary>
    public enum MumGroupTypes
    {
        /// <summary>
        /// The only member is 1. The default value 0 has no named member.
        /// </summary>
        Range = 1
    }
}
