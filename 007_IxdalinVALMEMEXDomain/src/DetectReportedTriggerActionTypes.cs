/*
 * Two values: None is 0, so it is the default, and Failure is 1.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum DetectReportedTriggerActionTypes
    {
        None,
        Failure
    }
}
