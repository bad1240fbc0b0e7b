using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(114)]
    public class AppendTeleServiceColumns : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("MapPanel", "PanelPortNumber"))
            {
                // Every existing panel gets port 22 as its stored value.
                Database.AddColumn("MapPanel", new Column("PanelPortNumber", DbType.Int32, ColumnProperty.NotNull, 22));
            }

            if (!Database.ColumnExists("Device", "RemoteAlarmIndicatorNew"))
            {
                // RemoteAlarmIndicatorNew is an Int16 starting at 0, while BatterySupervision
                // below starts as true for every existing device.
                Database.AddColumn("Device", new Column("RemoteAlarmIndicatorNew", DbType.Int16, ColumnProperty.NotNull, 0));
            }

            if (!Database.ColumnExists("Device", "BatterySupervision"))
            {
                Database.AddColumn("Device", new Column("BatterySupervision", DbType.Boolean, ColumnProperty.NotNull, true));
            }
        }

        public override void Down()
        {
            if (Database.ColumnExists("MapPanel", "PanelPortNumber"))
            {
                Database.RemoveColumn("MapPanel", "PanelPortNumber");
            }

            if (Database.ColumnExists("Device", "RemoteAlarmIndicatorNew"))
            {
                Database.RemoveColumn("Device", "RemoteAlarmIndicatorNew");
            }

            if (Database.ColumnExists("Device", "BatterySupervision"))
            {
                Database.RemoveColumn("Device", "BatterySupervision");
            }
        }
    }
}
