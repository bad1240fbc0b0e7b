namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// PanelFirmwareVersionTypes
    /// </summary>
    public enum PanelFirmwareVersionTypes
    {
        /// <summary>
        /// Numbers rise in the same order as the version names, and None is 0. Some members stand
        /// for a range of builds, such as MAP1_2_From753To758, rather than a single release.
        /// </summary>
        None = 0,
        MAP1_2_744 = 1,
        MAP1_2_From753To758 = 2,
        MAP1_2_GreaterThan758 = 3,
        MAP1_3 = 4,
        MAP1_3_1 = 5,
        MAP1_3_2 = 6,
        MAP1_3_5 = 7,
        MAP1_3_6 = 8,
        MAP1_3_6_5 = 9,
        MAP1_3_7 = 10,
        MAP1_3_7_5 = 11,
        MAP1_3_7_6 = 12,
        MAP1_3_7_7 = 13,
        MAP1_3_7_9 = 14,
        MAP1_3_8 = 15,
        MAP1_3_9 = 16,
        MAP1_4_0 = 17,
        MAP1_4_1 = 18,
        MAP1_4_1_5 = 19,
        MAP1_4_1_6 = 20,
        MAP1_4_1_7 = 21,
        MAP1_4_2 = 22,
        MAP1_4_2_5 = 23,
        MAP1_4_2_6 = 24,
        MAP1_4_2_7 = 25,
        MAP1_4_3 = 26,
        MAP1_4_4 = 27,
        MAP1_4_5 = 28,
        MAP1_4_6 = 29,
        MAP1_4_7 = 30,
        MAP1_4_8 = 31,
        MAP1_4_9 = 32,
        MAP1_5_0 = 33,
        MAP1_5_1 = 34,
        MAP1_5_2 = 35,
        MAP1_5_3 = 36,
        MAP1_5_4 = 37,
        MAP1_5_5 = 38,
        MAP1_5_6 = 39,
        MAP1_5_7 = 40,

        /// <summary>
        /// Names that lines of other panel lines compare against. None of them is a version of
        /// this panel: they sit below None, so a check that a panel is older than one never holds
        /// and a check that it has reached one always does.
        /// </summary>
        AMAX = -1,
        FW420 = -1,
        Firmware2_00 = -1,
        ICP_2812_VALMEMEX_8_1 = -1,
        ICP_2823_VALMEMEX_8_2 = -1,
        MAP100 = -1,
        MAP1_3_10 = -1,
        MAP1_3_4 = -1,
        MAP1_4_11 = -1,
        MAP1_4_12 = -1,
        MAP1_4_34 = -1,
        MAP1_631 = -1,
        MAP220 = -1,
        MAP420 = -1,
        MAP5000 = -1,
        MAP5311 = -1,
        MAP5313 = -1,
        MAP5330 = -1,
        MAP5345 = -1,
        MAP800 = -1,
        MM = -1,
        OverlayUlcAlarm = -1,
        SS8 = -1,
        Unknown = -1,
        V310 = -1,
        V3_23 = -1
    }
}
