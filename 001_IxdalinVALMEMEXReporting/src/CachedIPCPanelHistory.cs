/*
 * Wraps the IPCPanelHistory report as a component implementing the Crystal Reports ICachedReport
 * interface. The cache asks CreateReport for a new report instance, and the property getters fix
 * the caching policy: the report is cacheable, database logon is not shared, and the default
 * timeout applies. The setters discard whatever is assigned, so neither a designer nor a caller
 * can change that policy.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;


namespace Ixdalin.VALMEMEX.Reporting
{
    /// <summary>
    /// Summary description for CachedIPCPanelHistory.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedIPCPanelHistory : Component, ICachedReport
    {
        public CachedIPCPanelHistory()
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            set { }
            get { return true; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            set { }
            get { return false; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual TimeSpan CacheTimeOut
        {
            set { }
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
        }

        /// <summary>
        /// Passing on this component's Site lets the new report see the same container and services
        /// as the component that created it.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            IPCPanelHistory rpt = new IPCPanelHistory();
            rpt.Site = Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // The default key is used
            string key = null;
            return key;
        }
    }
}
