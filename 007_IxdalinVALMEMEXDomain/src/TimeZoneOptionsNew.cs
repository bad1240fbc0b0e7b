/*
 * Converts between the TimeZoneTypesNew enum and two kinds of text. The first kind is a display
 * string obtained through GlobalizedResourceManager. The second is a fixed config string taken
 * from the private constants below. The IEnumConverter members let generic callers handle the enum
 * as a plain Enum, and they simply forward to the static ConvertToString and ConvertFromString.
 * ConvertToConfigString and ConvertFromConfigString are mirror-image switches over the same set of
 * members, so any member with a case survives a round trip unchanged. Unmatched input on either
 * config path ends at UTC_p_1_00_1, whose config text is "Berlin".
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Holds no fields or instance state. An instance exists only to satisfy IEnumConverter; the
    /// static methods can be called without creating one. Nothing here depends on call order, and
    /// every method computes its result from its argument alone, plus whatever
    /// GlobalizedResourceManager returns.
    /// </summary>
    public class TimeZoneOptionsNew : IEnumConverter
    {
        #region Config string consts

        /// <summary>
        /// These texts are what ConvertToConfigString writes and what ConvertFromConfigString
        /// accepts. They must stay const because ConvertFromConfigString uses them as case labels,
        /// and C# accepts only compile-time constants there. Changing a text changes the stored
        /// format. A config value written with the old text will then match no case and read back
        /// as UTC_p_1_00_1.
        /// </summary>
        private const string UTC_m_12_00_0 = "International Date Line West";
        private const string UTC_m_11_00_0 = "Samoa";
        private const string UTC_m_10_00_0 = "Aleutian";
        private const string UTC_m_10_00_1 = "Hawaii";
        private const string UTC_m_9_30_0 = "Marquesas";
        private const string UTC_m_9_00_0 = "Alaska";
        /// <summary>
        /// The suffixed texts such as "Alaska1" are separate strings from their unsuffixed
        /// neighbours. Matching is exact, so "Alaska1" and "Alaska" resolve to different members:
        /// UTC_m_9_00_1 and UTC_m_9_00_0.
        /// </summary>
        private const string UTC_m_9_00_1 = "Alaska1";
        private const string UTC_m_8_00_0 = "Pacific";
        private const string UTC_m_8_00_1 = "Pacific1";
        private const string UTC_m_7_00_0 = "Arizona";
        private const string UTC_m_7_00_1 = "Chihuahua";
        private const string UTC_m_7_00_2 = "Mountain";
        private const string UTC_m_7_00_3 = "Yukon";
        private const string UTC_m_6_00_0 = "Central";
        private const string UTC_m_6_01_1 = "Central1";
        private const string UTC_m_6_02_2 = "Easter";
        private const string UTC_m_6_03_3 = "General";
        private const string UTC_m_6_04_4 = "Saskatchewan";
        private const string UTC_m_5_00_0 = "Bogota";
        private const string UTC_m_5_00_1 = "Eastern";
        private const string UTC_m_5_00_2 = "Cuba";
        private const string UTC_m_5_00_3 = "East-Indiana";
        private const string UTC_m_4_00_0 ="Asuncion";
        private const string UTC_m_4_00_1 = "Atlantic";
        private const string UTC_m_4_00_2 = "Caracas";
        private const string UTC_m_4_00_3 = "Cuiaba";
        private const string UTC_m_4_00_4 = "Manaus";
        private const string UTC_m_4_00_5 = "Continental";
        private const string UTC_m_3_30_0 = "Newfoundland";
        private const string UTC_m_3_00_0 = "Araguaina";
        private const string UTC_m_3_00_1 = "Cayenne";
        private const string UTC_m_3_00_2 = "Buenos_Aires";
        private const string UTC_m_3_00_3 = "Montevideo";
        private const string UTC_m_3_00_4 = "Punta_Arenas";
        private const string UTC_m_3_00_5 = "Miquelon";
        private const string UTC_m_3_00_6 = "El_Salvador";
        private const string UTC_m_2_00_0 = "DeNoronha";
        private const string UTC_m_2_00_1 = "DeNoronha1";
        private const string UTC_m_1_00_0 = "Azores";
        private const string UTC_m_1_00_1 = "Cape_Verde";
        /// <summary>
        /// Kept apart from UTC_p_0_00_0 below: "UTC" maps to UTC_00_0_00_0 and "London" maps to
        /// UTC_p_0_00_0, so the two members never share config text.
        /// </summary>
        private const string UTC_00_0_00_0 = "UTC";
        private const string UTC_p_0_00_0 = "London";
        private const string UTC_p_0_00_1 = "Monrovia";
        private const string UTC_p_0_00_2 = "Sao_Tome";
        private const string UTC_p_1_00_0 = "Casablanca";
        /// <summary>
        /// This text does double duty. It is the config string for UTC_p_1_00_1, and it is also
        /// what ConvertToConfigString returns from its default branch for any value without a case.
        /// </summary>
        private const string UTC_p_1_00_1 = "Berlin";
        private const string UTC_p_1_00_2 = "Belgrade";
        private const string UTC_p_1_00_3 = "Madrid";
        private const string UTC_p_1_00_4 = "Warsaw";
        private const string UTC_p_2_00_0 = "Amman";
        private const string UTC_p_2_00_1 = "Athens";
        private const string UTC_p_2_00_2 = "Beirut";
        private const string UTC_p_2_00_3 = "Cairo";
        private const string UTC_p_2_00_4 = "Chisinau";
        private const string UTC_p_2_00_5 = "Damascus";
        private const string UTC_p_2_00_6 = "Hebron";
        private const string UTC_p_2_00_7 = "Maputo";
        private const string UTC_p_2_00_8 = "Helsinki";
        private const string UTC_p_2_00_9 = "Jerusalem";
        private const string UTC_p_2_00_10 = "Kaliningrad";
        private const string UTC_p_2_00_11 = "Khartoum";
        private const string UTC_p_2_00_12 = "Tripoli";
        private const string UTC_p_2_00_13 = "Windhoek";
        private const string UTC_p_3_00_0 = "Baghdad";
        private const string UTC_p_3_00_1 = "Istanbul";
        private const string UTC_p_3_00_2 = "Kuwait";
        private const string UTC_p_3_00_3 = "Minsk";
        private const string UTC_p_3_00_4 = "Moscow";
        private const string UTC_p_3_00_5 = "Nairobi";
        private const string UTC_p_3_30_0 = "Tehran";
        private const string UTC_p_4_00_0 = "Dubai";
        private const string UTC_p_4_00_1 = "Astrakhan";
        private const string UTC_p_4_00_2 = "Baku";
        private const string UTC_p_4_00_3 = "Samara";
        private const string UTC_p_4_00_4 = "Saratov";
        private const string UTC_p_4_00_5 = "Tbilisi";
        private const string UTC_p_4_00_6 = "Volgograd";
        private const string UTC_p_4_00_7 = "Yerevan";
        private const string UTC_p_4_30_0 = "Kabul";
        private const string UTC_p_5_00_0 = "Ashgabat";
        private const string UTC_p_5_00_1 = "Yekaterinburg";
        private const string UTC_p_5_00_2 = "Qyzylorda";
        private const string UTC_p_5_00_3 = "Karachi";
        private const string UTC_p_5_30_0 = "Kolkata";
        private const string UTC_p_5_30_1 = "Kolkata1";
        private const string UTC_p_5_45_0 = "Kathmandu";
        private const string UTC_p_6_00_0 = "Astana";
        private const string UTC_p_6_00_1 = "Dhaka";
        private const string UTC_p_6_00_2 = "Omsk";
        private const string UTC_p_6_30_0 = "Yangon";
        private const string UTC_p_7_00_0 = "Bangkok";
        private const string UTC_p_7_00_1 = "Barnaul";
        private const string UTC_p_7_00_2 = "Hovd";
        private const string UTC_p_7_00_3 = "Krasnoyarsk";
        private const string UTC_p_7_00_4 = "Novosibirsk";
        private const string UTC_p_7_00_5 = "Tomsk";
        private const string UTC_p_8_00_0 = "Hong_Kong";
        private const string UTC_p_8_00_1 = "Irkutsk";
        private const string UTC_p_8_00_2 = "Singapore";
        private const string UTC_p_8_00_3 = "Perth";
        private const string UTC_p_8_00_4 = "Taipei";
        private const string UTC_p_8_00_5 = "Ulaanbaatar";
        private const string UTC_p_8_45_0 = "Eucla";
        private const string UTC_p_9_00_0 = "Chita";
        private const string UTC_p_9_00_1 = "Tokyo";
        private const string UTC_p_9_00_2 = "Pyongyang";
        private const string UTC_p_9_00_3 = "Seoul";
        private const string UTC_p_9_00_4 = "Yakutsk";
        private const string UTC_p_9_30_0 = "Adelaide";
        private const string UTC_p_9_30_1 = "Darwin";
        private const string UTC_p_10_00_0 = "Brisbane";
        private const string UTC_p_10_00_1 = "Melbourne";
        private const string UTC_p_10_00_2 = "Guam";
        private const string UTC_p_10_00_3 = "Hobart";
        private const string UTC_p_10_00_4 = "Vladivostok";
        private const string UTC_p_10_30_0 = "Lord_Howe";
        private const string UTC_p_11_00_0 = "Bougainville";
        private const string UTC_p_11_00_1 = "Chokurdakh";
        private const string UTC_p_11_00_2 = "Magadan";
        private const string UTC_p_11_00_3 = "Norfolk";
        private const string UTC_p_11_00_4 = "Sakhalin";
        /// <summary>
        /// This is the four-letter word "null", not a null reference. A member mapped to it is
        /// stored in config as that literal word.
        /// </summary>
        private const string UTC_p_11_00_5 = "null";
        private const string UTC_p_12_00_0 = "Anadyr";
        private const string UTC_p_12_00_1 = "Auckland";
        private const string UTC_p_12_00_2 = "Auckland1";
        private const string UTC_p_12_00_3 = "Fiji";
        /// <summary>
        /// Literal text like "null" above. It is the texts that must not repeat among case labels;
        /// the constant names alone do not guard against that.
        /// </summary>
        private const string UTC_p_12_00_4 = "null1";
        #endregion Config string consts

        #region IEnumConverter Members


        /// <summary>
        /// Casts the incoming Enum straight to TimeZoneTypesNew without checking its type, so
        /// callers are expected to pass only values of the type GetConvertingType reports. A null
        /// argument cannot be unboxed to a value type and throws instead of returning text.
        /// </summary>
        public string ToString(Enum value)
        {
            // Uses the display path, not the config constants. The text returned here can
            // therefore differ from what ConvertToConfigString gives for the same member.
            return ConvertToString((TimeZoneTypesNew)value);
        }

        /// <summary>
        /// Returns the parsed member boxed as Enum. Whatever ConvertFromString produces, including
        /// its fallback choice, reaches the caller unchanged.
        /// </summary>
        public Enum FromString(string value)
        {
            // Delegates entirely to the static ConvertFromString, so the interface path and direct
            // static calls always agree for the same input.
            return ConvertFromString(value);
        }

        /// <summary>
        /// Reports the one enum type this converter handles. It is the same type ToString casts to
        /// and FromString produces, so a caller can check a value against it before calling
        /// ToString.
        /// </summary>
        public Type GetConvertingType()
        {
            return typeof(TimeZoneTypesNew);
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Display conversion is left to GlobalizedResourceManager.GetEnumString. This class adds
        /// no mapping of its own here, so the result depends only on that manager's data for the
        /// given member.
        /// </summary>
        public static string ConvertToString(TimeZoneTypesNew value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Reverse of ConvertToString. Because the work happens in GlobalizedResourceManager, the
        /// accepted spellings are defined there, not by the constants in this class.
        /// </summary>
        public static TimeZoneTypesNew ConvertFromString(string value)
        {
            // Passes typeof(TimeZoneOptionsNew), the converter class rather than the enum type,
            // together with UTC_p_1_00_1. That member is the same one both config switches fall
            // back to. The Enum result is cast back to TimeZoneTypesNew before returning.
            return (TimeZoneTypesNew)GlobalizedResourceManager.GetEnumFromString(value, typeof(TimeZoneOptionsNew), TimeZoneTypesNew.UTC_p_1_00_1);
        }

        /// <summary>
        /// Maps each handled member to its fixed config text by a direct switch. For example,
        /// UTC_p_9_00_1 returns "Tokyo" and UTC_m_3_30_0 returns "Newfoundland". Every path returns
        /// a non-null string, because the default branch supplies "Berlin".
        /// </summary>
        public static string ConvertToConfigString(TimeZoneTypesNew value)
        {
            // Cases compare the enum's underlying value. An integer cast to TimeZoneTypesNew that
            // equals no case label is not rejected here; it takes the default branch like any
            // other unhandled value.
            switch (value)
            {
                // Cases are mutually exclusive, so their order has no effect on the result. A
                // newly added enum member needs a case here and a matching case in
                // ConvertFromConfigString. Without both, it is written as "Berlin" and read back
                // as UTC_p_1_00_1, losing the original value.
                case TimeZoneTypesNew.UTC_m_11_00_0:
                    return UTC_m_11_00_0;
                case TimeZoneTypesNew.UTC_m_10_00_0:
                    return UTC_m_10_00_0;
                case TimeZoneTypesNew.UTC_m_10_00_1:
                    return UTC_m_10_00_1;
                case TimeZoneTypesNew.UTC_m_9_30_0:
                    return UTC_m_9_30_0;
                case TimeZoneTypesNew.UTC_m_9_00_0:
                    return UTC_m_9_00_0;
                case TimeZoneTypesNew.UTC_m_9_00_1:
                    return UTC_m_9_00_1;
                case TimeZoneTypesNew.UTC_m_8_00_0:
                    return UTC_m_8_00_0;
                case TimeZoneTypesNew.UTC_m_8_00_1:
                    return UTC_m_8_00_1;
                case TimeZoneTypesNew.UTC_m_7_00_0:
                    return UTC_m_7_00_0;
                case TimeZoneTypesNew.UTC_m_7_00_1:
                    return UTC_m_7_00_1;
                case TimeZoneTypesNew.UTC_m_7_00_2:
                    return UTC_m_7_00_2;
                case TimeZoneTypesNew.UTC_m_7_00_3:
                    return UTC_m_7_00_3;
                case TimeZoneTypesNew.UTC_m_6_00_0:
                    return UTC_m_6_00_0;
                // The middle numbers in these four names differ from the surrounding pattern, but
                // each case returns the constant of the same name. The mapping stays one-to-one:
                // UTC_m_6_02_2 gives "Easter", UTC_m_6_04_4 gives "Saskatchewan".
                case TimeZoneTypesNew.UTC_m_6_01_1:
                    return UTC_m_6_01_1;
                case TimeZoneTypesNew.UTC_m_6_02_2:
                    return UTC_m_6_02_2;
                case TimeZoneTypesNew.UTC_m_6_03_3:
                    return UTC_m_6_03_3;
                case TimeZoneTypesNew.UTC_m_6_04_4:
                    return UTC_m_6_04_4;
                case TimeZoneTypesNew.UTC_m_5_00_0:
                    return UTC_m_5_00_0;
                case TimeZoneTypesNew.UTC_m_5_00_1:
                    return UTC_m_5_00_1;
                case TimeZoneTypesNew.UTC_m_5_00_2:
                    return UTC_m_5_00_2;
                case TimeZoneTypesNew.UTC_m_5_00_3:
                    return UTC_m_5_00_3;
                case TimeZoneTypesNew.UTC_m_4_00_0:
                    return UTC_m_4_00_0;
                case TimeZoneTypesNew.UTC_m_4_00_1:
                    return UTC_m_4_00_1;
                case TimeZoneTypesNew.UTC_m_4_00_2:
                    return UTC_m_4_00_2;
                case TimeZoneTypesNew.UTC_m_4_00_3:
                    return UTC_m_4_00_3;
                case TimeZoneTypesNew.UTC_m_4_00_4:
                    return UTC_m_4_00_4;
                case TimeZoneTypesNew.UTC_m_4_00_5:
                    return UTC_m_4_00_5;
                case TimeZoneTypesNew.UTC_m_3_30_0:
                    return UTC_m_3_30_0;
                case TimeZoneTypesNew.UTC_m_3_00_0:
                    return UTC_m_3_00_0;
                case TimeZoneTypesNew.UTC_m_3_00_1:
                    return UTC_m_3_00_1;
                case TimeZoneTypesNew.UTC_m_3_00_2:
                    return UTC_m_3_00_2;
                case TimeZoneTypesNew.UTC_m_3_00_3:
                    return UTC_m_3_00_3;
                case TimeZoneTypesNew.UTC_m_3_00_4:
                    return UTC_m_3_00_4;
                case TimeZoneTypesNew.UTC_m_3_00_5:
                    return UTC_m_3_00_5;
                case TimeZoneTypesNew.UTC_m_3_00_6:
                    return UTC_m_3_00_6;
                case TimeZoneTypesNew.UTC_m_2_00_0:
                    return UTC_m_2_00_0;
                case TimeZoneTypesNew.UTC_m_2_00_1:
                    return UTC_m_2_00_1;
                case TimeZoneTypesNew.UTC_m_1_00_0:
                    return UTC_m_1_00_0;
                case TimeZoneTypesNew.UTC_m_1_00_1:
                    return UTC_m_1_00_1;
                // Gives "UTC", which is distinct from the "London" returned for UTC_p_0_00_0 just
                // below. Reading either text back yields exactly the member that produced it.
                case TimeZoneTypesNew.UTC_00_0_00_0:
                    return UTC_00_0_00_0;
                case TimeZoneTypesNew.UTC_p_0_00_0:
                    return UTC_p_0_00_0;
                case TimeZoneTypesNew.UTC_p_0_00_1:
                    return UTC_p_0_00_1;
                case TimeZoneTypesNew.UTC_p_0_00_2:
                    return UTC_p_0_00_2;
                case TimeZoneTypesNew.UTC_p_1_00_0:
                    return UTC_p_1_00_0;
                // Returns the same text as the default branch. Once stored, "Berlin" cannot reveal
                // whether the value was really UTC_p_1_00_1 or some member this switch does not
                // handle.
                case TimeZoneTypesNew.UTC_p_1_00_1:
                    return UTC_p_1_00_1;
                case TimeZoneTypesNew.UTC_p_1_00_2:
                    return UTC_p_1_00_2;
                case TimeZoneTypesNew.UTC_p_1_00_3:
                    return UTC_p_1_00_3;
                case TimeZoneTypesNew.UTC_p_1_00_4:
                    return UTC_p_1_00_4;
                case TimeZoneTypesNew.UTC_p_2_00_0:
                    return UTC_p_2_00_0;
                case TimeZoneTypesNew.UTC_p_2_00_1:
                    return UTC_p_2_00_1;
                case TimeZoneTypesNew.UTC_p_2_00_2:
                    return UTC_p_2_00_2;
                case TimeZoneTypesNew.UTC_p_2_00_3:
                    return UTC_p_2_00_3;
                case TimeZoneTypesNew.UTC_p_2_00_4:
                    return UTC_p_2_00_4;
                case TimeZoneTypesNew.UTC_p_2_00_5:
                    return UTC_p_2_00_5;
                case TimeZoneTypesNew.UTC_p_2_00_6:
                    return UTC_p_2_00_6;
                case TimeZoneTypesNew.UTC_p_2_00_7:
                    return UTC_p_2_00_7;
                case TimeZoneTypesNew.UTC_p_2_00_8:
                    return UTC_p_2_00_8;
                case TimeZoneTypesNew.UTC_p_2_00_9:
                    return UTC_p_2_00_9;
                case TimeZoneTypesNew.UTC_p_2_00_10:
                    return UTC_p_2_00_10;
                case TimeZoneTypesNew.UTC_p_2_00_11:
                    return UTC_p_2_00_11;
                case TimeZoneTypesNew.UTC_p_2_00_12:
                    return UTC_p_2_00_12;
                case TimeZoneTypesNew.UTC_p_2_00_13:
                    return UTC_p_2_00_13;
                case TimeZoneTypesNew.UTC_p_3_00_0:
                    return UTC_p_3_00_0;
                case TimeZoneTypesNew.UTC_p_3_00_1:
                    return UTC_p_3_00_1;
                case TimeZoneTypesNew.UTC_p_3_00_2:
                    return UTC_p_3_00_2;
                case TimeZoneTypesNew.UTC_p_3_00_3:
                    return UTC_p_3_00_3;
                case TimeZoneTypesNew.UTC_p_3_00_4:
                    return UTC_p_3_00_4;
                case TimeZoneTypesNew.UTC_p_3_00_5:
                    return UTC_p_3_00_5;
                case TimeZoneTypesNew.UTC_p_3_30_0:
                    return UTC_p_3_30_0;
                case TimeZoneTypesNew.UTC_p_4_00_0:
                    return UTC_p_4_00_0;
                case TimeZoneTypesNew.UTC_p_4_00_1:
                    return UTC_p_4_00_1;
                case TimeZoneTypesNew.UTC_p_4_00_2:
                    return UTC_p_4_00_2;
                case TimeZoneTypesNew.UTC_p_4_00_3:
                    return UTC_p_4_00_3;
                case TimeZoneTypesNew.UTC_p_4_00_4:
                    return UTC_p_4_00_4;
                case TimeZoneTypesNew.UTC_p_4_00_5:
                    return UTC_p_4_00_5;
                case TimeZoneTypesNew.UTC_p_4_00_6:
                    return UTC_p_4_00_6;
                case TimeZoneTypesNew.UTC_p_4_00_7:
                    return UTC_p_4_00_7;
                case TimeZoneTypesNew.UTC_p_4_30_0:
                    return UTC_p_4_30_0;
                case TimeZoneTypesNew.UTC_p_5_00_0:
                    return UTC_p_5_00_0;
                case TimeZoneTypesNew.UTC_p_5_00_1:
                    return UTC_p_5_00_1;
                case TimeZoneTypesNew.UTC_p_5_00_2:
                    return UTC_p_5_00_2;
                case TimeZoneTypesNew.UTC_p_5_00_3:
                    return UTC_p_5_00_3;
                case TimeZoneTypesNew.UTC_p_5_30_0:
                    return UTC_p_5_30_0;
                // The suffixed "Kolkata1" keeps UTC_p_5_30_1 separate from UTC_p_5_30_0
                // ("Kolkata"). Both survive a round trip as distinct members.
                case TimeZoneTypesNew.UTC_p_5_30_1:
                    return UTC_p_5_30_1;
                case TimeZoneTypesNew.UTC_p_5_45_0:
                    return UTC_p_5_45_0;
                // Each case here has a counterpart in ConvertFromConfigString for the same member.
                // That symmetry is what lets ConvertFromConfigString(ConvertToConfigString(x))
                // return x for every member listed.
                case TimeZoneTypesNew.UTC_p_6_00_1:
                    return UTC_p_6_00_1;
                case TimeZoneTypesNew.UTC_p_6_00_2:
                    return UTC_p_6_00_2;
                case TimeZoneTypesNew.UTC_p_6_30_0:
                    return UTC_p_6_30_0;
                case TimeZoneTypesNew.UTC_p_7_00_0:
                    return UTC_p_7_00_0;
                case TimeZoneTypesNew.UTC_p_7_00_1:
                    return UTC_p_7_00_1;
                case TimeZoneTypesNew.UTC_p_7_00_2:
                    return UTC_p_7_00_2;
                case TimeZoneTypesNew.UTC_p_7_00_3:
                    return UTC_p_7_00_3;
                case TimeZoneTypesNew.UTC_p_7_00_4:
                    return UTC_p_7_00_4;
                case TimeZoneTypesNew.UTC_p_7_00_5:
                    return UTC_p_7_00_5;
                case TimeZoneTypesNew.UTC_p_8_00_0:
                    return UTC_p_8_00_0;
                case TimeZoneTypesNew.UTC_p_8_00_1:
                    return UTC_p_8_00_1;
                case TimeZoneTypesNew.UTC_p_8_00_2:
                    return UTC_p_8_00_2;
                case TimeZoneTypesNew.UTC_p_8_00_3:
                    return UTC_p_8_00_3;
                case TimeZoneTypesNew.UTC_p_8_00_4:
                    return UTC_p_8_00_4;
                case TimeZoneTypesNew.UTC_p_8_00_5:
                    return UTC_p_8_00_5;
                case TimeZoneTypesNew.UTC_p_8_45_0:
                    return UTC_p_8_45_0;
                case TimeZoneTypesNew.UTC_p_9_00_0:
                    return UTC_p_9_00_0;
                case TimeZoneTypesNew.UTC_p_9_00_1:
                    return UTC_p_9_00_1;
                case TimeZoneTypesNew.UTC_p_9_00_2:
                    return UTC_p_9_00_2;
                case TimeZoneTypesNew.UTC_p_9_00_3:
                    return UTC_p_9_00_3;
                case TimeZoneTypesNew.UTC_p_9_00_4:
                    return UTC_p_9_00_4;
                case TimeZoneTypesNew.UTC_p_9_30_0:
                    return UTC_p_9_30_0;
                case TimeZoneTypesNew.UTC_p_9_30_1:
                    return UTC_p_9_30_1;
                case TimeZoneTypesNew.UTC_p_10_00_0:
                    return UTC_p_10_00_0;
                case TimeZoneTypesNew.UTC_p_10_00_1:
                    return UTC_p_10_00_1;
                case TimeZoneTypesNew.UTC_p_10_00_2:
                    return UTC_p_10_00_2;
                case TimeZoneTypesNew.UTC_p_10_00_3:
                    return UTC_p_10_00_3;
                case TimeZoneTypesNew.UTC_p_10_00_4:
                    return UTC_p_10_00_4;
                case TimeZoneTypesNew.UTC_p_10_30_0:
                    return UTC_p_10_30_0;
                case TimeZoneTypesNew.UTC_p_11_00_0:
                    return UTC_p_11_00_0;
                case TimeZoneTypesNew.UTC_p_11_00_2:
                    return UTC_p_11_00_2;
                case TimeZoneTypesNew.UTC_p_11_00_3:
                    return UTC_p_11_00_3;
                case TimeZoneTypesNew.UTC_p_11_00_4:
                    return UTC_p_11_00_4;
                // Produces the literal word "null" as stored text. ConvertFromConfigString turns
                // that word back into UTC_p_11_00_5, whereas an actual null reference goes to its
                // default branch instead.
                case TimeZoneTypesNew.UTC_p_11_00_5:
                    return UTC_p_11_00_5;
                case TimeZoneTypesNew.UTC_p_12_00_0:
                    return UTC_p_12_00_0;
                case TimeZoneTypesNew.UTC_p_12_00_1:
                    return UTC_p_12_00_1;
                case TimeZoneTypesNew.UTC_p_12_00_2:
                    return UTC_p_12_00_2;
                case TimeZoneTypesNew.UTC_p_12_00_3:
                    return UTC_p_12_00_3;
                // Any value without a case ends here. For example, an out-of-range integer cast to
                // the enum is written as "Berlin", and a later read turns it into UTC_p_1_00_1.
                default:
                    return UTC_p_1_00_1;
            }
        }

        /// <summary>
        /// Parses stored config text with exact, case-sensitive string equality. "Tokyo" returns
        /// UTC_p_9_00_1, but "tokyo", " Tokyo" or "Tokyo " match nothing and fall to the default.
        /// The method never throws for unknown text; every unmatched string quietly becomes
        /// UTC_p_1_00_1.
        /// </summary>
        public static TimeZoneTypesNew ConvertFromConfigString(string value)
        {
            // A C# switch on a string matches a null reference only against a null case label, and
            // there is none here. A null argument, like the empty string, therefore reaches the
            // default branch and yields UTC_p_1_00_1.
            switch (value)
            {
                // Every label here must be a distinct constant text. If two constants used as
                // labels shared the same text, this switch would no longer compile, so new config
                // texts must be unique.
                case UTC_m_11_00_0:
                    return TimeZoneTypesNew.UTC_m_11_00_0;
                case UTC_m_10_00_0:
                    return TimeZoneTypesNew.UTC_m_10_00_0;
                case UTC_m_10_00_1:
                    return TimeZoneTypesNew.UTC_m_10_00_1;
                case UTC_m_9_30_0:
                    return TimeZoneTypesNew.UTC_m_9_30_0;
                case UTC_m_9_00_0:
                    return TimeZoneTypesNew.UTC_m_9_00_0;
                case UTC_m_9_00_1:
                    return TimeZoneTypesNew.UTC_m_9_00_1;
                case UTC_m_8_00_0:
                    return TimeZoneTypesNew.UTC_m_8_00_0;
                case UTC_m_8_00_1:
                    return TimeZoneTypesNew.UTC_m_8_00_1;
                case UTC_m_7_00_0:
                    return TimeZoneTypesNew.UTC_m_7_00_0;
                case UTC_m_7_00_1:
                    return TimeZoneTypesNew.UTC_m_7_00_1;
                case UTC_m_7_00_2:
                    return TimeZoneTypesNew.UTC_m_7_00_2;
                case UTC_m_7_00_3:
                    return TimeZoneTypesNew.UTC_m_7_00_3;
                case UTC_m_6_00_0:
                    return TimeZoneTypesNew.UTC_m_6_00_0;
                case UTC_m_6_01_1:
                    return TimeZoneTypesNew.UTC_m_6_01_1;
                case UTC_m_6_02_2:
                    return TimeZoneTypesNew.UTC_m_6_02_2;
                case UTC_m_6_03_3:
                    return TimeZoneTypesNew.UTC_m_6_03_3;
                case UTC_m_6_04_4:
                    return TimeZoneTypesNew.UTC_m_6_04_4;
                case UTC_m_5_00_0:
                    return TimeZoneTypesNew.UTC_m_5_00_0;
                case UTC_m_5_00_1:
                    return TimeZoneTypesNew.UTC_m_5_00_1;
                case UTC_m_5_00_2:
                    return TimeZoneTypesNew.UTC_m_5_00_2;
                case UTC_m_5_00_3:
                    return TimeZoneTypesNew.UTC_m_5_00_3;
                case UTC_m_4_00_0:
                    return TimeZoneTypesNew.UTC_m_4_00_0;
                case UTC_m_4_00_1:
                    return TimeZoneTypesNew.UTC_m_4_00_1;
                case UTC_m_4_00_2:
                    return TimeZoneTypesNew.UTC_m_4_00_2;
                case UTC_m_4_00_3:
                    return TimeZoneTypesNew.UTC_m_4_00_3;
                case UTC_m_4_00_4:
                    return TimeZoneTypesNew.UTC_m_4_00_4;
                case UTC_m_4_00_5:
                    return TimeZoneTypesNew.UTC_m_4_00_5;
                case UTC_m_3_30_0:
                    return TimeZoneTypesNew.UTC_m_3_30_0;
                case UTC_m_3_00_0:
                    return TimeZoneTypesNew.UTC_m_3_00_0;
                case UTC_m_3_00_1:
                    return TimeZoneTypesNew.UTC_m_3_00_1;
                case UTC_m_3_00_2:
                    return TimeZoneTypesNew.UTC_m_3_00_2;
                case UTC_m_3_00_3:
                    return TimeZoneTypesNew.UTC_m_3_00_3;
                case UTC_m_3_00_4:
                    return TimeZoneTypesNew.UTC_m_3_00_4;
                case UTC_m_3_00_5:
                    return TimeZoneTypesNew.UTC_m_3_00_5;
                case UTC_m_3_00_6:
                    return TimeZoneTypesNew.UTC_m_3_00_6;
                case UTC_m_2_00_0:
                    return TimeZoneTypesNew.UTC_m_2_00_0;
                case UTC_m_2_00_1:
                    return TimeZoneTypesNew.UTC_m_2_00_1;
                case UTC_m_1_00_0:
                    return TimeZoneTypesNew.UTC_m_1_00_0;
                case UTC_m_1_00_1:
                    return TimeZoneTypesNew.UTC_m_1_00_1;
                // Only the exact three-letter text "UTC" selects UTC_00_0_00_0. Variants such as
                // "utc" or "UTC+0" are not recognised and fall through to UTC_p_1_00_1.
                case UTC_00_0_00_0:
                    return TimeZoneTypesNew.UTC_00_0_00_0;
                case UTC_p_0_00_0:
                    return TimeZoneTypesNew.UTC_p_0_00_0;
                case UTC_p_0_00_1:
                    return TimeZoneTypesNew.UTC_p_0_00_1;
                case UTC_p_0_00_2:
                    return TimeZoneTypesNew.UTC_p_0_00_2;
                case UTC_p_1_00_0:
                    return TimeZoneTypesNew.UTC_p_1_00_0;
                // Gives the same member as the default branch. A genuine "Berlin" and any
                // unrecognised text are therefore indistinguishable in the parsed result.
                case UTC_p_1_00_1:
                    return TimeZoneTypesNew.UTC_p_1_00_1;
                case UTC_p_1_00_2:
                    return TimeZoneTypesNew.UTC_p_1_00_2;
                case UTC_p_1_00_3:
                    return TimeZoneTypesNew.UTC_p_1_00_3;
                case UTC_p_1_00_4:
                    return TimeZoneTypesNew.UTC_p_1_00_4;
                case UTC_p_2_00_0:
                    return TimeZoneTypesNew.UTC_p_2_00_0;
                case UTC_p_2_00_1:
                    return TimeZoneTypesNew.UTC_p_2_00_1;
                case UTC_p_2_00_2:
                    return TimeZoneTypesNew.UTC_p_2_00_2;
                case UTC_p_2_00_3:
                    return TimeZoneTypesNew.UTC_p_2_00_3;
                case UTC_p_2_00_4:
                    return TimeZoneTypesNew.UTC_p_2_00_4;
                case UTC_p_2_00_5:
                    return TimeZoneTypesNew.UTC_p_2_00_5;
                case UTC_p_2_00_6:
                    return TimeZoneTypesNew.UTC_p_2_00_6;
                case UTC_p_2_00_7:
                    return TimeZoneTypesNew.UTC_p_2_00_7;
                case UTC_p_2_00_8:
                    return TimeZoneTypesNew.UTC_p_2_00_8;
                case UTC_p_2_00_9:
                    return TimeZoneTypesNew.UTC_p_2_00_9;
                case UTC_p_2_00_10:
                    return TimeZoneTypesNew.UTC_p_2_00_10;
                case UTC_p_2_00_11:
                    return TimeZoneTypesNew.UTC_p_2_00_11;
                case UTC_p_2_00_12:
                    return TimeZoneTypesNew.UTC_p_2_00_12;
                case UTC_p_2_00_13:
                    return TimeZoneTypesNew.UTC_p_2_00_13;
                case UTC_p_3_00_0:
                    return TimeZoneTypesNew.UTC_p_3_00_0;
                case UTC_p_3_00_1:
                    return TimeZoneTypesNew.UTC_p_3_00_1;
                case UTC_p_3_00_2:
                    return TimeZoneTypesNew.UTC_p_3_00_2;
                // Moving between neighbouring texts changes the member by exactly one case.
                // "Minsk" gives UTC_p_3_00_3 and "Moscow" gives UTC_p_3_00_4, matching what
                // ConvertToConfigString writes for those members.
                case UTC_p_3_00_3:
                    return TimeZoneTypesNew.UTC_p_3_00_3;
                case UTC_p_3_00_4:
                    return TimeZoneTypesNew.UTC_p_3_00_4;
                case UTC_p_3_00_5:
                    return TimeZoneTypesNew.UTC_p_3_00_5;
                case UTC_p_3_30_0:
                    return TimeZoneTypesNew.UTC_p_3_30_0;
                case UTC_p_4_00_0:
                    return TimeZoneTypesNew.UTC_p_4_00_0;
                case UTC_p_4_00_1:
                    return TimeZoneTypesNew.UTC_p_4_00_1;
                case UTC_p_4_00_2:
                    return TimeZoneTypesNew.UTC_p_4_00_2;
                case UTC_p_4_00_3:
                    return TimeZoneTypesNew.UTC_p_4_00_3;
                case UTC_p_4_00_4:
                    return TimeZoneTypesNew.UTC_p_4_00_4;
                case UTC_p_4_00_5:
                    return TimeZoneTypesNew.UTC_p_4_00_5;
                case UTC_p_4_00_6:
                    return TimeZoneTypesNew.UTC_p_4_00_6;
                case UTC_p_4_00_7:
                    return TimeZoneTypesNew.UTC_p_4_00_7;
                case UTC_p_4_30_0:
                    return TimeZoneTypesNew.UTC_p_4_30_0;
                case UTC_p_5_00_0:
                    return TimeZoneTypesNew.UTC_p_5_00_0;
                case UTC_p_5_00_1:
                    return TimeZoneTypesNew.UTC_p_5_00_1;
                case UTC_p_5_00_2:
                    return TimeZoneTypesNew.UTC_p_5_00_2;
                case UTC_p_5_00_3:
                    return TimeZoneTypesNew.UTC_p_5_00_3;
                case UTC_p_5_30_0:
                    return TimeZoneTypesNew.UTC_p_5_30_0;
                case UTC_p_5_30_1:
                    return TimeZoneTypesNew.UTC_p_5_30_1;
                case UTC_p_5_45_0:
                    return TimeZoneTypesNew.UTC_p_5_45_0;
                // Mirrors the case list in ConvertToConfigString member for member, so text
                // written by that method for these members is always accepted here.
                case UTC_p_6_00_1:
                    return TimeZoneTypesNew.UTC_p_6_00_1;
                case UTC_p_6_00_2:
                    return TimeZoneTypesNew.UTC_p_6_00_2;
                case UTC_p_6_30_0:
                    return TimeZoneTypesNew.UTC_p_6_30_0;
                case UTC_p_7_00_0:
                    return TimeZoneTypesNew.UTC_p_7_00_0;
                case UTC_p_7_00_1:
                    return TimeZoneTypesNew.UTC_p_7_00_1;
                case UTC_p_7_00_2:
                    return TimeZoneTypesNew.UTC_p_7_00_2;
                case UTC_p_7_00_3:
                    return TimeZoneTypesNew.UTC_p_7_00_3;
                case UTC_p_7_00_4:
                    return TimeZoneTypesNew.UTC_p_7_00_4;
                case UTC_p_7_00_5:
                    return TimeZoneTypesNew.UTC_p_7_00_5;
                case UTC_p_8_00_0:
                    return TimeZoneTypesNew.UTC_p_8_00_0;
                case UTC_p_8_00_1:
                    return TimeZoneTypesNew.UTC_p_8_00_1;
                case UTC_p_8_00_2:
                    return TimeZoneTypesNew.UTC_p_8_00_2;
                case UTC_p_8_00_3:
                    return TimeZoneTypesNew.UTC_p_8_00_3;
                case UTC_p_8_00_4:
                    return TimeZoneTypesNew.UTC_p_8_00_4;
                case UTC_p_8_00_5:
                    return TimeZoneTypesNew.UTC_p_8_00_5;
                case UTC_p_8_45_0:
                    return TimeZoneTypesNew.UTC_p_8_45_0;
                case UTC_p_9_00_0:
                    return TimeZoneTypesNew.UTC_p_9_00_0;
                case UTC_p_9_00_1:
                    return TimeZoneTypesNew.UTC_p_9_00_1;
                case UTC_p_9_00_2:
                    return TimeZoneTypesNew.UTC_p_9_00_2;
                case UTC_p_9_00_3:
                    return TimeZoneTypesNew.UTC_p_9_00_3;
                case UTC_p_9_00_4:
                    return TimeZoneTypesNew.UTC_p_9_00_4;
                case UTC_p_9_30_0:
                    return TimeZoneTypesNew.UTC_p_9_30_0;
                case UTC_p_9_30_1:
                    return TimeZoneTypesNew.UTC_p_9_30_1;
                case UTC_p_10_00_0:
                    return TimeZoneTypesNew.UTC_p_10_00_0;
                case UTC_p_10_00_1:
                    return TimeZoneTypesNew.UTC_p_10_00_1;
                case UTC_p_10_00_2:
                    return TimeZoneTypesNew.UTC_p_10_00_2;
                case UTC_p_10_00_3:
                    return TimeZoneTypesNew.UTC_p_10_00_3;
                case UTC_p_10_00_4:
                    return TimeZoneTypesNew.UTC_p_10_00_4;
                // "Lord_Howe" must match with its underscore. The spaced form "Lord Howe" would
                // miss and resolve to UTC_p_1_00_1.
                case UTC_p_10_30_0:
                    return TimeZoneTypesNew.UTC_p_10_30_0;
                case UTC_p_11_00_0:
                    return TimeZoneTypesNew.UTC_p_11_00_0;
                case UTC_p_11_00_2:
                    return TimeZoneTypesNew.UTC_p_11_00_2;
                case UTC_p_11_00_3:
                    return TimeZoneTypesNew.UTC_p_11_00_3;
                case UTC_p_11_00_4:
                    return TimeZoneTypesNew.UTC_p_11_00_4;
                // Matches the four-letter word "null" only. This is how a stored UTC_p_11_00_5
                // comes back, and it is unrelated to a null argument, which this case never
                // catches.
                case UTC_p_11_00_5:
                    return TimeZoneTypesNew.UTC_p_11_00_5;
                case UTC_p_12_00_0:
                    return TimeZoneTypesNew.UTC_p_12_00_0;
                case UTC_p_12_00_1:
                    return TimeZoneTypesNew.UTC_p_12_00_1;
                case UTC_p_12_00_2:
                    return TimeZoneTypesNew.UTC_p_12_00_2;
                // "Fiji" is the last explicit case. Any text after the switch's known set,
                // including suffixed forms not declared as constants, goes to the default below.
                case UTC_p_12_00_3:
                    return TimeZoneTypesNew.UTC_p_12_00_3;
                // Fallback for every unmatched input: unknown, misspelled, differently cased,
                // padded, empty or null. It returns the same member ConvertFromString passes as
                // its default and ConvertToConfigString writes for unhandled values.
                default:
                    return TimeZoneTypesNew.UTC_p_1_00_1;
            }
        }


        
        #endregion
    }
}
