using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// This class represents the property items and behaviors of ProWA-16K detector
    /// Displays serialized values, get and sets respectively
    /// </summary>
    /// <remarks>
    /// Microwave-ultrasonic sensor is used by default instead of magnetic; hence MagneticSwitchMode is not shown.
    /// </remarks>
    public class CALDELIOProWA16KDevice : PointDevice, ILSNDevice, IContainsManagedItems, ICaldelioStandardDevice
    {
        #region Private Members
        /// <summary>
        /// USed to store the sensitivy level details.
        /// </summary>
        private StdIntrSensitivityTypes m_Sensitivity = StdIntrSensitivityTypes.Level8;

        /// <summary>
        /// used to store the Magnetic switch flag
        /// </summary>
        private YesNoTypes m_MagneticSwitchMode = YesNoTypes.Yes;

        /// <summary>
        /// used to store the Microwave UltraSonic flag
        /// </summary>
        private YesNoTypes m_MicrowaveUltrasonicMode = YesNoTypes.Yes;

        /// <summary>
        /// used to store the PIR flag
        /// </summary>
        private YesNoTypes m_PIRMode = YesNoTypes.Yes;

        /// <summary>
        /// used to store the Antimask flag
        /// </summary>
        private YesNoTypes m_AntimaskMode = YesNoTypes.Yes;

        /// <summary>
        /// used to store the antimasksensitivity
        /// </summary>
        private StdIntrAntimaskSensitivityTypes m_AntimaskSensitivity = StdIntrAntimaskSensitivityTypes.Standard;

        /// <summary>
        /// used to store the antimaskLatched
        /// </summary>
        private YesNoTypes m_AntimaskLatched;

        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the CALDELIOProWA16KDevice class for deserialization purpose.
        /// </summary>
        protected CALDELIOProWA16KDevice() { }

        /// <summary>
        /// Initializes a new instance of the CALDELIOProWA16KDevice class.
        /// </summary>
        /// <param name="name">The name of the PIR device</param>
        public CALDELIOProWA16KDevice(string name, MapSecurityPanel panel)
            : base(name, panel)
        {

        }

        #endregion

        #region Sensitivity
        /// <summary>
        /// Get or set the Sensitivity.
        /// </summary>
        [Browsable(false)]
        public virtual StdIntrSensitivityTypes Sensitivity
        {
            // This backing value is hidden from the grid and edited through SensitivityString.
            get { return m_Sensitivity; }
            set
            {
                m_Sensitivity = value;
            }
        }

        [TypeConverter(typeof(StdIntrSensitivityConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string SensitivityString
        {
            get
            {
                // Converts the enum to its display string for the list editor.
                return StdIntrSensitivityOptions.ConvertToString(Sensitivity);
            }
            set
            {
                // The string chosen in the grid is turned back into the enum. What happens with an
                // unknown string depends on the options converter.
                Sensitivity = StdIntrSensitivityOptions.ConvertFromString(value);
            }
        }
        #endregion

        #region MagneticSwitchMode

        /// <summary>
        /// Get or set the MagneticSwitchMode flag
        /// </summary>
        /// <remarks>
        /// Hidden, since only a Microwave/Ultrasonic sensor is used in this device and no magnetic sensor.
        /// </remarks>
        [Browsable(false)]
        public virtual YesNoTypes MagneticSwitchMode
        {
            get { return m_MagneticSwitchMode; }
            set
            {
                m_MagneticSwitchMode = value;
            }
        }

        #endregion

        #region MicrowaveUltrasonicMode

        /// <summary>
        /// Get or set the MicrowaveUltrasonicMode flag
        /// </summary>
        [Browsable(false)]
        public virtual YesNoTypes MicrowaveUltrasonicMode
        {
            // This is hidden and keeps its default of Yes unless it is set in code.
            get { return m_MicrowaveUltrasonicMode; }
            set
            {
                m_MicrowaveUltrasonicMode = value;
            }
        }
        #endregion

        #region PIRMode

        ///<summary>
        ///Get or set the property PIR Mode
        ///</summary>
        [Browsable(false)]
        public virtual YesNoTypes PIRMode
        {
            get { m_PIRMode = YesNoTypes.Yes; return m_PIRMode; }
            set
            {
                m_PIRMode = value;
            }
        }

        /// <summary>
        ///Get or set the PIR Mode String
        /// </summary>
        [TypeConverter(typeof(YesNoConverter))]
        [PropertyFeel("list")]
        [Browsable(false)]
        [XmlIgnore]
        public virtual string PIRModeString
        {
            get
            {
                return YesNoOptions.ConvertToString(PIRMode);
            }
            set
            {
                PIRMode = YesNoOptions.ConvertFromString(value);
            }
        }
        #endregion

        #region AntimaskMode

        /// <summary>
        /// Get or set the AntimaskMode flag
        /// </summary>
        [Browsable(false)]
        public virtual YesNoTypes AntimaskMode
        {
            // The grid edits this value through AntimaskModeString. The validators read the
            // backing field directly.
            get { return m_AntimaskMode; }
            set
            {
                m_AntimaskMode = value;
            }
        }

        /// <summary>
        /// Get or set the AntimaskMode flag as string
        /// </summary>
        [TypeConverter(typeof(YesNoConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string AntimaskModeString
        {
            get
            {
                // Shown as Yes or No. The validators report an error when the value is not Yes.
                return YesNoOptions.ConvertToString(AntimaskMode);
            }
            set
            {
                AntimaskMode = YesNoOptions.ConvertFromString(value);
            }
        }
        #endregion

        #region AntimaskSensitivity

        /// <summary>
        /// Get or set the AntimaskSensitivity
        /// </summary>
        [Browsable(false)]
        public virtual StdIntrAntimaskSensitivityTypes AntimaskSensitivity
        {
            get { return m_AntimaskSensitivity; }
            set
            {
                m_AntimaskSensitivity = value;
            }
        }

        /// <summary>
        /// Get or set the AntimaskSensitivity as string
        /// </summary>
        [Browsable(false)]
        [TypeConverter(typeof(StdIntrAntimaskSensitivityConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string AntimaskSensitivityString
        {
            get
            {
                return StdIntrAntimaskSensitivityOptions.ConvertToString(AntimaskSensitivity);
            }
            set
            {
                AntimaskSensitivity = StdIntrAntimaskSensitivityOptions.ConvertFromString(value);
            }
        }
        #endregion

        #region AntimaskLatched

        /// <summary>
        /// Get or set the AntimaskLatched flag
        /// </summary>
        [Browsable(false)]
        public virtual YesNoTypes AntimaskLatched
        {
            // The default is the first enum value, because the field has no initializer, unlike
            // the other flags.
            get { return m_AntimaskLatched; }
            set
            {
                m_AntimaskLatched = value;
            }
        }

        /// <summary>
        /// Get or set the Antimask Latched value
        /// </summary>
        [TypeConverter(typeof(YesNoConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string AntimaskLatchedString
        {
            get
            {
                return YesNoOptions.ConvertToString(AntimaskLatched);
            }
            set
            {
                AntimaskLatched = YesNoOptions.ConvertFromString(value);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Get the current which detector Pir device serves
        /// </summary>
        [Browsable(false)]
        public decimal LoopCurrent
        {
            get
            {
                // Returns the fixed 4.9 defined near the end of the class.
                return LoopCurrentConsumption;
            }
            // The value is ignored because the current is fixed for this detector.
            set { /* No Action */ }
        }

        [Browsable(false)]
        public CaldelioChipCurrentTypes CaldelioChipCurrent
        {
            // This is a constant. Setting it has no effect.
            get { return CaldelioChipCurrentTypes.ChipCurrentIndex27; }
            set { /* No Action */ }
        }

        /// <summary>
        /// Get the rear caldelio chip current in string format.
        /// </summary>
        [ReadOnly(true)]
        [XmlIgnore]
        public virtual string CaldelioChipCurrentString
        {
            get
            {
                // The displayed string always reflects the same fixed chip current value.
                return CaldelioChipCurrentOptions.ConvertToString(CaldelioChipCurrent);
            }
            set { /* No Action */ }
        }

        /// <summary>
        /// Fixed value returns CALDELIO Device category Pir type
        /// </summary>
        [ReadOnly(true)]
        public CALDELIODeviceCategoryTypes CALDELIODeviceCategory
        {
            // This is a constant. The detector always reports the PIR category.
            get { return CALDELIODeviceCategoryTypes.PIR; }
        }

        /// <summary>
        /// return true if this device requires to be reset after editing
        /// </summary>
        [XmlIgnore]
        public override bool NeedsResetCommand
        {
            // This is always true, so every edit is marked as needing a reset.
            get { return true; }
        }
        #endregion

        #region Methods

        #region Device Authenctication

        /// <summary>
        /// Get type identifier for this device type on the VALMEMEX Serial Interface (Type = 0x01)
        /// </summary>
        [Browsable(false)]
        public override byte DeviceTypeIdentifier
        {
            // This is the fixed type byte on the serial interface. It is always 0x01.
            get { return (byte)0x01; }
        }

        /// <summary>
        /// Gets the Device Type (SI Type) on the Serial Interface
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override string SIType
        {
            // The detector identifies itself as a point on the serial interface.
            get { return "Point"; }
        }

        /// <summary>
        /// Connects this device to the specified Port of another Device.
        /// </summary>
        public override void ConnectTo(Port port)
        {
            // An CALDELIO port takes the logical path, and any other port takes the base physical path.
            if (port is CALDELIOPort)
            {
                // Connecting logical PUs
                ConnectToPort(port);
            }
            else
            {
                // Connecting physical devices
                base.ConnectTo(port);
            }
        }
        #endregion

        #region Validation

        /// <summary>
        /// Validates a single property according to the En50131 Grade 3 category
        /// </summary>
        /// <returns>True if valid False if not valid</returns>
        public override bool IsValidENGrade3(string propertyName)
        {
            bool isValid = true;
            // For the two antimask names checked below, the base result is replaced by the field
            // check. Every other name keeps the base result.
            isValid = base.IsValidENGrade3(propertyName);

            if (propertyName == "AntimaskLatchedString")
            {
                // The property is valid only when the field is Yes.
                isValid = (this.m_AntimaskLatched == YesNoTypes.Yes)  ? true : false;
            }
            else if (propertyName == "AntimaskModeString")
            {
                // Antimask mode is valid only when the field is Yes.
                isValid = (this.m_AntimaskMode == YesNoTypes.Yes) ? true : false;
            }
            return isValid;
        }

        /// <summary>
        /// Validates a single property according to the VdS category
        /// </summary>
        /// <returns>True if valid False if not valid</returns>
        public override bool IsValidVDS(string propertyName)
        {
            bool isValid = true;
            // For the two antimask properties, the base result is replaced by the field check.
            // Every other name returns the base result unchanged.
            isValid = base.IsValidVDS(propertyName);

            if (propertyName == "AntimaskModeString")
            {
                // The property is valid only when antimask mode is Yes.
                isValid = (this.m_AntimaskMode == YesNoTypes.Yes) ? true : false;
            }
            else if (propertyName == "AntimaskLatchedString")
            {
                // The property is valid only when antimask latched is Yes.
                isValid = (this.m_AntimaskLatched == YesNoTypes.Yes) ? true : false;
            }
            return isValid;
        }

        /// <summary>
        /// Performs all the validations checks for the current PU object.
        /// </summary>
        /// <returns>A list of validation errors.</returns>
        public override List<ValidationError> Validate()
        {
            // Starts from the base errors and adds to them, so base findings are never lost.
            List<ValidationError> validationErrorList = base.Validate();
            string validationMessage = string.Empty; // Hold the message for the validation error message of the Device properties

            // Antimask checks run only when the current session panel has VdS validation turned
            // on. This needs ValmemexSession.CurrentPanel to be set.
            if ((ValmemexSession.CurrentPanel.VdSPanelValidate))
            {
                // The panel's default settings set picks the rule set. A set other than VdS or
                // En50131Grade3 adds nothing here.
                if ((ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.VdS))
                {
                    #region VdS

                    // Antimask Mode validation
                    if (!IsValidVDS("AntimaskModeString"))
                    {
                        // Set current property value
                        validationMessage = String.Format(
                                                //VdS - SVDT
                                                ValidationErrorCodeOptions.ConvertToString(
                                                ValidationErrorCodeTypes.VdSCaldelioWAKDeviceAntimaskMode),
                                                GlobalizedResourceManager.GetString("CALDELIOProWA16KDevice.AntimaskModeString.DisplayName"),
                                                GlobalizedResourceManager.GetString("YesNoTypes.Yes"));

                        // Under VdS the error is reported at Info level. The message names the
                        // property and the value Yes.
                        validationErrorList.Add(new ValidationError(
                                            this,
                                            "AntimaskModeString",
                                            validationMessage,
                                            ValidationErrorCodeTypes.VdSCaldelioWAKDeviceAntimaskMode,
                                            ValidationErrorLevelTypes.Info,
                                            ValidationCategoryTypes.VdS // VdS - SVDT
                                           )
                        );
                    }

                    // Antimask latched validation
                    if (!IsValidVDS("AntimaskLatchedString"))
                    {
                        // Set current property value
                        validationMessage = String.Format(
                                                // VdS - SVDT
                                                ValidationErrorCodeOptions.ConvertToString(
                                                ValidationErrorCodeTypes.VdSCaldelioWAKDeviceAntimaskLatched),
                                                GlobalizedResourceManager.GetString("CALDELIOProWA16KDevice.AntimaskLatchedString.DisplayName"),
                                                GlobalizedResourceManager.GetString("YesNoTypes.Yes"));

                        // Uses the same pattern as above for antimask latched, also at Info level
                        // under the VdS category.
                        validationErrorList.Add(new ValidationError(
                                            this,
                                            "AntimaskLatchedString",
                                            validationMessage,
                                            ValidationErrorCodeTypes.VdSCaldelioWAKDeviceAntimaskLatched,
                                            ValidationErrorLevelTypes.Info,
                                            ValidationCategoryTypes.VdS // VdS - SVDT
                                           )
                        );
                    }

                    #endregion
                }

                //VdS - SRT
                else if ((ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.En50131Grade3))
                {
                    #region En50131 Grade3
                    //VdS-SRT
                    string validationMessage1 = string.Empty;

                    // Antimask latched validation
                    if (!IsValidENGrade3("AntimaskLatchedString"))
                    {
                        // Set current property value
                        validationMessage1 = String.Format(
                                                 // VdS-SRT
                                                ValidationErrorCodeOptions.ConvertToString(
                                                ValidationErrorCodeTypes.VdSCaldelioWAKDeviceAntimaskLatched),
                                                GlobalizedResourceManager.GetString("CALDELIOProWA16KDevice.AntimaskLatchedString.DisplayName"),
                                                GlobalizedResourceManager.GetString("YesNoTypes.Yes"));

                        // Under Grade 3 the same error codes are reused, but the level and
                        // category are En50131Grade3.
                        validationErrorList.Add(new ValidationError(
                                            this,
                                            "AntimaskLatchedString",
                                            validationMessage1,
                                            ValidationErrorCodeTypes.VdSCaldelioWAKDeviceAntimaskLatched,
                                            ValidationErrorLevelTypes.En50131Grade3,
                                            ValidationCategoryTypes.EN50131Grade3 // VDS-SRT
                                           )
                                          );
                    }

                    // Antimask Mode validation
                    if (!IsValidENGrade3("AntimaskModeString"))
                    {
                        // Set current property value
                        validationMessage1 = String.Format(
                                        // VDS-SRT
                                        ValidationErrorCodeOptions.ConvertToString(
                                        ValidationErrorCodeTypes.VdSCaldelioWAKDeviceAntimaskMode),
                                        GlobalizedResourceManager.GetString("CALDELIOProWA16KDevice.AntimaskModeString.DisplayName"),
                                        GlobalizedResourceManager.GetString("YesNoTypes.Yes"));

                        // Antimask mode under Grade 3 is checked after latched, so it appears
                        // after it in the list.
                        validationErrorList.Add(new ValidationError(
                                            this,
                                            "AntimaskModeString",
                                            validationMessage1,
                                            ValidationErrorCodeTypes.VdSCaldelioWAKDeviceAntimaskMode,
                                            ValidationErrorLevelTypes.En50131Grade3,
                                            ValidationCategoryTypes.EN50131Grade3 // VdS-SRT
                                           )
                                           );
                    }
                    #endregion
                }
            }
            // When validation is off, or neither settings set applies, this returns only the base
            // errors.
            return validationErrorList;
        }
        #endregion

        #endregion

        #region Properties


        /// <summary>
        /// Gets loop current value of this device in decimals
        /// </summary>
        private static readonly decimal LoopCurrentConsumption = 4.9M;

        /// <summary>
        /// Gets the number of managed items of this device.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual int ManagedItemCount
        {
            get
            {
                // The count comes from the shared helper each time it is read and is not cached.
                return ManagedItemHelper.GetManagedItemCount(this);
            }
        }

        #endregion
    }
}
