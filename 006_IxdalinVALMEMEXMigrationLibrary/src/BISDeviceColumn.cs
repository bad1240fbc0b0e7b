/*
 * Migration 78 adds two nullable boolean columns to MapPanel, InterfaceSupervisoryLatchable
 * (default false) and InterfaceSupervisoryConsiderReadyToARM (default true), and Down removes
 * both.
 */
using System.Data;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(78)]
    public class BISDeviceColumn : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("MapPanel", "InterfaceSupervisoryLatchable"))
            {
                Database.AddColumn("MapPanel",
                 new Column("InterfaceSupervisoryLatchable", DbType.Boolean, ColumnProperty.Null, false));
            }
            if (!Database.ColumnExists("MapPanel", "InterfaceSupervisoryConsiderReadyToARM"))
            {
                Database.AddColumn("MapPanel",
                 new Column("InterfaceSupervisoryConsiderReadyToARM", DbType.Boolean, ColumnProperty.Null, true));
                // Because the column is nullable, existing rows may be left NULL when it is added,
                // so this update writes 1 into every MapPanel row. It runs only inside the guard,
                // so rows are reset only on the run that creates the column, and a repeated Up
                // leaves edited values alone.
                Database.ExecuteNonQuery("update MapPanel set InterfaceSupervisoryConsiderReadyToARM = 1");
            }
        }

        public override void Down()
        {
            if (Database.ColumnExists("MapPanel", "InterfaceSupervisoryLatchable"))
            {
                Database.RemoveColumn("MapPanel", "InterfaceSupervisoryLatchable");
            }
            if (Database.ColumnExists("MapPanel", "InterfaceSupervisoryConsiderReadyToARM"))
            {
                Database.RemoveColumn("MapPanel", "InterfaceSupervisoryConsiderReadyToARM");
            }
        }
    }
}
