namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// OnboardPointTypes
    /// </summary>
    public enum OnboardPointTypes
    {
        /// <summary>
        /// Starts at 1. The default value 0 has no named member.
        /// </summary>
        ThreeState12K = 1,
        FourState12K = 2,

        // Names that lines written for other versions compare against; no value of this version has them.
        Supervisor = -1
    }
}
