/*
 * Lists validation errors in a grouping grid, with one toolbar item per error level that both
 * shows a count and switches that level on or off in the grid's "Severity" record filter.
 * LoadErrors binds a list and counts it by severity. The grid then asks OnQueryValue for the
 * unbound SeverityImage and ErrorNumber fields, and OnQueryCellStyleInfo turns the icon index into
 * an image. The toolbar items and the filter's OR conditions are kept in step by the constructor
 * and OnBarItemClick. Double-clicking a record raises ErrorSelected, and the two context-menu
 * commands run a validation on the current panel and pass the result to LoadErrors. The
 * constructor holds back two level items, which EnableVdSTab and EnableEnGrade3Tab put back or
 * take away.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using log4net;
using Ixdalin.VALMEMEX.Domain;
using Syncfusion.Drawing;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using System.Windows.Forms;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// Summary description for ErrorListView.
    /// </summary>
    public partial class ErrorListView : IxdalinUserControl
    {
        /// <summary>
        /// One log4net logger for the class, named after ErrorListView; only the help handlers
        /// write to it.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The constructor replaces this with an item taken from the toolbar, so the initializer's
        /// instance is never shown.
        /// </summary>
        BarItem m_VDSBarItem = new BarItem();
        /// <summary>
        /// As with m_VDSBarItem, the constructor replaces this with a toolbar item.
        /// </summary>
        BarItem m_EnGradeBarItem = new BarItem();
        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorListView"/> class.
        /// </summary>
        public ErrorListView()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Runs after InitializeComponent, because it overwrites the header texts and menu
            // captions that the designer set.
            Localize();

            // Double-clicks are mapped from grid rows to records in OnGridDoubleClick.
            m_GridGroupingControl.TableControlCellDoubleClick += new GridTableControlCellClickEventHandler(OnGridDoubleClick);
            m_GridGroupingControl.TableModel.Properties.DisplayVertLines = false;

            // ErrorNumber is an unbound field, so the grid is told its type here and handles the
            // values from OnQueryValue as integers.
            m_GridGroupingControl.TableDescriptor.UnboundFields["ErrorNumber"].FieldPropertyType = typeof(Int32);

            List<string> values = DropDownConverter.GetValues(typeof(ValidationErrorLevelOptions));
            ValidationErrorLevelTypes level;
            BarItem bi;
            // Each level gets a checked toolbar item and a matching Equals condition in the OR
            // filter, so every level starts out visible.
            foreach (string value in values)
            {
                level = ValidationErrorLevelOptions.ConvertFromString(value);

                bi = new BarItem();
                bi.Checked = true;
                bi.ID = level.ToString();
                bi.ImageIndex = GetSeverityIconIndex(level);
                bi.ImageList = m_ImageList;
                bi.PaintStyle = PaintStyle.Text;
                // The count starts at zero and is rewritten by LoadErrors.
                bi.Text = string.Format("{0} (0)", value);
                // The Tag holds the level itself, which OnBarItemClick uses as the filter value
                // and LoadErrors casts back to count against.
                bi.Tag = level;
                bi.Click += new EventHandler(OnBarItemClick);

                m_ToolBar.Bar.Items.Add(bi);
                // This starts a new group at every item except the first. For example, adding the
                // second item makes Count 2, so a group begins there.
                if (m_ToolBar.Bar.Items.Count > 1)
                {
                    m_ToolBar.Bar.BeginGroupAt(bi);
                }

                //filter the errors by only the validation error levels we want to be used
                m_GridGroupingControl.TableDescriptor.RecordFilters["Severity"].Conditions.Add(FilterCompareOperator.Equals, bi.Tag);
            }

            // The choice depends on the order GetValues returns: these are the third-to-last and
            // second-to-last levels. With five values they would be items 2 and 3.
            m_VDSBarItem = m_ToolBar.Bar.Items[m_ToolBar.Bar.Items.Count - 3];
            m_EnGradeBarItem = m_ToolBar.Bar.Items[m_ToolBar.Bar.Items.Count - 2];
            
            // We will initially hide VDS tab.
            if (m_ToolBar.Bar.Items.Contains(m_VDSBarItem))
            {
                // Removing the item hides only the button. Its filter condition was already added
                // in the loop, so records of that level still pass the filter.
                m_ToolBar.Bar.Items.Remove(m_VDSBarItem);
            }

            // We will initially hide EnGRADE Grade-3 tab.
            if (m_ToolBar.Bar.Items.Contains(m_EnGradeBarItem))
            {
                m_ToolBar.Bar.Items.Remove(m_EnGradeBarItem);
            }

        }

        /// <summary>
        /// This function will check if VDS is enabled or disabled
        /// and thas will show the VDS tab accordingly.
        /// </summary>
        /// <param name="bValue"></param>
        public void EnableVdSTab(bool bValue)
        {
            // The Contains checks keep at most one copy on the toolbar, so repeated calls with the
            // same value do nothing. Add appends, so the item comes back after all the others
            // rather than in its first place.
            if (bValue)
            {
                if (!m_ToolBar.Bar.Items.Contains(m_VDSBarItem))
                {
                    m_ToolBar.Bar.Items.Add(m_VDSBarItem);
                }
            }
            else
            {
                if (m_ToolBar.Bar.Items.Contains(m_VDSBarItem))
                {
                    m_ToolBar.Bar.Items.Remove(m_VDSBarItem);
                }
            }
        }

        /// <summary>
        /// This function will check if EnGRADE Grade-3 is enabled or disabled
        /// and thas will show the EnGRADE Grade-3 tab accordingly.
        /// </summary>
        /// <param name="bValue"></param>
        public void EnableEnGrade3Tab(bool bValue)
        {
            // Same rules as EnableVdSTab: no duplicates, and a re-added item goes to the end of
            // the toolbar.
            if (bValue)
            {
                if (!m_ToolBar.Bar.Items.Contains(m_EnGradeBarItem))
                {
                    m_ToolBar.Bar.Items.Add(m_EnGradeBarItem);
                }
            }
            else
            {
                if (m_ToolBar.Bar.Items.Contains(m_EnGradeBarItem))
                {
                    m_ToolBar.Bar.Items.Remove(m_EnGradeBarItem);
                }
            }
        }

        /// <summary>
        /// Localizes this instance.
        /// </summary>
        public void Localize()
        {
            // Without a resource manager, the texts set in the designer stay as they are.
            if (Program.ResourceManager != null)
            {
                //Localize gridGroupingControl
                m_GridGroupingControl.TableDescriptor.Columns[1].HeaderText = Program.ResourceManager.GetString("ErrorIDColumnHeader");
                // Indices follow the designer's AddRange order: 1 is ErrorNumber, 2 ErrorCode, 3
                // ErrorMessage, 4 ErrorObjectString, 5 DisplayName and 6 CategoryString. Column 0
                // (the icon) and column 7 (Severity) keep their designer headers.
                m_GridGroupingControl.TableDescriptor.Columns[2].HeaderText = Program.ResourceManager.GetString("ErrorCodeColumnHeader");
                m_GridGroupingControl.TableDescriptor.Columns[3].HeaderText = Program.ResourceManager.GetString("ErrorMessageColumnHeader");
                m_GridGroupingControl.TableDescriptor.Columns[4].HeaderText = Program.ResourceManager.GetString("ObjectColumnHeader");
                m_GridGroupingControl.TableDescriptor.Columns[5].HeaderText = Program.ResourceManager.GetString("PropertyNameColumnHeader");
                m_GridGroupingControl.TableDescriptor.Columns[6].HeaderText = Program.ResourceManager.GetString("CheckTypeColumnHeader");
                // The resource text's {0} is replaced by the grid's own {RecordCount} token, which
                // the grid fills in with the record count. The text therefore needs a {0} and no
                // other braces.
                m_GridGroupingControl.TopLevelGroupOptions.CaptionText = String.Format(Program.ResourceManager.GetString("ErrorsGroupCaptionText"), "{RecordCount}");
                m_ValidateToolStripMenuItem.Text = Program.ResourceManager.GetString("Validate");
                m_ValidateDuplicateNamesToolStripMenuItem.Text = Program.ResourceManager.GetString("PanelDuplicateNamesValidate");
            }

        }

        #region [ Properties ]
        /// <summary>
        /// Gets or sets the office2007 theme.
        /// </summary>
        /// <value>The office2007 theme.</value>
        public Office2007Theme Office2007Theme
        {
            get
            {
                return m_ToolBar.Office2007Theme;
            }
            set
            {
                m_ToolBar.Office2007Theme = value;
                // Only Blue, Black and Silver change the grid. Any other theme is applied to the
                // toolbar alone and leaves the grid's visual style as it was.
                switch (value)
                {
                    case Office2007Theme.Blue:
                        m_GridGroupingControl.GridVisualStyles = GridVisualStyles.Office2007Blue;
                        break;
                    case Office2007Theme.Black:
                        m_GridGroupingControl.GridVisualStyles = GridVisualStyles.Office2007Black;
                        break;
                    case Office2007Theme.Silver:
                        m_GridGroupingControl.GridVisualStyles = GridVisualStyles.Office2007Silver;
                        break;
                }
            }
        }

        #endregion

        #region [ Event Handlers ]

        /// <summary>
        /// Called when [query cell style info].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventArgs"/> instance containing the event data.</param>
        private void OnQueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
        {
            // Header cells and cells without a column are skipped, so only record cells are
            // restyled.
            if (e.Style != null && e.TableCellIdentity.Column != null && e.Style.CellType != "ColumnHeaderCell")
            {
                if (e.TableCellIdentity.Column.Name == "SeverityImage")
                {
                    // CellValue here is the icon index produced by OnQueryValue, for example 3 for
                    // an Error record, which picks that image from m_ImageList.
                    e.Style.ImageIndex = Convert.ToInt32(e.Style.CellValue);
                }
            }
        }

        /// <summary>
        /// Called when [query value].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Syncfusion.Grouping.FieldValueEventArgs"/> instance containing the event data.</param>
        private void OnQueryValue(object sender, FieldValueEventArgs e)
        {
            // Both fields are unbound, so the grid asks for their values here instead of reading
            // them from ValidationError.
            if (e.Field.Name == "SeverityImage")
            {
                e.Value = GetSeverityIconIndex((ValidationErrorLevelTypes)e.Record.GetValue("Severity"));
            }
            else if (e.Field.Name == "ErrorNumber")
            {
                // This numbering follows the position in the bound list, starting at 1, not the
                // position in the filtered view. The third error in the list shows 3 even if the
                // first two are filtered out.
                e.Value = e.Record.GetSourceIndex() + 1;
            }
        }

        public delegate void ErrorSelectedHandler(object sender, ValidationError e);
        public event ErrorSelectedHandler ErrorSelected;

        private void OnGridDoubleClick(object sender, GridTableControlCellClickEventArgs e)
        {
            // The event is raised only when someone has subscribed and the click lands on row 3 or
            // below.
            if (ErrorSelected != null && e.Inner.RowIndex >= 3)
            {
                //The error records don't show up in recordzero position, so adjust accordingly
                ValidationError error = (ValidationError)m_GridGroupingControl.Table.FilteredRecords[e.Inner.RowIndex - 3].GetData();
                if (error != null)
                {
                    ErrorSelected(this, error);
                }
            }
        }

        /// <summary>
        /// The control must sit two levels below a MainWinForm; otherwise the as-cast gives null
        /// and the following calls throw.
        /// </summary>
        private void OnValidateClick(object sender, EventArgs e)
        {
            (Parent.Parent as MainWinForm).LastClickedDuplicateValidate = false;
            (Parent.Parent as MainWinForm).UpdateGeneralStatus(Program.ResourceManager.GetString("MainWinForm.PanelValidationStartStatusMessage"), Color.Black);
            // Validation runs synchronously between the two status messages, and its result
            // replaces the grid's contents and counts.
            LoadErrors(ValmemexSession.CurrentPanel.ValidateAll());
            (Parent.Parent as MainWinForm).UpdateGeneralStatus(Program.ResourceManager.GetString("MainWinForm.PanelValidationFinishedStatusMessage"), Color.Black);
        }

        private void OnBarItemClick(object sender, EventArgs e)
        {
            BarItem bi = sender as BarItem;
            // The toggle happens first, so the branch below acts on the new state: newly checked
            // adds a condition, newly unchecked removes one.
            bi.Checked = !bi.Checked;

            if (bi.Checked)
            {
                //filter the errors by only the validation error levels we want to be used
                m_GridGroupingControl.TableDescriptor.RecordFilters["Severity"].Conditions.Add(FilterCompareOperator.Equals, bi.Tag);
            }
            else
            {
                foreach (FilterCondition fc in m_GridGroupingControl.TableDescriptor.RecordFilters["Severity"].Conditions)
                {
                    // Both sides are typed as object, so == compares references, not enum values.
                    if (fc.CompareValue == bi.Tag)
                    {
                        m_GridGroupingControl.TableDescriptor.RecordFilters["Severity"].Conditions.Remove(fc);
                        // Only the first match is removed, and leaving right away stops the
                        // foreach from continuing over the collection it just changed.
                        break;
                    }
                }
            }
        }

        #endregion

        #region [ Public Methods ]
        /// <summary>
        /// Counts per severity feed the toolbar labels. A null list leaves the grid empty and sets
        /// every shown label to zero.
        /// </summary>
        public void LoadErrors(List<ValidationError> errors)
        {
            Dictionary<ValidationErrorLevelTypes, int> errorHash = new Dictionary<ValidationErrorLevelTypes, int>();

            // Clearing before rebinding means RefreshErrors, which hands back the list the grid
            // already holds, goes through a fresh binding.
            m_GridGroupingControl.DataSource = null;
            if (errors != null)
            {
                foreach (ValidationError e in errors)
                {
                    // For example, errors with severities Error, Error and Note give {Error: 2,
                    // Note: 1}.
                    if (errorHash.ContainsKey(e.Severity))
                    {
                        errorHash[e.Severity]++;
                    }
                    else
                    {
                        errorHash.Add(e.Severity, 1);
                    }
                }
                m_GridGroupingControl.DataSource = errors;
            }

            //update the toolbar items
            m_VDSBarItem.Text = String.Format("{0} ({1})", ValidationErrorLevelOptions.ConvertToString((ValidationErrorLevelTypes)m_VDSBarItem.Tag), 0);
            // The held-back items are outside the loop below while hidden, so their counts are
            // reset to zero here whatever the list holds.
            m_EnGradeBarItem.Text = String.Format("{0} ({1})", ValidationErrorLevelOptions.ConvertToString((ValidationErrorLevelTypes)m_EnGradeBarItem.Tag), 0);
            foreach (BarItem bi in m_ToolBar.Bar.Items)
            {
                // Every toolbar item was created in the constructor with a level in its Tag, so
                // this cast holds as long as no other items are added to the bar.
                ValidationErrorLevelTypes level = (ValidationErrorLevelTypes)bi.Tag;
                // Levels with no errors in the list show 0, because they never get a dictionary
                // entry.
                bi.Text = String.Format("{0} ({1})", ValidationErrorLevelOptions.ConvertToString(level), errorHash.ContainsKey(level) ? errorHash[level] : 0);
            }
        }

        /// <summary>
        /// This function will refresh the erros in the grid control with the new values.
        /// </summary>
        public void RefreshErrors()
        {
            // Before any LoadErrors call, the DataSource is the designer's BindingSource, so the
            // as-cast gives null and the grid is emptied.
            LoadErrors(m_GridGroupingControl.DataSource as List<ValidationError>);
        }
        #endregion

        #region [ Private Methods ]

        /// <summary>
        /// The indices point into m_ImageList, which the designer sets up with four images.
        /// </summary>
        private static int GetSeverityIconIndex(ValidationErrorLevelTypes severity)
        {
            switch (severity)
            {
                case ValidationErrorLevelTypes.Off:
                    return 0;
                case ValidationErrorLevelTypes.Note:
                    return 1;
                case ValidationErrorLevelTypes.Warning:
                // These two levels share the same icon.
                case ValidationErrorLevelTypes.CSA_SIU_Advisory:
                    return 2;
                case ValidationErrorLevelTypes.Error:
                    return 3;
                default:
                    // Any other level gets -1, which OnQueryCellStyleInfo passes straight to the
                    // cell.
                    return -1;
            }
        }
        #endregion

        #region [ Help Event Handlers ]
        /// <summary>
        /// Called when [grid grouping control help requested].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="hlpevent">The <see cref="System.Windows.Forms.HelpEventArgs"/> instance containing the event data.</param>
        private void OnGridGroupingControlHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Opens the ErrorListView help topic. The narrower catch has to come before the
            // general one or C# rejects the order.
            try
            {
                HelpHelper.ShowHelp(this, "ErrorListView");
            }
            catch (System.IO.FileNotFoundException exception)
            {
                ShowMessageBox(string.Format(Program.ResourceManager.GetString("HelpFileNotFound FILE_LOCATION"), exception.FileName),
                    Program.ResourceManager.GetString("FileNotFoundCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exception)
            {
                // Only unexpected failures are logged; a missing help file is just reported by
                // name.
                if (m_Logger.IsErrorEnabled)
                {
                    m_Logger.Error("Error diplaying help", exception);
                }
                ShowMessageBox(string.Format(Program.ResourceManager.GetString("ShowHelpError MESSAGE"), exception.Message),
                    Program.ResourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Called when [tool bar help requested].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="hlpevent">The <see cref="System.Windows.Forms.HelpEventArgs"/> instance containing the event data.</param>
        private void OnToolBarHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Same handling as the grid's help handler, but for the ErrorListToolbar topic.
            try
            {
                HelpHelper.ShowHelp(this, "ErrorListToolbar");
            }
            catch (System.IO.FileNotFoundException exception)
            {
                ShowMessageBox(string.Format(Program.ResourceManager.GetString("HelpFileNotFound FILE_LOCATION"), exception.FileName),
                    Program.ResourceManager.GetString("FileNotFoundCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exception)
            {
                if (m_Logger.IsErrorEnabled)
                {
                    m_Logger.Error("Error diplaying help", exception);
                }
                ShowMessageBox(string.Format(Program.ResourceManager.GetString("ShowHelpError MESSAGE"), exception.Message),
                    Program.ResourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion

        /// <summary>
        /// Mirrors OnValidateClick, but sets the flag to true and checks for duplicate names
        /// instead of running the full validation.
        /// </summary>
        private void OnValidateDuplicateNamesClick(object sender, EventArgs e)
        {
            (Parent.Parent as MainWinForm).LastClickedDuplicateValidate = true;
            (Parent.Parent as MainWinForm).UpdateGeneralStatus(Program.ResourceManager.GetString("MainWinForm.PanelDuplicateNamesValidationStartStatusMessage"), Color.Black);
            LoadErrors(ValmemexSession.CurrentPanel.ValidateAllUniqueNames());
            (Parent.Parent as MainWinForm).UpdateGeneralStatus(Program.ResourceManager.GetString("MainWinForm.PanelDuplicateNamesValidationFinishedStatusMessage"), Color.Black);
        }
    }
}
