/*
 * Lists all operators with their roles in a grid and lets the user change or remove an operator's
 * role. LoadOperators reads every operator in a short NHibernate session, binds the list to the
 * grid and stores each operator's hash code by OperatorId in m_OperatorHashcodes. Before a change
 * is made or saved, the operator is read again in a new session, and a hash code that differs from
 * the stored one is treated as the record having been modified, so the user is asked whether to
 * continue. Writes run in their own session and transaction with a TimestampInterceptor, and after
 * a change the list is reloaded and the previously selected operator is selected again by
 * OperatorId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;

using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Domain.DataInterfaces;
using Ixdalin.VALMEMEX.Persistence;

using log4net;

using NHibernate;
using NHibernate.Criterion;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public class ManageOperatorRolesForm : IxdalinForm
    {

        /// <summary>
        /// Logger named after this form's type; each call is guarded by the matching Is...Enabled
        /// check.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button m_CloseButton;
        private System.Windows.Forms.Button m_RemoveAccessButton;
        private System.Windows.Forms.Button m_ChangeRoleButton;
        private System.Windows.Forms.DataGridView m_OperatorRolesList;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_OperatorColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_RoleColumn;

        /// <summary>
        /// One DAO serves the whole form; every call passes in the session it should use, so the
        /// DAO holds no session of its own.
        /// </summary>
        private IValmemexOperatorDao m_Dao = (new NHibernateDaoFactory()).GetValmemexOperatorDao();
        /// <summary>
        /// Key is OperatorId, value is the operator's GetHashCode() at load time. LoadOperators
        /// rebuilds it, and OpenRoleSelector updates one entry when the user accepts a modified
        /// record.
        /// </summary>
        private Dictionary<int, int> m_OperatorHashcodes = new Dictionary<int, int>();

        /// <summary>
        /// Default empty constructor.
        /// </summary>
        public ManageOperatorRolesForm()
        {
            InitializeComponent();

            // Runs after InitializeComponent so that the localized texts replace the designer's
            // default texts.
            Localize();

            // Must be off before LoadOperators binds the list, or extra columns would be generated
            // for every ValmemexOperator property.
            m_OperatorRolesList.AutoGenerateColumns = false;

            // Fills the grid and the hash code snapshot, which OpenRoleSelector and
            // SaveOperatorRole need before any role can be changed.
            LoadOperators();
        }

        /// <summary>
        /// Obtain from the resource the respective strings for all UI elements
        /// </summary>
        private void Localize()
        {
            this.Text = Program.ResourceManager.GetString("ManageOperatorRolesFormTitle");

            m_OperatorColumn.HeaderText = Program.ResourceManager.GetString("Operator");
            m_RoleColumn.HeaderText = Program.ResourceManager.GetString("Role");

            // These resource keys contain spaces and must match the resource entries exactly.
            m_ChangeRoleButton.Text = Program.ResourceManager.GetString("Change Role");
            m_RemoveAccessButton.Text = Program.ResourceManager.GetString("Remove Access");
            m_CloseButton.Text = Program.ResourceManager.GetString("Close");
        }

        #region Event Handlers

        /// <summary>
        /// A double-click anywhere on the grid acts on the selected row, just as the Change Role
        /// button does.
        /// </summary>
        private void OnOperatorRolesListDoubleClick(object sender, EventArgs e)
        {
            OpenRoleSelector();
        }

        private void OnChangeRoleButtonClick(object sender, EventArgs e)
        {
            OpenRoleSelector();
        }

        private void OnRemoveAccessButtonClick(object sender, EventArgs e)
        {
            // The grid allows a single selection with full-row select, so at most one row is
            // selected and index 0 is that row.
            if (m_OperatorRolesList.SelectedRows.Count > 0)
            {
                ValmemexOperator op = m_OperatorRolesList.SelectedRows[0].DataBoundItem as ValmemexOperator;
                // An operator without a role has nothing to remove, so the click does nothing.
                if (op.Role != null)
                {
                    // DeleteOperatorRole reports its own failures in a message box and returns no
                    // status, so the list is reloaded in every case.
                    DeleteOperatorRole(op);

                    // Replacing the data source clears the selection, so the loop below restores
                    // it.
                    LoadOperators();

                    // retain selected Operator
                    foreach (DataGridViewRow row in m_OperatorRolesList.Rows)
                    {
                        // Rows hold new instances after the reload, so the match is made on
                        // OperatorId, not on the object.
                        if ((row.DataBoundItem as ValmemexOperator).OperatorId == op.OperatorId)
                        {
                            row.Selected = true;
                            break;
                        }
                    }
                }
            }
        }

        #endregion

        private void OpenRoleSelector()
        {
            if (m_OperatorRolesList.SelectedRows.Count > 0)
            {
                ValmemexOperator op = m_OperatorRolesList.SelectedRows[0].DataBoundItem as ValmemexOperator;

                // Super users are refused with a warning before any database access.
                if (op.IsSuperUser)
                {
                    ShowMessageBox(
                        string.Format(Program.ResourceManager.GetString("CannotAssignRoleErrorText"), op.LoginName),
                        Program.ResourceManager.GetString("CannotAssignRoleErrorCaption"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }

                using (OperatorRoleSelectionForm form = new OperatorRoleSelectionForm())
                {
                    bool reloadOperators = false;

                    // This session stays open while the role dialog is shown, so that
                    // session.IsDirty() can be checked after the dialog closes.
                    using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
                    {

                        ValmemexOperator op1 = null;
                        try
                        {
                            // A lookup exception is logged only at Info level and is then handled
                            // the same as an operator that was not found.
                            op1 = m_Dao.GetById(session, op.OperatorId, false);
                        }
                        catch (Exception ex)
                        {
                            if (m_Logger.IsInfoEnabled) 
                                m_Logger.Info("Get Operator By Id Failed", ex);
                        }
                        // The operator no longer exists, so the list is reloaded and the deleted
                        // row drops out.
                        if (op1 == null)
                        {
                            reloadOperators = true;
                            ShowMessageBox(Program.ResourceManager.GetString("OperatorWasDeletedErrorText"),
                                            Program.ResourceManager.GetString("CannotChangeRoleErrorCaption"),
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
                        }
                        else
                        {
                            // Example: if the stored code for id 7 is 1234 and the reloaded op1
                            // now returns 5678, the user is asked before the role dialog opens.
                            if (op1.GetHashCode() != m_OperatorHashcodes[op1.OperatorId])
                            {
                                DialogResult result = ShowMessageBox(
                                    Program.ResourceManager.GetString("OperatorWasModifiedContinueRoleChangeConfirmText"),
                                    Program.ResourceManager.GetString("ContinueQuestionCaption"),
                                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                                // Cancel leaves the grid and the snapshot unchanged and skips the
                                // reload.
                                if (result != DialogResult.OK)
                                {
                                    return;
                                }

                                // The bound grid object gets the current values and the snapshot
                                // is updated, so SaveOperatorRole does not ask about the same
                                // change a second time.
                                op.LoginName = op1.LoginName;
                                op.Role = op1.Role;

                                m_OperatorHashcodes[op1.OperatorId] = op1.GetHashCode();
                                m_OperatorRolesList.Refresh();
                            }

                            // The dialog starts from the role stored in the database, not from the
                            // grid's copy.
                            form.Role = op1.Role;

                            if (form.ShowDialog(this) == DialogResult.OK)
                            {
                                // form.Role may be null; SaveOperatorRole treats null as removing
                                // the role.
                                op1.Role = form.Role;

                                // Yes (saved) and No (failed, missing, or declined) both reload;
                                // only Cancel at the overwrite prompt keeps the current list.
                                reloadOperators = (SaveOperatorRole(op1) != DialogResult.Cancel);
                            }
                            else
                            {
                                // The dialog was cancelled; reload only if this session holds
                                // pending changes.
                                if (session.IsDirty())
                                {
                                    reloadOperators = true;
                                }
                            }
                        }
                    }

                    // The reload happens after the read session has been disposed.
                    if (reloadOperators)
                    {
                        LoadOperators();

                        // retain selected Operator
                        foreach (DataGridViewRow row in m_OperatorRolesList.Rows)
                        {
                            if ((row.DataBoundItem as ValmemexOperator).OperatorId == op.OperatorId)
                            {
                                row.Selected = true;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns Yes when the role was saved or removed, No when the role or operator was missing
        /// or the commit failed, or the user's No or Cancel from the overwrite prompt.
        /// </summary>
        private DialogResult SaveOperatorRole(ValmemexOperator valmemexOperator)
        {
            if (m_Logger.IsInfoEnabled) 
                m_Logger.InfoFormat("Begin Save Operator {0} Role {1}", valmemexOperator, valmemexOperator.Role);

            // Removal returns Yes even if DeleteOperatorRole showed an error, because that method
            // returns no status.
            if (valmemexOperator.Role == null)
            {
                // special case: reset to no role
                DeleteOperatorRole(valmemexOperator);
            }
            else
            {
                // A new session separate from the caller's. The role and operator are read again
                // here so that the saved entities belong to this session.
                using (ISession session = NHibernateSessionManager.Instance.GetNewSession(new TimestampInterceptor()))
                {
                    ValmemexRole role = null;
                    try
                    {
                        IValmemexRoleDao roleDao = (new NHibernateDaoFactory().GetValmemexRoleDao());
                        // The chosen role is read again to confirm it still exists before it is
                        // assigned.
                        role = roleDao.GetById(session, valmemexOperator.Role.Id, false);
                    }
                    catch (Exception ex)
                    {
                        if (m_Logger.IsInfoEnabled) 
                            m_Logger.Info("Get Role By Id Failed", ex);
                    }
                    if (role == null)
                    {
                        ShowMessageBox(Program.ResourceManager.GetString("RoleWasDeletedErrorText"),
                            Program.ResourceManager.GetString("CannotSaveCaption"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        // reload roles
                        return DialogResult.No;
                    }

                    ValmemexOperator op = null;
                    try
                    {
                        op = m_Dao.GetById(session, valmemexOperator.OperatorId, false);
                    }
                    catch (Exception ex)
                    {
                        if (m_Logger.IsInfoEnabled)
                            m_Logger.Info("Get Operator By Id Failed", ex);
                    }

                    if (op == null)
                    {
                        ShowMessageBox(Program.ResourceManager.GetString("OperatorWasDeletedErrorText"),
                            Program.ResourceManager.GetString("CannotSaveCaption"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        // reload operators
                        return DialogResult.No;
                    }

                    // Checks against the snapshot a second time, catching changes made while the
                    // role dialog was open.
                    if (op.GetHashCode() != m_OperatorHashcodes[valmemexOperator.OperatorId])
                    {
                        DialogResult result = ShowMessageBox(
                            Program.ResourceManager.GetString("OperatorWasModifiedSaveConfirmText"),
                            Program.ResourceManager.GetString("SaveQuestionCaption"),
                            MessageBoxButtons.YesNoCancel,
                            MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button1);

                        // No or Cancel returns without saving, and the caller decides from the
                        // result whether to reload.
                        if (result != DialogResult.Yes)
                        {
                            return result;
                        }
                    }

                    // save role                    
                    using (ITransaction transaction = session.BeginTransaction())
                    {
                        try
                        {
                            // The assignment is inside the try block so that a failure during save
                            // or commit is rolled back.
                            op.Role = role;
                            m_Dao.SaveOrUpdate(session, op);
                            transaction.Commit();

                            if (m_Logger.IsInfoEnabled) 
                                m_Logger.InfoFormat("Operator Role changes committed");
                        }
                        catch (Exception ex)
                        {
                            if (m_Logger.IsErrorEnabled) 
                                m_Logger.Error("Error Saving Operator Role", ex);

                            transaction.Rollback();

                            ShowMessageBox(Program.ResourceManager.GetString("SaveChangesErrorText"),
                                Program.ResourceManager.GetString("SaveChangesErrorCaption"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);

                            // No tells the caller to reload, so the grid shows what the database
                            // actually holds.
                            return DialogResult.No;
                        }
                    }
                }
            }

            return DialogResult.Yes;
        }

        private void DeleteOperatorRole(ValmemexOperator valmemexOperator)
        {
            if (m_Logger.IsInfoEnabled) 
                m_Logger.InfoFormat("Begin Delete Operator {0} Role {1}", valmemexOperator, valmemexOperator.Role);

            // The transaction begins before the operator is read, so the read and the update share
            // it.
            using (ISession session = NHibernateSessionManager.Instance.GetNewSession(new TimestampInterceptor()))
            using (ITransaction transaction = session.BeginTransaction())
            {
                ValmemexOperator op = null;
                try
                {
                    op = m_Dao.GetById(session, valmemexOperator.OperatorId, false);
                }
                catch (Exception ex)
                {
                    if (m_Logger.IsInfoEnabled)
                        m_Logger.Info("Get Operator By Id Failed", ex);
                }

                if (op == null)
                {
                    ShowMessageBox(Program.ResourceManager.GetString("OperatorWasDeletedErrorText"),
                        Program.ResourceManager.GetString("CannotRemoveRoleErrorCaption"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    // Returning leaves the using blocks, so the transaction is disposed without a
                    // commit.
                    return;
                }

                try
                {
                    // A null Role is what stands for "no role" in this form.
                    op.Role = null;
                    m_Dao.SaveOrUpdate(session, op);
                    transaction.Commit();

                    if (m_Logger.IsInfoEnabled) 
                        m_Logger.InfoFormat("Operator role deleted");
                }
                catch (Exception ex)
                {
                    if (m_Logger.IsErrorEnabled) 
                        m_Logger.Error("Error Deleting Operator Role", ex);

                    transaction.Rollback();

                    ShowMessageBox(Program.ResourceManager.GetString("SaveChangesErrorText"),
                        Program.ResourceManager.GetString("RemoveErrorCaption"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
        }

        private void LoadOperators()
        {
            List<ValmemexOperator> ops = new List<ValmemexOperator>();

            // The session is closed before binding, so the bound objects are used outside any
            // session afterwards.
            using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
            {
                ops = m_Dao.GetAll(session);
            }

            // Setting a new data source replaces all rows and clears the current selection.
            m_OperatorRolesList.DataSource = ops;

            // Cleared and refilled so that ids of deleted operators drop out; Dictionary.Add would
            // throw if two loaded operators shared an OperatorId.
            m_OperatorHashcodes.Clear();
            foreach (ValmemexOperator op in ops)
            {
                m_OperatorHashcodes.Add(op.OperatorId, op.GetHashCode());
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The base Form disposes the child controls that were added to Controls.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: the grid allows a single full-row selection, its columns bind to
        /// LoginName and Role, and the Close button is the CancelButton, so Escape closes the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_CloseButton = new System.Windows.Forms.Button();
            this.m_RemoveAccessButton = new System.Windows.Forms.Button();
            this.m_ChangeRoleButton = new System.Windows.Forms.Button();
            this.m_OperatorRolesList = new System.Windows.Forms.DataGridView();
            this.m_OperatorColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_RoleColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.m_OperatorRolesList)).BeginInit();
            this.SuspendLayout();
            // 
            // m_CloseButton
            // 
            this.m_CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CloseButton.Location = new System.Drawing.Point(647, 377);
            this.m_CloseButton.Name = "m_CloseButton";
            this.m_CloseButton.Size = new System.Drawing.Size(93, 24);
            this.m_CloseButton.TabIndex = 3;
            this.m_CloseButton.Text = "Close";
            this.m_CloseButton.UseVisualStyleBackColor = true;
            // 
            // m_RemoveAccessButton
            // 
            this.m_RemoveAccessButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_RemoveAccessButton.Location = new System.Drawing.Point(647, 64);
            this.m_RemoveAccessButton.Name = "m_RemoveAccessButton";
            this.m_RemoveAccessButton.Size = new System.Drawing.Size(93, 24);
            this.m_RemoveAccessButton.TabIndex = 2;
            this.m_RemoveAccessButton.Text = "Remove Access";
            this.m_RemoveAccessButton.UseVisualStyleBackColor = true;
            this.m_RemoveAccessButton.Click += new System.EventHandler(this.OnRemoveAccessButtonClick);
            // 
            // m_ChangeRoleButton
            // 
            this.m_ChangeRoleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ChangeRoleButton.Location = new System.Drawing.Point(647, 22);
            this.m_ChangeRoleButton.Name = "m_ChangeRoleButton";
            this.m_ChangeRoleButton.Size = new System.Drawing.Size(93, 24);
            this.m_ChangeRoleButton.TabIndex = 1;
            this.m_ChangeRoleButton.Text = "Change Role";
            this.m_ChangeRoleButton.UseVisualStyleBackColor = true;
            this.m_ChangeRoleButton.Click += new System.EventHandler(this.OnChangeRoleButtonClick);
            // 
            // m_OperatorRolesList
            // 
            this.m_OperatorRolesList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_OperatorRolesList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_OperatorRolesList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_OperatorColumn,
            this.m_RoleColumn});
            this.m_OperatorRolesList.Location = new System.Drawing.Point(0, 0);
            this.m_OperatorRolesList.MultiSelect = false;
            this.m_OperatorRolesList.Name = "m_OperatorRolesList";
            this.m_OperatorRolesList.RowHeadersVisible = false;
            this.m_OperatorRolesList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_OperatorRolesList.Size = new System.Drawing.Size(628, 418);
            this.m_OperatorRolesList.TabIndex = 0;
            this.m_OperatorRolesList.DoubleClick += new System.EventHandler(this.OnOperatorRolesListDoubleClick);
            // 
            // m_OperatorColumn
            // 
            this.m_OperatorColumn.DataPropertyName = "LoginName";
            this.m_OperatorColumn.HeaderText = "Operator";
            this.m_OperatorColumn.Name = "m_OperatorColumn";
            this.m_OperatorColumn.ReadOnly = true;
            this.m_OperatorColumn.Width = 450;
            // 
            // m_RoleColumn
            // 
            this.m_RoleColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.m_RoleColumn.DataPropertyName = "Role";
            this.m_RoleColumn.HeaderText = "Role";
            this.m_RoleColumn.Name = "m_RoleColumn";
            this.m_RoleColumn.ReadOnly = true;
            // 
            // ManageOperatorRolesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CloseButton;
            this.ClientSize = new System.Drawing.Size(752, 418);
            this.Controls.Add(this.m_CloseButton);
            this.Controls.Add(this.m_RemoveAccessButton);
            this.Controls.Add(this.m_ChangeRoleButton);
            this.Controls.Add(this.m_OperatorRolesList);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(768, 454);
            this.Name = "ManageOperatorRolesForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Manage Access Control";
            ((System.ComponentModel.ISupportInitialize)(this.m_OperatorRolesList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
