/*
 * Adds two non-nullable small-integer loop-failure settings to Device and removes them on
 * rollback, each column guarded by its own existence check so either can be present or absent
 * independently.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(101)]
    public class AppendGatewayDeviceColumns : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("Device", "ConsiderLoopFailureasTamper"))
            {
                // Both settings are stored as small integers rather than booleans; the default 1
                // is written into every existing Device row because the column is NotNull.
                this.Database.AddColumn("Device", new Column("ConsiderLoopFailureasTamper", DbType.Int16, ColumnProperty.NotNull, 1));
            }
            if (!Database.ColumnExists("Device", "IsLoopFailureReportableEvent"))
            {
                this.Database.AddColumn("Device", new Column("IsLoopFailureReportableEvent", DbType.Int16, ColumnProperty.NotNull, 1));
            }
        }

        public override void Down()
        {
            if (Database.ColumnExists("Device", "ConsiderLoopFailureasTamper"))
            {
                this.Database.RemoveColumn("Device", "ConsiderLoopFailureasTamper");
            }
            if (Database.ColumnExists("Device", "IsLoopFailureReportableEvent"))
            {
                this.Database.RemoveColumn("Device", "IsLoopFailureReportableEvent");
            }
        }
    }
}
