/*
 * Migration 147 adds a NotNull integer KeypadType column to Device, defaulting to 0 so existing
 * rows get a value, and Down drops it; each step is skipped when the column's presence already
 * matches.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(147)]
    public class CreateTableKeypadType : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("Device", "KeypadType"))
            {
                Database.AddColumn("Device", new Column("KeypadType", DbType.Int32, ColumnProperty.NotNull, 0));
            }
        }

        public override void Down()
        {
            if (Database.ColumnExists("Device", "KeypadType"))
            {
                Database.RemoveColumn("Device", "KeypadType");
            }
        }
    }
}
