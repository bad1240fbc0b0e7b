/*
 * Twelve profiles numbered 0 to 11; School is 9 here but 8 in FAPOC500SensitivityTypes, so casting
 * between the two by number changes the meaning.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum FAPOTC420SensitivityTypes
    {
        ConferenceHall,
        EdpRoom,
        Garage,
        HighStorageWarehouse,
        KitchenCasino,
        OfficeAfterHour,
        OfficeDayMode,
        OfficeSmoker,
        ProductionLocation,
        School,
        Theater,
        Warehouse

    }
}
