/*
 * Migration 135 adds three non-nullable boolean columns to Device: ActivationDuringInsatallerMode,
 * ReportWhenArmed and ReportWhenDisArmed, all defaulting to true. Down drops them in the same
 * order. Each column has its own ColumnExists check, so Up skips columns already present and Down
 * skips ones already gone, which leaves a partly migrated schema consistent.
 */
using System.Data;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(135)]
    public class AppendColumnsForOutputInstallerMode : Migration
    {
        public override void Up()
        {

            if (!Database.ColumnExists("Device", "ActivationDuringInsatallerMode"))
            {
                // The default of true is written into every existing Device row, so all current
                // devices start with this option on.
                Database.AddColumn("Device",
                 new Column("ActivationDuringInsatallerMode", DbType.Boolean, ColumnProperty.NotNull,true));
            }

            if (!Database.ColumnExists("Device", "ReportWhenArmed"))
            {
                Database.AddColumn("Device",
                 new Column("ReportWhenArmed", DbType.Boolean, ColumnProperty.NotNull, true));
            }

            if (!Database.ColumnExists("Device", "ReportWhenDisArmed"))
            {
                Database.AddColumn("Device",
                 new Column("ReportWhenDisArmed", DbType.Boolean, ColumnProperty.NotNull, true));
            }
        }

        public override void Down()
        {
            if (Database.ColumnExists("Device", "ActivationDuringInsatallerMode"))
            {
                Database.RemoveColumn("Device", "ActivationDuringInsatallerMode");
            }
            if (Database.ColumnExists("Device", "ReportWhenArmed"))
            {
                Database.RemoveColumn("Device", "ReportWhenArmed");
            }
            if (Database.ColumnExists("Device", "ReportWhenDisArmed"))
            {
                Database.RemoveColumn("Device", "ReportWhenDisArmed");
            }
        }
    }
}
