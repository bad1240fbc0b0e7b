/*
 * Twelve sensitivity settings named after kinds of site and numbered 0 to 11 in alphabetical name
 * order. ConferenceHall, 0, is the default.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// MAGOC410SensitivityTypes
    /// </summary>
    public enum MAGOC410SensitivityTypes
    {
        ConferenceHall = 0,
        EdpRoom = 1,
        Garage = 2,
        HighStorageWarehouse = 3,
        KitchenCasino = 4,
        OfficeAfterHour = 5,
        OfficeDayMode = 6,
        OfficeSmoker = 7,
        ProductionLocation = 8,
        School = 9,
        Theater = 10,
        Warehouse = 11,
    }
}
