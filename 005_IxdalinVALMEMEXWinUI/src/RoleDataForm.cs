/*
 * Dialog that edits one ValmemexRole. The caller sets Role before showing it, which fills the text
 * fields and switches the title to edit mode. On Load, a check-box tree is built with one group
 * node per actions object of the role and one child per browsable bool property. Checking a node
 * writes straight into those action objects, and each group node is tied to the object's All
 * property. OK accepts only a non-empty name not wrapped in square brackets, and reading Role
 * afterwards copies the name and description back from the text boxes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.Utilities.Reflection;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// Dialog for creating or editing a role and its permitted actions.
    /// </summary>
    public class RoleDataForm : IxdalinForm
    {
        #region Private Data
        /// <summary>
        /// Null until Role is set or first read; the getter then creates a role from the name text
        /// box.
        /// </summary>
        private ValmemexRole m_Role = null;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox m_RoleNameTextBox;
        private System.Windows.Forms.Label m_RoleNameLabel;
        private System.Windows.Forms.Label m_DescriptionLabel;
        private System.Windows.Forms.TextBox m_DescriptionTextBox;
        private System.Windows.Forms.TextBox m_LastModifiedTextBox;
        private System.Windows.Forms.Label m_LastModifiedLabel;
        private System.Windows.Forms.TextBox m_CreatedDateTextBox;
        private System.Windows.Forms.Label m_CreatedDateLabel;
        private System.Windows.Forms.Button m_CancelButton;
        private System.Windows.Forms.Button m_OkButton;
        private System.Windows.Forms.TreeView m_RoleActionsTreeView;
        private System.Windows.Forms.Label m_ActionsLabel;
        #endregion // Private Data

        #region Public Methods
        /// <summary>
        /// Property to get/set Role
        /// </summary>
        public ValmemexRole Role
        {
            // Every read copies the name and description text into the role, creating one on first
            // read when none was set. Load reads it too, so a new-role dialog has its role object
            // once shown.
            get
            {
                if (m_Role == null)
                {
                    this.m_Role = new ValmemexRole(m_RoleNameTextBox.Text);
                }
                else
                {
                    m_Role.Name = m_RoleNameTextBox.Text;
                }
                m_Role.Description = m_DescriptionTextBox.Text;

                return m_Role;
            }
            set
            {
                this.m_Role = value;

                if (m_Role != null)
                {
                    // Only a non-null role switches the title to edit. The constructor has already
                    // set the new-role title, so the setter must run after construction to
                    // override it.
                    this.Text = Program.ResourceManager.GetString("RoleEditFormTitle");
                    m_RoleNameTextBox.Text = m_Role.Name;
                    m_DescriptionTextBox.Text = m_Role.Description;
                    // DateTime.MinValue marks a role never saved: the created field then shows the
                    // current time and last modified stays blank. Stored dates are shown through
                    // ToLocalTime.
                    m_CreatedDateTextBox.Text = (m_Role.CreatedDate != DateTime.MinValue ? m_Role.CreatedDate.ToLocalTime().ToString() : System.DateTime.Now.ToString());
                    m_LastModifiedTextBox.Text = (m_Role.UpdatedDate != DateTime.MinValue ? m_Role.UpdatedDate.ToLocalTime().ToString() : String.Empty);
                }
            }
        }
        #endregion // Public Methods

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public RoleDataForm() :
            base()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.Localize();

            m_CreatedDateTextBox.Text = System.DateTime.Now.ToString();
        }
        #endregion // Constructor

        #region Private Methods
        /// <summary>
        /// Localize the dialog text
        /// </summary>
        private void Localize()
        {
            this.Text = Program.ResourceManager.GetString("RoleNewFormTitle");
            m_RoleNameLabel.Text = Program.ResourceManager.GetString("Role Name");
            m_DescriptionLabel.Text = Program.ResourceManager.GetString("Description");
            m_ActionsLabel.Text = Program.ResourceManager.GetString("Actions");
            m_CreatedDateLabel.Text = Program.ResourceManager.GetString("Created Date");
            m_LastModifiedLabel.Text = Program.ResourceManager.GetString("Last Modified");
            m_OkButton.Text = Program.ResourceManager.GetString("OK");
            m_CancelButton.Text = Program.ResourceManager.GetString("Cancel");
        }
        #endregion // Private Methods

        #region Event Handlers
       
        /// <summary>
        /// Rebuilds the tree on each Load from the role's current action objects. Setting Checked
        /// here from code raises AfterCheck with TreeViewAction.Unknown, which the handler ignores,
        /// so building the tree writes nothing back.
        /// </summary>
        private void RoleDataForm_Load(object sender, System.EventArgs e)
        {
            m_RoleActionsTreeView.Nodes.Clear();

            ValmemexRole role = this.Role;
            TreeNode allActionsNode = m_RoleActionsTreeView.Nodes.Add(Program.ResourceManager.GetString("Account Actions"));
            allActionsNode.Checked = role.AccountActions.All;
            // Group nodes carry the actions object in Tag and child nodes carry a
            // PropertyDescriptor; OnRoleActionsTreeViewAfterCheck depends on this layout.
            allActionsNode.Tag = role.AccountActions;
            AddActions(allActionsNode, role.AccountActions);

            allActionsNode = m_RoleActionsTreeView.Nodes.Add(Program.ResourceManager.GetString("Panel Actions"));
            allActionsNode.Checked = role.PanelCommunicationActions.All;
            allActionsNode.Tag = role.PanelCommunicationActions;
            AddActions(allActionsNode, role.PanelCommunicationActions);

            this.m_RoleActionsTreeView.ExpandAll();

        }
        #region TreeView
        /// <summary>
        /// Only browsable bool properties become child nodes, labelled with the descriptor's
        /// DisplayName from GlobalizedObjectConverter and checked from the property's current
        /// value.
        /// </summary>
        private void AddActions(TreeNode addToNode, object actions)
        {
            GlobalizedObjectConverter converter = new GlobalizedObjectConverter();
            PropertyDescriptorCollection propertyDescriptors = converter.GetProperties(actions);
            foreach (PropertyDescriptor propertyDescriptor in propertyDescriptors)
            {
                if (propertyDescriptor.IsBrowsable && (propertyDescriptor.PropertyType == typeof(bool)))
                {
                    TreeNode propertyNode = addToNode.Nodes.Add(propertyDescriptor.DisplayName);
                    propertyNode.Checked = (bool)propertyDescriptor.GetValue(actions);
                    propertyNode.Tag = propertyDescriptor;
                }
            }
        }    



        /// <summary>
        /// Only user clicks are handled. A group click sets All on the object and ticks the
        /// children to match, without writing their properties one by one. A child click writes its
        /// property, then reads All back to tick the group, so unchecking one of three actions
        /// leaves the group unchecked. The writes happen at once, so they are already on the role
        /// whichever button closes the dialog.
        /// </summary>
        private void OnRoleActionsTreeViewAfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (e.Action != TreeViewAction.Unknown)
            {
                object actions = null;
                if (e.Node.Parent == null) // All/None node
                {
                    actions = e.Node.Tag;
                    // Change All/None property
                    Reflection.GetType(actions).InvokeMember("All", BindingFlags.SetProperty, null, actions, new object[] { e.Node.Checked });
                    // Change all child nodes properties
                    foreach (TreeNode propertyNode in e.Node.Nodes)
                    {
                        propertyNode.Checked = e.Node.Checked;
                    }
                }
                else
                {
                    actions = e.Node.Parent.Tag;
                    PropertyDescriptor propertyDescriptor = e.Node.Tag as PropertyDescriptor;
                    propertyDescriptor.SetValue(actions, e.Node.Checked);
                    e.Node.Parent.Checked = (bool)Ixdalin.Utilities.Reflection.Reflection.GetType(actions).InvokeMember("All", BindingFlags.GetProperty, null, actions, null);
                }
            }
        }

        #endregion // TreeView


        private void OnOkButtonClick(object sender, System.EventArgs e)
        {
            // An empty name, or one wrapped in square brackets, is refused with the focus back on
            // the name box; for "[Admin]" the message shows Admin. The OK button has no
            // DialogResult of its own, so this handler is the only way it closes the dialog.
            if (m_RoleNameTextBox.Text.Length == 0)
            {
                m_RoleNameTextBox.Focus();
                this.ShowMessageBox(Program.ResourceManager.GetString("RoleNameRequiredErrorText"),
                                    Program.ResourceManager.GetString("RequiredFieldMissingErrorCaption"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (m_RoleNameTextBox.Text.StartsWith("[") && m_RoleNameTextBox.Text.EndsWith("]"))
            {
                m_RoleNameTextBox.Focus();
                this.ShowMessageBox(string.Format(Program.ResourceManager.GetString("InvalidRoleNameErrorText"), m_RoleNameTextBox.Text.Substring(1, m_RoleNameTextBox.Text.Length - 2)),
                                    Program.ResourceManager.GetString("InvalidRoleNameErrorCaption"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
        #endregion // Event Handlers

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_RoleNameTextBox = new System.Windows.Forms.TextBox();
            this.m_RoleNameLabel = new System.Windows.Forms.Label();
            this.m_DescriptionLabel = new System.Windows.Forms.Label();
            this.m_DescriptionTextBox = new System.Windows.Forms.TextBox();
            this.m_LastModifiedTextBox = new System.Windows.Forms.TextBox();
            this.m_LastModifiedLabel = new System.Windows.Forms.Label();
            this.m_CreatedDateTextBox = new System.Windows.Forms.TextBox();
            this.m_CreatedDateLabel = new System.Windows.Forms.Label();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_OkButton = new System.Windows.Forms.Button();
            this.m_RoleActionsTreeView = new System.Windows.Forms.TreeView();
            this.m_ActionsLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_RoleNameTextBox
            // 
            this.m_RoleNameTextBox.Location = new System.Drawing.Point(170, 9);
            this.m_RoleNameTextBox.Name = "m_RoleNameTextBox";
            this.m_RoleNameTextBox.Size = new System.Drawing.Size(265, 20);
            this.m_RoleNameTextBox.TabIndex = 1;
            // 
            // m_RoleNameLabel
            // 
            this.m_RoleNameLabel.Location = new System.Drawing.Point(12, 9);
            this.m_RoleNameLabel.Name = "m_RoleNameLabel";
            this.m_RoleNameLabel.Size = new System.Drawing.Size(152, 20);
            this.m_RoleNameLabel.TabIndex = 0;
            this.m_RoleNameLabel.Text = "Role Name";
            // 
            // m_DescriptionLabel
            // 
            this.m_DescriptionLabel.Location = new System.Drawing.Point(12, 35);
            this.m_DescriptionLabel.Name = "m_DescriptionLabel";
            this.m_DescriptionLabel.Size = new System.Drawing.Size(152, 20);
            this.m_DescriptionLabel.TabIndex = 2;
            this.m_DescriptionLabel.Text = "Description";
            // 
            // m_DescriptionTextBox
            // 
            this.m_DescriptionTextBox.Location = new System.Drawing.Point(170, 35);
            this.m_DescriptionTextBox.Multiline = true;
            this.m_DescriptionTextBox.Name = "m_DescriptionTextBox";
            this.m_DescriptionTextBox.Size = new System.Drawing.Size(265, 58);
            this.m_DescriptionTextBox.TabIndex = 3;
            // 
            // m_LastModifiedTextBox
            // 
            this.m_LastModifiedTextBox.BackColor = System.Drawing.SystemColors.ControlLight;
            this.m_LastModifiedTextBox.Location = new System.Drawing.Point(170, 468);
            this.m_LastModifiedTextBox.Name = "m_LastModifiedTextBox";
            this.m_LastModifiedTextBox.ReadOnly = true;
            this.m_LastModifiedTextBox.Size = new System.Drawing.Size(265, 20);
            this.m_LastModifiedTextBox.TabIndex = 9;
            // 
            // m_LastModifiedLabel
            // 
            this.m_LastModifiedLabel.Location = new System.Drawing.Point(12, 468);
            this.m_LastModifiedLabel.Name = "m_LastModifiedLabel";
            this.m_LastModifiedLabel.Size = new System.Drawing.Size(152, 20);
            this.m_LastModifiedLabel.TabIndex = 8;
            this.m_LastModifiedLabel.Text = "Last Modified";
            // 
            // m_CreatedDateTextBox
            // 
            this.m_CreatedDateTextBox.BackColor = System.Drawing.SystemColors.ControlLight;
            this.m_CreatedDateTextBox.Location = new System.Drawing.Point(170, 442);
            this.m_CreatedDateTextBox.Name = "m_CreatedDateTextBox";
            this.m_CreatedDateTextBox.ReadOnly = true;
            this.m_CreatedDateTextBox.Size = new System.Drawing.Size(265, 20);
            this.m_CreatedDateTextBox.TabIndex = 7;
            // 
            // m_CreatedDateLabel
            // 
            this.m_CreatedDateLabel.Location = new System.Drawing.Point(12, 442);
            this.m_CreatedDateLabel.Name = "m_CreatedDateLabel";
            this.m_CreatedDateLabel.Size = new System.Drawing.Size(152, 20);
            this.m_CreatedDateLabel.TabIndex = 6;
            this.m_CreatedDateLabel.Text = "Created Date";
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(360, 508);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_CancelButton.TabIndex = 11;
            this.m_CancelButton.Text = "&Cancel";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            // 
            // m_OkButton
            // 
            this.m_OkButton.Location = new System.Drawing.Point(279, 508);
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size(75, 23);
            this.m_OkButton.TabIndex = 10;
            this.m_OkButton.Text = "&OK";
            this.m_OkButton.UseVisualStyleBackColor = true;
            this.m_OkButton.Click += new System.EventHandler(this.OnOkButtonClick);
            // 
            // m_RoleActionsTreeView
            // 
            this.m_RoleActionsTreeView.CheckBoxes = true;
            this.m_RoleActionsTreeView.Location = new System.Drawing.Point(170, 110);
            this.m_RoleActionsTreeView.Name = "m_RoleActionsTreeView";
            this.m_RoleActionsTreeView.Size = new System.Drawing.Size(265, 316);
            this.m_RoleActionsTreeView.TabIndex = 5;
            this.m_RoleActionsTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.OnRoleActionsTreeViewAfterCheck);
            // 
            // m_ActionsLabel
            // 
            this.m_ActionsLabel.Location = new System.Drawing.Point(12, 110);
            this.m_ActionsLabel.Name = "m_ActionsLabel";
            this.m_ActionsLabel.Size = new System.Drawing.Size(152, 20);
            this.m_ActionsLabel.TabIndex = 4;
            this.m_ActionsLabel.Text = "Actions";
            // 
            // RoleDataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(453, 558);
            this.ControlBox = false;
            this.Controls.Add(this.m_ActionsLabel);
            this.Controls.Add(this.m_RoleActionsTreeView);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_OkButton);
            this.Controls.Add(this.m_LastModifiedTextBox);
            this.Controls.Add(this.m_LastModifiedLabel);
            this.Controls.Add(this.m_CreatedDateTextBox);
            this.Controls.Add(this.m_CreatedDateLabel);
            this.Controls.Add(this.m_DescriptionTextBox);
            this.Controls.Add(this.m_DescriptionLabel);
            this.Controls.Add(this.m_RoleNameTextBox);
            this.Controls.Add(this.m_RoleNameLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RoleDataForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Role - New";
            this.Load += new System.EventHandler(this.RoleDataForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
} // End namespace
