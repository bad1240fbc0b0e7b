/*
 * Six temperature-range settings numbered 0 to 5; TemperatureRangeA1, value 0, is the enum
 * default.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// MAGT400SensitivityTypes
    /// </summary>
    public enum MAGT400SensitivityTypes
    {
        TemperatureRangeA1 = 0,
        TemperatureRangeA1R = 1,
        TemperatureRangeA2R = 2,
        TemperatureRangeA2S = 3,
        TemperatureRangeBR = 4,
        TemperatureRangeBS = 5,
    }
}
