namespace Ixdalin.MAP.Core
{
    /// <summary>
    /// Physical state of a point.
    /// </summary>
    public enum PhysicalStateTypes
    {
        NA
    }
}
