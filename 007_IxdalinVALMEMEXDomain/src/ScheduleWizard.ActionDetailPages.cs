/*
 * Event handlers for the schedule wizard's detail pages. On these pages the user picks the targets
 * of one action: areas in a tree, points, outputs or internal programs. The user then names the
 * action on the common-info page and can also set an area arm constraint and a reference date and
 * time. Each detail page's load handler points its Next at the common-info page and recomputes
 * Next from what is checked. m_Action is the shared state. While it is non-null, its Tag
 * pre-checks the point and output lists and its fields are overwritten in place; otherwise the
 * common-info Next click creates a new ActionLocal and appends it to the grid's BindingList.
 * Either way m_Action is cleared afterwards. Area tree nodes colored gray cannot be checked,
 * because the BeforeCheck handler cancels the change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Tools;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Reflection;

namespace Ixdalin.VALMEMEX.Domain
{
    public partial class ScheduleWizard : IxdalinForm
    {
        #region Internal Classes
        /// <summary>
        /// Row object for the actions grid. Tag carries the target payload that
        /// OnActionCommonInfoNextClick builds for the command: a dictionary with AreaList and
        /// ArmOnlyIfAreaIsArm, a dictionary with OnPeriod, OutputPattern and OutputList, or a
        /// List&lt;InternalProgramTypes&gt;.
        /// </summary>
        private class ActionLocal
        {
            /// <summary>
            /// Marked not browsable, so property grids and other consumers of BrowsableAttribute
            /// skip Guid and show Name and Command.
            /// </summary>
            [Browsable(false)]
            public virtual Guid Guid
            {
                get 
                { 
                    return m_Guid; 
                }
                set 
                { 
                    m_Guid = value; 
                }
            }
            public virtual string Name
            {
                get
                {
                    return m_Name;
                }
                set
                {
                    m_Name = value;
                }
            }
            public string Command
            {
                get 
                { 
                    return m_Command; 
                }
                set 
                { 
                    m_Command = value; 
                }
            }
            /// <summary>
            /// Also not browsable; its content is one of several object shapes rather than a
            /// displayable value.
            /// </summary>
            [Browsable(false)]
            public object Tag
            {
                get 
                { 
                    return m_Tag; 
                }
                set 
                { 
                    m_Tag = value; 
                }
            }

            #region Private Fields

            /// <summary>
            /// Set once per instance, so two actions with the same name and command still differ by
            /// Guid.
            /// </summary>
            private Guid m_Guid = Guid.NewGuid();
            private string m_Name;
            private string m_Command;
            private object m_Tag;

            #endregion
        }
        #endregion

        #region Event Handlers

        #region Area Details Page

        /// <summary>
        /// Runs on entering the area page. It routes Next to the common-info page and expands the
        /// tree. For the three arm/disarm-all commands it grays out areas that must not be
        /// targeted. It then shows the ready-to-arm option only for the two arm-all commands and
        /// enables Next if any node is still checked.
        /// </summary>
        private void OnAreaDetailsPageLoad(object sender, EventArgs e)
        {
            bool result = true;
            m_ControlPageAreaSelection.NextPage = m_ControlPageActionCommonInfo;
            trvAreas.ExpandAll();

            #region Areas with no readers must not be armed/disarmed
            ActionCommandTypes actionCommandType;
            foreach (Area area in ValmemexSession.CurrentPanel.GetAllAreaSortedList())
            {
                // result is reset for each area and only the non-panel branch uses it, as its "has
                // a blocklock point" flag.
                result = false;
                // The selected command is read again for every area; any command other than these
                // three leaves every node as it is.
                ActionCommandTypes result1 = ActionCommandOptions.ConvertFromString(m_ActionCommandsListBox.SelectedItem.ToString());
                if (result1 == ActionCommandTypes.DisarmAll ||
                    result1 == ActionCommandTypes.AllArmInstant ||
                    result1 == ActionCommandTypes.AllArmDelay)
                {
                    #region Handle disarm/arm for Blocklocks and Smartkeys for the panel areas
                    if (area is ControlPanelArea)
                    {
                        int m_temp = 0;
                        int k_temp = 0;
                        if (area.FullDeviceList != null)
                        {
                            foreach (Device device in area.FullDeviceList)
                            {
                                // Only devices currently connected to the panel are counted.
                                if (device.IsConnectedToPanel)
                                {
                                    if (device.DeviceType == Device.DeviceTypes.Blocklock)
                                    {
                                        m_temp = m_temp + 1;
                                    }
                                    else if (device.DeviceType == Device.DeviceTypes.Smartkey)
                                    {
                                        k_temp = k_temp + 1;
                                    }
                                }
                            }
                        }

                        // Grayed when the area has any connected blocklock, or has neither
                        // connected blocklocks nor smartkeys and is not user-armable. Example: 0
                        // blocklocks and 2 smartkeys keep the node enabled; 1 blocklock grays it
                        // whatever the smartkey count.
                        if (m_temp == 0)
                        {
                            if (k_temp == 0)
                            {
                                if (!area.UserArmable)
                                    GrayOutTreeViewAreaNode(area);
                            }
                        }
                        else
                        {
                            GrayOutTreeViewAreaNode(area);
                        }
                    }
                    #endregion
                    else
                    {
                        // Every area that is not a ControlPanelArea is treated as a Level2Area
                        // here. Shared and pass-through-door areas are always grayed for these
                        // commands, and continue skips the blocklock scan.
                        if (((Level2Area)area).AreaType == AreaParentTypes.Shared || ((Level2Area)area).AreaType == AreaParentTypes.PassThruDoor)
                        {
                            GrayOutTreeViewAreaNode(area);
                            continue;
                        }

                        #region Handle disarm/arm for Blocklocks for the other areas
                        // Unlike the panel-area branch, this scan tests the contained device type
                        // and does not filter on connection; one blocklock point is enough to gray
                        // the area.
                        foreach (Device device in area.FullDeviceList)
                        {
                            if (device.ContainedDeviceType == ContainedDeviceTypes.BlocklockPoint)
                            {
                                result = true;
                                break;
                            }
                        }
                        if (result)
                        {
                            GrayOutTreeViewAreaNode(area);
                        }
                        #endregion
                    }
                }
            }

            actionCommandType = ActionCommandOptions.ConvertFromString(m_ActionCommandsListBox.SelectedItem.ToString());
            // The ready-to-arm checkbox applies only to the two arm-all commands; its state is
            // saved as ArmOnlyIfAreaIsArm when the common-info page's Next is clicked.
            if (actionCommandType == ActionCommandTypes.AllArmDelay ||
                actionCommandType == ActionCommandTypes.AllArmInstant)
            {
                chkArmOnlyIfAreaIsReadyToArm.Visible = true;
            }
            else
            {
                chkArmOnlyIfAreaIsReadyToArm.Visible = false;
            }

            // Counts checked nodes at every depth; nodes just grayed were also unchecked, so they
            // no longer count.
            m_ControlPageAreaSelection.NextEnabled = (GetCheckedNodesCount(trvAreas.Nodes) > 0);

            #endregion 

        }

        /// <summary>
        /// TreeNodeCollection.Find matches node keys (Name) across all descendants, so this relies
        /// on area.ToString() equalling the node key, and only the first match is changed. The
        /// uncheck comes before the gray color because trvAreas_BeforeCheck cancels any check
        /// change on a gray node, this programmatic uncheck included.
        /// </summary>
        private void GrayOutTreeViewAreaNode(Area area)
        {
            TreeNode[] nodes = trvAreas.Nodes.Find(area.ToString(), true);
            if (nodes.Length > 0)
            {
                if (nodes[0].Checked)
                {
                    nodes[0].Checked = false;
                }
                nodes[0].ForeColor = Color.Gray;
            }
        }

        private void OnAreasCheckedListBoxSelectedIndexChanged(object sender, EventArgs e)
        {

        }
        #endregion


        #region IP Details Page

        private void OnIPCheckedListBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // Next stays disabled until at least one internal program is checked.
            m_ControlPageIP.NextEnabled = (m_IPCheckedListBox.CheckedItems.Count > 0);
        }

        #endregion

        #region Point Details Page

        /// <summary>
        /// Calling the list's handler directly recomputes Next for whatever is already checked when
        /// the page opens.
        /// </summary>
        private void OnPointDetailsPageLoad(object sender, EventArgs e)
        {
            m_ControlPagePointSelection.NextPage = m_ControlPageActionCommonInfo;
            OnPointsCheckedListBoxSelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Same pattern as the point page: route Next to the common-info page, then recompute Next
        /// from the current checks.
        /// </summary>
        private void OnIPPageLoad(object sender, EventArgs e)
        {
            m_ControlPageIP.NextPage = m_ControlPageActionCommonInfo;
            OnIPCheckedListBoxSelectedIndexChanged(sender, e);
        }

        private void OnPointsCheckedListBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            m_ControlPagePointSelection.NextEnabled = (m_PointsCheckedListBox.CheckedItems.Count > 0);
        }

        /// <summary>
        /// Every filter control change rebuilds the whole point list; the area list box is usable
        /// only while its checkbox is ticked.
        /// </summary>
        private void OnPointAreaFilterCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            m_PointAreaFilterListBox.Enabled = m_PointAreaFilterCheckBox.Checked;
            LoadPointList();
        }

        private void OnPointAreaFilterListBoxSelectedValueChanged(object sender, EventArgs e)
        {
            LoadPointList();
        }

        private void OnFilterByPointNameCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            m_PointNameFilterTextBox.Enabled = m_FilterByPointNameCheckBox.Checked;
            LoadPointList();
        }

        private void OnPointNameFilterTextBoxTextChanged(object sender, EventArgs e)
        {
            LoadPointList();
        }

        /// <summary>
        /// Rebuilds the point list from the panel's connected points, applying the optional area
        /// filter and then the optional name filter. After a rebuild, check state comes only from
        /// pointList, not from the boxes' previous state, and Next is recomputed at the end.
        /// </summary>
        private void LoadPointList()
        {
            List<PointDevice> pointList = new List<PointDevice>();
            if (m_Action != null)
            {
                // When an action is being edited, Tag may hold a List<PointDevice>; otherwise
                // no points are pre-checked.
                pointList = m_Action.Tag as List<PointDevice> ?? new List<PointDevice>();
            }

            m_PointsCheckedListBox.Items.Clear();
            foreach (Device device in ValmemexSession.CurrentPanel.GetConnectedPointList())
            {
                // show only points whose area is also visible
                if (device.ConnectedTo != null && device.ConnectedTo.Visible && device.Area != null)
                {
                    bool includePoint = false;

                    #region Determine whether to include item based on area filter selection
                    // The area filter applies only when its checkbox is ticked and an area is
                    // selected; otherwise every point passes this step.
                    if (m_PointAreaFilterCheckBox.Checked && (m_PointAreaFilterListBox.SelectedItem != null))
                    {
                        includePoint = device.Area.Equals(m_PointAreaFilterListBox.SelectedItem as Area);
                    }
                    else
                    {
                        includePoint = true;
                    }
                    #endregion

                    #region Determine whether to further include item based on name filter
                    if (includePoint && m_FilterByPointNameCheckBox.Checked && !String.IsNullOrEmpty(m_PointNameFilterTextBox.Text))
                    {
                        // Case-insensitive substring match on the point's display text: the filter
                        // "door" keeps a point shown as "Front Door".
                        includePoint = (device.ToString().ToUpper().IndexOf(m_PointNameFilterTextBox.Text.ToUpper()) >= 0);
                    }
                    #endregion

                    #region Add item to checked list box
                    if (includePoint)
                    {
                        // The second argument is the initial check state, true when the point is
                        // in the edited action's list.
                        m_PointsCheckedListBox.Items.Add(device, pointList.Contains(device as PointDevice));
                    }
                    #endregion
                }     
            }

            // process SelectedIndexChanged event to set NextEnabled on wizard flag appropriately
            OnPointsCheckedListBoxSelectedIndexChanged(m_PointsCheckedListBox, new EventArgs());
        }

        #endregion

        #region Output Details Page
        /// <summary>
        /// Same routing as the point page, then Next is recomputed from the checked outputs.
        /// </summary>
        private void OnOutputDetailsPageLoad(object sender, EventArgs e)
        {
            m_ControlPageOutputSelection.NextPage = m_ControlPageActionCommonInfo;
            OnOutputsCheckedListBoxSelectedIndexChanged(sender, e);
        }


        private void OnOutputsCheckedListBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            m_ControlPageOutputSelection.NextEnabled = (m_OutputsCheckedListBox.CheckedItems.Count > 0);
        }
       
        private void OnOutputAreaFilterCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            m_OutputAreaFilterListBox.Enabled = m_OutputAreaFilterCheckBox.Checked;
            LoadOutputList();
        }

        private void OnOutputAreaFilterListBoxSelectedValueChanged(object sender, EventArgs e)
        {
            LoadOutputList();
        }

        private void OnFilterByOutputNameCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            m_OutputNameFilterTextBox.Enabled = m_FilterByOutputNameCheckBox.Checked;
            LoadOutputList();
        }

        private void OnOutputNameFilterTextBoxTextChanged(object sender, EventArgs e)
        {
            LoadOutputList();
        }

        /// <summary>
        /// Mirrors LoadPointList for schedule-eligible outputs; when an action is being edited, the
        /// pre-checked outputs come from the OutputList entry of its Tag dictionary.
        /// </summary>
        private void LoadOutputList()
        {
            List<OutputDevice> outputList = new List<OutputDevice>();
            if (m_Action != null)
            {
                outputList = (m_Action.Tag as Dictionary<string,object>)["OutputList"] as List<OutputDevice>;
            }

            m_OutputsCheckedListBox.Items.Clear();
            foreach (Device device in ValmemexSession.CurrentPanel.GetScheduleEligibleOutputsList())
            {
                // && binds tighter than ||, so a VirtualOutputDevice passes even without a visible
                // connection, while other outputs need a non-null, visible ConnectedTo. Unlike
                // points, an output without an area is allowed at this step.
                if (device.ConnectedTo != null && device.ConnectedTo.Visible || device is VirtualOutputDevice)
                {
                    bool includeOutput = false;

                    #region Determine whether to include item based on area filter selection
                    if (m_OutputAreaFilterCheckBox.Checked && (m_OutputAreaFilterListBox.SelectedItem != null))
                    {
                        // With the area filter on, outputs that have no area are excluded.
                        includeOutput = ((device.Area != null) && device.Area.Equals(m_OutputAreaFilterListBox.SelectedItem as Area));
                    }
                    else
                    {
                        includeOutput = true;
                    }
                    #endregion

                    #region Determine whether to further include item based on name filter
                    if (includeOutput && m_FilterByOutputNameCheckBox.Checked && !String.IsNullOrEmpty(m_OutputNameFilterTextBox.Text))
                    {
                        // Same case-insensitive substring test as the point list.
                        includeOutput = (device.ToString().ToUpper().IndexOf(m_OutputNameFilterTextBox.Text.ToUpper()) >= 0);
                    }
                    #endregion

                    #region Add item to checked list box
                    if (includeOutput)
                    {
                        m_OutputsCheckedListBox.Items.Add(device, outputList.Contains(device as OutputDevice));
                    }
                    #endregion
                }
            }

            // process SelectedIndexChanged event to set NextEnabled on wizard flag appropriately
            OnOutputsCheckedListBoxSelectedIndexChanged(m_OutputsCheckedListBox, new EventArgs());
        }

        #endregion

        #region Action Common Info Page
        /// <summary>
        /// Prepares the common-info page for the chosen command. It defaults the name and shows the
        /// pattern and off-timer controls only for OutputOn. It fills the pattern combo from the
        /// checked outputs and sets Next.
        /// </summary>
        private void OnActionCommonInfoPageLoad(object sender, EventArgs e)
        {
            // Only an empty name is replaced, so a name typed earlier or loaded for an edit is
            // kept.
            if (m_ActionNameTextBox.Text.Length == 0)
            {
                m_ActionNameTextBox.Text = m_ActionCommandsListBox.SelectedItem.ToString();
            }

            ActionCommandTypes commandType = ActionCommandOptions.ConvertFromString(m_ActionCommandsListBox.SelectedItem.ToString());
            // Both parts must hold, so only OutputOn shows the pattern and timer controls;
            // OutputOff and every other command leave them hidden.
            bool enablePatternSelection = (Action.EnableOutputSelection(commandType) && (commandType == ActionCommandTypes.OutputOn));
            m_OutputPatternLabel.Visible = enablePatternSelection;
            m_OutputPatternComboBox.Visible = enablePatternSelection;
            m_OffTimerLabel.Visible = enablePatternSelection;
            m_OffTimerTextBoxHms.Visible = enablePatternSelection;

            List<OutputDevice> outputList = new List<OutputDevice>();
            // The outputs checked on the output page decide which patterns are offered.
            foreach (object item in m_OutputsCheckedListBox.CheckedItems)
            {
                outputList.Add(item as OutputDevice);
            }

            m_OutputPatternComboBox.Items.Clear();
            if (enablePatternSelection)
            {
                foreach (string pattern in OutputAction.GetSupportedOutputPatternsForOutputOnAction(outputList))
                {
                    m_OutputPatternComboBox.Items.Add(pattern);
                }
                if (m_Action != null)
                {
                    Dictionary<string, object> tag = m_Action.Tag as Dictionary<string, object>;
                    // Restores the stored pattern for an edited action when Tag is the output
                    // dictionary with an "OutputPattern" entry.
                    object storedPattern;
                    if (tag != null && tag.TryGetValue("OutputPattern", out storedPattern) && storedPattern != null)
                    {
                        m_OutputPatternComboBox.SelectedItem = storedPattern.ToString();
                    }
                }
                // evaluate next enabled at end of method (allows visibile settings to be done in a simple fashion)
            }
            else
            {
                // The combo is hidden in this branch, yet it is still filled with the patterns
                // allowed for an off action.
                foreach (string pattern in OutputAction.GetSupportedOutputPatternsForOutputOffAction(outputList))
                {
                    m_OutputPatternComboBox.Items.Add(pattern);
                }
            }
            // reset the next page, the same wizard page with different set of actions could be used multile times
            m_ControlPageActionCommonInfo.NextPage = m_ControlPageActions;
            // Next is enabled when the combo is hidden, or once a pattern is selected;
            // OnOutputPatternComboBoxSelectedIndexChanged keeps this current afterwards. For
            // example, a new OutputOn action starts with Next disabled until a pattern is picked.
            m_ControlPageActionCommonInfo.NextEnabled = (((m_OutputPatternComboBox.Visible == false) ||
                                                         (m_OutputPatternComboBox.SelectedItem != null)) );
        }

        /// <summary>
        /// Saves the common-info page into m_Action. If no action is being edited, a new
        /// ActionLocal is created and appended to the grid below. Otherwise the edited object,
        /// already bound to the grid, is changed in place.
        /// </summary>
        private void OnActionCommonInfoNextClick(object sender, EventArgs e)
        {
            bool addToActionList = false;
            if (m_Action == null)
            {
                m_Action = new ActionLocal();
                addToActionList = true;
            }
            m_Action.Name = m_ActionNameTextBox.Text;
            m_Action.Command = m_ActionCommandsListBox.SelectedItem.ToString();

            ActionCommandTypes commandType = ActionCommandOptions.ConvertFromString(m_Action.Command);

            #region Populate Tag, based on the type of action
            // Tested in the order area, output, IP; the first one enabled for the command decides
            // the Tag shape, and if none is, Tag keeps its previous value.
            if (Action.EnableAreaSelection(commandType))
            {
                List<Area> areaList = new List<Area>();
                areaList = GetSelectedAreas(trvAreas.Nodes);
                // The ready-to-arm flag is stored as the bool's text, "True" or "False", not as a
                // bool.
                m_Action.Tag = new Dictionary<string, object>
                {
                    {"AreaList", areaList},
                    {"ArmOnlyIfAreaIsArm", chkArmOnlyIfAreaIsReadyToArm.Checked.ToString()}
                };
            }
            else if (Action.EnableOutputSelection(commandType))
            {
                List<OutputDevice> outputList = new List<OutputDevice>();
                foreach (object item in m_OutputsCheckedListBox.CheckedItems)
                {
                    outputList.Add(item as OutputDevice);
                }
                Dictionary<string,object> dictionary = new Dictionary<string,object>();

                if(commandType == ActionCommandTypes.OutputOff) //To handle the verification of output mode set after OutputON command
                {
                    // OnPeriod is the int 0 here but the off-timer box's text in the other branch,
                    // so readers of this entry must accept both types.
                    dictionary.Add("OnPeriod", 0);
                    dictionary.Add("OutputPattern", OutputPatternOptions.ConvertToConfigString(OutputPatternTypes.Off));
                }
                else
                {
                    dictionary.Add("OnPeriod",m_OffTimerTextBoxHms.Text);
                    // For OutputOn the page enables Next only once a pattern is selected, so
                    // SelectedItem is set when this runs.
                    dictionary.Add("OutputPattern",m_OutputPatternComboBox.SelectedItem.ToString());
                }
                dictionary.Add("OutputList", outputList);
                m_Action.Tag = dictionary;
            }
            else if (Action.EnableIPSelection(commandType))
            {
                List<InternalProgramTypes> ipList = new List<InternalProgramTypes>();
                foreach (object item in m_IPCheckedListBox.CheckedItems)
                {
                    // Each checked item's display text is parsed back to its InternalProgramTypes
                    // value.
                    ipList.Add(InternalProgramOptions.ConvertFromString(item.ToString()));
                }
                m_Action.Tag = ipList; 
            }
            #endregion Populate Tag, based on the type of action

            // The grid is taken to show the BindingList in order, so after the append the last row
            // is the new action. It becomes the only selected row, and the actions page's Next is
            // enabled.
            if (addToActionList)
            {
                (m_ActionsDataGridView.DataSource as BindingList<ActionLocal>).Add(m_Action);

                // make new action selected
                foreach (DataGridViewRow row in m_ActionsDataGridView.SelectedRows)
                {
                    row.Selected = false;
                }
                m_ActionsDataGridView.Rows[m_ActionsDataGridView.Rows.Count - 1].Selected = true;

                m_ControlPageActions.NextEnabled = true;
            }
            // Cleared whether the action was new or edited, so the point and output loaders stop
            // pre-checking from it.
            m_Action = null;
        }
        #endregion

        private void OnAreaDetailsBackClick(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Next on the common-info page follows whether a pattern is selected.
        /// </summary>
        private void OnOutputPatternComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            m_ControlPageActionCommonInfo.NextEnabled = m_OutputPatternComboBox.SelectedItem != null;
        }

        private void OnAreaArmConstraintUseRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            // The constraint fields are usable only while the use-constraint option is on; page
            // load applies the same rule.
            m_AreaArmConstraintGroupBox.Enabled = m_AreaArmConstraintUseRadioButton.Checked;
        }

        private void OnControlPageAreaArmConstraintPageLoad(object sender, EventArgs e)
        {
            m_AreaArmConstraintGroupBox.Enabled = m_AreaArmConstraintUseRadioButton.Checked;
        }

        /// <summary>
        /// Runs when leaving the arm-constraint page. With the constraint on, an area must be
        /// chosen and at least one of armed-all-delay, armed-all-instant or disarmed must be
        /// ticked. A failed check shows an error and sets e.Cancel. With the constraint off,
        /// nothing is checked.
        /// </summary>
        private void ControlPageAreaArmConstraintValidatePage(object sender, CancelEventArgs e)
        {
            if (m_AreaArmConstraintUseRadioButton.Checked)
            {
                if (m_AreaComboBox.SelectedItem == null)
                {
                    ShowMessageBox(GlobalizedResourceManager.GetString("SelectOneAreaText"),
                                    GlobalizedResourceManager.GetString("MissingAreaSelectionCaption"),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    // stay on current page, no further processing needed, return with cancel set
                    e.Cancel = true;
                }
                else if (m_ArmedAllOnDelayCheckBox.Checked == false &&
                         m_ArmedAllOnInstantCheckBox.Checked == false &&
                         m_DisarmedCheckBox.Checked == false)
                {
                    ShowMessageBox(GlobalizedResourceManager.GetString("AtLeastOneArmingStateText"),
                                                       GlobalizedResourceManager.GetString("ErrorOccuredCaption"),
                                                       MessageBoxButtons.OK,
                                                       MessageBoxIcon.Error);
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// Run-immediately disables every reference date/time control, stashes the picker values
        /// and shows today's date and the current time. Unticking it re-enables the controls and
        /// puts the stashed values back.
        /// </summary>
        private void OnRefDateTimeImmediateCheckedChanged(object sender, EventArgs e)
        {
            if (m_RunImmediate.Checked)
            {
                m_ReferenceDateTime.Enabled = false;
                m_RefDate.Enabled = false;
                m_RefTime.Enabled = false;
                m_RunOnRefDatePicker.Enabled = false;
                m_RunOnRefTimePicker.Enabled = false;

                // save current values
                m_PreviousDate = m_RunOnRefDatePicker.Value;
                m_PreviousTime = m_RunOnRefTimePicker.Value;
                // The date picker gets midnight today, the time picker the full current time.
                m_RunOnRefDatePicker.Value = System.DateTime.Now.Date;
                m_RunOnRefTimePicker.Value = System.DateTime.Now;
            }
            else
            {
                m_ReferenceDateTime.Enabled = true;
                m_RefDate.Enabled = true;
                m_RefTime.Enabled = true;
                m_RunOnRefDatePicker.Enabled = true;
                m_RunOnRefTimePicker.Enabled = true;

                // restore previous values
                m_RunOnRefDatePicker.Value = m_PreviousDate;
                m_RunOnRefTimePicker.Value = m_PreviousTime;
            }
        }

        #region Store value when drop down is clicked
        /// <summary>
        /// Opening the date drop-down overwrites the stash with the current picker values, so a
        /// later untick of run-immediately restores what was shown at that moment.
        /// </summary>
        private void OnRefDatePickerDropDown(object sender, EventArgs e)
        {
            m_PreviousDate = m_RunOnRefDatePicker.Value;
            m_PreviousTime = m_RunOnRefTimePicker.Value;
        }
        #endregion

        #region Event handlers for tree view

        #region Get the count of checked nodes
        /// <summary>
        /// Counts checked nodes at every depth by recursion; a checked parent with two checked
        /// children gives 3.
        /// </summary>
        private int GetCheckedNodesCount(TreeNodeCollection nodes)
        {
            int result = 0;
            for (int i = 0; i < nodes.Count; i++)
            {
                TreeNode node = nodes[i];

                if (node.Checked)
                {
                    result += 1;
                }

                if (node.Nodes.Count > 0)
                {
                    result += GetCheckedNodesCount(node.Nodes);
                }
            }
            return result;
        }
        #endregion

        #region Get the list of selected areas
        /// <summary>
        /// Walks the tree depth first, parent before children, and maps each checked node to the
        /// panel area whose Name equals the node's Name. The first match wins, and a checked node
        /// with no matching area adds nothing. The panel's area list is fetched again at each level
        /// of recursion.
        /// </summary>
        private List<Area> GetSelectedAreas(TreeNodeCollection nod)
        {
            List<Area> areaList = new List<Area>();
            List<Area> panelArelList = new List<Area>();
            panelArelList = ValmemexSession.CurrentPanel.GetAllAreaList();
            for (int i = 0; i < nod.Count; i++)
            {
                TreeNode node = nod[i];
                if (node.Checked)
                {
                    string areaName = node.Name;
                    foreach (Area availableArea in panelArelList)
                    {
                        if (availableArea.Name.Equals(areaName))
                        {
                            areaList.Add(availableArea);
                            break;
                        }
                    }
                }

                if (node.Nodes.Count > 0)
                {
                    areaList.AddRange(GetSelectedAreas(node.Nodes));
                }
            }
            return areaList;
        }
        #endregion

        #region AfterCheck event handler for Click
        /// <summary>
        /// Fires after every check change, by the user or by code, so Next tracks the tree.
        /// </summary>
        private void trvAreas_AfterCheck(object sender, TreeViewEventArgs e)
        {
            m_ControlPageAreaSelection.NextEnabled = (GetCheckedNodesCount(trvAreas.Nodes) > 0); 
        }
        #endregion

        #region BeforeCheck event handler to check the Node element color
        /// <summary>
        /// Gray is the disabled marker set by GrayOutTreeViewAreaNode; cancelling here stops both
        /// user clicks and code from changing such a node's check.
        /// </summary>
        private void trvAreas_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node.ForeColor == Color.Gray)
            {
                e.Cancel = true;
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
