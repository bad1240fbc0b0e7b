/*
 * Three remote alarm indicator modes, where None is zero, the default value.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum RemoteAlarmIndicatorTypes
    {
        None,
        Blinking,
        Steady
    }
}
