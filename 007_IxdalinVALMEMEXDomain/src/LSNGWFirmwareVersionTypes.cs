namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// None is 0 and is the default for an unset field; the members are in release order, so new
    /// versions belong at the end.
    /// </summary>
    public enum LSNGWFirmwareVersionTypes
    {
        None,
        GW_1_2_4,
        GW_1_2_5,
        GW_1_3_0,
        GW_1_3_12,
        GW_1_3_16,
        GW_1_4_0,
    }
}
