/*
 * Creates a link table pairing a Device row with an Area row, keyed on both columns together so
 * each pair appears at most once, and drops the table on rollback.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(107)]
    public class CreateTableVirtualOutputDeviceToArea : Migration
    {
        public override void Up()
        {
            Database.AddTable("VirtualOutputDeviceToArea",
            
            new Column("Id", DbType.Int32, ColumnProperty.NotNull),
            new Column("VirtualOutputAreaId", DbType.Int32, ColumnProperty.NotNull)
            );
            // The composite key is added once the table exists; the foreign keys then tie Id to
            // Device.Id and VirtualOutputAreaId to Area.Id.
            Database.AddPrimaryKey("PK_VirtualOutputDeviceToArea", "VirtualOutputDeviceToArea", "Id", "VirtualOutputAreaId");

            this.Database.AddForeignKey("FK_VirtualOutputDeviceToArea_Device", "VirtualOutputDeviceToArea", "Id", "Device", "Id");
            this.Database.AddForeignKey("FK_VirtualOutputDeviceToArea_Area", "VirtualOutputDeviceToArea", "VirtualOutputAreaId", "Area", "Id");
        }

        public override void Down()
        {
            Database.RemoveTable("VirtualOutputDeviceToArea");
        }
    }
}
