/*
 * Adds a nullable boolean TurnOffOnlyWhenMaxTimerExpires flag with default false to Device and
 * removes it on rollback; both directions check for the column first, so running either twice
 * leaves the schema as it was after the first run.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(87)]
    public class AppendTurnOffOnlyWhenMaxTimerExpires : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("Device", "TurnOffOnlyWhenMaxTimerExpires"))
            {
                this.Database.AddColumn("Device", new Column("TurnOffOnlyWhenMaxTimerExpires", DbType.Boolean, ColumnProperty.Null, false));
            }
        }

        public override void Down()
        {
            if (Database.ColumnExists("Device", "TurnOffOnlyWhenMaxTimerExpires"))
            {
                this.Database.RemoveColumn("Device", "TurnOffOnlyWhenMaxTimerExpires");
            }
        }
    }
}
