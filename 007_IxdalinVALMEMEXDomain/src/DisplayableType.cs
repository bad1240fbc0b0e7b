namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Icon indices of displayed objects under the names other lines give them.
    /// </summary>
    public static class DisplayableType
    {
        public enum IconIndex
        {
            /// <summary>
            /// The active (closed) icon of a blocklock unit, as DisplayInfo gives it.
            /// </summary>
            BLOCKLOCK_ALL_CLOSED = 99
        }
    }
}
