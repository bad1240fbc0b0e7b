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

        // Names that lines written for other versions compare against; no value of this version has them.
        AllVersions = -1,
        Count = -2,
        LSNGW100 = -3,
        LSNGW200 = -4,
        LSNGW300 = -5,
        LSNGW400 = -6,
        LSNGW500 = -7,
        LSNGW600 = -8,
        Type1_1_9_0 = -9,
        Type1_1_9_31 = -10
    }
}
