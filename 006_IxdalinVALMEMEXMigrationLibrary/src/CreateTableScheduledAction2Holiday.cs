/*
 * Migration 35 creates ScheduledAction2Holiday, a link table between ScheduledAction and Holiday
 * with a composite primary key on both ids and a foreign key to each. Down drops the table.
 */
using System.Data;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(35)]
    public class CreateTableScheduledAction2Holiday : Migration
    {
        public override void Up()
        {
            Database.AddTable("ScheduledAction2Holiday",
             new Column("ScheduledActionId", DbType.Int32, ColumnProperty.NotNull),
             new Column("HolidayId", DbType.Int32, ColumnProperty.NotNull)
             );
            // Each pair of scheduled action and holiday can appear only once, and the foreign keys
            // reject ids that have no matching ScheduledAction or Holiday row.
            Database.AddPrimaryKey("PK_ScheduledAction2Holiday","ScheduledAction2Holiday","ScheduledActionId","HolidayId" );
            Database.AddForeignKey("FK_ScheduledAction2Holiday_ScheduledAction", "ScheduledAction2Holiday", "ScheduledActionId", "ScheduledAction", "Id");
            Database.AddForeignKey("FK_ScheduledAction2Holiday_Holiday", "ScheduledAction2Holiday", "HolidayId", "Holiday", "Id");
        }

        public override void Down()
        {
            Database.RemoveTable("ScheduledAction2Holiday");
        }
    }
}
