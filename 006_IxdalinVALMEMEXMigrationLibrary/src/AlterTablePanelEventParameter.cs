/*
 * Changes PanelEventParameter.Value to nvarchar(255) with a raw SQL Server ALTER COLUMN statement
 * instead of a framework column helper.
 */
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(89)]
    public class AlterTablePanelEventParameter : Migration
    {
        public override void Up()
        {
            Database.ExecuteNonQuery("ALTER TABLE PanelEventParameter ALTER COLUMN Value nvarchar(255)");
        }

        public override void Down()
        {
        }
    }
}
