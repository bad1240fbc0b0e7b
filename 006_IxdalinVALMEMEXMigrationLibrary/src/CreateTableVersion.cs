/*
 * Migration 57 creates a Version table with two required string columns of up to 20 characters,
 * and Down drops it.
 */
using System.Data;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(57)]
    public class CreateTableVersion : Migration
    {
        public override void Up()
        {
            Database.AddTable("Version",
             new Column("CurrentVersion", DbType.String, 20, ColumnProperty.NotNull),
             new Column("DatabaseTag", DbType.String, 20, ColumnProperty.NotNull)
             );
            Database.Insert("Version", new string[] { "CurrentVersion", "DatabaseTag" }, new string[] { "0.0.0.0", State.CurrentDatabaseTag });
        }

        public override void Down()
        {
            Database.RemoveTable("Version");
        }
    }
}
