/*
 * Holds one part of the MAPS panel model: account and contact details, device-support options, BIS
 * and VALMEMEX passcodes, dial-up, Ethernet and serial-modem settings, connection history times
 * and derived device counts, each exposed as a property over an m_ field. Attributes on each
 * property tell the property grid how to show, edit, validate and hide it, and tell the XML
 * serializer what to skip or rename. Most setters only store, but a few change related state as
 * well. For example, turning BIS programming off clears command blocking, disabling dial-in clears
 * callback, a modem-type change resets phone number and baud rate, and a reporting-mode change
 * resets per-event IP settings. String-typed twins of enum properties are XmlIgnore and convert
 * through option helpers so list editors can bind to them, while the count properties recompute
 * from the connected device lists on every read.
 */
using System;
using System.Text;
using System.Data;


using System.Xml;
using System.Xml.Serialization;

using System.Windows.Forms;
using log4net;
using System.Security.Cryptography;
using VisualHint.SmartPropertyGrid;
using System.Security.Cryptography.X509Certificates;
using System.ComponentModel;
using System.Drawing.Design;
using System.Diagnostics.CodeAnalysis;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Domain Model Class for MAPS
    /// </summary>
    public partial class MapSecurityPanel : UserStorage, IValidatable, ITimeStampable
    {
        #region MAPS_AccountInfo

        /// <summary>
        /// The 20-character limit is only declared through the validator attribute; the setter
        /// stores any string it is given, so the limit is enforced wherever the validators are run.
        /// </summary>
        [PropertyValidator( typeof( PropertyValidatorStringMaxLength ), 20 )]
        public virtual string ContractNumber
        {
            get
            {
                return m_ContractNumber;
            }
            set
            {
                m_ContractNumber = value;
            }
        }

        /// <summary>
        /// Address is a composite object, so it gets its own type converter for grid text and a
        /// dedicated UITypeEditor for editing instead of a plain text cell.
        /// </summary>
        [TypeConverter( typeof( AddressConverter ) )]
        [Editor( typeof( AddressEditor ), typeof( UITypeEditor ) )]
        public virtual Address Address
        {
            get
            {
                return m_Address;
            }
            set
            {
                m_Address = value;
            }
        }

        [PropertyValidator( typeof( PropertyValidatorStringMaxLength ), 60 )]
        public virtual string ContactName
        {
            get
            {
                return m_ContactName;
            }
            set
            {
                m_ContactName = value;
            }
        }

        /// <summary>
        /// Read-only only in the grid and shown only at engineering level; the public setter still
        /// lets code and deserialization write it.
        /// </summary>
        [BrowsableLevel( BrowsableLevelTypes.Engineering )]
        [ReadOnly( true )]
        public virtual string FingerPrint
        {
            get { return m_FingerPrint; }
            set { m_FingerPrint = value; }
        }

        /// <summary>
        /// Same visibility and grid read-only rule as FingerPrint, kept as a separate value.
        /// </summary>
        [BrowsableLevel( BrowsableLevelTypes.Engineering )]
        [ReadOnly( true )]
        public virtual string FingerPrint_MD5
        {
            get { return m_FingerPrint_MD5; }
            set { m_FingerPrint_MD5 = value; }
        }
        [PropertyValidator( typeof( PropertyValidatorStringMaxLength ), 50 )]
        public virtual string ContactPhoneNumber
        {
            get
            {
                return m_ContactPhoneNumber;
            }
            set
            {
                m_ContactPhoneNumber = value;
            }
        }

        [PropertyValidator( typeof( PropertyValidatorStringMaxLength ), 60 )]
        public virtual string ContactEmailAddress
        {
            get
            {
                return m_ContactEmailAddress;
            }
            set
            {
                m_ContactEmailAddress = value;
            }
        }

        [PropertyValidator( typeof( PropertyValidatorStringMaxLength ), 60 )]
        public virtual string ContactFax
        {
            get
            {
                return m_ContactFax;
            }
            set
            {
                m_ContactFax = value;
            }
        }

        [PropertyValidator( typeof( PropertyValidatorStringMaxLength ), 255 )]
        public virtual string ContactCity
        {
            get
            {
                return m_ContactCity;
            }
            set
            {
                m_ContactCity = value;
            }
        }

        [PropertyValidator( typeof( PropertyValidatorStringMaxLength ), 255 )]
        public virtual string ContactStreet
        {
            get
            {
                return m_ContactStreet;
            }
            set
            {
                m_ContactStreet = value;
            }
        }

        [PropertyValidator( typeof( PropertyValidatorStringMaxLength ), 60 )]
        public virtual string ContactPostalCode
        {
            get
            {
                return m_ContactPostalCode;
            }
            set
            {
                m_ContactPostalCode = value;
            }
        }

        /// <summary>
        /// Unlike the other text fields, this validator receives an explicit minimum of 0, a
        /// maximum of 255 and a character array as extra arguments, so an empty description passes
        /// the length check.
        /// </summary>
        [PropertyValidator( typeof( PropertyValidatorStringMinZeroMaxLength ), 0, 255, new char[] { '"', '`', '\\' } )]
        public virtual string Description
        {
            get
            {
                return m_Description;
            }
            set
            {
                m_Description = value;
            }
        }

        /// <summary>
        /// Rendered as a multiline edit box three rows tall; the 255-character limit still comes
        /// only from the validator attribute.
        /// </summary>
        [PropertyLook( typeof( PropertyMultilineEditLook ) )]
        [PropertyFeel( "multilineedit" )]
        [PropertyHeightMultiplier( 3 )]
        [PropertyValidator( typeof( PropertyValidatorStringMaxLength ), 255 )]
        public virtual string AccountNotes
        {
            get
            {
                return m_AccountNotes;
            }
            set
            {
                m_AccountNotes = value;
            }
        }
        #endregion MAPS_AccountInfo
        #region MAPS_DeviceSupport

        /// <summary>
        /// Hidden from the grid by Browsable(false) even though it carries checkbox look and feel,
        /// so it can only be changed from code or loaded data.
        /// </summary>
        [PropertyFeel( "checkbox" )]
        [PropertyValueDisplayedAs( "No", "Yes" )]
        [PropertyLook( typeof( PropertyCheckboxLook ) )]
        [System.ComponentModel.Browsable( false )]
        public virtual bool EnableTracking
        {
            get
            {
                return m_EnableTracking;
            }
            set
            {
                m_EnableTracking = value;
            }
        }

        [PropertyFeel( "checkbox" )]
        [PropertyValueDisplayedAs( "No", "Yes" )]
        [PropertyLook( typeof( PropertyCheckboxLook ) )]
        public virtual bool ChangeArmingAtExitDelay
        {
            get
            {
                return m_ChangeArmingAtExitDelay;
            }
            set
            {
                m_ChangeArmingAtExitDelay = value;
            }
        }

        [PropertyFeel( "checkbox" )]
        [PropertyValueDisplayedAs( "No", "Yes" )]
        [PropertyLook( typeof( PropertyCheckboxLook ) )]
        public virtual bool UnvacatedPremises
        {
            get
            {
                return m_UnvacatedPremises;
            }
            set
            {
                // Assignments made while CancelChanges is true are dropped, so the stored value
                // stays as it was; the flag is left false after an accepted write.
                if ( CancelChanges == false )
                {
                    m_UnvacatedPremises = value;
                    CancelChanges = false;
                }
            }
        }

        [PropertyFeel( "checkbox" )]
        [PropertyValueDisplayedAs( "No", "Yes" )]
        [PropertyLook( typeof( PropertyCheckboxLook ) )]
        public virtual bool ArmIfUnableToBypass
        {
            get
            {
                return m_ArmIfUnableToBypass;
            }
            set
            {
                m_ArmIfUnableToBypass = value;
            }
        }

        /// <summary>
        /// Edited with a trackbar; the 0 to 255 range lives in the validator attribute only, and
        /// the setter itself accepts any int.
        /// </summary>
        [PropertyFeel( "trackbaredit" )]
        [PropertyValidator( typeof( GlobalizedPropertyValidatorMinMax ), 0, 255 )]
        public virtual int DeviceBypassCount
        {
            get
            {
                return m_DeviceBypassCount;
            }
            set
            {
                m_DeviceBypassCount = value;
            }
        }

        [PropertyFeel( "trackbaredit" )]
        [PropertyValidator( typeof( GlobalizedPropertyValidatorMinMax ), 0, 255 )]
        public virtual int MaximumTimesADeviceMayBeBypassed
        {
            get
            {
                return m_MaximumTimesADeviceMayBeBypassed;
            }
            set
            {
                m_MaximumTimesADeviceMayBeBypassed = value;
            }
        }

        /// <summary>
        /// The trackbar range for this timeout is 0 to 9, narrower than the bypass counters above.
        /// </summary>
        [PropertyFeel( "trackbaredit" )]
        [PropertyValidator( typeof( GlobalizedPropertyValidatorMinMax ), 0, 9 )]
        public virtual int InstallerModeTimeOut
        {
            get
            {
                return m_InstallerModeTimeOut;
            }
            set
            {
                m_InstallerModeTimeOut = value;
            }
        }

        /// <summary>
        /// Hidden from the grid and has no validator, so any int set from code or loaded data is
        /// kept as is.
        /// </summary>
        [System.ComponentModel.Browsable( false )]
        public virtual int WaitToBypassTime
        {
            get
            {
                return m_WaitToBypassTime;
            }
            set
            {
                m_WaitToBypassTime = value;
            }
        }

        [PropertyFeel( "checkbox" )]
        [PropertyValueDisplayedAs( "No", "Yes" )]
        [PropertyLook( typeof( PropertyCheckboxLook ) )]
        [System.ComponentModel.Browsable( false )]
        public virtual bool SendClosingReports
        {
            get
            {
                return m_SendClosingReports;
            }
            set
            {
                m_SendClosingReports = value;
            }
        }

        [PropertyFeel( "checkbox" )]
        [PropertyValueDisplayedAs( "No", "Yes" )]
        [PropertyLook( typeof( PropertyCheckboxLook ) )]
        [System.ComponentModel.Browsable( true )]
        public virtual bool SilenceAlarmTroubleOnTouch
        {
            get
            {
                return m_SilenceAlarmTroubleOnTouch;
            }
            set
            {
                m_SilenceAlarmTroubleOnTouch = value;
            }
        }

        /// <summary>
        /// Serialized under the element name ConnectedTo; the keypad object itself is XmlIgnore, so
        /// this Guid is the only form of the link written to XML.
        /// </summary>
        [System.ComponentModel.Browsable( false )]
        [XmlElement( ElementName = "ConnectedTo" )]
        public virtual Guid InstallerControlCenterGuid
        {
            get
            {
                // The Guid is read from the linked keypad, so it reads Guid.Empty until
                // InstallerControlCenter is assigned.
                if ( m_InstallerControlCenter == null )
                    return Guid.Empty;
                return m_InstallerControlCenter.Guid;
            }
            set
            {
                // Written into a separate field that the getter does not read, so a Guid loaded
                // from XML does not show up here until the keypad object is linked.
                m_InstallerControlCenterGuid = value;
            }
        }

        /// <summary>
        /// Runtime link used by the grid's list editor, which picks from keypads through
        /// SystemKeypadConverter; it is excluded from XML in favour of InstallerControlCenterGuid.
        /// </summary>
        [XmlIgnore]
        [TypeConverter( typeof( SystemKeypadConverter ) )]
        [PropertyFeel( "list" )]
        public virtual SystemKeypadDevice InstallerControlCenter
        {
            get
            {
                return m_InstallerControlCenter;
            }
            set
            {
                m_InstallerControlCenter = value;
            }
        }

        // Used only for GUI Forms Programming
        [XmlIgnore]
        [TypeConverter( typeof( PowerSupplyConverter ) )]
        [PropertyFeel( "list" )]
        public virtual PowerSupplyDevice GroundFaultedPowerSupply
        {
            get
            {
                // Returns the first connected power supply whose GroundFaultConnected flag is
                // true, or null when List.Find finds none; each entry is cast with as before the
                // flag is read.
                return GetConnectedPowerSupplyList().Find( delegate ( Device dev ) {  return ( dev as PowerSupplyDevice ).GroundFaultConnected;  } ) as PowerSupplyDevice;
            }
            set
            {
                // Disconnect current PS
                if ( value == null )
                {
                    // Passing true disconnects the circuit outright; the logical device it returns
                    // is handed to GroundFaultDisconnected subscribers.
                    GenericLogicalDevice oldGFPS = GroundFaultedPowerSupply.DisconnectGroundFault( true );
                    GroundFaultDisconnected?.Invoke( this, oldGFPS );
                }
                else if ( GroundFaultedPowerSupply != null )
                {
                    // Here false is passed because the same circuit is about to move to the new
                    // supply rather than be dropped.
                    GenericLogicalDevice oldGFPS = GroundFaultedPowerSupply.DisconnectGroundFault( false );    // Remove GF from old PS
                    GroundFaultDisconnected?.Invoke( this, oldGFPS );    // Store in undo buffer

                    // The circuit taken from the old supply is attached to the new one, so the
                    // same logical device moves across; if value is the current supply, it is
                    // detached and reattached to that same supply.
                    value.ConnectGroundFault( oldGFPS );    // Re-Use Old GF Circuit
                    GroundFaultConnected?.Invoke( this, oldGFPS );
                }
                else    // No previous value
                {
                    // With no supply holding the fault, the parameterless overload is called and
                    // whatever device it returns is reported through GroundFaultConnected.
                    GenericLogicalDevice newGFPS = value.ConnectGroundFault();
                    GroundFaultConnected?.Invoke( this, newGFPS );
                }
            }
        }

        #endregion MAPS_DeviceSupport
        #region MAPS_Security

        [System.ComponentModel.Browsable( false )]
        public virtual bool LocalProgramming
        {
            get
            {
                return m_LocalProgramming;
            }
            set
            {
                m_LocalProgramming = value;
            }
        }

        /// <summary>
        /// PasswordPropertyText masks the value in the grid; it is still a plain string property
        /// and is serialized like the others.
        /// </summary>
        [PropertyValidator( typeof( PropertyValidatorStringMaxLength ), 16 )]
        [PasswordPropertyText( true )]
        public virtual string VALMEMEXPasscode
        {
            get
            {
                return m_VALMEMEXPasscode;
            }
            set
            {
                m_VALMEMEXPasscode = value;
            }
        }

        [DisplayName( "VALMEMEX Passcode (Development Only)" )]
        [Category( "Setup: VALMEMEX" )]
        [BrowsableLevel( BrowsableLevelTypes.Development )]
        [XmlIgnore]
        public virtual string DebugVALMEMEXPasscode
        {
            get
            {
                // Only a development-level grid shows this, and it displays the same passcode as
                // VALMEMEXPasscode in plain text. Being marked XmlIgnore keeps it out of XML.
                return VALMEMEXPasscode;
            }
        }

        /// <summary>
        /// SortedProperty values order this group in the grid: BlockCommandsFromBIS 1,
        /// BISProgramming 2, this passcode 3, then the interface supervisory options 5 and 6.
        /// </summary>
        [PasswordPropertyText( true )]
        [PropertyValidator( typeof( PropertyValidatorStringMaxLength ), 16 )]
        [SortedProperty( 3 )]
        public virtual string BISPasscode
        {
            get
            {
                return m_BISPasscode;
            }
            set
            {
                // A 7-character entry loses its first character before storing, e.g. "1234567"
                // becomes "234567"; every other length is kept unchanged.
                if ( value.Length == 7 )
                    value = value.Substring( 1, 6 );
                // The user-database dirty flag is raised only when the stored passcode actually
                // changes, so writing the same value again leaves it untouched.
                if ( m_BISPasscode != value )
                {
                    m_BISPasscode = value;
                    m_UserDatabaseObjectsDirty = true;
                }
            }
        }

        /// <summary>
        /// Read-only mirror of BISPasscode for development-level grids; it has no setter and is
        /// kept out of XML.
        /// </summary>
        [DisplayName( "BIS Passcode (Development Only)" )]
        [Category( "Setup: BIS" )]
        [BrowsableLevel( BrowsableLevelTypes.Development )]
        [XmlIgnore]
        public virtual string DebugBISPasscode
        {
            get
            {
                return BISPasscode;
            }
        }

        [PropertyFeel( "checkbox" )]
        [PropertyValueDisplayedAs( "No", "Yes" )]
        [PropertyLook( typeof( PropertyCheckboxLook ) )]
        [SortedProperty( 2 )]
        public virtual bool BISProgramming
        {
            get
            {
                return m_BISProgramming;
            }
            set
            {
                // Like the passcode, only a real change marks the user database dirty.
                if ( m_BISProgramming != value )
                {
                    m_BISProgramming = value;
                    m_UserDatabaseObjectsDirty = true;
                }
                // Runs on every write, not only on a change, so with programming off
                // BlockCommandsFromBIS can never stay true; it is set back to false through its
                // own setter.
                if ( m_BISProgramming == false && BlockCommandsFromBIS == true )
                    BlockCommandsFromBIS = false;
            }
        }

        [PropertyFeel( "checkbox" )]
        [PropertyValueDisplayedAs( "No", "Yes" )]
        [PropertyLook( typeof( PropertyCheckboxLook ) )]
        [SortedProperty( 6 )]
        public virtual bool InterfaceSupervisoryLatchable
        {
            get
            {
                return m_InterfaceSupervisoryLatchable;
            }
            set
            {
                if ( m_InterfaceSupervisoryLatchable != value )
                {
                    m_InterfaceSupervisoryLatchable = value;
                }
            }
        }

        /// <summary>
        /// Can be set to true while BISProgramming is false; only a later write to BISProgramming
        /// clears it again.
        /// </summary>
        [PropertyFeel( "checkbox" )]
        [PropertyValueDisplayedAs( "No", "Yes" )]
        [PropertyLook( typeof( PropertyCheckboxLook ) )]
        [SortedProperty( 1 )]
        public virtual bool BlockCommandsFromBIS
        {
            get
            {
                return m_BlockCommandsFromBIS;
            }
            set
            {
                if ( m_BlockCommandsFromBIS != value )
                {
                    m_BlockCommandsFromBIS = value;
                }
            }
        }

        [PropertyFeel( "checkbox" )]
        [PropertyValueDisplayedAs( "No", "Yes" )]
        [PropertyLook( typeof( PropertyCheckboxLook ) )]
        [SortedProperty( 5 )]
        public virtual bool InterfaceSupervisoryConsiderReadyToARM
        {
            get
            {
                return m_InterfaceSupervisoryConsiderReadyToARM;
            }
            set
            {
                if ( m_InterfaceSupervisoryConsiderReadyToARM != value )
                {
                    m_InterfaceSupervisoryConsiderReadyToARM = value;
                }
            }
        }

        [BrowsableLevel( BrowsableLevelTypes.Engineering )]
        public virtual string VALMEMEXUserId
        {
            get
            {
                return m_VALMEMEXUserId;
            }
            set
            {
                m_VALMEMEXUserId = value;
            }
        }
        #endregion MAPS_Security
        #region MAPS_DialUpNetwork

        [PropertyFeel( "checkbox" )]
        [PropertyValueDisplayedAs( "No", "Yes" )]
        [PropertyLook( typeof( PropertyCheckboxLook ) )]
        public virtual bool RequireCallback
        {
            get
            {
                return m_RequireCallback;
            }
            set
            {
                m_RequireCallback = value;
            }
        }

        [PropertyFeel( "checkbox" )]
        [PropertyValueDisplayedAs( "No", "Yes" )]
        [PropertyLook( typeof( PropertyCheckboxLook ) )]
        public virtual bool AuthConnection
        {
            get
            {
                return m_AuthConnection;
            }
            set
            {
                m_AuthConnection = value;
            }
        }

        /// <summary>
        /// Minutes is the grid-facing value and is XmlIgnore, so the serialized form of this
        /// setting is TeleserviceAuthorizedSeconds.
        /// </summary>
        [PropertyFeel( "trackbaredit" )]
        [PropertyValidator( typeof( GlobalizedPropertyValidatorMinMax ), 1, 60 )]
        [XmlIgnore]
        public virtual int TeleserviceAuthorizedMinutes
        {
            get
            {
                return m_TeleserviceAuthorizedMinutes;
            }
            set
            {
                m_TeleserviceAuthorizedMinutes = value;
            }
        }

        [System.ComponentModel.Browsable( false )]
        public virtual int TeleserviceAuthorizedSeconds
        {
            get
            {
                // Derived on read, e.g. 5 minutes gives 300 seconds.
                return TeleserviceAuthorizedMinutes * 60;
            }
            set
            {
                // Integer division drops any remainder, so writing 150 seconds stores 2 minutes
                // and reads back as 120.
                TeleserviceAuthorizedMinutes = value / 60;
            }
        }

        // In Forms this should not be user settable.  It gets set by the mode of communication
        [PropertyFeel( "checkbox" )]
        [PropertyValueDisplayedAs( "No", "Yes" )]
        [PropertyLook( typeof( PropertyCheckboxLook ) )]
        public virtual bool AllowDialInConnection
        {
            get
            {
                return m_AllowDialInConnection;
            }
            set
            {
                // Only the false case cascades; turning dial-in back on does not restore
                // RequireCallback.
                m_AllowDialInConnection = value;
                // Cannot Callback without Dial-in
                if ( m_AllowDialInConnection == false )
                    RequireCallback = false;
            }
        }

        // This Phone Number should be modem independant
        [PropertyValidator( typeof( PropertyValidatorStringMaxLength ), 50 )]
        public virtual string VALMEMEXPhoneNumber
        {
            get
            {
                return m_VALMEMEXPhoneNumber;
            }
            set
            {
                m_VALMEMEXPhoneNumber = value;
            }
        }

        // Network/Direct/Go-Remote/PPP Panel Properties

        // VALMEMEX PC Properties
        [PropertyFeel( "editbutton" )]
        public virtual string VALMEMEXIpAddress
        {
            get
            {
                return m_VALMEMEXIpAddress;
            }
            set
            {
                m_VALMEMEXIpAddress = value;
            }
        }
        #endregion MAPS_DialUpNetwork
        #region MAPS_PanelEthernet
        /// <summary>
        /// SortedProperty 1 and 2 put the panel IP address and then the port first in the Ethernet
        /// group, ahead of the reporting options at 20 and 22.
        /// </summary>
        [PropertyFeel( "editbutton" )]
        [SortedProperty( 1 )]
        public virtual string PanelIpAddress
        {
            get
            {
                return m_PanelIpAddress;
            }
            set
            {
                m_PanelIpAddress = value;
            }
        }

        /// <summary>
        /// Hidden from the grid; users change it through AllowPanelEventReportingString, which
        /// converts and calls this setter, so the side effects below run either way.
        /// </summary>
        [System.ComponentModel.Browsable( false )]
        public virtual PanelEventReporting AllowPanelEventReporting
        {
            get
            {
                return m_AllowPanelEventReporting;
            }
            set
            {
                // The reset block runs only when the mode really changes and the new mode is not
                // IP; both checks compare against the old value still in the field.
                if ( m_AllowPanelEventReporting != value && value != PanelEventReporting.IP ) // Feature 40488:1
                {
                    foreach ( EventGroups eg in EventGroupsListPP )
                    {
                        // Switching to AT3000 keeps the per-event IPC settings, while any other
                        // non-IP mode clears reporting, installer-mode reporting and transmission
                        // delay on every event in each group.
                        if ( value != PanelEventReporting.AT3000 ) // Support scenario for AccountInUse Error during AT3000?
                        {
                            foreach ( LoggingEvent lEvent in eg.AllEventPP ) // Feature 40488:1
                            {
                                lEvent.IsReportedForIPC = false;
                                lEvent.IsInstallerModeReportingForIPC = false;
                                lEvent.TransmissionDelayForIPC = 0;
                            }
                        }
                        // The ReportLineNumber clear sits inside the group loop, so it happens
                        // only when at least one event group exists and is repeated once per
                        // group.
                        if ( value != PanelEventReporting.IP && value != PanelEventReporting.AT3000 )
                        {
                            if ( LPRMiscOptions != null ) // support scenario for Account in use mainly on restore the local database
                                LPRMiscOptions.ReportLineNumber = false;
                        }
                    }
                }
                // Standarts for LPR events should be set by default
                if ( value != m_AllowPanelEventReporting && value == PanelEventReporting.IP )
                    DefaultCheckForLPREvents();

                // The field is assigned last because both blocks above decide what to do by
                // comparing the new value against the previous one.
                m_AllowPanelEventReporting = value;
            }
        }

        /// <summary>
        /// String view of the reporting mode for the grid's list editor; it goes through
        /// PanelEventReportingOptions in both directions and is kept out of XML.
        /// </summary>
        [TypeConverter( typeof( PanelEventReportingConverter ) )]
        [PropertyFeel( "list" )]
        [XmlIgnore]
        [SortedProperty( 20 )]
        public virtual string AllowPanelEventReportingString
        {
            get
            {
                return PanelEventReportingOptions.ConvertToString( AllowPanelEventReporting );
            }
            set
            {
                AllowPanelEventReporting = PanelEventReportingOptions.ConvertFromString( value );
            }
        }

        /// <summary>
        /// 0 to 65535 is the full TCP/UDP port range; as elsewhere, the setter itself accepts any
        /// int.
        /// </summary>
        [PropertyValidator( typeof( GlobalizedPropertyValidatorMinMax ), 0, 65535 )]
        [SortedProperty( 2 )]
        public virtual int PanelPortNumber
        {
            get
            {
                return m_PanelPortNumber;
            }
            set
            {
                m_PanelPortNumber = value;
            }
        }

        [PropertyFeel( "checkbox" )]
        [PropertyValueDisplayedAs( "No", "Yes" )]
        [PropertyLook( typeof( PropertyCheckboxLook ) )]
        [SortedProperty( 22 )]
        public virtual bool AllowConnectionIfArmed
        {
            get
            {
                return m_AllowConnectionIfArmed;
            }
            set
            {
                m_AllowConnectionIfArmed = value;
            }
        }

        [PropertyFeel( "checkbox" )]
        [PropertyValueDisplayedAs( "No", "Yes" )]
        [PropertyLook( typeof( PropertyCheckboxLook ) )]
        public virtual bool VdSPanelValidate
        {
            get
            {
                return m_VdSPanelValidate;
            }
            set
            {
                m_VdSPanelValidate = value;
                // The VdSPanelValidateChanged event fires on every assignment, including when the
                // value is unchanged, and passes the new value together with the current
                // DefaultSettingsSet flag.
                VdSPanelValidateChanged?.Invoke( this, value, DefaultSettingsSet );
            }

        }

        #endregion MAPS_PanelEthernet
        #region MAPS_LocalSerialDialing
        // The Panels IP Network setting
        public virtual string PPPPanelIpAddress
        {
            get
            {
                return m_PPPPanelIpAddress;
            }
            set
            {
                m_PPPPanelIpAddress = value;
            }
        }

        /// <summary>
        /// Hidden from the grid; the grid shows PPPModemTypeString instead, which is read-only
        /// there.
        /// </summary>
        [System.ComponentModel.Browsable( false )]
        public virtual ModemTypes PPPModemType
        {
            get
            {
                return m_PPPModemType;
            }
            set
            {
                // The dependent fields are touched only when the modem type actually changes, so
                // reassigning the same type keeps a custom phone number and baud rate.
                if ( m_PPPModemType != value )
                {
                    m_PPPModemType = value;
                    // Microlink Modem Requires a Phone Number
                    m_PPPModemPhoneNumber = ( m_PPPModemType == ModemTypes.Microlink ? 
                        ( String.IsNullOrEmpty( m_PPPModemPhoneNumber ) ? string.Empty : m_PPPModemPhoneNumber ) : string.Empty );
                    // AT2000 is limited BaudRate to 9600
                    m_PPPBaudRate = ( m_PPPModemType == ModemTypes.AT2000 ? BaudRateTypes.NinetySixHundred : m_PPPBaudRate );
                }
            }
        }

        /// <summary>
        /// Read-only in the grid, but code can still set it; the string goes through
        /// ModemTypeOptions and then the enum setter with its cascading resets.
        /// </summary>
        [TypeConverter( typeof( ModemTypeConverter ) )]
        [PropertyFeel( "list" )]
        [XmlIgnore]
        [ReadOnly( true )]
        public virtual string PPPModemTypeString
        {
            get
            {
                return Ixdalin.VALMEMEX.Domain.ModemTypeOptions.ConvertToString( PPPModemType );
            }
            set
            {
                PPPModemType = Ixdalin.VALMEMEX.Domain.ModemTypeOptions.ConvertFromString( value );
            }
        }

        [PropertyValidator( typeof( PropertyValidatorStringMaxLength ), 50 )]
        [System.ComponentModel.Browsable( false )]
        public virtual string PPPModemPhoneNumber
        {
            get
            {
                return m_PPPModemPhoneNumber;
            }
            set
            {
                // The check runs only on a change, so assigning the same empty value again does
                // not throw.
                if ( m_PPPModemPhoneNumber != value )
                {
                    // Microlink labels not needed since we don't have the Ability or Option to switch which modem the 
                    // software uses.  It is preconfigured with the PPPModemType
                    if ( m_PPPModemType == ModemTypes.Microlink && string.IsNullOrEmpty( value ) == true )
                        throw new ApplicationException( GlobalizedResourceManager.GetString( "ModemPhoneNumberRequiredText" ) );
                    // Reached only when the value differs and, for Microlink, is non-empty; other
                    // modem types accept an empty number.
                    m_PPPModemPhoneNumber = value;
                }
            }
        }
        /// <summary>
        /// Browsable(false) hides it even though it also carries a Troubleshoot level.
        /// </summary>
        [System.ComponentModel.Browsable( false )]
        [BrowsableLevel( BrowsableLevelTypes.Troubleshoot )]
        [PropertyFeel( "checkbox" )]
        [PropertyValueDisplayedAs( "No", "Yes" )]
        [PropertyLook( typeof( PropertyCheckboxLook ) )]
        public virtual bool PPPUseOnboardTTY
        {
            get
            {
                return m_PPPUseOnboardTTY;
            }
            set
            {
                m_PPPUseOnboardTTY = value;
            }
        }

        /// <summary>
        /// The enum is serialized; PPPBaudRateString is its XmlIgnore grid form at Troubleshoot
        /// level.
        /// </summary>
        [System.ComponentModel.Browsable( false )]
        public virtual BaudRateTypes PPPBaudRate
        {
            get
            {
                return m_PPPBaudRate;
            }
            set
            {
                m_PPPBaudRate = value;
            }
        }

        [BrowsableLevel( BrowsableLevelTypes.Troubleshoot )]
        [TypeConverter( typeof( BaudRateConverter ) )]
        [PropertyFeel( "list" )]
        [XmlIgnore]
        public virtual string PPPBaudRateString
        {
            get
            {
                return Ixdalin.VALMEMEX.Domain.BaudRateOptions.ConvertToString( PPPBaudRate );
            }
            set
            {
                // Conversion goes through BaudRateOptions, and the result is stored without the
                // AT2000 restriction, which only PPPModemType applies.
                PPPBaudRate = Ixdalin.VALMEMEX.Domain.BaudRateOptions.ConvertFromString( value );
            }
        }
        #endregion MAPS_LocalSerialDialing

        #region MAPS_FirmwareUpgrade
        [PropertyFeel( "checkbox" )]
        [PropertyValueDisplayedAs( "No", "Yes" )]
        [PropertyLook( typeof( PropertyCheckboxLook ) )]
        public virtual bool SWUpdateWithManufacturerUserActive
        {
            get
            {
                return m_SWUpdateWithManufacturerUserActive;
            }
            set
            {
                m_SWUpdateWithManufacturerUserActive = value;
            }
        }
        #endregion MAPS_FirmwareUpgrade
        #region MAPS_History
        /// <summary>
        /// The DateTime fields are hidden and serialized, while each has an XmlIgnore string twin
        /// for display.
        /// </summary>
        [System.ComponentModel.Browsable( false )]
        public virtual DateTime LastConnectedTime
        {
            get
            {
                return m_LastConnectedTime;
            }
            set
            {
                m_LastConnectedTime = value;
            }
        }

        [XmlIgnore]
        public virtual string LastConnectedTimeString
        {
            get
            {
                // EmptyDate marks an unset time, and the string form shows it as blank instead of
                // a formatted placeholder; other values use the default DateTime.ToString format.
                if ( m_LastConnectedTime != EmptyDate )
                    return LastConnectedTime.ToString();
                return string.Empty;
            }
        }

        [System.ComponentModel.Browsable( false )]
        public virtual DateTime LastDisconnectedTime
        {
            get
            {
                return m_LastDisconnectedTime;
            }
            set
            {
                m_LastDisconnectedTime = value;
            }
        }

        [XmlIgnore]
        public virtual string LastDisconnectedTimeString
        {
            get
            {
                if ( m_LastDisconnectedTime != EmptyDate )
                    return LastDisconnectedTime.ToString();
                return string.Empty;
            }
        }

        [System.ComponentModel.Browsable( false )]
        public virtual DateTime LastGetHistoryTime
        {
            get
            {
                return m_LastGetHistoryTime;
            }
            set
            {
                m_LastGetHistoryTime = value;
            }
        }

        [XmlIgnore]
        public virtual string LastGetHistoryTimeString
        {
            get
            {
                if ( m_LastGetHistoryTime != EmptyDate )
                    return LastGetHistoryTime.ToString();
                return string.Empty;
            }
        }

        [System.ComponentModel.Browsable( false )]
        public virtual DateTime LastGetUsersTime
        {
            get
            {
                return m_LastGetUsersTime;
            }
            set
            {
                m_LastGetUsersTime = value;
            }
        }

        [XmlIgnore]
        public virtual string LastGetUsersTimeString
        {
            get
            {
                if ( m_LastGetUsersTime != EmptyDate )
                    return LastGetUsersTime.ToString();
                return string.Empty;
            }
        }
        #endregion MAPS_History

        #region MAPS_ModifiedTime

        [BrowsableLevel( BrowsableLevelTypes.Engineering )]
        [ReadOnly( true )]
        public virtual DateTime LastModifiedUsersTime
        {
            get
            {
                return m_LastModifiedUsersTime;
            }
            set
            {
                // Always set a valid date
                m_LastModifiedUsersTime = ( value >= EmptyDate ? value : EmptyDate );
            }
        }
        #endregion MAPS_ModifiedTime

        #region MAPS_DeviceCounts

        /// <summary>
        /// Each count property calls the list builder on every read and is excluded from XML, so
        /// nothing is cached or persisted.
        /// </summary>
        [XmlIgnore]
        public virtual int ConnectedDeviceCount
        {
            get
            {
                return GetConnectedDeviceList().Count;
            }
        }

        [XmlIgnore]
        public virtual int ConnectedPointCount
        {
            get
            {
                // Virtual points are taken out of the connected point total, e.g. 12 connected
                // points with 4 virtual gives 8.
                return GetConnectedPointList().Count - GetVirtualPointList().Count;
            }
        }
        [XmlIgnore]
        public virtual int ConnectedVirtualPointCount
        {
            get
            {
                return GetVirtualPointList().Count;
            }
        }

        [XmlIgnore]
        [BrowsableLevel( BrowsableLevelTypes.Engineering )]
        public virtual int ConnectedOutputCount
        {
            get
            {
                return GetConnectedOutputList().Count;
            }
        }
        [XmlIgnore]
        public virtual int ConnectedVirtualOutputCount
        {
            get
            {
                return GetVirtualOutputList().Count;
            }
        }
        /// <summary>
        /// Programmable outputs come from their own list, separate from ConnectedOutputCount and
        /// ConnectedVirtualOutputCount.
        /// </summary>
        [XmlIgnore]
        public virtual int ConnectedProgrammableOutputCount
        {
            get
            {
                return GetConnectedProgrammableOutputList().Count;
            }
        }

        [XmlIgnore]
        public virtual int ConnectedPointAndProgrammableOutputCount // This is often used for calculations
        {
            get
            {
                // Sums the physical point count, which already excludes virtual points, and the
                // programmable outputs, e.g. 8 points plus 3 programmable outputs gives 11.
                return ConnectedPointCount + ConnectedProgrammableOutputCount;
            }
        }

        // Special Device Counts
        [XmlIgnore]
        public virtual int ConnectedCALDELIODeviceCount
        {
            get
            {
                // The type checks match subclasses too, so a device deriving from ILSNDevice is
                // counted here as well.
                return GetConnectedDeviceList().FindAll(
                  delegate ( Device d ) { return d is ILSNDevice; } ).Count;
            }
        }

        [XmlIgnore]
        public virtual int ConnectedZalnoNexCount
        {
            get
            {
                // Only ZalnoNexDevice instances are counted, including subclasses, out of the
                // same connected list.
                return GetConnectedDeviceList().FindAll(
                  delegate ( Device d ) { return d is ZalnoNexDevice; } ).Count;
            }
        }

        [XmlIgnore]
        public virtual int ConnectedPowerSupplyCount
        {
            get
            {
                // Unlike GroundFaultedPowerSupply, this counts power supplies from the general
                // connected device list, not from the power-supply list.
                return GetConnectedDeviceList().FindAll(
                  delegate ( Device d ) { return d is PowerSupplyDevice; } ).Count;
            }
        }

        [XmlIgnore]
        public virtual int ConnectedControlCenterCount
        {
            get
            {
                // Counts every connected SystemKeypadDevice, the same type that
                // InstallerControlCenter links to.
                return GetConnectedDeviceList().FindAll(
                  delegate ( Device d ) { return d is SystemKeypadDevice; } ).Count;
            }
        }
        #endregion MAPS_DeviceCounts
    }
}
