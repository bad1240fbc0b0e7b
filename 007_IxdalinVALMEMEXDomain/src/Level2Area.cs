using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

using log4net;

using Ixdalin.MAP.Core;

using Ixdalin.Utilities.Reflection;

using VisualHint.SmartPropertyGrid;


namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Level2Area is used to represent a residential security level 2 area. 
    /// The level 2 area has a set of specific properties that can be set to control the way the area behaves.
    /// All devices in Level2Areas are subject to level 2 operations that includes all LCD keypad interaction, arming, and disarming.
    /// </summary>
    /// <example>
    /// The following simple example creates a new area and sets the areas name to "Residential Home Area":
    /// <code>
    /// Level2Area area = new Level2Area("Area", panel);
    /// area.Name = "Residential Home Area";
    /// </code>
    /// </example>
    public class Level2Area : Area
    {
        #region Member variables
        private YesNoTypes m_AutoChimeMode;
        private int m_ForceArmBypassMax;
        private int m_MaxBypassCount;

        private int m_SwingerBypassTime; 
        private Level2Area m_ParentArea;
        private bool m_CanArmOnlyIfCpaArmed;
        private bool m_AttemptToArmCpaWhenArming;
        private bool m_CanDisarmOnlyIfCpaDisarmed;
        private bool m_AttemptToDisarmCpaWhenDisarming;
        private bool m_CanArmOnlyIfChildAreasArmed = true;
        private AreaParentTypes m_AreaType;
        private int m_AccessDoor;
        private bool m_AttemptToArmChildAreasWhenArming;
        private bool m_ForceArmingWithAlarm;
        private IList<Level2Area> m_ContainedAreaList = new List<Level2Area>();
        private List<string> m_ContainedAreaListSiids = new List<string>();
        private string m_ParentAreaSiid = string.Empty;
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion Member variables

        /// <summary>
        /// Class constructor.
        /// </summary>
        protected Level2Area()
        { }

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="panel"></param>
        public Level2Area(string name, MapSecurityPanel panel)
            : this(name, string.Empty, panel)
        { }

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="siid"></param>
        /// <param name="panel"></param>
        public Level2Area(string name, string siid, MapSecurityPanel panel)
            : base(panel)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("Creating new Level 2 Area '{0}' with SIID '{1}'", name, siid);
            }

            m_Name = name;
            SIID = siid;
            m_AreaReportingNumber = panel.GenerateFirstAvaiableAreaReportingNumber();
            Panel.AddArea(this);
        }

        /// <summary>
        /// List of SIIDs of the contained areas in this area
        /// </summary>
        /// <value>The contained area list.</value>
        [XmlArrayItem("Area"), XmlArray("ContainedAreas"), Browsable(false)]
        public virtual string[] ContainedAreaListSiids
        {
            get
            {
                var containedAreaSiids = new List<string>();

                foreach (Level2Area l2area in ContainedAreaList)
                {
                    containedAreaSiids.Add(l2area.SIID);
                }

                return containedAreaSiids.ToArray();
            }
            set
            {
                m_ContainedAreaListSiids = new List<string>(value);
            }
        }

        /// <summary>
        /// The SIID of the parent area that contains this area
        /// </summary>
        /// <value>The parent area.</value>
        [XmlElement(ElementName = "ParentArea"), Browsable(false)]
        public virtual string ParentAreaSiid
        {
            get
            {
                if (m_ParentArea == null)
                {
                    return null;
                }
                else
                {
                    return m_ParentArea.SIID;
                }
            }
            set
            {
                m_ParentAreaSiid = value;
            }
        }

        /// <summary>
        /// List of the contained areas in this area
        /// </summary>
        /// <value>The contained area list.</value>
        [XmlIgnore, Browsable(false)]
        public virtual IList<Level2Area> ContainedAreaList
        {
            get { return m_ContainedAreaList; }
            set { m_ContainedAreaList = value; }
        }

        /// <summary>
        /// Contained area list PP.
        /// </summary>
        /// <value>PP</value>
        [ReflectionIgnore(true), XmlIgnore]
        public virtual List<Level2Area> ContainedAreaListPP => new List<Level2Area>(ContainedAreaList);

        /// <summary>
        /// Parent area that contains this area
        /// </summary>
        /// <value>The parent area.</value>
        [XmlIgnore, Browsable(false)]
        public virtual Level2Area ParentArea
        {
            set
            {
                // Parent and child links are kept in step from both sides: the old parent drops
                // this area before the new parent adopts it. AddArea sets ParentArea back on this
                // area, and the equality check stops that from recursing.
                if (ParentArea != value)
                {
                    if (ParentArea != null)
                    {
                        m_ParentArea.RemoveArea(this);
                    }

                    if (value != null)
                    {
                        value.AddArea(this);
                    }

                    // This is set after value.AddArea, which has already assigned the same parent
                    // through this setter. Repeating it here only leaves the field holding value.
                    m_ParentArea = value;
                }
            }
            get
            {
                return m_ParentArea;
            }
        }

        /// <summary>
        /// Length of time to display swinger ails in mins
        /// </summary>
        /// <value>The swinger bypass time.</value>
        [Browsable(false)]
        public virtual int SwingerBypassTime
        {
            get { return m_SwingerBypassTime; }
            set { m_SwingerBypassTime = value; }
        }

        /// <summary>
        /// Auto chime mode
        /// </summary>
        /// <value>The auto chime mode.</value>
        [Browsable(false)]
        public virtual YesNoTypes AutoChimeMode
        {
            get { return m_AutoChimeMode; }
            set { m_AutoChimeMode = value; }
        }

        [SortedPropertyAttribute(2), PropertyFeel(PropertyFeels.List), TypeConverter(typeof(YesNoConverter)), XmlIgnore]
        public virtual string AutoChimeModeString
        {
            get
            {
                return YesNoOptions.ConvertToString(m_AutoChimeMode);
            }
            set
            {
                m_AutoChimeMode = YesNoOptions.ConvertFromString(value);
            }
        }

        /// <value>The force arm bypass max.</value>
        [Browsable(false)]
        public virtual int ForceArmBypassMax
        {
            get { return m_ForceArmBypassMax; }
            set { m_ForceArmBypassMax = value; }
        }

        /// <value>The max bypass count.</value>
        [Browsable(false)]
        public virtual int MaxBypassCount
        {
            get { return m_MaxBypassCount; }
            set { m_MaxBypassCount = value; }
        }

        /// <summary>
        /// Indicates whether area can be automatically armed by child areas or cpa
        /// </summary>
        /// <value></value>
        [SortedPropertyAttribute(20), PropertyFeel(PropertyFeels.Checkbox), PropertyValueDisplayedAs("", ""), PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool AttemptToArmCpaWhenArming
        {
            get { return m_AttemptToArmCpaWhenArming; }
            set { m_AttemptToArmCpaWhenArming = value; }
        }

        /// <summary>
        /// Indicates whether area may only be armed if cpa area is armed
        /// </summary>
        /// <value></value>
        [SortedPropertyAttribute(10), PropertyFeel(PropertyFeels.Checkbox), PropertyValueDisplayedAs("", ""), PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool CanArmOnlyIfCpaArmed
        {
            get { return m_CanArmOnlyIfCpaArmed; }
            set { m_CanArmOnlyIfCpaArmed = value; }
        }

        /// <summary>
        /// Indicates whether area attempts to disarm cpa when disarming
        /// </summary>
        /// <value></value>
        [SortedPropertyAttribute(40), PropertyFeel(PropertyFeels.Checkbox), PropertyValueDisplayedAs("", ""), PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool AttemptToDisarmCpaWhenDisarming
        {
            get { return m_AttemptToDisarmCpaWhenDisarming; }
            set 
            { 
                m_AttemptToDisarmCpaWhenDisarming = value;
                this.SetRequirePasscodeforDisarmingRulesL2Area();
            }
        }

        /// <summary>
        /// Indicates whether area may only be disarmed if cpa is disarmed
        /// </summary>
        /// <value></value>
        [SortedPropertyAttribute(30), PropertyFeel(PropertyFeels.Checkbox), PropertyValueDisplayedAs("", ""), PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool CanDisarmOnlyIfCpaDisarmed
        {
            get { return m_CanDisarmOnlyIfCpaDisarmed; }
            set 
            { 
                m_CanDisarmOnlyIfCpaDisarmed = value;
                this.SetRequirePasscodeforDisarmingRulesL2Area();
            }
        }

        /// <summary>
        /// Indicates whether area can only be armed if child areas are armed
        /// </summary>
        /// <value></value>
        [SortedPropertyAttribute(70), Browsable(false), PropertyFeel(PropertyFeels.Checkbox), PropertyValueDisplayedAs("", ""), PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool CanArmOnlyIfChildAreasArmed
        {
            get { return m_CanArmOnlyIfChildAreasArmed; }
            set 
            {
                m_CanArmOnlyIfChildAreasArmed = value;
            }
        }

        /// <summary>
        /// Indicates whether area attempts to arm child areas when arming
        /// </summary>
        /// <value></value>
        [SortedPropertyAttribute(80), Browsable(false), PropertyFeel(PropertyFeels.Checkbox), PropertyValueDisplayedAs("", ""), PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool AttemptToArmChildAreasWhenArming
        {
            get { return m_AttemptToArmChildAreasWhenArming; }
            set 
            { 
                m_AttemptToArmChildAreasWhenArming = value; 
            }
        }

        /// <summary>
        /// Indicates whether the area generates a alarm when arming
        /// </summary>
        /// <value></value>
        [SortedPropertyAttribute(3), PropertyFeel(PropertyFeels.Checkbox), PropertyValueDisplayedAs("", ""), PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool ForceArmingWithAlarm
        {
            get { return m_ForceArmingWithAlarm; }
            set { m_ForceArmingWithAlarm = value; }
        }

        /// <summary>
        /// ChildAreaArmingOptions. 0=None, 1=Manual, 2=HardForce
        /// </summary>
        /// <value>The child area arming options</value>
        [SortedPropertyAttribute(9), TypeConverter(typeof(ParentArmingConverter)), PropertyFeel(PropertyFeels.List), XmlIgnore]
        public virtual string ChildAreaArmingOptions
        {
            get
            {
                ParentArmingTypes childAreaArmingOptionsEnum;

                // Two stored flags map onto three choices: child-armed plus attempt gives
                // HardForce, child-armed alone gives Manual, and neither gives None. Attempt
                // without child-armed has no choice of its own and shows as None.
                if (CanArmOnlyIfChildAreasArmed)
                {
                    if (AttemptToArmChildAreasWhenArming)
                    {
                        childAreaArmingOptionsEnum = ParentArmingTypes.HardForce;
                    }
                    else
                    {
                        childAreaArmingOptionsEnum = ParentArmingTypes.Manual;
                    }
                }
                else
                {
                    childAreaArmingOptionsEnum = ParentArmingTypes.None;
                }

                return ParentArmingOptions.ConvertToString(childAreaArmingOptionsEnum);
            }
            set
            {
                ParentArmingTypes childAreaArmingOptionsEnum = ParentArmingOptions.ConvertFromString(value);
               // A string that converts to none of the three choices leaves both flags unchanged,
               // but the passcode rules are still applied.
               if (childAreaArmingOptionsEnum == ParentArmingTypes.HardForce)
                {
                    CanArmOnlyIfChildAreasArmed = true;
                    AttemptToArmChildAreasWhenArming = true;
                }
                else if (childAreaArmingOptionsEnum == ParentArmingTypes.Manual)
                {
                    CanArmOnlyIfChildAreasArmed = true;
                    AttemptToArmChildAreasWhenArming = false;
                }
                else if (childAreaArmingOptionsEnum == ParentArmingTypes.None)
                {
                    CanArmOnlyIfChildAreasArmed = false;
                    AttemptToArmChildAreasWhenArming = false;
                }
               SetRequirePasscodeForDisarmingRules();
            }
        }

        /// <summary>
        /// Area Type of the Level2 area
        /// </summary>
        /// <value>The type of the area.</value>
        [Browsable(false)]
        public virtual AreaParentTypes AreaType
        {
            get { return m_AreaType; }
            set 
            { 
                // Nothing happens when the value is unchanged, so reapplying the same type never
                // resets the arming flags below.
                if(value != m_AreaType)
                {
                    // With no panel, the value comes from a file and is stored as is. The
                    // dependent flags are not recomputed, so the values loaded from the file stay
                    // in place.
                    if (Panel != null)
                    {
                        // An area that is no parent cannot have children, so switching to None is
                        // refused while children exist. Nothing is changed before the throw.
                        if (value == AreaParentTypes.None && ContainedAreaList.Count > 0)
                        {
                            throw new ApplicationException("Invalid setting - area has children areas");
                        }

                        m_AreaType = value;

                        // if area is master or none then you cannot have child areas
                        AttemptToArmChildAreasWhenArming = false;

                        // if area type is shared or door then it cannot be user armed
                        if (m_AreaType == AreaParentTypes.Shared || m_AreaType == AreaParentTypes.PassThruDoor)
                        {
                            UserArmable = false;
                            CanArmOnlyIfChildAreasArmed = false;
                        }
                        else
                        {
                            CanArmOnlyIfChildAreasArmed = true;
                        }
                    }
                    else
                    {
                        // The value is being set from the XML file
                        m_AreaType = value;
                    }
                    SetRequirePasscodeForDisarmingRules(); 
                 }
            }
        }

        /// <summary>
        /// Area Type String of the Level2 area
        /// </summary>
        [SortedPropertyAttribute(8), TypeConverter(typeof(AreaParentConverter)), PropertyFeel(PropertyFeels.List), XmlIgnore]
        public virtual string AreaTypeString
        {
            get
            {
                return AreaParentOptions.ConvertToString(AreaType);
            }
            set
            {
                AreaType = AreaParentOptions.ConvertFromString(value);
            }
        }

        /// <summary>
        /// Add an area to the current area
        /// </summary>
        /// <param name="area"></param>
        public virtual void AddArea(Level2Area area)
        {
            // The check is on this area, the parent. Adding to an area that is no parent throws
            // even when the area passed in is null.
            if (CanHaveChildren)
            {
                if (area != null && !m_ContainedAreaList.Contains(area))
                {
                    if (m_Logger.IsInfoEnabled)
                    {
                        m_Logger.InfoFormat("Adding area {0} ({1}) to area {2} ({3})", area.Name, area.SIID, this.Name, this.SIID);
                    }
                    
                    m_ContainedAreaList.Add(area);
                    // Setting ParentArea calls back into AddArea, and the Contains check makes
                    // that second call do nothing.
                    area.ParentArea = this;
                    // A child that already requires a passcode has its passcode rules applied
                    // again once it has a parent.
                    if(area.RequirePasscodeForDisarming)
                    {
                        area.SetRequirePasscodeForDisarmingRules();
                    }
                }
            }
            else
            {
                throw new ApplicationException("Area is not allowed to have children");
            }
        }
        
        /// <summary>
        /// Remove an area from their current parent
        /// </summary>
        /// <param name="area"></param>
        public virtual void RemoveArea(Level2Area area)
        {
            if (area != null && m_ContainedAreaList.Contains(area))
            {
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.InfoFormat("Removing area {0} ({1}) from area {2} ({3})", area.Name, area.SIID, this.Name, this.SIID);
                }
                
                m_ContainedAreaList.Remove(area);
                // Clearing ParentArea calls back into RemoveArea, and the Contains check makes
                // that call do nothing.
                area.ParentArea = null;
            }
        }

        /// <summary>
        /// Does the area have children areas.
        /// </summary>
        [Browsable(false), XmlIgnore]
        public override bool CanHaveChildren => AreaType != AreaParentTypes.None;

        [PropertyFeel(PropertyFeels.Checkbox), PropertyValueDisplayedAs("", ""), PropertyLook(typeof(PropertyCheckboxLook))]
        public override bool UserArmable
        {
            get
            {
                // Shared and pass-through door areas are forced to not user-armable, and the
                // stored field is overwritten when the value is read.
                if (this.m_AreaType == AreaParentTypes.Shared || this.m_AreaType == AreaParentTypes.PassThruDoor)
                {
                    if (this.m_UserArmable)
                    {
                        this.m_UserArmable = false;
                    }
                }
                var userArmable = this.m_UserArmable;
                // The returned value can be false while the stored field stays true, when an
                // armable CALDELIO arming unit is present and the area either lacks a smart key or
                // holds a block lock.
                if (AreaContainsArmableCaldelioArmingUnit() && ValmemexSession.CurrentPanel != null &&
                    !ValmemexSession.CurrentPanel.IsAreaContainsStamrtkey(this))
                {
                    userArmable = false;
                }

                if (AreaContainsArmableCaldelioArmingUnit() && ValmemexSession.CurrentPanel != null &&
                    ValmemexSession.CurrentPanel.IsAreaContainsBlocklock(this)) //BK product block does not support arming
                {
                    userArmable = false;
                }

                return userArmable;
            }
            set
            { 
                m_UserArmable = value; 
            }
        }

        #region Methods
        /// <summary>
        /// Routine to remove the area from the panel
        /// </summary>
        public override void Destroy()
        {
            base.Destroy();

            if (m_ParentArea != null)
            {
                m_ParentArea.RemoveArea(this);
            }

            if (Panel != null)
            {
                Panel.RemoveArea(this);
            }

            // Now destroy the relationship between devices (i.e. keypad) and this area
            foreach (SystemKeypadDevice scopingKeypad in new List<SystemKeypadDevice>(ScopingControlCenterList))
            {
                scopingKeypad.RemoveAreaFromScope(this);
            }

        }

        internal override void AfterDeserialize(MapSecurityPanel panel)
        {
            base.AfterDeserialize(panel);
            
            // Links are rebuilt from the SIIDs saved in the file. An SIID that is not found is
            // logged and skipped, so the list may come out shorter than the saved one.
            foreach (string areaSiid in m_ContainedAreaListSiids)
            {
                Level2Area containedArea = panel.AreaListPP.Find(delegate(Level2Area area) { return area.SIID == areaSiid; });
                if (containedArea != null)
                {
                    m_ContainedAreaList.Add(containedArea);
                }
                else if (m_Logger.IsErrorEnabled)
                {
                    m_Logger.ErrorFormat("Contained Level2Area '{0}' was not found", areaSiid);
                }
            }

            if (!string.IsNullOrEmpty(m_ParentAreaSiid))
            {
                // The field is set directly, not through ParentArea, so the parent's child list is
                // not touched here. It relies on the parent's own saved SIID list.
                m_ParentArea = panel.AreaListPP.Find(delegate(Level2Area area) { return area.SIID == m_ParentAreaSiid; });

                if (m_ParentArea == null && m_Logger.IsErrorEnabled)
                {
                    m_Logger.ErrorFormat("Parent Level2Area '{0}' was not found", m_ParentAreaSiid);
                }
            }
        }

        protected override void UnassignDevices()
        {
            base.UnassignDevices();
            // The loop runs backwards because Destroy removes each child from this list through
            // RemoveArea.
            for (int i = ContainedAreaList.Count - 1; i >= 0; i--)
            {
                ContainedAreaList[i].Destroy();
            }   
        }

        /// <summary>
        /// Validate a level 2 area
        /// </summary> 
        /// <returns></returns>
        public override List<ValidationError> Validate()
        {
            List<ValidationError> validationList = base.Validate();

            // A keypad whose local area is this area counts as scope even when no scoping list
            // entry exists.
            Device scopingKeypadDev = Panel.GetConnectedControlCenterList().Find(delegate (Device keypad) { return (keypad as SystemKeypadDevice).LocalArea == this; });
            if (ScopingControlCenterList.Count == 0 && scopingKeypadDev == null)
            {
                validationList.Add(new ValidationError(
                    this, 
                    "ScopingControlCenterListPP", 
                    ValidationErrorCodeTypes.AreaNotInAControlPanelScope, 
                    ValidationErrorLevelTypes.Warning, 
                    ValidationCategoryTypes.Panel));
            }

            if (ContainedAreaList.Count == 0 &&
                DeviceList.Count == 0)
            {
                validationList.Add(new ValidationError(this,
                    ValidationErrorCodeTypes.AreaHasNoDevicesOrChildAreas,
                    ValidationErrorLevelTypes.Warning,
                    ValidationCategoryTypes.Panel));
            }
            
            // VdS checks run only when panel validation is on and the VdS default settings set is
            // chosen.
            if (ValmemexSession.CurrentPanel.VdSPanelValidate && (ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.VdS))
            {
                string VdSInvalidMessage = string.Empty;

                if (!(IsValidVDS("CanArmOnlyIfCpaArmed")))
                {
                    VdSInvalidMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSAreaCanArmOnlyIfCpaArmed), GlobalizedResourceManager.GetString("Level2Area.CanArmOnlyIfCpaArmed.DisplayName"));
                    validationList.Add(new ValidationError(this, "CanArmOnlyIfCpaArmed", VdSInvalidMessage, ValidationErrorCodeTypes.VdSAreaCanArmOnlyIfCpaArmed, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                }
            }

            // This uses the same VdS validation switch, but applies only to the EN 50131 Grade 3
            // settings set.
            if (ValmemexSession.CurrentPanel.VdSPanelValidate && (ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.En50131Grade3))
            {
                string EnGrade3InvalidMessage = string.Empty;

                if (!(IsValidENGrade3("FirstDelayTime")))
                {
                    EnGrade3InvalidMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.EnGrade3FirstDelayTime), GlobalizedResourceManager.GetString("EntryExitDelay.FirstDelayTime.DisplayName"));
                    validationList.Add(new ValidationError(this, "FirstDelayTime", EnGrade3InvalidMessage, ValidationErrorCodeTypes.EnGrade3FirstDelayTime, ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
                }

                if (!(IsValidENGrade3("SecondDelayTime")))
                {
                    EnGrade3InvalidMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.EnGrade3SecondDelayTime), GlobalizedResourceManager.GetString("EntryExitDelay.SecondDelayTime.DisplayName"));
                    validationList.Add(new ValidationError(this, "SecondDelayTime", EnGrade3InvalidMessage, ValidationErrorCodeTypes.EnGrade3SecondDelayTime, ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
                }

                if (!(IsValidENGrade3("ForceArmingWithAlarm")))
                {
                    EnGrade3InvalidMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.EnGrade3ForceArmingWithAlarm), GlobalizedResourceManager.GetString("Level2Area.ForceArmingWithAlarm.DisplayName"));
                    validationList.Add(new ValidationError(this, "ForceArmingWithAlarm", EnGrade3InvalidMessage, ValidationErrorCodeTypes.EnGrade3ForceArmingWithAlarm, ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
                }
            }

            if(m_Logger.IsDebugEnabled)
            {
                m_Logger.DebugFormat("Found {0} Total Errors for {1}", validationList.Count, this);
            }

            return validationList;
        }

        public override bool IsValid(string propertyName)
        {
            bool isvalid = false;

            if (propertyName == "ScopingControlCenterListPP")
            {
                isvalid = (ScopingControlCenterList.Count > 0);
            }

            if (propertyName == "ContainedAreaListPP" || propertyName == "DeviceListPP")
            {
                isvalid = (ContainedAreaList.Count > 0 || DeviceList.Count > 0);
            }

            if (propertyName == "NameSentToPanel")
            {
                isvalid = SystemKeypadDevice.WillFitOnKeypadScreen(this.NameSentToPanel);
            }

            if (propertyName == "RequirePasscodeForDisarming")
            {
                isvalid = UserArmable || !RequirePasscodeForDisarming;
            }

            if (propertyName == "BlockingTimeModel")
            {
                isvalid = true;
                // The blocking-time model is flagged only for a master area set to HardForce. It
                // fails when nothing can arm the area: it is not user-armable, has no arming
                // device, and has no keyswitch set to arm or disarm with it.
                if (BlockingTimeModel != null && AreaType == AreaParentTypes.Master && ChildAreaArmingOptions == ParentArmingOptions.ConvertToString(ParentArmingTypes.HardForce)) // parent area && setting to "HardForce" will arm subareas automatically
                {
                    if (!UserArmable && !AnyArmingDeviceInArea(this) && !AnyKeyswitchConfiguredWithArmDisarmWithArea(this))
                    {
                        isvalid = false;
                    }
                }
            }
            return isvalid;
        }

        public override bool IsValidENGrade3(string propertyName)
        {
            bool validResult = true;

            // The base result applies only to property names not handled below.
            validResult = base.IsValidENGrade3(propertyName);

            if (propertyName.Equals("FirstDelayTime"))
            {
                // Entry delays must fall between 30 and 45, inclusive at both ends; for example 30
                // and 45 pass, while 29 and 46 fail.
                validResult = (this.EntryDelay.FirstDelayTime >= 30 && this.EntryDelay.FirstDelayTime <= 45) ? true : false;
            }
            else if (propertyName.Equals("SecondDelayTime"))
            {
                validResult = (this.EntryDelay.SecondDelayTime >= 30 && this.EntryDelay.SecondDelayTime <= 45) ? true : false;
            }
            else if (propertyName.Equals("ForceArmingWithAlarm"))
            {
                validResult = !(this.m_ForceArmingWithAlarm);
            }

            return validResult;
        }

        public override bool IsValidVDS(string propertyName)
        {
            bool validResult = true;
            validResult = base.IsValidVDS(propertyName);
            if (propertyName.Equals("CanArmOnlyIfCpaArmed"))
            {
                validResult = this.m_CanArmOnlyIfCpaArmed;
            }
            else if (propertyName.Equals("TimeForAutomaticArming"))
            {
                // Automatic arming time must be zero, except for shared and pass-through door
                // areas, which keep the base result.
                if ((this.m_AreaType != AreaParentTypes.Shared) && (this.m_AreaType != AreaParentTypes.PassThruDoor))
                {
                    validResult = (this.TimeForAutomaticArming == 0) ? true : false;
                }
            }
            else if (propertyName.Equals("UserArmable"))
            {
                validResult = !(this.UserArmable);
            }

            return validResult; 
        }

        /// <summary>
        /// Is the area going to alarm when security is being armed.
        /// </summary>
        /// <returns>True - yes, False - no</returns>
        public virtual bool WillBeAutoArmed()
        {
            bool rtnValue = false;
            if (ParentArea != null)
            {
                // An area is auto-armed when its parent arms children itself, or when it is a
                // shared or pass-through door area that has children.
                rtnValue = ParentArea.AttemptToArmChildAreasWhenArming;
            }

            if (!rtnValue)
            {
                if (this.AreaType == AreaParentTypes.Shared || this.AreaType == AreaParentTypes.PassThruDoor)
                {
                    if (ContainedAreaList.Count > 0)
                    {
                        rtnValue = true;
                    }
                }
            }
            return rtnValue;
        }

        /// <summary>
        /// Is the area going to alarm when security is being disarmed.
        /// </summary>
        /// <returns>True - yes, False - no</returns>
        public virtual bool WillBeAutoDisarmed()
        {
            bool rtnValue = false;
            // This check is always true here; auto-disarm depends only on the area type and
            // whether there are children.
            if (!rtnValue)
            {
                if (this.AreaType == AreaParentTypes.Shared || this.AreaType == AreaParentTypes.PassThruDoor)
                {
                    if (ContainedAreaList.Count > 0)
                    {
                        rtnValue = true;
                    }
                }
            }
            return rtnValue;
        }


        #region Methods
        protected void SetRequirePasscodeforDisarmingRulesL2Area()
        {
            if (this != null)
            {
                Level2Area thisArea = this as Level2Area;

                // This applies only when the current panel's control panel area requires a
                // passcode. Turning on CPA disarm then forces a passcode here, and it is never
                // cleared.
                if (ValmemexSession.CurrentPanel != null && ValmemexSession.CurrentPanel.ControlPanelArea != null &&
                    ValmemexSession.CurrentPanel.ControlPanelArea.RequirePasscodeForDisarming)
                {
                    //If you set one of these true, disarm control panel supervisory
                    if (thisArea.AttemptToDisarmCpaWhenDisarming || thisArea.CanDisarmOnlyIfCpaDisarmed)
                    {
                        thisArea.RequirePasscodeForDisarming = true;
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
