/*
 * Migration 139 adds the non-nullable boolean Area.AutoArmingOnPowerCycle with default false, so
 * existing areas get false, and Down drops it. Each direction first checks whether the column
 * exists.
 */
using System.Data;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(139)]
    public class AppendColumsForL2Area : Migration
    {
        public override void Up()
        {

            if (!Database.ColumnExists("Area", "AutoArmingOnPowerCycle"))
            {
                Database.AddColumn("Area",
                 new Column("AutoArmingOnPowerCycle", DbType.Boolean, ColumnProperty.NotNull, false));
            }
        }

        public override void Down()
        {
            if (Database.ColumnExists("Area", "AutoArmingOnPowerCycle"))
            {
                Database.RemoveColumn("Area", "AutoArmingOnPowerCycle");
            }
        }
    }
}
