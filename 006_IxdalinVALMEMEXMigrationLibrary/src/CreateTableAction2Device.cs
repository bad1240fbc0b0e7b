/*
 * Migration 31 creates a link table that pairs Action rows with Device rows. It needs both tables
 * to exist already.
 */
using System.Data;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(31)]
	public class CreateTableAction2Device : Migration
	{
		public override void Up()
		{
			Database.AddTable("Action2Device",
				new Column("ActionId", DbType.Int32, ColumnProperty.NotNull),
				new Column("DeviceId", DbType.Int32, ColumnProperty.NotNull)
			);
			// The composite key on (ActionId, DeviceId) rejects a second row for the same pair.
			Database.AddPrimaryKey("PK_Action2Device", "Action2Device", new string[] { "ActionId", "DeviceId" }); 
			Database.AddForeignKey("FK_Action2Device_Action", "Action2Device", "ActionId", "Action", "Id");
			Database.AddForeignKey("FK_Action2Device_Device", "Action2Device", "DeviceId", "Device", "Id");
		}

		public override void Down()
		{
			// Dropping the table removes its key and foreign keys along with it.
			Database.RemoveTable("Action2Device");
		}		
	}
}
