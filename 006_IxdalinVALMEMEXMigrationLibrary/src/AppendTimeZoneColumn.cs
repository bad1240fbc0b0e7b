/*
 * Migration 143 adds three MapPanel columns: TimeZoneNew (integer, default 0), SshKeySize
 * (integer, default 1) and RSAKeySize, a nullable string of up to 50 characters. Down drops all
 * three, and each step is guarded by ColumnExists.
 */
using System.Data;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(143)]
    public class AppendTimeZoneColumn : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("MapPanel", "TimeZoneNew"))
            {
                Database.AddColumn("MapPanel",
                 new Column("TimeZoneNew", DbType.Int32, ColumnProperty.NotNull, 0));
            }

            if (!Database.ColumnExists("MapPanel", "SshKeySize"))
            {
                Database.AddColumn("MapPanel",
                 new Column("SshKeySize", DbType.Int32, ColumnProperty.NotNull, 1));
            }

            if (!Database.ColumnExists("MapPanel", "RSAKeySize"))
            {
                // Unlike the two integer columns, this one has no default and allows NULL.
                // Existing panels therefore get NULL here, while they get 0 and 1 in the other
                // two.
                Database.AddColumn("MapPanel",
                 new Column("RSAKeySize", DbType.String, 50, ColumnProperty.Null));
            }
        }

        public override void Down()
        {
            if (Database.ColumnExists("MapPanel", "TimeZoneNew"))
            {
                Database.RemoveColumn("MapPanel", "TimeZoneNew");
            }
            if (Database.ColumnExists("MapPanel", "SshKeySize"))
            {
                Database.RemoveColumn("MapPanel", "SshKeySize");
            }
            if (Database.ColumnExists("MapPanel", "RSAKeySize"))
            {
                Database.RemoveColumn("MapPanel", "RSAKeySize");
            }
        }
    }
}
