/*
 * Adds a non-nullable integer DelayForAlarmDetection column to Device when it is missing and drops
 * it on rollback, checking the schema first in each direction.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(96)]
    public class AddDelayForAlarmDetection : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("Device", "DelayForAlarmDetection"))
            {
                // NotNull needs the default 0 so that Device rows already present get a value when
                // the column is added.
                this.Database.AddColumn("Device", new Column("DelayForAlarmDetection", DbType.Int32, ColumnProperty.NotNull, 0));
            }
        }

        public override void Down()
        {
            if (Database.ColumnExists("Device", "DelayForAlarmDetection"))
            {
                this.Database.RemoveColumn("Device", "DelayForAlarmDetection");
            }
        }
    }
}
