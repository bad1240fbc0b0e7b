using System;
using Ixdalin.VALMEMEX.Domain;
using System.IO;
using System.Reflection;
using Ixdalin.Utilities;
using Newtonsoft.Json;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    /// <summary>
    /// Source and destination share the same file name, so the copy keeps the stored name.
    /// </summary>
    public static class RSAFileConfigManager
    {
        public static String OutputFile
        {
            get
            {
                return "rsakeyfile.txt";
            }
        }

        public static string PersistImageFilePath
        {
            get
            {
                return "C:\\VALMEMEXMapLogs";
            }
        }

        /// <summary>
        /// Reading is a no-op; the panel and path arguments are ignored.
        /// </summary>
        public static void ReadConfigFile(MapSecurityPanel thisPanel, String outputPath)
        {
        }

        private static void ReadConfigPackage(MapSecurityPanel thisPanel, ConfigPackage configPackage)
        {
        }

        /// <summary>
        /// writeConfigFile - copies the RSA key file to the outputPath folder.
        /// </summary>
        /// <param name="thisPanel">The panel being exported</param>
        /// <param name="outputPath">Folder where the key file will be copied to</param>
        /// <param name="valmemexVersion">Version of the VALMEMEX creating the file</param>
        public static void WriteConfigFile(MapSecurityPanel thisPanel, String outputPath, Version valmemexVersion)
        {
           
            // When no key file exists in the source folder the export silently copies nothing and
            // raises no error.
            if (File.Exists(Path.Combine(PersistImageFilePath, OutputFile)))
            {
                try
                {
                    string source = Path.Combine(PersistImageFilePath, OutputFile);
                    string destination = Path.Combine(outputPath, OutputFile);
                    // The third argument overwrites an existing key file at the destination
                    // instead of throwing IOException.
                    File.Copy(source, destination, true);
                }
                catch (Exception ex)
                {
                    if (m_Logger.IsErrorEnabled)
                    {
                        m_Logger.Error(String.Format("RSAFileConfigManager.WriteConfigFile-Error in rsakeyfile"), ex);
                    }
                    // Rethrow keeps the original stack trace so the caller still sees the copy
                    // failure after it is logged.
                    throw;
                }
            }
        }

        // Static Logger This class will log
        private static readonly log4net.ILog m_Logger =
            log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }

}
