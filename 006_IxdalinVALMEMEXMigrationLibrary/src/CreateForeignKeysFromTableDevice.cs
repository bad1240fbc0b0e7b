/*
 * Migration 41 adds six outgoing foreign keys to Device, and Down removes them by name.
 * DeviceContainer, OutputFunctionCollection and Port point back at Device in later migrations (42,
 * 47 and 49), which is why these keys come after the tables exist.
 */
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(41)]
	public class CreateForeignKeysFromTableDevice: Migration 
	{
		public override void Up()
		{
			Database.AddForeignKey("FK_Device_MapPanel", "Device", "PanelId", "MapPanel", "Id");
			Database.AddForeignKey("FK_Device_Port", "Device", "PortId", "Port", "Id");
			Database.AddForeignKey("FK_Device_Area", "Device", "AreaId", "Area", "Id");
			// This is a self-reference: DefaultPrinterId must name another existing Device row.
			Database.AddForeignKey("FK_Device_DefaultPrinter", "Device", "DefaultPrinterId", "Device", "Id");
			Database.AddForeignKey("FK_Device_DeviceContainer", "Device", "DeviceContainerId", "DeviceContainer", "Id");
			Database.AddForeignKey("FK_Device_OutputFunctionCollection", "Device", "OutputFunctionCollectionId", "OutputFunctionCollection", "Id");
		}
		
		public override void Down()
		{
			Database.RemoveForeignKey("Device", "FK_Device_MapPanel");
			Database.RemoveForeignKey("Device", "FK_Device_Port");
			Database.RemoveForeignKey("Device", "FK_Device_Area");
			Database.RemoveForeignKey("Device", "FK_Device_DefaultPrinter");
			Database.RemoveForeignKey("Device", "FK_Device_DeviceContainer");
			Database.RemoveForeignKey("Device", "FK_Device_OutputFunctionCollection");
		}
	}
}
