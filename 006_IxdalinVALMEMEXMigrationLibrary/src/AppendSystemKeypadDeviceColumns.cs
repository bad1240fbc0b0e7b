/*
 * Adds a non-nullable boolean SuppressDuressHoldupAlarms flag to Device and removes it on
 * rollback, checking for the column first in each direction.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(103)]
    public class AppendSystemKeypadDeviceColumns : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("Device", "SuppressDuressHoldupAlarms"))
            {
                // Default true means Device rows already present start with the flag set, not
                // cleared.
                this.Database.AddColumn("Device", new Column("SuppressDuressHoldupAlarms", DbType.Boolean, ColumnProperty.NotNull, true));
            }
        }

        public override void Down()
        {
            if (Database.ColumnExists("Device", "SuppressDuressHoldupAlarms"))
            {
                this.Database.RemoveColumn("Device", "SuppressDuressHoldupAlarms");
            }
        }
    }
}
