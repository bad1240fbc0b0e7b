using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(109)]
    public class AppendHeartBeatColumns : Migration
    {
        public override void Up()
        {
            if(!Database.ColumnExists("MapPanel", "HeartbeatPanelTimeoutSeconds"))
            {
                // Existing panels get 60 here and 20 for the interval below, so by default the
                // timeout covers three intervals (60 / 20 = 3).
                Database.AddColumn("MapPanel", new Column("HeartbeatPanelTimeoutSeconds", DbType.Int32, ColumnProperty.NotNull, 60));
            }
            if(!Database.ColumnExists("MapPanel", "HeartbeatIntervalSeconds"))
            {
                Database.AddColumn("MapPanel", new Column("HeartbeatIntervalSeconds", DbType.Int32, ColumnProperty.NotNull, 20));
            }
            if(!Database.ColumnExists("MapPanel", "PPPHeartbeatPanelTimeoutSeconds"))
            {
                // The PPP pair defaults to 150 and 20, a timeout of seven and a half intervals
                // (150 / 20 = 7.5), wider than the 60/20 pair above.
                Database.AddColumn("MapPanel", new Column("PPPHeartbeatPanelTimeoutSeconds", DbType.Int32, ColumnProperty.NotNull, 150));
            }
            if(!Database.ColumnExists("MapPanel", "PPPHeartbeatIntervalSeconds"))
            {
                Database.AddColumn("MapPanel", new Column("PPPHeartbeatIntervalSeconds", DbType.Int32, ColumnProperty.NotNull, 20));
            }
        }

        public override void Down()
        {
            if (Database.ColumnExists("MapPanel", "HeartbeatPanelTimeoutSeconds"))
            {
                Database.RemoveColumn("MapPanel", "HeartbeatPanelTimeoutSeconds");
            }
            if (Database.ColumnExists("MapPanel", "HeartbeatIntervalSeconds"))
            {
                Database.RemoveColumn("MapPanel", "HeartbeatIntervalSeconds");
            }
            if (Database.ColumnExists("MapPanel", "PPPHeartbeatPanelTimeoutSeconds"))
            {
                Database.RemoveColumn("MapPanel", "PPPHeartbeatPanelTimeoutSeconds");
            }
            if (Database.ColumnExists("MapPanel", "PPPHeartbeatIntervalSeconds"))
            {
                Database.RemoveColumn("MapPanel", "PPPHeartbeatIntervalSeconds");
            }
        }
    }
}
