using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    /// <summary>
    /// Migration 121 defaults the new flag to true, so existing devices are treated as using the
    /// tamper switch.
    /// </summary>
    [Migration(121)]
    public class AppendColumnsForEMIL120 : Migration
    {
        public override void Up()
        {          
            if (!Database.ColumnExists("Device", "UseTamperSwitch"))
            {
                Database.AddColumn("Device", new Column("UseTamperSwitch", DbType.Boolean, ColumnProperty.NotNull, true));
            }
        }

        /// <summary>
        /// Removal is guarded, so repeating a rollback does nothing.
        /// </summary>
        public override void Down()
        {
            if (Database.ColumnExists("Device", "UseTamperSwitch"))
            {
                Database.RemoveColumn("Device", "UseTamperSwitch");
            }
        }
    }
}
