using System;
using System.Windows.Forms;

namespace Ixdalin.VALMEMEX.Reporting
{
    /// <summary>
    /// Standalone entry point that opens an empty viewer with no panel, report or data source set.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();

            ReportViewerForm reportViewerForm = new ReportViewerForm();

            Application.Run(reportViewerForm);
        }
    }
}
