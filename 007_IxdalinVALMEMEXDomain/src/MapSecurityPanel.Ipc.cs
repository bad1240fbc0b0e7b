namespace Ixdalin.VALMEMEX.Domain
{
    public partial class MapSecurityPanel
    {
        /// <summary>
        /// When a panel gets its IP communicator on upgrade, the events it reports and reports in
        /// installer mode are reported over IP in the same way.
        /// </summary>
        private void AddLoggingEventsforIPC()
        {
            foreach (EventGroups eventGroups in EventGroupsListPP)
            {
                foreach (LoggingEvent loggingEvent in eventGroups.AllEventPP)
                {
                    loggingEvent.IsReportedForIPC = loggingEvent.IsReported;
                    loggingEvent.IsInstallerModeReportingForIPC = loggingEvent.IsInstallerModeReporting;
                }
            }
        }
    }
}
