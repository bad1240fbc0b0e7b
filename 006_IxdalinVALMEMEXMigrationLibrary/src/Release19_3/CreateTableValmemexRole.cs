/*
 * Migration 32 creates the role table. It holds a unique name, a BuiltinRole marker, two
 * timestamps and one NotNull permission flag per operation. Every flag defaults to false, so a
 * role inserted without setting them grants nothing.
 */
using System.Data;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary.Release19_3
{
    [Migration(32)]
	public class CreateTableValmemexRole: Migration 
	{
		public override void Up()
		{
			// Name is limited to 64 characters. Description is the only column given no
			// ColumnProperty. Both date columns default to GetUtcDate().
			Database.AddTable("ValmemexRole",
				new Column("Id", DbType.Int32, ColumnProperty.PrimaryKeyWithIdentity),
				new Column("Name", DbType.String, 64, ColumnProperty.NotNull),
				new Column("Description", DbType.String),
				new Column("BuiltinRole", DbType.Boolean, ColumnProperty.NotNull, (object)false),

				new Column("CreatedDate", DbType.DateTime, ColumnProperty.NotNull, "GetUtcDate()"),
				new Column("UpdatedDate", DbType.DateTime, ColumnProperty.NotNull, "GetUtcDate()"),

				new Column("ViewAccount", DbType.Boolean, ColumnProperty.NotNull, (object)false),
				new Column("CreateAccount", DbType.Boolean, ColumnProperty.NotNull, (object)false),
				new Column("UpdateAccount", DbType.Boolean, ColumnProperty.NotNull, (object)false),
				new Column("DeleteAccount", DbType.Boolean, ColumnProperty.NotNull, (object)false),
				new Column("ConnectToPanel", DbType.Boolean, ColumnProperty.NotNull, (object)false),
				new Column("SendToPanel", DbType.Boolean, ColumnProperty.NotNull, (object)false),
				new Column("RetrieveFromPanel", DbType.Boolean, ColumnProperty.NotNull, (object)false),
				new Column("RunPanelDiagnostics", DbType.Boolean, ColumnProperty.NotNull, (object)false),
				new Column("MapCleanup", DbType.Boolean, ColumnProperty.NotNull, (object)false),
				new Column("UpdateFirmware", DbType.Boolean, ColumnProperty.NotNull, (object)false),
				new Column("ChangeValmemexPasscode", DbType.Boolean, ColumnProperty.NotNull, (object)false)
			);
			// The database enforces uniqueness here, so inserting a second role with the same name
			// fails.
			Database.AddUniqueConstraint("UC_ValmemexRole$Name", "ValmemexRole", "Name");
		}

		public override void Down()
		{
			// On rollback, migration 53 is undone first. That removes ValmemexOperator's foreign
			// key to this table before the table is dropped.
			Database.RemoveTable("ValmemexRole");
		}
	}
}
