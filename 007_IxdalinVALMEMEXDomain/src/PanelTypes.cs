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
        Map5000 = 1,

        // Names that lines written for other versions compare against; no value of this version has them.
        Model_1010 = -1,
        Model_428 = -2,
        v2_1_310 = -3,
        AllegroFirmwareVersion3p4 = -4
    }
}
