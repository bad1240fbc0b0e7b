/*
 * Gives the area and the point device used for arming, plus a settable exit delay.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public interface ICanArmArea
    {
        Area LocalArea { get;}
        PointDevice ArmingDevice { get; }
        ExitDelayTypes ExitDelay { get; set; }
    }
}
