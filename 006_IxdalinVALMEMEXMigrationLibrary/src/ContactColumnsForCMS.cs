/*
 * Adds four non-nullable contact text columns to MapPanel, fax and postal code up to 60 characters
 * and city and street up to 255, and drops them on rollback. Every column is added or removed only
 * after its own existence check, so each is handled independently of the others.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(95)]
    public class ContactColumnsForCMS : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("MapPanel", "ContactFax"))
            {
                // The default is given as SQL text including its quotes, and the NotNull setting
                // requires it so that MapPanel rows already present get a value.
                this.Database.AddColumn("MapPanel", new Column("ContactFax", DbType.String, 60, ColumnProperty.NotNull, "''"));
            }
            if (!Database.ColumnExists("MapPanel", "ContactCity"))
            {
                this.Database.AddColumn("MapPanel", new Column("ContactCity", DbType.String, 255, ColumnProperty.NotNull, "''"));
            }
            if (!Database.ColumnExists("MapPanel", "ContactStreet"))
            {
                this.Database.AddColumn("MapPanel", new Column("ContactStreet", DbType.String, 255, ColumnProperty.NotNull, "''"));
            }
            if (!Database.ColumnExists("MapPanel", "ContactPostalCode"))
            {
                this.Database.AddColumn("MapPanel", new Column("ContactPostalCode", DbType.String, 60, ColumnProperty.NotNull, "''"));
            }
        }

        /// <summary>
        /// Each removal is skipped when its column is already gone, so a partly rolled-back
        /// MapPanel does not make Down fail.
        /// </summary>
        public override void Down()
        {
            if (Database.ColumnExists("MapPanel", "ContactFax"))
            {
                this.Database.RemoveColumn("MapPanel", "ContactFax");
            }
            if (Database.ColumnExists("MapPanel", "ContactCity"))
            {
                this.Database.RemoveColumn("MapPanel", "ContactCity");
            }
            if (Database.ColumnExists("MapPanel", "ContactStreet"))
            {
                this.Database.RemoveColumn("MapPanel", "ContactStreet");
            }
            if (Database.ColumnExists("MapPanel", "ContactPostalCode"))
            {
                this.Database.RemoveColumn("MapPanel", "ContactPostalCode");
            }
        }
    }
}
