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
        UserSpecific = 5,

        // Names that lines written for other versions compare against; no value of this version has them.
        AreaLocalSinceV1374 = -1,
        CPArea = -2,
        PanelEquipment = -3,
        PanelTriggeringDevice = -4,
        PointMonitor = -5,
        Summary = -6,
        System = -7,
        CommonMapping = -8
    }
}
