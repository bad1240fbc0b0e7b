/*
 * Adds a SounderVolume column to both OutputFunction and Device, plus a nullable OutputPattern
 * column to Device, and removes all three on rollback. The two SounderVolume columns share a name
 * but live in different tables, so each check names its own table and neither step affects the
 * other.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(100)]
    public class AppendSounderDeviceColumns : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("OutputFunction", "SounderVolume"))
            {
                // Both volume columns are NotNull with default 5, which existing rows receive when
                // the column is added.
                this.Database.AddColumn("OutputFunction", new Column("SounderVolume", DbType.Int16, ColumnProperty.NotNull, 5));
            }
            if (!Database.ColumnExists("Device", "SounderVolume"))
            {
                this.Database.AddColumn("Device", new Column("SounderVolume", DbType.Int16, ColumnProperty.NotNull, 5));
            }
            if (!Database.ColumnExists("Device", "OutputPattern"))
            {
                this.Database.AddColumn("Device", new Column("OutputPattern", DbType.Int16, ColumnProperty.Null));
            }
        }

        public override void Down()
        {
            if (Database.ColumnExists("OutputFunction", "SounderVolume"))
            {
                this.Database.RemoveColumn("OutputFunction", "SounderVolume");
            }
            if (Database.ColumnExists("Device", "SounderVolume"))
            {
                this.Database.RemoveColumn("Device", "SounderVolume");
            }
            if (Database.ColumnExists("Device", "OutputPattern"))
            {
                this.Database.RemoveColumn("Device", "OutputPattern");
            }
        }
    }
}
