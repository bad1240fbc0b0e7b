/*
 * Finds context-sensitive help topics in the help resource strings and opens them in a compiled
 * HTML help file chosen by the current UI culture. Each public ShowHelp overload logs the request
 * and turns its argument into a topic URL: the fixed default, a dotted target name, or a
 * type-and-property pair. It then hands that URL to DisplayHelp. Lookups go through
 * Program.HelpResourceManager with keys ending in ".HelpTopic", falling back to more general keys
 * and finally to the default topic. All state is static and set once in the static constructor.
 */
using AMS.Profile;
using Ixdalin.Utilities.Reflection;
using log4net;
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Ixdalin.VALMEMEX.Win.UI.Properties;

namespace Ixdalin.VALMEMEX.Win.UI
{
    using Application = System.Windows.Forms.Application;
    public static class HelpHelper
    {
        #region Members
        /// <summary>
        /// Shared by every method, including GetHelpFilePath, which the static constructor itself
        /// calls.
        /// </summary>
        private static readonly ILog m_Logger;
        /// <summary>
        /// Topic opened by the parameterless overload and used whenever no resource key yields a
        /// URL.
        /// </summary>
        private static string m_DefaultUrl;
        #endregion

        #region Construction
        static HelpHelper()
        {
            // Must be assigned before the log call below, because GetHelpFilePath reads m_Logger
            // while the type is still initialising.
            m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
            m_DefaultUrl = "Welcome.htm";

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Beginning Session using Helpfile '{0}'; Application Version {1}",
                                    GetHelpFilePath(),
                                    ApplicationDetails.ProductVersion);
            }
        }
        #endregion
        #region Operations
        public static void ShowHelp(Control parentControl)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Displaying general help ({0})", m_DefaultUrl);
            }
            DisplayHelp(parentControl, m_DefaultUrl);
        }

        public static void ShowHelp(Control parentControl, string helpTarget)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("-----------------------------------------\nShowHelp ('{0}', '{1}')",
                                    parentControl.GetType().Name,
                                    helpTarget);
            }
            DisplayHelp(parentControl, FindHelpUrl(helpTarget));
        }

        /// <summary>
        /// When info logging is enabled, a null parentControl or container throws here, because
        /// their types are read for the message.
        /// </summary>
        public static void ShowHelp(Control parentControl, object container, string propertyName)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("-----------------------------------------\nShowHelp ('{0}', '{1}', '{2}')",
                                    parentControl.GetType().Name,
                                    container.GetType().Name,
                                    propertyName);
            }
            DisplayHelp(parentControl, FindHelpUrl(container, propertyName));
        }
        #endregion
        #region Implementation
        private static void DisplayHelp(Control parentControl, string helpUrl)
        {
            string helpFile = GetHelpFilePath();
            // The file check comes before the DisableHelp override, so a missing help file raises
            // FileNotFoundException even when help is disabled.
            if (new FileInfo(helpFile).Exists)
            {
                if (!Program.ApplicationOverrides.DisableHelp)
                {
                    // HelpNavigator.Topic opens helpUrl as a page inside the .chm file, owned by
                    // parentControl.
                    Help.ShowHelp(parentControl, helpFile, HelpNavigator.Topic, helpUrl);
                }
            }
            else
            {
                throw new FileNotFoundException("Unable to find file", helpFile);
            }
        }

        /// <summary>
        /// Tries ever shorter keys by dropping leading dotted segments. For example,
        /// "Order.Customer" tries "Order.Customer.HelpTopic", then "Customer.HelpTopic", then
        /// "HelpTopic", and finally falls back to the default URL.
        /// </summary>
        private static string FindHelpUrl(string helpTarget)
        {
            string helpUrl = string.Empty;
            string key = string.Format("{0}.HelpTopic", helpTarget);

            // With a null or empty target the loop never runs and the empty string is returned.
            bool keepSearching = !string.IsNullOrEmpty(helpTarget);
            while (keepSearching)
            {
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.InfoFormat("Searching help for '{0}'", key);
                }
                helpUrl = Program.HelpResourceManager.GetString(key);
                if (string.IsNullOrEmpty(helpUrl))
                {
                    if (m_Logger.IsInfoEnabled)
                    {
                        m_Logger.InfoFormat("No help found for '{0}'", key);
                    }
                    // Every key ends in ".HelpTopic", so stripping always reaches the dotless
                    // "HelpTopic". That last lookup is the final try before the default, which
                    // guarantees the loop ends.
                    if (key.IndexOf('.') == -1)
                    {
                        if (m_Logger.IsInfoEnabled)
                        {
                            m_Logger.InfoFormat("No match found. Using default help url '{0}'", m_DefaultUrl);
                        }
                        helpUrl = m_DefaultUrl;
                        keepSearching = false;
                    }
                    else
                    {
                        // Drops everything up to and including the first dot.
                        key = key.Substring(key.IndexOf('.') + 1);
                    }
                }
                else
                {
                    if (m_Logger.IsInfoEnabled)
                    {
                        m_Logger.InfoFormat("Displaying help for Domain.resx Name: '{0}'; url to display: '{1}'",
                                            key, helpUrl);
                    }
                    keepSearching = false;
                }
            }

            return helpUrl;
        }

        /// <summary>
        /// Walks from the container's type up its base types, trying "TypeName.Property.HelpTopic"
        /// at each level. It then tries "Property.HelpTopic", then "HelpTopic", then the default.
        /// For a Truck deriving from Vehicle with "Weight", the order is "Truck.Weight.HelpTopic",
        /// "Vehicle.Weight.HelpTopic", "Weight.HelpTopic", and "HelpTopic".
        /// </summary>
        private static string FindHelpUrl(object container, string propertyName)
        {
            string helpUrl = string.Empty;
            Type type = Reflection.GetType(container);
            string key = string.Empty;

            // Stops at the first hit or on reaching object, which is never queried. Only the
            // simple type name is used, so same-named types in different namespaces share keys.
            while ((string.IsNullOrEmpty(helpUrl)) && (type != typeof(object)))
            {
                key = string.Format("{0}.{1}.HelpTopic", type.Name, propertyName);
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.InfoFormat("Searching help for '{0}'", key);
                }
                helpUrl = Program.HelpResourceManager.GetString(key);
                if (string.IsNullOrEmpty(helpUrl))
                {
                    if (m_Logger.IsInfoEnabled)
                    {
                        m_Logger.InfoFormat("No help found for '{0}'", key);
                    }
                    type = type.BaseType;
                }
            }
            if (string.IsNullOrEmpty(helpUrl))
            {
                key = string.Format("{0}.HelpTopic", propertyName);
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.InfoFormat("Searching help for '{0}'", key);
                }

                helpUrl = Program.HelpResourceManager.GetString(key);
                if (string.IsNullOrEmpty(helpUrl))
                {
                    if (m_Logger.IsInfoEnabled)
                    {
                        m_Logger.InfoFormat("No help found for '{0}'", key);
                    }
                    // The format string has no placeholder, so the key is literally "HelpTopic".
                    key = string.Format("HelpTopic", propertyName);
                    if (m_Logger.IsInfoEnabled)
                    {
                        m_Logger.InfoFormat("Searching help for '{0}'", key);
                    }

                    helpUrl = Program.HelpResourceManager.GetString(key);
                    if (string.IsNullOrEmpty(helpUrl))
                    {
                        if (m_Logger.IsInfoEnabled)
                        {
                            m_Logger.InfoFormat("No help found for '{0}'", key);
                        }

                        // Cleared so the final log line shows no resource name when the default
                        // topic is used.
                        key = string.Empty;
                        helpUrl = m_DefaultUrl;
                    }
                }
            }
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Displaying help for Domain.resx Name: '{0}'; url to display: '{1}'",
                                       key, helpUrl);
            }

            return helpUrl;
        }

        /// <summary>
        /// The file name carries the UI culture's LCID, e.g. LCID 1033 gives
        /// "VALMEMEX_for_MAP_1033.chm". The file is normally looked up in the HelpFilePath setting under
        /// the executable's folder.
        /// </summary>
        private static string GetHelpFilePath()
        {
            string culture = Thread.CurrentThread.CurrentUICulture.LCID.ToString();
            string helpFile = string.Format("VALMEMEX_for_MAP_{0}.chm", culture);

            //default path for the help file
            string chmPath = Path.Combine(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath),
               Properties.Settings.Default.HelpFilePath), helpFile);

            // If the help file exists in this fixed local folder, it takes precedence over the
            // path built from the settings.
            string resourcesPath = @"C:\ValmemexMapResourceFiles";
            if(File.Exists(Path.Combine(resourcesPath, helpFile)))
            {
                chmPath = Path.Combine(resourcesPath, helpFile);
            }
           

            if (m_Logger.IsDebugEnabled)
            {
                m_Logger.DebugFormat("Using helpfile: {0}", chmPath);
            }

            return chmPath;
        }
        #endregion
    }
}
