using Ixdalin.MAP.Core;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Reflection;
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Class provides details for panel including description of panel as well as 
    /// areas and devices.
    /// </summary>
    public partial class MapSecurityPanel : UserStorage, IValidatable, ITimeStampable
    {
        #region Properties

        /// <summary>
        /// Gets or sets the Internal program 03
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(PropertyValidatorStringMinMaxLength), 1, 32, new char[] { '\"', '@' })]
        [Browsable(false)]
        public virtual string InternalProgram03
        {
            get
            {
                return m_InternalProgram03;
            }

            set
            {
                // The setter stores any value, including null or an empty string. The 1 to 32
                // character limit and the ban on '"' and '@' come only from the grid validator
                // attribute. The same applies to InternalProgram04 through 14.
                m_InternalProgram03 = value;
            }
        }

        /// <summary>
        /// Gets or sets the Internal program 04
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(PropertyValidatorStringMinMaxLength), 1, 32, new char[] { '\"', '@' })]
        [Browsable(false)]
        public virtual string InternalProgram04
        {
            get
            {
                return m_InternalProgram04;
            }

            set
            {
                m_InternalProgram04 = value;
            }
        }

        /// <summary>
        /// Gets or sets the Internal program 05
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(PropertyValidatorStringMinMaxLength), 1, 32, new char[] { '\"', '@' })]
        [Browsable(false)]
        public virtual string InternalProgram05
        {
            get
            {
                return m_InternalProgram05;
            }

            set
            {
                m_InternalProgram05 = value;
            }
        }

        /// <summary>
        /// Gets or sets the Internal program 06
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(PropertyValidatorStringMinMaxLength), 1, 32, new char[] { '\"', '@' })]
        [Browsable(false)]
        public virtual string InternalProgram06
        {
            get
            {
                return m_InternalProgram06;
            }

            set
            {
                m_InternalProgram06 = value;
            }
        }

        /// <summary>
        /// Gets or sets the Internal program 07
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(PropertyValidatorStringMinMaxLength), 1, 32, new char[] { '\"', '@' })]
        [Browsable(false)]
        public virtual string InternalProgram07
        {
            get
            {
                return m_InternalProgram07;
            }

            set
            {
                m_InternalProgram07 = value;
            }
        }

        /// <summary>
        /// Gets or sets the Internal program 08
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(PropertyValidatorStringMinMaxLength), 1, 32, new char[] { '\"', '@' })]
        [Browsable(false)]
        public virtual string InternalProgram08
        {
            get
            {
                return m_InternalProgram08;
            }

            set
            {
                m_InternalProgram08 = value;
            }
        }

        /// <summary>
        /// Gets or sets the Internal program 09
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(PropertyValidatorStringMinMaxLength), 1, 32, new char[] { '\"', '@' })]
        [Browsable(false)]
        public virtual string InternalProgram09
        {
            get
            {
                return m_InternalProgram09;
            }

            set
            {
                m_InternalProgram09 = value;
            }
        }

        /// <summary>
        /// Gets or sets the Internal program 10
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(PropertyValidatorStringMinMaxLength), 1, 32, new char[] { '\"', '@' })]
        [Browsable(false)]
        public virtual string InternalProgram10
        {
            get
            {
                return m_InternalProgram10;
            }

            set
            {
                m_InternalProgram10 = value;
            }
        }

        /// <summary>
        /// Gets or sets the Internal program 11
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(PropertyValidatorStringMinMaxLength), 1, 32, new char[] { '\"', '@' })]
        [Browsable(false)]
        public virtual string InternalProgram11
        {
            get
            {
                return m_InternalProgram11;
            }

            set
            {
                m_InternalProgram11 = value;
            }
        }

        /// <summary>
        /// Gets or sets the Internal program 12
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(PropertyValidatorStringMinMaxLength), 1, 32, new char[] { '\"', '@' })]
        [Browsable(false)]
        public virtual string InternalProgram12
        {
            get
            {
                return m_InternalProgram12;
            }

            set
            {
                m_InternalProgram12 = value;
            }
        }

        /// <summary>
        /// Gets or sets the Internal program 13
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(PropertyValidatorStringMinMaxLength), 1, 32, new char[] { '\"', '@' })]
        [Browsable(false)]
        public virtual string InternalProgram13
        {
            get
            {
                return m_InternalProgram13;
            }

            set
            {
                m_InternalProgram13 = value;
            }
        }

        /// <summary>
        /// Gets or sets the Internal program 14
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(PropertyValidatorStringMinMaxLength), 1, 32, new char[] { '\"', '@' })]
        [Browsable(false)]
        public virtual string InternalProgram14
        {
            get
            {
                return m_InternalProgram14;
            }

            set
            {
                m_InternalProgram14 = value;
            }
        }

        /// <summary>
        /// Gets or sets the Manifacturer HoursAuthorized 
        /// </summary>
        /// <value>Minimum Value=1, Max Value = 96</value>
        [VisualHint.SmartPropertyGrid.PropertyFeel("trackbaredit")]
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), 1, 96)]
        public virtual int ManufacturerHoursAuthorized
        {
            get
            {
                return m_ManufacturerHoursAuthorized;
            }

            set
            {
                // No range check is done here. The 1 to 96 limit is applied only by the grid
                // validator, and the field starts at 1.
                m_ManufacturerHoursAuthorized = value;
            }
        }

        /// <summary>
        /// Gets or sets ClearEventsInArmedState
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyFeel("checkbox")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAs("", "")]
        [VisualHint.SmartPropertyGrid.PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [Browsable(true)]
        [VisualHint.SmartPropertyGrid.SortedProperty(21)]
        public virtual bool ClearEventsInArmedState
        {
            get
            {
                return m_ClearEventsInArmedState;
            }

            set
            {
                m_ClearEventsInArmedState = value;
            }
        }

        /// <summary>
        /// Gets or sets the AreMandatoryEventsSupported
        /// </summary>
        [Browsable(false)]
        [VisualHint.SmartPropertyGrid.PropertyFeel("checkbox")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAs("", "")]
        [VisualHint.SmartPropertyGrid.PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]        
        public virtual bool AreMandatoryEventsSupported
        {
            get
            {
                return m_AreMandatoryEventsSupported;
            }

            set
            {
                // The backing field is written before the check, so the count is reset only after
                // the new flag value is in place.
                m_AreMandatoryEventsSupported = value;
                if (!m_AreMandatoryEventsSupported)
                {
                    // Turning mandatory-event support off puts the event count back to 3, the
                    // lowest value its validator allows (3 to 10). Turning support back on does
                    // not restore an earlier count.
                    EnGrade3EventCount = 3;
                }
            }
        }

        /// <summary>
        /// Gets or sets the IsInternalTamperAlarmReported
        /// </summary>
        [Browsable(false)]
        [VisualHint.SmartPropertyGrid.PropertyFeel("checkbox")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAs("", "")]
        [VisualHint.SmartPropertyGrid.PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        public virtual bool IsInternalTamperAlarmReported
        {
            get
            {
                return m_IsInternalTamperAlarmReported;
            }

            set
            {
                m_IsInternalTamperAlarmReported = value;
                if (!m_IsInternalTamperAlarmReported)
                {
                    // When the internal tamper alarm is not reported, onboard tamper reporting is
                    // switched off through its property setter, not its field. This way the change
                    // also reaches every bell output device. Setting this flag back to true does
                    // not turn onboard tamper reporting on again.
                    OnboardTamperTobeReported = false;
                }
            }
        }

        /// <summary>
        /// Gets or sets the ReportLineNumber
        /// </summary>
        [Browsable(false)]
        [VisualHint.SmartPropertyGrid.PropertyFeel("checkbox")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAs("", "")]
        [VisualHint.SmartPropertyGrid.PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        public virtual bool ReportLineNumber
        {
            get
            {
                return m_ReportLineNumber;
            }

            set
            {
                m_ReportLineNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the OnboardTamperTobeReported
        /// </summary>
        [Browsable(false)]
        [VisualHint.SmartPropertyGrid.PropertyFeel("checkbox")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAs("", "")]
        [VisualHint.SmartPropertyGrid.PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        public virtual bool OnboardTamperTobeReported
        {
            get
            {
                return m_OnboardTamperTobeReported;
            }

            set
            {
                // The bell devices are rewritten only when the value actually changes. Assigning
                // the current value again leaves any device whose ActivateForOnboardTamper differs
                // untouched.
                if (m_OnboardTamperTobeReported != value)
                {
                    m_OnboardTamperTobeReported = value;
                    // Only devices of type BellOutputDevice are touched. Each one's
                    // ActivateForOnboardTamper flag is made to mirror the panel-level setting, so
                    // the two stay in step as long as changes go through this setter.
                    foreach (BellOutputDevice device in DeviceListPP.FindAll(d => d is BellOutputDevice))
                    {
                        (device as BellOutputDevice).OutputFunctions.ActivateForOnboardTamper = m_OnboardTamperTobeReported;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the EnGrade3EventCount
        /// </summary>
        [Browsable(false)]
        [VisualHint.SmartPropertyGrid.PropertyFeel("trackbaredit")]
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), 3, 10)]
        public virtual int EnGrade3EventCount
        {
            get
            {
                return m_EnGrade3EventCount;
            }

            set
            {
                // No range check is done here. The 3 to 10 limit comes only from the validator,
                // and both the field default and the mandatory-events reset use 3.
                m_EnGrade3EventCount = value;

            }
        }

        /// <summary>
        /// Gets or sets the IsConstantSIIDSupported
        /// </summary>
        [Browsable(false)]                
        public virtual bool IsConstantSIIDSupported
        {
            get
            {
                return m_IsConstantSIIDSupported;
            }

            set
            {
                m_IsConstantSIIDSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets the IPCommunicator
        /// </summary>
        [Browsable(false)]
        public virtual IPCommunicator IPCommunicator
        {
            get
            {
                return m_IPCommunicator;
            }

            set
            {
                m_IPCommunicator = value;
            }
        }

        /// <summary>
        /// Gets or sets the ForceArmFromKeyswitch
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyFeel("checkbox")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAs("", "")]
        [VisualHint.SmartPropertyGrid.PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        public virtual bool ForceArmFromKeyswitch
        {
            get
            {
                return m_ForceArmFromKeyswitch;
            }

            set
            {
                m_ForceArmFromKeyswitch = value;
            }
        }

        /// <summary>
        /// Gets or sets the EnableOII
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyFeel("checkbox")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAs("", "")]
        [VisualHint.SmartPropertyGrid.PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [VisualHint.SmartPropertyGrid.SortedProperty(51)]
        public virtual bool EnableOII
        {
            get
            {
                return m_EnableOII;
            }

            set
            {
                m_EnableOII = value;
                if (!m_EnableOII)
                {
                    // Disabling OII also clears ReactionlessInterface, so the reactionless option
                    // is never left on while OII is off. Re-enabling OII does not turn it back on.
                    ReactionlessInterface = false;
                }
            }
        }

        /// <summary>
        /// Gets or sets the ReactionlessInterface
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyFeel("checkbox")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAs("", "")]
        [VisualHint.SmartPropertyGrid.PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [VisualHint.SmartPropertyGrid.SortedProperty(52)]
        public virtual bool ReactionlessInterface
        {
            get
            {
                return m_ReactionlessInterface;
            }

            set
            {
                m_ReactionlessInterface = value;
            }
        }

        /// <summary>
        /// Gets or sets the AllowBypassUnbypassEvenIfAreaArmed
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyFeel("checkbox")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAs("", "")]
        [VisualHint.SmartPropertyGrid.PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [VisualHint.SmartPropertyGrid.SortedProperty(23)]
        public virtual bool AllowBypassUnbypassEvenIfAreaArmed
        {
            get
            {
                return m_AllowBypassUnbypassEvenIfAreaArmed;
            }

            set
            {
                m_AllowBypassUnbypassEvenIfAreaArmed = value;
                if (!m_AllowBypassUnbypassEvenIfAreaArmed)
                {
                    // Forbidding bypass or unbypass while an area is armed also clears
                    // AllowUnbypassEvenIfResultsInEvent, because that option depends on this one.
                    // Re-allowing bypass does not restore it.
                    AllowUnbypassEvenIfResultsInEvent = false;
                }
            }
        }

        /// <summary>
        /// Gets or sets the AllowUnbypassEvenIfResultsInEvent
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyFeel("checkbox")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAs("", "")]
        [VisualHint.SmartPropertyGrid.PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [VisualHint.SmartPropertyGrid.SortedProperty(24)]
        public virtual bool AllowUnbypassEvenIfResultsInEvent
        {
            get
            {
                return m_AllowUnbypassEvenIfResultsInEvent;
            }

            set
            {
                m_AllowUnbypassEvenIfResultsInEvent = value;
            }
        }

        /// <summary>
        /// Gets or sets the UserCodeTamperEnabledForOII
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyFeel("checkbox")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAs("", "")]
        [VisualHint.SmartPropertyGrid.PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [VisualHint.SmartPropertyGrid.SortedProperty(53)]
        public virtual bool UserCodeTamperEnabledForOII
        {
            get
            {
                return m_UserCodeTamperEnabledForOII;
            }

            set
            {
                m_UserCodeTamperEnabledForOII = value;
            }
        }

        /// <summary>
        /// Gets or sets the MaxIncorrectAttemptsForOII
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), 1, 15)]
        [VisualHint.SmartPropertyGrid.PropertyFeel("trackbaredit")]
        [VisualHint.SmartPropertyGrid.SortedProperty(54)]
        public virtual int MaxIncorrectAttemptsForOII
        {
            get
            {
                return m_MaxIncorrectAttemptsForOII;
            }

            set
            {
                // The 1 to 15 range is enforced only by the grid validator. The field starts at
                // 10.
                m_MaxIncorrectAttemptsForOII = value;
            }
        }

        /// <summary>
        /// Gets or sets the LockoutMinutesForOII
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), 0, 15)]
        [VisualHint.SmartPropertyGrid.PropertyFeel("trackbaredit")]
        [VisualHint.SmartPropertyGrid.SortedProperty(55)]
        public virtual int LockoutMinutesForOII
        {
            get
            {
                return m_LockoutMinutesForOII;
            }

            set
            {
                // The validator allows 0 to 15 minutes, so a zero lockout is an accepted value.
                // The field starts at 2.
                m_LockoutMinutesForOII = value;
            }
        }



        /// <summary>
        /// Gets or sets the X509 certificate EnableForwardSecrecy.
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyFeel("checkbox")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAs("", "")]
        [VisualHint.SmartPropertyGrid.PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [VisualHint.SmartPropertyGrid.SortedProperty(3)]
        public virtual bool EnableForwardSecrecy
        {
            get
            {
                return m_EnableForwardSecrecy;
            }

            set
            {
                m_EnableForwardSecrecy = value;

                // This check reads the property rather than the field, so an override of
                // EnableForwardSecrecy decides whether the reset below happens.
                if (!EnableForwardSecrecy)
                {
                    // With forward secrecy off, any TLS version selection is discarded and
                    // replaced by TLS_1_2 alone, which is also the field's initial value. Turning
                    // forward secrecy on keeps whatever TLSVersions holds at that moment.
                    TLSVersions = TLSVersions.TLS_1_2;
                }
            }
        }

        /// <summary>
        /// Gets or sets the GetCertificateIntervalSeconds.
        /// </summary>
        /// <value>Minimum Value=1, Max Value = 60</value>
        [VisualHint.SmartPropertyGrid.PropertyFeel("trackbaredit")]
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), 1, 60)]
        public virtual int GetCertificateIntervalSeconds
        {
            get
            {
                return m_GetCertificateIntervalSeconds;
            }

            set
            {
                // The 1 to 60 second range is enforced only by the grid validator. The field
                // starts at 10.
                m_GetCertificateIntervalSeconds = value;
            }
        }

        /// <summary>
        /// Gets or sets the X509 certificate AllowTLSv10.
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyFeel("checkbox")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAs("", "")]
        [VisualHint.SmartPropertyGrid.PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [Browsable(false)]
        public virtual bool AllowTLSv10
        {
            get
            {
                return m_AllowTLSv10;
            }

            set
            {
                m_AllowTLSv10 = value;
            }
        }

        /// <summary>
        /// Gets or sets the KeypadCustomImagePath.
        /// </summary>
        [Browsable(false)]
        public virtual string KeypadCustomImagePath
        {
            get
            {
                return m_KeypadCustomImagePath;
            }

            set
            {
                m_KeypadCustomImagePath = value;
            }
        }
        /// <summary>
        /// Gets or sets the KeypadLogoPersit.
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyFeel("checkbox")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAs("", "")]
        [VisualHint.SmartPropertyGrid.PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        public virtual bool KeypadLogoPersit
        {
            get
            {
                return m_KeypadLogoPersit;
            }

            set
            {
                m_KeypadLogoPersit = value;
            }
        }

        /// <summary>
        /// Gets or sets the AllowSendingUserDBEvenIfArmed.
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyFeel("checkbox")]
        [VisualHint.SmartPropertyGrid.PropertyValueDisplayedAs("", "")]
        [VisualHint.SmartPropertyGrid.PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        public virtual bool AllowSendingUserDBEvenIfArmed
        {
            get
            {
                return m_AllowSendingUserDBEvenIfArmed;
            }

            set
            {
                m_AllowSendingUserDBEvenIfArmed = value;
            }
        }

        /// <summary>
        /// Gets or sets the iSSocket Version hard code.
        /// </summary>
        [Browsable(false)]
        public virtual PanelNetworkSpeed PanelNetworkSpeed
        {
            get
            {
                return m_PanelNetworkSpeed;
            }

            set
            {
                m_PanelNetworkSpeed = value;
            }
        }

        /// <summary>
        /// Gets or sets the PanelNetworkSpeed option type.
        /// </summary>
        [TypeConverter(typeof(PanelNetworkSpeedConverter))]
        [VisualHint.SmartPropertyGrid.PropertyFeel("list")]
        [XmlIgnore]
        public virtual string PanelNetworkSpeedString
        {
            // This is the grid-facing text form of PanelNetworkSpeed. It is marked XmlIgnore, so
            // only the enum property is serialized, and the text is rebuilt from the enum on every
            // read.
            get { return PanelNetworkSpeedOptions.ConvertToString(PanelNetworkSpeed); }
            // The chosen list text is converted back to the enum, and the value is stored only in
            // PanelNetworkSpeed. The mapping between text and enum is entirely up to
            // PanelNetworkSpeedOptions.
            set { PanelNetworkSpeed = PanelNetworkSpeedOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Gets or sets the X509 certificate SshKeySizeType option selection.
        /// </summary>
        [Browsable(false)]
        public virtual SshKeySize SshKeySize
        {
            get
            {
                return m_SshKeySize;
            }

            set
            {
                m_SshKeySize = value;
            }
        }

        /// <summary>
        /// Gets or sets the X509 certificate SshKeySizeType option.
        /// </summary>
        [TypeConverter(typeof(SshKeySizeConverter))]
        [VisualHint.SmartPropertyGrid.PropertyFeel("list")]
        [XmlIgnore]
        [VisualHint.SmartPropertyGrid.SortedProperty(2)]
        public virtual string SshKeySizeString
        {
            // This is the text form of SshKeySize shown in the grid. Only the enum is serialized,
            // because this property is XmlIgnore.
            get { return SshKeyOptions.ConvertToString(SshKeySize); }
            // The selected text is mapped back to an SshKeySize through SshKeyOptions. There is no
            // separate string field to keep in sync.
            set { SshKeySize = SshKeyOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Gets or sets the Network Setup.
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyFeel("editbutton")]
        public virtual NetworkAdapter NetworkAdapterSetup
        {
            get
            {
                return m_NetworkAdapterSetup;
            }

            set
            {
                m_NetworkAdapterSetup = value;
            }

        }

        /// <summary>
        /// Gets the IP Address Panel field for Display.
        /// </summary>
        [VisualHint.SmartPropertyGrid.SortedProperty(1)]
        [XmlIgnore]
        [VisualHint.SmartPropertyGrid.PropertyDisable]
        public virtual string PanelIPAddressForDisp
        {
            // This property is read-only and returns m_PanelIpAddress, not
            // m_PanelIPAddressForDisp. It starts as an empty string until the panel address is set
            // elsewhere.
            get { return m_PanelIpAddress; }
            
        }

        /// <summary>
        /// Gets the Port Number panel field for Display.
        /// </summary>
        [VisualHint.SmartPropertyGrid.SortedProperty(2)]
        [XmlIgnore]
        [VisualHint.SmartPropertyGrid.PropertyDisable]
        public virtual int PanelPortNumberForDisp
        {
            // This property is read-only and shows m_PanelPortNumber, which starts at 22.
            get { return m_PanelPortNumber; }
            
        }

        /// <summary>
        /// Gets or sets the TLS Authentication Mode.
        /// </summary>
        [VisualHint.SmartPropertyGrid.SortedProperty(1)]
        public virtual NetworkAuthentication NetworkAuthentication
        {
            get
            {
                return m_NetworkAuthentication;
            }

            set
            {
                m_NetworkAuthentication = value;
            }
        }


        /// <summary>
        /// Gets or sets the TLS Versions bit masked value, should not exceed Int range.
        /// </summary>
        [Browsable(false)]
        public virtual TLSVersions TLSVersions
        {
            get
            {
                return m_TLSVersions;
            }

            set
            {
                m_TLSVersions = value;
            }
        }

        /// <summary>
        /// Gets or sets the X509 certificate TLSVersions option.
        /// </summary>
        [TypeConverter(typeof(TLSVersionsConverter))]
        [VisualHint.SmartPropertyGrid.PropertyFeel("list")]
        [XmlIgnore]
        [VisualHint.SmartPropertyGrid.SortedProperty(4)]
        public virtual string TLSVersionsString
        {
            // This is the text form of the TLSVersions bit mask for the list editor. It is
            // XmlIgnore, so the enum alone carries the saved value.
            get { return TLSVersionsOptions.ConvertToString(TLSVersions); }
            // The chosen text is converted back into the TLSVersions value. Later turning forward
            // secrecy off will still overwrite it with TLS_1_2.
            set { TLSVersions = TLSVersionsOptions.ConvertFromString(value); }
        }

        /// <summary>
        /// Gets or sets the LayoutType choices as enum type.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual LayoutTypes SelectedLayout
        {
            get
            {
                return m_selectedLayout;
            }

            set
            {
                m_selectedLayout = value;
            }
        }

        /// <summary>
        /// Gets or sets the layout key/value pairs.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual Dictionary<String, String> LayoutKeyValueDist
        {
            get
            {
                return m_LayoutKeyValueDist;
            }

            set
            {
                m_LayoutKeyValueDist = value;
            }
        }


        /// <summary>
        /// Gets or sets the X List of users containing usercode and rights,  should not exceed Int range.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual IList<Mumuser> MUMUserList
        {
            get
            {
                return m_MUMUserList;
            }

            set
            {
                m_MUMUserList = value;
            }
        }

        /// <summary>
        /// Gets a copy of the list of MUM users.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual List<Mumuser> MUMUserListPP
        {
            get
            {
                // A new list is built on every read, so adding to or removing from the result does
                // not change MUMUserList. The Mumuser objects themselves are shared, not copied.
                // If MUMUserList is null, the List constructor throws ArgumentNullException.
                return new List<Mumuser>(MUMUserList);
            }
        }

        /// <summary>
        /// Gets or sets the X List of users containing usercode and rights,  should not exceed Int range.
        /// </summary>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [XmlArrayItem("Mumuser", typeof(Mumuser))]
        [XmlArray("Mumusers")]
        public virtual Mumuser[] MumuserListXML
        {
            get
            {
                // XML serialization receives an array snapshot taken through MUMUserListPP, so the
                // stored list is never handed out directly.
                return MUMUserListPP.ToArray();
            }
            set
            {
                // Deserialized users replace the whole list with a new List built from the array.
                // A null array makes the List constructor throw ArgumentNullException.
                MUMUserList = new List<Mumuser>(value);
            }
        }

        /// <summary>
        /// Gets the Value of MUM users.
        /// </summary>
        [XmlIgnore]
        public virtual string MumUserString
        {
            get
            {
                // The string is rebuilt on each read by GetMumUserString, and nothing is cached.
                // It is XmlIgnore, so it is never written out.
                return GetMumUserString();
            }
        }


        /// <summary>
        /// Gets or sets the Panel Memory Threshold
        /// </summary>
        /// <value>Minimum Value=30, Max Value = 90</value>
        [VisualHint.SmartPropertyGrid.PropertyFeel("trackbaredit")]
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), 30, 90)]
        public virtual int PanelMemoryThreshold
        {
            get
            {
                return m_PanelMemoryThreshold;
            }

            set
            {
                // The grid validator limits this to 30 to 90, and the setter stores any integer.
                // The field starts at 70.
                m_PanelMemoryThreshold = value;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="MapSecurityPanel"/> class.
        /// </summary>
        protected MapSecurityPanel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MapSecurityPanel"/> class.
        /// </summary>
        /// <param name="name">the panel configuration name</param>
        /// <param name="defaultSettingsSet">the default settings set</param>
        public MapSecurityPanel(string name, DefaultSettingsSetTypes defaultSettingsSet)
            : base(defaultSettingsSet)
        {
            // Initialize runs after the base constructor has applied the default settings set. Its
            // area, root device and communicator therefore exist before the name is assigned.
            Initialize();
            // The name is set after Initialize, so the "Control Panel Area" and "Panel" objects
            // are created without depending on the configuration name.
            PanelConfigurationName = name;
            // DefaultSettingsSet is assigned here as well as being passed to the base constructor.
            DefaultSettingsSet = defaultSettingsSet;
        }

        /// <summary>
        /// Creates the control panel area, the root device and the IP communicator.
        /// </summary>
        private void Initialize()
        {
            // Area numbering starts from 0 for a newly built panel.
            LastAreaNumber = 0;
            // A new panel is marked as having unsaved user-database objects.
            UserDatabaseObjectsDirty = true;
            // The area name comes from the localized resource string. The panel passes itself in
            // as the owner.
            ControlPanelArea = new ControlPanelArea(GlobalizedResourceManager.GetString("Control Panel Area"), this);
            // The root device is named "Panel" and is owned by this panel.
            PanelRootDevice = new PanelDevice("Panel", this);
            // An existing communicator is kept. A new IPCommunicator is created only when none has
            // been set yet.
            if (IPCommunicator == null)
            {
                IPCommunicator = new IPCommunicator(this);
            }

            // A newly created panel records the current account version as its upgrade version.
            PanelUpgradeVersion = m_CurrentVALMEMEXAccountVersion;
        }

        #endregion

        #region Fields
        /// <summary>
        /// the devices
        /// </summary>
        private IList<Device> m_DeviceList = new List<Device>();

        /// <summary>
        /// holds device containers (LEDs, Keypads, etc...)
        /// </summary>
        private IList<IDeviceContainer> m_DeviceContainerList = new List<IDeviceContainer>();

        /// <summary>
        /// holds LED tables
        /// </summary>
        private IList<LEDTableDevice> m_LEDTableDeviceList = new List<LEDTableDevice>();

        /// <summary>
        /// the mum user list
        /// </summary>
        private IList<Mumuser> m_MUMUserList = new List<Mumuser>();

        /// <summary>
        /// the lowest level of the array will always be the type of point
        /// </summary>
        private IList<LSPointTypes> m_PointTypesList = new List<LSPointTypes>();

        /// <summary>
        /// Eventes List
        /// </summary>
        private IList<EventGroups> m_EventGroupsList = new List<EventGroups>();

        /// <summary>
        /// the list of all areas
        /// </summary>
        private IList<Area> m_AllAreaList = new List<Area>();

        /// <summary>
        /// list of events
        /// </summary>
        private IList<ScheduledAction> m_ScheduledActionList = new List<ScheduledAction>();

        /// <summary>
        /// the address where panel is located
        /// </summary>
        private Address m_Address = new Address();

        /// <summary>
        /// the panel's serial number
        /// </summary>
        private DeviceSerialNumber m_PanelSerialNumber = new DeviceSerialNumber("0000000000000011");

        /// <summary>
        /// the panel's IP Address
        /// </summary>
        private string m_PanelIpAddress = string.Empty;

        /// <summary>
        /// is panel event reporting enabled.
        /// </summary>
        private PanelEventReporting m_AllowPanelEventReporting = PanelEventReporting.AT2000;

        /// <summary>
        /// The port that the panel listens on
        /// </summary>
        private int m_PanelPortNumber = 22; // default port # is 22

        /// <summary>
        /// the service contract number
        /// </summary>
        private string m_ContractNumber = string.Empty;

        /// <summary>
        /// the territory/subtype
        /// </summary>
        private string m_PanelConfigurationName = string.Empty;

        /// <summary>
        /// the local contact's name
        /// </summary>
        private string m_ContactName = string.Empty;

        /// <summary>
        /// the local contact's phone number
        /// </summary>
        private string m_ContactPhoneNumber = string.Empty;

        /// <summary>
        /// the local contact's email address
        /// </summary>
        private string m_ContactEmailAddress = string.Empty;

        /// <summary>
        /// the description
        /// </summary>
        private string m_Description = string.Empty;

        /// <summary>
        /// free text field where user can store notes about the security panel that is encrypted to the security panel
        /// </summary>
        private string m_AccountNotes = string.Empty;

        /// <summary>
        /// is polling used
        /// </summary>
        private bool m_EnableTracking = true;

        /// <summary>
        /// how many times a device can be bypassed automatically by the system.
        /// </summary>
        private int m_DeviceBypassCount = 1;

        /// <summary>
        /// how many maximum times a device can be bypassed automatically by the system.
        /// </summary>
        private int m_MaximumTimesADeviceMayBeBypassed = 1;

        /// <summary>
        /// how many minutes is the installer mode is active.
        /// </summary>
        private int m_InstallerModeTimeOut = 3;

        /// <summary>
        /// write closing reports
        /// </summary>
        private bool m_SendClosingReports = true;

        /// <summary>
        /// the local programming setting
        /// </summary>
        private bool m_LocalProgramming = true;

        /// <summary>
        /// Local IP Address that is used for the SocketCommunicator
        /// </summary>
        private string m_VALMEMEXIpAddress = "192.168.250.1";

        /// <summary>
        /// IP Address of the reporting device Panel side of the connection
        /// </summary>
        private string m_PPPPanelIpAddress = "192.168.250.2";

        /// <summary>
        /// the supervisor passcode
        /// </summary>
        private string m_VALMEMEXPasscode = "999999";

        /// <summary>
        /// the supervisor user id
        /// </summary>
        private string m_VALMEMEXUserId = "2";

        /// <summary>
        /// how long the teleservice session can run for
        /// </summary>
        private int m_TeleserviceAuthorizedMinutes = 30;

        /// <summary>
        /// Local or Remote Dial
        /// </summary>
        private string m_VALMEMEXPhoneNumber = string.Empty;

        /// <summary>
        /// the PPP modem type
        /// </summary>
        private ModemTypes m_PPPModemType = ModemTypes.AT2000;

        /// <summary>
        /// the phone number to dial to connect to the panel
        /// </summary>
        private string m_PPPModemPhoneNumber = string.Empty;

        /// <summary>
        /// the PPP Modem baudrate
        /// </summary>
        private BaudRateTypes m_PPPBaudRate = BaudRateTypes.NinetySixHundred;

        /// <summary>
        /// Last time VALMEMEX connected to panel
        /// </summary>
        private DateTime m_LastConnectedTime = EmptyDate;

        /// <summary>
        /// Last time VALMEMEX disconnected to panel
        /// </summary>
        private DateTime m_LastDisconnectedTime = EmptyDate;
        /// <summary>
        /// the last time history was retrieved
        /// </summary>
        private DateTime m_LastGetHistoryTime = EmptyDate;

        /// <summary>
        /// the last get users time
        /// </summary>
        private DateTime m_LastGetUsersTime = EmptyDate;

        /// <summary>
        /// the last modified users time
        /// </summary>
        private DateTime m_LastModifiedUsersTime = EmptyDate;

        /// <summary>
        /// the time to wait for a successful panel connection
        /// </summary>
        private int m_ConnectionTimeoutSeconds = 30; // 30 seconds

        /// <summary>
        /// the time to wait for a successful panel database upload/download
        /// </summary>
        private int m_DatabaseTimeoutSeconds = 30; // 30 seconds

        /// <summary>
        /// the time to wait for a successful panel configuration update
        /// </summary>
        private int m_ConfigUpdateTimeoutSeconds = 30; // 30 seconds

        /// <summary>
        /// the time to wait for a successful panel firmware update
        /// </summary>
        private int m_FirmwareUpdateTimeoutSeconds = 30; // 30 seconds

        /// <summary>
        /// the time to wait for the ping to come back after power is restored
        /// </summary>
        private int m_HeartbeatTimeoutSeconds = 30; // 30 seconds

        /// <summary>
        /// the time to wait for a successful panel connection
        /// </summary>
        private int m_PPPConnectionTimeoutSeconds = 120; // 2 minutes

        /// <summary>
        /// the time to wait for a successful panel database upload/download
        /// </summary>
        private int m_PPPDatabaseTimeoutSeconds = 120; // 2 minutes

        /// <summary>
        /// the time to wait for a successful panel configuration update
        /// </summary>
        private int m_PPPConfigUpdateTimeoutSeconds = 300; // 5 minutes

        /// <summary>
        /// the time to wait for a successful panel firmware update
        /// </summary>
        private int m_PPPFirmwareUpdateTimeoutSeconds = 300; // 5 minutes

        /// <summary>
        /// the time to wait for the ping to come back after power is restored
        /// </summary>
        private int m_PPPHeartbeatTimeoutSeconds = 120; // 2 minutes

        /// <summary>
        /// the network ID
        /// </summary>
        private int m_SIIDNetworkIdentifier = 1;

        /// <summary>
        /// the panel ID
        /// </summary>
        private int m_SIIDPanelIdentifier = 1;

        /// <summary>
        /// the firmware version string for the panel's firmware
        /// </summary>
        private string m_PanelFirmwareVersion = string.Empty;

        /// <summary>
        /// the time zone type
        /// </summary>
        private TimeZoneTypes m_TimeZone = TimeZoneTypes.Europe_Berlin;

        /// <summary>
        /// the time zone type
        /// </summary>
        private TimeZoneTypesNew m_TimeZoneNew = TimeZoneTypesNew.UTC_p_1_00_1;
        /// <summary>
        /// the capacity of the history log
        /// </summary>
        private int m_HistoryLogCapacity = 2000;

        /// <summary>
        /// the threshold percentage.  if reached, picks 10% for you and tells CMS
        /// </summary>
        private int m_HistoryThresholdPercentage = 80;

        /// <summary>
        /// the BIS passcode
        /// </summary>
        private string m_BISPasscode = "999999";

        /// <summary>
        /// stores inteface supervisory setting
        /// </summary>
        private bool m_InterfaceSupervisoryConsiderReadyToARM = true;

        /// <summary>
        /// stores last modified date of panel skeds
        /// </summary>
        private string m_LastManifestChecksum = string.Empty;

        /// <summary>
        /// the received skeds panel checksum
        /// </summary>
        private string m_ReceivedSkedsPanelChecksum = string.Empty;

        /// <summary>
        /// the received skeds VALMEMEX checksum
        /// </summary>
        private string m_ReceivedSkedsValmemexChecksum = string.Empty;

        /// <summary>
        /// the installer control center GUID
        /// </summary>
        private Guid m_InstallerControlCenterGuid = Guid.Empty;

        /// <summary>
        /// the list of panel event objects
        /// </summary>
        private IList<PanelEvent> m_PanelEventList = new List<PanelEvent>();

        /// <summary>
        /// the internal program 01
        /// </summary>
        private string m_InternalProgram01 = "Internal program 01";

        /// <summary>
        /// the internal program 02
        /// </summary>
        private string m_InternalProgram02 = "Internal program 02";

        /// <summary>
        /// the internal program 03
        /// </summary>
        private string m_InternalProgram03 = "Internal program 03";

        /// <summary>
        /// the internal program 04
        /// </summary>
        private string m_InternalProgram04 = "Internal program 04";

        /// <summary>
        /// the internal program 05
        /// </summary>
        private string m_InternalProgram05 = "Internal program 05";

        /// <summary>
        /// the internal program 06
        /// </summary>
        private string m_InternalProgram06 = "Internal program 06";

        /// <summary>
        /// the internal program 07
        /// </summary>
        private string m_InternalProgram07 = "Internal program 07";

        /// <summary>
        /// the internal program 08
        /// </summary>
        private string m_InternalProgram08 = "Internal program 08";

        /// <summary>
        /// the internal program 09
        /// </summary>
        private string m_InternalProgram09 = "Internal program 09";

        /// <summary>
        /// the internal program 10
        /// </summary>
        private string m_InternalProgram10 = "Internal program 10";

        /// <summary>
        /// the internal program 11
        /// </summary>
        private string m_InternalProgram11 = "Internal program 11";

        /// <summary>
        /// the internal program 12
        /// </summary>
        private string m_InternalProgram12 = "Internal program 12";

        /// <summary>
        /// the internal program 13
        /// </summary>
        private string m_InternalProgram13 = "Internal program 13";

        /// <summary>
        /// the internal program 14
        /// </summary>
        private string m_InternalProgram14 = "Internal program 14";

        /// <summary>
        /// the present/absent siid
        /// </summary>
        private string m_PresentAbsentAreaSiid = string.Empty;
        /// <summary>
        /// Silence Alarm/Trouble on touch
        /// </summary>
        private bool m_SilenceAlarmTroubleOnTouch = true;

        private string m_ContactFax = string.Empty;

        private string m_ContactCity = string.Empty;

        private string m_ContactStreet = string.Empty;

        private string m_ContactPostalCode = string.Empty;
        /// <summary>
        /// the heartbeat panel time out seconds
        /// </summary>
        private int m_HeartbeatPanelTimeoutSeconds = 60;
        /// <summary>
        /// the heartbeat Interval Seconds
        /// </summary>
        private int m_HeartbeatIntervalSeconds = 20;
        /// <summary>
        /// the PPPHeartbeatPanelTimeoutSeconds
        /// </summary>
        private int m_PPPHeartbeatPanelTimeoutSeconds = 150;
        /// <summary>
        /// the PPPHeartbeatIntervalSeconds
        /// </summary>
        private int m_PPPHeartbeatIntervalSeconds = 20;
        /// <summary>
        /// FingerPrint
        /// </summary>
        private string m_FingerPrint = string.Empty;
        /// <summary>
        /// FingerPrint MD5
        /// </summary>
        private string m_FingerPrint_MD5 = string.Empty;

        /// <summary>
        /// the EnGrade3EventCount
        /// </summary>
        private int m_EnGrade3EventCount = 3;

        /// <summary>
        /// the UserCodeTamperEnabledForOII
        /// </summary>
        private bool m_UserCodeTamperEnabledForOII = true;

        /// <summary>
        /// the MaxIncorrectAttemptsForOII
        /// </summary>
        private int m_MaxIncorrectAttemptsForOII = 10;

        /// <summary>
        /// the LockoutMinutesForOII
        /// </summary>
        private int m_LockoutMinutesForOII = 2;

        /// <summary>
        /// the GetCertificateIntervalSeconds
        /// </summary>
        private int m_GetCertificateIntervalSeconds = 10;
        /// <summary>
        /// the KeypadLogoPersit
        /// </summary>
        private bool m_KeypadLogoPersit = true;
        /// <summary>
        /// the RSA key size
        /// </summary>
        private string m_RsakeySize = "2048";
        /// <summary>
        /// the default NetworkAdapterSetup
        /// </summary>
        private NetworkAdapter m_NetworkAdapterSetup = new NetworkAdapter();

        /// <summary>
        /// Dictionary for unicode to ascii sequence conversion
        /// </summary>
        private Dictionary<string, string> m_unicodeToAscii = new Dictionary<string, string>();

        /// <summary>
        /// the selected SshKeySizeType option type backfing variable.
        /// </summary>
        private SshKeySize m_SshKeySize = SshKeySize.TwoZeroFourEight;

        /// <summary>
        /// IP Address field for display variable.
        /// </summary>
        private string m_PanelIPAddressForDisp = string.Empty;

        /// <summary>
        /// the TLSAuthenticationMode passcode
        /// </summary>
        private NetworkAuthentication m_NetworkAuthentication = new NetworkAuthentication();

        /// <summary>
        /// the selected TLSVersionTypes option type backing variable.
        /// </summary>
        private TLSVersions m_TLSVersions = TLSVersions.TLS_1_2;

        /// <summary>
        /// data holder for MUM KeyValue format holder for panel data send
        /// </summary>
        private Dictionary<String, String> m_LayoutKeyValueDist = new Dictionary<string, string>();

        /// <summary>
        /// data holder for MUM grid view comma separated string for panel text data send
        /// </summary>
        private string m_MultiUserGroupValue = string.Empty;

        /// <summary>
        /// the Panel memory threashold
        /// </summary>
        private int m_PanelMemoryThreshold = 70;

        /// <summary>
        /// manufacturer hours authorized
        /// </summary>
        private int m_ManufacturerHoursAuthorized = 1;

        /// <summary>
        /// the external program UI's
        /// </summary>
        private IList<InternalProgramUI> m_InternalProgramUIList = new List<InternalProgramUI>();
        #endregion

    }

}
