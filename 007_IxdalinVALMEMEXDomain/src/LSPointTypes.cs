/*
 * Models a configurable point type on a security panel: a base type, four yes/no flags, four
 * generic trigger settings, up to twelve logical state triggers and the point devices that use it.
 * The twelve trigger slots and LogicalStateTriggerList are two views of the same triggers. The
 * list is built lazily from the slots, and assigning the list refills the slots in order. Devices
 * are linked both ways through AddPointDevice and RemovePointDevice. XML deserialization only
 * stores device GUIDs, so AfterDeserialize must then run with the owning panel to resolve them
 * into devices. Copy and paste go through ICopyPaste, and Validate reports trigger errors only for
 * custom types.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using log4net;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Reflection;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Type used by Addressible points to indicate the trigger of a physical alarm input.
    /// </summary>
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public class LSPointTypes : DomainObject, ICopyPaste, IValidatable
    {
        #region members
        /// <summary>
        /// Marks a user-created point type; the copy constructor always sets it, and Validate
        /// checks triggers only when it is true.
        /// </summary>
        protected bool m_Custom = false;
        /// <summary>
        /// These defaults are what the parameterless constructor leaves in place, and what Copy
        /// starts from before ObjectCopy.Copy fills the clone.
        /// </summary>
        private LSBaseNameTypes m_LSBaseNameTypes = LSBaseNameTypes.IntrusionBypassable;
        private YesNoTypes m_ByPass = YesNoTypes.No;
        private YesNoTypes m_ReadyToArm = YesNoTypes.No;
        private YesNoTypes m_Latch = YesNoTypes.No;
        private YesNoTypes m_Retrigger = YesNoTypes.No;
        /// <summary>
        /// Owning panel; while it is null the Name setter skips its reserved and duplicate name
        /// checks, and AfterDeserialize sets it.
        /// </summary>
        private MapSecurityPanel m_Panel;
        private int m_Id;
        /// <summary>
        /// Each of the four generic trigger settings has an enum property that is persisted and a
        /// string property that converts through GenricTriggerOptions.
        /// </summary>
        private GenricTriggerTypes m_MonitorNotUserControlTrigger = GenricTriggerTypes.None;
        private GenricTriggerTypes m_MonitorUserControlTrigger = GenricTriggerTypes.None;
        private GenricTriggerTypes m_LDInactivityTrigger = GenricTriggerTypes.None;
        private GenricTriggerTypes m_UnvacatedPremiseTrigger = GenricTriggerTypes.None;

        // Logical State Triggers
        private CLogicalStateTrigger m_LTrigger1 = null;
        private CLogicalStateTrigger m_LTrigger2 = null;
        private CLogicalStateTrigger m_LTrigger3 = null;
        private CLogicalStateTrigger m_LTrigger4 = null;
        private CLogicalStateTrigger m_LTrigger5 = null;
        private CLogicalStateTrigger m_LTrigger6 = null;
        private CLogicalStateTrigger m_LTrigger7 = null;
        private CLogicalStateTrigger m_LTrigger8 = null;
        private CLogicalStateTrigger m_LTrigger9 = null;
        private CLogicalStateTrigger m_LTrigger10 = null;
        private CLogicalStateTrigger m_LTrigger11 = null;
        private CLogicalStateTrigger m_LTrigger12 = null;
        /// <summary>
        /// Backing field for Name; the three-argument constructor writes it directly, so that path
        /// bypasses the reserved and duplicate name checks.
        /// </summary>
        protected string m_Name = string.Empty;

        /// <summary>
        /// Cached ordered view of the non-null trigger slots; it is rebuilt from the slots only
        /// while it is empty, so once filled it does not pick up slots assigned later.
        /// </summary>
        private IList<CLogicalStateTrigger> m_LogicalStateTriggerList = new List<CLogicalStateTrigger>();
        /// <summary>
        /// Devices currently using this point type; each one added through AddPointDevice points
        /// back here via its PointTypeString.
        /// </summary>
        private IList<PointDevice> m_PointDeviceList = new List<PointDevice>();
        /// <summary>
        /// Device GUIDs read from XML; they are held here until AfterDeserialize resolves them
        /// against the panel's devices.
        /// </summary>
        private List<Guid> m_PointDeviceListGuids = new List<Guid>();

        #endregion
        #region constructors
        /// <summary>
        /// Leaves every field at its default: IntrusionBypassable, all flags No, all generic
        /// triggers None, empty name, no panel and no triggers.
        /// </summary>
        public LSPointTypes()
        {
        }
        /// <summary>
        /// Writes the fields directly rather than through the properties, so no name validation
        /// runs even when a panel is given. Paste finds this constructor by its argument types.
        /// </summary>
        public LSPointTypes(LSBaseNameTypes LSBaseNameTypes, string name, MapSecurityPanel panel)
        {
            m_LSBaseNameTypes = LSBaseNameTypes;
            m_Name = name;
            m_Panel = panel;
        }
        /// <summary>
        /// Builds a custom copy of lsp under a new name. Name is assigned before Panel, so m_Panel
        /// is still null and the setter's reserved and duplicate name checks do not run here. Id,
        /// the device list and the cached trigger list are not copied: the new object starts with
        /// no devices, and its trigger list is built later from the cloned slots.
        /// </summary>
        public LSPointTypes(LSPointTypes lsp, string sName)
        {
            this.Name = sName;
            this.LSBaseName = lsp.LSBaseName;
            this.Panel = lsp.Panel;
            this.ByPass = lsp.ByPass;
            this.ReadyToArm = lsp.ReadyToArm;
            this.Latch = lsp.Latch;
            this.Retriggerable = lsp.Retriggerable;
            // Any copy made through this constructor counts as custom, whatever lsp.Custom was.
            this.Custom = true;
            this.TriggerLDInactivity = lsp.TriggerLDInactivity;
            this.TriggerMonitorNotUserControl = lsp.TriggerMonitorNotUserControl;
            this.TriggerUnvacatedPremise = lsp.TriggerUnvacatedPremise;
            this.TriggerMonitorUserControl = lsp.TriggerMonitorUserControl;

            // Each present trigger is cloned rather than shared, and the clone's owner is set to
            // the new object, so the source's triggers keep their own owner; empty slots stay
            // null.
            if (lsp.LTrigger1 != null)
            {
                LTrigger1 = new CLogicalStateTrigger(lsp.LTrigger1);
                LTrigger1.BelongToPointTypes = this;
            }
            if (lsp.LTrigger2 != null)
            {
                LTrigger2 = new CLogicalStateTrigger(lsp.LTrigger2);
                LTrigger2.BelongToPointTypes = this;
            }
            if (lsp.LTrigger3 != null)
            {
                LTrigger3 = new CLogicalStateTrigger(lsp.LTrigger3);
                LTrigger3.BelongToPointTypes = this;
            }
            if (lsp.LTrigger4 != null)
            {
                LTrigger4 = new CLogicalStateTrigger(lsp.LTrigger4);
                LTrigger4.BelongToPointTypes = this;
            }
            if (lsp.LTrigger5 != null)
            {
                LTrigger5 = new CLogicalStateTrigger(lsp.LTrigger5);
                LTrigger5.BelongToPointTypes = this;
            }
            if (lsp.LTrigger6 != null)
            {
                LTrigger6 = new CLogicalStateTrigger(lsp.LTrigger6);
                LTrigger6.BelongToPointTypes = this;
            }
            if (lsp.LTrigger7 != null)
            {
                LTrigger7 = new CLogicalStateTrigger(lsp.LTrigger7);
                LTrigger7.BelongToPointTypes = this;
            }
            if (lsp.LTrigger8 != null)
            {
                LTrigger8 = new CLogicalStateTrigger(lsp.LTrigger8);
                LTrigger8.BelongToPointTypes = this;
            }
            if (lsp.LTrigger9 != null)
            {
                LTrigger9 = new CLogicalStateTrigger(lsp.LTrigger9);
                LTrigger9.BelongToPointTypes = this;
            }
            if (lsp.LTrigger10 != null)
            {
                LTrigger10 = new CLogicalStateTrigger(lsp.LTrigger10);
                LTrigger10.BelongToPointTypes = this;
            }
            if (lsp.LTrigger11 != null)
            {
                LTrigger11 = new CLogicalStateTrigger(lsp.LTrigger11);
                LTrigger11.BelongToPointTypes = this;
            }
            if (lsp.LTrigger12 != null)
            {
                LTrigger12 = new CLogicalStateTrigger(lsp.LTrigger12);
                LTrigger12.BelongToPointTypes = this;
            }

        }
        #endregion

        #region ICopyPaste Members
        /// <summary>
        /// Destroy does nothing, so disposing through ICopyPaste leaves the object unchanged.
        /// </summary>
        void ICopyPaste.Dispose()
        {
            Destroy();
        }

        bool ICopyPaste.CanBeCopied()
        {
            return true;
        }

        bool ICopyPaste.CanBePasted()
        {
            return true;
        }

        /// <summary>
        /// Creates an instance of the runtime type, allowing a non-public parameterless
        /// constructor, so subclasses copy as themselves. Panel is assigned again after
        /// ObjectCopy.Copy so the clone belongs to the same panel as the source.
        /// </summary>
        ICopyPaste ICopyPaste.Copy()
        {
            LSPointTypes clone = Activator.CreateInstance(this.GetType(), true) as LSPointTypes;
            ObjectCopy.Copy(this, clone);
            clone.Panel = this.Panel;

            return clone;
        }

        ICopyPaste ICopyPaste.Paste()
        {
            // Make a copy and return it            
            LSPointTypes clone = Activator.CreateInstance(this.GetType(), LSBaseNameTypes.IntrusionBypassable, string.Empty, Panel) as LSPointTypes;
            // The intermediate clone has the runtime type and is built through the three-argument
            // constructor with an empty name and the same panel; it serves only as the source for
            // the copy constructor.
            ObjectCopy.Copy(this, clone);
            // The result is a plain LSPointTypes, marked custom, whose cloned triggers are owned
            // by it, with a fresh Guid so it does not share identity with the source. Because the
            // copy constructor sets Name before Panel, the pasted name is not checked for
            // duplicates here.
            return new LSPointTypes(clone, clone.Name) { Guid = Guid.NewGuid() };
        }
        #endregion
        #region IValidatable Members
        /// <summary>
        /// Starts with no prior errors, so every problem found is returned.
        /// </summary>
        public virtual List<ValidationError> Validate()
        {
            return Validate(new List<ValidationError>());
        }

        /// <summary>
        /// Returns only newly found errors: existingErrors is read to skip duplicates, but it is
        /// neither modified nor included in the result.
        /// </summary>
        public virtual List<ValidationError> Validate(List<ValidationError> existingErrors)
        {
            List<ValidationError> validationErrorList = new List<ValidationError>();
            string error = null;
            ValidationError newError = null;

            // Check to see if the triggers contain InternalSystemTrouble
            if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType < PanelFirmwareVersionType.Version_18 &&
                ValmemexSession.Connected && Custom)
            {
                // Runs only when the session's current panel has firmware older than Version_18,
                // the session is connected and this type is custom; otherwise the result is empty.
                // It iterates over a copy of the trigger list.
                foreach (CLogicalStateTrigger cLogicalState in LogicalStateTriggerListPP)
                {
                    // The responses are tested in the order armed, disarmed, IParmed, and the
                    // else-if chain reports at most one error per trigger. For example, a trigger
                    // with InternalSystemTrouble on both armed and disarmed yields only the armed
                    // error.
                    if (cLogicalState.ArmedResponse == TriggerTypes.InternalSystemTrouble)
                    {
                        error = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.InternalSystemDeviceTroubleTriggerNotAllowed),
                                                GlobalizedResourceManager.GetString("CLogicalStateTrigger.ArmedResponseString.DisplayName"),
                                                GlobalizedResourceManager.GetString("TriggerTypes.InternalSystemTrouble"));
                        // The error's property name is the slot name from GetTriggerName, for
                        // example LTrigger3 for the trigger in the third slot.
                        newError = new ValidationError(this, this.GetTriggerName(cLogicalState), error, ValidationErrorCodeTypes.InternalSystemDeviceTroubleTriggerNotAllowed, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                        // An error counts as already known when its property name, error code and
                        // category all match an entry in existingErrors; message text and level
                        // are not compared.
                        if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                        {
                            validationErrorList.Add(newError);
                        }
                    }
                    else if (cLogicalState.DisarmedResponse == TriggerTypes.InternalSystemTrouble)
                    {
                        error = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.InternalSystemDeviceTroubleTriggerNotAllowed),
                                                GlobalizedResourceManager.GetString("CLogicalStateTrigger.DisarmedResponseString.DisplayName"),
                                                GlobalizedResourceManager.GetString("TriggerTypes.InternalSystemTrouble"));
                        newError = new ValidationError(this, this.GetTriggerName(cLogicalState), error, ValidationErrorCodeTypes.InternalSystemDeviceTroubleTriggerNotAllowed, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                        if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                        {
                            validationErrorList.Add(newError);
                        }
                    }
                    else if (cLogicalState.IParmedResponse == TriggerTypes.InternalSystemTrouble)
                    {
                        error = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.InternalSystemDeviceTroubleTriggerNotAllowed),
                                                GlobalizedResourceManager.GetString("CLogicalStateTrigger.IParmedResponseString.DisplayName"),
                                                GlobalizedResourceManager.GetString("TriggerTypes.InternalSystemTrouble"));
                        newError = new ValidationError(this, this.GetTriggerName(cLogicalState), error, ValidationErrorCodeTypes.InternalSystemDeviceTroubleTriggerNotAllowed, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel);
                        if (!existingErrors.Exists(ve => ve.PropertyName == newError.PropertyName && ve.ErrorCode == newError.ErrorCode && ve.Category == newError.Category))
                        {
                            validationErrorList.Add(newError);
                        }
                    }
                }
            }

            return validationErrorList;
        }

        /// <summary>
        /// Maps a trigger to the name of the first slot, checked from 1 to 12, whose trigger it
        /// Equals; a trigger in no slot gets LTrigger1. tr must not be null, because Equals is
        /// called on it.
        /// </summary>
        public virtual string GetTriggerName(CLogicalStateTrigger tr)
        {
            string name = null;
            if (tr.Equals(LTrigger1))
                name = "LTrigger1";
            else if (tr.Equals(LTrigger2))
                name = "LTrigger2";
            else if (tr.Equals(LTrigger3))
                name = "LTrigger3";
            else if (tr.Equals(LTrigger4))
                name = "LTrigger4";
            else if (tr.Equals(LTrigger5))
                name = "LTrigger5";
            else if (tr.Equals(LTrigger6))
                name = "LTrigger6";
            else if (tr.Equals(LTrigger7))
                name = "LTrigger7";
            else if (tr.Equals(LTrigger8))
                name = "LTrigger8";
            else if (tr.Equals(LTrigger9))
                name = "LTrigger9";
            else if (tr.Equals(LTrigger10))
                name = "LTrigger10";
            else if (tr.Equals(LTrigger11))
                name = "LTrigger11";
            else if (tr.Equals(LTrigger12))
                name = "LTrigger12";
            else
                name = "LTrigger1"; // This should not happen
            return name;
        }
        /// <summary>
        /// This type declares no per-property rules, so every property name passes; the VDS and
        /// ENGrade3 variants below are virtual and also accept everything here.
        /// </summary>
        public bool IsValid(string propertyName)
        {
            return true;
        }

        public virtual bool IsValidVDS(string propertyName)
        {
            return true;
        }

        public virtual bool IsValidENGrade3(string propertyName)
        {
            return true;
        }

        public virtual List<ValidationError> ValidateUniqueName()
        {
            return ValidateUniqueName(new List<ValidationError>());
        }

        /// <summary>
        /// No uniqueness errors are produced here; the Name setter enforces uniqueness by throwing
        /// instead.
        /// </summary>
        public virtual List<ValidationError> ValidateUniqueName(List<ValidationError> existingErrors)
        {
            return new List<ValidationError>();
        }

        public virtual bool IsValidUniqueName(string name)
        {
            return true;
        }
        #endregion

        #region properties
        /// <summary>
        /// Database ID.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// Enum value kept for persistence; LSBaseNameString is the read-only localized text shown
        /// in the grid.
        /// </summary>
        [Browsable(false)]
        public virtual LSBaseNameTypes LSBaseName
        {
            get { return m_LSBaseNameTypes; }
            set { m_LSBaseNameTypes = value; }
        }

        [Browsable(true)]
        public virtual string LSBaseNameString
        {
            get
            {
                return LSBaseNameOptions.ConvertToString(m_LSBaseNameTypes);
            }
        }

        /// <summary>
        /// The attribute declares a length of 1 to 40 and two excluded characters; the setter
        /// itself checks only reserved and duplicate names.
        /// </summary>
        [PropertyValidator(typeof(PropertyValidatorStringMinMaxLength), 1, 40, new char[] { '\"', '@' })]
        public virtual string Name
        {
            get { return m_Name; }
            set
            {
                // Assigning the current value again, compared case-sensitively, skips all checks.
                // Changing only the case, such as Front to front, still runs them.
                if (m_Name != value)
                {
                    if (m_Panel != null)
                    {
                        // Verify that name is unique
                        List<string> stdPointTypeNames = new List<string>(new[] { "Standard", "NotBypassable", "Bolt", "NB_Bolt", "Holdup", "Duress", "24-Hour", "NB_24-Hour", "Tamper",
                                                               "ArmingDevice", "CALDELIO_Loop", "CALDELIO_AuxPower", "BusDevice", "Power", "MonitoredPower", "PowerACFail", "MonPowerACFail", 
                                                               "Printer", "Communicator", "Output", "Trouble", "B_Trouble", "B_Trbl_NoLatch", "NoLatch", "Latchable" });
                        // Reserved names are compared ignoring case: setting standard or TAMPER
                        // throws with the localized StdPointTypeNameUsedError text and leaves the
                        // name unchanged.
                        if (stdPointTypeNames.Exists(name => name.Equals(value, StringComparison.OrdinalIgnoreCase)))
                        {
                            throw new ApplicationException(string.Format(GlobalizedResourceManager.GetString("StdPointTypeNameUsedError"), value));
                        }

                        // Another point type on the same panel with the same name, ignoring case,
                        // makes the setter throw. ReferenceEquals excludes this object, so
                        // changing only the case of its own name passes.
                        if (m_Panel.PointTypesListPP.Exists(pt => !ReferenceEquals(pt, this) && pt.Name.Equals(value, StringComparison.OrdinalIgnoreCase)))
                        {
                            throw new ApplicationException(string.Format(GlobalizedResourceManager.GetString("DuplicateNameErrorText"), value));
                        }
                    }
                    // Reached only when neither check threw, or when there is no panel to check
                    // against.
                    m_Name = value;
                }
            }
        }

        [Browsable(false)]
        public virtual System.Boolean Custom
        {
            get { return m_Custom; }
            set { m_Custom = value; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public virtual MapSecurityPanel Panel
        {
            get { return m_Panel; }
            set { m_Panel = value; }
        }

        [Browsable(false)]
        public virtual YesNoTypes ByPass
        {
            get { return m_ByPass; }
            set { m_ByPass = value; }
        }

        /// <summary>
        /// Grid text for ByPass, converted through YesNoOptions. The Latch, Retriggerable and
        /// ReadyToArm string properties below follow the same pattern, and of these four only
        /// ReadyToArmString is not marked read-only.
        /// </summary>
        [TypeConverter(typeof(YesNoConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        [ReadOnly(true)]
        public virtual string ByPassString
        {
            get { return YesNoOptions.ConvertToString(m_ByPass); }
            set { m_ByPass = YesNoOptions.ConvertFromString(value); }
        }

        [Browsable(false)]
        public virtual YesNoTypes Latch
        {
            get { return m_Latch; }
            set { m_Latch = value; }
        }

        [TypeConverter(typeof(YesNoConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        [ReadOnly(true)]
        public virtual string LatchString
        {
            get { return YesNoOptions.ConvertToString(m_Latch); }
            set { m_Latch = YesNoOptions.ConvertFromString(value); }
        }

        [Browsable(false)]
        public virtual YesNoTypes Retriggerable
        {
            get { return m_Retrigger; }
            set { m_Retrigger = value; }
        }

        [TypeConverter(typeof(YesNoConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        [ReadOnly(true)]
        [Browsable(false)]

        public virtual string RetriggerableString
        {
            get { return YesNoOptions.ConvertToString(m_Retrigger); }
            set { m_Retrigger = YesNoOptions.ConvertFromString(value); }
        }

        [Browsable(false)]
        public virtual YesNoTypes ReadyToArm
        {
            get { return m_ReadyToArm; }
            set { m_ReadyToArm = value; }
        }

        [TypeConverter(typeof(YesNoConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string ReadyToArmString
        {
            get { return YesNoOptions.ConvertToString(m_ReadyToArm); }
            set { m_ReadyToArm = YesNoOptions.ConvertFromString(value); }
        }

        [Browsable(false)]
        public virtual GenricTriggerTypes TriggerMonitorNotUserControl
        {
            get { return m_MonitorNotUserControlTrigger; }
            set { m_MonitorNotUserControlTrigger = value; }
        }

        /// <summary>
        /// String view of the generic trigger for the grid; the setter parses through
        /// GenricTriggerOptions. This property is XmlIgnore, so the enum property is the one
        /// persisted.
        /// </summary>
        [XmlIgnore]
        public virtual string TriggerMonitorNotUserControlString
        {
            get { return GenricTriggerOptions.ConvertToString(m_MonitorNotUserControlTrigger); }
            set { m_MonitorNotUserControlTrigger = GenricTriggerOptions.ConvertFromString(value); }
        }

        [Browsable(false)]
        public virtual GenricTriggerTypes TriggerMonitorUserControl
        {
            get { return m_MonitorUserControlTrigger; }
            set { m_MonitorUserControlTrigger = value; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public virtual string TriggerMonitorUserControlString
        {
            get { return GenricTriggerOptions.ConvertToString(m_MonitorUserControlTrigger); }
            set { m_MonitorUserControlTrigger = GenricTriggerOptions.ConvertFromString(value); }
        }

        [Browsable(false)]
        public virtual GenricTriggerTypes TriggerLDInactivity
        {
            get { return m_LDInactivityTrigger; }
            set { m_LDInactivityTrigger = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public virtual string TriggerLDInactivityString
        {
            get { return GenricTriggerOptions.ConvertToString(m_LDInactivityTrigger); }
            set { m_LDInactivityTrigger = GenricTriggerOptions.ConvertFromString(value); }
        }

        [Browsable(false)]
        public virtual GenricTriggerTypes TriggerUnvacatedPremise
        {
            get { return m_UnvacatedPremiseTrigger; }
            set { m_UnvacatedPremiseTrigger = value; }
        }

        [XmlIgnore]
        public virtual string TriggerUnvacatedPremiseString
        {
            get { return GenricTriggerOptions.ConvertToString(m_UnvacatedPremiseTrigger); }
            set { m_UnvacatedPremiseTrigger = GenricTriggerOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Each slot setter also makes this object the trigger's owner, so assigning a trigger
        /// taken from another point type moves its owner here. Setting a slot to null leaves the
        /// previous trigger's owner as it was.
        /// </summary>
        public virtual CLogicalStateTrigger LTrigger1
        {
            get { return m_LTrigger1; }
            set
            {
                m_LTrigger1 = value;
                if (m_LTrigger1 != null)
                {
                    m_LTrigger1.BelongToPointTypes = this;
                }

            }
        }

        public virtual CLogicalStateTrigger LTrigger2
        {
            get { return m_LTrigger2; }
            set
            {
                m_LTrigger2 = value;
                if (m_LTrigger2 != null)
                {
                    m_LTrigger2.BelongToPointTypes = this;
                }
            }
        }

        public virtual CLogicalStateTrigger LTrigger3
        {
            get { return m_LTrigger3; }
            set
            {
                m_LTrigger3 = value;
                if (m_LTrigger3 != null)
                {
                    m_LTrigger3.BelongToPointTypes = this;
                }
            }
        }

        public virtual CLogicalStateTrigger LTrigger4
        {
            get { return m_LTrigger4; }
            set
            {
                m_LTrigger4 = value;
                if (m_LTrigger4 != null)
                {
                    m_LTrigger4.BelongToPointTypes = this;
                }
            }
        }

        public virtual CLogicalStateTrigger LTrigger5
        {
            get { return m_LTrigger5; }
            set
            {
                m_LTrigger5 = value;
                if (m_LTrigger5 != null)
                {
                    m_LTrigger5.BelongToPointTypes = this;
                }
            }
        }

        public virtual CLogicalStateTrigger LTrigger6
        {
            get { return m_LTrigger6; }
            set
            {
                m_LTrigger6 = value;
                if (m_LTrigger6 != null)
                {
                    m_LTrigger6.BelongToPointTypes = this;
                }
            }
        }

        public virtual CLogicalStateTrigger LTrigger7
        {
            get { return m_LTrigger7; }
            set
            {
                m_LTrigger7 = value;
                if (m_LTrigger7 != null)
                {
                    m_LTrigger7.BelongToPointTypes = this;
                }
            }
        }

        public virtual CLogicalStateTrigger LTrigger8
        {
            get { return m_LTrigger8; }
            set
            {
                m_LTrigger8 = value;
                if (m_LTrigger8 != null)
                {
                    m_LTrigger8.BelongToPointTypes = this;
                }
            }
        }

        public virtual CLogicalStateTrigger LTrigger9
        {
            get { return m_LTrigger9; }
            set
            {
                m_LTrigger9 = value;
                if (m_LTrigger9 != null)
                {
                    m_LTrigger9.BelongToPointTypes = this;
                }
            }
        }

        public virtual CLogicalStateTrigger LTrigger10
        {
            get { return m_LTrigger10; }
            set
            {
                m_LTrigger10 = value;
                if (m_LTrigger10 != null)
                {
                    m_LTrigger10.BelongToPointTypes = this;
                }
            }
        }

        public virtual CLogicalStateTrigger LTrigger11
        {
            get { return m_LTrigger11; }
            set
            {
                m_LTrigger11 = value;
                if (m_LTrigger11 != null)
                {
                    m_LTrigger11.BelongToPointTypes = this;
                }
            }
        }

        public virtual CLogicalStateTrigger LTrigger12
        {
            get { return m_LTrigger12; }
            set
            {
                m_LTrigger12 = value;
                if (m_LTrigger12 != null)
                {
                    m_LTrigger12.BelongToPointTypes = this;
                }
            }
        }

        // Used for data transfer
        [Browsable(false)]
        [XmlIgnore]
        public virtual IList<CLogicalStateTrigger> LogicalStateTriggerList
        {
            // Lazily fills the cached list from the non-null slots in slot order, but only when
            // the list exists and is empty. Example: with slots 1, 4 and 7 set, the first read
            // returns those three triggers in that order, and later reads return the same list
            // object.
            get
            {
                if (m_LogicalStateTriggerList != null && m_LogicalStateTriggerList.Count == 0)
                {
                    if (LTrigger1 != null)
                    { m_LogicalStateTriggerList.Add(LTrigger1); }
                    if (LTrigger2 != null)
                    { m_LogicalStateTriggerList.Add(LTrigger2); }
                    if (LTrigger3 != null)
                    { m_LogicalStateTriggerList.Add(LTrigger3); }
                    if (LTrigger4 != null)
                    { m_LogicalStateTriggerList.Add(LTrigger4); }
                    if (LTrigger5 != null)
                    { m_LogicalStateTriggerList.Add(LTrigger5); }
                    if (LTrigger6 != null)
                    { m_LogicalStateTriggerList.Add(LTrigger6); }
                    if (LTrigger7 != null)
                    { m_LogicalStateTriggerList.Add(LTrigger7); }
                    if (LTrigger8 != null)
                    { m_LogicalStateTriggerList.Add(LTrigger8); }
                    if (LTrigger9 != null)
                    { m_LogicalStateTriggerList.Add(LTrigger9); }
                    if (LTrigger10 != null)
                    { m_LogicalStateTriggerList.Add(LTrigger10); }
                    if (LTrigger11 != null)
                    { m_LogicalStateTriggerList.Add(LTrigger11); }
                    if (LTrigger12 != null)
                    { m_LogicalStateTriggerList.Add(LTrigger12); }
                }

                return m_LogicalStateTriggerList;
            }
            // Replaces the list and redistributes it into the slots: all twelve slots are cleared,
            // then each entry takes the next empty slot, so a list of three fills LTrigger1 to
            // LTrigger3. Entries beyond the twelfth stay in the list but get no slot. Assigning
            // null stores null and leaves the slots as they were.
            set
            {
                m_LogicalStateTriggerList = value;
                if (value != null)
                {
                    LTrigger1 = null;
                    LTrigger2 = null;
                    LTrigger3 = null;
                    LTrigger4 = null;
                    LTrigger5 = null;
                    LTrigger6 = null;
                    LTrigger7 = null;
                    LTrigger8 = null;
                    LTrigger9 = null;
                    LTrigger10 = null;
                    LTrigger11 = null;
                    LTrigger12 = null;
                    foreach (CLogicalStateTrigger trigger in m_LogicalStateTriggerList)
                    {
                        if (LTrigger1 == null)
                        { LTrigger1 = trigger; }
                        else if (LTrigger2 == null)
                        { LTrigger2 = trigger; }
                        else if (LTrigger3 == null)
                        { LTrigger3 = trigger; }
                        else if (LTrigger4 == null)
                        { LTrigger4 = trigger; }
                        else if (LTrigger5 == null)
                        { LTrigger5 = trigger; }
                        else if (LTrigger6 == null)
                        { LTrigger6 = trigger; }
                        else if (LTrigger7 == null)
                        { LTrigger7 = trigger; }
                        else if (LTrigger8 == null)
                        { LTrigger8 = trigger; }
                        else if (LTrigger9 == null)
                        { LTrigger9 = trigger; }
                        else if (LTrigger10 == null)
                        { LTrigger10 = trigger; }
                        else if (LTrigger11 == null)
                        { LTrigger11 = trigger; }
                        else if (LTrigger12 == null)
                        { LTrigger12 = trigger; }
                    }
                }
            }
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual List<CLogicalStateTrigger> LogicalStateTriggerListPP
        {
            // Returns a new list on each call, so callers such as Validate can iterate while the
            // underlying list changes; edits to the copy do not affect this object.
            get
            {
                return new List<CLogicalStateTrigger>(LogicalStateTriggerList);
            }
        }

        /// <summary>
        /// Assigning this list directly bypasses AddPointDevice, so devices set this way are not
        /// linked back to this type.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual IList<PointDevice> PointDeviceList
        {
            get
            {
                return m_PointDeviceList;
            }
            set
            {
                m_PointDeviceList = value;
            }
        }

        /// <summary>
        /// Adds a device once and points its PointTypeString back at this type. Null devices and
        /// devices already in the list are ignored, so repeated calls do not relink them.
        /// </summary>
        public virtual void AddPointDevice(PointDevice pt)
        {
            if (pt != null)
            {
                if (!m_PointDeviceList.Contains(pt))
                {
                    m_PointDeviceList.Add(pt);
                    pt.PointTypeString = this;
                }
            }
        }

        /// <summary>
        /// Unlinks the device only if it is in the list, clearing its PointTypeString; a device
        /// that is not in the list keeps its current type.
        /// </summary>
        public virtual void RemovePointDevice(PointDevice pt)
        {
            if (pt != null)
            {
                if (m_PointDeviceList.Contains(pt))
                {
                    m_PointDeviceList.Remove(pt);
                    pt.PointTypeString = null;
                }
            }
        }

        [Browsable(false)]
        [XmlArrayItem("LSPoint")]
        [XmlArray("LSPoints")]
        public virtual Guid[] PointDeviceListGuids
        {
            // Serialized as an LSPoints array of LSPoint elements. The getter derives the GUIDs
            // from the live device list, while the setter only stores them for AfterDeserialize,
            // so a read right after a set returns the current devices' GUIDs, not the assigned
            // ones.
            get
            {
                List<Guid> guidList = new List<Guid>();
                foreach (PointDevice pd in PointDeviceList)
                {
                    guidList.Add(pd.Guid);
                }
                return guidList.ToArray();
            }

            set
            {
                m_PointDeviceListGuids = new List<Guid>(value);
            }
        }

        /// <summary>
        /// Must run after XML deserialization with the owning panel. It sets the panel, then for
        /// each stored GUID finds the matching device in the panel's device list and links it in
        /// both directions. Devices are appended without checking whether they are already present.
        /// </summary>
        internal virtual void AfterDeserialize(MapSecurityPanel panel)
        {
            m_Panel = panel;
            foreach (Guid pointGuid in m_PointDeviceListGuids)
            {
                Device d = panel.DeviceListPP.Find(device => device.Guid == pointGuid);
                if (d != null)
                {
                    PointDevice pd = d as PointDevice;
                    m_PointDeviceList.Add(pd);
                    // Upgraded is true only while PointTypeString is assigned and is reset to
                    // false right after.
                    pd.Upgraded = true;
                    pd.PointTypeString = this;
                    pd.Upgraded = false;
                }
                else
                {
                    // A GUID with no matching device is skipped and logged at error level when
                    // that level is enabled; the remaining GUIDs are still processed.
                    if (m_Logger.IsErrorEnabled)
                    {
                        m_Logger.ErrorFormat("Point Device '{0}' was not found", pointGuid);
                    }
                }
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Returns the name, so grids and lists display the point type by its name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
        public void Destroy()
        {
            // no unmanaged resource to free, or no other resources that need to be disposed, just overriding the function definition
        }
        #endregion

        /// <summary>
        /// A single logger for the class, named after its declaring type; AfterDeserialize uses it.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
