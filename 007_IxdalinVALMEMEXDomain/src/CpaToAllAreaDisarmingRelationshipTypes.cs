namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// None is 0 and is the default for an unset field; the members mirror the arming relationship
    /// enum.
    /// </summary>
    public enum CpaToAllAreaDisarmingRelationshipTypes
    {
        None,
        Manual
    }
}
