/*
 * Migration 68 adds a required integer ManufacturerHoursAuthorized column to MapPanel. Because it
 * is NOT NULL, every existing panel row receives the default of 24. Down drops the column if it is
 * present.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(68)]
    public class ManufacturerHoursAuthorized : Migration
    {
        public override void Up()
        {
            if (!this.Database.ColumnExists("MapPanel", "ManufacturerHoursAuthorized"))
            {
                this.Database.AddColumn("MapPanel", new Column("ManufacturerHoursAuthorized", DbType.Int32, ColumnProperty.NotNull, 24));
            }
        }

        public override void Down()
        {
            if (this.Database.ColumnExists("MapPanel", "ManufacturerHoursAuthorized"))
            {
                this.Database.RemoveColumn("MapPanel", "ManufacturerHoursAuthorized");
            }
        }
    }
}
