/*
 * Holds configurable upper limits for several panel resources, each as a flag saying whether it is
 * overridden plus a value. Field initializers supply the default values; the INI constructor then
 * reads the "Domain" section, setting each flag from whether its key exists and parsing the value
 * when it does. The properties are plain get/set pairs with no checks, and nothing here ties a
 * value to its flag, so callers decide how the two are used together.
 */
using System.Xml.Serialization;
using System.Windows.Forms;
using log4net;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    public class DomainOverrides
    {
        /// <summary>
        /// Leaves every limit at its field default and every flag false.
        /// </summary>
        public DomainOverrides()
        {
            m_OverrideMaxDeModules = false;
        }
        /// <summary>
        /// Needs a non-null INI object; each entry's value is cast to string before it is parsed.
        /// </summary>
        public DomainOverrides(AMS.Profile.Ini iniSettings)
        {
            // Seven keys are read, each the same way: the flag turns true as soon as the entry
            // exists, even when its text is not a number.
            m_OverrideMaxDeModules = iniSettings.HasEntry("Domain", "MaxDeModules");
            if (m_OverrideMaxDeModules)
            {
                // int.TryParse sets the value to 0 when parsing fails, so MaxDeModules=abc gives
                // OverrideMaxDeModules true and MaxDeModules 0 instead of the default 1; a missing
                // entry keeps the flag false and the default.
                int.TryParse((string) iniSettings.GetValue("Domain", "MaxDeModules"), out m_MaxDeModules);
            }

            m_OverrideMaxPowerSupplies = iniSettings.HasEntry("Domain", "MaxPowerSupplies");
            if (m_OverrideMaxPowerSupplies)
            {
                // Blank text or a number too large for int, such as 99999999999, also fails
                // TryParse and leaves 0.
                int.TryParse((string) iniSettings.GetValue("Domain", "MaxPowerSupplies"), out m_MaxPowerSupplies);
            }

            m_OverrideMaxZalnoNexs = iniSettings.HasEntry("Domain", "MaxZalnoNexs");
            if (m_OverrideMaxZalnoNexs)
            {
                int.TryParse((string)iniSettings.GetValue("Domain", "MaxZalnoNexs"), out m_MaxZalnoNexs);
            }

            m_OverrideMaxControlCenters = iniSettings.HasEntry("Domain", "MaxControlCenters");
            if (m_OverrideMaxControlCenters)
            {
                int.TryParse((string)iniSettings.GetValue("Domain", "MaxControlCenters"), out m_MaxControlCenters);
            }

            m_OverrideMaxAreas = iniSettings.HasEntry("Domain", "MaxAreas");
            if (m_OverrideMaxAreas)
            {
                // For example MaxAreas=250 sets OverrideMaxAreas true and MaxAreas 250; without
                // the key MaxAreas stays 500.
                int.TryParse((string)iniSettings.GetValue("Domain", "MaxAreas"), out m_MaxAreas);
            }

            m_OverrideMaxIPReceivers = iniSettings.HasEntry("Domain", "MaxIPReceivers");
            if (m_OverrideMaxIPReceivers)
            {
                int.TryParse((string)iniSettings.GetValue("Domain", "MaxIPReceivers"), out m_MaxIPReceivers);
            }

            m_OverrideMaxUserGroups = iniSettings.HasEntry("Domain", "MaxUserGroups");
            if (m_OverrideMaxUserGroups)
            {
                int.TryParse((string)iniSettings.GetValue("Domain", "MaxUserGroups"), out m_MaxUserGroups);
            }
        }

        /// <summary>
        /// Flags start false, so a limit counts as not overridden when its entry is absent.
        /// </summary>
        private bool m_OverrideMaxDeModules = false;
        private bool m_OverrideMaxPowerSupplies = false;
        private bool m_OverrideMaxZalnoNexs = false;
        private bool m_OverrideMaxControlCenters = false;
        private bool m_OverrideMaxAreas = false;
        /// <summary>
        /// The key-switch and virtual key-switch limits have no INI keys in the constructor; they
        /// change only through their properties.
        /// </summary>
        private bool m_OverrideMaxKeySwitches = false;
        private bool m_OverrideMaxVirtualKeySwitches = false;
        private bool m_OverrideMaxIPReceivers = false;
        private bool m_OverrideMaxUserGroups = false;
        /// <summary>
        /// Defaults used when no override is read, e.g. 500 areas and 497 user groups; the INI
        /// constructor overwrites a value only when its key exists.
        /// </summary>
        private int m_MaxDeModules = 1;
        private int m_MaxPowerSupplies = 32;
        private int m_MaxZalnoNexs = 8;
        private int m_MaxControlCenters = 32;
        private int m_MaxAreas = 500;
        private int m_MaxKeySwitches = 64;
        private int m_MaxVirtualKeySwitches = 64;
        private int m_MaxIPReceivers = 6;
        private int m_MaxUserGroups = 497;

        /// <summary>
        /// Flag and value are independent: setting one never changes the other.
        /// </summary>
        public bool OverrideMaxDeModules
        {
            get
            {
                return m_OverrideMaxDeModules;
            }
            set
            {
                m_OverrideMaxDeModules = value;
            }
        }
        /// <summary>
        /// No range check is applied; zero or negative values are stored as given.
        /// </summary>
        public int MaxDeModules
        {
            get
            {
                return m_MaxDeModules;
            }
            set
            {
                m_MaxDeModules = value;
            }
        }

        public bool OverrideMaxPowerSupplies
        {
            get
            {
                return m_OverrideMaxPowerSupplies;
            }
            set
            {
                m_OverrideMaxPowerSupplies = value;
            }
        }
        public int MaxPowerSupplies
        {
            get
            {
                return m_MaxPowerSupplies;
            }
            set
            {
                m_MaxPowerSupplies = value;
            }
        }
        public bool OverrideMaxZalnoNexs
        {
            get
            {
                return m_OverrideMaxZalnoNexs;
            }
            set
            {
                m_OverrideMaxZalnoNexs = value;
            }
        }
        public int MaxZalnoNexs
        {
            get
            {
                return m_MaxZalnoNexs;
            }
            set
            {
                m_MaxZalnoNexs = value;
            }
        }

        public bool OverrideMaxControlCenters
        {
            get
            {
                return m_OverrideMaxControlCenters;
            }
            set
            {
                m_OverrideMaxControlCenters = value;
            }
        }
        public int MaxControlCenters
        {
            get
            {
                return m_MaxControlCenters;
            }
            set
            {
                m_MaxControlCenters = value;
            }
        }

        public bool OverrideMaxAreas
        {
            get
            {
                return m_OverrideMaxAreas;
            }
            set
            {
                m_OverrideMaxAreas = value;
            }
        }
        public int MaxAreas
        {
            get
            {
                return m_MaxAreas;
            }
            set
            {
                m_MaxAreas = value;
            }
        }

        /// <summary>
        /// Since the INI constructor never reads this flag, it stays false unless a caller sets it.
        /// </summary>
        public bool OverrideMaxKeySwitches
        {
            get
            {
                return m_OverrideMaxKeySwitches;
            }
            set
            {
                m_OverrideMaxKeySwitches = value;
            }
        }
        public int MaxKeySwitches
        {
            get
            {
                return m_MaxKeySwitches;
            }
            set
            {
                m_MaxKeySwitches = value;
            }
        }

        public bool OverrideMaxVirtualKeySwitches
        {
            get
            {
                return m_OverrideMaxVirtualKeySwitches;
            }
            set
            {
                m_OverrideMaxVirtualKeySwitches = value;
            }
        }
        public int MaxVirtualKeySwitches
        {
            get
            {
                return m_MaxVirtualKeySwitches;
            }
            set
            {
                m_MaxVirtualKeySwitches = value;
            }
        }

        public bool OverrideMaxIPReceivers
        {
            get
            {
                return m_OverrideMaxIPReceivers;
            }
            set
            {
                m_OverrideMaxIPReceivers = value;
            }
        }
        public int MaxIPReceivers
        {
            get
            {
                return m_MaxIPReceivers;
            }
            set
            {
                m_MaxIPReceivers = value;
            }
        }

        public int MaxUserGroups
        {
            get
            {
                return m_MaxUserGroups;
            }
            set
            {
                m_MaxUserGroups = value;
            }
        }
        public bool OverrideMaxUserGroups
        {
            get
            {
                return m_OverrideMaxUserGroups;
            }
            set
            {
                m_OverrideMaxUserGroups = value;
            }
        }
    }
}
