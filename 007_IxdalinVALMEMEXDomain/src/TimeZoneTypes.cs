/*
 * Time zones named by region and city, numbered explicitly from 1, so zero, the default of an
 * unset field, matches no member.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum TimeZoneTypes
    {
        US_Eastern = 1,

        /// <summary>
        /// European zones run without gaps from 2 through 19.
        /// </summary>
        Europe_Berlin = 2,
        Europe_Vienna = 3,
        Europe_Vaduz = 4,
        Europe_Zurich = 5,
        Europe_Paris = 6,
        Europe_Brussels = 7,
        Europe_Luxembourg = 8,
        Europe_Monaco = 9,
        Europe_Amsterdam = 10,
        Europe_Budapest = 11,
        Europe_Warsaw = 12,
        Europe_Rome = 13,
        Europe_Moscow = 14,
        Europe_Minsk = 15,
        Europe_Madrid = 16,
        Europe_Lisbon = 17,
        Europe_Riga = 18,
        Europe_Prague = 19,

        /// <summary>
        /// Asian zones continue the numbering after the European block, from 20.
        /// </summary>
        Asia_Almaty = 20,
        Asia_Bishkek = 21,
        Asia_Kolkata = 22
    }
}
