using Ixdalin.Utilities.Cryptography;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
	/// <summary>
	/// Add the CMS operator and its role.
	/// </summary>
	[Migration(61)]
    public class CMSOperator : Migration
	{
		/// <summary>
		/// Carries out the migration.
		/// </summary>
		public override void Up()
		{
            // create the operator

            Database.Insert("ValmemexOperator",
                            new[] { "LoginName", "Password", "FirstName", "LastName", "ManageOperators" },
                            new[] { "ACMSUser", 
                                    CryptoHelper.Encrypt("default"), 
                                    "CMS", 
                                    "User", 
                                    "false" } );

            // This role is granted every permission except CreateAccount and DeleteAccount. The
            // name ACMSRole is what the lookup below and the rollback search on, so it must stay
            // in step with them.
            Database.Insert("ValmemexRole",
				new[] {"Name", "BuiltinRole", "ViewAccount", "CreateAccount", "UpdateAccount", "DeleteAccount", 
                      "ConnectToPanel", "SendToPanel", "RetrieveFromPanel", "RunPanelDiagnostics", "MapCleanup", "UpdateFirmware", "ChangeValmemexPasscode" },
				new[] { "ACMSRole", "true", "true", "false", "true", "false", 
                        "true", "true", "true", "true", "true", "true", "true" } );


			// Only the role link is written back to the operator row created above.
			var columns = new[] { "ValmemexRoleId" };

			// Stays empty if the role lookup returns no row, and that empty string is then written
			// to ValmemexRoleId.
			var values = new[] { "" };

		    // get the id of the new role
		    var operatorReader = Database.Select("Id", "ValmemexRole", "Name = 'ACMSRole'");
            // Only the first matching row is taken; if several roles were named ACMSRole, which
            // one is linked depends on the order the database returns them.
            while (operatorReader.Read())
            {
                values[0] = operatorReader["Id"].ToString();
                break;
            }

		    // The reader is closed before the update so the connection is free to run the next
		    // command.
		    operatorReader.Close();

            // Links the operator to the role by login name, which must match the insert above.
            Database.Update("ValmemexOperator", columns, values, "LoginName = 'ACMSUser' ");
		}

		/// <summary>
		/// Rollback changes to the database.
		/// </summary>
		public override void Down()
		{
            // The operator is deleted before the role it refers to, so a reference from the
            // operator to the role never points at a missing row.
            Database.ExecuteNonQuery("Delete from ValmemexOperator where LoginName = 'ACMSUser'");
            Database.ExecuteNonQuery("Delete from ValmemexRole where Name = 'ACMSRole'");
		}
	}
}
