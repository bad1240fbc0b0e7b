using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    /// <summary>
    /// DB Migration class to append the keyswitch internal programs column
    /// </summary>
    [Migration(128)]
    public class AppendColumnsForENCommKS : Migration
    {
        /// <summary>
        /// Upgrade the database, appending columns
        /// </summary>
        public override void Up()
        {
            // Added only when missing; existing keyswitch actions get 0, so no bit is set in the
            // mask.
            if (!Database.ColumnExists("KeySwitchAction", "InternalProgramsBitMask"))
            {
                Database.AddColumn("KeySwitchAction", new Column("InternalProgramsBitMask", 
                    DbType.Int32, property: ColumnProperty.NotNull, defaultValue: 0));
            }                        
        }

        /// <summary>
        /// Downgrade the database, removing columns
        /// </summary>
        public override void Down()
        {
            // The check lets Down run even when the column is absent; removing it drops the stored
            // masks.
            if (Database.ColumnExists("KeySwitchAction", "InternalProgramsBitMask"))
            {
                Database.RemoveColumn("KeySwitchAction", "InternalProgramsBitMask");
            }            
        }
    }
}
