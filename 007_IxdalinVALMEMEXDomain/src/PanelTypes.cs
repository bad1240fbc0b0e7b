namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// PanelTypes
    /// </summary>
    public enum PanelTypes
    {
        /// <summary>
        /// The default value of this type is NotApplicable.
        /// </summary>
        NotApplicable = 0,
        Map5000 = 1
    }
}
