/*
 * Four settings pairing High or Low with 10 or 16 meters, numbered 0 to 3.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum EV435SensitivityTypes
    {
        High10Meter,
        High16Meter,
        Low10Meter,
        Low16Meter
    }
}
