using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(116)]
    public class CreateTableIPCommunicator : Migration
    {
        public override void Up()
        {
            // Id is an identity primary key, so the database assigns its value and later foreign
            // keys can target it. Guid is declared with newId() as its default. Most setting
            // columns are NOT NULL with no default, so every insert must supply them.
            Database.AddTable("IPCommunicator",
                new Column("Id", DbType.Int32, ColumnProperty.PrimaryKey | ColumnProperty.Identity),
                new Column("Guid", DbType.Guid, ColumnProperty.NotNull, "newId()"),
                new Column("Hash", DbType.Int32, ColumnProperty.NotNull),
                new Column("SIID", DbType.String, ColumnProperty.Null),
                new Column("CyclicSupTime", DbType.Int32, ColumnProperty.NotNull),
                new Column("HeartbeatRate", DbType.Int32, ColumnProperty.NotNull),
                new Column("UseNNCAccountNumber", DbType.Boolean, ColumnProperty.NotNull),
                new Column("NNCAccountNumber", DbType.String, ColumnProperty.NotNull),
                new Column("PrimaryIPReceiverId", DbType.Int32, ColumnProperty.Null),
                new Column("BackupIPReceiverId", DbType.Int32, ColumnProperty.Null),
                new Column("AcknowledgementTimer", DbType.Int32, ColumnProperty.NotNull),
                new Column("MaxRetryCount", DbType.Int32, ColumnProperty.NotNull),
                new Column("PreventArmingAfterTimeInterval", DbType.Int32, ColumnProperty.NotNull),
                new Column("IPCProcedureType", DbType.Int32, ColumnProperty.NotNull),
                new Column("CyclicTestStartTime", DbType.Int32, ColumnProperty.NotNull),
                new Column("PanelId", DbType.Int32, ColumnProperty.Null),
                new Column("ShutdownReportingIPReceiverId", DbType.Int32, ColumnProperty.Null)
                );

            // PanelId is nullable, so a communicator row may exist without a panel, and only
            // non-null values must match a MapPanel.Id.
            Database.AddForeignKey("FK_IPCommunicator_MapPanel", "IPCommunicator", "PanelId", "MapPanel", "Id");

            if(!Database.ColumnExists("MapPanel", "IPCommunicatorId"))
            {
                Database.AddColumn("MapPanel", new Column("IPCommunicatorId", DbType.Int32, ColumnProperty.Null));
            }
            
            // This constraint can only be added once the column above exists and IPCommunicator
            // has its Id key.
            Database.AddForeignKey("FK_MapPanel_IPCommunicator", "MapPanel", "IPCommunicatorId", "IPCommunicator", "Id");
        }

        public override void Down()
        {
            Database.RemoveForeignKey("MapPanel", "FK_MapPanel_IPCommunicator");
            if(Database.ColumnExists("MapPanel", "IPCommunicatorId"))
            {
                Database.RemoveColumn("MapPanel", "IPCommunicatorId");
            }

            Database.RemoveForeignKey("IPCommunicator", "FK_IPCommunicator_MapPanel");
            Database.RemoveTable("IPCommunicator");
        }
    }
}
