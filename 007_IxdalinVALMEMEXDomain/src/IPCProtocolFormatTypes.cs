namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// VdS2465_s2 is 0 and is the default for an unset field.
    /// </summary>
    public enum IPCProtocolFormatTypes
    {
        VdS2465_s2,
        SIA_DC_09,
        Contact_ID,
        VdsSecureIP
    }
}
