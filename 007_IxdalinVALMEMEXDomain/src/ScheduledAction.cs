/*
 * Models a scheduled action on a security panel: its name and flags, its time and area-arm
 * constraints, the actions it runs and the holidays it applies to. Actions and holidays are
 * serialized in different ways. Actions go out as typed elements through ActionListXML, while
 * holidays go out only as names through HolidayNames. After loading, AfterDeserialize must be
 * called with the owning panel to turn those names back into Holiday objects and to let each
 * action and the area-arm constraint reattach. Grid edits go through the PP properties, which hand
 * out copies, so changes must go through the Add and Remove methods. Validate collects errors from
 * the actions, the weekday selection and the SKED rules computed by IsSKEDAllowed.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;
using log4net;
using log4net.Config;

using Ixdalin.Utilities.Reflection;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Defines actions to be ran on a schedule
    /// </summary> 
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public class ScheduledAction : DomainObject, IValidatable
    {
        #region Fields
        /// <summary>
        /// Result codes of IsSKEDAllowed, where zero means allowed. Validate maps each nonzero code
        /// to its own validation error code.
        /// </summary>
        private const int SkedNotAllowedAsCpaNotUserArmable = 1;
        private const int SkedNotAllowedDueToArea = 2;
        private const int SkedNotAllowedDueToDevice = 3;

        private int m_Id = 0;

        private string m_Name;
        private MapSecurityPanel m_Panel = null;

        private bool m_MayBeEditedAtKeypad = false;
        private bool m_IsEnabled = false;

        private ScheduledActionAreaArmConstraint m_AreaArmConstraint = null;
        private ScheduledActionTimeConstraint m_TimeConstraint = null;

        private HolidayUsageTypes m_HolidayUsage;

        private bool m_ProcessIfMissed = false;

        /// <summary>
        /// Actions owned by this schedule. AddAction sets each action's ScheduledAction
        /// back-reference, and RemoveAction destroys the action it removes.
        /// </summary>
        private IList<Action> m_ActionList = new List<Action>();

        private IList<Holiday> m_HolidayList = new List<Holiday>();
        /// <summary>
        /// Holiday names read from XML, kept only until AfterDeserialize resolves them. The list is
        /// not updated when holidays are added or removed later.
        /// </summary>
        private List<string> m_HolidayNames = new List<string>();

        #endregion

        /// <summary>
        /// Do not use
        /// </summary>
        protected ScheduledAction()
        {
        }

        /// <summary>
        /// Registers the new object with the panel through AddScheduledAction, so a null panel
        /// throws here. The constructor itself leaves TimeConstraint null and starts the area-arm
        /// constraint in its disabled default state.
        /// </summary>
        public ScheduledAction(string name, MapSecurityPanel panel)
        {
            m_Name = name;
            m_AreaArmConstraint = new ScheduledActionAreaArmConstraint();

            panel.AddScheduledAction(this);
        }

        #region Public Properties

        [XmlIgnore, Browsable(false)]
        public virtual int Id
        {
            get { return m_Id; }
        }

        [SortedPropertyAttribute(10),
         PropertyValidator(typeof(PropertyValidatorStringMinMaxLength), 1, 50, new char[] { '\"', '@' })]
        public virtual string Name
        {
            get { return m_Name; }
            set
            {
                m_Name = value;
            }
        }

        [Browsable(false), ReflectionIgnore(true), XmlIgnore]
        public virtual MapSecurityPanel Panel
        {
            get
            {
                return m_Panel;
            }
            internal set
            {
                m_Panel = value;
            }
        }

        [SortedPropertyAttribute(30)]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new string[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool MayBeEditedAtKeypad
        {
            get
            {
                return m_MayBeEditedAtKeypad;
            }
            set
            {
                m_MayBeEditedAtKeypad = value;
            }
        }

        [SortedPropertyAttribute(35)]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new string[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool ProcessIfMissed
        {
            get
            {
                return m_ProcessIfMissed;
            }
            set
            {
                m_ProcessIfMissed = value;
            }
        }

        [SortedPropertyAttribute(40)]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new string[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool IsEnabled
        {
            get
            {
                return m_IsEnabled;
            }
            set
            {
                m_IsEnabled = value;
            }
        }

        [SortedPropertyAttribute(70)]
        public virtual ScheduledActionAreaArmConstraint AreaArmConstraint
        {
            get
            {
                return m_AreaArmConstraint;
            }
            set
            {
                m_AreaArmConstraint = value;
            }
        }

        [SortedPropertyAttribute(50)]
        public virtual ScheduledActionTimeConstraint TimeConstraint
        {
            get
            {
                return m_TimeConstraint;
            }
            set
            {
                m_TimeConstraint = value;
            }
        }

        [Browsable(false), ReflectionIgnore(true), XmlIgnore]
        public virtual IList<Action> ActionList
        {
            get
            {
                return m_ActionList;
            }
            set
            {
                m_ActionList = value;
            }
        }

        [SortedPropertyAttribute(60),
        TypeConverter(typeof(EmptyTypeConverter)), PropertyFeel("none"), XmlIgnore]
        public virtual List<Action> ActionListPP
        {
            get
            {
                // Returns a new copy on each call, so adding to or removing from the returned list
                // does not change this schedule.
                return new List<Action>(ActionList);
            }
        }

        /// <summary>
        /// The three XmlArrayItem entries let XmlSerializer write and read each concrete action
        /// type under its own element name. An action of any other type cannot be serialized
        /// through this array.
        /// </summary>
        [Browsable(false), ReflectionIgnore(true),
        XmlArrayItem("ArmAreaAction", typeof(ArmAreaAction)),
        XmlArrayItem("OutputAction", typeof(OutputAction)),
        XmlArrayItem("OnIPAction", typeof(OnIPAction)),
        XmlArray("Actions")]
        public virtual Action[] ActionListXML
        {
            get
            {
                return ActionListPP.ToArray();
            }
            // The setter replaces the whole list without touching each action's ScheduledAction.
            // It relies on AfterDeserialize to pass this schedule to every action afterwards.
            set
            {
                // Convert the array into the collection
                m_ActionList = new List<Action>(value);
            }
        }

        /// <summary>
        /// Adding an action that is already in the list changes nothing and returns it. A different
        /// action whose Name equals an existing one throws DuplicateNameException before anything
        /// is changed. For example, with actions "A" and "B" present, adding a new "B" throws,
        /// while re-adding the same "A" instance just returns it. Names are compared with ordinal,
        /// case-sensitive string equality.
        /// </summary>
        public virtual Action AddAction(Action action)
        {
            if (!m_ActionList.Contains(action))
            {
                if (ActionListPP.Exists(
                        delegate(Action a)
                        {
                            return a.Name == action.Name;
                        }
                ))
                {
                    throw new DuplicateNameException(
                        string.Format("Attempted to create duplicate action name '{0}' for scheduled action '{1}'",
                        action.Name, this)
                    );
                }

                m_ActionList.Add(action);
                action.ScheduledAction = this;
            }

            return action;
        }

        public virtual void RemoveAction(Action action)
        {
            // Only an action that is in the list is touched. It is removed first and then
            // destroyed, and an action that is not in the list is left alone.
            if (m_ActionList.Contains(action))
            {
                m_ActionList.Remove(action);
                action.Destroy();
            }
        }

        #region HolInfacts
        [Browsable(false)]
        public virtual HolidayUsageTypes HolidayUsage
        {
            get
            {
                return m_HolidayUsage;
            }
            set
            {
                m_HolidayUsage = value;
            }
        }

        [TypeConverter(typeof(HolidayUsageConverter)), PropertyFeel("list"),
        SortedPropertyAttribute(80), XmlIgnore]
        public virtual string HolidayUsageString
        {
            get
            {
                // The grid edits this string form through HolidayUsageConverter.
                // HolidayUsageOptions translates it both ways, so HolidayUsage stays the stored
                // value.
                return HolidayUsageOptions.ConvertToString(HolidayUsage);
            }
            set
            {
                HolidayUsage = HolidayUsageOptions.ConvertFromString(value);
            }
        }

        [Browsable(false), ReflectionIgnore(true), XmlIgnore]
        public virtual IList<Holiday> HolidayList
        {
            get
            {
                return m_HolidayList;
            }
            set
            {
                m_HolidayList = value;
            }
        }

        [TypeConverter(typeof(HolidayCollectionConverter)), Editor(typeof(ListManagementEditor), typeof(System.Drawing.Design.UITypeEditor)),
        SortedPropertyAttribute(90), XmlIgnore]
        public virtual List<Holiday> HolidayListPP
        {
            get
            {
                return new List<Holiday>(HolidayList);
            }
            // Reconciles the current holidays with the edited list, so that mappings on the
            // Holiday side are kept in step. For example, with current [H1, H2] and new [H2, H3],
            // H1 is removed, H2 stays untouched and H3 is added.
            set
            {
                //  Delete all the old ones that are not in the new list
                for (int i = m_HolidayList.Count - 1; i >= 0; i--)
                {
                    // The loop counts down because RemoveHoliday shrinks m_HolidayList while it
                    // runs. Counting up would skip the entry after each removal.
                    if (!value.Contains(m_HolidayList[i]))
                    {
                        RemoveHoliday(m_HolidayList[i]);
                    }
                }

                //  Add any new holidays
                foreach (Holiday holiday in value)
                {
                    // AddHoliday ignores holidays already present, so holidays kept from the old
                    // list are not added twice.
                    AddHoliday(holiday);
                }
            }
        }

        [Browsable(false),
        XmlArray("Holidays"), XmlArrayItem("Holiday")]
        public virtual string[] HolidayNames
        {
            // Holidays are written only as names, and on reading they are matched back to the
            // panel's Holiday objects by name.
            get
            {
                List<string> names = new List<string>();

                foreach (Holiday holiday in HolidayListPP)
                {
                    names.Add(holiday.Name);
                }

                return names.ToArray();
            }
            set
            {
                // Stores the names only. HolidayList stays unchanged until AfterDeserialize
                // resolves them.
                m_HolidayNames = new List<string>(value);
            }
        }

        /// <summary>
        /// Repeated calls with the same holiday are ignored. The first call also records this
        /// schedule on the holiday, so each side refers to the other.
        /// </summary>
        public virtual Holiday AddHoliday(Holiday holiday)
        {
            if (!m_HolidayList.Contains(holiday))
            {
                m_HolidayList.Add(holiday);
                // Add mapping   
                holiday.AddScheduledAction(this);
            }

            return holiday;
        }

        public virtual void RemoveHoliday(Holiday holiday)
        {
            // Mirrors AddHoliday by clearing both sides of the mapping. A holiday that is not in
            // the list is ignored.
            if (m_HolidayList.Contains(holiday))
            {
                m_HolidayList.Remove(holiday);
                // Remove mapping   
                holiday.RemoveScheduledAction(this);
            }
        }
        #endregion
        #endregion

        [SortedPropertyAttribute(20), ReflectionIgnore(true), XmlIgnore,
        TypeConverter(typeof(WizardButtonConverter)), PropertyFeel("editbutton")]
        public virtual ScheduledAction Instance
        {
            // Returns this object so the grid can show a wizard edit-button row for it. The setter
            // discards any value, so the row cannot replace the object.
            get
            {
                return this;
            }
            set
            {
            }
        }

        #region internal

        /// <summary>
        /// Must run after XML loading and after the panel's holidays exist. It sets m_Panel before
        /// the actions and the area-arm constraint are reattached, and
        /// AreaArmConstraint.AfterDeserialize reads Panel. A holiday name with no match is logged
        /// and skipped, not treated as an error.
        /// </summary>
        internal virtual void AfterDeserialize(MapSecurityPanel panel)
        {
            m_Panel = panel;

            foreach (string holidayName in m_HolidayNames)
            {
                // Picks the first panel holiday whose Name equals the stored name exactly.
                Holiday holiday = panel.HolidayListPP.Find(delegate(Holiday h)
                {
                    return h.Name == holidayName;
                });

                if (holiday != null)
                {
                    // Resolved holidays are appended directly rather than through AddHoliday, so
                    // holiday.AddScheduledAction is not called for them here.
                    m_HolidayList.Add(holiday);
                }
                else
                {
                    if (m_Logger.IsErrorEnabled)
                    {
                        m_Logger.ErrorFormat("Holiday '{0}' was not found", holidayName);
                    }
                }
            }

            // Iterates a copy, so any change an action makes to ActionList during its own
            // AfterDeserialize does not disturb this loop.
            foreach (Action action in ActionListPP)
            {
                action.AfterDeserialize(this);
            }

            if (AreaArmConstraint != null)
            {
                AreaArmConstraint.AfterDeserialize(this);
            }
        }
        #endregion

        public virtual void Destroy()
        {
            // Tears down in a fixed order: it destroys every action, drops every holiday mapping
            // and finally detaches from the panel.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("ScheduledAction.Destroy: {0}", this);
            }

            // Counting down keeps the remaining indices valid if an action's Destroy removes it
            // from this list.
            for (int i = ActionList.Count - 1; i >= 0; i--)
            {
                if (m_Logger.IsDebugEnabled)
                {
                    m_Logger.DebugFormat("Action.Destroy: RemoveAction({0})", ActionList[i]);
                }

                ActionList[i].Destroy();
            }

            // Remove the mappings to the holidays
            for (int i = HolidayList.Count - 1; i >= 0; i--)
            {
                // Disconnect the mapping from the specified Holiday to this ScheduledAction
                if (m_Logger.IsDebugEnabled)
                {
                    m_Logger.DebugFormat("Remove mapping to Holiday ({0})", HolidayList[i]);
                }
                // RemoveHoliday removes the entry at index i, which is why this loop also counts
                // down from the end.
                RemoveHoliday(HolidayList[i]);
            }

            // Remove this scheduled action from the panel
            if (Panel != null)
            {
                // Panel is cleared after the panel drops this object, so a second Destroy call
                // skips this step.
                Panel.RemoveScheduledAction(this);
                Panel = null;
            }
        }

        public virtual Action FindActionByName(string name)
        {
            // Returns the first action whose Name matches exactly, or null when none does.
            return ActionListPP.Find(delegate(Action a)
            {
                return a.Name == name;
            });
        }

        public override string ToString()
        {
            // Name is also the text used for this object in log messages and in the duplicate-name
            // exception.
            return Name;
        }

        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #region IValidatable Members

        public virtual List<ValidationError> Validate()
        {
            return Validate(new List<ValidationError>());
        }

        /// <summary>
        /// Appends to and returns the caller's list, so errors from several objects can be gathered
        /// into one list. Errors from each action are re-raised against this object under
        /// ActionListPP, so the grid can mark that row. subErrors only feeds the debug count. At
        /// most one SKED error is added, because the IsSKEDAllowed result selects a single branch.
        /// </summary>
        public virtual List<ValidationError> Validate(List<ValidationError> existingErrors)
        {
            List<ValidationError> subErrors = new List<ValidationError>();

            // Propagate the errors up with the proper chained property
            foreach (Action action in ActionList)
            {
                IValidatable actionValidatable = action as IValidatable;
                if (actionValidatable != null)
                {
                    List<ValidationError> actionErrors = actionValidatable.Validate();
                    subErrors.AddRange(actionErrors);

                    foreach (ValidationError error in actionErrors)
                    {
                        // Keeps the nested error's code, severity and category, and changes only
                        // the owner and the property name.
                        existingErrors.Add(new ValidationError(this, "ActionListPP", error.ErrorCode, error.Severity, error.Category));
                    }
                }

                // IP actions on schedules are rejected for firmware older than V3_23, but only
                // while connected. ValmemexSession.CurrentPanel must be non-null here.
                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.V3_23 && ValmemexSession.Connected && action is OnIPAction)
                {
                    // No panel in VALMEMEX supports IP done on schedules < v3.23 firmware
                    existingErrors.Add(new ValidationError(this, "ActionListPP", ValidationErrorCodeTypes.IPActionForSkedNotSupportedInMapOldFirmware, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
                }
            }

            // Run On Weekdays
            if (!IsValid("RunOnWeekdays"))
            {
                // Applies only to weekly schedules with no weekday selected, as decided in
                // IsValid.
                existingErrors.Add(new ValidationError(this, "RunOnWeekdays", ValidationErrorCodeTypes.ScheduledActionWeekdayMustBeSelectedText, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
            }
           
            //SKED EN Rules
            //Check if SKED is allowed
            int skedStatus = 0;
            skedStatus = IsSKEDAllowed();

            if(skedStatus == SkedNotAllowedAsCpaNotUserArmable)
            {
                existingErrors.Add(new ValidationError(this, string.Empty, ValidationErrorCodeTypes.SKEDNotAllowedAsCPANotUserArmable,
                    ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
            }
            else if (skedStatus == SkedNotAllowedDueToArea)
            {
                existingErrors.Add(new ValidationError(this, string.Empty, ValidationErrorCodeTypes.SKEDNotAllowedDueToArea,
                    ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
            }
            else if (skedStatus == SkedNotAllowedDueToDevice)
            {
                existingErrors.Add(new ValidationError(this, string.Empty, ValidationErrorCodeTypes.SKEDNotAllowedDueToDevice,
                    ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
            }

            if (m_Logger.IsDebugEnabled)
            {
                m_Logger.DebugFormat("Found {0} Total Errors for {1}", subErrors.Count, this);
            }

            return existingErrors;
        }
        
        //Check if SKED is allowed
        public virtual int IsSKEDAllowed()
        {
            // Checks only actions whose command is all-arm delay, all-arm instant or disarm-all,
            // and reads their areas through ArmAreaAction. It returns the code of the first rule
            // broken, checking actions and their areas in list order. It returns zero when every
            // checked area passes.
            int skedResult = 0;
            foreach (Action action in ActionList)
            {
                if (action.Command == ActionCommandTypes.AllArmDelay || action.Command == ActionCommandTypes.AllArmInstant || action.Command == ActionCommandTypes.DisarmAll)
                {
                    ArmAreaAction ArmAction = action as ArmAreaAction;
                    foreach (Area area in ArmAction.AreaList)
                    {
                        // A ControlPanelArea is judged only by devices connected to the panel. Any
                        // Blocklock gives code 1. Having no Blocklock, no Smartkey and no
                        // user-armable flag also gives code 1. Any other case moves on to the next
                        // area. For example, 0 Blocklocks, 1 Smartkey and not user armable passes.
                        if (area is ControlPanelArea)
                        {
                            int blocklockPointsCount = 0;
                            int smartkeyPointsCount = 0;

                            if(area.FullDeviceList != null)
                                foreach (Device d in area.FullDeviceList)
                                {
                                    if (d.IsConnectedToPanel)
                                    {
                                        if (d.DeviceType == Device.DeviceTypes.Blocklock)
                                        {
                                            blocklockPointsCount++;
                                        }
                                        else if (d.DeviceType == Device.DeviceTypes.Smartkey)
                                        {
                                            smartkeyPointsCount++;
                                        }
                                    }
                                }

                            // EN Grade 3 Rule
                            // No Lock device connected, PA is not user armable and no Key devices connected      
                            if (blocklockPointsCount == 0)
                            {
                                // No Lock device connected and PA is not user armable, SKED is not allowed
                                if (smartkeyPointsCount == 0 && !area.UserArmable)
                                {
                                    skedResult = SkedNotAllowedAsCpaNotUserArmable;
                                    break;
                                }
                                // This continue skips the device rule below, so that rule never
                                // applies to a ControlPanelArea.
                                continue;

                            }
                            else
                            {
                                // If Lock device connected to PA, SKED is not allowed                       
                                skedResult = SkedNotAllowedAsCpaNotUserArmable;
                                break;
                            }
                        }
                        else    //For PA type other than PassThru type check
                        {
                            // Every other area is read as a Level2Area. A Shared or PassThruDoor
                            // area type gives code 2.
                            if ((area as Level2Area).AreaType == AreaParentTypes.Shared ||
                                (area as Level2Area).AreaType == AreaParentTypes.PassThruDoor)
                            {
                                skedResult = SkedNotAllowedDueToArea;
                                break;
                            }
                        }

                        //Device Rule check
                        foreach (Device device in area.FullDeviceList)
                        {
                            // Any contained BlocklockPoint in a remaining area gives code 3. The
                            // break leaves only the device loop, so the check below also leaves
                            // the area loop.
                            if (device.ContainedDeviceType == ContainedDeviceTypes.BlocklockPoint)
                            {
                                skedResult = SkedNotAllowedDueToDevice;
                                break;
                            }
                        }
                        if (skedResult == SkedNotAllowedDueToDevice)
                        {
                            break;
                        }
                    }// End of Area list for loop

                    // Any nonzero code stops the scan of further actions, so the first failure
                    // found is the one reported.
                    if(skedResult == SkedNotAllowedAsCpaNotUserArmable 
                        || skedResult == SkedNotAllowedDueToArea ||
                        skedResult == SkedNotAllowedDueToDevice)
                    {
                        break;
                    }

                }
            }
            return skedResult;
        }

        /// <summary>
        /// Both grade checks accept every property name.
        /// </summary>
        public virtual bool IsValidENGrade3(string propertyName)
        {
            return true;
        }

        public virtual bool IsValidVDS(string propertyName)
        {
            return true;
        }


        /// <summary>
        /// Only two property names are checked, and every other name counts as valid.
        /// </summary>
        public virtual bool IsValid(string propertyName)
        {
            bool isValid = true;

            switch (propertyName)
            {
                // Running Actions
                case "ActionListPP":
                    // A failing validatable action ends the loop at once. The firmware check for
                    // OnIPAction sets false without breaking, and reads
                    // ValmemexSession.CurrentPanel, which must not be null here.
                    foreach (Action action in ActionList)
                    {
                        IValidatable validatable = action as IValidatable;
                        if (validatable != null)
                        {
                            if (validatable.Validate().Count > 0)
                            {
                                isValid = false;
                                break;
                            }
                        }
                        if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionTypes.V3_23 && ValmemexSession.Connected && action is OnIPAction)
                        {
                            // No panel in VALMEMEX supports IP done on schedules < v3.23 firmware
                            isValid = false;
                        }
                    }
                    break;

                // Run On Weekdays
                case "RunOnWeekdays":
                    // TimeConstraint must be set before this runs, since it is read without a null
                    // check. Frequencies other than weekly always pass.
                    if (TimeConstraint.FrequencyType == ScheduleFrequencyTypes.Weekly)
                    {
                        isValid = (TimeConstraint.RunOnWeekdays != ScheduledActionsWeekdayTypes.None);
                    }
                    break;

                default:
                    break;
            }

            return isValid;
        }

        public virtual List<ValidationError> ValidateUniqueName()
        {
            return ValidateUniqueName(new List<ValidationError>());
        }

        public virtual List<ValidationError> ValidateUniqueName(List<ValidationError> existingErrors)
        {
            // Returns null, not the list passed in, and adds no errors. IsValidUniqueName accepts
            // any name.
            return null;
        }

        public virtual bool IsValidUniqueName(string name)
        {
            return true;
        }

        #endregion
    }
}
