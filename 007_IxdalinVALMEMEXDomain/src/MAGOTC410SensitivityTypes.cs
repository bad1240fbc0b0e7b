/*
 * Same fifteen names and numbers, 0 to 14, as MAGOT400SensitivityTypes, so a value casts between
 * the two without changing name. Names shared with MAGOC410SensitivityTypes are numbered
 * differently.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// MAGOTC410SensitivityTypes
    /// </summary>
    public enum MAGOTC410SensitivityTypes
    {
        ConferenceHall = 0,
        EdpRoom = 1,
        FixedTempHeatOnly = 2,
        Garage = 3,
        HighStorageWarehouse = 4,
        KitchenCasino = 5,
        OfficeAfterHour = 6,
        OfficeDayMode = 7,
        OfficeSmoker = 8,
        OpticalOnly = 9,
        ProductionLocation = 10,
        RateOfRiseOnly = 11,
        School = 12,
        Theater = 13,
        Warehouse = 14
    }
}
