namespace Ixdalin.MAP.Core
{
    /// <summary>
    /// Walk test advice for a point.
    /// </summary>
    public enum WalkTestAdviseTypes
    {
        Unknown
    }
}
