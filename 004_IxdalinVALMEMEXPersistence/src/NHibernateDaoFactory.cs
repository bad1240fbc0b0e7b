using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Domain.DataInterfaces;

namespace Ixdalin.VALMEMEX.Persistence
{
    /// <summary>
    /// Each call returns a new DAO instance, so callers never share DAO state; the session is
    /// always passed into each DAO method instead of held by it.
    /// </summary>
    public class NHibernateDaoFactory : IDaoFactory
    {
        #region IDaoFactory Members

        public IPanelDao GetPanelDao()
        {
            return new PanelDao();
        }

        public IPanelSummaryDao GetPanelSummaryDao()
        {
            return new PanelSummaryDao();
        }

        public IActivityLogDao GetActivityLogDao()
        {
            return new ActivityLogDao();
        }

        public IPanelEventDao GetPanelEventDao()
        {
            return new PanelEventDao();
        }

        public IValmemexOperatorDao GetValmemexOperatorDao()
        {
            return new ValmemexOperatorDao();
        }

        public IValmemexRoleDao GetValmemexRoleDao()
        {
            return new ValmemexRoleDao();
        }

        public IPanelEventSummaryDao GetPanelEventSummaryDao()
        {
            return new PanelEventSummaryDao();
        }
        /// <summary>
        /// Gets the database version dao.
        /// </summary>
        /// <returns></returns>
        public IDatabaseVersionDao GetDatabaseVersionDao()
        {
            return new DatabaseVersionDao();
            
        }

        /// <summary>
        /// Nested here so it is reachable as NHibernateDaoFactory.ValmemexRoleDao; it adds nothing
        /// beyond the generic DAO operations for ValmemexRole keyed by int.
        /// </summary>
        public class ValmemexRoleDao : GenericDao<ValmemexRole, int>, IValmemexRoleDao
        {

        }

        #endregion
    }
}
