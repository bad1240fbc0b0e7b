namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// MapPanelTypes
    /// </summary>
    public enum MapPanelTypes
    {
        /// <summary>
        /// Map5000 is 0 here but 1 in PanelTypes, so the two types cannot be cast into each other
        /// directly.
        /// </summary>
        Map5000 = 0,
        Map5001 = 1,

        // Names that lines written for other versions compare against; no value of this version has them.
        Unknown = -1
    }
}
