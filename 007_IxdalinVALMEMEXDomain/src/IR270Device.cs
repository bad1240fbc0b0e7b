/*
 * Models an IR270 motion point device on a CALDELIO loop. Each enum setting is paired with a
 * string twin that the property grid shows as a localized dropdown. It has a fixed category, type
 * identifier and loop current, connects straight to CALDELIO ports, and checks its antimask and
 * sensitivity settings against VdS and EN 50131 Grade 3 rules.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
	/// <para>IR270Device is an CALDELIO point type device and inherits from PointDevice.</para>
    /// </summary>
    public class IR270Device : PointDevice, ILSNDevice, ICaldelioMotion, IContainsManagedItems
    {
        /// <summary>
        /// It has no initializer, so it starts at the enum's zero value until defaults or a setter
        /// change it.
        /// </summary>
        private YesNoTypes m_AntimaskLatched;

        protected IR270Device()
            : base()
        {
        }

        public IR270Device(string name, MapSecurityPanel panel)
            : base(name, panel)
        {
        }

        /// <summary>
        /// Hidden from the grid; users edit the string twin below. Hashing keeps this enum and
        /// skips the twin.
        /// </summary>
        [Browsable(false)]
        public virtual IR270SensitivityTypes Sensitivity
        {
            get { return m_Sensitivity; }
            set { m_Sensitivity = value; }
        }

        [TypeConverter(typeof(IR270SensitivityConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string SensitivityString
        {
            // The localized name is built on every read. XmlIgnore means only the enum property is
            // serialized.
            get { return IR270SensitivityOptions.ConvertToString(m_Sensitivity); }
            // Text that does not match a localized name is handled by
            // IR270SensitivityOptions.ConvertFromString.
            set { m_Sensitivity = IR270SensitivityOptions.ConvertFromString(value); }
        }

        [Browsable(false)]
        public virtual IR270AntimaskSensitivityTypes AntimaskSensitivity
        {
            get { return m_AntimaskSensitivity; }
            set { m_AntimaskSensitivity = value; }
        }

        [TypeConverter(typeof(IR270AntimaskSensitivityConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string AntimaskSensitivityString
        {
            get { return IR270AntimaskSensitivityOptions.ConvertToString(m_AntimaskSensitivity); }
            // Same pattern as SensitivityString: the text is converted straight into the enum
            // field.
            set { m_AntimaskSensitivity = IR270AntimaskSensitivityOptions.ConvertFromString(value); }
        }

        [Browsable(false)]
        public virtual YesNoTypes AntimaskLatched
        {
            get { return m_AntimaskLatched; }
            set { m_AntimaskLatched = value; }
        }

        [TypeConverter(typeof(YesNoConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string AntimaskLatchedString
        {
            get { return YesNoOptions.ConvertToString(m_AntimaskLatched); }
            // Writes the enum field that both validation methods check.
            set { m_AntimaskLatched = YesNoOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Field initializers run before any base constructor, so defaults loaded later can replace
        /// this value.
        /// </summary>
        private IR270SensitivityTypes m_Sensitivity = IR270SensitivityTypes.Standard;

        private IR270AntimaskSensitivityTypes m_AntimaskSensitivity = IR270AntimaskSensitivityTypes.Standard;

        /// <summary>
        /// Loop current consumption in mA
        /// </summary>
        [ReadOnly(true)]
        public decimal LoopCurrent
        {
            // Always returns the constant; the empty setter discards any assigned value.
            get { return LoopCurrentConsumption; }
            set {  }
        }


        /// <summary>
        /// <para>The CALDELIO device Category</para>
        /// <value>The CALDELIO device category type.</value>
        /// </summary>
        [ReadOnly(true)]
        public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
        {
            // Fixed for every instance of this type.
            get { return CALDELIODeviceCategoryTypes.PIR; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual int ManagedItemCount
        {
            get
            {
                // The count is computed by ManagedItemHelper on each read.
                return ManagedItemHelper.GetManagedItemCount(this);
            }
        }

        [Browsable(false)]
        public override byte DeviceTypeIdentifier
        {
            // A fixed type code for this device class.
            get { return 1; }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override string SIType
        {
            get { return "Point"; }
        }


        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override bool NeedsResetCommand
        {
            get
            {
                // Always true. The name is on DomainObject's hash exclusion list, so this property
                // never affects dirty state.
                return true;
            }
        }
        /// <summary>
        /// On an CALDELIO port the device attaches directly through ConnectToPort and the base routing
        /// is skipped. Any other port type goes through the base class.
        /// </summary>
        public override void ConnectTo(Port port)
        {
            // If we are being connected to an CALDELIO Port, connect us to it
            if (port is CALDELIOPort)
            {
                // The early return keeps base.ConnectTo from running as well, so the device is
                // attached only once.
                ConnectToPort(port);
                return;
            }

            // Not connecting to a CALDELIO Port, so let the base class handle this case
            base.ConnectTo(port);
        }

        public override bool IsValidENGrade3(string propertyName)
        {
            bool validationResult = true;
            validationResult = base.IsValidENGrade3(propertyName);

            // For AntimaskLatchedString the base result is replaced: only Yes passes. Other names
            // keep the base result.
            if (propertyName == "AntimaskLatchedString")
            {
                validationResult = m_AntimaskLatched == YesNoTypes.Yes;
            }

            return validationResult;
        }

        public override bool IsValidVDS(string propertyName)
        {
            bool validationResult = true;
            validationResult = base.IsValidVDS(propertyName);

            // Each named setting has one rule: latched must be Yes, antimask sensitivity must be
            // High, and sensitivity may be anything except RawEnvironment.
            if (propertyName == "AntimaskLatchedString")
            {
                validationResult = m_AntimaskLatched == YesNoTypes.Yes;
            }
            else if (propertyName == "AntimaskSensitivityString")
            {
                validationResult = m_AntimaskSensitivity == (IR270AntimaskSensitivityTypes.High);
            }
            else if (propertyName == "SensitivityString")
            {
                validationResult = m_Sensitivity != IR270SensitivityTypes.RawEnvironment;
            }
            return validationResult;
        }

        public override List<ValidationError> Validate()
        {
            List<ValidationError> retValue = base.Validate();

            // Runs only when panel validation is on and the VdS defaults set is active. Each
            // failed rule adds an Info-level VdS error whose message is formatted with the
            // localized display name and the expected value.
            if (ValmemexSession.CurrentPanel.VdSPanelValidate && ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.VdS)
            {
                string validationMessage = string.Empty;

                if (!IsValidVDS("AntimaskLatchedString"))
                {
                    validationMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSCaldelioWAKDeviceAntimaskLatched), GlobalizedResourceManager.GetString("IR270Device.AntimaskLatchedString.DisplayName"), GlobalizedResourceManager.GetString("YesNoTypes.Yes"));
                    retValue.Add(new ValidationError(this, "AntimaskLatchedString", validationMessage, ValidationErrorCodeTypes.VdSCaldelioWAKDeviceAntimaskLatched, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                }

                if (!IsValidVDS("AntimaskSensitivityString"))
                {
                    validationMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSIR270AntimaskSensitivity), GlobalizedResourceManager.GetString("IR270Device.AntimaskSensitivityString.DisplayName"), GlobalizedResourceManager.GetString("IR270AntimaskSensitivityTypes.High"));
                    retValue.Add(new ValidationError(this, "AntimaskSensitivityString", validationMessage, ValidationErrorCodeTypes.VdSIR270AntimaskSensitivity, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                }

                if (!IsValidVDS("SensitivityString"))
                {
                    // The message argument here is RawEnvironment, the value that is not allowed,
                    // not a required one.
                    validationMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSIR270Sensitivity), GlobalizedResourceManager.GetString("IR270Device.SensitivityString.DisplayName"), GlobalizedResourceManager.GetString("IR270SensitivityTypes.RawEnvironment"));
                    retValue.Add(new ValidationError(this, "SensitivityString", validationMessage, ValidationErrorCodeTypes.VdSIR270Sensitivity, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                }
            }

            // Gated by the same validation flag but for the EN 50131 Grade 3 set. Only the latched
            // setting is checked, with the same code and message as the VdS check but Grade 3
            // level and category.
            if (ValmemexSession.CurrentPanel.VdSPanelValidate && ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.En50131Grade3)
            {
                string validationMessage = string.Empty;

                if (!IsValidENGrade3("AntimaskLatchedString"))
                {
                    validationMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSCaldelioWAKDeviceAntimaskLatched), GlobalizedResourceManager.GetString("IR270Device.AntimaskLatchedString.DisplayName"), GlobalizedResourceManager.GetString("YesNoTypes.Yes"));
                    retValue.Add(new ValidationError(this, "AntimaskLatchedString", validationMessage, ValidationErrorCodeTypes.VdSCaldelioWAKDeviceAntimaskLatched, ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
                }
            }

            return retValue;
        }

        /// <summary>
        /// In mA, per the LoopCurrent summary; LoopCurrent returns it unchanged.
        /// </summary>
        private const decimal LoopCurrentConsumption = 2.2m;
    }
}
