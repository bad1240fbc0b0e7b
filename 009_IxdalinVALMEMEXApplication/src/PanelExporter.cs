/*
 * Packs panels into a ZIP file. Each panel is serialized, zipped with the program version and
 * encrypted into its own '{guid}.bin' entry, and a tab-separated manifest lists every added panel.
 * The three-argument constructor seeds the version and an empty manifest, AddPanel adds salt and
 * hash once plus one entry and manifest line per panel, and Flush writes everything to the path
 * and disposes. Export also works alone and reports progress through StatusChanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.Utilities.Cryptography;
using ICSharpCode.SharpZipLib.Zip;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Application
{
    public class PanelExporter
    {
        private string m_ZipFile = string.Empty;
        private string m_BehaviorProfilePath = string.Empty;
        private Dictionary<string, byte[]> m_ExportFiles = new Dictionary<string, byte[]>();
        private Version m_ValmemexVersion;
        private string m_Salt = string.Empty;
        private string m_Hash = string.Empty;
        public string Salt
        {
            get
            {
                return m_Salt;
            }
            set
            {
                m_Salt = value;
                
            }
        }

        public string Hash
        {
            get
            {
                return m_Hash;
            }
            set
            {
                m_Hash = value;
            }
        }


        /// <summary>
        /// Raised by Export twice, before serialization and before packing and encryption, with the
        /// status keys shown there.
        /// </summary>
        public event StatusChangedHandler StatusChanged;

        /// <summary>
        /// Leaves the path empty, so AddPanel, Flush and Dispose throw; only Export is usable.
        /// </summary>
        public PanelExporter() { }

        public PanelExporter(string zipFile, Version valmemexVersion, string behaviorProfilePath)
        {
            m_ZipFile = zipFile;
            m_ValmemexVersion = valmemexVersion;
            m_BehaviorProfilePath = behaviorProfilePath;
            // valmemexVersion must not be null, since ToString is called on it here.
            m_ExportFiles.Add("valmemex_version", Encoding.UTF8.GetBytes(valmemexVersion.ToString()));
            m_ExportFiles.Add("manifest", new byte[] { });
        }

        public void AddPanel(MapSecurityPanel panel)
        {
            if (string.IsNullOrEmpty(m_ZipFile))
            {
                throw new ApplicationException("This function call can only be made when a PanelExporter instance is created with a non-empty constructor!");
            }

            // Salt and Hash are read only on the first AddPanel call, so they must be set before
            // it; later property changes do not reach the archive, and a null value makes GetBytes
            // throw.
            if (!m_ExportFiles.ContainsKey("salt"))
            {
                m_ExportFiles.Add("salt", Encoding.UTF8.GetBytes(Salt));
            }
            if (!m_ExportFiles.ContainsKey("hash"))
            {
                m_ExportFiles.Add("hash", Encoding.UTF8.GetBytes(Hash));
            }

            using (MemoryStream exportStream = new MemoryStream())
            {
                // Each panel gets its own encrypted inner archive, built by Export into this
                // memory stream.
                Export(panel, exportStream, m_BehaviorProfilePath, m_ValmemexVersion);

                exportStream.Position = 0;
                byte[] exportFileBuffer = new byte[exportStream.Length];
                exportStream.Read(exportFileBuffer, 0, exportFileBuffer.Length);

                // Dictionary.Add throws ArgumentException if a panel with the same Guid was
                // already added.
                m_ExportFiles.Add(string.Format("{0}.bin", panel.Guid), exportFileBuffer);
            }

            //generate mainfest file
            {
                // Builds one manifest line: configuration name, Guid, serial number and the
                // created and updated times converted to UTC, separated by tabs and ended by a
                // line break.
                StringBuilder panelLine = new StringBuilder();
                panelLine.Append(panel.PanelConfigurationName);
                panelLine.Append("\t");
                panelLine.Append(panel.Guid);
                panelLine.Append("\t");
                panelLine.Append(panel.SerialNumber);
                panelLine.Append("\t");
                panelLine.Append(Ixdalin.Utilities.Convert.ToUtcTime(panel.CreatedDateLocal));
                panelLine.Append("\t");
                panelLine.Append(Ixdalin.Utilities.Convert.ToUtcTime(panel.UpdatedDateLocal));
                panelLine.AppendLine();

                List<byte> manifestList = new List<byte>();
                // Byte arrays cannot grow, so the existing manifest is copied into a list, the new
                // line appended and the array replaced.
                manifestList.AddRange(m_ExportFiles["manifest"]);
                manifestList.AddRange(Encoding.UTF8.GetBytes(panelLine.ToString()));

                m_ExportFiles["manifest"] = manifestList.ToArray();
            }
        }

        public void Flush()
        {
            if (string.IsNullOrEmpty(m_ZipFile))
            {
                throw new ApplicationException("This function call can only be made when a PanelExporter instance is created with a non-empty constructor!");
            }

            using (ZipOutputStream zipOutputStream = new ZipOutputStream(File.Create(m_ZipFile)))
            {
                zipOutputStream.SetLevel(9);

                foreach (string entryName in m_ExportFiles.Keys)
                {
                    ZipEntry zipEntry = new ZipEntry(entryName);

                    zipOutputStream.PutNextEntry(zipEntry);
                    zipOutputStream.Write(m_ExportFiles[entryName], 0, m_ExportFiles[entryName].Length);
                }

                zipOutputStream.Flush();
                zipOutputStream.Finish();
                zipOutputStream.Close();
            }

            // After this the entry dictionary is null, so the instance cannot take more panels or
            // be flushed again.
            Dispose();
        }

        public void Dispose()
        {
            if (string.IsNullOrEmpty(m_ZipFile))
            {
                throw new ApplicationException("This function call can only be made when a PanelExporter instance is created with a non-empty constructor!");
            }

            m_ExportFiles.Clear();
            m_ExportFiles = null;

        }

        public void Export(MapSecurityPanel panel,
            Stream exportStream,
            string behaviorProfilePath,
            Version valmemexVersion)
        {
            // Local entries, separate from m_ExportFiles, make up the inner archive for this one
            // panel.
            Dictionary<string, byte[]> exportFiles = new Dictionary<string, byte[]>();

            // Uses the valmemexVersion argument, not the field set by the constructor.
            exportFiles.Add("valmemex_version", Encoding.UTF8.GetBytes(valmemexVersion.ToString()));

            if (StatusChanged != null)
            {
                StatusChanged.Invoke(this, new StatusChangedEventArgs(
                    StatusTypes.Info,
                    "StatusExportingConfigFiles"));
            }

            using (MemoryStream panelStream = new MemoryStream())
            {
                MapSecurityPanel.Serialize(panel, panelStream);

                panelStream.Position = 0;
                byte[] panelBuffer = new byte[panelStream.Length];
                panelStream.Read(panelBuffer, 0, panelBuffer.Length);

                exportFiles.Add("panel_configuration", panelBuffer);
            }

            if (StatusChanged != null)
            {
                StatusChanged.Invoke(this, new StatusChangedEventArgs(
                    StatusTypes.Info,
                    "StatusPackingAndEncrypting"));
            }

            // Not in a using block: disposing the ZipOutputStream at the end of its block also
            // closes this stream, since SharpZipLib owns its base stream by default.
            MemoryStream zipStream = new MemoryStream();

            using (ZipOutputStream zipOutputStream = new ZipOutputStream(zipStream))
            {
                zipOutputStream.SetLevel(9);

                foreach (string entryName in exportFiles.Keys)
                {
                    ZipEntry zipEntry = new ZipEntry(entryName);

                    zipOutputStream.PutNextEntry(zipEntry);
                    zipOutputStream.Write(exportFiles[entryName], 0, exportFiles[entryName].Length);
                }

                zipOutputStream.Flush();
                // Finish writes the central directory, so the archive is complete before it is
                // encrypted; encryption must happen inside the using block, before the underlying
                // stream is closed.
                zipOutputStream.Finish();

                CryptoHelper.Encrypt(zipStream, exportStream);
            }
        }
    }
}
