/*
 * A two-value direction, with Up stored as 0 and Down as 1.
 */
namespace Ixdalin.VALMEMEX.Win.UI
{
    public enum MoveDirection
    {
        Up = 0,
        Down = 1,
    }
}
