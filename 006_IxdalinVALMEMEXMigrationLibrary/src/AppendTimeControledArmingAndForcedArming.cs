/*
 * Adds nullable arming-related columns to three tables: two to Area, one to Action and one to
 * Device. Each add first checks whether its column exists, so a table that already has that column
 * is left unchanged for it while the remaining columns are still added.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(85)]
    public class AppendTimeControledArmingAndForcedArming : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("Area", "ForceArmingWithAlarm"))
            {
                // Both the boolean and the integer columns in this migration use 0 as their
                // default value.
                this.Database.AddColumn("Area", new Column("ForceArmingWithAlarm", DbType.Boolean, ColumnProperty.Null, 0));
            }
            if (!Database.ColumnExists("Action", "ArmOnlyIfAreaIsArm"))
            {
                this.Database.AddColumn("Action", new Column("ArmOnlyIfAreaIsArm", DbType.Boolean, ColumnProperty.Null, 0));
            }
            if (!Database.ColumnExists("Device", "KeypadDisplayOff"))
            {
                this.Database.AddColumn("Device", new Column("KeypadDisplayOff", DbType.Int32, ColumnProperty.Null, 0));
            }
            if (!Database.ColumnExists("Area", "TimeForAutomaticArming"))
            {
                this.Database.AddColumn("Area", new Column("TimeForAutomaticArming", DbType.Int32, ColumnProperty.Null, 0));
            }
        }

        public override void Down()
        {
            // Rollback drops ForceArmingWithAlarm, ArmOnlyIfAreaIsArm and KeypadDisplayOff, each
            // only when it is present.
            if (Database.ColumnExists("Area", "ForceArmingWithAlarm"))
            {
                this.Database.RemoveColumn("Area", "ForceArmingWithAlarm");
            }
            if (Database.ColumnExists("Action", "ArmOnlyIfAreaIsArm"))
            {
                this.Database.RemoveColumn("Action", "ArmOnlyIfAreaIsArm");
            }
            if (Database.ColumnExists("Device", "KeypadDisplayOff"))
            {
                this.Database.RemoveColumn("Device", "KeypadDisplayOff");
            }
        }
    }
}
