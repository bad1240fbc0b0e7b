/*
 * Adds three non-nullable keypad settings to Device, two boolean flags and a small-integer
 * KeypadSilentRule, and removes them on rollback. Each column is added or removed only after
 * checking whether it exists, so a table that already has some of them is completed without
 * errors.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(106)]
    public class AppendSystemKeypadDeviceColumnsFor1_3_7_9 : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("Device", "SuppressIndicationsArmedAreas"))
            {
                // Defaults differ per column: existing rows get true for
                // SuppressIndicationsArmedAreas, false for EnableOutputsOnHoldUp and 0 for
                // KeypadSilentRule, since a NotNull column needs a value on every row.
                this.Database.AddColumn("Device", new Column("SuppressIndicationsArmedAreas", DbType.Boolean, ColumnProperty.NotNull, true));
            }
            if (!Database.ColumnExists("Device", "EnableOutputsOnHoldUp"))
            {
                this.Database.AddColumn("Device", new Column("EnableOutputsOnHoldUp", DbType.Boolean, ColumnProperty.NotNull, false));
            }
            if (!Database.ColumnExists("Device", "KeypadSilentRule"))
            {
                this.Database.AddColumn("Device", new Column("KeypadSilentRule", DbType.Int16, ColumnProperty.NotNull, 0));
            }
        }

        public override void Down()
        {
            if (Database.ColumnExists("Device", "SuppressIndicationsArmedAreas"))
            {
                this.Database.RemoveColumn("Device", "SuppressIndicationsArmedAreas");
            }
            if (Database.ColumnExists("Device", "EnableOutputsOnHoldUp"))
            {
                this.Database.RemoveColumn("Device", "EnableOutputsOnHoldUp");
            }
            if (Database.ColumnExists("Device", "KeypadSilentRule"))
            {
                this.Database.RemoveColumn("Device", "KeypadSilentRule");
            }
        }
    }
}
