using System.Collections.Generic;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Statically defined in code
    /// </summary>
    public static class FeatureSetCollection
    {
        #region Field Declarations
        private static Dictionary<string, FeatureSet> m_FeatureSetList;
        #endregion

        #region Constructors
        /// <summary>
        /// Runs once, on first use of the class, so the override settings are read at that moment;
        /// later changes to ValmemexSession.DomainOverrides do not alter the limits already built here.
        /// </summary>
        static FeatureSetCollection()
        {
            m_FeatureSetList = new Dictionary<string, FeatureSet>();

             // Allow Maximum number of DEModules to be overridden
            int maxDeModules = 1;
            if (ValmemexSession.DomainOverrides.OverrideMaxDeModules)
            {
                maxDeModules = ValmemexSession.DomainOverrides.MaxDeModules;
            }
            // Allow Maximum number of Power Supply Devices to be overridden
            int maxPowerSupplies = ValmemexSession.DomainOverrides.OverrideMaxPowerSupplies 
                ? ValmemexSession.DomainOverrides.MaxPowerSupplies 
                : 32;
            // Allow Maximum number of CALDELIO Gateways to be overridden
            int maxZalnoNexs = 8;
            if (ValmemexSession.DomainOverrides.OverrideMaxZalnoNexs)
            {
                maxZalnoNexs = ValmemexSession.DomainOverrides.MaxZalnoNexs;
            }
            // Allow Maximum number of Control Centers to be overridden
            int maxControlCenters = ValmemexSession.DomainOverrides.OverrideMaxControlCenters 
                ? ValmemexSession.DomainOverrides.MaxControlCenters 
                : 32;
            // Allow Maximum number of Areas to be overridden
            int maxAreas = 500;
            if (ValmemexSession.DomainOverrides.OverrideMaxAreas)
            {
                maxAreas = ValmemexSession.DomainOverrides.MaxAreas;
            }
            // Allow Maximum number of KeySwitches to be overridden
            int maxKeySwitches = 128;
            if (ValmemexSession.DomainOverrides.OverrideMaxKeySwitches)
            {
                maxKeySwitches = ValmemexSession.DomainOverrides.MaxKeySwitches;
            }
            // Allow Maximum number of Virtual Key Switches to be overridden
            int maxVirtualKeySwitches = 64;
            if (ValmemexSession.DomainOverrides.OverrideMaxVirtualKeySwitches)
            {
                maxVirtualKeySwitches = ValmemexSession.DomainOverrides.MaxVirtualKeySwitches;
            }
            // Allow Maximum number of IP Receivers to be overridden
            int maxIPReceivers = 6;
            if (ValmemexSession.DomainOverrides.OverrideMaxIPReceivers)
            {
                maxIPReceivers = ValmemexSession.DomainOverrides.MaxIPReceivers;
            }

            // Allow Maximum number of User Groups to be overridden
            int maxUserGroups = 497;
            if (ValmemexSession.DomainOverrides.OverrideMaxUserGroups)
            {
                maxUserGroups = ValmemexSession.DomainOverrides.MaxUserGroups;
            }

            // Standard
            List<PortDeviceConstraint> standardUsbConstraints = new List<PortDeviceConstraint>();
            // The USB and RS485 lists use fixed counts for power supplies, gateways and keypads;
            // only the DE module limit and the panel-wide list follow the overrides.
            standardUsbConstraints.Add(new PortDeviceConstraint(typeof(DEModuleDevice), maxDeModules));
            standardUsbConstraints.Add(new PortDeviceConstraint(typeof(PowerSupplyDevice), 32));
            standardUsbConstraints.Add(new PortDeviceConstraint(typeof(ZalnoNexDevice), 8));
            standardUsbConstraints.Add(new PortDeviceConstraint(typeof(SystemKeypadDevice), 32));

            List<PortDeviceConstraint> standardRS485Constraints = new List<PortDeviceConstraint>();
            standardRS485Constraints.Add(new PortDeviceConstraint(typeof(PowerSupplyDevice), 32));
            standardRS485Constraints.Add(new PortDeviceConstraint(typeof(ZalnoNexDevice), 8));
            standardRS485Constraints.Add(new PortDeviceConstraint(typeof(SystemKeypadDevice), 32));

            // The panel-wide list is the only one that carries key switch and virtual key switch
            // limits, and it uses the overridable values throughout.
            List<PortDeviceConstraint> standardPanelConstraints = new List<PortDeviceConstraint>();
            standardPanelConstraints.Add(new PortDeviceConstraint(typeof(DEModuleDevice), maxDeModules));
            standardPanelConstraints.Add(new PortDeviceConstraint(typeof(PowerSupplyDevice), maxPowerSupplies));
            standardPanelConstraints.Add(new PortDeviceConstraint(typeof(ZalnoNexDevice), maxZalnoNexs));
            standardPanelConstraints.Add(new PortDeviceConstraint(typeof(SystemKeypadDevice), maxControlCenters));
            standardPanelConstraints.Add(new PortDeviceConstraint(typeof(KeySwitchDevice), maxKeySwitches));
            standardPanelConstraints.Add(new PortDeviceConstraint(typeof(VirtualKeySwitchDevice), maxVirtualKeySwitches));

            // The arguments are positional, so reordering the constructor parameters of FeatureSet
            // would silently swap limits, for example areas with key switches.
            m_FeatureSetList.Add("STANDARD", new FeatureSet("Standard",
                                                                       standardUsbConstraints,
                                                                       standardRS485Constraints,
                                                                       new List<PortDeviceConstraint>(),
                                                                       1000,
                                                                       128,
                                                                       standardPanelConstraints,
                                                                       maxAreas,
                                                                       maxKeySwitches,
                                                                       maxVirtualKeySwitches,
                                                                       maxIPReceivers,
                                                                       maxUserGroups));
        }
        #endregion

        #region Properties
        public static Dictionary<string, FeatureSet> FeatureSets
        {
            get { return m_FeatureSetList; }
        }

        public static FeatureSet DefaultFeatureSet
        {
            // Throws KeyNotFoundException if the "STANDARD" entry is ever removed or renamed.
            get { return m_FeatureSetList["STANDARD"]; }
        }
        #endregion
    }
}
