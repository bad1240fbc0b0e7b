using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    /// <summary>
    /// Migration 113 adds a non-null flag defaulting to false, so existing output function rows
    /// read as not activated for onboard tamper.
    /// </summary>
    [Migration(113)]
    public class AppentActivateForOnboardTamperColumn : Migration
    {
        public override void Up()
        {
            if(!Database.ColumnExists("OutputFunctionCollection", "ActivateForOnboardTamper"))
            {
                Database.AddColumn("OutputFunctionCollection", new Column("ActivateForOnboardTamper", DbType.Boolean, ColumnProperty.NotNull, false));
            }
        }

        /// <summary>
        /// Down drops the column only when present, so repeating a rollback does nothing.
        /// </summary>
        public override void Down()
        {
            if (Database.ColumnExists("OutputFunctionCollection", "ActivateForOnboardTamper"))
            {
                Database.RemoveColumn("OutputFunctionCollection", "ActivateForOnboardTamper");
            }
        }
    }
}
