/*
 * Hands out each data access interface through its own getter, so callers reach panels, events,
 * operators, roles, logs and database version data through interfaces alone.
 */
namespace Ixdalin.VALMEMEX.Domain.DataInterfaces
{
    public interface IDaoFactory
    {
        IPanelDao GetPanelDao();

        IPanelSummaryDao GetPanelSummaryDao();

        IActivityLogDao GetActivityLogDao();

        IPanelEventDao GetPanelEventDao();

        IValmemexOperatorDao GetValmemexOperatorDao();

        IValmemexRoleDao GetValmemexRoleDao();

        IPanelEventSummaryDao GetPanelEventSummaryDao();

        IDatabaseVersionDao GetDatabaseVersionDao();
    }
}
