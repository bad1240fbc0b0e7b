/*
 * Migration 49 ties Port.ParentDeviceId to Device.Id. Device.PortId, added in migration 41, points
 * the other way.
 */
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(49)]
	public class CreateForeignKeysFromTablePort: Migration 
	{
		public override void Up()
		{
			Database.AddForeignKey("FK_Port_ParentDevice", "Port", "ParentDeviceId", "Device", "Id");
		}
		
		public override void Down()
		{
			Database.RemoveForeignKey("Port", "FK_Port_ParentDevice");
		}
	}
}
