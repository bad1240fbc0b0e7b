/*
 * Creates, deletes and copies the panel objects that users rely on: area/time models, access
 * profiles, smartkey profiles and panel users. Each create method refuses when the current panel's
 * list has reached its limit, then collects a name and related items through modal dialogs. The
 * new object is added to ValmemexSession.CurrentPanel first and then to m_PanelExplorerView, and
 * only if the explorer returns a node are the controls refreshed around it. Each delete method
 * first scans the panel for references. References block deletion, and the user may list them in
 * m_FindResultsView. With no references, the node is removed while the NodeSelected handler is
 * detached, the object is destroyed and the controls are refreshed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using log4net;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using VisualHint.SmartPropertyGrid;
using Ixdalin.MAP.Communication;
using Ixdalin.MAP.Core;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Reflection;
using Ixdalin.VALMEMEX.ZalnoNexConfig;
using Ixdalin.VALMEMEX.Reporting;
using Point=System.Drawing.Point;
using Convert = System.Convert;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class MainWinForm : RibbonForm
    {
        #region Area And TimeModel
        /// <summary>
        /// Runs the area/time model wizard and adds the resulting model to the current panel and
        /// the explorer tree. Every exit path, including the early limit return, reaches the "End"
        /// log entry.
        /// </summary>
        private void CreateAreaTimeModel()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("Start CreateAreaTimeModel");
            }
            // Refuses when 128 or more models exist. A count of 127 still passes, so the panel can
            // hold at most 128 area/time models.
            if (ValmemexSession.CurrentPanel.AreaTimeModelList.Count > 127)
            {
                this.ShowMessageBox(Program.ResourceManager.GetString("CannotAddAreaAndTimeModelErrorText"), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // The suggested name comes from the panel so that it differs from existing model
            // names. The localized "Area Time Model" text serves as the base.
            string name = ValmemexSession.CurrentPanel.GenerateNewAreaTimeModelName(Program.ResourceManager.GetString("Area Time Model"));
            using (AreaTimeModelWizard wizard = new AreaTimeModelWizard(name))
            {
                if (wizard.ShowDialog(this) == DialogResult.OK)
                {
                    AreaTimeModel areaTimeModel = wizard.AreaTimeModel;

                    // The model is registered with the panel before the explorer node is built, so
                    // the tree and the panel's list agree.
                    ValmemexSession.CurrentPanel.AddAreaTimeModel(areaTimeModel);

                    // A null return from the explorer means no node was created. In that case the
                    // controls are not refreshed and the work area keeps its previous focus.
                    if (this.m_PanelExplorerView.AddAreaTimeModel(areaTimeModel) != null)
                    {
                        this.RefreshControls(areaTimeModel);
                        this.m_WorkArea.Select();
                    }
                }
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("End CreateAreaTimeModel");
            }
        }

        /// <summary>
        /// Deletes a model only when no access profile references it. When references exist, the
        /// user may open them as find results, and the model is kept either way. A null argument
        /// does nothing apart from the logging.
        /// </summary>
        private void DeleteAreaTimeModel(AreaTimeModel areaTimeModel)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Start DeleteAreaTimeModel {0}", areaTimeModel);
            }

            if (areaTimeModel != null)
            {
                // proceed turns false at the first reference and then stays false, so any
                // reference at all suppresses the delete confirmation. findResultsOpened records
                // that the user agreed to list the references. cancel carries a "No" answer out of
                // the outer loop.
                bool proceed = true;
                bool findResultsOpened = false;
                bool cancel = false;

                List<FindResult> findResults = new List<FindResult>();
                foreach (AccessProfile accessProfile in ValmemexSession.CurrentPanel.AccessProfileListPP)
                {
                    foreach (AreaTimeModel storedAreaTimeModel in accessProfile.AreaTimeModelListPP)
                    {
                        // A profile that lists the same model more than once yields one find
                        // result per entry, because each matching entry is handled separately.
                        if (storedAreaTimeModel.Equals(areaTimeModel))
                        {
                            proceed = false;
                            // Only the first reference asks the question. After a "Yes",
                            // findResultsOpened short-circuits the condition, so later references
                            // are added silently. A "No" on the first reference sets cancel and
                            // stops both loops.
                            if (findResultsOpened || !findResultsOpened && this.ShowMessageBox(string.Format(Program.ResourceManager.GetString("CannotDeleteAreaTimeModelInfoText"), areaTimeModel), Program.ResourceManager.GetString("In Use"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                findResultsOpened = true;
                                FindResult findResult = new FindResult(accessProfile, "AreaTimeModelListPP");
                                // The find result's display name is the localized property name
                                // that GlobalizedObjectConverter reports for AreaTimeModelListPP
                                // on the profile. This is the same label the property grid would
                                // show.
                                PropertyDescriptor property = new GlobalizedObjectConverter().GetProperties(findResult.FoundObject)[findResult.PropertyName];
                                findResult.DisplayName = property.DisplayName;
                                findResults.Add(findResult);
                            }
                            else
                            {
                                cancel = true;
                                break;
                            }
                        }
                    }

                    // The inner break leaves only the model loop, so this check is needed to also
                    // stop scanning the remaining access profiles.
                    if (cancel)
                    {
                        break;
                    }
                }

                // Find results are shown only when the user answered "Yes". When they answered
                // "No", nothing is displayed and the model is still not deleted.
                if (findResultsOpened)
                {
                    this.m_FindResultsView.LoadResults(findResults);
                    ShowDockableControl(this.m_FindResultsView);
                }

                // The confirmation dialog appears only when the scan found no reference, so a
                // referenced model never reaches the removal code below.
                if (proceed && this.ShowMessageBox(string.Format(Program.ResourceManager.GetString("DeleteAreaTimeModelConfirmText"), areaTimeModel), Program.ResourceManager.GetString("DeleteConfirmCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        // The handler is detached so that removing the node does not run
                        // OnPanelExplorerViewNodeSelected for the object being deleted. The
                        // finally block re-attaches it even if RemoveAreaTimeModel throws; without
                        // that, the form would stop reacting to tree selections.
                        this.m_PanelExplorerView.NodeSelected -= new SolutionExplorerView.NodeSelectedHandler(this.OnPanelExplorerViewNodeSelected);
                        this.m_PanelExplorerView.RemoveAreaTimeModel(areaTimeModel);
                    }
                    finally
                    {
                        this.m_PanelExplorerView.NodeSelected += new SolutionExplorerView.NodeSelectedHandler(this.OnPanelExplorerViewNodeSelected);
                    }

                    // Destroy runs only after the node is gone from the tree. The local is then
                    // cleared, so the closing log entry formats a null argument.
                    areaTimeModel.Destroy();
                    areaTimeModel = null;

                    // The call has no argument because the deleted object can no longer be the
                    // focus of the refreshed controls.
                    this.RefreshControls();
                    this.m_WorkArea.Select();
                }
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("End DeleteAreaTimeModel {0}", areaTimeModel);
            }
        }
        #endregion

        #region Access Profiles
        /// <summary>
        /// Asks for a profile name, then for at least one area/time model, and builds the access
        /// profile from those choices. Exceptions anywhere inside are logged and shown in a message
        /// box. The early returns inside the try skip the closing log entry.
        /// </summary>
        private void CreateAccessProfile()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("Start CreateAccessProfile");
            }
            try
            {
                // Same limit as area/time models: creation is refused once 128 access profiles
                // exist.
                if (ValmemexSession.CurrentPanel.AccessProfileList.Count > 127)
                {
                    this.ShowMessageBox(Program.ResourceManager.GetString("CannotAddAccessProfileErrorText"), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                using (InputBox inputBox = new InputBox())
                {
                    inputBox.MaxLength = 64;
                    inputBox.Title = Program.ResourceManager.GetString("Access Profile Name");
                    inputBox.Prompt = Program.ResourceManager.GetString("NewAccessProfileNamePrompt");
                    inputBox.Value = ValmemexSession.CurrentPanel.GenerateNewAccessProfileName(Program.ResourceManager.GetString("Access Profile"));
                    // The name prompt repeats until the value passes validation. Cancel or an
                    // empty value leaves the method without creating anything.
                    while (true)
                    {
                        if (inputBox.ShowDialog(this) != DialogResult.OK || string.IsNullOrEmpty(inputBox.Value)) { return; }
                        // The validator receives a minimum of 1, the box's MaxLength of 64 and the
                        // characters double quote and @. If the check fails, its message from
                        // PropertyValidatorBase.Message is shown and the same input box opens
                        // again.
                        if (new PropertyValidatorStringMinMaxByteLength(1, inputBox.MaxLength, new char[] { '\"', '@' }).Check(null, inputBox.Value, false)) { break; }
                        this.ShowMessageBox(PropertyValidatorBase.Message, Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }

                    // A throwaway profile is created through its possibly non-public parameterless
                    // constructor, only to read the AreaTimeModelListPP property descriptor. That
                    // descriptor supplies the localized list caption and, through its converter's
                    // standard values, the area/time models offered for selection.
                    PropertyDescriptor property = new GlobalizedObjectConverter().GetProperties(Activator.CreateInstance(typeof(AccessProfile), true))["AreaTimeModelListPP"];
                    string name = property.DisplayName;
                    List<Object> availableList = new List<object>();
                    foreach (object availableObject in property.Converter.GetStandardValues())
                    {
                        availableList.Add(availableObject);
                    }

                    using (ListManagementForm listManagementForm = new ListManagementForm(name, 1))
                    {
                        listManagementForm.AvailableList = availableList;
                        // The profile is created only when the list form is confirmed with at
                        // least one chosen item. Confirming an empty selection silently creates
                        // nothing.
                        if (listManagementForm.ShowDialog(this) == DialogResult.OK && listManagementForm.ExistingList.Count > 0)
                        {
                            AccessProfile accessProfile = new AccessProfile(inputBox.Value, ValmemexSession.CurrentPanel);

                            // The profile joins the panel before its models are attached. Each
                            // selected object is cast with as, so an item that is not an
                            // AreaTimeModel is passed on as null.
                            ValmemexSession.CurrentPanel.AddAccessProfile(accessProfile);

                            foreach (object existingObject in listManagementForm.ExistingList)
                            {
                                accessProfile.AddAreaTimeModel(existingObject as AreaTimeModel);
                            }

                            // As with the other create methods, the controls are refreshed only if
                            // the explorer returns a node for the new profile.
                            if (this.m_PanelExplorerView.AddAccessProfile(accessProfile) != null)
                            {
                                this.RefreshControls(accessProfile);
                                this.m_WorkArea.Select();
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.Info("AccessProfile Create Failed", exception);
                }
                this.ShowMessageBox(exception.Message, Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("End CreateAccessProfile");
            }
        }

        /// <summary>
        /// Deletes an access profile only when no panel user has it as the current profile. The
        /// rest of the flow mirrors DeleteAreaTimeModel.
        /// </summary>
        private void DeleteAccessProfile(AccessProfile accessProfile)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Start DeleteAccessProfile {0}", accessProfile);
            }

            if (accessProfile != null)
            {
                bool proceed = true;
                bool findResultsOpened = false;

                List<FindResult> findResults = new List<FindResult>();
                // Users with no current access profile are skipped by the null check and never
                // count as references.
                foreach (PanelUser user in ValmemexSession.CurrentPanel.PanelUserListPP)
                {
                    if (user.CurrentAccessProfile != null && user.CurrentAccessProfile.Equals(accessProfile))
                    {
                        proceed = false;
                        // Only the first referencing user triggers the question. After a "Yes",
                        // later users are listed without asking. A "No" breaks the single user
                        // loop, so no separate cancel flag is needed here.
                        if (findResultsOpened || !findResultsOpened && this.ShowMessageBox(string.Format(Program.ResourceManager.GetString("CannotDeleteAccessProfileInfoText"), accessProfile), Program.ResourceManager.GetString("In Use"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            findResultsOpened = true;
                            FindResult findResult = new FindResult(user, "CurrentAccessProfile");
                            PropertyDescriptor property = new GlobalizedObjectConverter().GetProperties(findResult.FoundObject)[findResult.PropertyName];
                            findResult.DisplayName = property.DisplayName;
                            findResults.Add(findResult);
                            // System and Blocklock account types get their localized account-type
                            // label appended in brackets to the display name. A display name "X"
                            // becomes "X (label)", which lets these special users be told apart in
                            // the results list.
                            if (user.AccountType == UserAccountTypes.System)
                            {
                                findResult.DisplayName = string.Format("{0} ({1})", findResult.DisplayName, Program.ResourceManager.GetString("System User"));
                            }
                            else if (user.AccountType == UserAccountTypes.Blocklock)
                            {
                                findResult.DisplayName = string.Format("{0} ({1})", findResult.DisplayName, Program.ResourceManager.GetString("Blocklock User"));
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                }

                if (findResultsOpened)
                {
                    this.m_FindResultsView.LoadResults(findResults);
                    ShowDockableControl(this.m_FindResultsView);
                }

                // Deletion is offered only if the scan found no user holding this profile.
                if (proceed && this.ShowMessageBox(string.Format(Program.ResourceManager.GetString("DeleteAccessProfileConfirmText"), accessProfile), Program.ResourceManager.GetString("DeleteConfirmCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        // The handler is detached during node removal and re-attached in finally
                        // for the same reason as in DeleteAreaTimeModel.
                        this.m_PanelExplorerView.NodeSelected -= new SolutionExplorerView.NodeSelectedHandler(this.OnPanelExplorerViewNodeSelected);
                        this.m_PanelExplorerView.RemoveAccessProfile(accessProfile);
                    }
                    finally
                    {
                        this.m_PanelExplorerView.NodeSelected += new SolutionExplorerView.NodeSelectedHandler(this.OnPanelExplorerViewNodeSelected);
                    }

                    // The profile is destroyed after its node is removed, and the local is
                    // cleared, so the closing log entry formats null.
                    accessProfile.Destroy();
                    accessProfile = null;

                    this.RefreshControls();
                    this.m_WorkArea.Select();
                }
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("End DeleteAccessProfile {0}", accessProfile);
            }
        }
        #endregion

        #region Smartkey Profiles
        /// <summary>
        /// Same flow as CreateAccessProfile, except that the user picks areas for the profile's
        /// scope instead of area/time models.
        /// </summary>
        private void CreateSmartkeyProfile()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("Start CreateSmartkeyProfile");
            }
            try
            {
                // The limit here is lower. Creation is refused once 64 smartkey profiles exist,
                // since a count of 63 still passes.
                if (ValmemexSession.CurrentPanel.SmartkeyProfileList.Count > 63)
                {
                    this.ShowMessageBox(Program.ResourceManager.GetString("CannotAddSmartkeyProfileErrorText"), Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                using (InputBox inputBox = new InputBox())
                {
                    inputBox.MaxLength = 64;
                    inputBox.Title = Program.ResourceManager.GetString("Smartkey Profile Name");
                    inputBox.Prompt = Program.ResourceManager.GetString("NewSmartkeyProfileNamePrompt");
                    inputBox.Value = ValmemexSession.CurrentPanel.GenerateNewSmartkeyProfileName(Program.ResourceManager.GetString("Smartkey Profile"));
                    while (true)
                    {
                        if (inputBox.ShowDialog(this) != DialogResult.OK || string.IsNullOrEmpty(inputBox.Value)) { return; }
                        // Smartkey profile names follow the same rules as access profile names: 1
                        // to 64 in the validator's length measure, with double quote and @ passed
                        // as the characters to check.
                        if (new PropertyValidatorStringMinMaxByteLength(1, inputBox.MaxLength, new char[] { '\"', '@' }).Check(null, inputBox.Value, false)) { break; }
                        this.ShowMessageBox(PropertyValidatorBase.Message, Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }

                    // The available areas come from the standard values of the AreaScopeListPP
                    // property converter, read from a temporary SmartkeyProfile built through its
                    // parameterless constructor.
                    PropertyDescriptor property = new GlobalizedObjectConverter().GetProperties(Activator.CreateInstance(typeof(SmartkeyProfile), true))["AreaScopeListPP"];
                    string name = property.DisplayName;
                    List<Object> availableList = new List<object>();
                    foreach (Object availableObject in property.Converter.GetStandardValues())
                    {
                        availableList.Add(availableObject);
                    }

                    using (ListManagementForm listManagementForm = new ListManagementForm(name, 1))
                    {
                        listManagementForm.AvailableList = availableList;
                        if (listManagementForm.ShowDialog(this) == DialogResult.OK && listManagementForm.ExistingList.Count > 0)
                        {
                            SmartkeyProfile smartkeyProfile = new SmartkeyProfile(inputBox.Value, ValmemexSession.CurrentPanel);

                            ValmemexSession.CurrentPanel.AddSmartkeyProfile(smartkeyProfile);

                            foreach (object existingObject in listManagementForm.ExistingList)
                            {
                                // Each chosen object is cast with as. An item that is not an Area
                                // therefore reaches AddAreaToScope as null.
                                smartkeyProfile.AddAreaToScope(existingObject as Area);
                            }

                            if (this.m_PanelExplorerView.AddSmartkeyProfile(smartkeyProfile) != null)
                            {
                                this.RefreshControls(smartkeyProfile);
                                this.m_WorkArea.Select();
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.Info("SmartkeyProfile Create Failed", exception);
                }
                this.ShowMessageBox(exception.Message, Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("End CreateSmartkeyProfile");
            }
        }

        /// <summary>
        /// Deletes a smartkey profile only when no user has it as the current smartkey profile.
        /// Unlike the access profile case, there is no extra label for system or Blocklock users.
        /// </summary>
        private void DeleteSmartkeyProfile(SmartkeyProfile smartkeyProfile)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Start DeleteSmartkeyProfile {0}", smartkeyProfile);
            }

            if (smartkeyProfile != null)
            {
                bool proceed = true;
                bool findResultsOpened = false;

                List<FindResult> findResults = new List<FindResult>();
                foreach (PanelUser user in ValmemexSession.CurrentPanel.PanelUserListPP)
                {
                    if (user.CurrentSmartkeyProfile != null && user.CurrentSmartkeyProfile.Equals(smartkeyProfile))
                    {
                        proceed = false;
                        // The first referencing user triggers the question; later ones are listed
                        // after a "Yes". A "No" stops the scan, and the profile is still kept
                        // because proceed is already false.
                        if (findResultsOpened || !findResultsOpened && this.ShowMessageBox(string.Format(Program.ResourceManager.GetString("CannotDeleteSmartkeyProfileInfoText"), smartkeyProfile), Program.ResourceManager.GetString("In Use"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            findResultsOpened = true;
                            FindResult findResult = new FindResult(user, "CurrentSmartkeyProfile");
                            PropertyDescriptor property = new GlobalizedObjectConverter().GetProperties(findResult.FoundObject)[findResult.PropertyName];
                            findResult.DisplayName = property.DisplayName;
                            findResults.Add(findResult);
                        }
                        else
                        {
                            break;
                        }
                    }
                }

                if (findResultsOpened)
                {
                    this.m_FindResultsView.LoadResults(findResults);
                    ShowDockableControl(this.m_FindResultsView);
                }

                if (proceed && this.ShowMessageBox(string.Format(Program.ResourceManager.GetString("DeleteSmartkeyProfileConfirmText"), smartkeyProfile), Program.ResourceManager.GetString("DeleteConfirmCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        // The handler is detached during removal and restored in finally, as in
                        // the other delete methods.
                        this.m_PanelExplorerView.NodeSelected -= new SolutionExplorerView.NodeSelectedHandler(this.OnPanelExplorerViewNodeSelected);
                        this.m_PanelExplorerView.RemoveSmartkeyProfile(smartkeyProfile);
                    }
                    finally
                    {
                        this.m_PanelExplorerView.NodeSelected += new SolutionExplorerView.NodeSelectedHandler(this.OnPanelExplorerViewNodeSelected);
                    }

                    smartkeyProfile.Destroy();
                    smartkeyProfile = null;

                    this.RefreshControls();
                    this.m_WorkArea.Select();
                }
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("End DeleteSmartkeyProfile {0}", smartkeyProfile);
            }
        }
        #endregion

        #region Users
        /// <summary>
        /// Shows the required-information form until a user can be built from it, then adds the
        /// user to the panel and the explorer. panelUser is declared outside the try so that the
        /// outer catch can destroy a user that was built but failed to be added.
        /// </summary>
        private void CreateUser()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("Start CreateUser");
            }
            PanelUser panelUser = null;
            try
            {
                // The login id is a string from the panel's generator. Int32.Parse turns it into
                // the numeric id shown in the form, so an id of "0007" is displayed as 7.
                string newUserLoginId = ValmemexSession.CurrentPanel.GenerateNewUserLoginId();
                using (RequiredUserInformationForm requiredUserInformationForm = new RequiredUserInformationForm())
                {
                    requiredUserInformationForm.UserId = Int32.Parse(newUserLoginId);
                    requiredUserInformationForm.FirstName = Program.ResourceManager.GetString("NewInBrackets");
                    // The default last name combines the localized "User" label with the numeric
                    // id. With id 7 it becomes "[<User label> 7]".
                    requiredUserInformationForm.LastName = string.Format("[{0} {1}]", Program.ResourceManager.GetString("User"), requiredUserInformationForm.UserId);
                    while (true)
                    {
                        // Cancelling the form returns at once. No user has been constructed yet on
                        // that path, so there is nothing to destroy.
                        if (requiredUserInformationForm.ShowDialog(this) != DialogResult.OK) { return; }

                        try
                        {
                            // Construction and field assignment sit in their own try block. If any
                            // setter throws, the half-built user is destroyed, the error is shown
                            // and the form opens again for correction.
                            panelUser = new PanelUser(newUserLoginId, requiredUserInformationForm.AccessProfile, ValmemexSession.CurrentPanel);

                            panelUser.UserType = requiredUserInformationForm.UserType;
                            panelUser.UserFirstName = requiredUserInformationForm.FirstName;
                            panelUser.UserLastName = requiredUserInformationForm.LastName;
                            // The passcode object is built from the PIN and its Passcode is then
                            // set again with the same value. Both steps come before the duress
                            // PIN, which is created only when one was entered.
                            panelUser.Pin = new PanelUserPasscode(requiredUserInformationForm.Pin, panelUser);
                            panelUser.Pin.Passcode = requiredUserInformationForm.Pin;
                            if (!string.IsNullOrEmpty(requiredUserInformationForm.DuressPin))
                            {
                                panelUser.DuressPin = new PanelUserPasscode(requiredUserInformationForm.DuressPin, panelUser);
                                panelUser.DuressPinPasscode = requiredUserInformationForm.DuressPin;
                            }
                            // The loop is left only on a fully built user, so panelUser is
                            // non-null when it is added below.
                            break;
                        }
                        catch (Exception exception)
                        {
                            if (m_Logger.IsInfoEnabled)
                            {
                                m_Logger.Info("User Create Failed", exception);
                            }
                            if (panelUser != null)
                            {
                                panelUser.Destroy();
                                panelUser = null;
                            }
                            this.ShowMessageBox(exception.Message, Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }

                    // The user is added to the panel first, then to the explorer. The controls are
                    // refreshed only if the explorer produced a node.
                    ValmemexSession.CurrentPanel.AddUser(panelUser);

                    if (this.m_PanelExplorerView.AddUser(panelUser) != null)
                    {
                        this.RefreshControls(panelUser);
                        this.m_WorkArea.Select();
                    }
                }
            }
            catch (Exception exception)
            {
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.Info("User Create Failed", exception);
                }
                // This covers failures after the loop, such as in AddUser, where the user exists
                // but may not be fully registered.
                if (panelUser != null) { panelUser.Destroy(); }
                this.ShowMessageBox(exception.Message, Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("End CreateUser");
            }
        }

        /// <summary>
        /// Creates the number of copies of a user that the user enters in a prompt. Each copy
        /// receives a fresh login id and placeholder names, and carries over the source's settings,
        /// PINs and smartkey profile. Copies with a smartkey tag get consecutive tag numbers.
        /// </summary>
        private void CopyUser(PanelUser user)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Start CopyUser {0}", user);
            }
            bool usersAdded = false;
            try
            {
                if (user != null)
                {
                    using (InputBox inputBox = new InputBox())
                    {
                        inputBox.Title = string.Format(Program.ResourceManager.GetString("Copy ITEM"), user);
                        inputBox.Prompt = string.Format(Program.ResourceManager.GetString("UserCountPrompt"), user);
                        inputBox.Value = "1";
                        // Cancel or an empty value returns before any copy is made. A value that
                        // is not an integer is ignored without a message, and zero or a negative
                        // count makes no copies.
                        if (inputBox.ShowDialog(this) != DialogResult.OK || string.IsNullOrEmpty(inputBox.Value)) { return; }

                        int count = 0;
                        if (int.TryParse(inputBox.Value, out count))
                        {
                            // Stays 0 when the source has no smartkey profile or no tag. In that
                            // case no copy receives a tag, so the value is never used.
                            UInt64 smartkeyTagNumber = 0;
                            if (user.CurrentSmartkeyProfile != null && !string.IsNullOrEmpty(user.UserSmartkeyTagNumber))
                            {
                                // Convert from a hex string to a numeric value and increment by 1.
                                smartkeyTagNumber = Convert.ToUInt64(user.UserSmartkeyTagNumber, 16) + 1;
                            }

                            // Each iteration adds its copy to the panel before the next login id
                            // is generated. If one iteration throws, the copies already added stay
                            // in place and the outer catch reports the error.
                            for (int i = 0; i < count; i++)
                            {
                                string newUserLoginId = ValmemexSession.CurrentPanel.GenerateNewUserLoginId();
                                PanelUser panelUser = new PanelUser(newUserLoginId, user.CurrentAccessProfile, ValmemexSession.CurrentPanel);
                                panelUser.UserType = user.UserType;
                                panelUser.Active = user.Active;
                                panelUser.AutoActivateDate = user.AutoActivateDate;
                                panelUser.AutoInactivateDate = user.AutoInactivateDate;
                                if (user.Deleted) { panelUser.MarkDeleted(); }
                                panelUser.ForcePasscodeChangeOnNextLogin = user.ForcePasscodeChangeOnNextLogin;
                                panelUser.InactivateOnNextLogin = user.InactivateOnNextLogin;
                                panelUser.IsDeadman = user.IsDeadman;
                                panelUser.Language = user.Language;
                                panelUser.UseExit2Delay = user.UseExit2Delay;
                                panelUser.UserFirstName = Program.ResourceManager.GetString("NewInBrackets");
                                // Guard tour, access-with-guard-tour and emergency medical users
                                // are labelled with the localized "User" text. Every other user
                                // type is labelled "Installer". int.Parse drops leading zeros from
                                // the id in the label.
                                if ((user.UserType == UserTypes.GuardTour) || (user.UserType == UserTypes.UserWithAccessAndGuardTour) || (user.UserType == UserTypes.EmergencyMedicalUser))
                                {
                                    panelUser.UserLastName = string.Format("[{0} {1}]", Program.ResourceManager.GetString("User"), int.Parse(newUserLoginId));
                                }
                                else
                                {
                                    panelUser.UserLastName = String.Format("[{0} {1}]", Program.ResourceManager.GetString("Installer"), int.Parse(newUserLoginId));
                                }
                                // The source's current passcode is copied into a new passcode
                                // object owned by the copy. The duress PIN is copied only when the
                                // source has one.
                                panelUser.Pin = new PanelUserPasscode(user.Pin.Passcode, panelUser);
                                panelUser.Pin.Passcode = user.Pin.Passcode;
                                if (user.DuressPin != null)
                                {
                                    panelUser.DuressPin = new PanelUserPasscode(user.DuressPin.Passcode, panelUser);
                                    panelUser.DuressPinPasscode = user.DuressPin.Passcode;
                                }
                                if (user.CurrentSmartkeyProfile != null)
                                {
                                    panelUser.CurrentSmartkeyProfile = user.CurrentSmartkeyProfile;
                                    if (!string.IsNullOrEmpty(user.UserSmartkeyTagNumber))
                                    {
                                        try
                                        {
                                            // Copy i gets the base tag plus i, kept to the low 32
                                            // bits and written as eight hex digits. For source tag
                                            // "0000001F", the base is 0x20, so copies 0 and 1 get
                                            // "00000020" and "00000021". For source tag
                                            // "FFFFFFFF", the base is 0x100000000, and the mask
                                            // wraps it to "00000000".
                                            panelUser.UserSmartkeyTagNumber = string.Format("{0:X8}", (smartkeyTagNumber + (ulong)i) & UInt32.MaxValue);
                                            panelUser.SmartkeyAccessType = user.SmartkeyAccessType;
                                        }
                                        catch (Exception exception)
                                        {
                                            // A failed tag assignment is reported but does not
                                            // stop the copy. That user is still added, and its
                                            // smartkey access type is not copied because that
                                            // assignment comes after the tag.
                                            if (m_Logger.IsErrorEnabled)
                                            {
                                                m_Logger.Error("Failed to assign smartkey tag number while copying the user", exception);
                                            }
                                            this.ShowMessageBox(exception.Message, Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                        }
                                    }
                                }
                                ValmemexSession.CurrentPanel.AddUser(panelUser);
                                // Explorer nodes are added one at a time, without the per-item
                                // refresh used by the create methods. A single RefreshControls
                                // after the loop covers every copy.
                                this.m_PanelExplorerView.AddUser(panelUser);
                                usersAdded = true;
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.Info("PanelUser Copy Failed", exception);
                }
                this.ShowMessageBox(exception.Message, Program.ResourceManager.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // The refresh sits outside the try, so it also runs when an exception stopped the loop
            // after some copies had already been added.
            if (usersAdded) { this.RefreshControls(); }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("End CopyUser {0}", user);
            }
        }
        #endregion
    }
}
