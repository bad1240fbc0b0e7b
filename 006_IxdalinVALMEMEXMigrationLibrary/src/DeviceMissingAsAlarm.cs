/*
 * Migration 72 adds a DeviceMissingAsAlarm small integer to Device, and a Retriggerable flag to
 * both Device and LSPointType. Down removes all three when they are present.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
  [Migration(72)]
  public class DeviceMissingAsAlarm : Migration
  {
    public override void Up()
    {
      if (!this.Database.ColumnExists("Device", "DeviceMissingAsAlarm"))
      {
        // Because the column is NOT NULL, existing devices receive the default of 1.
        this.Database.AddColumn("Device", new Column("DeviceMissingAsAlarm", DbType.Int16, ColumnProperty.NotNull, 1));
      }
      if (!this.Database.ColumnExists("Device", "Retriggerable"))
      {
        this.Database.AddColumn("Device", new Column("Retriggerable", DbType.Boolean, ColumnProperty.Null, 0));
        // The column defaults to 0, but this update sets every existing row to 1. It runs only
        // right after the add, so a rerun keeps edited values.
        this.Database.ExecuteNonQuery("update Device set Retriggerable = 1");
      }

      if (!this.Database.ColumnExists("LSPointType", "Retriggerable"))
      {
        this.Database.AddColumn("LSPointType", new Column("Retriggerable", DbType.Boolean, ColumnProperty.Null, 0));
        // This follows the same pattern as Device. It needs LSPointType from migration 70.
        this.Database.ExecuteNonQuery("update LSPointType set Retriggerable = 1");
      }
    }

    public override void Down()
    {
      if (this.Database.ColumnExists("Device", "DeviceMissingAsAlarm"))
      {
        this.Database.RemoveColumn("Device", "DeviceMissingAsAlarm");
      }
      if (this.Database.ColumnExists("Device", "Retriggerable"))
      {
        this.Database.RemoveColumn("Device", "Retriggerable");
      }

      if (this.Database.ColumnExists("LSPointType", "Retriggerable"))
      {
        this.Database.RemoveColumn("LSPointType", "Retriggerable");
      }
    }
  }
}
