/*
 * Creates a link table whose rows pair two Device rows, with Id and VirtualPointId together as
 * primary key so each pair is stored once, and drops the table on rollback.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(92)]
    public class CreateTableVirtualOutputDeviceToPoint : Migration
    {
        public override void Up()
        {
            Database.AddTable("VirtualOutputDeviceToPoint",
            
            new Column("Id", DbType.Int32, ColumnProperty.NotNull),
            new Column("VirtualPointId", DbType.Int32, ColumnProperty.NotNull)
            );
            Database.AddPrimaryKey("PK_VirtualOutputDeviceToPoint", "VirtualOutputDeviceToPoint", "Id", "VirtualPointId");

            this.Database.AddForeignKey("FK_VirtualOutputDeviceToPoint_Device", "VirtualOutputDeviceToPoint", "Id", "Device", "Id");
            // Both foreign keys point at Device.Id, so each row relates one device to another
            // device rather than to a separate point table.
            this.Database.AddForeignKey("FK_VirtualOutputDeviceToPoint_VirtualPointDevice", "VirtualOutputDeviceToPoint", "VirtualPointId", "Device", "Id");
        }

        public override void Down()
        {
            Database.RemoveTable("VirtualOutputDeviceToPoint");
        }
    }
}
