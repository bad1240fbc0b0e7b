/*
 * Opens report windows from the main form, each built the same way: show a wait cursor, set up a
 * ReportViewerForm with the browsable level, the current panel and a localized report name, bind
 * its data, then show it owned by this form and restore the cursor. Data comes from a fresh
 * NHibernate session for the history and activity reports, from the property grid's selected
 * object, or from a list the caller passes in. The summary report first flattens that list into
 * ReportingSummary rows.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Ixdalin.MAP.Communication;
using Ixdalin.MAP.Communication.Common;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.VALMEMEX.Reporting;
using NHibernate.Linq;
using ReportViewerForm = Ixdalin.VALMEMEX.Reporting.ReportViewerForm;
using Ixdalin.Utilities;
using Syncfusion.Windows.Forms.Tools;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class MainWinForm : RibbonForm
    {
        /// <summary>
        /// Lists events for the current panel only, since the DAO is queried with that panel's Id.
        /// </summary>
        private void ShowAllPanelHistoryReport()
        {
            this.Cursor = Cursors.WaitCursor;

            ReportViewerForm reportViewer = new ReportViewerForm();
            reportViewer.BrowsableLevel = Program.ApplicationOverrides.BrowsableLevel;
            reportViewer.Panel = ValmemexSession.CurrentPanel;
            reportViewer.ReportFileName = "AllPanelHistory.rpt";
            // Called after ReportFileName is assigned, so the file name is already set when the
            // viewer is prepared.
            reportViewer.SetReportViewer(string.Empty);
            reportViewer.ReportName = Program.ResourceManager.GetString("AllPanelHistoryReportName");

            // The session is disposed when this block ends, so the events are loaded and handed to
            // the viewer inside it.
            using (NHibernate.ISession session = NHibernateSessionManager.Instance.GetNewSession())
            {
                List<PanelEvent> panelEvents = (new NHibernateDaoFactory()).GetPanelEventDao().
                    GetOnePanelsEventsAfterPanelEventId(session, ValmemexSession.CurrentPanel.Id, -1);


                reportViewer.SetDataSource(panelEvents);
            }

            reportViewer.DisplayGroupTree = false;
            reportViewer.Show(this);

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The DAO call takes no panel id, so this query is not limited to the current panel, even
        /// though Panel is still set on the viewer.
        /// </summary>
        private void ShowActivityEventsReport()
        {
            this.Cursor = Cursors.WaitCursor;

            ReportViewerForm reportViewer = new ReportViewerForm();
            reportViewer.BrowsableLevel = Program.ApplicationOverrides.BrowsableLevel;
            reportViewer.Panel = ValmemexSession.CurrentPanel;
            reportViewer.ReportFileName = "ActivityEvents.rpt";
            reportViewer.SetReportViewer(string.Empty);
            reportViewer.ReportName = Program.ResourceManager.GetString("ActivityEventsReportName");

            using (NHibernate.ISession session = NHibernateSessionManager.Instance.GetNewSession())
            {
                IList activityLogs = (new Persistence.NHibernateDaoFactory()).GetActivityLogDao().
                    GetAllActivityAfterActivityId(session, -1);

                reportViewer.SetDataSource(activityLogs);
            }

            reportViewer.DisplayGroupTree = false;
            reportViewer.Show(this);

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Neither ReportFileName nor SetReportViewer is used here. The viewer is bound directly to
        /// whatever object the property grid currently shows, and the group tree stays hidden.
        /// </summary>
        private void ShowPanelDetailsReport()
        {
            this.Cursor = Cursors.WaitCursor;

            ReportViewerForm reportViewer = new ReportViewerForm();
            reportViewer.BrowsableLevel = Program.ApplicationOverrides.BrowsableLevel;
            reportViewer.Panel = ValmemexSession.CurrentPanel;
            reportViewer.ReportName = Program.ResourceManager.GetString("PanelDetailsReportName");

            reportViewer.SetDataSource(m_PropertyPageView.PropGrid.SelectedObject);

            reportViewer.DisplayGroupTree = false;
            reportViewer.Show(this);

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// An overload that takes several objects and hands them to LoadPanelDetailsReport instead
        /// of SetDataSource. Unlike the single-object version, it shows the group tree.
        /// </summary>
        private void ShowPanelDetailsReport(List<object> objects)
        {
            this.Cursor = Cursors.WaitCursor;

            ReportViewerForm reportViewer = new ReportViewerForm();
            reportViewer.BrowsableLevel = Program.ApplicationOverrides.BrowsableLevel;
            reportViewer.Panel = ValmemexSession.CurrentPanel;
            reportViewer.ReportName = Program.ResourceManager.GetString("PanelDetailsReportName");

            reportViewer.LoadPanelDetailsReport(objects);

            reportViewer.DisplayGroupTree = true;
            reportViewer.Show(this);

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Each object is expanded through GetReportingSummaryList and the results are joined in
        /// input order. For example, two objects giving 3 and 2 rows bind 5 rows. An empty list
        /// binds an empty data source.
        /// </summary>
        private void ShowPanelSummaryReport(List<object> objects)
        {
            this.Cursor = Cursors.WaitCursor;

            List<Ixdalin.VALMEMEX.Reporting.ReportingSummary> reportingSummaryList = new List<Ixdalin.VALMEMEX.Reporting.ReportingSummary>();

            foreach (object o in objects)
            {
                reportingSummaryList.AddRange(GetReportingSummaryList(o));
            }

            {
                ReportViewerForm reportViewer = new ReportViewerForm();
                reportViewer.BrowsableLevel = Program.ApplicationOverrides.BrowsableLevel;
                reportViewer.ReportFileName = "PanelSummary.rpt";
                reportViewer.SetReportViewer(string.Empty);
                reportViewer.ReportName = Program.ResourceManager.GetString("PanelSummaryReportName");
                // Panel is set after the data is built, but before SetDataSource, as in the other
                // reports.
                reportViewer.Panel = ValmemexSession.CurrentPanel;
                reportViewer.SetDataSource(reportingSummaryList);
                reportViewer.DisplayGroupTree = true;

                reportViewer.Show(this);
                this.Cursor = Cursors.Default;
            }
        }
    }
}
