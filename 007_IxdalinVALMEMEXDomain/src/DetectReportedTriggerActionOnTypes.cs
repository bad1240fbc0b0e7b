/*
 * Four values, None 0 through FailurewithSuccess 3; there is no Flags attribute, so the values are
 * plainly sequential.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum DetectReportedTriggerActionOnTypes
    {
        None,
        Failure,
        Success,
        FailurewithSuccess
    }
}
