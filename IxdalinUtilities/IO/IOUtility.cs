using System;
using System.IO;

namespace Ixdalin.Utilities.IO
{
    /// <summary>
    /// Working folders for files that are built and then sent or packed.
    /// </summary>
    public static class IOUtility
    {
        /// <summary>
        /// Creates a new, empty folder under the temporary folder, e.g. %TEMP%\VALMEMEX\Upload\&lt;guid&gt;.
        /// </summary>
        /// <param name="name">Purpose of the folder ("Upload", "Sync", "Support").</param>
        /// <returns>The folder's path.</returns>
        public static string CreateNewRepository(string name)
        {
            string path = Path.Combine(Path.Combine(Path.GetTempPath(), "VALMEMEX"), Path.Combine(name, Guid.NewGuid().ToString("N")));
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
