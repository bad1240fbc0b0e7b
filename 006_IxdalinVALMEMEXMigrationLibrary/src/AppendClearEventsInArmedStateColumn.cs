/*
 * Migration 83 adds a nullable boolean ClearEventsInArmedState to MapPanel with default 0, and
 * Down drops it. Both directions check ColumnExists first, so repeating either one is harmless.
 */
using System.Data;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(83)]
    public class AppendClearEventsInArmedStateColumn : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("MapPanel", "ClearEventsInArmedState"))
            {
                Database.AddColumn("MapPanel",
                 new Column("ClearEventsInArmedState", DbType.Boolean, ColumnProperty.Null, 0));
            }
        }

        public override void Down()
        {
            if (Database.ColumnExists("MapPanel", "ClearEventsInArmedState"))
            {
                Database.RemoveColumn("MapPanel", "ClearEventsInArmedState");
            }
        }
    }
}
