/*
 * Adds a non-nullable boolean HoldUpNonSilent flag to Device, defaulting to false for rows already
 * present, and removes it on rollback; each direction checks for the column first.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(108)]
    public class HoldupNonSilentColumn : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("Device", "HoldUpNonSilent"))
            {
                this.Database.AddColumn("Device", new Column("HoldUpNonSilent", DbType.Boolean, ColumnProperty.NotNull, false));
            }
        }

        public override void Down()
        {
            if (Database.ColumnExists("Device", "HoldUpNonSilent"))
            {
                this.Database.RemoveColumn("Device", "HoldUpNonSilent");
            }
        }
    }
}
