/*
 * Migration 142 adds two non-nullable integer columns to Device, PrinterType and
 * PrintrInterfaceType, both defaulting to 0 so existing devices read 0, and Down removes them.
 * Each column is added or removed only after its own ColumnExists check, so the steps do not
 * depend on one another.
 */
using System.Data;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(142)]
    public class AppendPrinterDeviceColumns : Migration
    {
        public override void Up()
        {

            if (!Database.ColumnExists("Device", "PrinterType"))
            {
                Database.AddColumn("Device",
                 new Column("PrinterType", DbType.Int32, ColumnProperty.NotNull, 0));
            }

            if (!Database.ColumnExists("Device", "PrintrInterfaceType"))
            {
                Database.AddColumn("Device",
                 new Column("PrintrInterfaceType", DbType.Int32, ColumnProperty.NotNull, 0));
            }

        }

        public override void Down()
        {
            if (Database.ColumnExists("Device", "PrinterType"))
            {
                Database.RemoveColumn("Device", "PrinterType");
            }
            if (Database.ColumnExists("Device", "PrintrInterfaceType"))
            {
                Database.RemoveColumn("Device", "PrintrInterfaceType");
            }
        }
    }
}
