/*
 * Lists operators in a grid and lets the user add, edit and remove them, with every database
 * access going through a short-lived NHibernate session and the operator DAO. LoadOperators reads
 * all operators, binds them to the grid and records a GetHashCode value per OperatorId; editing
 * and saving compare a freshly read copy against that value to detect changes made elsewhere since
 * the last load. The edit path re-reads the selected operator, hands it to OperatorDataForm, and
 * passes the result to SaveOperator, which hashes the password with a new salt before committing.
 * After any change the list is reloaded and the edited row is selected again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Domain.DataInterfaces;
using Ixdalin.VALMEMEX.Persistence;
using NHibernate;
using System.Threading;
using System.Reflection;
using log4net;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Cryptography;
using GlobalizedResourceManager = Ixdalin.Utilities.GlobalizedResourceManager;

namespace Ixdalin.VALMEMEX.Win.UI
{
    ///<summary>
    ///Form to manage the operators
    ///Allows adding, removing, and modifying operators in the database
    ///</summary>
    public class ManageOperatorsForm : Domain.IxdalinForm
    {
        /// <summary>
        /// When false, the operator editor opens with its role combo disabled, so the role cannot
        /// be changed.
        /// </summary>
        private bool m_operatorLoggedIn;

        #region Private Members
        /// <summary>
        /// One logger for the class; all info and error logging is guarded by the matching
        /// IsXxxEnabled check.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger
           (MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Each form instance creates its own DAO, which is handed a separate session on every
        /// call.
        /// </summary>
        IValmemexOperatorDao m_Dao = new NHibernateDaoFactory().GetValmemexOperatorDao();

        /// <summary>
        /// Maps OperatorId to the GetHashCode value seen at the last LoadOperators. Edit and save
        /// look up the id with the indexer, so the id must be present (LoadOperators adds every
        /// listed operator) or a KeyNotFoundException is thrown.
        /// </summary>
        private Dictionary<int, int> m_OperatorHashcodes = new Dictionary<int, int>();
        #endregion

        #region Constructor
        /// <summary>
        /// Default Constructor for the operator manager
        /// </summary>
        public ManageOperatorsForm()
        {
            // Localize needs the designer controls, and AutoGenerateColumns must be off before
            // LoadOperators sets the DataSource so that only the three designer columns show.
            InitializeComponent();
            Localize();
            m_OperatorsList.AutoGenerateColumns = false;
            LoadOperators();
        }
        #endregion

        #region Public Properties
        public bool OperatorLoggedIn
        {
            get { return m_operatorLoggedIn; }
            set { m_operatorLoggedIn = value; }
        }
        #endregion

        #region Private Functions

        /// <summary>
        /// Localize the instructions text
        /// </summary>
        private void Localize()
        {
            Text = Program.ResourceManager.GetString("ManageOperatorsFormTitle");
            m_OperatorNameColumn.HeaderText = Program.ResourceManager.GetString("Operator Name");
            m_ManageOperatorsColumn.HeaderText = Program.ResourceManager.GetString("Can Manage Operators");
            m_RoleColumn.HeaderText = Program.ResourceManager.GetString("Role");
            m_NewButton.Text = Program.ResourceManager.GetString("New");
            m_EditButton.Text = Program.ResourceManager.GetString("Edit");
            m_RemoveButton.Text = Program.ResourceManager.GetString("Remove");
            m_CloseButton.Text = Program.ResourceManager.GetString("Close");
        }

        /// <summary>
        /// Opens the editor form to create a new operator
        /// </summary>
        /// <param name="sender">New button that was clicked</param>
        /// <param name="e">Event arguments</param>
        private void OnNewButtonClick(object sender, EventArgs e)
        {
            OpenOperatorEditor(true);
        }

        /// <summary>
        /// Opens the editor form to modify an existing operator
        /// </summary>
        /// <param name="sender">Edit button that was clicked</param>
        /// <param name="e">Event arguments</param>
        private void OnEditButtonClick(object sender, EventArgs e)
        {
            OpenOperatorEditor(false);
        }

        /// <summary>
        /// Removes an existing operator from the database
        /// </summary>
        /// <param name="sender">Remove button that was clicked</param>
        /// <param name="e">Event arguments</param>
        private void OnRemoveButtonClick(object sender, EventArgs e)
        {
            // MultiSelect is off in the designer, so SelectedRows[0] is the single selected row;
            // with nothing selected the click does nothing.
            if (m_OperatorsList.SelectedRows.Count > 0)
            {
                // get the selected operator
                ValmemexOperator valmemexOperator = m_OperatorsList.SelectedRows[0].DataBoundItem as ValmemexOperator;

                // Super users are never removed; the warning shows their login name and the method
                // stops before asking for confirmation.
                if (valmemexOperator.IsSuperUser)
                {
                    ShowMessageBox(String.Format(Program.ResourceManager.GetString("RemoveOperatorErrorText"), valmemexOperator.LoginName),
                                                 Program.ResourceManager.GetString("RemoveErrorCaption"),
                                                 MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // ask if they really want to remove it
                if (ShowMessageBox(String.Format(Program.ResourceManager.GetString("RemoveOperatorConfirmText"), valmemexOperator.LoginName),
                                                 Program.ResourceManager.GetString("ContinueQuestionCaption"),
                                                 MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // remove it, save, reload the list
                    DeleteOperator(valmemexOperator);
                    // The list is reloaded after any attempt, including a failed or skipped
                    // delete, so the grid and hash map match the database again.
                    LoadOperators();
                }
            }
        }

        /// <summary>
        /// Allows the double click to automatically activate the edit button function
        /// </summary>
        /// <param name="sender">Operator list box that was double clicked</param>
        /// <param name="e">Event arguments</param>
        private void OnOperatorsListDoubleClick(object sender, EventArgs e)
        {
            // Double-clicking runs the same path as the Edit button, which needs a selected row.
            OpenOperatorEditor(false);
        }

        /// <summary>
        /// Opens the operator data form so an operator can be created or modified
        /// </summary>
        /// <param name="isNew">Flags whether a new operator is being created</param>
        private void OpenOperatorEditor(bool isNew)
        {
            // A new operator needs no selection; editing with nothing selected does nothing.
            if (isNew || m_OperatorsList.SelectedRows.Count > 0)
            {
                using (OperatorDataForm form = new OperatorDataForm())
                {
                    // Set whenever the list must be reloaded afterwards, including after an error
                    // or a record found missing.
                    bool operatorChanges = false;

                    if (!isNew)
                    {
                        // Verify the saved operator again
                        using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
                        {
                            // The grid row holds an object from an earlier, closed session; the
                            // editor is given a fresh copy read in this session instead.
                            ValmemexOperator gridSelectedOperator = m_OperatorsList.SelectedRows[0].DataBoundItem as ValmemexOperator;
                            ValmemexOperator dbSavedOperator = null;
                            try
                            {
                                dbSavedOperator = m_Dao.GetById(session, gridSelectedOperator.OperatorId, false);
                            }
                            catch (Exception exc)
                            {
                                // A failed lookup is logged only at Info level and is then handled
                                // the same way as an operator that no longer exists.
                                if (m_Logger.IsInfoEnabled)
                                    m_Logger.Info("Get Operator By Id Failed", exc);
                            }

                            if (dbSavedOperator == null)
                            {
                                // Forcing a reload drops the deleted operator from the grid.
                                operatorChanges = true;
                                ShowMessageBox(Program.ResourceManager.GetString("OperatorWasDeletedErrorText"), Program.ResourceManager.GetString("CannotEditOperatorErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            }
                            else
                            {
                                // Update the Selected Operator (on the grid) values if the DB saved operator was modified
                                if (dbSavedOperator.GetHashCode() != m_OperatorHashcodes[dbSavedOperator.OperatorId])
                                {
                                    // A hash mismatch means the stored record differs from what
                                    // was loaded. Cancel leaves everything unchanged; OK first
                                    // brings the grid row up to date and then opens the editor.
                                    DialogResult dr = ShowMessageBox(Program.ResourceManager.GetString("OperatorWasModifiedContinueOperatorEditConfirmText"), Program.ResourceManager.GetString("ContinueQuestionCaption"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                    if (dr != DialogResult.OK)
                                        return;

                                    // The grid-bound object gets the stored values field by field
                                    // so the row shows current data without a full reload.
                                    gridSelectedOperator.LoginName = dbSavedOperator.LoginName;
                                    gridSelectedOperator.FirstName = dbSavedOperator.FirstName;
                                    gridSelectedOperator.LastName = dbSavedOperator.LastName;
                                    gridSelectedOperator.ManageOperators = dbSavedOperator.ManageOperators;
                                    gridSelectedOperator.Password = dbSavedOperator.Password;
                                    gridSelectedOperator.Role = dbSavedOperator.Role;
                                    gridSelectedOperator.Language = dbSavedOperator.Language;

                                    // Storing the new value keeps SaveOperator from asking about
                                    // the same change a second time.
                                    m_OperatorHashcodes[dbSavedOperator.OperatorId] = dbSavedOperator.GetHashCode();
                                    m_OperatorsList.Refresh();
                                }

                                // The editor works directly on the entity attached to this
                                // still-open session.
                                form.Operator = dbSavedOperator;

                                if (!OperatorLoggedIn)
                                {
                                    // without a logged in operator the role may not be changed
                                    form.DisableRolesCombo = true;
                                }

                                // Any result from SaveOperator other than Cancel reloads the list,
                                // so a No answer or a failed save also reloads it.
                                if (form.ShowDialog(this) == DialogResult.OK)
                                {
                                    operatorChanges = (SaveOperator(form.Operator) != DialogResult.Cancel);
                                }
                                else if (session.IsDirty())
                                {
                                    // A cancelled editor can still leave edits on the session
                                    // entity; the reload replaces the grid objects with stored
                                    // values.
                                    operatorChanges = true; ;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A new operator goes straight to the editor, with no lookup or change
                        // check.
                        if (form.ShowDialog(this) == DialogResult.OK)
                        {
                            operatorChanges = (SaveOperator(form.Operator) != DialogResult.Cancel);
                        }
                    }

                    if (operatorChanges)
                    {
                        // Reloading rebinds the grid and clears the selection. The loop then
                        // selects the first row whose id matches the operator the editor returned.
                        LoadOperators();

                        foreach (DataGridViewRow row in m_OperatorsList.Rows)
                        {
                            if ((row.DataBoundItem as ValmemexOperator).OperatorId == form.Operator.OperatorId)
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
        /// Saves the specified operator
        /// </summary>
        /// <param name="valmemexOperator">Operator to be saved</param>
        /// <returns>Yes if the operator was saved, otherwise No or the user's answer</returns>
        private DialogResult SaveOperator(ValmemexOperator valmemexOperator)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.InfoFormat("Begin Save Operator {0}", valmemexOperator);

            // This single list of all operators serves both the existence check and the
            // duplicate-name check.
            List<ValmemexOperator> allOperators = new List<ValmemexOperator>();
            // This session is the only one in the form opened with a TimestampInterceptor, and
            // both the reads and the write below go through it.
            using (ISession session = NHibernateSessionManager.Instance.GetNewSession(new Ixdalin.VALMEMEX.Persistence.TimestampInterceptor()))
            {
                allOperators = m_Dao.GetAll(session);

                ValmemexOperator operatorFromDb = null;

                // A positive OperatorId marks an existing record; anything else is saved as a new
                // operator.
                if (valmemexOperator.OperatorId > 0)
                {
                    // If the stored record is gone the save stops with No. The caller still
                    // reloads, so the grid drops that operator.
                    operatorFromDb = allOperators.Find(op => op.OperatorId == valmemexOperator.OperatorId);

                    if (operatorFromDb == null)
                    {
                        ShowMessageBox(Program.ResourceManager.GetString("OperatorWasDeletedErrorText"), Program.ResourceManager.GetString("CannotSaveCaption"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return DialogResult.No;
                    }
                    else
                    {
                        // Compares the stored record with the hash from the last load. If it
                        // changed, Yes continues the save, while No or Cancel is returned to the
                        // caller as given.
                        if(operatorFromDb.GetHashCode() != m_OperatorHashcodes[valmemexOperator.OperatorId])
                        {
                            // ask if they still want to save changes
                            DialogResult result =  ShowMessageBox(Program.ResourceManager.GetString("OperatorWasModifiedSaveConfirmText"), 
                                                         Program.ResourceManager.GetString("SaveQuestionCaption"), 
                                                         MessageBoxButtons.YesNoCancel, 
                                                         MessageBoxIcon.Question, 
                                                         MessageBoxDefaultButton.Button1);
                            if (result != DialogResult.Yes)
                                return result;
                        }
                    }
                }

                // make sure there isn't another operator with the same name
                var duplecate_op = allOperators.Find(op => op.OperatorId != valmemexOperator.OperatorId && op.LoginName == valmemexOperator.LoginName);
                // Login names are compared with ==, an exact, case-sensitive match. The operator's
                // own id is excluded, so keeping an unchanged name is allowed, while a new
                // operator is checked against all ids.
                if (duplecate_op != null)
                {
                    ShowMessageBox(String.Format(Program.ResourceManager.GetString("DuplicateOperatorErrorText"), valmemexOperator.LoginName), Program.ResourceManager.GetString("CannotSaveCaption"),
                                   MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return DialogResult.No;
                }

                using(ITransaction transaction = session.BeginTransaction())
                {
                    try
                    {
                        // An existing operator has the edited values copied onto the entity loaded
                        // in this session, and that entity is saved. A new operator is saved as
                        // the passed object itself.
                        if (operatorFromDb != null)
                        {
                            operatorFromDb.LoginName = valmemexOperator.LoginName;
                            operatorFromDb.FirstName = valmemexOperator.FirstName;
                            operatorFromDb.LastName = valmemexOperator.LastName;
                            operatorFromDb.Language = valmemexOperator.Language;
                            operatorFromDb.ManageOperators = valmemexOperator.ManageOperators;
                            operatorFromDb.Password = valmemexOperator.Password;
                            operatorFromDb.Role = valmemexOperator.Role;
                            
							// generate the salt
							string salt = CryptoHelper.GenerateSalt();

							// A new salt is made on every save, so the stored hash changes even
							// when the password does not.
							operatorFromDb.Salt = salt;
							// generate the hashed value of the password plus the salt
							operatorFromDb.Hash = CryptoHelper.GenerateHash(operatorFromDb.Password + salt);
							// clear out the original value of the password
							operatorFromDb.Password = "empty";

							// After hashing, the Password field holds the literal "empty" when it
							// is written.
							m_Dao.SaveOrUpdate(session, operatorFromDb);
                        }
                        else
                        {
							// generate the salt
							string salt = CryptoHelper.GenerateSalt();

							// The same salting as for existing operators is applied to the passed
							// object. Because it is also form.Operator, the caller's reselect loop
							// sees the saved state.
							valmemexOperator.Salt = salt;
							// generate the hashed value of the password plus the salt
							valmemexOperator.Hash = CryptoHelper.GenerateHash(valmemexOperator.Password + salt);
							// clear out the original value of the password
							valmemexOperator.Password = "empty";

							m_Dao.SaveOrUpdate(session, valmemexOperator);
                        }

                        // Nothing reaches the database until this commit; any exception before or
                        // during it rolls back.
                        transaction.Commit();
                        if (m_Logger.IsInfoEnabled)
                            m_Logger.InfoFormat("Operator changes committed");
                    }
                    catch (Exception e)
                    {
                        if (m_Logger.IsErrorEnabled)
                            m_Logger.Error("Error Saving Operator", e);
                        // Rolls back, tells the user, and returns No, which the caller still
                        // treats as a reason to reload.
                        transaction.Rollback();
                        ShowMessageBox(Program.ResourceManager.GetString("SaveChangesErrorText"), Program.ResourceManager.GetString("SaveChangesErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return DialogResult.No;
                    }
                }

                // if we edited ourselves, see if we need to change languages
                if (operatorFromDb != null && ValmemexSession.Operator.OperatorId == operatorFromDb.OperatorId)
                {
                    // Applies only when the signed-in operator edited their own record. The prompt
                    // appears only if the language changed and the current UI culture differs from
                    // the new code. ValmemexSession.Operator is replaced afterwards whatever the
                    // answer.
                    if (ValmemexSession.Operator.Language != operatorFromDb.Language && 
                        Thread.CurrentThread.CurrentUICulture.Name != OperatorPrinterLanguageOptions.ConvertToIso639_2CodeString(operatorFromDb.Language) &&
                        ShowMessageBox(Program.ResourceManager.GetString("ChangeLanguageQuestionText"), Program.ResourceManager.GetString("Change Language"),
                                       MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Update the language for the UI
                        GlobalizedResourceManager.SetCultureName(OperatorPrinterLanguageOptions.ConvertToIso639_2CodeString(operatorFromDb.Language));
                        (Owner as MainWinForm).SetCurrentUICulture(OperatorPrinterLanguageOptions.ConvertToIso639_2CodeString(operatorFromDb.Language));
                        // Re-reads every caption from the resource manager so this form's texts
                        // follow the culture just set. The cast requires Owner to be a MainWinForm
                        // when this branch runs.
                        Localize();
                    }
                    // Update the operator of the current session
                    ValmemexSession.Operator = operatorFromDb;
                }
            }

            // Yes is returned only after a successful commit, including the own-record language
            // handling above.
            return DialogResult.Yes;
        }

        /// <summary>
        /// Deletes the specified operator
        /// </summary>
        /// <param name="valmemexOperator">Operator to be deleted</param>
        private void DeleteOperator(ValmemexOperator valmemexOperator)
        {
            // The lookup, delete and commit all run in one session and transaction opened here.
            if (m_Logger.IsInfoEnabled)
                m_Logger.InfoFormat("Begin Delete Operator {0}", valmemexOperator);

            using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
            {
                using (ITransaction transaction = session.BeginTransaction())
                {
                    ValmemexOperator operatorFromDb = null;
                    try
                    {
                        // The grid object belongs to a closed session, so the record is read again
                        // in this session before it is deleted.
                        operatorFromDb = m_Dao.GetById(session, valmemexOperator.OperatorId, false);
                    }
                    catch (Exception exc)
                    {
                        if (m_Logger.IsInfoEnabled)
                            m_Logger.Info("Get Operator By Id Failed", exc);
                    }

                    // If the record is already gone or the lookup failed, nothing is deleted and
                    // no message is shown.
                    if (operatorFromDb != null)
                    {
                        try
                        {
                            m_Dao.Delete(session, operatorFromDb);
                            transaction.Commit();
                            if (m_Logger.IsInfoEnabled)
                                m_Logger.InfoFormat("Operator deleted");
                        }
                        catch (Exception e)
                        {
                            if (m_Logger.IsErrorEnabled)
                                m_Logger.Error("Error Deleting Operator", e);
                            // Deletion failures roll back and show a save-error text under the
                            // remove caption; the caller's reload runs either way.
                            transaction.Rollback();
                            ShowMessageBox(Program.ResourceManager.GetString("SaveChangesErrorText"), Program.ResourceManager.GetString("RemoveErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Loads the operators and puts them into the datagridview
        /// </summary>
        private void LoadOperators()
        {
            List<ValmemexOperator> operators = new List<ValmemexOperator>();

            // The session is closed before binding, so the grid holds objects that are no longer
            // attached to any session.
            using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
            {
                operators = m_Dao.GetAll(session);
            }
            // Every operator whose login name is exactly "ACMSUser" is removed before binding, so
            // it never appears in the grid and gets no hash entry.
            List<ValmemexOperator> systemOperators = operators.FindAll(oCMS => oCMS.LoginName == "ACMSUser");
            if (systemOperators != null)
            {
                foreach (ValmemexOperator oCMS in systemOperators)
                {
                    operators.Remove(oCMS);
                }
            }
            // Rebinding replaces the whole list and resets the grid selection.
            m_OperatorsList.DataSource = operators;

            // The map is rebuilt from scratch on every load. Add throws if two listed operators
            // share an OperatorId.
            m_OperatorHashcodes.Clear();
            foreach (ValmemexOperator valmemexOperator in operators)
            {
                m_OperatorHashcodes.Add(valmemexOperator.OperatorId, valmemexOperator.GetHashCode());
            }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer-created components, then lets the base form release the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.m_OperatorsList = new System.Windows.Forms.DataGridView();
            this.m_NewButton = new System.Windows.Forms.Button();
            this.m_EditButton = new System.Windows.Forms.Button();
            this.m_RemoveButton = new System.Windows.Forms.Button();
            this.m_CloseButton = new System.Windows.Forms.Button();
            this.m_OperatorNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_ManageOperatorsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_RoleColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.m_OperatorsList)).BeginInit();
            this.SuspendLayout();
            // 
            // m_OperatorsList
            // 
            this.m_OperatorsList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_OperatorsList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_OperatorsList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_OperatorNameColumn,
            this.m_ManageOperatorsColumn,
            this.m_RoleColumn});
            this.m_OperatorsList.Location = new System.Drawing.Point(0, 0);
            this.m_OperatorsList.MultiSelect = false;
            this.m_OperatorsList.Name = "m_OperatorsList";
            this.m_OperatorsList.RowHeadersVisible = false;
            this.m_OperatorsList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_OperatorsList.Size = new System.Drawing.Size(628, 418);
            this.m_OperatorsList.TabIndex = 0;
            this.m_OperatorsList.DoubleClick += OnOperatorsListDoubleClick;
            // 
            // m_NewButton
            // 
            this.m_NewButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_NewButton.Location = new System.Drawing.Point(647, 22);
            this.m_NewButton.Name = "m_NewButton";
            this.m_NewButton.Size = new System.Drawing.Size(93, 24);
            this.m_NewButton.TabIndex = 1;
            this.m_NewButton.Text = "New";
            this.m_NewButton.UseVisualStyleBackColor = true;
            this.m_NewButton.Click += OnNewButtonClick;
            // 
            // m_EditButton
            // 
            this.m_EditButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_EditButton.Location = new System.Drawing.Point(647, 64);
            this.m_EditButton.Name = "m_EditButton";
            this.m_EditButton.Size = new System.Drawing.Size(93, 24);
            this.m_EditButton.TabIndex = 2;
            this.m_EditButton.Text = "Edit";
            this.m_EditButton.UseVisualStyleBackColor = true;
            this.m_EditButton.Click += OnEditButtonClick;
            // 
            // m_RemoveButton
            // 
            this.m_RemoveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_RemoveButton.Location = new System.Drawing.Point(647, 106);
            this.m_RemoveButton.Name = "m_RemoveButton";
            this.m_RemoveButton.Size = new System.Drawing.Size(93, 24);
            this.m_RemoveButton.TabIndex = 3;
            this.m_RemoveButton.Text = "Remove";
            this.m_RemoveButton.UseVisualStyleBackColor = true;
            this.m_RemoveButton.Click += OnRemoveButtonClick;
            // 
            // m_CloseButton
            // 
            this.m_CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CloseButton.Location = new System.Drawing.Point(647, 377);
            this.m_CloseButton.Name = "m_CloseButton";
            this.m_CloseButton.Size = new System.Drawing.Size(93, 24);
            this.m_CloseButton.TabIndex = 4;
            this.m_CloseButton.Text = "Close";
            this.m_CloseButton.UseVisualStyleBackColor = true;
            // 
            // m_OperatorNameColumn
            // 
            this.m_OperatorNameColumn.DataPropertyName = "LoginName";
            this.m_OperatorNameColumn.HeaderText = "Operator Name";
            this.m_OperatorNameColumn.Name = "m_OperatorNameColumn";
            this.m_OperatorNameColumn.ReadOnly = true;
            this.m_OperatorNameColumn.Width = 250;
            // 
            // m_ManageOperatorsColumn
            // 
            this.m_ManageOperatorsColumn.DataPropertyName = "ManageOperatorsString";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.m_ManageOperatorsColumn.DefaultCellStyle = dataGridViewCellStyle1;
            this.m_ManageOperatorsColumn.HeaderText = "Can Manage Operators";
            this.m_ManageOperatorsColumn.Name = "m_ManageOperatorsColumn";
            this.m_ManageOperatorsColumn.ReadOnly = true;
            this.m_ManageOperatorsColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.m_ManageOperatorsColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.m_ManageOperatorsColumn.Width = 150;
            // 
            // m_RoleColumn
            // 
            this.m_RoleColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.m_RoleColumn.DataPropertyName = "RoleString";
            this.m_RoleColumn.HeaderText = "Role";
            this.m_RoleColumn.Name = "m_RoleColumn";
            this.m_RoleColumn.ReadOnly = true;
            // 
            // ManageOperatorsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CloseButton;
            this.ClientSize = new System.Drawing.Size(752, 418);
            this.Controls.Add(this.m_CloseButton);
            this.Controls.Add(this.m_RemoveButton);
            this.Controls.Add(this.m_EditButton);
            this.Controls.Add(this.m_NewButton);
            this.Controls.Add(this.m_OperatorsList);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(768, 454);
            this.Name = "ManageOperatorsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Manage Operators";
            ((System.ComponentModel.ISupportInitialize)(this.m_OperatorsList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Designer-created controls. The grid columns bind to LoginName, ManageOperatorsString and
        /// RoleString, and the Close button is the form's CancelButton, so Escape closes the form.
        /// </summary>
        private DataGridView m_OperatorsList;
        private Button m_NewButton;
        private Button m_EditButton;
        private Button m_RemoveButton;
        private Button m_CloseButton;
        private DataGridViewTextBoxColumn m_OperatorNameColumn;
        private DataGridViewTextBoxColumn m_ManageOperatorsColumn;
        private DataGridViewTextBoxColumn m_RoleColumn;
        private IContainer components;

        #endregion
    }
}
