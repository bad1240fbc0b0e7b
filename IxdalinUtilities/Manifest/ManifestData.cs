namespace Ixdalin.Utilities.Manifest
{
    /// <summary>
    /// One line of a configuration folder's manifest: a file and the checksum of its content.
    /// </summary>
    public class ManifestData
    {
        /// <summary>
        /// Gets or sets the file's name (without folder).
        /// </summary>
        public string Filename { get; set; }

        /// <summary>
        /// Gets or sets the checksum of the file's content (see <see cref="Manifest.CalculateChecksum(System.Collections.Generic.List{byte})"/>).
        /// </summary>
        public string Checksum { get; set; }
    }
}
