namespace Ixdalin.MAP.Core
{
    /// <summary>
    /// Modifier of a point's logical state.
    /// </summary>
    public enum LogicalStateModifierTypes
    {
        NA
    }
}
