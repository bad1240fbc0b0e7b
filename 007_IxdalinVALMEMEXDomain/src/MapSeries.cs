namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Build (revision) numbers that bound the panel firmware releases; each name carries its number.
    /// </summary>
    public static class MapSeries
    {
        /// <summary>
        /// Release 1.2 has three lone builds (744, 800 and 899) and one range, 753 to 758.
        /// </summary>
        public const int Map_1_2_744 = 744;
        public const int Map_1_2_753_Start = 753;
        public const int Map_1_2_758_End = 758;
        public const int Map_1_2_800 = 800;
        public const int Map_1_2_899 = 899;
        public const int Map_1_3_1299_End = 1299;
        public const int Map_1_3_1300_Start = 1300;
        public const int Map_1_3_1749_End = 1749;
        public const int Map_1_3_1750_Start = 1750;
        public const int Map_1_3_6499_End = 6499;
        public const int Map_1_3_6500_Start = 6500;
        public const int Map_1_3_6999_End = 6999;
        public const int Map_1_3_7000_Start = 7000;
        public const int Map_1_3_7499_End = 7499;
        public const int Map_1_3_7500_Start = 7500;
        public const int Map_1_3_7599_End = 7599;
        public const int Map_1_3_7600_Start = 7600;
        public const int Map_1_3_7699_End = 7699;
        public const int Map_1_3_7700_Start = 7700;
        public const int Map_1_3_7799_End = 7799;
        public const int Map_1_3_7800_Start = 7800;
        public const int Map_1_3_7899_End = 7899;
        public const int Map_1_3_7900_Start = 7900;
        public const int Map_1_3_8099_End = 8099;
        /// <summary>
        /// The members are ordered by name, not by value, so 855 comes after 8099 here. The 1.3
        /// range 855 to 884 lies between the 1.2 values 800 and 899, so the numbers alone don't
        /// separate 1.2 from 1.3.
        /// </summary>
        public const int Map_1_3_855_Start = 855;
        public const int Map_1_3_884_End = 884;
        public const int Map_1_3_885_Start = 885;
        public const int Map_1_3_9000_Start = 9000;
        public const int Map_1_3_9099_End = 9099;
        public const int Map_1_3_9100_Start = 9100;
        public const int Map_1_3_9199_End = 9199;
        public const int Map_1_3_9200_Start = 9200;
        public const int Map_1_3_9299_End = 9299;
        public const int Map_1_3_9300_Start = 9300;
        public const int Map_1_3_9349_End = 9349;
        public const int Map_1_3_9350_Start = 9350;
        public const int Map_1_3_9399_End = 9399;
        public const int Map_1_3_9400_Start = 9400;
        public const int Map_1_3_9449_End = 9449;
        public const int Map_1_3_9450_Start = 9450;
        public const int Map_1_3_9469_End = 9469;
        public const int Map_1_3_9470_Start = 9470;
        /// <summary>
        /// These three single builds lie inside the 1.3 range that runs from 9470 to 9599.
        /// </summary>
        public const int Map_1_3_9565 = 9565;
        public const int Map_1_3_9569 = 9569;
        public const int Map_1_3_9575 = 9575;
        public const int Map_1_3_9599_End = 9599;
        public const int Map_1_3_9600_Start = 9600;
        public const int Map_1_3_9624_End = 9624;
        /// <summary>
        /// Release 1.4 starts again at 0. Sorted by value, its ranges run 0–25, 26–49, 50–70,
        /// 71–90, 91–110, 111–120 and 121–140.
        /// </summary>
        public const int Map_1_4_0_Start = 0;
        public const int Map_1_4_110_End = 110;
        public const int Map_1_4_111_Start = 111;
        public const int Map_1_4_120_End = 120;
        public const int Map_1_4_121_Start = 121;
        public const int Map_1_4_140_End = 140;
        public const int Map_1_4_25_End = 25;
        public const int Map_1_4_26_Start = 26;
        public const int Map_1_4_49_End = 49;
        public const int Map_1_4_50_Start = 50;
        public const int Map_1_4_70_End = 70;
        public const int Map_1_4_71_Start = 71;
        public const int Map_1_4_90_End = 90;
        public const int Map_1_4_91_Start = 91;
        /// <summary>
        /// Release 1.5 carries on at 141, right after the last 1.4 build, so 1.4 and 1.5 share no
        /// number; its ranges end at 300.
        /// </summary>
        public const int Map_1_5_141_Start = 141;
        public const int Map_1_5_169_End = 169;
        public const int Map_1_5_171_Start = 171;
        public const int Map_1_5_190_End = 190;
        public const int Map_1_5_191_Start = 191;
        public const int Map_1_5_210_End = 210;
        public const int Map_1_5_211_Start = 211;
        public const int Map_1_5_220_End = 220;
        public const int Map_1_5_221_Start = 221;
        public const int Map_1_5_240_End = 240;
        public const int Map_1_5_241_Start = 241;
        public const int Map_1_5_260_End = 260;
        public const int Map_1_5_261_Start = 261;
        public const int Map_1_5_280_End = 280;
        public const int Map_1_5_281_Start = 281;
        public const int Map_1_5_300_End = 300;
    }
}
