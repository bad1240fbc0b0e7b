/*
 * Fifteen sensitivity profiles numbered 0 to 14 alphabetically; the numbers differ from the
 * similar FAPOC500 list, for example Garage is 3 here but 2 there.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum FAPOT420SensitivityTypes
    {
        ConferenceHall,
        EdpRoom,
        FixedTempHeatOnly,
        Garage,
        HighStorageWarehouse,
        KitchenCasino,
        OfficeAfterHour,
        OfficeDayMode,
        OfficeSmoker,
        OpticalOnly,
        ProductionLocation,
        RateOfRiseOnly,
        School,
        Theater,
        Warehouse
    }
}
