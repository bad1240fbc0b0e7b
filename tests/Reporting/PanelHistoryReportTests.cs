/*
 * Drives the real report viewer form in-process through WinForms and Crystal Reports. A form is
 * built, given a panel and data, shown, and the message loop is pumped so the viewer's background
 * work settles. Its control tree is then searched for the list view, header text box and viewer,
 * and their text is checked. Two tests also export: one to an RTF file directly, one through the
 * viewer's Export button with dialogs answered by a timer. Each test closes its form in a finally
 * block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Reporting;
using Xunit;

namespace Ixdalin.VALMEMEX.Tests.Reporting
{
    /// <summary>
    /// The panel history report as the main window opens it (MainWinForm.AdminBackupAndReports.cs ShowPanelHistoryReport):
    /// the viewer form loads PanelHistory.rpt, takes the panel and its events, and shows them.
    /// </summary>
    public class PanelHistoryReportTests
    {
        /// <summary>
        /// The setters run in the same order as the main window's panel history report, and the
        /// form is returned already shown; the caller must close it.
        /// </summary>
        private static ReportViewerForm ShowPanelHistory(MapSecurityPanel panel, List<PanelEvent> events)
        {
            ReportViewerForm reportViewerForm = new ReportViewerForm();
            reportViewerForm.Panel = panel;
            reportViewerForm.ReportFileName = "PanelHistory.rpt";
            reportViewerForm.SetReportViewer(string.Empty);
            reportViewerForm.ReportName = "Panel History";
            reportViewerForm.SetDataSource(events);
            reportViewerForm.DisplayGroupTree = false;
            Show(reportViewerForm);
            return reportViewerForm;
        }

        /// <summary>Shows the form and lets the viewer's status bar thread finish before the test goes on.</summary>
        private static void Show(Form form)
        {
            // Thirty rounds of DoEvents with 10 ms sleeps pump queued messages for about 300 ms,
            // so work posted back to the UI thread is handled before the checks.
            form.Show();
            for (int i = 0; i < 30; i++)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        private static IEnumerable<Control> All(Control control)
        {
            // Depth-first listing: each child is followed by all its descendants. For a form
            // holding a panel that holds a button, the result is the panel, then the button.
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        [Fact]
        public void PanelHistoryShowsTheEventsWithThePanelHeaderAndExportsThem()
        {
            MapSecurityPanel panel = new MapSecurityPanel("Site A", DefaultSettingsSetTypes.Default);
            panel.Address.FirstAddressLine = "Main St 1";
            panel.Address.City = "Springfield";
            panel.Address.PostalCode = "12345";
            // The two events are 55 seconds apart, so the report must list "Burglary alarm" before
            // "Alarm reset".
            List<PanelEvent> events = new List<PanelEvent>
            {
                new PanelEvent(1, "0000000000001236", 7, "Burglary alarm", new DateTime(2026, 1, 2, 3, 4, 5), "1.2.3", "Point", "", "", "", ""),
                new PanelEvent(1, "0000000000001236", 8, "Alarm reset", new DateTime(2026, 1, 2, 3, 5, 0), "1.2.3", "User", "", "", "", ""),
            };

            ReportViewerForm form = ShowPanelHistory(panel, events);
            try
            {
                // Single fails the test if the form holds no list view or more than one.
                ListView rows = All(form).OfType<ListView>().Single();
                // Sub-item 2 holds the event description, and the order must match the input list.
                Assert.Equal(new[] { "Burglary alarm", "Alarm reset" }, rows.Items.Cast<ListViewItem>().Select(item => item.SubItems[2].Text));

                // The header is read from the form's only multiline text box.
                string header = All(form).OfType<TextBox>().Single(t => t.Multiline).Text;
                Assert.Contains("ReportName: Panel History", header);
                Assert.Contains("ConfigurationNameValue: Site A", header);
                // The two address lines are joined by a line break, and city and postal code by a
                // comma and a space.
                Assert.Contains("AddressValue: Main St 1" + Environment.NewLine + "Springfield, 12345", header);

                // The export as IxdalinReportViewer's export button does it, to an RTF file.
                ReportDocument report = (ReportDocument)All(form).OfType<IxdalinReportViewer>().Single().ReportSource;
                // The fixed name in the temp folder is overwritten on each run.
                string fileName = Path.Combine(Path.GetTempPath(), "PanelHistoryReportTests.rtf");
                report.ExportOptions.ExportFormatType = ExportFormatType.RichText;
                DiskFileDestinationOptions diskFileDestinationOptions = new DiskFileDestinationOptions();
                diskFileDestinationOptions.DiskFileName = fileName;
                report.ExportOptions.ExportDestinationType = ExportDestinationType.DiskFile;
                report.ExportOptions.ExportDestinationOptions = diskFileDestinationOptions;
                // The export writes the file synchronously, so it can be read straight away.
                report.Export();
                string exported = File.ReadAllText(fileName);
                Assert.True(exported.IndexOf("Burglary alarm") < exported.IndexOf("Alarm reset"));
                Assert.Contains("Site A", exported);
            }
            finally
            {
                form.Close();
            }
        }

        /// <summary>IxdalinReportViewer's Export item, to a file held open elsewhere: the failure is shown, not the exported message, and the cursor is restored.</summary>
        [Fact]
        public void ExportToALockedFileShowsTheFailureAndRestoresTheCursor()
        {
            // An empty event list is enough here, because only the export path and its messages
            // are exercised.
            ReportViewerForm form = ShowPanelHistory(new MapSecurityPanel("Site A", DefaultSettingsSetTypes.Default), new List<PanelEvent>());
            IxdalinReportViewer viewer = All(form).OfType<IxdalinReportViewer>().Single();
            string fileName = Path.Combine(Path.GetTempPath(), "PanelHistoryReportTests.pdf");
            List<string> shown = new List<string>();
            try
            {
                // FileShare.None keeps the file locked for the whole block, so the viewer's write
                // to it fails.
                using (new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
                using (Timer answer = new Timer { Interval = 100 })
                {
                    // answers the save dialog with the file, its overwrite prompt and the viewer's message with OK
                    answer.Tick += (sender, e) =>
                    {
                        // A WinForms Timer ticks on the UI thread while the modal dialogs pump
                        // messages, so each tick acts on the most recently opened modal form.
                        Form open = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                        // The application's own message box holds its text in a RichTextBox, which
                        // is recorded before closing the box with OK.
                        if (open is Ixdalin.VALMEMEX.Domain.MessageBox)
                        {
                            shown.Add(All(open).OfType<RichTextBox>().Single().Text.Trim());
                            open.DialogResult = DialogResult.OK;
                        }
                        else if (open != null)
                        {
                            // Any other modal form is treated as a file dialog: its editable combo
                            // boxes get the locked file's name.
                            All(open).OfType<ComboBox>().Where(c => c.DropDownStyle == ComboBoxStyle.DropDown).ToList().ForEach(c => c.Text = fileName);
                            // BeginInvoke queues the accept click until the tick handler has
                            // returned, so the dialog closes from its own message loop.
                            open.BeginInvoke((MethodInvoker)open.AcceptButton.PerformClick);
                        }
                    };
                    answer.Start();
                    // The tool strip item with image index 8 is clicked; PerformClick returns only
                    // after every dialog it opened has been answered.
                    All(viewer).OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().First(item => item.ImageIndex == 8).PerformClick();
                }
                // Assert.Single requires exactly one message, and it must not be the
                // export-completed text.
                Assert.NotEqual(GlobalizedResourceManager.GetString("ExportReportCompletedInfoText"), Assert.Single(shown));
                // The viewer's cursor must be back to the default after the failure.
                Assert.Equal(Cursors.Default, viewer.Cursor);
            }
            finally
            {
                form.Close();
                // The file is deleted after the stream has closed, when it is no longer locked.
                File.Delete(fileName);
            }
        }

        /// <summary>
        /// The panel details report of the object selected in the properties (MainWinForm.ShowReports.cs
        /// ShowPanelDetailsReport): one row for each property the grid shows, in the object's section.
        /// </summary>
        [Fact]
        public void PanelDetailsListTheSelectedAreasPropertiesInTheAreasSection()
        {
            // The session panel and operator are set before the area is created and reported on.
            MapSecurityPanel panel = MapSecurityPanelFactory.MakePanel(MapSecurityPanelFactory.PanelType.WithEmptyLeafPorts, "Site A");
            ValmemexSession.CurrentPanel = panel;
            ValmemexSession.Operator = new ValmemexOperator("installer", "", default(OperatorPrinterLanguageTypes));
            Level2Area area = new Level2Area("[Lobby]", panel);

            ReportViewerForm form = new ReportViewerForm();
            form.Panel = panel;
            form.ReportName = "Panel Details";
            // Here the data source is an area object, not an event list.
            form.SetDataSource(area);
            form.DisplayGroupTree = false;
            Show(form);
            try
            {
                ListView rows = All(form).OfType<ListView>().Single();
                // Each row becomes an array of its cell texts so columns can be checked by index.
                List<string[]> cells = rows.Items.Cast<ListViewItem>().Select(item => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text).ToArray()).ToList();
                Assert.NotEmpty(cells);
                // Every row must be in the areas section, named by the localized resource string.
                Assert.All(cells, row => Assert.Equal(GlobalizedResourceManager.GetString("AreasReportingSectionName"), row[0]));
                // The sixth cell of at least one row must show the area's name.
                Assert.Contains(cells, row => row[5] == "[Lobby]");
            }
            finally
            {
                form.Close();
            }
        }

        /// <summary>
        /// A viewer closed while its report's page count is not yet final ("1+" pages, which the viewer
        /// polls for on a thread of its own) closes without error.
        /// </summary>
        [Fact]
        public void ViewerClosedBeforeItsPageCountIsFinalClosesCleanly()
        {
            ReportViewerForm form = new ReportViewerForm();
            // The viewer is found before the form is shown; the form creates it on construction.
            IxdalinReportViewer viewer = All(form).OfType<IxdalinReportViewer>().Single();
            // the viewer's own status bar, which it reads the page count from
            StatusBar pageCount = viewer.Controls.OfType<StatusBar>().First();
            // "1+" is set before Show, so the viewer starts while the count is still not final.
            pageCount.Panels[1].Text = "Total Page No.: 1+";
            Show(form);
            // Closing a form shown without a dialog disposes it and its child controls, and the
            // pumping that follows lets the viewer's thread see the close.
            form.Close();
            for (int i = 0; i < 30; i++)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            // The viewer must be disposed with the form.
            Assert.True(viewer.IsDisposed);
        }
    }
}
