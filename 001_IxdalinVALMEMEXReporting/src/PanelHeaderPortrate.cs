using CrystalDecisions.CrystalReports.Engine;

namespace Ixdalin.VALMEMEX.Reporting
{
    /// <summary>
    /// The portrait panel header report that CachedPanelHeaderPortrate wraps.
    /// </summary>
    public class PanelHeaderPortrate : ReportClass
    {
        /// <summary>
        /// The report definition is loaded from this fixed resource name, and assignments are
        /// ignored.
        /// </summary>
        public override string ResourceName
        {
            get { return "PanelHeaderPortrate.rpt"; }
            set { /* Do nothing. The resource name for this report is fixed. */ }
        }
    }
}
