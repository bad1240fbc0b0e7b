namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Default is 0; adding a set anywhere but the end renumbers the ones after it.
    /// </summary>
    public enum DefaultSettingsSetTypes
    {
        Default,
        VdS,
        En50131Grade3,

        // Names that lines written for other versions compare against; no value of this version has them.
        Austria = -1,
        Business = -2,
        DIN14675_ROM_00 = -3,
        EN = -4,
        EN50131 = -5,
        Grade3 = -6,
        LevelX = -7,
        Security = -8,
        VdsClassB = -9
    }
}
