/*
 * Holds static state shared by every part of the partial configuration manager: a class-wide
 * logger and one shared formatter.
 */
using System.Reflection;
using log4net;
using log4net.Repository;
using log4net.Config;
using ICSharpCode.SharpZipLib.Zip;
using Ixdalin.VALMEMEX.Domain;
using ProfileData = AMS.Profile.Xml;
using Ixdalin.VALMEMEX.ZalnoNexConfig;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    public static partial class LDCfgManager
    {
        /// <summary>
        /// Inside this field initializer the current method's declaring type is LDCfgManager, so
        /// log output is named after this class.
        /// </summary>
        private static readonly ILog m_Logger =
            LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private static BooleanFormatter m_YesNoFormatter =
            new BooleanFormatter();

    }
}
