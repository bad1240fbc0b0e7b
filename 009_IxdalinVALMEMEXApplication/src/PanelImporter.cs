/*
 * Reads panel data out of a zip archive, reopening the file for each pass. The path-taking
 * constructor checks the archive's "valmemex_version" entry against the running version.
 * LoadManifest turns the tab-separated "manifest" entry into PanelSummary rows. LoadPanel finds
 * "<guid>.bin" and hands it to Import, which decrypts that stream into an inner zip, buffers every
 * entry, repeats the version check on the inner "valmemex_version" and deserializes
 * "panel_configuration". Only the path-taking constructor sets m_ZipFile, so both Load methods
 * depend on it.
 */
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.Utilities.Cryptography;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Ixdalin.VALMEMEX.Application
{
    /// <summary>
    /// Non-static class to import VALMEMEX and MAP files.
    /// </summary>
    public class PanelImporter
    {
        #region Fields

        /// <summary>
        /// Holds the running application's version. It is set by the path-taking constructor, and
        /// LoadPanel passes it to Import for the inner archive's check.
        /// </summary>
        private Version m_ValmemexVersion;
        /// <summary>
        /// Holds the version read from the outer archive. It is only assigned after CompareVersions
        /// accepts it.
        /// </summary>
        private Version m_ImportValmemexVersion;


        /// <summary>
        /// Empty by default. LoadManifest and LoadPanel test it to reject instances built with the
        /// parameterless constructor.
        /// </summary>
        private string m_ZipFile = string.Empty;

        #endregion

        #region Events

        /// <summary>
        /// Only Import raises this event. Each raise is guarded by a null check, so having no
        /// subscribers is allowed.
        /// </summary>
        public event StatusChangedHandler StatusChanged;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves m_ZipFile empty, so an instance built this way can only use Import with a stream
        /// the caller supplies.
        /// </summary>
        public PanelImporter()
        {

        }

        #endregion

        #region Properties

        public Version ImportValmemexVersion
        {
            set
            {
                m_ImportValmemexVersion = value;
            }
            get
            {
                return m_ImportValmemexVersion;
            }
        }


        #endregion

        /// <summary>
        /// Reads only the "valmemex_version" entry, checks it against the running version and keeps it
        /// in ImportValmemexVersion, so an incompatible archive fails here before any panel is read.
        /// </summary>
        public PanelImporter(string zipFile, Version valmemexVersion)
        {
            m_ZipFile = zipFile;
            m_ValmemexVersion = valmemexVersion;

            // Entries are scanned forward in archive order. The zip stream and the file are closed
            // when the using block ends, including when CompareVersions throws.
            using (var zipStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(m_ZipFile)))
            {
                ICSharpCode.SharpZipLib.Zip.ZipEntry manifestEntry = null;

                bool entryFound = false;
                while ((manifestEntry = zipStream.GetNextEntry()) != null)
                {
                    if (manifestEntry.Name.Equals("valmemex_version", StringComparison.InvariantCultureIgnoreCase))
                    {
                        var entryData = ReadEntry(zipStream);

                        var memStream = new MemoryStream();
                        memStream.Write(entryData, 0, entryData.Length);
                        memStream.Position = 0;

                        using (TextReader tr = new StreamReader(memStream))
                        {
                            // The entry text is parsed as a System.Version; for example, "3.2"
                            // gives Major 3 and Minor 2. Text that is not a version makes the
                            // constructor throw.
                            var storedVersion = new Version(tr.ReadToEnd());

                            // Compares before storing, so ImportValmemexVersion is only set for an
                            // archive that passed the check.
                            CompareVersions(valmemexVersion, storedVersion);
                            ImportValmemexVersion = storedVersion;
                        }

                        entryFound = true;
                        break;
                    }
                }

                // An archive with no version entry is rejected outright rather than treated as
                // compatible.
                if (!entryFound)
                {
                    throw new Exception("Version information does not exist!");
                }
            }
        }

        public List<PanelSummary> LoadManifest()
        {
            if (string.IsNullOrEmpty(m_ZipFile))
            {
                throw new ApplicationException("This function call can only be made when a PanelImporter instance is created with a non-empty constructor!");
            }

            List<PanelSummary> summaries = new List<PanelSummary>();
            using (var zipStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(m_ZipFile)))
            {
                ICSharpCode.SharpZipLib.Zip.ZipEntry manifestEntry = null;

                bool entryFound = false;
                while ((manifestEntry = zipStream.GetNextEntry()) != null)
                {
                    if (manifestEntry.Name.Equals("manifest", StringComparison.InvariantCultureIgnoreCase))
                    {
                        var entryData = ReadEntry(zipStream);

                        var memStream = new MemoryStream();
                        memStream.Write(entryData, 0, entryData.Length);
                        memStream.Position = 0;

                        using (StreamReader sr = new StreamReader(memStream))
                        {
                            while (!sr.EndOfStream)
                            {
                                // Each line needs at least five tab-separated fields:
                                // configuration name, panel name, serial number, created time and
                                // updated time. A line with fewer fields throws
                                // IndexOutOfRangeException and aborts the whole load.
                                string[] manifestValues = sr.ReadLine().Split('\t');

                                uint valmemexDate = 0;

                                PanelSummary summary = new PanelSummary();
                                summary.PanelConfigurationName = manifestValues[0];
                                summary.PanelName = manifestValues[1];
                                summary.SerialNumber = manifestValues[2];
                                // Both times are stored as unsigned integers and passed to
                                // FromUtcTime. A field that fails to parse, such as an empty
                                // string or "-1", falls back to FromUtcTime(0) instead of failing.
                                if (uint.TryParse(manifestValues[3], out valmemexDate))
                                {
                                    summary.CreatedDate = Ixdalin.Utilities.Convert.FromUtcTime(valmemexDate).ToUniversalTime();
                                }
                                else
                                {
                                    summary.CreatedDate = Ixdalin.Utilities.Convert.FromUtcTime(0).ToUniversalTime();
                                }
                                if (uint.TryParse(manifestValues[4], out valmemexDate))
                                {
                                    summary.UpdatedDate = Ixdalin.Utilities.Convert.FromUtcTime(valmemexDate).ToUniversalTime();
                                }
                                else
                                {
                                    summary.UpdatedDate = Ixdalin.Utilities.Convert.FromUtcTime(0).ToUniversalTime();
                                }

                                summaries.Add(summary);
                            }
                        }

                        entryFound = true;
                        // Only the first entry named "manifest" is read; any later entry with the
                        // same name is ignored.
                        break;
                    }
                }

                if (!entryFound)
                {
                    throw new Exception("Manifest information does not exist!");
                }
            }

            return summaries;
        }

        public MapSecurityPanel LoadPanel(string panelGuid)
        {
            if (string.IsNullOrEmpty(m_ZipFile))
            {
                throw new ApplicationException("This function call can only be made when a PanelImporter instance is created with a non-empty constructor!");
            }

            MapSecurityPanel panel = null;
            using (var zipStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(m_ZipFile)))
            {
                ICSharpCode.SharpZipLib.Zip.ZipEntry panelEntry = null;

                bool panelFound = false;
                while ((panelEntry = zipStream.GetNextEntry()) != null)
                {
                    // Names are matched case-insensitively, so a panelGuid of "abc" matches
                    // "ABC.bin". The guid is used as given and is never parsed.
                    if (panelEntry.Name.Equals(string.Format("{0}.bin", panelGuid), StringComparison.InvariantCultureIgnoreCase))
                    {
                        var entryData = ReadEntry(zipStream);

                        var memStream = new MemoryStream();
                        memStream.Write(entryData, 0, entryData.Length);
                        memStream.Position = 0;

                        // Position is reset after the Write, as in the version and manifest readers;
                        // CryptoHelper.Decrypt also reads from the start.
                        panel = Import(memStream, m_ValmemexVersion);

                        panelFound = true;
                        break;
                    }
                }

                if (!panelFound)
                {
                    throw new Exception("Panel binary file does not exist!");
                }
            }

            return panel;
        }

        /// <summary>
        /// Decrypts and imports an VALMEMEX or MAP file.
        /// </summary>
        public MapSecurityPanel Import(Stream importStream, Version valmemexVersion)
        {
            // Import runs in order: decrypt into memory, unpack, verify the version, then
            // deserialize. Because the version check comes before deserialization, an incompatible
            // payload is never parsed as a panel.
            if (StatusChanged != null)
            {
                StatusChanged(this,
                    new StatusChangedEventArgs(StatusTypes.Info, "StatusDecryptingAndUnpacking"));
            }
            MemoryStream ms = new MemoryStream();
            // The decrypted payload must itself be a zip archive, since ms is read directly by the
            // inner ZipInputStream.
            CryptoHelper.Decrypt(importStream, ms);

            var panelEntries = new Dictionary<string, byte[]>();
            using (var zipStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(ms))
            {
                ICSharpCode.SharpZipLib.Zip.ZipEntry panelEntry = null;
                while ((panelEntry = zipStream.GetNextEntry()) != null)
                {
                    var entryData = ReadEntry(zipStream);
                    // Every entry is buffered whole, keyed by its name. Dictionary.Add throws on a
                    // repeated name.
                    panelEntries.Add(panelEntry.Name, entryData);
                }
            }
            // The version bytes are decoded as UTF-8. A missing "valmemex_version" or
            // "panel_configuration" entry throws KeyNotFoundException.
            Version importedVersion = new Version(Encoding.UTF8.GetString(panelEntries["valmemex_version"]));

            CompareVersions(valmemexVersion, importedVersion);

            if (StatusChanged != null)
            {
                StatusChanged(this,
                    new StatusChangedEventArgs(StatusTypes.Info, "StatusImportingConfigFiles"));
            }

            // Import configuration
            return MapSecurityPanel.Deserialize(new MemoryStream(panelEntries["panel_configuration"]));
        }

        #region Helpers

        /// <summary>
        /// Reads from a ZipInputStream stop at the end of the current entry. CopyTo therefore
        /// returns just that entry's uncompressed bytes and leaves the stream ready for
        /// GetNextEntry.
        /// </summary>
        private static byte[] ReadEntry(ICSharpCode.SharpZipLib.Zip.ZipInputStream zipStream)
        {
            using (var entryStream = new MemoryStream())
            {
                zipStream.CopyTo(entryStream);
                return entryStream.ToArray();
            }
        }

        /// <summary>
        /// Major versions must match exactly: a current 3.x against a file at 4.x asks for an
        /// upgrade, and a current 4.x against 3.x asks for a downgrade. With equal majors, only a
        /// newer file minor fails, so current 3.4 accepts a 3.2 file but current 3.2 rejects 3.4.
        /// Build and revision are never compared.
        /// </summary>
        private static void CompareVersions(Version currentVersion, Version importedVersion)
        {
            if (currentVersion.Major < importedVersion.Major)
            {
                throw new IncompatibleVersionException(string.Format("Import file is incompatible with your version of VALMEMEX ({0}). Please upgrade VALMEMEX to version {1}.", currentVersion, importedVersion),
                    "ImportIncompatibleUpgradeRequired", importedVersion);
            }
            else if (currentVersion.Major > importedVersion.Major)
            {
                throw new IncompatibleVersionException(string.Format("Import file is incompatible with your version of VALMEMEX ({0}). Please downgrade VALMEMEX to version {1} to be able to import from the provided file.", currentVersion, importedVersion),
                    "ImportIncompatibleDowngradeRequired", importedVersion);
            }
            else
            {
                if (currentVersion.Minor < importedVersion.Minor)
                {
                    throw new IncompatibleVersionException(string.Format("Import file is incompatible with your version of VALMEMEX ({0}). Please upgrade VALMEMEX to version {1}.", currentVersion, importedVersion),
                    "ImportIncompatibleUpgradeRequired", importedVersion);
                }
            }
        }

        #endregion
    }
}
