using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    /// <summary>
    /// DB Migration class to append the FingerPrint column 
    /// </summary>
    [Migration(110)]
    public class AppendFingerPrintColumn : Migration
    {
        /// <summary>
        /// Upgrade the database, appending columns
        /// </summary>
        public override void Up()
        { 
            // Nullable string of at most 500 characters; existing panels hold null until a value
            // is stored.
            if (!Database.ColumnExists("MapPanel", "FingerPrint"))
            {
                Database.AddColumn("MapPanel", new Column("FingerPrint", DbType.String, 500, property: ColumnProperty.Null));
            }
        }

        /// <summary>
        /// Downgrade the database, removing columns
        /// </summary>
        public override void Down()
        {
            // The check lets Down run without the column; removing it drops every stored
            // fingerprint.
            if (Database.ColumnExists("MapPanel", "FingerPrint"))
            {
                Database.RemoveColumn("MapPanel", "FingerPrint");
            }
        }
    }
}
