/*
 * Creates LEDTable with an identity key, a server-generated GUID, a hash, a name and two optional
 * links, to MapPanel and to Device, enforced by foreign keys. Down removes both foreign keys
 * before dropping the table.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(104)]
    public class CreateTableLEDTable : Migration
    {
        public override void Up()
        {
            // newId() is passed as SQL text, so SQL Server's NEWID function fills Guid for each
            // inserted row.
            Database.AddTable("LEDTable",
            
            new Column("Id", DbType.Int32, ColumnProperty.PrimaryKeyWithIdentity),
            new Column("Guid", DbType.Guid, ColumnProperty.NotNull, "newId()"),
            new Column("Hash", DbType.Int32, ColumnProperty.NotNull),
            new Column("Name", DbType.String, 50, ColumnProperty.NotNull),
            new Column("ConnectedToDeviceId", DbType.Int32, ColumnProperty.Null),
            new Column("PanelId",DbType.Int32, ColumnProperty.Null)
            );
            // The foreign keys are added after AddTable because their source columns must already
            // exist; both columns are nullable, so a row can stay unlinked.
            this.Database.AddForeignKey("FK_LEDTable_MapPanel", "LEDTable", "PanelId", "MapPanel", "Id");
            this.Database.AddForeignKey("FK_LEDTable_Device", "LEDTable", "ConnectedToDeviceId","Device", "Id");
        }

        public override void Down()
        {
            this.Database.RemoveForeignKey("LEDTable", "FK_LEDTable_MapPanel");
            this.Database.RemoveForeignKey("LEDTable", "FK_LEDTable_Device");
            this.Database.RemoveTable("LEDTable");
        }
    }
}
