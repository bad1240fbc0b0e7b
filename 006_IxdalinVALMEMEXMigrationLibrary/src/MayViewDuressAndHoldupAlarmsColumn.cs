/*
 * Migration 84 adds the non-nullable boolean OperationSet.MayViewDuressAndHoldupAlarms with
 * default true, so every existing operation set gets this permission, and Down drops it. Both
 * directions first check whether the column exists.
 */
using System.Data;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(84)]
    public class MayViewDuressAndHoldupAlarmsColumn : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("OperationSet", "MayViewDuressAndHoldupAlarms"))
            {
                Database.AddColumn("OperationSet",
                 new Column("MayViewDuressAndHoldupAlarms", DbType.Boolean, ColumnProperty.NotNull, true));
            }
        }

        public override void Down()
        {
            if (Database.ColumnExists("OperationSet", "MayViewDuressAndHoldupAlarms"))
            {
                Database.RemoveColumn("OperationSet", "MayViewDuressAndHoldupAlarms");
            }
        }
    }
}
