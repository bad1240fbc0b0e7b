/*
 * Reacts to each value edit in the property grid by keeping the rest of the main window in step
 * with the edited object. Business rules run first, then a chain of type and property-name checks
 * picks which dependent views to update: the explorer tree, work-area list rows, the grid itself,
 * or a docked editor view. Some edits are checked and reverted, or prompt the user for a required
 * companion value. Several checks run after that chain, each independently. Message boxes and full
 * panel validation run on newly started threads, so the handler does not wait for them; grid
 * refresh helpers are passed targets through the fields m_PropertyToSelect and m_PropertyToExpand,
 * which are set just before and cleared just after use.
 */
using System;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using AMS.Profile;
using Ixdalin.MAP.Communication;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Reporting;
using Ixdalin.VALMEMEX.Win.UI.Properties;
using Ixdalin.Utilities;
using IPAddressControlLib;
using Syncfusion.Windows.Forms.Tools;
using VisualHint.SmartPropertyGrid;
using Ixdalin.MAP.Core;
using GlobalizedResourceManager = Ixdalin.VALMEMEX.Domain.GlobalizedResourceManager;

#pragma warning disable 618
namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// The Main Form of the Ixdalin VALMEMEX UI App.
    /// </summary>
    /// <PublicAPI>False</PublicAPI>
    public partial class MainWinForm : RibbonForm
    {

        #region Event Handling Methods
        /// <summary>
        /// Event handler for the PropertyGrid's PropertyValueChanging event.
        /// </summary>
        /// <param name="sender">The sending object.</param>
        /// <param name="e">The value changed event arguments.</param>
        private void OnPropertyGridPropertyChanged(object sender, VisualHint.SmartPropertyGrid.PropertyChangedEventArgs e)
        {
            // Perform any necessary changes visible rules, related values or validation regardless of whether the object is a Device or not
            DomainBusinessRules.ProcessPropertyChanged(e.PropertyEnum, Program.ApplicationOverrides.BrowsableLevel);
            // Both rule sets run before any UI update below, for every edited object type, so
            // later refreshes see the visibility and related values the rules have already
            // changed.
            UIBusinessRules.ProcessPropertyChanged(e.PropertyEnum, Program.ApplicationOverrides.BrowsableLevel);

            // When duplicate validation was last clicked, the validation cell is left to
            // RefreshValidateCellUniqueName, which only runs for name edits further down; other
            // edits then skip the validation-cell refresh.
            if (!m_LastClickedDuplicateValidate) // Duplicate Validation refreshes inside RefreshValidateCellUniqueName method
            {
                RefreshValidateCell(e);
            }

            // Set by branches whose edit changes the object's display text; the tree node and
            // work-area row are renamed once, near the end of the handler.
            bool needToUpdateProperties = false;

            // Name edits are dispatched on the type of the grid's selected object, not the edited
            // target instance, except for the LSPointTypes and IPReceiver cases, which test the
            // target.
            if (e.PropertyEnum.Property.Name == "Name")
            {
                if (m_LastClickedDuplicateValidate)
                {
                    RefreshValidateCellUniqueName(e);
                }

                // Device is tested first, so a Device that also matches a later type is handled
                // only here.
                if (m_PropertyPageView.PropGrid.SelectedObject is Device)
                {
                    if (e.PropertyEnum.Property.Value.TargetInstance is OutputFunction)
                    {
                        // Check if there is already an Output Function with the same name and revert the value
                        OutputFunction outputFunction = e.PropertyEnum.Property.Value.TargetInstance as OutputFunction;
                        if (outputFunction != null)
                        {
                            // A name that clashes with another output function in the same
                            // collection is put back to its previous value before the device views
                            // are updated.
                            if (outputFunction.OutputFunctionCollection.OutputFunctionNameExists(outputFunction))
                            {
                                e.PropertyEnum.Property.Value.SetValue(e.PropertyEnum.Property.Value.PreviousValue);

                                // SelectProperty is parameterless and reads m_PropertyToSelect, so
                                // the field is set only for that call and cleared right after,
                                // before the error message is shown.
                                ThreadStart startPointer = delegate
                                                               {
                                                                   m_PropertyToSelect =
                                                                    e.PropertyEnum;
                                                                   SelectProperty();
                                                                   m_PropertyToSelect
                                                                    = null;
                                                                   ShowMessageBox(
                                                                    Program.
                                                                     ResourceManager
                                                                     .GetString(
                                                                      "DuplicateOutputFunctionNameErrorText"),
                                                                    Program.
                                                                     ResourceManager
                                                                     .GetString(
                                                                      "DuplicateOutputFunctionNameCaption"),
                                                                    MessageBoxButtons
                                                                     .OK,
                                                                    MessageBoxIcon
                                                                     .Hand,
                                                                    MessageBoxDefaultButton.
                                                                     Button1);
                                                               };

                                // Thread.Start returns at once, so the handler goes on to update
                                // the device views while the selection and error message run on
                                // the new thread.
                                new Thread(startPointer).Start();
                            }
                        }
                    }

                    // The device views are updated even when a duplicate name was just reverted,
                    // so they show the restored name.
                    Device device = m_PropertyPageView.PropGrid.SelectedObject as Device;

                    m_PanelExplorerView.UpdateDevice(device);
                    RefreshControls(device);

                    // Only user supervision devices among devices request the shared tree node and
                    // work-area rename at the end of the handler.
                    if (device is UserSupervisionDevice)
                    {
                        needToUpdateProperties = true;
                    }
                }
                else if (m_PropertyPageView.PropGrid.SelectedObject is CALDELIOPort)
                {
                    // CALDELIO ports rename the selected tree node directly, using the object's
                    // ToString.
                    m_PanelExplorerView.SelectedNode.Text = m_PropertyPageView.PropGrid.SelectedObject.ToString();
                    // This case is tested before the general Port case, so a CALDELIOPort edit
                    // renames the tree node rather than the work-area row.
                    RefreshControls(m_PropertyPageView.PropGrid.SelectedObject);
                }
                else if (m_PropertyPageView.PropGrid.SelectedObject is Port)
                {
                    // Only the first selected work-area row is renamed, and only if a row is
                    // selected; the text comes from the edited value's display string.
                    if (m_WorkArea.SelectedItems.Count > 0)
                    {
                        m_WorkArea.SelectedItems[0].Text = e.PropertyEnum.Property.Value.DisplayString;
                    }
                }
                else if (m_PropertyPageView.PropGrid.SelectedObject is IDeviceContainer)
                {
                    RefreshControls(m_PropertyPageView.PropGrid.SelectedObject);
                }
                else if (m_PropertyPageView.PropGrid.SelectedObject is Area ||
                         m_PropertyPageView.PropGrid.SelectedObject is OperationSet ||
                         m_PropertyPageView.PropGrid.SelectedObject is DayModel ||
                         m_PropertyPageView.PropGrid.SelectedObject is TimeModel ||
                         m_PropertyPageView.PropGrid.SelectedObject is Holiday ||
                         m_PropertyPageView.PropGrid.SelectedObject is AreaTimeModel ||
                         m_PropertyPageView.PropGrid.SelectedObject is AccessProfile ||
                         m_PropertyPageView.PropGrid.SelectedObject is SmartkeyProfile ||
                         m_PropertyPageView.PropGrid.SelectedObject is ScheduledAction)
                {
                    // These scheduling and access objects rely on the shared rename at the end of
                    // the handler rather than on a per-type update here.
                    needToUpdateProperties = true;
                }
                else if (e.PropertyEnum.Property.Value.TargetInstance is LSPointTypes)
                {
                    // The test is on the edited target but the cast is on the grid's selected
                    // object; if that object is not an LSPointTypes, a null is passed on.
                    LSPointTypes pointTypes = m_PropertyPageView.PropGrid.SelectedObject as LSPointTypes;

                    m_PanelExplorerView.UpdateLSPointType(pointTypes);
                    RefreshControls(pointTypes);
                    m_WorkArea.Select();
                }
                else if (e.PropertyEnum.Property.Value.TargetInstance is IPReceiver)
                {
                    // Same pattern as above: the target type decides the branch, while the grid's
                    // selected object is what gets updated.
                    IPReceiver ipReceiver = m_PropertyPageView.PropGrid.SelectedObject as IPReceiver;

                    m_PanelExplorerView.UpdateIPReceiver(ipReceiver);
                    RefreshControls(ipReceiver);
                }
                else
                {
                    // Otherwise we might have a reference to a base type
                    m_PanelExplorerView.SelectedNode.Text = m_PropertyPageView.PropGrid.SelectedObject.ToString();
                }
            }
            else if (e.PropertyEnum.Property.Value.TargetInstance is PanelUser)
            {
                // Panel user edits are handled per property name; a property not listed here only
                // goes through the checks that follow this chain.
                PanelUser panelUser = e.PropertyEnum.Property.Value.TargetInstance as PanelUser;

                // First and last names make up the displayed user text, so they use the shared
                // rename at the end.
                if (e.PropertyEnum.Property.Name == "UserFirstName" ||
                    e.PropertyEnum.Property.Name == "UserLastName")
                {
                    needToUpdateProperties = true;
                }
                else if (e.PropertyEnum.Property.Name == "UserLoginIdString")
                {
                    // Removing and re-adding the user rebuilds its explorer entry from the new
                    // login ID instead of editing the node text in place.
                    m_PanelExplorerView.RemoveUser(panelUser);
                    m_PanelExplorerView.AddUser(panelUser);
                    RefreshControls(panelUser);
                }
                else if (e.PropertyEnum.Property.Name == "UserTypeString")
                {
                    // Otherwise update the User Type text button appropriately
                    ListViewItem workAreaObject =
                     FindWorkAreaObject(e.PropertyEnum.Property.Value.TargetInstance);
                    // The user may have no row in the current work-area list, in which case only
                    // the model changes.
                    if (workAreaObject != null)
                    {
                        // The sub-item is looked up by the column key "User Type", so the list
                        // must have been built with that key.
                        workAreaObject.SubItems["User Type"].Text =
                         PanelUserOptions.ConvertToString(panelUser.UserType);
                    }
                }
                else if (e.PropertyEnum.Property.Name == "Active")
                {
                    ListViewItem workAreaObject =
                         FindWorkAreaObject(e.PropertyEnum.Property.Value.TargetInstance);
                    if (workAreaObject != null)
                    {
                        // The Yes/No text comes from the resource manager, so the column shows the
                        // localized word rather than the bool.
                        workAreaObject.SubItems["Active"].Text = Program.ResourceManager.GetString(
                            panelUser.Active ? "Yes" : "No");
                    }
                }
                else if (e.PropertyEnum.Property.Name == "SmartkeyAccessTypeString")
                {
                    // Folow-up the User Smartkey Tag Number if the access type was not default
                    bool needToRefreshPropGrid = true;
                    // The default access type needs no tag number; any other type needs one, and
                    // the user is asked for it only when the user has none yet.
                    if (e.PropertyEnum.Property.Value.DisplayString !=
                     SmartkeyAccessOptions.ConvertToString(SmartkeyAccessTypes.TagIdCodeApp))
                    {
                        // If a tag number already exists nothing is prompted and the grid is not
                        // refreshed.
                        needToRefreshPropGrid = string.IsNullOrEmpty(panelUser.UserSmartkeyTagNumber);
                        if (needToRefreshPropGrid)
                        {
                            using (InputBox inputBox = new InputBox())
                            {
                                inputBox.Title =
                                 GlobalizedResourceManager.GetString("PanelUser.UserSmartkeyTagNumber.DisplayName");
                                inputBox.Prompt = Program.ResourceManager.GetString("TagNumberPrompt");

                                // Repeats until a tag number is accepted; Cancel or an empty entry
                                // ends the loop with no tag number set.
                                while (inputBox.ShowDialog(this) == DialogResult.OK && !string.IsNullOrEmpty(inputBox.Value))
                                {
                                    try
                                    {
                                        // The setter can throw on an entry it rejects; the
                                        // exception text is shown and the box opens again, so only
                                        // an accepted value reaches the break.
                                        panelUser.UserSmartkeyTagNumber = inputBox.Value;
                                        break;
                                    }
                                    catch (Exception exception)
                                    {
                                        // After this message the while condition reopens the input
                                        // box for another try.
                                        ShowMessageBox(exception.Message,
                                         Program.ResourceManager.GetString("SmartkeyTagErrorCaption"),
                                         MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                                         MessageBoxDefaultButton.Button1);
                                    }
                                }
                            }

                            // Without a tag number the access type is set back to the default, so
                            // the user never keeps a non-default type with no tag.
                            if (string.IsNullOrEmpty(panelUser.UserSmartkeyTagNumber))
                            {
                                panelUser.SmartkeyAccessType = SmartkeyAccessTypes.TagIdCodeApp;
                            }
                        }
                    }

                    if (needToRefreshPropGrid)
                    {
                        // Cleared before the refresh and tested after it; the tag property is
                        // expanded and scrolled into view only when the refresh has set this field
                        // again.
                        m_SmartkeyTagProperty = null;
                        m_PropertyPageView.PropGrid.RefreshProperties();

                        if (m_SmartkeyTagProperty != null)
                        {
                            m_PropertyPageView.PropGrid.ExpandProperty(m_SmartkeyTagProperty, true);
                            m_PropertyPageView.PropGrid.EnsureVisible(m_SmartkeyTagProperty);
                        }
                    }
                }
                else if (e.PropertyEnum.Property.Name == "IsOIIUser")
                {
                    // Changing whether a user is an OII user only needs the grid rebuilt.
                    m_PropertyPageView.PropGrid.RefreshProperties();
                }
            }
            // Check Program name
            else if ((e.PropertyEnum.Property.Name == "InternalProgramName") &&
                     e.PropertyEnum.Property.Value.TargetInstance is InternalProgramUI)
            {
                // Program names always go through the unique-name check, whatever the state of the
                // duplicate-validate flag.
                RefreshValidateCellUniqueName(e);
            }
            else if (e.PropertyEnum.Property.Value.TargetInstance is Device &&
                     e.PropertyEnum.Property.Name == "Area")
            {
                // Moving a device to another area first refreshes the area list in the explorer;
                // what else follows depends on the selected group bar.
                m_PanelExplorerView.RefreshAreas();

                // Edit Properties
                if (m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.None)
                {
                    // With no group bar selected, the toolbox is refreshed only when the edited
                    // device is the node selected in the tree.
                    if (m_PanelExplorerView.SelectedNode.Tag == e.PropertyEnum.Property.Value.TargetInstance)
                    {
                        RefreshToolbox(e.PropertyEnum.Property.Value.TargetInstance as PortedDevice);
                    }
                }
                // Handle Devices
                else if (m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Areas)
                {
                    // In the Areas group, the device is reselected in the tree, which can change
                    // the grid, so the edited property is held in m_PropertyToExpand and selected
                    // again in the grid afterwards.
                    m_PropertyToExpand = e.PropertyEnum;

                    m_PanelExplorerView.SelectObjectInCurrentGroup(e.PropertyEnum.Property.Value.TargetInstance);
                    m_DockingManager.ActivateControl(m_PropertyPageView);
                    m_PropertyPageView.PropGrid.SelectProperty(m_PropertyToExpand);
                    m_PropertyPageView.PropGrid.Select();

                    // Cleared after use so a later refresh does not act on this property again.
                    m_PropertyToExpand = null;
                }
                else if (m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Points ||
                         m_PanelExplorerView.SelectedGroup == SolutionExplorerView.GroupBarTypes.Outputs)
                {
                    // In the Points and Outputs lists only the Area column is rewritten; a device
                    // with no area shows an empty cell.
                    Area area = (e.PropertyEnum.Property.Value.TargetInstance as Device).Area;
                    ListViewItem workAreaObject = FindWorkAreaObject(e.PropertyEnum.Property.Value.TargetInstance);
                    if (workAreaObject != null)
                    {
                        workAreaObject.SubItems["Area"].Text = area != null ? area.ToString() : string.Empty;
                    }
                }
            }
            else if (e.PropertyEnum.Property.Value.TargetInstance is SmartkeyDoorOpenerDevice &&
                     e.PropertyEnum.Property.Name == "DoorOpenerWithPL2")
            {
                // The PL2 door-opener option changes the controls and the visible properties, so
                // both are refreshed.
                RefreshControls(m_PropertyPageView.PropGrid.SelectedObject);
                m_PropertyPageView.PropGrid.RefreshProperties();
            }
            else if (e.PropertyEnum.Property.Value.TargetInstance is Level2Area &&
                     (e.PropertyEnum.Property.Name == "AreaTypeString" ||
                     e.PropertyEnum.Property.Name == "RequirePasscodeForDisarming" ||
                     e.PropertyEnum.Property.Name == "ChildAreaArmingOptions" ||
                     e.PropertyEnum.Property.Name == "CanDisarmOnlyIfCpaDisarmed" ||
                     e.PropertyEnum.Property.Name == "AttemptToDisarmCpaWhenDisarming"))
            {
                // The grid's object is assigned back to itself when it is a Level2Area, before the
                // controls and properties are refreshed.
                Level2Area _level2Area = m_PropertyPageView.PropGrid.SelectedObject as Level2Area;
                if (_level2Area != null)
                {
                    m_PropertyPageView.PropGrid.SelectedObject = _level2Area;
                }

                RefreshControls(m_PropertyPageView.PropGrid.SelectedObject);
                m_PropertyPageView.PropGrid.RefreshProperties();

                // Perform VdS Panel Validation
                if (e.PropertyEnum.Property.Name == "AreaTypeString"
                    && ValmemexSession.CurrentPanel != null &&
                    ValmemexSession.CurrentPanel.VdSPanelValidate && (ValmemexSession.CurrentPanel as UserStorage).DefaultSettingsSet
                    == DefaultSettingsSetTypes.VdsClassB)
                {
                    // Only an area type change starts validation, and only for a current panel
                    // with VdS validation on and the VdS Class B default settings set.
                    ThreadStart startPointer = delegate { ValidatePanel(); };

                    new Thread(startPointer).Start();
                }
            }
          else if ((e.PropertyEnum.Property.Value.TargetInstance is MapSecurityPanel &&
                   e.PropertyEnum.Property.Name == "DefaultSettingsSetString") ||
                   e.PropertyEnum.Property.Name == "AllowBypassUnbypassEvenIfAreaArmed" ||
                   (e.PropertyEnum.Property.Name == "EnableOII") ||
                   (e.PropertyEnum.Property.Name == "EnableForwardSecrecy") ||
                   (e.PropertyEnum.Property.Name == "UserCodeTamperEnabledForOII") ||
                   (e.PropertyEnum.Property.Value.TargetInstance is PointDevice &&
                   (e.PropertyEnum.Property.Name == "PointTypeString" ||
                   e.PropertyEnum.Property.Name == "EntryString" ||
                   e.PropertyEnum.Property.Name == "ExitString")) ||
                   (e.PropertyEnum.Property.Value.TargetInstance is SmartkeyDevice &&
                   e.PropertyEnum.Property.Name == "UseSmartkeyBoltContact") ||
                   (e.PropertyEnum.Property.Value.TargetInstance is OutputDevice &&
                   e.PropertyEnum.Property.Name == "ActivationDelayString") ||
                   (e.PropertyEnum.Property.Value.TargetInstance is OutputAction &&
                   e.PropertyEnum.Property.Name == "OutputListPP"))
            {
                // The names EnableOII, EnableForwardSecrecy, UserCodeTamperEnabledForOII and
                // AllowBypassUnbypassEvenIfAreaArmed match here on any target type; the other
                // names also need the listed target type.
                m_PropertyPageView.PropGrid.RefreshProperties();
                if (e.PropertyEnum.Property.Name == "PointTypeString" ||
                    e.PropertyEnum.Property.Name == "EntryString")
                {
                    // Point type and entry edits start a background panel validation under the
                    // same VdS Class B condition as the area type above.
                    if (ValmemexSession.CurrentPanel != null &&
                        ValmemexSession.CurrentPanel.VdSPanelValidate &&
                        (ValmemexSession.CurrentPanel as UserStorage).DefaultSettingsSet == DefaultSettingsSetTypes.VdsClassB)
                    {
                        ThreadStart startPointer = delegate { ValidatePanel(); };

                        new Thread(startPointer).Start();

                    }
                }

                // Perform VdS Panel Validation for IPGW
                if (e.PropertyEnum.Property.Name == "PointTypeString" &&
                    ValmemexSession.CurrentPanel != null &&
                    ValmemexSession.CurrentPanel.VdSPanelValidate && (ValmemexSession.CurrentPanel as UserStorage).DefaultSettingsSet
                    == DefaultSettingsSetTypes.Security)
                {
                    // Point type edits also validate when the settings set is Security; because
                    // the settings set has one value, at most one of these two validations starts
                    // for a single edit.
                    ThreadStart startPointer = delegate { ValidatePanel(); };

                    new Thread(startPointer).Start();
                }
            }
            else if ((e.PropertyEnum.Property.Value.TargetInstance is OutputFunctionCollection &&
                      e.PropertyEnum.Property.Name == "OutputFunctions") ||
                     (e.PropertyEnum.Property.Value.TargetInstance is TimeModel &&
                      e.PropertyEnum.Property.Name == "Period") ||
                     (e.PropertyEnum.Property.Value.TargetInstance is TimeModelDay &&
                      e.PropertyEnum.Property.Name == "DayModel") ||
                     (e.PropertyEnum.Property.Value.TargetInstance is AccessProfile &&
                      e.PropertyEnum.Property.Name == "AreaTimeModelListPP") ||
                     (e.PropertyEnum.Property.Value.TargetInstance is TimeModel &&
                      e.PropertyEnum.Property.Name == "HolidayListPP") ||
                     (e.PropertyEnum.Property.Value.TargetInstance is ScheduledAction &&
                      e.PropertyEnum.Property.Name == "HolidayListPP"))
            { // Extended selection

                // Extended selection: the edited property is kept so it can be expanded and
                // scrolled into view again after the grid is rebuilt.
                m_PropertyToExpand = e.PropertyEnum;

                m_PropertyPageView.PropGrid.RefreshProperties();

                m_PropertyPageView.PropGrid.ExpandProperty(m_PropertyToExpand, true);
                // Any exception from scrolling to the property is swallowed, so a failed scroll
                // does not stop the handler.
                try
                {
                    m_PropertyPageView.PropGrid.EnsureVisible(m_PropertyToExpand);
                }
                catch { }

                m_PropertyToExpand = null;
            }
            else if (e.PropertyEnum.Property.Value.TargetInstance is DayModel &&
                     e.PropertyEnum.Property.Name == "Intervals")
            {
                // The day model editor is reloaded only when it is the first control of the
                // docking client panel; otherwise only the grid is updated.
                DayModelView dayModelView = m_DockingClientPanel.Controls[0] as DayModelView;
                if (dayModelView != null)
                {
                    dayModelView.LoadDayModel(e.PropertyEnum.Property.Value.TargetInstance as DayModel);
                }

                // Reselect the time on the schedule grid (if it is still visible)
                m_PropertyToExpand = e.PropertyEnum;

                m_PropertyPageView.PropGrid.RefreshProperties();

                m_PropertyPageView.PropGrid.ExpandProperty(m_PropertyToExpand, true);
                m_PropertyPageView.PropGrid.EnsureVisible(m_PropertyToExpand);

                m_PropertyToExpand = null;
            }
            // Prompt if another user code length or user id visible digits is wrong
            else if (e.PropertyEnum.Property.Value.TargetInstance is MapSecurityPanel)
            {
                // Panel edits not caught by the earlier panel branch come here; each listed name
                // is handled on its own.
                MapSecurityPanel panel = e.PropertyEnum.Property.Value.TargetInstance as MapSecurityPanel;
                if (e.PropertyEnum.Property.Name == "UserIdVisibleDigits")
                {
                    // The warning shows only when leaving the value 3; for example 3 to 4 warns,
                    // while 4 to 5 or 4 to 3 does not.
                    if ((int)e.PropertyEnum.Property.Value.PreviousValue == 3
                     && panel.UserIdVisibleDigits != 3)
                    {
                        ShowMessageBox(Program.ResourceManager.GetString("NonDefaultUserIdVisibleDigitsWarningText"),
                         Program.ResourceManager.GetString("SmartkeysWarningCaption"), MessageBoxButtons.OK,
                         MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    }

                    // Users are refreshed after every change of this setting, whether or not the
                    // warning was shown.
                    RefreshUsers();
                }
                else if (e.PropertyEnum.Property.Name == "UserPasscodeLength")
                {
                    // Same pattern with 6: a change from 6 to 4 warns, a change from 4 to 8 does
                    // not.
                    if ((int)e.PropertyEnum.Property.Value.PreviousValue == 6
                     && panel.UserPasscodeLength != 6)
                    {
                        ShowMessageBox(Program.ResourceManager.GetString("NonDefaultUserPasscodeLengthWarningText"),
                         Program.ResourceManager.GetString("SmartkeysWarningCaption"), MessageBoxButtons.OK,
                         MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    }
                }

                // Prompt if the Phone Number is not entered for modems using PPP
                else if (e.PropertyEnum.Property.Name == "PPPModemTypeString")
                {
                    // Only the UsrPpp modem type needs a phone number; any other type just
                    // refreshes the grid.
                    bool needToRefreshPropGrid = true;
                    if (e.PropertyEnum.Property.Value.DisplayString ==
                     ModemTypeOptions.ConvertToString(ModemTypes.UsrPpp))
                    {
                        // If a phone number is already set, nothing is prompted and the grid is
                        // not refreshed.
                        needToRefreshPropGrid = string.IsNullOrEmpty(panel.PPPModemPhoneNumber);
                        if (needToRefreshPropGrid)
                        {
                            using (InputBox inputBox = new InputBox())
                            {
                                inputBox.Title = GlobalizedResourceManager.GetString(
                                 "MapSecurityPanel.PPPModemPhoneNumber.DisplayName");
                                inputBox.Prompt = Program.ResourceManager.GetString("PhoneNumberPrompt");
                                // The phone number entry is capped at 50 characters by the input
                                // box.
                                inputBox.MaxLength = 50;

                                // Only one try is given here, unlike the tag number prompt; Cancel
                                // or an empty entry reverts the modem type.
                                if (inputBox.ShowDialog(this) == DialogResult.OK && !string.IsNullOrEmpty(inputBox.Value))
                                {
                                    panel.PPPModemPhoneNumber = inputBox.Value;
                                }
                                else
                                {
                                    // The previous value is put back through the string property,
                                    // so the modem type never stays UsrPpp with no phone number.
                                    panel.PPPModemTypeString = e.PropertyEnum.Property.Value.PreviousValue.ToString();
                                }
                            }
                        }
                    }

                    // Refresh the current view if necessary (i.e. expand the system features group bar)
                    if (needToRefreshPropGrid)
                    {
                        m_PropertyPageView.PropGrid.RefreshProperties();
                    }
                }
            }
            else if (e.PropertyEnum.Property.Value.TargetInstance is ICaldelioStandardDevice &&
                     e.PropertyEnum.Property.Name == "CaldelioChipCurrentString")
            {
                // Verify overall Current doesn't exceed limit
                ZalnoNexView lsngwGrid = m_DockingClientPanel.Controls[0] as ZalnoNexView;
                // The current check runs only when the ZalnoNex view is the first control of the
                // docking client panel.
                if (lsngwGrid != null)
                {
                    // If total consumption now exceeds the limit the edit is reverted; for example
                    // allowed 500 and consumed 520 undoes the edit, while consumed 480 just
                    // updates the statistics.
                    if (lsngwGrid.ZalnoNex.CurrentConsumed > lsngwGrid.ZalnoNex.CurrentAllowed)
                    {
                        // The rejected value's display string is taken before the revert, so the
                        // message names the value the user tried to set.
                        string newValue = e.PropertyEnum.Property.Value.DisplayString;
                        e.PropertyEnum.Property.Value.SetValue(e.PropertyEnum.Property.Value.PreviousValue);

                        // Like the duplicate name case, the property is reselected and the error
                        // shown on a new thread while the handler goes on.
                        new Thread(new ThreadStart(() =>

                                                   {
                                                       m_PropertyToSelect = e.PropertyEnum;
                                                       SelectProperty();
                                                       m_PropertyToSelect = null;
                                                       ShowMessageBox(string.Format(
                                                        Program.ResourceManager.GetString(
                                                         "PortCurrentOverloadErrorText"),
                                                        newValue), Program.ResourceManager.GetString(
                                                         "PortCurrentOverloadErrorCaption"),
                                                        MessageBoxButtons.OK, MessageBoxIcon.Hand,
                                                        MessageBoxDefaultButton.Button1);
                                                   }
                                                  )).Start();
                    }
                    else
                    {
                        lsngwGrid.UpdateStatistics();
                    }
                }

            }
            else if ((e.PropertyEnum.Property.Value.TargetInstance is SystemKeypadDevice &&
                      e.PropertyEnum.Property.Name == "EnableOutputsOnHoldUp") ||
                     e.PropertyEnum.Property.Name == "EnableSpeakerOnAmokAlarm")
            {
                // EnableSpeakerOnAmokAlarm matches on any target type; EnableOutputsOnHoldUp only
                // on a system keypad device.
                m_PropertyPageView.PropGrid.RefreshProperties();
            }

            // This check and the ones after it run whether or not a branch of the chain above
            // matched; here any of the five LoggingEvent flags refreshes the controls and the
            // grid, then returns focus to the work area.
            if ((e.PropertyEnum.Property.Value.TargetInstance is LoggingEvent &&
             e.PropertyEnum.Property.Name == "IsReported") ||
            ((e.PropertyEnum.Property.Value.TargetInstance is LoggingEvent &&
            e.PropertyEnum.Property.Name == "IsLogged") ||
            ((e.PropertyEnum.Property.Value.TargetInstance is LoggingEvent &&
            e.PropertyEnum.Property.Name == "IsPrinted")) ||
            (e.PropertyEnum.Property.Value.TargetInstance is LoggingEvent &&
            e.PropertyEnum.Property.Name == "IsEnabledForAlarmCounting")||
            (e.PropertyEnum.Property.Value.TargetInstance is LoggingEvent &&
            e.PropertyEnum.Property.Name == "IsReportedForIPC")))
            {
                RefreshControls(m_PropertyPageView.PropGrid.SelectedObject);
                m_PropertyPageView.PropGrid.RefreshProperties();
                m_WorkArea.Select();
            }

            // Any EventGroups edit refreshes the grid and refocuses the work area; only the three
            // group-wide flags also rewrite the list rows.
            if (e.PropertyEnum.Property.Value.TargetInstance is EventGroups)
            {
                EventGroups eventGroup = e.PropertyEnum.Property.Value.TargetInstance as EventGroups;

                if (e.PropertyEnum.Property.Name == "LoggingEventPP"
                    || e.PropertyEnum.Property.Name == "PrintingEventPP"
                    || e.PropertyEnum.Property.Name == "EnabledForAlarmCountingPP")
                {
                    // A group-wide flag can change many events at once, so every event in the
                    // group has its row, if listed, brought back in line.
                    foreach (LoggingEvent logEvent in eventGroup.AllEventPP)
                    {
                        var Listitem = FindWorkAreaObject(logEvent);
                        if (Listitem != null)
                        {
                            var temp = YesNoOptions.ConvertToString(logEvent.IsLogged ? YesNoTypes.Yes : YesNoTypes.No);
                            // Each cell is written only when its text differs, so rows already up
                            // to date are not changed.
                            if (Listitem.SubItems["Logged"].Text != temp)
                            {
                                Listitem.SubItems["Logged"].Text = temp;
                            }

                            temp = YesNoOptions.ConvertToString(logEvent.IsPrinted ? YesNoTypes.Yes : YesNoTypes.No);
                            if (Listitem.SubItems["Printed"].Text != temp)
                            {
                                Listitem.SubItems["Printed"].Text = temp;
                            }

                            // Don't show "Enabled for Alarm Counting" for IPGW panel
                            if (eventGroup.EventGroupNameType == EventGroupNameTypes.General)
                            {
                                // The alarm counting column is written only for the General event
                                // group.
                                temp = YesNoOptions.ConvertToString(logEvent.IsEnabledForAlarmCounting ? YesNoTypes.Yes : YesNoTypes.No);
                                if (Listitem.SubItems["IsEnabledForAlarmCounting"].Text != temp)
                                {
                                    Listitem.SubItems["IsEnabledForAlarmCounting"].Text = temp;
                                }
                            }
                        }
                    }
                }

                m_PropertyPageView.PropGrid.RefreshProperties();
                m_WorkArea.Select();
            }
            // These options and the IP communicator each refresh the grid only for the property
            // names listed.
            if (e.PropertyEnum.Property.Value.TargetInstance is LPRMiscOptions)
            {
                if (e.PropertyEnum.Property.Name == "AreMandatoryEventsSupported"
                    || e.PropertyEnum.Property.Name == "IsInternalTamperAlarmReported"
                    || e.PropertyEnum.Property.Name == "EnGrade3EventCount"
                    || e.PropertyEnum.Property.Name == "OnboardTamperTobeReported"
                    )
                {
                    m_PropertyPageView.PropGrid.RefreshProperties();
                }
            }
            else if (e.PropertyEnum.Property.Value.TargetInstance is IPCommunicator)
            {
                if (e.PropertyEnum.Property.Name == "UseNNCAccountNumberString"
                     || e.PropertyEnum.Property.Name == "CyclicSupTimeDisplay"
                  || e.PropertyEnum.Property.Name == "AgencyStandardTypeString"
                )
                {
                    m_PropertyPageView.PropGrid.RefreshProperties();
                }
            }

            if (e.PropertyEnum.Property.Value.TargetInstance is IPReceiver)
            {
                if (e.PropertyEnum.Property.Name == "EncryptionEnabledString")
                {
                    m_PropertyPageView.PropGrid.RefreshProperties();
                }
                else if (e.PropertyEnum.Property.Name == "IPCProtocolFormatString")
                {
                    IPReceiver ipReceiverObject = e.PropertyEnum.Property.Value.TargetInstance as IPReceiver;

                    // Choosing the SLC3 format selects the receiver in both grid and explorer
                    // before the refresh, then selects the edited property again; other formats
                    // only refresh.
                    if (ipReceiverObject != null && ipReceiverObject.IPCProtocolFormat == IPCProtocolFormatTypes.Slc3)
                    {
                        m_PropertyToExpand = e.PropertyEnum;

                        m_PropertyPageView.PropGrid.SelectedObject = ipReceiverObject;
                        m_PanelExplorerView.SelectObject(ipReceiverObject);

                        m_PropertyPageView.PropGrid.RefreshProperties();
                        m_PropertyPageView.PropGrid.SelectProperty(m_PropertyToExpand);
                        m_PropertyPageView.PropGrid.Select();

                        m_PropertyToExpand = null;
                    }
                    else
                    {
                        m_PropertyPageView.PropGrid.RefreshProperties();
                    }
                }
            }

            if (e.PropertyEnum.Property.Value.TargetInstance is OutputDevice)
            {
                OutputDevice outputperipheral = e.PropertyEnum.Property.Value.TargetInstance as OutputDevice;
                // The chain of null checks makes sure the output is connected to a system keypad
                // before the behaviour-items edit refreshes the controls and the grid.
                if (outputperipheral != null
                    && outputperipheral.ConnectedTo != null
                    && outputperipheral.ConnectedTo.ParentDevice != null
                    && outputperipheral.ConnectedTo.ParentDevice is SystemKeypadDevice
                    && e.PropertyEnum.Property.Name == "ModifyBehaviorItems")
                {
                    RefreshControls(m_PropertyPageView.PropGrid.SelectedObject);
                    m_PropertyPageView.PropGrid.RefreshProperties();
                }
            }

            if (e.PropertyEnum.Property.Value.TargetInstance is Holiday)
            {
                // Any Holiday edit reloads the holiday editor, but only when it is the first
                // control of the docking client panel.
                HolidayView view = m_DockingClientPanel.Controls[0] as HolidayView;
                if (view != null)
                {
                    view.LoadHoliday(e.PropertyEnum.Property.Value.TargetInstance as Holiday);
                }
            }

            // Update the text in the Solution Explorer and on the Work Area if necessary
            if (needToUpdateProperties)
            {
                // The tree node and the work-area row are found by the edited target instance, but
                // their new text is taken from the grid's selected object.
                TreeNode node = m_PanelExplorerView.FindObject(e.PropertyEnum.Property.Value.TargetInstance);
                if (node != null)
                {
                    node.Text = m_PropertyPageView.PropGrid.SelectedObject.ToString();
                }

                ListViewItem workAreaItem = FindWorkAreaObject(e.PropertyEnum.Property.Value.TargetInstance);
                if (workAreaItem != null)
                {
                    workAreaItem.Text = m_PropertyPageView.PropGrid.SelectedObject.ToString();
                }
            }

            // Perform any validation for IValidatable objects
            if (e.PropertyEnum.Property.Value.TargetInstance is IValidatable)
            {
                // Validation runs for the one changed property name; only a valid pattern or point
                // type edit then starts a full background panel validation, which can be in
                // addition to one started above.
                if ((e.PropertyEnum.Property.Value.TargetInstance as IValidatable).IsValid(e.PropertyEnum.Property.Name))
                {
                    if (e.PropertyEnum.Property.Name == "OutputPatternString" || e.PropertyEnum.Property.Name == "PointTypeString")
                    {
                        ThreadStart startPointer = delegate { ValidatePanel(); };

                        new Thread(startPointer).Start();
                    }
                }
            }


            // An edit of a collection's output functions checks the owning output for this
            // property name and then validates the whole panel in the background.
            if (e.PropertyEnum.Property.Name == "OutputFunctions")
            {
                OutputFunctionCollection ofc = e.PropertyEnum.Property.Value.TargetInstance as OutputFunctionCollection;
                if (ofc != null)
                {
                    ofc.Output.IsValid(e.PropertyEnum.Property.Name);

                    ThreadStart startPointer = delegate { ValidatePanel(); };

                    new Thread(startPointer).Start();
                }
            }

            // Same guard as at the start: the validation cell is refreshed again once all the
            // updates above are done, unless duplicate validation handles it.
            if (!m_LastClickedDuplicateValidate) // Duplicate Validation refreshes inside RefreshValidateCellUniqueName method
            {
                RefreshValidateCell(e);
            }

            // Turning reporting on or off for an event changes the grid and is followed by a
            // background panel validation.
            if (e.PropertyEnum.Property.Value.TargetInstance is ReportingEvents && e.PropertyEnum.Property.Name == "IsReported")
            {
                m_PropertyPageView.PropGrid.RefreshProperties();

                ThreadStart startPointer = delegate { ValidatePanel(); };

                new Thread(startPointer).Start();
            }

            // The monitored flag changes the controls and visible properties of the selected
            // object, so both are refreshed.
            if (e.PropertyEnum.Property.Value.TargetInstance is ACFailureMonitored && e.PropertyEnum.Property.Name == "Monitored")
            {
                RefreshControls(m_PropertyPageView.PropGrid.SelectedObject);
                m_PropertyPageView.PropGrid.RefreshProperties();
            }

            // The check runs on a new thread; the warning appears only for the four area-based
            // disarm authority types, and the edit is kept either way.
            if (e.PropertyEnum.Property.Name == "DisarmAuthorityString")
            {
                SmartkeyProfile sp = e.PropertyEnum.Property.Value.TargetInstance as SmartkeyProfile;
                new Thread(new ThreadStart(() =>
                {
                    if (sp.DisarmAuthority == SmartkeyDisarmAuthorityTypes.ArmingAuthorityAreas ||
                        sp.DisarmAuthority == SmartkeyDisarmAuthorityTypes.ControlAuthorityAreas ||
                        sp.DisarmAuthority == SmartkeyDisarmAuthorityTypes.ControlAuthorityAreasAndArmingAuthorityAreas ||
                        sp.DisarmAuthority == SmartkeyDisarmAuthorityTypes.DisarmingAuthorityAreas)
                    {
                        ShowMessageBox(Program.ResourceManager.GetString("DisarmAuthorityMightResultInDeadlockWarning"), Program.ResourceManager.GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                )).Start();
            }

            // Font styling is applied last, after all refreshes, so it acts on the grid as it
            // stands once every update above is done.
            if (e.PropertyEnum != null && e.PropertyEnum.Property != null)
            {
                SetFontStyle(e.PropertyEnum);
            }
        }


        #endregion

    }
}
#pragma warning restore 618
