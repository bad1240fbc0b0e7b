/*
 * Three choices, No, Any and External, numbered 0 to 2; No is the default.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum CpaDisarmIfPendingAlarmTypes
    {
        No,
        Any,
        External
    }
}
