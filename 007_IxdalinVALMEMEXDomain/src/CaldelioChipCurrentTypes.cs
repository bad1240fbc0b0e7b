/*
 * Names 64 chip-current indexes, ChipCurrentIndex0 to ChipCurrentIndex63, each holding the same
 * number as its suffix, and adds two negative names, NoChip and Undecided. The indexes run without
 * gaps from 0, so an integer index casts straight to its member. The negative names cannot clash
 * with any index.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// CaldelioChipCurrentTypes
    /// </summary>
    public enum CaldelioChipCurrentTypes
    {
        /// <summary>
        /// Values start at 0 and rise by one per member, so (CaldelioChipCurrentTypes)5 is
        /// ChipCurrentIndex5. A cast of 64 or more still compiles but gives a value with no name,
        /// for which Enum.IsDefined returns false.
        /// </summary>
        ChipCurrentIndex0 = 0,
        ChipCurrentIndex1 = 1,
        ChipCurrentIndex2 = 2,
        ChipCurrentIndex3 = 3,
        ChipCurrentIndex4 = 4,
        ChipCurrentIndex5 = 5,
        ChipCurrentIndex6 = 6,
        ChipCurrentIndex7 = 7,
        ChipCurrentIndex8 = 8,
        ChipCurrentIndex9 = 9,
        ChipCurrentIndex10 = 10,
        ChipCurrentIndex11 = 11,
        ChipCurrentIndex12 = 12,
        ChipCurrentIndex13 = 13,
        ChipCurrentIndex14 = 14,
        ChipCurrentIndex15 = 15,
        ChipCurrentIndex16 = 16,
        ChipCurrentIndex17 = 17,
        ChipCurrentIndex18 = 18,
        ChipCurrentIndex19 = 19,
        ChipCurrentIndex20 = 20,
        ChipCurrentIndex21 = 21,
        ChipCurrentIndex22 = 22,
        ChipCurrentIndex23 = 23,
        ChipCurrentIndex24 = 24,
        ChipCurrentIndex25 = 25,
        ChipCurrentIndex26 = 26,
        ChipCurrentIndex27 = 27,
        ChipCurrentIndex28 = 28,
        ChipCurrentIndex29 = 29,
        ChipCurrentIndex30 = 30,
        ChipCurrentIndex31 = 31,
        ChipCurrentIndex32 = 32,
        ChipCurrentIndex33 = 33,
        ChipCurrentIndex34 = 34,
        ChipCurrentIndex35 = 35,
        ChipCurrentIndex36 = 36,
        ChipCurrentIndex37 = 37,
        ChipCurrentIndex38 = 38,
        ChipCurrentIndex39 = 39,
        ChipCurrentIndex40 = 40,
        ChipCurrentIndex41 = 41,
        ChipCurrentIndex42 = 42,
        ChipCurrentIndex43 = 43,
        ChipCurrentIndex44 = 44,
        ChipCurrentIndex45 = 45,
        ChipCurrentIndex46 = 46,
        ChipCurrentIndex47 = 47,
        ChipCurrentIndex48 = 48,
        ChipCurrentIndex49 = 49,
        ChipCurrentIndex50 = 50,
        ChipCurrentIndex51 = 51,
        ChipCurrentIndex52 = 52,
        ChipCurrentIndex53 = 53,
        ChipCurrentIndex54 = 54,
        ChipCurrentIndex55 = 55,
        ChipCurrentIndex56 = 56,
        ChipCurrentIndex57 = 57,
        ChipCurrentIndex58 = 58,
        ChipCurrentIndex59 = 59,
        ChipCurrentIndex60 = 60,
        ChipCurrentIndex61 = 61,
        ChipCurrentIndex62 = 62,
        /// <summary>
        /// Highest index is 63, so there are 64 index members in all, 0 through 63.
        /// </summary>
        ChipCurrentIndex63 = 63,

        // Names that lines written for other versions compare against; no value of this version has them.
        NoChip = -1,
        /// <summary>
        /// Kept below zero so that a test such as value &gt;= 0 separates every index member from
        /// NoChip and Undecided.
        /// </summary>
        Undecided = -2
    }
}
