/*
 * Adds a nullable small-integer LogicLevelDefinition column to OutputFunction and drops it on
 * rollback, checking for the column first in each direction.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(98)]
    public class AppendLogicLevelDefinitionColumn : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("OutputFunction", "LogicLevelDefinition"))
            {
                // With no default, existing OutputFunction rows hold null in this column until a
                // value is written.
                this.Database.AddColumn("OutputFunction", new Column("LogicLevelDefinition", DbType.Int16, ColumnProperty.Null));
            }
        }

        public override void Down()
        {
            if (Database.ColumnExists("OutputFunction", "LogicLevelDefinition"))
            {
                this.Database.RemoveColumn("OutputFunction", "LogicLevelDefinition");
            }
        }
    }
}
