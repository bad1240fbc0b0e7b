/*
 * Names two country codes in declaration order: German is 0 and US is 1.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum CountryCodeTypes
    {
        German,
        US
    }
}
