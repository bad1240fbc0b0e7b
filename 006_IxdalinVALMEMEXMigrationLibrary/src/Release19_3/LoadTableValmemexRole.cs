using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary.Release19_3
{
	/// <summary>
	/// Insert standard roles into the VALMEMEX role table.
	/// </summary>
    [Migration(54)]
	public class LoadTableValmemexRole : Migration
	{
		/// <summary>
		/// Carries out the migration.
		/// </summary>
		public override void Up()
		{
			// ---------------------------------------------------------------------------
            Database.Insert("ValmemexRole",
                            new string[] { "Name", "BuiltinRole", "ViewAccount" },
                            new string[] { "View Only", "true", "true" });

            // The two built-in roles differ only in scope: View Only sets just ViewAccount, while
            // All Actions sets every permission column listed here. Columns left out take whatever
            // default the ValmemexRole table defines.
            Database.Insert("ValmemexRole",
                            new string[] { "Name", "BuiltinRole", "ViewAccount", "CreateAccount", "UpdateAccount", "DeleteAccount", 
                                            "ConnectToPanel", "SendToPanel", "RetrieveFromPanel", "RunPanelDiagnostics", 
                                            "MapCleanup", "UpdateFirmware", "ChangeValmemexPasscode" },
                            new string[] { "All Actions", "true", "true", "true", "true", "true", 
                                            "true", "true", "true", "true", "true", "true", "true" });
            
			// ---------------------------------------------------------------------------
		}

		/// <summary>
		/// Rollback changes to the database.
		/// </summary>
		public override void Down()
		{
            // Rollback empties the whole role table, not only the two rows inserted above, so
            // roles added later by other migrations or by users are removed too.
            Database.ExecuteNonQuery("delete from ValmemexRole");
		}
	}
}
