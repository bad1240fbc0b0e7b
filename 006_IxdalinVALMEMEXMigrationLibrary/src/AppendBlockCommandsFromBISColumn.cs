/*
 * Adds a nullable boolean BlockCommandsFromBIS flag to MapPanel, defaulting to false, and drops it
 * on rollback; both steps first check whether the column exists, so repeating either one changes
 * nothing.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(105)]
    public class AppendBlockCommandsFromBISColumn : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("MapPanel", "BlockCommandsFromBIS"))
            {
                this.Database.AddColumn("MapPanel", new Column("BlockCommandsFromBIS", DbType.Boolean, ColumnProperty.Null, false));
            }
        }

        public override void Down()
        {
            if (Database.ColumnExists("MapPanel", "BlockCommandsFromBIS"))
            {
                this.Database.RemoveColumn("MapPanel", "BlockCommandsFromBIS");
            }
        }
    }
}
