/*
 * Handles the main form's property grid events: as each row is created it is expanded where
 * needed, run through the domain and UI business rules, matched against a pending validation
 * error, a find result, the smartkey tag row and a row waiting to be expanded, and then styled.
 * Before an edit is applied, a warning is shown when a panel or LPR log capacity of 500 or more is
 * lowered. After an edit, the two refresh methods reset a highlighted row to the grid's back
 * colour once its value passes the relevant check, and start a background thread that revalidates
 * the panel or its unique names. The created handler fills the form fields m_PropertyToSelect,
 * m_PropertyToExpand and m_SmartkeyTagProperty for code that reads them later.
 */
using System;
using System.Data;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Ixdalin.MAP.Communication;
using Ixdalin.MAP.Communication.Common;
using Ixdalin.MAP.Core;
using Ixdalin.VALMEMEX.Application;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Reporting;
using Syncfusion.Windows.Forms.Tools;
using VisualHint.SmartPropertyGrid;
using log4net;
using Ixdalin.Utilities.Reflection;
using AMS.Profile;
using System.Management;
using Ixdalin.VALMEMEX.Persistence;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// The main VALMEMEX form.
    /// It consists of a Tree View of VALMEMEX user objects and a SmartPropertyGrid for editing object 
    /// properties.
    /// </summary>
    public partial class MainWinForm : RibbonForm
    {
        #region uncommonMethodRegion

        /// <summary>
        /// This method is called on adding every row in the propertygrid. This method sets the 
        /// state of every row whether the row is to be made readonly or the row should not be shown 
        /// based on user level, application level, and control table.
        /// </summary>
        /// <param name="sender">No.</param>
        /// <param name="e">It contains object pointed in the code.</param>
        private void OnPropertyGridPropertyCreated(object sender, PropertyCreatedEventArgs e)
        {
            // The name checks below read Property.Name, so both levels must be non-null first.
            if (e.PropertyEnum != null && e.PropertyEnum.Property != null)
            {
                // A prefix match, so any property whose name merely begins with one of these
                // strings is included.
                if (e.PropertyEnum.Property.Name.StartsWith("LTrigger") ||
                    e.PropertyEnum.Property.Name.StartsWith("ReportingEvents") ||
                    e.PropertyEnum.Property.Name.StartsWith("ReportingOutputSet"))
                {
                    // The row ends collapsed, and it is expanded exactly once before that, in this
                    // order.
                    m_PropertyPageView.PropGrid.ExpandProperty(e.PropertyEnum, true);
                    m_PropertyPageView.PropGrid.ExpandProperty(e.PropertyEnum, false);
                }
            }

            // Domain rules run before UI rules, and the Visible flag below is read only after both
            // have run, so any change either makes to it takes effect here.
            DomainBusinessRules.ProcessPropertyCreated(e.PropertyEnum, Program.ApplicationOverrides.BrowsableLevel);
            UIBusinessRules.ProcessPropertyCreated(e.PropertyEnum, Program.ApplicationOverrides.BrowsableLevel, Program.ApplicationOverrides.DebugPropertyName);

            // Only rows that are visible and have a value take part in the selection, find and
            // expand matching below.
            if (e.PropertyEnum.Property.Visible)
            {
                if (e.PropertyEnum.Property.Value != null)
                {
                    // The error is matched by property name only, so when several rows share the
                    // name the last one created wins.
                    if (m_ValidationError != null && e.PropertyEnum.Property.Name == m_ValidationError.PropertyName)
                    {
                        // For these two names the match is narrowed to rows whose parent is named
                        // EntryDelay; a row with the same name under any other parent is not
                        // selected.
                        if (e.PropertyEnum.Property.Name == "FirstDelayTime" || e.PropertyEnum.Property.Name == "SecondDelayTime")
                        {
                            if (e.PropertyEnum.Parent != null && e.PropertyEnum.Parent.Property != null && e.PropertyEnum.Parent.Property.Name == "EntryDelay")
                            {
                                m_PropertyToSelect = e.PropertyEnum;
                            }
                        }
                        else
                        {
                            m_PropertyToSelect = e.PropertyEnum;
                        }
                    }

                    // A find result is matched first by name and then by comparing the end of its
                    // text with a label built from the row's target and display name.
                    if (m_FindResult != null && e.PropertyEnum.Property.Name == m_FindResult.PropertyName)
                    {
                        string finaltimemodelday = string.Empty;
                        // A TimeModelDay label has three parts: time model, the localized day text
                        // and the display name; with a resource format of "Day {0}" and day number
                        // 3, the middle part reads "Day 3".
                        if (e.PropertyEnum.Property.Value.TargetInstance is Domain.TimeModelDay)
                        {
                            finaltimemodelday = string.Format("{0}: {1}: {2}", (e.PropertyEnum.Property.Value.TargetInstance as TimeModelDay).TimeModel.ToString(),
                        string.Format(GlobalizedResourceManager.GetString("Day NUMBER"), (e.PropertyEnum.Property.Value.TargetInstance as TimeModelDay).DayNumber),
                        e.PropertyEnum.Property.Value.DisplayName);
                        }
                        else
                        {
                            // Any other target is labelled as its ToString text followed by the
                            // display name.
                            finaltimemodelday = string.Format("{0}: {1}", e.PropertyEnum.Property.Value.TargetInstance,
                        e.PropertyEnum.Property.Value.DisplayName);
                        }
                        // EndsWith lets the find result carry any prefix before the label; the
                        // comparison is case-sensitive and uses the current culture.
                        if (m_FindResult.ToString().EndsWith(finaltimemodelday))
                        {
                            m_PropertyToSelect = e.PropertyEnum;
                        }
                    }

                    // Stores the smartkey tag number row of a panel user for later use; if several
                    // such rows are created, the last one is kept.
                    if (e.PropertyEnum.Property.Value.TargetInstance is PanelUser
                        && e.PropertyEnum.Property.Name == "UserSmartkeyTagNumber")
                    {
                        this.m_SmartkeyTagProperty = e.PropertyEnum;
                    }

                    // m_PropertyToExpand holds an earlier row; when a new row with the same name
                    // and an Equals target appears, the field is pointed at that new row instead.
                    if (this.m_PropertyToExpand != null
                        && e.PropertyEnum.Property.Name == this.m_PropertyToExpand.Property.Name
                        && e.PropertyEnum.Property.Value.TargetInstance.Equals(this.m_PropertyToExpand.Property.Value.TargetInstance))
                    {
                        this.m_PropertyToExpand = e.PropertyEnum;
                    }
                }
            }

            // Font style is applied to every non-null row, whether or not it is visible.
            if (e.PropertyEnum != null && e.PropertyEnum.Property != null)
            {
                SetFontStyle(e.PropertyEnum);
            }
        }

        /// <summary>
        /// Warns the user when the history log capacity of a panel or the log capacity of an 
        /// LPR panel is being decreased.
        /// </summary>
        /// <param name="sender">No.</param>
        /// <param name="e">It contains object pointed in the code.</param>
        private void OnPropertyGridPropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            // The handler only warns; it sets nothing on e, so the change goes ahead whatever the
            // user answers.
            if (e.PropertyEnum.Property.Value.TargetInstance is MapSecurityPanel)
            {
                if (e.PropertyEnum.Property.Name == "UnvacatedPremises")
                {

                }
                else if (e.PropertyEnum.Property.Name == "HistoryLogCapacity")
                {
                    // The new value is read from the grid's active editor text, not from the
                    // property; text that does not parse leaves 0, which falls below 500 and shows
                    // no warning.
                    int newvalue = 0;
                    int.TryParse(m_PropertyPageView.PropGrid.ActiveControl.Text, out newvalue);
                    // Example: new 600 with old 1000 warns; new 400 with old 1000 does not, being
                    // under 500; new 1200 with old 1000 does not, being an increase.
                    if (newvalue >= 500)
                    {
                        int oldvalue = 0;
                        // An old value that does not parse stays 0, and since the new value is at
                        // least 500 here, no warning follows.
                        int.TryParse(e.PropertyEnum.Property.Value.DisplayString, out oldvalue);
                        if (newvalue < oldvalue)
                        {
                            ShowMessageBox(Program.ResourceManager.GetString("MainWinForm.LogThresholdDecreasingWarningText"),
                            Program.ResourceManager.GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning,
                                MessageBoxDefaultButton.Button1);
                        }
                    }
                }
            }

            // A separate check, not an else branch, applying the same 500 threshold and decrease
            // rule to an LPR panel's LogCapacity.
            if (e.PropertyEnum.Property.Value.TargetInstance is LPRMiscOptions)
            {

                if (e.PropertyEnum.Property.Name == "LogCapacity")
                {
                    int newvalue = 0;
                    int.TryParse(m_PropertyPageView.PropGrid.ActiveControl.Text, out newvalue);
                    if (newvalue >= 500)
                    {
                        int oldvalue = 0;
                        int.TryParse(e.PropertyEnum.Property.Value.DisplayString, out oldvalue);
                        if (newvalue < oldvalue)
                        {
                            ShowMessageBox(Program.ResourceManager.GetString("MainWinForm.LogThresholdDecreasingWarningText"),
                            Program.ResourceManager.GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning,
                                MessageBoxDefaultButton.Button1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method validates the unique names of the panel in the background.
        /// After that it resets the cell color when the new name is valid.
        /// </summary>
        /// <param name="e">It contains object pointed in the code.</param>
        private void RefreshValidateCellUniqueName(PropertyChangedEventArgs e)
        {
            // Unique-name validation runs on its own thread and is not waited for; the colour
            // reset below does not depend on its result.
            new Thread(() =>
            {
                ValidatePanelUniqueNames();
            }).Start();
            

            // The highlight is cleared only when the displayed name passes IsValidUniqueName and
            // the row is not already at grid colour, so an invalid name keeps its colour.
            if (e.PropertyEnum.Property.Value.TargetInstance is IValidatable &&
                (e.PropertyEnum.Property.Value.TargetInstance as IValidatable).IsValidUniqueName(e.PropertyEnum.Property.Value.DisplayString)
                && e.PropertyEnum.Property.BackColor != m_PropertyPageView.PropGrid.GridBackColor)
            {
                e.PropertyEnum.Property.BackColor = m_PropertyPageView.PropGrid.GridBackColor;
            }
        }

        /// <summary>
        /// This method validates whether the object is valid or not.
        /// this method checks whether this CALDELIO has got valid VD-S property or not
        /// and checks whether this Exit Delay has got valid EN50131 property or not.
        /// Its then calls the validatepanel method.
        /// </summary>
        /// <param name="e">It contains the object.</param>
        private void RefreshValidateCell(PropertyChangedEventArgs e)
        {
            // Each block below requires the row to differ from the grid colour and then sets it to
            // that colour, so once one block fires the later ones cannot, and at most one
            // ValidatePanel thread starts per call.
            if (e.PropertyEnum.Property.Value.TargetInstance is ACFailureMonitored)
            {
                // For ACFailureMonitored the parent row's object is checked, with the rule chosen
                // by the panel's settings set: IsValidVDS for VdS, IsValidENGrade3 for
                // En50131Grade3; any other set leaves the colour unchanged.
                if ((ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.VdS &&
                    e.PropertyEnum.Parent.Property.Value.TargetInstance is IValidatable &&
                    (e.PropertyEnum.Parent.Property.Value.TargetInstance as IValidatable).IsValidVDS(e.PropertyEnum.Property.Name) &&
                    e.PropertyEnum.Property.BackColor != m_PropertyPageView.PropGrid.GridBackColor)
                    || (ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.En50131Grade3
                    && e.PropertyEnum.Parent.Property.Value.TargetInstance is IValidatable
                    && (e.PropertyEnum.Parent.Property.Value.TargetInstance as IValidatable)
                    .IsValidENGrade3(e.PropertyEnum.Property.Name)
                    && e.PropertyEnum.Property.BackColor != m_PropertyPageView.PropGrid.GridBackColor))
                {
                    e.PropertyEnum.Property.BackColor = m_PropertyPageView.PropGrid.GridBackColor;
                    // The colour is reset on the calling thread first; full panel validation then
                    // runs on a new thread that is not waited for.
                    new Thread(() =>
                    {
                        ValidatePanel();
                    }).Start();
                }
            }
            // Generic check on the edited object itself through IsValid, regardless of the
            // settings set.
            if (e.PropertyEnum.Property.Value.TargetInstance is IValidatable &&
                (e.PropertyEnum.Property.Value.TargetInstance as IValidatable).IsValid(e.PropertyEnum.Property.Name) &&
                e.PropertyEnum.Property.BackColor != m_PropertyPageView.PropGrid.GridBackColor)
            {
                e.PropertyEnum.Property.BackColor = m_PropertyPageView.PropGrid.GridBackColor;
                new Thread(() =>
                {
                    ValidatePanel();
                }).Start();
            }

            //CALDELIO
            if (e.PropertyEnum.Property.Value.TargetInstance is Blocklock)
            {
                // A Blocklock target is treated as a CaldelioArmingUnit, and its connected device
                // is checked only when that device is an EMIL120Device or NVK100Device.
                if ((e.PropertyEnum.Property.Value.TargetInstance as CaldelioArmingUnit).ConnectedTo is EMIL120Device ||
                    (e.PropertyEnum.Property.Value.TargetInstance as CaldelioArmingUnit).ConnectedTo is NVK100Device)
                {
                    IValidatable fsn3200 = (e.PropertyEnum.Property.Value.TargetInstance as CaldelioArmingUnit).ConnectedTo;
                    // The connected device is checked with IsValidVDS whatever the panel's
                    // settings set is.
                    if (fsn3200 != null && fsn3200.IsValidVDS(e.PropertyEnum.Property.Name)
                        && e.PropertyEnum.Property.BackColor != m_PropertyPageView.PropGrid.GridBackColor)
                    {
                        e.PropertyEnum.Property.BackColor = m_PropertyPageView.PropGrid.GridBackColor;
                        new Thread(() =>
                        {
                            ValidatePanel();
                        }).Start();
                    }
                }
            }

            //CALDELIO            
            if (e.PropertyEnum.Property.Value.TargetInstance is Smartkey)
            {
                // Same pattern for a Smartkey target, checking its connected device only when it
                // is an SE3x0Device or SE2x0Device.
                if ((e.PropertyEnum.Property.Value.TargetInstance as CaldelioArmingUnit).ConnectedTo is SE3x0Device ||
                (e.PropertyEnum.Property.Value.TargetInstance as CaldelioArmingUnit).ConnectedTo is SE2x0Device)
                {
                    IValidatable SE3x0orSE2x0 = (e.PropertyEnum.Property.Value.TargetInstance as CaldelioArmingUnit).ConnectedTo;
                    if (SE3x0orSE2x0 != null && SE3x0orSE2x0.IsValidVDS(e.PropertyEnum.Property.Name) &&
                        e.PropertyEnum.Property.BackColor != m_PropertyPageView.PropGrid.GridBackColor)
                    {
                        e.PropertyEnum.Property.BackColor = m_PropertyPageView.PropGrid.GridBackColor;
                        new Thread(() =>
                        {
                            ValidatePanel();
                        }).Start();
                    }
                }
            }
            // CategoryOperationSet rows are checked only when a current panel exists and its
            // VdSPanelValidate flag is set; the check then runs on the parent object as for
            // ACFailureMonitored.
            if (ValmemexSession.CurrentPanel != null &&
                ValmemexSession.CurrentPanel.VdSPanelValidate && e.PropertyEnum.Property.Value.TargetInstance is
                CategoryOperationSet)
            {
                if ((ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.VdS &&
                 e.PropertyEnum.Parent.Property.Value.TargetInstance is IValidatable &&
                 (e.PropertyEnum.Parent.Property.Value.TargetInstance as IValidatable)
                 .IsValidVDS(e.PropertyEnum.Property.Name)
                 && e.PropertyEnum.Property.BackColor != m_PropertyPageView.PropGrid.GridBackColor) ||
                 (ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.En50131Grade3 &&
                 e.PropertyEnum.Parent.Property.Value.TargetInstance is IValidatable
                 && (e.PropertyEnum.Parent.Property.Value.TargetInstance as IValidatable)
                 .IsValidENGrade3(e.PropertyEnum.Property.Name) &&
                 e.PropertyEnum.Property.BackColor != m_PropertyPageView.PropGrid.GridBackColor))
                {
                    e.PropertyEnum.Property.BackColor = m_PropertyPageView.PropGrid.GridBackColor;
                    new Thread(() =>
                    {
                        ValidatePanel();
                    }).Start();
                }
            }

            // Target-level VdS check, made only when the panel uses the VdS settings set.
            if (ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.VdS
                && e.PropertyEnum.Property.Value.TargetInstance is IValidatable
                && (e.PropertyEnum.Property.Value.TargetInstance as IValidatable)
                .IsValidVDS(e.PropertyEnum.Property.Name) &&
                e.PropertyEnum.Property.BackColor != m_PropertyPageView.PropGrid.GridBackColor)
            {
                e.PropertyEnum.Property.BackColor = m_PropertyPageView.PropGrid.GridBackColor;
                new Thread(() =>
                {
                    ValidatePanel();
                }).Start();
            }
            // Target-level EN Grade 3 check, made only when the panel uses the En50131Grade3
            // settings set.
            if (ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.En50131Grade3 &&
                e.PropertyEnum.Property.Value.TargetInstance is IValidatable
                && (e.PropertyEnum.Property.Value.TargetInstance as IValidatable)
                .IsValidENGrade3(e.PropertyEnum.Property.Name) && e.PropertyEnum.Property.BackColor !=
                m_PropertyPageView.PropGrid.GridBackColor)
            {
                e.PropertyEnum.Property.BackColor = m_PropertyPageView.PropGrid.GridBackColor;
                new Thread(() =>
                {
                    ValidatePanel();
                }).Start();
            }

            // EntryExitDelay rows are validated through their parent object, and only under
            // En50131Grade3.
            if (e.PropertyEnum.Property.Value.TargetInstance is EntryExitDelay
                && ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.En50131Grade3
                && e.PropertyEnum.Parent.Property.Value.TargetInstance is IValidatable
                && (e.PropertyEnum.Parent.Property.Value.TargetInstance as IValidatable)
                .IsValidENGrade3(e.PropertyEnum.Property.Name) &&
                e.PropertyEnum.Property.BackColor != m_PropertyPageView.PropGrid.GridBackColor)
            {
                e.PropertyEnum.Property.BackColor = m_PropertyPageView.PropGrid.GridBackColor;
                new Thread(() =>
                {
                    ValidatePanel();
                }).Start();
            }

            // UserTamperSettings rows follow the same parent-level En50131Grade3 rule as the
            // entry/exit delay block above.
            if (e.PropertyEnum.Property.Value.TargetInstance is UserTamperSettings
                 && ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.En50131Grade3
                  && e.PropertyEnum.Parent.Property.Value.TargetInstance is IValidatable
                  && (e.PropertyEnum.Parent.Property.Value.TargetInstance as IValidatable)
                  .IsValidENGrade3(e.PropertyEnum.Property.Name) &&
                  e.PropertyEnum.Property.BackColor != m_PropertyPageView.PropGrid.GridBackColor)
            {
                e.PropertyEnum.Property.BackColor = m_PropertyPageView.PropGrid.GridBackColor;
                new Thread(() =>
                {
                    ValidatePanel();
                }).Start();
            }
        }
        #endregion
    }
}
