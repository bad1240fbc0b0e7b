/*
 * Holds the keyword texts as compile-time string constants, each value spelled exactly like its
 * constant name, so that code reading or writing a configuration file can compare against a
 * keyword, or write one, without a literal. Because they are const, the values are copied into
 * each caller at compile time. C# string equality is ordinal and case-sensitive, so text that
 * differs from one of these keywords only in case does not equal it. The class holds no state and
 * no methods.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Keywords that the panel configuration files use for entry and exit delays, output patterns,
    /// silent rules and walk test categories.
    /// </summary>
    public static class LCDConfigStrings
    {
        /// <summary>
        /// Four entry keywords: two delays, a follower and none.
        /// </summary>
        public const string ENTRY_TYPE_DELAY_1 = "ENTRY_TYPE_DELAY_1";
        public const string ENTRY_TYPE_DELAY_2 = "ENTRY_TYPE_DELAY_2";
        public const string ENTRY_TYPE_FOLLOWER = "ENTRY_TYPE_FOLLOWER";
        public const string ENTRY_TYPE_NONE = "ENTRY_TYPE_NONE";
        /// <summary>
        /// EXIT_TYPE_NONE is the only exit keyword without the DELAY part, so a prefix test on
        /// EXIT_TYPE_DELAY_ picks out exactly the other five.
        /// </summary>
        public const string EXIT_TYPE_DELAY_EXIT = "EXIT_TYPE_DELAY_EXIT";
        public const string EXIT_TYPE_DELAY_FOLLOWER = "EXIT_TYPE_DELAY_FOLLOWER";
        public const string EXIT_TYPE_DELAY_INITIAL = "EXIT_TYPE_DELAY_INITIAL";
        public const string EXIT_TYPE_DELAY_INTERRUPT = "EXIT_TYPE_DELAY_INTERRUPT";
        public const string EXIT_TYPE_DELAY_RESTART = "EXIT_TYPE_DELAY_RESTART";
        public const string EXIT_TYPE_NONE = "EXIT_TYPE_NONE";
        /// <summary>
        /// The patterns are sorted in ordinal order, which puts INTRUSION_ before INT_ because R
        /// sorts below the underscore. The order of declaration carries no meaning, so a new
        /// pattern can go anywhere without changing any value.
        /// </summary>
        public const string OUTPUT_PATTERN_250MSEC_PULSE = "OUTPUT_PATTERN_250MSEC_PULSE";
        public const string OUTPUT_PATTERN_ALT_2HZ = "OUTPUT_PATTERN_ALT_2HZ";
        public const string OUTPUT_PATTERN_ALT_BS5839 = "OUTPUT_PATTERN_ALT_BS5839";
        public const string OUTPUT_PATTERN_ALT_BS5839_2HZ = "OUTPUT_PATTERN_ALT_BS5839_2HZ";
        public const string OUTPUT_PATTERN_ALT_UK_MRKT = "OUTPUT_PATTERN_ALT_UK_MRKT";
        public const string OUTPUT_PATTERN_BACKUP_ALARM = "OUTPUT_PATTERN_BACKUP_ALARM";
        public const string OUTPUT_PATTERN_CHIME_ONCE = "OUTPUT_PATTERN_CHIME_ONCE";
        public const string OUTPUT_PATTERN_CHIME_REPEAT = "OUTPUT_PATTERN_CHIME_REPEAT";
        public const string OUTPUT_PATTERN_CNT_2900 = "OUTPUT_PATTERN_CNT_2900";
        public const string OUTPUT_PATTERN_CNT_SWEDISH = "OUTPUT_PATTERN_CNT_SWEDISH";
        public const string OUTPUT_PATTERN_CONT_BS5839 = "OUTPUT_PATTERN_CONT_BS5839";
        public const string OUTPUT_PATTERN_DIN33404 = "OUTPUT_PATTERN_DIN33404";
        public const string OUTPUT_PATTERN_ENTRY_DELAY = "OUTPUT_PATTERN_ENTRY_DELAY";
        public const string OUTPUT_PATTERN_EXIT_DELAY_FINAL = "OUTPUT_PATTERN_EXIT_DELAY_FINAL";
        public const string OUTPUT_PATTERN_EXIT_DELAY_START = "OUTPUT_PATTERN_EXIT_DELAY_START";
        /// <summary>
        /// OUTPUT_PATTERN_FASTSWEEP is a prefix of OUTPUT_PATTERN_FASTSWEEP_50HZ, as ALT_BS5839 is
        /// of ALT_BS5839_2HZ and INT_SWEDISH is of INT_SWEDISH_031711, so a keyword has to be
        /// matched whole and not with StartsWith.
        /// </summary>
        public const string OUTPUT_PATTERN_FASTSWEEP = "OUTPUT_PATTERN_FASTSWEEP";
        public const string OUTPUT_PATTERN_FASTSWEEP_50HZ = "OUTPUT_PATTERN_FASTSWEEP_50HZ";
        public const string OUTPUT_PATTERN_FRENCH_FIRE = "OUTPUT_PATTERN_FRENCH_FIRE";
        public const string OUTPUT_PATTERN_HOLLAND = "OUTPUT_PATTERN_HOLLAND";
        public const string OUTPUT_PATTERN_INTRUSION_ALARM = "OUTPUT_PATTERN_INTRUSION_ALARM";
        public const string OUTPUT_PATTERN_INTRUSION_SUPERVISORY = "OUTPUT_PATTERN_INTRUSION_SUPERVISORY";
        public const string OUTPUT_PATTERN_INTRUSION_TROUBLE = "OUTPUT_PATTERN_INTRUSION_TROUBLE";
        public const string OUTPUT_PATTERN_INT_1000HZ = "OUTPUT_PATTERN_INT_1000HZ";
        public const string OUTPUT_PATTERN_INT_2900HZ = "OUTPUT_PATTERN_INT_2900HZ";
        public const string OUTPUT_PATTERN_INT_970HZ = "OUTPUT_PATTERN_INT_970HZ";
        public const string OUTPUT_PATTERN_INT_BACKUP = "OUTPUT_PATTERN_INT_BACKUP";
        public const string OUTPUT_PATTERN_INT_BS5839 = "OUTPUT_PATTERN_INT_BS5839";
        public const string OUTPUT_PATTERN_INT_SWEDISH = "OUTPUT_PATTERN_INT_SWEDISH";
        public const string OUTPUT_PATTERN_INT_SWEDISH_031711 = "OUTPUT_PATTERN_INT_SWEDISH_031711";
        public const string OUTPUT_PATTERN_INT_UK_MRKT = "OUTPUT_PATTERN_INT_UK_MRKT";
        public const string OUTPUT_PATTERN_LED_FAST = "OUTPUT_PATTERN_LED_FAST";
        public const string OUTPUT_PATTERN_LED_MEDIUM = "OUTPUT_PATTERN_LED_MEDIUM";
        public const string OUTPUT_PATTERN_LED_SLOW = "OUTPUT_PATTERN_LED_SLOW";
        public const string OUTPUT_PATTERN_MED_SWEEP = "OUTPUT_PATTERN_MED_SWEEP";
        public const string OUTPUT_PATTERN_OFF = "OUTPUT_PATTERN_OFF";
        public const string OUTPUT_PATTERN_PELICAN = "OUTPUT_PATTERN_PELICAN";
        public const string OUTPUT_PATTERN_SLOW_WHOOP = "OUTPUT_PATTERN_SLOW_WHOOP";
        public const string OUTPUT_PATTERN_STEADY = "OUTPUT_PATTERN_STEADY";
        public const string OUTPUT_PATTERN_SWEEP_50HZ = "OUTPUT_PATTERN_SWEEP_50HZ";
        public const string OUTPUT_PATTERN_SWEEP_7HZ = "OUTPUT_PATTERN_SWEEP_7HZ";
        public const string OUTPUT_PATTERN_SWP_10HZ = "OUTPUT_PATTERN_SWP_10HZ";
        public const string OUTPUT_PATTERN_SWP_1HZ = "OUTPUT_PATTERN_SWP_1HZ";
        public const string OUTPUT_PATTERN_SYSTEM_TROUBLE = "OUTPUT_PATTERN_SYSTEM_TROUBLE";
        public const string OUTPUT_PATTERN_THYSSEN_KRUPP = "OUTPUT_PATTERN_THYSSEN_KRUPP";
        public const string OUTPUT_PATTERN_US_3HILO = "OUTPUT_PATTERN_US_3HILO";
        public const string OUTPUT_PATTERN_US_3TONE = "OUTPUT_PATTERN_US_3TONE";
        public const string OUTPUT_PATTERN_US_LFPATTERN = "OUTPUT_PATTERN_US_LFPATTERN";
        /// <summary>
        /// The two transition keywords begin with the text of SILENT_RULE_INHIBIT, so
        /// StartsWith(SILENT_RULE_INHIBIT) matches all three inhibit forms, not the plain one
        /// alone.
        /// </summary>
        public const string SILENT_RULE_IGNORE = "SILENT_RULE_IGNORE";
        public const string SILENT_RULE_INHIBIT = "SILENT_RULE_INHIBIT";
        public const string SILENT_RULE_INHIBIT_OFF_TO_ON = "SILENT_RULE_INHIBIT_OFF_TO_ON";
        public const string SILENT_RULE_INHIBIT_ON_TO_OFF = "SILENT_RULE_INHIBIT_ON_TO_OFF";
        public const string SILENT_RULE_OFF = "SILENT_RULE_OFF";
        public const string SILENT_RULE_ON = "SILENT_RULE_ON";
        /// <summary>
        /// Every keyword in a group shares that group's prefix, which a caller can strip to get a
        /// short name: WALKTEST_CATEGORY_ has 18 characters, and removing them from
        /// WALKTEST_CATEGORY_STANDARD leaves STANDARD.
        /// </summary>
        public const string WALKTEST_CATEGORY_AUTOMATIC = "WALKTEST_CATEGORY_AUTOMATIC";
        public const string WALKTEST_CATEGORY_DO_NOT_TEST = "WALKTEST_CATEGORY_DO_NOT_TEST";
        public const string WALKTEST_CATEGORY_INVALID = "WALKTEST_CATEGORY_INVALID";
        public const string WALKTEST_CATEGORY_STANDARD = "WALKTEST_CATEGORY_STANDARD";
    }
}
