/*
 * Copies a saved network authentication text file from a fixed local folder into a caller-given
 * output folder when that file exists. Failures during the copy are logged at error level and then
 * passed on to the caller.
 */
using Ixdalin.VALMEMEX.Domain;
using System;
using System.Reflection;
using System.IO;
using log4net;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    public static class NetworkAuthConfigManager
    {
        #region Fields

        /// <summary>
        /// The logger is keyed to the declaring type, found through reflection when the class is
        /// first used.
        /// </summary>
        private static readonly ILog m_Logger =
            LogManager.GetLogger( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType );

        #endregion

        #region Properties

        public static string OutputFile => "networkauth.txt";

        /// <summary>
        /// Fixed folder where WriteConfigFile looks for the source file, joined there with the file
        /// name.
        /// </summary>
        public static string PersistImageFilePath => "C:\\VALMEMEXMapLogs";
        #endregion
        #region Methods

        public static void ReadConfigFile( MapSecurityPanel thisPanel, string outputPath )
        {
            
        }


        private static void ReadConfigPackage( MapSecurityPanel thisPanel, ConfigPackage configPackage)
        {           
        }

        /// <summary>
        /// Copies the saved network authentication file, if present, into the output folder.
        /// </summary>
        public static void WriteConfigFile( MapSecurityPanel thisPanel, string outputPath, Version valmemexVersion)
        {
           
            // When the source file is absent, nothing is copied and no error is raised.
            if (File.Exists(Path.Combine(PersistImageFilePath, "networkauth.txt")))
            {  
                try
                {
                    string source = Path.Combine(PersistImageFilePath, "networkauth.txt");
                    string target = Path.Combine(outputPath, "networkauth.txt");
                    // Passing true overwrites any file of the same name already in outputPath.
                    System.IO.File.Copy(source, target, true);
                }
                catch (Exception ex)
                {
                    if (m_Logger.IsErrorEnabled)
                    {
                        m_Logger.Error(string.Format("NetworkAuthConfigManager.WriteConfigFile-Error in NetworkAuthConfigManager"),
                                       ex);
                    }
                    // A bare throw keeps the original exception and stack trace, so the caller
                    // still sees the failure after it is logged.
                    throw;
                }               
            }
        }
      
        #endregion
    }
}
