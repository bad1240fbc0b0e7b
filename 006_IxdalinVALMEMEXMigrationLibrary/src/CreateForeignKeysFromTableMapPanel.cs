using Ixdalin.Utilities.DataUtilities;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    /// <summary>
    /// Runs well after MapPanel (39) so that Device, Area and ValmemexOperator already exist. Nullable
    /// columns such as LockedByOperatorId stay unchecked while they are null.
    /// </summary>
    [Migration(44)]
    public class CreateForeignKeysFromTableMapPanel : Migration
    {
        public override void Up()
        {
            Database.AddForeignKey("FK_MapPanel_RootDevice", "MapPanel", "PanelRootDeviceId", "Device", "Id");
            Database.AddForeignKey("FK_MapPanel_InstallerControlCenter", "MapPanel", "InstallerControlCenterId", "Device", "Id");
            Database.AddForeignKey("FK_MapPanel_ControlPanelArea", "MapPanel", "ControlPanelAreaId", "Area", "Id");
            Database.AddForeignKey("FK_MapPanel_ValmemexOperator", "MapPanel", "LockedByOperatorId", "ValmemexOperator", "Id");
        }

        public override void Down()
        {
            Database.RemoveForeignKey("MapPanel", "FK_MapPanel_RootDevice");
            Database.RemoveForeignKey("MapPanel", "FK_MapPanel_InstallerControlCenter");
            Database.RemoveForeignKey("MapPanel", "FK_MapPanel_ControlPanelArea");
            Database.RemoveForeignKey("MapPanel", "FK_MapPanel_ValmemexOperator");
        }
    }
}
