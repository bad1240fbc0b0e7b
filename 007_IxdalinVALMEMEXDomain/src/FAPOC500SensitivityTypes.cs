/*
 * Eleven room-type sensitivity profiles numbered 0 to 10 in alphabetical order; inserting a name
 * shifts every later value.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum FAPOC500SensitivityTypes
    {
        ConferenceHall,
        EdpRoom,
        Garage,
        HighStorageWarehouse,
        KitchenCasino,
        OfficeAfterHour,
        OfficeDayMode,
        OfficeSmoker,
        School,
        Theater,
        Warehouse
    }

}
