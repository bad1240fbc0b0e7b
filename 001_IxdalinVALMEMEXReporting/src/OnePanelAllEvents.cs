using CrystalDecisions.CrystalReports.Engine;

namespace Ixdalin.VALMEMEX.Reporting
{
    /// <summary>
    /// The walk test history report: all events of one panel, shown through
    /// ReportViewerForm.ReportFileName = OnePanelAllEvents.ReportFilename.
    /// </summary>
    public class OnePanelAllEvents : ReportClass
    {
        /// <summary>
        /// The report file name the viewer form loads.
        /// </summary>
        public const string ReportFilename = "OnePanelAllEvents.rpt";

        /// <summary>
        /// The report definition is loaded from this fixed resource name, and assignments are
        /// ignored.
        /// </summary>
        public override string ResourceName
        {
            get { return ReportFilename; }
            set { /* Do nothing. The resource name for this report is fixed. */ }
        }
    }
}
