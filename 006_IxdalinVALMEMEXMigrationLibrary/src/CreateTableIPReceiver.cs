using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(117)]
    public class CreateTableIPReceiver : Migration
    {
        public override void Up()
        {
            // IPCommunicatorId is NOT NULL with no default, so every receiver row must name its
            // communicator when it is inserted. DestinationAddress and EncryptionKey are capped at
            // 255 characters, while the other strings use the library's default size.
            Database.AddTable("IPReceiver",
                new Column("Id", DbType.Int32, ColumnProperty.PrimaryKey | ColumnProperty.Identity),
                new Column("Guid", DbType.Guid, ColumnProperty.NotNull, "newId()"),
                new Column("Hash", DbType.Int32, ColumnProperty.NotNull),
                new Column("SIID", DbType.String, ColumnProperty.Null),
                new Column("IPCommunicatorId", DbType.Int32, ColumnProperty.NotNull),
                new Column("Name", DbType.String, ColumnProperty.Null),
                new Column("AccountNumber", DbType.String, ColumnProperty.Null),
                new Column("IPCProtocolFormat", DbType.Int32, ColumnProperty.NotNull),
                new Column("IPCTransmissionPath", DbType.Int32, ColumnProperty.NotNull),
                new Column("DiscardEventAck", DbType.Boolean, ColumnProperty.NotNull),
                new Column("DestinationAddress", DbType.String, 255, ColumnProperty.NotNull),
                new Column("DestinationPortNumber", DbType.Int32, ColumnProperty.NotNull),
                new Column("CommunicationProtocolFormat", DbType.Int32, ColumnProperty.NotNull),
                new Column("EncryptionKeyLength", DbType.Int32, ColumnProperty.NotNull),
                new Column("EncryptionEnabled", DbType.Boolean, ColumnProperty.NotNull),
                new Column("EncryptionKey", DbType.String, 255, ColumnProperty.NotNull),
                new Column("EncryptionMode", DbType.Int32, ColumnProperty.NotNull),
                new Column("EncryptionName", DbType.Int32, ColumnProperty.NotNull),
                new Column("TransportProtocol", DbType.Int32, ColumnProperty.NotNull),
                new Column("CyclicTestEnabled", DbType.Boolean, ColumnProperty.NotNull),
                new Column("MaxWaitTimeForLineFaultDetection", DbType.Int32, ColumnProperty.NotNull),
                new Column("EncryptionKeyNumber", DbType.Int32, ColumnProperty.NotNull)
                );

            // A receiver whose IPCommunicatorId matches no IPCommunicator.Id is rejected on
            // insert.
            Database.AddForeignKey("FK_IPReceiver_IPCommunicator", "IPReceiver", "IPCommunicatorId", "IPCommunicator", "Id");
        }
        public override void Down()
        {
            // Dropping the table also drops the foreign key it owns, so no separate removal step
            // is needed here.
            Database.RemoveTable("IPReceiver");
        }
    }
}
