/*
 * Extends the Crystal Reports viewer with localized text and the program's own dialogs. The
 * constructor walks the viewer's child controls once. It hooks the page view so that tab pages get
 * a localized title and refresh the status bar, relabels the toolbar buttons, and swaps the
 * go-to-page, export and search buttons for clones that open this program's forms. It also
 * replaces the built-in status bar with a copy. The built-in bar stays as a hidden data source:
 * RefreshStatusBar reads its panels and writes localized text into the copy, either directly or
 * from a background thread that hands the work back to the UI thread.
 */
using System;
using System.Drawing.Printing;
using System.Text;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using System.Threading;
using System.Windows.Forms;
using Ixdalin.VALMEMEX.Domain;


namespace Ixdalin.VALMEMEX.Reporting
{
    /// <summary>
    ///  自定义的CristalReport的报表查看器。
    /// </summary>
    public class IxdalinReportViewer : CrystalReportViewer
    {
        #region 成员变量（工具栏、状态栏）

        // 工具栏
        private ToolStrip m_ToolStrip;

        // 状态栏。
        private StatusBar m_StatusBar;

        // 报表查看器中的原始状态栏。
        private StatusBar m_HiddenStatusBar;
        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public IxdalinReportViewer()
        {
            // Attaches the zoom, navigation, drill, subreport and load handlers that keep the
            // custom status bar in step with the viewer.
            InitializeEventHandlers();

            // 对控件进行处理自定义处理。
            foreach (Control control in this.Controls)
            {
                // 处理PageView控件。
                // 修改原始的主窗口的名称。
                if (control is PageView)
                {
                    PageView localPageView = control as PageView;
                    // The tab control does not exist yet when the constructor runs, so its
                    // handlers are attached when the page view adds it. Each tab added after that
                    // is checked for the built-in title, and selecting any tab refreshes the
                    // status bar through the background path.
                    localPageView.ControlAdded += (sender, e) =>
                    {
                        if (e.Control is TabControl)
                        {
                            TabControl localTabControl = e.Control as TabControl;
                            localTabControl.ControlAdded += (sender2, e2) =>
                            {
                                // Only a tab whose text exactly matches the built-in English title
                                // is renamed; other tabs keep their titles.
                                if (e2.Control.Text == "Main Report")
                                {
                                    e2.Control.Text = GlobalizedResourceManager.GetString("MainReportTabHeaderText");
                                }
                            };

                            localTabControl.Selected += (sender2, e2) =>
                            {
                                this.RefreshStatusBar(true);
                            };
                        }
                    };
                }
                else if (control is ToolStrip)
                {
                    m_ToolStrip = control as ToolStrip;
                    // The loop walks from the last item to the first because clones are inserted
                    // at the current index. Inserting at i moves the original and every later item
                    // up by one, so a backward loop never reaches a clone or revisits a shifted
                    // original.
                    for (int i = m_ToolStrip.Items.Count - 1; i >= 0; i--)
                    {
                        ToolStripItem item = m_ToolStrip.Items[i];
                        // Buttons are recognized by image index, 0 to 11, in the order given by
                        // the case comments. An item with any other index is left as it is.
                        switch (item.ImageIndex)
                        {
                            case 0: // First Page.
                                item.ToolTipText = GlobalizedResourceManager.GetString("ReportGoToFirstPageToolTipText");
                                break;
                            case 1: // Previous Page.
                                item.ToolTipText = GlobalizedResourceManager.GetString("ReportGoToPreviousPageToolTipText");
                                break;
                            case 2: // Next Page.
                                item.ToolTipText = GlobalizedResourceManager.GetString("ReportGoToNextPageToolTipText");
                                break;
                            case 3: // Last Page.
                                item.ToolTipText = GlobalizedResourceManager.GetString("ReportGoToLastPageToolTipText");
                                break;
                            case 4: // Go To Page.
                                item.ToolTipText = GlobalizedResourceManager.GetString("ReportGoToPageToolTipText");
                                // The clone is inserted at the original's position. Turning
                                // ShowGotoPageButton off hides the viewer's own button, while the
                                // clone stays visible and opens GoToPageForm on click.
                                ToolStripItem localGotoPageItem = CloneToolStripItem(item);
                                m_ToolStrip.Items.Insert(i, localGotoPageItem);
                                base.ShowGotoPageButton = false;
                                localGotoPageItem.Click += (sender, e) =>
                                {
                                    using (GoToPageForm localForm = new GoToPageForm(this))
                                    {
                                        localForm.ShowDialog(this);
                                    }
                                };
                                break;
                            case 5: // Close Current View.
                                item.ToolTipText = GlobalizedResourceManager.GetString("ReportCloseCurrentViewToolTipText");
                                // The close-view button keeps its own action; this extra handler
                                // performs a direct, same-thread status refresh on each click.
                                item.Click += (sender, e) =>
                                {
                                    this.RefreshStatusBar();
                                };
                                break;
                            case 6: // Print.
                                item.ToolTipText = GlobalizedResourceManager.GetString("ReportPrintToolTipText");
                                break;
                            // The refresh button keeps the viewer's own tooltip and behaviour.
                            case 7: // Refresh.
                                break;
                            case 8: // Export.
                                item.ToolTipText = GlobalizedResourceManager.GetString("ReportExportToolTipText");
                                // Export works like go-to-page: a clone with its own handler takes
                                // the place of the viewer's export button, which ShowExportButton
                                // hides.
                                ToolStripItem exportItem = CloneToolStripItem(item);
                                m_ToolStrip.Items.Insert(i, exportItem);
                                base.ShowExportButton = false;
                                exportItem.Click += (sender, e) =>
                                {
                                    using (SaveFileDialog dialog = new SaveFileDialog())
                                    {
                                        dialog.Title = GlobalizedResourceManager.GetString("ExportReportTitle");
                                        // The four filter entries follow the same order as the
                                        // 1-based FilterIndex cases below. For example, choosing
                                        // the second entry gives FilterIndex 2 and an Excel
                                        // export.
                                        dialog.Filter = string.Format("{0} (*.pdf)|*.pdf|{1} (*.xls)|*.xls|{2} (*.doc)|*.doc|{3} (*.rtf)|*.rtf",
                                            GlobalizedResourceManager.GetString("ExportTypes.AdobeAcrobat"),
                                            GlobalizedResourceManager.GetString("ExportTypes.MicrosoftExcel"),
                                            GlobalizedResourceManager.GetString("ExportTypes.MicrosoftWord"),
                                            GlobalizedResourceManager.GetString("ExportTypes.RichTextFormat"));
                                        // Index 1 preselects PDF, the first entry.
                                        dialog.FilterIndex = 1;
                                        if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                                        {
                                            this.Cursor = Cursors.WaitCursor;
                                            // Format and destination are written into the
                                            // document's ExportOptions on every export, so the
                                            // latest dialog choice replaces any earlier one.
                                            ReportDocument report = this.ReportSource as ReportDocument;
                                            switch (dialog.FilterIndex)
                                            {
                                                case 1: // pdf.
                                                    report.ExportOptions.ExportFormatType = ExportFormatType.PortableDocFormat;
                                                    break;
                                                case 2: // excel.
                                                    report.ExportOptions.ExportFormatType = ExportFormatType.Excel;
                                                    break;
                                                case 3: // word.
                                                    report.ExportOptions.ExportFormatType = ExportFormatType.WordForWindows;
                                                    break;
                                                case 4: // rtf.
                                                    report.ExportOptions.ExportFormatType = ExportFormatType.RichText;
                                                    break;
                                            }

                                            // The export is written as a file on disk at the path
                                            // chosen in the dialog.
                                            DiskFileDestinationOptions diskFileDestinationOptions = new DiskFileDestinationOptions();
                                            diskFileDestinationOptions.DiskFileName = dialog.FileName;
                                            report.ExportOptions.ExportDestinationType = ExportDestinationType.DiskFile;
                                            report.ExportOptions.ExportDestinationOptions = diskFileDestinationOptions;
                                            try
                                            {
                                                report.Export();
                                            }
                                            catch (Exception ex)
                                            {
                                                // On failure, the cursor is restored before the
                                                // error message is shown, and the return skips the
                                                // completion message.
                                                this.Cursor = Cursors.Default;
                                                new Domain.MessageBox().Show(this, ex.Message, GlobalizedResourceManager.GetString("ExportReportTitle"),
                                                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                                                return;
                                            }
                                            // The completion message is shown only after Export
                                            // returns without throwing.
                                            this.Cursor = Cursors.Default;
                                            Domain.MessageBox messageBox = new Domain.MessageBox();
                                            messageBox.Show(this, GlobalizedResourceManager.GetString("ExportReportCompletedInfoText"),
                                                GlobalizedResourceManager.GetString("ExportReportTitle"), MessageBoxButtons.OK,
                                                MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                                        }
                                    }
                                };
                                break;
                            case 9: // Toggle Group Tree.
                                item.ToolTipText = GlobalizedResourceManager.GetString("ReportToggleGroupTreeToolTipText");
                                break;
                            case 10: // Zoom.
                                item.ToolTipText = GlobalizedResourceManager.GetString("ReportZoomToolTipText");
                                // The built-in zoom button is kept; ZoomForm is added as an extra
                                // click handler on it rather than replacing it with a clone.
                                item.Click += (sender, e) =>
                                {
                                    using (ZoomForm localForm = new ZoomForm(this))
                                    {
                                        localForm.ShowDialog(this);
                                    }
                                };
                                break;
                            case 11: // Search.
                                item.ToolTipText = GlobalizedResourceManager.GetString("ReportFindTextToolTipText");
                                // Search follows the same clone-and-hide pattern, with
                                // ShowTextSearchButton turned off and the clone opening
                                // TextSearchForm.
                                ToolStripItem searchItem = CloneToolStripItem(item);
                                m_ToolStrip.Items.Insert(i, searchItem);
                                base.ShowTextSearchButton = false;
                                searchItem.Click += (sender, e) =>
                                {
                                    using (TextSearchForm localForm = new TextSearchForm(this))
                                    {
                                        localForm.ShowDialog(this);
                                    }
                                };
                                break;
                        }
                    }
                }
                else if (control is StatusBar)
                {
                    // The built-in bar's panels are copied into a new bar, keeping the same count
                    // and order. Turning DisplayStatusBar off hides the original, but
                    // RefreshStatusBar keeps reading its text.
                    m_HiddenStatusBar = control as StatusBar;
                    m_StatusBar = new StatusBar();
                    m_StatusBar.Font = m_HiddenStatusBar.Font;
                    m_StatusBar.ShowPanels = true;
                    foreach (StatusBarPanel panel in m_HiddenStatusBar.Panels)
                    {
                        m_StatusBar.Panels.Add(CloneStatusBarPanel(panel));
                    }
                    base.DisplayStatusBar = false;
                }
            }
        
            // 添加自己定义的状态栏。
            this.Controls.Add(m_StatusBar);
        }
        #endregion

        #region 私有方法

        #region 事件处理函数

    
        /// <summary>
        /// 初始化事件处理函数。
        /// </summary>
        private void InitializeEventHandlers()
        {
            // Zoom factors 1 and 2 are shown by name as page width and whole page; any other value
            // is shown as a percentage, so 150 gives "150%". Only panel 2 changes here.
            base.ViewZoom += (source, e) =>
            {
                string zoomText = string.Format("{0}%", e.NewZoomFactor);
                if (e.NewZoomFactor == 1)
                {
                    zoomText = GlobalizedResourceManager.GetString("PageWidthToolStripItemText");
                }
                else if (e.NewZoomFactor == 2)
                {
                    zoomText = GlobalizedResourceManager.GetString("WholePageToolStripItemText");
                }
                m_StatusBar.Panels[2].Text = string.Format(GlobalizedResourceManager.GetString("ReportZoomFactorStatusText"), zoomText);
            };

            // Panel 0 gets the new page number straight from the event, with no need to read the
            // hidden bar.
            base.Navigate += (source, e) =>
            {
                m_StatusBar.Panels[0].Text = string.Format(GlobalizedResourceManager.GetString("ReportCurrentPageStatusText"), e.NewPageNumber);
            };

            // Drilling into a group or a subreport changes the view, so all three panels are
            // re-read through the background path.
            base.Drill += (source, e) =>
            {
                this.RefreshStatusBar(true);
            };

            base.DrillDownSubreport += (source, e) =>
            {
                this.RefreshStatusBar(true);
            };

            // The first refresh runs once the viewer has loaded, filling the copied panels with
            // localized text.
            this.Load += (sender, e) =>
            {
                this.RefreshStatusBar(true);
            };
        }
        

        /// <summary>
        /// 使用后台线程刷新状态栏。
        /// </summary>
        /// <param name="useBackgroundThread">是否使用后台线程的标识位。</param>
        private void RefreshStatusBar(bool useBackgroundThread)
        {
            // With the flag set, the hidden bar is read later, from a background thread. Because
            // IsBackground is set, that thread does not keep the process alive after the
            // application exits.
            if (useBackgroundThread)
            {
                // Use a thread to refresh the status bar.
                new Thread(() =>
                {
                    // A total of "1+" means the page count is not yet known, so the loop keeps
                    // refreshing until the hidden bar shows a final count or the viewer is closed.
                    // Any other text needs just one short wait before it is read.
                    if (m_HiddenStatusBar.Panels[1].Text.Split(':')[1].Trim() == "1+")
                    {
                        // Each pass calls RefreshStatusBar, which blocks on Invoke until the UI
                        // thread has copied the panels, so the pace of the loop is set by the UI
                        // thread.
                        while (this.IsHandleCreated && m_HiddenStatusBar.Panels[1].Text.Split(':')[1].Trim() == "1+")
                        {
                            this.RefreshStatusBar();
                        }
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(10);
                        this.RefreshStatusBar();
                    }
                }) { IsBackground = true }.Start();
            }
            else
            {
                // Directly call the RefreshStatusBar method.
                RefreshStatusBar();
            }
        }

        /// <summary>
        /// 刷新状态栏。
        /// </summary>
        private void RefreshStatusBar()
        {
            // The background thread reaches this method, so the work is marshalled to the UI
            // thread before any control is touched. A viewer closed meanwhile has no window left
            // and is not refreshed.
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new MethodInvoker(this.RefreshStatusBar));
                }
                catch (InvalidOperationException)
                {
                    // The viewer's window was destroyed before or while the call waited for it.
                }
            }
            else if (this.IsHandleCreated)
            {
                // Each hidden panel's text is split at ':' and element 1 is trimmed, so a panel
                // reading "X: 12" yields "12".
                string zoomFactor = m_HiddenStatusBar.Panels[2].Text.Split(':')[1].Trim();
                // The viewer's English names for the two special zoom modes are replaced with
                // localized text; a percentage passes through unchanged.
                if (zoomFactor == "Page Width")
                {
                    zoomFactor = GlobalizedResourceManager.GetString("PageWidthToolStripItemText");
                }
                else if (zoomFactor == "Whole Page")
                {
                    zoomFactor = GlobalizedResourceManager.GetString("WholePageToolStripItemText");
                }

                // Panels 0, 1 and 2 carry the current page, the total pages and the zoom, each
                // inserted into its localized template.
                m_StatusBar.Panels[0].Text = string.Format(GlobalizedResourceManager.GetString("ReportCurrentPageStatusText"), m_HiddenStatusBar.Panels[0].Text.Split(':')[1].Trim());
                m_StatusBar.Panels[1].Text = string.Format(GlobalizedResourceManager.GetString("ReportTotalPageStatusText"), m_HiddenStatusBar.Panels[1].Text.Split(':')[1].Trim());
                m_StatusBar.Panels[2].Text = string.Format(GlobalizedResourceManager.GetString("ReportZoomFactorStatusText"), zoomFactor);
            }
        }
        #endregion

        #region 工具

        /// <summary>
        /// 克隆工具栏按钮。
        /// </summary>
        /// <param name="originalItem">原工具栏按钮。</param>
        /// <returns>克隆出的工具栏按钮。</returns>
        private ToolStripItem CloneToolStripItem(ToolStripItem originalItem)
        {
            // Creates an item of the same runtime type through its parameterless constructor, then
            // copies layout, text, tooltip and image index. Click handlers and the Image property
            // are not copied, so the clone responds only to handlers attached after this call, and
            // its picture comes from the strip's image list through ImageIndex.
            ToolStripItem item = (ToolStripItem)Activator.CreateInstance(originalItem.GetType());

            item.Size = originalItem.Size;
            item.Padding = originalItem.Padding;
            item.Margin = originalItem.Margin;
            item.TextImageRelation = originalItem.TextImageRelation;
            item.Text = originalItem.Text;
            item.ToolTipText = originalItem.ToolTipText;
            item.ImageScaling = originalItem.ImageScaling;
            item.ImageAlign = originalItem.ImageAlign;
            item.ImageIndex = originalItem.ImageIndex;

            return item;
        }


        /// <summary>
        /// 克隆状态栏面板。
        /// </summary>
        /// <param name="originalPanel">原面板。</param>
        /// <returns>克隆出的面板。</returns>
        private StatusBarPanel CloneStatusBarPanel(StatusBarPanel originalPanel)
        {
            // Copies the display settings of a panel, so the visible bar starts with the same
            // widths, styles, icons and initial texts as the hidden one.
            return new StatusBarPanel
                       {
                           Alignment = originalPanel.Alignment,
                           AutoSize = originalPanel.AutoSize,
                           BorderStyle = originalPanel.BorderStyle,
                           Icon = originalPanel.Icon,
                           MinWidth = originalPanel.MinWidth,
                           Style = originalPanel.Style,
                           Text = originalPanel.Text,
                           Width = originalPanel.Width,
                       };
        }

        #endregion
        #endregion

        #region 公共方法

        /// <summary>
        /// 显示报表的指定的页。
        /// </summary>
        /// <param name="PageNumber">指定的页码。</param>
        public override void ShowNthPage(int PageNumber)
        {
            // The status refresh runs on the calling thread right after the page change, so
            // callers of this override see the new page number without any further step.
            base.ShowNthPage(PageNumber);
            this.RefreshStatusBar();
        }

        /// <summary>
        /// 在报表中查找指定的文本。
        /// </summary>
        /// <param name="text">指定的文本。</param>
        /// <returns>是否存在的标识位。</returns>
        public override bool SearchForText(string text)
        {
            // The status is refreshed after the search, since a match can move the view to another
            // page; the search result itself is returned unchanged.
            bool result = base.SearchForText(text);
            this.RefreshStatusBar();
            return result;
        }

        #endregion

    }
}
