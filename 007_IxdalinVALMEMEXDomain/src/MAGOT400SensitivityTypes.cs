/*
 * Fifteen sensitivity settings numbered 0 to 14 in alphabetical name order. They are
 * MAGOC410SensitivityTypes' site names plus three "Only" modes, so shared names such as Garage
 * carry different numbers.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// MAGOT400SensitivityTypes
    /// </summary>
    public enum MAGOT400SensitivityTypes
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
