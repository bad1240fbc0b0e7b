/*
 * Migration 29 creates the Action table. Its ScheduledActionId foreign key is added separately in
 * migration 37.
 */
using System.Data;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(29)]
	public class CreateTableAction : Migration
	{
		public override void Up()
		{
			// ActionDiscriminator, Hash, Name and Command are NotNull with no default, so every
			// insert must supply them. Guid defaults to newId(), and Id comes from the identity.
			Database.AddTable("Action",
				new Column("Id", DbType.Int32, ColumnProperty.PrimaryKeyWithIdentity),
				new Column("ActionDiscriminator", DbType.String, 20, ColumnProperty.NotNull),
				new Column("Guid", DbType.Guid, ColumnProperty.NotNull, "newId()"),
				new Column("Hash", DbType.Int32, ColumnProperty.NotNull),
				new Column("Name", DbType.String, 50, ColumnProperty.NotNull),
				new Column("ScheduledActionId", DbType.Int32, ColumnProperty.Null),
				new Column("Command", DbType.Int16, ColumnProperty.NotNull),
				new Column("OnPeriod", DbType.Int32),
				new Column("OutputPattern", DbType.Int16)
			);
		}

		public override void Down()
		{
			Database.RemoveTable("Action");
		}		
	}
}
