namespace Ixdalin.Utilities.Reflection
{
    /// <summary>
    /// One place where an object is referenced: the object holding the reference and the name of
    /// its property. Also used to name references the search should ignore.
    /// </summary>
    public class FindResult
    {
        /// <summary>
        /// Initializes a new instance of the FindResult class.
        /// </summary>
        /// <param name="foundObject">Object whose property holds the reference.</param>
        /// <param name="propertyName">Name of that property.</param>
        public FindResult(object foundObject, string propertyName)
        {
            FoundObject = foundObject;
            PropertyName = propertyName;
        }

        /// <summary>
        /// Gets or sets the object whose property holds the reference.
        /// </summary>
        public object FoundObject { get; set; }

        /// <summary>
        /// Gets or sets the name of the property holding the reference.
        /// </summary>
        public string PropertyName { get; set; }

        /// <summary>
        /// Gets or sets the text shown for the property (the localized display name).
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the text shown for the object in place of its own (e.g. the owner of the
        /// part where the reference sits).
        /// </summary>
        public string FoundObjectDisplayName { get; set; }

        /// <summary>
        /// Shows the result as "object: property".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}: {1}", FoundObjectDisplayName ?? (object)FoundObject, DisplayName ?? PropertyName);
        }
    }
}
