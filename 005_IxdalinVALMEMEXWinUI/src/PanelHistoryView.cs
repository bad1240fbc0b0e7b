/*
 * Shows the current panel's stored events in a read-only grouping grid and lets the user pick one,
 * ungroup by right-click, and refresh. LoadPanelEvents works on a background thread under m_Lock.
 * It copies the bound list on the UI thread, reads only events whose id is above
 * m_LastPanelEventId, appends them, and hands the list to SetGridDataSource, which rebinds on the
 * UI thread. Clear resets m_LastPanelEventId and bumps m_ClearCount, so a load already running
 * throws away what it read. The two unbound columns get their values in OnQueryValue;
 * OnQueryCellStyleInfo turns the icon value into an image index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Persistence;
using log4net;
using NHibernate;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Ixdalin.VALMEMEX.Win.UI
{
    ///<summary>
    /// Class <c>PanelHistoryView</c> implements a view into the POPIT System database of
    /// PanelEvents.
    ///</summary>
    /// <remark>
    /// The view is read only but can still sort and filter the content.
    ///</remark>
    public partial class PanelHistoryView : IxdalinUserControl
    {
        /// <summary>
        /// Shared by every instance; each log call below checks the level first.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        /// <summary>
        /// Delegate for the PanelEventSelected event.
        /// </summary>
        /// <param name="sender">This object.</param>
        /// <param name="e">The PanelEvent that was selected.</param>
        public delegate void PanelEventSelectedHandler(object sender, PanelEvent e);


        /// <summary>
        /// Event that is fired when the user selects a new event in this view.
        /// </summary>
        public event PanelEventSelectedHandler PanelEventSelected;

        /// <summary>
        /// Initializes a new instance of the PanelHistoryView class.
        /// </summary>
        public PanelHistoryView()
        {
            // Must run before Localize, which indexes the columns that InitializeComponent
            // creates.
            InitializeComponent();
            Localize();

            // Allow user to remove the group by if enabled
            m_GridGroupingControl.GridGroupDropArea.CellClick += (sender, e) =>
                {
                    // The check treats grouped column headers as sitting on row 2 of the drop
                    // area, at even column indexes from 4 to 2 + 2 × grouped count. With two
                    // grouped columns only ColIndex 4 and 6 pass.
                    if (e.MouseEventArgs.Button == MouseButtons.Right &&
                        e.RowIndex == 2 &&
                        (e.ColIndex%2) == 0 &&
                        m_GridGroupingControl.TableDescriptor.GroupedColumns.Count > 0 &&
                        e.ColIndex >= 4 &&
                        e.ColIndex <= 2 + (m_GridGroupingControl.TableDescriptor.GroupedColumns.Count * 2))
                    {
                        // Maps the drop area column to the grouped column position. ColIndex 4
                        // gives 0 and ColIndex 6 gives 1.
                        var index = (e.ColIndex / 2) - 2;
                        // The name is captured by the menu's click handler, so removal is by name
                        // and not by the position at the time of the click.
                        var groupName = m_GridGroupingControl.TableDescriptor.GroupedColumns[index].Name;
                        var columnHeaderText = m_GridGroupingControl.TableDescriptor.Columns[groupName].HeaderText;

                        // The resource string takes the column's header text as {0}.
                        var menu = new ToolStripMenuItem(string.Format(Program.ResourceManager.GetString("Do Not Group By ITEM"), columnHeaderText));
                        menu.Click += (sender2, e2) =>
                            {
                                m_GridGroupingControl.TableDescriptor.GroupedColumns.Remove(groupName);
                            };

                        // For this right-click the menu holds the ungroup item followed by
                        // Refresh.
                        m_ContextMenuStrip.Items.Clear();
                        m_ContextMenuStrip.Items.Add(menu);
                        m_ContextMenuStrip.Items.Add(m_RefreshToolStripMenuItem);
                        // When the menu closes, it goes back to holding only Refresh, which is the
                        // content the other code expects it to have.
                        m_ContextMenuStrip.Closed += (sender2, e2) =>
                            {
                                m_ContextMenuStrip.Items.Clear();
                                m_ContextMenuStrip.Items.Add(m_RefreshToolStripMenuItem);
                            };

                        // Marks the click as handled so the grid does not also act on it.
                        e.Cancel = true;
                    }
                };
            // Cancels a width change that starts at the icon column or ends at the ID column,
            // which keeps their designer widths of 18 and 40. Indexes outside the descriptor's
            // column count are not looked up.
            m_GridGroupingControl.TableModel.ColWidthsChanging += (sender, e) =>
            {
                if (e.From < m_GridGroupingControl.TableDescriptor.Columns.Count &&
                    e.To < m_GridGroupingControl.TableDescriptor.Columns.Count)
                {
                    e.Cancel = m_GridGroupingControl.TableDescriptor.Columns[e.From].Name == "TriggerActionImage" ||
                        m_GridGroupingControl.TableDescriptor.Columns[e.To].Name == "EventId";
                }
            };
                
            // Remove the vert grid lines as they look extremely cluttered with them
            m_GridGroupingControl.TableModel.Properties.DisplayVertLines = false;
        }

        /// <summary>
        /// Initializes the application resource strings for this control.
        /// </summary>
        public void Localize()
        {
            if (Program.ResourceManager != null) // null in SharpDevelop Designer
            {
                // The column indexes below follow the order of the descriptor array in
                // InitializeComponent: 1 is EventId, 2 EventName, 3 EventTime, 4 SourceSIID, 6
                // TriggerAction and 10 Parameters. Reordering that array would put the headers on
                // the wrong columns.
                m_GridGroupingControl.TableDescriptor.Name = Program.ResourceManager.GetString("Group By");
                m_GridGroupingControl.GridGroupDropArea.DragColumnHeaderText = Program.ResourceManager.GetString("DragColumnToGroupInstruction");
                m_GridGroupingControl.TableDescriptor.Columns[1].HeaderText = Program.ResourceManager.GetString("EventIDColumnHeader");
                m_GridGroupingControl.TableDescriptor.Columns[2].HeaderText = Program.ResourceManager.GetString("EventNameColumnHeader");
                m_GridGroupingControl.TableDescriptor.Columns[3].HeaderText = Program.ResourceManager.GetString("EventDateTimeColumnHeader");
                m_GridGroupingControl.TableDescriptor.Columns[4].HeaderText = Program.ResourceManager.GetString("SourceSIIDColumnHeader");
                m_GridGroupingControl.TableDescriptor.Columns[6].HeaderText = Program.ResourceManager.GetString("TriggerActionColumnHeader");
                m_GridGroupingControl.TableDescriptor.Columns[10].HeaderText = Program.ResourceManager.GetString("ParametersColumnHeader");
                // "{RecordCount}" is passed in as the format argument, so the grid's own
                // placeholder survives inside the localized text. The resource string must
                // therefore contain {0}.
                m_GridGroupingControl.TopLevelGroupOptions.CaptionText = string.Format(Program.ResourceManager.GetString("PanelEventsGroupCaptionText"), "{RecordCount}");

                m_RefreshToolStripMenuItem.Text = Program.ResourceManager.GetString("Refresh");
            }
        }
        
        /// <summary>
        /// Sets the colors wiht which to render the View
        /// </summary>
        public Office2007Theme Office2007Theme
        {
            // The toolbar's theme is the stored value; the grid only receives the matching visual
            // style.
            get { return m_ToolBar.Office2007Theme; }
            set
            {
                m_ToolBar.Office2007Theme = value;
                // Blue, Silver and Black each set a grid style. Any other value changes the
                // toolbar but leaves the grid's style as it was.
                switch (value)
                {
                    case Office2007Theme.Blue:
                        m_GridGroupingControl.GridVisualStyles = GridVisualStyles.Office2007Blue;
                        break;
                    case Office2007Theme.Silver:
                        m_GridGroupingControl.GridVisualStyles = GridVisualStyles.Office2007Silver;
                        break;
                    case Office2007Theme.Black:
                        m_GridGroupingControl.GridVisualStyles = GridVisualStyles.Office2007Black;
                        break;
                    default:
                        break;
                }
            }
        }

        private void OnBarItemClick(object sender, EventArgs e)
        {
            // The sender is cast with "as", so the handler must only be attached to BarItems. Each
            // click flips that item's own check state.
            BarItem item = sender as BarItem;
            item.Checked = !item.Checked;
        }

        private void OnRefreshClick(object sender, EventArgs e)
        {
            LoadPanelEvents();
        }

        private void OnSelectedRecordsChanged(object sender, SelectedRecordsChangedEventArgs e)
        {
            // Nothing is raised when there are no subscribers or no record is selected.
            // Subscribers can receive null if the record's data is not a PanelEvent.
            if (PanelEventSelected != null && e.SelectedRecord != null)
            {
                PanelEventSelected(this, e.SelectedRecord.Record.GetData() as PanelEvent);
            }
        }

        private void OnMouseDown(object sender, GridTableControlMouseEventArgs e)
        {
            // Raises the event for the current record on any mouse down. A click that does not
            // change the selection therefore still notifies subscribers.
            if (PanelEventSelected != null && m_GridGroupingControl.Table.CurrentRecord != null)
            {
                PanelEventSelected(this, m_GridGroupingControl.Table.CurrentRecord.GetData() as PanelEvent);
            }
        }

        private void OnQueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
        {
            if (e.Style != null && e.TableCellIdentity.Column != null)
            {
                switch (e.Style.CellType)
                {
                    case "ColumnHeaderCell":
                        break;
                    default:
                        // Header cells are skipped. For record cells of the icon column, the value
                        // computed in OnQueryValue becomes the index into m_ImageList; for example
                        // "TA_RESTORAL" gives 5, the "event_restore.ico" slot.
                        if (e.TableCellIdentity.Column.Name == "TriggerActionImage")
                        {
                            e.Style.ImageIndex = Convert.ToInt32(e.Style.CellValue);
                        }
                        break;
                }
            }
        }

        private void OnQueryValue(object sender, FieldValueEventArgs e)
        {
            // "TriggerActionImage" and "Parameters" are unbound fields, so the grid asks here for
            // their values.
            if (e.Field.Name == "TriggerActionImage")
            {
                e.Value = GetTriggerActionIconIndex(e.Record.GetValue("TriggerAction").ToString());
            }
            if (e.Field.Name == "Parameters")
            {
                // Builds one "Name = Value" line per parameter. Three parameters give "a = 1", "b
                // = 2" and "c = 3" on separate lines.
                var parameters = (e.Record.GetData() as PanelEvent).ParameterListPP;
                var sb = new StringBuilder();
                foreach (var parameter in parameters)
                {
                    // A line break goes before every entry except the first, so the text has no
                    // trailing break.
                    if (sb.Length > 0)
                    {
                        sb.AppendLine();
                    }
                    sb.AppendFormat("{0} = {1}", parameter.Name, parameter.Value);
                }
                e.Value = sb.ToString();

                // extend the grid if it needs be
                if (m_GridGroupingControl.TableOptions.RecordRowHeight < parameters.Count * 18)
                {
                    // Allows 18 pixels per parameter line. With three parameters a row height
                    // below 54 is raised to 54. The height only grows here until SetGridDataSource
                    // resets it.
                    m_GridGroupingControl.TableOptions.RecordRowHeight = parameters.Count * 18;
                }
            }
        }

        /// <summary>
        /// Clears the grid.
        /// </summary>
        public void Clear()
        {
            // Resetting to -1 makes the next load fetch every event again into a new list. The
            // count makes a load that is running now drop what it reads.
            m_LastPanelEventId = -1;
            m_ClearCount++;
            // With no data source, the next load's startLoading finds no list and starts an empty
            // one.
            m_GridGroupingControl.DataSource = null;
        }

        /// <summary>
        /// Load the panel events.
        /// </summary>
        public void LoadPanelEvents()
        {
            // load the events on a thread so the UI is not blocked
            Thread t = new Thread(() =>
                {
                    lock (m_Lock) // don't allow multiple reloads to happen at the same time
                    {
                        if (m_Logger.IsInfoEnabled)
                        {
                            m_Logger.InfoFormat("Start LoadPanelEvents");
                        }
                        // The grid belongs to the UI thread, so its caption and list are reached
                        // there.
                        int clearCount = 0;
                        // Runs on the UI thread. It records the clear count at the moment loading
                        // starts and shows the loading caption.
                        Func<List<PanelEvent>> startLoading = () =>
                        {
                            clearCount = m_ClearCount;
                            m_GridGroupingControl.TopLevelGroupOptions.CaptionText = Program.ResourceManager.GetString("PanelEventsLoadingGroupCaptionText");
                            // Copies the list already bound to the grid, so a reload only appends
                            // newer events, and to a list that the grid does not show yet. After
                            // Clear the DataSource is null, so a fresh list is started.
                            return new List<PanelEvent>((m_GridGroupingControl.DataSource as List<PanelEvent>) ?? new List<PanelEvent>());
                        };
                        // Invoke blocks this worker until the UI thread has produced the copied
                        // list.
                        var panelEvents = InvokeRequired ? (List<PanelEvent>)Invoke(startLoading) : startLoading();
                        // Without a persisted current panel nothing is read, and the copied list
                        // is bound again unchanged.
                        if (ValmemexSession.CurrentPanel != null && ValmemexSession.CurrentPanel.PanelPersisted)
                        {
                            try
                            {
                                // Each load opens its own session, which the using block disposes.
                                using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
                                {
                                    var dao = new NHibernateDaoFactory().GetPanelEventDao();

                                    // load a page of data at a time
                                    var newPanelEvents = dao.GetOnePanelsEventsAfterPanelEventId(session, ValmemexSession.CurrentPanel, m_LastPanelEventId);
                                    // Tracks the highest id seen, so the next load asks only for
                                    // newer events. If the grid holds ids up to 120 and ids 121 to
                                    // 130 arrive, the next Refresh asks for events after 130.
                                    foreach (var panelEvent in newPanelEvents)
                                    {
                                        panelEvents.Add(panelEvent);
                                        if (panelEvent.PanelEventId > m_LastPanelEventId)
                                        {
                                            m_LastPanelEventId = panelEvent.PanelEventId;
                                        }
                                    };
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failed read leaves the grid with the events it had.
                                if (m_Logger.IsErrorEnabled)
                                {
                                    m_Logger.Error("Error loading panel events", ex);
                                }
                                ShowMessageBox(Program.ResourceManager.GetString("PanelHistoryDatabaseErrorText"), Program.ResourceManager.GetString("DatabaseErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        // Passes the clear count taken at the start, so SetGridDataSource can tell
                        // whether Clear ran in between.
                        SetGridDataSource(panelEvents, clearCount);
                        if (m_Logger.IsInfoEnabled)
                        {
                            m_Logger.InfoFormat("End LoadPanelEvents");
                        }
                    }
                });
            // Returns at once. Overlapping calls each start a thread and wait their turn on
            // m_Lock.
            t.Start();
        }

        private delegate void SetGridDataSourceHandler(List<PanelEvent> panelEvents, int clearCount);
        private void SetGridDataSource(List<PanelEvent> panelEvents, int clearCount)
        {
            // When called from the load thread, the method calls itself again on the UI thread
            // with the same arguments.
            if (InvokeRequired)
            {
                Invoke(new SetGridDataSourceHandler(SetGridDataSource), new object[] { panelEvents, clearCount });
            }
            else
            {
                if (clearCount != m_ClearCount)
                {
                    // Clear was called while this load ran: what it read is dropped, and the next
                    // load starts from the first event again.
                    panelEvents = null;
                    m_LastPanelEventId = -1;
                }
                // reset the rowheight back
                m_GridGroupingControl.TableOptions.RecordRowHeight = 18;

                // Replaces the loading caption that startLoading set.
                m_GridGroupingControl.TopLevelGroupOptions.CaptionText = string.Format(Program.ResourceManager.GetString("PanelEventsGroupCaptionText"), "{RecordCount}");
                // Detaches the old binding before the new list is attached. A dropped load binds
                // null, which leaves the grid empty.
                m_GridGroupingControl.DataSource = null;
                m_GridGroupingControl.DataSource = panelEvents;
            }
        }

        private static int GetTriggerActionIconIndex(string triggerAction)
        {
            // The returned indexes are slots 3 to 5 of m_ImageList. Any other action gives -1.
            switch (triggerAction)
            {
                case "TA_OCCUR":
                    return 3;

                case "TA_ACKNOWLEDGE":
                    return 4;

                case "TA_RESTORAL":
                    return 5;

                default:
                    break;
            }

            return -1;
        }

        private void OnGridGroupingControlHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            try
            {
                // Opens the help topic for the grid. A missing help file reports its path; any
                // other failure is logged and its message shown.
                HelpHelper.ShowHelp(this, "PanelHistoryView");
            }
            catch (System.IO.FileNotFoundException fnfe)
            {
                ShowMessageBox(string.Format(Program.ResourceManager.GetString("HelpFileNotFound FILE_LOCATION"), fnfe.FileName), Program.ResourceManager.GetString("FileNotFoundCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                if (m_Logger.IsErrorEnabled)
                {
                    m_Logger.Error("Error diplaying help", ex);
                }
                ShowMessageBox(string.Format(Program.ResourceManager.GetString("ShowHelpError MESSAGE"), ex.Message), Program.ResourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void OnToolBarHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            try
            {
                // Does the same as the grid's help handler, but for the toolbar's help topic.
                HelpHelper.ShowHelp(this, "PanelHistoryToolbar");
            }
            catch (System.IO.FileNotFoundException fnfe)
            {
                ShowMessageBox(string.Format(Program.ResourceManager.GetString("HelpFileNotFound FILE_LOCATION"), fnfe.FileName), Program.ResourceManager.GetString("FileNotFoundCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                if (m_Logger.IsErrorEnabled)
                {
                    m_Logger.Error("Error diplaying help", ex);
                }
                ShowMessageBox(string.Format(Program.ResourceManager.GetString("ShowHelpError MESSAGE"), ex.Message), Program.ResourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        /// <summary>
        /// Held for the whole of each background load, so only one load runs at a time.
        /// </summary>
        private object m_Lock = new object();
        /// <summary>
        /// Highest PanelEventId loaded into the current list; -1 means the next load starts from
        /// the first event.
        /// </summary>
        private int m_LastPanelEventId = -1;
        /// <summary>
        /// Raised by Clear. A load compares it with the value it recorded at its start and drops
        /// its result if the two differ.
        /// </summary>
        private int m_ClearCount;
    }
}
