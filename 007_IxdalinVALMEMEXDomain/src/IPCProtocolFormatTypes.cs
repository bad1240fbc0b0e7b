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
        VdsSecureIP,

        // Names that lines written for other versions compare against; no value of this version has them.
        None = -1,
        NFS2640 = -2,
        Slc3 = -3
    }
}
