/*
 * Migration 53 ties ValmemexOperator.ValmemexRoleId to ValmemexRole.Id. The column is nullable, so
 * an operator without a role still satisfies the key.
 */
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(53)]
	public class CreateForeignKeysFromTableValmemexOperator: Migration 
	{
		public override void Up()
		{
			Database.AddForeignKey("FK_ValmemexOperator_ValmemexRole", "ValmemexOperator", "ValmemexRoleId", "ValmemexRole", "Id");
		}
		
		public override void Down()
		{
			Database.RemoveForeignKey("ValmemexOperator", "FK_ValmemexOperator_ValmemexRole");
		}
	}
}
