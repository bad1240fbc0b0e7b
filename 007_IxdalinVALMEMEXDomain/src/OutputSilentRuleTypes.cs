namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// OutputSilentRuleTypes
    /// </summary>
    public enum OutputSilentRuleTypes
    {
        /// <summary>
        /// The default value of this type is Off.
        /// </summary>
        Off = 0,
        On = 1,
        Inhibit = 2,
        Ignore = 3,
        InhibitOffToOn = 4,
        InhibitOnToOff = 5,

        // Names that lines written for other versions compare against; no value of this version has them.
        AreaEfficient = -1,
        Disabled = -2,
        None = -3
    }
}
