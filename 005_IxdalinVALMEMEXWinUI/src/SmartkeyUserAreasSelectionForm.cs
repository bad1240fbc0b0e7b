using Ixdalin.VALMEMEX.Domain;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// A dialog that allows the user to selects areas to filter search results
    /// </summary>
    public class SmartkeyUserAreasSelectionForm : IxdalinForm
    {
        #region Public Properties
        /// <summary>
        /// Gets or sets the panel to use in this form.
        /// </summary>
        public MapSecurityPanel Panel
        {
            get { return m_Panel; }
            set { m_Panel = value; }
        }

        /// <summary>
        /// List of areas selected
        /// </summary>
        public List<Area> SelectedAreas
        {
            // OnOkButtonClick replaces this list on every OK click, so read it after the dialog
            // closes, not before.
            get { return m_SelectedAreas; }
        }
        #endregion Public Properties

        #region Private Data Members
        /// <summary>
        /// The panel whose areas are listed.
        /// </summary>
        private MapSecurityPanel m_Panel;

        /// <summary>
        /// List of areas selected by the user.
        /// </summary>
        private List<Area> m_SelectedAreas = new List<Area>();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label m_InstructionLabel;
        private System.Windows.Forms.TreeView m_TreeView;
        private System.Windows.Forms.Button m_OkButton;
        private System.Windows.Forms.Button m_CancelButton;
        #endregion Private Data Members

        #region Constructor & Initialization
        /// <summary>
        /// Constructs a new instance of <see cref="SmartkeyUserAreasSelectionForm"/>
        /// </summary>
        public SmartkeyUserAreasSelectionForm()
        {
            InitializeComponent();
            Localize();
            // This handler is attached here rather than in the designer. It receives every check
            // change, including the ones CheckAllNodes and UpdateParentNode make in code.
            m_TreeView.AfterCheck += OnTreeViewAfterCheck;
        }

        private void Localize()
        {
            Text = Program.ResourceManager.GetString("SmartkeyUserAreasSelectionFormTitle");
            m_InstructionLabel.Text = Program.ResourceManager.GetString("SmartkeyUserAreasSelectionInstructionLabelText");
            m_OkButton.Text = Program.ResourceManager.GetString("OK");
            m_CancelButton.Text = Program.ResourceManager.GetString("Cancel");
        }
        #endregion Constructor & Initialization

        private void ReportSelectionForm_Load(object sender, EventArgs e)
        {
            // The "All" root has no Tag. GetSelectedAreas therefore never returns it and only
            // walks its children.
            TreeNode rootNode = m_TreeView.Nodes.Add(Program.ResourceManager.GetString("All"));
            // populate the list of areas with their Smartkey user counts into the tree view
            foreach (Area area in m_Panel.GetAllAreaList())
            {
                List<PanelUser> areaSmartkeyUsers = area.GetSmartkeyUsersInArea();
                int currentAreaSmartkeyUserCount = areaSmartkeyUsers.Count;
                int maxSmartkeyUsersAllowed = area.GetMaxSmartkeyUsersForArea();
                // A maximum of zero or less is shown as "no limit", with a format string that
                // takes only the area and its current count.
                if (maxSmartkeyUsersAllowed > 0)
                {
                    // {0} is the area's ToString, {1} the current Smartkey user count and {2} the
                    // maximum, for example 3 users of 10 allowed.
                    TreeNode node = rootNode.Nodes.Add(String.Format(Program.ResourceManager.GetString("SmartkeyUsersReportingAreaDetails"), area, currentAreaSmartkeyUserCount, maxSmartkeyUsersAllowed));
                    // GetSelectedAreas reads the Area back from Tag.
                    node.Tag = area;
                }
                else
                {
                    TreeNode node = rootNode.Nodes.Add(String.Format(Program.ResourceManager.GetString("SmartkeyUsersReportingAreaNoLimitDetails"), area, currentAreaSmartkeyUserCount));
                    node.Tag = area;
                }
            }
            rootNode.Expand();
            rootNode.EnsureVisible();
        }

        /// <summary>
        /// Recursively check/uncheck all the child tree nodes of the current node
        /// </summary>
        /// <param name="node">The current node whose sub tree is to be checked/unchecked</param>
        /// <param name="check">Indicates whether to check/uncheck all tree nodes</param>
        private static void CheckAllNodes(TreeNode node, Boolean check)
        {
            if (node != null)
            {
                // Setting Checked raises AfterCheck again, with TreeViewAction.Unknown. The guard
                // avoids raising it when nothing changes.
                if (node.Checked != check)
                {
                    node.Checked = check;
                }
                foreach (TreeNode childNode in node.Nodes)
                {
                    CheckAllNodes(childNode, check);
                }
            }
        }

        /// <summary>
        /// Update parent nodes with the check status of its child node.
        /// This is to avoid partial check scenarios
        /// </summary>
        /// <param name="node">Tree Node whose parent is to be updated</param>
        private static void UpdateParentNode(TreeNode node)
        {
            // The root has no parent, so the upward recursion stops there.
            if (node != null && node.Parent != null)
            {
                TreeNode siblingNode = node.Parent.FirstNode;
                Boolean isAllSiblingNodesChecked = true;
                // The parent counts as checked only when every child is checked. For example, with
                // areas A and B ticked and C not, "All" is unticked.
                while (siblingNode != null)
                {
                    if (!siblingNode.Checked)
                    {
                        isAllSiblingNodesChecked = false;
                        break;
                    }
                    siblingNode = siblingNode.NextNode;
                }
                if (node.Parent.Checked != isAllSiblingNodesChecked)
                {
                    node.Parent.Checked = isAllSiblingNodesChecked;
                }
                // Repeats one level up, so the change reaches every ancestor.
                UpdateParentNode(node.Parent);
            }
        }

        /// <summary>
        /// Performs the check/uncheck of all tree node to avoid partial checked status
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event Argument</param>
        private void OnTreeViewAfterCheck(Object sender, TreeViewEventArgs e)
        {
            // Only user clicks and key presses are handled. Check changes made in code arrive as
            // Unknown and are ignored, which stops CheckAllNodes and UpdateParentNode from
            // re-entering this handler.
            if (e.Action == TreeViewAction.ByKeyboard || e.Action == TreeViewAction.ByMouse)
            {
                // apply the check state of the node to all of its child nodes
                CheckAllNodes(e.Node, e.Node.Checked);
                // update the parent nodes according to the check state of their children
                UpdateParentNode(e.Node);
            }
        }

        /// <summary>
        /// Recursively collects the areas of the tree nodes selected by the user
        /// </summary>
        /// <param name="node">current tree node</param>
        /// <returns>List of the selected areas below and including the node</returns>
        private List<Area> GetSelectedAreas(TreeNode node)
        {
            List<Area> areaList = new List<Area>();
            if (node != null)
            {
                // A checked area node returns only itself; its subtree is not searched. A checked
                // root has no Tag, so it falls through to its children, which CheckAllNodes has
                // already ticked.
                if (node.Checked && (node.Tag != null))
                {
                    // if the user has selected individual area we get that specific selected node
                    if (node.Tag is Area)
                    {
                        areaList.Add(node.Tag as Area);
                    }
                }
                else
                {
                    // if any child node within the selected node, get the list of all those nodes
                    foreach (TreeNode childNode in node.Nodes)
                    {
                        areaList.AddRange(GetSelectedAreas(childNode));
                    }
                }
            }
            return areaList;
        }

        /// <summary>
        /// This function gets the selected areas and closes the dialog
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event argument</param>
        private void OnOkButtonClick(object sender, EventArgs e)
        {
            // Reset the Selected list
            m_SelectedAreas = new List<Area>();
            // Cancel is the default. If no area is ticked, the dialog closes as Cancel even though
            // OK was pressed.
            DialogResult = DialogResult.Cancel;
            // After Load there is a single top-level node, the "All" root.
            foreach (TreeNode node in m_TreeView.Nodes)
            {
                m_SelectedAreas.AddRange(GetSelectedAreas(node));
            }
            if (m_SelectedAreas.Count > 0)
            {
                DialogResult = DialogResult.OK;
            }
            // The OK button has no DialogResult of its own, so the caller sees whatever result
            // this handler set.
            Close();
        }

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_InstructionLabel = new System.Windows.Forms.Label();
            this.m_TreeView = new System.Windows.Forms.TreeView();
            this.m_OkButton = new System.Windows.Forms.Button();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_InstructionLabel
            // 
            this.m_InstructionLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_InstructionLabel.Location = new System.Drawing.Point(0, 0);
            this.m_InstructionLabel.Name = "m_InstructionLabel";
            this.m_InstructionLabel.Padding = new System.Windows.Forms.Padding(10);
            this.m_InstructionLabel.Size = new System.Drawing.Size(534, 36);
            this.m_InstructionLabel.TabIndex = 0;
            this.m_InstructionLabel.Text = "Please select areas that should be included in the report.";
            // 
            // m_TreeView
            // 
            this.m_TreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_TreeView.CheckBoxes = true;
            this.m_TreeView.Location = new System.Drawing.Point(0, 36);
            this.m_TreeView.Name = "m_TreeView";
            this.m_TreeView.Size = new System.Drawing.Size(534, 308);
            this.m_TreeView.TabIndex = 1;
            // 
            // m_OkButton
            // 
            this.m_OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_OkButton.Location = new System.Drawing.Point(351, 368);
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size(75, 23);
            this.m_OkButton.TabIndex = 2;
            this.m_OkButton.Text = "&OK";
            this.m_OkButton.UseVisualStyleBackColor = true;
            this.m_OkButton.Click += new System.EventHandler(this.OnOkButtonClick);
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(435, 368);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_CancelButton.TabIndex = 3;
            this.m_CancelButton.Text = "&Cancel";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            // 
            // SmartkeyUserAreasSelectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(534, 414);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_OkButton);
            this.Controls.Add(this.m_TreeView);
            this.Controls.Add(this.m_InstructionLabel);
            this.Name = "SmartkeyUserAreasSelectionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Smartkey User Areas Selection";
            this.Load += new System.EventHandler(this.ReportSelectionForm_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
