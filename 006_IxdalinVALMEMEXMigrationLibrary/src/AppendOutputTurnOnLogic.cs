/*
 * Adds a nullable small-integer OutputTurnOnLogic column with default 0 to Device when it is
 * absent, and removes it on rollback only if present, so running either direction again leaves the
 * schema unchanged.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(88)]
    public class AppendOutputTurnOnLogic : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("Device", "OutputTurnOnLogic"))
            {
                this.Database.AddColumn("Device", new Column("OutputTurnOnLogic", DbType.Int16, ColumnProperty.Null, 0));
            }
        }

        public override void Down()
        {
            if (Database.ColumnExists("Device", "OutputTurnOnLogic"))
            {
                this.Database.RemoveColumn("Device", "OutputTurnOnLogic");
            }
        }
    }
}
