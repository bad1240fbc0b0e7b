/*
 * Wraps one scheduled action's configuration package in an outer package that carries a version
 * and an SIID. On write, SkedCfgManager attaches one ScheduledActionConfigurationPackage through
 * AddPackage. On read, Deserialize scans the nested packages, converts each configuration package
 * into a ScheduledAction and adds it to the panel.
 */
using System;
using Ixdalin.VALMEMEX.Domain;
using log4net;
using System.Reflection;

namespace Ixdalin.VALMEMEX.GenericConfig.ConfigManagers.ScheduledActions
{
    public class ScheduledActionPackage : ConfigPackage
    {
        /// <summary>
        /// This flag guards only AddPackage; it has no effect on reading.
        /// </summary>
        private bool m_HasConfigurationPackage = false;

        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public static readonly string PackageName = "ScheduledAction";

        public ScheduledActionPackage()
        { }

        public ScheduledActionPackage(string name, string version, string siid)
            : base(PackageName, name, version)
        {
            // The caller builds the SIID; GenerateConfigFile uses the form
            // network.panel.Schedule.1.index.
            SIID = siid;
        }

        public void AddPackage(ScheduledActionConfigurationPackage configurationPackage)
        {
            if (m_HasConfigurationPackage)
            {
                throw new ApplicationException("ScheduledActionPackage may only have one ScheduledActionConfigurationPackage");
            }
            AddItem(configurationPackage);
            m_HasConfigurationPackage = true;
        }

        /// <summary>
        /// Plain items and nested packages of other types are ignored; if the input contains
        /// several configuration packages, each one adds a separate action to the panel.
        /// </summary>
        public static void Deserialize(ConfigPackage configPackage, MapSecurityPanel panel)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Deserializing ScheduledActionPackage: {0}", configPackage.Name);
            }
            foreach (Item item in configPackage.Items)
            {
                ConfigPackage inner = item as ConfigPackage;
                if (inner != null)
                {
                    if (inner.Type == ScheduledActionConfigurationPackage.PackageName)
                    {
                        panel.AddScheduledAction(ScheduledActionConfigurationPackage.Deserialize(inner, panel));
                    }
                }
            }
        }
        public override string ToString()
        {
            return Name;
        }
    }
}
