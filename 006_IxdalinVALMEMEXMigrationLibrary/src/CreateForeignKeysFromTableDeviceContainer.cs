/*
 * Migration 42 links DeviceContainer to its MapPanel, to a connected Device and to a PanelUser.
 * Device.DeviceContainerId already points the other way from migration 41, so the two tables
 * reference each other.
 */
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(42)]
	public class CreateForeignKeysFromTableDeviceContainer: Migration 
	{
		public override void Up()
		{
			Database.AddForeignKey("FK_DeviceContainer_MapPanel", "DeviceContainer", "PanelId", "MapPanel", "Id");
			Database.AddForeignKey("FK_DeviceContainer_Device", "DeviceContainer", "ConnectedToDeviceId", "Device", "Id");
			Database.AddForeignKey("FK_DeviceContainer_PanelUser", "DeviceContainer", "PanelUserId", "PanelUser", "Id");
		}
		
		public override void Down()
		{
			Database.RemoveForeignKey("DeviceContainer", "FK_DeviceContainer_MapPanel");
			Database.RemoveForeignKey("DeviceContainer", "FK_DeviceContainer_Device");
			Database.RemoveForeignKey("DeviceContainer", "FK_DeviceContainer_PanelUser");
		}
	}
}
