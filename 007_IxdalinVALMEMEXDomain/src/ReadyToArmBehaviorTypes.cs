/*
 * Three ready-to-arm behaviors, implicitly numbered, with Default as value zero.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum ReadyToArmBehaviorTypes
    {
        Default,
        OnlyConsiderReadyToArm,
        DoNotConsiderReadyToArm
    }
}
