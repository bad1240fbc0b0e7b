/*
 * Migration 30 creates a link table that pairs Action rows with Area rows. It needs both tables to
 * exist already.
 */
using System.Data;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(30)]
	public class CreateTableAction2Area : Migration
	{
		public override void Up()
		{
			Database.AddTable("Action2Area",
				new Column("ActionId", DbType.Int32, ColumnProperty.NotNull),
				new Column("AreaId", DbType.Int32, ColumnProperty.NotNull)
			);
			// The composite key on (ActionId, AreaId) rejects a duplicate pair.
			Database.AddPrimaryKey("PK_Action2Area", "Action2Area", new string[] { "ActionId", "AreaId" }); 
			Database.AddForeignKey("FK_Action2Area_Action", "Action2Area", "ActionId", "Action", "Id");
			Database.AddForeignKey("FK_Action2Area_Area", "Action2Area", "AreaId", "Area", "Id");
		}

		public override void Down()
		{
			// Dropping the table also drops its primary key and both foreign keys, so Down needs
			// no separate removal.
			Database.RemoveTable("Action2Area");
		}		
	}
}
