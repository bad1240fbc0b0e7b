/*
 * Migration 47 points OutputFunctionCollection.OutputDeviceId at Device.Id. This closes a loop
 * with Device.OutputFunctionCollectionId, which was added in migration 41.
 */
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(47)]
	public class CreateForeignKeysFromTableOutputFunctionCollection: Migration 
	{
		public override void Up()
		{
			Database.AddForeignKey("FK_OutputFunctionCollection_OutputDevice", "OutputFunctionCollection", "OutputDeviceId", "Device", "Id");
		}
		
		public override void Down()
		{
			Database.RemoveForeignKey("OutputFunctionCollection", "FK_OutputFunctionCollection_OutputDevice");
		}
	}
}
