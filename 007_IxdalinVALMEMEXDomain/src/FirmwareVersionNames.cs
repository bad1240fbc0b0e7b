/*
 * Gives extra names to values of PanelFirmwareVersionTypes, so that version checks written with
 * any of these names compile against this panel's one version enum. The classes have no methods
 * and share no state; a check's result depends only on which value its name carries. Every member
 * is a const, so its value is copied into each caller at compile time, and a change here reaches
 * another assembly only once that assembly is rebuilt.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    // Other names under which lines of the domain compare the panel's firmware version. A name of
    // a release of this panel stands for that release; the others stand for PanelFirmwareVersionTypes.Unknown,
    // which lies below every release of this panel.

    public static class FirmwareVersionTypes
    {
        /// <summary>
        /// Every name in this class has the same value, so an equality test between any two of them
        /// is true, and no switch can use two of them as case labels, since they would be duplicate
        /// labels.
        /// </summary>
        public const PanelFirmwareVersionTypes V_1_60 = PanelFirmwareVersionTypes.Unknown;
        public const PanelFirmwareVersionTypes I9_0_20 = PanelFirmwareVersionTypes.Unknown;
        public const PanelFirmwareVersionTypes I9_0_21 = PanelFirmwareVersionTypes.Unknown;
        public const PanelFirmwareVersionTypes I9_0_22 = PanelFirmwareVersionTypes.Unknown;
        public const PanelFirmwareVersionTypes I9_0_23 = PanelFirmwareVersionTypes.Unknown;
        public const PanelFirmwareVersionTypes I9_0_24 = PanelFirmwareVersionTypes.Unknown;
        public const PanelFirmwareVersionTypes I9_0_25 = PanelFirmwareVersionTypes.Unknown;
        public const PanelFirmwareVersionTypes I9_0_26 = PanelFirmwareVersionTypes.Unknown;
        public const PanelFirmwareVersionTypes I9_0_27 = PanelFirmwareVersionTypes.Unknown;
        public const PanelFirmwareVersionTypes I9_0_28 = PanelFirmwareVersionTypes.Unknown;
        public const PanelFirmwareVersionTypes I9_0_29 = PanelFirmwareVersionTypes.Unknown;
        public const PanelFirmwareVersionTypes I9_0_30 = PanelFirmwareVersionTypes.Unknown;
        public const PanelFirmwareVersionTypes I9_0_31 = PanelFirmwareVersionTypes.Unknown;
        public const PanelFirmwareVersionTypes v1_01 = PanelFirmwareVersionTypes.Unknown;
        public const PanelFirmwareVersionTypes v1_03 = PanelFirmwareVersionTypes.Unknown;
        public const PanelFirmwareVersionTypes v1_15 = PanelFirmwareVersionTypes.Unknown;
        public const PanelFirmwareVersionTypes v21_00 = PanelFirmwareVersionTypes.Unknown;
        public const PanelFirmwareVersionTypes v28_00 = PanelFirmwareVersionTypes.Unknown;
        public const PanelFirmwareVersionTypes v37_00 = PanelFirmwareVersionTypes.Unknown;
    }

    /// <summary>
    /// Constants only groups the nested class, which shares its name with the top-level
    /// FirmwareVersionTypes. Code outside Constants that writes FirmwareVersionTypes gets the
    /// top-level class, so it must write Constants.FirmwareVersionTypes to reach these three
    /// values.
    /// </summary>
    public static class Constants
    {
        public static class FirmwareVersionTypes
        {
            /// <summary>
            /// These three names map to three different members, so equality checks with them tell
            /// those releases apart; how an ordered comparison falls depends on the underlying
            /// values of those members.
            /// </summary>
            public const PanelFirmwareVersionTypes ver_1dot2 = PanelFirmwareVersionTypes.MAP1_2_744;
            public const PanelFirmwareVersionTypes ver_1dot3 = PanelFirmwareVersionTypes.MAP1_3;
            public const PanelFirmwareVersionTypes ver_1dot3_5 = PanelFirmwareVersionTypes.MAP1_3_5;
        }
    }

    public static class SecurityPanelFirmwareVersionTypes
    {
        /// <summary>
        /// Each name maps to its own MAP1_4_9 to MAP1_5_7 member, so checks written with these
        /// names, unlike those with the Unknown names, tell single releases apart.
        /// </summary>
        public const PanelFirmwareVersionTypes Version_1_dot_4_9 = PanelFirmwareVersionTypes.MAP1_4_9;
        public const PanelFirmwareVersionTypes Version_1_dot_5_0 = PanelFirmwareVersionTypes.MAP1_5_0;
        public const PanelFirmwareVersionTypes Version_1_dot_5_1 = PanelFirmwareVersionTypes.MAP1_5_1;
        public const PanelFirmwareVersionTypes Version_1_dot_5_2 = PanelFirmwareVersionTypes.MAP1_5_2;
        public const PanelFirmwareVersionTypes Version_1_dot_5_4 = PanelFirmwareVersionTypes.MAP1_5_4;
        public const PanelFirmwareVersionTypes Version_1_dot_5_5 = PanelFirmwareVersionTypes.MAP1_5_5;
        public const PanelFirmwareVersionTypes Version_1_dot_5_6 = PanelFirmwareVersionTypes.MAP1_5_6;
        public const PanelFirmwareVersionTypes Version_1_dot_5_7 = PanelFirmwareVersionTypes.MAP1_5_7;
    }

    public static class MapDeviceFirmwareVersions
    {
        /// <summary>
        /// All eight names carry Unknown too, so any comparison against one of them gives the same
        /// result as a comparison against Unknown.
        /// </summary>
        public const PanelFirmwareVersionTypes _28_00 = PanelFirmwareVersionTypes.Unknown;
        public const PanelFirmwareVersionTypes _33_00 = PanelFirmwareVersionTypes.Unknown;
        public const PanelFirmwareVersionTypes g22_00 = PanelFirmwareVersionTypes.Unknown;
        public const PanelFirmwareVersionTypes g2301 = PanelFirmwareVersionTypes.Unknown;
        public const PanelFirmwareVersionTypes g2601 = PanelFirmwareVersionTypes.Unknown;
        public const PanelFirmwareVersionTypes g320 = PanelFirmwareVersionTypes.Unknown;
        public const PanelFirmwareVersionTypes g400 = PanelFirmwareVersionTypes.Unknown;
        public const PanelFirmwareVersionTypes g500 = PanelFirmwareVersionTypes.Unknown;
    }

    /// <summary>
    /// Like the classes below, this class carries only Unknown.
    /// </summary>
    public static class PanelFirmwareVersions
    {
        public const PanelFirmwareVersionTypes VersionB = PanelFirmwareVersionTypes.Unknown;
        public const PanelFirmwareVersionTypes VersionC = PanelFirmwareVersionTypes.Unknown;
        public const PanelFirmwareVersionTypes VersionC1_16 = PanelFirmwareVersionTypes.Unknown;
    }

    public static class PanelFirmwareVersionNumberTypes
    {
        public const PanelFirmwareVersionTypes V_2_6_Series = PanelFirmwareVersionTypes.Unknown;
    }

    public static class PanelFirmwareVersionType
    {
        public const PanelFirmwareVersionTypes Version_18 = PanelFirmwareVersionTypes.Unknown;
    }

    public static class FirmwareVersions
    {
        public const PanelFirmwareVersionTypes Jupiter2_9_0_0 = PanelFirmwareVersionTypes.Unknown;
    }
}
