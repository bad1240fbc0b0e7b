namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// OperatorPrinterLanguageTypes
    /// </summary>
    public enum OperatorPrinterLanguageTypes
    {
        /// <summary>
        /// German, not English, is 0 and so is the default value of this type.
        /// </summary>
        German = 0,
        English = 1,
        French = 2,
        Dutch = 3,
        Hungarian = 4,
        Polish = 5,
        Italian = 6,
        Russian = 7,
        Spanish = 8,
        Czech = 9,
        Portugese = 10,
        Latvian = 11,
        Romanian = 12,
        Lithuanian = 13,
        Ukrainian = 14,

        // Names that lines written for other versions compare against; no value of this version has them.
        DE = -1,
        EN = -2,
        GreekAscii = -3,
        GreekLatin = -4,
        RussianCyrillic = -5,
        SerbianCyrillic = -6,
        TurkishDotLessI = -7,
        UkranianCyrillic = -8
    }
}
