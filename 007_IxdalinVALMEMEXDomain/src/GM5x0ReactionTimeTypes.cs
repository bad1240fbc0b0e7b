/*
 * Reaction times from thirty seconds to two minutes, numbered 0 to 3.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    public enum GM5x0ReactionTimeTypes
    {
        ThirtySeconds,
        SixtySeconds,
        NinetySeconds,
        TwoMinutes
    }
}
