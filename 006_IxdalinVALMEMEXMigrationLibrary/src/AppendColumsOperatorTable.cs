/*
 * Migration 141 adds two nullable string columns, Salt and Hash, to ValmemexOperator, and Down
 * removes them. Neither has a default, so existing operator rows get NULL in both. The length of
 * 5000 caps how long a stored value can be.
 */
using System.Data;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(141)]
    public class AppendColumsOperatorTable : Migration
    {
        public override void Up()
        {

            if (!Database.ColumnExists("ValmemexOperator", "Salt"))
            {
                Database.AddColumn("ValmemexOperator",
                 new Column("Salt", DbType.String, 5000, ColumnProperty.Null));
            }

            if (!Database.ColumnExists("ValmemexOperator", "Hash"))
            {
                Database.AddColumn("ValmemexOperator",
                 new Column("Hash", DbType.String, 5000, ColumnProperty.Null));
            }
        }

        public override void Down()
        {
            if (Database.ColumnExists("ValmemexOperator", "Salt"))
            {
                Database.RemoveColumn("ValmemexOperator", "Salt");
            }

            if (Database.ColumnExists("ValmemexOperator", "Hash"))
            {
                Database.RemoveColumn("ValmemexOperator", "Hash");
            }
        }
    }
}
