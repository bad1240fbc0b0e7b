/*
 * Exposes a single query that lists all PanelEventSummary records through the caller's session.
 */
using System.Collections.Generic;

namespace Ixdalin.VALMEMEX.Domain.DataInterfaces
{
    public interface IPanelEventSummaryDao
    {
        List<PanelEventSummary> GetAllPanelEventSummaries(NHibernate.ISession session);
    }
}
