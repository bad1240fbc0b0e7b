/*
 * Migration 132 adds three non-nullable columns across three tables: Device.PrinterMonitored
 * (default true), Events.LineNumber (integer, default 0) and MapPanel.ReportLineNumber (default
 * false). Down removes them. Every add and remove sits behind its own ColumnExists check, so the
 * steps are independent and can be repeated.
 */
using System.Data;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(132)]
    public class AppendColumnsForPrinter : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("Device", "PrinterMonitored"))
            {
                Database.AddColumn("Device",
                 new Column("PrinterMonitored", DbType.Boolean, ColumnProperty.NotNull,true));
            }

            if (!Database.ColumnExists("Events", "LineNumber"))
            {
                // Existing Events rows get 0 for LineNumber, since a NOT NULL column needs a value
                // for every row already stored.
                Database.AddColumn("Events",
                 new Column("LineNumber", DbType.Int32, ColumnProperty.NotNull, 0));
            }

            if (!Database.ColumnExists("MapPanel", "ReportLineNumber"))
            {
                Database.AddColumn("MapPanel",
                 new Column("ReportLineNumber", DbType.Boolean, ColumnProperty.NotNull, false));
            }
        }

        public override void Down()
        {
            if (Database.ColumnExists("Device", "PrinterMonitored"))
            {
                Database.RemoveColumn("Device", "PrinterMonitored");
            }
            if (Database.ColumnExists("Events", "LineNumber"))
            {
                Database.RemoveColumn("Events", "LineNumber");
            }
            if (Database.ColumnExists("MapPanel", "ReportLineNumber"))
            {
                Database.RemoveColumn("MapPanel", "ReportLineNumber");
            }
        }
    }
}
