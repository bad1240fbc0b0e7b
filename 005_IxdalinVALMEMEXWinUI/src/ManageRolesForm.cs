/*
 * Lists stored roles in a grid, shows the selected role's granted actions in a tree, and lets the
 * user create, copy, edit and remove roles. Each database access opens its own short NHibernate
 * session. LoadRoles fills the grid and records a hash per role Id in m_RoleHashcodes.
 * OpenRoleEditor and SaveRole compare freshly fetched roles against those hashes and treat a
 * difference as a change made since the list was loaded. Selecting a grid row drives LoadActions,
 * and m_ExpandAll carries the expand or collapse choice across selections.
 */
#region Using Declarations

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

using NHibernate;

using log4net;

using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.VALMEMEX.Domain.DataInterfaces;
using Ixdalin.VALMEMEX.Domain;

#endregion

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// Closing happens through m_CloseButton, which is also the CancelButton, so Escape closes the
    /// window with DialogResult.Cancel.
    /// </summary>
    public class ManageRolesForm : IxdalinForm
    {
        #region Constructors

        public ManageRolesForm()
        {
            // Must run before Localize, which writes captions onto the controls created here.
            InitializeComponent();
            Localize();
            // Only the columns declared in InitializeComponent are shown; auto-generation would
            // add a column for every public property of ValmemexRole.
            m_RolesList.AutoGenerateColumns = false;
            // Runs last: it binds the grid, which can raise SelectionChanged and fill the tree,
            // and it builds the hash map that editing and saving index by role Id.
            LoadRoles();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Replaces the designer's fixed captions with resource strings; some resource keys are the
        /// English caption itself, such as "Built In".
        /// </summary>
        private void Localize()
        {
            Text = Program.ResourceManager.GetString("ManageRolesFormTitle");
            m_RoleNameColumn.HeaderText = Program.ResourceManager.GetString("Role");
            m_RoleTypeColumn.HeaderText = Program.ResourceManager.GetString("Built In");
            m_RoleColumn.HeaderText = Program.ResourceManager.GetString("Description");
            m_NewButton.Text = Program.ResourceManager.GetString("New");
            m_CopyButton.Text = Program.ResourceManager.GetString("Copy");
            m_EditButton.Text = Program.ResourceManager.GetString("Edit");
            m_RemoveButton.Text = Program.ResourceManager.GetString("Remove");
            m_ExpandAllButton.Text = Program.ResourceManager.GetString("Expand All");
            m_CollapseAllButton.Text = Program.ResourceManager.GetString("Collapse All");
            m_CloseButton.Text = Program.ResourceManager.GetString("Close");
        }

        /// <summary>
        /// The tree is cleared first so it stays empty when rebinding leaves no row selected.
        /// Because MultiSelect is false, SelectedRows[0] is the only selection.
        /// </summary>
        private void OnRolesListSelectionChanged(object sender, System.EventArgs e)
        {
            m_RoleActionsTreeView.Nodes.Clear();
            if (m_RolesList.SelectedRows.Count > 0)
            {
                LoadActions(m_RolesList.SelectedRows[0].DataBoundItem as ValmemexRole);
            }
        }

        private void OnRolesListDoubleClick(object sender, System.EventArgs e)
        {
            OpenRoleEditor(RoleEditorTypes.Edit);
        }

        private void OnNewButtonClick(object sender, System.EventArgs e)
        {
            OpenRoleEditor(RoleEditorTypes.New);
        }

        private void OnCopyButtonClick(object sender, System.EventArgs e)
        {
            OpenRoleEditor(RoleEditorTypes.Copy);
        }

        private void OnEditButtonClick(object sender, System.EventArgs e)
        {
            OpenRoleEditor(RoleEditorTypes.Edit);
        }

        /// <summary>
        /// Removal is refused, with the same warning text, in two cases: the role is built in, or
        /// some operator is assigned to it. Only after a Yes confirmation is it deleted and the
        /// list reloaded. With no row selected nothing happens.
        /// </summary>
        private void OnRemoveButtonClick(object sender, System.EventArgs e)
        {
            if (m_RolesList.SelectedRows.Count > 0)
            {
                ValmemexRole valmemexRole = m_RolesList.SelectedRows[0].DataBoundItem as ValmemexRole;
                if (valmemexRole.BuiltInRole == true)
                {
                    ShowMessageBox(string.Format(Program.ResourceManager.GetString("RemoveRoleErrorText"), valmemexRole.Name),
                                   Program.ResourceManager.GetString("RemoveErrorCaption"), MessageBoxButtons.OK,
                                   MessageBoxIcon.Warning);
                    return;
                } 

                List<ValmemexOperator> operators;
                // The whole operator list is loaded in its own session and searched in memory
                // after the session is disposed.
                using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
                {
                    IValmemexOperatorDao dao = new NHibernateDaoFactory().GetValmemexOperatorDao();
                    operators = dao.GetAll(session);
                }

                // Operators with no role are skipped by the null check, so they never block a
                // removal.
                ValmemexOperator foundOperator = operators.Find(op => op.Role != null && op.Role.Id == valmemexRole.Id);
                if (foundOperator != null)
                {
                    ShowMessageBox(string.Format(Program.ResourceManager.GetString("RemoveRoleErrorText"), valmemexRole.Name),
                                   Program.ResourceManager.GetString("RemoveErrorCaption"), MessageBoxButtons.OK,
                                   MessageBoxIcon.Warning);
                    return;
                }

                if (ShowMessageBox(string.Format(Program.ResourceManager.GetString("RemoveRoleConfirmText"), valmemexRole.Name),
                    Program.ResourceManager.GetString("ContinueQuestionCaption"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DeleteRole(valmemexRole);
                    // Reloading rebinds the grid and rebuilds m_RoleHashcodes, which drops the
                    // removed role's entry.
                    LoadRoles();
                }
            }
        }

        private void OnExpandAllButtonClick(object sender, System.EventArgs e)
        {
            // The flag is remembered so LoadActions re-expands the freshly built tree when the
            // selection changes. New nodes start collapsed.
            m_ExpandAll = true;
            m_RoleActionsTreeView.ExpandAll();
        }

        private void OnCollapseAllButtonClick(object sender, System.EventArgs e)
        {
            // Clearing the flag means trees built for later selections stay collapsed.
            m_ExpandAll = false;
            m_RoleActionsTreeView.CollapseAll();
        }

        /// <summary>
        /// New needs no selection. Edit and Copy do nothing when no row is selected. Edit shows the
        /// editor inside its own session. New and Copy show it further down. When refreshList ends
        /// up true, the grid is reloaded and the edited role is reselected by Id.
        /// </summary>
        private void OpenRoleEditor(RoleEditorTypes editorType)
        {
            if (editorType == RoleEditorTypes.New ||
                m_RolesList.SelectedRows.Count > 0)
            {
                using (RoleDataForm roleDataForm = new RoleDataForm())
                {
                    bool refreshList = false;
                    if (editorType == RoleEditorTypes.Edit)
                    {
                        using (ISession s = NHibernateSessionManager.Instance.GetNewSession())
                        {
                            ValmemexRole valmemexRole = m_RolesList.SelectedRows[0].DataBoundItem as ValmemexRole;
                            ValmemexRole fetchedRole = null;
                            try
                            {
                                // A failed lookup is logged at Info level only and then handled
                                // the same way as a role that no longer exists.
                                fetchedRole = m_Dao.GetById(s, valmemexRole.Id, false);
                            }
                            catch (Exception ex)
                            {
                                if (m_Logger.IsInfoEnabled)
                                {
                                    m_Logger.Info("Get Role By Id Failed", ex);
                                }
                            }

                            // Reloading the list in this case removes the vanished row.
                            if (fetchedRole == null)
                            {
                                // This could happen if the role was deleted after the role maintenance UI
                                // was opened.
                                refreshList = true;
                                ShowMessageBox(Program.ResourceManager.GetString("RoleWasDeletedErrorText"),
                                    Program.ResourceManager.GetString("CannotEditRoleErrorCaption"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                // The fetched role's hash differs from the one recorded at load
                                // time, so the user is asked whether to continue with the newer
                                // data. Cancel ends without opening the editor.
                                if (fetchedRole.GetHashCode() != m_RoleHashcodes[fetchedRole.Id])
                                {
                                    DialogResult result = ShowMessageBox(
                                        Program.ResourceManager.GetString("RoleWasModifiedContinueRoleEditConfirmText"),
                                        Program.ResourceManager.GetString("ContinueQuestionCaption"), MessageBoxButtons.OKCancel,
                                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                                    if (result != DialogResult.OK)
                                    {
                                        return;
                                    }

                                    // These lines copy the newer values onto the grid-bound object
                                    // and record the new hash, so SaveRole will not ask about the
                                    // same change again. The tree and grid are then redrawn.
                                    valmemexRole.Name = fetchedRole.Name;
                                    valmemexRole.AccountActionsValue = fetchedRole.AccountActionsValue;
                                    valmemexRole.PanelCommunicationActionsValue = fetchedRole.PanelCommunicationActionsValue;
                                    m_RoleHashcodes[fetchedRole.Id] = fetchedRole.GetHashCode();
                                    LoadActions(fetchedRole);
                                    m_RolesList.Refresh();
                                }

                                // The editor works on the instance attached to this session, not
                                // on the grid's object.
                                roleDataForm.Role = fetchedRole;
                                if (roleDataForm.ShowDialog(this) == DialogResult.OK)
                                {
                                    DialogResult result = SaveRole(roleDataForm.Role);
                                    // SaveRole returns Yes on commit. It returns No after a
                                    // failure it has already reported, or when the user answers No
                                    // to the modified prompt. Only Cancel skips the reload. For
                                    // example, a No answer gives refreshList = true and the grid
                                    // reloads.
                                    refreshList = result != DialogResult.Cancel;
                                }
                                else
                                {
                                    // The editor was cancelled but the session tracks changes to
                                    // the fetched role; the list is reloaded so the grid shows
                                    // stored data.
                                    if (s.IsDirty())
                                    {
                                        refreshList = true;
                                    }
                                }
                            }
                        }
                    }
                    else if (editorType == RoleEditorTypes.Copy)
                    {
                        ValmemexRole role = m_RolesList.SelectedRows[0].DataBoundItem as ValmemexRole;
                        // The copy's name comes from the "Copy of ITEM" format applied to the
                        // source name. Both action values are copied. Description and the built-in
                        // flag are not.
                        ValmemexRole copy = new ValmemexRole(string.Format(Program.ResourceManager.GetString("Copy of ITEM"), role.Name));
                        copy.AccountActionsValue = role.AccountActionsValue;
                        copy.PanelCommunicationActionsValue = role.PanelCommunicationActionsValue;
                        roleDataForm.Role = copy;
                        roleDataForm.Text = Program.ResourceManager.GetString("RoleCopyFormTitle");
                    }

                    // Edit is excluded because its dialog was already shown inside the session
                    // above.
                    if (editorType != RoleEditorTypes.Edit && roleDataForm.ShowDialog(this) == DialogResult.OK)
                    {
                        DialogResult result = SaveRole(roleDataForm.Role);
                        refreshList = result != DialogResult.Cancel;
                    }

                    if (refreshList)
                    {
                        LoadRoles();
                        // Finds the first row whose Id matches the edited role and selects it,
                        // which raises SelectionChanged and rebuilds the tree.
                        foreach (DataGridViewRow row in m_RolesList.Rows)
                        {
                            if ((row.DataBoundItem as ValmemexRole).Id == roleDataForm.Role.Id)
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
        /// The logger is named after the declaring type, ManageRolesForm.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Returns Yes after a committed save, No after an error already shown to the user, or the
        /// user's No or Cancel from the modified prompt. OpenRoleEditor reloads the list for
        /// anything but Cancel.
        /// </summary>
        private DialogResult SaveRole(ValmemexRole valmemexRole)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Begin Save Role {0}", valmemexRole);
            }

            List<ValmemexRole> roles = new List<ValmemexRole>();

            // Unlike the other sessions here, this one is opened with a TimestampInterceptor.
            using (ISession session = NHibernateSessionManager.Instance.GetNewSession(new TimestampInterceptor()))
            {
                roles = m_Dao.GetAll(session);

                // Verify if role has been modified since it was loaded to the UI.
                ValmemexRole exists = null;
                // An Id above 0 marks a stored role to be checked and updated. Any other Id is
                // treated as a new role.
                if (valmemexRole.Id > 0)
                {
                    exists = roles.Find(role => role.Id == valmemexRole.Id);
                    if (exists == null)
                    {
                        ShowMessageBox(Program.ResourceManager.GetString("RoleWasDeletedErrorText"),
                                       Program.ResourceManager.GetString("CannotSaveCaption"),
                                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return DialogResult.No;
                    }

                    // The same hash check as in OpenRoleEditor, repeated at save time so changes
                    // made while the editor was open are caught. Yes goes on and overwrites them.
                    if (exists.GetHashCode() != m_RoleHashcodes[valmemexRole.Id])
                    {
                        DialogResult result = ShowMessageBox(
                            Program.ResourceManager.GetString("RoleWasModifiedSaveConfirmText"),
                            Program.ResourceManager.GetString("SaveQuestionCaption"),
                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                        // If user Selects No, back to Role Maintenance
                        if (result != DialogResult.Yes)
                        {
                            return result;
                        }
                    }
                }

                // Do not allow 2 roles with the same name.
                ValmemexRole exists2 = roles.Find(role => role.Id != valmemexRole.Id && role.Name == valmemexRole.Name);

                // Names are compared with exact string equality, and the role's own row is
                // excluded. For example, saving role 3 as "Operators" while role 5 has that name
                // is refused, but saving role 3 under its current name passes.
                if (exists2 != null)
                {
                    ShowMessageBox(
                        string.Format(Program.ResourceManager.GetString("DuplicateRoleErrorText"), valmemexRole.Name),
                        Program.ResourceManager.GetString("CannotSaveCaption"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return DialogResult.No;
                }

                using (ITransaction transaction = session.BeginTransaction())
                {
                    try
                    {
                        // For an existing role, the edited fields are copied onto the instance
                        // loaded in this session, and that instance is saved. A new role is saved
                        // as passed in.
                        if (exists != null)
                        {
                            exists.Name = valmemexRole.Name;
                            exists.Description = valmemexRole.Description;
                            exists.AccountActionsValue = valmemexRole.AccountActionsValue;
                            exists.PanelCommunicationActionsValue = valmemexRole.PanelCommunicationActionsValue;
                            m_Dao.SaveOrUpdate(session, exists);
                        }
                        else
                        {
                            m_Dao.SaveOrUpdate(session, valmemexRole);
                        }

                        transaction.Commit();

                        if (m_Logger.IsInfoEnabled)
                        {
                            m_Logger.InfoFormat("Role changes committed");
                        }
                    }
                    catch (Exception ex)
                    {
                        if (m_Logger.IsErrorEnabled)
                        {
                            m_Logger.Error("Error Saving Role", ex);
                        }

                        // The transaction is rolled back before the error message. Returning No
                        // still makes the caller reload the list.
                        transaction.Rollback();

                        ShowMessageBox(
                            Program.ResourceManager.GetString("SaveChangesErrorText"),
                            Program.ResourceManager.GetString("SaveChangesErrorCaption"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return DialogResult.No;
                    }
                }

                return DialogResult.Yes;
            }
        }

        /// <summary>
        /// The role is fetched again by Id inside the transaction. If it is not found, or the fetch
        /// throws, nothing is deleted, no message is shown, and the transaction is disposed without
        /// a commit.
        /// </summary>
        private void DeleteRole(ValmemexRole valmemexRole)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Begin Delete Role {0}", valmemexRole);
            }

            using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
            {
                using (ITransaction transaction = session.BeginTransaction())
                {
                    ValmemexRole valmemexRoleSelected = null;
                    try
                    {
                        valmemexRoleSelected = m_Dao.GetById(session, valmemexRole.Id, false);
                    }
                    catch (Exception ex)
                    {
                        if (m_Logger.IsInfoEnabled)
                        {
                            m_Logger.Info("Get Role By Id Failed", ex);
                        }
                    }

                    if (valmemexRoleSelected != null)
                    {
                        try
                        {
                            m_Dao.Delete(session, valmemexRoleSelected);
                            transaction.Commit();

                            if (m_Logger.IsInfoEnabled)
                            {
                                m_Logger.InfoFormat("Role deleted");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (m_Logger.IsErrorEnabled)
                            {
                                m_Logger.Error("Error Deleting Role", ex);
                            }

                            transaction.Rollback();

                            // The failure reuses the save-changes text with the remove caption.
                            ShowMessageBox(
                                Program.ResourceManager.GetString("SaveChangesErrorText"),
                                Program.ResourceManager.GetString("RemoveErrorCaption"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container when disposing; base.Dispose always runs afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// The grid's rows and the hash map come from the same filtered list, so each visible row
        /// has a hash entry. Roles named exactly "ACMSRole" are removed from both.
        /// </summary>
        private void LoadRoles()
        {
            List<ValmemexRole> roles = new List<ValmemexRole>();

            using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
            {
                roles = m_Dao.GetAll(session);
            }

            List<ValmemexRole> ACROles = roles.FindAll(delegate(ValmemexRole oCMS)
            {
                return oCMS.Name == "ACMSRole";
            });

            if (ACROles != null)
            {
                foreach (var role in ACROles)
                {
                    roles.Remove(role);
                }
            }
            m_RolesList.DataSource = roles;

            // Cleared before refilling because Dictionary.Add throws on a key that is already
            // present.
            m_RoleHashcodes.Clear();

            foreach (ValmemexRole valmemexRole in roles)
            {
                m_RoleHashcodes.Add(valmemexRole.Id, valmemexRole.GetHashCode());
            }
        }

        /// <summary>
        /// Builds two fixed top-level nodes, one for account actions and one for panel
        /// communication actions. A null role, as produced by a failed DataBoundItem cast, leaves
        /// the tree empty.
        /// </summary>
        private void LoadActions(ValmemexRole valmemexRole)
        {
            m_RoleActionsTreeView.Nodes.Clear();
            if (valmemexRole != null)
            {
                TreeNode accountActions = m_RoleActionsTreeView.Nodes.Add(Program.ResourceManager.GetString("Account Actions"));
                AddActions(accountActions, valmemexRole.AccountActions);

                TreeNode panelActions = m_RoleActionsTreeView.Nodes.Add(Program.ResourceManager.GetString("Panel Actions"));
                AddActions(panelActions, valmemexRole.PanelCommunicationActions);

                // New nodes start collapsed, so expansion is applied only when the user last chose
                // Expand All.
                if (m_ExpandAll)
                {
                    m_RoleActionsTreeView.ExpandAll();
                }
            }
        }

        /// <summary>
        /// Walks the property descriptors from GlobalizedObjectConverter and adds one child per
        /// browsable Boolean property that is currently true, labelled with its DisplayName. For
        /// example, properties A=true, B=false and a string C give one child, A. Properties of
        /// other types are ignored.
        /// </summary>
        private void AddActions(TreeNode addToNode, object actions)
        {
            GlobalizedObjectConverter converter = new GlobalizedObjectConverter();

            foreach (PropertyDescriptor actionProperty in converter.GetProperties(actions))
            {
                if (actionProperty.IsBrowsable && actionProperty.PropertyType == typeof(System.Boolean)
                    && (bool)actionProperty.GetValue(actions))
                {
                    addToNode.Nodes.Add(actionProperty.DisplayName);
                }
            }
        }

        /// <summary>
        /// Layout of the form. The grid is single-selection with full-row select, and its three
        /// columns bind to Name, BuiltInRoleString and Description. The buttons are wired to the
        /// handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            m_CloseButton = new Button();
            m_RemoveButton = new Button();
            m_EditButton = new Button();
            m_NewButton = new Button();
            m_RoleActionsTreeView = new TreeView();
            m_CopyButton = new Button();
            m_ExpandAllButton = new Button();
            m_CollapseAllButton = new Button();
            m_RolesList = new DataGridView();
            dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            m_RoleNameColumn = new DataGridViewTextBoxColumn();
            m_RoleTypeColumn = new DataGridViewTextBoxColumn();
            m_RoleColumn = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(m_RolesList)).BeginInit();
            SuspendLayout();
            // 
            // m_CloseButton
            // 
            m_CloseButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_CloseButton.DialogResult = DialogResult.Cancel;
            m_CloseButton.Location = new System.Drawing.Point(654, 522);
            m_CloseButton.Name = "m_CloseButton";
            m_CloseButton.Size = new System.Drawing.Size(93, 24);
            m_CloseButton.TabIndex = 10;
            m_CloseButton.Text = "Close";
            m_CloseButton.UseVisualStyleBackColor = true;
            // 
            // m_RemoveButton
            // 
            m_RemoveButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            m_RemoveButton.Location = new System.Drawing.Point(654, 166);
            m_RemoveButton.Name = "m_RemoveButton";
            m_RemoveButton.Size = new System.Drawing.Size(93, 24);
            m_RemoveButton.TabIndex = 5;
            m_RemoveButton.Text = "Remove";
            m_RemoveButton.UseVisualStyleBackColor = true;
            m_RemoveButton.Click += new EventHandler(OnRemoveButtonClick);
            // 
            // m_EditButton
            // 
            m_EditButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            m_EditButton.Location = new System.Drawing.Point(654, 109);
            m_EditButton.Name = "m_EditButton";
            m_EditButton.Size = new System.Drawing.Size(93, 24);
            m_EditButton.TabIndex = 4;
            m_EditButton.Text = "Edit";
            m_EditButton.UseVisualStyleBackColor = true;
            m_EditButton.Click += new EventHandler(OnEditButtonClick);
            // 
            // m_NewButton
            // 
            m_NewButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            m_NewButton.Location = new System.Drawing.Point(654, 23);
            m_NewButton.Name = "m_NewButton";
            m_NewButton.Size = new System.Drawing.Size(93, 24);
            m_NewButton.TabIndex = 2;
            m_NewButton.Text = "New";
            m_NewButton.UseVisualStyleBackColor = true;
            m_NewButton.Click += new EventHandler(OnNewButtonClick);
            // 
            // m_RoleActionsTreeView
            // 
            m_RoleActionsTreeView.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_RoleActionsTreeView.Location = new System.Drawing.Point(0, 214);
            m_RoleActionsTreeView.Name = "m_RoleActionsTreeView";
            m_RoleActionsTreeView.Size = new System.Drawing.Size(628, 358);
            m_RoleActionsTreeView.TabIndex = 1;
            // 
            // m_CopyButton
            // 
            m_CopyButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            m_CopyButton.Location = new System.Drawing.Point(654, 79);
            m_CopyButton.Name = "m_CopyButton";
            m_CopyButton.Size = new System.Drawing.Size(93, 24);
            m_CopyButton.TabIndex = 3;
            m_CopyButton.Text = "Copy";
            m_CopyButton.UseVisualStyleBackColor = true;
            m_CopyButton.Click += new EventHandler(OnCopyButtonClick);
            // 
            // m_ExpandAllButton
            // 
            m_ExpandAllButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_ExpandAllButton.Location = new System.Drawing.Point(654, 261);
            m_ExpandAllButton.Name = "m_ExpandAllButton";
            m_ExpandAllButton.Size = new System.Drawing.Size(93, 24);
            m_ExpandAllButton.TabIndex = 6;
            m_ExpandAllButton.Text = "Expand All";
            m_ExpandAllButton.UseVisualStyleBackColor = true;
            m_ExpandAllButton.Click += new EventHandler(OnExpandAllButtonClick);
            // 
            // m_CollapseAllButton
            // 
            m_CollapseAllButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_CollapseAllButton.Location = new System.Drawing.Point(654, 291);
            m_CollapseAllButton.Name = "m_CollapseAllButton";
            m_CollapseAllButton.Size = new System.Drawing.Size(93, 24);
            m_CollapseAllButton.TabIndex = 7;
            m_CollapseAllButton.Text = "Collapse All";
            m_CollapseAllButton.UseVisualStyleBackColor = true;
            m_CollapseAllButton.Click += new EventHandler(OnCollapseAllButtonClick);
            // 
            // m_RolesList
            // 
            m_RolesList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_RolesList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            m_RolesList.Columns.AddRange(new DataGridViewColumn[] {
                m_RoleNameColumn,
                m_RoleTypeColumn,
                m_RoleColumn});
            m_RolesList.Location = new System.Drawing.Point(0, 0);
            m_RolesList.MultiSelect = false;
            m_RolesList.Name = "m_RolesList";
            m_RolesList.RowHeadersVisible = false;
            m_RolesList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            m_RolesList.Size = new System.Drawing.Size(628, 208);
            m_RolesList.TabIndex = 0;
            m_RolesList.DoubleClick += new EventHandler(OnRolesListDoubleClick);
            m_RolesList.SelectionChanged += new EventHandler(OnRolesListSelectionChanged);
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewTextBoxColumn1.DataPropertyName = "Name";
            dataGridViewTextBoxColumn1.HeaderText = "Role";
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.ReadOnly = true;
            dataGridViewTextBoxColumn1.Width = 250;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewTextBoxColumn2.DataPropertyName = "BuiltInRoleString";
            dataGridViewTextBoxColumn2.HeaderText = "Built In";
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            dataGridViewTextBoxColumn2.ReadOnly = true;
            dataGridViewTextBoxColumn2.Resizable = DataGridViewTriState.True;
            dataGridViewTextBoxColumn2.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridViewTextBoxColumn2.Width = 150;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewTextBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn3.HeaderText = "Description";
            dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // m_RoleNameColumn
            // 
            m_RoleNameColumn.DataPropertyName = "Name";
            m_RoleNameColumn.HeaderText = "Role";
            m_RoleNameColumn.Name = "m_RoleNameColumn";
            m_RoleNameColumn.ReadOnly = true;
            m_RoleNameColumn.Width = 250;
            // 
            // m_RoleTypeColumn
            // 
            m_RoleTypeColumn.DataPropertyName = "BuiltInRoleString";
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            m_RoleTypeColumn.DefaultCellStyle = dataGridViewCellStyle1;
            m_RoleTypeColumn.HeaderText = "Built In";
            m_RoleTypeColumn.Name = "m_RoleTypeColumn";
            m_RoleTypeColumn.ReadOnly = true;
            m_RoleTypeColumn.Resizable = DataGridViewTriState.True;
            m_RoleTypeColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            m_RoleTypeColumn.Width = 150;
            // 
            // m_RoleColumn
            // 
            m_RoleColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            m_RoleColumn.DataPropertyName = "Description";
            m_RoleColumn.HeaderText = "Description";
            m_RoleColumn.Name = "m_RoleColumn";
            m_RoleColumn.ReadOnly = true;
            // 
            // ManageRolesForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = m_CloseButton;
            ClientSize = new System.Drawing.Size(776, 571);
            Controls.Add(m_CollapseAllButton);
            Controls.Add(m_ExpandAllButton);
            Controls.Add(m_CopyButton);
            Controls.Add(m_RoleActionsTreeView);
            Controls.Add(m_CloseButton);
            Controls.Add(m_RemoveButton);
            Controls.Add(m_EditButton);
            Controls.Add(m_NewButton);
            Controls.Add(m_RolesList);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(792, 607);
            Name = "ManageRolesForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Manage Roles";
            ((ISupportInitialize)(m_RolesList)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        #region Private Enums

        /// <summary>
        /// Selects how OpenRoleEditor prepares the role: New starts blank, Edit refetches the
        /// selected role, and Copy clones its name and actions.
        /// </summary>
        private enum RoleEditorTypes
        {
            New = 0,
            Edit = 1,
            Copy = 2
        }

        /// <summary>
        /// Starts false, so trees start collapsed until Expand All is pressed.
        /// </summary>
        private bool m_ExpandAll;

        private IContainer components;
        private Button m_CloseButton;
        private Button m_RemoveButton;
        private Button m_EditButton;
        private Button m_NewButton;
        private DataGridView m_RolesList;
        private TreeView m_RoleActionsTreeView;
        private Button m_CopyButton;
        private Button m_ExpandAllButton;
        private Button m_CollapseAllButton;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn m_RoleNameColumn;
        private DataGridViewTextBoxColumn m_RoleTypeColumn;
        private DataGridViewTextBoxColumn m_RoleColumn;

// ReSharper disable InconsistentNaming
        private IValmemexRoleDao m_Dao = new NHibernateDaoFactory().GetValmemexRoleDao();
        /// <summary>
        /// Maps role Id to the role's hash as of the last load, or as of a newer version the user
        /// accepted. Lookups with an Id missing from the map throw KeyNotFoundException.
        /// </summary>
        private Dictionary<int, int> m_RoleHashcodes = new Dictionary<int,int>();
// ReSharper restore InconsistentNaming
        #endregion
    }
}
