/*
 * Migration 20 creates the operator table, makes LoginName unique and inserts one starting
 * operator row. The unique constraint is added before the insert, so the seed row is already
 * subject to it.
 */
using System.Data;
using Ixdalin.Utilities.Cryptography;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    /// <summary>
    /// Creates the operator table and seeds one default account; ValmemexRoleId gets its foreign key in
    /// step 53.
    /// </summary>
    [Migration(20)]
	public class CreateTableValmemexOperator: Migration 
	{
		public override void Up()
		{
			// ManageOperators defaults to false, Language to 0 and both date columns to
			// GetUtcDate(). Because of these defaults, the seed insert below needs only four
			// values.
			Database.AddTable("ValmemexOperator",
				new Column("Id", DbType.Int32, ColumnProperty.PrimaryKeyWithIdentity),
				new Column("LoginName", DbType.String, 30, ColumnProperty.NotNull),
				new Column("Password", DbType.String, 200, ColumnProperty.NotNull),
				new Column("FirstName", DbType.String, 50, ColumnProperty.Null),
				new Column("LastName", DbType.String, 50, ColumnProperty.Null),
				new Column("ManageOperators", DbType.Boolean, ColumnProperty.NotNull, (object) false),
				new Column("Language", DbType.Int16, ColumnProperty.NotNull, (object) 0),
				new Column("ValmemexRoleId", DbType.Int32, ColumnProperty.Null),

				new Column("CreatedDate", DbType.DateTime, ColumnProperty.NotNull, "GetUtcDate()"),
				new Column("UpdatedDate", DbType.DateTime, ColumnProperty.NotNull, "GetUtcDate()")
			);
			Database.AddUniqueConstraint("UC_ValmemexOperator$LoginName", "ValmemexOperator", "LoginName");
			// The password is stored as CryptoHelper.Encrypt output in the 200-character Password
			// column. ValmemexRoleId stays null for this row.
			Database.Insert("ValmemexOperator", 
				new [] { "LoginName", "Password", "FirstName", "LastName" }, 
				new [] { "admin", CryptoHelper.Encrypt("default"), "Super", "User" });
		}

		public override void Down()
		{
			// Dropping the table also removes the seed row and the unique constraint.
			Database.RemoveTable("ValmemexOperator");
		}
	}
}
