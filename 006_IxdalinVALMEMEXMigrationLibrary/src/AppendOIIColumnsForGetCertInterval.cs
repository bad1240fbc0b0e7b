using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    /// <summary>
    /// DB Migration class to append the OII certificate interval column 
    /// </summary>
    [Migration(124)]
    public class AppendOIIColumnsForGetCertInterval : Migration
    {
        /// <summary>
        /// Upgrade the database, appending columns
        /// </summary>
        public override void Up()
        {
            // Added only when missing; existing panels get an interval of 10 seconds, as the name
            // says seconds.
            if (!Database.ColumnExists("MapPanel", "GetCertificateIntervalSeconds"))
            {
                Database.AddColumn("MapPanel", new Column("GetCertificateIntervalSeconds", DbType.Int32, property: ColumnProperty.NotNull, defaultValue: 10));
            }
        }

        /// <summary>
        /// Downgrade the database, removing columns
        /// </summary>
        public override void Down()
        {
            // The check lets Down run even if the column was never added; its stored values are
            // lost on removal.
            if (Database.ColumnExists("MapPanel", "GetCertificateIntervalSeconds"))
            {
                Database.RemoveColumn("MapPanel", "GetCertificateIntervalSeconds");
            }
        }
    }
}
