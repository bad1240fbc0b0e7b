using System.Collections.Generic;
using System.Xml.Serialization;
using NHibernate;
using NHibernate.Criterion;
using System.ComponentModel;
using System.Text;

namespace Ixdalin.VALMEMEX.Domain
{
    //*******************************************************************************
    //
    /// <summary>
    /// Class for devices of type EV435
    /// </summary>
    //
    //*******************************************************************************
    public class EV435Device : PointDevice, ILSNDevice, ICaldelioMotion, IContainsManagedItems
    {
        #region Class Constants

        /// <summary>
        /// The loop current consumption of EV435 device.
        /// </summary>
        private const decimal LoopCurrentConsumption = 4.78M;

        #endregion Class Constants

        #region Class Members

        /// <summary>
        /// Internal variable for the Device SENSITIVITY.
        /// </summary>
        private EV435SensitivityTypes m_Sensitivity;

        /// <summary>
        /// Internal variable for the Device ANTIMASK_SENSITIVITY.
        /// </summary>
        private EV435AntimaskSensitivityTypes m_AntimaskSensitivity = EV435AntimaskSensitivityTypes.Standard;

        /// <summary>
        /// Internal variable for the Device ANTIMASK_LATCHED.
        /// </summary>
        private YesNoTypes m_AntimaskLatched;

        #endregion Class Members

        #region Class Construction

        //*******************************************************************************
        //
        /// <summary>
        /// Class constructor
        /// </summary>
        //
        //*******************************************************************************
        protected EV435Device() : base()
        {
        }

        //*******************************************************************************
        //
        /// <summary>
        /// Class constructor
        /// </summary>
        //
        //*******************************************************************************
        public EV435Device(string name, MapSecurityPanel panel) : base(name, panel)
        {
        }

        #endregion Class Construction

        #region Class Properties

        //*******************************************************************************
        //
        /// <summary>
        /// DEVICE.SENSITIVITY
        /// </summary>
        //
        //*******************************************************************************
        [Browsable(false)]
        public virtual EV435SensitivityTypes Sensitivity
        {
            // Raw enum value for persistence. The grid edits it through SensitivityString.
            get { return m_Sensitivity; }
            set
            {
                m_Sensitivity = value;
            }
        }

        //*******************************************************************************
        //
        /// <summary>
        /// DEVICE.SENSITIVITY
        /// </summary>
        //
        //*******************************************************************************
        [TypeConverter(typeof(EV435SensitivityConverter))]
        [VisualHint.SmartPropertyGrid.PropertyFeel("list")]
        [XmlIgnore]
        public virtual string SensitivityString
        {
            // The grid shows this localized string. The setter turns it back into the enum, so
            // only strings known to EV435SensitivityOptions round-trip.
            get { return EV435SensitivityOptions.ConvertToString(m_Sensitivity); }
            set
            {
                m_Sensitivity = EV435SensitivityOptions.ConvertFromString(value);
            }
        }

        //*******************************************************************************
        //
        /// <summary>
        /// DEVICE.ANTIMASK_SENSITIVITY
        /// </summary>
        //
        //*******************************************************************************
        [Browsable(false)]
        public virtual EV435AntimaskSensitivityTypes AntimaskSensitivity
        {
            // Defaults to Standard for new instances.
            get { return m_AntimaskSensitivity; }
            set
            {
                m_AntimaskSensitivity = value;
            }
        }

        //*******************************************************************************
        //
        /// <summary>
        /// DEVICE.ANTIMASK_SENSITIVITY
        /// </summary>
        //
        //*******************************************************************************
        [TypeConverter(typeof(EV435AntimaskSensitivityConverter))]
        [VisualHint.SmartPropertyGrid.PropertyFeel("list")]
        [XmlIgnore]
        public virtual string AntimaskSensitivityString
        {
            // String form for the property grid. It writes straight into the same field as
            // AntimaskSensitivity.
            get { return EV435AntimaskSensitivityOptions.ConvertToString(m_AntimaskSensitivity); }
            set
            {
                m_AntimaskSensitivity = EV435AntimaskSensitivityOptions.ConvertFromString(value);
            }
        }

        //*******************************************************************************
        //
        /// <summary>
        /// Specifies if a Yes/No option for 'Antimask Latched' is available for the device.
        /// </summary>
        //
        //*******************************************************************************
        [Browsable(false)]
        public virtual YesNoTypes AntimaskLatched
        {
            // Persisted enum value. The validation rules below require Yes under both VdS and EN
            // 50131 grade 3.
            get { return m_AntimaskLatched; }
            set
            {
                m_AntimaskLatched = value;
            }
        }

        //*******************************************************************************
        //
        /// <summary>
        /// Specifies if a Yes/No option for 'Antimask Latched' is available for the device.
        /// </summary>
        //
        //*******************************************************************************
        [TypeConverter(typeof(YesNoConverter))]
        [VisualHint.SmartPropertyGrid.PropertyFeel("list")]
        [XmlIgnore]
        public virtual string AntimaskLatchedString
        {
            // This is the property name the validation methods check, so a rename must also update
            // the literal "AntimaskLatchedString" below.
            get { return YesNoOptions.ConvertToString(m_AntimaskLatched); }
            set
            {
                m_AntimaskLatched = YesNoOptions.ConvertFromString(value);
            }
        }

        /// <summary>
        /// The loop current consumption of the device in mA.
        /// </summary>
        [ReadOnly(true)]
        public decimal LoopCurrent
        {
            get
            {
                // A fixed value of 4.78 mA. The setter ignores input, so the value cannot be
                // changed even though the property is public.
                return LoopCurrentConsumption;
            }
            set
            {
            }
        }

        /// <summary>
        /// The CALDELIO device category.
        /// </summary>
        [ReadOnly(true)]
        public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
        {
            // Reported as a PIR category for CALDELIO purposes.
            get { return CALDELIODeviceCategoryTypes.PIR; }
        }

        /// <summary>
        /// Get the number of managed items.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual int ManagedItemCount
        {
            // The count is computed on every read, so it always reflects the current state.
            get { return ManagedItemHelper.GetManagedItemCount(this); }
        }

        /// <summary>
        /// DEVICE_TYPE.IDENTIFIER
        /// </summary>
        //
        //*******************************************************************************
        [Browsable(false)]
        public override byte DeviceTypeIdentifier
        {
            // The same identifier (1) is used by DS935 and DS840. Those classes differ by their
            // own type, not by this value.
            get { return 1; }
        }

        //*******************************************************************************
        //
        /// <summary>
        /// DEVICE_TYPE.SI_TYPE
        /// </summary>
        //
        //*******************************************************************************
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override string SIType
        {
            get { return "Point"; }
        }

        //*******************************************************************************
        //
        /// <summary>
        /// DEVICE_TYPE.NEEDS_RESET_COMMAND
        /// </summary>
        //
        //*******************************************************************************
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override bool NeedsResetCommand
        {
            // Always requires a reset command, unlike DS935, which does not override this.
            get { return true; }
        }

        #endregion Class Properties

        #region Class Methods

        //*******************************************************************************
        //
        /// <summary>
        /// DEVICE.PORT
        /// </summary>
        //
        //*******************************************************************************
        public override void ConnectTo(Port port)
        {
            // On an CALDELIO port the device attaches directly. Any other port type falls back to the
            // base PointDevice behaviour.
            if ((port is CALDELIOPort))
            {
                ConnectToPort(port);
                return;
            }
            base.ConnectTo(port);
        }

        #endregion Class Methods

        #region IValidatable Members

        /// <summary>
        /// Checks whether the given property is valid for VdS.
        /// </summary>
        /// <param name="propertyName"> name of the property which should be validated.</param>
        /// <returns>False or True</returns>
        public override bool IsValidVDS(string propertyName)
        {
            bool valid = true;

            // The base result is overwritten for "AntimaskLatchedString", so only the latch rule
            // decides that property.
            valid = base.IsValidVDS(propertyName);

            // 'Antimask Latched' must be set to YES
            if (propertyName == "AntimaskLatchedString")
                valid = m_AntimaskLatched == YesNoTypes.Yes;

            return valid;
        }

        /// ***************************************************************
        /// <summary>
        /// Checks whether the given property is valid for EN 50131 grade 3.
        /// </summary>
        /// <param name="propertyName">Name of the property which should be validated.</param>
        /// <returns>False or True</returns>
        /// ***************************************************************
        public override bool IsValidENGrade3(string propertyName)
        {
            bool valid = true;

            // As with VdS, the latch rule replaces the base result for this one property.
            valid = base.IsValidENGrade3(propertyName);

            // 'Antimask Latched' must be set to YES
            if (propertyName == "AntimaskLatchedString")
                valid = m_AntimaskLatched == YesNoTypes.Yes;

            return valid;
        }

        /// <summary>
        /// Validate
        /// </summary>
        /// <returns> list of ValidationErrors</returns>
        public override List<ValidationError> Validate()
        {
            // Rules from the base class come first. The latch error is appended at most once.
            List<ValidationError> errorList = base.Validate();

            // Does the 'Antimask Latched' combobox contain a valid value?
            if (ValmemexSession.CurrentPanel.VdSPanelValidate
                && ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.VdS && !IsValidVDS("AntimaskLatchedString"))
            {
                string message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSCaldelioWAKDeviceAntimaskLatched),
                    GlobalizedResourceManager.GetString("EV435Device.AntimaskLatchedString.DisplayName"),
                    GlobalizedResourceManager.GetString("YesNoTypes.Yes"));
                // Under VdS this is reported at Info level.
                errorList.Add(new ValidationError(this, "AntimaskLatchedString", message,
                    ValidationErrorCodeTypes.VdSCaldelioWAKDeviceAntimaskLatched, ValidationErrorLevelTypes.Info,
                    ValidationCategoryTypes.VdS));
            }
            else if (ValmemexSession.CurrentPanel.VdSPanelValidate
                && ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.En50131Grade3 && !IsValidENGrade3("AntimaskLatchedString"))
            {
                // The EN grade 3 error reuses the VdS error code and message text. Only its level
                // and category differ.
                string message = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSCaldelioWAKDeviceAntimaskLatched),
                    GlobalizedResourceManager.GetString("EV435Device.AntimaskLatchedString.DisplayName"),
                    GlobalizedResourceManager.GetString("YesNoTypes.Yes"));
                errorList.Add(new ValidationError(this, "AntimaskLatchedString", message,
                    ValidationErrorCodeTypes.VdSCaldelioWAKDeviceAntimaskLatched, ValidationErrorLevelTypes.En50131Grade3,
                    ValidationCategoryTypes.EN50131Grade3));
            }

            return errorList;
        }

        #endregion IValidatable Members
    }
}
