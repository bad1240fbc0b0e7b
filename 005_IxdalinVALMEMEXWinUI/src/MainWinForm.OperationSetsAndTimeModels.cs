/*
 * Creates, copies and deletes the current panel's operation sets, day models, time models and
 * holidays, keeping ValmemexSession.CurrentPanel, the m_PanelExplorerView tree and the rest of the
 * form in step. Create paths check a count cap, get a name from an input box or an object from a
 * wizard, and add the result to the panel and then to the explorer; the copy and holiday paths
 * also destroy their half-built object if an exception is caught. Delete paths first search other
 * panel objects for references to the item. When a reference is found, the user may list the
 * references in m_FindResultsView, and deletion is offered only when no reference exists. A
 * confirmed delete detaches the NodeSelected handler while the explorer node is removed, then
 * calls Destroy, RefreshControls and selects the work area, in that order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.VALMEMEX.Win.UI.Properties;
using Ixdalin.Utilities.Reflection;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Grid;
using VisualHint.SmartPropertyGrid;
using log4net;
namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class MainWinForm : RibbonForm
    {
        #region Operation Sets
        /// <summary>
        /// Handler for copying a specified operation set.
        /// </summary>
        /// <param name="operationSet"></param>
        private void CopyOperationSet(OperationSet operationSet)
        {
            // Checking IsInfoEnabled first avoids formatting the message when info logging is off;
            // every method here brackets its work with a Start and an End entry in this way.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Start CopyOperationSet {0}", operationSet);
            }
            // The cap is checked before anything else and outside the try block. With 100 or more
            // entries in OperationSetList, the user gets an error and the method returns before
            // its End log entry.
            if(ValmemexSession.CurrentPanel.OperationSetList.Count >= 100 )
            {
                ShowMessageBox(Program.ResourceManager.GetString("CannotAddPermissionSetErrorText"), 
                               Program.ResourceManager.GetString("ErrorMessageCaption"),
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Error);
                return;
            }
            OperationSet newOps = null;
            try
            {
                // A null operationSet does nothing beyond writing the two log entries.
                if (operationSet != null)
                {
                    using (InputBox ips = new InputBox())
                    {
                        string name = operationSet.Name; 
                        // Square brackets around the source name are stripped before it goes into
                        // the copy template, so "[Admin]" becomes "Admin" and "[]" becomes an
                        // empty string. A name with only one bracket is kept as it is.
                        if (name.StartsWith("[") && name.EndsWith("]"))
                        {
                            name = name.Substring(1, name.Length - 2);
                        }
                        // The "ITEM copy" resource is used as a format string, with the stripped
                        // name as its first argument. GenerateNewOperationSetName then turns that
                        // text into the value the dialog opens with.
                        name = string.Format(Program.ResourceManager.GetString("ITEM copy"), name);
                        // The same MaxLength of 64 is later passed to the validator as its upper
                        // bound, so the dialog limit and the validation limit stay equal.
                        ips.MaxLength = 64;
                        ips.Title = Program.ResourceManager.GetString("Permission Set Name");
                        ips.Prompt = Program.ResourceManager.GetString("NewPermissionSetNamePrompt");
                        ips.Value = ValmemexSession.CurrentPanel.GenerateNewOperationSetName(name);

                        // The loop ends only on a value the validator accepts. Cancel, closing the
                        // dialog or an empty value returns at once, creating nothing and skipping
                        // the End log entry. A rejected value shows the validator's message and
                        // then reopens the dialog.
                        while (true)
                        {
                            if (ips.ShowDialog(this) != DialogResult.OK ||
                                string.IsNullOrEmpty(ips.Value))
                            {
                                return;
                            }

                            // The validator is rebuilt on each pass from a minimum of 1, the
                            // dialog's MaxLength and an array holding the double quote and at sign
                            // characters. Check is called with a null first argument and false as
                            // its last.
                            PropertyValidatorStringMinMaxByteLength validator = new PropertyValidatorStringMinMaxByteLength(1, ips.MaxLength, new char[] {'"', '@'});

                            if (validator.Check(null, ips.Value, false))
                            {
                                break;
                            }

                            ShowMessageBox(PropertyValidatorStringMinMaxByteLength.Message,
                                           Program.ResourceManager.GetString("ErrorMessageCaption"),
                                           MessageBoxButtons.OK,
                                           MessageBoxIcon.Error);
                        }

                        // The copy is constructed with an empty name and the current panel, and
                        // only then named from the dialog. Of the source's properties, this method
                        // copies the seven category values and nothing else.
                        newOps = new OperationSet(string.Empty, ValmemexSession.CurrentPanel);
                        newOps.Name = ips.Value;
                        newOps.ArmCategoryValue = operationSet.ArmCategoryValue;
                        newOps.EventCategoryValue = operationSet.EventCategoryValue;
                        newOps.MaintenanceCategoryValue = operationSet.MaintenanceCategoryValue;
                        newOps.OperationsCategoryValue = operationSet.OperationsCategoryValue;
                        newOps.RemoteServiceCategoryValue = operationSet.RemoteServiceCategoryValue;
                        newOps.StatusCategoryValue = operationSet.StatusCategoryValue;
                        newOps.UserCategoryValue = operationSet.UserCategoryValue;
                        // The new set goes into the panel model first, then into the explorer
                        // tree, and is then selected in its group. If any of these steps throws,
                        // the catch below destroys newOps.
                        ValmemexSession.CurrentPanel.AddOperationSet(newOps);
                        // Add operation set to the solution explorer
                        m_PanelExplorerView.AddOperationSet(newOps);
                        m_PanelExplorerView.SelectObjectInCurrentGroup(newOps);
                    }
                }
            }
            catch (Exception e)
            {
                // newOps is non-null only once its constructor has returned. A failure while
                // building the name or showing the dialog therefore destroys nothing, and only the
                // exception message is shown.
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.Info("OperationSet Copy Failed", e);
                }
                if (newOps != null)
                {
                    newOps.Destroy();
                }
                ShowMessageBox(e.Message,
                               Program.ResourceManager.GetString("ErrorMessageCaption"),
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Error);
            }
            // Reached after a normal finish or a handled exception, but not after the early
            // returns for the cap or a cancelled dialog.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("End CopyOperationSet {0}", operationSet);
            }
        }
        /// <summary>
        /// Handler for deleting an operation set.
        /// </summary>
        /// <param name="operationSet"></param>
        private void DeleteOperationSet(OperationSet operationSet)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Start DeleteOperationSet {0}", operationSet);
            }
            if (operationSet != null)
            {
                // The wait cursor covers the reflection search over the current panel.
                // collectionnames holds the single entry "AreaTimeModelList" and is passed to both
                // the existence check and the later listing.
                this.Cursor = Cursors.WaitCursor;
                List<string> collectionnames = new List<string>();
                collectionnames.Add("AreaTimeModelList");

                // canDelete is true only when ReferenceExists reports no reference to the set
                // within the panel.
                bool canDelete = !Ixdalin.Utilities.Reflection.Reflection.ReferenceExists(ValmemexSession.CurrentPanel, collectionnames, operationSet);
                this.Cursor = Cursors.Default;
                if (!canDelete)
                {
                    // For a set that is in use, this Yes/No question only offers to list the
                    // references. Either answer leaves the set in place, because the delete branch
                    // below requires canDelete.
                    if (ShowMessageBox(string.Format(Program.ResourceManager.GetString("CannotDeleteOperationSetInfoText"), operationSet),
                                           Program.ResourceManager.GetString("In Use"),
                                           MessageBoxButtons.YesNo,
                                           MessageBoxIcon.Question
                                           ) == DialogResult.Yes)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        // FindAllReferences repeats the search with the same collection list, this
                        // time returning each reference as a FindResult.
                        List<FindResult> foundItems = Ixdalin.Utilities.Reflection.Reflection.FindAllReferences(ValmemexSession.CurrentPanel, collectionnames, operationSet);
                        foreach (FindResult item in foundItems)
                        {
                            // Each result's DisplayName is taken from the descriptor that
                            // GlobalizedObjectConverter returns for the result's PropertyName on
                            // its FoundObject, so the list shows the property's display name.
                            GlobalizedObjectConverter converter = new GlobalizedObjectConverter();
                            PropertyDescriptor pd = converter.GetProperties(item.FoundObject)[item.PropertyName];
                            item.DisplayName = pd.DisplayName;
                        }
                        m_FindResultsView.LoadResults(foundItems);
                        this.Cursor = Cursors.Default;
                        // The results view is filled before it is shown, and the cursor is reset
                        // before the dockable control appears.
                        ShowDockableControl(m_FindResultsView);
                    }
                }
                if (canDelete)
                {
                    if (ShowMessageBox(string.Format(Program.ResourceManager.GetString("DeleteOperationSetConfirmText"), operationSet),
                                       Program.ResourceManager.GetString("DeleteConfirmCaption"),
                                       MessageBoxButtons.YesNo,
                                       MessageBoxIcon.Question
                                       ) == DialogResult.Yes)
                    {
                        try
                        {
                            // The handler is detached so that selection changes raised while the
                            // node is removed from the tree do not run
                            // OnPanelExplorerViewNodeSelected.
                            m_PanelExplorerView.NodeSelected -= OnPanelExplorerViewNodeSelected;
                            m_PanelExplorerView.RemoveOperationSet(operationSet);
                        }
                        finally
                        {
                            // Reattaching in finally keeps the handler subscribed even if
                            // RemoveOperationSet throws. Without it, later tree selections would
                            // stop reaching the form.
                            m_PanelExplorerView.NodeSelected += OnPanelExplorerViewNodeSelected;
                        }

                        // removes the operation set
                        operationSet.Destroy();
                        // Clearing the parameter makes the End log entry format null rather than
                        // the destroyed object.
                        operationSet = null;

                        // refresh state of controls on the UI
                        RefreshControls();
                        // selects the work area
                        m_WorkArea.Select();
                    }
                }
            }
            
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("End DeleteOperationSet {0}", operationSet);
            }
        }
        #endregion

        #region Day Models
        /// <summary>
        /// Handler for creating a new day model.
        /// </summary>
        private void CreateDayModel()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("Start CreateDayModel");
            }
            try
            {
                // The cap of 128 is checked inside the try block. Returning here skips the End log
                // entry, just as a cancelled dialog does below.
                if (ValmemexSession.CurrentPanel.DayModelList.Count >= 128)
                {
                    ShowMessageBox(Program.ResourceManager.GetString("CannotAddDayModelErrorText"), 
                                   Program.ResourceManager.GetString("ErrorMessageCaption"),
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Error);
                    return;
                }
                using (InputBox ips = new InputBox())
                {
                    ips.MaxLength = 64;
                    ips.Title = Program.ResourceManager.GetString("Day Model Name");
                    ips.Prompt = Program.ResourceManager.GetString("NewDayModelNamePrompt");
                    // The proposed name is built by GenerateNewDayModelName from the "Day Model"
                    // resource text.
                    ips.Value = ValmemexSession.CurrentPanel.GenerateNewDayModelName(Program.ResourceManager.GetString("Day Model"));

                    // This is the same accept-or-retry loop as in CopyOperationSet. Cancel or an
                    // empty value returns without creating a day model, and a rejected value shows
                    // the validator's message and asks again.
                    while (true)
                    {
                        if (ips.ShowDialog(this) != DialogResult.OK ||
                            string.IsNullOrEmpty(ips.Value))
                        {
                            return;
                        }

                        PropertyValidatorStringMinMaxByteLength validator = new PropertyValidatorStringMinMaxByteLength(1, ips.MaxLength, new char[] {'"', '@'});

                        if (validator.Check(null, ips.Value, false))
                        {
                            break;
                        }

                        ShowMessageBox(PropertyValidatorStringMinMaxByteLength.Message,
                                       Program.ResourceManager.GetString("ErrorMessageCaption"),
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                    }

                    // The day model is constructed with the validated name and the current panel,
                    // then added to the panel. The explorer add follows, and
                    // RefreshControls(dayModel) and the work area selection run only when that add
                    // returns a non-null result.
                    DayModel dayModel = new DayModel(ips.Value, ValmemexSession.CurrentPanel);
                    ValmemexSession.CurrentPanel.AddDayModel(dayModel);
                    // Add day model to the solution explorer
                    if (m_PanelExplorerView.AddDayModel(dayModel) != null)
                    {
                        RefreshControls(dayModel);
                        m_WorkArea.Select();
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception from the dialog, the construction or the two adds is logged with
                // its stack and shown to the user by its message.
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.Info("DayModel Create Failed", e);
                }
                ShowMessageBox(e.Message,
                               Program.ResourceManager.GetString("ErrorMessageCaption"),
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Error);
            }
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("End CreateDayModel");
            }
        }

        /// <summary>
        /// Handler for deleting a day model.
        /// </summary>
        /// <param name="dayModel"></param>
        private void DeleteDayModel(DayModel dayModel)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Start DeleteDayModel {0}", dayModel);
            }
            if (dayModel != null)
            {
                // canDelete turns false on the first reference found. delayCanDeleteAlreadyReplied
                // records that the user agreed to list references, so later hits are collected
                // without asking again. dontDelete records a No answer and stops both scans.
                bool canDelete = true;
                bool delayCanDeleteAlreadyReplied = false;
                bool dontDelete = false;
                List<FindResult> foundItems = new List<FindResult>();
                // Time model days are scanned first and holidays second. Only days and holidays
                // whose DayModel or AccessTimes equals this day model count as references.
                foreach (TimeModel timeModel in ValmemexSession.CurrentPanel.TimeModelListPP)
                {
                    foreach (TimeModelDay timeModelDay in timeModel.TimeModelDayListPP)
                    {
                        if (timeModelDay.DayModel != null && timeModelDay.DayModel.Equals(dayModel))
                        {
                            canDelete = false;
                            // Because of short-circuit evaluation, the "In Use" question appears
                            // only on the first hit. For example, with two referencing days and
                            // one referencing holiday, a Yes on the first day collects three
                            // results after one prompt.
                            if (delayCanDeleteAlreadyReplied ||
                                (!delayCanDeleteAlreadyReplied &&
                                (ShowMessageBox(string.Format(Program.ResourceManager.GetString("CannotDeleteDayModelInfoText"), dayModel),
                                              Program.ResourceManager.GetString("In Use"),
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question
                                              ) == DialogResult.Yes)))
                            {
                                delayCanDeleteAlreadyReplied = true;
                                FindResult item = new FindResult(timeModelDay, "DayModel");
                                // The found object is the day row, so the owning time model's text
                                // is set as FoundObjectDisplayName to show which time model holds
                                // it.
                                item.FoundObjectDisplayName = timeModel.ToString();
                                GlobalizedObjectConverter converter = new GlobalizedObjectConverter();
                                PropertyDescriptor pd = converter.GetProperties(timeModelDay)["DayModel"];
                                // The display name joins the formatted "Day NUMBER" resource and
                                // the DayModel property's display name. If that resource were "Day
                                // {0}", day 3 would show as "Day 3: " followed by the property's
                                // display name.
                                item.DisplayName = string.Format("{0}: {1}", string.Format(GlobalizedResourceManager.GetString("Day NUMBER"), timeModelDay.DayNumber), pd.DisplayName);
                                foundItems.Add(item);
                            }
                            else
                            {
                                // A No answer stops this inner loop, and the check after it stops
                                // the outer loop over time models.
                                dontDelete = true;
                                break;
                            }
                        }
                    }
                    if (dontDelete == true)
                    {
                        break;
                    }
                }
                // After a No answer the holiday scan is skipped entirely, because the delete can
                // no longer happen and nothing will be listed.
                if (!dontDelete)
                {
                    foreach (Holiday holiday in ValmemexSession.CurrentPanel.HolidayListPP)
                    {
                        // A holiday counts as a reference when its AccessTimes property equals the
                        // day model being deleted.
                        if (holiday.AccessTimes != null && holiday.AccessTimes.Equals(dayModel))
                        {
                            canDelete = false;
                            if (delayCanDeleteAlreadyReplied ||
                                (!delayCanDeleteAlreadyReplied &&
                                (ShowMessageBox(string.Format(Program.ResourceManager.GetString("CannotDeleteDayModelInfoText"), dayModel),
                                              Program.ResourceManager.GetString("In Use"),
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question
                                              ) == DialogResult.Yes)))
                            {
                                delayCanDeleteAlreadyReplied = true;
                                FindResult item = new FindResult(holiday, "AccessTimes");
                                GlobalizedObjectConverter converter = new GlobalizedObjectConverter();
                                // The display name comes from the descriptor for "AccessTimes" on
                                // the holiday, since those are the values stored in the
                                // FindResult.
                                PropertyDescriptor pd = converter.GetProperties(item.FoundObject)[item.PropertyName];
                                item.DisplayName = pd.DisplayName;
                                foundItems.Add(item);
                            }
                            else
                            {
                                dontDelete = true;
                                break;
                            }
                        }
                    }
                }
                // found references that are in use
                if (delayCanDeleteAlreadyReplied)
                {
                    // Results are listed only when the user answered Yes. A No answer shows
                    // nothing, and in either case the day model is kept, because canDelete is
                    // already false.
                    m_FindResultsView.LoadResults(foundItems);
                    ShowDockableControl(m_FindResultsView);
                }
                // confirm delete
                if (canDelete)
                {
                    // The delete confirmation is reached only when neither scan found a reference.
                    // A day model used nowhere gets this single question and no "In Use" prompt.
                    if (ShowMessageBox(string.Format(Program.ResourceManager.GetString("DeleteDayModelConfirmText"), dayModel),
                                       Program.ResourceManager.GetString("DeleteConfirmCaption"),
                                       MessageBoxButtons.YesNo,
                                       MessageBoxIcon.Question
                                       ) == DialogResult.Yes)
                    {
                        try
                        {
                            // The NodeSelected handler is detached around the node removal, as in
                            // DeleteOperationSet, and the finally block below reattaches it even
                            // if RemoveDayModel throws.
                            m_PanelExplorerView.NodeSelected -= OnPanelExplorerViewNodeSelected;
                            m_PanelExplorerView.RemoveDayModel(dayModel);
                        }
                        finally
                        {
                            m_PanelExplorerView.NodeSelected += OnPanelExplorerViewNodeSelected;
                        }

                        // removes the day model
                        dayModel.Destroy();
                        // Clearing the parameter makes the End log entry format null instead of
                        // the destroyed day model.
                        dayModel = null;

                        // refresh state of controls on the UI
                        RefreshControls();
                        // selects the work area
                        m_WorkArea.Select();
                    }
                }
            }
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("End DeleteDayModel {0}", dayModel);
            }
        }
        #endregion

        #region Time Models
        /// <summary>
        /// Handler for creating a new time model.
        /// </summary>
        private void CreateTimeModel()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("Start CreateTimeModel");
            }
            try
            {
                // The cap of 128 time models is checked inside the try block, and returning here
                // skips the End log entry.
                if (ValmemexSession.CurrentPanel.TimeModelList.Count >= 128)
                {
                    ShowMessageBox(Program.ResourceManager.GetString("CannotAddTimeModelErrorText"), 
                                   Program.ResourceManager.GetString("ErrorMessageCaption"),
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Error);
                    return;
                }
                // The proposed name comes from the "Time Model" resource text via
                // GenerateNewTimeModelName and is handed to the wizard as its starting name.
                string name = ValmemexSession.CurrentPanel.GenerateNewTimeModelName(Program.ResourceManager.GetString("Time Model"));
                using (TimeModelWizard wizard = new TimeModelWizard(name))
                {
                    // Only an OK result takes the wizard's TimeModel. Any other result adds
                    // nothing to the panel or the tree.
                    if (wizard.ShowDialog(this) == DialogResult.OK)
                    {
                        TimeModel timeModel = wizard.TimeModel;
                        // The time model is added to the panel before the explorer. The refresh
                        // and work area selection run only when the explorer add returns a
                        // non-null result.
                        ValmemexSession.CurrentPanel.AddTimeModel(timeModel);
                        // Add time model to the solution explorer
                        if (m_PanelExplorerView.AddTimeModel(timeModel) != null)
                        {
                            RefreshControls(timeModel);
                            m_WorkArea.Select();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A caught exception is logged and its message shown. No partly added time model
                // is removed here.
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.Info("TimeModel Create Failed", e);
                }
                ShowMessageBox(e.Message,
                               Program.ResourceManager.GetString("ErrorMessageCaption"),
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Error);
            }
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("End CreateTimeModel");
            }
        }

        /// <summary>
        /// Handler for deleting a time model.
        /// </summary>
        /// <param name="timeModel"></param>
        private void DeleteTimeModel(TimeModel timeModel)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Start DeleteTimeModel {0}", timeModel);
            }
            if (timeModel != null)
            {
                // These flags work as in DeleteDayModel: one "In Use" question at most, a Yes
                // collecting every reference, and a No stopping all further scans.
                bool canDelete = true;
                bool delayCanDeleteAlreadyReplied = false;
                bool dontDelete = false;
                List<FindResult> foundItems = new List<FindResult>();
                // Three places are scanned in order: area time models by TimeModel, areas by
                // BlockingTimeModel, and smartkey profiles by LimitedByTimeModel.
                foreach (AreaTimeModel areaTimeModel in ValmemexSession.CurrentPanel.AreaTimeModelListPP)
                {
                    if (areaTimeModel.TimeModel != null && areaTimeModel.TimeModel.Equals(timeModel))
                    {
                        canDelete = false;
                        if (delayCanDeleteAlreadyReplied ||
                            (!delayCanDeleteAlreadyReplied &&
                            (ShowMessageBox(string.Format(Program.ResourceManager.GetString("CannotDeleteTimeModelInfoText"), timeModel),
                                          Program.ResourceManager.GetString("In Use"),
                                          MessageBoxButtons.YesNo,
                                          MessageBoxIcon.Question
                                          ) == DialogResult.Yes)))
                        {
                            delayCanDeleteAlreadyReplied = true;
                            FindResult item = new FindResult(areaTimeModel, "TimeModel");
                            GlobalizedObjectConverter converter = new GlobalizedObjectConverter();
                            PropertyDescriptor pd = converter.GetProperties(areaTimeModel)["TimeModel"];
                            item.DisplayName = pd.DisplayName;
                            foundItems.Add(item);
                        }
                        else
                        {
                            dontDelete = true;
                            // This break leaves the only loop of this scan, and the two later
                            // scans are skipped by their dontDelete checks.
                            break;
                        }
                    }
                }
                if (!dontDelete)
                {
                    foreach (Area area in ValmemexSession.CurrentPanel.AreaListPP)
                    {
                        // An area refers to the time model through its BlockingTimeModel property.
                        // A match is handled with the same prompt-once logic as above.
                        if (area.BlockingTimeModel != null && area.BlockingTimeModel.Equals(timeModel))
                        {
                            canDelete = false;
                            if (delayCanDeleteAlreadyReplied ||
                                (!delayCanDeleteAlreadyReplied &&
                                (ShowMessageBox(string.Format(Program.ResourceManager.GetString("CannotDeleteTimeModelInfoText"), timeModel),
                                              Program.ResourceManager.GetString("In Use"),
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question
                                              ) == DialogResult.Yes)))
                            {
                                delayCanDeleteAlreadyReplied = true;
                                FindResult item = new FindResult(area, "BlockingTimeModel");
                                GlobalizedObjectConverter converter = new GlobalizedObjectConverter();
                                PropertyDescriptor pd = converter.GetProperties(area)["BlockingTimeModel"];
                                item.DisplayName = pd.DisplayName;
                                foundItems.Add(item);
                            }
                            else
                            {
                                dontDelete = true;
                                break;
                            }
                        }
                    }
                }

                if (!dontDelete)
                {
                    foreach (SmartkeyProfile profile in ValmemexSession.CurrentPanel.SmartkeyProfileListPP)
                    {
                        // A profile matches on LimitedByTimeModel, but the FindResult and its
                        // display name use the "LimitedByTimeModelString" property instead.
                        if (profile.LimitedByTimeModel != null && profile.LimitedByTimeModel.Equals(timeModel))
                        {
                            canDelete = false;
                            if (delayCanDeleteAlreadyReplied ||
                           (!delayCanDeleteAlreadyReplied &&
                           (ShowMessageBox(string.Format(Program.ResourceManager.GetString("CannotDeleteTimeModelInfoText"), timeModel),
                                         Program.ResourceManager.GetString("In Use"),
                                         MessageBoxButtons.YesNo,
                                         MessageBoxIcon.Question
                                         ) == DialogResult.Yes)))
                            {
                                delayCanDeleteAlreadyReplied = true;
                                // The descriptor lookup uses the same "LimitedByTimeModelString"
                                // name that is stored in the result, so the two stay consistent.
                                FindResult item = new FindResult(profile, "LimitedByTimeModelString");
                                GlobalizedObjectConverter converter = new GlobalizedObjectConverter();
                                PropertyDescriptor pd = converter.GetProperties(profile)["LimitedByTimeModelString"];
                                item.DisplayName = pd.DisplayName;
                                foundItems.Add(item);
                            }
                            else
                            {
                                dontDelete = true;
                                break;
                            }
                        }
                    }
                }


                // found references that are in use
                if (delayCanDeleteAlreadyReplied)
                {
                    // The results view is loaded and shown only when the user agreed to list the
                    // references.
                    m_FindResultsView.LoadResults(foundItems);
                    ShowDockableControl(m_FindResultsView);
                }
                // confirm delete
                if (canDelete)
                {
                    // The confirmation appears only when none of the three scans found a
                    // reference.
                    if (ShowMessageBox(string.Format(Program.ResourceManager.GetString("DeleteTimeModelConfirmText"), timeModel),
                                       Program.ResourceManager.GetString("DeleteConfirmCaption"),
                                       MessageBoxButtons.YesNo,
                                       MessageBoxIcon.Question
                                       ) == DialogResult.Yes)
                    {
                        try
                        {
                            // The NodeSelected handler is detached during the node removal and
                            // reattached in finally, as in the other delete handlers.
                            m_PanelExplorerView.NodeSelected -= OnPanelExplorerViewNodeSelected;
                            m_PanelExplorerView.RemoveTimeModel(timeModel);
                        }
                        finally
                        {
                            m_PanelExplorerView.NodeSelected += OnPanelExplorerViewNodeSelected;
                        }

                        // removes the time model
                        timeModel.Destroy();
                        // Clearing the parameter makes the End log entry show null for the
                        // destroyed time model.
                        timeModel = null;

                        // refresh state of controls on the UI
                        RefreshControls();
                        // selects the work area
                        m_WorkArea.Select();
                    }
                }
            }
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("End DeleteTimeModel {0}", timeModel);
            }
        }
        #endregion

        #region Special Days (Holidays)
        /// <summary>
        /// Handler for creating a new holiday.
        /// </summary>
        private void CreateHoliday()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("Start CreateHoliday");
            }
            string name;
            SpecialDay specialDay;
            // holiday starts as null so that the catch block destroys it only once it has actually
            // been constructed.
            Holiday holiday = null;
            try
            {
                // The cap of 128 holidays is checked inside the try block, and returning here
                // skips the End log entry.
                if (ValmemexSession.CurrentPanel.HolidayList.Count >= 128)
                {
                    ShowMessageBox(Program.ResourceManager.GetString("CannotAddSpecialDayErrorText"), 
                                   Program.ResourceManager.GetString("ErrorMessageCaption"),
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Error);
                    return;
                }

                name = ValmemexSession.CurrentPanel.GenerateNewHolidayName(Program.ResourceManager.GetString("Holiday"));
                // The wizard edits a SpecialDay seeded with the generated name and today's date
                // with the time part removed. No Holiday exists until the wizard returns OK.
                specialDay = new SpecialDay(name, DateTime.Now.Date);
                using (HolidayWizard wizard = new HolidayWizard(specialDay))
                {
                    if (wizard.ShowDialog(this) == DialogResult.OK)
                    {
                        // The Holiday is constructed for the current panel only after OK, and
                        // UpdateHoliday then fills it from the edited SpecialDay. No separate
                        // panel Add call is made here.
                        holiday = new Holiday(ValmemexSession.CurrentPanel);
                        specialDay.UpdateHoliday(holiday);
                        // Add holiday to the solution explorer
                        if (m_PanelExplorerView.AddHoliday(holiday) != null)
                        {
                            // The refresh and work area selection run only when the explorer add
                            // returns a non-null result.
                            RefreshControls(holiday);
                            m_WorkArea.Select();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.Info("Holiday Create Failed", e);
                }
                // A holiday constructed before the exception is destroyed, so a failure in
                // UpdateHoliday or the explorer add does not leave it half set up.
                if (holiday != null)
                {
                    holiday.Destroy();
                }
                holiday = null;
                ShowMessageBox(e.Message,
                               Program.ResourceManager.GetString("ErrorMessageCaption"),
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Error);
            }
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("End CreateHoliday");
            }
        }

        /// <summary>
        /// Handler for deleting a holiday.
        /// </summary>
        /// <param name="holiday"></param>
        private void DeleteHoliday(Holiday holiday)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Start DeleteHoliday {0}", holiday);
            }
            if (holiday != null)
            {
                bool canDelete = true;
                bool delayCanDeleteAlreadyReplied = false;
                bool dontDelete = false;
                List<FindResult> foundItems = new List<FindResult>();
                // Two places are scanned: each time model's HolidayListPP, then each scheduled
                // action's HolidayListPP. Equality is tested on the listed holiday.
                foreach (TimeModel timeModel in ValmemexSession.CurrentPanel.TimeModelListPP)
                {
                    foreach (Holiday tmhol in timeModel.HolidayListPP)
                    {
                        if (tmhol.Equals(holiday))
                        {
                            canDelete = false;
                            // As in the other delete handlers, the "In Use" question is asked only
                            // on the first match. Later matches reuse the Yes answer, and a No
                            // stops all scanning.
                            if (delayCanDeleteAlreadyReplied ||
                                (!delayCanDeleteAlreadyReplied &&
                                (ShowMessageBox(string.Format(Program.ResourceManager.GetString("CannotDeleteHolidayInfoText"), holiday),
                                              Program.ResourceManager.GetString("In Use"),
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question
                                              ) == DialogResult.Yes)))
                            {
                                delayCanDeleteAlreadyReplied = true;
                                // The result points at the owning time model and its HolidayListPP
                                // property, not at the holiday itself.
                                FindResult item = new FindResult(timeModel, "HolidayListPP");
                                GlobalizedObjectConverter converter = new GlobalizedObjectConverter();
                                PropertyDescriptor pd = converter.GetProperties(item.FoundObject)[item.PropertyName];
                                item.DisplayName = pd.DisplayName;
                                foundItems.Add(item);
                            }
                            else
                            {
                                dontDelete = true;
                                break;
                            }
                        }
                    }
                    // This check carries the inner loop's No answer out to the loop over time
                    // models.
                    if (dontDelete == true)
                    {
                        break;
                    }
                }
                // After a No answer the scheduled-action scan is skipped, because neither a delete
                // nor a listing can follow.
                if (!dontDelete)
                {
                    foreach (ScheduledAction scheduledAction in ValmemexSession.CurrentPanel.ScheduledActionListPP)
                    {
                        foreach (Holiday schedholiday in scheduledAction.HolidayListPP)
                        {
                            if (schedholiday.Equals(holiday))
                            {
                                canDelete = false;
                                if (delayCanDeleteAlreadyReplied ||
                                    (!delayCanDeleteAlreadyReplied &&
                                    (ShowMessageBox(string.Format(Program.ResourceManager.GetString("CannotDeleteHolidayInfoText"), holiday),
                                                  Program.ResourceManager.GetString("In Use"),
                                                  MessageBoxButtons.YesNo,
                                                  MessageBoxIcon.Question
                                                  ) == DialogResult.Yes)))
                                {
                                    delayCanDeleteAlreadyReplied = true;
                                    // The result points at the scheduled action's HolidayListPP
                                    // property, so the display name comes from that property's
                                    // descriptor.
                                    FindResult item = new FindResult(scheduledAction, "HolidayListPP");
                                    GlobalizedObjectConverter converter = new GlobalizedObjectConverter();
                                    PropertyDescriptor pd = converter.GetProperties(item.FoundObject)[item.PropertyName];
                                    item.DisplayName = pd.DisplayName;
                                    foundItems.Add(item);
                                }
                                else
                                {
                                    dontDelete = true;
                                    break;
                                }
                            }
                        }
                        // This check stops the loop over scheduled actions once the inner loop has
                        // recorded a No answer.
                        if (dontDelete == true)
                        {
                            break;
                        }
                    }
                }
                
                // found references that are in use
                if (delayCanDeleteAlreadyReplied)
                {
                    // The listing is shown only when the user answered Yes. The holiday itself is
                    // kept, because canDelete is already false.
                    m_FindResultsView.LoadResults(foundItems);
                    ShowDockableControl(m_FindResultsView);
                }
                // confirm delete
                if (canDelete)
                {
                    // The delete confirmation is reached only when neither scan found a reference
                    // to the holiday.
                    if (ShowMessageBox(string.Format(Program.ResourceManager.GetString("DeleteHolidayConfirmText"), holiday),
                                       Program.ResourceManager.GetString("DeleteConfirmCaption"),
                                       MessageBoxButtons.YesNo,
                                       MessageBoxIcon.Question
                                       ) == DialogResult.Yes)
                    {
                        try
                        {
                            // The NodeSelected handler is detached during the removal and
                            // reattached in finally, as in the other delete handlers.
                            m_PanelExplorerView.NodeSelected -= OnPanelExplorerViewNodeSelected;
                            m_PanelExplorerView.RemoveHoliday(holiday);
                        }
                        finally
                        {
                            m_PanelExplorerView.NodeSelected += OnPanelExplorerViewNodeSelected;
                        }

                        // This test runs before Destroy because it reads holiday.Frequency. It
                        // requires firmware below Version6, a connected session and a yearly
                        // holiday; otherwise no validation starts.
                        if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.Version6 &&
                           ValmemexSession.Connected &&
                           holiday.Frequency == Ixdalin.MAP.Core.HolidayFrequencyTypes.Yearly)
                        {
                            // ValidatePanel runs on a new thread started here. The method does not
                            // wait for it, so Destroy, RefreshControls and the work area selection
                            // follow at once.
                            ThreadStart Logic = new ThreadStart(() =>
                                    {
                                        ValidatePanel();
                                    });
                            Thread thd = new Thread(Logic);
                            thd.Start();
                        }
                        // removes the holiday
                        holiday.Destroy();
                        // Clearing the parameter makes the End log entry format null rather than
                        // the destroyed holiday.
                        holiday = null;

                        // refresh state of controls on the UI
                        RefreshControls();
                        // selects the work area
                        m_WorkArea.Select();
                    }
                }
            }
            // The End entry is written for a null holiday, a kept holiday and a deleted one alike,
            // since this method has no early return.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("End DeleteHoliday {0}", holiday);
            }
        }
        #endregion
    }
}
