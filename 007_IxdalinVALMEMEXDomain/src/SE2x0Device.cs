namespace Ixdalin.VALMEMEX.Domain
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;

    using System.Xml.Serialization;
    using Ixdalin.Utilities.Reflection;
    using log4net;

    /// <summary>
    ///The SE2x0Device class is a type of SE1x0Device intended to operate
    ///with a SE x40 coupler.
    ///</summary>
    ///<stereotype>import</stereotype>
    public class SE2x0Device : SE1x0Device
    {
        #region Fields

        /// <summary>
        /// Both passcode flags start false; the SE3x0 constructor sets RequirePasscodeForDisarming
        /// to true.
        /// </summary>
        private bool m_RequirePasscodeForArming;
        private bool m_RequirePasscodeForDisarming;
        /// <summary>
        /// Defaults to six digits. PasscodeLengthString is read-only on the grid, so the length
        /// cannot be changed there.
        /// </summary>
        private SmartkeyPasscodeLengthTypes m_PasscodeLength = SmartkeyPasscodeLengthTypes.SixDigit;


        #endregion Fields

        #region Properties

        /// <summary>
        /// RequirePasscodeForArming property
        /// </summary>
        /// <value>The require passcode for arming.</value>
        [VisualHint.SmartPropertyGrid.PropertyFeel("checkbox")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAs(new string[] { "", "" })]
		[VisualHint.SmartPropertyGrid.PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        public virtual bool RequirePasscodeForArming
        {
            get
            {
                return m_RequirePasscodeForArming;
            }
            set
            {
                m_RequirePasscodeForArming = value;
            }
        }


        /// <summary>
        ///  RequirePasscodeForDisarming property
        /// </summary>
        /// <value>The require passcode for disarming.</value>
        [VisualHint.SmartPropertyGrid.PropertyFeel("checkbox")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAs(new string[] { "", "" })]
		[VisualHint.SmartPropertyGrid.PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        public virtual bool RequirePasscodeForDisarming
        {
            get
            {
                return m_RequirePasscodeForDisarming;
            }
            set
            {
                m_RequirePasscodeForDisarming = value;
            }
        }

        /// <summary>
        /// PasscodeLength property
        /// </summary>
        /// <value>The length of the passcode.</value>
        [Browsable(false)]
        public virtual SmartkeyPasscodeLengthTypes PasscodeLength
        {
            get
            {
                return m_PasscodeLength;
            }
            set
            {
                m_PasscodeLength = value;
            }
        }

        /// <summary>
        /// Gets or sets the passcode length.
        /// </summary>
        /// <value>The passcode length.</value>
        [ReadOnly(true)]
        [TypeConverter(typeof(SmartkeyPasscodeLengthConverter))]
        [VisualHint.SmartPropertyGrid.PropertyFeel("list")]
        [XmlIgnore]
        public virtual string PasscodeLengthString
        {
            get
            {
                return SmartkeyPasscodeLengthOptions.ConvertToString(PasscodeLength);
            }
            set
            {
                PasscodeLength = SmartkeyPasscodeLengthOptions.ConvertFromString(value);
            }
        }

        #endregion Properties

        /// <summary>
        /// Inspects the property being validated and returns whether the value of this property is correct.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>
        /// 	<c>true</c> if the value of the property is EN Grade 3 compliant; otherwise, <c>false</c>.
        /// </returns>
        public override bool IsValidENGrade3(string propertyName)
        {
            return true;
        }

        /// <summary>
        /// Inspects the property being validated and returns whether the value of this property is correct.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>
        /// 	<c>true</c> if the value of the property is VDS compliant; otherwise, <c>false</c>.
        /// </returns>
        public override bool IsValidVDS(string propertyName)
        {
            // Base class call first
            bool isValid = true;
            // For the names handled below the base result is replaced, not combined, so the last
            // matching rule decides.
            isValid = base.IsValidVDS(propertyName);

            //Require passcode for Disarming should always be True
            if (propertyName.Equals("RequirePasscodeForDisarming"))
            {
                // VdS requires the disarm passcode, so the flag's value is the result.
                isValid = RequirePasscodeForDisarming;
            }

            // Check the exit delay and alarm override settings
            // only if the SE2x0 is connected to a CALDELIO Arming Unit
            else if (propertyName.Equals("ExitDelay") || propertyName.Equals("ExitDelayString"))
            {
                // Only checked when an CaldelioArmingUnit is connected; with any other container or
                // none the base result stands.
                if (ConnectedDeviceContainer is CaldelioArmingUnit)
                {
                    // Compliant only when the arming unit's exit delay casts to 0.
                    isValid = (int)(ConnectedDeviceContainer as CaldelioArmingUnit).ExitDelay == 0;
                }

            }
            else if (propertyName.Equals("AlarmOverride"))
            {
                // Only checked when the connected CaldelioArmingUnit supports arming.
                if ((ConnectedDeviceContainer is CaldelioArmingUnit) &&
                    (ConnectedDeviceContainer as CaldelioArmingUnit).SupportsArming)
                {
                    isValid = (ConnectedDeviceContainer as CaldelioArmingUnit).AlarmOverride;
                }
            }
            return isValid;
        }

        /// <summary>
        /// Validates whether or not the data in this coupler is valid.
        /// </summary>
        /// <returns>List containing error messages</returns>
        public override System.Collections.Generic.List<ValidationError> Validate()
        {
            List<ValidationError> retVal = base.Validate();
            // Verify if the VDS Validation source is on the Smartkey
            if (ValmemexSession.CurrentPanel.VdSPanelValidate && (ValmemexSession.CurrentPanel.DefaultSettingsSet == DefaultSettingsSetTypes.VdS))
            {
                string exceptionMessage = string.Empty;
                if (!IsValidVDS("RequirePasscodeForDisarming"))
                {
                    exceptionMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSSECaldelioDeviceRequirePasscodeForDisarming),
                        GlobalizedResourceManager.GetString("SE2x0Device.RequirePasscodeForDisarming.DisplayName"),
                        GlobalizedResourceManager.GetString("None"));
                    retVal.Add(new ValidationError(this, "RequirePasscodeForDisarming", exceptionMessage, ValidationErrorCodeTypes.VdSSECaldelioDeviceRequirePasscodeForDisarming,
                        ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                }
                // Checks "ExitDelay" but reports the error on "ExitDelayString", the property the
                // grid shows; IsValidVDS treats both names the same.
                if (!IsValidVDS("ExitDelay"))
                {
                    exceptionMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSCaldelioNVKEMILExitDelay),
                        GlobalizedResourceManager.GetString("CaldelioArmingUnit.ExitDelayString.DisplayName"),
                        GlobalizedResourceManager.GetString("EntryExitDelayStateTypes.NoDelay"));
                    retVal.Add(new ValidationError(this, "ExitDelayString", exceptionMessage, ValidationErrorCodeTypes.VdSCaldelioNVKEMILExitDelay,
                        ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                }
                if (!IsValidVDS("AlarmOverride"))
                {
                    exceptionMessage = string.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSCaldelioAlarmOverride),
                        GlobalizedResourceManager.GetString("CaldelioArmingUnit.AlarmOverride.DisplayName"));
                    retVal.Add(new ValidationError(this, "AlarmOverride", exceptionMessage, ValidationErrorCodeTypes.VdSCaldelioAlarmOverride,
                        ValidationErrorLevelTypes.Info, ValidationCategoryTypes.VdS));
                }
            }
            return retVal;
        }
        #region Constructors
        /// <summary>
        ///The empty constructor is used by .NET serialization and is protected because
        /// our SerializationFactory calls it.
        ///</summary>
        protected SE2x0Device()
        {
        }

        /// <summary>
        ///This constructor creates a SE2x0Device with the specified name and Panel.
        ///</summary>
        public SE2x0Device(string name, MapSecurityPanel panel)
            : base(name, panel)
        {
        }
        #endregion Constructors

        #region Public Methods
        /// <summary>
        /// Determines if the specified device can be added to the coupler
        /// at its current state.
        /// </summary>
        /// <returns>True if the device can be added
        ///</returns>
        /// <param name="device">The device instance that is to be added to the coupler.</param>
        public override bool CanAddDevice(object device)
        {
            bool retVal = false;
            // Only a SE2x0Smartkey is accepted and only when the coupler holds no container.
            if (device is SE2x0Smartkey && ConnectedDeviceContainer == null)
            {
                retVal = ArePortsAvailableForDeviceContainer(device as SE2x0Smartkey) && CanAddDeviceContainer(device as SE2x0Smartkey);
            }
            return retVal;
        }
        /// <summary>
        /// Determines if the specified device type can be added to the coupler
        /// at its current state.
        /// </summary>
        /// <returns>True if the device can be added
        ///</returns>
        /// <param name="type">The device type of the device that is to be added to the coupler.</param>
        public override bool CanAddDeviceType(System.Type type)
        {
            bool retVal = false;
            // An exact type match; subclasses of SE2x0Smartkey are refused.
            if (type == typeof(SE2x0Smartkey) && ConnectedDeviceContainer==null)
            {
                // Temporary instance only for the checks; destroyed below in every case.
                SE2x0Smartkey tempSE2x0Smartkey = System.Activator.CreateInstance(type, true) as SE2x0Smartkey;
				if ( tempSE2x0Smartkey != null && ArePortsAvailableForDeviceContainerType(Reflection.GetType(tempSE2x0Smartkey)) )
				{
					retVal = CanAddDeviceContainer(tempSE2x0Smartkey);
				}
                if (tempSE2x0Smartkey != null) tempSE2x0Smartkey.Destroy();
            }

            return retVal;
        }
        /// <summary>
        /// Adds the list of allowed device types
        /// </summary>
        protected override void SetAllowedDeviceList()
        {
            // Only SE2x0Smartkey is listed for this coupler.
            m_AllowedDeviceTypeList.Add(typeof(SE2x0Smartkey));
        }
        #endregion
    }
}
