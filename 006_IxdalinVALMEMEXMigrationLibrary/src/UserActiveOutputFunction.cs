/*
 * Adds a nullable small-integer UserActiveUserId column to OutputFunction and creates
 * OutputFunctionKeypads, a link table pairing OutputFunction rows with Device rows under a
 * composite primary key. Down removes the column if present and then drops the table.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(91)]
    public class UserActiveOutputFunction : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("OutputFunction", "UserActiveUserId"))
            {
                this.Database.AddColumn("OutputFunction", new Column("UserActiveUserId", DbType.Int16, ColumnProperty.Null));
            }

            // Unlike the column, the table is created without an existence check, so Up expects
            // OutputFunctionKeypads to be absent.
            Database.AddTable("OutputFunctionKeypads",

                new Column("OutputFunctionId", DbType.Int32, ColumnProperty.NotNull),
                new Column("DeviceId", DbType.Int32, ColumnProperty.NotNull)
                );
            Database.AddPrimaryKey("PK_OutputFunctionKeypads", "OutputFunctionKeypads", "OutputFunctionId", "DeviceId");

            // The foreign keys follow the primary key and tie OutputFunctionId to
            // OutputFunction.Id and DeviceId to Device.Id.
            this.Database.AddForeignKey("FK_OutputFunctionKeypads_OutputFunction", "OutputFunctionKeypads", "OutputFunctionId", "OutputFunction", "Id");
            this.Database.AddForeignKey("FK_OutputFunctionKeypads_Keypad", "OutputFunctionKeypads", "DeviceId", "Device", "Id");
        }

        public override void Down()
        {
            if (Database.ColumnExists("OutputFunction", "UserActiveUserId"))
            {
                this.Database.RemoveColumn("OutputFunction", "UserActiveUserId");
            }

            Database.RemoveTable("OutputFunctionKeypads");
        }
    }
}
