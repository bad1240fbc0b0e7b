using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(119)]
    public class AppendIPCEventColumns : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("PanelEvent", "IsIPC"))
            {
                Database.AddColumn("PanelEvent", new Column("IsIPC", DbType.Boolean, ColumnProperty.NotNull, false));
            }

            if (!Database.ColumnExists("EventGroups", "ParallelReporting"))
            {
                Database.AddColumn("EventGroups", new Column("ParallelReporting", DbType.Boolean, ColumnProperty.NotNull, false));
            }
            if (!Database.ColumnExists("EventGroups", "ReportToAllFailedDestinations"))
            {
                Database.AddColumn("EventGroups", new Column("ReportToAllFailedDestinations", DbType.Boolean, ColumnProperty.NotNull, false));
            }
            if (!Database.ColumnExists("EventGroups", "Destination1IPReceiverId"))
            {
                // This column is nullable with no default, so existing event groups start with no
                // receiver in this slot. The same holds for destination slots 2 to 4 below.
                Database.AddColumn("EventGroups", new Column("Destination1IPReceiverId", DbType.Int32, ColumnProperty.Null));
            }
            if (!Database.ColumnExists("EventGroups", "Destination2IPReceiverId"))
            {
                Database.AddColumn("EventGroups", new Column("Destination2IPReceiverId", DbType.Int32, ColumnProperty.Null));
            }
            if (!Database.ColumnExists("EventGroups", "Destination3IPReceiverId"))
            {
                Database.AddColumn("EventGroups", new Column("Destination3IPReceiverId", DbType.Int32, ColumnProperty.Null));
            }
            if (!Database.ColumnExists("EventGroups", "Destination4IPReceiverId"))
            {
                Database.AddColumn("EventGroups", new Column("Destination4IPReceiverId", DbType.Int32, ColumnProperty.Null));
            }
            // Each constraint links one destination slot to a receiver row. Because the columns
            // are nullable, a group may leave any slot empty, and only non-null values must match
            // an existing IPReceiver.Id.
            Database.AddForeignKey("FK_EventGroups_IPReceiver_1", "EventGroups", "Destination1IPReceiverId", "IPReceiver", "Id");
            Database.AddForeignKey("FK_EventGroups_IPReceiver_2", "EventGroups", "Destination2IPReceiverId", "IPReceiver", "Id");
            Database.AddForeignKey("FK_EventGroups_IPReceiver_3", "EventGroups", "Destination3IPReceiverId", "IPReceiver", "Id");
            Database.AddForeignKey("FK_EventGroups_IPReceiver_4", "EventGroups", "Destination4IPReceiverId", "IPReceiver", "Id");

            if (!Database.ColumnExists("Events", "IsReportedForIPC"))
            {
                Database.AddColumn("Events", new Column("IsReportedForIPC", DbType.Boolean, ColumnProperty.NotNull, false));
            }
            if (!Database.ColumnExists("Events", "IsInstallerModeReportingForIPC"))
            {
                Database.AddColumn("Events", new Column("IsInstallerModeReportingForIPC", DbType.Boolean, ColumnProperty.NotNull, false));
            }
            if (!Database.ColumnExists("Events", "TransmissionDelayForIPC"))
            {
                // Every existing event row starts with a TransmissionDelayForIPC of 0, which keeps
                // the NOT NULL rule satisfied.
                Database.AddColumn("Events", new Column("TransmissionDelayForIPC", DbType.Int32, ColumnProperty.NotNull, 0));
            }
            if (!Database.ColumnExists("Events", "CIDCode"))
            {
                // CIDCode and VDSCode are nullable strings with no length given, so their size is
                // left to the library's default for DbType.String.
                Database.AddColumn("Events", new Column("CIDCode", DbType.String, ColumnProperty.Null));
            }
            if (!Database.ColumnExists("Events", "VDSCode"))
            {
                Database.AddColumn("Events", new Column("VDSCode", DbType.String, ColumnProperty.Null));
            }
            if (!Database.ColumnExists("Area", "AreaReportingNumber"))
            {
                // AreaReportingNumber stays null for existing areas until a value is written.
                Database.AddColumn("Area", new Column("AreaReportingNumber", DbType.Int32, ColumnProperty.Null));
            }

            if (!Database.ColumnExists("MapPanel", "AllowPanelEventReporting"))
            {
                // This setting is an Int32 rather than a Boolean, and every existing panel gets 1.
                Database.AddColumn("MapPanel", new Column("AllowPanelEventReporting", DbType.Int32, ColumnProperty.NotNull, 1));
            }
        }

        public override void Down()
        {
            if (Database.ColumnExists("PanelEvent", "IsIPC"))
            {
                Database.RemoveColumn("PanelEvent", "IsIPC");
            }

            // The constraints are removed first because the database refuses to drop a column that
            // a foreign key still references. Without this step, the destination column removals
            // below would fail.
            Database.RemoveForeignKey("EventGroups", "FK_EventGroups_IPReceiver_1");
            Database.RemoveForeignKey("EventGroups", "FK_EventGroups_IPReceiver_2");
            Database.RemoveForeignKey("EventGroups", "FK_EventGroups_IPReceiver_3");
            Database.RemoveForeignKey("EventGroups", "FK_EventGroups_IPReceiver_4");

            if (Database.ColumnExists("EventGroups", "ParallelReporting"))
            {
                Database.RemoveColumn("EventGroups", "ParallelReporting");
            }
            if (Database.ColumnExists("EventGroups", "ReportToAllFailedDestinations"))
            {
                Database.RemoveColumn("EventGroups", "ReportToAllFailedDestinations");
            }
            if (Database.ColumnExists("EventGroups", "Destination1IPReceiverId"))
            {
                Database.RemoveColumn("EventGroups", "Destination1IPReceiverId");
            }
            if (Database.ColumnExists("EventGroups", "Destination2IPReceiverId"))
            {
                Database.RemoveColumn("EventGroups", "Destination2IPReceiverId");
            }
            if (Database.ColumnExists("EventGroups", "Destination3IPReceiverId"))
            {
                Database.RemoveColumn("EventGroups", "Destination3IPReceiverId");
            }
            if (Database.ColumnExists("EventGroups", "Destination4IPReceiverId"))
            {
                Database.RemoveColumn("EventGroups", "Destination4IPReceiverId");
            }
            if (Database.ColumnExists("Events", "IsReportedForIPC"))
            {
                Database.RemoveColumn("Events", "IsReportedForIPC");
            }
            if (Database.ColumnExists("Events", "IsInstallerModeReportingForIPC"))
            {
                Database.RemoveColumn("Events", "IsInstallerModeReportingForIPC");
            }
            if (Database.ColumnExists("Events", "TransmissionDelayForIPC"))
            {
                Database.RemoveColumn("Events", "TransmissionDelayForIPC");
            }
            if (Database.ColumnExists("Events", "CIDCode"))
            {
                Database.RemoveColumn("Events", "CIDCode");
            }
            if (Database.ColumnExists("Events", "VDSCode"))
            {
                Database.RemoveColumn("Events", "VDSCode");
            }
            if (Database.ColumnExists("Area", "AreaReportingNumber"))
            {
                Database.RemoveColumn("Area", "AreaReportingNumber");
            }
            if (Database.ColumnExists("MapPanel", "AllowPanelEventReporting"))
            {
                Database.RemoveColumn("MapPanel", "AllowPanelEventReporting");
            }
        }
    }
}
