/*
 * Seven onboard point sub-types numbered 0 to 6. StandardIntrusion, 0, is the default, and
 * TamperSystem is the one name without "Intrusion".
 */
namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// OnboardPointSubTypes
    /// </summary>
    public enum OnboardPointSubTypes
    {
        StandardIntrusion = 0,
        NotBypassableIntrusion = 1,
        BoltIntrusion = 2,
        HoldupIntrusion = 3,
        TwentyFourHourIntrusion = 4,
        TamperSystem = 5,
        ArmingDeviceIntrusion = 6
    }
}
