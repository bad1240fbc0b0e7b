/*
 * Migration 64 adds a required boolean Monitored column to Device, so existing rows receive the
 * default false. Down removes the column when it exists. Both directions are guarded against
 * repeats.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(64)]
    public class MonitoredPowerSupply : Migration
    {
        public override void Up()
        {
            if (!this.Database.ColumnExists("Device", "Monitored"))
            {
                this.Database.AddColumn("Device", new Column("Monitored", DbType.Boolean, ColumnProperty.NotNull, false));
            }
        }

        public override void Down()
        {
            if (this.Database.ColumnExists("Device", "Monitored"))
            {
                this.Database.RemoveColumn("Device", "Monitored");
            }
        }
    }
}
