/*
 * Writes named byte entries into a ZIP file at a given path, after adding salt and hash entries
 * encoded as UTF-8. Only Flush adds entries, so a Flush on a fresh instance produces an archive
 * with just those two entries. Flush then calls Dispose, which leaves the entry dictionary null,
 * so the instance must not be flushed again.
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
    public class DatabaseBackupHandler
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
        /// Uses the Hash and Salt arguments, which shadow the properties of the same names; the
        /// properties are not read here. The salt and hash entries are only added if absent.
        /// </summary>
        public void Flush(string path, string Hash, string Salt)
        {
            m_ZipFile = path;
            if (string.IsNullOrEmpty(m_ZipFile))
            {
                throw new ApplicationException("This function call can only be made when a PanelExporter instance is created with a non-empty constructor!");
            }

            if (!m_ExportFiles.ContainsKey("salt"))
            {
                m_ExportFiles.Add("salt", Encoding.UTF8.GetBytes(Salt));
            }
            if (!m_ExportFiles.ContainsKey("hash"))
            {
                m_ExportFiles.Add("hash", Encoding.UTF8.GetBytes(Hash));
            }

            using (ZipOutputStream zipOutputStream = new ZipOutputStream(File.Create(m_ZipFile)))
            {
                // Level 9 is SharpZipLib's highest compression setting.
                zipOutputStream.SetLevel(9);

                foreach (string entryName in m_ExportFiles.Keys)
                {
                    ZipEntry zipEntry = new ZipEntry(entryName);

                    zipOutputStream.PutNextEntry(zipEntry);
                    zipOutputStream.Write(m_ExportFiles[entryName], 0, m_ExportFiles[entryName].Length);
                }

                zipOutputStream.Flush();
                // Finish writes the archive's central directory; without it the file would not be
                // a readable ZIP.
                zipOutputStream.Finish();
                zipOutputStream.Close();
            }

            Dispose();
        }
        public void Dispose()
        {
            // Throws when no path was given, so calling Dispose before Flush has set a path fails.
            if (string.IsNullOrEmpty(m_ZipFile))
            {
                throw new ApplicationException("This function call can only be made when a PanelExporter instance is created with a non-empty constructor!");
            }
            m_ExportFiles.Clear();
            m_ExportFiles = null;

        }
    }
}
