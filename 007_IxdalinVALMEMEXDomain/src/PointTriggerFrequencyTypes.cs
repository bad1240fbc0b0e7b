/*
 * Three trigger frequencies whose numbers rise from Rarely (0) through Daily to Often.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// PointTriggerFrequencyTypes
    /// </summary>
    public enum PointTriggerFrequencyTypes
    {
        Rarely = 0,
        Daily = 1,
        Often = 2
    }
}
