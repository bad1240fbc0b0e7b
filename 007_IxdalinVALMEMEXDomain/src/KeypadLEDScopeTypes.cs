namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// PanelWide is 0 and is the default for an unset field.
    /// </summary>
    public enum KeypadLEDScopeTypes
    {
        PanelWide,
        KeypadScope,
    }
}
