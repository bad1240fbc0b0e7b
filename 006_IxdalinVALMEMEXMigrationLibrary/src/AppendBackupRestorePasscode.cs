/*
 * Migration 144 has empty Up and Down methods, so applying or reverting it changes no schema.
 */
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(144)]
    public class AppendBackupRestorePasscode : Migration
    {
        public override void Up()
        {
        }

        public override void Down()
        {
        }
    }
}
