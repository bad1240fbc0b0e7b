/*
 * Two answers, with No as zero and Yes as one.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum YesNoTypes
    {
        No,
        Yes
    }
}
