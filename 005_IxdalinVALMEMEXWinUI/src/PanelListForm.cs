/*
 * Shows the stored panel configurations in a read-only grid inside a dialog and lets the operator
 * open, rename, delete or reload them. LoadPanelList reads summaries through a fresh NHibernate
 * session, turns them into a DataTable with local-time dates and a lock image per row, and binds
 * that table to the grid. The grid's hidden first column holds the panel id, and the Select,
 * Rename and Delete handlers read it from the selected rows. Select and double-click store the id
 * and close the dialog with OK, so callers read GetSelectedPanelId after ShowDialog. Deleting and
 * renaming run in their own transactions and raise PanelDeleted or PanelRenamed after a commit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Domain.DataInterfaces;
using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.Utilities;
using NHibernate;
using Convert = System.Convert;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// Form to select the panel.
    /// </summary>
    public partial class PanelListForm : IxdalinForm
    {
        /// <summary>
        /// Raised once for each panel deleted from this dialog, after its transaction has
        /// committed.
        /// </summary>
        public delegate void PanelDeletedHandler(object sender, int panelId);

        public event PanelDeletedHandler PanelDeleted;

        /// <summary>
        /// Event to notify about configuration changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="panelId"></param>
        /// <param name="newPanelName"></param>
        public delegate void PanelRenamedHandler(object sender, int panelId, string newPanelName);

        /// <summary>
        /// Raised after a rename has committed, with the panel id and the name the operator
        /// entered.
        /// </summary>
        public event PanelRenamedHandler PanelRenamed;

        /// <summary>
        /// Set only by the Select button or a double-click on a row, and 0 until then, so a
        /// cancelled dialog leaves it at 0.
        /// </summary>
        private int m_SelectedPanelId;

        /// <summary>
        /// String to show user the number of configurations.
        /// </summary>
        private string m_LocalizedConfigurationCountString = string.Empty;

        /// <summary>
        /// The logger is named after the declaring type, which GetCurrentMethod finds from the
        /// static initializer.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public PanelListForm()
        {
            // The designer controls must exist before Localize sets their texts.
            InitializeComponent();

            // Localize also fills the count prefix that LoadPanelList formats into the label, so
            // it has to run before the Load event.
            Localize();

            // With automatic columns off, the grid shows only the designer columns, which bind by
            // DataPropertyName, so extra table columns such as LockInfo stay hidden.
            m_PanelsList.AutoGenerateColumns = false;
            
            // These first states depend only on the operator's rights; LoadPanelList sets them
            // again once it knows how many rows are selected.
            m_DeleteButton.Enabled = ValmemexSession.Operator.CanDeleteAccount();
            m_SelectButton.Enabled = ValmemexSession.Operator.CanViewAccount();
            m_RenameButton.Enabled = ValmemexSession.Operator.CanUpdateAccount();

        }

        /// <summary>
        /// Localize all string of the form.
        /// </summary>
        private void Localize()
        {
            Text = Program.ResourceManager.GetString("PanelListFormTitle");
            m_IdColumn.HeaderText = Program.ResourceManager.GetString("IdColumnHeader");
            m_NameColumn.HeaderText = Program.ResourceManager.GetString("NameColumnHeader");
            m_PanelNameColumn.HeaderText = Program.ResourceManager.GetString("PanelNameColumnHeader");
            m_SerialNumberColumn.HeaderText = Program.ResourceManager.GetString("SerialNumberColumnHeader");
            m_UpdatedDateColumn.HeaderText = Program.ResourceManager.GetString("UpdatedDateHeaderText");
            m_CreatedDateColumn.HeaderText = Program.ResourceManager.GetString("CreatedDateHeaderText");
            m_SelectButton.Text = Program.ResourceManager.GetString("Open");
            m_CancelButton.Text = Program.ResourceManager.GetString("Cancel");
            m_DeleteButton.Text = Program.ResourceManager.GetString("Delete");
            m_RenameButton.Text = Program.ResourceManager.GetString("Rename");
            m_RefreshButton.Text = Program.ResourceManager.GetString("Refresh");
            // This is only the prefix; LoadPanelList appends the row count to it.
            m_LocalizedConfigurationCountString = Program.ResourceManager.GetString("PanelListForm.ConfigurationCountLabel");
        }

        /// <summary>
        /// Event handler for Panel List form load action.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPanelListLoad(object sender, EventArgs e)
        {
            // The first load happens on the Load event, after the constructor has set permissions
            // and localized the texts.
            LoadPanelList();
        }

        #region Private Methods

        /// <summary>
        /// Helper method to load the grid with the list of panels in MAP.
        /// </summary>
        private void LoadPanelList()
        {
            // The session is disposed as soon as the summaries are read, so everything after this
            // works on the detached list.
            List<PanelSummary> Panels = null;
            using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
            {                
                Panels = new NHibernateDaoFactory().GetPanelSummaryDao().GetAllPanels(session);
            }

            // The table must contain CreatedDate, UpdatedDate and LockInfo columns, because the
            // loop below reads them by name.
            DataTable Table = DataTableUtility.ListToDataTable( Panels );

            // The grid's lock column binds to LockImage, a column that exists only on the table,
            // so it is added here and filled for each row.
            Table.Columns.Add( "LockImage" , typeof( System.Drawing.Bitmap ));

            foreach( DataRow Row in Table.Rows )
            {
                // ToLocalTime turns the stored values into local time for display; a DateTime of
                // unspecified kind is treated as UTC.
                Row[ "CreatedDate" ] = ( ( DateTime )Row[ "CreatedDate" ] ).ToLocalTime();
                Row[ "UpdatedDate" ] = ( ( DateTime )Row[ "UpdatedDate" ] ).ToLocalTime();

                PanelLockInfo LockInfo = Row[ "LockInfo" ] as PanelLockInfo;

                // Being locked by this session is checked first, so it wins over a lock held by
                // another operator.
                if ( LockInfo.IsPanelLockedByMe )
                {
                    Row[ "LockImage" ] = Properties.Resources.open_icon;
                }
                else if( LockInfo.IsPanelLockedByOther )
                {
                    Row[ "LockImage" ] = Properties.Resources.lock_32_hot;
                }
                else
                {
                    // A blank 1x1 bitmap gives unlocked rows an empty image instead of no value,
                    // which the image column would draw with its default placeholder.
                    Row[ "LockImage" ] = new Bitmap( 1 , 1 );
                }
            }

            // Marks the date and image edits as accepted, so the bound rows start out unchanged.
            Table.AcceptChanges(); 

            m_PanelsList.DataSource = Table;
            // With a count prefix P and 12 rows, the label reads "P: 12".
            m_ConfigurationCountLabel.Text = string.Format( "{0}: {1}" , ( object )m_LocalizedConfigurationCountString , ( object )Table.Rows.Count );
            // Tooltips go on grid cells, not table rows, so they can only be set after binding has
            // created the grid rows.
            AddToolTips();

            // Delete works on one or more rows, while Select and Rename need exactly one; both
            // conditions also require the matching operator right.
            m_DeleteButton.Enabled = ValmemexSession.Operator.CanDeleteAccount() && m_PanelsList.SelectedRows.Count > 0;
            
            m_SelectButton.Enabled = ValmemexSession.Operator.CanViewAccount() && m_PanelsList.SelectedRows.Count == 1;
            
            m_RenameButton.Enabled = ValmemexSession.Operator.CanUpdateAccount() && m_PanelsList.SelectedRows.Count == 1;

        }

        /// <summary>
        /// Adds tool tip to those cells of grid where text get truncated.
        /// </summary>
        private void AddToolTips()
        {
            // Works with grid display changes due to sorting
            foreach (DataGridViewRow row in m_PanelsList.Rows)
            {
                // Each grid row is bound to a DataRowView of the table built in LoadPanelList,
                // which still holds the LockInfo object even though no column shows it.
                PanelLockInfo lockInfo = (row.DataBoundItem as DataRowView).Row["LockInfo"] as PanelLockInfo;
                if ( lockInfo.IsPanelLockedByMe )
                {
                    // Only locked rows get a tooltip; unlocked rows keep whatever tooltip their
                    // cell already has.
                    row.Cells["m_IsLockedColumn"].ToolTipText = Program.ResourceManager.GetString("Currently Opened");
                }
                else if (lockInfo.IsPanelLockedByOther ) 
                {
                    // The resource text is used as a format string, with the lock holder filled in
                    // as argument 0.
                    row.Cells["m_IsLockedColumn"].ToolTipText = string.Format(Program.ResourceManager.GetString("Locked By OPERATOR"), lockInfo.LockedBy);
                }
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Getter method to retrieve the panel selected by the user.
        /// </summary>
        /// <returns></returns>
        public int GetSelectedPanelId()
        {
            // This returns the id saved when the dialog was confirmed, not the current selection.
            return this.m_SelectedPanelId;
        }

        /// <summary>
        /// Property to get the id of the selected Panel.
        /// </summary>
        private int SelectedPanelId
        {
            get
            {
                // With several rows selected, only SelectedRows[0] is used; with none, the result
                // is 0.
                if (m_PanelsList.SelectedRows.Count > 0)
                {
                    // Cells[0] is the hidden Id column because the designer adds it first; the
                    // alias at the top makes Convert mean System.Convert.
                    return Convert.ToInt32(m_PanelsList.SelectedRows[0].Cells[0].Value); // Id is the first column
                }
                return 0;
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Event handler for the double click event of the Panel list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPanelsListDoubleClick(object sender, EventArgs e)
        {
            // Only mouse double-clicks are handled; other event arguments are ignored.
            MouseEventArgs mouseEvent = e as MouseEventArgs;
            if (mouseEvent != null)
            {
                // HitTest gives a row index of -1 for the column header and for empty space, so
                // double-clicking those does not confirm the dialog.
                if (m_PanelsList.HitTest(mouseEvent.X, mouseEvent.Y).RowIndex >= 0)
                {
                    m_SelectedPanelId = this.SelectedPanelId;
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }

        /// <summary>
        /// Event handler for the selection changed event of the Panel list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPanelsListSelectionChanged(object sender, EventArgs e)
        {
            // The Delete button is not updated here; it keeps the state LoadPanelList gave it.
            m_SelectButton.Enabled = m_PanelsList.SelectedRows.Count == 1 && ValmemexSession.Operator.CanViewAccount();
            m_RenameButton.Enabled = m_PanelsList.SelectedRows.Count == 1 && ValmemexSession.Operator.CanUpdateAccount();
        }

        /// <summary>
        /// Event handler to handle panel list sorting.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPanelsListSorted(object sender, EventArgs e)
        {
            // Sorted event is generated after sorting so we need to
            // add tool tips after the sorting is done
            this.AddToolTips();
        }

        /// <summary>
        /// Event handler for the Select button click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSelectButtonClick(object sender, EventArgs e)
        {
            // The form's AcceptButton is this button, so pressing Enter also lands here and
            // confirms the current selection.
            m_SelectedPanelId = this.SelectedPanelId;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Event handler for the delete button click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDeleteButtonClick(object sender, EventArgs e)
        {
            // Several selected rows are confirmed once here; a single row is confirmed inside the
            // loop, after its lock checks, so the prompt can show its name.
            if (m_PanelsList.SelectedRows.Count > 1)
            {
                if (ShowMessageBox(string.Format(Program.ResourceManager.GetString("DeleteMultiplePanelsConfirmText"), m_PanelsList.SelectedRows.Count), Program.ResourceManager.GetString("DeleteConfirmCaption"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }

            // Counts only committed deletions; the grid reloads at the end only if this is above
            // zero.
            int deletedCount = 0;
            IDaoFactory daoFactory = new NHibernateDaoFactory();
            IPanelDao panelDao = daoFactory.GetPanelDao();

            // Each selected row is handled on its own: a locked or failing panel is skipped and
            // the loop goes on. For example, with three rows and one locked by another operator,
            // that one shows a message and the other two are deleted.
            foreach (DataGridViewRow row in m_PanelsList.SelectedRows)
            {
                int panelId = Convert.ToInt32(row.Cells[0].Value);
                string panelName = row.Cells["m_NameColumn"].Value.ToString();
                string serialNumber = row.Cells["m_SerialNumberColumn"].Value.ToString();

                PanelLockInfo lockInfo = null;
                using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
                {
                    // The lock is read again from the database rather than from the loaded table,
                    // so a lock taken since the last load is still seen.
                    lockInfo = panelDao.GetPanelLockInfo(session, panelId);
                }

                if (lockInfo.IsPanelLockedByOther)
                {
                    ShowMessageBox(string.Format(Program.ResourceManager.GetString("PanelListForm.Rename.PanelLockedMessage PANELNAME OPERATOR"), panelName, lockInfo.LockedBy), Program.ResourceManager.GetString("PanelListForm.Rename.PanelLockedCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    continue;
                }

                if (lockInfo.IsPanelLockedByMe)
                {
                    ShowMessageBox(
                        string.Format(Program.ResourceManager.GetString("PanelCannotBeDeletedErrorText"), panelName),
                        Program.ResourceManager.GetString("PanelCannotBeDeletedErrorCaption"), MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    continue;
                }

                // Break leaves the loop without deleting; with a single selection there is nothing
                // more to process.
                if (m_PanelsList.SelectedRows.Count == 1)
                {
                    if (ShowMessageBox(string.Format(Program.ResourceManager.GetString("DeleteSinglePanelConfirmText"), panelName), Program.ResourceManager.GetString("DeleteConfirmCaption"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        break;
                    }
                }

                // The wait cursor is set back to Default after the transaction block, including
                // when the delete fails and is rolled back.
                Cursor = Cursors.WaitCursor;

                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.InfoFormat("Attempting to delete panelId {0}", panelId);
                }

                using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
                {
                    using (ITransaction transaction = session.BeginTransaction())
                    {
                        try
                        {
                            // The panel and its event history are deleted in one transaction; the
                            // count, logging and event run only after Commit succeeds.
                            MapSecurityPanel panel = panelDao.GetById(session, panelId, false);
                            panelDao.DeletePanelAndEventHistory(session, panel);
                            transaction.Commit();

                            deletedCount++;

                            if (m_Logger.IsInfoEnabled)
                            {
                                m_Logger.InfoFormat("Panel {0} successfully deleted", panelId);
                            }

                            ActivityLogger.PanelDeleted(panelName, serialNumber);

                            // Subscribers are told about each panel as it is deleted, before the
                            // grid reloads.
                            if (PanelDeleted != null)
                            {
                                PanelDeleted(this, panelId);
                            }
                        }
                        catch (Exception ex)
                        {
                            if (m_Logger.IsErrorEnabled)
                            {
                                m_Logger.Error(string.Format("Failed to delete panel {0}", panelId), ex);
                            }

                            // On failure the transaction is rolled back and the operator sees the
                            // exception message; the loop then goes on to the next row.
                            transaction.Rollback();

                            ShowMessageBox(string.Format(Program.ResourceManager.GetString("PanelDeleteErrorText"), ex.Message), Program.ResourceManager.GetString("PanelDeleteErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }

                Cursor = Cursors.Default;
            }

            if (deletedCount > 0)
            {
                // The reload rebinds the grid and works out the button states again from the new
                // selection.
                LoadPanelList();
            }
        }

        /// <summary>
        /// Event handler for the rename button click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRenameButtonClick(object sender, EventArgs e)
        {
            IDaoFactory daoFactory = new NHibernateDaoFactory();
            IPanelDao panelDao = daoFactory.GetPanelDao();

            PanelLockInfo lockInfo;
            bool renamingCompleted = false;

            // The Rename button is enabled only when exactly one row is selected, so the first
            // selected row is the panel being renamed.
            DataGridViewRow row = m_PanelsList.SelectedRows[0];
            string panelName = row.Cells["m_NameColumn"].Value.ToString();
            string updatedPanelName = string.Empty;
            int panelId = Convert.ToInt32(row.Cells[0].Value);

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Check to see if panelId {0} is locked", panelId);
            }

            using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
            {
                // Only a lock held by another operator stops the rename; a panel this session
                // holds can be renamed.
                lockInfo = panelDao.GetPanelLockInfo(session, panelId);
            }
            
            if (lockInfo.IsPanelLockedByOther)
            {
                ShowMessageBox(string.Format(Program.ResourceManager.GetString("PanelListForm.Rename.PanelLockedMessage PANELNAME OPERATOR"), panelName, lockInfo.LockedBy), Program.ResourceManager.GetString("PanelListForm.Rename.PanelLockedCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The dialog starts with the current name; its result is saved before the using block
            // disposes the form.
            using (ConfigurationNameForm configurationNameForm = new ConfigurationNameForm(ConfigurationNameForm.Operation.Rename, panelName))
            {
                renamingCompleted = configurationNameForm.ShowDialog(this) == DialogResult.OK;
                updatedPanelName = configurationNameForm.PanelConfigurationName;
            }

            if (renamingCompleted)
            {
                Cursor = Cursors.WaitCursor;

                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.InfoFormat("Attempting to update configuration name for panelId {0} to {1}", panelId, updatedPanelName);
                }

                // The rename runs in its own session and transaction, and the steps after Commit
                // run only if it succeeds.
                using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
                {
                    using (ITransaction transaction = session.BeginTransaction())
                    {
                        try
                        {
                            panelDao.UpdateConfigurationName(session, panelId, updatedPanelName);
                            transaction.Commit();

                            if (m_Logger.IsInfoEnabled)
                            {
                                m_Logger.InfoFormat("Panel {0} successfully updated", panelId);
                            }

                            ActivityLogger.PanelRenamed(panelName, updatedPanelName);

                            // The grid cell is updated directly instead of reloading, so the list
                            // keeps its sort order and selection.
                            row.Cells["m_NameColumn"].Value = updatedPanelName;

                            // If the renamed panel is the one open in the session, its in-memory
                            // name is changed too, so it matches the stored name.
                            if (ValmemexSession.CurrentPanel != null && ValmemexSession.CurrentPanel.Id == panelId)
                            {
                                ValmemexSession.CurrentPanel.PanelConfigurationName = updatedPanelName;
                            }

                            if (PanelRenamed != null)
                            {
                                PanelRenamed(this, panelId, updatedPanelName);
                            }
                        }
                        catch (Exception ex)
                        {
                            if (m_Logger.IsErrorEnabled)
                            {
                                m_Logger.Error(
                                    string.Format("Failed to update configuration name {0} for panelId {1}",
                                        updatedPanelName, panelId), ex);
                            }

                            // A failed update is rolled back and the grid keeps the old name,
                            // because the cell is only changed after a successful commit.
                            transaction.Rollback();

                            ShowMessageBox(
                                string.Format(Program.ResourceManager.GetString("PanelConfigurationNameUpdateErrorText"), ex.Message),
                                Program.ResourceManager.GetString("PanelConfigurationNameUpdateErrorCaption"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        }
                    }
                }

                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Event handler for the refresh button click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRefreshButtonClick(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            // A manual reload picks up panels, names and locks changed elsewhere since the dialog
            // opened.
            LoadPanelList();
            Cursor = Cursors.Default;
        }

        #endregion
    }
}
