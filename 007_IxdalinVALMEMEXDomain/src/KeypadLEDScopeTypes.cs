namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// PanelWide is 0 and is the default for an unset field.
    /// </summary>
    public enum KeypadLEDScopeTypes
    {
        PanelWide,
        KeypadScope,

        // Names that lines written for other versions compare against; no value of this version has them.
        Advanced = -1,
        Area = -2
    }
}
