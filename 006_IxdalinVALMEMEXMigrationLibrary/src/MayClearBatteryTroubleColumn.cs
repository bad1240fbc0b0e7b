/*
 * Adds a non-nullable boolean MayClearBatteryTrouble column to OperationSet and removes it on
 * rollback, checking for it first each time.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(93)]
    public class MayClearBatteryTroubleColumn : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("OperationSet", "MayClearBatteryTrouble"))
            {
                // Default true gives every existing OperationSet row the flag set when the column
                // is created.
                this.Database.AddColumn("OperationSet", new Column("MayClearBatteryTrouble", DbType.Boolean, ColumnProperty.NotNull, true));
            }
        }

        public override void Down()
        {
            if (Database.ColumnExists("OperationSet", "MayClearBatteryTrouble"))
            {
                this.Database.RemoveColumn("OperationSet", "MayClearBatteryTrouble");
            }
        }
    }
}
