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
        ActiveLow = 1,

        // Names that lines written for other versions compare against; no value of this version has them.
        Normal = -1,
        NormallyLow = -2,
        Reverse = -3
    }
}
