/*
 * Migration 77 redefines the PanelSummary view over MapPanel so that it also returns
 * PanelFirmwareVersion. Down restores the earlier column list.
 */
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
  [Migration(77)]
  public class ReCreateViewPanelSummary : Migration
  {
    public override void Up()
    {
      // The view is dropped first because create view fails if the name is already taken. This
      // step requires the view to exist.
      this.Database.ExecuteNonQuery("drop view PanelSummary");
      // { fn Now() } is an ODBC escape, so ServerTimestamp is computed each time the view is read.
      this.Database.ExecuteNonQuery(@"
create view PanelSummary
  as
select Id, Name, PanelFirmwareVersion , SerialNumber, CreatedDate, UpdatedDate, LockedByOperatorId, LockedByMachine, LockGuid, LockTimestamp, { fn Now() } AS ServerTimestamp
  from MapPanel");
    }

    /// <summary>
    /// Down drops the view and restores the definition of migration 56.
    /// </summary>
    public override void Down()
    {
      this.Database.ExecuteNonQuery("drop view PanelSummary");
      this.Database.ExecuteNonQuery(@"
create view PanelSummary
  as
select Id, Name, SerialNumber, CreatedDate, UpdatedDate, LockedByOperatorId, LockedByMachine, LockGuid, LockTimestamp, { fn Now() } AS ServerTimestamp
  from MapPanel");
    }
  }
}
