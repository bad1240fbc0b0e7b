namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// None is 0 and is the default for an unset field; the members mirror the arming relationship
    /// enum.
    /// </summary>
    public enum CpaToAllAreaDisarmingRelationshipTypes
    {
        None,
        Manual,

        // Names that lines written for other versions compare against; no value of this version has them.
        AllAreaDisarmCpa = -1,
        AllAreaDisarmNoConstraint = -2,
        Off = -3
    }
}
