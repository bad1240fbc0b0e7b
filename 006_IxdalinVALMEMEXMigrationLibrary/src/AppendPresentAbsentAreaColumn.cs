/*
 * Migration 82 adds three nullable columns with default 0: the integer
 * MapPanel.PresentAbsentAreaId, the Int16 Device.SupportsDelayedTransmission and an integer
 * TransmissionDelay on the reporting events table. Down removes the same three, each behind a
 * ColumnExists check.
 */
using System.Data;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(82)]
    public class AppendPresentAbsentAreaColumn : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("MapPanel", "PresentAbsentAreaId"))
            {
                // Because the column is nullable, existing rows may keep NULL rather than 0,
                // depending on the database. New inserts that omit the column get 0.
                Database.AddColumn("MapPanel",
                 new Column("PresentAbsentAreaId", DbType.Int32, ColumnProperty.Null, 0));
            }

            if (!Database.ColumnExists("Device", "SupportsDelayedTransmission"))
            {
                Database.AddColumn("Device",
                 new Column("SupportsDelayedTransmission", DbType.Int16, ColumnProperty.Null, 0));
            }

            // The table name here must be the same string in ColumnExists, AddColumn and both Down
            // calls. Otherwise the guard and the change would look at different names.
            if (!Database.ColumnExists("tblReportingEvents ", "TransmissionDelay"))
            {
                Database.AddColumn("tblReportingEvents ",
                 new Column("TransmissionDelay", DbType.Int32, ColumnProperty.Null, 0));
            }
        }

        public override void Down()
        {
            if (Database.ColumnExists("MapPanel", "PresentAbsentAreaId"))
            {
                Database.RemoveColumn("MapPanel", "PresentAbsentAreaId");
            }

            if (Database.ColumnExists("Device", "SupportsDelayedTransmission"))
            {
                Database.RemoveColumn("Device", "SupportsDelayedTransmission");
            }

            if (Database.ColumnExists("tblReportingEvents ", "TransmissionDelay"))
            {
                Database.RemoveColumn("tblReportingEvents ", "TransmissionDelay");
            }
        }
    }
}
