using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Summary description for CALDELIO ProWA 18K Device.
    /// </summary>
    public class CALDELIOProWA18KDevice : PointDevice, ILSNDevice, IContainsManagedItems, ICaldelioStandardDevice
    {
        /// <summary>
        /// No initializer, so this defaults to the enum's zero value, unlike the other mode fields,
        /// which start at Yes. The VdS and EN Grade 3 checks below flag it unless it is set to Yes.
        /// </summary>
        private YesNoTypes m_AntimaskLatched;

        /// <summary>
        /// Gets or sets the Pro WA sensitivity value.
        /// </summary>
        /// <value></value>
        [Browsable(false)]
        public virtual StdIntrSensitivityTypes Sensitivity
        {
            // The raw enum is hidden from the grid. Users edit it through SensitivityString, which
            // maps to and from the display text.
            get { return this.m_Sensitivity; }
            set { this.m_Sensitivity = value; }
        }
        /// <summary>
        /// Level8 is the default sensitivity a new device gets before the user changes it.
        /// </summary>
        private StdIntrSensitivityTypes m_Sensitivity = StdIntrSensitivityTypes.Level8;

        /// <summary>
        /// Gets or sets the Pro WA sensitivity string value.
        /// </summary>
        /// <value></value>
        [TypeConverter(typeof(StdIntrSensitivityConverter))]
        [PropertyFeelAttribute("list")]
        [XmlIgnore]
        public virtual string SensitivityString
        {
            // This string wrapper is what the property grid shows and edits. It is marked
            // XmlIgnore, so only the enum property Sensitivity is serialized.
            get { return StdIntrSensitivityOptions.ConvertToString(this.Sensitivity); }
            set { this.Sensitivity = StdIntrSensitivityOptions.ConvertFromString(value); }
        }


        /// <summary>
        /// Gets or sets the Pro WA Magnetic switch mode value.
        /// </summary>
        /// <value>The magnetic switch mode.</value>
        [Browsable(false)]
        public virtual YesNoTypes MagneticSwitchMode
        {
            get { return this.m_MagneticSwitchMode; }
            set { this.m_MagneticSwitchMode = value; }
        }

        /// <summary>
        /// New devices start with the magnetic switch enabled.
        /// </summary>
        private YesNoTypes m_MagneticSwitchMode = YesNoTypes.Yes;

        /// <summary>
        /// Gets or sets the Pro WA Microwave Ultrasonic mode value.
        /// </summary>
        /// <value></value>
        [Browsable(false)]
        public virtual YesNoTypes MicrowaveUltrasonicMode
        {
            get { return this.m_MicrowaveUltrasonicMode; }
            set { this.m_MicrowaveUltrasonicMode = value; }
        }

        /// <summary>
        /// New devices start with microwave/ultrasonic enabled.
        /// </summary>
        private YesNoTypes m_MicrowaveUltrasonicMode = YesNoTypes.Yes;

        /// <summary>
        /// Gets or sets the Pro WA PIR mode value.
        /// </summary>
        /// <value></value>
        [Browsable(false)]
        public virtual YesNoTypes PIRMode
        {
            get
            {
                // The getter forces the stored value back to Yes on every read, so PIR mode always
                // reads as Yes. A value written through the setter is overwritten the next time it
                // is read.
                this.m_PIRMode = YesNoTypes.Yes;
                return this.m_PIRMode;
            }
            set { this.m_PIRMode = value; }
        }

        /// <summary>
        /// The initializer matches what the getter forces, so the field is Yes even before the
        /// first read.
        /// </summary>
        private YesNoTypes m_PIRMode = YesNoTypes.Yes;

        /// <summary>
        /// Gets or sets the Pro WA PIR mode string value.
        /// </summary>
        /// <value></value>
        [TypeConverter(typeof(YesNoConverter))]
        [PropertyFeelAttribute("list")]
        [Browsable(false)]
        [XmlIgnore]
        public virtual string PIRModeString
        {
            // This wrapper is hidden from the grid as well. Because PIRMode always reads Yes, it
            // always returns the Yes text.
            get { return YesNoOptions.ConvertToString(this.PIRMode); }
            set { this.PIRMode = YesNoOptions.ConvertFromString(value); }
        }


        /// <summary>
        /// Gets or sets the Pro WA AntimaskMode value.
        /// </summary>
        /// <value></value>
        [Browsable(false)]
        public virtual YesNoTypes AntimaskMode
        {
            get { return this.m_AntimaskMode; }
            set { this.m_AntimaskMode = value; }
        }

        /// <summary>
        /// The default of Yes passes both the VdS and EN Grade 3 antimask-mode checks.
        /// </summary>
        private YesNoTypes m_AntimaskMode = YesNoTypes.Yes;

        /// <summary>
        /// Gets or sets the Pro WA antimask mode string value.
        /// </summary>
        /// <value></value>
        [TypeConverter(typeof(YesNoConverter))]
        [PropertyFeelAttribute("list")]
        [XmlIgnore]
        public virtual string AntimaskModeString
        {
            // The validation errors are keyed by this property name, "AntimaskModeString", so
            // renaming it breaks the links from validation errors.
            get { return YesNoOptions.ConvertToString(this.AntimaskMode); }
            set { this.AntimaskMode = YesNoOptions.ConvertFromString(value); }
        }


        /// <summary>
        /// Gets or sets the Pro WA AntimaskSensitivity value.
        /// </summary>
        /// <value></value>
        [Browsable(false)]
        public virtual StdIntrAntimaskSensitivityTypes AntimaskSensitivity
        {
            get { return this.m_AntimaskSensitivity; }
            set { this.m_AntimaskSensitivity = value; }
        }
        //default value
        private StdIntrAntimaskSensitivityTypes m_AntimaskSensitivity = StdIntrAntimaskSensitivityTypes.Standard;

        /// <summary>
        /// Gets or sets the Pro WA antimask sensitivity string value.
        /// </summary>
        /// <value></value>
        [TypeConverter(typeof(StdIntrAntimaskSensitivityConverter))]
        [PropertyFeelAttribute("list")]
        [XmlIgnore]
        [Browsable(false)]
        public virtual string AntimaskSensitivityString
        {
            // This wrapper is not browsable, so antimask sensitivity is not editable in the grid
            // and keeps its Standard default unless set in code.
            get { return StdIntrAntimaskSensitivityOptions.ConvertToString(this.AntimaskSensitivity); }
            set { this.AntimaskSensitivity = StdIntrAntimaskSensitivityOptions.ConvertFromString(value); }
        }


        /// <summary>
        /// Gets or sets the Pro WA AntimaskLatched value.
        /// </summary>
        /// <value></value>
        [Browsable(false)]
        public virtual YesNoTypes AntimaskLatched
        {
            get { return this.m_AntimaskLatched; }
            set { this.m_AntimaskLatched = value; }
        }

        /// <summary>
        /// Gets or sets the Pro WA antimask latched string value.
        /// </summary>
        /// <value></value>
        [TypeConverter(typeof(YesNoConverter))]
        [PropertyFeelAttribute("list")]
        [XmlIgnore]
        public virtual string AntimaskLatchedString
        {
            // The validation errors are keyed by the name "AntimaskLatchedString". The check
            // passes only when the value is Yes.
            get { return YesNoOptions.ConvertToString(this.AntimaskLatched); }
            set { this.AntimaskLatched = YesNoOptions.ConvertFromString(value); }
        }

        #region Device Overrides

        /// <summary>
        /// Gets a bool indicating if this device needs to receive a reset 
        /// command when it is changed online.  All CALDELIO devices return true.
        /// </summary>
        /// <value></value>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override bool NeedsResetCommand { get { return true; } }

        /// <summary>
        /// Gets the typeidentifier for the device.
        /// </summary>
        [Browsable(false)]
        public override Byte DeviceTypeIdentifier
        {
            // This is a fixed type identifier for this device model and does not depend on the
            // instance.
            get { return 1; }
        }
        #endregion Device Overrides

        #region PointDevice Members

        /// <summary>
        /// Gets or sets the loop current for this device.
        /// Defaults to 4.9 mA.
        /// </summary>
        /// <value>The loop current.</value>
        [Browsable(false)]
        public decimal LoopCurrent
        {
            // This always returns the constant 4.90 mA. The setter discards what it is given, so
            // deserialized or assigned values have no effect.
            get { return LoopCurrentConsumption; }
            set { }
        }
        /// <summary>
        /// Gets or sets the chip current type for the CALDELIO device. Defaults to 
        /// <see cref="CaldelioChipCurrentTypes.ChipCurrentIndex27"/>.
        /// </summary>
        /// <value>The chip current type for the device.</value>
        [Browsable(false)]
        public CaldelioChipCurrentTypes CaldelioChipCurrent
        {
            // The chip current type is fixed to ChipCurrentIndex27. Assignments are ignored.
            get { return CaldelioChipCurrentTypes.ChipCurrentIndex27; }
            set { }
        }
        /// <summary>
        /// Gets or sets the chip current string for the device.
        /// </summary>
        /// <value>The chip current string.</value>
        [ReadOnly(true)]
        [XmlIgnore]
        public virtual string CaldelioChipCurrentString
        {
            // The grid shows this read-only, and it is derived from the fixed CaldelioChipCurrent, so
            // the empty setter only keeps the property writable for binding.
            get { return CaldelioChipCurrentOptions.ConvertToString(this.CaldelioChipCurrent); }
            set { }
        }

        #endregion

        #region ICaldelioDevice Members

        /// <summary>
        /// Gets the CALDELIO device category type of the device. This is used to 
        /// determine the power categories to which this device belongs.
        /// </summary>
        /// <value></value>
        [ReadOnly(true)]
        public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
        {
            // Dual places this device in the dual power category when CALDELIO power categories are
            // worked out.
            get { return CALDELIODeviceCategoryTypes.Dual; }
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="CALDELIOProWA18KDevice"/> class.
        /// </summary>
        protected CALDELIOProWA18KDevice()
            : base()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CALDELIOProWA18KDevice"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="panel">The panel.</param>
        public CALDELIOProWA18KDevice(string name, MapSecurityPanel panel)
            : base(name, panel)
        { }

   
        /// <summary>
        ///  Gets the SIType (Engineering level only)
        /// </summary>
        /// <value>Returns the type as a string</value>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override string SIType
        {
            // This is the fixed SI type name reported for this device.
            get { return "Point"; }
        }

        /// <summary>
        /// Sets the connected port and device connections.
        /// </summary>
        /// <param name="port">The Input/Output to connect this device with.</param>
        public override void ConnectTo(Port port)
        {
            // On an CALDELIO port, the port-level connection in the base class is used. Any other port
            // goes to the general base ConnectTo.
            if (port is CALDELIOPort)
            {
                base.ConnectToPort(port);
            }
            else
            {
                base.ConnectTo(port);
            }
        }


        /// <summary>
        /// Returns whether the named property meets EN 50131 Grade 3. For the two antimask names,
        /// the local Yes check replaces the base result instead of combining with it. Any other
        /// name returns the base result.
        /// </summary>
        public override bool IsValidENGrade3(string propertyName)
        {
            Boolean valid = true;
            valid = base.IsValidENGrade3(propertyName);
            
            // Property names are compared as plain strings, so they must match the grid property
            // names exactly.
            if (propertyName == "AntimaskLatchedString")
            {valid = (m_AntimaskLatched == YesNoTypes.Yes);}
            else if (propertyName == "AntimaskModeString")
            { valid = (this.m_AntimaskMode == YesNoTypes.Yes); }

            return valid;
        }

        /// <summary>
        /// Returns whether the named property meets VdS. The rule is the same as for Grade 3: both
        /// antimask properties must be Yes, and this check replaces the base result for those
        /// names.
        /// </summary>
        public override bool IsValidVDS(string propertyName)
        {
            Boolean valid = true;
            valid = base.IsValidVDS(propertyName);
            
            if (propertyName == "AntimaskModeString")
            { valid = (this.m_AntimaskMode == YesNoTypes.Yes); }
            else if (propertyName == "AntimaskLatchedString")
            {valid = (m_AntimaskLatched == YesNoTypes.Yes);}

            return valid;
        }

        /// <summary>
        /// Validate CALDELIO ProWA specific parameters 
        /// </summary>
        /// <returns></returns>       
        public override List<ValidationError> Validate()
        {
            // Base errors come first, and the device-specific errors are appended to that list.
            List<ValidationError> errors = base.Validate();
            // The VdS checks run only when validation is switched on and the current panel uses
            // the VdS default settings set. With any other settings set, nothing is added here.
            if (ValmemexSession.CurrentPanel.VdSPanelValidate == true && ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.VdS)
            {
                string errorMessage = String.Empty;
                //Check if CALDELIO ProWA18 device's AntimaskModeString is valid.         
                if (this.IsValidVDS("AntimaskModeString") == false)
                {
                    // The message template takes the localized display name of the property and
                    // the localized "Yes" as the required value.
                    errorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSCaldelioWAKDeviceAntimaskMode),
                        GlobalizedResourceManager.GetString("CALDELIOProWA18KDevice.AntimaskModeString.DisplayName"),
                        GlobalizedResourceManager.GetString("YesNoTypes.Yes"));
                    // Under VdS this is reported at Info level in the VdS category.
                    errors.Add(new ValidationError(this, "AntimaskModeString", errorMessage,
                        ValidationErrorCodeTypes.VdSCaldelioWAKDeviceAntimaskMode, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                }
                //Check if CALDELIO ProWA18 devices AntimaskLatchedString is valid.
                if (this.IsValidVDS("AntimaskLatchedString") == false)
                {
                    errorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSCaldelioWAKDeviceAntimaskLatched),
                        GlobalizedResourceManager.GetString("CALDELIOProWA18KDevice.AntimaskLatchedString.DisplayName"),
                        GlobalizedResourceManager.GetString("YesNoTypes.Yes"));
                    errors.Add(new ValidationError(this, "AntimaskLatchedString", errorMessage,
                        ValidationErrorCodeTypes.VdSCaldelioWAKDeviceAntimaskLatched, ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                }
            }
            // This uses the same VdSPanelValidate switch, but for panels whose default settings
            // set is EN 50131 Grade 3. The two conditions exclude each other, so at most one block
            // runs.
            if (ValmemexSession.CurrentPanel.VdSPanelValidate == true && ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.En50131Grade3)
            {
                // ProWA: AL Masking latched in EN Grade 3
                string strEN50131ErrorMessage = String.Empty;
                // Error is active when Antimask latched is NOT set to Yes
                if (this.IsValidENGrade3("AntimaskLatchedString") == false) 
                {
                    // EN Grade 3 reuses the VdS error code and message text, but reports the error
                    // at En50131Grade3 level and in the EN category.
                    strEN50131ErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSCaldelioWAKDeviceAntimaskLatched),
                        GlobalizedResourceManager.GetString("CALDELIOProWA18KDevice.AntimaskLatchedString.DisplayName"),
                        GlobalizedResourceManager.GetString("YesNoTypes.Yes"));
                    errors.Add(new ValidationError(this, "AntimaskLatchedString", strEN50131ErrorMessage,
                        ValidationErrorCodeTypes.VdSCaldelioWAKDeviceAntimaskLatched, ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
                }
                // ProWA: AL Masking in EN Grade 3
                if (IsValidENGrade3("AntimaskModeString") == false)
                {
                    strEN50131ErrorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSCaldelioWAKDeviceAntimaskMode),
                        GlobalizedResourceManager.GetString("CALDELIOProWA18KDevice.AntimaskModeString.DisplayName"),
                        GlobalizedResourceManager.GetString("YesNoTypes.Yes"));
                    errors.Add(new ValidationError(this, "AntimaskModeString", strEN50131ErrorMessage,
                        ValidationErrorCodeTypes.VdSCaldelioWAKDeviceAntimaskMode, ValidationErrorLevelTypes.En50131Grade3, ValidationCategoryTypes.EN50131Grade3));
                }
            }
            // The list may be the unchanged base list when neither standard applies.
            return errors;
        }

        /// <summary>
        /// Gets a value specifying how many items of this device are managed by
        /// its parent device. This is used to determine how many addresses are
        /// necessary in the panel, and Device Identifiers fit into a Peripheral 
        /// Data Block (PDB).
        /// </summary>
        /// <value>The number of items managed by this device.</value>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual int ManagedItemCount
        {
            // The count comes from the shared helper and feeds address allocation and the packing
            // of device identifiers into a PDB.
            get { return ManagedItemHelper.GetManagedItemCount(this); }
        }    
        #region Fields

        /// <summary>
        /// This is the constant returned by LoopCurrent, in mA.
        /// </summary>
        private static readonly decimal LoopCurrentConsumption = 4.90m;
        #endregion Fields
    }
}
