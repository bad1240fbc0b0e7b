using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Ixdalin.Utilities.Manifest
{
    /// <summary>
    /// The manifest of a configuration folder ("manifest.txt", kept by the panel beside the files
    /// it was sent): one line "checksum  filename" per file, the checksum being the MD5 of the
    /// file's content in lower-case hex. The checksum of a whole manifest tells whether the
    /// program's configuration and the panel's are the same.
    /// </summary>
    public static class Manifest
    {
        private const string ManifestFilename = "manifest.txt";

        /// <summary>
        /// Lists the files of a folder (the manifest file itself excepted) with their checksums.
        /// </summary>
        public static List<ManifestData> CreateManifest(string folder)
        {
            List<ManifestData> manifest = new List<ManifestData>();

            foreach (FileInfo file in new DirectoryInfo(folder).GetFiles())
            {
                if (!file.Name.Equals(ManifestFilename, StringComparison.OrdinalIgnoreCase))
                {
                    manifest.Add(new ManifestData { Filename = file.Name, Checksum = CalculateChecksum(new List<byte>(File.ReadAllBytes(file.FullName))) });
                }
            }

            return manifest;
        }

        /// <summary>
        /// Reads the manifest file of a folder.
        /// </summary>
        public static List<ManifestData> LoadManifest(string folder)
        {
            using (StreamReader reader = new StreamReader(Path.Combine(folder, ManifestFilename)))
            {
                return LoadManifest(reader);
            }
        }

        /// <summary>
        /// Reads manifest lines ("checksum  filename"); empty lines are skipped.
        /// </summary>
        public static List<ManifestData> LoadManifest(TextReader reader)
        {
            List<ManifestData> manifest = new List<ManifestData>();
            string line;

            while ((line = reader.ReadLine()) != null)
            {
                string[] parts = line.Trim().Split(new[] { ' ', '\t' }, 2, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 2)
                {
                    manifest.Add(new ManifestData { Checksum = parts[0], Filename = parts[1].Trim() });
                }
            }

            return manifest;
        }

        /// <summary>
        /// Checksum of a whole manifest: the MD5 of its lines sorted by file name, so the order in
        /// which files were listed does not matter.
        /// </summary>
        public static string CalculateChecksum(List<ManifestData> manifest)
        {
            List<ManifestData> sorted = new List<ManifestData>(manifest);
            sorted.Sort((a, b) => string.Compare(a.Filename, b.Filename, StringComparison.OrdinalIgnoreCase));

            StringBuilder text = new StringBuilder();
            foreach (ManifestData data in sorted)
            {
                text.AppendFormat("{0}  {1}\n", data.Checksum, data.Filename);
            }

            return CalculateChecksum(new List<byte>(Encoding.UTF8.GetBytes(text.ToString())));
        }

        /// <summary>
        /// Checksum of content: its MD5 in lower-case hex.
        /// </summary>
        public static string CalculateChecksum(List<byte> data)
        {
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(data.ToArray())).Replace("-", string.Empty).ToLowerInvariant();
            }
        }
    }
}
