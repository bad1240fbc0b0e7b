/*
 * Fifteen languages numbered 1 to 15, German first; 0 has no member, so a default value has no
 * name.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum LanguageTypes
    {
        German = 1,
        English = 2,
        French = 3,
        Dutch = 4,
        Hungarian = 5,
        Polish = 6,
        Italian = 7,
        Russian = 8,
        Spanish = 9,
        Czech = 10,
        Portugese = 11,
        Latvian = 12,
        Romanian = 13,
        Lithuanian = 14,
        Ukrainian = 15
    }
}
