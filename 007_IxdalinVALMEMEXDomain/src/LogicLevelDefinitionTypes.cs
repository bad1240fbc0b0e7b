namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// LogicLevelDefinitionTypes
    /// </summary>
    public enum LogicLevelDefinitionTypes
    {
        /// <summary>
        /// The default value of this type is ActiveHigh.
        /// </summary>
        ActiveHigh = 0,
        ActiveLow = 1
    }
}
