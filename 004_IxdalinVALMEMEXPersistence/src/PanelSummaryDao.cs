using System;
using System.Collections.Generic;
using System.Linq;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Domain.DataInterfaces;
using NHibernate;
using NHibernate.Criterion;

namespace Ixdalin.VALMEMEX.Persistence
{
    /// <summary>
    /// Does not derive from GenericDao, so only these read methods exist for summaries.
    /// </summary>
    public class PanelSummaryDao: IPanelSummaryDao
    {

        /// <summary>
        /// Retrieves all panel summaries from the Persitence layer.
        /// </summary>
        /// <param name="session">The NHibernate Session to use.</param>
        /// <returns>
        /// An ILlist containing the PanelSummary classes return.
        /// </returns>
        public List<PanelSummary> GetAllPanels(ISession session)
        {
            IQuery query = session.GetNamedQuery("GetPanels");
            return query.List<PanelSummary>() as List<PanelSummary>;
        }

        /// <summary>
        /// Uses a criteria query to retrieve panel summary objects whose configuration name starts
        /// with the given input string.
        /// </summary>
        /// <param name="session">NHibernate Session object.</param>
        /// <param name="matchName">String to match.</param>
        /// <returns>
        /// An ILlist containing the PanelSummary classes return.
        /// </returns>
        public List<PanelSummary> GetByPanelConfigurationsNamesStartsWith( ISession session, String matchName )
        {
            // The match text is escaped with backslash before the like, so % and _ typed by a user
            // match literally; MatchMode.Start makes it a prefix search, and an empty string
            // matches every name.
            return session.CreateCriteria(typeof(PanelSummary))
                .Add(new EscapedLikeExpression("PanelConfigurationName", 
                    SqlHelper.EscapeSqlString(matchName, "\\"), MatchMode.Start))
                .List<PanelSummary>() as List<PanelSummary>;
        }

        /// <summary>
        /// Uses the GetPanelSummaryByName query to retrieve the Panel Summary object
        /// with the Panel Configuration Name given.
        /// </summary>
        /// <param name="session">NHibernate Session object.</param>
        /// <param name="name">Name to use.</param>
        /// <returns>The Panel Summary object.</returns>
        public PanelSummary GetByPanelConfigurationName(ISession session, String name)
        {
            IQuery query = session.GetNamedQuery("GetPanelSummaryByName");
            // Bound as ANSI text so the parameter type matches a varchar column; UniqueResult
            // throws if more than one summary has this name and gives null if none does.
            query.SetAnsiString("MatchName", name);
            return query.UniqueResult() as PanelSummary;
        }

    }
}
