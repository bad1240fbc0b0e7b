using System.Collections.Generic;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Domain.DataInterfaces;
using NHibernate;

namespace Ixdalin.VALMEMEX.Persistence
{
    /// <summary>
    /// Reads the history summary of every panel (view PanelEventSummary).
    /// </summary>
    public class PanelEventSummaryDao : IPanelEventSummaryDao
    {
        public List<PanelEventSummary> GetAllPanelEventSummaries(ISession session)
        {
            return new List<PanelEventSummary>(session.CreateCriteria(typeof(PanelEventSummary)).List<PanelEventSummary>());
        }
    }
}
