namespace Ixdalin.MAP.Core
{
    /// <summary>
    /// Logical state of a point.
    /// </summary>
    public enum LogicalStateTypes
    {
        Unknown
    }
}
