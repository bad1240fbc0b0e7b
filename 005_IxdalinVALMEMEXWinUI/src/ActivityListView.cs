/*
 * Shows activity log events in a grouping grid with a severity toolbar, and loads them from the
 * database in the background. The constructor adds one checked toolbar button per severity, and
 * each button also adds an Equals condition to the grid's "Severity" record filter. Toggling a
 * button adds or removes that condition. LoadActivities runs on a new thread and is serialized by
 * m_Lock: it copies the current list, appends rows fetched after m_LastActivityId and counts them
 * by severity, then commits the id, counts and list on the UI thread through SetGridDataSource.
 * Clear resets that state and bumps m_ClearCount so a load already in flight drops its results.
 * Grid selection and mouse-down both raise ActivityEventSelected.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using System.Threading;
using log4net;
using NHibernate;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Persistence;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// This class provides a user control interface for a list of activities.
    /// </summary>
    public partial class ActivityListView : IxdalinUserControl
    {
        #region Data Members

        /// <summary>
        /// Gets the logger object for this class.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Held for the whole body of each load thread, so overlapping LoadActivities calls run one
        /// after another instead of merging the same rows twice.
        /// </summary>
        private object m_Lock = new object();

        /// <summary>
        /// Incremented by Clear on the UI thread, so a load that started before a Clear discards
        /// its results.
        /// </summary>
        private volatile int m_ClearCount = 0;

        /// <summary>
        /// Represents the selectiom change callback.
        /// </summary>
        /// <param name="e">the selected activity impactet</param>
        public delegate void ActivityEventSelectedHandler(object sender, ActivityEvent e);

        /// <summary>
        /// Represents the selectiom change event.
        /// </summary>
        public event ActivityEventSelectedHandler ActivityEventSelected;

        /// <summary>
        /// Highest activity id merged so far, passed to the DAO as the starting point of the next
        /// fetch. It stays at -1 until a load commits, and Clear sets it back to -1, so the next
        /// load starts from scratch.
        /// </summary>
        private int m_LastActivityId = -1;

        /// <summary>
        /// Running count per severity, shown in the toolbar texts. Its keys are added together with
        /// the severity buttons in the constructor, and Clear and LoadActivities keep the same
        /// keys, so SetGridDataSource can index it for every tagged button.
        /// </summary>
        private Dictionary<ActivitySeverityTypes, int> m_SeverityCount = 
            new Dictionary<ActivitySeverityTypes, int>();

        #endregion

        #region Construction and Initialization

        /// <summary>
        /// Builds the designer layout, localizes it, then wires grid behaviour and builds the
        /// severity toolbar buttons followed by a spacer and a refresh button.
        /// </summary>
        public ActivityListView()
        {
            InitializeComponent();
            // Runs before any toolbar items exist, so Localize's refresh-button branch is skipped
            // here and the refresh text is set directly further down.
            Localize();

            // handle grouping column header right-click events
            this.m_GridGroupingControl.GridGroupDropArea.CellClick +=
                delegate(object sender, GridCellClickEventArgs e)
                {
                    // Only handles right clicks on row 2 at an even column index between 4 and 2 +
                    // 2 × (grouped column count). Worked example: with two grouped columns the
                    // accepted columns are 4 and 6.
                    if (e.MouseEventArgs.Button == MouseButtons.Right &&
                        e.RowIndex == 2 && e.ColIndex % 2 == 0 &&
                        this.m_GridGroupingControl.TableDescriptor.GroupedColumns.Count > 0 &&
                        e.ColIndex >= 4 && e.ColIndex <= 2 +
                        this.m_GridGroupingControl.TableDescriptor.GroupedColumns.Count * 2)
                    {
                        // Maps the header cell to its grouped column: column 4 gives index 0 and
                        // column 6 gives index 1.
                        int groupIndex = e.ColIndex / 2 - 2;
                        string groupName =
                            this.m_GridGroupingControl.TableDescriptor.GroupedColumns[groupIndex].Name;
                        string colHeader =
                            this.m_GridGroupingControl.TableDescriptor.Columns[groupName].HeaderText;
                        // Menu item that ungroups this column. It captures groupName, so it
                        // removes the column that was clicked even if the grouping changes later.
                        ToolStripMenuItem killGroup = new ToolStripMenuItem(
                            String.Format(Program.ResourceManager.GetString("Do Not Group By ITEM"), colHeader));
                        killGroup.Click += delegate(object sender2, EventArgs e2)
                        {
                            this.m_GridGroupingControl.TableDescriptor.GroupedColumns.Remove(groupName);
                        };
                        // The shared context menu is refilled with the ungroup item plus Refresh.
                        // The Closed handler below puts it back to Refresh only.
                        m_ContextMenuStrip.Items.Clear();
                        m_ContextMenuStrip.Items.Add(killGroup);
                        m_ContextMenuStrip.Items.Add(m_RefreshToolStripMenuItem);
                        m_ContextMenuStrip.Closed += delegate(object sender2,
                            ToolStripDropDownClosedEventArgs e2)
                        {
                            m_ContextMenuStrip.Items.Clear();
                            m_ContextMenuStrip.Items.Add(m_RefreshToolStripMenuItem);
                        };
                        // Cancels the click after the menu has been prepared.
                        e.Cancel = true;
                    }
                };

            // Refuses a column resize when the source index is the SeverityImage column or the
            // target index is the Id column. With the designer order, these are descriptor columns
            // 0 and 1. The bounds check keeps both indices inside the descriptor's column list
            // before they are used.
            this.m_GridGroupingControl.TableModel.ColWidthsChanging +=
                delegate(object sender, GridRowColSizeChangingEventArgs e)
                {
                    if (e.From < this.m_GridGroupingControl.TableDescriptor.Columns.Count &&
                        e.To < this.m_GridGroupingControl.TableDescriptor.Columns.Count)
                    {
                        e.Cancel =
                            this.m_GridGroupingControl.TableDescriptor.Columns[e.From].Name == "SeverityImage" ||
                            this.m_GridGroupingControl.TableDescriptor.Columns[e.To].Name == "Id";
                    }
                };

            this.m_GridGroupingControl.TableModel.Properties.DisplayVertLines = false;

            // Builds the toolbar from the severity option strings. Each string is converted to its
            // enum value, which becomes the button's ID, Tag, icon and filter value.
            List<string> list = DropDownConverter.GetValues(typeof(ActivitySeverityOptions));
            foreach (string severity in list)
            {
                ActivitySeverityTypes type = ActivitySeverityOptions.ConvertFromString(severity);

                Syncfusion.Windows.Forms.Tools.XPMenus.BarItem item =
                    new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
                // Buttons start checked because each one also adds its filter condition below, so
                // every severity is shown at first.
                item.Checked = true;
                item.ID = type.ToString();
                item.ImageIndex = GetSeverityIconIndex(type);
                item.ImageList = m_ImageList;
                item.PaintStyle = Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle.Text;
                // Count text starts at zero; SetGridDataSource and Clear rewrite it in the same
                // "name (count)" shape.
                item.Text = String.Format("{0} (0)", severity);
                item.Tag = type;
                item.Click += new EventHandler(OnBarItemClick);
                m_ToolBar.Bar.Items.Add(item);
                // Dictionary.Add throws if two option strings convert to the same severity.
                m_SeverityCount.Add(type, 0);

                // Starts a new toolbar group before every button except the first.
                if (m_ToolBar.Bar.Items.Count > 1)
                {
                    m_ToolBar.Bar.BeginGroupAt(item);
                }

                // Adds this severity's Equals condition to the "Severity" filter set up in the
                // designer; OnBarItemClick removes or re-adds it.
                this.m_GridGroupingControl.TableDescriptor.RecordFilters["Severity"].
                    Conditions.Add(FilterCompareOperator.Equals, item.Tag);
            }

            // add separator here...
            {
                // Disabled padded item used only as a spacer between the severity buttons and
                // Refresh.
                Syncfusion.Windows.Forms.Tools.XPMenus.BarItem item =
                    new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
                item.Enabled = false;
                item.PaddingForThemesX = 100;
                m_ToolBar.Bar.Items.Add(item);
                item = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
                // Localize uses this ID, together with the item being last in the bar, to find the
                // refresh button.
                item.ID = "m_RefreshBarItem";
                // Image 3 is the entry keyed "refresh.gif" in the designer's image list.
                item.ImageIndex = 3;
                item.ImageList = m_ImageList;
                item.PaddingForThemesX = 25;
                item.PaintStyle = Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle.Text;
                item.Text = Program.ResourceManager != null ? Program.ResourceManager.GetString("Refresh") : "Refresh";
                item.Click += new EventHandler(OnRefreshClick);
                m_ToolBar.Bar.Items.Add(item);
            }
        }

        /// <summary>
        /// Replaces the grid, caption and refresh texts with resource strings. Nothing changes when
        /// Program.ResourceManager is null. Header texts are set by column position in the
        /// descriptor.
        /// </summary>
        public void Localize()
        {
            if (Program.ResourceManager != null)
            {
                this.m_GridGroupingControl.TableDescriptor.Name =
                    Program.ResourceManager.GetString("Group By");
                this.m_GridGroupingControl.GridGroupDropArea.DragColumnHeaderText = Program.ResourceManager.GetString("DragColumnToGroupInstruction");
                this.m_GridGroupingControl.TableDescriptor.Columns[1].HeaderText =
                    Program.ResourceManager.GetString("ActivityIDColumnHeader");
                this.m_GridGroupingControl.TableDescriptor.Columns[2].HeaderText =
                    Program.ResourceManager.GetString("ActivityDateTimeColumnHeader");
                this.m_GridGroupingControl.TableDescriptor.Columns[3].HeaderText =
                    Program.ResourceManager.GetString("EventDateTimeColumnHeader");
                this.m_GridGroupingControl.TableDescriptor.Columns[4].HeaderText =
                    Program.ResourceManager.GetString("CategoryGroupColumnHeader");
                this.m_GridGroupingControl.TableDescriptor.Columns[5].HeaderText =
                    Program.ResourceManager.GetString("ActivityCategoryColumnHeader");
                this.m_GridGroupingControl.TableDescriptor.Columns[6].HeaderText =
                    Program.ResourceManager.GetString("PanelNameColumnHeader");
                this.m_GridGroupingControl.TableDescriptor.Columns[7].HeaderText =
                    Program.ResourceManager.GetString("PanelTypeColumnHeader");
                this.m_GridGroupingControl.TableDescriptor.Columns[8].HeaderText =
                    Program.ResourceManager.GetString("PanelSerialNumberColumnHeader");
                this.m_GridGroupingControl.TableDescriptor.Columns[9].HeaderText =
                    Program.ResourceManager.GetString("UserNameColumnHeader");
                this.m_GridGroupingControl.TableDescriptor.Columns[10].HeaderText =
                    Program.ResourceManager.GetString("DetailsColumnHeader");

                // The resource string is a format whose placeholder receives the literal
                // "{RecordCount}" token, which the grid fills in when it draws the caption.
                this.m_GridGroupingControl.TopLevelGroupOptions.CaptionText =
                    String.Format(Program.ResourceManager.GetString("ActivitiesGroupCaptionText"), "{RecordCount}");

                m_RefreshToolStripMenuItem.Text = Program.ResourceManager.GetString("Refresh");
                // Guards against an empty bar, as on the constructor's first call, and only
                // renames the last item when it is the refresh button.
                if ((m_ToolBar.Bar.Items.Count > 0) &&
                    m_ToolBar.Bar.Items[m_ToolBar.Bar.Items.Count - 1].ID == "m_RefreshBarItem")
                {
                    m_ToolBar.Bar.Items[m_ToolBar.Bar.Items.Count - 1].Text =
                        Program.ResourceManager.GetString("Refresh");
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the toolbar visual theme..
        /// </summary>
        public Syncfusion.Windows.Forms.Office2007Theme Office2007Theme
        {
            // Applies the theme to the toolbar and the matching Office2007 style to the grid.
            // Theme values other than Blue, Silver and Black leave the grid style unchanged.
            set
            {
                m_ToolBar.Office2007Theme = value;
                switch (value)
                {
                    case Syncfusion.Windows.Forms.Office2007Theme.Blue:
                        this.m_GridGroupingControl.GridVisualStyles = Syncfusion.Windows.Forms.GridVisualStyles.Office2007Blue;
                        break;
                    case Syncfusion.Windows.Forms.Office2007Theme.Silver:
                        this.m_GridGroupingControl.GridVisualStyles = Syncfusion.Windows.Forms.GridVisualStyles.Office2007Silver;
                        break;
                    case Syncfusion.Windows.Forms.Office2007Theme.Black:
                        this.m_GridGroupingControl.GridVisualStyles = Syncfusion.Windows.Forms.GridVisualStyles.Office2007Black;
                        break;
                }
            }
            get
            {
                return m_ToolBar.Office2007Theme;
            }
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// This event is raised when an item in the activity list is selected.  
        /// </summary>
        private void OnSelectedRecordsChanged(object sender, SelectedRecordsChangedEventArgs e)
        {
            // If a callback is set, let him now of activity event selection...
            if ((ActivityEventSelected != null) && (e.SelectedRecord != null))
            {
                // The record data is cast with as, so listeners may receive null when a record is
                // not an ActivityEvent.
                ActivityEventSelected(
                    this, e.SelectedRecord.Record.GetData() as ActivityEvent);
            }
        }

        /// <summary>
        /// Re-raises ActivityEventSelected for the grid's current record on every mouse-down. A
        /// listener is therefore notified again when the row already selected is clicked, which
        /// OnSelectedRecordsChanged alone would not do.
        /// </summary>
        private void OnMouseDown(object sender, GridTableControlMouseEventArgs e)
        {
            // If a callback is set, let him now of activity event selection...
            if ((ActivityEventSelected != null) && (m_GridGroupingControl.Table.CurrentRecord != null))
            {
                ActivityEventSelected(
                    this, m_GridGroupingControl.Table.CurrentRecord.GetData() as ActivityEvent);
            }
        }

        /// <summary>
        /// Non-header cells in the SeverityImage column take their image from the cell value.
        /// OnQueryValue supplies that value as an index into m_ImageList.
        /// </summary>
        private void OnQueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
        {
            if ((e.Style != null) && (e.TableCellIdentity.Column != null))
            {
                if ((e.Style.CellType != "ColumnHeaderCell") &&
                    e.TableCellIdentity.Column.Name == "SeverityImage")
                {
                    // A value of -1, from an unknown severity, selects no image.
                    e.Style.ImageIndex = Convert.ToInt32(e.Style.CellValue);
                }
            }
        }

        /// <summary>
        /// Provides the values to be dispayed in the datagrid's unbound columns.
        /// </summary>
        /// <param name="sender">object that sent the event</param>
        /// <param name="e">A FieldValueEventArgs that contains the event data</param>
        private void OnQueryValue(object sender, FieldValueEventArgs e)
        {
            // SeverityImage is an unbound field, so its value is computed from each record's
            // Severity. Example: Warning gives 1.
            if (e.Field.Name == "SeverityImage")
            {
                e.Value = GetSeverityIconIndex(
                    (ActivitySeverityTypes)e.Record.GetValue("Severity"));
            }
        }

        /// <summary>
        /// Shared by the context menu item and the toolbar refresh button; the load itself runs on
        /// a background thread.
        /// </summary>
        private void OnRefreshClick(object sender, EventArgs e)
        {
            LoadActivities();
        }

        private void OnBarItemClick(object sender, EventArgs e)
        {
            Syncfusion.Windows.Forms.Tools.XPMenus.BarItem item =
                sender as Syncfusion.Windows.Forms.Tools.XPMenus.BarItem;
            // Toggles the check mark and the matching filter condition together, so a checked
            // button always means its severity is shown.
            item.Checked = !item.Checked;
            if (item.Checked)
            {
                this.m_GridGroupingControl.TableDescriptor.RecordFilters["Severity"].
                    Conditions.Add(FilterCompareOperator.Equals, item.Tag);
            }
            else
            {
                // Removes only the first condition whose compare value matches the button's tag.
                // The loop breaks right after Remove and does not keep enumerating the changed
                // collection.
                foreach (FilterCondition condition in
                    this.m_GridGroupingControl.TableDescriptor.RecordFilters["Severity"].
                    Conditions)
                {
                    if (condition.CompareValue == item.Tag)
                    {
                        this.m_GridGroupingControl.TableDescriptor.RecordFilters["Severity"].
                            Conditions.Remove(condition);
                        break;
                    }
                }
            }
        }

        #endregion

        #region Operations

        /// <summary>
        /// Resets contents of the activity list grid view.
        /// </summary>
        public void Clear()
        {
            // Resetting to -1 makes the next load fetch from the start, because the grid data
            // source is dropped as well.
            m_LastActivityId = -1;
            this.m_GridGroupingControl.DataSource = null;
            foreach (Syncfusion.Windows.Forms.Tools.XPMenus.BarItem item in m_ToolBar.Bar.Items)
            {
                if (item.Tag is ActivitySeverityTypes)
                {
                    ActivitySeverityTypes severity = (ActivitySeverityTypes)item.Tag;
                    item.Text = String.Format("{0} (0)", ActivitySeverityOptions.ConvertToString(severity));
                }
            }
            // Builds a new zeroed dictionary with the same keys instead of changing the old one,
            // so a load thread copying m_SeverityCount never sees it change.
            Dictionary<ActivitySeverityTypes, int> newSeverityCount =
                new Dictionary<ActivitySeverityTypes, int>();
            foreach (ActivitySeverityTypes severity in m_SeverityCount.Keys)
            {
                newSeverityCount.Add(severity, 0);
            }
            m_SeverityCount = newSeverityCount;
            // A load that began before this call sees a different count when it finishes and
            // discards its results.
            m_ClearCount++;
        }

        /// <summary>
        /// Loads new Activities from the database.  
        /// </summary>
        public void LoadActivities()
        {
            // The database read runs off the UI thread; the grid and the shared counts are updated
            // back on the UI thread through Invoke.
            Thread loadThread = new Thread(
                delegate()
                {
                    // The whole load, including both Invoke calls, runs under the lock. A second
                    // refresh waits here until the first one has updated the grid.
                    lock (m_Lock)
                    {
                        if (m_Logger.IsInfoEnabled)
                        {
                            m_Logger.InfoFormat("Start LoadActivities");
                        }

                        // loading...
                        Invoke((MethodInvoker)delegate
                        {
                            m_GridGroupingControl.TopLevelGroupOptions.CaptionText =
                                Program.ResourceManager.GetString("ActivitiesLoadingGroupCaptionText");
                        });

                        // These snapshots are what the load works on. Example: if clearCount is 3
                        // and Clear runs meanwhile (making it 4), the commit below is skipped.
                        int clearCount = m_ClearCount;
                        int lastActivityId = m_LastActivityId;
                        Dictionary<ActivitySeverityTypes, int> severityCount =
                            new Dictionary<ActivitySeverityTypes, int>(m_SeverityCount);

                        // Obtain current activites list.
                        List<ActivityEvent> activities =
                            m_GridGroupingControl.DataSource as List<ActivityEvent>;
                        if (activities == null)
                        {
                            activities = new List<ActivityEvent>();
                        }
                        // Works on a copy, so the list still bound to the grid is not extended
                        // from this thread.
                        activities = new List<ActivityEvent>(activities);

                        // Load new activities...
                        using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
                        {
                            // get persistor
                            Ixdalin.VALMEMEX.Domain.DataInterfaces.IActivityLogDao dao =
                                new NHibernateDaoFactory().GetActivityLogDao();

                            // load activities greater than or equal to last activity Id...
                            // if new activities exist, merge with existing activities...
                            List<ActivityEvent> newActivities = dao.GetAllActivityAfterActivityId(session, lastActivityId);

                            // Merge activities.
                            foreach (ActivityEvent newActivity in newActivities)
                            {
                                // The copied list is extended, so each refresh only
                                // fetches activities newer than m_LastActivityId. For example, if
                                // ID 50 was seen last, IDs 51 and up are fetched and appended.
                                activities.Add(newActivity);
                                // Since the gateway can spool activity logs,
                                // the new activity log ID may actaully be less
                                // than an older activity ID we have already viewed.
                                if (newActivity.Id > lastActivityId)
                                {
                                    // Keeps the highest id seen, not the last one. Example: last
                                    // 50, fetched 48 and 52 gives 52.
                                    lastActivityId = newActivity.Id;
                                }

                                // Update severity counts...
                                if (severityCount.ContainsKey(newActivity.Severity))
                                {
                                    // Severities without a toolbar button have no key here and are
                                    // not counted.
                                    severityCount[newActivity.Severity]++;
                                }
                            }
                        }

                        // Refresh grid
                        Invoke((MethodInvoker)delegate
                        {
                            // Commits the id, counts and merged list only when no Clear happened
                            // during the load. Otherwise only the normal caption is put back, and
                            // the grid stays as Clear left it.
                            if (clearCount == m_ClearCount)
                            {
                                m_LastActivityId = lastActivityId;
                                m_SeverityCount = severityCount;
                                SetGridDataSource(activities);
                            }
                            else
                            {
                                m_GridGroupingControl.TopLevelGroupOptions.CaptionText =
                                    String.Format(Program.ResourceManager.GetString("ActivitiesGroupCaptionText"), "{RecordCount}");
                            }
                        });

                        if (m_Logger.IsInfoEnabled)
                        {
                            m_Logger.InfoFormat("End LoadActivities");
                        }
                    }
                });

            loadThread.Start();
        }

        private delegate void SetGridDataSourceHandler(List<ActivityEvent> activities);

        /// <summary>
        /// Shows the merged list and rewrites each severity button's text from m_SeverityCount.
        /// m_SeverityCount must already hold the committed counts, as LoadActivities ensures.
        /// </summary>
        private void SetGridDataSource(List<ActivityEvent> activities)
        {
            // Marshals itself to the UI thread when called from another thread. From
            // LoadActivities it already runs inside Invoke, so this branch is skipped there.
            if (InvokeRequired)
            {
                Invoke(new SetGridDataSourceHandler(SetGridDataSource), new object[] { activities });
                return;
            }

            m_GridGroupingControl.TopLevelGroupOptions.CaptionText =
                String.Format(Program.ResourceManager.GetString("ActivitiesGroupCaptionText"), "{RecordCount}");
            // The source is cleared first to make the grid rebind and show the appended rows.
            m_GridGroupingControl.DataSource = null;
            m_GridGroupingControl.DataSource = activities;
            foreach (Syncfusion.Windows.Forms.Tools.XPMenus.BarItem item in m_ToolBar.Bar.Items)
            {
                if (item.Tag is ActivitySeverityTypes)
                {
                    ActivitySeverityTypes severity = (ActivitySeverityTypes)item.Tag;

                    // Example: 12 warnings give the text "Warning (12)", assuming that is how the
                    // severity converts to a string.
                    item.Text = String.Format("{0} ({1})",
                        ActivitySeverityOptions.ConvertToString(severity), m_SeverityCount[severity]);
                }
            }
        }

        /// <summary>
        /// Maps a severity to its image slot in m_ImageList: 0, 1 or 2 for the first three images.
        /// Any other severity gives -1.
        /// </summary>
        private static int GetSeverityIconIndex(ActivitySeverityTypes severity)
        {
            switch (severity)
            {
                case ActivitySeverityTypes.Info:
                    return 0;
                case ActivitySeverityTypes.Warning:
                    return 1;
                case ActivitySeverityTypes.Critical:
                    return 2;
                default:
                    return -1;
            }
        }

        #endregion

        #region Help

        /// <summary>
        /// Shows the grid's help topic. A missing help file gets a message naming the file. Any
        /// other failure is logged and shown with its message.
        /// </summary>
        private void OnGridGroupingControlHelpRequested( object sender, HelpEventArgs hlpevent )
        {
            try
            {
                HelpHelper.ShowHelp( this, "ActivityListView" );
            }
            catch( System.IO.FileNotFoundException exception )
            {
                this.ShowMessageBox( String.Format( Program.ResourceManager.GetString( "HelpFileNotFound FILE_LOCATION" ), exception.FileName ), Program.ResourceManager.GetString( "FileNotFoundCaption" ), MessageBoxButtons.OK, MessageBoxIcon.Hand );
            }
            catch( Exception exception )
            {
                if( m_Logger.IsErrorEnabled )
                {
                    m_Logger.Error( "Error diplaying help", exception );
                }

                this.ShowMessageBox( String.Format( Program.ResourceManager.GetString( "ShowHelpError MESSAGE" ), exception.Message ), Program.ResourceManager.GetString( "Error" ), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1 );
            }
        }

        /// <summary>
        /// Same handling as the grid help, but opens the toolbar's help topic.
        /// </summary>
        private void OnToolBarHelpRequested( object sender, HelpEventArgs hlpevent )
        {
            try
            {
                HelpHelper.ShowHelp( this, "ActivityListToolbar" );
            }
            catch( System.IO.FileNotFoundException exception )
            {
                this.ShowMessageBox( String.Format( Program.ResourceManager.GetString( "HelpFileNotFound FILE_LOCATION" ), exception.FileName ), Program.ResourceManager.GetString( "FileNotFoundCaption" ), MessageBoxButtons.OK, MessageBoxIcon.Hand );
            }
            catch( Exception exception )
            {
                if( m_Logger.IsErrorEnabled )
                {
                    m_Logger.Error( "Error diplaying help", exception );
                }

                this.ShowMessageBox( String.Format( Program.ResourceManager.GetString( "ShowHelpError MESSAGE" ), exception.Message ), Program.ResourceManager.GetString( "Error" ), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1 );
            }
        }

        #endregion
    }
}
