using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    /// <summary>
    /// DB Migration class to append Columns related to ATG-420
    /// </summary>
    [Migration(129)]
    public class AppendColumnsForATG420 : Migration
    {
        /// <summary>
        /// Upgrade the database, appending columns
        /// </summary>
        public override void Up()
        {
            // Added only when missing; NotNull with default 0 so existing device rows receive a
            // value.
            if (!Database.ColumnExists("Device", "LEDColor"))
            {
                Database.AddColumn("Device", new Column("LEDColor", DbType.Int32,
                    property: ColumnProperty.NotNull, defaultValue: 0));
            }
        }

        /// <summary>
        /// Downgrade the database, removing columns
        /// </summary>
        public override void Down()
        {
            // The check lets Down run on a database without this column; removing it drops the
            // stored colors.
            if (Database.ColumnExists("Device", "LEDColor"))
            {
                Database.RemoveColumn("Device", "LEDColor");
            }
        }
    }
}
