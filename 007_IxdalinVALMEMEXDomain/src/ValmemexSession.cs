using System;
using System.Management;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Provides access to the application Session variables.
    /// </summary>
    public class ValmemexSession
    {
        /// <summary>
        /// All session state is static, so it is shared by the whole process and Instance holds no
        /// state of its own.
        /// </summary>
        private static ValmemexOperator m_CurrentOperator;
        private static MapSecurityPanel m_CurrentPanel;
        private static Version m_CurrentApplicationVersion;
        private static string m_CurrentDatabaseRevision;
        private static string m_CurrentMacAddress;

        /// <summary>
        /// The global instance of the ValmemexSession class for the application.
        /// </summary>
        public static ValmemexSession Instance { get { return Singleton<ValmemexSession>.Instance; } }

        /// <summary>
        /// Get/Set the currently logged in ValmemexOperator object for the application instance.
        /// </summary>
        public static ValmemexOperator Operator
        {
            get { return m_CurrentOperator; }
            set { m_CurrentOperator = value; }
        }

        /// <summary>
        /// Get/Set the currently logged in MapSecurityPanel object for the application instance.
        /// </summary>
        public static MapSecurityPanel CurrentPanel
        {
            get { return m_CurrentPanel; }
            set { m_CurrentPanel = value; }
        }

        /// <summary>
        /// Get/Set the current <see cref="System.Version"/> of the VALMEMEX Application
        /// </summary>
        public static Version ApplicationVersion
        {
            get { return m_CurrentApplicationVersion; }
            set { m_CurrentApplicationVersion = value; }
        }

        /// <summary>
        /// Get/Set the Database Revision of the VALMEMEX Application
        /// </summary>
        public static string DatabaseRevision
        {
            get { return m_CurrentDatabaseRevision; }
            set { m_CurrentDatabaseRevision = value; }
        }

        /// <summary>
        /// Get the <see cref="MacAddress"/> of the VALMEMEX Application
        /// </summary>
        public static string MacAddress
        {
            get
            {
                try
                {
                    // The lookup result is cached only when it is non-empty, so a failed or empty
                    // lookup is tried again on the next call.
                    if (string.IsNullOrEmpty(m_CurrentMacAddress))
                    {
                            ManagementClass myNetworkCard = new ManagementClass("Win32_NetworkAdapterConfiguration");
                            ManagementObjectCollection myNcObjeCol = myNetworkCard.GetInstances();

                            foreach (ManagementObject mo in myNcObjeCol)
                            {
                                // The first adapter with IP enabled wins. The order is whatever
                                // WMI returns, so the chosen adapter is not guaranteed to be the
                                // same on machines with several adapters.
                                if ((Boolean)mo["IPEnabled"] == true)
                                {
                                    m_CurrentMacAddress = (string)mo["MacAddress"].ToString();
                                     break;
                                }
                            }

                    }
                }
                catch
                {
                }
                return m_CurrentMacAddress;
            }
        }

        /// <summary>
        /// A new GUID is created on each process start unless a caller replaces it.
        /// </summary>
        private static Guid m_SessionGuid = Guid.NewGuid();

        public static Guid SessionGuid
        {
            get { return ValmemexSession.m_SessionGuid; }
            set { ValmemexSession.m_SessionGuid = value; }
        }

        private static DomainOverrides m_DomainOverrides = new DomainOverrides();

        public static DomainOverrides DomainOverrides
        {
            get { return ValmemexSession.m_DomainOverrides; }
            set { ValmemexSession.m_DomainOverrides = value; }
        }

        private static DefaultValueOverrides m_DefaultValueOverrides = new DefaultValueOverrides();

        public static DefaultValueOverrides DefaultValueOverrides
        {
            get { return ValmemexSession.m_DefaultValueOverrides; }
            set { ValmemexSession.m_DefaultValueOverrides = value; }
        }


        private static bool m_bLaunchByCMS = false;
        /// <summary>
        /// Set the indicator whether this VALMEMEX instance has been lauched from CMS
        /// </summary>
        public static bool LaunchByCMS
        {
            get { return ValmemexSession.m_bLaunchByCMS; }
            set { ValmemexSession.m_bLaunchByCMS = value; }
        }

        private static bool m_bConnected = false;
        /// <summary>
        /// Set the indicator whether this VALMEMEX instance can talk to a panel
        /// </summary>
        public static bool Connected
        {
            get { return ValmemexSession.m_bConnected; }
            set { ValmemexSession.m_bConnected = value; }
        }
    }

    /// <summary>
    /// Provides an implementation of the Singleton pattern.
    /// </summary>
    /// <typeparam name="T">The instance-type of the Singleton</typeparam>
    public static class Singleton<T>
        where T : class
    {
        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        public static readonly T Instance;

        /// <summary>
        /// Creates the Singleton instance.
        /// </summary>
        static Singleton()
        {
            // This needs a parameterless instance constructor on T; otherwise the type
            // initializer fails and throws TypeInitializationException on first use.
            Instance = typeof(T).InvokeMember(typeof(T).Name, System.Reflection.BindingFlags.CreateInstance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, null, null) as T;
        }
    }
}
