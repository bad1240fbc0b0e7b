namespace Ixdalin.Utilities
{
    /// <summary>
    /// Texts shared by the property-grid collections.
    /// </summary>
    public static class IxdalinCollection
    {
        /// <summary>
        /// Text shown beside an item of a collection (none: the item's own text stands alone).
        /// </summary>
        public const string IxdalinCollectionItemIndicatorText = "";
    }
}
