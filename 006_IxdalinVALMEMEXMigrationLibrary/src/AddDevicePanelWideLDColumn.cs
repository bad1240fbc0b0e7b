/*
 * Adds a nullable byte column PanelWideLD to Device when it is absent and removes it on rollback,
 * with both directions guarded by a column-existence check.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(90)]
    public class AddDevicePanelWideLDColumn : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("Device", "PanelWideLD"))
            {
                // The column accepts null but also carries a default of 0.
                this.Database.AddColumn("Device", new Column("PanelWideLD", DbType.Byte, ColumnProperty.Null, 0));
            }
        }

        public override void Down()
        {
            if (Database.ColumnExists("Device", "PanelWideLD"))
            {
                this.Database.RemoveColumn("Device", "PanelWideLD");
            }
        }
    }
}
