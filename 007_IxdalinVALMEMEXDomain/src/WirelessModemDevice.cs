using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Diagnostics.CodeAnalysis;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{	
    /// <summary>
	/// This is a device to support all panel modem configurations.
	/// </summary>
    public class WirelessModemDevice : Device, IValidatable
    {    
        /// <summary>
        /// The m_ModemBaudRate
        /// </summary>
        private WirelessModemBaudRateTypes m_ModemBaudRate = WirelessModemBaudRateTypes.NinetySixHundred;
         /// <summary>
         /// The m_ModemType
         /// </summary>
        private WirelessModemTypes m_ModemType = WirelessModemTypes.CENTERIONMC52I;

        /// <summary>
        /// The m_ApnName
        /// </summary>
        private string m_ApnName = string.Empty;
        /// <summary>
        /// The m_UserName
        /// </summary>
        private string m_UserName = string.Empty;
        /// <summary>
        /// The m_Password
        /// </summary>
        private string m_Password = string.Empty;
        /// <summary>
        /// The m_DiagnosticTime
        /// </summary>
        private int m_DiagnosticTime = 5;
        /// <summary>
        /// The m_IsUSBModem
        /// </summary>
        private YesNoTypes m_IsUSBModem;
        /// <summary>
        /// The m_SimPin
        /// </summary>
        private string m_SimPin = "0000";

        /// <summary>
        /// This constructor is only used by NHibernate
        /// </summary>
        protected WirelessModemDevice()
        {
            // Runs when NHibernate loads a stored device, so loaded instances are also flagged as
            // connected; the other fields keep their initializer defaults until mapping overwrites
            // them.
            IsConnectedToPanel = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WirelessModemDevice" /> class.
        /// </summary>
        /// <param name="name">Name of the <see cref="Device"/>.</param>
        /// <param name="panel">The Map security panel.</param>
        public WirelessModemDevice(string name, MapSecurityPanel panel)
            : base(name, DeviceTypes.TransmissionPathDevice, panel)
        {
            IsConnectedToPanel = true;
            // The modem always sits in the panel's control area rather than in an area the caller
            // picks.
            this.Area = panel.ControlPanelArea;
            SIID = "1.1.System.9.1";
            // Uses Panel from the base class, which must already be set by the base constructor
            // before this line runs.
            DeviceReportingNumber = Panel.GenerateFirstAvaiableDeviceReportingNumber();
        }

        /// <summary>
        /// Gets the binary state mask.
        /// </summary>
        /// <value>The binary state mask.</value>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override BinaryStateMaskBits BinaryStateMask
        {
            get
            {
                // Only the Bypassed bit is ever exposed for this device, whatever its state.
                return BinaryStateMaskBits.Bypassed;
            }
        }

        /// <summary>
        /// Gets or sets the modem baud rate.
        /// </summary>
        /// <value>The modem baud rate.</value>
        [Browsable(false)]                
        public virtual WirelessModemBaudRateTypes ModemBaudRate
        {
            get { return m_ModemBaudRate; }
            set
            {
                m_ModemBaudRate = value;
            }
        }

        /// <summary>
        /// Sets the modem baudrate.
        /// </summary>
        /// <value>The modem baud rate.</value>
        [PropertyFeel("list")]
        [TypeConverter(typeof(WirelessModemBaudRateConverter))]
        [SortedProperty(2)]        
        [XmlIgnore]
        public virtual string ModemBaudRateString
        {
            get
            {
                // The grid edits this string; the enum property is hidden, so both must stay in
                // step through these converters.
                return WirelessModemBaudRateOptions.ConvertToString(this.ModemBaudRate);
            }
            set
            {
                // A string the options class cannot map is handled entirely by ConvertFromString;
                // no check is made here.
                this.ModemBaudRate = WirelessModemBaudRateOptions.ConvertFromString(value);
            }
        }

        /// <summary>
        /// Gets the type of the modem.
        /// </summary>
        /// <value>The type of the modem.</value>
        [Browsable(false)]                
        public virtual WirelessModemTypes ModemType
        {
            get { return m_ModemType; }
            set
            {
                m_ModemType = value;
            }
        }

        /// <summary>
        /// Get set the modem type
        /// </summary>
        /// <value>The type of the modem.</value>
        [PropertyFeel("list")]
        [TypeConverter(typeof(WirelessModemTypeConverter))]
        [SortedProperty(1)]
        [XmlIgnore]
        [ReadOnly(true)]
        public virtual string ModemTypeString
        {
            get
            {
                // Shown read only in the grid, but the setter still works for code and persistence
                // paths.
                return WirelessModemTypeOptions.ConvertToString(this.ModemType);
            }
            set
            {
                this.ModemType = WirelessModemTypeOptions.ConvertFromString(value);
            }
        }

        /// <summary>
        /// Gets or sets the name of the apn.
        /// </summary>
        /// <value>The name of the APN.</value>
        [PropertyValidator(typeof(PropertyValidatorStringMaxLength), 32)]
        [SortedProperty(3)]
        public virtual string ApnName
        {
            get { return m_ApnName; }
            set
            {
                m_ApnName = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>        
        [PropertyValidator(typeof(PropertyValidatorStringMaxLength), 30)]
        [SortedProperty(4)]        
        public virtual string UserName
        {
            get { return m_UserName; }
            set
            {
                m_UserName = value;
            }
        }

        /// <summary>
        /// Gets or sets the diagnostic time.
        /// </summary>        
        [PropertyFeel("editupdown")]
        [PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), 0, 100)]        
        public virtual int DiagnosticTime
        {
            get { return m_DiagnosticTime; }
            set
            {                
                // No range check here; the 0 to 100 limit applies only to edits made through the
                // property grid validator.
                m_DiagnosticTime = value;                
            }
        }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>The password.</value>
        [PropertyValidator(typeof(PropertyValidatorStringMaxLength), 30)]
        [PasswordPropertyText(true)]
        [SortedProperty(5)]
        public virtual string Password
        {
            get { return m_Password; }
            set
            {
                m_Password = value;
            }
        }

        /// <summary>
        /// Gets or sets the value to support the USB modem
        /// </summary>
        /// <value>The is USB modem.</value>
        [Browsable(false)]
        public virtual YesNoTypes IsUSBModem
        {
            get { return m_IsUSBModem; }
            set { m_IsUSBModem = value; }
        }

        /// <summary>
        /// Gets or sets the is USB modem.
        /// </summary>
        /// <value>The is USB modem.</value>
        [PropertyFeel("list")]
        [TypeConverter(typeof(YesNoConverter))]
        [XmlIgnore]
        [Browsable(false)]
        [ReadOnly(true)]
        public virtual string IsUSBModemString
        {
            get
            {
                // Reads the field directly, whereas the setter goes through the IsUSBModem
                // property.
                return YesNoOptions.ConvertToString(m_IsUSBModem);
            }
            set
            {
                IsUSBModem = YesNoOptions.ConvertFromString(value);
            }
        }
        /// <summary>
        /// This is Sim Pin Number of SimCard
        /// </summary>
        [PropertyValidator(typeof(PropertyValidatorRegex), @"^[0-9]{4}$", "InvalidSimPinErrorText")]
        public virtual string SimPin
        {
            get { return m_SimPin; }
            set
            {
                // The four digit rule is enforced by the grid validator only, so code can store
                // any string, including null.
                m_SimPin = value;
            }
        }

        #region IValidatable Members
        
        /// <summary>
        /// Additional validation for property values
        /// </summary>
        public List<ValidationError> Validate()
        {
            // Starts from an empty list; the argument is not used by the overload anyway.
            return Validate(new List<ValidationError>());
        }

        /// <summary>
        /// Additional validation for property values
        /// </summary>
        /// <param name="existingErrors">List of validation errors</param>
        /// <returns>
        /// List of validation errors
        /// </returns>
        public List<ValidationError> Validate(List<ValidationError> existingErrors)
        {
            // The errors passed in are neither read nor merged; the result holds only errors found
            // by this call.
            List<ValidationError> validationErrors = new List<ValidationError>();
            
            IPReceiver receiver;
            // The lookup runs against the session's current panel, not this device's own Panel, so
            // results depend on which panel is open; the first receiver using the wireless serial
            // path is taken, and null means none uses it.
            receiver = ValmemexSession.CurrentPanel.IPCommunicator.IPReceiverListPP.Find(delegate(IPReceiver receiver1) { return (receiver1.IPCTransmissionPath == IPCTransmissionPathTypes.WirelessModemSerial); });
            // An empty or null access point name is an error only while some receiver reports over
            // the wireless modem path; with no such receiver the name may stay empty.
            if (receiver != null && string.IsNullOrEmpty(this.ApnName))
            {
                // The format string takes three arguments in order: the access point field name,
                // the transmission path field name and the wireless serial path label.
                string errorMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.WirelessModemAPNValidation), 
                    GlobalizedResourceManager.GetString("WirelessModemDevice.ApnName.DisplayName"),
                    GlobalizedResourceManager.GetString("IPReceiver.IPCTransmissionPathString.DisplayName"),
                    GlobalizedResourceManager.GetString("IPCTransmissionPathTypes.WirelessModemSerial"));
                // Raised at Error level, unlike the delayed transmission check below, which is
                // only a Warning.
                validationErrors.Add(new ValidationError(this, "ApnName", errorMessage, ValidationErrorCodeTypes.WirelessModemAPNValidation, ValidationErrorLevelTypes.Error, ValidationCategoryTypes.Panel));
            }            

            // If IP reporting then the delayed transmission validation
            if (receiver != null && ValmemexSession.CurrentPanel.AllowPanelEventReporting == PanelEventReporting.IP)
            {
                // Only the EN Grade 3, AFNOR and INCERT standards trigger the check; every other
                // agency standard lets delayed transmission pass silently.
                if ((ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType == AgencyStandardTypes.ENGrade3) ||
                    (ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType == AgencyStandardTypes.AFNOR) ||
                    (ValmemexSession.CurrentPanel.IPCommunicator.AgencyStandardType == AgencyStandardTypes.INCERT))
                {                    
                    if (this.SupportsDelayedTransmission == YesNoTypes.Yes)
                    {
                        // The arguments fill the message in order: the delayed transmission field
                        // name, the localized Yes and the transmission path field name.
                        string errorMessageFormat = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.ENCommReactionTimeWithSupportsDelayed),
                            GlobalizedResourceManager.GetString("Device.SupportsDelayedTransmissionString.DisplayName"),
                            GlobalizedResourceManager.GetString("YesNoTypes.Yes"),
                            GlobalizedResourceManager.GetString("IPReceiver.IPCTransmissionPathString.DisplayName"));                        
                        // The property name given is the string wrapper, so the error is attached
                        // to the grid row that shows the value.
                        validationErrors.Add(new ValidationError(this, "SupportsDelayedTransmissionString", errorMessageFormat, ValidationErrorCodeTypes.ENCommReactionTimeWithSupportsDelayed, ValidationErrorLevelTypes.Warning, ValidationCategoryTypes.Panel));                                                
                    }
                }
            }

            // An empty list means no rule applied or every applicable rule passed.
            return validationErrors;
        }

        #endregion

        #region IValidatable Members

        /// <summary>
        /// Additional validation for property values
        /// </summary>        
        /// <returns>List of validation errors</returns>
        public virtual List<ValidationError> ValidateUniqueName()
        {
            return ValidateUniqueName(new List<ValidationError>());
        }

        #endregion

	#region IValidatable Members
   
	/// <summary>
        /// Additional validation for property values
	/// Check if the property is valid
        /// </summary>
        /// <param name="sPropertyName">A string contains property name</param>
        /// <returns>
        /// boolean: if the property is valid or not
        /// </returns>
        public bool IsValid(string sPropertyName)
        {
            // Every property is reported valid; real checks run in Validate.
            return true;
        }
	#endregion
        /// <summary>
        /// Additional validation for property values
        /// </summary>
        /// <param name="existingErrors">List of validation errors</param>
        /// <returns>List of validation errors</returns>
        public List<ValidationError> ValidateUniqueName(List<ValidationError> existingErrors)
        {
            List<ValidationError> validationErrors = new List<ValidationError>();

            // Always empty, so this device never reports a duplicate name.
            return validationErrors;
        }

        #region IValidatable Members


        public bool IsValidVDS(string propertyName)
        {
            return true;
        }

        public bool IsValidENGrade3(string propertyName)
        {
            return true;
        }

        public bool IsValidUniqueName(string propertyName)
        {
            return true;
        }

        #endregion

    }
    

}
