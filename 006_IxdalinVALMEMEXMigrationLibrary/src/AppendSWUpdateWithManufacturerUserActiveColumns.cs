using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(111)]
    public class AppendSWUpdateWithManufacturerUserActiveColumns : Migration
    {
        public override void Up()
        {
            if(!Database.ColumnExists("MapPanel", "SWUpdateWithManufacturerUserActive"))
            {
                // Unlike the other Boolean flags in these migrations, this column is nullable,
                // though it still carries false as its default.
                Database.AddColumn("MapPanel", new Column("SWUpdateWithManufacturerUserActive", DbType.Boolean, ColumnProperty.Null, false));
            }
        }

        public override void Down()
        {
            if (Database.ColumnExists("MapPanel", "SWUpdateWithManufacturerUserActive"))
            {
                Database.RemoveColumn("MapPanel", "SWUpdateWithManufacturerUserActive");
            }
        }
    }
}
