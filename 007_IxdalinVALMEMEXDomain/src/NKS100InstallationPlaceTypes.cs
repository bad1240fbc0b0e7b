namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// NKS100InstallationPlaceTypes
    /// </summary>
    public enum NKS100InstallationPlaceTypes
    {
        /// <summary>
        /// The default value of this type is Custom.
        /// </summary>
        Custom = 0,
        ConcreteBrickWall = 1,
        SteelModularVault = 2,
        ArmoredStrongboxGAA = 3,
        DayNightDeposit = 4,

        // Names that lines written for other versions compare against; no value of this version has them.
        Conventional = -1
    }
}
