/*
 * Migration 34 creates a link table that pairs TimeModel rows with Holiday rows. It needs both
 * tables to exist already.
 */
using System;
using System.Data;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(34)]
   	public class CreateTableTimeModel2Holiday : Migration
	{
		public override void Up()
		{
			Database.AddTable("TimeModel2Holiday",
				new Column("TimeModelId", DbType.Int32, ColumnProperty.NotNull),
				new Column("HolidayId", DbType.Int32, ColumnProperty.NotNull)
			);
			// The composite key on (TimeModelId, HolidayId) rejects a duplicate pair.
			Database.AddPrimaryKey("PK_TimeModel2Holiday", "TimeModel2Holiday", new string[] { "TimeModelId", "HolidayId" }); 
			Database.AddForeignKey("FK_TimeModel2Holiday_TimeModel", "TimeModel2Holiday", "TimeModelId", "TimeModel", "Id");
			Database.AddForeignKey("FK_TimeModel2Holiday_Holiday", "TimeModel2Holiday", "HolidayId", "Holiday", "Id");
		}

		public override void Down()
		{
			// Dropping the table takes its key and both foreign keys with it.
			Database.RemoveTable("TimeModel2Holiday");
		}		
	}
}
