using System;
using System.IO;
using System.Reflection;
using Ixdalin.VALMEMEX.Domain;
using log4net;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    /// <summary>
    /// Manager class for Keypad logos, written to file and returned for UI operations.
    /// </summary>
    public static class KeypadLogoConfigManager
    {

        #region Fields

        /// <summary>
        /// The logger instance for this class.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion
        #region Properties

        /// <summary>
        /// File name of the keypad logo in the output folder.
        /// </summary>
        public static string OutputFile
        {
            get { return "ixdalin_logo.bmp"; }
        }

        /// <summary>
        /// Folder in which keypad logos are kept per panel serial number.
        /// </summary>
        public static string PersistImageFilePath
        {
            get { return @"C:\VALMEMEXMapLogs"; }
        }
        
        #endregion

        #region Methods

        /// <summary>
        /// Copies the keypad logo from the output folder into the persist folder under the panel's serial number.
        /// </summary>
        /// <param name="thisPanel"></param>
        /// <param name="outputPath"></param>
        public static void ReadConfigFile(MapSecurityPanel thisPanel, string outputPath)
        {
            string keypadLogoPath = Path.Combine(outputPath, OutputFile);
            string persistedImagePath = Path.Combine(PersistImageFilePath, thisPanel.SerialNumber + ".bmp");
            // Throws DirectoryNotFoundException if outputPath does not exist, before the persist
            // folder is checked.
            string []imageFileNames = Directory.GetFiles(outputPath, "*.bmp", SearchOption.TopDirectoryOnly);

            if (Directory.Exists(PersistImageFilePath) && imageFileNames.Length > 0 && File.Exists(keypadLogoPath))
            {
                // Copies only when OutputFile itself exists in the output folder.
                // An existing persisted copy is overwritten.
                File.Copy(keypadLogoPath, persistedImagePath, true); 
            }
        }

        private static void ReadConfigPackage(MapSecurityPanel thisPanel, ConfigPackage configPackage)
        {
           
        }

        /// <summary>
        /// Writes the custom keypad logo to the output folder and the persist folder, or restores
        /// the persisted logo of the panel into the output folder.
        /// </summary>
        /// <param name="thisPanel"></param>
        /// <param name="outputPath"></param>
        /// <param name="valmemexVersion"></param>
        public static void WriteConfigFile(MapSecurityPanel thisPanel, string outputPath, Version valmemexVersion)
        {
           
                try
                {
                    if(thisPanel.KeypadCustomImagePath!=null && outputPath!=null)
                    {
                    // The persisted copy is skipped silently when the persist folder is missing;
                    // the output logo is still written.
                    if(Directory.Exists(PersistImageFilePath)){
                        thisPanel.WriteKeypadImage(PersistImageFilePath, thisPanel.SerialNumber + ".bmp");
                    }
                    thisPanel.WriteKeypadImage(outputPath, OutputFile);
                    
                       
                    }
                    else
                    {
                        // Restore runs only when no new logo is supplied (or outputPath is null)
                        // and the panel asks for its logo to be kept.
                        if(thisPanel.KeypadLogoPersit && Directory.Exists(PersistImageFilePath))
                        {
                            // Restore is skipped silently when the persist folder is missing.
                            string[] imageFileNames = Directory.GetFiles(PersistImageFilePath, "*.bmp", SearchOption.TopDirectoryOnly);
                            
                            if(imageFileNames.Length > 0)
                            {
                              foreach(var keypadImage in imageFileNames)
                              {
                                  // Substring match on the full path, so a serial that is
                                  // contained in another file's name also matches; the copy below
                                  // always uses the exact serial name, and may run more than once.
                                  if(keypadImage.Contains(thisPanel.SerialNumber))
                                  {
                                      string persistedImagePath = Path.Combine(PersistImageFilePath, thisPanel.SerialNumber + ".bmp");
                                      string keypadLogoPath = Path.Combine(outputPath, "ixdalin_logo.bmp");
                                      File.Copy(persistedImagePath, keypadLogoPath, true);

                                  }
                              }
                            }
                        }
                    } 
                 
                }
                catch (Exception ex)
                {
                    if (m_Logger.IsErrorEnabled)
                    {
                        m_Logger.Error(String.Format("There is an error while creating keypad logo file"), ex);
                    }
                    // Rethrown after logging so callers still see the failure; nothing is rolled
                    // back, so the persisted copy may already be written.
                    throw;
                }
            
        }
        #endregion
    }
}
