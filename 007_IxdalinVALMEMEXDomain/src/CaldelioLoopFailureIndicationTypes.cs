/*
 * Chooses how a loop failure is indicated: Immediate (0), or AfterFailedAttemptToCorrect (1).
 */
namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// CaldelioLoopFailureIndicationTypes
    /// </summary>
    public enum CaldelioLoopFailureIndicationTypes
    {
        Immediate = 0,
        AfterFailedAttemptToCorrect = 1,
    }
}
