/*
 * Looks up PanelSummary records through a caller's session: all panels, panels whose configuration
 * name starts with a prefix, or one exact configuration name.
 */
using NHibernate;
using System.Collections.Generic;

namespace Ixdalin.VALMEMEX.Domain.DataInterfaces
{
    public interface IPanelSummaryDao
    {
        List<PanelSummary> GetAllPanels(ISession session);

        List<PanelSummary> GetByPanelConfigurationsNamesStartsWith(ISession session, string matchName);

        PanelSummary GetByPanelConfigurationName(ISession session, string name);
    }
}
