/*
 * Adds eight nullable small-integer input-mode columns, InputMode1 through InputMode8, and two
 * non-nullable boolean feedback flags to Device, then removes the same ten columns in the same
 * order on rollback. Every add and remove is wrapped in its own existence check, so Up and Down
 * each tolerate a schema where only some of these columns are present.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    /// <summary>
    /// Migration number 99 places this step after 98 and before 100 in the framework's version
    /// order, which decides when Up runs on upgrade and when Down runs on rollback.
    /// </summary>
    [Migration(99)]
    public class AppendFireCouplerColumns : Migration
    {
        public override void Up()
        {
            // Checking each column separately lets a partly migrated table be completed column by
            // column instead of failing on the first duplicate.
            if (!Database.ColumnExists("Device", "InputMode1"))
            {
                // No default is given, so existing rows hold null in each input-mode column until
                // a value is written.
                this.Database.AddColumn("Device", new Column("InputMode1", DbType.Int16, ColumnProperty.Null));
            }
            if (!Database.ColumnExists("Device", "InputMode2"))
            {
                this.Database.AddColumn("Device", new Column("InputMode2", DbType.Int16, ColumnProperty.Null));
            }
            if (!Database.ColumnExists("Device", "InputMode3"))
            {
                this.Database.AddColumn("Device", new Column("InputMode3", DbType.Int16, ColumnProperty.Null));
            }
            if (!Database.ColumnExists("Device", "InputMode4"))
            {
                this.Database.AddColumn("Device", new Column("InputMode4", DbType.Int16, ColumnProperty.Null));
            }
            if (!Database.ColumnExists("Device", "InputMode5"))
            {
                this.Database.AddColumn("Device", new Column("InputMode5", DbType.Int16, ColumnProperty.Null));
            }
            if (!Database.ColumnExists("Device", "InputMode6"))
            {
                this.Database.AddColumn("Device", new Column("InputMode6", DbType.Int16, ColumnProperty.Null));
            }
            if (!Database.ColumnExists("Device", "InputMode7"))
            {
                this.Database.AddColumn("Device", new Column("InputMode7", DbType.Int16, ColumnProperty.Null));
            }
            if (!Database.ColumnExists("Device", "InputMode8"))
            {
                this.Database.AddColumn("Device", new Column("InputMode8", DbType.Int16, ColumnProperty.Null));
            }
            // The feedback flags are NotNull, so the false default is required to fill the rows
            // already in Device.
            if (!Database.ColumnExists("Device", "Feedback1"))
            {
                this.Database.AddColumn("Device", new Column("Feedback1", DbType.Boolean, ColumnProperty.NotNull, false));
            }
            if (!Database.ColumnExists("Device", "Feedback2"))
            {
                this.Database.AddColumn("Device", new Column("Feedback2", DbType.Boolean, ColumnProperty.NotNull, false));
            }
        }

        public override void Down()
        {
            // Removal mirrors Up column by column; a column that is already missing is skipped
            // rather than raising an error from RemoveColumn.
            if (Database.ColumnExists("Device", "InputMode1"))
            {
                this.Database.RemoveColumn("Device", "InputMode1");
            }
            if (Database.ColumnExists("Device", "InputMode2"))
            {
                this.Database.RemoveColumn("Device", "InputMode2");
            }
            if (Database.ColumnExists("Device", "InputMode3"))
            {
                this.Database.RemoveColumn("Device", "InputMode3");
            }
            if (Database.ColumnExists("Device", "InputMode4"))
            {
                this.Database.RemoveColumn("Device", "InputMode4");
            }
            if (Database.ColumnExists("Device", "InputMode5"))
            {
                this.Database.RemoveColumn("Device", "InputMode5");
            }
            if (Database.ColumnExists("Device", "InputMode6"))
            {
                this.Database.RemoveColumn("Device", "InputMode6");
            }
            if (Database.ColumnExists("Device", "InputMode7"))
            {
                this.Database.RemoveColumn("Device", "InputMode7");
            }
            if (Database.ColumnExists("Device", "InputMode8"))
            {
                this.Database.RemoveColumn("Device", "InputMode8");
            }
            if (Database.ColumnExists("Device", "Feedback1"))
            {
                this.Database.RemoveColumn("Device", "Feedback1");
            }
            if (Database.ColumnExists("Device", "Feedback2"))
            {
                this.Database.RemoveColumn("Device", "Feedback2");
            }
        }
    }
}
