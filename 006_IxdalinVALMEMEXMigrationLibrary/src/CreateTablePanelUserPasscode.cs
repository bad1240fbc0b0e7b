/*
 * Migration 21 creates the passcode table, with a nullable link to PanelUser.
 */
using System.Data;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(21)]
	public class CreateTablePanelUserPasscode : Migration
	{
		public override void Up()
		{
			Database.AddTable("PanelUserPasscode",
				new Column("Id", DbType.Int32, ColumnProperty.PrimaryKeyWithIdentity),
				new Column("Guid", DbType.Guid, ColumnProperty.NotNull, "newId()"),
				new Column("Hash", DbType.Int32, ColumnProperty.NotNull),
				new Column("PanelUserId", DbType.Int32, ColumnProperty.Null),
				new Column("Passcode", DbType.String, 200,ColumnProperty.NotNull),
				new Column("ValidDate", DbType.DateTime),
				new Column("ExpiryDate", DbType.DateTime)
			);
			// PanelUser must already exist here. PanelUser.PinId and DuressPinId point back at
			// this table from migration 48.
			Database.AddForeignKey("FK_PanelUserPasscode_PanelUser", "PanelUserPasscode", "PanelUserId", "PanelUser", "Id");
		}

		public override void Down()
		{
			// On rollback, migration 48 is undone first. That drops PanelUser's keys to this
			// table, so the table can then be dropped.
			Database.RemoveTable("PanelUserPasscode");
		}		
	}
}
