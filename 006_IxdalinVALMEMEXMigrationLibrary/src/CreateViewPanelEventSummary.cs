/*
 * Migration 55 creates the PanelEventSummary view, which gives one row per MapPanel with its name,
 * first and last event time and event count. Down drops the view.
 */
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(55)]
    public class CreateViewPanelEventSummary : Migration
    {
        public override void Up()
        {
            // The left join keeps panels that have no events; for them count(pe.Id) gives 0 and
            // both dates are NULL. min(mp.Name) is needed only because rows are grouped by Id.
            Database.ExecuteNonQuery(@"
create view PanelEventSummary
as
select mp.Id AS PanelId, 
       min(mp.Name) AS PanelConfigurationName, 
       min(pe.EventTime) AS FirstHistoryEventDate, 
       max(pe.EventTime) AS LastHistoryEventDate, 
       count(pe.Id) AS EventCount
  from dbo.MapPanel AS mp left outer join
       dbo.PanelEvent AS pe ON mp.Id = pe.PanelId
 group by mp.Id");
        }

        public override void Down()
        {
            Database.ExecuteNonQuery("drop view PanelEventSummary");
        }
    }
}
