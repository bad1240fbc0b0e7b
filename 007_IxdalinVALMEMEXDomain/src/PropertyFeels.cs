namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Names of the property grid feels used in PropertyFeel attributes.
    /// </summary>
    public static class PropertyFeels
    {
        public const string List = "list";
        public const string Checkbox = "checkbox";
        public const string TrackbarEdit = "trackbaredit";
    }
}
