/*
 * Migration 56 creates the PanelSummary view over MapPanel's identity, timestamp and lock columns,
 * and Down drops it.
 */
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(56)]
    public class CreateViewPanelSummary : Migration
    {
        public override void Up()
        {
            // The ODBC escape { fn Now() } adds the server's current time to each row as
            // ServerTimestamp, evaluated each time the view is queried.
            Database.ExecuteNonQuery(@"
create view PanelSummary
  as
select Id, Name, SerialNumber, CreatedDate, UpdatedDate, LockedByOperatorId, LockedByMachine, LockGuid, LockTimestamp, { fn Now() } AS ServerTimestamp
  from MapPanel");
        }

        public override void Down()
        {
            Database.ExecuteNonQuery("drop view PanelSummary");
        }
    }
}
