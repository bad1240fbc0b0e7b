/*
 * Adds eight columns to the Device, IPCommunicator and IPReceiver tables as migration step 126,
 * and drops them again on downgrade. Up and Down each check every column with ColumnExists before
 * touching it. Either direction can therefore run against a schema where some of the columns are
 * already present, or already gone, without failing on them. Every added column except
 * ConettixNNCAccNumber is NOT NULL with a default, so rows that already exist get a value when the
 * column appears.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    /// <summary>
    /// DB Migration class to append device, IP communicator and IP receiver columns
    /// </summary>
    [Migration(126)]
    public class AppendColumnsForENComm : Migration
    {
        /// <summary>
        /// Upgrade the database, appending columns
        /// </summary>
        public override void Up()
        {
            // Existing Device rows get 0 here, because the column is NOT NULL and the default
            // fills it for them.
            if (!Database.ColumnExists("Device", "DeviceReportingNumber"))
            {
                Database.AddColumn("Device", new Column("DeviceReportingNumber", DbType.Int32,
                    property: ColumnProperty.NotNull, defaultValue: 0));
            }
            if (!Database.ColumnExists("IPCommunicator", "AgencyStandardType"))
            {
                Database.AddColumn("IPCommunicator", new Column("AgencyStandardType", DbType.Int32,
                    property: ColumnProperty.NotNull, defaultValue: 0));
            }
            if (!Database.ColumnExists("IPCommunicator", "IPCTransmissionType"))
            {
                Database.AddColumn("IPCommunicator", new Column("IPCTransmissionType", DbType.Int32,
                    property: ColumnProperty.NotNull, defaultValue: 0));
            }
            if (!Database.ColumnExists("IPCommunicator", "EnableEventSuspension"))
            {
                // Unlike the other flags in this step, this one defaults to true, so every
                // IPCommunicator row present before the upgrade comes out with it switched on.
                Database.AddColumn("IPCommunicator", new Column("EnableEventSuspension", DbType.Boolean,
                    property: ColumnProperty.NotNull, defaultValue: true));
            }
            if (!Database.ColumnExists("IPCommunicator", "SimultaneousSupervision"))
            {
                Database.AddColumn("IPCommunicator", new Column("SimultaneousSupervision", DbType.Boolean,
                    property: ColumnProperty.NotNull, defaultValue: false));
            }
            if (!Database.ColumnExists("IPReceiver", "FrameType"))
            {
                Database.AddColumn("IPReceiver", new Column("FrameType", DbType.Int32,
                    property: ColumnProperty.NotNull, defaultValue: 0));
            }
            if (!Database.ColumnExists("IPReceiver", "ConettixNNCAccNumber"))
            {
                // This is the only nullable column in this step: a string of at most 32 characters
                // with no default, so rows already in IPReceiver hold NULL until something writes
                // a value.
                Database.AddColumn("IPReceiver", new Column("ConettixNNCAccNumber", DbType.String,
                    32, property: ColumnProperty.Null));
            }
            if (!Database.ColumnExists("IPReceiver", "UseConettixNNCAccNumber"))
            {
                Database.AddColumn("IPReceiver", new Column("UseConettixNNCAccNumber", DbType.Boolean,
                    property: ColumnProperty.NotNull, defaultValue: false));
            }
        }

        /// <summary>
        /// Downgrade the database, removing columns
        /// </summary>
        public override void Down()
        {
            // Down drops any of these columns it finds, whether or not Up created it, because Up
            // keeps no record of which ones it skipped; the drops follow the same order as the
            // adds.
            if (Database.ColumnExists("Device", "DeviceReportingNumber"))
            {
                Database.RemoveColumn("Device", "DeviceReportingNumber");
            }
            if (Database.ColumnExists("IPCommunicator", "AgencyStandardType"))
            {
                Database.RemoveColumn("IPCommunicator", "AgencyStandardType");
            }
            if (Database.ColumnExists("IPCommunicator", "IPCTransmissionType"))
            {
                Database.RemoveColumn("IPCommunicator", "IPCTransmissionType");
            }
            if (Database.ColumnExists("IPCommunicator", "EnableEventSuspension"))
            {
                Database.RemoveColumn("IPCommunicator", "EnableEventSuspension");
            }
            if (Database.ColumnExists("IPCommunicator", "SimultaneousSupervision"))
            {
                Database.RemoveColumn("IPCommunicator", "SimultaneousSupervision");
            }
            if (Database.ColumnExists("IPReceiver", "FrameType"))
            {
                Database.RemoveColumn("IPReceiver", "FrameType");
            }
            if (Database.ColumnExists("IPReceiver", "ConettixNNCAccNumber"))
            {
                Database.RemoveColumn("IPReceiver", "ConettixNNCAccNumber");
            }
            if (Database.ColumnExists("IPReceiver", "UseConettixNNCAccNumber"))
            {
                Database.RemoveColumn("IPReceiver", "UseConettixNNCAccNumber");
            }
        }
    }
}
