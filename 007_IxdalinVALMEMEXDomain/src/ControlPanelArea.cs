/*
 * Models the panel-wide area: an Area with settings for how its arming and disarming relate to all
 * other areas, and whether it may disarm while a system summary alarm is pending. Each enum
 * setting is kept in a field and exposed in two ways. One is an enum property hidden from the
 * grid, and the other is an XmlIgnore string property that converts through an Options class for
 * the grid's list editor. Entry and exit delays are pinned to zero and child areas are refused.
 * Validation adds a scope warning to the base results and, under VdS settings, info entries whose
 * conditions come from IsValidVDS.
 */
using System;
using System.Collections.Generic;
using VisualHint.SmartPropertyGrid;
using System.ComponentModel;
using Ixdalin.Utilities.Reflection;
using System.Reflection;
using log4net;
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Defines the ControlPanelArea class.
    /// </summary>
    public class ControlPanelArea : Area
    {
        #region Fields.

        /// <summary>
        /// Has no initializer, so it starts at the enum's default value and is later changed only
        /// through the property or its string wrapper.
        /// </summary>
        private CpaDisarmIfPendingAlarmTypes m_AllowDisarmIfPendingSystemSummaryAlarm;
        /// <summary>
        /// One logger is shared by all instances, keyed to the declaring type that reflection
        /// finds.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        private CpaToAllAreaDisarmingRelationshipTypes m_CpaToAllAreaDisarmingRelationship;
        private bool m_AutoDisarmWhenAllAreasDisarmed;
        /// <summary>
        /// Starts as Manual, so the arming setter's check runs only once a non-Manual value is
        /// first assigned.
        /// </summary>
        private CpaToAllAreaArmingRelationshipTypes m_CpaToAllAreaArmingRelationship = CpaToAllAreaArmingRelationshipTypes.Manual;

        #endregion Fields.
        #region Constructors

        /// <summary>
        /// Used by the XmlSerializer to deserialize the Map file.
        /// Do not use.
        /// </summary>
        protected ControlPanelArea() { }

        /// <summary>
        /// Defines the ControlPanelArea Constructor.
        /// </summary>
        public ControlPanelArea(string name, MapSecurityPanel panel)
            : base(panel)
        {
            // The base constructor receives the panel first, so Panel is already set when
            // GenerateNewAreaSiid reads this area.
            m_Name = name;
            SIID = Panel.GenerateNewAreaSiid(this);
            // Written to the field directly, so the read-only AreaReportingNumber override starts
            // at 1.
            m_AreaReportingNumber = 1;
        }

        #endregion Constructors

        
        #region Properties.
        /// <summary>
        /// Defines the AllowDisarmIfPendingSystemSummaryAlarm property.
        /// </summary>
        [Browsable(false)]
        public virtual CpaDisarmIfPendingAlarmTypes AllowDisarmIfPendingSystemSummaryAlarm
        {
            get { return m_AllowDisarmIfPendingSystemSummaryAlarm; }
            set { m_AllowDisarmIfPendingSystemSummaryAlarm = value; }
        }

        /// <summary>
        /// Defines the AllowDisarmIfPendingSystemSummaryAlarm String property.
        /// </summary>
        [SortedProperty(4)]
        [TypeConverter(typeof(CpaDisarmIfPendingAlarmConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual String AllowDisarmIfPendingSystemSummaryAlarmString
        {
            // Reads the field rather than the property, so overrides of
            // AllowDisarmIfPendingSystemSummaryAlarm are bypassed for display.
            get { return CpaDisarmIfPendingAlarmOptions.ConvertToString(m_AllowDisarmIfPendingSystemSummaryAlarm); }
            set { m_AllowDisarmIfPendingSystemSummaryAlarm = CpaDisarmIfPendingAlarmOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Defines the CpaToAllAreaArmRelationship property.
        /// Cpa To All Area Arm Relationship represents the behavior when armed/disarmed.
        /// </summary>
        [Browsable(false)]
        public virtual CpaToAllAreaArmingRelationshipTypes CpaToAllAreaArmRelationship
        {
            get { return m_CpaToAllAreaArmingRelationship; }
            set
            {
                // The check runs only when the area is attached to a panel and the value actually
                // changes, so reassigning the current value logs nothing.
                if ((Panel != null) && (value != m_CpaToAllAreaArmingRelationship))                    
                {
                    // Logs an error when a non-Manual value is set while some area on the panel
                    // auto-arms through this area; the check does not block the assignment.
                    if ((value != CpaToAllAreaArmingRelationshipTypes.Manual) && IsAutoArmedByArea())
                    {
                        if (m_Logger.IsErrorEnabled)
                        {
                            m_Logger.ErrorFormat("Setting Cpa To All Area Arming Relationship to Manual even though CPA is auto-armed by an area");
                        }
                    }
                }
                // The new value is stored in every case, so the logging above never changes the
                // outcome.
                m_CpaToAllAreaArmingRelationship = value;
            }
        }

        /// <summary>
        /// Defines the CpaToAllArea Arm Relationship String property.
        /// </summary>
        [Browsable(false)]
        [TypeConverter(typeof(CpaToAllAreaArmingRelationshipConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual String CpaToAllAreaArmRelationshipString
        {
            // Goes through the virtual property in both directions, so the setter's logging also
            // runs for values chosen in the grid.
            get { return CpaToAllAreaArmingRelationshipOptions.ConvertToString(CpaToAllAreaArmRelationship); }
            set { CpaToAllAreaArmRelationship = CpaToAllAreaArmingRelationshipOptions.ConvertFromString(value); }
        }


        /// <summary>
        /// Defines the CpaToAllAreaDisarmRelationship property.
        /// Cpa To All Area Disarm Relationship represents the behavior when armed/disarmed.
        /// </summary>
        [Browsable(false)]
        public virtual CpaToAllAreaDisarmingRelationshipTypes CpaToAllAreaDisarmRelationship
        {
            get { return m_CpaToAllAreaDisarmingRelationship; }
            set
            {
                // Unlike the arming setter, this check runs even when the value is unchanged, as
                // long as the value is non-Manual and a panel is set.
                if ((Panel != null) && (value != CpaToAllAreaDisarmingRelationshipTypes.Manual))                    
                {
                    if ((value != CpaToAllAreaDisarmingRelationshipTypes.Manual) && IsAutoDisarmedByArea())
                    {
                        if (m_Logger.IsErrorEnabled)
                        {
                            m_Logger.ErrorFormat("Setting Cpa To All Area Disarming Relationship to Manual even though CPA is auto-disarmed by an area");
                        }
                    }
                }
                // As with arming, the value is stored whether or not the error was logged.
                m_CpaToAllAreaDisarmingRelationship = value;
            }
        }
        /// <summary>
        /// Defines the CpaToAllAreaDisarm Relationship String property.
        /// </summary>
        [TypeConverter(typeof(CpaToAllAreaDisarmingRelationshipConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual String CpaToAllAreaDisarmRelationshipString
        {
            get { return CpaToAllAreaDisarmingRelationshipOptions.ConvertToString(CpaToAllAreaDisarmRelationship); }
            set { CpaToAllAreaDisarmRelationship = CpaToAllAreaDisarmingRelationshipOptions.ConvertFromString(value); }
        }


        /// <summary>
        /// Defines the AutoDisarmWhenAllAreasDisarmed property.
        /// </summary>
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new string[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool AutoDisarmWhenAllAreasDisarmed
        {
            get { return m_AutoDisarmWhenAllAreasDisarmed; }
            set { m_AutoDisarmWhenAllAreasDisarmed = value; }
        }

        #region Read Only Properties.

        /// <summary>
        /// Defines the CanHaveChildren property.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public override bool CanHaveChildren
        {
            // A panel-wide area never has child areas, whatever the base class allows.
            get { return false; }
        }

        /// <summary>
        /// Defines the VisibleString property.
        /// </summary>
        [ReadOnly(true)]
        [XmlIgnore]
        public override System.String VisibleString
        {
            get
            {
                // Overridden only to add ReadOnly and XmlIgnore; the value still comes from the
                // base.
                return base.VisibleString;
            }
            set
            {
                base.VisibleString = value;
            }
        }


        #endregion Read Only Properties.

        #region Properties hidden from the UI.

        /// <summary>
        /// Defines the EntryDelay property.
        /// </summary>
        [Browsable(false)]
        public override EntryExitDelay EntryDelay
        {
            // A fresh zero delay is returned on every read, and the empty setter drops any
            // assigned value, so deserialized or grid input cannot change it.
            get { return new EntryExitDelay(0,0); }
            set { }
        }

        /// <summary>
        /// Defines the ExitDelay property.
        /// </summary>
        [Browsable(false)]
        public override EntryExitDelay ExitDelay
        {
            get { return new EntryExitDelay(0,0); }
            set { }
        }

        #endregion Properties hidden from the UI.

        /// <summary>
        /// Defines the AreaReportingNumber.
        /// </summary>
        [ReadOnly(true)]
        [XmlIgnore]
        public override Int32 AreaReportingNumber
        {
            get
            {
                // Passes through to the base; the override exists so the number is read-only in
                // the grid and left out of XML.
                return base.AreaReportingNumber;
            }
            set
            {
                base.AreaReportingNumber = value;
            }
        }
        #endregion// Properties.

        #region Methods.

        /// <summary>
        /// Defines the Validate method.
        /// </summary>
        public override List<ValidationError> Validate()
        {
            // Starts from the base errors and appends to that same list.
            List<ValidationError> validationErrors = base.Validate();

            // See if any keypads reference this area.
            Device keypad = Panel.GetConnectedControlCenterList().Find(
                delegate(Device keypadIn) { return ((SystemKeypadDevice)keypadIn).LocalArea == this; });
            // Warns only when no control center scopes this area and no connected keypad uses it
            // as its local area, for example an empty scoping list and keypads whose local area is
            // another Level2Area.
            if (ScopingControlCenterList.Count == 0 && keypad == null)
            {
                validationErrors.Add(new ValidationError(this, "ScopingControlCenterListPP",
                    ValidationErrorCodeTypes.AreaNotInAControlPanelScope,
                    ValidationErrorLevelTypes.Warning, ValidationCategoryTypes.Panel));
            }

            // The VdS checks run only when the current session panel asks for VdS validation and
            // also uses the VdS default settings set.
            if (  ValmemexSession.CurrentPanel.VdSPanelValidate && ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.VdS )
            {
                string result = string.Empty;

                if ( !IsValidVDS("AllowDisarmIfPendingSystemSummaryAlarmString"))
                {
                   // Builds the message from the localized error text, filled with the property's
                   // display name and the expected value, No.
                   result = String.Format(ValidationErrorCodeOptions.ConvertToString(
                        ValidationErrorCodeTypes.VdSCpaAllowDisarmIfPendingSystemSummaryAlarm),
                        GlobalizedResourceManager.GetString("ControlPanelArea.AllowDisarmIfPendingSystemSummaryAlarmString.DisplayName"),
                        GlobalizedResourceManager.GetString("YesNoTypes.No"));
                    validationErrors.Add(new ValidationError(this, "AllowDisarmIfPendingSystemSummaryAlarmString", result,
                        ValidationErrorCodeTypes.VdSCpaAllowDisarmIfPendingSystemSummaryAlarm,
                        ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
               }

               // Applies the same pattern to the disarm relationship, with Manual as the expected
               // value.
               if ( !IsValidVDS("CpaToAllAreaDisarmRelationshipString"))
               {
                   result = String.Format(ValidationErrorCodeOptions.ConvertToString(
                        ValidationErrorCodeTypes.VdSCpaToAllAreaDisarmRelationship),
                        GlobalizedResourceManager.GetString("ControlPanelArea.CpaToAllAreaDisarmRelationshipString.DisplayName"),
                        GlobalizedResourceManager.GetString("CpaToAllAreaDisarmingRelationshipTypes.Manual"));
                    validationErrors.Add(new ValidationError(this, "CpaToAllAreaDisarmRelationshipString", result,
                        ValidationErrorCodeTypes.VdSCpaToAllAreaDisarmRelationship,
                        ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
               }
            }

            return validationErrors;
        }
        /// <summary>
        /// Defines the IsValid property.
        /// </summary>
        public override Boolean IsValid(String propertyName)
        {
            // Each named property branch overwrites this value, and the base IsValid is not
            // consulted.
            Boolean valid = false;

            if (propertyName == "NameSentToPanel")
            {
                valid = SystemKeypadDevice.WillFitOnKeypadScreen(NameSentToPanel);
            }

            if ( propertyName == "RequirePasscodeForDisarming")
            {
                // A passcode requirement is accepted only on a user-armable area: not armable with
                // a passcode required gives false, and every other pair gives true.
                valid = (UserArmable || (! RequirePasscodeForDisarming));
            }

           if (propertyName == "BlockingTimeModel")
           {
               valid = true;
               //if the blocking time model is not null then check to see that the area is user-armable or has a device 
               // configured to arm or disarm it.
               if ((BlockingTimeModel != null) && (AutoDisarmWhenAllAreasDisarmed == true) &&
                   (UserArmable == false) &&
                   ((AnyArmingDeviceInArea(this) == false) && (AnyKeyswitchConfiguredWithArmDisarmWithArea(this) == false)))
               {
                   // For example, with a model set, auto-disarm on, not user-armable, and no
                   // arming device or keyswitch tied to this area, the property is flagged.
                   valid = false;             
               }
           }

            return valid;
         }

        #region ENG Methods

        /// <summary>
        /// Validates the Area for the European engineering standard.
        /// </summary>
        /// <returns></returns>
        public override bool IsValidENGrade3(string propertyName)
        {
            // Every property counts as valid under this grade for the panel-wide area.
            return true;
        }

        #endregion// ENG Methods

        #region VDS methods

        /// <summary>
        /// Validates the Area for the Vds engineering standard.
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public override bool IsValidVDS(string propertyName)
        {
           bool result = true;

           // The base result is what returns for any property not named below; each named property
           // replaces it.
           result = base.IsValidVDS( propertyName );

           if (propertyName.Equals("AllowDisarmIfPendingSystemSummaryAlarmString"))
           {
               // Passes only when disarming with a pending alarm is set to No; any other option
               // fails the check and yields a VdS info entry in Validate.
               result = (m_AllowDisarmIfPendingSystemSummaryAlarm == CpaDisarmIfPendingAlarmTypes.No) ? true : false;
           }
           else if (propertyName.Equals("CpaToAllAreaDisarmRelationshipString"))
           {
               result = (m_CpaToAllAreaDisarmingRelationship == CpaToAllAreaDisarmingRelationshipTypes.Manual) ? true : false;
           }
           else if ( propertyName.Equals("TimeForAutomaticArming"))
           {
               // Automatic arming must be off, which is a time of zero.
               result = (TimeForAutomaticArming == 0) ? true : false;
           }
           else if (propertyName.Equals("UserArmable"))
           {
               // Passes only when the area is not user-armable.
               result = ! UserArmable;
           }

            return result;
        }

        #endregion VDS methods


        /// <summary>
        /// Determines whether there are any enabled single ring outputs in this panel.
        /// </summary>
        public override bool SingleRingEnabled()
        {
            bool returnValue = false;
            if (m_Logger.IsInfoEnabled)
            {
                // Logging calls are guarded by level checks, so the messages are built only when
                // that level is on.
                m_Logger.Info("Checking SingleRingEnabled for CPA");
            }
            // Check for Output Functions set on CPA scope
            foreach (Device output in Panel.GetConnectedOutputList())
            {
                // Leaves the loop once a match is found, which also stops any further output
                // logging.
                if (returnValue)
                {
                    break;
                }
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.InfoFormat("Checking for Panel-wide Output functions for output {0}", output.Name);
                }
                // Each connected output is cast to OutputDevice, and it matches if any of its
                // functions is both panel-wide in scope and single-ring enabled.
                if (((OutputDevice)output).OutputFunctions.OutputFunctions.Exists(
                    delegate(OutputFunction of) { return (of.Scope == OutputFunctionScopeTypes.PanelWide) && of.SingleRingEnabled; }))
                {
                    if (m_Logger.IsDebugEnabled)
                    {
                        m_Logger.Debug("Found Panel-wide OutputFunction with SingleRingEnabled");
                    }
                    returnValue = true;
                    break;
                }
            }
            // Resort to the base implementation to check rest of areas
            if (!returnValue)
            {
                // The base check runs only when no panel-wide function matched, so it covers what
                // the output loop did not find.
                returnValue = base.SingleRingEnabled();
            }
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.InfoFormat("SingleRingEnabled is {0} for CPA", returnValue);
            }
            return returnValue;
        }

        /// <summary>
        /// Defines the IsAutoArmedByArea method.
        /// </summary>
        public bool IsAutoArmedByArea()
        {
             // True if any Level2Area either can arm only while this area is armed or tries to arm
             // it when arming; an empty area list gives false.
             return (Panel.AreaListPP.Exists(delegate(Level2Area area)
            { return (area.CanArmOnlyIfCpaArmed || area.AttemptToArmCpaWhenArming); } ));
        } 

        public bool IsAutoDisarmedByArea()
        {
            // The disarming counterpart: true if any area needs this area disarmed first or tries
            // to disarm it, which is the check the disarm relationship setter uses.
            return (Panel.AreaListPP.Exists(delegate(Level2Area area)
           { return (area.CanDisarmOnlyIfCpaDisarmed || area.AttemptToDisarmCpaWhenDisarming); }));
        } 

        #endregion // Methods.
    }
}
