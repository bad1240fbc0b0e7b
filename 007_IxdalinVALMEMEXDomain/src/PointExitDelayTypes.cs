/*
 * Six exit-delay kinds for a point, numbered 0 to 5, with None as 0 and so as the enum default.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// PointExitDelayTypes
    /// </summary>
    public enum PointExitDelayTypes
    {
        None = 0,
        Initial = 1,
        Follower = 2,
        Exit = 3,
        Interrupt = 4,
        Restart = 5
    }
}
