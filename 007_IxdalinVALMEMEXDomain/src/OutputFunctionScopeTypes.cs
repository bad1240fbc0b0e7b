namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// OutputFunctionScopeTypes
    /// </summary>
    public enum OutputFunctionScopeTypes
    {
        /// <summary>
        /// The default value of this type is PanelWide.
        /// </summary>
        PanelWide = 0,
        AreaWide = 1,
        DeviceSpecific = 2,
        InternalProgramSpecific = 3,
        KeypadSpecific = 4,
        UserSpecific = 5
    }
}
