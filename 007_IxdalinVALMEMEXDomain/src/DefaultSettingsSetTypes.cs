namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Default is 0; adding a set anywhere but the end renumbers the ones after it.
    /// </summary>
    public enum DefaultSettingsSetTypes
    {
        Default,
        VdS,
        En50131Grade3
    }
}
