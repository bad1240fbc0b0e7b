// Stand-in for Crystal Reports (CrystalDecisions.Windows.Forms), which no registry serves: a plain report
// viewer. A tool strip (page buttons, print, group tree, ...), a page view whose "Main Report" tab shows the
// report's parameters above a list of its rows (a page at a time), a group tree and a status bar
// ("Current Page No.: n", "Total Page No.: n", "Zoom Factor: n%"). The tool strip is enabled once a report
// is shown; a print that fails is reported in a message box.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
    public enum ToolPanelViewType { None, GroupTree, ParameterPanel }

    public class ZoomEventArgs : EventArgs
    {
        public ZoomEventArgs(int newZoomFactor) { NewZoomFactor = newZoomFactor; }
        public int NewZoomFactor { get; private set; }
    }

    public class NavigateEventArgs : EventArgs
    {
        public NavigateEventArgs(int newPageNumber) { NewPageNumber = newPageNumber; }
        public int NewPageNumber { get; private set; }
    }

    /// <summary>The area that holds the report's tabs.</summary>
    public class PageView : Control
    {
    }

    public class CrystalReportViewer : UserControl
    {
        private const int RowsPerPage = 40;

        private readonly PageView m_PageView = new PageView { Dock = DockStyle.Fill };
        private readonly TreeView m_GroupTree = new TreeView { Dock = DockStyle.Left, Width = 180 };
        private readonly StatusBar m_StatusBar = new StatusBar { ShowPanels = true };
        private readonly ToolStrip m_ToolStrip = new ToolStrip();
        private readonly ToolStripButton[] m_Buttons = new ToolStripButton[12];
        private TabControl m_Tabs;
        private TextBox m_Header;
        private ListView m_List;
        private object m_ReportSource;
        private List<string[]> m_Rows = new List<string[]>();
        private int m_Page;
        private bool m_DisplayStatusBar = true;
        private ToolPanelViewType m_ToolPanelView = ToolPanelViewType.GroupTree;

        public event EventHandler<ZoomEventArgs> ViewZoom;
        public event EventHandler<NavigateEventArgs> Navigate;
        // The stand-in shows no drillable groups or subreport links, so these are never raised.
        public event EventHandler Drill;
        public event EventHandler DrillDownSubreport;

        public CrystalReportViewer()
        {
            foreach (string text in new[] { "Current Page No.: 0", "Total Page No.: 0", "Zoom Factor: 100%" })
            {
                m_StatusBar.Panels.Add(new StatusBarPanel { Text = text, Width = 160 });
            }

            // The image index tells the buttons apart: 0 first page ... 11 find text.
            string[] names = { "First Page", "Previous Page", "Next Page", "Last Page", "Go to Page", "Close Current View",
                               "Print Report", "Refresh", "Export Report", "Toggle Group Tree", "Zoom", "Find Text" };
            // The Go to Page, Export Report, Zoom and Find Text buttons get no click action in
            // this stub, whereas the Crystal Reports viewer opens its export dialog from the
            // Export Report button.
            EventHandler[] actions = { (s, e) => ShowFirstPage(), (s, e) => ShowPreviousPage(), (s, e) => ShowNextPage(), (s, e) => ShowLastPage(),
                                       null, (s, e) => CloseView(), (s, e) => PrintReport(), (s, e) => RefreshReport(), null,
                                       (s, e) => ToolPanelView = ToolPanelView == ToolPanelViewType.GroupTree ? ToolPanelViewType.None : ToolPanelViewType.GroupTree,
                                       null, null };
            for (int i = 0; i < names.Length; i++)
            {
                m_Buttons[i] = new ToolStripButton(names[i]) { ImageIndex = i, ToolTipText = names[i] };
                if (actions[i] != null)
                {
                    m_Buttons[i].Click += actions[i];
                }
                m_ToolStrip.Items.Add(m_Buttons[i]);
            }

            m_GroupTree.AfterSelect += (s, e) =>
            {
                if (e.Node.Tag is int)
                {
                    SelectRow((int)e.Node.Tag);
                }
            };

            // Like the viewer it stands in for, it offers its commands only once it shows a report.
            m_ToolStrip.Enabled = false;

            Controls.Add(m_PageView);
            Controls.Add(m_GroupTree);
            Controls.Add(m_StatusBar);
            Controls.Add(m_ToolStrip);
        }

        public object ReportSource
        {
            get { return m_ReportSource; }
            set
            {
                m_ReportSource = value;
                if (IsHandleCreated)
                {
                    ShowReport();
                }
            }
        }

        public int ActiveViewIndex { get; set; }
        /// <summary>
        /// This stub only stores SelectionFormula and ViewTimeSelectionFormula; neither one filters
        /// the rows shown. The Crystal Reports viewer applies a record selection formula to the
        /// report's data.
        /// </summary>
        public string SelectionFormula { get; set; }
        public string ViewTimeSelectionFormula { get; set; }

        public bool DisplayStatusBar
        {
            get { return m_DisplayStatusBar; }
            set { m_DisplayStatusBar = value; m_StatusBar.Visible = value; }
        }

        public ToolPanelViewType ToolPanelView
        {
            get { return m_ToolPanelView; }
            set { m_ToolPanelView = value; m_GroupTree.Visible = value != ToolPanelViewType.None; }
        }

        public bool ShowGotoPageButton
        {
            get { return m_Buttons[4].Visible; }
            set { m_Buttons[4].Visible = value; }
        }

        public bool ShowRefreshButton
        {
            get { return m_Buttons[7].Visible; }
            set { m_Buttons[7].Visible = value; }
        }

        public bool ShowExportButton
        {
            get { return m_Buttons[8].Visible; }
            set { m_Buttons[8].Visible = value; }
        }

        public bool ShowTextSearchButton
        {
            get { return m_Buttons[11].Visible; }
            set { m_Buttons[11].Visible = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            ShowReport();
            base.OnLoad(e);
        }

        /// <summary>Reads the report's parameters and rows again and shows the first page.</summary>
        public void RefreshReport()
        {
            ShowReport();
        }

        private void ShowReport()
        {
            ReportDocument report = m_ReportSource as ReportDocument;
            if (report == null)
            {
                return;
            }
            if (m_Tabs == null)
            {
                m_Tabs = new TabControl { Dock = DockStyle.Fill };
                m_PageView.Controls.Add(m_Tabs);
                m_Header = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Top, Height = 90, ScrollBars = ScrollBars.Vertical };
                m_List = new ListView { View = View.Details, Dock = DockStyle.Fill, FullRowSelect = true, GridLines = true, HideSelection = false };
                TabPage page = new TabPage("Main Report");
                page.Controls.Add(m_List);
                page.Controls.Add(m_Header);
                m_Tabs.TabPages.Add(page);
            }

            m_Header.Text = string.Join(Environment.NewLine, report.GetParameterLines());
            m_Rows = report.GetRows();
            m_List.Columns.Clear();
            foreach (string heading in report.GetHeadings())
            {
                m_List.Columns.Add(heading, 120);
            }

            m_GroupTree.Nodes.Clear();
            TreeNode root = m_GroupTree.Nodes.Add(report.Name ?? string.Empty);
            for (int i = 0; i < m_Rows.Count; i++)
            {
                if (m_Rows[i].Length > 0 && (i == 0 || m_Rows[i][0] != m_Rows[i - 1][0]))
                {
                    root.Nodes.Add(new TreeNode(m_Rows[i][0]) { Tag = i });
                }
            }
            root.Expand();

            m_Page = 0;
            ShowPage(1);
            m_ToolStrip.Enabled = true;
        }

        private int PageCount
        {
            get { return Math.Max(1, (m_Rows.Count + RowsPerPage - 1) / RowsPerPage); }
        }

        private void ShowPage(int pageNumber)
        {
            if (m_List == null)
            {
                return;
            }
            m_Page = Math.Max(1, Math.Min(pageNumber, PageCount));
            m_List.BeginUpdate();
            m_List.Items.Clear();
            foreach (string[] row in m_Rows.Skip((m_Page - 1) * RowsPerPage).Take(RowsPerPage))
            {
                m_List.Items.Add(new ListViewItem(row));
            }
            m_List.EndUpdate();
            m_StatusBar.Panels[0].Text = "Current Page No.: " + m_Page;
            m_StatusBar.Panels[1].Text = "Total Page No.: " + PageCount;
        }

        private void SelectRow(int row)
        {
            ShowNthPage(row / RowsPerPage + 1);
            ListViewItem item = m_List.Items[row % RowsPerPage];
            item.Selected = true;
            item.EnsureVisible();
        }

        public virtual void ShowNthPage(int pageNumber)
        {
            ShowPage(pageNumber);
            if (Navigate != null)
            {
                Navigate(this, new NavigateEventArgs(m_Page));
            }
        }

        public void ShowFirstPage() { ShowNthPage(1); }
        public void ShowPreviousPage() { ShowNthPage(m_Page - 1); }
        public void ShowNextPage() { ShowNthPage(m_Page + 1); }
        public void ShowLastPage() { ShowNthPage(PageCount); }

        /// <summary>Finds the next row, after the one selected, that holds the text; shows and selects it.</summary>
        public virtual bool SearchForText(string text)
        {
            if (m_List == null || string.IsNullOrEmpty(text))
            {
                return false;
            }
            int start = m_List.SelectedIndices.Count > 0 ? (m_Page - 1) * RowsPerPage + m_List.SelectedIndices[0] + 1 : 0;
            for (int i = start; i < m_Rows.Count; i++)
            {
                if (m_Rows[i].Any(cell => cell.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0))
                {
                    SelectRow(i);
                    return true;
                }
            }
            return false;
        }

        /// <summary>Zooms the listing; 1 stands for page width and 2 for whole page, other values are percents.</summary>
        public void Zoom(int zoomFactor)
        {
            string text = zoomFactor == 1 ? "Page Width" : zoomFactor == 2 ? "Whole Page" : zoomFactor + "%";
            if (m_List != null)
            {
                // Zoom here only rescales the font of the row list and resizes its columns. The
                // Crystal Reports viewer rescales the rendered report page instead.
                m_List.Font = new Font(Font.FontFamily, Font.Size * (zoomFactor > 2 ? zoomFactor : 100) / 100f);
                if (zoomFactor <= 2)
                {
                    m_List.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                }
            }
            m_StatusBar.Panels[2].Text = "Zoom Factor: " + text;
            if (ViewZoom != null)
            {
                ViewZoom(this, new ZoomEventArgs(zoomFactor));
            }
        }

        private void CloseView()
        {
            if (m_Tabs != null && m_Tabs.SelectedIndex > 0)
            {
                m_Tabs.TabPages.RemoveAt(m_Tabs.SelectedIndex);
            }
        }

        /// <summary>Prints the report's text lines on the printer chosen in the print dialog.</summary>
        public void PrintReport()
        {
            // This stub prints the report's plain text lines, one per line at the control's font.
            // Crystal Reports prints the formatted report pages.
            ReportDocument report = m_ReportSource as ReportDocument;
            if (report == null)
            {
                return;
            }
            List<string> lines = report.GetTextLines("   ");
            using (PrintDocument document = new PrintDocument())
            using (PrintDialog dialog = new PrintDialog { Document = document })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                int next = 0;
                document.PrintPage += (s, e) =>
                {
                    float y = e.MarginBounds.Top;
                    while (next < lines.Count && y < e.MarginBounds.Bottom)
                    {
                        e.Graphics.DrawString(lines[next++], Font, Brushes.Black, e.MarginBounds.Left, y);
                        y += Font.GetHeight(e.Graphics);
                    }
                    e.HasMorePages = next < lines.Count;
                };
                try
                {
                    document.Print();
                }
                catch (Exception ex)
                {
                    // A failed print (no printer, say) is reported to the user; the viewer goes on.
                    MessageBox.Show(this, ex.Message, "Print Report", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
