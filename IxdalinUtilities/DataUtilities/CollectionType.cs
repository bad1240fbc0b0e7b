namespace Ixdalin.Utilities.DataUtilities
{
    /// <summary>
    /// How a stored collection relates its owner to its items (kept as a number in the Collection column).
    /// </summary>
    public enum CollectionType
    {
        /// <summary>
        /// Each owner holds one item.
        /// </summary>
        One2One
    }
}
