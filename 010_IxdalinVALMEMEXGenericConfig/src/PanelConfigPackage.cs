/*
 * Builds a panel's top-level configuration package as a tree: the parameterless constructor gives
 * an empty package, and the panelId constructor adds child packages in a fixed order.
 */
using Ixdalin.VALMEMEX.Domain;
using System;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    public class PanelConfigPackage : ConfigPackage
    {
        public PanelConfigPackage()
            : base( "Logical_Device_Manager", "LDM_1", "0.1.1") { }

        public PanelConfigPackage( int panelId)
            : base("Logical_Device_Manager", "LDM_1", "0.1.1")
        {
            // The time-services child queries the database while it is constructed, so building a
            // panel package needs a reachable database.
            TimeServicesCoordinatorPackage tscPackage = new TimeServicesCoordinatorPackage(panelId);
            AddItem(tscPackage);

            AddItem(new ConfigPackage("VersionCoordinator", "Version Coordinator", "0.1.1"));

            AddItem(new ConfigPackage("StatisticsCoordinator", "Statistics Coordinator", "0.1.1"));

            AddItem(new ConfigPackage("StandbyInstallerCoordinator", "StandbyIns - Installer Coordinator", "0.1.1"));

            AddItem(new ConfigPackage("DiagnosticsCoordinator", "Diagnostics Coordinator", "0.1.1"));

            AddItem(new ConfigPackage("RootModuleHandler", "Root Module Handler", "0.1.1"));
        }
    }
}
